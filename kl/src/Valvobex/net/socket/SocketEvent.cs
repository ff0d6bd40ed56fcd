namespace Valvobex.net.socket
{
    /// <summary>
    /// socket事件类
    /// </summary>
    internal class SocketEvent
    {
        /// <summary>
        /// SOCKET连接
        /// </summary>
        public const string SOCKET_CONNECT = "socket_connect";

        /// <summary>
        /// SOCKET关闭
        /// </summary>
        public const string SOCKET_CLOSE = "socket_close";
    }
}
