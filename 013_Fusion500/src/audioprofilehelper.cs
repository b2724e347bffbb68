/*
 * Keeps a catalogue of audio profiles and reads or edits the settings of one loaded profile.
 * Profile names map to the folder holding their .nsx file, and files in the user folder override
 * presets of the same name. LoadProfile parses a file into a shared XML document. Every Get/Set
 * pair then reads or writes the Value attribute of a named child of the first /nhSettings/Settings
 * node, and SaveProfile writes that document to the user folder. Import takes two steps:
 * VerifyProfile schema-checks and parses a file, then ImportProfile saves that parsed copy. Most
 * failures are traced and swallowed, and getters then return false or 0.
 */
using System;
using System.IO;
using System.Xml;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;

namespace Fusion500
{
    internal class AudioProfileHelper
    {
        /// <summary>
        /// Preset folder beside the executable. Both paths end in a backslash, so a profile name
        /// and extension can be appended directly.
        /// </summary>
        private string PROFILE_XML_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_Fusion500\\AudioProfiles\\Presets\\";
        private string USER_PROFILE_XML_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_Fusion500\\AudioProfiles\\";
        private string PROFILE_EXTENSION = ".nsx";

        /// <summary>
        /// Setting keys for the ten equalizer bands, lowest frequency first: index 0 is 31 Hz and
        /// index 9 is 16 kHz.
        /// </summary>
        private string[] EqualizerBands = { "kNhSet_EQ31HzGain", "kNhSet_EQ62HzGain", "kNhSet_EQ125HzGain", "kNhSet_EQ250HzGain", "kNhSet_EQ500HzGain", "kNhSet_EQ1kHzGain", "kNhSet_EQ2kHzGain", "kNhSet_EQ4kHzGain", "kNhSet_EQ8kHzGain", "kNhSet_EQ16kHzGain" };

        /// <summary>
        /// Maps each profile name to the folder its file is read from. It is static, so it is
        /// shared across the process, and LoadSupportAudioProfiles rebuilds it.
        /// </summary>
        private static readonly Dictionary<string, string> Profiles = new Dictionary<string, string>();
        /// <summary>
        /// The currently loaded profile, which every Get/Set method and SaveProfile/ExportProfile
        /// act on.
        /// </summary>
        private static readonly XmlDocument xmlDocument = new XmlDocument();
        /// <summary>
        /// Holds the last file parsed by VerifyProfile until ImportProfile saves it.
        /// </summary>
        private static readonly XmlDocument xmlImportDocument = new XmlDocument();
        /// <summary>
        /// Settings nodes of the loaded profile. Only element 0 is used, and after a failed load
        /// this is null, so every getter returns its default.
        /// </summary>
        private static XmlNodeList xmlNodeList;
        private static AudioProfileHelper m_instance;

        private AudioProfileHelper()
        {
            LoadSupportAudioProfiles();

            m_instance = this;
        }

        public static AudioProfileHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new AudioProfileHelper();

            return m_instance;
        }

        /// <summary>
        /// Rebuilds the map from scratch: presets first, then user files, which replace the folder
        /// for a matching name. For example, a preset and a user file both named "Music" leave
        /// "Music" pointing at the user folder. Only top-level files are listed, so the schemas
        /// subfolder is not picked up.
        /// </summary>
        private void LoadSupportAudioProfiles()
        {
            Profiles.Clear();
            foreach (string path in Directory.GetFiles(PROFILE_XML_PATH))
            {
                Profiles.Add(Path.GetFileNameWithoutExtension(path), PROFILE_XML_PATH);
            }

            foreach (string path in Directory.GetFiles(USER_PROFILE_XML_PATH))
            {
                string strName = Path.GetFileNameWithoutExtension(path);
                if (Profiles.ContainsKey(strName))
                {
                    Profiles[strName] = USER_PROFILE_XML_PATH;
                }
                else
                {
                    Profiles.Add(strName, USER_PROFILE_XML_PATH);
                }
            }
        }

        /// <summary>
        /// Names come from the map, so they reflect the last rebuild rather than a fresh directory
        /// scan.
        /// </summary>
        public string[] GetSupportAudioProfiles()
        {
            return Profiles.Keys.ToArray();
        }

        /// <summary>
        /// The name must be a key in the map or the lookup throws; that exception is caught below
        /// like a parse error.
        /// </summary>
        public void LoadProfile(string profileName)
        {
            try
            {
                xmlDocument.Load(Profiles[profileName] + profileName + PROFILE_EXTENSION);
                xmlNodeList = xmlDocument.DocumentElement.SelectNodes("/nhSettings/Settings");
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Fusion500][AudioProfileHelper] Exception: " + ex.Message.ToString());
                // Clearing leaves no stale settings from an earlier profile once a load fails.
                xmlDocument.RemoveAll();
                xmlNodeList = null;
            }
        }

        /// <summary>
        /// Always writes to the user folder, even for a preset, so saving a preset creates a user
        /// override of it.
        /// </summary>
        public void SaveProfile(string profileName)
        {
            try
            {
                xmlDocument.Save(USER_PROFILE_XML_PATH + profileName + PROFILE_EXTENSION);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Fusion500][AudioProfileHelper] Exception: " + ex.Message.ToString());
            }

            // Rebuilding makes the saved name resolve to the user folder for later loads.
            LoadSupportAudioProfiles();
        }

        /// <summary>
        /// Succeeds only for a user override that shadows a preset: the user file is deleted and
        /// the name points back to the preset. The loaded document is not reloaded, and an unknown
        /// name throws KeyNotFoundException.
        /// </summary>
        public bool ResetProfile(string profileName)
        {
            if (Profiles[profileName].Equals(USER_PROFILE_XML_PATH) && File.Exists(PROFILE_XML_PATH + profileName + PROFILE_EXTENSION))
            {
                File.Delete(USER_PROFILE_XML_PATH + profileName + PROFILE_EXTENSION);
                Profiles[profileName] = PROFILE_XML_PATH;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Deletes only user profiles that have no preset of the same name. Presets and overrides
        /// return false; an override is removed through ResetProfile instead.
        /// </summary>
        public bool DeleteProfile(string profileName)
        {
            if (Profiles[profileName].Equals(USER_PROFILE_XML_PATH) && !File.Exists(PROFILE_XML_PATH + profileName + PROFILE_EXTENSION))
            {
                File.Delete(USER_PROFILE_XML_PATH + profileName + PROFILE_EXTENSION);
                LoadSupportAudioProfiles();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Takes a full destination path, not a profile name, and saves the loaded document there.
        /// </summary>
        public void ExportProfile(string profileName)
        {
            xmlDocument.Save(profileName);
        }

        /// <summary>
        /// Needs a prior successful VerifyProfile, because it saves whatever that call last parsed.
        /// The name picks the file name in the user folder.
        /// </summary>
        public void ImportProfile(string profileName)
        {
            xmlImportDocument.Save(USER_PROFILE_XML_PATH + profileName + PROFILE_EXTENSION);
            LoadSupportAudioProfiles();
        }

        /// <summary>
        /// Returns true only if the file at the given path parses and validates against profile.xsd
        /// in the presets' schemas folder. On success, the parsed document is kept for
        /// ImportProfile.
        /// </summary>
        public bool VerifyProfile(string profileName)
        {
            try
            {
                XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                settings.Schemas.Add("", PROFILE_XML_PATH + "schemas\\profile.xsd");
                settings.ValidationType = ValidationType.Schema;

                using (XmlReader reader = System.Xml.XmlReader.Create(profileName, settings))
                {
                    xmlImportDocument.Load(reader);
                }

                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Fusion500][AudioProfileHelper][VerifyProfile] Exception: " + ex.Message.ToString());
            }

            return false;
        }

        public bool GetSourroundState()
        {
            return GetBooleanState("kNhSet_HpVirtualSurroundState");
        }

        public void SetSourroundState(bool bEnable)
        {
            SetBooleanState("kNhSet_HpVirtualSurroundState", bEnable);
        }

        public bool GetReverbState()
        {
            return GetBooleanState("kNhSet_ReverbState");
        }

        public void SetReverbState(bool bEnable)
        {
            SetBooleanState("kNhSet_ReverbState", bEnable);
        }

        public int GetReverbFilterIndex()
        {
            // The stored value is parsed as a float and truncated, so "2.7" yields 2.
            return (int)GetValue("kNhSet_ReverbFilterId");
        }

        public void SetReverbFilterIndex(int index)
        {
            SetValue("kNhSet_ReverbFilterId", index.ToString());
        }

        public float GetReverbGain()
        {
            return GetValue("kNhSet_ReverbGain");
        }

        public void SetReverbGain(float gain)
        {
            SetValue("kNhSet_ReverbGain", gain.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetEqualizerState()
        {
            return GetBooleanState("kNhSet_EQState");
        }

        public void SetEqualizerState(bool bEnable)
        {
            SetBooleanState("kNhSet_EQState", bEnable);
        }

        public int GetEqualizerIndex()
        {
            return (int)GetValue("kNhSet_EQId");
        }

        public void SetEqualizerIndex(int index)
        {
            SetValue("kNhSet_EQId", index.ToString());
        }

        /// <summary>
        /// The array lookup happens outside GetValue's try block, so an index outside 0..9 throws
        /// instead of returning 0.
        /// </summary>
        public float GetEqualizerBandsIndexGain(int index)
        {
            return GetValue(EqualizerBands[index]);
        }

        public void SetEqualizerBandsIndexGain(int index, float gain)
        {
            SetValue(EqualizerBands[index], gain.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetBassBoostState()
        {
            return GetBooleanState("kNhSet_BassBoostState");
        }

        public void SetBassBoostState(bool bEnable)
        {
            SetBooleanState("kNhSet_BassBoostState", bEnable);
        }

        public float GetBassBoostGain()
        {
            return GetValue("kNhSet_BassBoostGain");
        }

        public void SetBassBoostGain(float gain)
        {
            SetValue("kNhSet_BassBoostGain", gain.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetCompressorState()
        {
            return GetBooleanState("kNhSet_CompressorState");
        }

        public void SetCompressorState(bool bEnable)
        {
            SetBooleanState("kNhSet_CompressorState", bEnable);
        }

        public float GetCompressorGain()
        {
            return GetValue("kNhSet_CompressorLevel");
        }

        public void SetCompressorGain(float gain)
        {
            SetValue("kNhSet_CompressorLevel", gain.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetVoiceClarityState()
        {
            return GetBooleanState("kNhSet_ClarityState");
        }

        public void SetVoiceClarityState(bool bEnable)
        {
            SetBooleanState("kNhSet_ClarityState", bEnable);

        }

        public float GetVoiceClarityGain()
        {
            return GetValue("kNhSet_ClarityVoiceGain");
        }

        public void SetVoiceClarityGain(float gain)
        {
            SetValue("kNhSet_ClarityVoiceGain", gain.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetNoiseGateState()
        {
            return GetBooleanState("kNhSet_NoiceGateState");
        }

        public void SetNoiseGateState(bool bEnable)
        {
            SetBooleanState("kNhSet_NoiceGateState", bEnable);
        }

        public float GetNoiseGateGain()
        {
            return GetValue("kNhSet_NoiceGateGain");
        }

        public void SetNoiseGateGain(float gain)
        {
            SetValue("kNhSet_NoiceGateGain", gain.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetPrefectVoiceState()
        {
            return GetBooleanState("kNhSet_NoiseReductionState");
        }

        public void SetPrefectVoiceState(bool bEnable)
        {
            SetBooleanState("kNhSet_NoiseReductionState", bEnable);
        }

        public float GetPrefectVoiceGain()
        {
            return GetValue("kNhSet_NoiseReductionGain");
        }

        public void SetPrefectVoiceGain(float gain)
        {
            SetValue("kNhSet_NoiseReductionGain", gain.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Any value other than "1" reads as disabled. A missing node or attribute, or no loaded
        /// profile, also reads as disabled.
        /// </summary>
        private bool GetBooleanState(string strKey)
        {
            try
            {
                bool bEnable = false;

                string strExceptionSettings = xmlNodeList[0].SelectSingleNode(strKey).Attributes["Value"].Value;
                if (strExceptionSettings.Equals("1"))
                {
                    bEnable = true;
                }

                return bEnable;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Fusion500][AudioProfileHelper] Exception: " + ex.Message.ToString());
            }

            return false;
        }

        /// <summary>
        /// Writes "1" or "0"; a missing key is traced and ignored rather than created.
        /// </summary>
        private void SetBooleanState(string strKey, bool bEnable)
        {
            try
            {
                if (bEnable)
                {
                    xmlNodeList[0].SelectSingleNode(strKey).Attributes["Value"].Value = "1";
                }
                else
                {
                    xmlNodeList[0].SelectSingleNode(strKey).Attributes["Value"].Value = "0";
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Fusion500][AudioProfileHelper] Exception: " + ex.Message.ToString());
            }
        }

        private float GetValue(string strKey)
        {
            try
            {
                float gain = 0f;

                string strSettings = xmlNodeList[0].SelectSingleNode(strKey).Attributes["Value"].Value;
                // Uses the invariant culture, so "0.5" reads as 0.5 whatever the system locale.
                // Unparsable or missing values yield 0.
                gain = Convert.ToSingle(strSettings, CultureInfo.InvariantCulture);

                return gain;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Fusion500][AudioProfileHelper] Exception: " + ex.Message.ToString());
            }

            return 0f;
        }

        /// <summary>
        /// Setters pass values already formatted with the invariant culture, which matches how
        /// GetValue parses them. Changes stay in memory until SaveProfile.
        /// </summary>
        private void SetValue(string strKey, string strValue)
        {
            try
            {
                xmlNodeList[0].SelectSingleNode(strKey).Attributes["Value"].Value = strValue;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Fusion500][AudioProfileHelper] Exception: " + ex.Message.ToString());
            }
        }
    }
}
