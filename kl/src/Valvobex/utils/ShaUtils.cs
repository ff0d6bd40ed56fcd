/*
 * Computes an HMAC-SHA256 of the UTF-8 message keyed by the UTF-8 secret, treating a null secret
 * as an empty key, and returns 64 uppercase hex characters.
 */
using System.Security.Cryptography;
using System.Text;

namespace Valvobex.utils
{
  public class ShaUtils
  {
    public static string encrypt(string secret, string message)
    {

      secret = secret ?? "";
      var encoding = new System.Text.UTF8Encoding();
      byte[] keyByte = encoding.GetBytes(secret);
      byte[] messageBytes = encoding.GetBytes(message);
      using (var hmacsha256 = new HMACSHA256(keyByte))
      {
        byte[] hashmessage = hmacsha256.ComputeHash(messageBytes);
        var sb = new StringBuilder();
        for (int i = 0; i < hashmessage.Length; i++)
        {
          sb.Append(hashmessage[i].ToString("X2"));
        }
        return sb.ToString();
      }
    }
  }
}
