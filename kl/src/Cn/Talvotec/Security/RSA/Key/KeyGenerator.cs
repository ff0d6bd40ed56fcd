/*
 * Creates a new RSA key pair in the given format, XML by default.
 */
using Cn.Talvotec.Security.RSA.Core;

namespace Cn.Talvotec.Security.RSA.Key
{
    public class KeyGenerator
    {
        /// <summary>
        /// 生成公钥私钥对
        /// </summary>
        /// <param name="format">密钥格式，默认为XML</param>
        /// <returns>公钥私钥对</returns>
		public static KeyPair GenerateKeyPair(KeyFormat format = KeyFormat.XML)
		{ 
			return new KeyPair(format); 
		}
    }
}
