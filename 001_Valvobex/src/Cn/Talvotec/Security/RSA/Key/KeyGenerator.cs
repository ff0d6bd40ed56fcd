/*
 * Creates a new RSA key pair in the given format, XML by default.
 */
using Cn.Talvotec.Security.RSA.Core;

namespace Cn.Talvotec.Security.RSA.Key
{
    public class KeyGenerator
    {
		public static KeyPair GenerateKeyPair(KeyFormat format = KeyFormat.XML)
		{ 
			return new KeyPair(format); 
		}
    }
}
