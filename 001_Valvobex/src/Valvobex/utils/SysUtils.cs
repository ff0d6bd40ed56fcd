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
        var cpuSerial = new ManagementClass("Win32_Processor");
        var moc = cpuSerial.GetInstances();
        string result = null;

        foreach (ManagementObject mo in moc)
        {
          result = mo.Properties["ProcessorId"].Value.ToString();
          mo.Dispose();
          break;
        }
        return result;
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
        ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
        string result = null;

        foreach (ManagementObject share in searcher.Get())
        {
          result = share["SerialNumber"].ToString().Trim();
          break;
        }
        return result;
      }
      catch
      {
        return "";
      }

    }

  }
}
