using System;
using System.IO;
using System.Linq;
using ZENDEVIA;
using GladiusII_Origin_COD;
using Xunit;

namespace Tests_ZENDEVIA
{
    // The data behind the host API (GetFwInfo, SetEffect, Get/SetFrame, stats) and the firmware update decision.
    public class ProtocolTests
    {
        private readonly Protocol protocol = new Protocol();
        private readonly FakeCore mouse;

        public ProtocolTests()
        {
            mouse = new FakeCore(protocol);
        }

        [Fact]
        public void GetVersion_ReadsStateReport()
        {
            mouse.Reply = r => FakeCore.State(0x04, 0x02, 0x01, 7);
            Assert.Equal("1.02.04", protocol.GetVersion());
            Assert.Equal(new byte[] { 0x12, 0x00 }, mouse.Written[0].Take(2));
        }

        [Fact]
        public void GetVersion_NoAnswer_ReturnsNull()
        {
            mouse.Reply = r => null;
            Assert.Null(protocol.GetVersion());
        }

        [Fact]
        public void CheckLocalFwVersion_UpdateOnlyWhenToolVersionIsNewer()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(Protocol).Assembly.Location), "Upgrade_GladiusII_Core");
            Directory.CreateDirectory(dir);
            try
            {
                mouse.Reply = r => FakeCore.State(0x09, 0x02, 0x01, 7);          // device 1.02.09
                File.WriteAllText(Path.Combine(dir, "Version.ini"), "[App]\nVersion=1.10.00\n");
                Assert.True(protocol.CheckLocalFwVersion());
                File.WriteAllText(Path.Combine(dir, "Version.ini"), "[App]\nVersion=1.02.09\n");
                Assert.False(protocol.CheckLocalFwVersion());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
            Assert.False(protocol.CheckLocalFwVersion());                       // no tool shipped: no update
        }

        [Fact]
        public void GetKeyStats_DistanceInCentimetresFromDpi()
        {
            mouse.Reply = r =>
            {
                if (r[1] == 0x00)
                    return FakeCore.State(0, 0, 1, 7);                             // 800 DPI
                byte[] c = new byte[64];
                c[0] = 0x12; c[1] = 0x02; c[4] = 5; c[6] = 7;
                BitConverter.GetBytes(8000).CopyTo(c, 8);
                return c;
            };
            KeyCount count = protocol.GetKeyStats();
            Assert.Equal(5, count.iLeftButton);
            Assert.Equal(7, count.iRightButton);
            Assert.Equal(25, count.iDistance);
        }

        [Fact]
        public void SetKeyLog_StatsModeOnAndOff()
        {
            Assert.True(protocol.SetKeyLog(1, true));
            protocol.SetKeyLog(1, false);
            Assert.Equal(new byte[] { 0x51, 0x36, 0, 0, 1, 1 }, mouse.Written[0].Take(6));
            Assert.Equal(0, mouse.Written[1][5]);
        }

        [Fact]
        public void Frames_SetAndGet()
        {
            Assert.True(protocol.SetFrame(7));
            Assert.Equal(new byte[] { 0x60, 0x01, 0, 0, 7 }, mouse.Written[0].Take(5));
            mouse.Reply = r => { byte[] a = (byte[])r.Clone(); a[4] = 9; return a; };
            Assert.Equal(9, protocol.GetFrame());
        }

        [Fact]
        public void SyncEffect_MapsHostEffectToDeviceEffect()
        {
            Lighting.getInstance().SetSyncEffect(2, 10, 20, 30);
            Lighting.getInstance().SetSyncEffect(4, 10, 20, 30);
            Assert.Single(mouse.Written);
            Assert.Equal(new byte[] { 0x51, 0x28, 3, 0, 1, 4, 10, 20, 30 }, mouse.Written[0].Take(9));
        }
    }
}
