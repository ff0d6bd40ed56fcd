/*
 * Joins per-byte text from StringUtils.get16Two with single spaces, and splits integers into
 * little-endian byte arrays whatever the host's byte order. getShort reads back through
 * BitConverter, so it follows host order instead.
 */
using System;
using System.Text;

namespace Valvobex.utils
{
    class ByteUtils
    {
        public static String trace(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(" ");
                }
                sb.Append(StringUtils.get16Two(bytes[i]));
            }
            return sb.ToString();
        }

        public static String trace(ByteArray bytes)
        {
            StringBuilder sb = new StringBuilder();
            // Rewinds the buffer and leaves its position at the end, so callers that read it
            // afterward must reset position.
            bytes.position = 0;
            for (int i = 0; i < bytes.length; i++)
            {
                if (i > 0)
                {
                    sb.Append(" ");
                }
                // readByte sign-extends, and the byte cast restores the original value, e.g. -1
                // back to 0xFF.
                sb.Append(StringUtils.get16Two((byte)bytes.readByte()));
            }
            return sb.ToString();
        }

        public static byte[] getBytes(short data)
        {
            byte[] bytes = new byte[2];
            // Lowest byte first; e.g. 0x1234 gives 34 12.
            bytes[0] = (byte)(data & 0xff);
            bytes[1] = (byte)((data & 0xff00) >> 8);
            return bytes;
        }

        public static byte[] getBytes(char data)
        {
            byte[] bytes = new byte[2];
            bytes[0] = (byte)(data);
            bytes[1] = (byte)(data >> 8);
            return bytes;
        }

        public static byte[] getBytes(int data)
        {
            byte[] bytes = new byte[4];
            bytes[0] = (byte)(data & 0xff);
            bytes[1] = (byte)((data & 0xff00) >> 8);
            bytes[2] = (byte)((data & 0xff0000) >> 16);
            // 0xff000000 is a uint, so the mask widens the expression to long and keeps the top
            // byte intact for negative values.
            bytes[3] = (byte)((data & 0xff000000) >> 24);
            return bytes;
        }

        public static byte[] getBytes(long data)
        {
            byte[] bytes = new byte[8];
            bytes[0] = (byte)(data & 0xff);
            bytes[1] = (byte)((data >> 8) & 0xff);
            bytes[2] = (byte)((data >> 16) & 0xff);
            bytes[3] = (byte)((data >> 24) & 0xff);
            bytes[4] = (byte)((data >> 32) & 0xff);
            bytes[5] = (byte)((data >> 40) & 0xff);
            bytes[6] = (byte)((data >> 48) & 0xff);
            bytes[7] = (byte)((data >> 56) & 0xff);
            return bytes;
        }

        public static short getShort(byte[] bytes)
        {
            return BitConverter.ToInt16(bytes, 0);
        }
    }
}
