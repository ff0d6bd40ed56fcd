/*
 * Receives raw data from the socket layer and writes the first recvSize bytes to the rich-text
 * view as received data, prefixed with "[address:port]" when the sender is known. It also adds
 * recvSize to the panel's received-byte total.
 */
using System.Net;
using mirenix.src.richtext;
using evvivo.src.form.filesend;
using Valvobex.net.socket;

namespace evvivo.src.form.sock
{
    class MsgHandle : IClientMsgHandle
    {
        private RichText _rich;
        private ISendServer _ss;

        public MsgHandle(RichText rich, ISendServer ss)
        {
            this._rich = rich;
            this._ss = ss;
        }

        public void packData(byte[] bytes, int recvSize, IPEndPoint ip)
        {
            string add = "";
            if (ip != null)
            {
                add = "[" + ip.Address.ToString() + ":" + ip.Port.ToString() + "]\r\n";
                _ss.addCon(1);
            }
            if (_rich != null)
            {
                _rich.add(bytes, recvSize, DataType.RECV, add, true);
            }
            _ss.addRecv(recvSize);
        }
    }
}
