/*
 * Translates UI strings by using the English text as a key into a per-language INI file in the
 * MultiLang_P508 folder beside the running assembly. When no translation is found, it falls back
 * to the key itself. One shared instance is reached through getInstance, and callers pass the
 * language code on each call.
 */
using System;
using System.IO;
using System.Windows;
using System.Text;
using System.Runtime.InteropServices;

namespace P508
{
    public class MultiLang
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Win32 INI reader: it copies the value under a section and key into the buffer, or copies
        /// the given default when the key or file is not found.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def,
                StringBuilder retVal, int size, string filePath);

        private int m_iLanguage = 0;
        private static MultiLang m_instance = null;

        /// <summary>
        /// Creates the shared instance on first use and returns the same object afterwards.
        /// </summary>
        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();

            return m_instance;
        }

        /// <summary>
        /// Direct construction also replaces the shared instance, so getInstance returns the most
        /// recently constructed object.
        /// </summary>
        public MultiLang()
        {
            m_instance = this;
        }

        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            // A 512-character buffer; GetPrivateProfileString truncates longer values to fit this
            // size.
            StringBuilder strTemp = new StringBuilder(512);

            switch (iLanguage)
            {
                // English, and any code not listed, read the English section. Each case names both
                // the INI section and the file, and the section name must match what is inside
                // that file.
                default:
                case (int)LangType.English:
                    // The key doubles as the default, so a missing key or a missing file returns
                    // the English text unchanged.
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\English.ini");
                    break;

                case (int)LangType.Traditional_Chinese:
                    GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Traditional Chinese.ini");
                    break;

                case (int)LangType.Simplified_Chinese:
                    GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Simplified Chinese.ini");
                    break;

                case (int)LangType.French:
                    GetPrivateProfileString("French", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\French.ini");
                    break;

                case (int)LangType.Japanese:
                    GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Japanese.ini");
                    break;

                case (int)LangType.German:
                    GetPrivateProfileString("Geman", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Geman.ini");
                    break;

                case (int)LangType.Italian:
                    GetPrivateProfileString("Italian", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Italian.ini");
                    break;

                case (int)LangType.Korean:
                    GetPrivateProfileString("Korean", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Korean.ini");
                    break;

                case (int)LangType.Portuguese:
                    GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Portuguese.ini");
                    break;

                case (int)LangType.Russian:
                    GetPrivateProfileString("Russian", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Russian.ini");
                    break;

                case (int)LangType.Spanish:
                    GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Spanish.ini");
                    break;

                case (int)LangType.Turkish:
                    GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, strTemp, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Turkish.ini");
                    break;
            }

            // A key that is present with an empty value leaves the buffer empty; that case is also
            // mapped back to the original text, so an empty translation falls back to the English
            // text.
            if (strTemp.ToString().Equals(""))
                return strOriginalString;
            else
                return strTemp.ToString();
        }
    }
}
