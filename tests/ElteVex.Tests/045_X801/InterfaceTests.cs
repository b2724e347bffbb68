using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using DordeLix;
using IxdaDex;
using X801;
using Xunit;

namespace Tests_X801
{
    // The host's calls (UniversalInterface, found by name as the host finds it) and the pages' device calls
    // (Interface) of the X801 plug-in, through 009's Protocol to the keyboard stand-in stubs/interrupttransfer.c,
    // which the test build puts in Protocol/Interrupt beside the test's entry assembly.
    public class InterfaceTests
    {
        [DllImport("kernel32.dll")] static extern IntPtr LoadLibrary(string file);
        [DllImport("kernel32.dll")] static extern IntPtr GetProcAddress(IntPtr module, string name);
        delegate void StoredFn(int code, byte[] report);
        delegate void PressKeyFn(int col, int row);
        delegate void SetLayoutFn(byte size, byte language);
        delegate void MacroFn(int key, byte[] report);

        static readonly object host = Open();

        static object Open()
        {
            Tests_Shared.EntryAssembly.Ensure();
            Assert.True(Protocol.getInstance().LoadLibraryAP());
            return Activator.CreateInstance(typeof(Interface).Assembly.GetType("X801.UniversalInterface"));
        }

        static T Stub<T>(string name)
        {
            string dll = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Protocol", "Interrupt", "InterruptTransfer.dll");
            return Marshal.GetDelegateForFunctionPointer<T>(GetProcAddress(LoadLibrary(dll), name));
        }

        static byte[] Stored(int code)
        {
            byte[] report = new byte[64];
            Stub<StoredFn>("ITStub_Stored")(code, report);
            return report;
        }

        static object Call(string method, params object[] args) => host.GetType().GetMethod(method).Invoke(host, args);

        [Fact]
        public void ChangeKey_SendsSourceAndTargetKey()
        {
            Assert.True(Interface.getInstance().changeKey(0x0132, 0x0029));

            byte[] r = Stored(0x20);
            Assert.Equal(new byte[] { 0x51, 0x20, 0x32, 0x01, 0x29, 0x00 }, new[] { r[0], r[1], r[2], r[3], r[4], r[5] });
        }

        [Fact]
        public void SetEffect_SendsPresetEffect()
        {
            var data = new EffectModeData[5];
            for (int i = 0; i < 5; i++) data[i] = new EffectModeData();
            data[0].byteSelectedEffect = 1;
            data[0].iSpeed = 30;
            data[0].byteLightness = 75;

            Assert.True(Interface.getInstance().setEffect(1, data));

            byte[] r = Stored(0x2C);
            Assert.Equal(new byte[] { 1, 0, 30, 75 }, new[] { r[2], r[3], r[4], r[5] });
        }

        // A macro file may start with a pause: no key event stands before it to hold it, and the keys still go.
        [Fact]
        public void SetMacro_LeadingDelay_SendsTheKeys()
        {
            Func<int, int, int> layout = Interface.ConvertVirtualKeyCode;
            Interface.ConvertVirtualKeyCode = (iCol, iRow) => X801.KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
            try
            {
                Assert.True(Interface.getInstance().setMacro(1, 1, 0, new[] { "Delay,50", "Press,A,65", "Release,A,65", "1" }));
            }
            finally
            {
                Interface.ConvertVirtualKeyCode = layout;
            }

            byte[] r = new byte[64];
            Stub<MacroFn>("ITStub_Macro")(X801.KeyTable.KEY_CODE[1, 0], r);
            byte a = (byte)X801.KeyTable.KEY_CODE[2, 6];
            Assert.Equal(new byte[] { 3, 0, a, 0x02, 3, 0, a, 0x01, 3, 0, 0xFF }, new[] { r[2], r[3], r[4], r[5], r[6], r[7], r[8], r[9], r[10], r[11], r[12] });
        }

        // The custom-effect save: the groups' effects without a mode are left out and the rest packed four a report.
        [Fact]
        public void SetEffectGroup_SendsOnlyAppliedEffects()
        {
            var info = new ProtocolInfo();
            info.groupMap.effectModeData = new EffectModeData[104];
            for (int i = 0; i < 104; i++)
                info.groupMap.effectModeData[i] = new EffectModeData { byteSelectedEffect = 0 };
            info.groupMap.effectModeData[3].byteSelectedEffect = 0x06;
            info.groupMap.effectModeData[3].byteLightness = 50;
            info.groupMap.effectModeData[40].byteSelectedEffect = 0x01;

            Assert.True(Interface.getInstance().setEffectGroup(info));

            byte[] r = Stored(0xA0);
            Assert.Equal(1, r[3]);
            Assert.Equal(new byte[] { 0x06, 50 }, new[] { r[0x04], r[0x06] });
            Assert.Equal(0x01, r[0x04 + 15]);
            Assert.Equal(0xFF, r[19 + 2 * 15]);
        }

        // Host sync ids 2 (breathing) and 3 (colour cycle) land in the keyboard's two frame counters; 1 (static) has none.
        [Fact]
        public void SyncFrames_MapHostEffectIds()
        {
            Call("SetFrame", 2, 9);
            Assert.Equal(9, (int)Call("GetFrame", 2));
            Call("SetFrame", 3, 4);
            Assert.Equal(4, (int)Call("GetFrame", 3));
            Assert.Equal(0, (int)Call("GetFrame", 1));
        }

        [Fact]
        public void KeyStats_CountKeysPressedWhileOn()
        {
            Call("EnableStatsMode");
            Stub<PressKeyFn>("ITStub_PressKey")(3, 2);
            Stub<PressKeyFn>("ITStub_PressKey")(3, 2);
            Stub<PressKeyFn>("ITStub_PressKey")(15, 7);
            Call("DisableStatsMode");
            Stub<PressKeyFn>("ITStub_PressKey")(15, 7);

            var stats = (int[,])Call("GetKeyStats");
            Assert.Equal(2, stats[3, 2]);
            Assert.Equal(1, stats[15, 7]);
            Assert.Equal(0, stats[0, 0]);
        }

        [Fact]
        public void GetLayoutInfo_NamesTheKeyboardsLanguage()
        {
            try
            {
                Stub<SetLayoutFn>("ITStub_SetLayout")(2, 3);
                var de = (ElteVex.KeyTable.KeyboardLayoutInfo)Call("GetLayoutInfo");
                Assert.Equal(2, de.iLayout);
                Assert.Equal("DE", de.strLanguage);

                Stub<SetLayoutFn>("ITStub_SetLayout")(1, 2);
                Assert.Equal("US", ((ElteVex.KeyTable.KeyboardLayoutInfo)Call("GetLayoutInfo")).strLanguage);
            }
            finally
            {
                Stub<SetLayoutFn>("ITStub_SetLayout")(1, 2);
            }
        }

        [Fact]
        public void CopyData_DataPointerAtNativeOffset()
        {
            // The agent messages (SendDataToAgent out, Receive in) in the native COPYDATASTRUCT layout of the
            // process, 64-bit too: lpData after dwData and the padded cbData.
            foreach (string name in new[] { "X801.SendDataToAgent+COPYDATASTRUCT", "X801.Receive+COPYDATASTRUCT" })
                Assert.Equal(2 * IntPtr.Size, Marshal.OffsetOf(typeof(Interface).Assembly.GetType(name), "lpData").ToInt32());
        }
    }
}
