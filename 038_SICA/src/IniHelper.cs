using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace SICA
{
    // The plug-in's settings in Config_SICA\config.ini beside it: the macro each button plays ([Button N]).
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

        string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_SICA\\config.ini";

        // A missing key reads "0", as Buttons reads an unset "Macro Index".
        public string getConfig(string strSection, string strKey)
        {
            StringBuilder builder = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "0", builder, 512, CONFIG_INI_PATH);
            return builder.ToString();
        }

        public void setConfig(string strSection, string strKey, string strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH);
        }
    }
}
