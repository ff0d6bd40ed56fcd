/*
 * Static helpers for network settings. IsIPAddress checks dotted IPv4 text, and getNetCard finds a
 * WMI adapter configuration by SettingID. EnableDHCP and SetIPAddress use that lookup to invoke
 * WMI methods, and both return without doing anything when no adapter matches.
 */
using System.Diagnostics;
using System.Management;

namespace mirenix.kl.utils
{
    /// <summary>
    /// 官网，IP 格式检查，通过 WMI 读取和设置网卡的 IP、网关、DNS
    /// </summary>
    public class MyNetUtils
    {
        public static void openWeb()
        {
            Process.Start("explorer.exe", "http://www.company.example");
        }

        /// <summary>
        /// 是否是 x.x.x.x 格式的 IPv4 地址，每段 0-255
        /// </summary>
        public static bool IsIPAddress(string s)
        {
            if (s == null) return false;
            // Only the whole string is trimmed, so a part with a space in it, as in "1. 2.3.4",
            // fails the digit check.
            string[] arr = s.Trim().Split('.');
            if (arr.Length != 4) return false;
            foreach (string a in arr)
            {
                // Each part must be 1 to 3 ASCII digits, so int.Parse cannot throw. Leading zeros
                // such as "010" are accepted, while "256" fails the range check.
                if (a.Length == 0 || a.Length > 3) return false;
                foreach (char c in a)
                {
                    if (c < '0' || c > '9') return false;
                }
                if (int.Parse(a) > 255) return false;
            }
            return true;
        }

        public static ManagementObject getNetCard(string netId)
        {
            foreach (ManagementObject mo in new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances())
            {
                // A missing SettingID compares as an empty string. The first matching adapter is
                // returned, and null if none match.
                if ((mo["SettingID"] ?? "").ToString() == netId) return mo;
            }
            return null;
        }

        /// <summary>
        /// 自动获得 IP；dns 为 null 时 DNS 也自动获得
        /// </summary>
        public static void EnableDHCP(string netId, string[] dns)
        {
            ManagementObject mo = getNetCard(netId);
            if (mo == null) return;
            mo.InvokeMethod("EnableDHCP", null);
            // DNS is set in a separate call after DHCP is enabled, and the given dns array is
            // passed through unchanged.
            mo.InvokeMethod("SetDNSServerSearchOrder", new object[] { dns });
        }

        public static void SetIPAddress(string netId, string ip, string mask, string gateway, string[] dns)
        {
            ManagementObject mo = getNetCard(netId);
            if (mo == null) return;
            mo.InvokeMethod("EnableStatic", new object[] { new string[] { ip }, new string[] { mask } });
            // Sets a single gateway with metric 1. Each WMI call here is given exactly one
            // address.
            mo.InvokeMethod("SetGateways", new object[] { new string[] { gateway }, new ushort[] { 1 } });
            mo.InvokeMethod("SetDNSServerSearchOrder", new object[] { dns });
        }
    }
}
