using System.IO;
using Xunit;

namespace Tests_P508
{
    using IniHelper = global::P508.IniHelper;

    // IniHelper reads the Config_P508 folder beside the plug-in DLL.
    public class ProfileConfigTests
    {
        static readonly string Dir = Path.Combine(Path.GetDirectoryName(typeof(IniHelper).Assembly.Location), "Config_P508");

        [Fact]
        public void ShippedConfig_NamesProfilesAndLinksNoProgram_AndButtonsGoToTheProfilesFile()
        {
            if (Directory.Exists(Dir))
                Directory.Delete(Dir, true);
            Directory.CreateDirectory(Dir);
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "031_P508", "config.ini"), Path.Combine(Dir, "config.ini"));
            var ini = new IniHelper();

            Assert.Equal("Profile 3", ini.getCommonConfig("Profile Name", "3"));
            Assert.Equal("", ini.getCommonConfig("Link Program", "1"));   // "" = not linked (MainPage.CreateProfileList)

            ini.ChangeConfigIndex(1);                                       // MainPage.ChangeProfile(1)
            ini.setConfig("Button 6", "Function Index", "2");
            Assert.True(File.Exists(Path.Combine(Dir, "config2.ini")));
            Assert.Equal("2", ini.getConfig("Button 6", "Function Index"));
            ini.ChangeConfigIndex(0);
            Assert.Equal("0", ini.getConfig("Button 6", "Function Index"));   // a missing key reads as "0"
        }
    }
}
