using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace P704
{
    // Localised strings from MultiLang_Chakram\<Language>.ini beside the plug-in (as the other plug-ins' MultiLang);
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

            StringBuilder builder = new StringBuilder(512);
            string strDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            GetPrivateProfileString(strLanguage, strOriginalString, strOriginalString, builder, 512, strDir + "\\MultiLang_Chakram\\" + strLanguage + ".ini");
            return builder.ToString() == "" ? strOriginalString : builder.ToString();
        }
    }
}
