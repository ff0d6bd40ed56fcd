/*
 * Runs the TCP/UDP panel inside its window against real loopback sockets held by the test: a
 * listener for the TCP client, plain clients for the TCP server, and UDP sockets for both UDP
 * modes. Each test opens the panel with open, drives it by setting private controls and calling
 * its click handlers, and ends with close. Results are checked by polling the panel's text with
 * shows or by reading bytes on the peer. Blocking socket calls go through Ui.Off or Ui.Read so the
 * window keeps handling messages while they wait.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using evvivo;
using evvivo.src.conf;
using evvivo.src.form;
using evvivo.src.form.sock;
using Sunny.UI;
using Xunit;

/// <summary>
/// The TCP/UDP window on loopback: the panel against a listener, clients or a UDP peer in the test.
/// </summary>
public class SockPanelTests
{
    static SockPanel open(int type, int port, out TcpTools tools)
    {
        DataConfig.isChina = true;
        tools = new TcpTools();
        tools.Show();
        SockPanel panel = Ui.Get<SockPanel>(tools, "sockPanel1");
        Ui.Get<UIComboBox>(panel, "cbType").SelectedIndex = type;
        Ui.Get<UITextBox>(panel, "txtIp").Text = "127.0.0.1";
        Ui.Get<UITextBox>(panel, "txtPort").IntValue = port;
        Ui.Get<UIRadioButton>(panel, "rbJiaoyan").Checked = true;
        Ui.Get<UIComboBox>(panel, "cbJiaoyan").SelectedIndex = 0;
        Ui.Get<UICheckBox>(panel, "cbAddHuiche").Checked = false;
        Ui.Get<UICheckBox>(panel, "cbShowHex").Checked = false;
        Ui.Call(panel, "btnOpen_Click");
        return panel;
    }

    static void close(TcpTools tools, SockPanel panel)
    {
        panel.destroy();
        tools.Hide();
    }

    /// <summary>
    /// cbSendHex decides whether txtSend is taken as hex byte pairs, as in the "41 42 0D" case
    /// below.
    /// </summary>
    static void send(SockPanel panel, string s, bool hex = false)
    {
        Ui.Get<UICheckBox>(panel, "cbSendHex").Checked = hex;
        Ui.Get<UIRichTextBox>(panel, "txtSend").Text = s;
        Ui.Call(panel, "btnSend_Click");
    }

    /// <summary>
    /// Strips carriage returns so expectations can use \n alone, as in "[endpoint]\na1".
    /// </summary>
    static string text(SockPanel panel, string name = "txtrecv")
    {
        return Ui.Get<Control>(panel, name).Text.Replace("\r", "");
    }

    /// <summary>
    /// The panel's text changes after socket events, so it is polled for up to five seconds while
    /// messages are pumped.
    /// </summary>
    static bool shows(SockPanel panel, string s, string name = "txtrecv")
    {
        return Ui.Wait(() => text(panel, name).Contains(s));
    }

    static string read(Stream s, int n)
    {
        return Encoding.UTF8.GetString(Ui.Read(s, n));
    }

    static string recv(UdpClient u)
    {
        IPEndPoint from = null;
        return Encoding.UTF8.GetString(Ui.Off(() => u.Receive(ref from)));
    }

    /// <summary>
    /// Binding port 0 lets the system pick a free port; the listener is stopped at once so the
    /// panel can bind that port itself.
    /// </summary>
    static int freePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    [Fact]
    public void TcpClientSendsTextHexAndFileReceivesAndShowsARefusal()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        SockPanel panel = open(SockType.TCP, port, out TcpTools tools);
        // Accepting through Ui.Off keeps the window pumping while the panel connects.
        using (TcpClient peer = Ui.Off(() => listener.AcceptTcpClient()))
        {
            NetworkStream s = peer.GetStream();
            Assert.True(shows(panel, "关闭", "btnOpen"));
            Assert.Equal("连接已打开", text(panel, "txtcomtips"));
            send(panel, "hi 你");
            // h, i and the space take one UTF-8 byte each and 你 takes three, so 6 bytes.
            Assert.Equal("hi 你", read(s, 6));
            // Hex 41 42 0D gives A, B and a carriage return, three bytes.
            send(panel, "41 42 0D", true);
            Assert.Equal("AB\r", read(s, 3));
            // zz is not hex, so the panel shows its 发送格式示例 text instead of sending.
            send(panel, "zz", true);
            Assert.True(shows(panel, "发送格式示例"));
            s.Write(Encoding.UTF8.GetBytes("pong"), 0, 4);
            Assert.True(shows(panel, "pong"));

            string path = Path.GetTempFileName();
            byte[] file = new byte[3000];
            new Random(1).NextBytes(file);
            File.WriteAllBytes(path, file);
            Ui.Set(panel, "_currentSendFilePath", path);
            Ui.Call(panel, "btnSendFile_Click");
            Assert.Equal(file, Ui.Read(s, file.Length));
            File.Delete(path);
            // 6 + 3 + 3000 = 3009 bytes sent, which also confirms that the zz send added none.
            Assert.True(shows(panel, "3009", "txtsendnum"));

            // A second click on the open button closes the connection, and the label returns to
            // 打开.
            Ui.Call(panel, "btnOpen_Click");
            Assert.Equal("打开", text(panel, "btnOpen"));
        }

        // With the listener stopped, the connect is refused, so the panel reports the callback
        // error and stays closed.
        listener.Stop();
        Ui.Call(panel, "btnOpen_Click");
        Assert.True(shows(panel, "connect call back error"));
        Assert.True(shows(panel, "打开", "btnOpen"));
        Assert.Equal("连接已关闭", text(panel, "txtcomtips"));
        close(tools, panel);
    }

    [Fact]
    public void TcpServerShowsEachClientAnswersAllAndReportsABoundPort()
    {
        int port = freePort();
        SockPanel panel = open(SockType.TCP_SERVER, port, out TcpTools tools);
        Assert.Equal("关闭", text(panel, "btnOpen"));
        using (TcpClient a = new TcpClient("127.0.0.1", port))
        using (TcpClient b = new TcpClient("127.0.0.1", port))
        {
            // Each connected client raises the count in txtcomtips; both must be counted before
            // data is exchanged.
            Assert.True(shows(panel, "正在监听[" + port + "]；连接数：2", "txtcomtips"));
            a.GetStream().Write(Encoding.UTF8.GetBytes("a1"), 0, 2);
            // The server heads each receipt with the sender's endpoint in brackets, here the
            // client's local address and port.
            Assert.True(shows(panel, "[" + a.Client.LocalEndPoint + "]\na1"));
            b.GetStream().Write(Encoding.UTF8.GetBytes("b2"), 0, 2);
            Assert.True(shows(panel, "[" + b.Client.LocalEndPoint + "]\nb2"));
            // One send from the server reaches every connected client.
            send(panel, "all");
            Assert.Equal("all", read(a.GetStream(), 3));
            Assert.Equal("all", read(b.GetStream(), 3));
        }

        // Disposing both clients brings the count back to 0 while the server keeps listening until
        // the click below.
        Assert.True(shows(panel, "连接数：0", "txtcomtips"));
        Ui.Call(panel, "btnOpen_Click");
        Assert.Equal("未监听", text(panel, "txtcomtips"));

        // A port held by another listener makes the panel's bind fail; the error names the port
        // and the button stays at 打开.
        TcpListener busy = new TcpListener(IPAddress.Loopback, 0);
        busy.Start();
        int used = ((IPEndPoint)busy.LocalEndpoint).Port;
        Ui.Get<UITextBox>(panel, "txtPort").IntValue = used;
        Ui.Call(panel, "btnOpen_Click");
        Assert.True(shows(panel, "无法绑定端口：" + used));
        Assert.Equal("打开", text(panel, "btnOpen"));
        busy.Stop();
        close(tools, panel);
    }

    [Fact]
    public void UdpSendsToThePeerAndShowsItsReply()
    {
        using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            int port = ((IPEndPoint)peer.Client.LocalEndPoint).Port;
            SockPanel panel = open(SockType.UDP, port, out TcpTools tools);
            Assert.StartsWith("连接已打开；本地端口：", text(panel, "txtcomtips"));
            send(panel, "u1");
            IPEndPoint from = null;
            Assert.Equal("u1", Encoding.UTF8.GetString(Ui.Off(() => peer.Receive(ref from))));
            // Replying to from, the address the panel sent from, reaches the panel, which labels
            // the reply with the peer's address and port.
            peer.Send(Encoding.UTF8.GetBytes("r1"), 2, from);
            Assert.True(shows(panel, "[127.0.0.1:" + port + "]\nr1"));
            close(tools, panel);
        }
    }

    [Fact]
    public void UdpServerAnswersEverySender()
    {
        int port;
        // A briefly bound UDP socket yields a free port, released before the panel binds it.
        using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        SockPanel panel = open(SockType.UDP_SERVER, port, out TcpTools tools);
        using (UdpClient a = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        using (UdpClient b = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            a.Send(Encoding.UTF8.GetBytes("x1"), 2, "127.0.0.1", port);
            b.Send(Encoding.UTF8.GetBytes("y2"), 2, "127.0.0.1", port);
            // shows searches the whole receive box, so the order of these two checks does not
            // matter.
            Assert.True(shows(panel, "[" + b.Client.LocalEndPoint + "]\ny2"));
            Assert.True(shows(panel, "[" + a.Client.LocalEndPoint + "]\nx1"));
            Assert.True(shows(panel, "正在监听[" + port + "]；连接数：2", "txtcomtips"));
            // The reply goes to each sender the server has heard from, so both a and b receive it.
            send(panel, "back");
            Assert.Equal("back", recv(a));
            Assert.Equal("back", recv(b));
        }

        close(tools, panel);
    }
}
