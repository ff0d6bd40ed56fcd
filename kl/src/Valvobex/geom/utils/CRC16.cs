namespace Valvobex.geom.utils
{
    /// <summary>
    /// Modbus CRC-16 (多项式 0xA001 反序, 初值 0xFFFF), 计算 bytes[start] 到 bytes[len-1]
    /// </summary>
    public class CRC16
    {
        public static int calcCrc16(byte[] bytes, int start, int len)
        {
            int crc = 0xFFFF;
            for (int i = start; i < len; ++i)
            {
                crc ^= bytes[i];
                for (int j = 0; j < 8; ++j)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc & 0xFFFF;
        }
    }
}
