using System.IO;
using My_FW_Update;
using Xunit;

namespace Tests_MyFWUpdate
{
    // The mouse is stubs/interrupttransfer.c playing the wired P704 mouse (PID 0x18E3). Protocol loads
    // InterruptTransfer.dll from beside itself (the tool's folder), so the test build's stand-in is copied there. The
    // P704 plug-in's tests drive the same mouse through the same Protocol, so they run one after another.
    // Alone, too: 035's tests drive the same Protocol instance.
    [CollectionDefinition("P704 mouse", DisableParallelization = true)]
    public class P704MouseCollection { }

    [Collection("P704 mouse")]
    public class ProtocolTests
    {
        internal static readonly string Dir = Path.GetDirectoryName(typeof(Protocol).Assembly.Location);

        internal static Protocol Open()
        {
            string strDll = Path.Combine(Dir, "InterruptTransfer.dll");
            if (!File.Exists(strDll))
                File.Copy(Path.Combine(Dir, "Protocol", "Interrupt", "InterruptTransfer.dll"), strDll);
            Assert.True(Protocol.getInstance().LoadDll());
            return Protocol.getInstance();
        }

        // Opening the mouse and reading its version; GetHandle opens it again, or finds no device of another ID.
        [Fact]
        public void GetVersion_ReadsTheFirmwareVersion_AfterLoadDllOrGetHandle()
        {
            Protocol protocol = Open();
            Assert.Equal("1.02.05", protocol.GetVersion());

            Assert.True(protocol.GetHandle(0x0B05, 0x18E3, 1, 0xFF01));
            Assert.Equal("1.02.05", protocol.GetVersion());
            Assert.False(protocol.GetHandle(0x0B05, 0x18E4, 1, 0xFF01));
        }

        // The tool's check: the firmware beside it (Upgrade_GladiusII_Core\Version.ini, "b.mm.nn" in hex as the mouse
        // gives it) is newer than the mouse's, part by part; none there counts as version 0. Then into the bootloader.
        [Fact]
        public void CheckLocalFwVersion_ComparesTheVersionsPartByPart_ThenEnableBootloaderMode()
        {
            Protocol protocol = Open();
            string strIni = Path.Combine(Dir, "Upgrade_GladiusII_Core", "Version.ini");
            Directory.CreateDirectory(Path.GetDirectoryName(strIni));
            try
            {
                File.WriteAllText(strIni, "[App]\nVersion=1.0a.00\n");
                Assert.True(protocol.CheckLocalFwVersion());
                File.WriteAllText(strIni, "[App]\nVersion=1.02.05\n");
                Assert.False(protocol.CheckLocalFwVersion());
            }
            finally
            {
                File.Delete(strIni);
            }
            Assert.False(protocol.CheckLocalFwVersion());
            Assert.True(protocol.CheckLiveUpdate("2.00.00"));
            Assert.False(protocol.CheckLiveUpdate("0.ff.ff"));

            Assert.True(protocol.EnableBootloaderMode());
        }

        // The wired mouse answers for its version, and no RF dongle answers: it is found in normal, wired mode.
        [Fact]
        public void Query_FindsTheWiredMouseRunningItsFirmware()
        {
            Open();
            DeviceInfo.getInstance().Query();
            Assert.False(DeviceInfo.getInstance().bNoDevice);
            Assert.False(DeviceInfo.getInstance().bBootloaderMode);
            Assert.False(DeviceInfo.getInstance().bWirelessMode);
            Assert.True(DeviceInfo.getInstance().bMouseIsAlive);
        }
    }
}
