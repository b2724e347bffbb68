/*
 * Translates interface strings by looking them up in a per-language ini file in a folder next to
 * the running assembly. The text to translate is itself the key. Lookups go through the Windows
 * private-profile API, and when a key is missing or its value is empty, the original text is
 * returned unchanged.
 */
using System;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace EVSATEC
{
    /// <summary>
    /// A single shared instance serves lookups; it keeps no cache, so every call reads the file
    /// again.
    /// </summary>
    public class MultiLang
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static MultiLang m_instance = null;

        private int m_iLanguage = 0;

        /// <summary>
        /// Lazily creates the instance; the constructor also stores itself, so the last instance
        /// built is the one returned.
        /// </summary>
        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();
            return m_instance;
        }

        public MultiLang()
        {
            m_instance = this;

        }

        /// <summary>
        /// Picks a section name and file for the language code. The English text is passed as the
        /// key and as the default, so a missing file or key still returns readable text.
        /// </summary>
        public String getLanguageString(int iLanguage, String strOriginalString)
        {
            // The 512-character buffer limits the result; the API truncates longer values to fit.
            StringBuilder strTransString = new StringBuilder(512);
            // Each case reads a section named after the language from a file with the same name,
            // for example section "Japanese" in Japanese.ini.
            switch (iLanguage)
            {
  
                case (int)Define.LanguageCode.English:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\English.ini");
                    break;
                case (int)Define.LanguageCode.TraditionalChinese:
                    GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Traditional Chinese.ini");
                    break;
                case (int)Define.LanguageCode.SimplifiedChinese:
                    GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Simplified Chinese.ini");
                    break;
                case (int)Define.LanguageCode.French:
                    GetPrivateProfileString("French", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\French.ini");
                    break;
                case (int)Define.LanguageCode.Japanese:
                    GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Japanese.ini");
                    break;
                case (int)Define.LanguageCode.Geman:
                    GetPrivateProfileString("Geman", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Geman.ini");
                    break;
                case (int)Define.LanguageCode.Italian:
                    GetPrivateProfileString("Italian", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Italian.ini");
                    break;
                case (int)Define.LanguageCode.Korean:
                    GetPrivateProfileString("Korean", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Korean.ini");
                    break;
                case (int)Define.LanguageCode.Portuguese:
                    GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Portuguese.ini");
                    break;
                case (int)Define.LanguageCode.Russian:
                    GetPrivateProfileString("Russian", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Russian.ini");
                    break;
                case (int)Define.LanguageCode.Spanish:
                    GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Spanish.ini");
                    break;
                case (int)Define.LanguageCode.Turkish:
                    GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Turkish.ini");
                    break;
                // Codes that match no case fall back to the English file.
                default:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, strTransString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\English.ini");
                    break;
            }
            // An entry present but set to empty yields an empty buffer; returning the original
            // text here keeps the label from going blank.
            if (strTransString.ToString().Equals(""))
                return strOriginalString;
            return strTransString.ToString();
        }
    }
}
