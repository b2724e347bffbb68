using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace P704
{
    // The profiles' settings: Config_Chakram\config<profile>.ini beside the plug-in (MainPage picks the profile).
    public class IniHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static IniHelper m_instance = null;
        private readonly string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_Chakram\\config";
        private int m_iConfigIndex = 1;

        public static IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();
            return m_instance;
        }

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

        public void setConfig(string strSection, string strKey, string strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH + m_iConfigIndex.ToString() + ".ini");
        }
    }
}
