/*
 * A new RSA key pair (1024 bits) and its two key strings in one format: XML (.NET RSAKeyValue),
 * PEM (PKCS#1, armoured) or ASN (the same DER in Base64 without armour).
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Cn.Talvotec.Security.RSA.Core;

namespace Cn.Talvotec.Security.RSA.Key
{
    /// <summary>
    /// Holds one RSA parameter set and renders both key strings from it; the conversion methods
    /// reuse the same parameters, so the new pair is the same key in another format.
    /// </summary>
    public class KeyPair
    {
        private RSAParameters _key;

        public string PublicKey { get; private set; }
        public string PrivateKey { get; private set; }

        public KeyPair(KeyFormat format)
        {
            // A 1024-bit key is made in memory, with PersistKeyInCsp false so it is not kept in a
            // key container; the private parameters are exported before the provider is disposed.
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024))
            {
                rsa.PersistKeyInCsp = false;
                _key = rsa.ExportParameters(true);
            }
            setFormat(format);
        }

        private KeyPair(RSAParameters key, KeyFormat format)
        {
            _key = key;
            setFormat(format);
        }

        public KeyPair ToXMLKeyPair()
        {
            return new KeyPair(_key, KeyFormat.XML);
        }

        public KeyPair ToPEMKeyPair()
        {
            return new KeyPair(_key, KeyFormat.PEM);
        }

        private void setFormat(KeyFormat format)
        {
            if (format == KeyFormat.XML)
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.PersistKeyInCsp = false;
                    rsa.ImportParameters(_key);
                    PublicKey = rsa.ToXmlString(false);
                    PrivateKey = rsa.ToXmlString(true);
                }
                return;
            }
            // For any format other than XML, the public key is the PKCS#1 sequence (modulus,
            // exponent) and the private key the full sequence whose first single zero byte is
            // version 0; only PEM adds armour.
            string pub = Convert.ToBase64String(der(_key.Modulus, _key.Exponent));
            string pri = Convert.ToBase64String(der(new byte[] { 0 }, _key.Modulus, _key.Exponent, _key.D,
                _key.P, _key.Q, _key.DP, _key.DQ, _key.InverseQ));
            PublicKey = format == KeyFormat.PEM ? pem("RSA PUBLIC KEY", pub) : pub;
            PrivateKey = format == KeyFormat.PEM ? pem("RSA PRIVATE KEY", pri) : pri;
        }

        private static string pem(string name, string base64)
        {
            string s = "-----BEGIN " + name + "-----\n";
            // Splits the Base64 into 64-character lines; for example, 140 characters give lines of
            // 64, 64 and 12.
            for (int i = 0; i < base64.Length; i += 64)
                s += base64.Substring(i, Math.Min(64, base64.Length - i)) + "\n";
            return s + "-----END " + name + "-----\n";
        }

        /// <summary>
        /// DER SEQUENCE of unsigned INTEGERs
        /// </summary>
        private static byte[] der(params byte[][] ints)
        {
            List<byte> body = new List<byte>();
            foreach (byte[] v in ints)
            {
                int i = 0;
                while (i < v.Length - 1 && v[i] == 0) i++;
                List<byte> n = new List<byte>();
                // DER integers are signed, so a value whose top bit is set gets a 00 prefix; a
                // 128-byte modulus starting with 0xC3 becomes 129 content bytes.
                if (v[i] >= 0x80) n.Add(0);
                for (; i < v.Length; i++) n.Add(v[i]);
                body.AddRange(tlv(0x02, n));
            }
            return tlv(0x30, body).ToArray();
        }

        private static List<byte> tlv(byte tag, List<byte> value)
        {
            List<byte> r = new List<byte> { tag };
            int len = value.Count;
            // Lengths under 128 use one byte; otherwise 0x81 or 0x82 is followed by one or two
            // length bytes, so a 129-byte integer is tagged 02 81 81.
            if (len < 0x80) r.Add((byte)len);
            else if (len < 0x100) r.AddRange(new byte[] { 0x81, (byte)len });
            else r.AddRange(new byte[] { 0x82, (byte)(len >> 8), (byte)len });
            r.AddRange(value);
            return r;
        }
    }
}
