using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Theta;
using Xunit;

namespace Tests_Theta
{
    // The headset is FakeHeadset (in place of AudioLEDCtrl.dll). Profile files are Config\config<N>.ini beside
    // Theta.dll. SetEffct and GetEffectInfo read flags of the WPF Lighting page, so they do not run under Mono.
    [Collection("Headset LED")]
    public class ThetaTests
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public static string Ini(Assembly plugin, string file, string section, string key)
        {
            StringBuilder sb = new StringBuilder(64);
            GetPrivateProfileString(section, key, "", sb, 64, Path.Combine(Path.GetDirectoryName(plugin.Location), "Config", file));
            return sb.ToString();
        }

        // the effect the page or the host last set (Protocol.SetEffct keeps it in m_effectInfo)
        private static void SetCurrentEffect(int iEffect, int r, int g, int b)
        {
            EffectInfo info = (EffectInfo)typeof(Protocol).GetField("m_effectInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Protocol.getInstance());
            info.iEffectIndex = iEffect; info.iColorR = r; info.iColorG = g; info.iColorB = b;
        }

        [Fact]
        public void SaveEffectStoresEffectPlusOneInTheCurrentProfile()
        {
            IniHelper.getInstance().ChangeConfigIndex(1);
            SetCurrentEffect(1, 10, 0, 255);
            Protocol.getInstance().SaveEffect();

            Assert.Equal(new[] { "2", "11", "1", "256" }, new[] { "Effect Index", "ColorR", "ColorG", "ColorB" }
                .Select(k => Ini(typeof(Protocol).Assembly, "config2.ini", "LED Effect", k)));
            Assert.Equal("0", Ini(typeof(Protocol).Assembly, "config.ini", "Profile", "SelectedIndex"));
            Assert.Equal("2", IniHelper.getInstance().getConfig("LED Effect", "Effect Index"));
        }

        [Fact]
        public void MusicModeKeepsItsProfileNumberForTheNextStart()
        {
            IniHelper.getInstance().ChangeConfigIndex(2);
            SetCurrentEffect(6, 0, 0, 0);
            Protocol.getInstance().SaveEffect();

            Assert.Equal("3", IniHelper.getInstance().getCommonConfig("Profile", "SelectedIndex"));
            Assert.Equal("7", Ini(typeof(Protocol).Assembly, "config3.ini", "LED Effect", "Effect Index"));
        }

        [Fact]
        public void HostSyncSetsAndReadsTheAnimationFrame()
        {
            FakeHeadset headset = new FakeHeadset().Attach(Protocol.getInstance());
            UniversalInterface host = new UniversalInterface();

            host.SetFrame(1, 7);

            Assert.Equal(7, headset.Frame);
            Assert.Equal(7, host.GetFrame(1));
        }

        [Fact]
        public void WithoutHeadsetNoFrameIsSent()
        {
            FakeHeadset headset = new FakeHeadset { Device = 0, Frame = 3 }.Attach(Protocol.getInstance());

            Assert.False(Protocol.getInstance().SetFrame(9));
            Assert.Equal(0, Protocol.getInstance().GetFrame());
            Assert.Equal(3, headset.Frame);
        }

        // the 2.0 headset is found when the 7.1 one does not answer; versions come from it
        [Fact]
        public void FirmwareVersionsOfThe20Headset()
        {
            new FakeHeadset { Device = 4 }.Attach(Protocol.getInstance());

            ElteVex.FwInfo info = new UniversalInterface().GetFwInfo();

            Assert.Equal(new[] { "0037", "0312", "00001A2B" }, info.VERSION);
            Assert.Equal("VID_0B05&PID_18AC", Protocol.getInstance().getHWID());
        }

        [Fact]
        public void MicSwitchIsSetAndReadBack()
        {
            FakeHeadset headset = new FakeHeadset().Attach(Protocol.getInstance());

            Protocol.getInstance().GetLEDDevice_Theta();
            Protocol.getInstance().SetIGMICOnOff(1);
            Assert.Equal(1, headset.IGMIC);
            Assert.Equal(1, Protocol.getInstance().GetIGMICStatus());

            // CommandProcess is optional in AudioLEDCtrl.dll: without it there is no status
            typeof(Protocol).GetField("m_CommandProcess", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Protocol.getInstance(), null);
            Assert.Equal(-1, Protocol.getInstance().GetIGMICStatus());
            Assert.Equal("", Protocol.getInstance().GetLEDFWVersion());
        }

        [Fact]
        public void LabelsComeFromTheLanguageFileOrStayEnglish()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(MultiLang).Assembly.Location), "MultiLang");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "French.ini"), "[French]\r\nSave=Enregistrer\r\n");

            Assert.Equal("Enregistrer", MultiLang.getInstance().getLanguageString(1036, "Save"));
            Assert.Equal("Default", MultiLang.getInstance().getLanguageString(1036, "Default"));
            Assert.Equal("Save", MultiLang.getInstance().getLanguageString(9999, "Save"));
        }
    }
}
