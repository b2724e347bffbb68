/*
 * Reads and writes settings in INI files kept in a Config_FlareNORTETIA folder next to the running
 * assembly, using the Windows private-profile API. One shared instance from getInstance holds the
 * state: a fixed config.ini for global settings, plus a profile .ini and link .txt pair chosen by
 * number through setProfileIndex. Profile reads and writes do nothing until setProfileIndex has
 * been called. The key "Link" is stored in the text file instead of the INI. CreateDefaultIni
 * fills profile1.ini with default lighting and key-assignment values.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Windows;
namespace FlareNORTETIAAgent
{
    class IniHelper
    {
        /// <summary>
        /// Created on the first getInstance call and returned by every later call, so all callers
        /// that go through getInstance share one selected profile index.
        /// </summary>
        private static IniHelper m_instance = null;

        public static IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();
            return m_instance;
        }

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Fixed when the instance is built, from the folder that holds the executing assembly;
        /// only the profile and link paths change afterwards.
        /// </summary>
        private string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_FlareNORTETIA\\" + "config.ini";
        private string PROFILE_INI_DIR = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_FlareNORTETIA\\";
        /// <summary>
        /// Both stay empty until setProfileIndex runs; getProfile and setProfile test
        /// PROFILE_INI_PATH for exactly that case.
        /// </summary>
        private string PROFILE_INI_PATH = string.Empty;
        private string LINK_TXT_PATH = string.Empty;
        private int    m_iProfileIndex = -1;

        public IniHelper()
        {
        }
        public string getConfig(string strSection, string strKey)
        {
            // Reads into a 512-character buffer, so longer values come back cut short. A missing
            // key or file yields the default "0", not an empty string, and the character count the
            // call returns is not used.
            StringBuilder strValue = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "0", strValue, 512, CONFIG_INI_PATH);
            return strValue.ToString();
        }
        public void setConfig(string strSection, string strKey, string strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH);
        }

        public int getProfileIndex()
        {
            return m_iProfileIndex;
        }
        /// <summary>
        /// Builds both per-profile paths from the number without checking it, e.g. index 3 selects
        /// profile3.ini and link3.txt in the config folder; every later getProfile and setProfile
        /// call uses these paths.
        /// </summary>
        public void setProfileIndex(int index)
        {
            m_iProfileIndex = index;
            PROFILE_INI_PATH = PROFILE_INI_DIR + "profile" + index.ToString() + ".ini";
            LINK_TXT_PATH = PROFILE_INI_DIR + "link" + index.ToString() + ".txt";
        }

        public string getProfile(string strSection, string strKey)
        {
            if ((PROFILE_INI_PATH == null) || PROFILE_INI_PATH.Equals(""))
                return "";

            StringBuilder strValue = new StringBuilder(512);
            // The Link key, in any section, lives in the link text file rather than the INI. Only
            // its first line is returned, and a missing or empty file gives an empty string.
            if (strKey.Equals("Link"))
            {
                if (!File.Exists(LINK_TXT_PATH))
                    return string.Empty;
                String link;
                using (StreamReader reader = new StreamReader(LINK_TXT_PATH))
                    link = reader.ReadLine();
                if (link == null)
                    link = string.Empty;

                return link;
            }
            else
            {
                // Other keys fall back to "0" when absent, so a missing key and a stored "0" read
                // the same.
                GetPrivateProfileString(strSection, strKey, "0", strValue, 512, PROFILE_INI_PATH);
                return strValue.ToString();
            }
        }
        public void setProfile(string strSection, string strKey, string strValue)
        {
            if ((PROFILE_INI_PATH == null) || PROFILE_INI_PATH.Equals(""))
                return;

            if (strKey.Equals("Link"))
            {
                // Replaces the whole link file with the value; because getProfile reads back only
                // one line, text after a line break is not returned.
                StreamWriter writer = new StreamWriter(LINK_TXT_PATH);
                writer.Write(strValue);
                writer.Flush();
                writer.Close();
            }
            else
                WritePrivateProfileString(strSection, strKey, strValue, PROFILE_INI_PATH);
        }

        /// <summary>
        /// Always writes to profile1.ini whatever profile index is selected, and overwrites
        /// existing values. Lighting gets effect 0 and colour 255,0,0. Then every cell of a 16 by 8
        /// grid, the same shape as the KeyTable arrays, gets a section such as KeyAssignment-3,5
        /// holding 14 keys: 5 + 128 × 14 = 1797 writes in all.
        /// </summary>
        public void CreateDefaultIni()
        {
            WritePrivateProfileString("Lighting", "Effect", "0", PROFILE_INI_DIR + "profile1.ini");
            WritePrivateProfileString("Lighting", "ColorR", "255", PROFILE_INI_DIR + "profile1.ini");
            WritePrivateProfileString("Lighting", "ColorG", "0", PROFILE_INI_DIR + "profile1.ini");
            WritePrivateProfileString("Lighting", "ColorB", "0", PROFILE_INI_DIR + "profile1.ini");
            WritePrivateProfileString("Lighting", "Random", "0", PROFILE_INI_DIR + "profile1.ini");
            for (uint i = 0; i < 16; i++)
            {
                for (uint j = 0; j < 8; j++)
                {
                    // Unassigned functions default to -1 or an empty string, while Disable and
                    // Selected Mode default to 0.
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Keyboard Func", "", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Keyboard Func-Key Code", "-1", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Mouse Func", "-1", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Mouse Func-Key Code", "-1", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Assigned Macro", "-1", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Assigned Macro Name", "", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Launch", "-1", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Launch-Program", "", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Launch-Website", "", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Multimedia", "-1", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Multimedia-Key Code", "-1", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Windows Shortcuts", "-1", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Disable", "0", PROFILE_INI_DIR + "profile1.ini");
                    WritePrivateProfileString("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Selected Mode", "0", PROFILE_INI_DIR + "profile1.ini");
                }
            }
        }
    }
}
