using System.IO;
using S54WL;
using Xunit;

namespace Tests_S54WL
{
    // The headset jobs through S54WL.Protocol and the HOSTAPI stand-in (stubs/S54WL), which keeps the headset's state.
    public class ProtocolTests
    {
        private readonly Protocol protocol = Protocol.getInstance();

        public ProtocolTests()
        {
            HOSTAPI.Headset = new Headset();
        }

        [Fact]
        public void PowerInfo_BatteryLevelFromVoltage_UsesChargeOrDischargeThresholds()
        {
            HOSTAPI.Headset.usVoltage = 3800;
            HOSTAPI.Headset.usSleepTime = 300;
            Power_WirelessInfo info = protocol.GetPower_WirelessInfo();
            Assert.True(info.bDonglePair);
            Assert.False(info.bCharging);
            Assert.Equal(75, info.iBattery);
            Assert.Equal(300, info.iSleepTime);

            HOSTAPI.Headset.byChargeState = 2;
            info = protocol.GetPower_WirelessInfo();
            Assert.True(info.bCharging);
            Assert.Equal(0, info.iBattery);
        }

        [Fact]
        public void QueryPowerInfo_KeepsStateForGetPowerInfo()
        {
            HOSTAPI.Headset.usVoltage = 4200;
            protocol.QueryPowerInfo();
            Assert.Equal(100, protocol.GetPowerInfo().iBattery);
        }

        [Fact]
        public void PowerInfo_HeadsetNotPaired_ClearsStateAndReturnsNull()
        {
            protocol.GetPower_WirelessInfo();
            HOSTAPI.Headset.bPaired = false;
            Assert.Null(protocol.GetPower_WirelessInfo());
            Assert.False(protocol.GetPowerInfo().bDonglePair);
            Assert.Equal(0, protocol.GetPowerInfo().iBattery);
        }

        [Fact]
        public void PowerInfo_NoDongle_ReturnsNull()
        {
            HOSTAPI.Headset.bPresent = false;
            Assert.Null(protocol.GetPower_WirelessInfo());
        }

        [Fact]
        public void SetSleepTime_IsReadBackLittleEndian()
        {
            protocol.SetSleepTime(600);
            Assert.Equal(600, HOSTAPI.Headset.usSleepTime);
            Assert.Equal(600, protocol.GetPower_WirelessInfo().iSleepTime);
        }

        [Fact]
        public void SetSleepTime_NotReceivedByTheHeadset_KeepsTheCachedTime()
        {
            HOSTAPI.Headset.usSleepTime = 300;
            protocol.GetPower_WirelessInfo();

            HOSTAPI.Headset.bPresent = false;
            protocol.SetSleepTime(600);
            Assert.Equal(300, protocol.GetPowerInfo().iSleepTime);

            HOSTAPI.Headset.bPresent = true;
            HOSTAPI.Headset.bPaired = false;
            protocol.SetSleepTime(600);
            Assert.Equal(300, protocol.GetPowerInfo().iSleepTime);
        }

        [Fact]
        public void SetNoiseReduction_OnAndOff()
        {
            protocol.SetNoiseReduction(true);
            Assert.True(protocol.GetPower_WirelessInfo().bNRStatus);
            protocol.SetNoiseReduction(false);
            Assert.False(protocol.GetPower_WirelessInfo().bNRStatus);
        }

        [Fact]
        public void Versions_DongleAndHeadsetAreReadSeparately_HeadsetNeedsPairing()
        {
            HOSTAPI.Headset.strDongleVersion = "0105";
            HOSTAPI.Headset.strHeadsetVersion = "0210";
            Assert.Equal("0105", protocol.GetDongleVersion());
            Assert.Equal("0210", protocol.GetHeadsetVersion());

            HOSTAPI.Headset.bPaired = false;
            Assert.Equal("\0\0\0\0", protocol.GetHeadsetVersion());
        }

        [Fact]
        public void GetMainFrameDir_IsTwoLevelsAboveThePlugin()
        {
            string dir = Path.GetDirectoryName(typeof(Protocol).Assembly.Location);
            Assert.Equal(Directory.GetParent(Directory.GetParent(dir).FullName).FullName, protocol.GetMainFrameDir());
        }
    }
}
