using System.Drawing;
using System.IO;
using Valvobex.utils;

namespace evvivo.Properties
{
    /// <summary>
    /// 程序内嵌的图片、SunnyUI 控件库和设置IP程序 (见 kl.csproj)
    /// </summary>
    internal class Resources
    {
        internal static Bitmap gou => ResUtils.getResBitmap("gou");
        internal static Bitmap about2 => ResUtils.getResBitmap("about2");
        internal static Bitmap _400x1332 => ResUtils.getResBitmap("_400x1332");
        internal static Bitmap _245 => ResUtils.getResBitmap("_245");
        internal static Bitmap _245yw => ResUtils.getResBitmap("_245yw");
        internal static Bitmap clear => ResUtils.getResBitmap("clear");
        internal static Bitmap setting1 => ResUtils.getResBitmap("setting1");
        internal static byte[] SunnyUI => bytes("SunnyUI");
        internal static byte[] SunnyUI_Common => bytes("SunnyUI_Common");
        internal static byte[] MirenixSetLocalIP => bytes("MirenixSetLocalIP");

        private static byte[] bytes(string name)
        {
            using (Stream s = typeof(Resources).Assembly.GetManifestResourceStream(name))
            using (MemoryStream m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }
    }
}
