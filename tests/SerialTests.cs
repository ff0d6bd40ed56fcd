using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using evvivo.src.conf;
using evvivo.src.form.filesend;
using evvivo.src.form.jiaoyan;
using evvivo.src.form.recvToFile;
using mirenix;
using mirenix.src.form;
using Sunny.UI;
using Valvobex.components.serial;
using Valvobex.utils.vo;
using Xunit;

/// <summary>
/// The serial window on the stand-in serial pair: the program opens /dev/ttyUSB90, the test reads /dev/ttyUSB91.
/// </summary>
public class SerialTests
{
    const string Port = "/dev/ttyUSB90", Peer = "/dev/ttyUSB91";

    static SerialPanel openPanel(out MirenixTools tools)
    {
        DataConfig.isChina = true;
        tools = new MirenixTools();
        tools.Show();
        SerialPanel panel = Ui.Get<SerialPanel>(tools, "serialPanel1");
        UIComboBox cbSerial = Ui.Get<UIComboBox>(panel, "cbSerial");
        Assert.True(Ui.Wait(() => cbSerial.Items.OfType<SysComVO>().Any(c => c.getCom() == Port)), "the pair is not listed");
        cbSerial.SelectedItem = cbSerial.Items.OfType<SysComVO>().First(c => c.getCom() == Port);
        Ui.Get<UIComboBox>(panel, "cbBaud").SelectedItem = 115200;
        Ui.Call(panel, "btnOpen_Click");
        Assert.Equal("关闭串口", Ui.Get<UIButton>(panel, "btnOpen").Text);
        return panel;
    }

    static void close(MirenixTools tools, SerialPanel panel)
    {
        panel.destroy();
        tools.Hide();
    }

    [Fact]
    public void SendsHexAndTextWithTheCheckToThePort()
    {
        DataConfig.serialFile.setBoolean("sendhex", false);
        DataConfig.serialFile.setBoolean("addhuich", false);
        SerialPanel panel = openPanel(out MirenixTools tools);
        using (FileStream peer = new FileStream(Peer, FileMode.Open, FileAccess.ReadWrite))
        {
            Ui.Get<UIRadioButton>(panel, "rbJiaoyan").Checked = true;
            Ui.Get<UIComboBox>(panel, "cbJiaoyan").SelectedIndex = 0;
            byte[] shown = Encoding.UTF8.GetBytes(Ui.Get<UIRichTextBox>(panel, "txtSend").Text);
            Ui.Call(panel, "btnSend_Click");
            Assert.Equal(shown, Ui.Read(peer, shown.Length));

            Ui.Get<UIRadioButton>(panel, "rbJiaoyan").Checked = true;
            Ui.Get<UITextBox>(panel, "txtbytepos").IntValue = 1;
            Ui.Get<UIComboBox>(panel, "cbJiaoyan").SelectedIndex = 7;
            Ui.Get<UICheckBox>(panel, "cbSendHex").Checked = true;
            Ui.Get<UIRichTextBox>(panel, "txtSend").Text = "01 03 00 00 00 01";
            Ui.Call(panel, "btnSend_Click");
            Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 1, 0x84, 0x0A }, Ui.Read(peer, 8));

            Ui.Get<UIComboBox>(panel, "cbJiaoyan").SelectedIndex = 0;
            Ui.Get<UICheckBox>(panel, "cbSendHex").Checked = false;
            Ui.Get<UICheckBox>(panel, "cbAddHuiche").Checked = true;
            Ui.Get<UIRichTextBox>(panel, "txtSend").Text = "串口";
            Ui.Call(panel, "btnSend_Click");
            Assert.Equal(Encoding.UTF8.GetBytes("串口\r\n"), Ui.Read(peer, 8));
            Ui.Get<UICheckBox>(panel, "cbAddHuiche").Checked = false;

            Ui.Get<UIRichTextBox>(panel, "txtSend").Text = "cy";
            Ui.Get<UITextBox>(panel, "txtinterval").Text = "100";
            Ui.Get<UICheckBox>(panel, "cbCycle").Checked = true;
            Assert.Equal(Encoding.UTF8.GetBytes("cycycy"), Ui.Read(peer, 6));
            Ui.Get<UICheckBox>(panel, "cbCycle").Checked = false;
            Ui.Wait(() => false, 300);

            Ui.Get<UICheckBox>(panel, "cbShowHex").Checked = true;
            Ui.Wait(() => false, 300);
            Assert.True(int.Parse(Ui.Get<UILabel>(panel, "txtsendnum").Text) >= 22);
            Assert.Contains("01 03 00 00 00 01 84 0A", Ui.Get<UIRichTextBox>(panel, "txtrecv").Text.ToUpper());
            Ui.Get<UICheckBox>(panel, "cbShowHex").Checked = false;
        }
        close(tools, panel);
    }

    [Fact]
    public void ReceiveKeepsDataUntilTheHandlerTakesIt()
    {
        string got = null;
        int calls = 0;
        SerialBaseItem item = new SerialBaseItem((bytes, len) =>
        {
            got = Encoding.ASCII.GetString(bytes, 0, len);
            return ++calls > 1;
        });
        Ui.Call(item, "init", new SerialVO { com = Port, baud = 115200 });
        item.start();
        using (FileStream peer = new FileStream(Peer, FileMode.Open, FileAccess.ReadWrite))
        {
            foreach (string part in new[] { "AB", "CD" })
            {
                peer.Write(Encoding.ASCII.GetBytes(part), 0, 2);
                peer.Flush();
                int before = calls;
                Assert.True(Ui.Wait(() =>
                {
                    Ui.Call(item, "serialPort_DataReceived", null, null);
                    return calls > before;
                }));
            }
        }
        item.destory();
        Assert.Equal("ABCD", got);
    }

    [Fact]
    public void BadHexIsNotSent()
    {
        SerialPanel panel = openPanel(out MirenixTools tools);
        Ui.Get<UICheckBox>(panel, "cbSendHex").Checked = true;
        Ui.Get<UIRichTextBox>(panel, "txtSend").Text = "0x zz";
        Ui.Call(panel, "btnSend_Click");
        Ui.Wait(() => false, 300);
        Assert.Contains("发送格式示例", Ui.Get<UIRichTextBox>(panel, "txtrecv").Text);
        Assert.Equal("0", Ui.Get<UILabel>(panel, "txtsendnum").Text);
        close(tools, panel);
    }

    [Fact]
    public void SettingsDialogChoicesReachThePort()
    {
        SerialPanel panel = openPanel(out MirenixTools tools);
        Ui.Modal<SerialSetting>(() => Ui.Call(panel, "btnSetting_Click"), f =>
        {
            Ui.Get<UIComboBox>(f, "cbBaud").SelectedItem = 9600;
            Ui.Get<UIComboBox>(f, "cbData").SelectedItem = 7;
            Ui.Get<UIComboBox>(f, "cbStop").SelectedIndex = 2;
            Ui.Get<UIComboBox>(f, "cbParity").SelectedIndex = 2;
            Ui.Get<UIComboBox>(f, "cbFlow").SelectedIndex = 1;
            Ui.Get<UIButton>(f, "btnOK").PerformClick();
        });
        SerialVO vo = Ui.Get<SerialVO>(panel, "_serialVo");
        Assert.Equal("/dev/ttyUSB90 已打开,9600,7,2,Even,Soft", vo.toString(true));
        Assert.Equal(9600, Ui.Get<UIComboBox>(panel, "cbBaud").SelectedItem);
        Assert.True(Ui.Get<SerialBaseItem>(panel, "_serial").isOpen());
        Assert.Equal(7, DataConfig.serialFile.getInt("s_data"));

        Ui.Modal<SerialSetting>(() => Ui.Call(panel, "btnSetting_Click"), f =>
        {
            Ui.Get<UIComboBox>(f, "cbData").SelectedItem = 8;
            f.Close();
        });
        Assert.Equal(7, vo.dataBit);
        close(tools, panel);
    }

    [Fact]
    public void CheckFromByteNAndCustomCheck()
    {
        SerialPanel panel = openPanel(out MirenixTools tools);
        CryptController crypt = Ui.Get<CryptController>(panel, "_crypt");
        byte[] data = { 0xAA, 0x01, 0x02, 0x03, 0xBB };
        Ui.Get<UIRadioButton>(panel, "rbJiaoyan").Checked = true;
        Ui.Get<UIComboBox>(panel, "cbJiaoyan").SelectedIndex = 1;
        Ui.Get<UITextBox>(panel, "txtbytepos").IntValue = 2;
        Assert.Equal(new byte[] { 0xAA, 1, 2, 3, 0xBB, 0xC1 }, crypt.getBytes(data));
        Ui.Get<UITextBox>(panel, "txtbytepos").IntValue = 9;
        Assert.Equal(new byte[] { 0xAA, 1, 2, 3, 0xBB, 0 }, crypt.getBytes(data));

        Ui.Call(panel, "uiLinkLabel1_Click");
        Ui.Get<UIRadioButton>(panel, "uiRadioButton2").Checked = true;
        Assert.False(Ui.Get<UIRadioButton>(panel, "rbJiaoyan").Checked);
        Assert.True(Ui.Get<UIButton>(panel, "btnEdit").Enabled);
        Ui.Modal<UIForm>(() => Ui.Get<UIButton>(panel, "btnEdit").PerformClick(), f =>
        {
            Control[] c = f.Controls.Cast<Control>().ToArray();
            c.OfType<UIComboBox>().First().SelectedIndex = 1;
            UITextBox[] t = c.OfType<UITextBox>().ToArray();
            t[0].IntValue = 2;
            t[1].IntValue = 2;
            c.OfType<UIButton>().First().PerformClick();
        });
        Assert.Equal(new byte[] { 0xAA, 1, 2, 3, 0xBB, 6 }, crypt.getBytes(data));
        close(tools, panel);
    }

    [Fact]
    public void FileSendsThroughThePortAndCounts()
    {
        SerialPanel panel = openPanel(out MirenixTools tools);
        string path = Path.GetTempFileName();
        byte[] file = Enumerable.Range(0, 1500).Select(i => (byte)i).ToArray();
        File.WriteAllBytes(path, file);
        Ui.Get<UIRadioButton>(panel, "rbJiaoyan").Checked = true;
        Ui.Get<UIComboBox>(panel, "cbJiaoyan").SelectedIndex = 0;
        using (FileStream peer = new FileStream(Peer, FileMode.Open, FileAccess.ReadWrite))
        {
            Ui.Set(panel, "_currentSendFilePath", path);
            Ui.Call(panel, "btnSendFile_Click");
            FileSendController sending = Ui.Get<FileSendController>(panel, "_sendController");
            Assert.True(sending.IsSending);
            Assert.Equal(file, Ui.Read(peer, file.Length));
            Assert.True(Ui.Wait(() => !sending.IsSending));
            Ui.Wait(() => false, 300);
            Assert.Equal("1500", Ui.Get<UILabel>(panel, "txtsendnum").Text);
            Assert.True(Ui.Get<UIButton>(panel, "btnSend").Enabled);
        }
        File.Delete(path);
        close(tools, panel);
    }

    [Fact]
    public void ReceivedBytesShowCountAndGoToTheFileOnlyWhileStarted()
    {
        DataConfig.isChina = true;
        MirenixTools tools = new MirenixTools();
        tools.Show();
        SerialPanel panel = Ui.Get<SerialPanel>(tools, "serialPanel1");
        RecvToFileController recv = Ui.Get<RecvToFileController>(panel, "_recvToFile");
        string path = Path.GetTempFileName();
        Ui.Call(panel, "byteRecv", new byte[] { 9 }, 1);
        recv.recvPath = path;
        recv.start();
        Ui.Call(panel, "byteRecv", Encoding.UTF8.GetBytes("OK\r\nxx"), 4);
        recv.stop();
        recv.stop();
        Ui.Call(panel, "byteRecv", new byte[] { 6 }, 1);
        Assert.Equal(Encoding.UTF8.GetBytes("OK\r\n"), File.ReadAllBytes(path));
        Ui.Wait(() => false, 300);
        Assert.Equal("6", Ui.Get<UILabel>(panel, "txtrecvnum").Text);
        Assert.Contains("OK", Ui.Get<UIRichTextBox>(panel, "txtrecv").Text);
        File.Delete(path);
        close(tools, panel);
    }

    [Fact]
    public void MenusOpenWindowsAndSetTopMost()
    {
        MirenixTools tools = new MirenixTools();
        tools.Show();
        int forms = Application.OpenForms.Count;
        Ui.Call(tools, "serialToolStripMenuItem_Click");
        Ui.Call(tools, "tcpUDPToolStripMenuItem_Click");
        Assert.Equal(forms + 2, Application.OpenForms.Count);
        Assert.IsType<evvivo.TcpTools>(Application.OpenForms[forms + 1]);
        Ui.Call(tools, "topToolStripMenuItem_Click");
        Assert.True(tools.TopMost);
        foreach (Form f in Application.OpenForms.Cast<Form>().Skip(forms - 1).ToArray())
        {
            f.Hide();
        }
    }

    [Fact]
    public void LanguageSwitchRelabelsTheOtherWindows()
    {
        DataConfig.isChina = true;
        MirenixTools tools = new MirenixTools();
        tools.Show();
        evvivo.TcpTools tcp = new evvivo.TcpTools();
        tcp.Show();
        Ui.Call(tools, "englishToolStripMenuItem_Click", new object(), EventArgs.Empty);
        Assert.Equal("Network Data Debugger", tcp.Text);
        Assert.Equal(1, Ui.Get<UIComboBox>(tcp, "cbLan").SelectedIndex);
        Ui.Get<UIComboBox>(tcp, "cbLan").SelectedIndex = 0;
        Assert.Equal("串口数据调试器", tools.Text);
        Assert.Equal("打开串口", Ui.Get<UIButton>(Ui.Get<SerialPanel>(tools, "serialPanel1"), "btnOpen").Text);
        Ui.Get<SerialPanel>(tools, "serialPanel1").destroy();
        tcp.Hide();
        tools.Hide();
    }
}
