/*
 * Declares two socket contracts. One receives raw incoming bytes with their count and an optional
 * sender address. The other hands out outgoing packets one at a time.
 */
using System.Net;

namespace Valvobex.net.socket
{
    public interface IClientMsgHandle
    {
        /**
         * 处理接收到的数据
         * @param bytes
         * @param recvSize
         * @param ip
         */
        void packData(byte[] bytes, int recvSize, IPEndPoint ip = null);
    }
    public interface IDataTransmitter
    {
        /**
         * 获取下一个数据包
         * @return 
         * 
         */
        byte[] getNextVO();

        void dataOK();
    }
}
