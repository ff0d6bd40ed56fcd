/*
 * Loads an embedded resource of the executing assembly as a Bitmap; name must be the full manifest
 * resource name, and null means missing or not an image.
 */
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace Valvobex.utils
{
  class ResUtils
  {
    public static Bitmap getResBitmap(string name)
    {
      var myAssembly = Assembly.GetExecutingAssembly();
      try
      {
        var myStream = myAssembly.GetManifestResourceStream(name);
        if (myStream != null) return new Bitmap(myStream);
      }
      catch { }

      return null;
    }

  }
}
