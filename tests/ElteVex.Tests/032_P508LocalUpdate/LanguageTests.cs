using System.IO;
using P508LocalUpdate;
using Xunit;

namespace Tests_P508LocalUpdate
{
    // The Update dialog's texts: the host's language from config.ini two folders above the tool
    // (Mouse\<Model Name>\..\..), then the string of that language from MultiLang_P508 beside the tool.
    public class LanguageTests
    {
        static readonly string ToolDir = Path.GetDirectoryName(typeof(MultiLang).Assembly.Location);

        [Fact]
        public void HostLanguage_IsReadTwoFoldersAboveTheTool()
        {
            object ini = typeof(MultiLang).Assembly.GetType("P508LocalUpdate.IniHelper").GetMethod("getInstance").Invoke(null, null);
            string ReadLanguage() => (string)ini.GetType().GetMethod("GetProfileString").Invoke(ini, new object[] { "..\\..\\config.ini", "ELVAVEL Armoury", "Language" });
            string hostConfig = Path.GetFullPath(Path.Combine(ToolDir, "..", "..", "config.ini"));
            Assert.False(File.Exists(hostConfig));

            Assert.Equal("0", ReadLanguage());   // no host setting: the dialog takes 1033
            try
            {
                File.WriteAllText(hostConfig, "[ELVAVEL Armoury]\nLanguage=1031\n");
                Assert.Equal("1031", ReadLanguage());
            }
            finally
            {
                File.Delete(hostConfig);
            }
        }

        [Fact]
        public void Strings_ComeFromTheLanguagesFile_ElseStayEnglish()
        {
            string dir = Path.Combine(ToolDir, "MultiLang_P508");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Geman.ini"), "[Geman]\nFinished=Fertig\n");
            File.WriteAllText(Path.Combine(dir, "English.ini"), "[English]\nFinished=Done\n");
            try
            {
                MultiLang lang = MultiLang.getInstance();
                Assert.Equal("Fertig", lang.getLanguageString(1031, "Finished"));
                Assert.Equal("ELVAVEL Update Tool", lang.getLanguageString(1031, "ELVAVEL Update Tool"));
                Assert.Equal("Done", lang.getLanguageString(9999, "Finished"));   // an unknown language reads English
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
