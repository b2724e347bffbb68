/*
 * Translates English UI strings into the language picked by a Windows locale ID. It looks each
 * string up as a key in a per-language INI file in the MultiLang_P502_P303 folder beside the
 * running assembly. A shared instance is handed out through getInstance, and getLanguageString
 * does the lookup through the Win32 GetPrivateProfileString call. Whenever a string has no
 * translation, the English text passed in comes back unchanged, so callers can use the result
 * directly.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Reflection;
using System.Runtime.InteropServices; // DllImport

namespace SICA
{
    public class MultiLang
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Copies the value of key in section from the INI file into retVal, writing at most size
        /// characters including the terminator, and copies def instead when the key, section or
        /// file is missing.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
             
		/// <summary>
		/// Creates the instance lazily on first call; because the constructor also stores itself,
		/// whichever instance was built last is the one returned.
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
        /// Picks the section and file from the locale ID, then looks up strOriginalString as the
        /// key; for example 1041 reads the key from section Japanese in Japanese.ini.
        /// </summary>
        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            // 512 matches the size passed to each lookup, so longer translations come back cut to
            // fit the buffer.
            StringBuilder strbLanguageString = new StringBuilder(512);

            switch(iLanguage)
            {
                case 1033: // English : 1033
                    // The original string is passed as the default, so a missing key, section or
                    // file yields the English text.
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\English.ini");
                    break;
                case 1028: // TraditionalChinese : 1028
                    GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Traditional Chinese.ini");
                    break;
                case 2052: // SimplifiedChinese:2052
                    GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Simplified Chinese.ini");
                    break;
                case 1036: // French:1036
                    GetPrivateProfileString("French", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\French.ini");
                    break;
                case 1041: //Japanese:1041
                    GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Japanese.ini");
                    break;
                case 1031: //Geman:1031
                    GetPrivateProfileString("Geman", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Geman.ini");
                    break;
                case 1040: //Italian:1040
                    GetPrivateProfileString("Italian", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Italian.ini");
                    break;
                case 1042: //Korean:1042
                    GetPrivateProfileString("Korean", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Korean.ini");
                    break;
                case 1046: //Portuguese:1046
                    GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Portuguese.ini");
                    break;
                case 1049: //Russian:1049
                    GetPrivateProfileString("Russian", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Russian.ini");
                    break;
                case 3082: //Spanish:3082
                    GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Spanish.ini");
                    break;
                case 1055: //Turkish:1055
                    GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\Turkish.ini");
                    break;

				// Any locale ID not matched above, such as 0 or 1043, is looked up in the English
				// section of English.ini.
				default:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, strbLanguageString, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P502_P303\\English.ini");
                    break;

            }
            // An entry that exists but holds an empty value leaves the buffer empty, and that case
            // also falls back to the original text.
            if (strbLanguageString.ToString().Equals(""))
                return strOriginalString;
            else
                return strbLanguageString.ToString();
        }

		private static MultiLang m_instance = null;

        private int m_iLanguage = 0;
    }
}
