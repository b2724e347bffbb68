using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using XA03;
using Xunit;

namespace Tests_XA03
{
    // The keyboard is stubs/interrupttransfer.c, built by the test build as Protocol/Interrupt/InterruptTransfer.dll
    // in the test folder, where Protocol loads it from; it plays the XA03 keyboard (PID 0x1900) on both interfaces.
    // The host's calls go through UniversalInterface by reflection, as the host makes them.
    public class ProtocolTests
    {
        [DllImport("kernel32.dll")] static extern IntPtr LoadLibrary(string file);
        [DllImport("kernel32.dll")] static extern IntPtr GetProcAddress(IntPtr module, string name);
        delegate void LastWriteFn(int pid, byte[] report);
        delegate void PressKeyFn(int pid, int col, int row);
        delegate void SetLayoutFn(int pid, byte size, byte language);
        delegate void SetVersionFn(int pid, byte major, byte minor, byte revision);
        delegate void ReportFn(int pid, int code, byte[] report);

        const int PID = 0x1900;   // the stand-in's hooks act on the keyboard of this PID
        static readonly Protocol protocol = Open();

        static Protocol Open()
        {
            Tests_Shared.EntryAssembly.Ensure();
            Assert.True(Protocol.getInstance().LoadLibraryAP());
            Assert.True(Protocol.getInstance().LoadLibraryAP_inter03());
            return Protocol.getInstance();
        }

        static T Stub<T>(string name)
        {
            string dll = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Protocol", "Interrupt", "InterruptTransfer.dll");
            return Marshal.GetDelegateForFunctionPointer<T>(GetProcAddress(LoadLibrary(dll), name));
        }

        static object Host(string method)
        {
            Type type = typeof(Protocol).Assembly.GetType("XA03.UniversalInterface");
            return type.GetMethod(method).Invoke(Activator.CreateInstance(type), null);
        }

        [Fact]
        public void FirmwareVersion_FromTheInfoReply()
        {
            Assert.Equal("1.02.05", Interface.getInstance().getFwVersion(0));
            SetVersionFn setVersion = Stub<SetVersionFn>("ITStub_SetVersionOn");
            try
            {
                setVersion(PID, 1, 0x0A, 0x05);
                Assert.Equal("1.0a.05", Interface.getInstance().getFwVersion(0));
            }
            finally
            {
                setVersion(PID, 1, 0x02, 0x05);
            }
        }

        [Fact]
        public void LayoutInfo_105LanguagesAnd104()
        {
            SetLayoutFn setLayout = Stub<SetLayoutFn>("ITStub_SetLayoutOn");
            try
            {
                setLayout(PID, 2, 3);
                ElteVex.KeyTable.KeyboardLayoutInfo info = (ElteVex.KeyTable.KeyboardLayoutInfo)Host("GetLayoutInfo");
                Assert.Equal(2, info.iLayout);
                Assert.Equal("DE", info.strLanguage);
                setLayout(PID, 2, 30);
                Assert.Equal("UK", ((ElteVex.KeyTable.KeyboardLayoutInfo)Host("GetLayoutInfo")).strLanguage);
                setLayout(PID, 1, 3);
                Assert.Equal("US", ((ElteVex.KeyTable.KeyboardLayoutInfo)Host("GetLayoutInfo")).strLanguage);
            }
            finally
            {
                setLayout(PID, 1, 2);
            }
        }

        [Fact]
        public void KeyStats_CountThePressesWhileStatsModeIsOn()
        {
            PressKeyFn press = Stub<PressKeyFn>("ITStub_PressKeyOn");
            Host("EnableStatsMode");
            press(PID, 1, 6);
            press(PID, 1, 6);
            press(PID, 15, 2);
            Host("DisableStatsMode");
            press(PID, 1, 6);

            int[,] stats = (int[,])Host("GetKeyStats");
            Assert.Equal(2, stats[1, 6]);
            Assert.Equal(1, stats[15, 2]);
            Assert.Equal(3, stats.Cast<int>().Sum());
        }

        [Fact]
        public void Frame_WrittenThenReadBack()
        {
            var info = new IxdaDex.ProtocolInfo();
            info.frame.byteBreathing = 12;
            info.frame.byteColorCycle = 34;
            Assert.True(protocol.setWritableData(0x90, info));

            Assert.True(protocol.getWritableData(0x90, out IxdaDex.ProtocolInfo read));
            Assert.Equal(12, read.frame.byteBreathing);
            Assert.Equal(34, read.frame.byteColorCycle);
        }

        // The Customize page's SAVE with what the key dialog's OK leaves in the store: the agent 048, told the profile
        // by UPDATE_LAUNCH_INFO, launches from the file the save wrote; a key in another mode keeps no launch.
        [Fact]
        public void Save_TheAgentLaunchesWhatTheSaveWrote()
        {
            var launched = new System.Collections.Generic.List<string>();
            var agent = new XA03Agent.Agent { Launch = path => launched.Add(path) };
            var ka = DordeLix.KeyAssignment.getInstance();
            ka.iSelectedMode[1, 6] = 4; ka.iLaunch[1, 6] = 0; ka.strLaunchProgram[1, 6] = "C:\\Games\\run.exe";  // Q
            ka.iSelectedMode[1, 7] = 4; ka.iLaunch[1, 7] = 1; ka.strLaunchWebsite[1, 7] = "http://localhost/";     // W
            ka.iSelectedMode[2, 6] = 1; ka.iLaunch[2, 6] = 0; ka.strLaunchProgram[2, 6] = "C:\\old.exe";          // A
            Interface.getInstance().saveKeyAssignment(3);
            agent.Handle(0x7005, "3");
            agent.KeyDown(0x51, false);
            agent.KeyDown(0x57, false);
            agent.KeyDown(0x41, false);
            Assert.Equal(new[] { "C:\\Games\\run.exe", "http://localhost/" }, launched);
        }

        // A macro key's SAVE: the .GMAC the key dialog lists (press A, 20 ms, release A; played once) reaches the
        // keyboard as the macro choose (0x51 0x18) and the macro flash (0x53) of that key (Z, [3,7]).
        [Fact]
        public void Save_MacroKeySendsItsMacro()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "BRIVERIA", "ELVAVEL", "CysaTo", "Common", "Macro");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "xa03 test.GMAC"), "Press,A,65\r\nDelay,20\r\nRelease,A,65\r\n1");
            Interface.ConvertVirtualKeyCode = (c, r) => ElteVex.KeyTable.VIRTUAL_KEY_CODE[c, r];   // the page's US table
            var ka = DordeLix.KeyAssignment.getInstance();
            ka.iSelectedMode[3, 7] = 3; ka.iAssignedMacro[3, 7] = 0; ka.strAssignedMacroName[3, 7] = "xa03 test";
            try
            {
                Interface.getInstance().saveKeyAssignment(3);
                byte[] choose = new byte[64], flash = new byte[64];
                Stub<ReportFn>("ITStub_StoredOn")(PID, 0x18, choose);
                Stub<ReportFn>("ITStub_MacroOn")(PID, KeyTable.KEY_CODE[3, 7], flash);
                byte a = (byte)KeyTable.KEY_CODE[2, 6];
                Assert.Equal(new byte[] { 0x51, 0x18, 0x01 }, choose.Take(3).ToArray());
                Assert.Equal(new byte[] { 0x53, (byte)KeyTable.KEY_CODE[3, 7], 3, 0, a, 0x02, 20, 0, a, 0x01, 3, 0, 0xFF }, flash.Take(13).ToArray());
            }
            finally
            {
                ka.iSelectedMode[3, 7] = 0;
                File.Delete(Path.Combine(dir, "xa03 test.GMAC"));
            }
        }

        // A Windows-shortcut key's SAVE: Alt+Tab (shortcut 1) on Z [3,7] reaches the keyboard as a macro that lets go
        // of Alt after Tab, as the other shortcuts let go of their modifier.
        [Fact]
        public void Save_AltTabShortcutReleasesAlt()
        {
            Interface.ConvertVirtualKeyCode = (c, r) => ElteVex.KeyTable.VIRTUAL_KEY_CODE[c, r];   // the page's US table
            var ka = DordeLix.KeyAssignment.getInstance();
            ka.iSelectedMode[3, 7] = 6; ka.iWindowsShortcuts[3, 7] = 1;
            try
            {
                Interface.getInstance().saveKeyAssignment(3);
                byte[] flash = new byte[64];
                Stub<ReportFn>("ITStub_MacroOn")(PID, KeyTable.KEY_CODE[3, 7], flash);
                byte alt = (byte)KeyTable.KEY_CODE[4, 7], tab = (byte)KeyTable.KEY_CODE[0, 2];
                Assert.Equal(new byte[] { 0x53, (byte)KeyTable.KEY_CODE[3, 7], 5, 0, alt, 0x02, 10, 0, tab, 0x02, 10, 0, tab, 0x01, 3, 0, alt, 0x01, 3, 0, 0xFF },
                             flash.Take(21).ToArray());
            }
            finally
            {
                ka.iSelectedMode[3, 7] = 0; ka.iWindowsShortcuts[3, 7] = 0;
            }
        }

        // The key event switch (0x43, on or off at byte 4) is answered as the keyboard answers 0x43 0x00.
        [Fact]
        public void SetKeyEvent_TheKeyboardsAnswerEndsTheWait()
        {
            Assert.True(protocol.setKeyEvent(true));
        }

        // A macro key whose .GMAC is gone (deleted or renamed) while the folder stays: the save goes on past it.
        [Fact]
        public void Save_MacroFileMissing_TheOtherKeysAreWritten()
        {
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "BRIVERIA", "ELVAVEL", "CysaTo", "Common", "Macro"));
            var launched = new System.Collections.Generic.List<string>();
            var agent = new XA03Agent.Agent { Launch = path => launched.Add(path) };
            var ka = DordeLix.KeyAssignment.getInstance();
            ka.iSelectedMode[3, 7] = 3; ka.iAssignedMacro[3, 7] = 0; ka.strAssignedMacroName[3, 7] = "xa03 missing";    // Z
            ka.iSelectedMode[4, 3] = 4; ka.iLaunch[4, 3] = 0; ka.strLaunchProgram[4, 3] = "C:\\Games\\h.exe";           // H
            try
            {
                Interface.getInstance().saveKeyAssignment(3);
                agent.Handle(0x7005, "3");
                agent.KeyDown(0x48, false);
                Assert.Equal(new[] { "C:\\Games\\h.exe" }, launched);
            }
            finally
            {
                ka.iSelectedMode[3, 7] = 0; ka.iSelectedMode[4, 3] = 0;
            }
        }

        [Fact]
        public void SeparateColorEffect_PacksSevenColorsThenTheBackground()
        {
            var data = new IxdaDex.EffectModeData { byteSelectedEffect = 0x04, iSpeed = 2, byteLightness = 80, byteSingleDouble = 1, byteRandColor = 1, byteDirection = 1, byteWidth = 2, byteSeparateCount = 7 };
            for (int i = 0; i < 7; i++)
            {
                data.byteSeparateLocation[i] = (byte)(i * 10);
                for (int c = 0; c < 3; c++)
                    data.byteSeparateColor[i, c] = (byte)(100 + i * 3 + c);
            }
            data.byteBackgroundR = 1;
            data.byteBackgroundG = 2;
            data.byteBackgroundB = 3;
            Assert.True(protocol.setWritableData(0x2C, new IxdaDex.ProtocolInfo { effectModeData = new[] { data } }));

            byte[] r = new byte[64];
            Stub<LastWriteFn>("ITStub_LastWriteOn")(PID, r);
            Assert.Equal(new byte[] { 0x51, 0x2C, 0x04, 0, 2, 80, 0x11, 1, 2, 7 }, r.Take(10).ToArray());
            Assert.Equal(new byte[] { 60, 118, 119, 120, 1, 2, 3 }, r.Skip(0x22).Take(7).ToArray());
        }
    }
}

namespace Tests_XA03
{
    // The dialogs' texts: MultiLang_XA03\<language>.ini beside the plug-in, the English text where it has none.
    public class MultiLangTests
    {
        [Fact]
        public void LanguageString_FromTheLanguageFileOrTheKey()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(MultiLang).Assembly.Location), "MultiLang_XA03");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "German.ini"), "[German]\r\nFinished=Fertig\r\n");

            Assert.Equal("Fertig", MultiLang.getInstance().getLanguageString(1031, "Finished"));
            Assert.Equal("Firmware Update", MultiLang.getInstance().getLanguageString(1031, "Firmware Update"));
            Assert.Equal("Finished", MultiLang.getInstance().getLanguageString(1036, "Finished"));
        }
    }
}
