/*
 * Converts between Base64 text and either raw bytes or UTF-8 strings. Every method catches any
 * exception and returns null instead, so callers must check for null rather than catch errors.
 */
using System;
using System.Text;

namespace Valvobex.utils
{
    class Base64Utils
    {
        public static String decode(String s)
        {
            try
            {
                // Malformed Base64 or a null argument throws here and ends up in the empty catch.
                byte[] valueBase64 = System.Convert.FromBase64String(s);
                return Encoding.UTF8.GetString(valueBase64);
            }
            catch
            {
            }

            return null;
        }

        public static byte[] decodeBytes(String s)
        {
            try
            {
                return System.Convert.FromBase64String(s);
            }
            catch
            {
            }
            return null;
        }


        public static String decode(byte[] bytes)
        {
            try
            {
                // The input bytes are taken as the ASCII characters of Base64 text, not as data to
                // encode, and the decoded result is then read as UTF-8.
                byte[] valueBase64 = Convert.FromBase64CharArray(Encoding.ASCII.GetChars(bytes), 0, bytes.Length);
                return Encoding.UTF8.GetString(valueBase64);
            }
            catch
            {
            }

            return null;
        }

        public static String encode(String s)
        {
            try
            {
                byte[] bit = Encoding.UTF8.GetBytes(s);
                return System.Convert.ToBase64String(bit, 0, bit.Length);
            }
            catch
            {
            }
            return null;
        }

        public static String encode(byte[] bytedata)
        {
            try
            {
                return Convert.ToBase64String(bytedata, 0, bytedata.Length);
            }
            catch
            {
            }
            return null;
        }
    }
}
