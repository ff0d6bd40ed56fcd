/*
 * Returns the MD5 digest of a string's UTF-8 bytes as 32 lowercase hex characters.
 */
using System.Security.Cryptography;
using System.Text;

namespace Valvobex.utils
{
  class MD5Utils
  {
    static char[] hexDigist = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };
    /// <summary>
    /// MD5 32位加密
    /// </summary>
    /// <param name="strText"></param>
    /// <returns></returns>
    public static string MD5Encrypt(string strText)
    {
      MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

      byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(strText));

      char[] result = new char[32];

      int index = 0;
      for (int i = 0; i < 16; i++)
      {
        byte b = data[i];
        // Each byte is written high nibble first, then low nibble: 0xAB writes "a" then "b".
        result[index++] = hexDigist[(b >> 4) & 0xf];
        result[index++] = hexDigist[b & 0xf];
      }

      return new string(result);
    }
  }


}
