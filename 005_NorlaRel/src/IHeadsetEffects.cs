/*
 * Declares the effect controls that HeadsetEffects provides, as get/set pairs for each switch,
 * level, filter, loudness preset or set of band gains.
 */
using System.Collections.Generic;

namespace NorlaRel
{
    /// <summary>
    /// In HeadsetEffects, level-type members take and return percentages from 0 to 100, except
    /// equalizer band gains, which are raw values clamped to -12..12 on write.
    /// </summary>
    public interface IHeadsetEffects
    {
        bool GetRenderState();
        void SetRenderState(bool state);

        bool GetCaptureState();
        void SetCaptureState(bool state);

        bool GetSmartVolumeState();
        void SetSmartVolumeState(bool state);

        /// <summary>
        /// The getter may write the EXTREME preset when the stored level matches none of the
        /// presets.
        /// </summary>
        SmartVolumeLoudness GetSmartVolumeLoudness();
        void SetSmartVolumeLoudness(SmartVolumeLoudness smartLoudness);

        float GetSmartVolumeGain();
        void SetSmartVolumeGain(float gain);

        bool GetVoiceClarityState();
        void SetVoiceClarityState(bool state);

        float GetVoiceClarityGain();
        void SetVoiceClarityGain(float gain);

        bool GetBassBoostState();
        void SetBassBoostState(bool state);

        float GetBassBoostGain();
        void SetBassBoostGain(float gain);

        bool GetTrebleBoostState();
        void SetTrebleBoostState(bool state);

        float GetTrebleBoostGain();
        void SetTrebleBoostGain(float gain);

        bool GetReverbState();
        void SetReverbState(bool state);

        ReverbFilter GetReverbFilter();
        void SetReverbFilter(ReverbFilter smartLoudness);

        float GetReverbGain();
        void SetReverbGain(float gain);

        /// <summary>
        /// The getter reads only the center channel flag, while the setter writes all four.
        /// </summary>
        bool GetSurroundState();
        void SetSurroundState(bool state);

        bool GetNoiseReductionState();
        void SetNoiseReductionState(bool state);

        float GetNoiseReductionLevel();
        void SetNoiseReductionLevel(float gain);

        bool GetVolumeStabilizerState();
        void SetVolumeStabilizerState(bool state);

        float GetVolumeStabilizerLevel();
        void SetVolumeStabilizerLevel(float gain);

        bool GetEqualizerState();
        void SetEqualizerState(bool state);

        Dictionary<EqualizerBands, float> GetEqualizerBandGains();
        void SetEqualizerBandGains(Dictionary<EqualizerBands, float> gains);

        /*
            Speaker Settings
         */
        void SetBassManagementState(bool state);
        bool GetBassManagementState();

        /// <summary>
        /// The weight is a percentage of a 0–1 native level, and the getter returns 0 for an
        /// unhandled channel.
        /// </summary>
        void SetBassManagementChannelWeight(BassManagementChannel channel, float weight);
        float GetBassManagementChannelWeight(BassManagementChannel channel);
    }
}
