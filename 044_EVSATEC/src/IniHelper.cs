using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace EVSATEC
{
    /// <summary>
    /// The plug-in's settings beside its DLL: one Config_EVSATEC\config{1..3}.ini per profile (buttons, performance,
    /// lighting; ChangeConfigIndex picks the profile) and the common Config_EVSATEC\config.ini (profile names, linked
    /// programs, the macro device paths). A missing profile value reads as "0" (the pages convert it to a number);
    /// a missing common value reads as "" (MainPage tests "Link Program" against it).
    /// </summary>
    public class IniHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static IniHelper m_instance = null;
        private string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_EVSATEC\\config";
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
