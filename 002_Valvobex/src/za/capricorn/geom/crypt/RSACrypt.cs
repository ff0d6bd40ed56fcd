/*
 * Wraps RSA work: each call builds a key worker from an XML key string and returns the encrypted
 * or decrypted text. The byte-array overloads decode the bytes as ASCII text first. create
 * generates a new key pair and writes XML public and private keys and a PEM private key to the
 * current directory.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;
using Cn.Talvotec.Security.RSA.Data;
using Cn.Talvotec.Security.RSA.Core;
using Cn.Talvotec.Security.RSA.Key;
using Valvobex.utils;

namespace za.capricorn.geom.crypt {
	internal class RSACrypt {
		private static string _strPublic = "<RSAKeyValue><Modulus>6CSjG63emUkxM+1FjZjj9ch1eHmxAhvTLOF4LdgfYeaMeYmtuTKh2TyHoZFG7xEdJxONDIlcGNC1mg2j0/Glbb7+R8nobF3K9r3q3/m8yCexMPyZjQc79O17aC8Z0IVrlFwoClW806ap22vbXURn7mfK538Aw1uewrYUL70VMJc=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
		
		/// <summary>
		/// Decrypts with the key embedded in _strPublic, after reading the bytes as ASCII text.
		/// </summary>
		public static string decrypt(byte[] bytes) {
			
			KeyWorker kw = new KeyWorker(_strPublic, KeyFormat.XML); //KeyFormat.XML是用XML格式表示密钥，KeyFormat.PEM用的是PEM格式表示密钥
			string data = kw.Decrypt(Encoding.ASCII.GetString(bytes));
			
			return data;
		}
		
		/// <summary>
		/// Decrypts with a caller-supplied XML private key.
		/// </summary>
		public static string decrypt(string priKey, string s)
		{
			KeyWorker kw = new KeyWorker(priKey, KeyFormat.XML); //KeyFormat.XML是用XML格式表示密钥，KeyFormat.PEM用的是PEM格式表示密钥
			string data = kw.Decrypt(s);
			
			return data;
		}

		
		public static string encrypt(string publKey, byte[] bytes) {
			
			KeyWorker kw = new KeyWorker(publKey, KeyFormat.XML); //KeyFormat.XML是用XML格式表示密钥，KeyFormat.PEM用的是PEM格式表示密钥
			//公钥加密方法
			string data = kw.Encrypt(Encoding.ASCII.GetString(bytes));
			
			return data;
		}
		
		public static string encrypt(string publKey, string s) {
			
			KeyWorker kw = new KeyWorker(publKey, KeyFormat.XML); //KeyFormat.XML是用XML格式表示密钥，KeyFormat.PEM用的是PEM格式表示密钥
			//公钥加密方法
			string data = kw.Encrypt(s);
			
			return data;
		}
		
		/// <summary>
		/// Writes public.txt and private.txt in XML form and private.php.key in PEM form, all from
		/// the same generated pair.
		/// </summary>
		public static void create()
		{
			KeyPair kp = KeyGenerator.GenerateKeyPair(); //生成公钥私钥对，KeyFormat.XML生成xml格式密钥，KeyFormat.PEM生成PEM格式密钥
			KeyPair xmlKp = kp.ToXMLKeyPair(); //将密钥对转成XML格式密钥
			FileUtils.writeFile(Directory.GetCurrentDirectory() + "\\public.txt", xmlKp.PublicKey);
			FileUtils.writeFile(Directory.GetCurrentDirectory() + "\\private.txt", xmlKp.PrivateKey);
			KeyPair pemKp = kp.ToPEMKeyPair(); //转成PEM格式密钥
				FileUtils.writeFile(Directory.GetCurrentDirectory() + "\\private.php.key", pemKp.PrivateKey);
		}
			
	}

}
