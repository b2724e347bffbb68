using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using IxdaDex;
using Xunit;

namespace Tests_IxdaDex
{
    // The FLARE keyboard plug-in's calls that reach the keyboard: the host's (UniversalInterface, found by name as the
    // host finds it), the Lighting page's effect and the key-assignment page's Windows shortcuts, through 045's
    // Interface and 009's Protocol to the keyboard stand-in stubs/interrupttransfer.c (Protocol/Interrupt beside the
    // test's entry assembly).
    public class KeyboardTests
    {
        [DllImport("kernel32.dll")] static extern IntPtr LoadLibrary(string file);
        [DllImport("kernel32.dll")] static extern IntPtr GetProcAddress(IntPtr module, string name);
        delegate void ReportFn(int code, byte[] report);
        delegate void PressKeyFn(int col, int row);
        delegate void SetLayoutFn(byte size, byte language);

        static readonly object host = Open();

        static object Open()
        {
            Tests_Shared.EntryAssembly.Ensure();
            Assert.True(DordeLix.Protocol.getInstance().LoadLibraryAP());
            return Activator.CreateInstance(typeof(ProtocolDefine).Assembly.GetType("IxdaDex.UniversalInterface"));
        }

        static T Stub<T>(string name)
        {
            string dll = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Protocol", "Interrupt", "InterruptTransfer.dll");
            return Marshal.GetDelegateForFunctionPointer<T>(GetProcAddress(LoadLibrary(dll), name));
        }

        static byte[] Report(string stub, int code)
        {
            byte[] report = new byte[64];
            Stub<ReportFn>(stub)(code, report);
            return report;
        }

        static object Call(string method, params object[] args) => host.GetType().GetMethod(method).Invoke(host, args);

        // Lighting.SaveEffect names the effect by EFFECT; the keyboard gets its number (Wave is 4).
        [Fact]
        public void LightingEffect_ReachesKeyboardAsItsNumber()
        {
            var data = new EffectModeData[5];
            for (int i = 0; i < 5; i++) data[i] = new EffectModeData();
            data[0].byteSelectedEffect = Convert.ToByte(EFFECT.WAVE);
            data[0].byteLightness = 100;

            Assert.True(X801.Interface.getInstance().setEffect(EFFECT.WAVE, data));

            byte[] r = Report("ITStub_Stored", 0x2C);
            Assert.Equal(new byte[] { 0x51, 0x2C, 4 }, new[] { r[0], r[1], r[2] });
        }

        // Customize's "Show desktop" shortcut (Win+D) on a key: the macro names its keys by virtual key code, which
        // the page's layout (MainPage points Interface at it; here the US table it returns) turns into key codes.
        [Fact]
        public void WindowsShortcut_ReachesKeyboardAsKeyCodes()
        {
            int[,] vk = global::IxdaDex.KeyTable.VIRTUAL_KEY_CODE, code = global::IxdaDex.KeyTable.KEY_CODE;
            byte win = 0, d = 0;
            for (int c = 0; c < 16; c++)
                for (int r = 0; r < 8; r++)
                {
                    if (vk[c, r] == 91) win = (byte)code[c, r];
                    if (vk[c, r] == 68) d = (byte)code[c, r];
                }
            var previous = X801.Interface.ConvertVirtualKeyCode;
            X801.Interface.ConvertVirtualKeyCode = (c, r) => vk[c, r];
            try
            {
                string[] showDesktop = { "Press,L-Win,91", "Delay,10 ", "Press,D,68", "Release,D,68", "Delay,10 ", "Release,L-Win,91", "1" };
                Assert.True(X801.Interface.getInstance().setMacro(15, 2, 1, showDesktop));

                Assert.Equal(1, Report("ITStub_Stored", 0x18)[2]);                  // played once
                byte[] m = Report("ITStub_Macro", code[2, 1]);
                Assert.Equal(5, m[2]);                                              // four key events and the end mark
                Assert.Equal(new byte[] { win, d, d, win, 0xFF }, new[] { m[4], m[8], m[12], m[16], m[20] });
            }
            finally
            {
                X801.Interface.ConvertVirtualKeyCode = previous;
            }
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
            int before = ((int[,])Call("GetKeyStats"))[6, 4];
            Call("EnableStatsMode");
            Stub<PressKeyFn>("ITStub_PressKey")(6, 4);
            Stub<PressKeyFn>("ITStub_PressKey")(6, 4);
            Call("DisableStatsMode");
            Stub<PressKeyFn>("ITStub_PressKey")(6, 4);

            Assert.Equal(before + 2, ((int[,])Call("GetKeyStats"))[6, 4]);
        }

        // ISO keyboards name their language (Czech and Swiss too, though the pages have no tables of their own for
        // them); ANSI keyboards are US.
        [Fact]
        public void GetLayoutInfo_NamesTheKeyboardsLanguage()
        {
            try
            {
                Stub<SetLayoutFn>("ITStub_SetLayout")(2, 3);
                var de = (ElteVex.KeyTable.KeyboardLayoutInfo)Call("GetLayoutInfo");
                Assert.Equal(2, de.iLayout);
                Assert.Equal("DE", de.strLanguage);
                Stub<SetLayoutFn>("ITStub_SetLayout")(2, 25);
                Assert.Equal("SW_CH", ((ElteVex.KeyTable.KeyboardLayoutInfo)Call("GetLayoutInfo")).strLanguage);
                Stub<SetLayoutFn>("ITStub_SetLayout")(1, 3);
                Assert.Equal("US", ((ElteVex.KeyTable.KeyboardLayoutInfo)Call("GetLayoutInfo")).strLanguage);
            }
            finally
            {
                Stub<SetLayoutFn>("ITStub_SetLayout")(1, 2);
            }
        }
    }

    // The pages' texts: MultiLang_Flare_NORTETIA_LTD\<language>.ini beside the plug-in, the English text where a
    // language or a text has none.
    public class LanguageTests
    {
        [Fact]
        public void LanguageString_ReadFromTheLanguagesFile()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(global::IxdaDex.MultiLang).Assembly.Location), "MultiLang_Flare_NORTETIA_LTD");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "German.ini"), "[German]\r\nStatic=Statisch\r\n");

            global::IxdaDex.MultiLang lang = global::IxdaDex.MultiLang.getInstance();
            Assert.Equal("Statisch", lang.getLanguageString(1031, "Static"));
            Assert.Equal("Wave", lang.getLanguageString(1031, "Wave"));
            Assert.Equal("Static", lang.getLanguageString(1036, "Static"));
        }
    }

    // IniHelper (007's, built into 009) keeps its profiles in the Config_FlareNORTETIA folder of its instance; its
    // default profile lands there as profile1.ini.
    public class ProfileFileTests
    {
        [Fact]
        public void DefaultIni_WrittenInTheProfileFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "IxdaDexIni" + Guid.NewGuid().ToString("N"));
            IniHelper ini = new IniHelper(dir);
            try
            {
                ini.CreateDefaultIni();
                ini.setProfileIndex(1);
                Assert.Equal("255", ini.getProfile("Lighting", "ColorR"));
                Assert.Equal("-1", ini.getProfile("KeyAssignment-15,7", "Launch"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }

    // The agent messages (SendDataToAgent out, Receive in) go as COPYDATASTRUCT, which Windows reads in its native
    // layout: on the 64-bit host the data pointer sits after the padded count.
    public class AgentMessageTests
    {
        [Fact]
        public void CopyData_DataPointerAtNativeOffset()
        {
            foreach (string name in new[] { "IxdaDex.SendDataToAgent+COPYDATASTRUCT", "IxdaDex.Receive+COPYDATASTRUCT" })
                Assert.Equal(2 * IntPtr.Size, Marshal.OffsetOf(typeof(ProtocolDefine).Assembly.GetType(name), "lpData").ToInt32());
        }
    }
}
