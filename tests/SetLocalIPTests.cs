/*
 * Drives the set-IP form through its private controls and handlers. It picks a network card, saves
 * a static address, tries one with a bad mask, then switches the card to DHCP, rereading the card
 * after each step. A second test pins the address rule in MyNetUtils.IsIPAddress.
 */
extern alias helper;
using System.Linq;
using helper::evvivo.src.form.setip;
using helper::mirenix.kl.config;
using mirenix.kl.utils;
using Sunny.UI;
using Xunit;

/// <summary>
/// The set-IP helper's form on the WMI stand-in's records of this machine's network cards.
/// </summary>
public class SetLocalIPTests
{
    /// <summary>
    /// Writes the four arguments into their boxes in order and always empties dns1.
    /// </summary>
    static void fill(SetLocalIP f, string ip, string mask, string gateway, string dns0)
    {
        Ui.Get<UIIPTextBox>(f, "ip").Text = ip;
        Ui.Get<UIIPTextBox>(f, "yanma").Text = mask;
        Ui.Get<UIIPTextBox>(f, "wangguan").Text = gateway;
        Ui.Get<UIIPTextBox>(f, "dns0").Text = dns0;
        Ui.Get<UIIPTextBox>(f, "dns1").Text = "";
    }

    [Fact]
    public void SetsStaticAddressThenDhcpAndRefusesABadMask()
    {
        NetCardConfig.isChina = false;
        SetLocalIP f = new SetLocalIP();
        f.Show();
        Assert.Equal("OK", Ui.Get<UIButton>(f, "btnOK").Text);
        UIComboBox cards = Ui.Get<UIComboBox>(f, "cbNetCard");
        Assert.NotEmpty(cards.Items);
        // Selects the last card listed; the assertion above ensures there is one.
        cards.SelectedIndex = cards.Items.Count - 1;

        Ui.Get<UIRadioButton>(f, "rbManIP").Checked = true;
        Assert.True(Ui.Get<UIRadioButton>(f, "rbManDns").Checked);
        fill(f, "10.9.8.7", "255.255.255.0", "10.9.8.1", "10.9.8.2");
        Ui.Call(f, "btnOK_Click");
        fill(f, "10.9.8.99", "255.255.0", "10.9.8.1", "10.9.8.2");
        Ui.Call(f, "btnOK_Click");
        // Blanking the boxes before reloading means any values that come back were read from the
        // card, not left in the form.
        fill(f, "", "", "", "");
        Ui.Call(f, "cbNetCard_SelectedIndexChanged");
        Assert.True(Ui.Get<UIRadioButton>(f, "rbManIP").Checked);
        Assert.Equal("10.9.8.7", Ui.Get<UIIPTextBox>(f, "ip").Text);
        Assert.Equal("255.255.255.0", Ui.Get<UIIPTextBox>(f, "yanma").Text);
        Assert.Equal("10.9.8.1", Ui.Get<UIIPTextBox>(f, "wangguan").Text);
        Assert.Equal("10.9.8.2", Ui.Get<UIIPTextBox>(f, "dns0").Text);

        Ui.Get<UIRadioButton>(f, "rbDHCP").Checked = true;
        Ui.Get<UIRadioButton>(f, "rbAutoDNS").Checked = true;
        Ui.Call(f, "btnOK_Click");
        Ui.Call(f, "cbNetCard_SelectedIndexChanged");
        Assert.True(Ui.Get<UIRadioButton>(f, "rbDHCP").Checked);
        // After switching to DHCP, the card no longer reports the static 10.9.8.7.
        Assert.NotEqual("10.9.8.7", Ui.Get<UIIPTextBox>(f, "ip").Text);
        f.Hide();
    }

    [Fact]
    public void IPAddressRule()
    {
        Assert.True(MyNetUtils.IsIPAddress("192.168.1.10"));
        // Surrounding spaces are accepted, while a missing or empty part, a part above 255 or a
        // non-digit is rejected.
        Assert.True(MyNetUtils.IsIPAddress(" 0.0.0.0 "));
        Assert.False(MyNetUtils.IsIPAddress(""));
        Assert.False(MyNetUtils.IsIPAddress(null));
        Assert.False(MyNetUtils.IsIPAddress("192.168.1"));
        Assert.False(MyNetUtils.IsIPAddress("192.168..1"));
        Assert.False(MyNetUtils.IsIPAddress("1.2.3.256"));
        Assert.False(MyNetUtils.IsIPAddress("1.2.3.x"));
    }
}
