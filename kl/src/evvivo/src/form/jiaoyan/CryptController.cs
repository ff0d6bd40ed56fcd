/*
 * Adds check bytes to outgoing data in one of two modes chosen by a radio button. One mode checks
 * from a 1-based byte position to the end, using the type in a combo box; the other uses a custom
 * range and type edited in a small dialog. The constructor copies the control values into fields
 * and subscribes to their change events, so getBytes reads only fields. check clamps the range to
 * the data and picks a CryptUtils routine by combo index; index 0 and unknown indexes return the
 * first len bytes as they are.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Sunny.UI;
using Valvobex.geom.utils;
using evvivo.src.conf;

namespace evvivo.src.form.jiaoyan
{
    /// <summary>
    /// 字节校验：第N字节到末尾加校验，或自定义校验（校验方式、起始字节、倒数结束字节）。
    /// 控件的值在界面线程记下，getBytes 可在任意线程调用。
    /// </summary>
    public class CryptController
    {
        private Control _owner;
        private bool _byPos;
        private int _pos;
        private int _type;
        private UIComboBox _cbType;
        private int _customType;
        /// <summary>
        /// The custom range defaults to the first byte through the last byte; the dialog keeps both
        /// values at 1 or more.
        /// </summary>
        private int _customStart = 1;
        private int _customEnd = 1;

        public CryptController(Control owner, UITextBox txtBytePos, UIRadioButton rbByteCheck, UIComboBox cbType, UIButton btnEdit)
        {
            _owner = owner;
            _cbType = cbType;
            _byPos = rbByteCheck.Checked;
            _pos = txtBytePos.IntValue;
            _type = cbType.SelectedIndex;
            rbByteCheck.CheckedChanged += (s, e) => _byPos = rbByteCheck.Checked;
            txtBytePos.TextChanged += (s, e) => _pos = txtBytePos.IntValue;
            cbType.SelectedIndexChanged += (s, e) => _type = cbType.SelectedIndex;
            btnEdit.Click += btnEdit_Click;
        }

        public byte[] getBytes(byte[] data)
        {
            if (_byPos)
            {
                // Position mode returns whatever check returns. Example: _pos 3 with an 8-byte
                // buffer gives start 2 and length 8; type 0 returns all 8 bytes.
                return check(_type, data, _pos - 1, data.Length);
            }
            // 自定义：校验第 _customStart 字节到倒数第 _customEnd 字节，校验值加在末尾
            int end = data.Length - _customEnd + 1;
            // Example: 10 bytes with start 2 and end 1 give end = 10, so indexes 1 to 9 are
            // checked; with end 3, checking stops at index 7.
            byte[] b = check(_customType, data, _customStart - 1, end);
            // The first end bytes of the check result are skipped and the rest is appended to the
            // full data; with type 0 check returns exactly end bytes, so nothing is added. A
            // negative end skips nothing.
            return data.Concat(b.Skip(Math.Max(end, 0))).ToArray();
        }

        private static byte[] check(int type, byte[] data, int start, int len)
        {
            // Length is clamped to 0..data.Length and start to 0..length, so out-of-range settings
            // never index past the buffer here.
            len = Math.Max(0, Math.Min(len, data.Length));
            start = Math.Max(0, Math.Min(start, len));
            switch (type)
            {
                case 1: return CryptUtils.add8(data, start, len);
                case 2: return CryptUtils.add08(data, start, len);
                case 3: return CryptUtils.add16(data, start, len);
                case 4: return CryptUtils.xor8(data, start, len);
                case 5: return CryptUtils.crc32(data, start, len);
                case 6: return CryptUtils.crc16CCITT(data, start, len);
                case 7: return CryptUtils.crc16(data, start, len);
            }
            return data.Take(len).ToArray();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            bool cn = DataConfig.isChina;
            UIForm f = new UIForm();
            f.Text = cn ? "自定义校验方式" : "custom check";
            f.MaximizeBox = false;
            f.StartPosition = FormStartPosition.CenterParent;
            f.ClientSize = new Size(260, 170);
            UIComboBox cb = new UIComboBox();
            cb.DropDownStyle = UIDropDownStyle.DropDownList;
            // Copies the main combo's items, so the dialog lists the same check types in the same
            // order.
            cb.Items.AddRange(_cbType.Items.Cast<object>().ToArray());
            cb.SelectedIndex = _customType;
            UITextBox start = new UITextBox();
            start.Type = UITextBox.UIEditType.Integer;
            start.IntValue = _customStart;
            UITextBox end = new UITextBox();
            end.Type = UITextBox.UIEditType.Integer;
            end.IntValue = _customEnd;
            string[] names = cn ? new[] { "校验方式：", "起始字节：", "倒数结束字节：" } : new[] { "check:", "first byte:", "last byte from end:" };
            Control[] ctls = { cb, start, end };
            for (int i = 0; i < 3; i++)
            {
                UILabel l = new UILabel();
                l.Text = names[i];
                l.TextAlign = ContentAlignment.MiddleRight;
                // Rows are 36 pixels apart, at y = 12, 48 and 84.
                l.SetBounds(5, 12 + i * 36, 120, 29);
                ctls[i].SetBounds(130, 12 + i * 36, 120, 29);
                f.Controls.Add(l);
                f.Controls.Add(ctls[i]);
            }
            UIButton ok = new UIButton();
            ok.Text = cn ? "确定" : "OK";
            ok.SetBounds(90, 125, 80, 30);
            ok.DialogResult = DialogResult.OK;
            f.Controls.Add(ok);
            f.AcceptButton = ok;
            // Values are stored only on OK; the type is kept at 0 or more and both byte settings
            // at 1 or more.
            if (f.ShowDialog(_owner.FindForm()) == DialogResult.OK)
            {
                _customType = Math.Max(0, cb.SelectedIndex);
                _customStart = Math.Max(1, start.IntValue);
                _customEnd = Math.Max(1, end.IntValue);
            }
            f.Dispose();
        }
    }
}
