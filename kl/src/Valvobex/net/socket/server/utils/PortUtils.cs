/*
 * Returns the first port from 1025 upward that RunUtils.PortInUse reports free, trying each in
 * turn.
 */
#region

using System.Net.NetworkInformation;
using Valvobex.utils;

#endregion

namespace Valvobex.net.socket.server.utils
{
    internal class PortUtils
    {
        public static int getValidPort()
        {
            int port = 1025;
            while (RunUtils.PortInUse(port))
            {
                port++;
            }

            return port;
        }
    }
}
