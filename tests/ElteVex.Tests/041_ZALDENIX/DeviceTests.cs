using System;
using System.Linq;
using System.Runtime.InteropServices;
using IxdaDex;
using Xunit;

namespace Tests_ZALDENIX
{
    using Interface = global::ZALDENIX.Interface;
    // What the lighting and custom-effect pages send through Interface, as the keyboard receives it.
    [Collection("ZALDENIX keyboard")]
    public class DeviceTests
    {
        public DeviceTests() { Keyboard.Open(); }

        [Fact]
        public void FirmwareInfo_IsTheKeyboardsVersion_WithNoUpdater()
        {
            Assert.Equal(new[] { "10205" }, Keyboard.FwInfo.VERSION);   // the stand-in reports 5, 2, 1
            Assert.Equal(new[] { 0 }, Keyboard.FwInfo.AVAILABLE);
        }

        [Fact]
        public void Effect_IsSentThenSaved()
        {
            // Lighting.LoadDefault, profile 1: Color Cycle, speed 3, brightness 100.
            var data = new[] { new EffectModeData { iSpeed = 3, byteSelectedEffect = 2, byteLightness = 100 } };

            Assert.True(Interface.getInstance().setEffect(2, data));

            Assert.Equal(new byte[] { 0x51, 0x2C, 2, 0, 3, 100 }, Keyboard.Written[0].Take(6).ToArray());
            Assert.Equal(new byte[] { 0x50, 0x55 }, Keyboard.Written.Last().Take(2).ToArray());
        }

        [Fact]
        public void MultiStatic_KeyColoursAreSentThenSaved()
        {
            var info = new ProtocolInfo();
            info.multiColor.byteLightness[0, 1] = 100;
            info.multiColor.byteColor[0, 1, 0] = 255;
            info.multiColor.byteColor[0, 1, 2] = 16;

            Assert.True(Interface.getInstance().setMultiStatic(info));

            Assert.Equal(new byte[] { 0x51, 0xA8 }, Keyboard.Written[0].Take(2).ToArray());
            Assert.Equal(new byte[] { 100, 255, 0, 16 }, Keyboard.Written[0].Skip(8).Take(4).ToArray());   // key [0,1]
            Assert.Equal(new byte[] { 0x50, 0x55 }, Keyboard.Written.Last().Take(2).ToArray());
        }

        [Fact]
        public void EffectGroups_KeyMapThenEffects_RippleKeepsItsKeyIndex()
        {
            // Customize_Effect's save: every group starts with no effect (0xFF); the key map goes first (3 reports),
            // then the groups' effects, 4 to a report; a Ripple group (0x04) also sends its key index (0x91), a
            // Static group (0x01) does not; then the keyboard saves.
            var info = new ProtocolInfo();
            info.groupMap.byteSelectEffect[1, 7] = 1;
            info.groupMap.byteSelectEffect[2, 6] = 2;
            info.groupMap.effectModeData = Enumerable.Range(0, 104).Select(i => new EffectModeData()).ToArray();
            info.groupMap.effectModeData[0].byteSelectedEffect = 0x01;
            info.groupMap.effectModeData[1].byteSelectedEffect = 0x04;

            Assert.True(Interface.getInstance().setEffectGroup(info));

            Assert.All(Keyboard.Written.Take(3), r => Assert.Equal(0xA0, r[1]));
            Assert.Equal(new byte[] { 1, 2 }, new[] { Keyboard.Written[0][0x08 + 8 * 1 + 7], Keyboard.Written[0][0x08 + 8 * 2 + 6] });
            Assert.Equal(new[] { 3 }, Keyboard.Written.Select((r, i) => r[1] == 0x91 ? i : -1).Where(i => i >= 0));
            Assert.Equal(new byte[] { 0xA0, 0x01, 0x04, 0xFF }, new[] { Keyboard.Written[4][1], Keyboard.Written[4][0x04], Keyboard.Written[4][0x13], Keyboard.Written[4][0x22] });
            Assert.Equal(new byte[] { 0x50, 0x55 }, Keyboard.Written.Last().Take(2).ToArray());
        }
    }

    // The agent messages (SendDataToAgent) go as COPYDATASTRUCT, which Windows reads in its native layout: on the
    // 64-bit host the data pointer sits after the padded count.
    public class AgentMessageTests
    {
        [Fact]
        public void CopyData_DataPointerAtNativeOffset()
        {
            Type cds = typeof(Interface).Assembly.GetType("ZALDENIX.SendDataToAgent+COPYDATASTRUCT");
            Assert.Equal(2 * IntPtr.Size, Marshal.OffsetOf(cds, "lpData").ToInt32());
        }
    }
}
