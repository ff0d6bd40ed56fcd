/*
 * Wraps KeyWorker for RSA with XML-format keys. encrypt takes a public key string, and decrypt
 * takes either a supplied private key or the embedded key below. create writes a fresh key pair to
 * files. The byte overloads decode their input as ASCII text before passing it on.
 */
using System.Text;
using Cn.Talvotec.Security.RSA.Key;
using Cn.Talvotec.Security.RSA.Data;
using Cn.Talvotec.Security.RSA.Core;
using Valvobex.utils;

namespace za.capricorn.geom.crypt
{
    class RSACrypt
    {
        /// <summary>
        /// Key in .NET RSAKeyValue XML form, used only by decrypt(byte[]).
        /// </summary>
        private static string _strPublic = "<RSAKeyValue><Modulus>6CSjG63emUkxM+1FjZjj9ch1eHmxAhvTLOF4LdgfYeaMeYmtuTKh2TyHoZFG7xEdJxONDIlcGNC1mg2j0/Glbb7+R8nobF3K9r3q3/m8yCexMPyZjQc79O17aC8Z0IVrlFwoClW806ap22vbXURn7mfK538Aw1uewrYUL70VMJc=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        public static string decrypt(byte[] bytes)
        {
            KeyWorker keyWorker = new KeyWorker(_strPublic, KeyFormat.XML);
            return keyWorker.Decrypt(Encoding.ASCII.GetString(bytes));
        }
        public static string decrypt(string priKey,string s)
        {
            KeyWorker keyWorker = new KeyWorker(priKey, KeyFormat.XML);
            return keyWorker.Decrypt(s);
        }

        /// <summary>
        /// ASCII decoding turns every byte above 127 into '?', so only 7-bit text survives.
        /// </summary>
        public static string encrypt(string publKey, byte[] bytes)
        {
            KeyWorker keyWorker = new KeyWorker(publKey, KeyFormat.XML);
            return keyWorker.Encrypt(Encoding.ASCII.GetString(bytes));
        }
        public static string encrypt(string publKey, string s)
        {
            KeyWorker keyWorker = new KeyWorker(publKey, KeyFormat.XML);
            return keyWorker.Encrypt(s);
        }

        /// <summary>
        /// Writes the XML public and private keys and a PEM private key into the process's current
        /// directory, which may differ from the program's folder.
        /// </summary>
        public static void create()
        {
           KeyPair key =  KeyGenerator.GenerateKeyPair(KeyFormat.XML);
           KeyPair xmlKey =  key.ToXMLKeyPair();
           FileUtils.writeFile(System.IO.Directory.GetCurrentDirectory()+"\\public.txt",xmlKey.PublicKey);
           FileUtils.writeFile(System.IO.Directory.GetCurrentDirectory()+"\\private.txt",xmlKey.PrivateKey);
           KeyPair pemKey = key.ToPEMKeyPair();
           FileUtils.writeFile(System.IO.Directory.GetCurrentDirectory() + "\\private.php.key", pemKey.PrivateKey);
        }
    }
}
