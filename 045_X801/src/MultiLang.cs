/*
 * Translates UI strings by using each text as a key into a per-language INI file beside the
 * running assembly, read through the Windows private-profile API. getInstance hands out one shared
 * instance, and callers such as the Upgrade window pass the current language code with every
 * lookup. The language code picks both the INI section and the file name. A text with no
 * translation comes back unchanged.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;

namespace X801
{
    public class MultiLang
    {
        private static MultiLang m_instance = null;
        private int m_iLanguage = 0;
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Creates the shared instance on the first call; every later call returns that same
        /// object.
        /// </summary>
        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();
            return m_instance;
        }
        /// <summary>
        /// Picks the file and section from iLanguage, reads the value stored under
        /// strOriginalString, and returns it. For example, 0x40c reads section "French" of
        /// MultiLang_X801\French.ini in the assembly's folder.
        /// </summary>
        public String getLanguageString(int iLanguage, string strOriginalString)
        {
            // The buffer holds 512 characters including the terminator, so a longer translation
            // comes back cut to 511 characters.
            StringBuilder s = new StringBuilder(512);
            switch (iLanguage)
            {
                // Each case passes strOriginalString as both key and default, so a missing key or
                // a missing file yields the original text.
                case 0x409: // US
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\English.ini");
                    break;
                case 0x404: // CHT
                    GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\Traditional Chinese.ini");
                    break;
                case 0x804:
                    GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\Simplified Chinese.ini");
                    break;
                case 0x40c:
                    GetPrivateProfileString("French", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\French.ini");
                    break;
                case 0x411:
                    GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\Japanese.ini");
                    break;
                case 0x407:
                    GetPrivateProfileString("German", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\German.ini");
                    break;
                case 0x410:
                    GetPrivateProfileString("Italian", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\Italian.ini");
                    break;
                case 0x412:
                    GetPrivateProfileString("Korean", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\Korean.ini");
                    break;
                case 0x416:
                    GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\Portuguese.ini");
                    break;
                case 0x419:
                    GetPrivateProfileString("Russian", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\Russian.ini");
                    break;
                case 0xC0A:
                    GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\Spanish.ini");
                    break;
                case 0x41F:
                    GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\Turkish.ini");
                    break;
                // Any code not listed above, including 0, reads the English file exactly as 0x409
                // does.
                default:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, s, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_X801\English.ini");
                    break;
            }
            // An empty result, as when the stored value is blank, also falls back to the
            // untranslated text, so a non-empty key never produces an empty string.
            if (s.ToString().Equals(""))
                return strOriginalString;
            else
                return s.ToString();
        }
    }
}
