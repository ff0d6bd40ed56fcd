/*
 * Each method returns a new array holding the first len input bytes, followed by a check value.
 * That value is computed over indexes start through len - 1, so start is an absolute index and len
 * also acts as the end bound. The one-byte checks give len + 1 bytes, the 16-bit sum and both
 * CRC16 variants give len + 2, and CRC-32 gives len + 4.
 */
using System;
using Valvobex.utils;

namespace Valvobex.geom.utils
{
    /// <summary>
    /// 数据加密类
    /// </summary>
    public class CryptUtils
    {
        public static byte[] add8(byte[] bytes, int start, int len)
        {
            byte[] b = new byte[len + 1];
            Array.Copy(bytes, 0, b, 0, len);

            byte sum = 0;
            // The byte sum wraps modulo 256: bytes 0x80 and 0x90 give 0x110, which is stored as
            // 0x10.
            for (int i = start; i < len; ++i)
                sum += bytes[i];
            b[len] = sum;
            return b;
        }

        public static byte[] add08(byte[] bytes, int start, int len)
        {
            byte[] b = new byte[len + 1];
            Array.Copy(bytes, 0, b, 0, len);

            byte sum = 0;
            for (int i = start; i < len; ++i)
                sum += (byte)(0xff - bytes[i] + 1); // 取反加一
            b[len] = sum;
            return b;
        }

        public static byte[] xor8(byte[] bytes, int start, int len)
        {
            byte[] b = new byte[len + 1];
            Array.Copy(bytes, 0, b, 0, len);

            byte sum = 0;
            for (int i = start; i < len; ++i)
                sum ^= bytes[i];
            b[len] = sum;
            return b;
        }

        public static byte[] add16(byte[] bytes, int start, int len)
        {
            byte[] b = new byte[len + 2];
            Array.Copy(bytes, 0, b, 0, len);

            int sum = 0;
            for (int i = start; i < len; ++i)
                sum += bytes[i];
            // Only the low 16 bits of the int sum are kept, written high byte first, whereas the
            // CRC methods write low byte first.
            b[len] = (byte)(sum >> 8);
            b[len + 1] = (byte)(sum);
            return b;
        }

        public static byte[] crc16(byte[] bytes, int start, int len)
        {
            byte[] b = new byte[len + 2];
            Array.Copy(bytes, 0, b, 0, len);

            int sum = CRC16.calcCrc16(bytes, start, len);
            // The CRC is stored low byte first.
            b[len] = (byte)(sum & 0xff);
            b[len + 1] = (byte)((sum >> 8) & 0xff);

            return b;
        }

        public static byte[] crc16CCITT(byte[] bytes, int start, int len)
        {
            byte[] b = new byte[len + 2];
            Array.Copy(bytes, 0, b, 0, len);

            int sum = Crc16CCITT.calc(bytes, start, len);
            b[len] = (byte)(sum & 0xff);
            b[len + 1] = (byte)((sum >> 8) & 0xff);

            return b;
        }

        public static byte[] crc32(byte[] bytes, int start, int len)
        {
            byte[] b = new byte[len + 4];
            Array.Copy(bytes, 0, b, 0, len);

            int i, j;
            // Bitwise reflected CRC-32 starting from all ones. Because tmp is 0 or -1 depending on
            // the low bit, the polynomial is XORed in only when that bit is set.
            long crc = 0xFFFFFFFF;

            for (i = start; i < len; i++)
            {
                crc = crc ^ (bytes[i]);
                for (j = 7; j >= 0; j--)
                {
                    long tmp = -(crc & 1);
                    crc = (long)((((uint)crc) >> 1) ^ ((uint)(0xEDB88320 & tmp)));
                }
            }
            // After the final complement, the four result bytes are written low byte first.
            crc = ~crc;

            b[len] = (byte)(crc & 0xff);
            b[len + 1] = (byte)((crc >> 8) & 0xff);
            b[len + 2] = (byte)((crc >> 16) & 0xff);
            b[len + 3] = (byte)((crc >> 24) & 0xff);
            return b;
        }
    }
}
