using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests_GladiusIIWireless
{
    using Device = global::ALROVAN.Protocol;
    using Protocol = global::Gladius_II_Wireless.Protocol;

    // In 036's ProtocolTests' collection (xunit's name for a class without one): both put their own ALROVAN.Protocol
    // in as its instance, so they must not run side by side.
    [Collection("Test collection for Tests_ALROVAN.ProtocolTests")]
    public class LightingProtocolTests
    {
        // Stand-in for the mouse behind InterruptTransfer.dll (test use only): it takes the place of 036's Protocol
        // write call, keeps every report written and answers as the mouse does: an echo of a write (its acknowledgement
        // flag), the lighting report for a 0x12 0x03 read (handed to the read callback's handler), or nothing.
        class FakeMouse
        {
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            public readonly List<byte[]> Written = new List<byte[]>();
            public byte[] LightingReply;
            readonly Device m_device = new Device();   // becomes Device.getInstance()

            public FakeMouse()
            {
                FieldInfo write = typeof(Device).GetField("m_InterruptTransfer_Write", Private);
                write.SetValue(m_device, Delegate.CreateDelegate(write.FieldType, this, typeof(FakeMouse).GetMethod(nameof(Write))));
            }

            public bool Write(IntPtr hDevice, byte byteReportId, byte[] byteOut)
            {
                Written.Add((byte[])byteOut.Clone());
                if (byteOut[0] == 0x51 && byteOut[1] == 0x28)
                    typeof(Device).GetField("m_bSetEffct", Private).SetValue(m_device, true);
                else if (byteOut[0] == 0x50 && byteOut[1] == 0x03)
                    typeof(Device).GetField("m_bSaveProfile", Private).SetValue(m_device, true);
                else if (byteOut[0] == 0x12 && byteOut[1] == 0x03 && LightingReply != null)
                    typeof(Device).GetMethod("GetEffectInfo_CBFunc", Private).Invoke(m_device, new object[] { LightingReply });
                return true;
            }
        }

        [Fact]
        public void GetEffectInfo_ReadsTheThreeZonesIntoTheFamilyRecord()
        {
            var mouse = new FakeMouse();
            var reply = new byte[64];
            new byte[] { 0x12, 0x03, 0, 0, 4, 3, 255, 0, 128, 2, 1, 0, 255, 0, 6, 4, 1, 2, 3, 0, 1, 1 }.CopyTo(reply, 0);
            mouse.LightingReply = reply;

            var info = Protocol.getInstance().GetEffectInfo();

            Assert.Equal(new byte[] { 0x12, 0x03, 0, 0 }, mouse.Written[0].Take(4));
            Assert.Equal(new[] { 4, 3, 255, 0, 128 }, new[] { info.iLogoEffectIndex, info.iLogoBrightness, info.iLogoColorR, info.iLogoColorG, info.iLogoColorB });
            Assert.Equal(new[] { 2, 1, 0, 255, 0 }, new[] { info.iMouseWheelEffectIndex, info.iMouseWheelBrightness, info.iMouseWheelColorR, info.iMouseWheelColorG, info.iMouseWheelColorB });
            Assert.Equal(new[] { 6, 4, 1, 2, 3 }, new[] { info.iBaseEffectIndex, info.iBaseBrightness, info.iBaseColorR, info.iBaseColorG, info.iBaseColorB });
            Assert.Equal(1, info.iDirection);
            Assert.True(info.bRandom);
        }

        [Fact]
        public void GetEffectInfo_WithoutReply_ReturnsNull()
        {
            new FakeMouse();
            Assert.Null(Protocol.getInstance().GetEffectInfo());
        }

        [Fact]
        public void SetEffct_WritesOneZoneThenSavesTheProfile()
        {
            var mouse = new FakeMouse();

            // The page's Save for the wheel alone (area 1): Reactive (device code 4) at 75 %, colour 10/20/30.
            Assert.True(Protocol.getInstance().SetEffct(4, 0x01, 0x03, 0, 0, 10, 20, 30, false));
            Assert.True(Protocol.getInstance().SaveProfile());

            Assert.Equal(new byte[] { 0x51, 0x28, 1, 0, 4, 3, 10, 20, 30, 0, 0, 0 }, mouse.Written[0].Take(12));
            Assert.Equal(new byte[] { 0x50, 0x03 }, mouse.Written[1].Take(2));
        }
    }
}
