/*
 * Lists the network adapters that have IP enabled by querying the WMI class
 * Win32_NetworkAdapterConfiguration. Each one is wrapped as a NetCardVO, whose SettingID is the
 * key that MyNetUtils later uses to look the adapter up.
 */
using System.Collections;
using System.Management;
using mirenix.kl.item;

namespace mirenix.kl.config
{
    public class NetCardConfig
    {
        /// <summary>
        /// 设置IP程序的界面语言，由启动参数决定
        /// </summary>
        public static bool isChina = true;

        /// <summary>
        /// 已启用 IP 的网卡列表（NetCardVO）
        /// </summary>
        public static ArrayList getList()
        {
            ArrayList list = new ArrayList();
            foreach (ManagementObject mo in new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances())
            {
                // Adapters without IP enabled are skipped, so the list can be empty.
                if ((bool)mo["IPEnabled"])
                {
                    list.Add(new NetCardVO(mo["SettingID"].ToString(), mo["Description"].ToString()));
                }
            }
            return list;
        }
    }
}
