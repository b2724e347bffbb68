using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Fusion500;
using NahimicSettingsControlLib;
using NahimicSettingsWPFControls;
using Xunit;

namespace Tests_Fusion500
{
    // The Sonic Studio effects through SonicStudioHelper: the audio profiles in Config_Fusion500\AudioProfiles beside
    // the plug-in (presets shipped in module/) and the effects engine (005_NorlaRel over its settings stand-in).
    [Collection("Audio effects settings store")]
    public class AudioProfileTests
    {
        static readonly string UserDir = Path.Combine(Path.GetDirectoryName(typeof(SonicStudioHelper).Assembly.Location), "Config_Fusion500", "AudioProfiles");
        private readonly SonicStudioHelper helper = SonicStudioHelper.getInstance();

        private void Select(string strProfile)
        {
            helper.ProfileIndex = helper.GetSupportAudioProfiles().ToList().IndexOf(strProfile);
            Assert.Equal(strProfile, helper.GetSupportAudioProfiles().ElementAt(helper.ProfileIndex));
        }

        private static INSSetting EngineSetting(ENahimicSetting setting)
        {
            INSProfile profile;
            INSStore store;
            INSSetting nsSetting;
            NahimicSettingsControl.s_NahimicSettings.GetGlobalProfile(out profile);
            profile.OpenStore(out store);
            store.OpenSetting(setting, out nsSetting);
            return nsSetting;
        }

        [Fact]
        public void SelectingAProfile_LoadsItAndAppliesItToTheEngine()
        {
            Select("Default");
            Select("Gaming");

            Assert.True(helper.SurroundState);
            Assert.True(helper.EqualizerState);
            Assert.Equal(75, helper.EQ1);        // 6 dB on the 0..100 slider
            bool surround;
            float band31;
            EngineSetting(ENahimicSetting.NSC_MULTICHANNEL_ENABLE_SIDE).GetBoolSetting(out surround);
            EngineSetting(ENahimicSetting.NSC_EQUALIZER_BAND_GAIN_31).GetFloatSetting(out band31);
            Assert.True(surround);
            Assert.Equal(6f, band31);
        }

        [Fact]
        public void PagesProfileList_InItsLanguage_HasTheCurrentProfileAtProfileIndex()
        {
            // MainPage's start: CreateAudioProfilesList fills the list, UpdateAudioProfilesListLanguage picks from it.
            Select("Gaming");
            var str = helper.GetSupportAudioProfiles().Select(p => MultiLang.getInstance().getLanguageString(0, p)).ToList();
            Assert.Equal("Gaming", str[helper.ProfileIndex]);
        }

        [Fact]
        public void ProfileIndex_OfAClearedList_KeepsTheProfile()
        {
            Select("Movie");
            helper.ProfileIndex = -1;   // the page's list is emptied before it is filled again
            Assert.Equal("Movie", helper.GetSupportAudioProfiles().ElementAt(helper.ProfileIndex));
        }

        [Fact]
        public void Changes_AreSavedAsTheUsersCopy_AndResetGoesBackToThePreset()
        {
            Select("Movie");
            helper.ReverbGain = 80;
            helper.SaveAudioProfile();

            Assert.Contains("kNhSet_ReverbGain Value=\"80\"", File.ReadAllText(Path.Combine(UserDir, "Movie.nsx")));
            float gain;
            EngineSetting(ENahimicSetting.NSC_REVERB_GAIN).GetFloatSetting(out gain);
            Assert.Equal(7.2f, gain, 3);
            Assert.False(helper.DeleteProfile());   // a preset stays

            helper.ResetProfile();
            Assert.Equal(40, helper.ReverbGain);
            Assert.False(File.Exists(Path.Combine(UserDir, "Movie.nsx")));
        }

        [Fact]
        public void EqualizerPreset_SetsTheBands()
        {
            Select("Default");
            helper.EqualizerIndex = 3;   // Vocal
            Assert.Equal(100.0 * 16 / 24, helper.EQ5, 3);
            Assert.Equal(100.0 * 10 / 24, helper.EQ1, 3);
        }

        [Fact]
        public void ExportedProfile_ImportsUnderItsFileName_AndCanBeDeleted()
        {
            Select("Communications");
            string strPath = Path.Combine(Path.GetTempPath(), "Fusion500 Chat.nsx");
            helper.ExportProfile(strPath);

            Assert.Equal("Fusion500 Chat", helper.ImportProfile(strPath));
            Select("Fusion500 Chat");
            Assert.True(helper.VoiceClarityState);
            Assert.Equal(70, helper.VoiceClarityGain);

            Assert.True(helper.DeleteProfile());
            Assert.DoesNotContain("Fusion500 Chat", helper.GetSupportAudioProfiles());
            Assert.Equal(0, helper.ProfileIndex);
            File.Delete(strPath);
        }

        [Fact]
        public void Import_RejectsAFileOutsideTheSchema()
        {
            string strPath = Path.Combine(Path.GetTempPath(), "Fusion500 Bad.nsx");
            File.WriteAllText(strPath, "<nhSettings><Settings><kNhSet_ReverbState Value=\"1\" /></Settings></nhSettings>");

            Assert.Equal("", helper.ImportProfile(strPath));
            Assert.DoesNotContain("Fusion500 Bad", helper.GetSupportAudioProfiles());
            File.Delete(strPath);
        }

        [Fact]
        public void AProfileThatFailsToLoad_ShowsNothingOfThePreviousOne()
        {
            Select("Communications");
            string strPath = Path.Combine(Path.GetTempPath(), "Fusion500 Lost.nsx");
            helper.ExportProfile(strPath);
            Assert.Equal("Fusion500 Lost", helper.ImportProfile(strPath));
            File.Delete(Path.Combine(UserDir, "Fusion500 Lost.nsx"));   // gone since the list was read

            Select("Gaming");
            Select("Fusion500 Lost");
            Assert.False(helper.SurroundState);   // Gaming's is on
            Assert.Equal(50, helper.EQ1);         // Gaming's is 6 dB

            Assert.True(helper.DeleteProfile());
            File.Delete(strPath);
        }

        [Fact]
        public void FractionalGains_ReadAndWriteTheSchemasDecimalPoint_InACommaCulture()
        {
            string strPath = Path.Combine(Path.GetTempPath(), "Fusion500 Fine.nsx");
            string strPreset = Path.Combine(UserDir, "Presets", "Default.nsx");
            File.WriteAllText(strPath, File.ReadAllText(strPreset).Replace("<kNhSet_EQ31HzGain Value=\"0\"", "<kNhSet_EQ31HzGain Value=\"1.5\""));
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal("Fusion500 Fine", helper.ImportProfile(strPath));
                Select("Fusion500 Fine");
                Assert.Equal(56.25, helper.EQ1, 3);   // 1.5 dB

                helper.EQ2 = 56.25;
                helper.SaveAudioProfile();
                Assert.Contains("kNhSet_EQ62HzGain Value=\"1.5\"", File.ReadAllText(Path.Combine(UserDir, "Fusion500 Fine.nsx")));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            Assert.True(helper.DeleteProfile());
            File.Delete(strPath);
        }
    }
}
