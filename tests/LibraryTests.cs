using System.Linq;
using System.IO;
using System.Text;
using Cn.Talvotec.Security.RSA.Key;
using evvivo.src.conf.save;
using Valvobex.database.utils;
using Valvobex.geom.utils;
using Valvobex.utils;
using Valvobex.utils.json;
using Xunit;
using za.capricorn.geom.crypt;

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
    public void SqlValuesEscapeQuoteAndBackslash()
    {
        SqlInsertUtil insert = new SqlInsertUtil("t");
        insert.put("name", "a'b\\c");
        Assert.Equal("insert into `t`(`name`) values('a''b\\\\c')", insert.getSql());
        SqlUpdateUtil update = new SqlUpdateUtil("t");
        update.put("name", "it's");
        update.setCondition("id", "x\\");
        Assert.Contains("`name`='it''s'", update.getSql());
        Assert.Contains("`id`='x\\\\'", update.getSql());
    }

    [Fact]
    public void RsaRoundTrip()
    {
        KeyPair key = KeyGenerator.GenerateKeyPair().ToXMLKeyPair();
        string cipher = RSACrypt.encrypt(key.PublicKey, "串口 test");
        Assert.Equal("串口 test", RSACrypt.decrypt(key.PrivateKey, cipher));
        Assert.StartsWith("-----BEGIN RSA PRIVATE KEY-----", key.ToPEMKeyPair().PrivateKey);
    }
}
