using System.Text;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Fusion500
{
    // The plug-in's settings in Config_Fusion500\config<N>.ini beside it (036's IniHelper, the members this plug-in
    // calls): N is the current profile, and the lighting effect is kept there by Protocol.SaveEffect.
    public class IniHelper
    {
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_Fusion500\\config";

        int m_iConfigIndex = 1;

        private static IniHelper m_instance = null;

        public static IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();

            return m_instance;
        }

        public int CurrentProfile()
        {
            return m_iConfigIndex;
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
