/*
 * Builds a four-byte frame {address, 6, 2, checksum} for an address from 1 to 255, returning null
 * otherwise.
 */
using System;

namespace Valvobex.utils
{
  class GlsbUtils
  {

    public static byte[] getCmd(string sn)
    {
      var addr = Convert.ToInt32(sn, 10);
      if (addr > 0 && addr < 256)
      {
        var addrB = (byte)(addr & 0xff);
        byte[] t1 = { addrB, 6, 2, 0 };

        cal(t1);

        return t1;

      }
      return null;
    }

    private static void cal(byte[] bytes)
    {
      var i = bytes.Length;
      int v = 0;

      for (var idx = 0; idx < i - 1; idx++)
      {
        v += bytes[idx];
      }

      // The negated sum makes all four bytes total 0 mod 256: address 1 sums to 9, giving 0xF7.
      v = ~v;

      v++;

      bytes[i - 1] = (byte)(v & 0xff);
    }

  }
}
