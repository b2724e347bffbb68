using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace P305
{
    // Localised strings from MultiLang_P305\<Language>.ini beside the plug-in, the language named by the host's
    // code (ElteVex.Define.Language); a string not found there is shown as given.
    public class MultiLang
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static MultiLang m_instance = null;
        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();
            return m_instance;
        }

        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            int index = Array.IndexOf(ElteVex.Define.Language.CODE, iLanguage);
            string strLanguage = ElteVex.Define.Language.NAME[index < 0 ? 0 : index];

            StringBuilder builder = new StringBuilder(512);
            GetPrivateProfileString(strLanguage, strOriginalString, strOriginalString, builder, 512,
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_P305\\" + strLanguage + ".ini");
            return builder.ToString().Equals("") ? strOriginalString : builder.ToString();
        }
    }
}
