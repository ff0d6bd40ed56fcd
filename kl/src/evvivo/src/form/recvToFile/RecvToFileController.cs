/*
 * Writes received bytes to a file between start and stop, with one lock so writes never overlap
 * opening or closing. start creates or truncates recvPath, and recv drops data while no file is
 * open. Each write is flushed, so other readers, which FileShare.Read allows, see it at once.
 */
using System.IO;

namespace evvivo.src.form.recvToFile
{
    /// <summary>
    /// 把接收到的数据写入文件，start 后才写，stop 可重复调用
    /// </summary>
    public class RecvToFileController
    {
        private FileStream _file;
        private object _lock = new object();

        public string recvPath { get; set; }

        public void start()
        {
            lock (_lock)
            {
                // Closes any earlier file first; the nested lock works because C# locks are
                // re-entrant on the same thread.
                stop();
                _file = new FileStream(recvPath, FileMode.Create, FileAccess.Write, FileShare.Read);
            }
        }

        public void stop()
        {
            lock (_lock)
            {
                if (_file != null)
                {
                    _file.Dispose();
                    _file = null;
                }
            }
        }

        public void recv(byte[] bytes, int len)
        {
            lock (_lock)
            {
                if (_file == null) return;
                _file.Write(bytes, 0, len);
                _file.Flush();
            }
        }
    }
}
