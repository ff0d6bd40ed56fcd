/*
 * Shows log lines in a TextBoxBase through one static instance, which init sets and the static log
 * method writes to. By default, calls from any thread are marshalled to the GUI thread. Lines get
 * an optional time prefix, and the box is emptied once it passes 1000 lines.
 */
using Valvobex.utils;
using System;
using System.Windows.Forms;

namespace Valvobex.components.log
{
    /// <summary>
    /// 用textbox显示log
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Copied into each instance when it is created; changing it later does not affect an
        /// existing Log, for which setNeedTime is used.
        /// </summary>
        public static Boolean needTime = false;
        private Boolean _needTime;
        private static Boolean _wordwrap = true;
        private static Log _log = null;
        private TextBoxBase _txtLog;

        public static Boolean wordwrap
        {
            get
            {
                return _wordwrap;
            }
            set
            {
                _wordwrap = value;
            }
        }

        public static void init(TextBoxBase txtlog)
        {
            _log=new Log(txtlog);
        }

        public static void log(String s, Boolean yibu = true)
        {
            // Messages logged before init are dropped.
            if (_log != null)
            {
                _log.logx(s,yibu);
            }
         }

        /// <summary>
        /// 一定要在GUI线程创建哦
        /// </summary>
        /// <param name="txtlog"></param>

        public Log(TextBoxBase txtlog)
        {
            _txtLog = txtlog;
            _needTime = needTime;
        }

        public void setNeedTime(Boolean needTime)
        {
            _needTime = needTime;
        }

        public void clear()
        {
            _txtLog.Clear();
        }

        public void logx(String s, Boolean yibu = true)
        {
            if (s == null || s == "") return;
            if (yibu)
            {
                // BeginInvoke queues setLog on the control's thread and returns at once, so the
                // text box must already have a window handle.
                _txtLog.BeginInvoke(new EventHandler(setLog), s);
            }
            else
            {
                _txtLog.AppendText((_needTime ? DateUtils.getTimeStr() + "==" : "") + s + (wordwrap?"\n":""));
                // Old lines are not trimmed; the whole text is cleared once it passes 1000 lines.
                if (_txtLog.Lines.Length > 1000)
                {
                    _txtLog.Text="";
                }
                else
                {
                    _txtLog.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// 显示LOG
        /// </summary>
        private void setLog(object o, EventArgs e)
        {
            logx(o.ToString(),false);
        }
    }
}
