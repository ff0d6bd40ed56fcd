/*
 * Turns a rich text box into a data log. add and log hand bytes to a TS history and queue the
 * returned entry in a locked list. logx later drains that list on the UI thread, appends each
 * entry in hex or text form and greys the prefixes of new lines. Switching isHex sets _refresh, so
 * the box is rebuilt from the whole history in the new form.
 */
using Sunny.UI;
using Valvobex;
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace mirenix.src.richtext
{
    class RichText
    {
        UIRichTextBox _txt;
        bool _refresh = false;
        bool _wordWrap = true;
        bool _isHex = false;
        bool _needTime = true;
        TS _ts = new TS();
        /// <summary>
        /// Guarded by the same lock in add and logx, which drains it on the UI thread.
        /// </summary>
        ArrayList _list = new ArrayList();

        public RichText(UIRichTextBox txt) 
        {
            _txt = txt;
            this.init();
        }

        private void init()
        {
            // Keeps the selection visible while the box lacks focus, which is why logx moves the
            // caret to the end when it finishes.
            _txt.HideSelection = false;

            _txt.MouseWheel += _txt_MouseWheel;
        }

        private void _txt_MouseWheel(object sender, MouseEventArgs e)
        {
            Console.WriteLine("mouse wheel");
        }

        public void refresh()
        {
            // Drains synchronously, so it must be called on the UI thread that owns the box.
            this.logx(false);
        }

        public bool isHex 
        {
            get 
            {
                return _isHex;
            }
            set 
            {
                // Only a real change forces a full rebuild; setting the same value just queues a
                // normal drain.
                if (_isHex != value) 
                {
                    _refresh = true;
                }
                _isHex = value;
                logx();
            }
        }

        public void clear() 
        {
            _ts.clear();
            _txt.Clear();
        }

        public bool needTime 
        {
            get { return _needTime; } 
            set { _needTime = value; } 
        }

        public int timeOut
        {
            get
            {
                return _ts.timeOut;
            }

            set
            {
                _ts.timeOut = value;
            }
        }

        public void add(byte[] bytes, int len, int dataType, bool yibu = true)
        {
            this.add(bytes, len, dataType, "", yibu);
        }

        public void add(byte[] bytes, int len, int dataType, string log, bool yibu = true) 
        {
            if (bytes == null) return;
            lock (_list)
            {
                _list.Add(_ts.append(bytes, len, _needTime, dataType, log));
            }
        }

        public void log(string s, bool yibu = true) 
        {
            var bytes = UTF8Encoding.UTF8.GetBytes(s);
            this.add(bytes, bytes.Length, DataType.SYS, "", yibu);
        }

        private void logx(bool yibu = true) 
        {
            // BeginInvoke queues setLog on the box's UI thread, which calls back with yibu false
            // to do the work.
            if (yibu == true) 
            {
                _txt.BeginInvoke(new EventHandler(this.setLog));
                return;
            }

            if (_refresh == false && _list.Count == 0) return;

            string str = "";
            bool isSys = false;
            lock (_list) 
            {
                for (int i = 0; i < _list.Count; i++) 
                {
                    AP p = (AP)_list[i];
                    if (_isHex == true)
                    {
                        str += p.h;
                    }
                    else 
                    {
                        str += p.s;
                    }
                    if (p.isSys) isSys = true;
                }
                _list.Clear();
            }

            if (_refresh == true) 
            {
                _txt.Clear();
                // After a mode switch, TS re-renders the whole history in hex or text form, as now
                // selected.
                _txt.AppendText(_ts.getStr(_isHex, _txt.Lines.Length));
            }

            if (!str.Equals(""))
            {
                _txt.Select(_txt.Text.Length, 0);
                _txt.ScrollToCaret();

                //记录开始位置
                // From the last line so far: the new text continues it, or starts on it when the
                // text ends with a line break.
                string[] lines = _txt.Lines;
                // Example: Text "ab\ncd" gives lines ab and cd, so old is 1 and start is 3, the
                // offset of c.
                int old = Math.Max(lines.Length - 1, 0);
                int start = _txt.Text.Length - (lines.Length > 0 ? lines[old].Length : 0);
                _txt.SelectionColor = Color.Black;
                _txt.AppendText(str);

                for (int i = old, len = _txt.Lines.Length; i < len; i++) 
                {
                    str = _txt.Lines[i];
                    // A line whose system tag starts at index 13 is greyed in full, its line break
                    // included; other lines starting with a bracket grey only their first 19
                    // characters.
                    if (str.IndexOf("]Sys←") == 13)
                    {
                        _txt.Select(start, str.Length + 1);
                        _txt.SelectionColor = Color.Gray;
                    }
                    else if(str.IndexOf("[") == 0){
                        _txt.Select(start, 19);
                        _txt.SelectionColor = Color.Gray;
                    }
                    // The extra character steps over the line break that Lines leaves out.
                    start += str.Length + 1;
                }

                // The caret goes back to the end so the next append lands there and nothing stays
                // highlighted.
                _txt.Select(_txt.Text.Length, 0);
            }

            _refresh = false;
        }
        private void setLog(object o1, EventArgs e) 
        {
            this.logx(false);
        }
    }
}
