/*
 * Wraps the Nahimic settings library as get/set pairs for individual audio effects, each reading
 * or writing one or more ENahimicSetting values. Every accessor goes through the private helpers
 * at the bottom: the plain ones reach a setting through the store of the profile returned by
 * GetGlobalProfile, and the Global ones through the store opened directly on
 * NahimicSettingsControl.s_NahimicSettings. Settings listed in SettingTraits are exchanged with
 * callers as a 0–100 percentage and mapped linearly onto their native range, while all other
 * settings pass through unchanged. GetSettingValue and SetSettingValue then check the native
 * setting type against the requested C# type before touching the value.
 */
using NahimicSettingsControlLib;
using NahimicSettingsWPFControls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorlaRel
{
    /// <summary>
    /// Holds no per-instance state, since every read and write goes to the static
    /// s_NahimicSettings, so separate instances act on the same settings.
    /// </summary>
    public class HeadsetEffects : IHeadsetEffects
    {
        /// <summary>
        /// Maps each percentage-valued setting to a tuple whose second and third items are the
        /// native minimum and maximum used by the scaling helpers. For example, reverb gain spans
        /// -12 to 12, so 0% is -12 and 100% is 12, and smart volume gain spans 0 to 1, so 50% is
        /// 0.5. Settings missing here, such as every enable flag and all equalizer bands, are read
        /// and written raw.
        /// </summary>
        private static readonly IDictionary<ENahimicSetting, Tuple<float, float, float>> SettingTraits = new Dictionary<ENahimicSetting, Tuple<float, float, float>>
        {
            { ENahimicSetting.NSC_SMARTVOLUME_GAIN, Tuple.Create<float, float, float>(0, 0, 1) },
            { ENahimicSetting.NSC_VOICECLARITY_GAIN, Tuple.Create<float, float, float>(0, 0, 12) },
            { ENahimicSetting.NSC_BASSBOOST_GAIN, Tuple.Create<float, float, float>(0, 0, 12) },
            { ENahimicSetting.NSC_TREBLEBOOST_GAIN, Tuple.Create<float, float, float>(0, 0, 12) },
            { ENahimicSetting.NSC_REVERB_GAIN, Tuple.Create<float, float, float>(0, -12, 12) },
            { ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION_RATIO, Tuple.Create<float, float, float>(0.8f, 0, 1) },
            { ENahimicSetting.NSC_GENERAL_PROGRAM, Tuple.Create<float, float, float>(0.5f, 0, 1) },
            { ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_CENTER_LEVEL, Tuple.Create<float, float, float>(0, 0, 1) },
            { ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_FRONT_LEVEL, Tuple.Create<float, float, float>(0, 0, 1) },
            { ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_SIDE_LEVEL, Tuple.Create<float, float, float>(0, 0, 1) },
            { ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_REAR_LEVEL, Tuple.Create<float, float, float>(0, 0, 1) }
        };

        public bool GetRenderState()
        {
            // Read from the global store and returned as stored, because this setting has no entry
            // in SettingTraits.
            return GetScaledGlobalSettingValue<bool>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_ENABLE);
        }
        
        public void SetRenderState(bool state)
        {
            SetScaledGlobalSettingValue<bool>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_ENABLE, state);
        }

        public bool GetCaptureState()
        {
            return GetScaledGlobalSettingValue<bool>(ENahimicSetting.NSC_MICROPHONE_CAPTURE_ENABLE);
        }

        public void SetCaptureState(bool state)
        {
            SetScaledGlobalSettingValue<bool>(ENahimicSetting.NSC_MICROPHONE_CAPTURE_ENABLE, state);
        }

        public bool GetSmartVolumeState()
        {
            // Unlike render and capture state, this flag comes from the profile store.
            return GetScaledSettingValue<bool>(ENahimicSetting.NSC_SMARTVOLUME_ENABLE);
        }

        public void SetSmartVolumeState(bool state)
        {
            // The default Nahimic profile has NoiseSuppressionEnable setting set to false by default, due to it causing
            // some static and heavy processing under these 7.1 settings. Unfortunately, since Nahimic checks for some certain settings
            // we will have to hardcode them as a workaround.

            SetScaledGlobalSettingValue<int>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION_REMOVE_NOISE_FROM, 2);

            // These fixed noise suppressor values are written to the profile store on every call,
            // whether the state is being turned on or off. None of them has traits, so they are
            // stored exactly as given.
            SetScaledSettingValue<float>(ENahimicSetting.NSC_NOISESUPPRESSOR_MIN_FREQUENCY, 200);
            SetScaledSettingValue<float>(ENahimicSetting.NSC_NOISESUPPRESSOR_MAX_FREQUENCY, 20000);
            SetScaledSettingValue<float>(ENahimicSetting.NSC_NOISESUPPRESSOR_MAX_TRANSITION, 21000);
            SetScaledSettingValue<float>(ENahimicSetting.NSC_NOISESUPPRESSOR_MAX_ATTIENUATION, 22000);

            // These settings tune how Nahimic behaves on different profiles and on states
            SetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_TP, -36);
            // The render and capture paths get the same threshold and detection value but
            // different attack times, 0.15 and 0.05.
            SetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_VAD, 0);
            SetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_VAD_ATTACK_TIME, 0.15f);

            SetScaledSettingValue<float>(ENahimicSetting.NSC_MICROPHONE_CAPTURE_TP, -36);
            SetScaledSettingValue<float>(ENahimicSetting.NSC_MICROPHONE_CAPTURE_VAD, 0);
            SetScaledSettingValue<float>(ENahimicSetting.NSC_MICROPHONE_CAPTURE_VAD_ATTACK_TIME, 0.05f);

            // Handle state change last to make sure all parameters from above have changed before
            // applying new state.
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_SMARTVOLUME_ENABLE, state);
        }

        public SmartVolumeLoudness GetSmartVolumeLoudness()
        {
            // The render level is compared exactly against the three preset values written by
            // SetSmartVolumeLoudness. Any other value, including the 0 returned when the setting
            // cannot be opened, falls through to the last branch.
            float loudness = GetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_LEVEL);

            if (loudness == -9)
            {
                return SmartVolumeLoudness.EXTREME;
            }
            else if (loudness == -18)
            {
                return SmartVolumeLoudness.BALANCED;
            }
            else if (loudness == -27)
            {
                return SmartVolumeLoudness.SOFT;
            }
            else
            {
                // Default
                SetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_LEVEL, -9);
                // Reading has a side effect here: an unrecognised level is reset to the EXTREME
                // preset in both the general and game level settings, so a later read finds -9 and
                // takes the first branch.
                SetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_LEVEL_GAME, -9);

                return SmartVolumeLoudness.EXTREME;
            }
        }

        public void SetSmartVolumeLoudness(SmartVolumeLoudness smartLoudness)
        {
            // Each preset writes the same level to both the general and game render level
            // settings, and a value outside the three listed writes nothing. These numbers must
            // stay in step with the comparisons in GetSmartVolumeLoudness, or the next read will
            // reset the level to -9.
            if (smartLoudness == SmartVolumeLoudness.EXTREME)
            {
                SetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_LEVEL, -9);
                SetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_LEVEL_GAME, -9);
            }
            else if (smartLoudness == SmartVolumeLoudness.BALANCED)
            {
                SetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_LEVEL, -18);
                SetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_LEVEL_GAME, -18);
            }
            else if (smartLoudness == SmartVolumeLoudness.SOFT)
            {
                SetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_LEVEL, -27);
                SetScaledSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_LEVEL_GAME, -27);
            }
        }

        public float GetSmartVolumeGain()
        {
            // Returns a percentage, so a raw 0.5 on the 0–1 range reads as 50.
            return GetScaledSettingValue<float>(ENahimicSetting.NSC_SMARTVOLUME_GAIN);
        }

        public void SetSmartVolumeGain(float gain)
        {
            // The requested percentage is clamped to 0–100 before scaling, so 150 is stored as raw
            // 1 and -5 as raw 0.
            var scaled = Math.Max(0, Math.Min(100, gain));
            SetScaledSettingValue<float>(ENahimicSetting.NSC_SMARTVOLUME_GAIN, scaled);
        }

        public bool GetVoiceClarityState()
        {
            return GetScaledSettingValue<bool>(ENahimicSetting.NSC_VOICECLARITY_ENABLE);
        }

        public void SetVoiceClarityState(bool state)
        {
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_VOICECLARITY_ENABLE, state);
        }

        public float GetVoiceClarityGain()
        {
            // On the 0–12 range a raw 3 reads as 25.
            return GetScaledSettingValue<float>(ENahimicSetting.NSC_VOICECLARITY_GAIN);
        }

        public void SetVoiceClarityGain(float gain)
        {
            // After clamping, 50 is stored as raw 6 on the 0–12 range.
            var scaled = Math.Max(0, Math.Min(100, gain));
            SetScaledSettingValue<float>(ENahimicSetting.NSC_VOICECLARITY_GAIN, scaled);
        }

        public bool GetBassBoostState()
        {
            return GetScaledSettingValue<bool>(ENahimicSetting.NSC_BASSBOOST_ENABLE);
        }

        public void SetBassBoostState(bool state)
        {
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_BASSBOOST_ENABLE, state);
        }

        public float GetBassBoostGain()
        {
            return GetScaledSettingValue<float>(ENahimicSetting.NSC_BASSBOOST_GAIN);
        }

        public void SetBassBoostGain(float gain)
        {
            // Same 0–12 mapping as voice clarity, so 100 stores 12.
            var scaled = Math.Max(0, Math.Min(100, gain));
            SetScaledSettingValue<float>(ENahimicSetting.NSC_BASSBOOST_GAIN, scaled);
        }

        public bool GetTrebleBoostState()
        {
            return GetScaledSettingValue<bool>(ENahimicSetting.NSC_TREBLEBOOST_ENABLE);
        }

        public void SetTrebleBoostState(bool state)
        {
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_TREBLEBOOST_ENABLE, state);
        }

        public float GetTrebleBoostGain()
        {
            return GetScaledSettingValue<float>(ENahimicSetting.NSC_TREBLEBOOST_GAIN);
        }

        public void SetTrebleBoostGain(float gain)
        {
            // Same 0–12 mapping, so 25 stores 3.
            var scaled = Math.Max(0, Math.Min(100, gain));
            SetScaledSettingValue<float>(ENahimicSetting.NSC_TREBLEBOOST_GAIN, scaled);
        }

        public bool GetReverbState()
        {
            return GetScaledSettingValue<bool>(ENahimicSetting.NSC_REVERB_ENABLE);
        }

        public void SetReverbState(bool state)
        {
            // The enable flag is written first, and the filter and gain are rewritten after it.
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_REVERB_ENABLE, state);

            // Hack additional settings directly from Nahimic's Default profile after
            // enabling Reverb. This prevents some conflicting issues.

            SetScaledSettingValue<int>(ENahimicSetting.NSC_REVERB_FILTER, (int)GetReverbFilter());
            // GetReverbGain returns a percentage that SetScaledSettingValue maps back to the
            // native range, so the stored gain is rewritten with its own value: raw -6 reads as
            // 25% and is written back as -6.
            SetScaledSettingValue<float>(ENahimicSetting.NSC_REVERB_GAIN, GetReverbGain());
        }

        public ReverbFilter GetReverbFilter()
        {
            // The stored integer is cast straight to the enum, so a number outside 0–5 yields an
            // unnamed ReverbFilter value rather than an error.
            return (ReverbFilter)GetScaledSettingValue<int>(ENahimicSetting.NSC_REVERB_FILTER);
        }

        /// <summary>
        /// The enable flag is rewritten with its current value before the filter, and the gain
        /// after it, using the same percentage round trip as in SetReverbState.
        /// </summary>
        public void SetReverbFilter(ReverbFilter smartLoudness)
        {
            // Hack additional settings directly from Nahimic's Default profile. This prevents some conflicting issues.
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_REVERB_ENABLE, GetReverbState());
            SetScaledSettingValue<int>(ENahimicSetting.NSC_REVERB_FILTER, (int)smartLoudness);
            SetScaledSettingValue<float>(ENahimicSetting.NSC_REVERB_GAIN, GetReverbGain());
        }

        public float GetReverbGain()
        {
            return GetScaledSettingValue<float>(ENahimicSetting.NSC_REVERB_GAIN);
        }

        public void SetReverbGain(float gain)
        {
            // Hack additional settings directly from Nahimic's Default profile. This prevents some conflicting issues.
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_REVERB_ENABLE, GetReverbState());
            // The current filter is read as an int and written back unchanged before the gain is
            // set.
            SetScaledSettingValue<int>(ENahimicSetting.NSC_REVERB_FILTER, (int)GetReverbFilter());

            // Reverb is the only trait whose range has a negative minimum, so after clamping, 0%
            // stores -12 and 50% stores 0.
            var scaled = Math.Max(0, Math.Min(100, gain));
            SetScaledSettingValue<float>(ENahimicSetting.NSC_REVERB_GAIN, scaled);
        }

        public bool GetSurroundState()
        {
            // Surround is reported from the center channel flag alone; the other three flags are
            // written only by SetSurroundState.
            return GetScaledSettingValue<bool>(ENahimicSetting.NSC_MULTICHANNEL_ENABLE_CENTER);
        }

        public void SetSurroundState(bool state)
        {
            // The same state goes to all four channel flags, which keeps the getter's center-only
            // check representative.
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_MULTICHANNEL_ENABLE_CENTER, state);
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_MULTICHANNEL_ENABLE_FRONT, state);
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_MULTICHANNEL_ENABLE_SIDE, state);
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_MULTICHANNEL_ENABLE_REAR, state);
        }

        public bool GetNoiseReductionState()
        {
            // This is global, not profile based setting.
            return GetScaledGlobalSettingValue<bool>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION);
        }

        public void SetNoiseReductionState(bool state)
        {
            // This is global, not profile based setting.
            SetScaledGlobalSettingValue<bool>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION, state);
        }

        /// <summary>
        /// The ratio has a 0–1 trait, so a raw 0.8 reads as 80.
        /// </summary>
        public float GetNoiseReductionLevel()
        {
            // This is global, not profile based setting.
            return GetScaledGlobalSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION_RATIO);
        }

        public void SetNoiseReductionLevel(float gain)
        {
            // The clamped percentage is divided by 100 on its way to the global store, so 80
            // stores 0.8.
            var scaled = Math.Max(0, Math.Min(100, gain));
            SetScaledGlobalSettingValue<float>(ENahimicSetting.NSC_LOUDSPEAKERS_RENDER_NOISE_SUPPRESSION_RATIO, scaled);
        }

        public bool GetVolumeStabilizerState()
        {
            // This is global, not profile based setting.
            return GetScaledGlobalSettingValue<bool>(ENahimicSetting.NSC_GENERAL_PROGRAM_ENABLED);
        }

        public void SetVolumeStabilizerState(bool state)
        {
            // This is global, not profile based setting.
            SetScaledGlobalSettingValue<bool>(ENahimicSetting.NSC_GENERAL_PROGRAM_ENABLED, state);
        }

        public float GetVolumeStabilizerLevel()
        {
            // This is global, not profile based setting.
            return GetScaledGlobalSettingValue<float>(ENahimicSetting.NSC_GENERAL_PROGRAM);
        }

        public void SetVolumeStabilizerLevel(float gain)
        {
            // This is global, not profile based setting.
            var scaled = Math.Max(0, Math.Min(100, gain));
            // T is inferred as float from the clamped value, so the stored setting has to be a
            // float setting, or SetSettingValue throws ArgumentException. With the 0–1 trait, 50
            // stores 0.5.
            SetScaledGlobalSettingValue(ENahimicSetting.NSC_GENERAL_PROGRAM, scaled);
        }

        public bool GetEqualizerState()
        {
            return GetScaledSettingValue<bool>(ENahimicSetting.NSC_EQUALIZER_ENABLE);
        }

        public void SetEqualizerState(bool state)
        {
            SetScaledSettingValue<bool>(ENahimicSetting.NSC_EQUALIZER_ENABLE, state);
        }

        public Dictionary<EqualizerBands, float> GetEqualizerBandGains()
        {
            Dictionary<EqualizerBands, float> bands = new Dictionary<EqualizerBands, float>();
            // Bands are enumerated in declaration order, so the result always holds one entry per
            // EqualizerBands member. Band gains have no traits and are returned raw.
            foreach (EqualizerBands band in Enum.GetValues(typeof(EqualizerBands)))
            {
                bands.Add(band, GetScaledSettingValue<float>(GetSettingFromBand(band)));
            }

            return bands;
        }

        public void SetEqualizerBandGains(Dictionary<EqualizerBands, float> gains)
        {
            // Only bands present in the dictionary are written, and the others keep their stored
            // gain. A null dictionary throws from the foreach.
            foreach (var gain in gains)
            {
                // Band gains bypass percentage scaling, so the clamp is in raw units: 15 becomes
                // 12 and -20 becomes -12.
                var gainVal = Math.Max(-12, Math.Min(12, gain.Value));
                SetScaledSettingValue<float>(GetSettingFromBand(gain.Key), gainVal);
            }
        }

        public void SetBassManagementState(bool state)
        {
            // This is global, not profile based setting.
            SetScaledGlobalSettingValue<bool>(ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_USE_SUB, state);
        }

        public bool GetBassManagementState()
        {
            // This is global, not profile based setting.
            return GetScaledGlobalSettingValue<bool>(ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_USE_SUB);
        }

        public void SetBassManagementChannelWeight(BassManagementChannel channel, float weight)
        {
            // Weights go through the 0–1 traits, so 50 is stored as 0.5. No clamp is applied
            // first, so 150 is stored as 1.5, while the getter clamps its reading to 0–100. A
            // channel value not listed writes nothing.
            switch (channel)
            {
                case BassManagementChannel.Center:
                    SetScaledGlobalSettingValue<float>(ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_CENTER_LEVEL, weight);
                    break;
                case BassManagementChannel.Front:
                    SetScaledGlobalSettingValue<float>(ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_FRONT_LEVEL, weight);
                    break;
                case BassManagementChannel.Side:
                    SetScaledGlobalSettingValue<float>(ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_SIDE_LEVEL, weight);
                    break;
                case BassManagementChannel.Rear:
                    SetScaledGlobalSettingValue<float>(ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_REAR_LEVEL, weight);
                    break;
            }
        }

        public float GetBassManagementChannelWeight(BassManagementChannel channel)
        {
            // Stays 0 for a channel value that none of the cases below handles.
            float weight = 0;
            switch(channel)
            {
                case BassManagementChannel.Center:
                    weight = GetScaledGlobalSettingValue<float>(ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_CENTER_LEVEL);
                    break;
                case BassManagementChannel.Front:
                    weight = GetScaledGlobalSettingValue<float>(ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_FRONT_LEVEL);
                    break;
                case BassManagementChannel.Side:
                    weight = GetScaledGlobalSettingValue<float>(ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_SIDE_LEVEL);
                    break;
                case BassManagementChannel.Rear:
                    weight = GetScaledGlobalSettingValue<float>(ENahimicSetting.NSC_GENERAL_AUDIO_MIXING_SPEAKERS_REAR_LEVEL);
                    break;
            }

            return weight;
        }

        string GetProfileName(ProfileType type)
        {
            // An enum value outside the four cases returns the empty string.
            string name = string.Empty;

            switch (type)
            {
                case ProfileType.Music:
                    // Music corresponds to the profile named Default, not to one named Music.
                    name = "Default";
                    break;
                case ProfileType.Movie:
                    name = "Movie";
                    break;
                case ProfileType.Gaming:
                    name = "Gaming";
                    break;
                case ProfileType.Communications:
                    name = "Communications";
                    break;
            }

            return name;
        }

        ProfileType GetProfileTypeFromName(string name)
        {
            // Any name not matched, including Default, Music or null, maps to Music.
            ProfileType type = ProfileType.Music;

            switch (name)
            {
                case "Movie":
                    type = ProfileType.Movie;
                    break;
                case "Gaming":
                    type = ProfileType.Gaming;
                    break;
                case "Communications":
                    type = ProfileType.Communications;
                    break;
                default:
                    type = ProfileType.Music;
                    break;
            }

            return type;
        }

        ENahimicSetting GetSettingFromBand(EqualizerBands bands)
        {
            // Relies on the ten band settings following NSC_EQUALIZER_BAND_GAIN_31 consecutively
            // in ENahimicSetting, in the same order as EqualizerBands. For example, EQ1kHz (5)
            // yields the setting five places after the 31 Hz one.
            return (ENahimicSetting)((int)ENahimicSetting.NSC_EQUALIZER_BAND_GAIN_31 + (int)bands);
        }

        INSSetting GetDefaultProfileSetting(ENahimicSetting setting)
        {
            INSSetting profileSetting = null;

            INSProfile profile;
            // The setting is opened in the store of the profile returned by GetGlobalProfile. A
            // null profile, store or setting leaves the result null, which the scaled helpers
            // treat as skip the write or return default.
            NahimicSettingsControl.s_NahimicSettings.GetGlobalProfile(out profile);
            INSStore store;
            if (profile != null)
            {
                profile.OpenStore(out store);
                if (store != null)
                {
                    store.OpenSetting(setting, out profileSetting);
                }
            }

            return profileSetting;
        }

        INSSetting GetGlobalSetting(ENahimicSetting setting)
        {
            INSSetting profileSetting = null;
         
            INSStore store;
            // Uses the store opened directly on s_NahimicSettings rather than a profile's store,
            // which is what separates the Global helpers from the plain ones.
            NahimicSettingsControl.s_NahimicSettings.OpenStore(out store);
            if (store != null)
            {
                
                store.OpenSetting(setting, out profileSetting);
            }

            return profileSetting;
        }

        T GetScaledSettingValue<T>(ENahimicSetting setting)
        {
            // v2: apply proper type traits
            T value = default(T);

            // When the setting cannot be opened, value stays default(T) and is still scaled if the
            // setting has traits. A missing reverb gain therefore reads as 50, since raw 0 lies
            // midway between -12 and 12.
            INSSetting profileSetting = GetDefaultProfileSetting(setting);

            if (profileSetting != null)
            {
                value = GetSettingValue<T>(profileSetting);
            }

            Tuple<float, float, float> ranges;
            if (SettingTraits.TryGetValue(setting, out ranges))
            {
                var unScaled = (float)Convert.ChangeType(value, typeof(float));
                // Linearly maps the native range onto 0–100 and clamps the result: reverb raw 6
                // gives (6 + 12) / 24 * 100 = 75.
                var delta = (unScaled - ranges.Item2) / (ranges.Item3 - ranges.Item2);
                delta *= 100;
                delta = Math.Max(0, Math.Min(100, delta));
                value = (T)Convert.ChangeType(delta, typeof(T));
            }

            return value;
        }

        /// <summary>
        /// Same lookup, null handling and scaling as GetScaledSettingValue, but against the global
        /// store.
        /// </summary>
        T GetScaledGlobalSettingValue<T>(ENahimicSetting setting)
        {
            // v2: apply proper type traits
            T value = default(T);

            INSSetting profileSetting = GetGlobalSetting(setting);

            if (profileSetting != null)
            {
                value = GetSettingValue<T>(profileSetting);
            }

            Tuple<float, float, float> ranges;
            if (SettingTraits.TryGetValue(setting, out ranges))
            {
                var unScaled = (float)Convert.ChangeType(value, typeof(float));
                var delta = (unScaled - ranges.Item2) / (ranges.Item3 - ranges.Item2);
                delta *= 100;
                delta = Math.Max(0, Math.Min(100, delta));
                value = (T)Convert.ChangeType(delta, typeof(T));
            }

            return value;
        }

        void SetScaledSettingValue<T>(ENahimicSetting setting, T unscaledValue)
        {
            var value = unscaledValue;

            Tuple<float, float, float> ranges;
            if (SettingTraits.TryGetValue(setting, out ranges))
            {
                // Inverse of the read mapping: the percentage is divided by 100 and interpolated
                // between minimum and maximum, so 75 on reverb gives 0.25 * -12 + 0.75 * 12 = 6.
                // Nothing is clamped here, so callers clamp first where they need to.
                var unscaled = (float)Convert.ChangeType(unscaledValue, typeof(float));
                unscaled /= 100;
                var finalValue = (1 - unscaled) * ranges.Item2 + unscaled * ranges.Item3;
                value = (T)Convert.ChangeType(finalValue, typeof(T));
            }

            // If the setting cannot be opened, the write is skipped without any error.
            INSSetting profileSetting = GetDefaultProfileSetting(setting);
            if (profileSetting != null)
            {
                SetSettingValue<T>(profileSetting, value);
            }
        }

        /// <summary>
        /// Same scaling as SetScaledSettingValue, but the write goes to the global store.
        /// </summary>
        void SetScaledGlobalSettingValue<T>(ENahimicSetting setting, T unscaledValue)
        {
            var value = unscaledValue;

            Tuple<float, float, float> ranges;
            if (SettingTraits.TryGetValue(setting, out ranges))
            {
                var unscaled = (float)Convert.ChangeType(unscaledValue, typeof(float));
                unscaled /= 100;
                var finalValue = (1 - unscaled) * ranges.Item2 + unscaled * ranges.Item3;
                value = (T)Convert.ChangeType(finalValue, typeof(T));
            }

            INSSetting profileSetting = GetGlobalSetting(setting);
            if (profileSetting != null)
            {
                SetSettingValue<T>(profileSetting, value);
            }
        }

        T GetSettingValue<T>(INSSetting nsSetting)
        {
            ENahimicSettingType type;
            // The setting's reported native type picks the accessor, and T must match it exactly:
            // bool, int for long, or float. Otherwise an ArgumentException is thrown, so reading a
            // float setting as int fails instead of converting.
            nsSetting.GetType(out type);

            switch (type)
            {
                case ENahimicSettingType.NSSettingBool:
                    if (typeof(T) == typeof(bool))
                    {
                        bool value;
                        nsSetting.GetBoolSetting(out value);
                        return (T)Convert.ChangeType(value, typeof(T));
                    }

                    throw new ArgumentException("Unsupported serialization from type " + typeof(T).ToString() + " to type " + type.ToString());
                case ENahimicSettingType.NSSettingLong:
                    if (typeof(T) == typeof(int))
                    {
                        int value;
                        nsSetting.GetLongSetting(out value);
                        return (T)Convert.ChangeType(value, typeof(T));
                    }

                    throw new ArgumentException("Unsupported serialization from type " + typeof(T).ToString() + " to type " + type.ToString());
                case ENahimicSettingType.NSSettingFloat:
                    if (typeof(T) == typeof(float))
                    {
                        float value;
                        nsSetting.GetFloatSetting(out value);
                        return (T)Convert.ChangeType(value, typeof(T));
                    }

                    throw new ArgumentException("Unsupported serialization from type " + typeof(T).ToString() + " to type " + type.ToString());
                default:
                    throw new ArgumentException("Unsupported serialization for type " + type.ToString());
            }
        }

        void SetSettingValue<T>(INSSetting nsSetting, T value)
        {
            ENahimicSettingType type;
            // Mirrors GetSettingValue, so ReverbFilter has to be passed as int and band gains as
            // float.
            nsSetting.GetType(out type);

            switch (type)
            {
                case ENahimicSettingType.NSSettingBool:
                    if (typeof(T) == typeof(bool))
                    {
                        var bValue = (bool)Convert.ChangeType(value, typeof(bool));
                        nsSetting.SetBoolSetting(bValue);
                    }
                    else
                    {
                        throw new ArgumentException("Unsupported set from type " + typeof(T).ToString() + " to type " + type.ToString());
                    }
                    break;

                case ENahimicSettingType.NSSettingLong:
                    if (typeof(T) == typeof(int))
                    {
                        var lValue = (int)Convert.ChangeType(value, typeof(int));
                        nsSetting.SetLongSetting(lValue);
                    }
                    else
                    {
                        throw new ArgumentException("Unsupported set from type " + typeof(T).ToString() + " to type " + type.ToString());
                    }
                    break;

                case ENahimicSettingType.NSSettingFloat:
                    if (typeof(T) == typeof(float))
                    {
                        var fValue = (float)Convert.ChangeType(value, typeof(float));
                        nsSetting.SetFloatSetting(fValue);
                    }
                    else
                    {
                        throw new ArgumentException("Unsupported set from type " + typeof(T).ToString() + " to type " + type.ToString());
                    }
                    break;

                default:
                    throw new ArgumentException("Unsupported serialization for Nahimic type " + type.ToString());
            }
        }
    }

    /// <summary>
    /// These ordinals are not stored; SetSmartVolumeLoudness translates each one to the render
    /// level -9, -18 or -27.
    /// </summary>
    public enum SmartVolumeLoudness
    {
        EXTREME = 0,
        BALANCED = 1,
        SOFT = 2
    }

    /// <summary>
    /// These numbers are what is written to NSC_REVERB_FILTER and cast back when read.
    /// </summary>
    public enum ReverbFilter
    {
        STUDIO = 0,
        THEATER = 1,
        LIVE = 2,
        CAVE = 3,
        CHURCH = 4,
        STADIUM = 5
    }

    /// <summary>
    /// GetSettingFromBand uses each value as an offset from NSC_EQUALIZER_BAND_GAIN_31, so members
    /// must stay consecutive from 0 and in this order.
    /// </summary>
    public enum EqualizerBands : int
    {
        EQ31Hz = 0,
        EQ62Hz,
        EQ125Hz,
        EQ250Hz,
        EQ500Hz,
        EQ1kHz,
        EQ2kHz,
        EQ4kHz,
        EQ8kHz,
        EQ16kHz
    }

    /// <summary>
    /// Translated to and from profile names by GetProfileName and GetProfileTypeFromName, with
    /// Music as the fallback type.
    /// </summary>
    public enum ProfileType
    {
        Music,
        Movie,
        Gaming,
        Communications
    }

    /// <summary>
    /// Selects one of four global mixing level settings in the bass management weight methods.
    /// </summary>
    public enum BassManagementChannel
    {
        Center,
        Front,
        Side,
        Rear
    }
}
