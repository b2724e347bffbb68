/*
 * Reads and writes key/value pairs in INI files through the Win32 private-profile calls. It
 * handles one fixed settings file and numbered profile files, all in a config folder beside the
 * calling plug-in or agent. Callers reach their folder's instance through getInstance and pick a file with
 * setProfileIndex or setCEProfileIndex. Only then can getProfile/setProfile or
 * getCEProfile/setCEProfile reach a file; before that the profile paths are empty, so reads return
 * an empty string and writes do nothing. CreateDefaultIni fills a lighting section and a grid of
 * key-assignment sections with starting values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

namespace IxdaDex
{
    public class IniHelper
    {
        /// <summary>
        /// Writes one key into a section and creates the file or section if needed; no caller here
        /// checks the return value, so a failed write goes unnoticed.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
 
        /// <summary>
        /// Copies the key's value into retVal, or def when the key or file is absent, truncated to
        /// size - 1 characters.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
 
        /// <summary>
        /// One per folder of the calling assembly, created on its first use by getInstance: the
        /// host loads one DordeLix.dll (which holds this class) for all keyboards, so each plug-in
        /// keeps its files and profile index beside its own DLL, where its agent reads them. The
        /// constructor is also public, so a separately constructed instance keeps its own profile
        /// paths and index.
        /// </summary>
        private static Dictionary<string, IniHelper> m_instance = new Dictionary<string, IniHelper>();
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IniHelper getInstance()
        {
            string strDir = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            if (!m_instance.ContainsKey(strDir))
            {
                m_instance[strDir] = new IniHelper(strDir);
            }
            return m_instance[strDir];
        }
        /// <summary>
        /// Built from the caller's folder, so the INI files follow the install folder;
        /// PROFILE_INI_DIR ends with a backslash because file names are appended to it directly.
        /// </summary>
        private string CONFIG_INI_PATH;
        private string PROFILE_INI_DIR;
        private string PROFILE_INI_PATH = string.Empty;
        private string CE_PROFILE_INI_PATH = string.Empty; // Customize Effect Profile
        /// <summary>
        /// Stays -1 until an index is chosen; both setProfileIndex and setCEProfileIndex write it.
        /// </summary>
        private int m_iProfileIndex = -1;

        public IniHelper(string strDir)
        {
            CONFIG_INI_PATH = strDir + "\\Config_FlareNORTETIA\\config.ini";
            PROFILE_INI_DIR = strDir + "\\Config_FlareNORTETIA\\";
            Directory.CreateDirectory(PROFILE_INI_DIR);
        }
        /// <summary>
        /// A missing key or file yields "0", so a stored "0" and an absent entry read the same.
        /// </summary>
        public string getConfig(string strSection, string strKey)
        {
            StringBuilder tmpStr = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "0", tmpStr, 512, CONFIG_INI_PATH);
            return tmpStr.ToString();
        }
 
        public void setConfig(string strSection, string strKey, string strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH);
        }
        /// <summary>
        /// Returns the index from whichever setter ran last, so after setCEProfileIndex it holds
        /// the custom-effect index.
        /// </summary>
        public int getProfileIndex()
        {
            return m_iProfileIndex;
        }

        /// <summary>
        /// Example: index 3 selects profile3.ini in the config folder, and later
        /// getProfile/setProfile calls use that file until the index changes.
        /// </summary>
        public void setProfileIndex(int index)
        {
            m_iProfileIndex = index;
            PROFILE_INI_PATH = PROFILE_INI_DIR + "profile" + index.ToString() + ".ini";       
        }

        /// <summary>
        /// Example: index 2 selects "Customize Effect profile2.ini"; this also overwrites
        /// m_iProfileIndex but leaves PROFILE_INI_PATH unchanged.
        /// </summary>
        public void setCEProfileIndex(int index)
        {
            m_iProfileIndex = index;
            CE_PROFILE_INI_PATH = PROFILE_INI_DIR + "Customize Effect profile" + index.ToString() + ".ini";
        }

        /// <summary>
        /// Returns "" when no profile has been selected and "0" when the selected file lacks the
        /// key, so the two cases can be told apart.
        /// </summary>
        public string getProfile(string strSection, string strKey){
            if (PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
                return "";
                StringBuilder tmpStr = new StringBuilder(512);
                GetPrivateProfileString(strSection, strKey, "0", tmpStr, 512, PROFILE_INI_PATH);
                return tmpStr.ToString();
        }

        public string getCEProfile(string strSection, string strKey)
        {
            // Customize Effect profile
            if (CE_PROFILE_INI_PATH == null || CE_PROFILE_INI_PATH.Equals(""))
                return "";
            StringBuilder tmpStr = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "0", tmpStr, 512, CE_PROFILE_INI_PATH);
            return tmpStr.ToString();
        }
 
        /// <summary>
        /// Does nothing until setProfileIndex has run.
        /// </summary>
        public void setProfile(string strSection, string strKey, string strValue)
        {
            if (PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
                return;
            WritePrivateProfileString(strSection, strKey, strValue, PROFILE_INI_PATH);
        }

        public void setCEProfile(string strSection, string strKey, string strValue)
        {
            // Customize Effect profile
            if (CE_PROFILE_INI_PATH == null || CE_PROFILE_INI_PATH.Equals(""))
                return;
            WritePrivateProfileString(strSection, strKey, strValue, CE_PROFILE_INI_PATH);
        }

        /// <summary>
        /// Writes to the path held in strDefaultPath, not to the selected profile file. It writes
        /// five Lighting keys, then 16 × 8 = 128 sections each holding the 14 keyDefaults entries,
        /// for 5 + 1,792 = 1,797 separate writes.
        /// </summary>
        public void CreateDefaultIni()
        {
            string strDefaultPath = PROFILE_INI_DIR + "profile1.ini";
            // Each row is one pair, with the key in column 0 and its default in column 1;
            // GetLength(0) gives the row count.
            string[,] lightingDefaults = new string[,]
            {
                { "Effect", "0" },
                { "ColorR", "255" },
                { "ColorG", "0" },
                { "ColorB", "0" },
                { "Random", "0" }
            };
            string[,] keyDefaults = new string[,]
            {
                { "Keyboard Func", "" },
                { "Keyboard Func-Key Code", "-1" },
                { "Mouse Func", "-1" },
                { "Mouse Func-Key Code", "-1" },
                { "Assigned Macro", "-1" },
                { "Assigned Macro Name", "" },
                { "Launch", "-1" },
                { "Launch-Program", "" },
                { "Launch-Website", "" },
                { "Multimedia", "-1" },
                { "Multimedia-Key Code", "-1" },
                { "Windows Shortcuts", "-1" },
                { "Disable", "0" },
                { "Selected Mode", "0" }
            };

            for (int k = 0; k < lightingDefaults.GetLength(0); k++)
            {
                WritePrivateProfileString("Lighting", lightingDefaults[k, 0], lightingDefaults[k, 1], strDefaultPath);
            }

            // Rows 0–15 and columns 0–7 each get their own section, named with both numbers, for
            // example KeyAssignment-3,7.
            for (int row = 0; row < 16; row++)
            {
                for (int col = 0; col < 8; col++)
                {
                    string strSection = "KeyAssignment-" + row.ToString() + "," + col.ToString();
                    for (int k = 0; k < keyDefaults.GetLength(0); k++)
                    {
                        WritePrivateProfileString(strSection, keyDefaults[k, 0], keyDefaults[k, 1], strDefaultPath);
                    }
                }
            }
        }
      
    }
}
