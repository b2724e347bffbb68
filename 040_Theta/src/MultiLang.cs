/*
 * Text of the pages in the host's language: MultiLang\<Language>.ini beside the plug-in DLL,
 * section = language name, key = the English text. A missing file or key gives the key itself back.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

#if FUSION300
namespace Fusion300
#elif FUSIONWIRELESS
namespace FusionWireless
#elif GHS60
namespace GHS60
#elif DELTA
namespace Delta
#else
namespace Theta
#endif
{
    public class MultiLang
    {
        private static MultiLang m_instance = null;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public static MultiLang getInstance()
        {
            if (m_instance == null)
                m_instance = new MultiLang();
            return m_instance;
        }

        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            int i = Array.IndexOf(ElteVex.Define.Language.CODE, iLanguage);
            if (i < 0)
                return strOriginalString;
            string strLanguage = ElteVex.Define.Language.NAME[i];
            StringBuilder strResult = new StringBuilder(512);
            GetPrivateProfileString(strLanguage, strOriginalString, strOriginalString, strResult, 512,
                Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "MultiLang", strLanguage + ".ini"));
            return strResult.ToString();
        }
    }
}
