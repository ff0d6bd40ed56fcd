using System.ComponentModel;
using System.Windows.Forms;

namespace evvivo
{
    partial class TcpTools
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TcpTools));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.comToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tCPUDPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.muTop = new System.Windows.Forms.ToolStripMenuItem();
            this.muRun = new System.Windows.Forms.ToolStripMenuItem();
            this.setIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.muEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdAdminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.netToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.muAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.cbLan = new Sunny.UI.UIComboBox();
            this.sockPanel1 = new evvivo.src.form.SockPanel();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comToolStripMenuItem,
            this.tCPUDPToolStripMenuItem,
            this.settingToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(2, 36);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(696, 25);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // comToolStripMenuItem
            // 
            this.comToolStripMenuItem.Name = "comToolStripMenuItem";
            this.comToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.comToolStripMenuItem.Text = "串口工具";
            this.comToolStripMenuItem.Click += new System.EventHandler(this.serialToolStripMenuItem_Click);
            // 
            // tCPUDPToolStripMenuItem
            // 
            this.tCPUDPToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.tCPUDPToolStripMenuItem.Name = "tCPUDPToolStripMenuItem";
            this.tCPUDPToolStripMenuItem.Size = new System.Drawing.Size(96, 21);
            this.tCPUDPToolStripMenuItem.Text = "TCP/UDP工具";
            this.tCPUDPToolStripMenuItem.Click += new System.EventHandler(this.tCPUDPToolStripMenuItem_Click);
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muTop,
            this.muRun,
            this.setIPToolStripMenuItem,
            this.muEnglish,
            this.exitToolStripMenuItem});
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.settingToolStripMenuItem.Text = "设置";
            // 
            // muTop
            // 
            this.muTop.Name = "muTop";
            this.muTop.Size = new System.Drawing.Size(135, 22);
            this.muTop.Text = "置于顶层";
            this.muTop.Click += new System.EventHandler(this.topToolStripMenuItem_Click);
            // 
            // muRun
            // 
            this.muRun.Name = "muRun";
            this.muRun.Size = new System.Drawing.Size(135, 22);
            this.muRun.Text = "开机启动";
            this.muRun.Click += new System.EventHandler(this.muRun_Click);
            // 
            // setIPToolStripMenuItem
            // 
            this.setIPToolStripMenuItem.Name = "setIPToolStripMenuItem";
            this.setIPToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.setIPToolStripMenuItem.Text = "设置电脑IP";
            this.setIPToolStripMenuItem.Click += new System.EventHandler(this.setIPToolStripMenuItem_Click);
            // 
            // muEnglish
            // 
            this.muEnglish.Name = "muEnglish";
            this.muEnglish.Size = new System.Drawing.Size(135, 22);
            this.muEnglish.Text = "English";
            this.muEnglish.Click += new System.EventHandler(this.muEnglish_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.exitToolStripMenuItem.Text = "退出软件";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdToolStripMenuItem,
            this.cmdAdminToolStripMenuItem,
            this.netToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.webToolStripMenuItem,
            this.muAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.helpToolStripMenuItem.Text = "帮助";
            // 
            // cmdToolStripMenuItem
            // 
            this.cmdToolStripMenuItem.Name = "cmdToolStripMenuItem";
            this.cmdToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.cmdToolStripMenuItem.Text = "打开命令行";
            this.cmdToolStripMenuItem.Click += new System.EventHandler(this.cmdToolStripMenuItem_Click);
            // 
            // cmdAdminToolStripMenuItem
            // 
            this.cmdAdminToolStripMenuItem.Name = "cmdAdminToolStripMenuItem";
            this.cmdAdminToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.cmdAdminToolStripMenuItem.Text = "打开命令行(管理员模式)";
            this.cmdAdminToolStripMenuItem.Click += new System.EventHandler(this.cmdAdminToolStripMenuItem_Click);
            // 
            // netToolStripMenuItem
            // 
            this.netToolStripMenuItem.Name = "netToolStripMenuItem";
            this.netToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.netToolStripMenuItem.Text = "打开网络连接";
            this.netToolStripMenuItem.Click += new System.EventHandler(this.netToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.deviceToolStripMenuItem.Text = "打开设备管理器";
            this.deviceToolStripMenuItem.Click += new System.EventHandler(this.deviceToolStripMenuItem_Click);
            // 
            // webToolStripMenuItem
            // 
            this.webToolStripMenuItem.Name = "webToolStripMenuItem";
            this.webToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.webToolStripMenuItem.Text = "访问官网";
            this.webToolStripMenuItem.Click += new System.EventHandler(this.webToolStripMenuItem_Click);
            // 
            // muAbout
            // 
            this.muAbout.Name = "muAbout";
            this.muAbout.Size = new System.Drawing.Size(204, 22);
            this.muAbout.Text = "关于软件";
            this.muAbout.Click += new System.EventHandler(this.muAbout_Click);
            // 
            // cbLan
            // 
            this.cbLan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLan.DataSource = null;
            this.cbLan.DropDownAutoWidth = true;
            this.cbLan.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbLan.FillColor = System.Drawing.Color.White;
            this.cbLan.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbLan.Items.AddRange(new object[] {
            "语言：中文",
            "Language：English"});
            this.cbLan.Location = new System.Drawing.Point(525, 43);
            this.cbLan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbLan.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbLan.Name = "cbLan";
            this.cbLan.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbLan.RadiusSides = Sunny.UI.UICornerRadiusSides.None;
            this.cbLan.RectSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.None;
            this.cbLan.Size = new System.Drawing.Size(173, 16);
            this.cbLan.TabIndex = 26;
            this.cbLan.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLan.Watermark = "";
            this.cbLan.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cbLan.SelectedIndexChanged += new System.EventHandler(this.cbLan_SelectedIndexChanged);
            // 
            // sockPanel1
            // 
            this.sockPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.sockPanel1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sockPanel1.Location = new System.Drawing.Point(2, 64);
            this.sockPanel1.MinimumSize = new System.Drawing.Size(444, 279);
            this.sockPanel1.Name = "sockPanel1";
            this.sockPanel1.Size = new System.Drawing.Size(696, 514);
            this.sockPanel1.TabIndex = 3;
            this.sockPanel1.Text = "sockPanel1";
            this.sockPanel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.sockPanel1.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // TcpTools
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(700, 580);
            this.Controls.Add(this.cbLan);
            this.Controls.Add(this.sockPanel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(510, 279);
            this.Name = "TcpTools";
            this.Padding = new System.Windows.Forms.Padding(2, 36, 2, 2);
            this.ShowDragStretch = true;
            this.ShowRadius = false;
            this.ShowShadow = true;
            this.ShowTitleIcon = true;
            this.Text = "网络数据调试器";
            this.ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TcpTools_FormClosed);
            this.Load += new System.EventHandler(this.TcpTools_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private MenuStrip menuStrip1;
        private ToolStripMenuItem comToolStripMenuItem;
        private ToolStripMenuItem tCPUDPToolStripMenuItem;
        private ToolStripMenuItem settingToolStripMenuItem;
        private ToolStripMenuItem muRun;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem muAbout;
        private src.form.SockPanel sockPanel1;
        private ToolStripMenuItem muTop;
        private ToolStripMenuItem muEnglish;
        private ToolStripMenuItem webToolStripMenuItem;
        private ToolStripMenuItem setIPToolStripMenuItem;
        private ToolStripMenuItem cmdToolStripMenuItem;
        private ToolStripMenuItem cmdAdminToolStripMenuItem;
        private ToolStripMenuItem netToolStripMenuItem;
        private ToolStripMenuItem deviceToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private Sunny.UI.UIComboBox cbLan;
        
    }
}
