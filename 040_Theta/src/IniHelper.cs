/*
 * The plug-in's settings: Config\config<N>.ini beside the plug-in DLL for profile N (1-3, [LED Effect]) and
 * Config\config.ini shared by the profiles ([Profile] SelectedIndex), through the kernel32 private-profile calls.
 * A missing key gives "0"; the callers store values plus one, so "0" reads as "not set".
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

#if FUSION300
namespace Fusion300
#elif FUSIONWIRELESS
namespace FusionWireless
#elif GHS60
namespace GHS60
#elif DELTA
namespace Delta
#else
namespace Theta
#endif
{
    public class IniHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static IniHelper m_instance = null;
        private string CONFIG_INI_PATH = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Config", "config");
        // the current profile, 1-based as the files are numbered
        private int m_iConfigIndex = 1;

        public static IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();
            return m_instance;
        }

        // index: the 0-based profile (LvProfile.SelectedIndex)
        public void ChangeConfigIndex(int index)
        {
            m_iConfigIndex = index + 1;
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

        public string getCommonConfig(string strSection, string strKey)
        {
            StringBuilder builder = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "0", builder, 512, CONFIG_INI_PATH + ".ini");
            return builder.ToString();
        }

        public void setCommonConfig(string strSection, string strKey, string strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH + ".ini");
        }
    }
}
