using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using EffectInfo = GHS60.EffectInfo;
using IniHelper = GHS60.IniHelper;
using Protocol = GHS60.Protocol;

namespace Tests_GHS60
{
    // GHS60.dll builds 040_Theta's IniHelper and Protocol by link in its own namespace, with its own EffectInfo (iSpeed).
    // In the program its Config folder stands beside its DLL (Accessory/GHS60/); the test output holds several headset
    // plug-ins, so refs.props copies this plug-in's to GHS60/Config and its IniHelper is pointed there.
    public class GHS60Tests
    {
        // GHS60 ships no profile files: a profile reads as not set ("0", so Protocol.GetEffectInfo gives the profile's
        // default) until the page saves the effect it sent, here Strobing green, into it.
        [Fact]
        public void ProfileIsUnsetUntilThePageSavesItsEffect()
        {
            IniHelper ini = IniHelper.getInstance();
            string config = Path.Combine(Path.GetDirectoryName(typeof(IniHelper).Assembly.Location), "GHS60", "Config", "config");
            typeof(IniHelper).GetField("CONFIG_INI_PATH", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ini, config);
            File.Delete(config + "1.ini");
            ini.ChangeConfigIndex(0);
            string[] keys = { "Effect Index", "ColorR", "ColorG", "ColorB" };
            Assert.Equal(new[] { "0", "0", "0", "0" }, keys.Select(k => ini.getConfig("LED Effect", k)));

            EffectInfo info = (EffectInfo)typeof(Protocol).GetField("m_effectInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Protocol.getInstance());
            info.iEffectIndex = 3; info.iColorR = 0; info.iColorG = 255; info.iColorB = 0;
            Protocol.getInstance().SaveEffect();

            Assert.Equal(new[] { "4", "1", "256", "1" }, keys.Select(k => ini.getConfig("LED Effect", k)));
            Assert.Equal("0", ini.getCommonConfig("Profile", "SelectedIndex"));
        }
    }
}
