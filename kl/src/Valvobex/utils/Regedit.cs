/*
 * Reads and writes values under HKEY_CURRENT_USER\SOFTWARE\node. The SOFTWARE key is opened
 * writable once in the static constructor and shared by both methods.
 */
using Microsoft.Win32;

namespace Valvobex.utils
{
  public class Regedit
  {
    private const string SUB_KEY = "SOFTWARE";

    private static readonly RegistryKey HKCU;

    private static readonly RegistryKey SOFTWARE;

    static Regedit()
    {
      HKCU = Registry.CurrentUser;

      SOFTWARE = HKCU.OpenSubKey(SUB_KEY, true);
    }

    /// <summary>
    /// 取得数据
    /// </summary>
    /// <param name="node"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static object GetData(string node, string name)
    {
      using (RegistryKey key = SOFTWARE.OpenSubKey(node, true))
      {
        // A missing node yields null instead of throwing.
        return key?.GetValue(name);
      }
    }


    /// <summary>
    /// add item
    /// </summary>
    /// <param name="node">node</param>
    /// <param name="name">key name</param>
    /// <param name="value">value</param>
    public static void AddItem(string node, string name, object value)
    {
      // CreateSubKey opens the node if it exists and creates it otherwise, so repeated calls
      // overwrite the value.
      using (RegistryKey key = SOFTWARE.CreateSubKey(node))
      {
        key?.SetValue(name, value);
      }
    }
  }
}
