using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;

namespace Valvobex.utils
{
  public class StringUtils
  {
    /// <summary>
    /// A 1x1 bitmap kept only as a drawing surface for Graphics.MeasureString in getStrSize.
    /// </summary>
    static Image image = new Bitmap(1, 1);
    /// <summary>
    /// bytes to heastring
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    static public string toHexStr(string s)
    {
      if (s == null) return "";
      var sb = new StringBuilder();
      // Works on UTF-8 bytes, so "Aé" gives "41 C3 A9".
      byte[] bytes = Encoding.UTF8.GetBytes(s);
      for (int i = 0; i < bytes.Length; i++)
      {
        if (i > 0) sb.Append(" ");
        sb.Append(get16Two(bytes[i]));
      }
      return sb.ToString();
    }

    static public string toHexStr(byte[] bytes, int len)
    {
      if (bytes == null) return "";
      var sb = new StringBuilder();
      // A len below 1 means the whole array; a len larger than the array throws.
      if (len < 1)
      {
        len = bytes.Length;
      }
      for (int i = 0; i < len; i++)
      {
        if (i > 0) sb.Append(" ");
        sb.Append(get16Two(bytes[i]));
      }
      return sb.ToString();
    }

    static public byte[] toBytes(string s)
    {
      if (s == null) return null;
      s = s.Trim();
      if (s.Length == 0) return null;
      string[] strs = splits(s, " ");
      // A single token longer than two characters is read as unseparated pairs: "0A1B" gives
      // {0x0A, 0x1B}, and an odd trailing character is dropped, so "ABC" gives {0xAB}.
      if (strs.Length == 1 && s.Length > 2)
      {
        strs = new string[s.Length / 2];
        for (int i = 0; i < strs.Length; i++)
        {
          strs[i] = s.Substring(i * 2, 2);
        }
      }
      byte[] bytes = new byte[strs.Length];


      try
      {
        for (int i = 0; i < strs.Length; i++)
        {
          bytes[i] = Convert.ToByte(strs[i], 16);
        }
      }
      catch
      {
        // Any token Convert.ToByte rejects, such as "ZZ" or the empty token between two spaces,
        // makes the whole result null.
        return null;
      }
      return bytes;
    }

    /// <summary>
    /// 获取字符串宽度
    /// </summary>
    /// <param name="str"></param>
    /// <param name="font"></param>
    /// <param name="fontSize"></param>
    /// <returns></returns>
    public static SizeF getStrSize(string str, string font, int fontSize)
    {
      Graphics g = Graphics.FromImage(image);
      SizeF siF;
      // fontSize is in points, the Font constructor's default unit.
      using (Font f = new Font(font, fontSize))
      {
        siF = g.MeasureString(str, f);
      }
      g.Dispose();
      return siF;
    }

    public static bool isNum(string s)
    {
      if (s == null || s == "") return false;
      double ss = 0;
      // Accepts whatever double.TryParse takes under the current culture, including surrounding
      // spaces and exponents such as "1e3".
      if (!double.TryParse(s, out ss)) return false;
      return true;
    }

    public static bool isEmpty(string s)
    {
      return s == null || s == "";
    }

    /// <summary>
    /// 清空换行
    /// </summary>
    /// <param name="xml"></param>
    /// <returns></returns>
    public static String clearEmpty(String xml)
    {
      // Whitespace is dropped only outside tags, from a '>' to the next '<' and before the first
      // '<', and kept inside tags. So "<a x='1'>\n hi there\n</a>" becomes "<a x='1'>hithere</a>",
      // which also joins words in text content.
      String s = "";
      var hasxml = true;
      for (int i = xml.Length, j = 0; j < i; j++)
      {
        var c = xml[j];
        if (c == '<') hasxml = false;
        if (hasxml)
        {
          if (c == ' ' || c == '\n' || c == '\r' || c == '\t') continue;
        }
        s += c;
        if (c == '>') hasxml = true;
      }
      return s;
    }



    public static string getTwo(int s)
    {
      return getTwo(s.ToString());
    }

    public static string getTwo(byte s)
    {
      return getTwo(s & 0xff);
    }

    public static string get16Two(byte s)
    {

      // Uppercase hex, padded to two digits: 10 gives "0A".
      return getTwo((s & 0xff).ToString("X"));
    }
    public static string getTwo(string s)
    {
      // Pads only one-character strings; longer ones are returned unchanged, and "" becomes "0".
      if (s.Length > 1) return s;
      else return "0" + s;
    }

    /// <summary>
    /// 取得字符串长度
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static int getStrLen(string s)
    {
      // Counts UTF-8 bytes, not characters: "中" counts as 3.
      return System.Text.Encoding.UTF8.GetByteCount(s);
    }

    /// <summary>
    /// 分割路径和参数
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static String[] splitHtml(String url)
    {
      int idx = url.IndexOf('?');
      if (idx != -1)
      {
        // Splits at the first '?' only: "a?b?c" gives "a" and "b?c".
        return new string[] { url.Substring(0, idx), url.Substring(idx + 1) };
      }
      return new string[] { url };
    }

    /// <summary>
    /// 解码\uFFFF格式
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string uncode(string str)
    {
      var reg = new Regex(@"(?i)\\u([0-9a-f]{4})");
      return reg.Replace(str, delegate(Match m1)
          {
            return ((char)Convert.ToInt32(m1.Groups[1].Value, 16)).ToString();
          });
    }

    /// <summary>
    /// 字符串分隔符
    /// </summary>
    /// <param name="str"></param>
    /// <param name="reg"></param>
    public static string[] splits(string str, string reg)
    {
      var list = new System.Collections.Generic.List<String>();
      var s = 0;
      var idx = 0;
      var len = reg.Length;
      // Keeps empty pieces: "a,,b" split on "," gives "a", "", "b", and text without the separator
      // gives a single element.
      while ((idx = str.IndexOf(reg, idx)) != -1)
      {
        list.Add(str.Substring(s, idx - s));
        idx += len;
        s = idx;
      }
      list.Add(str.Substring(s));
      return list.ToArray();
    }

    public static string[] split(string target, Regex regex)
    {
      var list = new System.Collections.Generic.List<String>();
      MatchCollection matches = regex.Matches(target);
      int previousEnd = 0;
      foreach (Match m in matches)
      {
        // Unlike splits, this skips empty pieces between adjacent matches or at either end: "a,,b"
        // gives "a", "b".
        if (m.Index != previousEnd)
        {
          list.Add(target.Substring(previousEnd, m.Index
                  - previousEnd));
        }
        previousEnd = m.Index + m.Length;
      }
      if (target.Length != previousEnd)
      {
        list.Add(target.Substring(previousEnd));
      }

      return list.ToArray();
    }
  }
}
