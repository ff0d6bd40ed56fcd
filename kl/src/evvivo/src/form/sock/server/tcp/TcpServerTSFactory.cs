/*
 * Gives the TCP server a new Sockethandle for each session, first adding one to the connection
 * count; every handle shares the same rich-text view and counter object.
 */
using mirenix.src.richtext;
using Valvobex.net.socket.tcp.server;
using evvivo.src.form.filesend;

namespace evvivo.src.form.sock.server.tcp
{
    class TcpServerTSFactory : ITSFactory
    {
        private RichText _rich;
        private ISendServer _ss;


        public TcpServerTSFactory(RichText rich, ISendServer ss)
        {
            this._rich = rich;
            this._ss = ss;
        }

        public ISocketHandle getRecvHandle(Session session)
        {
            this._ss.addCon(1);

            return new Sockethandle(this._rich, this._ss, session.remoteInfo);
        }
    }
}
