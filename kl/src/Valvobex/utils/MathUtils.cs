using System;

namespace Valvobex.utils
{
  class MathUtils
  {
    static Random _r = new Random();
    /// <summary>
    /// 取得两个范围内的随机数
    /// </summary>
    /// <param name="from">范围开始</param>
    /// <param name="to"></param>
    /// <returns></returns>
    public static double getRandom(double from, double to)
    {
      return _r.NextDouble() * (to - from) + from;
    }


  }
}
