/*
 * Returns a new random GUID as 32 lowercase hex digits without hyphens.
 */
using System;

namespace Valvobex.utils
{
  public class UUID
  {
    public static string get()
    {
      return Guid.NewGuid().ToString("N");//32位 新GUID唯一编码
    }
  }
}
