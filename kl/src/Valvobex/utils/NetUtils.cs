/*
 * Reads local network state: the host's IPv4 addresses and the local ports held by TCP listeners,
 * UDP listeners and TCP connections. It also builds a random MAC-style string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;

namespace Valvobex.utils
{
  public class NetUtils
  {

    /// <summary>
    /// 获取本机IP地址
    /// </summary>
    /// <returns></returns>
    public static ArrayList GetLocalIp()
    {

      var arr = new ArrayList();
      // 声明一个事实上IPv4版的主机名(计算机名/网络名), 常规局域网的"网上邻居"就是指这种主机系统
      IPHostEntry ent = Dns.GetHostEntry(Dns.GetHostName());

      // 遍历IP表
      foreach (IPAddress ip in ent.AddressList)
      {
        // Keeps IPv4 only; IPv6 addresses report InterNetworkV6 and are skipped, so the list may
        // be empty.
        if (ip.AddressFamily.ToString() == "InterNetwork")
        {
          arr.Add(ip.ToString());
        }
      }

      return arr;

    }

    /// <summary>
    /// 检查端口占用 
    /// </summary>
    /// <returns></returns>
    public static System.Collections.IList portIsUsed()
    {
      IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
      IPEndPoint[] ipsTCP = ipGlobalProperties.GetActiveTcpListeners();
      IPEndPoint[] ipsUDP = ipGlobalProperties.GetActiveUdpListeners();
      TcpConnectionInformation[] tcpConnInfoArray = ipGlobalProperties.GetActiveTcpConnections();
      // A port can appear more than once, for example as a TCP listener and again for each
      // connection on it; entries are boxed ints.
      System.Collections.IList list = new ArrayList();

      foreach (IPEndPoint endPoint in ipsTCP)
      {//檢查 TCP
        list.Add(endPoint.Port);
      }
      foreach (IPEndPoint endPoint in ipsUDP)
      {//檢查 UDP
        list.Add(endPoint.Port);
      }
      foreach (TcpConnectionInformation endPoint in tcpConnInfoArray)
      {//列出目前連線資訊
        list.Add(endPoint.LocalEndPoint.Port);
      }
      return list;
    }

    public static string getRandomMAC()
    {
      String str = "";
      Random gen = new Random();
      // The first octet is always "00", followed by five random octets of two uppercase hex digits
      // joined by colons, for example "00:3A:F0:07:1C:9B".
      for (int i = 0; i < 6; i++)
      {
        if (i == 0)
        {
          str += "00";
        }
        else
        {
          str += ":";
          str += gen.Next(0, 16).ToString("X");
          str += gen.Next(0, 16).ToString("X");
        }
      }
      return str;
    }




  }
}
