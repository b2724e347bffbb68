using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using NorlaRel;

namespace Fusion500
{
    // The Sonic Studio page's data (its DataContext): the effect controls are bound to the current audio profile,
    // which AudioProfileHelper keeps in Config_Fusion500\AudioProfiles (a user copy overrides a preset of the same
    // name). Each change is saved into that profile and applied to the effects engine (005_NorlaRel's
    // HeadsetEffects), which has the virtual surround, reverb, equalizer, bass boost and voice clarity; the
    // compressor, noise gate and perfect voice stay in the profile only, the engine having no such settings.
    public class SonicStudioHelper : INotifyPropertyChanged
    {
        // In the order of NorlaRel.ReverbFilter.
        public static IEnumerable<string> ReverbPofiles { get; } = new[] { "Studio", "Theater", "Live", "Cave", "Church", "Stadium" };

        public static IEnumerable<string> EQProfiles { get; } = new[] { "Flat", "Bass", "Treble", "Vocal" };

        // The band gains (dB, 31 Hz .. 16 kHz) that each equalizer preset sets.
        private static readonly float[][] EQ_PRESET_GAINS =
        {
            new float[] { 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 },
            new float[] { 6, 5, 4, 2, 0, 0, 0, 0, 0, 0 },
            new float[] { 0, 0, 0, 0, 0, 0, 2, 4, 5, 6 },
            new float[] { -2, -1, 0, 2, 4, 4, 2, 0, -1, -2 }
        };
        private const float EQ_GAIN_RANGE = 12;

        private static SonicStudioHelper m_instance = null;

        public static SonicStudioHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new SonicStudioHelper();

            return m_instance;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private readonly AudioProfileHelper m_profiles = AudioProfileHelper.getInstance();
        private readonly IHeadsetEffects m_effects = new HeadsetEffects();
        private string m_strProfile;

        public bool IsDefaultDevice { get; set; }

        private SonicStudioHelper()
        {
            string[] profiles = m_profiles.GetSupportAudioProfiles();
            if (profiles.Length > 0)
                LoadProfile(profiles[0]);
        }

        public IEnumerable<string> GetSupportAudioProfiles()
        {
            return m_profiles.GetSupportAudioProfiles();
        }

        // The selected profile in the page's list (GetSupportAudioProfiles' order); choosing one loads it.
        public int ProfileIndex
        {
            get { return Array.IndexOf(m_profiles.GetSupportAudioProfiles(), m_strProfile); }
            set
            {
                string[] profiles = m_profiles.GetSupportAudioProfiles();
                if (value >= 0 && value < profiles.Length && profiles[value] != m_strProfile)
                    LoadProfile(profiles[value]);
            }
        }

        public bool SurroundState { get { return m_profiles.GetSourroundState(); } set { m_profiles.SetSourroundState(value); } }

        public bool ReverbState { get { return m_profiles.GetReverbState(); } set { m_profiles.SetReverbState(value); } }
        public int ReverbFilterIndex { get { return m_profiles.GetReverbFilterIndex(); } set { if (value >= 0) m_profiles.SetReverbFilterIndex(value); } }
        public double ReverbGain { get { return m_profiles.GetReverbGain(); } set { m_profiles.SetReverbGain((float)value); } }

        public bool EqualizerState { get { return m_profiles.GetEqualizerState(); } set { m_profiles.SetEqualizerState(value); } }
        public int EqualizerIndex
        {
            get { return m_profiles.GetEqualizerIndex(); }
            set
            {
                if (value < 0 || value >= EQ_PRESET_GAINS.Length || value == m_profiles.GetEqualizerIndex())
                    return;
                m_profiles.SetEqualizerIndex(value);
                for (int i = 0; i < EQ_PRESET_GAINS[value].Length; i++)
                {
                    m_profiles.SetEqualizerBandsIndexGain(i, EQ_PRESET_GAINS[value][i]);
                    OnPropertyChanged("EQ" + (i + 1));
                }
            }
        }

        // Band sliders 0..100, 50 = 0 dB; the profile keeps dB (-12..12).
        private double GetBand(int index) { return (m_profiles.GetEqualizerBandsIndexGain(index) + EQ_GAIN_RANGE) * 100 / (2 * EQ_GAIN_RANGE); }
        private void SetBand(int index, double value) { m_profiles.SetEqualizerBandsIndexGain(index, (float)(value * 2 * EQ_GAIN_RANGE / 100 - EQ_GAIN_RANGE)); }
        public double EQ1 { get { return GetBand(0); } set { SetBand(0, value); } }
        public double EQ2 { get { return GetBand(1); } set { SetBand(1, value); } }
        public double EQ3 { get { return GetBand(2); } set { SetBand(2, value); } }
        public double EQ4 { get { return GetBand(3); } set { SetBand(3, value); } }
        public double EQ5 { get { return GetBand(4); } set { SetBand(4, value); } }
        public double EQ6 { get { return GetBand(5); } set { SetBand(5, value); } }
        public double EQ7 { get { return GetBand(6); } set { SetBand(6, value); } }
        public double EQ8 { get { return GetBand(7); } set { SetBand(7, value); } }
        public double EQ9 { get { return GetBand(8); } set { SetBand(8, value); } }
        public double EQ10 { get { return GetBand(9); } set { SetBand(9, value); } }

        public bool BassBoostState { get { return m_profiles.GetBassBoostState(); } set { m_profiles.SetBassBoostState(value); } }
        public double BassBoostGain { get { return m_profiles.GetBassBoostGain(); } set { m_profiles.SetBassBoostGain((float)value); } }
        public bool CompressorState { get { return m_profiles.GetCompressorState(); } set { m_profiles.SetCompressorState(value); } }
        public double CompressorGain { get { return m_profiles.GetCompressorGain(); } set { m_profiles.SetCompressorGain((float)value); } }
        public bool VoiceClarityState { get { return m_profiles.GetVoiceClarityState(); } set { m_profiles.SetVoiceClarityState(value); } }
        public double VoiceClarityGain { get { return m_profiles.GetVoiceClarityGain(); } set { m_profiles.SetVoiceClarityGain((float)value); } }
        public bool NoiseGateState { get { return m_profiles.GetNoiseGateState(); } set { m_profiles.SetNoiseGateState(value); } }
        public double NoiseGateGain { get { return m_profiles.GetNoiseGateGain(); } set { m_profiles.SetNoiseGateGain((float)value); } }
        public bool PerfectVoiceState { get { return m_profiles.GetPrefectVoiceState(); } set { m_profiles.SetPrefectVoiceState(value); } }
        public double PerfectVoiceGain { get { return m_profiles.GetPrefectVoiceGain(); } set { m_profiles.SetPrefectVoiceGain((float)value); } }

        private void OnPropertyChanged(string strName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(strName));
        }

        private void LoadProfile(string strProfile)
        {
            m_strProfile = strProfile;
            m_profiles.LoadProfile(strProfile);
            OnPropertyChanged(string.Empty);
            ApplyAudioEffects();
        }

        private void ApplyAudioEffects()
        {
            m_effects.SetSurroundState(SurroundState);

            m_effects.SetReverbFilter((ReverbFilter)ReverbFilterIndex);
            m_effects.SetReverbGain((float)ReverbGain);
            m_effects.SetReverbState(ReverbState);

            Dictionary<EqualizerBands, float> gains = new Dictionary<EqualizerBands, float>();
            foreach (EqualizerBands band in Enum.GetValues(typeof(EqualizerBands)))
                gains[band] = m_profiles.GetEqualizerBandsIndexGain((int)band);
            m_effects.SetEqualizerBandGains(gains);
            m_effects.SetEqualizerState(EqualizerState);

            m_effects.SetBassBoostGain((float)BassBoostGain);
            m_effects.SetBassBoostState(BassBoostState);
            m_effects.SetVoiceClarityGain((float)VoiceClarityGain);
            m_effects.SetVoiceClarityState(VoiceClarityState);
        }

        // Keeps the page's settings in the current profile and applies them.
        public void SaveAudioProfile()
        {
            m_profiles.SaveProfile(m_strProfile);
            ApplyAudioEffects();
        }

        // A preset changed by the user goes back to the preset.
        public void ResetProfile()
        {
            if (m_profiles.ResetProfile(m_strProfile))
                LoadProfile(m_strProfile);
        }

        // Only the user's own profiles can be deleted; the first profile is then the current one.
        public bool DeleteProfile()
        {
            if (!m_profiles.DeleteProfile(m_strProfile))
                return false;

            LoadProfile(m_profiles.GetSupportAudioProfiles()[0]);
            return true;
        }

        public void ExportProfile()
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.FileName = m_strProfile;
            dialog.DefaultExt = ".nsx";
            dialog.Filter = "Audio profile (*.nsx)|*.nsx";
            if (dialog.ShowDialog() == true)
                ExportProfile(dialog.FileName);
        }

        public void ExportProfile(string strPath)
        {
            m_profiles.ExportProfile(strPath);
        }

        // Returns the imported profile's name, or "" when nothing was imported.
        public string ImportProfile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "Audio profile (*.nsx)|*.nsx";
            if (dialog.ShowDialog() != true)
                return "";
            return ImportProfile(dialog.FileName);
        }

        public string ImportProfile(string strPath)
        {
            if (!m_profiles.VerifyProfile(strPath))
                return "";

            string strName = Path.GetFileNameWithoutExtension(strPath);
            m_profiles.ImportProfile(strName);
            if (strName == m_strProfile)
                LoadProfile(strName);
            return strName;
        }
    }
}
