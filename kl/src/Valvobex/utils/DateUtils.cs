/*
 * Formats and parses local date-time strings and converts between DateTime and epoch-based seconds
 * or milliseconds. A server clock can be seeded once with setServerTime. getServerTime then adds
 * the whole seconds elapsed on the local millisecond counter since seeding to the stored time.
 * Until seeding happens it falls back to the local clock. getFromTimeStr is the shared parser for
 * "yyyy-MM-dd HH:mm" or "yyyy/MM/dd HH:mm" strings, and the getTimeStr variants differ only in
 * which fields they zero-pad and join.
 */
using System;

namespace Valvobex.utils
{
  class DateUtils
  {
    /// <summary>
    /// -1 marks that no server time has been received yet; otherwise this holds the local
    /// millisecond count at the moment the server time was stored.
    /// </summary>
    static long _beginTime = -1;
    static DateTime _serverTime;

    public static void setServerTime(string s)
    {
      // Null or empty input leaves any earlier seed untouched.
      if (s != "" && s != null)
      {
        _beginTime = getNowTicks();
        _serverTime = getFromTimeStr(s);
      }
    }
    public static long getNowTicks()
    {
      // Milliseconds of local wall-clock time since year 1, so the difference between two calls
      // gives elapsed milliseconds, but it follows any change to the system clock.
      return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
    }

    public static string getServerTime()
    {
      if (_beginTime == -1)
      {
        return getTimeStr();
      }
      else
      {
        // Integer division keeps only whole elapsed seconds: seeded with "2016-01-02 12:30" and
        // read 90,500 ms later, this adds 90 s and gives "2016-01-02 12:31:30".
        return getTimeStr(_serverTime.AddSeconds((getNowTicks() - _beginTime) / 1000));
      }
    }

    public static long DateTimeToUnixTimestamp(DateTime dateTime)
    {
      // The epoch is 1970-01-01 converted to local time, so the result counts seconds from that
      // local instant; the cast to int drops fractional seconds.
      DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
      return (int)(dateTime - start).TotalSeconds;
    }

    /// <summary>
    /// 时间转换毫秒数
    /// </summary>
    /// <returns></returns>
    public static long getMilliscond()
    {
      // Milliseconds since 1970-01-01 00:00 read as local wall time, minus a fixed 28,800,000 ms;
      // the two overloads below apply the same formula to a parsed string or a given DateTime.
      return (long)(DateTime.Now.Subtract(DateTime.Parse("1970-1-1 0:0:0")).TotalMilliseconds - 28800000);
    }

    public static long getMilliscond(String timestr)
    {
      return (long)(getFromTimeStr(timestr).Subtract(DateTime.Parse("1970-1-1 0:0:0")).TotalMilliseconds - 28800000);
    }

    public static long getMilliscond(DateTime dt)
    {
      return (long)(dt.Subtract(DateTime.Parse("1970-1-1 0:0:0")).TotalMilliseconds - 28800000);
    }


    public static long getCurretTimestamp()
    {
      return DateTimeToUnixTimestamp(DateTime.Now);
    }

    /// <summary>
    /// 单位是1000毫秒
    /// </summary>
    /// <param name="timeStamp"></param>
    /// <returns></returns>
    public static DateTime UnixTimestampToDateTime(long timeStamp)
    {
      DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
      // Appending seven zeros multiplies the seconds by 10,000,000, the number of 100-ns ticks per
      // second: 5 becomes 50,000,000 ticks.
      long lTime = long.Parse(timeStamp + "0000000");
      TimeSpan toNow = new TimeSpan(lTime);
      return start.Add(toNow);
    }

    /// <summary>
    /// Splits a count of seconds into hours, minutes and seconds, each padded to two digits: 3725
    /// gives "01:02:05", and hours above 99 simply get more digits.
    /// </summary>
    public static String getTime(long t)
    {
      var s = "";
      // 时
      var c = t / 3600;
      s += (c >= 10 ? (c + "") : ("0" + c));

      // 分
      t = t - c * 3600;
      c = t / 60;
      s += (":" + (c >= 10 ? (c + "") : ("0" + c)));

      // 秒
      t = t - c * 60;
      s += (":" + (t >= 10 ? (t + "") : ("0" + t)));
      return s;
    }

    /// <summary>
    /// 将字符串时间转日期
    /// </summary>
    /// <param name="s">2016/01/02 12:30</param>
    /// <returns></returns>
    public static DateTime getFromTimeStr(string s)
    {
      // Needs a space between date and time, otherwise sa[1] throws; the date may use '-' or '/',
      // the time needs hours and minutes, and any seconds part is ignored, so "2016/01/02
      // 12:30:45" yields 12:30:00.
      var sa = s.Split(new[] { ' ' });
      var sb = sa[0].Split(new[] { '-' });
      if (sb.Length == 1)
      {
        sb = sa[0].Split(new[] { '/' });
      }
      var sc = sa[1].Split(new[] { ':' });
      return new DateTime(int.Parse(sb[0]), int.Parse(sb[1]), int.Parse(sb[2]),
         int.Parse(sc[0]), int.Parse(sc[1]), 0);
    }

    public static string getTimeStr()
    {
      return getTimeStr(DateTime.Now);
    }

    public static string getTimeStr(DateTime d)
    {
      return d.Year + "-" + getTwo(d.Month) + "-" + getTwo(d.Day)
         + " " + getTwo(d.Hour) + ":" + getTwo(d.Minute) + ":" + getTwo(d.Second);
    }

    public static string getTimeStrNoYear()
    {
      return getTimeStrNoYear(DateTime.Now);
    }

    public static string getTimeStrNoYear(DateTime d)
    {
      return getTwo(d.Month) + "-" + getTwo(d.Day)
         + " " + getTwo(d.Hour) + ":" + getTwo(d.Minute) + ":" + getTwo(d.Second);
    }

    public static string getTimeStrMs()
    {
      return getTimeStrMs(DateTime.Now);
    }

    public static string getTimeStrMs(DateTime d)
    {
      // Prefixing "000" and keeping the last three characters pads milliseconds to three digits: 7
      // gives "007", 123 gives "123".
      var s = "000" + d.Millisecond;
      return getTwo(d.Hour) + ":" + getTwo(d.Minute) + ":" + getTwo(d.Second) + "."
           + s.Substring(s.Length - 3);
    }

    public static string getTimeStrMs1()
    {
      return getTimeStrMs1(DateTime.Now);
    }

    public static string getTimeStrMs1(DateTime d)
    {
      var s = "000" + d.Millisecond;
      return d.Year + "-" + getTwo(d.Month) + "-" + getTwo(d.Day)
          + " " + getTwo(d.Hour) + ":" + getTwo(d.Minute) + ":" + getTwo(d.Second) + "."
           + s.Substring(s.Length - 3);
    }

    public static string getTimeStr2()
    {
      return getTimeStr2(DateTime.Now);
    }

    public static string getTimeStr2(DateTime d)
    {
      // Compact form without separators, for example "20160102 123005".
      return d.Year + getTwo(d.Month) + getTwo(d.Day)
         + " " + getTwo(d.Hour) + getTwo(d.Minute) + getTwo(d.Second);
    }

    /// <summary>
    /// 当前日期时毫秒级
    /// </summary>
    /// <returns></returns>
    public static string getTimeStr3()
    {
      var d = DateTime.Now;
      var s = "000" + d.Millisecond;
      return getTwo(d.Hour) + ":" + getTwo(d.Minute) + ":" + getTwo(d.Second) + "."
           + s.Substring(s.Length - 3);
    }

    /// <summary>
    /// unix时间转时间格式到秒
    /// </summary>
    /// <param name="time">单位是毫秒(ms)</param>
    /// <returns></returns>
    public static string getTimeStr(long time)
    {
      // Milliseconds are cut to whole seconds before conversion, so the output has second
      // precision.
      var d = UnixTimestampToDateTime(time / 1000);
      return d.Year + "-" + getTwo(d.Month) + "-" + getTwo(d.Day)
         + " " + getTwo(d.Hour) + ":" + getTwo(d.Minute) + ":" + getTwo(d.Second);
    }

    private static string getTwo(int n)
    {
      // Left-pads single-digit non-negative values with one zero: 5 gives "05", 12 stays "12".
      return n < 10 ? ("0" + n) : "" + n;
    }

    public static long getUTSFromTimeStr(string s)
    {
      // Goes through getFromTimeStr, so any seconds in the input are dropped before conversion to
      // epoch seconds.
      return DateTimeToUnixTimestamp(getFromTimeStr(s));
    }


  }
}
