using System.Collections.Generic;
using NahimicSettingsControlLib;
using NahimicSettingsWPFControls;
using NorlaRel;
using Xunit;

namespace Tests_NorlaRel
{
    // HeadsetEffects over the settings SDK's stand-in (stubs/EffectsSettings), which keeps what is written.
    // 013_Fusion500's tests apply profiles to the same store, hence the shared collection.
    [Collection("Audio effects settings store")]
    public class HeadsetEffectsTests
    {
        private readonly HeadsetEffects effects = new HeadsetEffects();

        public HeadsetEffectsTests()
        {
            NahimicSettingsControl.s_NahimicSettings = new NSSettings();
        }

        private static INSSetting Setting(ENahimicSetting setting, bool global = false)
        {
            INSStore store;
            if (global)
                NahimicSettingsControl.s_NahimicSettings.OpenStore(out store);
            else
            {
                INSProfile profile;
                NahimicSettingsControl.s_NahimicSettings.GetGlobalProfile(out profile);
                profile.OpenStore(out store);
            }
            INSSetting nsSetting;
            store.OpenSetting(setting, out nsSetting);
            return nsSetting;
        }

        private static float Float(ENahimicSetting setting, bool global = false)
        {
            float value;
            Setting(setting, global).GetFloatSetting(out value);
            return value;
        }

        [Fact]
        public void Gains_AreScaledFromPercentIntoTheSettingsRange_AndClamped()
        {
            effects.SetReverbGain(75);
            Assert.Equal(6f, Float(ENahimicSetting.NSC_REVERB_GAIN));   // -12..12 dB
            Assert.Equal(75f, effects.GetReverbGain());

            effects.SetSmartVolumeGain(150);
            Assert.Equal(1f, Float(ENahimicSetting.NSC_SMARTVOLUME_GAIN)); // 0..1
            Assert.Equal(100f, effects.GetSmartVolumeGain());
        }

        [Fact]
        public void EqualizerBands_EachHaveTheirSetting_AndAreClampedToPlusMinus12()
        {
            effects.SetEqualizerBandGains(new Dictionary<EqualizerBands, float> { { EqualizerBands.EQ31Hz, 20 }, { EqualizerBands.EQ16kHz, -3 } });

            Assert.Equal(-3f, Float(ENahimicSetting.NSC_EQUALIZER_BAND_GAIN_16K));
            Dictionary<EqualizerBands, float> gains = effects.GetEqualizerBandGains();
            Assert.Equal(10, gains.Count);
            Assert.Equal(12f, gains[EqualizerBands.EQ31Hz]);
            Assert.Equal(0f, gains[EqualizerBands.EQ1kHz]);
        }

        [Fact]
        public void SmartVolumeLoudness_UnsetLevelBecomesExtreme()
        {
            Assert.Equal(SmartVolumeLoudness.EXTREME, effects.GetSmartVolumeLoudness());
            Assert.Equal(-9f, Float(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_LEVEL_GAME));

            effects.SetSmartVolumeLoudness(SmartVolumeLoudness.SOFT);
            Assert.Equal(-27f, Float(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_LEVEL));
            Assert.Equal(SmartVolumeLoudness.SOFT, effects.GetSmartVolumeLoudness());
        }

        [Fact]
        public void NoiseReduction_IsGlobal_SurroundSetsEveryChannel()
        {
            effects.SetNoiseReductionState(true);
            effects.SetNoiseReductionLevel(50);
            bool global, profile;
            Setting(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION, true).GetBoolSetting(out global);
            Setting(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION).GetBoolSetting(out profile);
            Assert.True(global);
            Assert.False(profile);
            Assert.Equal(0.5f, Float(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION_RATIO, true));

            effects.SetSurroundState(true);
            bool rear;
            Setting(ENahimicSetting.NSC_MULTICHANNEL_ENABLE_REAR).GetBoolSetting(out rear);
            Assert.True(rear);
            Assert.True(effects.GetSurroundState());
        }

        [Fact]
        public void ReverbFilter_KeepsStateAndGain()
        {
            effects.SetReverbState(true);
            effects.SetReverbGain(25);
            effects.SetReverbFilter(ReverbFilter.CHURCH);

            Assert.Equal(ReverbFilter.CHURCH, effects.GetReverbFilter());
            Assert.True(effects.GetReverbState());
            Assert.Equal(25f, effects.GetReverbGain());
        }
    }
}
