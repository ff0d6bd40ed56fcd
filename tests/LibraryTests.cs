using System.Collections;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cn.Talvotec.Security.RSA.Key;
using evvivo.src.conf.save;
using Valvobex.components.ip;
using Valvobex.components.numericStepper;
using Valvobex.database.utils;
using Valvobex.events;
using Valvobex.geom.utils;
using Valvobex.net;
using Valvobex.net.httpret;
using Valvobex.net.socket;
using Valvobex.utils;
using Valvobex.utils.json;
using Xunit;
using za.capricorn.geom.crypt;
using za.capricorn.net;

public class LibraryTests
{
    [Fact]
    public void ChecksAppendKnownVectors()
    {
        byte[] modbus = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01 };
        Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x84, 0x0A }, CryptUtils.crc16(modbus, 0, modbus.Length));

        byte[] digits = Encoding.ASCII.GetBytes("123456789");
        byte[] crc32 = CryptUtils.crc32(digits, 0, digits.Length);
        Assert.Equal(new byte[] { 0x26, 0x39, 0xF4, 0xCB }, crc32.Skip(9).ToArray());
        byte[] ccitt = CryptUtils.crc16CCITT(digits, 0, digits.Length);
        Assert.Equal(new byte[] { 0xB1, 0x29 }, ccitt.Skip(9).ToArray());
    }

    [Fact]
    public void ChecksCoverOnlyTheRangeFromStart()
    {
        byte[] data = { 0xAA, 0xBB, 0x01, 0x02, 0x03 };
        Assert.Equal(new byte[] { 0xAA, 0xBB, 0x01, 0x02, 0x03, 0x06 }, CryptUtils.add8(data, 2, data.Length));
        Assert.Equal(new byte[] { 0xAA, 0xBB, 0x01, 0x02, 0x03, 0x00, 0x06 }, CryptUtils.add16(data, 2, data.Length));
        Assert.Equal(new byte[] { 0xAA, 0xBB, 0x01, 0x02, 0x03, 0xFA }, CryptUtils.add08(data, 2, data.Length));
        Assert.Equal(new byte[] { 0xAA, 0xBB, 0x01, 0x02, 0x03, 0x00 }, CryptUtils.xor8(data, 2, data.Length));

        byte[] digits = Encoding.ASCII.GetBytes("xx123456789");
        Assert.Equal(new byte[] { 0x26, 0x39, 0xF4, 0xCB }, CryptUtils.crc32(digits, 2, digits.Length).Skip(11).ToArray());
        byte[] modbus = { 0xFF, 0x01, 0x03, 0x00, 0x00, 0x00, 0x01 };
        Assert.Equal(new byte[] { 0x84, 0x0A }, CryptUtils.crc16(modbus, 1, modbus.Length).Skip(7).ToArray());
    }

    [Fact]
    public void SettingsStoreWritesAndReadsBack()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        JsonSaver saver = new JsonSaver(path, js => js.put("cyclevalue", 300));
        Assert.Equal(300, saver.getInt("cyclevalue"));
        Json row = new Json();
        row.put("send", "AA \"BB\"\n");
        row.put("hex", true);
        saver.setJson("_0", row);
        saver.setString("ip", "127.0.0.1");
        saver.save();

        JsonSaver again = new JsonSaver(path, js => js.put("cyclevalue", 1));
        Assert.Equal(300, again.getInt("cyclevalue"));
        Assert.Equal("127.0.0.1", again.getString("ip"));
        Assert.Equal("AA \"BB\"\n", again.getJson("_0").getString("send"));
        Assert.True(again.getJson("_0").getBoolean("hex"));
        File.Delete(path);
    }

    [Fact]
    public void HexTextToBytes()
    {
        Assert.Equal(new byte[] { 0x01, 0x0A, 0xFF }, StringUtils.toBytes(" 01 0a FF "));
        Assert.Equal(new byte[] { 0x01, 0x0A, 0xFF }, StringUtils.toBytes("010AFF"));
        Assert.Null(StringUtils.toBytes("01 zz"));
        Assert.Null(StringUtils.toBytes(""));
    }

    [Fact]
    public void SqlStatementsEscapeValuesAndStayWellFormed()
    {
        SqlInsertUtil insert = new SqlInsertUtil("t");
        insert.put("name", "a'b\\c");
        Assert.Equal("insert into `t`(`name`) values('a''b\\\\c')", insert.getSql());
        SqlUpdateUtil update = new SqlUpdateUtil("t");
        update.put("name", "it's");
        update.setCondition("id", "x\\");
        Assert.Contains("`name`='it''s'", update.getSql());
        Assert.Contains("`id`='x\\\\'", update.getSql());

        SqlSelectUtil select = new SqlSelectUtil("t");
        select.select("*");
        select.setOrderBy("id", "desc");
        select.setLimit(5);
        Assert.Equal("select * from t  ORDER BY id desc limit 5", select.getSql());
        update.put("f", 1.5f);
        Assert.Contains("`f`=1.5", update.getSql());
    }

    [Fact]
    public void RsaRoundTrip()
    {
        KeyPair key = KeyGenerator.GenerateKeyPair().ToXMLKeyPair();
        string cipher = RSACrypt.encrypt(key.PublicKey, "串口 test");
        Assert.Equal("串口 test", RSACrypt.decrypt(key.PrivateKey, cipher));
        Assert.StartsWith("-----BEGIN RSA PRIVATE KEY-----", key.ToPEMKeyPair().PrivateKey);
    }

    [Fact]
    public void JsonDecodeRefusesStraySpacesAndReadsEveryEscape()
    {
        Assert.Null(Ui.Off(() => Json.decode("{\"a\":\"b\" ,\"c\":1}")));
        Assert.Null(Ui.Off(() => Json.decode("{\"a\":[\"x\" ,\"y\"]}")));

        Json js = Json.decode("{\"u\":\"\\u4e32\\/\\\"\"}");
        Assert.Equal("串/\"", js.getString("u"));
        js.put("p", "C:\\new\\table\r\n");
        Assert.Equal("C:\\new\\table\r\n", Json.decode(Json.encode(js)).getString("p"));
    }

    [Fact]
    public void JsonNumbersAndBooleansIgnoreTheCulture()
    {
        CultureInfo was = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Json js = new Json();
            js.put("d", 1.5);
            js.put("a", new ArrayList { true, 2.5 });
            string text = Json.encode(js);
            Assert.Equal("{\"d\":1.5,\"a\":[true,2.5]}", text);
            Json back = Json.decode(text);
            Assert.Equal(1.5, back.getDouble("d"));
            Assert.Equal(new ArrayList { true, 2.5 }, back.getArray("a"));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = was;
        }
    }

    [Fact]
    public void ByteBufferCopiesOnlyWhatItHolds()
    {
        ByteArray into = new ByteArray();
        into.writeBytes(new ByteArray(new byte[] { 1, 2, 3, 4 }), 1);
        Assert.Equal(new byte[] { 2, 3, 4 }, into.toArray());

        ByteArray target = new ByteArray();
        new ByteArray(new byte[300]).readBytes(target);
        Assert.Equal(300, target.length);
    }

    [Fact]
    public void InputFieldsKeepWhatIsTyped()
    {
        TextBox txt = new TextBox();
        NumericStepper stepper = new NumericStepper(txt, new Button(), new Button());
        Ui.Call(stepper, "txtKeyPress", txt, new KeyEventArgs(Keys.D5));
        txt.Text = "50";
        Ui.Call(stepper, "txtKeyPress", txt, new KeyEventArgs(Keys.A));
        Ui.Call(stepper, "btnUpClick");
        Assert.Equal(51, stepper.value);

        IpCtrl ip = new IpCtrl(new TextBox());
        ip.text = "10.0.0.1";
        Assert.Equal(0x0A000001, ip.ip);
        ip.check = false;
        ip.text = "a.b.c.d";
        Assert.Equal(0, ip.ip);
    }

    [Fact]
    public void NestedDispatchKeepsTheOuterTarget()
    {
        EventDispatcher outer = new EventDispatcher(), inner = new EventDispatcher();
        EventDispatcher seen = null;
        inner.addEventListener("x", () => { });
        outer.addEventListener("y", () =>
        {
            inner.dispatchEvent("x");
            seen = UEvent.currentTarget;
        });
        outer.dispatchEvent("y");
        Assert.Same(outer, seen);
        Assert.Null(UEvent.currentTarget);
    }

    [Fact]
    public void HttpRetriesEndWithTheFirstSuccessAndPlainTextIsNoCrash()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add(url);
        server.Start();
        int requests = 0, done = 0;
        Task.Run(() =>
        {
            while (server.IsListening)
            {
                try
                {
                    HttpListenerContext c = server.GetContext();
                    c.Response.StatusCode = Interlocked.Increment(ref requests) == 1 ? 500 : 200;
                    c.Response.Close(Encoding.UTF8.GetBytes("<html>ok</html>"), false);
                }
                catch
                {
                }
            }
        });
        Task.Run(() => SingleURLLoader.load(new LoadItem(url, s => Interlocked.Increment(ref done), null, null, SingleURLLoaderMethod.POST, null, false, true))).Wait();
        Assert.True(Ui.Wait(() => done > 0));
        Ui.Wait(() => false, 500);
        Assert.Equal(1, done);
        Assert.Equal(2, requests);
        server.Stop();

        Ui.Call(new HttpRetVo(url, null), "onOk", "<html>502 Bad Gateway</html>");
    }

    [Fact]
    public void ClientReconnectsOnlyUntilClosedByHand()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        ClientSocket client = new ClientSocket(null);
        client.reconnectCheckInterval = 100;
        Assert.False(client.connect("localhost", port));
        Assert.True(client.connect("127.0.0.1", port));
        using (TcpClient peer = Ui.Off(() => listener.AcceptTcpClient()))
        {
            Assert.True(Ui.Wait(() => client.isConnected()));
            client.checkOpen(true, 0);
            client.closeManually();
            Ui.Wait(() => false, 1000);
            Assert.False(listener.Pending());
        }
        client.destroy();
        listener.Stop();
    }
}
