/*
 * Reads hardware identifiers through WMI: the ProcessorId of the first Win32_Processor instance
 * and the trimmed SerialNumber of the first Win32_PhysicalMedia entry. Each returns null when the
 * query finds no instance, and "" when anything throws, including a null property value.
 */
using System;
using System.Management;

namespace Valvobex.utils
{
  public class SysUtils
  {
    public static string getCpuID()
    {
      try
      {
        using (var cpuSerial = new ManagementClass("Win32_Processor"))
        using (var moc = cpuSerial.GetInstances())
        {
          string result = null;

          foreach (ManagementObject mo in moc)
          {
            result = mo.Properties["ProcessorId"].Value.ToString();
            mo.Dispose();
            break;
          }
          return result;
        }
      }
      catch
      {
        return "";
      }
    }

    //获取硬盘ID            
    public static string getHardDiskID()
    {
      try
      {
        using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia"))
        using (ManagementObjectCollection all = searcher.Get())
        {
          string result = null;

          foreach (ManagementObject share in all)
          {
            result = share["SerialNumber"].ToString().Trim();
            break;
          }
          return result;
        }
      }
      catch
      {
        return "";
      }

    }

  }
}
