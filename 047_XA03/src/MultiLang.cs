/*
 * Translates interface strings by looking each source string up as a key in a per-language INI
 * file, kept in a MultiLang_XA03 folder beside the running assembly. getInstance hands out one
 * shared instance, and getLanguageString does all the work. It picks the INI section and file from
 * a numeric language code, reads the value through the Win32 profile API, and falls back to the
 * source text when no translation is found. Nothing is cached, so each call reads the file again.
 */
using System;
using System.Text;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Management;
using System.Windows.Interop;



namespace XA03
{
    public class MultiLang
    {
        private int m_iLanguage = 0;

        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Created on the first getInstance call and reused after that; the null check has no
        /// locking around it.
        /// </summary>
        private static MultiLang m_instance = null;
        
        public static MultiLang getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new MultiLang();
            }
            return m_instance;
        }

        /// <summary>
        /// Each supported code selects a section whose name matches the file name. For example,
        /// 1041 reads key strOriginalString from section Japanese in Japanese.ini, and any code not
        /// listed, such as 0, uses English.ini. The source string is passed as the default, so a
        /// missing key or a missing file returns the original text.
        /// </summary>
        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            // Holds at most 512 characters including the terminator, so a longer translated value
            // comes back cut to 511 characters.
            StringBuilder buffer = new StringBuilder(512);
            
            switch (iLanguage)
            {
                case 1033:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\English.ini");
                    break;
                case 1028:
                    GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\Traditional Chinese.ini");
                    break;
                case 2052:
                    GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\Simplified Chinese.ini");
                    break;
                case 1041:
                    GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\Japanese.ini");
                    break;
                case 1031:
                    GetPrivateProfileString("German", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\German.ini");
                    break;
                case 1036:
                    GetPrivateProfileString("French", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\French.ini");
                    break;
                case 1040:
                    GetPrivateProfileString("Italian", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\Italian.ini");
                    break;
                case 1042:
                    GetPrivateProfileString("Korean", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\Korean.ini");
                    break;
                case 1049:
                    GetPrivateProfileString("Russian", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\Russian.ini");
                    break;
                case 3082:
                    GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\Spanish.ini");
                    break;
                case 1055:
                    GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\Turkish.ini");
                    break;
                case 1046:
                    GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\Portuguese.ini");
                    break;
                default:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, buffer, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_XA03\\English.ini");
                    break;
            }

            // A key that exists but has an empty value also leaves the buffer empty, and this
            // check turns that case back into the original text.
            if (buffer.ToString().Equals(""))
            {
                return strOriginalString;
            }
            else
            {
                return buffer.ToString();
            }
        }
    }
}
