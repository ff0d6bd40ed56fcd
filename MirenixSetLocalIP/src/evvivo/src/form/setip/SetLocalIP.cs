/*
 * Lets the user switch a chosen network card between DHCP and a fixed IPv4 setup, with DNS servers
 * either automatic or typed in. On load it writes the labels in the language the shared flag chose
 * and fills the card list. Picking a card reads that card's current settings through WMI into the
 * fields and stores its id in _netID. The OK button checks the fields and passes _netID and their
 * values to the address helpers, then re-reads the card after a DHCP change. The radio handlers
 * keep the DNS choice consistent: choosing a fixed IP forces manual DNS.
 */
using System;
using System.Windows.Forms;
using System.Management;
using mirenix.kl.config;
using mirenix.kl.item;
using mirenix.kl.utils;
using mirenix.kl.components.alert;

namespace evvivo.src.form.setip
{
    public partial class SetLocalIP : Sunny.UI.UIForm
    {
        public SetLocalIP()
        {
            InitializeComponent();
        }

        private void SetLocalIP_Load(object sender, EventArgs e)
        {
            if (NetCardConfig.isChina)
            {
                Text = "设置本机IP";
                uiLabel1.Text = "网卡：";
                // The English label is wider, so in that branch the combo box starts further right
                // and is narrower; both layouts keep its right edge at 350 (56+294 and 112+238).
                cbNetCard.Location = new System.Drawing.Point(56, 44);
                cbNetCard.Size = new System.Drawing.Size(294, 29);
                rbDHCP.Text = "自动获得 IP 地址";
                rbManIP.Text = "使用下面的 IP 地址";
                uiLabel2.Text = "IP 地址：";
                uiLabel3.Text = "子网掩码：";
                uiLabel4.Text = "默认网关：";
                rbAutoDNS.Text = "自动获得 DNS 服务器地址";
                rbManDns.Text = "使用下面的 DNS 服务器地址";
                uiLabel7.Text = "首选 DNS 服务器：";
                uiLabel6.Text = "备用 DNS 服务器：";
                btnOK.Text = "确定";
            }
            else
            {
                Text = "SetLocalIPAddress";
                uiLabel1.Text = "NetworkCard：";
                cbNetCard.Location = new System.Drawing.Point(112, 44);
                cbNetCard.Size = new System.Drawing.Size(238, 29);
                rbDHCP.Text = "IP automatically obtained";
                rbManIP.Text = "Use following IP";
                uiLabel2.Text = "IP Address：";
                uiLabel3.Text = "Subnet Mask：";
                uiLabel4.Text = "Default Gateway：";
                rbAutoDNS.Text = "DNS server automatically obtained";
                rbManDns.Text = "Use following DNS server";
                uiLabel7.Text = "Preferred DNS server：";
                uiLabel6.Text = "Alternate DNS server：";
                uiLabel6.Font =uiLabel7.Font = new System.Drawing.Font("Msyh", 9F);
                btnOK.Text = "OK";
            }
            cbNetCard.Items.Clear();
            var list = NetCardConfig.getList();
            for (int i = 0; i < list.Count; i++)
            {           
                this.cbNetCard.Items.Add(list[i]);
            }
            // Selecting the first card raises SelectedIndexChanged, which loads that card's
            // settings; with no cards the fields keep their designer values and _netID stays
            // empty.
            if(cbNetCard.Items.Count>0)
                cbNetCard.SelectedIndex = 0;
        }
     
        /// <summary>
        /// A fixed IP is never paired with automatic DNS here: choosing it checks manual DNS and
        /// disables the automatic option until DHCP is chosen again.
        /// </summary>
        private void rbManIP_CheckedChanged(object sender, EventArgs e)
        {
            if (rbManIP.Checked)
            {
                rbAutoDNS.Enabled = false;
                rbManDns.Checked = true;
            }
            else
                rbAutoDNS.Enabled = true;
            gbManIP.Enabled = rbManIP.Checked;
        }

        /// <summary>
        /// Both DNS radio handlers compute the same value, so whichever button of the pair raises
        /// the event, the group follows the automatic button.
        /// </summary>
        private void rbManDns_CheckedChanged(object sender, EventArgs e)
        {
            gbDNS.Enabled = !rbAutoDNS.Checked;
        }

        private void rbAutoDNS_CheckedChanged(object sender, EventArgs e)
        {
            gbDNS.Enabled = !rbAutoDNS.Checked;
        }
      
        private void rbDHCP_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Id of the card chosen in the combo box, set only by cbNetCard_SelectedIndexChanged; it
        /// is empty until a card has been selected.
        /// </summary>
        string _netID = "";
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rbDHCP.Checked)
            {   
                string[] dns = null;
                // With DHCP, dns stays null unless manual DNS is chosen, and the helper receives
                // that null in the automatic case.
                if (rbManDns.Checked)
                {  
                    if (!MyNetUtils.IsIPAddress(dns0.Text))
                    {
                        Tips.show("首选网关填写不对",this); 
                        return;
                    }
                    // The alternate server is optional: text of four characters or fewer is
                    // ignored, and longer text must pass IsIPAddress or the click stops with a
                    // tip.
                    if (dns1.Text.Length > 4 &&  !MyNetUtils.IsIPAddress(dns1.Text))
                    {
                        Tips.show("备用网关填写不对",this);
                        return;
                    }
                    // The array holds one or two servers in order, so a blank or short alternate
                    // gives a one-element array rather than an empty second slot.
                    int arrlen = 1;
                    if (MyNetUtils.IsIPAddress(dns1.Text)) arrlen++;
                    dns= new string[arrlen];
                    dns[0] = dns0.Text.Trim();
                    if (arrlen>1)
                        dns[1] = dns1.Text.Trim();
                }
                MyNetUtils.EnableDHCP(_netID, dns);
                // Re-reads the card so the fields show what DHCP assigned; the null sender and
                // args are fine because the handler uses neither.
                cbNetCard_SelectedIndexChanged(null, null);
            }
            else
            {
                // In fixed mode every field except the alternate DNS is required, checked in the
                // order IP, mask, gateway, preferred DNS; the first failure shows a tip and
                // returns without touching the card.
                if (!MyNetUtils.IsIPAddress(ip.Text))
                {
                    Tips.show("ip填写不对", this);
                    return;
                }
                if (!MyNetUtils.IsIPAddress(yanma.Text))
                {
                    Tips.show("子网掩码填写不对", this);
                    return;
                }
                if (!MyNetUtils.IsIPAddress(wangguan.Text))
                {
                    Tips.show("网关填写不对", this);
                    return;
                }

                if (!MyNetUtils.IsIPAddress(dns0.Text))
                {
                     Tips.show("首选网关填写不对",this);
                    return;
                }
                if (dns1.Text.Length > 4 && !MyNetUtils.IsIPAddress(dns1.Text))
                {
                    Tips.show("备用网关填写不对",this);
                    return;
                }
               
                int arrlen = 1;
                if (MyNetUtils.IsIPAddress(dns1.Text)) arrlen++;
                string[] dns= new string[arrlen];
                dns[0] = dns0.Text.Trim();
                if (arrlen > 1)
                    dns[1] = dns1.Text.Trim();

                MyNetUtils.SetIPAddress(_netID, ip.Text.Trim(), yanma.Text.Trim(), wangguan.Text.Trim(), dns);
               
               
            }
            // Reached after either branch completes; an exception thrown by the helpers leaves the
            // method before this tip.
            Tips.show("设置成功",this);
        }

        private void cbNetCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            NetCardVO nc = cbNetCard.SelectedItem as NetCardVO;
            if(nc!=null)
            {
                _netID = nc.id;
                ManagementObject mo= MyNetUtils.getNetCard(nc.id);
                if(mo!=null)
                {
                    // Checking a radio raises rbManIP_CheckedChanged, which also forces manual DNS
                    // when the card uses a fixed IP.
                    bool isDHCP = (bool)mo.GetPropertyValue("DHCPEnabled");
                    if(isDHCP)
                        rbDHCP.Checked = true;
                    else
                        rbManIP.Checked = true;

                    gbManIP.Enabled =!isDHCP;
                    // WMI returns these properties as string arrays that can be null; only the
                    // first entry of each is shown, and a null clears the box.
                    if (mo["IPAddress"] != null)
                        ip.Text =((string[])mo["IPAddress"])[0];
                    else
                        ip.Text = "";
                    if (mo["IPSubnet"] != null)
                        yanma.Text = ((string[])mo["IPSubnet"])[0];
                    else
                        yanma.Text = "";
                    if (mo["DefaultIPGateway"] != null)
                        wangguan.Text = ((string[])mo["DefaultIPGateway"])[0];
                    else
                        wangguan.Text = "";
                    // Preferred and alternate DNS come from the first two entries of the search
                    // order; a missing entry clears its box.
                    string[] dns = (string[])mo["DNSServerSearchOrder"];
                    if (dns != null && dns.Length > 0)
                        dns0.Text = dns[0];
                    else
                        dns0.Text = "";
                    if (dns != null && dns.Length > 1)
                        dns1.Text = ((string[])mo["DNSServerSearchOrder"])[1]; 
                    else
                        dns1.Text = "";
                }
            }
        }

        private void SetLocalIP_FormClosing(object sender, FormClosingEventArgs e)
        {
     
        }

        /// <summary>
        /// Ends the whole process when the window closes, not just its message loop.
        /// </summary>
        private void SetLocalIP_FormClosed(object sender, FormClosedEventArgs e)
        {
            Environment.Exit(0);
        }
    }
}
