using System.IO;
using Fusion500;
using Xunit;

namespace Tests_Fusion500
{
    using IniHelper = global::Fusion500.IniHelper;
    using Protocol = global::Fusion500.Protocol;

    // The Lighting page's state through Protocol: kept in Config_Fusion500\config1.ini beside the plug-in (profile 1);
    // no LED controller DLL answers here, so nothing reaches a device.
    [Collection("Fusion500 lighting config")]
    public class LightingProtocolTests
    {
        static readonly string ConfigFile = Path.Combine(Path.GetDirectoryName(typeof(Protocol).Assembly.Location), "Config_Fusion500", "config1.ini");

        public LightingProtocolTests()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            File.Delete(ConfigFile);
        }

        [Fact]
        public void UnsetEffect_IsTheProfilesDefault()
        {
            EffectInfo info = Protocol.getInstance().GetEffectInfo();

            Assert.Equal(4, info.iEffectIndex);   // profile 1: color cycle, red
            Assert.Equal(255, info.iColorR);
            Assert.Equal(0, info.iColorB);
        }

        [Fact]
        public void SavedEffect_IsReadBack_ColorCycleKeepsTheColour()
        {
            Assert.False(Protocol.getInstance().SetEffct(2, 0, 0, 0, 255, 0, 255, 0));
            Protocol.getInstance().SaveEffect();
            Assert.Equal("3", IniHelper.getInstance().getConfig("LED Effect", "Effect Index"));   // stored + 1

            EffectInfo info = Protocol.getInstance().GetEffectInfo();
            Assert.Equal(2, info.iEffectIndex);
            Assert.Equal(255, info.iColorB);

            Protocol.getInstance().SetEffct(4, 0, 0, 0, 0, 0, 0, 0);
            Protocol.getInstance().SaveEffect();
            info = Protocol.getInstance().GetEffectInfo();
            Assert.Equal(4, info.iEffectIndex);
            Assert.Equal(255, info.iColorR);
            Assert.Equal(255, info.iColorB);
        }
    }
}
