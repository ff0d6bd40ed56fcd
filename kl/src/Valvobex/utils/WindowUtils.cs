using System.Reflection;
using System.Windows.Forms;

namespace Valvobex.utils
{
  class WindowUtils
  {
    /// <summary>
    /// 打开控件的双缓冲，减少闪烁
    /// </summary>
    public static void setDoubleBuff(Control c)
    {
      typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, true, null);
    }
  }
}
