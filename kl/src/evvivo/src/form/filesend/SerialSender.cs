/*
 * Adapts a serial item to ISender; serial must be assigned before the first send, and each call
 * passes straight to sendBytes.
 */
using Valvobex.components.serial;

namespace evvivo.src.form.filesend
{
    /// <summary>
    /// 通过串口发送文件数据
    /// </summary>
    class SerialSender : ISender
    {
        public SerialBaseItem serial;

        public void send(byte[] data, int len)
        {
            serial.sendBytes(data, len);
        }
    }
}
