/*
 * Registers name as a URL scheme under HKEY_CLASSES_ROOT whose open command runs exePath with the
 * full URL as a quoted first argument.
 */
using Microsoft.Win32;

namespace Valvobex.utils
{
  public class RegegitUtils
  {
    
    /// <summary>
    /// 注册Js协议打开应用
    /// </summary>
    public static void setJsOpen(string name,string exePath)
    {
      RegistryKey key = Registry.ClassesRoot.CreateSubKey(name); 
      key.SetValue("", name+"Protocol");
      key.SetValue("URL Protocol", name + "Protocol");
      key.CreateSubKey("DefaultIcon").SetValue("", exePath+",1");
      key.CreateSubKey("shell\\open\\command").SetValue("", $"\"{exePath}\" \"%1\"");
    }
  }
}
