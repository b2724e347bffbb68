using System.IO;
using System.Reflection;
using ALROVAN;
using Xunit;

namespace Tests_ALROVAN
{
    using IniHelper = global::ALROVAN.IniHelper;
    // IniHelper reads the Config_Pugio_II folder beside the plug-in DLL, so these tests share that folder.
    [Collection("ALROVAN config")]
    public class ProfileConfigTests
    {
        static readonly string Dir = Path.Combine(Path.GetDirectoryName(typeof(IniHelper).Assembly.Location), "Config_Pugio_II");

        public ProfileConfigTests()
        {
            Directory.CreateDirectory(Dir);
            foreach (string f in Directory.GetFiles(Dir))
                File.Delete(f);
        }

        [Fact]
        public void ShippedConfig_NamesProfilesAndLinksNoProgram()
        {
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "036_ALROVAN", "config.ini"), Path.Combine(Dir, "config.ini"));
            var ini = new IniHelper();

            Assert.Equal("Profile 2", ini.getCommonConfig("Profile Name", "2"));
            Assert.Equal("", ini.getCommonConfig("Link Program", "3"));   // "" = not linked (MainPage.CreateProfileList)
            Assert.Equal("0", ini.getCommonConfig("Link Program", "4"));  // a missing key gives "0"
        }

        [Fact]
        public void ButtonSettings_GoToTheSelectedProfileFile()
        {
            var ini = new IniHelper();
            ini.ChangeConfigIndex(2);
            ini.setConfig("Button 3", "Macro Name", "burst");

            Assert.True(File.Exists(Path.Combine(Dir, "config3.ini")));
            Assert.Equal("burst", ini.getConfig("Button 3", "Macro Name"));
            ini.ChangeConfigIndex(0);
            Assert.Equal("0", ini.getConfig("Button 3", "Macro Name"));
        }
    }
}
