using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace ZALDENIX
{
    /// <summary>
    /// The plug-in's profile files, in Config_ZALDENIX beside the DLL: profileN.ini (lighting) and
    /// "Customize Effect profileN.ini" (custom effect), N chosen by setProfileIndex / setCEProfileIndex.
    /// </summary>
    public class IniHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static IniHelper m_instance = null;
        public static IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();
            return m_instance;
        }

        private string PROFILE_INI_DIR = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_ZALDENIX\\";
        private string PROFILE_INI_PATH = string.Empty;
        private string CE_PROFILE_INI_PATH = string.Empty; // Customize Effect Profile

        public void setProfileIndex(int index)
        {
            PROFILE_INI_PATH = PROFILE_INI_DIR + "profile" + index.ToString() + ".ini";
        }

        public void setCEProfileIndex(int index)
        {
            CE_PROFILE_INI_PATH = PROFILE_INI_DIR + "Customize Effect profile" + index.ToString() + ".ini";
        }

        public string getProfile(string strSection, string strKey)
        {
            return Read(PROFILE_INI_PATH, strSection, strKey);
        }

        public void setProfile(string strSection, string strKey, string strValue)
        {
            if (PROFILE_INI_PATH != "")
                WritePrivateProfileString(strSection, strKey, strValue, PROFILE_INI_PATH);
        }

        public string getCEProfile(string strSection, string strKey)
        {
            return Read(CE_PROFILE_INI_PATH, strSection, strKey);
        }

        public void setCEProfile(string strSection, string strKey, string strValue)
        {
            if (CE_PROFILE_INI_PATH != "")
                WritePrivateProfileString(strSection, strKey, strValue, CE_PROFILE_INI_PATH);
        }

        // A missing key or file reads "0", as the callers convert every value with Convert.ToInt32.
        private static string Read(string strPath, string strSection, string strKey)
        {
            if (strPath == "")
                return "";
            StringBuilder tmpStr = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "0", tmpStr, 512, strPath);
            return tmpStr.ToString();
        }
    }
}
