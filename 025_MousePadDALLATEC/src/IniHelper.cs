/*
 * The custom-effect profiles: "Customize Effect profileN.ini" in Config_<model>\ beside the plug-in DLL,
 * read and written through the Win32 private-profile calls. setCEProfileIndex picks the file.
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace MousePad_DALLATEC
{
    public class IniHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static IniHelper m_instance = null;
        private string CE_PROFILE_INI_PATH = string.Empty;

        public static IniHelper getInstance()
        {
            if (m_instance == null) m_instance = new IniHelper();
            return m_instance;
        }

        private static string GetCEProfilePath(int index)
        {
            string strDir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Config_" + Define.ModelName);
            Directory.CreateDirectory(strDir);
            return Path.Combine(strDir, "Customize Effect profile" + index.ToString() + ".ini");
        }

        public void setCEProfileIndex(int index)
        {
            CE_PROFILE_INI_PATH = GetCEProfilePath(index);
        }

        public string getCEProfile(string strSection, string strKey)
        {
            if (CE_PROFILE_INI_PATH.Equals(""))
                return "";
            StringBuilder tmpStr = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "0", tmpStr, 512, CE_PROFILE_INI_PATH);
            return tmpStr.ToString();
        }

        public void setCEProfile(string strSection, string strKey, string strValue)
        {
            if (CE_PROFILE_INI_PATH.Equals(""))
                return;
            WritePrivateProfileString(strSection, strKey, strValue, CE_PROFILE_INI_PATH);
        }

        // A basic effect was saved to this profile: its custom effect no longer stands.
        public void DelCEProfile(int index)
        {
            File.Delete(GetCEProfilePath(index));
        }
    }
}
