using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace P506
{
    // The plug-in's settings in Config_P506 beside it: config.ini is common to the profiles (profile names, linked
    // programs, device paths), config1.ini to config3.ini hold each profile's button functions (ChangeConfigIndex).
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

        string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_P506\\config";
        int m_iConfigIndex = 1;

        // Profile index 0-2 to the file config1.ini to config3.ini.
        public void ChangeConfigIndex(int index)
        {
            m_iConfigIndex = index + 1;
        }

        // A missing key reads "0", as the pages expect of an unset function index.
        public string getConfig(string strSection, string strKey)
        {
            StringBuilder builder = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "0", builder, 512, CONFIG_INI_PATH + m_iConfigIndex + ".ini");
            return builder.ToString();
        }

        public void setConfig(string strSection, string strKey, string strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH + m_iConfigIndex + ".ini");
        }

        public string getCommonConfig(string strSection, string strKey)
        {
            StringBuilder builder = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "", builder, 512, CONFIG_INI_PATH + ".ini");
            return builder.ToString();
        }

        public void setCommonConfig(string strSection, string strKey, string strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH + ".ini");
        }
    }
}
