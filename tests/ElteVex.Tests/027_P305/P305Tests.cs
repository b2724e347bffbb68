using System;
using System.Linq;
using P305;
using Xunit;

namespace Tests_P305
{
    using Define = global::P305.Define;

    public class P305Tests
    {
        // Buttons page, Save: button 8 gets the first multimedia key, then the page reads the buttons back.
        [Fact]
        public void ChangeKey_ThenGetKeyInfo_ReadsTheButtonsInPageOrder()
        {
            var protocol = new Protocol();
            var mouse = new P305Mouse(protocol);

            Assert.True(protocol.ChangeKey(Define.KeyTable.MOUSE_KEY_CODE[7], Define.KeyTable.MULTIMEDIA_KEY_CODE[0]));
            Assert.True(protocol.SaveProfile());
            var keys = protocol.GetKeyInfo();

            Assert.Equal(new byte[] { 0x51, 0x21, 0, 0, 0xE4, 0x01, 0xF4, 0x00 }, mouse.Written[0].Take(8).ToArray());
            Assert.Equal(new byte[] { 0x50, 0x03 }, mouse.Written[1].Take(2).ToArray());
            Assert.Equal(new[] { 496, 497, 498, 488, 489, 486, 487, 244, 485 },
                new[] { keys.iLeftButton, keys.iRightButton, keys.iMiddleButton, keys.iScrollUp, keys.iScrollDown, keys.iDPI1, keys.iDPI2, keys.iButton4, keys.iButton5 });
        }

        // Performance page, Save then show: every setting written comes back in its place.
        [Fact]
        public void SetPerformance_ThenGetPerformanceInfo_ReadsTheSettingsBack()
        {
            var protocol = new Protocol();
            var mouse = new P305Mouse(protocol);

            protocol.SetPerformance((int)enPerformanceType.DPI1, 2);
            protocol.SetPerformance((int)enPerformanceType.DPI2, 6);
            protocol.SetPerformance((int)enPerformanceType.DPI3, 14);
            protocol.SetPerformance((int)enPerformanceType.DPI4, 50);
            protocol.SetPerformance((int)enPerformanceType.POLLING_RATE, (int)enPollingRate.RATE_500);
            protocol.SetPerformance((int)enPerformanceType.BUTTON_RESPONSE, (int)enBtnResponce.RESPONCE_32);
            protocol.SetPerformance((int)enPerformanceType.ANGLE_SNAPPING, (int)enAngleSnapping.STRAIGHT_LINE);
            var info = protocol.GetPerformanceInfo();

            Assert.Equal(new byte[] { 0x51, 0x31, 5, 0, 7, 0 }, mouse.Written[5].Take(6).ToArray());
            Assert.Equal(new[] { 2, 6, 14, 50, 2, 7, 1 },
                new[] { info.iDPI1, info.iDPI2, info.iDPI3, info.iDPI4, info.iPollingRate, info.iButtonResponse, info.iSnap });
        }

        // A mouse that does not answer: the page gets no record once the wait times out.
        [Fact]
        public void GetKeyInfo_WithoutAnswer_ReturnsNull()
        {
            var protocol = new Protocol();
            new P305Mouse(protocol) { Silent = true };

            Assert.Null(protocol.GetKeyInfo());
        }

        // Key assignment: KeyAssignment.ParserKey walks 25 system keys and 79 keys that end a combination, and
        // Buttons.SaveChanged turns a single key's virtual-key code into the mouse's code through the key tables.
        [Fact]
        public void KeyTables_GiveEveryAssignableKeyANameAndADeviceCode()
        {
            Assert.True(Define.KeyTable.KEY_NAME_SYSTEM_KEY.Length >= 25 && Define.KeyTable.KEY_NAME_SYSTEM_KEY_S.Length >= 25 && Define.KeyTable.KEY_CODE_SYSTEM_KEY.Length >= 25);
            Assert.Equal(79, Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S.Length);
            Assert.Equal(79, Define.KeyTable.KEY_CODE_COMBINE_KEY_NORMAL.Length);
            for (int i = 0; i < 79; i++)
            {
                int vk = Define.KeyTable.KEY_CODE_COMBINE_KEY_NORMAL[i];
                int place = Enumerable.Range(0, 128).First(p => Define.KeyTable.VIRTUAL_KEY_CODE[p / 8, p % 8] == vk);
                Assert.NotEqual(0, Define.KeyTable.KEY_CODE[place / 8, place % 8]);
                Assert.Equal(Define.KeyTable.KEY_NAME[place / 8, place % 8], Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[i]);
            }
            Assert.Equal("A", Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[0]);
        }
    }
}
