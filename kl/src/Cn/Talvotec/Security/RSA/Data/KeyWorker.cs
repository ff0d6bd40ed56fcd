/*
 * Encrypts and decrypts text with one RSA key in .NET XML form (PKCS#1 v1.5, UTF-8 text, Base64
 * cipher text). Decrypt with a key that has no private part undoes the private-key operation:
 * the public-key power on data made with the private key.
 */
using System;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using Cn.Talvotec.Security.RSA.Core;

namespace Cn.Talvotec.Security.RSA.Data
{
    public class KeyWorker
    {
        private string _key;

        /// <summary>
        /// 这里的密钥都是 XML 格式
        /// </summary>
        public KeyWorker(string key, KeyFormat format)
        {
            _key = key;
        }

        public string Encrypt(string s)
        {
            using (RSACryptoServiceProvider rsa = create())
            {
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(s), false));
            }
        }

        public string Decrypt(string s)
        {
            byte[] data = Convert.FromBase64String(s);
            using (RSACryptoServiceProvider rsa = create())
            {
                if (!rsa.PublicOnly)
                    return Encoding.UTF8.GetString(rsa.Decrypt(data, false));

                RSAParameters p = rsa.ExportParameters(false);
                BigInteger m = BigInteger.ModPow(number(data), number(p.Exponent), number(p.Modulus));
                byte[] b = m.ToByteArray();
                Array.Reverse(b);
                // 去掉填充 00 01 FF..FF 00 (前导 00 已被 BigInteger 去掉)
                int i = Array.IndexOf(b, (byte)0, 1);
                if (b[0] != 1 || i < 0)
                    throw new CryptographicException("Bad data");
                return Encoding.UTF8.GetString(b, i + 1, b.Length - i - 1);
            }
        }

        private RSACryptoServiceProvider create()
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.PersistKeyInCsp = false;
            rsa.FromXmlString(_key);
            return rsa;
        }

        private static BigInteger number(byte[] bigEndian)
        {
            byte[] b = new byte[bigEndian.Length + 1];
            for (int i = 0; i < bigEndian.Length; i++)
                b[i] = bigEndian[bigEndian.Length - 1 - i];
            return new BigInteger(b);
        }
    }
}
