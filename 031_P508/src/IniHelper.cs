using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;

namespace P508
{
    // The plug-in's settings (036_ALROVAN's IniHelper): Config_P508\config.ini beside the plug-in holds what all
    // profiles share (profile names, linked programs, device paths), config1-3.ini each profile's buttons.
    // A missing key reads as "0".
    public class IniHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static IniHelper m_instance = null;

        string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_P508\\config";
        int m_iConfigIndex = 1;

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

        // Profile index 0-2 selects config1-3.ini.
        public void ChangeConfigIndex(int index)
        {
            m_iConfigIndex = index + 1;
        }

        public string getConfig(string strSection, string strKey)
        {
            StringBuilder builder = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "0", builder, 512, CONFIG_INI_PATH + m_iConfigIndex.ToString() + ".ini");
            return builder.ToString();
        }

        public string getCommonConfig(string strSection, string strKey)
        {
            StringBuilder builder = new StringBuilder(512);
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
