using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Evolve
{
    // The plug-in's strings in the host's language: MultiLang_Evolve\<Language>.ini beside the DLL, section <Language>,
    // key = the English string, which stands where a file or key is missing.
    public class MultiLang
    {
        private static MultiLang m_instance = null;

        private static readonly Dictionary<int, string> LANGUAGES = new Dictionary<int, string> {
            { 0x0409, "English" }, { 0x0404, "Traditional Chinese" }, { 0x0804, "Simplified Chinese" }, { 0x040c, "French" },
            { 0x0411, "Japanese" }, { 0x0407, "German" }, { 0x0410, "Italian" }, { 0x0412, "Korean" }, { 0x0416, "Portuguese" },
            { 0x0419, "Russian" }, { 0x0c0a, "Spanish" }, { 0x041f, "Turkish" } };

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
            string strLanguage;
            if (!LANGUAGES.TryGetValue(iLanguage, out strLanguage))
                strLanguage = "English";
            StringBuilder s = new StringBuilder(512);
            GetPrivateProfileString(strLanguage, strOriginalString, strOriginalString, s, 512,
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MultiLang_Evolve\\" + strLanguage + ".ini");
            return s.ToString();
        }
    }
}
