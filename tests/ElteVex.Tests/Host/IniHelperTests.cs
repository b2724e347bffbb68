using System.IO;
using ElteVex;
using Xunit;

namespace Tests_Host
{
    public class IniHelperTests
    {
        [Fact]
        public void ReadConfig_ReadsPluginManifest()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string ini = Path.Combine(dir, "config.ini");
            File.WriteAllText(ini,
                "[Config]\r\nDevice Type=Mouse\r\nModel Name=ELVAVEL PUGIO II\r\nDll Name=ALROVAN.dll\r\n" +
                "[HID]\r\nDevice Modes=2\r\nVid_0=0x0B05\r\nPid_0=0x1906\r\nUsage_0=1\r\nUsagePage_0=0xFF01\r\nVid_1=2821\r\nPid_1=0x1908\r\n" +
                "[Support Function]\r\nSync=1\r\nStats=0\r\n[Background Process]\r\nNumberOfProcesses =1\r\nName_0=agent.exe\r\n");

            Define.DeviceInfo info = IniHelper.getInstance().ReadConfig(ini);

            Assert.Equal("Mouse", info.DEVICE_TYPE);
            Assert.Equal("ALROVAN.dll", info.DLL_NAME);
            Assert.Equal("HID", info.COMMUNICATION_INTERFACE);
            Assert.Equal(new[] { 0x0B05, 0x0B05 }, info.VID);
            Assert.Equal(new[] { 0x1906, 0x1908 }, info.PID);
            Assert.Equal(0xFF01, info.USAGE_PAGE[0]);
            Assert.Equal("0", info.UPDATE_SUCCESS_CODE);
            Assert.True(info.supportFunction.bSync);
            Assert.False(info.supportFunction.bStats);
            Assert.Equal(new[] { "agent.exe" }, info.BACKGROUND_PROCESS);
        }
    }
}
