/*
 * The plug-in's settings in Config_Spatha beside the plug-in DLL: config.ini holds what all profiles share
 * (profile names, linked programs), config<N>.ini the settings of profile N (button macros). MainPage points
 * getConfig/setConfig at the selected profile with ChangeConfigIndex.
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Spatha
{
    public class IniHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static IniHelper m_instance = null;

        private string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_Spatha\\config";
        private int m_iConfigIndex = 1;

        public static IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();
            return m_instance;
        }

        public void ChangeConfigIndex(int iProfileIndex)
        {
            m_iConfigIndex = iProfileIndex + 1;
        }

        // A missing key gives "" (Buttons reads "Macro Name" "" as no macro); "Macro Index" is in every shipped profile file.
        public string getConfig(string strSection, string strKey)
        {
            StringBuilder builder = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "", builder, 512, CONFIG_INI_PATH + m_iConfigIndex + ".ini");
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
