using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests_P506
{
    using Define = global::P506.Define;
    using DeviceInfo = global::P506.DeviceInfo;
    using IniHelper = global::P506.IniHelper;
    using MultiLang = global::P506.MultiLang;
    using Protocol = global::P506.Protocol;

    // The mouse is stubs/interrupttransfer.c (PID 0x18E1), built by the test build as Protocol/Interrupt/InterruptTransfer.dll
    // in the test folder, which Protocol loads from the host's (entry assembly's) folder. The tests share the mouse (through
    // the one Protocol the plug-in uses) and the Config_P506 folder beside the plug-in, so they run one after another.
    [Collection("P506 mouse")]
    public class P506Tests
    {
        [DllImport("kernel32.dll")] static extern IntPtr LoadLibrary(string file);
        [DllImport("kernel32.dll")] static extern IntPtr GetProcAddress(IntPtr module, string name);
        delegate void LastWriteOnFn(int pid, byte[] report);

        static readonly Protocol protocol = Open();
        static readonly string PluginDir = Path.GetDirectoryName(typeof(Protocol).Assembly.Location);

        static Protocol Open()
        {
            Tests_Shared.EntryAssembly.Ensure();
            Assert.True(Protocol.getInstance().LoadDll());
            return Protocol.getInstance();
        }

        static byte[] LastReport()
        {
            IntPtr fn = GetProcAddress(LoadLibrary(protocol.GetMainFrameDir() + "\\Protocol\\Interrupt\\InterruptTransfer.dll"), "ITStub_LastWriteOn");
            byte[] report = new byte[64];
            Marshal.GetDelegateForFunctionPointer<LastWriteOnFn>(fn)(Protocol.PID, report);
            return report;
        }

        // The report a request wrote, once the mouse acknowledged it.
        static byte[] LastReportOf(Func<bool> request)
        {
            Assert.True(request());
            return LastReport();
        }

        // The host's calls by reflection, as it makes them (UniversalInterface is not public).
        static object CallHost(string method)
        {
            Type type = typeof(Protocol).Assembly.GetType("P506.UniversalInterface");
            return type.GetMethod(method).Invoke(Activator.CreateInstance(type), null);
        }

        // Loading (LoadSetting's Query, GetFwInfo): the mouse is found with its firmware running.
        [Fact]
        public void Query_FindsTheMouse_AndTheHostReadsItsFirmwareVersion()
        {
            DeviceInfo.getInstance().Query();
            Assert.False(DeviceInfo.getInstance().bNoDevice);
            Assert.False(DeviceInfo.getInstance().bBootloaderMode);

            var fw = (ElteVex.FwInfo)CallHost("GetFwInfo");
            Assert.Equal(new[] { "-s" }, fw.COMMAND_LINE);
            Assert.Equal(new[] { "1.02.05" }, fw.VERSION);
        }

        // Buttons page, Save: side button 6 gets the first multimedia key; shown again, every button code is found in
        // the page's tables (CheckMouseOptions / CheckMultimediaOptions).
        [Fact]
        public void ChangeKey_ThenGetKeyInfo_GivesTheButtonsInThePagesTables()
        {
            int button6 = Define.KeyTable.MOUSE_KEY_CODE[5 + 1];
            Assert.Equal(new byte[] { 0x51, 0x21, 0, 0, 0xE4, 0x01, 0xF4, 0x00 }, LastReportOf(() => protocol.ChangeKey(button6, Define.KeyTable.MULTIMEDIA_KEY_CODE[0])).Take(8));
            Assert.True(protocol.SaveProfile());

            var keys = protocol.GetKeyInfo();
            int[] mouse = { keys.iLeftButton, keys.iRightButton, keys.iMiddleButton, keys.iScrollUp, keys.iScrollDown, keys.iButton5 };
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 7 }, mouse.Select(code => Array.IndexOf(Define.KeyTable.MOUSE_KEY_CODE, code)));
            Assert.Equal(0, Array.IndexOf(Define.KeyTable.MULTIMEDIA_KEY_CODE, keys.iButton4));

            Assert.True(protocol.ChangeKey(button6, button6));
            Assert.Equal(6, Array.IndexOf(Define.KeyTable.MOUSE_KEY_CODE, protocol.GetKeyInfo().iButton4));
        }

        // Performance page, Save: the nine settings come back in their places.
        [Fact]
        public void SetPerformance_ThenGetPerformanceInfo_ReadsEverySettingBack()
        {
            int[] values = { 2, 6, 14, 30, 3, 2, 1, 5, 9 };
            for (int i = 0; i < values.Length; i++)
                Assert.True(protocol.SetPerformance(i, values[i]));

            var info = protocol.GetPerformanceInfo();
            Assert.Equal(values, new[] { info.iDPI1, info.iDPI2, info.iDPI3, info.iDPI4, info.iPollingRate, info.iButtonResponse,
                                         info.iSnap, info.iAcceleration, info.iDeceleration });
            Assert.Equal(1, protocol.GetDPIIndex());
        }

        // Lighting page: "Sync all areas" (and the host's sync, SetSyncEffect) writes area 3 = every area; one area then
        // changes alone.
        [Fact]
        public void SetEffct_AllAreasThenOne_GetEffectInfoReadsEachArea()
        {
            Assert.True(protocol.SetEffct(0, 3, 4, 0, 0, 255, 0, 0, false));
            Assert.True(protocol.SetEffct(1, 1, 2, 0, 0, 10, 20, 30, false));
            Assert.Equal(new byte[] { 0x51, 0x28, 1, 0, 1, 2, 10, 20, 30 }, LastReport().Take(9));

            var fx = protocol.GetEffectInfo();
            Assert.Equal(new[] { 0, 4, 255, 0, 0 }, new[] { fx.iLogoEffectIndex, fx.iLogoBrightness, fx.iLogoColorR, fx.iLogoColorG, fx.iLogoColorB });
            Assert.Equal(new[] { 1, 2, 10, 20, 30 }, new[] { fx.iMouseWheelEffectIndex, fx.iMouseWheelBrightness, fx.iMouseWheelColorR, fx.iMouseWheelColorG, fx.iMouseWheelColorB });
            Assert.Equal(new[] { 0, 4, 255, 0, 0 }, new[] { fx.iBaseEffectIndex, fx.iBaseBrightness, fx.iBaseColorR, fx.iBaseColorG, fx.iBaseColorB });
        }

        // Profile change (MainPage.dowork): the mouse and the button settings file both go to the chosen profile.
        [Fact]
        public void ChangeProfile_MovesTheMouseAndTheButtonFileToTheProfile()
        {
            Assert.True(protocol.SetPerformance(0, 2));
            Assert.True(protocol.ChangeProfile(2));
            IniHelper.getInstance().ChangeConfigIndex(2);
            try
            {
                Assert.Equal(2, protocol.GetDeviceInfo().iCurrentProfileIndex);
                Assert.True(protocol.SetPerformance(0, 40));
                IniHelper.getInstance().setConfig("Button 3", "Macro Name", "burst");
                Assert.Equal("burst", IniHelper.getInstance().getConfig("Button 3", "Macro Name"));
            }
            finally
            {
                Assert.True(protocol.ChangeProfile(0));
                IniHelper.getInstance().ChangeConfigIndex(0);
            }
            Assert.Equal(2, protocol.GetPerformanceInfo().iDPI1);
            Assert.Equal("0", IniHelper.getInstance().getConfig("Button 3", "Macro Name"));
        }

        // Key log (MainPage on show, after a power-on): type 0 turns it on only while the host's statistics run (type 1).
        [Fact]
        public void SetKeyLog_TypeZeroFollowsTheStatisticsState()
        {
            global::P506.Protocol.Setstat_flag.bSetstat = false;
            Assert.Equal(0, LastReportOf(() => protocol.SetKeyLog(0, true))[5]);
            Assert.Equal(1, LastReportOf(() => protocol.SetKeyLog(1, true))[5]);
            Assert.Equal(1, LastReportOf(() => protocol.SetKeyLog(0, true))[5]);
            Assert.Equal(0, LastReportOf(() => protocol.SetKeyLog(1, false))[5]);
            Assert.False(global::P506.Protocol.Setstat_flag.bSetstat);
        }

        // Profile list: the shipped settings name three profiles linked to no program; the host's LoadMacroSetting
        // keeps the mouse's filter-driver paths in the same file.
        [Fact]
        public void ProfileSettings_ShippedNamesAndUnlinked_AndMacroSetupKeepsDevicePaths()
        {
            Assert.Equal("Profile 2", IniHelper.getInstance().getCommonConfig("Profile Name", "2"));
            Assert.Equal("", IniHelper.getInstance().getCommonConfig("Link Program", "3"));

            CallHost("LoadMacroSetting");
            Assert.Equal(@"\\.\HID#VID_0B05&PID_18E1#1_BriveriaFilter", IniHelper.getInstance().getCommonConfig("Device Path", "Mouse"));
        }

        // Language refresh: a string comes from <plug-in>\MultiLang_P502_P303\<language>.ini, else it is shown as given.
        [Fact]
        public void LanguageString_ComesFromTheLanguageFile_OrIsTheKey()
        {
            string dir = Path.Combine(PluginDir, "MultiLang_P502_P303");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "French.ini"), "[French]\r\nSAVE=ENREGISTRER\r\n");
            try
            {
                Assert.Equal("ENREGISTRER", MultiLang.getInstance().getLanguageString(1036, "SAVE"));
                Assert.Equal("DEFAULT", MultiLang.getInstance().getLanguageString(1036, "DEFAULT"));
                Assert.Equal("SAVE", MultiLang.getInstance().getLanguageString(1041, "SAVE"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
