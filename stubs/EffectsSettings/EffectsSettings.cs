// Stand-in for the vendor's audio-effects settings SDK (its assemblies for the namespaces NahimicSettingsControlLib
// and NahimicSettingsWPFControls) that 005_NorlaRel's HeadsetEffects calls; no registry serves it. Not the vendor's
// code: written from HeadsetEffects' calls, with only the members it uses. It keeps the settings in memory, in a
// global store and in the global profile's store, each setting typed as HeadsetEffects reads it (on/off settings
// bool, the reverb filter and the noise source long, levels and gains float), so that what is written is read back.
// The real numbers of the settings are not known; only the order of the equalizer bands (31 Hz, then nine more) is.
using System.Collections.Generic;

namespace NahimicSettingsControlLib
{
    public enum ENahimicSetting
    {
        NSC_LOUDSPEAKERS_RENDER_ENABLE,
        NSC_MICROPHONE_CAPTURE_ENABLE,
        NSC_SMARTVOLUME_ENABLE,
        NSC_SMARTVOLUME_GAIN,
        NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION_REMOVE_NOISE_FROM,
        NSC_NOISESUPPRESSOR_MIN_FREQUENCY,
        NSC_NOISESUPPRESSOR_MAX_FREQUENCY,
        NSC_NOISESUPPRESSOR_MAX_TRANSITION,
        NSC_NOISESUPPRESSOR_MAX_ATTIENUATION,
        NSC_LOUDSPEAKERS_RENDER_TP,
        NSC_LOUDSPEAKERS_RENDER_VAD,
        NSC_LOUDSPEAKERS_RENDER_VAD_ATTACK_TIME,
        NSC_MICROPHONE_CAPTURE_TP,
        NSC_MICROPHONE_CAPTURE_VAD,
        NSC_MICROPHONE_CAPTURE_VAD_ATTACK_TIME,
        NSC_LOUDSPEAKERS_RENDER_LEVEL,
        NSC_LOUDSPEAKERS_RENDER_LEVEL_GAME,
        NSC_VOICECLARITY_ENABLE,
        NSC_VOICECLARITY_GAIN,
        NSC_BASSBOOST_ENABLE,
        NSC_BASSBOOST_GAIN,
        NSC_TREBLEBOOST_ENABLE,
        NSC_TREBLEBOOST_GAIN,
        NSC_REVERB_ENABLE,
        NSC_REVERB_FILTER,
        NSC_REVERB_GAIN,
        NSC_MULTICHANNEL_ENABLE_CENTER,
        NSC_MULTICHANNEL_ENABLE_FRONT,
        NSC_MULTICHANNEL_ENABLE_SIDE,
        NSC_MULTICHANNEL_ENABLE_REAR,
        NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION,
        NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION_RATIO,
        NSC_GENERAL_PROGRAM_ENABLED,
        NSC_GENERAL_PROGRAM,
        NSC_EQUALIZER_ENABLE,
        NSC_EQUALIZER_BAND_GAIN_31,
        NSC_EQUALIZER_BAND_GAIN_62,
        NSC_EQUALIZER_BAND_GAIN_125,
        NSC_EQUALIZER_BAND_GAIN_250,
        NSC_EQUALIZER_BAND_GAIN_500,
        NSC_EQUALIZER_BAND_GAIN_1K,
        NSC_EQUALIZER_BAND_GAIN_2K,
        NSC_EQUALIZER_BAND_GAIN_4K,
        NSC_EQUALIZER_BAND_GAIN_8K,
        NSC_EQUALIZER_BAND_GAIN_16K,
        NSC_GENERAL_AUDIO_MIXING_SPEAKERS_USE_SUB,
        NSC_GENERAL_AUDIO_MIXING_SPEAKERS_CENTER_LEVEL,
        NSC_GENERAL_AUDIO_MIXING_SPEAKERS_FRONT_LEVEL,
        NSC_GENERAL_AUDIO_MIXING_SPEAKERS_SIDE_LEVEL,
        NSC_GENERAL_AUDIO_MIXING_SPEAKERS_REAR_LEVEL
    }

    public enum ENahimicSettingType { NSSettingBool, NSSettingLong, NSSettingFloat }

    public interface INSSetting
    {
        void GetType(out ENahimicSettingType type);
        void GetBoolSetting(out bool value);
        void SetBoolSetting(bool value);
        void GetLongSetting(out int value);
        void SetLongSetting(int value);
        void GetFloatSetting(out float value);
        void SetFloatSetting(float value);
    }

    public interface INSStore
    {
        void OpenSetting(ENahimicSetting setting, out INSSetting nsSetting);
    }

    public interface INSProfile
    {
        void OpenStore(out INSStore store);
    }

    public interface INSSettings
    {
        void GetGlobalProfile(out INSProfile profile);
        void OpenStore(out INSStore store);
    }

    public class NSSetting : INSSetting
    {
        private readonly ENahimicSettingType m_type;
        private bool m_bValue;
        private int m_iValue;
        private float m_fValue;

        public NSSetting(ENahimicSetting setting)
        {
            string name = setting.ToString();
            if (setting == ENahimicSetting.NSC_REVERB_FILTER || name.EndsWith("_REMOVE_NOISE_FROM"))
                m_type = ENahimicSettingType.NSSettingLong;
            else if (name.Contains("_ENABLE") || name.EndsWith("_NOISE_SUPPRESSION") || name.EndsWith("_USE_SUB"))
                m_type = ENahimicSettingType.NSSettingBool;
            else
                m_type = ENahimicSettingType.NSSettingFloat;
        }

        public void GetType(out ENahimicSettingType type) { type = m_type; }
        public void GetBoolSetting(out bool value) { value = m_bValue; }
        public void SetBoolSetting(bool value) { m_bValue = value; }
        public void GetLongSetting(out int value) { value = m_iValue; }
        public void SetLongSetting(int value) { m_iValue = value; }
        public void GetFloatSetting(out float value) { value = m_fValue; }
        public void SetFloatSetting(float value) { m_fValue = value; }
    }

    public class NSStore : INSStore
    {
        private readonly Dictionary<ENahimicSetting, INSSetting> m_settings = new Dictionary<ENahimicSetting, INSSetting>();

        public void OpenSetting(ENahimicSetting setting, out INSSetting nsSetting)
        {
            if (!m_settings.TryGetValue(setting, out nsSetting))
                m_settings[setting] = nsSetting = new NSSetting(setting);
        }
    }

    public class NSProfile : INSProfile
    {
        private readonly NSStore m_store = new NSStore();

        public void OpenStore(out INSStore store) { store = m_store; }
    }

    public class NSSettings : INSSettings
    {
        private readonly NSProfile m_globalProfile = new NSProfile();
        private readonly NSStore m_store = new NSStore();

        public void GetGlobalProfile(out INSProfile profile) { profile = m_globalProfile; }
        public void OpenStore(out INSStore store) { store = m_store; }
    }
}

namespace NahimicSettingsWPFControls
{
    public class NahimicSettingsControl
    {
        public static NahimicSettingsControlLib.INSSettings s_NahimicSettings = new NahimicSettingsControlLib.NSSettings();
    }
}
