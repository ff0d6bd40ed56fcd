/*
 * Returns a random value from 1,000,000 up to int.MaxValue as lowercase hex, 5 to 8 digits.
 */
using System;

namespace Valvobex.utils
{
  class RandomUtils
  {
    static System.Random _random = new Random((int)(DateUtils.getNowTicks() / 1000));

    public static string getRandomStr()
    {
      return _random.Next(1000000, int.MaxValue).ToString("x");
    }
  }
}
