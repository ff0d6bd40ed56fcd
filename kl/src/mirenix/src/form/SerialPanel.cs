/*
 * Drives one serial port from a user control: the user picks a port and baud rate, opens the port,
 * and sends typed text or hex bytes, and every byte sent or received is echoed into a RichText
 * view over txtrecv. A static background thread polls the system port list once a second into
 * _arrComs, and timer1 copies that list into the port combo box. timer2 runs every 10 ms to
 * refresh the view, the byte counters and the cyclic-send checkbox. A per-panel send thread calls
 * the send-button handler again and again while _isStartSend is set. Options are read from and
 * written back to the JsonSaver in DataConfig.serialFile as controls change, and SerialPanel_Load
 * must run before the handlers because it creates _rich, _js and _crypt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Valvobex.components.serial;
using Valvobex.utils;
using Valvobex.utils.vo;
using evvivo.src.conf;
using evvivo.src.conf.save;
using evvivo.src.form.bytesend;
using evvivo.src.form.filesend;
using evvivo.src.form.jiaoyan;
using evvivo.src.form.recvToFile;
using Sunny.UI;
using mirenix.kl.components.alert;
using mirenix.src.richtext;

namespace mirenix.src.form;

/// <summary>
/// Implements ISendServer, so any collaborator handed this panel (the byte send window and the file
/// send controller below) can push data through send and bump the counters through addSend and
/// addRecv.
/// </summary>
public class SerialPanel : UIUserControl, ISendServer
{
    private bool _isDestroy;
    /// <summary>
    /// Mirrors cbAddHuiche; when true, btnSend_Click appends "\r\n" before sending.
    /// </summary>
    private bool _addHuiche;
    /// <summary>
    /// Running byte totals. They are written from the receive callback, the send thread and the UI
    /// thread, shown by timer2, and reset on clear and on every open attempt.
    /// </summary>
    private long _sendLen;
    private long _recvLen;
    /// <summary>
    /// 0 while rbJiaoyan is checked, so the check chosen in cbJiaoyan applies; 1 for the custom
    /// check. It decides which check inputs are enabled and what checkSendTips shows.
    /// </summary>
    private int _jiaoyanType;
    private readonly RecvToFileController _recvToFile = new RecvToFileController();
    private RichText _rich;
    private bool _isSendHex;
    private SerialBaseItem _serial;
    private Thread _threadSend;
    private CryptController _crypt;
    private JsonSaver _js;
    /// <summary>
    /// Static, so every panel shares it: the first panel to load starts it and closeComFetch stops
    /// it.
    /// </summary>
    private static Thread _threadFetchCom = null;
    /// <summary>
    /// The list last shown in cbSerial. refreshcom compares against it so it can skip rebuilding
    /// the combo when nothing changed.
    /// </summary>
    private ArrayList _lastComs;
    /// <summary>
    /// Guards the double-checked creation of the shared fetch thread in SerialPanel_Load.
    /// </summary>
    private static object _lock = new object();
    /// <summary>
    /// Replaced as a whole each second by fetchCom and read by refreshCom on the UI timer. It
    /// starts empty, so the first refresh shows the no-port placeholder.
    /// </summary>
    private static ArrayList _arrComs = new ArrayList();
    private SerialSetting _setting;
    /// <summary>
    /// Remembered text for each send mode, so toggling cbSendHex swaps txtSend between the last
    /// plain text and the last hex text.
    /// </summary>
    private string _strSend = "";
    private string _strSendHex = "11 22 33";
    private SerialVO _serialVo = new SerialVO();
    /// <summary>
    /// Polled by sendThread. cbCycle sets it; sendThread clears it when the port is no longer open.
    /// </summary>
    private bool _isStartSend;
    /// <summary>
    /// timer2 compares this with _sendController.IsSending to restore the buttons once a file send
    /// ends by itself.
    /// </summary>
    private bool _isSending; //是否在发送文件
    /// <summary>
    /// Trimmed copy of txtSend, and the text btnSend_Click sends.
    /// </summary>
    private string _currentSendText = "";
    /// <summary>
    /// Sleep in milliseconds between cyclic sends; txtinterval_TextChanged keeps it at 1 or more.
    /// </summary>
    private int _sendJiange = 300;
    private SerialSender _sender;
    private FileSendController _sendController;
    private string _currentSendFilePath = "";
    private ByteSendWindow _byteWindow;
    /// <summary>
    /// False while the combo holds only the no-port placeholder; btnOpen_Click then refuses to
    /// open.
    /// </summary>
    private bool _hasComs = true;
    /// <summary>
    /// Last values written to the counter labels, so timer2 touches the labels only when a total
    /// has changed.
    /// </summary>
    private long _lastRecvNum;
    private long _lastSendNum;
    /// <summary>
    /// Last cbCycle state seen. It lets timer2 carry a cleared _isStartSend from the send thread
    /// back into the checkbox.
    /// </summary>
    private bool _lastCycleStatus;
    /// <summary>
    /// Debounce state for txttimeout. 0 means idle; 1 means a value under 30 is pending; timer1
    /// then counts it up once a second and forces the clamp after it passes 2.
    /// </summary>
    private int _lasttimeout;
    /// <summary>
    /// The rich text box that the shared context menu currently acts on, set on each right-click.
    /// </summary>
    private UIRichTextBox _txtMenu = null;

    private IContainer components;
    private UIButton btnSend;
    private UIComboBox cbSerial;
    private UILabel uiLabel1;
    private UIButton btnOpen;
    private UIImageButton btnclear;
    private UILabel uiLabel2;
    private UIComboBox cbBaud;
    private UICheckBox cbRts;
    private UICheckBox cbDtr;
    private UICheckBox cbShowHex;
    private UICheckBox cbSendHex;
    private UICheckBox cbCycle;
    private UITextBox txtinterval;
    private UILabel uiLabel3;
    private UIRichTextBox txtSend;
    private UIRichTextBox txtrecv;
    private UILabel uiLabel4;
    private UILabel txtsendnum;
    private UILabel txtrecvnum;
    private UILabel uiLabel6;
    private UILine uiLine1;
    private UILabel txtcomtips;
    private UILabel uiLabel9;
    private UILabel uiLabel10;
    private UILabel uiLabel11;
    private UILabel uiLabel12;
    private UIGroupBox gbSetting;
    private UILinkLabel uiLinkLabel1;
    private UILabel tips;
    private UICheckBox cbAddHuiche;
    private UICheckBox cbAddTime;
    private UIImageButton btnSetting;
    private UICheckBox cbsendfile;
    private UITextBox uiTextBox1;
    private UICheckBox cbRecvToFile;
    private UITextBox uiTextBox2;
    private UIButton btnSendFile;
    private UIGroupBox uiGroupBox1;
    private UITextBox txtbytepos;
    private UILabel uiLabel14;
    private UIComboBox cbJiaoyan;
    private UIRadioButton rbJiaoyan;
    private UIRadioButton uiRadioButton2;
    private UIButton btnEdit;
    private UIButton btnManSend;
    private UIPanel uiPanel1;
    private UILinkLabel lbSaveRecv;
    private System.Windows.Forms.Timer timer1;
    private UIPanel uiPanel2;
    private UILine uiLine3;
    private UILine uiLine2;
    private System.Windows.Forms.Timer timer2;
    private UITextBox txttimeout;
    private UILabel uiLabel8;
    private UILabel uiLabel7;
    private PictureBox pictureBox1;
    private UIPanel uiPanel3;
    private UIContextMenuStrip menuTxt;
    private ToolStripMenuItem cutTToolStripMenuItem;
    private ToolStripMenuItem copyToolStripMenuItem;
    private ToolStripMenuItem parseToolStripMenuItem;
    private ToolStripMenuItem delToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem2;
    private ToolStripMenuItem saAToolStripMenuItem;

    public SerialPanel()
    {
        InitializeComponent();
    }

    private void SerialPanel_Load(object sender, EventArgs e)
    {
        // _js must be set before any handler below runs, because the checkbox assignments fire
        // CheckedChanged handlers that write back to it.
        _js = DataConfig.serialFile;
        // Adds a short vertical line at the bottom-left corner of txtrecv, placed from txtrecv's
        // own location and height.
        var uiLine = new UILine();
        uiLine.Location = new Point(txtrecv.Location.X, txtrecv.Location.Y + txtrecv.Height - 10);
        uiLine.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLine.Direction = UILine.LineDirection.Vertical;
        uiLine.BackColor = Color.Transparent;
        uiLine.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
        uiLine.MinimumSize = new Size(1, 1);
        uiLine.Radius = 0;
        uiLine.Size = new Size(2, 15);
        uiLine.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        this.Controls.Add(uiLine);
        uiLine.BringToFront();
        // _rich must exist before cbShowHex and cbAddTime are assigned, because their handlers
        // write into it.
        _rich = new RichText(txtrecv);
        timer2.Start();
        txttimeout.IntValue = _js.getInt("timeout");
        _rich.timeOut = txttimeout.IntValue;
        txtinterval.IntValue = _js.getInt("cyclevalue");
        // Primes _currentSendText from the designer text without waiting for a real edit.
        txtSend_TextChanged(null, null);
        btnSendFile.Style = UIStyle.Green;
        btnEdit.Style = UIStyle.Green;
        btnManSend.Style = UIStyle.Green;
        btnSendFile.Enabled = false;
        btnEdit.Enabled = false;
        txtbytepos.Type = UITextBox.UIEditType.Integer;
        txtinterval.Type = UITextBox.UIEditType.Integer;
        // DTR, RTS and Send stay disabled until a port is actually opened.
        enabledCtl(false);
        //放最前
        uiLine2.Parent.Controls.Remove(uiLine2);
        // Moves uiLine2 out of txtrecv's child controls and onto the panel itself; resize then
        // positions it against txtrecv's right edge.
        this.Controls.Add(uiLine2);

        cbBaud.Items.Clear();
        for (int i = 0; i < SerialSetting.arrBaudRate.Count; i++)
        {
            cbBaud.Items.Add(SerialSetting.arrBaudRate[i]);
        }

        // IndexOf gives -1 when the saved baud is not one of arrBaudRate.
        cbBaud.SelectedIndex = SerialSetting.arrBaudRate.IndexOf(_js.getInt("s_baud"));
        btnclear.BackColor = Color.White;
        tips.ForeColor = Color.OrangeRed;
        tips.Visible = true;
        cbSendHex.Checked = _js.getBoolean("sendhex");
        cbShowHex.Checked = _js.getBoolean("showhex");
        cbRts.Checked = _js.getBoolean("rts");
        cbDtr.Checked = _js.getBoolean("dtr");
        cbAddHuiche.Checked = _js.getBoolean("addhuich");
        cbAddTime.Checked = _js.getBoolean("addtime");
        cbJiaoyan.SelectedIndex = _js.getInt("vjiaoy");
        rbJiaoyan.Checked = _js.getBoolean("bjiaoy");
        // Keeps the two check-mode radio buttons opposite each other.
        uiRadioButton2.Checked = !rbJiaoyan.Checked;
        checkSendTips();
        // The saved integers are cast straight back to the serial-port enums, matching how
        // btnSetting_Click stores them.
        _serialVo.dataBit = _js.getInt("s_data");
        _serialVo.stopBit = (StopBits)_js.getInt("s_stop");
        _serialVo.parityBit = (Parity)_js.getInt("s_parity");
        _serialVo.handshake = (Handshake)_js.getInt("s_flow");
        gbSetting.Visible = false;
        resize();
        // Fills the combo from whatever the shared list holds now; on a first start this is empty
        // until the fetch thread and timer1 catch up.
        refreshCom();
        timer1.Start();
        // Created after the check controls are loaded from settings, and given those controls.
        _crypt = new CryptController(this, txtbytepos, rbJiaoyan, cbJiaoyan, btnEdit);
        // Double-checked lock, so only one port-polling thread exists no matter how many panels
        // load.
        if (_threadFetchCom == null)
        {
            lock (_lock)
            {
                if (_threadFetchCom == null)
                {
                    _threadFetchCom = new Thread(fetchCom);
                    _threadFetchCom.Start();
                }
            }
        }

        // Each panel runs its own cyclic-send thread for its whole life.
        _threadSend = new Thread(sendThread);
        _threadSend.Start();
        txtrecv.BringToFront();
        uiLine2.BringToFront();
    }
    
    /// <summary>
    /// Stops this panel's send thread, releases its port and stops both timers; the shared
    /// port-polling thread is left running for closeComFetch.
    /// </summary>
    public void destroy()
    {
        if (_threadSend != null)
        {
            _threadSend.Abort();
        }

        _threadSend = null;
        _isDestroy = true;
        if (_serial != null)
        {
            _serial.destory();
            _serial = null;
        }

        timer1.Stop();
        timer2.Stop();
    }

    /// <summary>
    /// Static. It stops the shared polling thread and nulls the field, so the next panel load would
    /// start a new one.
    /// </summary>
    public static void closeComFetch()
    {
        if (_threadFetchCom != null)
        {
            _threadFetchCom.Abort();
        }

        _threadFetchCom = null;
    }

    public void changeLan()
    {
        // Captures whether the port is open so the open button keeps the right caption in either
        // language.
        bool b = _serial != null && _serial.isOpen();
        if (DataConfig.isChina)
        {
            gbSetting.Text = "设置";
            uiLabel7.Text = "超时时间:";
            cbAddHuiche.Text = "发送加回车换行";
            cbAddTime.Text = "显示加时间戳";
            cbsendfile.Text = "发送文件...";
            btnSendFile.Text = "发送";
            cbRecvToFile.Text = "接收到文件...";
            uiGroupBox1.Text = "字节校验机制";
            rbJiaoyan.Text = "第";
            // Chinese and English captions differ in width, so the byte-position box, its label,
            // the port and baud combos and the more link are moved and resized in each branch.
            txtbytepos.Location = new Point(32, txtbytepos.Location.Y);
            uiLabel14.Text = "字节~末尾 加校验";
            uiLabel14.Location = new Point(60, uiLabel14.Location.Y);
            uiRadioButton2.Text = "自定义校验方式";
            btnEdit.Text = "编辑";
            btnManSend.Text = "自定义发送内容";
            lbSaveRecv.Text = "保存接收数据";
            uiLabel1.Text = "串口号：";
            uiLabel2.Text = "波特率：";
            cbSerial.Location = new Point(60, cbSerial.Location.Y);
            cbSerial.Width = 127;
            cbSerial.Refresh();
            cbBaud.Location = new Point(246, cbBaud.Location.Y);
            cbBaud.Width = 94;
            cbBaud.Refresh();
            btnOpen.Text = b ? "关闭串口" : "打开串口";
            cbShowHex.Text = "HEX显示";
            cbSendHex.Text = "HEX发送";
            cbCycle.Text = "循环发送";
            uiLinkLabel1.Text = "更多";
            uiLinkLabel1.Location = new Point(406, uiLinkLabel1.Location.Y);
            btnSend.Text = "发送";
            uiLabel10.Text = "发";
            uiLabel11.Text = "送";
            uiLabel12.Text = "区";
            uiLabel4.Text = "发送:";
            uiLabel6.Text = "接收:";
            uiLabel9.Text = "状态:";
            comInfo();

            pictureBox1.Image = global::evvivo.Properties.Resources._245;
        }
        else
        {
            pictureBox1.Image = global::evvivo.Properties.Resources._245yw;
            gbSetting.Text = "Setting";
            uiLabel7.Text = "time out:";
            cbAddHuiche.Text = "send with new line";
            cbAddTime.Text = "show with timestamp";
            cbsendfile.Text = "send file...";
            btnSendFile.Text = "send";
            cbRecvToFile.Text = "recv to file";
            uiGroupBox1.Text = "bytes check";
            rbJiaoyan.Text = "from";
            txtbytepos.Location = new Point(48, txtbytepos.Location.Y);
            uiLabel14.Text = "byte to end";
            uiLabel14.Location = new Point(76, uiLabel14.Location.Y);
            uiRadioButton2.Text = "custom check";
            btnEdit.Text = "edit";
            btnManSend.Text = "CustomizeSend";
            lbSaveRecv.Text = "SaveRecvData";
            uiLabel1.Text = "Serial: ";
            uiLabel2.Text = "Baud: ";
            cbSerial.Location = new Point(50, cbSerial.Location.Y);
            cbSerial.Width = 137;
            cbSerial.Refresh();
            cbBaud.Location = new Point(236, cbBaud.Location.Y);
            cbBaud.Width = 104;
            cbBaud.Refresh();
            btnOpen.Text = b ? "Close" : "Open";
            cbShowHex.Text = "HexShow";
            cbSendHex.Text = "HexSend";
            cbCycle.Text = "SendPer";
            uiLinkLabel1.Text = "more";
            uiLinkLabel1.Location = new Point(396, uiLinkLabel1.Location.Y);
            btnSend.Text = "Send";
            uiLabel10.Text = "Se";
            uiLabel11.Text = "nd";
            uiLabel12.Text = "Ar";
            uiLabel4.Text = "snd:";
            uiLabel6.Text = "recv:";
            uiLabel9.Text = "stat:";
            comInfo();
        }

        checkSendTips();
        // The byte send window is created lazily and may not exist yet.
        if (_byteWindow != null)
        {
            _byteWindow.changeLan();
        }
    }

    /// <summary>
    /// Enables DTR, RTS and Send together; they are meant to be usable only while a port is open.
    /// </summary>
    private void enabledCtl(bool b)
    {
        cbDtr.Enabled = b;
        cbRts.Enabled = b;
        btnSend.Enabled = b;
    }

    private void SerialPanel_Click(object sender, EventArgs e)
    {
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        resize();
    }

    private void resize()
    {
        // The receive view fills the panel, minus the settings group when it is shown. For
        // example, with Width 650, X 4 and the group 165 wide: 650-165-4-8 = 473; with the group
        // hidden: 650-4-4 = 642.
        if (gbSetting.Visible)
        {
            txtrecv.Width = this.Width - gbSetting.Width - txtrecv.Location.X - 8;
        }
        else
        {
            txtrecv.Width = this.Width - txtrecv.Location.X - 4;
        }

        uiPanel2.Width = txtrecv.Width;
        // Keeps uiLine2 2 px inside txtrecv's right edge and 20 px above its bottom after every
        // width change.
        uiLine2.Location = new Point(txtrecv.Location.X + txtrecv.Width - 2, txtrecv.Location.Y + txtrecv.Height - 20);
    }

    /**
     * 发送
     */
    public void send(string st, bool isHex)
    {
        // Returns silently when no port is open, which the cyclic thread and outside callers
        // depend on. Both paths pass the bytes through _crypt.getBytes before echoing, writing and
        // counting them, so the counted length is that of the transformed bytes.
        if (_serial == null || !_serial.isOpen())
        {
            return;
        }

        int ln = 0;
        if (isHex)
        {
            // A null result means the hex text could not be parsed. Nothing is then sent, the
            // counter is unchanged, and the user gets a format example.
            byte[] bytes = StringUtils.toBytes(st);
            if (bytes != null)
            {
                bytes = _crypt.getBytes(bytes);
                // Remembers the hex string last sent, so it comes back when the hex mode is
                // toggled.
                _strSendHex = st;
                ln = bytes.Length;

                _rich.add(bytes, bytes.Length, DataType.SEND, false);
                _serial.sendBytes(bytes, false);
            }
            else
            {
                _rich.log(DataConfig.isChina ? "发送格式示例：00 01 02" : "send eg.：00 01 02", true);
                Tips.show(DataConfig.isChina ? "发送数据格式有误" : "send byte error", ParentForm);
            }
        }
        else
        {
            _strSend = st;
            // Text is encoded as UTF-8, so "AB" is 2 bytes while one CJK character is 3.
            byte[] bytes = Encoding.UTF8.GetBytes(_strSend);
            bytes = _crypt.getBytes(bytes);
            _rich.add(bytes, bytes.Length, DataType.SEND, false);
            ln = bytes.Length;
            _serial.sendBytes(bytes, false);
        }

        _sendLen += ln;
    }

    private void btnSend_Click(object sender, EventArgs e)
    {
        if (_serial == null || !_serial.isOpen())
        {
            Tips.show(DataConfig.isChina ? "请先打开串口" : "Open Com first", ParentForm);
            return;
        }

        // CRLF is appended to the trimmed text in both modes, so in hex mode the hex parser
        // receives it too.
        string s = _currentSendText;
        if (_addHuiche)
        {
            s += "\r\n";
        }

        send(s, _isSendHex);
    }

    private void btnclear_Click(object sender, EventArgs e)
    {
        // Clears the view and both totals; the labels show zeros on timer2's next tick.
        _rich.clear();
        _recvLen = _sendLen = 0;
    }

    private void uiLinkLabel1_Click(object sender, EventArgs e)
    {
        // Also wired to a click on the tips label, so clicking the tip opens or closes the
        // settings group.
        gbSetting.Visible = !gbSetting.Visible;
        resize();
    }

    private void cbShowHex_CheckedChanged(object sender, EventArgs e)
    {
        _rich.isHex = cbShowHex.Checked;
        _js.setBoolean("showhex", cbShowHex.Checked);
    }

    private void uiCheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        txtSend.Text = cbSendHex.Checked ? _strSendHex : _strSend;
    }

    private static void fetchCom()
    {
        // Runs until aborted by closeComFetch. Each pass swaps in a fresh list, so a reader sees
        // either the old list or the new one.
        while (true)
        {
            _arrComs = DeviceUtils.getAllCom();
            Thread.Sleep(1000);
        }
    }

    private void refreshCom()
    {
        refreshcom(_arrComs);
    }

    private void refreshcom(ArrayList arr)
    {
        String lastSelected = null;
        if (cbSerial.SelectedItem != null)
        {
            lastSelected = cbSerial.SelectedItem.ToString();
        }

        // If the new list has the same length and every entry has the same text in the same order,
        // it returns early, leaving the combo and its selection untouched.
        if (_lastComs != null && arr != null && _lastComs.Count == arr.Count)
        {
            int cnt = 0;
            for (int i = 0; i < arr.Count; i++)
            {
                if (_lastComs[i].ToString() != arr[i].ToString())
                {
                    break;
                }

                cnt++;
            }

            if (cnt == arr.Count)
            {
                return;
            }
        }

        // Otherwise it rebuilds the combo and tries to reselect the previous port by its text.
        cbSerial.Items.Clear();
        _lastComs = arr;
        if (arr != null && arr.Count > 0)
        {
            int c = -1;
            int x = 0;
            for (int i = 0; i < arr.Count; i++)
            {
                cbSerial.Items.Add(arr[i]);
                if (arr[i].ToString() == lastSelected)
                {
                    c = i;
                }

                // Measures each entry so the drop-down can be as wide as the longest port
                // description.
                SizeF ts = StringUtils.getStrSize(arr[i].ToString(), "Microsoft YaHei", 9);
                x = Math.Max(x, (int)ts.Width);
            }

            _hasComs = true;
            if (x > 0)
            {
                // The previous port is gone, for example when COM3 was selected and the new list
                // is [COM1, COM4]. It then selects the first entry, resets the open button and
                // closes the current port.
                if (c < 0)
                {
                    c = 0;
                    btnOpen.Text = DataConfig.isChina ? "打开串口" : "Open";
                    cbSerial.Enabled = true;
                    if (_serial != null)
                    {
                        _serial.close();
                    }
                }

                // Assigning SelectedIndex raises cbSerial_SelectedIndexChanged, which copies the
                // chosen port into _serialVo.
                cbSerial.SelectedIndex = c;
                cbSerial.DropDownWidth = x;
            }
            else
            {
                cbSerial.DropDownWidth = cbSerial.Width;
            }
        }
        else
        {
            _hasComs = false;
            // A plain string placeholder. cbSerial_SelectedIndexChanged ignores it because it is
            // not a SysComVO.
            cbSerial.Items.Add(DataConfig.isChina ? "无可用COM" : "no com");
            cbSerial.DropDownWidth = cbSerial.Width;
        }
    }

    /// <summary>
    /// Toggles the port. It is also called with null arguments after a settings change or a port
    /// change to close, or to reopen with the current _serialVo.
    /// </summary>
    private void btnOpen_Click(object sender, EventArgs e)
    {
        if (!_hasComs || cbSerial.SelectedItem == null)
        {
            _rich.log(DataConfig.isChina ? "请插入串口设备" : "Insert com device please", true);
            return;
        }

        if (_serial != null && _serial.isOpen())
        {
            _serial.close();
            btnOpen.Text = DataConfig.isChina ? "打开串口" : "Open";
            btnOpen.Style = UIStyle.Blue;
            cbSerial.Enabled = true;
            cbBaud.Enabled = true;
        }
        else
        {
            // The port wrapper is created once per panel, with byteRecv as its receive callback,
            // and reused for later opens.
            if (_serial == null)
            {
                _serial = new SerialBaseItem(byteRecv);
            }

            _serial.reconnect(_serialVo);
            _serial.start();
            // Counters restart on every open attempt, whether or not the port opens.
            _sendLen = _recvLen = 0;
            if (_serial.isOpen())
            {
                btnOpen.Text = DataConfig.isChina ? "关闭串口" : "Close";
                btnOpen.Style = UIStyle.LayuiRed;
                enabledCtl(true);
            }
            else
            {
                btnOpen.Text = DataConfig.isChina ? "打开串口" : "Open";
                btnOpen.Style = UIStyle.Blue;
                enabledCtl(false);
                _rich.log((DataConfig.isChina ? "串口打开失败：" : "Com open fail: ") + _serial.getOpenErrorTxt(), true);
            }
        }

        comInfo();
    }

    /// <summary>
    /// Receive callback from the serial wrapper. It echoes the bytes into the view, adds them to
    /// the total and forwards them to the receive-to-file writer, which acts only while started.
    /// </summary>
    private bool byteRecv(byte[] bytes, int len)
    {
        _rich.add(bytes, len, DataType.RECV, true);
        _recvLen += len;
        _recvToFile.recv(bytes, len);
        //处理接收到的数据
        return true;
    }

    private void btnSetting_Click(object sender, EventArgs e)
    {
        // Captured before the dialog, so the comparisons below can detect edits made to the shared
        // _serialVo.
        string lastcom = _serialVo.com;
        int lastbaud = _serialVo.baud;
        if (_setting == null)
        {
            _setting = new SerialSetting(_serialVo);
        }

        _setting.Show(this);
        _setting.SetToTheCenterOfParent();
        if (_setting.isClickOk)
        {
            // On confirm, all five line settings are saved under the same keys SerialPanel_Load
            // reads.
            _js.setInt("s_baud", _serialVo.baud);
            _js.setInt("s_data", _serialVo.dataBit);
            _js.setInt("s_stop", (int)_serialVo.stopBit);
            _js.setInt("s_parity", (int)_serialVo.parityBit);
            _js.setInt("s_flow", (int)_serialVo.handshake);
            if (lastcom != _serialVo.com)
            {
                for (int i = 0; i < cbSerial.Items.Count; i++)
                {
                    if ((cbSerial.Items[i] as SysComVO).getCom() == _serialVo.com)
                    {
                        cbSerial.SelectedIndex = i;
                        break;
                    }
                }
            }

            if (lastbaud != _serialVo.baud)
            {
                string s = _serialVo.baud.ToString();
                for (int i = 0; i < cbBaud.Items.Count; i++)
                {
                    if (cbBaud.Items[i].ToString() == s)
                    {
                        cbBaud.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Closing first makes btnOpen_Click take its open branch, so the port reopens with the
            // new settings.
            if (_serial != null && _serial.isOpen())
            {
                _serial.close();
                btnOpen_Click(null, null);
            }
        }
    }

    private void cbCycle_CheckedChanged(object sender, EventArgs e)
    {
        // Setting both values stops timer2 from pushing the state back into the checkbox.
        _lastCycleStatus = _isStartSend = cbCycle.Checked;
    }

    private void sendThread()
    {
        while (true)
        {
            // When the port has gone away, the flag is cleared so the message is logged once;
            // timer2 then unticks cbCycle.
            if (_isStartSend)
            {
                if (_serial == null || !_serial.isOpen())
                {
                    _isStartSend = false;
                    _rich.log(DataConfig.isChina ? "串口已关闭" : "com closed", true);
                }
                else
                {
                    btnSend_Click(null, null);
                }
            }

            // It sleeps even when idle, so a new interval takes effect after the current sleep
            // ends.
            Thread.Sleep(_sendJiange);
        }
    }

    private void btnSendFile_Click(object sender, EventArgs e)
    {
        if (_serial == null || !_serial.isOpen())
        {
            Tips.show(DataConfig.isChina ? "请打开串口" : "open com first", ParentForm);
            return;
        }

        // While a file send runs, the same button cancels it and restores the Send button and
        // caption.
        if (_sendController != null && _sendController.IsSending)
        {
            _isSending = false;
            btnSend.Enabled = true;
            btnSendFile.Text = DataConfig.isChina ? "发送" : "send";
            _sendController.cancel();
            return;
        }

        if (_currentSendFilePath != "")
        {
            if (_sender == null)
            {
                _sender = new SerialSender();
            }

            // Reassigned on each send, so the sender always writes to the panel's current port
            // wrapper.
            _sender.serial = _serial;
            if (_sendController == null)
            {
                _sendController = new FileSendController(_sender, this);
            }

            int r = _sendController.send(_currentSendFilePath);
            // Only a positive result from the controller switches the UI into sending mode; timer2
            // watches for the end.
            if (r > 0)
            {
                _isSending = true;
                btnSend.Enabled = false;
                btnSendFile.Text = DataConfig.isChina ? "取消" : "cancel";
            }
        }
    }

    private void btnManSend_Click(object sender, EventArgs e)
    {
        if (_byteWindow == null)
        {
            _byteWindow = new ByteSendWindow();
        }

        // The single, reused byte window sends back through this panel's send method.
        _byteWindow.isend = this;
        _byteWindow.Show();
    }

    private void rbJiaoyan_CheckedChanged(object sender, EventArgs e)
    {
        // Only rbJiaoyan's handler updates the mode; the second radio button's handler just
        // refreshes the tip.
        _jiaoyanType = rbJiaoyan.Checked ? 0 : 1;
        txtbytepos.Enabled = _jiaoyanType == 0;
        cbJiaoyan.Enabled = _jiaoyanType == 0;
        btnEdit.Enabled = _jiaoyanType == 1;
        _js.setBoolean("bjiaoy", rbJiaoyan.Checked);
        checkSendTips();
    }

    private void cbAddHuiche_CheckedChanged(object sender, EventArgs e)
    {
        _addHuiche = cbAddHuiche.Checked;
        _js.setBoolean("addhuich", _addHuiche);
        checkSendTips();
    }

    private void cbAddTime_CheckedChanged(object sender, EventArgs e)
    {
        _rich.needTime = cbAddTime.Checked;
        _js.setBoolean("addtime", _rich.needTime);
    }

    private void cbsendfile_CheckedChanged(object sender, EventArgs e)
    {
        if (cbsendfile.Checked)
        {
            OpenFileDialog fd = new OpenFileDialog();
            // Cancelling the dialog unticks the box and disables file sending; the re-entered
            // handler then does nothing.
            if (fd.ShowDialog() == DialogResult.OK)
            {
                btnSendFile.Enabled = true;
                _currentSendFilePath = fd.FileName;
                uiTextBox1.Text = _currentSendFilePath;
            }
            else
            {
                cbsendfile.Checked = false;
                btnSendFile.Enabled = false;
            }
        }
    }

    private void cbRecvToFile_CheckedChanged(object sender, EventArgs e)
    {
        if (cbRecvToFile.Checked)
        {
            SaveFileDialog fd = new SaveFileDialog();
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string st = fd.FileName;
                uiTextBox2.Text = st;
                // The path must be set before start.
                _recvToFile.recvPath = st;
                _recvToFile.start();
            }
            else
            {
                // Unticking the box re-enters this handler, so stop is reached a second time
                // through the else branch.
                _recvToFile.stop();
                cbRecvToFile.Checked = false;
            }
        }
        else
        {
            _recvToFile.stop();
        }
    }

    private void cbSerial_SelectedIndexChanged(object sender, EventArgs e)
    {
        SysComVO vo = cbSerial.SelectedItem as SysComVO;
        if (vo == null)
        {
            return;
        }

        _serialVo.com = vo.getCom();
        // The port cannot be changed in place: an open port is closed by the toggle and has to be
        // reopened by the user.
        if (_serial != null && _serial.isOpen())
        {
            btnOpen_Click(null, null);
        }

        comInfo();
    }

    private void cbBaud_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Unlike a port change, a new baud rate is applied live to an open port without reopening
        // it.
        _serialVo.baud = int.Parse(cbBaud.SelectedItem.ToString());
        _js.setInt("s_baud", _serialVo.baud);
        if (_serial != null && _serial.isOpen())
        {
            _serial.baudRate = _serialVo.baud;
        }

        comInfo();
    }

    private void cbRts_CheckedChanged(object sender, EventArgs e)
    {
        // Saved even while the port is closed, but applied to the line only when it is open.
        _js.setBoolean("rts", cbRts.Checked);
        if (_serial != null && _serial.isOpen())
        {
            _serial.rts = cbRts.Checked;
        }
    }

    private void cbDtr_CheckedChanged(object sender, EventArgs e)
    {
        _js.setBoolean("dtr", cbDtr.Checked);
        if (_serial != null && _serial.isOpen())
        {
            _serial.dtr = cbDtr.Checked;
        }
    }

    private void cbSendHex_CheckedChanged(object sender, EventArgs e)
    {
        _isSendHex = cbSendHex.Checked;
        _js.setBoolean("sendhex", cbSendHex.Checked);
        // Saves the box's text into the mode being left and shows the mode being entered;
        // txtSend_TextChanged then refreshes _currentSendText.
        if (_isSendHex)
        {
            _strSend = txtSend.Text;
            txtSend.Text = _strSendHex;
        }
        else
        {
            _strSendHex = txtSend.Text;
            txtSend.Text = _strSend;
        }
    }

    private void lbSaveRecv_Click(object sender, EventArgs e)
    {
        var sfd = new SaveFileDialog();
        sfd.FileName = "data" + DateUtils.getTimeStr2() + ".txt";
        if (sfd.ShowDialog() == DialogResult.OK)
        {
            // Saves the view's text as shown, so hex or timestamp formatting is kept.
            FileUtils.writeFile(sfd.FileName, txtrecv.Text);
        }
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
        refreshCom();
        // Debounce for a too-small timeout. With the designer's 1000 ms interval, a value of 1
        // becomes 2, then 3, and the clamp runs about two seconds after the last short entry.
        if (_lasttimeout > 0)
        {
            _lasttimeout++;
            if (_lasttimeout > 2)
            {
                txttimeout_Leave(null, null);
            }
        }
    }

    private void timer2_Tick(object sender, EventArgs e)
    {
        // Runs every 10 ms on the UI thread and mirrors into labels the totals that the receive
        // and send threads update.
        _rich.refresh();
        if (_isSending)
        {
            btnSend.Enabled = false;
            // The controller reports that it is no longer sending, so the caption and Send button
            // are restored.
            if (_sendController != null && _isSending != _sendController.IsSending)
            {
                btnSendFile.Text = DataConfig.isChina ? "发送" : "send";
                _isSending = false;
                btnSend.Enabled = true;
            }
        }

        if (_lastRecvNum != _recvLen)
        {
            _lastRecvNum = _recvLen;
            txtrecvnum.Text = _recvLen + "";
        }

        if (_lastSendNum != _sendLen)
        {
            _lastSendNum = _sendLen;
            txtsendnum.Text = _sendLen + "";
        }

        // Reflects a flag cleared by the send thread back into cbCycle. The CheckedChanged this
        // raises writes the same value back.
        if (_lastCycleStatus != _isStartSend)
        {
            _lastCycleStatus = _isStartSend;
            cbCycle.Checked = _lastCycleStatus;
        }
    }


    private void comInfo()
    {
        // The status line shows the current _serialVo plus whether the port is open, in the
        // current language.
        txtcomtips.Text = _serialVo.toString(_serial != null && _serial.isOpen(), DataConfig.isChina);
    }

    private void timerSend_Tick(object sender, EventArgs e)
    {
    }

    private void txtinterval_TextChanged(object sender, EventArgs e)
    {
        int vv = 0;
        if (!int.TryParse(txtinterval.Text, out vv))
        {
            vv = 0;
        }

        // Non-numeric or below-1 input falls back to 300 ms. For example, "abc" and "0" both give
        // 300, while "50" gives 50.
        if (vv < 1)
        {
            vv = 300;
        }

        _sendJiange = vv;
        _js.setInt("cyclevalue", vv);
    }

    private void txtSend_TextChanged(object sender, EventArgs e)
    {
        // Trimmed, so leading and trailing spaces or newlines in the box are never sent.
        _currentSendText = txtSend.Text.Trim();
    }

    private void uiComboBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
        checkSendTips();
    }

    private void checkSendTips()
    {
        string s = "";
        if (_addHuiche)
        {
            s = DataConfig.isChina ? "发送加回车换行" : "send with new line";
        }

        if (_jiaoyanType == 0)
        {
            // Index 0 of cbJiaoyan is "None", which adds no check name. For example, English with
            // CRLF on and index 4 gives "send with new line XOR8 check".
            if (cbJiaoyan.SelectedIndex > 0)
            {
                s += " " + cbJiaoyan.SelectedItem + (DataConfig.isChina ? "校验" : " check");
            }
        }
        else
        {
            s += DataConfig.isChina ? " 自定义校验" : "custom check";
        }

        // The tip is hidden entirely when neither CRLF nor a check applies.
        if (s != "")
        {
            tips.Text = s;
            tips.Visible = true;
        }
        else
        {
            tips.Text = "";
            tips.Visible = false;
        }
    }

    private void cbJiaoyan_SelectedIndexChanged(object sender, EventArgs e)
    {
        _js.setInt("vjiaoy", cbJiaoyan.SelectedIndex);
        checkSendTips();
    }

    /// <summary>
    /// ISendServer callback that adds bytes sent by other components to the sent total.
    /// </summary>
    public void addSend(int num)
    {
        _sendLen += num;
    }

    public void addRecv(int num)
    {
        _recvLen += num;
    }

    public void addCon(int num)
    {
    }

    private void uiRadioButton2_CheckedChanged(object sender, EventArgs e)
    {
        checkSendTips();
    }

    private void txttimeout_TextChanged(object sender, EventArgs e)
    {
        int vv = txttimeout.IntValue;
        // Values of 30 or more are saved and applied at once, and any pending clamp is cancelled.
        // Typing "1", "12" then "120" leaves the clamp pending until "120" arrives.
        if (vv >= 30)
        {
            _lasttimeout = 0;
            _js.setInt("timeout", vv);
            _rich.timeOut = vv;
        }
        else
        {
            _lasttimeout = 1;
        }
    }

    private void txttimeout_Leave(object sender, EventArgs e)
    {
        int vv = txttimeout.IntValue;
        // On leaving the box, or when timer1 forces it, anything under 30 becomes 30, is saved and
        // is applied to the view.
        if (vv < 30)
        {
            _lasttimeout = 0;
            vv = 30;
            txttimeout.IntValue = vv;
            _js.setInt("timeout", vv);
            _rich.timeOut = vv;
        }
    }

    private void txtrecv_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            // The receive view is read-only, so only copy and select all are offered there.
            parseToolStripMenuItem.Enabled = false;
            // Later menu clicks act on the box recorded here.
            _txtMenu = txtrecv;
            string st = txtrecv.SelectedText;
            if (st == null)
            {
                st = "";
            }

            copyToolStripMenuItem.Enabled = st != "";
            delToolStripMenuItem.Enabled = false;
            cutTToolStripMenuItem.Enabled = false;
            handleLanguage();
            menuTxt.Show(txtrecv, e.X, e.Y);
        }
    }

    /// <summary>
    /// Menu captions are reset on every right-click, so they follow the current language.
    /// </summary>
    private void handleLanguage()
    {
        if (DataConfig.isChina)
        {
            cutTToolStripMenuItem.Text = "剪切(&T)";
            copyToolStripMenuItem.Text = "复制(&C)";
            parseToolStripMenuItem.Text = "粘贴(&P)";
            delToolStripMenuItem.Text = "删除(&D)";
            saAToolStripMenuItem.Text = "全选(&A)";
        }
        else
        {
            cutTToolStripMenuItem.Text = "Cut(&T)";
            copyToolStripMenuItem.Text = "Copy(&C)";
            parseToolStripMenuItem.Text = "Paste(&P)";
            delToolStripMenuItem.Text = "Del(&D)";
            saAToolStripMenuItem.Text = "All(&A)";
        }
    }

    private void cutTToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (_txtMenu == null)
        {
            return;
        }

        string s = _txtMenu.SelectedText;
        if (s != "")
        {
            Clipboard.SetText(s);
            _txtMenu.SelectedText = "";
        }
    }

    private void copyToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (_txtMenu == null)
        {
            return;
        }

        string s = _txtMenu.SelectedText;
        if (s != "")
        {
            // Clipboard failures are ignored, so the copy simply does nothing.
            try
            {
                Clipboard.SetText(s);
            }
            catch (Exception ee)
            {
            }
        }
    }

    private void parseToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (_txtMenu == null)
        {
            return;
        }

        string text = "";
        try
        {
            // A clipboard failure pastes nothing instead of raising.
            text = Clipboard.GetText();
        }
        catch (Exception ee)
        {
            text = "";
        }

        if (text == null)
        {
            text = "";
        }

        // Replaces the current selection, or inserts at the caret when nothing is selected.
        _txtMenu.SelectedText = text;
    }

    private void delToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (_txtMenu == null)
        {
            return;
        }

        _txtMenu.SelectedText = "";
    }

    private void saAToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (_txtMenu == null)
        {
            return;
        }

        _txtMenu.SelectAll();
    }

    private void txtSend_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            string text = Clipboard.GetText();
            if (text == null)
            {
                text = "";
            }

            // Paste is offered only when the clipboard holds text; cut, copy and delete only when
            // a selection exists.
            parseToolStripMenuItem.Enabled = text != "";
            _txtMenu = txtSend;
            text = txtSend.SelectedText;
            if (text == null)
            {
                text = "";
            }

            copyToolStripMenuItem.Enabled = text != "";
            delToolStripMenuItem.Enabled = text != "";
            cutTToolStripMenuItem.Enabled = text != "";
            handleLanguage();
            menuTxt.Show(txtSend, e.X, e.Y);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out the controls and wires every event handler. timer1 is set to 1000 ms and
    /// timer2 to 10 ms. The order of cbJiaoyan's items matters, because the saved "vjiaoy" index
    /// and checkSendTips both depend on index 0 being "None".
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        btnSend = new UIButton();
        cbSerial = new UIComboBox();
        uiLabel1 = new UILabel();
        btnOpen = new UIButton();
        uiLabel2 = new UILabel();
        cbBaud = new UIComboBox();
        cbRts = new UICheckBox();
        cbDtr = new UICheckBox();
        cbShowHex = new UICheckBox();
        cbSendHex = new UICheckBox();
        cbCycle = new UICheckBox();
        txtinterval = new UITextBox();
        uiLabel3 = new UILabel();
        txtSend = new UIRichTextBox();
        txtrecv = new UIRichTextBox();
        uiLine3 = new UILine();
        uiLine2 = new UILine();
        tips = new UILabel();
        uiLabel4 = new UILabel();
        txtsendnum = new UILabel();
        uiLabel6 = new UILabel();
        txtrecvnum = new UILabel();
        uiLine1 = new UILine();
        txtcomtips = new UILabel();
        uiLabel9 = new UILabel();
        uiLabel10 = new UILabel();
        uiLabel11 = new UILabel();
        uiLabel12 = new UILabel();
        gbSetting = new UIGroupBox();
        txttimeout = new UITextBox();
        uiLabel8 = new UILabel();
        uiLabel7 = new UILabel();
        btnManSend = new UIButton();
        uiGroupBox1 = new UIGroupBox();
        btnEdit = new UIButton();
        txtbytepos = new UITextBox();
        uiLabel14 = new UILabel();
        cbJiaoyan = new UIComboBox();
        uiRadioButton2 = new UIRadioButton();
        rbJiaoyan = new UIRadioButton();
        lbSaveRecv = new UILinkLabel();
        btnSendFile = new UIButton();
        cbRecvToFile = new UICheckBox();
        uiTextBox2 = new UITextBox();
        cbsendfile = new UICheckBox();
        uiTextBox1 = new UITextBox();
        cbAddTime = new UICheckBox();
        cbAddHuiche = new UICheckBox();
        uiLinkLabel1 = new UILinkLabel();
        uiPanel1 = new UIPanel();
        timer1 = new System.Windows.Forms.Timer(components);
        uiPanel2 = new UIPanel();
        btnclear = new UIImageButton();
        timer2 = new System.Windows.Forms.Timer(components);
        uiPanel3 = new UIPanel();
        pictureBox1 = new PictureBox();
        btnSetting = new UIImageButton();
        menuTxt = new UIContextMenuStrip();
        cutTToolStripMenuItem = new ToolStripMenuItem();
        copyToolStripMenuItem = new ToolStripMenuItem();
        parseToolStripMenuItem = new ToolStripMenuItem();
        delToolStripMenuItem = new ToolStripMenuItem();
        toolStripMenuItem2 = new ToolStripSeparator();
        saAToolStripMenuItem = new ToolStripMenuItem();
        txtrecv.SuspendLayout();
        gbSetting.SuspendLayout();
        uiGroupBox1.SuspendLayout();
        uiPanel1.SuspendLayout();
        uiPanel2.SuspendLayout();
        ((ISupportInitialize)btnclear).BeginInit();
        uiPanel3.SuspendLayout();
        ((ISupportInitialize)pictureBox1).BeginInit();
        ((ISupportInitialize)btnSetting).BeginInit();
        menuTxt.SuspendLayout();
        SuspendLayout();
        // btnSend
        btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnSend.Cursor = Cursors.Hand;
        btnSend.Font = new Font("微软雅黑", 10.5F);
        btnSend.Location = new Point(579, 474);
        btnSend.MinimumSize = new Size(1, 1);
        btnSend.Name = "btnSend";
        btnSend.Size = new Size(67, 50);
        btnSend.TabIndex = 0;
        btnSend.Text = "发送";
        btnSend.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
        btnSend.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        btnSend.Click += btnSend_Click;
        // cbSerial
        cbSerial.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cbSerial.DataSource = null;
        cbSerial.DropDownAutoWidth = true;
        cbSerial.DropDownStyle = UIDropDownStyle.DropDownList;
        cbSerial.FillColor = Color.White;
        cbSerial.Font = new Font("微软雅黑", 12F);
        cbSerial.Location = new Point(60, 412);
        cbSerial.Margin = new Padding(4, 5, 4, 5);
        cbSerial.MinimumSize = new Size(63, 0);
        cbSerial.Name = "cbSerial";
        cbSerial.Padding = new Padding(0, 0, 30, 2);
        cbSerial.Size = new Size(127, 29);
        cbSerial.TabIndex = 1;
        cbSerial.TextAlignment = ContentAlignment.MiddleLeft;
        cbSerial.Watermark = "";
        cbSerial.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbSerial.SelectedIndexChanged += cbSerial_SelectedIndexChanged;
        // uiLabel1
        uiLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLabel1.BackColor = Color.Transparent;
        uiLabel1.Font = new Font("微软雅黑", 10.5F);
        uiLabel1.ImeMode = ImeMode.NoControl;
        uiLabel1.Location = new Point(3, 415);
        uiLabel1.Name = "uiLabel1";
        uiLabel1.Size = new Size(70, 23);
        uiLabel1.TabIndex = 2;
        uiLabel1.Text = "串口号：";
        uiLabel1.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // btnOpen
        btnOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnOpen.Cursor = Cursors.Hand;
        btnOpen.Font = new Font("微软雅黑", 10.5F);
        btnOpen.Location = new Point(373, 412);
        btnOpen.MinimumSize = new Size(1, 1);
        btnOpen.Name = "btnOpen";
        btnOpen.Size = new Size(67, 29);
        btnOpen.TabIndex = 0;
        btnOpen.Text = "打开串口";
        btnOpen.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
        btnOpen.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        btnOpen.Click += btnOpen_Click;
        // uiLabel2
        uiLabel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLabel2.BackColor = Color.Transparent;
        uiLabel2.Font = new Font("微软雅黑", 10.5F);
        uiLabel2.ImeMode = ImeMode.NoControl;
        uiLabel2.Location = new Point(188, 415);
        uiLabel2.Name = "uiLabel2";
        uiLabel2.Size = new Size(70, 23);
        uiLabel2.TabIndex = 2;
        uiLabel2.Text = "波特率：";
        uiLabel2.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // cbBaud
        cbBaud.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cbBaud.DataSource = null;
        cbBaud.DropDownAutoWidth = true;
        cbBaud.DropDownStyle = UIDropDownStyle.DropDownList;
        cbBaud.FillColor = Color.White;
        cbBaud.Font = new Font("微软雅黑", 12F);
        cbBaud.Location = new Point(246, 412);
        cbBaud.Margin = new Padding(4, 5, 4, 5);
        cbBaud.MinimumSize = new Size(63, 0);
        cbBaud.Name = "cbBaud";
        cbBaud.Padding = new Padding(0, 0, 30, 2);
        cbBaud.Size = new Size(94, 29);
        cbBaud.TabIndex = 1;
        cbBaud.TextAlignment = ContentAlignment.MiddleLeft;
        cbBaud.Watermark = "";
        cbBaud.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbBaud.SelectedIndexChanged += cbBaud_SelectedIndexChanged;
        // cbRts
        cbRts.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cbRts.BackColor = Color.Transparent;
        cbRts.Cursor = Cursors.Hand;
        cbRts.Font = new Font("微软雅黑", 9F);
        cbRts.Location = new Point(148, 3);
        cbRts.MinimumSize = new Size(1, 1);
        cbRts.Name = "cbRts";
        cbRts.Padding = new Padding(22, 0, 0, 0);
        cbRts.Size = new Size(48, 29);
        cbRts.TabIndex = 7;
        cbRts.Text = "RTS";
        cbRts.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbRts.CheckedChanged += cbRts_CheckedChanged;
        // cbDtr
        cbDtr.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cbDtr.BackColor = Color.Transparent;
        cbDtr.Checked = true;
        cbDtr.Cursor = Cursors.Hand;
        cbDtr.Font = new Font("微软雅黑", 9F);
        cbDtr.Location = new Point(195, 3);
        cbDtr.MinimumSize = new Size(1, 1);
        cbDtr.Name = "cbDtr";
        cbDtr.Padding = new Padding(22, 0, 0, 0);
        cbDtr.Size = new Size(51, 29);
        cbDtr.TabIndex = 7;
        cbDtr.Text = "DTR";
        cbDtr.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbDtr.CheckedChanged += cbDtr_CheckedChanged;
        // cbShowHex
        cbShowHex.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cbShowHex.BackColor = Color.Transparent;
        cbShowHex.Cursor = Cursors.Hand;
        cbShowHex.Font = new Font("微软雅黑", 9F);
        cbShowHex.Location = new Point(1, 3);
        cbShowHex.MinimumSize = new Size(1, 1);
        cbShowHex.Name = "cbShowHex";
        cbShowHex.Padding = new Padding(22, 0, 0, 0);
        cbShowHex.Size = new Size(77, 29);
        cbShowHex.TabIndex = 7;
        cbShowHex.Text = "HEX显示";
        cbShowHex.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbShowHex.CheckedChanged += cbShowHex_CheckedChanged;
        // cbSendHex
        cbSendHex.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cbSendHex.BackColor = Color.Transparent;
        cbSendHex.Cursor = Cursors.Hand;
        cbSendHex.Font = new Font("微软雅黑", 9F);
        cbSendHex.Location = new Point(74, 3);
        cbSendHex.MinimumSize = new Size(1, 1);
        cbSendHex.Name = "cbSendHex";
        cbSendHex.Padding = new Padding(22, 0, 0, 0);
        cbSendHex.Size = new Size(77, 29);
        cbSendHex.TabIndex = 7;
        cbSendHex.Text = "HEX发送";
        cbSendHex.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbSendHex.CheckedChanged += cbSendHex_CheckedChanged;
        // cbCycle
        cbCycle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cbCycle.BackColor = Color.Transparent;
        cbCycle.Cursor = Cursors.Hand;
        cbCycle.Font = new Font("微软雅黑", 9F);
        cbCycle.Location = new Point(251, 3);
        cbCycle.MinimumSize = new Size(1, 1);
        cbCycle.Name = "cbCycle";
        cbCycle.Padding = new Padding(22, 0, 0, 0);
        cbCycle.Size = new Size(77, 29);
        cbCycle.TabIndex = 7;
        cbCycle.Text = "循环发送";
        cbCycle.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbCycle.CheckedChanged += cbCycle_CheckedChanged;
        // txtinterval
        txtinterval.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        txtinterval.Cursor = Cursors.IBeam;
        txtinterval.DoubleValue = 300D;
        txtinterval.Font = new Font("微软雅黑", 10.5F);
        txtinterval.IntValue = 300;
        txtinterval.Location = new Point(326, 6);
        txtinterval.Margin = new Padding(4, 5, 4, 5);
        txtinterval.Minimum = 10D;
        txtinterval.MinimumSize = new Size(1, 16);
        txtinterval.Name = "txtinterval";
        txtinterval.ShowText = false;
        txtinterval.Size = new Size(46, 22);
        txtinterval.TabIndex = 8;
        txtinterval.Text = "300";
        txtinterval.TextAlignment = ContentAlignment.MiddleLeft;
        txtinterval.Type = UITextBox.UIEditType.Integer;
        txtinterval.Watermark = "";
        txtinterval.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        txtinterval.TextChanged += txtinterval_TextChanged;
        // uiLabel3
        uiLabel3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLabel3.BackColor = Color.Transparent;
        uiLabel3.Font = new Font("微软雅黑", 10.5F);
        uiLabel3.ImeMode = ImeMode.NoControl;
        uiLabel3.Location = new Point(368, 5);
        uiLabel3.Name = "uiLabel3";
        uiLabel3.Size = new Size(32, 23);
        uiLabel3.TabIndex = 2;
        uiLabel3.Text = "ms";
        uiLabel3.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // txtSend
        txtSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        txtSend.DetectUrls = false;
        txtSend.FillColor = Color.White;
        txtSend.Font = new Font("微软雅黑", 10.5F);
        txtSend.Location = new Point(27, 474);
        txtSend.Margin = new Padding(4, 5, 4, 5);
        txtSend.MinimumSize = new Size(1, 1);
        txtSend.Name = "txtSend";
        txtSend.Padding = new Padding(2);
        txtSend.ShowText = false;
        txtSend.Size = new Size(550, 50);
        txtSend.TabIndex = 9;
        txtSend.Text = "http://www.device-vendor.example/";
        txtSend.TextAlignment = ContentAlignment.MiddleCenter;
        txtSend.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        txtSend.MouseDown += txtSend_MouseDown;
        txtSend.TextChanged += txtSend_TextChanged;
        // txtrecv
        txtrecv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        txtrecv.AutoWordSelection = false;
        txtrecv.BackColor = Color.White;
        txtrecv.Controls.Add(uiLine3);
        txtrecv.Controls.Add(uiLine2);
        txtrecv.DetectUrls = false;
        txtrecv.FillColor = Color.White;
        txtrecv.Font = new Font("微软雅黑", 9F);
        txtrecv.HideSelection = false;
        txtrecv.Location = new Point(4, 4);
        txtrecv.Margin = new Padding(1);
        txtrecv.MinimumSize = new Size(1, 1);
        txtrecv.Name = "txtrecv";
        txtrecv.Padding = new Padding(2);
        txtrecv.RadiusSides = UICornerRadiusSides.LeftTop | UICornerRadiusSides.RightTop;
        txtrecv.ReadOnly = true;
        txtrecv.RectSides = ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Right | ToolStripStatusLabelBorderSides.Top;
        txtrecv.ShowText = false;
        txtrecv.Size = new Size(475, 381);
        txtrecv.TabIndex = 9;
        txtrecv.TextAlignment = ContentAlignment.TopLeft;
        txtrecv.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        txtrecv.MouseDown += txtrecv_MouseDown;
        // uiLine3
        uiLine3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLine3.Direction = UILine.LineDirection.Vertical;
        uiLine3.Font = new Font("微软雅黑", 12F);
        uiLine3.LineCapSize = 0;
        uiLine3.Location = new Point(-1, 366);
        uiLine3.MinimumSize = new Size(1, 1);
        uiLine3.Name = "uiLine3";
        uiLine3.Size = new Size(3, 31);
        uiLine3.TabIndex = 16;
        uiLine3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // uiLine2
        uiLine2.Anchor = AnchorStyles.Right;
        uiLine2.Direction = UILine.LineDirection.Vertical;
        uiLine2.Font = new Font("微软雅黑", 12F);
        uiLine2.LineCapSize = 0;
        uiLine2.Location = new Point(473, 347);
        uiLine2.MinimumSize = new Size(1, 1);
        uiLine2.Name = "uiLine2";
        uiLine2.Size = new Size(3, 31);
        uiLine2.TabIndex = 15;
        uiLine2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // tips
        tips.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        tips.BackColor = Color.White;
        tips.Font = new Font("微软雅黑", 9F);
        tips.ImeMode = ImeMode.NoControl;
        tips.Location = new Point(1, 3);
        tips.Name = "tips";
        tips.Size = new Size(470, 18);
        tips.TabIndex = 10;
        tips.Text = "发送加回车换行";
        tips.TextAlign = ContentAlignment.MiddleCenter;
        tips.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        tips.Click += uiLinkLabel1_Click;
        // uiLabel4
        uiLabel4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLabel4.BackColor = Color.Transparent;
        uiLabel4.Font = new Font("微软雅黑", 9F);
        uiLabel4.ImeMode = ImeMode.NoControl;
        uiLabel4.Location = new Point(2, 531);
        uiLabel4.Name = "uiLabel4";
        uiLabel4.Size = new Size(51, 18);
        uiLabel4.TabIndex = 10;
        uiLabel4.Text = "发送：";
        uiLabel4.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel4.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // txtsendnum
        txtsendnum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        txtsendnum.BackColor = Color.Beige;
        txtsendnum.Font = new Font("微软雅黑", 9F);
        txtsendnum.ImeMode = ImeMode.NoControl;
        txtsendnum.Location = new Point(33, 530);
        txtsendnum.Name = "txtsendnum";
        txtsendnum.Size = new Size(52, 18);
        txtsendnum.TabIndex = 10;
        txtsendnum.Text = "0";
        txtsendnum.TextAlign = ContentAlignment.MiddleLeft;
        txtsendnum.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // uiLabel6
        uiLabel6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLabel6.BackColor = Color.Transparent;
        uiLabel6.Font = new Font("微软雅黑", 9F);
        uiLabel6.ImeMode = ImeMode.NoControl;
        uiLabel6.Location = new Point(86, 531);
        uiLabel6.Name = "uiLabel6";
        uiLabel6.Size = new Size(51, 18);
        uiLabel6.TabIndex = 10;
        uiLabel6.Text = "接收：";
        uiLabel6.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel6.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // txtrecvnum
        txtrecvnum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        txtrecvnum.BackColor = Color.Beige;
        txtrecvnum.Font = new Font("微软雅黑", 9F);
        txtrecvnum.ImeMode = ImeMode.NoControl;
        txtrecvnum.Location = new Point(117, 530);
        txtrecvnum.Name = "txtrecvnum";
        txtrecvnum.Size = new Size(52, 18);
        txtrecvnum.TabIndex = 10;
        txtrecvnum.Text = "0";
        txtrecvnum.TextAlign = ContentAlignment.MiddleLeft;
        txtrecvnum.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // uiLine1
        uiLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        uiLine1.BackColor = Color.Transparent;
        uiLine1.Font = new Font("微软雅黑", 12F);
        uiLine1.Location = new Point(1, 523);
        uiLine1.MinimumSize = new Size(1, 1);
        uiLine1.Name = "uiLine1";
        uiLine1.Radius = 0;
        uiLine1.Size = new Size(648, 10);
        uiLine1.TabIndex = 11;
        uiLine1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // txtcomtips
        txtcomtips.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        txtcomtips.BackColor = Color.Beige;
        txtcomtips.Font = new Font("微软雅黑", 9F);
        txtcomtips.ImeMode = ImeMode.NoControl;
        txtcomtips.Location = new Point(205, 530);
        txtcomtips.Name = "txtcomtips";
        txtcomtips.Size = new Size(442, 18);
        txtcomtips.TabIndex = 10;
        txtcomtips.Text = "COM10已关闭 115200,8,1,None,None";
        txtcomtips.TextAlign = ContentAlignment.MiddleLeft;
        txtcomtips.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // uiLabel9
        uiLabel9.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLabel9.BackColor = Color.Transparent;
        uiLabel9.Font = new Font("微软雅黑", 9F);
        uiLabel9.ImeMode = ImeMode.NoControl;
        uiLabel9.Location = new Point(168, 530);
        uiLabel9.Name = "uiLabel9";
        uiLabel9.Size = new Size(51, 18);
        uiLabel9.TabIndex = 10;
        uiLabel9.Text = "状态：";
        uiLabel9.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel9.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // uiLabel10
        uiLabel10.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLabel10.BackColor = Color.Transparent;
        uiLabel10.Font = new Font("微软雅黑", 9F);
        uiLabel10.ImeMode = ImeMode.NoControl;
        uiLabel10.Location = new Point(6, 470);
        uiLabel10.Name = "uiLabel10";
        uiLabel10.Size = new Size(27, 23);
        uiLabel10.TabIndex = 2;
        uiLabel10.Text = "发";
        uiLabel10.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel10.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // uiLabel11
        uiLabel11.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLabel11.BackColor = Color.Transparent;
        uiLabel11.Font = new Font("微软雅黑", 9F);
        uiLabel11.ImeMode = ImeMode.NoControl;
        uiLabel11.Location = new Point(6, 487);
        uiLabel11.Name = "uiLabel11";
        uiLabel11.Size = new Size(27, 23);
        uiLabel11.TabIndex = 2;
        uiLabel11.Text = "送";
        uiLabel11.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel11.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // uiLabel12
        uiLabel12.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLabel12.BackColor = Color.Transparent;
        uiLabel12.Font = new Font("微软雅黑", 9F);
        uiLabel12.ImeMode = ImeMode.NoControl;
        uiLabel12.Location = new Point(6, 504);
        uiLabel12.Name = "uiLabel12";
        uiLabel12.Size = new Size(27, 23);
        uiLabel12.TabIndex = 2;
        uiLabel12.Text = "区";
        uiLabel12.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel12.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // gbSetting
        gbSetting.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        gbSetting.Controls.Add(txttimeout);
        gbSetting.Controls.Add(uiLabel8);
        gbSetting.Controls.Add(uiLabel7);
        gbSetting.Controls.Add(btnManSend);
        gbSetting.Controls.Add(uiGroupBox1);
        gbSetting.Controls.Add(lbSaveRecv);
        gbSetting.Controls.Add(btnSendFile);
        gbSetting.Controls.Add(cbRecvToFile);
        gbSetting.Controls.Add(uiTextBox2);
        gbSetting.Controls.Add(cbsendfile);
        gbSetting.Controls.Add(uiTextBox1);
        gbSetting.Controls.Add(cbAddTime);
        gbSetting.Controls.Add(cbAddHuiche);
        gbSetting.Font = new Font("微软雅黑", 10.5F);
        gbSetting.Location = new Point(481, 5);
        gbSetting.Margin = new Padding(4, 5, 4, 5);
        gbSetting.MinimumSize = new Size(1, 1);
        gbSetting.Name = "gbSetting";
        gbSetting.Padding = new Padding(0, 32, 0, 0);
        gbSetting.Size = new Size(165, 403);
        gbSetting.TabIndex = 8;
        gbSetting.Text = "设置区";
        gbSetting.TextAlignment = ContentAlignment.MiddleCenter;
        gbSetting.TitleTop = 6;
        gbSetting.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // txttimeout
        txttimeout.Cursor = Cursors.IBeam;
        txttimeout.DoubleValue = 50D;
        txttimeout.Font = new Font("微软雅黑", 9F);
        txttimeout.IntValue = 50;
        txttimeout.Location = new Point(65, 16);
        txttimeout.Margin = new Padding(4, 5, 4, 5);
        txttimeout.Maximum = 60000D;
        txttimeout.Minimum = 0D;
        txttimeout.MinimumSize = new Size(1, 16);
        txttimeout.Name = "txttimeout";
        txttimeout.ShowText = false;
        txttimeout.Size = new Size(54, 20);
        txttimeout.TabIndex = 17;
        txttimeout.Text = "50";
        txttimeout.TextAlignment = ContentAlignment.MiddleCenter;
        txttimeout.Type = UITextBox.UIEditType.Integer;
        txttimeout.Watermark = "";
        txttimeout.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        txttimeout.TextChanged += txttimeout_TextChanged;
        txttimeout.Leave += txttimeout_Leave;
        // uiLabel8
        uiLabel8.BackColor = Color.Transparent;
        uiLabel8.Font = new Font("微软雅黑", 9F);
        uiLabel8.ImeMode = ImeMode.NoControl;
        uiLabel8.Location = new Point(119, 16);
        uiLabel8.Name = "uiLabel8";
        uiLabel8.Size = new Size(41, 18);
        uiLabel8.TabIndex = 15;
        uiLabel8.Text = "ms";
        uiLabel8.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel8.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // uiLabel7
        uiLabel7.BackColor = Color.Transparent;
        uiLabel7.Font = new Font("微软雅黑", 9F);
        uiLabel7.ImeMode = ImeMode.NoControl;
        uiLabel7.Location = new Point(4, 17);
        uiLabel7.Name = "uiLabel7";
        uiLabel7.Size = new Size(77, 18);
        uiLabel7.TabIndex = 16;
        uiLabel7.Text = "超时时间：";
        uiLabel7.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel7.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // btnManSend
        btnManSend.Cursor = Cursors.Hand;
        btnManSend.Font = new Font("微软雅黑", 9F);
        btnManSend.Location = new Point(4, 281);
        btnManSend.MinimumSize = new Size(1, 1);
        btnManSend.Name = "btnManSend";
        btnManSend.Size = new Size(157, 20);
        btnManSend.TabIndex = 0;
        btnManSend.Text = "自定义发送内容";
        btnManSend.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
        btnManSend.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        btnManSend.Click += btnManSend_Click;
        // uiGroupBox1
        uiGroupBox1.Controls.Add(btnEdit);
        uiGroupBox1.Controls.Add(txtbytepos);
        uiGroupBox1.Controls.Add(uiLabel14);
        uiGroupBox1.Controls.Add(cbJiaoyan);
        uiGroupBox1.Controls.Add(uiRadioButton2);
        uiGroupBox1.Controls.Add(rbJiaoyan);
        uiGroupBox1.Font = new Font("微软雅黑", 9F);
        uiGroupBox1.Location = new Point(1, 181);
        uiGroupBox1.Margin = new Padding(4, 5, 4, 5);
        uiGroupBox1.MinimumSize = new Size(1, 1);
        uiGroupBox1.Name = "uiGroupBox1";
        uiGroupBox1.Padding = new Padding(0, 32, 0, 0);
        uiGroupBox1.Size = new Size(163, 94);
        uiGroupBox1.TabIndex = 14;
        uiGroupBox1.Text = "字节校验机制";
        uiGroupBox1.TextAlignment = ContentAlignment.MiddleCenter;
        uiGroupBox1.TitleTop = 8;
        uiGroupBox1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // btnEdit
        btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnEdit.Cursor = Cursors.Hand;
        btnEdit.Font = new Font("微软雅黑", 9F);
        btnEdit.Location = new Point(123, 73);
        btnEdit.MinimumSize = new Size(1, 1);
        btnEdit.Name = "btnEdit";
        btnEdit.Size = new Size(36, 17);
        btnEdit.TabIndex = 0;
        btnEdit.Text = "编辑";
        btnEdit.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
        btnEdit.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // txtbytepos
        txtbytepos.Cursor = Cursors.IBeam;
        txtbytepos.DoubleValue = 1D;
        txtbytepos.Font = new Font("微软雅黑", 9F);
        txtbytepos.IntValue = 1;
        txtbytepos.Location = new Point(32, 19);
        txtbytepos.Margin = new Padding(4, 5, 4, 5);
        txtbytepos.Minimum = 1D;
        txtbytepos.MinimumSize = new Size(1, 16);
        txtbytepos.Name = "txtbytepos";
        txtbytepos.ShowText = false;
        txtbytepos.Size = new Size(30, 20);
        txtbytepos.TabIndex = 8;
        txtbytepos.Text = "1";
        txtbytepos.TextAlignment = ContentAlignment.MiddleCenter;
        txtbytepos.Type = UITextBox.UIEditType.Integer;
        txtbytepos.Watermark = "";
        txtbytepos.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // uiLabel14
        uiLabel14.BackColor = Color.Transparent;
        uiLabel14.Font = new Font("微软雅黑", 9F);
        uiLabel14.ImeMode = ImeMode.NoControl;
        uiLabel14.Location = new Point(60, 19);
        uiLabel14.Name = "uiLabel14";
        uiLabel14.Size = new Size(111, 18);
        uiLabel14.TabIndex = 2;
        uiLabel14.Text = "字节~末尾 加校验";
        uiLabel14.TextAlign = ContentAlignment.MiddleLeft;
        uiLabel14.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // cbJiaoyan
        cbJiaoyan.DataSource = null;
        cbJiaoyan.DropDownAutoWidth = true;
        cbJiaoyan.DropDownStyle = UIDropDownStyle.DropDownList;
        cbJiaoyan.FillColor = Color.White;
        cbJiaoyan.Font = new Font("微软雅黑", 9F);
        cbJiaoyan.Items.AddRange(new object[] { "None", "ADD8", "0-ADD8", "ADD16", "XOR8", "CRC32", "CCITT-CRC16", "ModbusCRC16" });
        cbJiaoyan.Location = new Point(3, 41);
        cbJiaoyan.Margin = new Padding(4, 5, 4, 5);
        cbJiaoyan.MinimumSize = new Size(63, 0);
        cbJiaoyan.Name = "cbJiaoyan";
        cbJiaoyan.Padding = new Padding(0, 0, 30, 2);
        cbJiaoyan.Size = new Size(156, 24);
        cbJiaoyan.TabIndex = 1;
        cbJiaoyan.TextAlignment = ContentAlignment.MiddleLeft;
        cbJiaoyan.Watermark = "";
        cbJiaoyan.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbJiaoyan.SelectedIndexChanged += cbJiaoyan_SelectedIndexChanged;
        // uiRadioButton2
        uiRadioButton2.BackColor = Color.Transparent;
        uiRadioButton2.Cursor = Cursors.Hand;
        uiRadioButton2.Font = new Font("微软雅黑", 9F);
        uiRadioButton2.ImageInterval = 1;
        uiRadioButton2.ImageSize = 14;
        uiRadioButton2.Location = new Point(2, 69);
        uiRadioButton2.MinimumSize = new Size(1, 1);
        uiRadioButton2.Name = "uiRadioButton2";
        uiRadioButton2.Padding = new Padding(16, 0, 0, 0);
        uiRadioButton2.Size = new Size(115, 24);
        uiRadioButton2.TabIndex = 9;
        uiRadioButton2.Text = "自定义校验方式";
        uiRadioButton2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        uiRadioButton2.CheckedChanged += uiRadioButton2_CheckedChanged;
        // rbJiaoyan
        rbJiaoyan.BackColor = Color.Transparent;
        rbJiaoyan.Cursor = Cursors.Hand;
        rbJiaoyan.Font = new Font("微软雅黑", 9F);
        rbJiaoyan.ImageInterval = 1;
        rbJiaoyan.ImageSize = 14;
        rbJiaoyan.Location = new Point(1, 14);
        rbJiaoyan.MinimumSize = new Size(1, 1);
        rbJiaoyan.Name = "rbJiaoyan";
        rbJiaoyan.Padding = new Padding(16, 0, 0, 0);
        rbJiaoyan.Size = new Size(58, 29);
        rbJiaoyan.TabIndex = 9;
        rbJiaoyan.Text = "第";
        rbJiaoyan.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        rbJiaoyan.CheckedChanged += rbJiaoyan_CheckedChanged;
        // lbSaveRecv
        lbSaveRecv.ActiveLinkColor = Color.FromArgb(220, 155, 40);
        lbSaveRecv.Anchor = AnchorStyles.Bottom;
        lbSaveRecv.BackColor = Color.Transparent;
        lbSaveRecv.Font = new Font("微软雅黑", 9F);
        lbSaveRecv.ImeMode = ImeMode.NoControl;
        lbSaveRecv.LinkBehavior = LinkBehavior.AlwaysUnderline;
        lbSaveRecv.Location = new Point(21, 383);
        lbSaveRecv.Name = "lbSaveRecv";
        lbSaveRecv.Size = new Size(126, 23);
        lbSaveRecv.TabIndex = 12;
        lbSaveRecv.TabStop = true;
        lbSaveRecv.Text = "保存接收数据";
        lbSaveRecv.TextAlign = ContentAlignment.TopCenter;
        lbSaveRecv.VisitedLinkColor = Color.FromArgb(230, 80, 80);
        lbSaveRecv.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        lbSaveRecv.Click += lbSaveRecv_Click;
        // btnSendFile
        btnSendFile.Cursor = Cursors.Hand;
        btnSendFile.Font = new Font("微软雅黑", 9F);
        btnSendFile.Location = new Point(124, 92);
        btnSendFile.MinimumSize = new Size(1, 1);
        btnSendFile.Name = "btnSendFile";
        btnSendFile.Size = new Size(36, 17);
        btnSendFile.TabIndex = 0;
        btnSendFile.Text = "发送";
        btnSendFile.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
        btnSendFile.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        btnSendFile.Click += btnSendFile_Click;
        // cbRecvToFile
        cbRecvToFile.BackColor = Color.Transparent;
        cbRecvToFile.Cursor = Cursors.Hand;
        cbRecvToFile.Font = new Font("微软雅黑", 9F);
        cbRecvToFile.Location = new Point(3, 137);
        cbRecvToFile.MinimumSize = new Size(1, 1);
        cbRecvToFile.Name = "cbRecvToFile";
        cbRecvToFile.Padding = new Padding(22, 0, 0, 0);
        cbRecvToFile.Size = new Size(157, 17);
        cbRecvToFile.TabIndex = 7;
        cbRecvToFile.Text = "接收到文件...";
        cbRecvToFile.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbRecvToFile.CheckedChanged += cbRecvToFile_CheckedChanged;
        // uiTextBox2
        uiTextBox2.Cursor = Cursors.IBeam;
        uiTextBox2.Font = new Font("微软雅黑", 10.5F);
        uiTextBox2.Location = new Point(3, 155);
        uiTextBox2.Margin = new Padding(4, 5, 4, 5);
        uiTextBox2.MinimumSize = new Size(1, 16);
        uiTextBox2.Name = "uiTextBox2";
        uiTextBox2.ReadOnly = true;
        uiTextBox2.ShowText = false;
        uiTextBox2.Size = new Size(157, 20);
        uiTextBox2.TabIndex = 13;
        uiTextBox2.TextAlignment = ContentAlignment.MiddleLeft;
        uiTextBox2.Watermark = "";
        uiTextBox2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // cbsendfile
        cbsendfile.BackColor = Color.Transparent;
        cbsendfile.Cursor = Cursors.Hand;
        cbsendfile.Font = new Font("微软雅黑", 9F);
        cbsendfile.Location = new Point(3, 92);
        cbsendfile.MinimumSize = new Size(1, 1);
        cbsendfile.Name = "cbsendfile";
        cbsendfile.Padding = new Padding(22, 0, 0, 0);
        cbsendfile.Size = new Size(98, 17);
        cbsendfile.TabIndex = 7;
        cbsendfile.Text = "发送文件...";
        cbsendfile.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbsendfile.CheckedChanged += cbsendfile_CheckedChanged;
        // uiTextBox1
        uiTextBox1.Cursor = Cursors.IBeam;
        uiTextBox1.Font = new Font("微软雅黑", 10.5F);
        uiTextBox1.Location = new Point(3, 110);
        uiTextBox1.Margin = new Padding(4, 5, 4, 5);
        uiTextBox1.MinimumSize = new Size(1, 16);
        uiTextBox1.Name = "uiTextBox1";
        uiTextBox1.ReadOnly = true;
        uiTextBox1.ShowText = false;
        uiTextBox1.Size = new Size(157, 20);
        uiTextBox1.TabIndex = 13;
        uiTextBox1.TextAlignment = ContentAlignment.MiddleLeft;
        uiTextBox1.Watermark = "";
        uiTextBox1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // cbAddTime
        cbAddTime.BackColor = Color.Transparent;
        cbAddTime.Checked = true;
        cbAddTime.Cursor = Cursors.Hand;
        cbAddTime.Font = new Font("微软雅黑", 9F);
        cbAddTime.Location = new Point(3, 65);
        cbAddTime.MinimumSize = new Size(1, 1);
        cbAddTime.Name = "cbAddTime";
        cbAddTime.Padding = new Padding(22, 0, 0, 0);
        cbAddTime.Size = new Size(157, 19);
        cbAddTime.TabIndex = 7;
        cbAddTime.Text = "显示加时间戳";
        cbAddTime.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbAddTime.CheckedChanged += cbAddTime_CheckedChanged;
        // cbAddHuiche
        cbAddHuiche.BackColor = Color.Transparent;
        cbAddHuiche.Cursor = Cursors.Hand;
        cbAddHuiche.Font = new Font("微软雅黑", 9F);
        cbAddHuiche.Location = new Point(3, 42);
        cbAddHuiche.MinimumSize = new Size(1, 1);
        cbAddHuiche.Name = "cbAddHuiche";
        cbAddHuiche.Padding = new Padding(22, 0, 0, 0);
        cbAddHuiche.Size = new Size(157, 17);
        cbAddHuiche.TabIndex = 7;
        cbAddHuiche.Text = "发送加回车换行";
        cbAddHuiche.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        cbAddHuiche.CheckedChanged += cbAddHuiche_CheckedChanged;
        // uiLinkLabel1
        uiLinkLabel1.ActiveLinkColor = Color.FromArgb(220, 155, 40);
        uiLinkLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiLinkLabel1.BackColor = Color.Transparent;
        uiLinkLabel1.Font = new Font("微软雅黑", 9F);
        uiLinkLabel1.ImeMode = ImeMode.NoControl;
        uiLinkLabel1.LinkBehavior = LinkBehavior.AlwaysUnderline;
        uiLinkLabel1.Location = new Point(406, 8);
        uiLinkLabel1.Name = "uiLinkLabel1";
        uiLinkLabel1.Size = new Size(41, 23);
        uiLinkLabel1.TabIndex = 12;
        uiLinkLabel1.TabStop = true;
        uiLinkLabel1.Text = "更多";
        uiLinkLabel1.VisitedLinkColor = Color.FromArgb(230, 80, 80);
        uiLinkLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        uiLinkLabel1.Click += uiLinkLabel1_Click;
        // uiPanel1
        uiPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        uiPanel1.BackColor = Color.Transparent;
        uiPanel1.Controls.Add(cbShowHex);
        uiPanel1.Controls.Add(cbSendHex);
        uiPanel1.Controls.Add(uiLinkLabel1);
        uiPanel1.Controls.Add(cbRts);
        uiPanel1.Controls.Add(txtinterval);
        uiPanel1.Controls.Add(cbCycle);
        uiPanel1.Controls.Add(cbDtr);
        uiPanel1.Controls.Add(uiLabel3);
        uiPanel1.Font = new Font("微软雅黑", 12F);
        uiPanel1.Location = new Point(4, 441);
        uiPanel1.Margin = new Padding(4, 5, 4, 5);
        uiPanel1.MinimumSize = new Size(1, 1);
        uiPanel1.Name = "uiPanel1";
        uiPanel1.Radius = 0;
        uiPanel1.RadiusSides = UICornerRadiusSides.None;
        uiPanel1.RectSides = ToolStripStatusLabelBorderSides.None;
        uiPanel1.Size = new Size(436, 29);
        uiPanel1.TabIndex = 15;
        uiPanel1.Text = null;
        uiPanel1.TextAlignment = ContentAlignment.MiddleCenter;
        uiPanel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // timer1
        timer1.Interval = 1000;
        timer1.Tick += timer1_Tick;
        // uiPanel2
        uiPanel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        uiPanel2.BackColor = Color.White;
        uiPanel2.Controls.Add(btnclear);
        uiPanel2.Controls.Add(tips);
        uiPanel2.Font = new Font("微软雅黑", 12F);
        uiPanel2.Location = new Point(4, 383);
        uiPanel2.Margin = new Padding(4, 5, 4, 5);
        uiPanel2.MinimumSize = new Size(1, 1);
        uiPanel2.Name = "uiPanel2";
        uiPanel2.RadiusSides = UICornerRadiusSides.LeftBottom | UICornerRadiusSides.RightBottom;
        uiPanel2.RectSides = ToolStripStatusLabelBorderSides.Bottom | ToolStripStatusLabelBorderSides.Left;
        uiPanel2.Size = new Size(475, 24);
        uiPanel2.TabIndex = 15;
        uiPanel2.Text = null;
        uiPanel2.TextAlignment = ContentAlignment.MiddleCenter;
        uiPanel2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // btnclear
        btnclear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnclear.BackColor = Color.Transparent;
        btnclear.Cursor = Cursors.Hand;
        btnclear.Font = new Font("微软雅黑", 12F);
        btnclear.Image = global::evvivo.Properties.Resources.clear;
        btnclear.ImageDisabled = global::evvivo.Properties.Resources.clear;
        btnclear.ImageHover = global::evvivo.Properties.Resources.clear;
        btnclear.ImagePress = global::evvivo.Properties.Resources.clear;
        btnclear.ImageSelected = global::evvivo.Properties.Resources.clear;
        btnclear.ImeMode = ImeMode.NoControl;
        btnclear.Location = new Point(2, 2);
        btnclear.Name = "btnclear";
        btnclear.Size = new Size(20, 20);
        btnclear.SizeMode = PictureBoxSizeMode.StretchImage;
        btnclear.TabIndex = 6;
        btnclear.TabStop = false;
        btnclear.Text = null;
        btnclear.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        btnclear.Click += btnclear_Click;
        // timer2
        timer2.Interval = 10;
        timer2.Tick += timer2_Tick;
        // uiPanel3
        uiPanel3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        uiPanel3.Controls.Add(pictureBox1);
        uiPanel3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
        uiPanel3.Location = new Point(445, 412);
        uiPanel3.Margin = new Padding(4, 5, 4, 5);
        uiPanel3.MinimumSize = new Size(1, 1);
        uiPanel3.Name = "uiPanel3";
        uiPanel3.RadiusSides = UICornerRadiusSides.None;
        uiPanel3.RectSides = ToolStripStatusLabelBorderSides.None;
        uiPanel3.Size = new Size(201, 57);
        uiPanel3.TabIndex = 37;
        uiPanel3.Text = null;
        uiPanel3.TextAlignment = ContentAlignment.MiddleCenter;
        uiPanel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // pictureBox1
        pictureBox1.Anchor = AnchorStyles.Right;
        pictureBox1.BackColor = Color.FromArgb(243, 249, 255);
        pictureBox1.Image = global::evvivo.Properties.Resources._245;
        pictureBox1.InitialImage = null;
        pictureBox1.Location = new Point(-45, 0);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new Size(245, 57);
        pictureBox1.TabIndex = 16;
        pictureBox1.TabStop = false;
        // btnSetting
        btnSetting.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnSetting.BackColor = Color.Transparent;
        btnSetting.Cursor = Cursors.Hand;
        btnSetting.Font = new Font("微软雅黑", 12F);
        btnSetting.Image = global::evvivo.Properties.Resources.setting1;
        btnSetting.ImageDisabled = global::evvivo.Properties.Resources.setting1;
        btnSetting.ImageHover = global::evvivo.Properties.Resources.setting1;
        btnSetting.ImagePress = global::evvivo.Properties.Resources.setting1;
        btnSetting.ImageSelected = global::evvivo.Properties.Resources.setting1;
        btnSetting.ImeMode = ImeMode.NoControl;
        btnSetting.Location = new Point(347, 417);
        btnSetting.Name = "btnSetting";
        btnSetting.Size = new Size(20, 20);
        btnSetting.SizeMode = PictureBoxSizeMode.StretchImage;
        btnSetting.TabIndex = 6;
        btnSetting.TabStop = false;
        btnSetting.Text = null;
        btnSetting.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        btnSetting.Click += btnSetting_Click;
        // menuTxt
        menuTxt.BackColor = Color.FromArgb(243, 249, 255);
        menuTxt.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
        menuTxt.Items.AddRange(new ToolStripItem[] { cutTToolStripMenuItem, copyToolStripMenuItem, parseToolStripMenuItem, delToolStripMenuItem, toolStripMenuItem2, saAToolStripMenuItem });
        menuTxt.Name = "menuTxt";
        menuTxt.Size = new Size(135, 140);
        menuTxt.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        // cutTToolStripMenuItem
        cutTToolStripMenuItem.Name = "cutTToolStripMenuItem";
        cutTToolStripMenuItem.Size = new Size(180, 26);
        cutTToolStripMenuItem.Text = "剪切(&T)";
        cutTToolStripMenuItem.Click += cutTToolStripMenuItem_Click;
        // copyToolStripMenuItem
        copyToolStripMenuItem.Name = "copyToolStripMenuItem";
        copyToolStripMenuItem.Size = new Size(180, 26);
        copyToolStripMenuItem.Text = "复制(&C)";
        copyToolStripMenuItem.Click += copyToolStripMenuItem_Click;
        // parseToolStripMenuItem
        parseToolStripMenuItem.Name = "parseToolStripMenuItem";
        parseToolStripMenuItem.Size = new Size(180, 26);
        parseToolStripMenuItem.Text = "粘贴(&P)";
        parseToolStripMenuItem.Click += parseToolStripMenuItem_Click;
        // delToolStripMenuItem
        delToolStripMenuItem.Name = "delToolStripMenuItem";
        delToolStripMenuItem.Size = new Size(180, 26);
        delToolStripMenuItem.Text = "删除(&D)";
        delToolStripMenuItem.Click += delToolStripMenuItem_Click;
        // toolStripMenuItem2
        toolStripMenuItem2.Name = "toolStripMenuItem2";
        toolStripMenuItem2.Size = new Size(131, 6);
        // saAToolStripMenuItem
        saAToolStripMenuItem.Name = "saAToolStripMenuItem";
        saAToolStripMenuItem.Size = new Size(180, 26);
        saAToolStripMenuItem.Text = "全选(&A)";
        saAToolStripMenuItem.Click += saAToolStripMenuItem_Click;
        // SerialPanel
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(uiPanel3);
        Controls.Add(txtrecv);
        Controls.Add(txtSend);
        Controls.Add(gbSetting);
        Controls.Add(uiLabel11);
        Controls.Add(uiLabel12);
        Controls.Add(uiLabel10);
        Controls.Add(txtcomtips);
        Controls.Add(txtrecvnum);
        Controls.Add(txtsendnum);
        Controls.Add(uiLabel9);
        Controls.Add(uiLabel6);
        Controls.Add(uiLabel4);
        Controls.Add(btnSetting);
        Controls.Add(cbBaud);
        Controls.Add(uiLabel2);
        Controls.Add(cbSerial);
        Controls.Add(uiLabel1);
        Controls.Add(btnOpen);
        Controls.Add(btnSend);
        Controls.Add(uiLine1);
        Controls.Add(uiPanel1);
        Controls.Add(uiPanel2);
        Font = new Font("微软雅黑", 10.5F);
        MinimumSize = new Size(444, 279);
        Name = "SerialPanel";
        Size = new Size(650, 549);
        Load += SerialPanel_Load;
        Click += SerialPanel_Click;
        txtrecv.ResumeLayout(false);
        gbSetting.ResumeLayout(false);
        uiGroupBox1.ResumeLayout(false);
        uiPanel1.ResumeLayout(false);
        uiPanel2.ResumeLayout(false);
        ((ISupportInitialize)btnclear).EndInit();
        uiPanel3.ResumeLayout(false);
        ((ISupportInitialize)pictureBox1).EndInit();
        ((ISupportInitialize)btnSetting).EndInit();
        menuTxt.ResumeLayout(false);
        ResumeLayout(false);
    }
}
