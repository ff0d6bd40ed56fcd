/*
 * Contract the TCP server uses to get one receive handler per session.
 */
namespace Valvobex.net.socket.tcp.server
{
    public interface ITSFactory
    {
        ISocketHandle getRecvHandle(Session session);
    }
}
