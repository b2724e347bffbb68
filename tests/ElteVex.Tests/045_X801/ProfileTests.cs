using System.IO;
using Xunit;

namespace Tests_X801
{
    // The profile files of the plug-in (IniHelper, from 007, built into X801): the Config_FlareNORTETIA folder the
    // module ships beside X801.dll holds profile<n>.ini and "Customize Effect profile<n>.ini".
    public class ProfileTests
    {
        public ProfileTests()
        {
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(IxdaDex.IniHelper).Assembly.Location), "Config_FlareNORTETIA"));
        }

        // LinkProgram saves a profile's link under that profile's index and MainPage reads each profile's back.
        [Fact]
        public void ProfileLink_KeptPerProfile()
        {
            IxdaDex.IniHelper ini = IxdaDex.IniHelper.getInstance();
            ini.setProfileIndex(2);
            ini.setProfile("Profile", "Link", @"C:\Games\game.exe");
            ini.setCEProfileIndex(2);
            ini.setCEProfile("Profile", "Customize Effect", "1");

            ini.setProfileIndex(3);
            Assert.Equal("0", ini.getProfile("Profile", "Link"));
            ini.setProfileIndex(2);
            Assert.Equal(@"C:\Games\game.exe", ini.getProfile("Profile", "Link"));
            Assert.Equal("0", ini.getProfile("Profile", "Customize Effect"));
            Assert.Equal("1", ini.getCEProfile("Profile", "Customize Effect"));
        }
    }
}
