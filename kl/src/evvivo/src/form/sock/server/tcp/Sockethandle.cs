/*
 * Handles one connection accepted by the TCP server. The constructor logs it as connected, and
 * each received buffer goes to the rich-text view tagged with the bracketed remote info and adds
 * to the byte count. close() logs the closing, drops its references and takes one off the
 * connection count.
 */
using Valvobex.utils;
using Valvobex.net.socket.tcp.server;
using mirenix.src.richtext;
using evvivo.src.form.filesend;

namespace evvivo.src.form.sock.server.tcp
{
    /// <summary>
    /// 客户端连接后建立的连接，统一接口
    /// </summary>
    class Sockethandle : ISocketHandle
    {
        private RichText _rich;
        private string _remoteInfo;
        private ISendServer _ss;

        public Sockethandle(RichText rich, ISendServer ss, string remoteInfo)
        {
            this._rich = rich;
            this._ss = ss;
            this._remoteInfo = "["+remoteInfo+"]";
            this._rich.log(_remoteInfo + " connected", true);
        }
        
        public void bytesReady(ByteArray bytes)
        {
            this._rich.add(bytes.toArray(), bytes.length, DataType.RECV, _remoteInfo + "\r\n", true);
            this._ss.addRecv(bytes.length);
        }

        public void close()
        {
            // Balances the addCon(1) in TcpServerTSFactory.getRecvHandle.
            this._ss.addCon(-1);
            this._rich.log(_remoteInfo + " closed", true);
            this._ss = null;
            this._rich = null;
        }

        public void idle()
        {
        }

        public void setSession(Session session)
        {

        }
    }
}
