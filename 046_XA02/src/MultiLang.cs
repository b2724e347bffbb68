using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace XA02
{
    /// <summary>
    /// The page texts in the host's language: MultiLang_XA02\&lt;language&gt;.ini beside the plug-in, section = the
    /// language's name, key = the English text; a text the file lacks stays English.
    /// </summary>
    public class MultiLang
    {
        private static MultiLang m_instance = null;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();
            return m_instance;
        }

        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            string strLanguage;
            switch (iLanguage)
            {
                case 0x404: strLanguage = "Traditional Chinese"; break;
                case 0x804: strLanguage = "Simplified Chinese"; break;
                case 0x40c: strLanguage = "French"; break;
                case 0x411: strLanguage = "Japanese"; break;
                case 0x407: strLanguage = "German"; break;
                case 0x410: strLanguage = "Italian"; break;
                case 0x412: strLanguage = "Korean"; break;
                case 0x416: strLanguage = "Portuguese"; break;
                case 0x419: strLanguage = "Russian"; break;
                case 0xC0A: strLanguage = "Spanish"; break;
                case 0x41F: strLanguage = "Turkish"; break;
                default: strLanguage = "English"; break;
            }
            StringBuilder s = new StringBuilder(512);
            GetPrivateProfileString(strLanguage, strOriginalString, strOriginalString, s, 512,
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_XA02\" + strLanguage + ".ini");
            return s.Length == 0 ? strOriginalString : s.ToString();
        }
    }
}
