/*
 * Reads and writes string settings in INI files through the kernel32 private-profile calls, using
 * one shared file plus one numbered file per profile. Every method builds its path from
 * CONFIG_INI_PATH, so ChangeConfigIndex must be called before getConfig or setConfig to point them
 * at another profile.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows;
using System.Reflection;

namespace ALROVAN
{
    public class IniHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static IniHelper m_instance = null;

        /// <summary>
        /// A path prefix in a folder beside the executing assembly, not a full file name; a number
        /// and ".ini", or just ".ini", are appended to it.
        /// </summary>
        string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_Pugio_II\\config";
        /// <summary>
        /// Starts at 1, so before any ChangeConfigIndex call profile reads and writes go to
        /// config1.ini.
        /// </summary>
        int m_iConfigIndex = 1;

        /// <summary>
        /// Lazy singleton; since the constructor also assigns m_instance, the most recently
        /// constructed helper becomes the shared one.
        /// </summary>
        public static IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();
            return m_instance;
        }

        public IniHelper()
        {
            m_instance = this;
        }

        public void ChangeConfigIndex(int index)
        {
            // Converts a zero-based profile index to the one-based file number: index 0 selects
            // config1.ini and index 2 selects config3.ini.
            m_iConfigIndex = index + 1;
        }

        public string getConfig(string strSection, string strKey)
        {
            StringBuilder builder = new StringBuilder(512);
            // A missing key, section or file yields the default "0". Values longer than 511
            // characters come back cut short.
            GetPrivateProfileString(strSection, strKey, "0", builder, 512, CONFIG_INI_PATH + m_iConfigIndex.ToString() + ".ini");
            return builder.ToString();
        }

        public string getCommonConfig(string strSection, string strKey)
        {
            StringBuilder builder = new StringBuilder(512);
            // Uses the unnumbered config.ini, which is shared by all profiles.
            GetPrivateProfileString(strSection, strKey, "0", builder, 512, CONFIG_INI_PATH + ".ini");
            return builder.ToString();
        }

        public void setConfig(string strSection, string strKey, string strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH + m_iConfigIndex.ToString() + ".ini");
        }

        public void setCommonConfig(string strSection, string strKey, string strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH + ".ini");
        }
    }
}
