using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace ZALDENIX
{
    /// <summary>
    /// Localised strings from MultiLang_ZALDENIX\&lt;Language&gt;.ini beside the DLL (section = language name);
    /// a string with no entry is returned unchanged.
    /// </summary>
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
                case 1046: strLanguage = "Portuguese"; break;
                case 2052: strLanguage = "Simplified Chinese"; break;
                case 1028: strLanguage = "Traditional Chinese"; break;
                case 1036: strLanguage = "French"; break;
                case 1042: strLanguage = "Korean"; break;
                case 1041: strLanguage = "Japanese"; break;
                case 1049: strLanguage = "Russian"; break;
                case 1040: strLanguage = "Italian"; break;
                case 1031: strLanguage = "German"; break;
                case 3082: strLanguage = "Spanish"; break;
                case 1055: strLanguage = "Turkish"; break;
                default: strLanguage = "English"; break;
            }
            StringBuilder strResult = new StringBuilder(512);
            GetPrivateProfileString(strLanguage, strOriginalString, strOriginalString, strResult, 512,
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_ZALDENIX\" + strLanguage + ".ini");
            return strResult.ToString() == "" ? strOriginalString : strResult.ToString();
        }
    }
}
