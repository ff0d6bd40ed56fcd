/*
 * Runs a socket test panel. It opens a TCP or UDP client or server through SockController and
 * sends typed text or hex once, on a repeating loop, or from a file. Every typed send passes
 * through CryptController, and a RichText wrapper shows the traffic in the receive box.
 * SockPanel_Load builds the shared objects, restores each setting from the JsonSaver, and starts
 * both timers and the send-loop thread; most change handlers then write settings back. addSend,
 * addRecv and addCon only change Interlocked counters or a flag, and timer2's tick copies these
 * into labels and controls. destroy ends the loop thread, any file send, the socket and both
 * timers.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Valvobex.utils;
using evvivo.src.conf;
using evvivo.src.conf.save;
using evvivo.src.form.bytesend;
using evvivo.src.form.filesend;
using evvivo.src.form.jiaoyan;
using evvivo.src.form.sock;
using Sunny.UI;
using mirenix.kl.components.alert;
using mirenix.src.richtext;

namespace evvivo.src.form
{
    public partial class SockPanel : UIUserControl, ISendServer, ISender
    {
        /// <summary>
        /// Display wrapper over txtrecv; send() also adds outgoing bytes to it, marked as
        /// DataType.SEND.
        /// </summary>
        private RichText _rich;
        private SockController _sock;
        private CryptController _crypt;
        private JsonSaver _js;
        private FileSendController _sendController;
        private ByteSendWindow _byteWindow;
        private UIRichTextBox _txtMenu;
        /// <summary>
        /// Read by the send-loop thread on each pass; volatile so the write in destroy is seen
        /// there and the loop ends.
        /// </summary>
        private volatile bool _isDestroy;
        /// <summary>
        /// Cycle-send switch shared by the checkbox handler and the loop thread, which clears it
        /// when it finds the socket closed.
        /// </summary>
        private volatile bool _isStartSend;
        /// <summary>
        /// Last cycle state written to cbCycle; timer2 compares it with _isStartSend to tick or
        /// untick the box after the loop thread changes the flag.
        /// </summary>
        private bool _lastCycleStatus;
        private bool _addHuiche;
        private bool _isSendHex;
        private bool _isSending;
        /// <summary>
        /// Milliseconds the loop thread sleeps between passes; txtinterval replaces values below 1
        /// with 300.
        /// </summary>
        private int _sendJiange = 300;
        /// <summary>
        /// 0 when the timeout box holds an accepted value; otherwise it counts timer1 ticks until
        /// the box is forced to 30.
        /// </summary>
        private int _lasttimeout;
        /// <summary>
        /// Set to 1 by addCon; timer2 swaps it back to 0 with Interlocked and refreshes the status
        /// tips.
        /// </summary>
        private int _conChanged;
        /// <summary>
        /// Byte counters added to from socket and file threads, so every access goes through
        /// Interlocked.
        /// </summary>
        private long _sendLen;
        private long _recvLen;
        /// <summary>
        /// Start at -1 so the first timer2 tick always writes the labels, even when a count is 0.
        /// </summary>
        private long _lastSendNum = -1;
        private long _lastRecvNum = -1;
        /// <summary>
        /// Holds the text for the mode not shown: switching hex mode stores the box text in one of
        /// these and loads the other, so "11 22 33" appears the first time hex is turned on.
        /// </summary>
        private string _strSend = "";
        private string _strSendHex = "11 22 33";
        /// <summary>
        /// Trimmed copy of txtSend kept in a field so the loop thread can send it without reading
        /// the control.
        /// </summary>
        private string _currentSendText = "";
        private string _currentSendFilePath = "";

        public SockPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Picks the Chinese or English string by DataConfig.isChina at each call, so changeLan
        /// only has to reassign texts.
        /// </summary>
        private static string lan(string cn, string en)
        {
            return DataConfig.isChina ? cn : en;
        }

        private void SockPanel_Load(object sender, EventArgs e)
        {
            // _js, _rich and _sock are created before any control is set, because setting a
            // control can run its change handler and several handlers use these without null
            // checks.
            _js = DataConfig.tcpFile;
            _rich = new RichText(txtrecv);
            _sock = new SockController(this, _rich);
            // Clamps the stored type into the range SockType.TCP to SockType.UDP_SERVER, so a
            // missing or out-of-range value still selects a valid entry.
            cbType.SelectedIndex = Math.Min(Math.Max(_js.getInt("type"), SockType.TCP), SockType.UDP_SERVER);
            string ip = _js.getString("ip");
            txtIp.Text = ip == "" ? "127.0.0.1" : ip;
            int v = _js.getInt("port");
            txtPort.IntValue = v > 0 ? v : 8080;
            v = _js.getInt("cyclevalue");
            txtinterval.IntValue = v > 0 ? v : 300;
            v = _js.getInt("timeout");
            txttimeout.IntValue = v >= 30 ? v : 50;
            // Assigned directly so the display timeout matches even if setting IntValue raised no
            // change event.
            _rich.timeOut = txttimeout.IntValue;
            cbShowHex.Checked = _js.getBoolean("showhex");
            cbSendHex.Checked = _js.getBoolean("sendhex");
            cbAddHuiche.Checked = _js.getBoolean("addhuich");
            cbAddTime.Checked = _js.getBoolean("addtime");
            cbJiaoyan.SelectedIndex = _js.getInt("vjiaoy");
            rbJiaoyan.Checked = _js.getBoolean("bjiaoy");
            // The two radio buttons are set as a pair, then the handler is called directly so
            // enabled states and tips match the restored choice even when Checked did not change.
            uiRadioButton2.Checked = !rbJiaoyan.Checked;
            rbJiaoyan_CheckedChanged(null, null);
            btnSendFile.Enabled = false;
            // Built after the check controls are restored, since its constructor reads their
            // current values and only tracks later changes.
            _crypt = new CryptController(this, txtbytepos, rbJiaoyan, cbJiaoyan, btnEdit);
            connectChange(false);
            timer1.Start();
            timer2.Start();
            // Background thread, so the endless send loop does not keep the process alive; it
            // exits once destroy sets _isDestroy.
            Thread t = new Thread(sendThread);
            t.IsBackground = true;
            t.Start();
        }

        public void destroy()
        {
            // Flags are cleared first, so the loop stops sending before the socket it calls into
            // is destroyed.
            _isDestroy = true;
            _isStartSend = false;
            _sendController?.cancel();
            _sock?.destroy();
            timer1.Stop();
            timer2.Stop();
        }

        public void changeLan()
        {
            // Items.Clear drops the selection, so the index is saved and put back;
            // cbType_SelectedIndexChanged ignores the -1 in between.
            int i = cbType.SelectedIndex;
            cbType.Items.Clear();
            cbType.Items.AddRange(DataConfig.isChina ? new object[] { "TCP客户端", "TCP服务器", "UDP", "UDP服务器" } : new object[] { "TCP Client", "TCP Server", "UDP", "UDP Server" });
            cbType.SelectedIndex = i;
            ipLabel();
            uiLabel2.Text = lan("端口:", "Port:");
            cbShowHex.Text = lan("HEX显示", "HexShow");
            cbSendHex.Text = lan("HEX发送", "HexSend");
            cbCycle.Text = lan("循环发送", "SendPer");
            uiLinkLabel1.Text = lan("更多", "more");
            btnSend.Text = lan("发送", "Send");
            uiLabel4.Text = lan("发送:", "snd:");
            uiLabel6.Text = lan("接收:", "recv:");
            uiLabel9.Text = lan("状态:", "stat:");
            gbSetting.Text = lan("设置", "Setting");
            uiLabel7.Text = lan("超时时间:", "time out:");
            cbAddHuiche.Text = lan("发送加回车换行", "send with new line");
            cbAddTime.Text = lan("显示加时间戳", "show with timestamp");
            cbsendfile.Text = lan("发送文件...", "send file...");
            // The file button text depends on whether a file send is running, because the same
            // button cancels it.
            btnSendFile.Text = _isSending ? lan("取消", "cancel") : lan("发送", "send");
            uiGroupBox1.Text = lan("字节校验机制", "bytes check");
            rbJiaoyan.Text = lan("第", "from");
            // In English the byte-position box and the label after it move 16 pixels right to make
            // room for "from".
            txtbytepos.Left = DataConfig.isChina ? 32 : 48;
            uiLabel14.Text = lan("字节~末尾 加校验", "byte to end");
            uiLabel14.Left = DataConfig.isChina ? 60 : 76;
            uiRadioButton2.Text = lan("自定义校验方式", "custom check");
            btnEdit.Text = lan("编辑", "edit");
            btnManSend.Text = lan("自定义发送内容", "CustomizeSend");
            lbSaveRecv.Text = lan("保存接收数据", "SaveRecvData");
            cutTToolStripMenuItem.Text = lan("剪切(&T)", "Cut(&T)");
            copyToolStripMenuItem.Text = lan("复制(&C)", "Copy(&C)");
            parseToolStripMenuItem.Text = lan("粘贴(&P)", "Paste(&P)");
            delToolStripMenuItem.Text = lan("删除(&D)", "Del(&D)");
            saAToolStripMenuItem.Text = lan("全选(&A)", "All(&A)");
            showOpen();
            checkSendTips();
            _byteWindow?.changeLan();
        }

        private void ipLabel()
        {
            // Server types label the address as local; client and plain UDP label it as remote.
            bool server = cbType.SelectedIndex == SockType.TCP_SERVER || cbType.SelectedIndex == SockType.UDP_SERVER;
            uiLabel1.Text = server ? lan("本地IP:", "Local:") : lan("远程IP:", "Remote:");
        }

        // Called from socket threads too; shows the socket's own state, so a late event of an
        // earlier type does not mislabel the current one.
        public void connectChange(bool isOpen)
        {
            // Calls from other threads are queued onto the UI thread with BeginInvoke; before the
            // window handle exists there is nothing to queue on, so the call is dropped.
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                {
                    BeginInvoke(new Action<bool>(connectChange), isOpen);
                }

                return;
            }

            showOpen();
        }

        private void showOpen()
        {
            bool b = _sock != null && _sock.isOpen();
            btnOpen.Text = b ? lan("关闭", "Close") : lan("打开", "Open");
            btnOpen.Style = b ? UIStyle.LayuiRed : UIStyle.Blue;
            // While open, type, IP and port are locked, because they reach the socket only in
            // btnOpen_Click.
            cbType.Enabled = txtIp.Enabled = txtPort.Enabled = !b;
            showTips();
        }

        private void showTips()
        {
            if (_sock != null)
            {
                txtcomtips.Text = _sock.getTips();
            }
        }

        /// <summary>
        /// Toggles the connection: closes an open socket, or else validates the address and port,
        /// copies them into the socket and connects.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (_sock.isOpen())
            {
                _sock.close();
                showOpen();
                return;
            }

            string ip = txtIp.Text.Trim();
            int port = txtPort.IntValue;
            // A port of 0 or 70000 is rejected and only logged; a host name is rejected too, since
            // IPAddress.TryParse accepts only literal addresses.
            if (!IPAddress.TryParse(ip, out _) || port < 1 || port > 65535)
            {
                _rich.log(lan("地址或端口有误", "bad address or port"), true);
                return;
            }

            _sock.sockType = cbType.SelectedIndex;
            _sock.remoteIp = ip;
            _sock.port = port;
            // Counters restart at 0 for each new connection.
            Interlocked.Exchange(ref _sendLen, 0);
            Interlocked.Exchange(ref _recvLen, 0);
            _sock.connect();
            showOpen();
        }

        /// <summary>
        /// Returns silently when no socket is open. Hex text goes through StringUtils.toBytes, and
        /// a null result stops the send with a log line and a tip. The check bytes from
        /// CryptController are added before display and sending, so the sent counter includes them.
        /// </summary>
        public void send(string st, bool isHex)
        {
            if (_sock == null || !_sock.isOpen())
            {
                return;
            }

            byte[] bytes;
            if (isHex)
            {
                bytes = StringUtils.toBytes(st);
                if (bytes == null)
                {
                    _rich.log(lan("发送格式示例：00 01 02", "send eg.：00 01 02"), true);
                    Tips.show(lan("发送数据格式有误", "send byte error"), ParentForm);
                    return;
                }
            }
            else
            {
                // Example: "AB" becomes 2 bytes; one Chinese character becomes 3 bytes in UTF-8.
                bytes = Encoding.UTF8.GetBytes(st);
            }

            bytes = _crypt.getBytes(bytes);
            _rich.add(bytes, bytes.Length, DataType.SEND, false);
            _sock.sendBytes(bytes);
            Interlocked.Add(ref _sendLen, bytes.Length);
        }

        /// <summary>
        /// Raw path used by FileSendController: no check bytes, no display and no counting here,
        /// since the file thread calls addSend itself.
        /// </summary>
        void ISender.send(byte[] data, int len)
        {
            _sock.sendBytes(data, len);
        }

        public void addSend(int num)
        {
            Interlocked.Add(ref _sendLen, num);
        }

        public void addRecv(int num)
        {
            Interlocked.Add(ref _recvLen, num);
        }

        /// <summary>
        /// The count is ignored; only the flag is set, and timer2 then refreshes the tips.
        /// </summary>
        public void addCon(int num)
        {
            _conChanged = 1;
        }

        /// <summary>
        /// Also called by the loop thread with null arguments. CRLF is appended before encoding, so
        /// in hex mode it becomes part of the string parsed by StringUtils.toBytes.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (_sock == null || !_sock.isOpen())
            {
                Tips.show(lan("请先打开连接", "Open connection first"), ParentForm);
                return;
            }

            send(_addHuiche ? _currentSendText + "\r\n" : _currentSendText, _isSendHex);
        }

        /// <summary>
        /// Each pass sends once while cycling is on and then sleeps for the current interval, so a
        /// new interval applies from the next pass. When the socket has closed, it turns cycling
        /// off and logs once; timer2 then unticks the checkbox.
        /// </summary>
        private void sendThread()
        {
            while (!_isDestroy)
            {
                if (_isStartSend)
                {
                    if (!_sock.isOpen())
                    {
                        _isStartSend = false;
                        _rich.log(lan("连接已关闭", "connection closed"), true);
                    }
                    else
                    {
                        btnSend_Click(null, null);
                    }
                }

                Thread.Sleep(_sendJiange);
            }
        }

        /// <summary>
        /// Clears the display and resets both counters; timer2 then shows 0.
        /// </summary>
        private void btnclear_Click(object sender, EventArgs e)
        {
            _rich.clear();
            Interlocked.Exchange(ref _sendLen, 0);
            Interlocked.Exchange(ref _recvLen, 0);
        }

        private void uiLinkLabel1_Click(object sender, EventArgs e)
        {
            gbSetting.Visible = !gbSetting.Visible;
            // The receive box reaches to the settings panel's left edge when the panel is shown,
            // or to the control's full width when it is hidden, keeping a 4-pixel gap.
            txtrecv.Width = (gbSetting.Visible ? gbSetting.Left : Width) - txtrecv.Left - 4;
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 occurs while changeLan refills the list, and _sock is null before Load; neither
            // case is saved.
            if (cbType.SelectedIndex < 0 || _sock == null)
            {
                return;
            }

            _sock.sockType = cbType.SelectedIndex;
            _js.setInt("type", cbType.SelectedIndex);
            ipLabel();
            showTips();
        }

        private void txtIp_TextChanged(object sender, EventArgs e)
        {
            // Null-conditional because TextChanged can fire before Load has set _js.
            _js?.setString("ip", txtIp.Text.Trim());
        }

        private void txtPort_TextChanged(object sender, EventArgs e)
        {
            _js?.setInt("port", txtPort.IntValue);
        }

        private void cbShowHex_CheckedChanged(object sender, EventArgs e)
        {
            _rich.isHex = cbShowHex.Checked;
            _js.setBoolean("showhex", cbShowHex.Checked);
        }

        private void cbSendHex_CheckedChanged(object sender, EventArgs e)
        {
            _isSendHex = cbSendHex.Checked;
            _js.setBoolean("sendhex", _isSendHex);
            if (_isSendHex)
            {
                // Example: with "hello" typed, turning hex on stores "hello" and shows the saved
                // hex text; turning it off stores the hex text and brings "hello" back.
                _strSend = txtSend.Text;
                txtSend.Text = _strSendHex;
            }
            else
            {
                _strSendHex = txtSend.Text;
                txtSend.Text = _strSend;
            }
        }

        private void cbCycle_CheckedChanged(object sender, EventArgs e)
        {
            // Both are set so timer2 sees no difference and does not write the checkbox again.
            _lastCycleStatus = _isStartSend = cbCycle.Checked;
        }

        private void txtinterval_TextChanged(object sender, EventArgs e)
        {
            int vv = txtinterval.IntValue;
            _sendJiange = vv < 1 ? 300 : vv;
            _js?.setInt("cyclevalue", _sendJiange);
        }

        private void txtSend_TextChanged(object sender, EventArgs e)
        {
            // Trimmed, so leading and trailing spaces are never sent.
            _currentSendText = txtSend.Text.Trim();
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

        private void rbJiaoyan_CheckedChanged(object sender, EventArgs e)
        {
            bool b = rbJiaoyan.Checked;
            txtbytepos.Enabled = cbJiaoyan.Enabled = b;
            btnEdit.Enabled = !b;
            _js?.setBoolean("bjiaoy", b);
            checkSendTips();
        }

        private void cbJiaoyan_SelectedIndexChanged(object sender, EventArgs e)
        {
            _js?.setInt("vjiaoy", cbJiaoyan.SelectedIndex);
            checkSendTips();
        }

        private void checkSendTips()
        {
            // Builds the tip line: the CRLF note, then either "custom check" or the selected check
            // name. Index 0 adds nothing, and an empty result hides the label.
            string s = _addHuiche ? lan("发送加回车换行", "send with new line") : "";
            if (!rbJiaoyan.Checked)
            {
                s += lan(" 自定义校验", " custom check");
            }
            else if (cbJiaoyan.SelectedIndex > 0)
            {
                s += " " + cbJiaoyan.SelectedItem + lan("校验", " check");
            }

            tips.Text = s;
            tips.Visible = s != "";
        }

        private void txttimeout_TextChanged(object sender, EventArgs e)
        {
            // Values of 30 or more are saved and applied at once; smaller values stay in the box
            // but are marked, so timer1 raises them to 30 later and a number can still be typed
            // digit by digit.
            int vv = txttimeout.IntValue;
            if (vv >= 30)
            {
                _lasttimeout = 0;
                _js?.setInt("timeout", vv);
                if (_rich != null)
                {
                    _rich.timeOut = vv;
                }
            }
            else
            {
                _lasttimeout = 1;
            }
        }

        private void txttimeout_Leave(object sender, EventArgs e)
        {
            if (txttimeout.IntValue < 30)
            {
                txttimeout.IntValue = 30;
            }
        }

        /// <summary>
        /// Ticking the box opens a file dialog; cancelling the dialog unticks the box and disables
        /// the send button.
        /// </summary>
        private void cbsendfile_CheckedChanged(object sender, EventArgs e)
        {
            if (cbsendfile.Checked)
            {
                OpenFileDialog fd = new OpenFileDialog();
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

        private void btnSendFile_Click(object sender, EventArgs e)
        {
            if (_sock == null || !_sock.isOpen())
            {
                Tips.show(lan("请先打开连接", "Open connection first"), ParentForm);
                return;
            }

            // While the file thread runs, this click cancels it and restores the buttons at once;
            // the thread stops before its next 1024-byte chunk.
            if (_sendController != null && _sendController.IsSending)
            {
                _isSending = false;
                btnSend.Enabled = true;
                btnSendFile.Text = lan("发送", "send");
                _sendController.cancel();
                return;
            }

            if (_currentSendFilePath != "")
            {
                if (_sendController == null)
                {
                    // Created once and reused; it refuses a new send while one is running.
                    _sendController = new FileSendController(this, this);
                }

                // send returns 0 for a missing or empty file, which leaves the UI unchanged.
                // Otherwise the text send button stays disabled until timer2 sees the file thread
                // finish.
                if (_sendController.send(_currentSendFilePath) > 0)
                {
                    _isSending = true;
                    btnSend.Enabled = false;
                    btnSendFile.Text = lan("取消", "cancel");
                }
            }
        }

        private void btnManSend_Click(object sender, EventArgs e)
        {
            // One window is created and reused; isend is reassigned at each show.
            if (_byteWindow == null)
            {
                _byteWindow = new ByteSendWindow();
            }

            _byteWindow.isend = this;
            _byteWindow.Show();
        }

        private void lbSaveRecv_Click(object sender, EventArgs e)
        {
            var sfd = new SaveFileDialog();
            // The default name is "data" followed by DateUtils.getTimeStr2(); the box text is
            // written as displayed, so a hex display is saved as hex text.
            sfd.FileName = "data" + DateUtils.getTimeStr2() + ".txt";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                FileUtils.writeFile(sfd.FileName, txtrecv.Text);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            showTips();
            // After an invalid timeout the counter goes from 1 to 2 on the first tick and to 3 on
            // the second, so the box is raised to 30 on the second tick.
            if (_lasttimeout > 0 && ++_lasttimeout > 2)
            {
                txttimeout_Leave(null, null);
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Applies the results of background work on the UI side: refreshes the display,
            // notices the end of a file send, and copies counters and flags into controls.
            _rich.refresh();
            // _isSending is set only after a send has started, so _sendController is not null
            // here.
            if (_isSending && !_sendController.IsSending)
            {
                _isSending = false;
                btnSend.Enabled = true;
                btnSendFile.Text = lan("发送", "send");
            }

            long n = Interlocked.Read(ref _recvLen);
            // Labels are written only when a count changed, which avoids redrawing on every tick.
            if (_lastRecvNum != n)
            {
                _lastRecvNum = n;
                txtrecvnum.Text = n + "";
            }

            n = Interlocked.Read(ref _sendLen);
            if (_lastSendNum != n)
            {
                _lastSendNum = n;
                txtsendnum.Text = n + "";
            }

            if (_lastCycleStatus != _isStartSend)
            {
                _lastCycleStatus = _isStartSend;
                cbCycle.Checked = _lastCycleStatus;
            }

            // Exchange reads and clears the flag in one step, so a set from another thread between
            // the read and the clear is not lost.
            if (Interlocked.Exchange(ref _conChanged, 0) == 1)
            {
                showTips();
            }
        }

        private void txt_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right-click opens the menu.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // Remembers which box was clicked; the menu item handlers act on that box.
            _txtMenu = (UIRichTextBox)sender;
            bool edit = _txtMenu == txtSend;
            bool sel = _txtMenu.SelectedText != "";
            string text = "";
            // Clipboard errors are ignored, and paste then stays disabled.
            try
            {
                text = Clipboard.GetText();
            }
            catch (Exception)
            {
            }

            // Paste, cut and delete work only in the send box; copy works in either box when text
            // is selected.
            parseToolStripMenuItem.Enabled = edit && !string.IsNullOrEmpty(text);
            copyToolStripMenuItem.Enabled = sel;
            delToolStripMenuItem.Enabled = cutTToolStripMenuItem.Enabled = edit && sel;
            menuTxt.Show(_txtMenu, e.X, e.Y);
        }

        private void cutTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cut is a copy followed by clearing the selection.
            copyToolStripMenuItem_Click(sender, e);
            _txtMenu.SelectedText = "";
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(_txtMenu.SelectedText);
            }
            catch (Exception)
            {
            }
        }

        private void parseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                _txtMenu.SelectedText = Clipboard.GetText();
            }
            catch (Exception)
            {
            }
        }

        private void delToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _txtMenu.SelectedText = "";
        }

        private void saAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _txtMenu.SelectAll();
        }
    }
}
