using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace evvivo.src.form
{
    partial class SockPanel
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

        private void InitializeComponent()
        {
            components = new Container();
            txtrecv = new UIRichTextBox();
            btnclear = new UIImageButton();
            tips = new UILabel();
            gbSetting = new UIGroupBox();
            uiLabel7 = new UILabel();
            txttimeout = new UITextBox();
            uiLabel8 = new UILabel();
            cbAddHuiche = new UICheckBox();
            cbAddTime = new UICheckBox();
            cbsendfile = new UICheckBox();
            btnSendFile = new UIButton();
            uiTextBox1 = new UITextBox();
            uiGroupBox1 = new UIGroupBox();
            btnEdit = new UIButton();
            txtbytepos = new UITextBox();
            uiLabel14 = new UILabel();
            cbJiaoyan = new UIComboBox();
            uiRadioButton2 = new UIRadioButton();
            rbJiaoyan = new UIRadioButton();
            btnManSend = new UIButton();
            lbSaveRecv = new UILinkLabel();
            cbType = new UIComboBox();
            uiLabel1 = new UILabel();
            txtIp = new UITextBox();
            uiLabel2 = new UILabel();
            txtPort = new UITextBox();
            btnOpen = new UIButton();
            cbShowHex = new UICheckBox();
            cbSendHex = new UICheckBox();
            cbCycle = new UICheckBox();
            txtinterval = new UITextBox();
            uiLabel3 = new UILabel();
            uiLinkLabel1 = new UILinkLabel();
            txtSend = new UIRichTextBox();
            btnSend = new UIButton();
            uiLabel4 = new UILabel();
            txtsendnum = new UILabel();
            uiLabel6 = new UILabel();
            txtrecvnum = new UILabel();
            uiLabel9 = new UILabel();
            txtcomtips = new UILabel();
            menuTxt = new UIContextMenuStrip();
            cutTToolStripMenuItem = new ToolStripMenuItem();
            copyToolStripMenuItem = new ToolStripMenuItem();
            parseToolStripMenuItem = new ToolStripMenuItem();
            delToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            saAToolStripMenuItem = new ToolStripMenuItem();
            timer1 = new Timer(components);
            timer2 = new Timer(components);
            gbSetting.SuspendLayout();
            uiGroupBox1.SuspendLayout();
            ((ISupportInitialize)btnclear).BeginInit();
            menuTxt.SuspendLayout();
            SuspendLayout();
            // txtrecv
            txtrecv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtrecv.BackColor = Color.White;
            txtrecv.DetectUrls = false;
            txtrecv.Font = new Font("微软雅黑", 9F);
            txtrecv.HideSelection = false;
            txtrecv.Location = new Point(4, 4);
            txtrecv.ReadOnly = true;
            txtrecv.Size = new Size(688, 338);
            txtrecv.MouseDown += txt_MouseDown;
            // btnclear
            btnclear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnclear.Cursor = Cursors.Hand;
            btnclear.Image = global::evvivo.Properties.Resources.clear;
            btnclear.Location = new Point(4, 346);
            btnclear.Size = new Size(20, 20);
            btnclear.SizeMode = PictureBoxSizeMode.StretchImage;
            btnclear.Click += btnclear_Click;
            // tips
            tips.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tips.Font = new Font("微软雅黑", 9F);
            tips.ForeColor = Color.OrangeRed;
            tips.Location = new Point(28, 346);
            tips.Size = new Size(664, 20);
            tips.TextAlign = ContentAlignment.MiddleCenter;
            tips.Click += uiLinkLabel1_Click;
            // gbSetting
            gbSetting.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            gbSetting.Controls.Add(uiLabel7);
            gbSetting.Controls.Add(txttimeout);
            gbSetting.Controls.Add(uiLabel8);
            gbSetting.Controls.Add(cbAddHuiche);
            gbSetting.Controls.Add(cbAddTime);
            gbSetting.Controls.Add(cbsendfile);
            gbSetting.Controls.Add(btnSendFile);
            gbSetting.Controls.Add(uiTextBox1);
            gbSetting.Controls.Add(uiGroupBox1);
            gbSetting.Controls.Add(btnManSend);
            gbSetting.Controls.Add(lbSaveRecv);
            gbSetting.Font = new Font("微软雅黑", 9F);
            gbSetting.Location = new Point(527, 4);
            gbSetting.Size = new Size(165, 338);
            gbSetting.Text = "设置";
            gbSetting.Visible = false;
            // uiLabel7
            uiLabel7.Location = new Point(4, 22);
            uiLabel7.Size = new Size(74, 20);
            uiLabel7.Text = "超时时间:";
            // txttimeout
            txttimeout.Location = new Point(78, 20);
            txttimeout.Size = new Size(44, 22);
            txttimeout.Text = "50";
            txttimeout.Type = UITextBox.UIEditType.Integer;
            txttimeout.TextChanged += txttimeout_TextChanged;
            txttimeout.Leave += txttimeout_Leave;
            // uiLabel8
            uiLabel8.Location = new Point(124, 22);
            uiLabel8.Size = new Size(30, 20);
            uiLabel8.Text = "ms";
            // cbAddHuiche
            cbAddHuiche.Location = new Point(4, 46);
            cbAddHuiche.Size = new Size(157, 22);
            cbAddHuiche.Text = "发送加回车换行";
            cbAddHuiche.CheckedChanged += cbAddHuiche_CheckedChanged;
            // cbAddTime
            cbAddTime.Checked = true;
            cbAddTime.Location = new Point(4, 70);
            cbAddTime.Size = new Size(157, 22);
            cbAddTime.Text = "显示加时间戳";
            cbAddTime.CheckedChanged += cbAddTime_CheckedChanged;
            // cbsendfile
            cbsendfile.Location = new Point(4, 95);
            cbsendfile.Size = new Size(112, 22);
            cbsendfile.Text = "发送文件...";
            cbsendfile.CheckedChanged += cbsendfile_CheckedChanged;
            // btnSendFile
            btnSendFile.Location = new Point(116, 93);
            btnSendFile.Size = new Size(45, 26);
            btnSendFile.Style = UIStyle.Green;
            btnSendFile.Text = "发送";
            btnSendFile.Click += btnSendFile_Click;
            // uiTextBox1
            uiTextBox1.Location = new Point(4, 122);
            uiTextBox1.ReadOnly = true;
            uiTextBox1.Size = new Size(157, 22);
            // uiGroupBox1
            uiGroupBox1.Controls.Add(btnEdit);
            uiGroupBox1.Controls.Add(txtbytepos);
            uiGroupBox1.Controls.Add(uiLabel14);
            uiGroupBox1.Controls.Add(cbJiaoyan);
            uiGroupBox1.Controls.Add(uiRadioButton2);
            uiGroupBox1.Controls.Add(rbJiaoyan);
            uiGroupBox1.Location = new Point(1, 148);
            uiGroupBox1.Size = new Size(163, 102);
            uiGroupBox1.Text = "字节校验机制";
            // btnEdit
            btnEdit.Location = new Point(119, 72);
            btnEdit.Size = new Size(42, 26);
            btnEdit.Style = UIStyle.Green;
            btnEdit.Text = "编辑";
            // txtbytepos
            txtbytepos.Location = new Point(32, 19);
            txtbytepos.Minimum = 1D;
            txtbytepos.Size = new Size(28, 22);
            txtbytepos.Text = "1";
            txtbytepos.Type = UITextBox.UIEditType.Integer;
            // uiLabel14
            uiLabel14.Location = new Point(60, 21);
            uiLabel14.Size = new Size(103, 20);
            uiLabel14.Text = "字节~末尾 加校验";
            // cbJiaoyan
            cbJiaoyan.DropDownStyle = UIDropDownStyle.DropDownList;
            cbJiaoyan.Items.AddRange(new object[] { "None", "ADD8", "0-ADD8", "ADD16", "XOR8", "CRC32", "CCITT-CRC16", "ModbusCRC16" });
            cbJiaoyan.Location = new Point(3, 44);
            cbJiaoyan.Size = new Size(156, 24);
            cbJiaoyan.SelectedIndexChanged += cbJiaoyan_SelectedIndexChanged;
            // uiRadioButton2
            uiRadioButton2.Location = new Point(2, 73);
            uiRadioButton2.Size = new Size(117, 24);
            uiRadioButton2.Text = "自定义校验方式";
            // rbJiaoyan
            rbJiaoyan.Location = new Point(2, 18);
            rbJiaoyan.Size = new Size(58, 24);
            rbJiaoyan.Text = "第";
            rbJiaoyan.CheckedChanged += rbJiaoyan_CheckedChanged;
            // btnManSend
            btnManSend.Location = new Point(4, 254);
            btnManSend.Size = new Size(157, 26);
            btnManSend.Style = UIStyle.Green;
            btnManSend.Text = "自定义发送内容";
            btnManSend.Click += btnManSend_Click;
            // lbSaveRecv
            lbSaveRecv.Location = new Point(4, 286);
            lbSaveRecv.Size = new Size(157, 22);
            lbSaveRecv.Text = "保存接收数据";
            lbSaveRecv.Click += lbSaveRecv_Click;
            // cbType
            cbType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbType.DropDownStyle = UIDropDownStyle.DropDownList;
            cbType.Items.AddRange(new object[] { "TCP客户端", "TCP服务器", "UDP", "UDP服务器" });
            cbType.Location = new Point(4, 372);
            cbType.Size = new Size(120, 28);
            cbType.SelectedIndexChanged += cbType_SelectedIndexChanged;
            // uiLabel1
            uiLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel1.Location = new Point(128, 374);
            uiLabel1.Size = new Size(66, 24);
            uiLabel1.Text = "远程IP:";
            uiLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // txtIp
            txtIp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtIp.Location = new Point(194, 373);
            txtIp.Size = new Size(130, 26);
            txtIp.Text = "127.0.0.1";
            txtIp.TextChanged += txtIp_TextChanged;
            // uiLabel2
            uiLabel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel2.Location = new Point(328, 374);
            uiLabel2.Size = new Size(48, 24);
            uiLabel2.Text = "端口:";
            uiLabel2.TextAlign = ContentAlignment.MiddleLeft;
            // txtPort
            txtPort.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtPort.Location = new Point(376, 373);
            txtPort.Size = new Size(60, 26);
            txtPort.Text = "8080";
            txtPort.Type = UITextBox.UIEditType.Integer;
            txtPort.TextChanged += txtPort_TextChanged;
            // btnOpen
            btnOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOpen.Cursor = Cursors.Hand;
            btnOpen.Location = new Point(442, 372);
            btnOpen.Size = new Size(80, 28);
            btnOpen.Text = "打开";
            btnOpen.Click += btnOpen_Click;
            // cbShowHex
            cbShowHex.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbShowHex.Font = new Font("微软雅黑", 9F);
            cbShowHex.Location = new Point(4, 404);
            cbShowHex.Size = new Size(84, 26);
            cbShowHex.Text = "HEX显示";
            cbShowHex.CheckedChanged += cbShowHex_CheckedChanged;
            // cbSendHex
            cbSendHex.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbSendHex.Font = new Font("微软雅黑", 9F);
            cbSendHex.Location = new Point(90, 404);
            cbSendHex.Size = new Size(84, 26);
            cbSendHex.Text = "HEX发送";
            cbSendHex.CheckedChanged += cbSendHex_CheckedChanged;
            // cbCycle
            cbCycle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbCycle.Font = new Font("微软雅黑", 9F);
            cbCycle.Location = new Point(176, 404);
            cbCycle.Size = new Size(84, 26);
            cbCycle.Text = "循环发送";
            cbCycle.CheckedChanged += cbCycle_CheckedChanged;
            // txtinterval
            txtinterval.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtinterval.Font = new Font("微软雅黑", 9F);
            txtinterval.Location = new Point(262, 406);
            txtinterval.Size = new Size(50, 22);
            txtinterval.Text = "300";
            txtinterval.Type = UITextBox.UIEditType.Integer;
            txtinterval.TextChanged += txtinterval_TextChanged;
            // uiLabel3
            uiLabel3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel3.Font = new Font("微软雅黑", 9F);
            uiLabel3.Location = new Point(314, 407);
            uiLabel3.Size = new Size(30, 20);
            uiLabel3.Text = "ms";
            // uiLinkLabel1
            uiLinkLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLinkLabel1.Font = new Font("微软雅黑", 9F);
            uiLinkLabel1.Location = new Point(350, 407);
            uiLinkLabel1.Size = new Size(50, 20);
            uiLinkLabel1.Text = "更多";
            uiLinkLabel1.Click += uiLinkLabel1_Click;
            // txtSend
            txtSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtSend.DetectUrls = false;
            txtSend.Location = new Point(4, 434);
            txtSend.Size = new Size(614, 54);
            txtSend.MouseDown += txt_MouseDown;
            txtSend.TextChanged += txtSend_TextChanged;
            // btnSend
            btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSend.Cursor = Cursors.Hand;
            btnSend.Location = new Point(622, 434);
            btnSend.Size = new Size(70, 54);
            btnSend.Text = "发送";
            btnSend.Click += btnSend_Click;
            // uiLabel4
            uiLabel4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel4.Font = new Font("微软雅黑", 9F);
            uiLabel4.Location = new Point(2, 492);
            uiLabel4.Size = new Size(40, 20);
            uiLabel4.Text = "发送:";
            // txtsendnum
            txtsendnum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtsendnum.BackColor = Color.Beige;
            txtsendnum.Font = new Font("微软雅黑", 9F);
            txtsendnum.Location = new Point(42, 492);
            txtsendnum.Size = new Size(60, 20);
            txtsendnum.Text = "0";
            // uiLabel6
            uiLabel6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel6.Font = new Font("微软雅黑", 9F);
            uiLabel6.Location = new Point(106, 492);
            uiLabel6.Size = new Size(40, 20);
            uiLabel6.Text = "接收:";
            // txtrecvnum
            txtrecvnum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtrecvnum.BackColor = Color.Beige;
            txtrecvnum.Font = new Font("微软雅黑", 9F);
            txtrecvnum.Location = new Point(146, 492);
            txtrecvnum.Size = new Size(60, 20);
            txtrecvnum.Text = "0";
            // uiLabel9
            uiLabel9.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel9.Font = new Font("微软雅黑", 9F);
            uiLabel9.Location = new Point(210, 492);
            uiLabel9.Size = new Size(40, 20);
            uiLabel9.Text = "状态:";
            // txtcomtips
            txtcomtips.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtcomtips.BackColor = Color.Beige;
            txtcomtips.Font = new Font("微软雅黑", 9F);
            txtcomtips.Location = new Point(250, 492);
            txtcomtips.Size = new Size(442, 20);
            // menuTxt
            menuTxt.Items.AddRange(new ToolStripItem[] { cutTToolStripMenuItem, copyToolStripMenuItem, parseToolStripMenuItem, delToolStripMenuItem, toolStripMenuItem2, saAToolStripMenuItem });
            cutTToolStripMenuItem.Text = "剪切(&T)";
            cutTToolStripMenuItem.Click += cutTToolStripMenuItem_Click;
            copyToolStripMenuItem.Text = "复制(&C)";
            copyToolStripMenuItem.Click += copyToolStripMenuItem_Click;
            parseToolStripMenuItem.Text = "粘贴(&P)";
            parseToolStripMenuItem.Click += parseToolStripMenuItem_Click;
            delToolStripMenuItem.Text = "删除(&D)";
            delToolStripMenuItem.Click += delToolStripMenuItem_Click;
            saAToolStripMenuItem.Text = "全选(&A)";
            saAToolStripMenuItem.Click += saAToolStripMenuItem_Click;
            // timer1
            timer1.Interval = 1000;
            timer1.Tick += timer1_Tick;
            // timer2
            timer2.Interval = 10;
            timer2.Tick += timer2_Tick;
            // SockPanel
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(gbSetting);
            Controls.Add(txtrecv);
            Controls.Add(btnclear);
            Controls.Add(tips);
            Controls.Add(cbType);
            Controls.Add(uiLabel1);
            Controls.Add(txtIp);
            Controls.Add(uiLabel2);
            Controls.Add(txtPort);
            Controls.Add(btnOpen);
            Controls.Add(cbShowHex);
            Controls.Add(cbSendHex);
            Controls.Add(cbCycle);
            Controls.Add(txtinterval);
            Controls.Add(uiLabel3);
            Controls.Add(uiLinkLabel1);
            Controls.Add(txtSend);
            Controls.Add(btnSend);
            Controls.Add(uiLabel4);
            Controls.Add(txtsendnum);
            Controls.Add(uiLabel6);
            Controls.Add(txtrecvnum);
            Controls.Add(uiLabel9);
            Controls.Add(txtcomtips);
            Font = new Font("微软雅黑", 10.5F);
            MinimumSize = new Size(444, 279);
            Size = new Size(696, 514);
            Load += SockPanel_Load;
            gbSetting.ResumeLayout(false);
            uiGroupBox1.ResumeLayout(false);
            ((ISupportInitialize)btnclear).EndInit();
            menuTxt.ResumeLayout(false);
            ResumeLayout(false);
        }

        private UIRichTextBox txtrecv;
        private UIImageButton btnclear;
        private UILabel tips;
        private UIGroupBox gbSetting;
        private UILabel uiLabel7;
        private UITextBox txttimeout;
        private UILabel uiLabel8;
        private UICheckBox cbAddHuiche;
        private UICheckBox cbAddTime;
        private UICheckBox cbsendfile;
        private UIButton btnSendFile;
        private UITextBox uiTextBox1;
        private UIGroupBox uiGroupBox1;
        private UIButton btnEdit;
        private UITextBox txtbytepos;
        private UILabel uiLabel14;
        private UIComboBox cbJiaoyan;
        private UIRadioButton uiRadioButton2;
        private UIRadioButton rbJiaoyan;
        private UIButton btnManSend;
        private UILinkLabel lbSaveRecv;
        private UIComboBox cbType;
        private UILabel uiLabel1;
        private UITextBox txtIp;
        private UILabel uiLabel2;
        private UITextBox txtPort;
        private UIButton btnOpen;
        private UICheckBox cbShowHex;
        private UICheckBox cbSendHex;
        private UICheckBox cbCycle;
        private UITextBox txtinterval;
        private UILabel uiLabel3;
        private UILinkLabel uiLinkLabel1;
        private UIRichTextBox txtSend;
        private UIButton btnSend;
        private UILabel uiLabel4;
        private UILabel txtsendnum;
        private UILabel uiLabel6;
        private UILabel txtrecvnum;
        private UILabel uiLabel9;
        private UILabel txtcomtips;
        private UIContextMenuStrip menuTxt;
        private ToolStripMenuItem cutTToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem parseToolStripMenuItem;
        private ToolStripMenuItem delToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem saAToolStripMenuItem;
        private Timer timer1;
        private Timer timer2;
    }
}
