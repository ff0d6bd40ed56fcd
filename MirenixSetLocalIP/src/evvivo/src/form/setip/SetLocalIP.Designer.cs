namespace evvivo.src.form.setip
{
    partial class SetLocalIP
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetLocalIP));
            this.cbNetCard = new Sunny.UI.UIComboBox();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.rbDHCP = new Sunny.UI.UIRadioButton();
            this.gbManIP = new Sunny.UI.UIGroupBox();
            this.wangguan = new Sunny.UI.UIIPTextBox();
            this.uiLabel4 = new Sunny.UI.UILabel();
            this.yanma = new Sunny.UI.UIIPTextBox();
            this.uiLabel3 = new Sunny.UI.UILabel();
            this.ip = new Sunny.UI.UIIPTextBox();
            this.uiLabel2 = new Sunny.UI.UILabel();
            this.rbManIP = new Sunny.UI.UIRadioButton();
            this.rbAutoDNS = new Sunny.UI.UIRadioButton();
            this.gbDNS = new Sunny.UI.UIGroupBox();
            this.dns1 = new Sunny.UI.UIIPTextBox();
            this.uiLabel6 = new Sunny.UI.UILabel();
            this.dns0 = new Sunny.UI.UIIPTextBox();
            this.uiLabel7 = new Sunny.UI.UILabel();
            this.rbManDns = new Sunny.UI.UIRadioButton();
            this.btnOK = new Sunny.UI.UIButton();
            this.gbManIP.SuspendLayout();
            this.gbDNS.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbNetCard
            // 
            this.cbNetCard.DataSource = null;
            this.cbNetCard.DropDownAutoWidth = true;
            this.cbNetCard.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbNetCard.FillColor = System.Drawing.Color.White;
            this.cbNetCard.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbNetCard.Location = new System.Drawing.Point(56, 44);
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
            this.uiLabel1.Location = new System.Drawing.Point(10, 47);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(163, 23);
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
            this.rbDHCP.Location = new System.Drawing.Point(24, 82);
            this.rbDHCP.MinimumSize = new System.Drawing.Size(1, 1);
            this.rbDHCP.Name = "rbDHCP";
            this.rbDHCP.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.rbDHCP.Size = new System.Drawing.Size(326, 23);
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
            this.gbManIP.Location = new System.Drawing.Point(13, 119);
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
            this.wangguan.Value = ((System.Net.IPAddress)(resources.GetObject("wangguan.Value")));
            this.wangguan.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel4
            // 
            this.uiLabel4.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel4.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.uiLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.uiLabel4.Location = new System.Drawing.Point(15, 104);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new System.Drawing.Size(147, 23);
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
            this.yanma.Value = ((System.Net.IPAddress)(resources.GetObject("yanma.Value")));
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
            this.ip.Value = ((System.Net.IPAddress)(resources.GetObject("ip.Value")));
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
            this.rbManIP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.rbManIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbManIP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbManIP.ImageInterval = 1;
            this.rbManIP.ImageSize = 14;
            this.rbManIP.Location = new System.Drawing.Point(24, 109);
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
            this.rbAutoDNS.Location = new System.Drawing.Point(24, 273);
            this.rbAutoDNS.MinimumSize = new System.Drawing.Size(1, 1);
            this.rbAutoDNS.Name = "rbAutoDNS";
            this.rbAutoDNS.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.rbAutoDNS.Size = new System.Drawing.Size(326, 23);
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
            this.gbDNS.Location = new System.Drawing.Point(13, 310);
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
            this.dns1.Value = ((System.Net.IPAddress)(resources.GetObject("dns1.Value")));
            this.dns1.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel6
            // 
            this.uiLabel6.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.uiLabel6.Location = new System.Drawing.Point(14, 65);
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
            this.dns0.Value = ((System.Net.IPAddress)(resources.GetObject("dns0.Value")));
            this.dns0.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel7
            // 
            this.uiLabel7.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.uiLabel7.Location = new System.Drawing.Point(14, 26);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.Size = new System.Drawing.Size(183, 23);
            this.uiLabel7.TabIndex = 12;
            this.uiLabel7.Text = "首选 DNS 服务器：";
            this.uiLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel7.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // rbManDns
            // 
            this.rbManDns.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.rbManDns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbManDns.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbManDns.GroupIndex = 1;
            this.rbManDns.ImageInterval = 1;
            this.rbManDns.ImageSize = 14;
            this.rbManDns.Location = new System.Drawing.Point(24, 300);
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
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(128, 431);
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
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SetLocalIP_FormClosed);
            this.Load += new System.EventHandler(this.SetLocalIP_Load);
            this.gbManIP.ResumeLayout(false);
            this.gbDNS.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Sunny.UI.UIComboBox cbNetCard;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UIRadioButton rbDHCP;
        private Sunny.UI.UIGroupBox gbManIP;
        private Sunny.UI.UIRadioButton rbManIP;
        private Sunny.UI.UILabel uiLabel2;
        private Sunny.UI.UIIPTextBox ip;
        private Sunny.UI.UIIPTextBox wangguan;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UIIPTextBox yanma;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UIRadioButton rbAutoDNS;
        private Sunny.UI.UIGroupBox gbDNS;
        private Sunny.UI.UIIPTextBox dns1;
        private Sunny.UI.UILabel uiLabel6;
        private Sunny.UI.UIIPTextBox dns0;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UIRadioButton rbManDns;
        private Sunny.UI.UIButton btnOK;
    }
}
