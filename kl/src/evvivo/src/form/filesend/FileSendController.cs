/*
 * Sends a file in the background. send reads the whole file into memory, marks the controller
 * busy, and starts a thread that hands 1024-byte copies to ISender, reporting each chunk's size to
 * ISendServer.addSend. cancel sets a flag that is checked before each chunk, and IsSending drops
 * to false when the thread ends for any reason.
 */
using System.IO;
using System.Threading;

namespace evvivo.src.form.filesend
{
    /// <summary>
    /// 在后台线程把文件分块交给 ISender 发送，并把发送的字节数加到 ISendServer
    /// </summary>
    class FileSendController
    {
        private ISender _sender;
        private ISendServer _server;
        private volatile bool _isSending;
        private volatile bool _cancel;

        public FileSendController(ISender sender, ISendServer server)
        {
            _sender = sender;
            _server = server;
        }

        public bool IsSending
        {
            get { return _isSending; }
        }

        /// <summary>
        /// 开始发送，返回文件字节数；文件不存在、为空或正在发送时返回0
        /// </summary>
        public int send(string path)
        {
            if (_isSending || !File.Exists(path)) return 0;
            byte[] data = File.ReadAllBytes(path);
            if (data.Length == 0) return 0;
            _cancel = false;
            // Set before the thread starts, so a caller reading IsSending right after a non-zero
            // return sees true.
            _isSending = true;
            Thread t = new Thread(() => sendThread(data));
            t.IsBackground = true;
            t.Start();
            return data.Length;
        }

        public void cancel()
        {
            _cancel = true;
        }

        private void sendThread(byte[] data)
        {
            try
            {
                // 每块用新数组：TCP 客户端只把数组放进发送队列，稍后才发
                for (int i = 0; i < data.Length && !_cancel; i += 1024)
                {
                    // Example: 2500 bytes go as 1024, 1024 and 452.
                    int n = System.Math.Min(1024, data.Length - i);
                    byte[] buf = new byte[n];
                    System.Array.Copy(data, i, buf, 0, n);
                    _sender.send(buf, n);
                    _server.addSend(n);
                }
            }
            finally
            {
                // In finally, so an exception from the sender still frees the controller for the
                // next send.
                _isSending = false;
            }
        }
    }
}
