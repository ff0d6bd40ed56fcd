/*
 * Builds two running logs of data chunks, one as text and one as hex, from sent, received and
 * system data. TS.append decides under a lock whether a chunk starts a new timestamped line, adds
 * the chunk to both logs and returns the same additions in an AP. The caller can then append the
 * AP to a display without re-reading the whole log. LineItem gathers the controls of one send row
 * and turns them into a Json record; ByteVO is a reusable byte buffer.
 */
using System;
using Sunny.UI;
using System.Text;

using Valvobex.utils;
using Valvobex.utils.json;
using mirenix.src.richtext;

namespace Valvobex
{
    class LineItem
    {
        public UICheckBox sel;
        public UICheckBox hex;
        public UITextBox txtSend;
        public UITextBox txtJX;
        public UITextBox txtDelay;
        public UIButton btnSend;

        public UIButton btnUp;
        public UIButton btnDown;

        /// <summary>
        /// Uses the keys sel, hex, send, jx and delay; delay is stored as its text, not as a
        /// number.
        /// </summary>
        public Json getJson()
        {
            Json json = new Json();
            json.put("sel", sel.Checked);
            json.put("hex", hex.Checked);
            json.put("send", txtSend.Text);
            json.put("jx", txtJX.Text);
            json.put("delay", txtDelay.Text);
            return json;
        }
    }

    class ByteVO
    {
        public byte[] data;
        public int len;

        public ByteVO()
        {
            data = new byte[128];
            len = 0;
        }

        /// <summary>
        /// The 128-byte buffer is replaced only when a larger chunk arrives; len, not data.Length,
        /// marks how many bytes are valid.
        /// </summary>
        public bool write(byte[] bytes, int len)
        {
            if (len > 128)
            {
                data = new byte[len];
            }
            Array.Copy(bytes, 0, data, 0, len);
            this.len = len;
            return true;
        }
    }

    class TS
    {
        public void clear()
        {
            lock (_lock)
            {
                this.str = "";
                this.strHex = "";
            }
        }
        private object _lock = new object();

        private string str = "";
        private string strHex = "";
        private long _lastTime = 0;

        /// <summary>
        /// Largest gap, in the units DateUtils.getNowTicks returns, for which a chunk may still
        /// join the current line.
        /// </summary>
        private int _timeOut = 20;

        public int timeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }
        /// <summary>
        /// Type of the previous chunk, compared so that a change of type starts a new line.
        /// </summary>
        private int _lastType = -1;

        public AP append(byte[] bytes, int len, bool needTime, int type, string log)
        {
            AP ap = new AP();

            string header = "";
            long time = DateUtils.getNowTicks();
            lock (_lock)
            {
                // A new line starts after a gap longer than _timeOut, on every SEND or SYS chunk,
                // or when the type differs from the previous chunk; otherwise same-type chunks
                // arriving quickly join one line.
                bool newLine = time - this._lastTime > _timeOut;
                if (newLine == false)
                {
                    if (type == DataType.SEND || type == DataType.SYS)
                    {
                        newLine = true;
                    }
                    else
                    {
                        if (this._lastType != type)
                        {
                            newLine = true;
                        }
                    }
                }
                this._lastType = type;
                this._lastTime = time;
                ap.isSys = type == DataType.SYS;
                if (needTime)
                {
                    if (newLine)
                    {
                        // The line break goes before the header only when text already exists, so
                        // the first line has none.
                        if (this.str != "")
                        {
                            header += "\r\n";
                        }
                        header = header + "[" + DateUtils.getTimeStrMs() + "]" + DataType.getType(type)
                            + (log != "" ? "" : (type == DataType.RECV ? "◆" : "◇"));

                        str += header;
                        strHex += header;
                        ap.s += header;
                        ap.h += header;
                    }
                }

                // Each hex chunk is separated by a space from what is already there, including
                // right after a header.
                if (strHex != "")
                {
                    this.strHex += " ";
                    ap.h += " ";
                }

                this.str += log;
                ap.s += log;
                // header is reused to hold the chunk's text, so the same string goes to both str
                // and ap.s.
                this.str = this.str + (header = toStr(bytes, len));
                ap.s += header;

                this.strHex += log;
                ap.h += log;
                // System chunks appear as text in the hex log as well, not as hex digits.
                if (type == DataType.SYS)
                {
                    this.strHex += header;
                }
                else
                {
                    this.strHex = this.strHex + (header = StringUtils.toHexStr(bytes, len));
                }
                ap.h += header;

                // Sent chunks with a timestamp are closed by a □ marker in both logs.
                if (type == DataType.SEND && needTime)
                {
                    str += "□";
                    strHex += " □";

                    ap.s += "□";
                    ap.h += " □";
                }
            }
            return ap;
        }

        /// <summary>
        /// UTF-8 bytes of a backslash and the digit 0, used to show each zero byte as the two
        /// characters \0.
        /// </summary>
        private static byte[] _bytes = Encoding.UTF8.GetBytes("\\0");
        private static string toStr(byte[] bytes, int len)
        {
            byte a;
            int i = 0;
            int c = 0;
            // The first pass counts zero bytes so the copy can be sized exactly; for example,
            // bytes 41 00 42 become 41 5C 30 42, which decodes to the text A\0B.
            for (i = 0; i < len; i++)
            {
                a = bytes[i];
                if (a == 0)
                {
                    c++;
                }
            }
            if (c > 0)
            {
                var tempBytes = new byte[len + c];
                i = 0;
                c = 0;
                for (; i < len; i++)
                {
                    a = bytes[i];
                    if (a == 0)
                    {
                        tempBytes[c++] = _bytes[0];
                        tempBytes[c++] = _bytes[1];
                        continue;
                    }
                    tempBytes[c++] = a;
                }
                return Encoding.UTF8.GetString(tempBytes);
            }

            return Encoding.UTF8.GetString(bytes, 0, len);
        }

        public string getStr(bool isHex, int line)
        {
            lock (_lock)
            {
            }
            if (isHex)
            {
                return strHex;
            }
            return str;
        }
    }

    class AP
    {
        public bool isSys = false;
        public string s = "";
        public string h = "";
    }
}
