using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ElteVex
{
    // The host's own strings: <host dir>\MultiLang\<Define.Language.NAME>.ini, section = that name, key = the English
    // text. A language without its file, or a key it lacks, gives the English key itself.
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

        public string GetLanguageString(int iLanguage, string strOriginalString)
        {
            int iIndex = Array.IndexOf(Define.Language.CODE, iLanguage);
            string strName = Define.Language.NAME[iIndex < 0 ? 0 : iIndex];
            StringBuilder strTransString = new StringBuilder(512);
            GetPrivateProfileString(strName, strOriginalString, strOriginalString, strTransString, 512, Define.MODULE_DIR + "\\MultiLang\\" + strName + ".ini");
            return strTransString.ToString() == "" ? strOriginalString : strTransString.ToString();
        }
    }
}
