using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using IniHelper = FusionWireless.IniHelper;

namespace Tests_FusionWireless
{
    // FusionWireless.dll builds 040_Theta's IniHelper and Protocol by link in its own namespace. In the program its
    // Config folder stands beside its DLL (Accessory/FusionWireless/); the test output holds several headset plug-ins,
    // so refs.props copies this plug-in's to FusionWireless/Config and its IniHelper is pointed there.
    public class FusionWirelessTests
    {
        // Choosing a profile loads its effect as Protocol.GetEffectInfo reads it (stored values less one); each shipped
        // profile holds what the page's Default restores there: Color Cycle, magenta Breathing, blue Static.
        [Fact]
        public void EachProfileStartsWithTheEffectItsDefaultRestores()
        {
            IniHelper ini = IniHelper.getInstance();
            typeof(IniHelper).GetField("CONFIG_INI_PATH", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ini,
                Path.Combine(Path.GetDirectoryName(typeof(IniHelper).Assembly.Location), "FusionWireless", "Config", "config"));

            int[][] expected = { new[] { 4, 255, 0, 0 }, new[] { 2, 255, 0, 255 }, new[] { 1, 0, 0, 255 } };
            for (int i = 0; i < 3; i++)
            {
                ini.ChangeConfigIndex(i);
                Assert.Equal(expected[i], new[] { "Effect Index", "ColorR", "ColorG", "ColorB" }
                    .Select(k => int.Parse(ini.getConfig("LED Effect", k)) - 1));
            }
        }
    }
}
