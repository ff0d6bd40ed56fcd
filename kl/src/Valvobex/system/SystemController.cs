using System;
using System.Threading;

namespace Valvobex.system
{
    /// <summary>
    /// 后台定时回收内存，整个程序只有一个回收线程
    /// </summary>
    class SystemController
    {
        private static Thread _gcThread;

        public static void startGCProgress()
        {
            if (_gcThread != null) return;
            _gcThread = new Thread(gc);
            _gcThread.IsBackground = true;
            _gcThread.Start();
        }

        private static void gc()
        {
            while (true)
            {
                Thread.Sleep(30000);
                GC.Collect();
            }
        }
    }
}
