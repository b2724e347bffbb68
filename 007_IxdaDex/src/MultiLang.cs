/*
 * Translates interface strings by looking them up in per-language INI files kept in a
 * MultiLang_Flare_NORTETIA_LTD folder beside the running assembly. Callers reach one shared
 * instance through getInstance and pass a numeric language code together with the untranslated
 * text. That text serves both as the INI key and as the fallback. getLanguageString picks a
 * section name and file from the code, reads the key through the Win32 profile API, and returns
 * the original text whenever nothing usable comes back.
 */
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;

namespace IxdaDex
{
    public class MultiLang
    {
        private int m_iLanguage = 0;
        private static MultiLang m_instance = null;

        public MultiLang()
        {
         
        }

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call; the public constructor can still make separate instances.
        /// </summary>
        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();

            return m_instance;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Maps iLanguage to a section and file of the same name, e.g. 1036 reads key
        /// strOriginalString from section French in French.ini; any code not listed, including 0,
        /// falls to the English section of English.ini. The original string is passed as the API
        /// default, so a missing file, section or key yields it unchanged.
        /// </summary>
        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            // Holds up to 512 characters including the terminator, the same size passed to
            // GetPrivateProfileString, so longer translations come back truncated.
            StringBuilder strResult = new StringBuilder(512);

            switch (iLanguage)
            {
                case 1033:
                    {
                        // The path is rebuilt on every call from the directory of the executing
                        // assembly, so the INI folder must sit next to that assembly rather than
                        // in the current working directory.
                        GetPrivateProfileString("English", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\English.ini");
                    }
                    break;

                case 1046:
                    {
                        GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\Portuguese.ini");
                    }
                    break;

                case 2052:
                    {
                        GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\Simplified Chinese.ini");
                    }
                    break;

                case 1028:
                    {
                        GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\Traditional Chinese.ini");
                    }
                    break;

                case 1036:
                    {
                        GetPrivateProfileString("French", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\French.ini");
                    }
                    break;

                case 1042:
                    {
                        GetPrivateProfileString("Korean", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\Korean.ini");
                    }
                    break;

                case 1041:
                    {
                        GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\Japanese.ini");
                    }
                    break;

                case 1049:
                    {
                        GetPrivateProfileString("Russian", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\Russian.ini");
                    }
                    break;

                case 1040 /*Italian*/:
                    {
                        GetPrivateProfileString("Italian", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\Italian.ini");
                    }
                    break;

                case 1031 /*German*/:
                    {
                        GetPrivateProfileString("German", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\German.ini");
                    }
                    break;

                case 3082 /*Spanish*/:
                    {
                        GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\Spanish.ini");
                    }
                    break;

                case 1055 /*Turkish*/:
                    {
                        GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\Turkish.ini");
                    }
                    break;

                default:
                    {
                        GetPrivateProfileString("English", strOriginalString, strOriginalString, strResult, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\MultiLang_Flare_NORTETIA_LTD\English.ini");
                    }
                    break;
            }

            // An empty read, such as a key present with an empty value or an empty
            // strOriginalString, returns the original text rather than an empty translation.
            if (strResult.ToString() == "")
                return strOriginalString;
            else
                return strResult.ToString();
        }
    }
}
