/*
 * Shows a modal dialog that edits a serial-port configuration in place. Show sets Chinese or
 * English texts according to DataConfig.isChina, lists the current COM ports, selects the items
 * that match the passed SerialVO, then blocks in ShowDialog. OK writes the selections back into
 * that same object and sets isClickOk, while Cancel or closing the window leaves the object as it
 * was. Each combo's item index maps straight to a value (baud table, index plus 5, stop-bit table,
 * Parity and Handshake casts), so the item order must stay matched to those mappings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Sunny.UI;
using Valvobex.components.serial;
using Valvobex.utils;
using Valvobex.utils.vo;
using evvivo.src.conf;

namespace mirenix.src.form
{
    /// <summary>
    /// 串口设置：端口、波特率、数据位、停止位、校验位、流控，直接修改传入的 SerialVO
    /// </summary>
    public class SerialSetting : UIForm
    {
        /// <summary>
        /// A baud rate that is not in this list gives IndexOf -1 in Show, so nothing is selected
        /// and OK then keeps the old rate.
        /// </summary>
        public static List<int> arrBaudRate = new List<int> { 300, 600, 1200, 2400, 4800, 9600, 14400, 19200, 38400, 43000, 57600, 76800, 115200, 128000, 230400, 256000, 460800, 921600 };
        /// <summary>
        /// The order matches the "1", "1.5", "2" items; a value such as StopBits.None is not found
        /// and falls back to index 0.
        /// </summary>
        private static StopBits[] _stopBits = { StopBits.One, StopBits.OnePointFive, StopBits.Two };

        /// <summary>
        /// Show resets this to false and only OK sets it, so callers read it after Show returns.
        /// </summary>
        public bool isClickOk;
        private SerialVO _vo;
        /// <summary>
        /// The label texts are filled in Show rather than in the constructor, so the language is
        /// chosen again each time the dialog opens.
        /// </summary>
        private UILabel[] _labels = new UILabel[6];
        private UIComboBox cbCom, cbBaud, cbData, cbStop, cbParity, cbFlow;
        private UIButton btnOK, btnCancel;

        public SerialSetting(SerialVO vo)
        {
            _vo = vo;
            Text = "";
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 280);
            // The row number sets the height: row n sits at y = 16 + n × 35, so row 5 sits at 191,
            // above the buttons at 230.
            cbCom = add(0);
            cbBaud = add(1);
            cbData = add(2);
            cbStop = add(3);
            cbParity = add(4);
            cbFlow = add(5);
            foreach (int b in arrBaudRate) cbBaud.Items.Add(b);
            cbData.Items.AddRange(new object[] { 5, 6, 7, 8 });
            cbStop.Items.AddRange(new object[] { "1", "1.5", "2" });
            cbParity.Items.AddRange(new object[] { "None", "Odd", "Even", "Mark", "Space" });
            cbFlow.Items.AddRange(new object[] { "None", "Soft", "Hard", "H&S" });
            btnOK = new UIButton();
            btnOK.SetBounds(40, 230, 80, 30);
            btnOK.Click += btnOK_Click;
            btnCancel = new UIButton();
            btnCancel.SetBounds(140, 230, 80, 30);
            btnCancel.Click += (s, e) => Close();
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
        }

        /// <summary>
        /// DropDownList lets the user pick only listed items, which the index-to-value mappings in
        /// Show and btnOK_Click depend on.
        /// </summary>
        private UIComboBox add(int row)
        {
            _labels[row] = new UILabel();
            _labels[row].SetBounds(10, 16 + row * 35, 80, 29);
            _labels[row].TextAlign = ContentAlignment.MiddleRight;
            UIComboBox cb = new UIComboBox();
            cb.DropDownStyle = UIDropDownStyle.DropDownList;
            cb.SetBounds(95, 16 + row * 35, 150, 29);
            Controls.Add(_labels[row]);
            Controls.Add(cb);
            return cb;
        }

        /// <summary>
        /// 模态显示，关闭后读取 isClickOk
        /// </summary>
        public new void Show(IWin32Window owner)
        {
            isClickOk = false;
            string[] names = DataConfig.isChina
                ? new[] { "串口设置", "串口号：", "波特率：", "数据位：", "停止位：", "校验位：", "流控：", "确定", "取消" }
                : new[] { "Serial setting", "Serial:", "Baud:", "Data bits:", "Stop bits:", "Parity:", "Flow:", "OK", "Cancel" };
            Text = names[0];
            for (int i = 0; i < _labels.Length; i++) _labels[i].Text = names[i + 1];
            btnOK.Text = names[7];
            btnCancel.Text = names[8];

            // The port list is rebuilt on every Show. If the saved port is absent, nothing is
            // selected and OK keeps _vo.com.
            cbCom.Items.Clear();
            ArrayList coms = DeviceUtils.getAllCom();
            if (coms != null)
            {
                foreach (SysComVO c in coms)
                {
                    cbCom.Items.Add(c);
                    if (c.getCom() == _vo.com) cbCom.SelectedItem = c;
                }
            }
            cbBaud.SelectedIndex = arrBaudRate.IndexOf(_vo.baud);
            // The data-bit items run from 5 to 8, so 8 bits gives index 3.
            cbData.SelectedIndex = _vo.dataBit - 5;
            cbStop.SelectedIndex = Math.Max(0, Array.IndexOf(_stopBits, _vo.stopBit));
            // These casts work because Parity (None, Odd, Even, Mark, Space) and Handshake (None,
            // XOnXOff, RequestToSend, RequestToSendXOnXOff) number their members 0 upward in the
            // same order as the items.
            cbParity.SelectedIndex = (int)_vo.parityBit;
            cbFlow.SelectedIndex = (int)_vo.handshake;
            ShowDialog(owner);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the port and the baud rate are guarded against an empty selection; the other
            // four combos read their indexes directly.
            if (cbCom.SelectedItem is SysComVO com) _vo.com = com.getCom();
            if (cbBaud.SelectedIndex >= 0) _vo.baud = arrBaudRate[cbBaud.SelectedIndex];
            _vo.dataBit = cbData.SelectedIndex + 5;
            _vo.stopBit = _stopBits[cbStop.SelectedIndex];
            _vo.parityBit = (Parity)cbParity.SelectedIndex;
            _vo.handshake = (Handshake)cbFlow.SelectedIndex;
            isClickOk = true;
            Close();
        }
    }
}
