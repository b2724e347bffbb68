/*
 * Translates UI strings by looking them up in per-language INI files through the Windows
 * profile-string API. Callers reach a shared instance through getInstance. getLanguageString picks
 * an INI section and file from a numeric language code and uses the original string as the key.
 * When a lookup finds nothing, it yields the original text, so untranslated strings pass through
 * unchanged.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;

namespace Spatha
{
    public class MultiLang 
    {
        /// <summary>
        /// Shared instance returned by getInstance. It is created lazily there, but every
        /// constructor call also overwrites it, so the most recently constructed object is the one
        /// returned.
        /// </summary>
        private static MultiLang m_instance = null;

        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();

            return m_instance;
        }

        private int m_iLanguage = 0;

        public MultiLang()
        {
            m_instance = this;
        }
            
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Reads a key from an INI section into retVal, copying at most size characters including
        /// the terminator, and copies def instead when the key or file is absent.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Looks up strOriginalString as a key in the section chosen by iLanguage. For example,
        /// 0x0411 with "Open" reads key "Open" from section "Japanese" of Japanese.ini and returns
        /// "Open" itself if that key is missing.
        /// </summary>
        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            // The buffer holds 512 characters, so the API cuts translations longer than 511
            // characters short.
            StringBuilder iTempString = new StringBuilder(512);
            // The INI folder is resolved next to the executing assembly, so lookups do not depend
            // on the current working directory.
            string strIniFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            
            // Each case spells out both the section name and the file name, so a new language
            // needs both set to match its INI file.
            switch (iLanguage)
            {
                case 0x0409:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\English.ini");
                    break;

                case 0x0404:
                    GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\Traditional Chinese.ini");
                    break;

                case 0x0804:
                    GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\Simplified Chinese.ini");
                    break;

                case 0x040c:
                    GetPrivateProfileString("French", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\French.ini");
                    break;

                case 0x0411:
                    GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\Japanese.ini");
                    break;

                case 0x0407:
                    GetPrivateProfileString("Geman", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\Geman.ini");
                    break;
                    
                case 0x0410:
                    GetPrivateProfileString("Italian", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\Italian.ini");
                    break;

                case 0x0412:
                    GetPrivateProfileString("Korean", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\Korean.ini");
                    break;

                case 0x0416:
                    GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\Portuguese.ini");
                    break;

                case 0x0419:
                    GetPrivateProfileString("Russian", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\Russian.ini");
                    break;

                case 0x0c0a:
                    GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\Spanish.ini");
                    break;

                case 0x041f:
                    GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\Turkish.ini");
                    break;

                // Any code not listed above falls back to the English file and section.
                default:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, iTempString, 512, strIniFilePath + "\\MultiLang_P502_P303\\English.ini");
                    break;
            }

            // An empty result, such as a key present with no value, also returns the original
            // string.
            if (iTempString.ToString().Equals(""))
                return strOriginalString;
            else
                return iTempString.ToString();
        }
    }
}
