/*
 * Serial debugging window built on SunnyUI: a serial panel sits under a menu bar that opens more
 * tool windows, toggles top-most and start-up options, switches language and launches system
 * utilities. All open windows share a count in DataConfig.formNum. Load adds one to it, the main
 * window hides instead of closing while others remain, and FormClosed ends the process once the
 * count drops below one. The language lives in DataConfig.isChina, and a change is broadcast as
 * "__change_lan" through SDispatcher so every open window resyncs its combo box and menu labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Valvobex.events;
using Valvobex.system;
using Valvobex.utils;
using Sunny.UI;
using mirenix.kl.utils;
using mirenix.src.form;
using evvivo;
using evvivo.src.conf;
using evvivo.src.form.about;
using evvivo.Properties;
using evvivo.src.form.setip;

namespace mirenix
{
    public class MirenixTools : UIForm
    {
        /// <summary>
        /// True only for the first window, which Program creates with the default argument; windows
        /// opened from the serial menu pass false and close normally.
        /// </summary>
        bool _isMain;
        public MirenixTools(bool isMain = true)
        {
            _isMain = isMain;
            this.InitializeComponent();
        }

        private void MirenixTools_Load(object sender, EventArgs e)
        {
            // The window is counted first, so the closing handlers see it whatever happens later
            // in Load.
            DataConfig.formNum++;
            DataConfig.init(GetType().Assembly.Location);
            // These three flags make the form paint through an off-screen buffer to cut flicker;
            // UpdateStyles applies them to the live window.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            SystemController.startGCProgress();
            muRun.Image = DataConfig.autoRun ? Resources.gou : null;
            // A null sender only applies the current language to the labels, without toggling it.
            englishToolStripMenuItem_Click(null, null);

            cbLan.BackColor = Color.FromArgb(255, 243, 249, 255);
            cbLan.FillColor = cbLan.FillColor2 = cbLan.BackColor;
            // Index 0 is the Chinese entry and index 1 the English one, matching the item order
            // set in InitializeComponent.
            cbLan.SelectedIndex = DataConfig.isChina ? 0 : 1;

            // Removed again in FormClosing, so a closed window stops reacting to later broadcasts.
            SDispatcher.addEventListener("__change_lan", onLanChange);
        }

        void onLanChange()
        {
            // Runs in every subscribed window, including the one that raised the event, so each
            // resyncs its combo box and labels from the shared flag.
            cbLan.SelectedIndex = DataConfig.isChina ? 0 : 1;
            englishToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Example: the main window plus one serial window gives formNum 2. Closing the main one
        /// drops it to 1, hides it and cancels the close. Closing the other window then lets
        /// FormClosed take the count to 0 and exit.
        /// </summary>
        private void MirenixTools_FormClosing(object sender, FormClosingEventArgs e)
        {
            SDispatcher.removeEventListener("__change_lan", onLanChange);
            if (_isMain == true)
            {
                if (DataConfig.formNum > 1)
                {
                    DataConfig.formNum--;
                    this.Hide();
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            else
            {
                e.Cancel = false;
            }

            this.serialPanel1.destroy();
        }

        /// <summary>
        /// Once no counted window remains, the network-setting and serial-fetch helpers are closed
        /// before the process exits, which also ends a hidden main window.
        /// </summary>
        private void MirenixTools_FormClosed(object sender, FormClosedEventArgs e)
        {
            DataConfig.formNum--;
            if (DataConfig.formNum < 1)
            {
                NetSetting.close();
                SerialPanel.closeComFetch();
                System.Environment.Exit(0);
            }
        }

        private void tcpUDPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TcpTools tool = new TcpTools();
            tool.Show();
            // The location is set after Show, 20 pixels right of and below this window.
            tool.Location = new Point(Location.X + 20, Location.Y + 20);
        }

        private void serialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passing false means closing this copy never hides it or cancels the close.
            MirenixTools tool = new MirenixTools(false);
            tool.Show();
            tool.Location = new Point(Location.X + 20, Location.Y + 20);
        }

        private void topToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TopMost = !TopMost;
            muTop.Image = TopMost ? Resources.gou : null;
        }

        private void muRun_Click(object sender, EventArgs e)
        {
            DataConfig.setAutoRun();
            // The check image is read back from DataConfig.autoRun after the call instead of being
            // flipped locally.
            muRun.Image = DataConfig.autoRun ? Resources.gou : null;
        }


        private void muAbout_Click(object sender, EventArgs e)
        {
            About about = new About();
            // ShowDialog blocks this window until the about box is closed.
            about.ShowDialog(this);
        }

        /// <summary>
        /// Serves both as the menu's click handler and as the relabel routine: a real click toggles
        /// the language and broadcasts it, while callers pass null to relabel only.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                DataConfig.isChina = !DataConfig.isChina;
                SDispatcher.dispatchEvent("__change_lan");
            }

            muEnglish.Image = DataConfig.isChina ? null : Resources.gou;
            if (DataConfig.isChina)
            {
                tCPUDPToolStripMenuItem.Text = "TCP/UDP工具";
                comToolStripMenuItem.Text = "串口工具";
                settingToolStripMenuItem.Text = "设置";
                webToolStripMenuItem.Text = "访问官网";
                muTop.Text = "置于顶层";
                muRun.Text = "开机启动";
                muAbout.Text = "关于软件";
                helpToolStripMenuItem.Text = "帮助";
                setIPToolStripMenuItem.Text = "设置电脑IP";
                cmdToolStripMenuItem.Text = "打开命令行";
                cmdAdminToolStripMenuItem.Text = "打开命令行(管理员模式)";
                netToolStripMenuItem.Text = "打开网络连接";
                deviceToolStripMenuItem.Text = "打开设备管理器";
                exitToolStripMenuItem.Text = "退出软件";
                this.Text = "串口数据调试器";
            }
            else
            {
                tCPUDPToolStripMenuItem.Text = "TCP/UDP Tool";
                comToolStripMenuItem.Text = "Serial Tool";
                settingToolStripMenuItem.Text = "Setting";
                webToolStripMenuItem.Text = "Visit official website";
                muTop.Text = "Top Most";
                muRun.Text = "Start with windows";
                muAbout.Text = "About Us";
                helpToolStripMenuItem.Text = "Help";
                setIPToolStripMenuItem.Text = "Set local IP";
                cmdToolStripMenuItem.Text = "Open CMD";
                cmdAdminToolStripMenuItem.Text = "Open CMD(administrator mode)";
                netToolStripMenuItem.Text = "Open network connection";
                deviceToolStripMenuItem.Text = "Open device manager";
                exitToolStripMenuItem.Text = "Exit";
                this.Text = "Serial Data Debugger";
            }

            this.serialPanel1.changeLan();
        }

        private void webToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MyNetUtils.openWeb();
        }

        private void setIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NetSetting.show();
        }

        private void cmdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("cmd");
        }

        private void netToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunUtils.runCMD("ncpa.cpl");
        }

        private void deviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        private void cmdAdminToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = "cmd";
            // The runas verb asks Windows to start the shell with administrator rights, which
            // brings up an elevation prompt.
            startInfo.Verb = "runas";
            System.Diagnostics.Process.Start(startInfo);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Environment.Exit ends the process at once, bypassing the window count kept by the
            // closing handlers.
            System.Environment.Exit(0);
        }

        private void cbLan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 selects Chinese; any other index selects English.
            DataConfig.isChina = cbLan.SelectedIndex == 0;
            englishToolStripMenuItem_Click(null, null);
            // Unlike a menu click, the local relabel happens first and the broadcast then reaches
            // the other windows.
            SDispatcher.dispatchEvent("__change_lan");
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the menu sits at y 36, inside the 36-pixel top padding, the
        /// language box is anchored top-right, and the serial panel fills the rest and stretches
        /// with the window.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MirenixTools));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tCPUDPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.serialPanel1 = new mirenix.src.form.SerialPanel();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tCPUDPToolStripMenuItem,
            this.comToolStripMenuItem,
            this.settingToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(2, 36);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(696, 25);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tCPUDPToolStripMenuItem
            // 
            this.tCPUDPToolStripMenuItem.Name = "tCPUDPToolStripMenuItem";
            this.tCPUDPToolStripMenuItem.Size = new System.Drawing.Size(96, 21);
            this.tCPUDPToolStripMenuItem.Text = "TCP/UDP工具";
            this.tCPUDPToolStripMenuItem.Click += new System.EventHandler(this.tcpUDPToolStripMenuItem_Click);
            // 
            // comToolStripMenuItem
            // 
            this.comToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.comToolStripMenuItem.Name = "comToolStripMenuItem";
            this.comToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.comToolStripMenuItem.Text = "串口工具";
            this.comToolStripMenuItem.Click += new System.EventHandler(this.serialToolStripMenuItem_Click);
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
            this.muEnglish.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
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
            this.cbLan.Location = new System.Drawing.Point(540, 43);
            this.cbLan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbLan.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbLan.Name = "cbLan";
            this.cbLan.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbLan.RadiusSides = Sunny.UI.UICornerRadiusSides.None;
            this.cbLan.RectSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.None;
            this.cbLan.Size = new System.Drawing.Size(158, 16);
            this.cbLan.TabIndex = 27;
            this.cbLan.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLan.Watermark = "";
            this.cbLan.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cbLan.SelectedIndexChanged += new System.EventHandler(this.cbLan_SelectedIndexChanged);
            // 
            // serialPanel1
            // 
            this.serialPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.serialPanel1.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.serialPanel1.Location = new System.Drawing.Point(2, 64);
            this.serialPanel1.MinimumSize = new System.Drawing.Size(444, 279);
            this.serialPanel1.Name = "serialPanel1";
            this.serialPanel1.Size = new System.Drawing.Size(696, 514);
            this.serialPanel1.TabIndex = 0;
            this.serialPanel1.Text = "serialPanel1";
            this.serialPanel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.serialPanel1.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // MirenixTools
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(700, 580);
            this.Controls.Add(this.cbLan);
            this.Controls.Add(this.serialPanel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(448, 279);
            this.Name = "MirenixTools";
            this.Padding = new System.Windows.Forms.Padding(2, 36, 2, 2);
            this.ShowDragStretch = true;
            this.ShowRadius = false;
            this.ShowShadow = true;
            this.ShowTitleIcon = true;
            this.Text = "串口数据调试器";
            this.ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MirenixTools_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MirenixTools_FormClosed);
            this.Load += new System.EventHandler(this.MirenixTools_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private mirenix.src.form.SerialPanel serialPanel1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tCPUDPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem muRun;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem muAbout;
        private System.Windows.Forms.ToolStripMenuItem muTop;
        private System.Windows.Forms.ToolStripMenuItem muEnglish;
        private System.Windows.Forms.ToolStripMenuItem webToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setIPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem netToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cmdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cmdAdminToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private Sunny.UI.UIComboBox cbLan;
    }
}
