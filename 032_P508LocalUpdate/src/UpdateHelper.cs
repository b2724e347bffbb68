/*
 * Reads and writes values in INI files through the Win32 private profile functions and looks up
 * translated UI strings by language code. IniHelper resolves file names against the executable's
 * folder and returns "0" for a missing key. MultiLang picks a language file and section from a
 * language code and uses the English source text both as the lookup key and as the fallback.
 * UpdateReturnCodes holds the status values shared by the update window's timer and callback.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace P508LocalUpdate
{
    class IniHelper
    {
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        //獲取要讀取的INI文件中的字符串
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static IniHelper m_instance = null;
        /// <summary>
        /// Creates the shared instance on first use. The constructor also assigns m_instance, so
        /// constructing an IniHelper directly replaces the instance this returns.
        /// </summary>
        public static IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();
            return m_instance;
        }


        /// <summary>
        /// The path ends with a backslash, and callers append a file name or relative path as is;
        /// "..\\..\\config.ini" resolves two folders above the executable.
        /// </summary>
        private string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";

        public IniHelper()
        {
            m_instance = this;
        }

        public string GetProfileString(string strFile, string strSection, string strKey)
        {
            // The buffer holds 512 characters, so longer values come back cut to 511. When the key
            // or file is missing, the default "0" is returned.
            StringBuilder stringBuilder = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "0", stringBuilder, 512, CONFIG_INI_PATH + strFile); return stringBuilder.ToString();
        }

        public void WriteProfileString(string strFile, string strSection, string strKey, string strValue)
        {
            // Writes to the same folder-relative path that GetProfileString reads.
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH + strFile);
        }
    }

    public class MultiLang
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        //獲取要讀取的INI文件中的字符串
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static MultiLang m_instance = null;
        /// <summary>
        /// Lazily created shared instance, which, as with IniHelper, any direct construction
        /// replaces.
        /// </summary>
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

        /// <summary>
        /// The English source text serves as the key in every language file and as the default, so
        /// a missing file, section or key returns the text unchanged. Example: code 1036 reads key
        /// "Finished" from section "French" in MultiLang_P508\\French.ini next to the executable.
        /// </summary>
        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            StringBuilder stringBuilder = new StringBuilder(512);
            switch (iLanguage)
            {
                case 1033:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\English.ini");
                    break;
                case 1028:
                    GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Traditional Chinese.ini");
                    break;
                case 2052:
                    GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Simplified Chinese.ini");
                    break;
                case 1036:
                    GetPrivateProfileString("French", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\French.ini");
                    break;
                case 1041:
                    GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Japanese.ini");
                    break;
                case 1031:
                    GetPrivateProfileString("Geman", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Geman.ini");
                    break;
                case 1040:
                    GetPrivateProfileString("Italian", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Italian.ini");
                    break;
                case 1042:
                    GetPrivateProfileString("Korean", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Korean.ini");
                    break;
                case 1046:
                    GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Portuguese.ini");
                    break;
                case 1049:
                    GetPrivateProfileString("Russian", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Russian.ini");
                    break;
                case 3082:
                    GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Spanish.ini");
                    break;
                case 1055:
                    GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\Turkish.ini");
                    break;
                // Any code not listed, including 0, falls back to the English file.
                default:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, stringBuilder, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P508\\English.ini");
                    break;
            }

            // An entry that is present but empty yields an empty buffer rather than the default,
            // so this check still returns the source text.
            if (stringBuilder.ToString().Equals(""))
                return strOriginalString;
            else
                return stringBuilder.ToString();
        }
    }

    public class UpdateReturnCodes
    {
        /// <summary>
        /// The exit code the update window treats as success.
        /// </summary>
        public const int APP_BLOCK_OK = 1;
        /// <summary>
        /// Status the timer passes to the callback while the tool is still running.
        /// </summary>
        public const int INSTALLING = 48;
    }
}
