using System;
using System.IO;
using System.Linq;
using EVSATEC;
using GladiusII_Origin_COD;
using Xunit;

namespace Tests_EVSATEC
{
    using Define = global::EVSATEC.Define;
    using IniHelper = global::EVSATEC.IniHelper;
    using MultiLang = global::EVSATEC.MultiLang;
    using UniversalInterface = global::EVSATEC.UniversalInterface;

    // The mouse's DPI, button and lighting data as the pages write and read it, the host API (sync, stats, firmware)
    // and the profile and language files, through the plug-in's own Protocol, IniHelper and MultiLang.
    public class EvsatecTests
    {
        static readonly string Dir = Path.GetDirectoryName(typeof(Protocol).Assembly.Location);
        readonly Protocol protocol = new Protocol();
        readonly FakeM5 mouse;

        public EvsatecTests()
        {
            mouse = new FakeM5(protocol);
        }

        [Fact]
        public void Performance_SetValuesAreReadBackByType()
        {
            // As Performance.SaveChanged: DPI 1 and 2, polling rate, button response, angle snapping, then read back.
            int[] values = { 15, 3, 3, 2, 1 };
            for (int type = 0; type < values.Length; type++)
                Assert.True(protocol.SetPerformance(type, values[type]));
            PerformanceInfo info = protocol.GetPerformanceInfo();

            Assert.Equal(new byte[] { 0x51, 0x31, 0, 0, 15, 0 }, mouse.Written[0].Take(6));
            Assert.Equal(values, new[] { info.iDPI1, info.iDPI2, info.iPollingRate, info.iButtonResponse, info.iSnap });
        }

        [Fact]
        public void Performance_WithoutAcknowledgement_Fails()
        {
            mouse.Reply = r => null;
            Assert.False(protocol.SetPerformance(0, 15));
        }

        [Fact]
        public void Lighting_LogoEffectIsWrittenAndReadBack()
        {
            Assert.True(protocol.SetEffct(1, 4, 255, 0, 128));
            Assert.True(protocol.SaveProfile());
            EffectInfo info = protocol.GetEffectInfo();

            Assert.Equal(new byte[] { 0x51, 0x28, 0, 0, 1, 4, 255, 0, 128 }, mouse.Written[0].Take(9));
            Assert.Equal(new byte[] { 0x50, 0x03 }, mouse.Written[1].Take(2));
            Assert.Equal(new[] { 1, 4, 255, 0, 128 },
                new[] { info.iLogoEffectIndex, info.iLogoBrightness, info.iLogoColorR, info.iLogoColorG, info.iLogoColorB });
        }

        [Fact]
        public void Buttons_DefaultCodesAreTheMouseFunctionsInPageOrder()
        {
            KeyCode key = protocol.GetKeyInfo();
            int[] page = { key.iLeftButton, key.iRightButton, key.iMiddleButton, key.iScrollUp, key.iScrollDown,
                           key.iDPI1, key.iButton4, key.iButton5 };
            Assert.Equal(Define.KeyTable.MOUSE_KEY_CODE.Take(8), page);

            // The DPI button handed to the program (a macro), as Buttons.SaveChanged writes it.
            Assert.True(protocol.ChangeKey(Define.KeyTable.MOUSE_KEY_CODE[5], 511));
            Assert.Equal(new byte[] { 0x51, 0x21, 0, 0, 0xE6, 0x01, 0xFF, 0x01 }, mouse.Written[1].Take(8));
        }

        [Fact]
        public void Sync_LeavingRestoresTheLightingTheMouseHadBefore()
        {
            new byte[] { 0, 2, 10, 20, 30 }.CopyTo(mouse.Lighting, 0);
            protocol.EnterSyncMode();
            protocol.SetEffct(2, 4, 0, 0, 0);            // the host's colour cycle (Lighting.SetSyncEffect)
            protocol.LeaveSyncMode();

            Assert.Equal(new byte[] { 0, 2, 10, 20, 30 }, mouse.Lighting);
            Assert.Equal(new byte[] { 0x50, 0x03 }, mouse.Written.Last().Take(2));
        }

        [Fact]
        public void Stats_KeyLogFollowsHostAndStatsGiveClicksAndCentimetres()
        {
            var api = new UniversalInterface();
            api.EnableStatsMode();
            Assert.Equal(new byte[] { 0x51, 0x36, 0, 0, 1, 1 }, mouse.Written.Last().Take(6));
            api.DisableStatsMode();
            Assert.Equal(0, mouse.Written.Last()[5]);
            protocol.SetKeyLog(0, true);                  // the page's call leaves the log off while stats are off
            Assert.Equal(0, mouse.Written.Last()[5]);

            BitConverter.GetBytes((ushort)1000).CopyTo(mouse.Counts, 0);
            BitConverter.GetBytes((ushort)500).CopyTo(mouse.Counts, 2);
            BitConverter.GetBytes(8000).CopyTo(mouse.Counts, 4);
            mouse.State[8] = 7;                             // 800 DPI
            int[,] stats = api.GetKeyStats();
            Assert.Equal(new[] { 1000, 500, 25 }, new[] { stats[0, 0], stats[0, 1], stats[0, 2] });
        }

        [Fact]
        public void Firmware_UpdateOnlyWhenToolVersionIsNewer()
        {
            string dir = Path.Combine(Dir, "Upgrade_EVSATEC");
            Directory.CreateDirectory(dir);
            new byte[] { 0x09, 0x02, 0x01 }.CopyTo(mouse.State, 0);    // mouse 1.02.09
            try
            {
                File.WriteAllText(Path.Combine(dir, "Version.ini"), "[App]\nVersion=1.10.00\n");
                Assert.True(protocol.CheckLocalFwVersion());
                File.WriteAllText(Path.Combine(dir, "Version.ini"), "[App]\nVersion=1.02.09\n");
                Assert.False(protocol.CheckLocalFwVersion());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Profiles_SettingsGoToTheProfileFileAndMissingValuesReadAsThePagesExpect()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "Config_EVSATEC"));
            IniHelper ini = IniHelper.getInstance();
            ini.ChangeConfigIndex(1);
            ini.setConfig("Performance", "DPI1", "20");

            Assert.Contains("DPI1=20", File.ReadAllText(Path.Combine(Dir, "Config_EVSATEC", "config2.ini")));
            Assert.Equal("0", ini.getConfig("Button 1", "Function Index"));
            Assert.Equal("", ini.getCommonConfig("Link Program", "3"));
        }

        [Fact]
        public void Language_StringsComeFromTheFileOfTheLanguageCode()
        {
            string dir = Path.Combine(Dir, "MultiLang_P502_P303");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Geman.ini"), "[Geman]\nSAVE=Speichern\n");

            Assert.Equal("Speichern", MultiLang.getInstance().getLanguageString((int)Define.LanguageCode.Geman, "SAVE"));
            Assert.Equal("SAVE", MultiLang.getInstance().getLanguageString((int)Define.LanguageCode.English, "SAVE"));
        }
    }
}
