/*
 * Translates a UI string by looking it up in a per-language INI file stored beside the running
 * assembly. The caller passes a Windows locale ID and the original text. The ID picks both the
 * file name and the section name, and the original text serves as the key and also as the
 * fallback. Unknown IDs fall back to the English file. A missing file, section or key yields the
 * original text, so callers always get a usable string.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace PRIVALIO
{
    public class MultiLang
    {
        /// <summary>
        /// Win32 INI access through kernel32, marshalled as UTF-16 so that non-Latin translations
        /// keep their characters.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Copies the value of key under section into retVal, or copies def when the file or key is
        /// absent; size caps the characters copied, including the terminator.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Lazily created shared instance: getInstance builds it on the first call and returns the
        /// same object afterwards.
        /// </summary>
        static MultiLang m_instance = null;
        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();
            return m_instance;
        }

        int m_iLanguage = 0;

        /// <summary>
        /// Returns the translation of strOriginalString for locale iLanguage. For example, 1036
        /// reads key strOriginalString from section French of MultiLang_PRIVALIO\French.ini; if
        /// that key is missing, the default argument copies the original text back unchanged.
        /// </summary>
        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            // Holds 512 characters, the same size passed to the lookup, so a longer translated
            // value is cut to fit.
            StringBuilder strRetValue = new StringBuilder(512);
            // The cases differ only in section and file name, and the two always match; adding a
            // language means adding an INI file under MultiLang_PRIVALIO plus a case here.
            switch (iLanguage)
            {
                case 1028://Tranditional Chinese
                    GetPrivateProfileString("Traditional Chinese",
                        strOriginalString,
                        strOriginalString,
                        strRetValue,
                        512,
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\Traditional Chinese.ini");
                    break;
                // 1033 and the default branch read the same English file, so any unlisted locale
                // ID behaves as English.
                case 1033:
                    GetPrivateProfileString("English",
                        strOriginalString,
                        strOriginalString,
                        strRetValue,
                        512,
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\English.ini");
                    break;
                case 1036://French
                    GetPrivateProfileString("French",
                        strOriginalString,
                        strOriginalString,
                        strRetValue,
                        512,
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\French.ini");
                    break;
                case 1041://Japanese
                    GetPrivateProfileString("Japanese",
                       strOriginalString,
                       strOriginalString,
                       strRetValue,
                       512,
                       Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\Japanese.ini");
                    break;
                case 1031://German
                    GetPrivateProfileString("German",
                        strOriginalString,
                        strOriginalString,
                        strRetValue,
                        512,
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\German.ini");
                    break;
                case 1040://Italian
                    GetPrivateProfileString("Italian",
                       strOriginalString,
                       strOriginalString,
                       strRetValue,
                       512,
                       Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\Italian.ini");
                    break;
                case 1042://Korean
                    GetPrivateProfileString("Korean",
                       strOriginalString,
                       strOriginalString,
                       strRetValue,
                       512,
                       Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\Korean.ini");
                    break;
                case 1046://Portuguese(Brazil)
                    GetPrivateProfileString("Portuguese",
                       strOriginalString,
                       strOriginalString,
                       strRetValue,
                       512,
                       Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\Portuguese.ini");
                    break;
                case 2052://Simplified Chinese
                    GetPrivateProfileString("Simplified Chinese",
                        strOriginalString,
                        strOriginalString,
                        strRetValue,
                        512,
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\Simplified Chinese.ini");
                    break;
                case 3082://Spanish
                    GetPrivateProfileString("Spanish",
                        strOriginalString,
                        strOriginalString,
                        strRetValue,
                        512,
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\Spanish.ini");
                    break;
                case 1049://Russian
                    GetPrivateProfileString("Russian",
                        strOriginalString,
                        strOriginalString,
                        strRetValue,
                        512,
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\Russian.ini");
                    break;
                case 1055://Turkish
                    GetPrivateProfileString("Turkish",
                        strOriginalString,
                        strOriginalString,
                        strRetValue,
                        512,
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\Turkish.ini");
                    break;
                // Reached for every ID not listed above, including 0.
                default:
                    GetPrivateProfileString("English",
                        strOriginalString,
                        strOriginalString,
                        strRetValue,
                        512,
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_PRIVALIO\\English.ini");
                    break;
            }

            // An empty result, such as a key present with an empty value, is replaced by the
            // original text, so an empty translation never replaces the label.
            if (strRetValue.ToString().Equals(""))
                return strOriginalString;
            else
                return strRetValue.ToString();
        }
    }
}
