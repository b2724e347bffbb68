using System;
using System.Linq;
using System.Runtime.InteropServices;
using ALROVAN;
using Xunit;

namespace Tests_ALROVAN
{
    using Define = global::ALROVAN.Define;
    public class ProtocolTests
    {
        static byte[] Head(byte[] report, int n) => report.Take(n).ToArray();

        [Fact]
        public void SetEffct_WritesLightingReportThenSaves()
        {
            var protocol = new Protocol();
            var mouse = new FakeMouse(protocol);

            Assert.True(protocol.SetEffct(5, (int)Protocol.ZONE.MAX, (int)Protocol.BRIGHTNESS.LEVEL100, (int)Protocol.DIRECTION.LH, 7, 10, 20, 30, true));
            Assert.True(protocol.SaveProfile());

            Assert.Equal(new byte[] { 0x51, 0x28, 3, 0, 5, 4, 10, 20, 30, 1, 1, 7 }, Head(mouse.Written[0], 12));
            Assert.Equal(new byte[] { 0x50, 0x03 }, Head(mouse.Written[1], 2));
        }

        [Fact]
        public void SetEffct_WithoutAcknowledgement_ReturnsFalse()
        {
            var protocol = new Protocol();
            var mouse = new FakeMouse(protocol) { Reply = request => null };

            Assert.False(protocol.SetEffct(0, (int)Protocol.ZONE.LOGO, 0, 0, 0, 1, 2, 3));
        }

        [Fact]
        public void ChangeKey_WritesButtonAndTargetCodesLittleEndian()
        {
            var protocol = new Protocol();
            var mouse = new FakeMouse(protocol);

            // Button 8 to the first multimedia key, as the Buttons page saves it.
            Assert.True(protocol.ChangeKey(Define.KeyTable.MOUSE_KEY_CODE[7], Define.KeyTable.MULTIMEDIA_KEY_CODE[0]));

            Assert.Equal(new byte[] { 0x51, 0x21, 0, 0, 0xE1, 0x01, 0xF4, 0x00 }, Head(mouse.Written[0], 8));
        }

        [Fact]
        public void GetKeyInfo_ReadsBothPagesAndDefaultsMatchMouseFunctions()
        {
            var protocol = new Protocol();
            int[] page0 = { 496, 497, 498, 484, 485, 486, 488, 489 };
            int[] page1 = { 481, 482 };
            var mouse = new FakeMouse(protocol)
            {
                Reply = request =>
                {
                    byte[] reply = (byte[])request.Clone();
                    int[] codes = request[2] == 0 ? page0 : page1;
                    for (int i = 0; i < codes.Length; i++)
                        BitConverter.GetBytes((ushort)codes[i]).CopyTo(reply, 4 + 2 * i);
                    return reply;
                }
            };

            KeyCode key = protocol.GetKeyInfo();

            Assert.Equal(new byte[] { 0x12, 0x05, 1 }, Head(mouse.Written[1], 3));
            int[] buttons = { key.iLeftButton, key.iRightButton, key.iMiddleButton, key.iScrollUp, key.iScrollDown,
                              key.iButton4, key.iButton5, key.iButton6, key.iButton7 };
            // Every default button code is the button's own code and is one of the mouse functions the page lists.
            Assert.Equal(Define.KeyTable.MOUSE_KEY_CODE.Take(9), buttons);
            Assert.All(buttons, code => Assert.Contains(code, Define.KeyTable.SOURCE_MOUSE_KEY_CODE));
        }

        [Fact]
        public void GetKeyStats_GivesClicksAndDistanceInCentimetres()
        {
            var protocol = new Protocol();
            var mouse = new FakeMouse(protocol)
            {
                Reply = request =>
                {
                    byte[] reply = (byte[])request.Clone();
                    if (request[1] == 0x02)
                    {
                        BitConverter.GetBytes((ushort)1200).CopyTo(reply, 4);
                        BitConverter.GetBytes((ushort)34).CopyTo(reply, 6);
                        BitConverter.GetBytes(80000).CopyTo(reply, 8);
                    }
                    else
                    {
                        reply[4] = 1;       // firmware version 1.0.0.0
                        reply[12] = 7;      // current DPI (7 + 1) * 100 = 800
                    }
                    return reply;
                }
            };

            KeyCount stats = protocol.GetKeyStats();

            Assert.Equal(1200, stats.iLeftButton);
            Assert.Equal(34, stats.iRightButton);
            Assert.Equal(254, stats.iDistance);   // 80000 counts / 800 DPI = 100 inches
        }

        [Fact]
        public void CopyData_StringPointerWhereWindowsReadsIt()
        {
            // WM_COPYDATA to the host (SendDataToMainFrame) and the macro agent (SendDataToAgent) in the native
            // COPYDATASTRUCT layout of the process, 64-bit too: lpData after dwData and cbData.
            foreach (string name in new[] { "ALROVAN.SendDataToMainFrame+COPYDATASTRUCT", "ALROVAN.SendDataToAgent+COPYDATASTRUCT" })
                Assert.Equal(2 * IntPtr.Size, Marshal.OffsetOf(typeof(Protocol).Assembly.GetType(name), "lpData").ToInt32());
        }

        [Fact]
        public void SendInput_EventWhereWindowsReadsIt()
        {
            // The macro's key and mouse events (VirtualKeys) in the native INPUT layout of the process, 64-bit too:
            // the event after the type at pointer alignment, and the size that SendInput checks.
            Type input = typeof(Protocol).Assembly.GetType("ALROVAN.VirtualKeys+Input");
            foreach (var field in input.GetFields().Where(f => f.Name != "type"))
                Assert.Equal(IntPtr.Size, Marshal.OffsetOf(input, field.Name).ToInt32());
            Assert.Equal(IntPtr.Size == 8 ? 40 : 28, Marshal.SizeOf(input));
        }
    }
}
