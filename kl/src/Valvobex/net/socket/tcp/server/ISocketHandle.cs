/*
 * Contract for a per-connection TCP server handler: it gets a session, incoming bytes, idle calls
 * and close.
 */
using Valvobex.utils;

namespace Valvobex.net.socket.tcp.server
{
    public interface ISocketHandle
    {
        void close();
        void setSession(Session session);
        void bytesReady(ByteArray bytes);
        void idle();
    }
}
