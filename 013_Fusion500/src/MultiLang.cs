using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;

namespace Fusion500
{
    // Localised strings from MultiLang_Fusion500\<Language>.ini beside the plug-in (the plug-ins' MultiLang);
    // a string not found there is shown as given.
    public class MultiLang
    {
        private static MultiLang m_instance = null;

        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();

            return m_instance;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            string strLanguage;
            switch (iLanguage)
            {
                case 0x0404: strLanguage = "Traditional Chinese"; break;
                case 0x0804: strLanguage = "Simplified Chinese"; break;
                case 0x040c: strLanguage = "French"; break;
                case 0x0411: strLanguage = "Japanese"; break;
                case 0x0407: strLanguage = "German"; break;
                case 0x0410: strLanguage = "Italian"; break;
                case 0x0412: strLanguage = "Korean"; break;
                case 0x0416: strLanguage = "Portuguese"; break;
                case 0x0419: strLanguage = "Russian"; break;
                case 0x0c0a: strLanguage = "Spanish"; break;
                case 0x041f: strLanguage = "Turkish"; break;
                default: strLanguage = "English"; break;
            }

            StringBuilder iTempString = new StringBuilder(512);
            string strIniFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            GetPrivateProfileString(strLanguage, strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_Fusion500\\" + strLanguage + ".ini");

            if (iTempString.ToString().Equals(""))
                return strOriginalString;
            else
                return iTempString.ToString();
        }
    }
}
