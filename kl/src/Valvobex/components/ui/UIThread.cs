/*
 * Holds one static control, set by init, and runs callbacks on that control's thread through
 * Control.Invoke, which blocks the caller until the callback finishes.
 */
using System.Windows.Forms;

namespace Valvobex.components.ui
{
    public class UIThread
    {
        private static Control _c;

        /// <summary>
        /// 初始化空间,指定目前运行中的线程.
        /// </summary>
        /// <param name="c"></param>
        public static void init(Control c)
        {
            _c = c;
        }

        public delegate void Callback(object o);

        public static void call(Callback callback, object param)
        {
            // Before init is called, or for a null callback, this silently does nothing.
            if (_c == null || callback == null) return;
            _c.Invoke(callback, new object[] {param});
        }
    }
}
