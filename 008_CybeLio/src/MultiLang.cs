/*
 * Translates UI text by looking up the English text as a key in a per-language INI file beside the
 * running assembly. A caller takes the shared instance from getInstance and passes a Windows
 * language ID together with the text to translate. The ID selects both the section name and the
 * INI file under the MultiLang_BribetorKB folder. When the file, section or key is missing, the
 * text given is returned unchanged, so untranslated strings still show in English.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;

namespace CybeLio
{
    public class MultiLang
    {
        private Int32 m_iLanguage = 0;
        private static MultiLang m_instance = null;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static MultiLang getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new MultiLang();
            }

            return m_instance;
        }

        /// <summary>
        /// The key is the original text itself, and that text is also the lookup default, so a
        /// missing entry gives back the input. For example, iLanguage 1041 reads the key from
        /// section "Japanese" in Japanese.ini, while an ID with no case, such as 1043, falls to the
        /// English file.
        /// </summary>
        public string getLanguageString(Int32 iLanguage, string strOriginalString)
        {
            // GetPrivateProfileString writes at most 512 characters into this buffer, including
            // the terminator, so a longer translation is cut off.
            StringBuilder retVal = new StringBuilder(512);

            //EN
            switch (iLanguage)
            {
                case 1033: //EN
                    // The file path is rebuilt from the executing assembly's directory on each
                    // call, so the INI files must sit in the MultiLang_BribetorKB subfolder next
                    // to that assembly.
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\English.ini");
                    break;
                case 1028: //Traditional Chinese
                    GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\Traditional Chinese.ini");
                    break;
                case 1036: //French
                    GetPrivateProfileString("French", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\French.ini");
                    break;
                case 1041: //Japanese
                    GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\Japanese.ini");
                    break;
                case 1031: //German
                    GetPrivateProfileString("German", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\German.ini");
                    break;
                case 1040: //Italian
                    GetPrivateProfileString("Italian", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\Italian.ini");
                    break;
                case 1042: //Korean
                    GetPrivateProfileString("Korean", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\Korean.ini");
                    break;
                case 2052: //Simplified Chinese
                    GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\Simplified Chinese.ini");
                    break;
                case 1046: //Portuguese
                    GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\Portuguese.ini");
                    break;
                case 1049: //Russian
                    GetPrivateProfileString("Russian", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\Russian.ini");
                    break;
                case 3082: //Spanish
                    GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\Spanish.ini");
                    break;
                case 1055: //Turkish
                    GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\Turkish.ini");
                    break;
                // Any language ID without a case of its own reads the English section and file.
                default:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, retVal, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_BribetorKB\\English.ini");
                    break;
            }

            // A key that exists but has an empty value yields an empty buffer, and the original
            // text is returned in its place.
            if (retVal.ToString().Equals(""))
                return strOriginalString;

            return retVal.ToString();
        }
    }
}
