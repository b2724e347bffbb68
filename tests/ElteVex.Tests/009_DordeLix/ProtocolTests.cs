using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using DordeLix;
using IxdaDex;
using Xunit;

namespace Tests_DordeLix
{
    // The keyboard is stubs/interrupttransfer.c, built by the test build as Protocol/Interrupt/InterruptTransfer.dll
    // in the test folder, where Protocol loads it from.
    public class ProtocolTests
    {
        [DllImport("kernel32.dll")] static extern IntPtr LoadLibrary(string file);
        [DllImport("kernel32.dll")] static extern IntPtr GetProcAddress(IntPtr module, string name);
        delegate void LastWriteFn(byte[] report);

        static readonly Protocol protocol = Open();

        static Protocol Open()
        {
            Tests_Shared.EntryAssembly.Ensure();
            Assert.True(Protocol.getInstance().LoadLibraryAP());
            return Protocol.getInstance();
        }

        static byte[] LastReport()
        {
            string dll = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Protocol", "Interrupt", "InterruptTransfer.dll");
            IntPtr fn = GetProcAddress(LoadLibrary(dll), "ITStub_LastWrite");
            byte[] report = new byte[64];
            Marshal.GetDelegateForFunctionPointer<LastWriteFn>(fn)(report);
            return report;
        }

        [Fact]
        public void SetLightSetting_PacksEffectReport()
        {
            var info = new ProtocolInfo { nChooseCustom = 0 };
            info.effectModeData = new[] { new EffectModeData {
                byteSelectedEffect = (byte)LED_MODE.Breathing, iSpeed = 3, byteLightness = 75,
                byteSingleDouble = 1, byteRandColor = 0, byteDirection = 2, byteWidth = 1,
                byteColorLevel1 = new byte[] { 10, 20, 30 }, byteColorLevel2 = new byte[] { 40, 50, 60 },
                byteBackgroundR = 7, byteBackgroundG = 8, byteBackgroundB = 9 } };

            Assert.True(protocol.setWritableData((byte)Command.SetWritableData_LightSetting, info));

            byte[] r = LastReport();
            Assert.Equal(new byte[] { 0x51, 0x2C, 0x06, 0, 3, 75, 0x10, 2, 1, 10, 20, 30, 40, 50, 60, 7, 8, 9, 0 }, r.Take(19).ToArray());
        }

        [Fact]
        public void Frame_WrittenThenReadBack()
        {
            var info = new ProtocolInfo();
            info.frame.byteBreathing = 12;
            info.frame.byteColorCycle = 34;
            Assert.True(protocol.setWritableData((byte)Command.SetWritableData_Frame, info));

            Assert.True(protocol.getWritableData((byte)Command.GetWritableData_Frame, out ProtocolInfo read));
            Assert.Equal(12, read.frame.byteBreathing);
            Assert.Equal(34, read.frame.byteColorCycle);
        }

        [Fact]
        public void GetInfo_ReadsVersionAndLayout()
        {
            Assert.True(protocol.getInfo((byte)Command.GetInfo_FwVersion, out ProtocolInfo fw));
            Assert.Equal(new byte[] { 0x05, 0x02, 0x01, 0x00 }, fw.fwInfo.byteVersion);

            Assert.True(protocol.getMultiLayout((byte)Command.GetInfo_MultiLayout, out ProtocolInfo layout));
            Assert.Equal(new byte[] { 0x01, 0x02 }, layout.multilayout.byteLayout);
        }

        // The key event switch (0x43, on or off at byte 4) is answered as the keyboard answers 0x43 0x00.
        [Fact]
        public void SetKeyEvent_TheKeyboardsAnswerEndsTheWait()
        {
            Assert.True(protocol.setKeyEvent(true));
        }

        [Fact]
        public void MenuOrder_SizedByConstantValue()
        {
            Assert.True(protocol.getConstantValue((byte)Command.GetConstantValue_All, out ProtocolInfo constants));
            var order = new ProtocolInfo();
            order.menuOrder.byteMenuOrder = new byte[] { 1, 2, 3, 0xE0, 0xFF, 6, 7, 8, 9, 10, 11, 12 };
            Assert.True(protocol.setWritableData((byte)Command.SetWritableData_MenuOrder, order));

            Assert.True(protocol.getWritableData((byte)Command.GetWritableData_MenuOrder, out ProtocolInfo read, constants));
            Assert.Equal(order.menuOrder.byteMenuOrder, read.menuOrder.byteMenuOrder);
        }

        [Fact]
        public void MacroFlash_PacksKeyEvents()
        {
            var source = new ProtocolInfo();
            source.macroChoose.byteMacroKeyByte = 0x22;
            var macro = new ProtocolInfo();
            macro.macroFlash.nLength = 15;
            macro.macroFlash.macroSettings = new MacroSettings[15];
            for (int i = 0; i < 15; i++)
                macro.macroFlash.macroSettings[i] = new MacroSettings { byteKeyByte = 0x04, strKeyEvent = "010", byteTimer = new byte[] { 3, 0 } };
            macro.macroFlash.macroSettings[0] = new MacroSettings { byteKeyByte = 0xF0, strKeyEvent = "001", byteTimer = new byte[] { 5, 1 } };

            Assert.True(protocol.executeMacroFlash(1, source, macro));

            Assert.Equal(new byte[] { 0x53, 0x22, 15, 1, 0xF0, 0x12, 5, 1, 0x04, 0x01, 3, 0 }, LastReport().Take(12).ToArray());
        }

        [Fact]
        public void GroupMapping_SendsKeyMatrixInThreePackets()
        {
            var info = new ProtocolInfo();
            info.groupMap.byteEffectIndex = 0;
            info.groupMap.byteSelectEffect[14, 0] = 5;
            info.groupMap.byteSelectEffect[15, 7] = 9;

            Assert.True(protocol.setCEWritableData((byte)Command.SetWritableData_GroupMapping, 0, info));

            byte[] r = LastReport();
            Assert.Equal(new byte[] { 0x51, 0xA0, 0, 0, 0x0E, 0x02 }, r.Take(6).ToArray());
            Assert.Equal(5, r[8]);
            Assert.Equal(9, r[8 + 15]);
        }
    }
}
