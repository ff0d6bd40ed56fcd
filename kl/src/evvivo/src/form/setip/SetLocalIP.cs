/*
 * A form for viewing and changing a network adapter's IPv4 settings. Load lists adapters from
 * NetCardConfig. Picking one reads its WMI configuration through MyNetUtils.getNetCard and fills
 * the radio buttons and address boxes. OK validates the boxes and calls MyNetUtils.EnableDHCP or
 * SetIPAddress with the stored adapter id. One shared instance is opened through show, which
 * prints the current Windows identity and opens the form only through a method that demands the
 * Administrators role.
 */
using Sunny.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Net;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using mirenix.kl.components.alert;
using mirenix.kl.config;
using mirenix.kl.item;
using mirenix.kl.utils;
namespace evvivo.src.form.setip
{
    public class SetLocalIP : UIForm
    {

        /// <summary>
        /// Created on the first successful show and reused afterwards, since a user close only
        /// hides it.
        /// </summary>
        static SetLocalIP _set; 

        private System.ComponentModel.IContainer components = null;
        private UIComboBox cbNetCard;
        private UILabel uiLabel1;
        private UIRadioButton rbDHCP;
        private UIGroupBox gbManIP;
        private UIRadioButton rbManIP;
        private UILabel uiLabel2;
        private UIIPTextBox ip;
        private UIIPTextBox wangguan;
        private UILabel uiLabel4;
        private UIIPTextBox yanma;
        private UILabel uiLabel3;
        private UIRadioButton rbAutoDNS;
        private UIGroupBox gbDNS;
        private UIIPTextBox dns1;
        private UILabel uiLabel6;
        private UIIPTextBox dns0;
        private UILabel uiLabel7;
        private UIRadioButton rbManDns;
        private UIButton btnOK;

        public SetLocalIP()
        {
            InitializeComponent();
        }

        private void SetLocalIP_Load(object sender, EventArgs e)
        {
            cbNetCard.Items.Clear();
            ArrayList tlist = NetCardConfig.getList();
            for (int i = 0; i < tlist.Count; i++)
            {
                cbNetCard.Items.Add(tlist[i]);
            }

            // Selecting the first adapter raises SelectedIndexChanged, which fills the fields for
            // that adapter.
            if (cbNetCard.Items.Count > 0)
                cbNetCard.SelectedIndex = 0;
        }

        private void rbManIP_CheckedChanged(object sender, EventArgs e)
        {
            // A manual address forces manual DNS and disables the automatic DNS choice; switching
            // back re-enables it but leaves manual DNS selected.
            if (rbManIP.Checked)
            {
                rbAutoDNS.Enabled = false;
                rbManDns.Checked = true;
            }
            else
            {
                rbAutoDNS.Enabled = true;
            }
            gbManIP.Enabled = rbManIP.Checked;
        }

        private void rbManDns_CheckedChanged(object sender, EventArgs e)
        {
            // Both DNS handlers compute the same result from rbAutoDNS, so whichever button of the
            // pair raises the event leaves the group in the right state.
            gbDNS.Enabled = !rbAutoDNS.Checked;
        }

        private void rbAutoDNS_CheckedChanged(object sender, EventArgs e)
        {
            gbDNS.Enabled = !rbAutoDNS.Checked;
        }

        private void rbDHCP_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rbDHCP.Checked)
            {
                // Stays null when automatic DNS is chosen, and EnableDHCP then receives that null.
                string[] tarr= null;
                
                if (rbManDns.Checked)
                {
                    if (!MyNetUtils.IsIPAddress(dns0.Text))
                    {
                        Tips.show("首选网关填写不对", this);
                        return;
                    }
                    // The secondary DNS is validated only when it has more than 4 characters, so
                    // an empty or short box passes; it is included only when it parses as an
                    // address.
                    if ((dns1.Text.Length>4) && !MyNetUtils.IsIPAddress(dns1.Text))
                    {
                        Tips.show("备用网关填写不对", this);
                        return;
                    }

              

                    // Example: a valid primary with a blank secondary gives a one-entry array;
                    // with a valid secondary the array has two entries.
                    int len = 1;
                    if (MyNetUtils.IsIPAddress(dns1.Text))
                        len++;

                    tarr = new string[len];
                    tarr[0]=dns0.Text.Trim();
                    if (len > 1)
                    {
                        tarr[1] = dns1.Text.Trim();
                    }
                }
                MyNetUtils.EnableDHCP(_netID, tarr);

                // Re-reads the adapter afterwards, so the form shows the settings now in effect.
                cbNetCard_SelectedIndexChanged(null, null);
            }
            else
            {
                // Manual mode checks the address, mask, gateway and primary DNS in turn; each
                // failure shows a tip and stops.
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
                    Tips.show("首选网关填写不对", this);
                    return;
                }
                // Same secondary DNS rule as in the DHCP branch.
                if ((dns1.Text.Length > 4) && !MyNetUtils.IsIPAddress(dns1.Text))
                {
                    Tips.show("备用网关填写不对", this);
                    return;
                }

           

                int len = 1;
                if (MyNetUtils.IsIPAddress(dns1.Text))
                    len++;

                string[] arr = new string[len];
                arr[0] = dns0.Text.Trim();
                if (len > 1)
                {
                    arr[1] = dns1.Text.Trim();
                }


                MyNetUtils.SetIPAddress(_netID,ip.Text.Trim(), yanma.Text.Trim(), wangguan.Text.Trim(), arr);
            }

            // Reached only when every check in the chosen branch passed.
            Tips.show("设置成功", this);
        }
        /// <summary>
        /// Id of the selected adapter; empty until one is picked.
        /// </summary>
        private string _netID = "";
        private void cbNetCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // as gives null when nothing is selected, and the form is then left as it is.
            NetCardVO ncVo = cbNetCard.SelectedItem as NetCardVO;
            if (ncVo != null)
            {
                this._netID = ncVo.id;

                ManagementObject mn = MyNetUtils.getNetCard(ncVo.id);
                if(mn!=null)
                {
                    // The radio choice follows the adapter's DHCP flag, and the manual group is
                    // enabled only when DHCP is off.
                    bool DHCPEnabled = (bool)mn.GetPropertyValue("DHCPEnabled");
                    if (DHCPEnabled)
                    {
                        rbDHCP.Checked = true;

                    }
                    else
                    {
                        rbManIP.Checked = true;
                    }
                    gbManIP.Enabled = !DHCPEnabled;


                    // Only the first entry of each WMI array is shown; a null property clears its
                    // box.
                    if (mn["IPAddress"] != null)
                    {
                        ip.Text = ((string[])mn["IPAddress"])[0];
                    }
                    else
                    {
                        ip.Text = "";
                    }

                    if (mn["IPSubnet"] != null)
                    {
                        yanma.Text = ((string[])mn["IPSubnet"])[0];
                    }
                    else
                    {
                        yanma.Text = "";
                    }

                    if (mn["DefaultIPGateway"] != null)
                    {
                        wangguan.Text = ((string[])mn["DefaultIPGateway"])[0];
                    }
                    else
                    {
                        wangguan.Text = "";
                    }

                    // Up to two DNS servers are shown, and any further entries are ignored.
                    string[] tdns = (string[])mn["DNSServerSearchOrder"];
                    if ((null != tdns) && (tdns.Length > 0))
                    {
                        dns0.Text = tdns[0];
                    }
                    else
                    {
                        dns0.Text = "";
                    }

                    if ((null != tdns) && (tdns.Length > 1))
                    {
                        dns1.Text = ((string[])mn["DNSServerSearchOrder"])[1];
                    }
                    else
                    {
                        dns1.Text = "";
                    }


                }

            }
        }

        private void SetLocalIP_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A close by the user only hides the window; an application exit or shutdown closes it.
            this.Hide();
            e.Cancel = e.CloseReason == System.Windows.Forms.CloseReason.UserClosing;
        }



        /// <summary>
        /// Prints the identity's name, flags, administrator role and groups to the console, then
        /// opens the form through showAsAdmin.
        /// </summary>
        public static void show()
        {
           

            // Makes the thread principal a WindowsPrincipal, which is what the PrincipalPermission
            // demand on showAsAdmin checks.
            AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();
            WindowsPrincipal p = new WindowsPrincipal(currentIdentity);
            var groups = new List<string>();

            foreach (IdentityReference group in currentIdentity.Groups)
            {
                // Each group SID is translated to an account name for the printout.
                NTAccount nta = (NTAccount)group.Translate(typeof(NTAccount));
                groups.Add(nta.Value);
            }
            Console.WriteLine(@"Name:         {0},
                     System:         {1}
                     Authenticated:  {2}
                     BuiltinAdmin:   {3}
                     Identity:       {4}
                     Groups:         {5}", currentIdentity.Name,
                              currentIdentity.IsSystem,
                              currentIdentity.IsAuthenticated,
                              p.IsInRole(WindowsBuiltInRole.Administrator) ? "True" : "False",
                              p.Identity, string.Join(string.Format(",{0}\t\t", Environment.NewLine), groups.ToArray()));


            try
            {
              
                Console.WriteLine(Environment.NewLine);
                showAsAdmin();

            }
            catch (SecurityException se)
            {
                // A failed role demand arrives here as a SecurityException, so a non-administrator
                // gets only a console line and no window.
                Console.WriteLine("{0} {1}", se.Message, se.FirstPermissionThatFailed.ToString());
            }
        }


        /// <summary>
        /// The demand runs before the body and requires the thread principal to be in the local
        /// Administrators group.
        /// </summary>
        [PrincipalPermission(SecurityAction.Demand, Role = @"BUILTIN\Administrators")]
        private static void showAsAdmin()
        {
            // Reuses the single instance; BringToFront raises a window that is already open.
            if (null == _set)
            {
                _set = new SetLocalIP();
            }

            _set.Show();
            _set.BringToFront();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Releases the component container when disposing explicitly.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls and wires their events. rbAutoDNS and rbManDns share
        /// GroupIndex 1, so they switch each other off separately from the DHCP and manual-address
        /// pair. The IP boxes take their initial values from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetLocalIP));
            this.cbNetCard = new UIComboBox();
            this.uiLabel1 = new UILabel();
            this.rbDHCP = new UIRadioButton();
            this.gbManIP = new UIGroupBox();
            this.wangguan = new UIIPTextBox();
            this.uiLabel4 = new UILabel();
            this.yanma = new UIIPTextBox();
            this.uiLabel3 = new UILabel();
            this.ip = new UIIPTextBox();
            this.uiLabel2 = new UILabel();
            this.rbManIP = new UIRadioButton();
            this.rbAutoDNS = new UIRadioButton();
            this.gbDNS = new UIGroupBox();
            this.dns1 = new UIIPTextBox();
            this.uiLabel6 = new UILabel();
            this.dns0 = new UIIPTextBox();
            this.uiLabel7 = new UILabel();
            this.rbManDns = new UIRadioButton();
            this.btnOK = new UIButton();
            this.gbManIP.SuspendLayout();
            this.gbDNS.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbNetCard
            // 
            this.cbNetCard.DataSource = null;
            this.cbNetCard.DropDownAutoWidth = true;
            this.cbNetCard.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbNetCard.FillColor = System.Drawing.Color.White;
            this.cbNetCard.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbNetCard.Location = new System.Drawing.Point(55, 44);
            this.cbNetCard.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbNetCard.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbNetCard.Name = "cbNetCard";
            this.cbNetCard.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbNetCard.Size = new System.Drawing.Size(294, 29);
            this.cbNetCard.TabIndex = 11;
            this.cbNetCard.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbNetCard.Watermark = "";
            this.cbNetCard.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cbNetCard.SelectedIndexChanged += new System.EventHandler(this.cbNetCard_SelectedIndexChanged);
            // 
            // uiLabel1
            // 
            this.uiLabel1.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel1.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.uiLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.uiLabel1.Location = new System.Drawing.Point(9, 47);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(70, 23);
            this.uiLabel1.TabIndex = 12;
            this.uiLabel1.Text = "网卡：";
            this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel1.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // rbDHCP
            // 
            this.rbDHCP.BackColor = System.Drawing.Color.Transparent;
            this.rbDHCP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbDHCP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbDHCP.ImageInterval = 1;
            this.rbDHCP.ImageSize = 14;
            this.rbDHCP.Location = new System.Drawing.Point(23, 82);
            this.rbDHCP.MinimumSize = new System.Drawing.Size(1, 1);
            this.rbDHCP.Name = "rbDHCP";
            this.rbDHCP.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.rbDHCP.Size = new System.Drawing.Size(232, 23);
            this.rbDHCP.TabIndex = 13;
            this.rbDHCP.Text = "自动获得 IP 地址";
            this.rbDHCP.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.rbDHCP.CheckedChanged += new System.EventHandler(this.rbDHCP_CheckedChanged);
            // 
            // gbManIP
            // 
            this.gbManIP.Controls.Add(this.wangguan);
            this.gbManIP.Controls.Add(this.uiLabel4);
            this.gbManIP.Controls.Add(this.yanma);
            this.gbManIP.Controls.Add(this.uiLabel3);
            this.gbManIP.Controls.Add(this.ip);
            this.gbManIP.Controls.Add(this.uiLabel2);
            this.gbManIP.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.gbManIP.Location = new System.Drawing.Point(12, 119);
            this.gbManIP.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbManIP.MinimumSize = new System.Drawing.Size(1, 1);
            this.gbManIP.Name = "gbManIP";
            this.gbManIP.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.gbManIP.Size = new System.Drawing.Size(337, 143);
            this.gbManIP.StyleCustomMode = true;
            this.gbManIP.TabIndex = 14;
            this.gbManIP.Text = "                         ";
            this.gbManIP.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.gbManIP.TitleTop = 0;
            this.gbManIP.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // wangguan
            // 
            this.wangguan.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.wangguan.Location = new System.Drawing.Point(143, 101);
            this.wangguan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.wangguan.MinimumSize = new System.Drawing.Size(1, 1);
            this.wangguan.Name = "wangguan";
            this.wangguan.Padding = new System.Windows.Forms.Padding(1);
            this.wangguan.ShowText = false;
            this.wangguan.Size = new System.Drawing.Size(170, 29);
            this.wangguan.TabIndex = 39;
            this.wangguan.Text = "127.0.0.1";
            this.wangguan.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.wangguan.Value = ((IPAddress)(resources.GetObject("wangguan.Value")));
            this.wangguan.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel4
            // 
            this.uiLabel4.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel4.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.uiLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.uiLabel4.Location = new System.Drawing.Point(15, 104);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new System.Drawing.Size(121, 23);
            this.uiLabel4.TabIndex = 12;
            this.uiLabel4.Text = "默认网关：";
            this.uiLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel4.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // yanma
            // 
            this.yanma.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.yanma.Location = new System.Drawing.Point(143, 62);
            this.yanma.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.yanma.MinimumSize = new System.Drawing.Size(1, 1);
            this.yanma.Name = "yanma";
            this.yanma.Padding = new System.Windows.Forms.Padding(1);
            this.yanma.ShowText = false;
            this.yanma.Size = new System.Drawing.Size(170, 29);
            this.yanma.TabIndex = 39;
            this.yanma.Text = "255.255.255.0";
            this.yanma.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.yanma.Value = ((IPAddress)(resources.GetObject("yanma.Value")));
            this.yanma.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel3
            // 
            this.uiLabel3.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel3.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.uiLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.uiLabel3.Location = new System.Drawing.Point(15, 65);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Size = new System.Drawing.Size(121, 23);
            this.uiLabel3.TabIndex = 12;
            this.uiLabel3.Text = "子网掩码：";
            this.uiLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel3.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // ip
            // 
            this.ip.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ip.Location = new System.Drawing.Point(143, 23);
            this.ip.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ip.MinimumSize = new System.Drawing.Size(1, 1);
            this.ip.Name = "ip";
            this.ip.Padding = new System.Windows.Forms.Padding(1);
            this.ip.ShowText = false;
            this.ip.Size = new System.Drawing.Size(170, 29);
            this.ip.TabIndex = 39;
            this.ip.Text = "127.0.0.1";
            this.ip.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ip.Value = ((IPAddress)(resources.GetObject("ip.Value")));
            this.ip.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel2
            // 
            this.uiLabel2.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel2.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.uiLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.uiLabel2.Location = new System.Drawing.Point(15, 26);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new System.Drawing.Size(121, 23);
            this.uiLabel2.TabIndex = 12;
            this.uiLabel2.Text = "IP 地址：";
            this.uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel2.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // rbManIP
            // 
            this.rbManIP.BackColor = System.Drawing.Color.FromArgb(243, 249, 255);
            this.rbManIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbManIP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbManIP.ImageInterval = 1;
            this.rbManIP.ImageSize = 14;
            this.rbManIP.Location = new System.Drawing.Point(23, 109);
            this.rbManIP.MinimumSize = new System.Drawing.Size(1, 1);
            this.rbManIP.Name = "rbManIP";
            this.rbManIP.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.rbManIP.Size = new System.Drawing.Size(151, 23);
            this.rbManIP.TabIndex = 13;
            this.rbManIP.Text = "使用下面的 IP 地址";
            this.rbManIP.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.rbManIP.CheckedChanged += new System.EventHandler(this.rbManIP_CheckedChanged);
            // 
            // rbAutoDNS
            // 
            this.rbAutoDNS.BackColor = System.Drawing.Color.Transparent;
            this.rbAutoDNS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbAutoDNS.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbAutoDNS.GroupIndex = 1;
            this.rbAutoDNS.ImageInterval = 1;
            this.rbAutoDNS.ImageSize = 14;
            this.rbAutoDNS.Location = new System.Drawing.Point(23, 273);
            this.rbAutoDNS.MinimumSize = new System.Drawing.Size(1, 1);
            this.rbAutoDNS.Name = "rbAutoDNS";
            this.rbAutoDNS.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.rbAutoDNS.Size = new System.Drawing.Size(232, 23);
            this.rbAutoDNS.TabIndex = 13;
            this.rbAutoDNS.Text = "自动获得 DNS 服务器地址";
            this.rbAutoDNS.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.rbAutoDNS.CheckedChanged += new System.EventHandler(this.rbAutoDNS_CheckedChanged);
            // 
            // gbDNS
            // 
            this.gbDNS.Controls.Add(this.dns1);
            this.gbDNS.Controls.Add(this.uiLabel6);
            this.gbDNS.Controls.Add(this.dns0);
            this.gbDNS.Controls.Add(this.uiLabel7);
            this.gbDNS.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.gbDNS.Location = new System.Drawing.Point(12, 310);
            this.gbDNS.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbDNS.MinimumSize = new System.Drawing.Size(1, 1);
            this.gbDNS.Name = "gbDNS";
            this.gbDNS.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.gbDNS.Size = new System.Drawing.Size(337, 105);
            this.gbDNS.StyleCustomMode = true;
            this.gbDNS.TabIndex = 14;
            this.gbDNS.Text = "                         ";
            this.gbDNS.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.gbDNS.TitleTop = 0;
            this.gbDNS.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // dns1
            // 
            this.dns1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dns1.Location = new System.Drawing.Point(143, 62);
            this.dns1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dns1.MinimumSize = new System.Drawing.Size(1, 1);
            this.dns1.Name = "dns1";
            this.dns1.Padding = new System.Windows.Forms.Padding(1);
            this.dns1.ShowText = false;
            this.dns1.Size = new System.Drawing.Size(170, 29);
            this.dns1.TabIndex = 39;
            this.dns1.Text = "127.0.0.1";
            this.dns1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.dns1.Value = ((IPAddress)(resources.GetObject("dns1.Value")));
            this.dns1.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel6
            // 
            this.uiLabel6.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel6.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.uiLabel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.uiLabel6.Location = new System.Drawing.Point(15, 65);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Size = new System.Drawing.Size(167, 23);
            this.uiLabel6.TabIndex = 12;
            this.uiLabel6.Text = "备用 DNS 服务器：";
            this.uiLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel6.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // dns0
            // 
            this.dns0.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dns0.Location = new System.Drawing.Point(143, 23);
            this.dns0.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dns0.MinimumSize = new System.Drawing.Size(1, 1);
            this.dns0.Name = "dns0";
            this.dns0.Padding = new System.Windows.Forms.Padding(1);
            this.dns0.ShowText = false;
            this.dns0.Size = new System.Drawing.Size(170, 29);
            this.dns0.TabIndex = 39;
            this.dns0.Text = "127.0.0.1";
            this.dns0.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.dns0.Value = ((IPAddress)(resources.GetObject("dns0.Value")));
            this.dns0.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel7
            // 
            this.uiLabel7.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel7.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.uiLabel7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.uiLabel7.Location = new System.Drawing.Point(15, 26);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.Size = new System.Drawing.Size(145, 23);
            this.uiLabel7.TabIndex = 12;
            this.uiLabel7.Text = "首选 DNS 服务器：";
            this.uiLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel7.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // rbManDns
            // 
            this.rbManDns.BackColor = System.Drawing.Color.FromArgb(243, 249, 255);
            this.rbManDns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbManDns.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbManDns.GroupIndex = 1;
            this.rbManDns.ImageInterval = 1;
            this.rbManDns.ImageSize = 14;
            this.rbManDns.Location = new System.Drawing.Point(23, 300);
            this.rbManDns.MinimumSize = new System.Drawing.Size(1, 1);
            this.rbManDns.Name = "rbManDns";
            this.rbManDns.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.rbManDns.Size = new System.Drawing.Size(208, 23);
            this.rbManDns.TabIndex = 13;
            this.rbManDns.Text = "使用下面的 DNS 服务器地址";
            this.rbManDns.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.rbManDns.CheckedChanged += new System.EventHandler(this.rbManDns_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(124, 431);
            this.btnOK.MinimumSize = new System.Drawing.Size(1, 1);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(111, 36);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "确定";
            this.btnOK.TipsFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SetLocalIP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(363, 485);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rbManDns);
            this.Controls.Add(this.rbManIP);
            this.Controls.Add(this.gbDNS);
            this.Controls.Add(this.gbManIP);
            this.Controls.Add(this.rbAutoDNS);
            this.Controls.Add(this.rbDHCP);
            this.Controls.Add(this.cbNetCard);
            this.Controls.Add(this.uiLabel1);
            this.MaximizeBox = false;
            this.Name = "SetLocalIP";
            this.ShowRadius = false;
            this.ShowShadow = true;
            this.Text = "设置本机IP";
            this.ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetLocalIP_FormClosing);
            this.Load += new System.EventHandler(this.SetLocalIP_Load);
            this.gbManIP.ResumeLayout(false);
            this.gbDNS.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
