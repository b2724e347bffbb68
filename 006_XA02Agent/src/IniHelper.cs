/*
 * Reads and writes settings in INI files under a Config_XA02 folder through the Win32
 * private-profile functions, via one shared instance rooted at the folder of the first assembly
 * that asks for it. config.ini is usable at once. Per-profile files only become reachable after
 * setProfileIndex picks profileN.ini and linkN.txt. The Link key goes to that text file instead of
 * the INI. CreateDefaultIni seeds profile1.ini with lighting values and a 16 by 8 grid of
 * key-assignment sections.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

namespace XA02Agent
{
    public class IniHelper
    {
        /// <summary>
        /// Set once by the constructor; getConfig and setConfig use it directly, with no profile
        /// needed.
        /// </summary>
        private String CONFIG_INI_PATH;
        private String PROFILE_INI_DIR;
        /// <summary>
        /// Stays empty until setProfileIndex builds it; until then getProfile returns an empty
        /// string and setProfile does nothing.
        /// </summary>
        private String PROFILE_INI_PATH = String.Empty;
        private String LINK_TXT_PATH = String.Empty;

        /// <summary>
        /// Created lazily by getInstance and then reused, so the directory chosen by the first
        /// caller applies to every later caller too.
        /// </summary>
        private static IniHelper m_instance = null;
        /// <summary>
        /// -1 means no profile has been selected; only setProfileIndex changes it.
        /// </summary>
        private int m_iProfileIndex = -1;

        #region Dll Imports

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion Dll Imports

        // In the folder of the caller (046's XA02.dll or this agent): in the host this assembly may load from another
        // keyboard's folder (008's carries a copy), but the plug-in and the agent share the files beside them.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IniHelper getInstance()
        {
            if (m_instance == null)
            {
                // The NoInlining attribute keeps getInstance as its own frame, so
                // GetCallingAssembly names the assembly that called it.
                m_instance = new IniHelper(System.IO.Path.GetDirectoryName(Assembly.GetCallingAssembly().Location));
            }

            return m_instance;
        }

        public IniHelper(String strDir)
        {
            // strDir is expected without a trailing separator: "X" yields
            // "X\\Config_XA02\\config.ini".
            CONFIG_INI_PATH = strDir + "\\Config_XA02\\config.ini";
            PROFILE_INI_DIR = strDir + "\\Config_XA02\\";
        }

        public String getConfig(String strSection, String strKey)
        {
            StringBuilder strBuilder = new StringBuilder(512);
            // A missing key or file yields the default "0", so a stored "0" and an absent value
            // look the same; values longer than the 512-character buffer are cut short.
            GetPrivateProfileString(strSection, strKey, "0", strBuilder, 512, CONFIG_INI_PATH);
            return strBuilder.ToString();
        }

        public void setConfig(String strSection, String strKey, String strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH);
        }

        public int getProfileIndex()
        {
            return m_iProfileIndex;
        }

        public void setProfileIndex(int index)
        {
            m_iProfileIndex = index;
            // No range check: index 3 gives profile3.ini and link3.txt, and -1 would give
            // profile-1.ini.
            PROFILE_INI_PATH = PROFILE_INI_DIR + "profile" + index + ".ini";
            LINK_TXT_PATH = PROFILE_INI_DIR + "link" + index + ".txt";
        }

        public String getProfile(String strSection, String strKey)
        {
            if(PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
                return "";
            StringBuilder strBuilder = new StringBuilder(512);
            // The Link key ignores strSection and lives in its own text file; only the first line
            // is returned, and a missing or empty file gives an empty string.
            if (strKey.Equals("Link"))
            {
                if (!File.Exists(LINK_TXT_PATH))
                    return String.Empty;
                StreamReader oStream = new StreamReader(LINK_TXT_PATH);
                String strResult = oStream.ReadLine();
                oStream.Close();
                return (strResult == null)? String.Empty : strResult;
            }
            else
                GetPrivateProfileString(strSection, strKey, "0", strBuilder, 512, PROFILE_INI_PATH);
            return strBuilder.ToString();
        }

        public void setProfile(String strSection, String strKey, String strValue)
        {
            if (PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
                return;
            if (strKey.Equals("Link"))
            {
                // Overwrites the whole link file; since getProfile reads one line, text after a
                // line break is not read back.
                StreamWriter oWriter = new StreamWriter(LINK_TXT_PATH);
                oWriter.Write(strValue);
                oWriter.Flush();
                oWriter.Close();
            }
            else
                WritePrivateProfileString(strSection, strKey, strValue, PROFILE_INI_PATH);
        }

        /// <summary>
        /// Always targets profile1.ini, whatever index is selected, and leaves config.ini and the
        /// link files untouched; existing keys there are overwritten.
        /// </summary>
        public void CreateDefaultIni()
        {
            string strProfilePath = PROFILE_INI_DIR + "profile1.ini";

            WritePrivateProfileString("Lighting", "Effect", "0", strProfilePath);
            WritePrivateProfileString("Lighting", "ColorR", "255", strProfilePath);
            WritePrivateProfileString("Lighting", "ColorG", "0", strProfilePath);
            WritePrivateProfileString("Lighting", "ColorB", "0", strProfilePath);
            WritePrivateProfileString("Lighting", "Random", "0", strProfilePath);

            // These bounds match KeyTable's COL and ROW, giving 128 sections of 14 keys each.
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // The section name is the grid position: i=2, j=5 gives "KeyAssignment-2,5".
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Keyboard Func", "", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Keyboard Func-Key Code", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Mouse Func", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Mouse Func-Key Code", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Assigned Macro", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Assigned Macro Name", "", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Launch", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Launch-Program", "", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Launch-Website", "", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Multimedia", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Multimedia-Key Code", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Windows Shortcuts", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Disable", "0", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + i + "," + j, "Selected Mode", "0", strProfilePath);
                }
            }
        }
    }
}
