using System;
using System.Linq;
using System.Runtime.InteropServices;
using GladiusII_Origin_COD;
using P508;
using Xunit;

namespace Tests_P508
{
    using Define = global::P508.Define;
    using DeviceInfo = global::P508.DeviceInfo;
    using KeyCode = global::P508.KeyCode;

    public class ProtocolTests
    {
        static byte[] Head(byte[] report, int n) => report.Take(n).ToArray();

        // The mouse answers a read with its request header and the given bytes from byte 4 on.
        static Func<byte[], byte[]> Answer(Func<byte[], byte[]> data) => request =>
        {
            byte[] reply = (byte[])request.Clone();
            data(request)?.CopyTo(reply, 4);
            return reply;
        };

        [Fact]
        public void DeviceState_AndBothFirmwareVersions()
        {
            var protocol = new Protocol();
            var mouse = new FakeMouse(protocol)
            {
                Reply = Answer(request => request[2] == 0x01 ? new byte[] { 0x10, 0x03, 0x02, 0x00 }
                                                             : new byte[] { 0x05, 0x02, 0x01, 0x00, 3, 0, 2, 1, 15 })
            };

            DeviceState state = protocol.GetDeviceInfo();
            Assert.Equal(2, state.iCurrentProfileIndex);
            Assert.Equal(1600, state.iCurrentDPI);

            Assert.Equal("1.02.05", protocol.GetMouseVersion());
            Assert.Equal("2.03.10", protocol.GetDongleVersion());
            Assert.Equal(new byte[] { 0x12, 0x00, 0x01 }, Head(mouse.Written.Last(), 3));
        }

        [Fact]
        public void MouseIsAlive_FollowsTheDonglesAnswer()
        {
            var protocol = new Protocol();
            bool bAwake = true;
            var mouse = new FakeMouse(protocol) { Reply = Answer(request => new byte[] { (byte)(bAwake ? 1 : 0) }) };

            Assert.True(protocol.MouseIsAlive());
            Assert.Equal(new byte[] { 0x12, 0x00, 0x02 }, Head(mouse.Written[0], 3));
            bAwake = false;
            Assert.False(protocol.MouseIsAlive());
            Assert.True(DeviceInfo.getInstance().bNoDevice);
        }

        [Fact]
        public void Stats_SwitchOnAndOff_AndDistanceInCentimetres()
        {
            var protocol = new Protocol();
            var mouse = new FakeMouse(protocol)
            {
                Reply = Answer(request => request[0] != 0x12 ? null : request[1] == 0x02
                    ? BitConverter.GetBytes((ushort)120).Concat(BitConverter.GetBytes((ushort)45)).Concat(BitConverter.GetBytes(63000)).ToArray()
                    : new byte[] { 0, 0, 0, 0, 3, 0, 0, 1, 15 })
            };

            protocol.SetKeyLog(1, true);      // the host's EnableStatsMode
            protocol.SetKeyLog(0, true);      // a page shown later keeps the statistics on
            protocol.SetKeyLog(1, false);     // DisableStatsMode
            protocol.SetKeyLog(0, true);
            Assert.Equal(new byte[] { 1, 1, 0, 0 }, mouse.Written.Select(r => r[5]).ToArray());
            Assert.All(mouse.Written, r => Assert.Equal(new byte[] { 0x51, 0x36, 0, 0, 1 }, Head(r, 5)));

            KeyCount stats = protocol.GetKeyStats();
            Assert.Equal(new[] { 120, 45, 100 }, new[] { stats.iLeftButton, stats.iRightButton, stats.iDistance });
        }

        [Fact]
        public void Buttons_ReadInPageOrder_AndChangeKeyWritesBothCodes()
        {
            var protocol = new Protocol();
            ushort[] device = { 0x1F0, 0x1F1, 0x1F2, 0x1E4, 0x1E5, 0x1E6, 0x1E8, 0x1E9 };   // the mouse's own codes
            var mouse = new FakeMouse(protocol)
            {
                Reply = Answer(request => request[1] == 0x05 ? device.SelectMany(BitConverter.GetBytes).ToArray() : null)
            };

            KeyCode key = protocol.GetKeyInfo();
            int[] page = { key.iLeftButton, key.iRightButton, key.iMiddleButton, key.iScrollUp, key.iScrollDown,
                           key.iDPI, key.iLeftBack, key.iLeftFront };
            Assert.Equal(Define.KeyTable.MOUSE_KEY_CODE.Take(8), page);

            // The DPI button to Volume Mute, as Buttons.SaveChanged writes a multimedia function.
            Assert.True(protocol.ChangeKey(Define.KeyTable.MOUSE_KEY_CODE[5], Define.KeyTable.MULTIMEDIA_KEY_CODE[0]));
            Assert.Equal(new byte[] { 0x51, 0x21, 0, 0, 0xE6, 0x01, 0xF4, 0x00 }, Head(mouse.Written.Last(), 8));
        }

        [Fact]
        public void KeyTables_PlaceEachVirtualKeyAtItsDeviceCode()
        {
            // Buttons.SaveChanged finds a key's device code (042's table) at the place of its virtual-key code
            // (the library's table, which adds the ISO key): every key of 042's layout sits at the same place.
            int[,] vk = CymeRix.KeyTable.VIRTUAL_KEY_CODE;
            for (int row = 0; row < 16; row++)
                for (int col = 0; col < 8; col++)
                    if (vk[row, col] != 0)
                        Assert.Equal(vk[row, col], Define.KeyTable.VIRTUAL_KEY_CODE[row, col]);
            Assert.Equal("A", Define.KeyTable.KEY_NAME[2, 6]);
            Assert.Equal(65, Define.KeyTable.VIRTUAL_KEY_CODE[2, 6]);
        }

        [Fact]
        public void Performance_ReadsBackEachSettingWritten()
        {
            var protocol = new Protocol();
            var values = new byte[14];
            var mouse = new FakeMouse(protocol)
            {
                Reply = Answer(request =>
                {
                    if (request[0] == 0x51)
                        Array.Copy(request, 4, values, 2 * request[2], 2);
                    return request[0] == 0x12 ? values : null;
                })
            };

            int[] settings = { 143, 7, 3, 7, 1, 9, 4 };   // DPI 7200 and 400, 1000 Hz, 32 ms, straight, acc 9, dec 4
            for (int type = 0; type < settings.Length; type++)
                Assert.True(protocol.SetPerformance(type, settings[type]));
            Assert.Equal(new byte[] { 0x51, 0x31, 0, 0, 143, 0 }, Head(mouse.Written[0], 6));

            PerformanceInfo info = protocol.GetPerformanceInfo();
            Assert.Equal(settings, new[] { info.iDPI1, info.iDPI2, info.iPollingRate, info.iButtonResponse, info.iSnap,
                                           info.iAcceleration, info.iDeceleration });
        }

        [Fact]
        public void Calibration_WritesSurfaceAndDistance_AndReadsState()
        {
            var protocol = new Protocol();
            byte[] state = { 1, 0, 0x0a, 2 };
            var mouse = new FakeMouse(protocol) { Reply = Answer(request => request[0] == 0x12 ? state : null) };

            protocol.SetCalibration(0x00, 0x0a, 2);     // preset surface 1, high lift-off
            protocol.SetCalibration(0xff, 0xff, 1);     // calibration off
            Assert.Equal(new byte[] { 0x51, 0x35, 0x00, 0, 0x0a, 2 }, Head(mouse.Written[0], 6));
            Assert.Equal(new byte[] { 0x51, 0x35, 0xff, 0, 0xff, 1 }, Head(mouse.Written[1], 6));

            CalibrationInfo info = protocol.GetCalibrationInfo();
            Assert.Equal((true, 0, 0x0a, 2), (info.bEnable, info.iType, info.iSurface, info.iDistance));
            state[0] = 0;
            Assert.False(protocol.GetCalibrationInfo().bEnable);
        }

        [Fact]
        public void Power_ReadsBatteryLevelAndSleepTime()
        {
            var protocol = new Protocol();
            var mouse = new FakeMouse(protocol) { Reply = Answer(request => new byte[] { 3, 4 }) };

            S54WL.Power_WirelessInfo info = protocol.GetPower_WirelessInfo();

            Assert.Equal(new byte[] { 0x12, 0x07 }, Head(mouse.Written[0], 2));
            Assert.Equal(3, info.iBattery);     // 75 %
            Assert.Equal(4, info.iSleepMode);   // 10 minutes
        }

        [Fact]
        public void Command_WithoutAcknowledgement_ReturnsFalse()
        {
            var protocol = new Protocol();
            var mouse = new FakeMouse(protocol) { Reply = request => null };

            Assert.False(protocol.ChangeProfile(1));
            Assert.Equal(new byte[] { 0x50, 0x02, 1 }, Head(mouse.Written[0], 3));
            Assert.Null(protocol.GetKeyInfo());
        }

        [Fact]
        public void CopyData_StringPointerWhereWindowsReadsIt()
        {
            // WM_COPYDATA to the host (SendDataToMainFrame) and the macro agent (SendDataToAgent) in the native
            // COPYDATASTRUCT layout of the process, 64-bit too (the host runs as AnyCPU): lpData after dwData and cbData.
            foreach (string name in new[] { "P508.SendDataToMainFrame+COPYDATASTRUCT", "P508.SendDataToAgent+COPYDATASTRUCT" })
                Assert.Equal(2 * IntPtr.Size, Marshal.OffsetOf(typeof(Protocol).Assembly.GetType(name), "lpData").ToInt32());
        }

        [Fact]
        public void SendInput_EventWhereWindowsReadsIt()
        {
            // The macro's key and mouse events (VirtualKeys) in the native INPUT layout of the process, 64-bit too:
            // the event after the type at pointer alignment, and the size that SendInput checks.
            Type input = typeof(Protocol).Assembly.GetType("P508.VirtualKeys+Input");
            foreach (var field in input.GetFields().Where(f => f.Name != "type"))
                Assert.Equal(IntPtr.Size, Marshal.OffsetOf(input, field.Name).ToInt32());
            Assert.Equal(IntPtr.Size == 8 ? 40 : 28, Marshal.SizeOf(input));
        }
    }
}
