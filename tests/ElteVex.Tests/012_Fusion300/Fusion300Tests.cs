using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using IniHelper = Fusion300.IniHelper;

namespace Tests_Fusion300
{
    // Fusion300.dll builds 040_Theta's IniHelper and Protocol by link in its own namespace. In the program its Config
    // folder stands beside its DLL (Accessory/Fusion300/); the test output holds several headset plug-ins, so refs.props
    // copies this plug-in's to Fusion300/Config and its IniHelper is pointed there.
    public class Fusion300Tests
    {
        // The page loads the selected profile's effect as Protocol.GetEffectInfo reads it: stored values less one.
        [Fact]
        public void ProfilesStartAsTheStaticRedThatDefaultRestores()
        {
            IniHelper ini = IniHelper.getInstance();
            typeof(IniHelper).GetField("CONFIG_INI_PATH", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ini,
                Path.Combine(Path.GetDirectoryName(typeof(IniHelper).Assembly.Location), "Fusion300", "Config", "config"));
            ini.ChangeConfigIndex(0);

            Assert.Equal(new[] { 1, 255, 0, 0 }, new[] { "Effect Index", "ColorR", "ColorG", "ColorB" }
                .Select(k => int.Parse(ini.getConfig("LED Effect", k)) - 1));
            Assert.Equal("0", ini.getCommonConfig("Profile", "SelectedIndex"));
        }
    }
}
