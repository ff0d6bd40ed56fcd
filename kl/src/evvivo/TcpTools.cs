/*
 * Main window that carries a socket panel and a menu for opening more windows, toggling window
 * options and launching system tools. Every instance adds one to the shared DataConfig.formNum on
 * load and takes one off on close, and the process ends when the last window closes. Language
 * lives in the static DataConfig.isChina. A change is broadcast as "__change_lan" through
 * SDispatcher so that every open window relabels itself through onLanChange and muEnglish_Click.
 */
using evvivo.src.conf;
using evvivo.src.form;
using evvivo.src.form.about;
using evvivo.src.form.setip;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace evvivo
{
    public partial class TcpTools : Sunny.UI.UIForm
    {

        public TcpTools()
        {
            InitializeComponent();
        }

        private void TcpTools_Load(object sender, EventArgs e)
        {
            cbLan.BackColor = cbLan.FillColor = cbLan.FillColor2 = Color.FromArgb(255, 243, 249, 255);
            // Counts open windows; TcpTools_FormClosed reads this count to decide when to shut the
            // application down.
            DataConfig.formNum++;

            // A null sender applies the stored language without toggling it or broadcasting, so a
            // new window matches the others.
            muEnglish_Click(null, null);
            cbLan.BackColor = Color.FromArgb(255, 243, 249, 255);
            
            cbLan.FillColor = cbLan.FillColor2 = cbLan.BackColor;
            // Index 0 is the Chinese item and 1 the English one. If this assignment changes the
            // index, cbLan_SelectedIndexChanged runs and broadcasts. That happens before this
            // window's own listener is added below.
            cbLan.SelectedIndex = DataConfig.isChina ? 0 : 1;
            muRun.Image = DataConfig.autoRun ? Properties.Resources.gou : null;

            // Subscribes to the shared dispatcher. TcpTools_FormClosed must remove it again, or
            // the dispatcher keeps calling a closed form.
            Valvobex.events.SDispatcher.addEventListener("__change_lan", onLanChange);

        }

        private void onLanChange()
        {
            // Brings the combo in line with a language chosen in another window, then relabels
            // this window's menus.
            cbLan.SelectedIndex = DataConfig.isChina ? 0 : 1;
            muEnglish_Click(null, null);
        }

        private void TcpTools_FormClosed(object sender, FormClosedEventArgs e)
        {
            Valvobex.events.SDispatcher.removeEventListener("__change_lan", onLanChange);
            sockPanel1.destroy();
            // When this is the last window, closes the IP-setting window and the serial fetch
            // before forcing the process to exit.
            DataConfig.formNum--;
            if (DataConfig.formNum < 1)
            {
                NetSetting.close();
                mirenix.src.form.SerialPanel.closeComFetch();
                System.Environment.Exit(0);
            }
        }

        private void serialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var f = new mirenix.MirenixTools(false);
            f.Show();
            // Set after Show and offset 20 pixels from this window, so the new window does not
            // cover it exactly.
            f.Location = new System.Drawing.Point(Location.X + 20, Location.Y + 20);
        }

        private void tCPUDPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var f = new TcpTools();
            f.Show();
            f.Location = new System.Drawing.Point(Location.X + 20, Location.Y + 20);
        }

        private void topToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check-mark image mirrors the new TopMost state, with no image meaning off.
            TopMost = !TopMost;
            muTop.Image = TopMost ? Properties.Resources.gou : null;
        }

        private void muRun_Click(object sender, EventArgs e)
        {
            DataConfig.setAutoRun();
            // Reads autoRun after setAutoRun, so the check mark shows the stored state and not an
            // assumed toggle.
            muRun.Image = DataConfig.autoRun ? Properties.Resources.gou : null;
        }

        private void muAbout_Click(object sender, EventArgs e)
        {
            var f = new About();
            // About.ShowDialog shows the box modeless, owned by this window; it closes when it loses focus.
            f.ShowDialog(this);
        }

        private void muEnglish_Click(object sender, EventArgs e)
        {
            // Only a real menu click carries a sender, so only then is the language flipped and
            // announced to the other windows.
            if (sender != null)
            {
                DataConfig.isChina = !DataConfig.isChina;
                Valvobex.events.SDispatcher.dispatchEvent("__change_lan");
            }
            
            muEnglish.Image = DataConfig.isChina ? null : Properties.Resources.gou;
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
                Text = "网络数据调试器";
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
                setIPToolStripMenuItem.Text = "Set Local IP";
                cmdToolStripMenuItem.Text = "Open CMD";
                cmdAdminToolStripMenuItem.Text = "Open CMD(administrator mode)";
                netToolStripMenuItem.Text = "Open network connection";
                deviceToolStripMenuItem.Text = "Open device manager";
                exitToolStripMenuItem.Text = "Exit";
                Text = "Network Data Debugger";
            }

            // The socket panel relabels its own controls after the menu texts are set.
            sockPanel1.changeLan();
        }

        private void webToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mirenix.kl.utils.MyNetUtils.openWeb();
        }

        private void setIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NetSetting.show();
        }

        private void cmdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("cmd");
        }

        private void cmdAdminToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The "runas" verb asks Windows for elevation, so the user sees a UAC prompt before
            // cmd opens.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
            {
                FileName = "cmd",
                Verb = "runas"
            });
        }

        private void netToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Valvobex.utils.RunUtils.runCMD("ncpa.cpl");
        }

        private void deviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends the whole process, every open window included, without going through the
            // formNum count in TcpTools_FormClosed.
            Environment.Exit(0);
        }

        private void cbLan_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataConfig.isChina = cbLan.SelectedIndex == 0;
            // Relabels this window first, then tells the other windows. Their onLanChange handlers
            // copy isChina into their own combos.
            muEnglish_Click(null, null);
            Valvobex.events.SDispatcher.dispatchEvent("__change_lan");
        }
    }
}
