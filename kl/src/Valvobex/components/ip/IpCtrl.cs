/*
 * Turns a TextBox into an IPv4 address field. While check is true, the TextChanged handler
 * normalizes every edit into four dotted numbers from 0 to 255, and a double click selects the
 * number under the first click. While check is false, the box holds free text that is kept
 * separately. The ip property converts between the shown address and a 32-bit integer.
 */
using Valvobex.components.log;
using System;
using System.Windows.Forms;

namespace Valvobex.components.ip
{
    class IpCtrl
    {
        private TextBox _txt;
        private int _selectStart;
        /// <summary>
        /// Environment.TickCount of the last recorded mouse down, used to tell a first click from
        /// the second click of a double click.
        /// </summary>
        private int _lastClick;
        private Boolean _check=true;
        /// <summary>
        /// _noip holds the text for unchecked mode and _ipstr the normalized address, so switching
        /// check shows each mode's own last text.
        /// </summary>
        private String _noip = "";
        private String _ipstr = "";

        public IpCtrl(TextBox txt)
        {
            _txt = txt;
            _txt.TextChanged += _txt_TextChanged;
            _txt.MouseDown += _txt_MouseDown;
            _txt.MouseDoubleClick += _txt_MouseDoubleClick;
            _ipstr = _txt.Text;
        }

        public bool check
        {
            get
            {
                return _check;
            }
            set
            {
                if (_check!=value)
                {
                    _check = value;
                    if (_check)
                    {
                        // Writing the address back raises TextChanged, which normalizes it again.
                        _txt.Text = _ipstr;
                    }
                    else
                    {
                        _txt.Text = _noip;
                    }
                }
            }
        }

        public String text
        {
            get
            {
                if (_check)
                {
                    return _ipstr;
                }
                return _noip;
            }
            set
            {
                // Sets both stored texts and the box, so either mode starts from the given value.
                _txt.Text=_ipstr=_noip=value;
            }
        }

        public int ip
        {
            get
            {
                string[] ss = _txt.Text.Split('.');
                // Free text that is not four numbers reads as 0.
                if (ss.Length != 4 || !Array.TrueForAll(ss, part => int.TryParse(part, out _)))
                {
                    return 0;
                }
                int n = 0;

                n |= ((int.Parse(ss[0]) & 0xff) << 24);
                n |= ((int.Parse(ss[1]) & 0xff) << 16);
                n |= ((int.Parse(ss[2]) & 0xff) << 8);
                n |= (int.Parse(ss[3]) & 0xff);
                return n;
            }
            set
            {
                string s = "";
                // The unsigned cast makes the shift bring in zeros, so a negative value still
                // gives a first number from 128 to 255.
                s += ((((UInt32)value) >> 24) & 0xff) + ".";
                s += ((((UInt32)value) >> 16) & 0xff) + ".";
                s += ((((UInt32)value) >> 8) & 0xff) + ".";
                s += (((UInt32)value) & 0xff);
                _txt.Text = _ipstr = _noip = s;
            }
        }

        private void _txt_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!_check)
            {
                return;
            }
            // Acts only after a double click has selected the whole text, then narrows the
            // selection to one number.
            if (_txt.SelectionLength == _txt.Text.Length)
            {
                String content = _txt.Text;

                int start = _selectStart;
                if (start < 0)
                {
                    start = 0;
                }

                if (start >= content.Length)
                {
                    start = content.Length - 1;
                }

                while (start >= 0)
                {
                    if (content[start] == '.')
                    {
                        start++;
                        break;
                    }
                    else
                    {
                        start--;
                    }
                }

                if (start < 0)
                {
                    start = 0;
                }

                int end = start+1;

                for (; end < content.Length; end++)
                {
                    if (content[end] == '.')
                    {
                        break;
                    }
                }

                _txt.Select(start, end - start);

            }
        }

        private void _txt_MouseDown(object sender, MouseEventArgs e)
        {
            int i = Environment.TickCount;
            // The position is recorded only when over 500 ms have passed since the last record, so
            // the second click of a double click does not replace the first.
            if (i - _lastClick > 500)
            {
                _lastClick = i;
                _selectStart = _txt.SelectionStart;
            }
        }

        private void _txt_TextChanged(object sender, EventArgs e)
        {
            if (!_check)
            {
                _noip = _txt.Text;
                return;
            }
            int i;
            String s = _txt.Text;
            int pos = _txt.SelectionStart;
            // A full-width period only triggers a hint to switch input method; it is then dropped
            // with the other non-digit characters.
            if (s.IndexOf('。') >= 0)
            {
                Valvobex.components.log.Log.log("请切换为英文输入法");
            }
            s = s.Replace(" ", "");
            String s2 = "";
            for (i = 0; i < s.Length; i++)
            {
                //s[i] 是char
                char c = s[i];
                if (c == '.' || (c >= '0' && c <= '9'))
                {
                    s2 += c;
                }
            }
            // Runs of dots collapse to one, so "1...2" becomes "1.2".
            while (s2.IndexOf("..") >= 0)
            {
                s2 = s2.Replace("..", ".");
            }

            String[] ss = s2.Split('.');
            s2 = "";
            i = 0;
            // Keeps at most four parts, cuts each to its first three digits, turns an empty part
            // into 0 and caps values at 255. "1.2.999.45678.9" gives 1, 2, 255 and 255 (from
            // "456"), and the fifth part is dropped.
            for (; i < ss.Length && i < 4; i++)
            {
                String s3 = ss[i];
                if (s3.Length > 3)
                {
                    s3 = s3.Substring(0, 3);
                }
                if (i > 0)
                {
                    s2 += '.';
                }
                if (s3 == "") s3 = "0";
                int n = int.Parse(s3);
                if (n > 255)
                {
                    s2 += 255;
                }
                else
                {
                    s2 += n;
                }
            }

            //s2为IPV4格式
            for (; i < 4; i++)
            {
                s2 += ".0";
            }

            // Setting the text raises this handler again, and the already normalized string passes
            // through it unchanged. The caret goes back to its old index, even though the text may
            // have become shorter or longer.
            _txt.Text=_ipstr= s2;
            _txt.SelectionStart = pos;
        }
    }
}
