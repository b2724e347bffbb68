using System.Collections.Generic;
using System.IO;
using System.Linq;
using DordeLix;
using IxdaDex;
using Xunit;

namespace Tests_ZALDENIX
{
    using CustomEffectLoad = global::ZALDENIX.CustomEffectLoad;
    using IniHelper = global::ZALDENIX.IniHelper;
    using MultiLang = global::ZALDENIX.MultiLang;
    // The profile files beside the plug-in: Config_ZALDENIX\profileN.ini (lighting), "Customize Effect profileN.ini"
    // (custom effect) and, beside DordeLix.dll, Config_BribetorKB\"Customize Effect profileN.xml" (keys' effects).
    [Collection("ZALDENIX keyboard")]
    public class ProfileTests
    {
        static readonly string Dir = Path.GetDirectoryName(typeof(IniHelper).Assembly.Location);
        static readonly string Shipped = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "041_ZALDENIX");

        public ProfileTests()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "Config_ZALDENIX"));
            Directory.CreateDirectory(Path.Combine(Dir, "Config_BribetorKB"));
            File.Copy(Path.Combine(Shipped, "profile1.ini"), Path.Combine(Dir, "Config_ZALDENIX", "profile1.ini"), true);
            File.Copy(Path.Combine(Shipped, "Customize Effect profile1.xml"), Path.Combine(Dir, "Config_BribetorKB", "Customize Effect profile1.xml"), true);
        }

        [Fact]
        public void ShippedProfiles_AreTheDefaultsOfProfile1()
        {
            // Lighting.LoadDefault (profile 1) and Customize_Effect.CEDefault: Color Cycle at speed 3, no key effect.
            IniHelper.getInstance().setProfileIndex(1);
            Assert.Equal("2", IniHelper.getInstance().getProfile("Lighting", "Effect"));
            Assert.Equal("3", IniHelper.getInstance().getProfile("Lighting", "Speed"));

            CustomEffectInfo info = XmlHelper.getInstance().ReadCustomEffectProfile(1);
            Assert.Equal(128, info.customEffectSettings.Count);
            Assert.All(info.customEffectSettings, key => Assert.Equal("999", key.strEffect));
        }

        [Fact]
        public void Settings_GoToTheChosenProfileFiles_AndMissingKeysReadZero()
        {
            IniHelper ini = IniHelper.getInstance();
            ini.setProfileIndex(3);
            ini.setCEProfileIndex(3);
            ini.setProfile("Static", "ColorR", "200");   // SaveEffect
            ini.setCEProfile("Profile", "Customize Effect", "1");

            Assert.Equal("200", ini.getProfile("Static", "colorR"));   // LoadProfile reads "colorR"
            Assert.Equal("1", ini.getCEProfile("Profile", "Customize Effect"));
            Assert.Equal("0", ini.getProfile("Profile", "Customize Effect"));   // not in the lighting file
            Assert.Equal("0", ini.getCEProfile("Profile", "Default"));
            Assert.True(File.Exists(Path.Combine(Dir, "Config_ZALDENIX", "Customize Effect profile3.ini")));
        }

        [Fact]
        public void SavedCustomEffect_LoadsBackIntoItsEffectRowAndGroup()
        {
            // Customize_Effect.inifunction_ckKey writes each key's effect code (m_Effect: Reactive 3, Wave 4, Ripple 5)
            // and its strGroup_<effect>, the other groups "0": Static's group is its lvEffect row + 1, the others' the row.
            var keys = new List<CustomEffectSettings> { Key(0, "Static", "2"), Key(3, "Reactive", "2"), Key(5, "Ripple", "0"), new CustomEffectSettings { strEffect = "999" } };
            XmlHelper.getInstance().WriteCustomEffectProfile(7, new CustomEffectInfo { customEffectSettings = keys });

            List<CustomEffectSettings> read = XmlHelper.getInstance().ReadCustomEffectProfile(7).customEffectSettings;

            // lvAddEffect lists Static, Breathing, Color Cycle, Wave, Ripple, Reactive, ...
            Assert.Equal(new[] { 0, 5, 4 }, read.Take(3).Select(k => CustomEffectLoad.EffectRow(int.Parse(k.strEffect))));
            Assert.Equal(new[] { 1, 2, 0, -1 }, read.Select(CustomEffectLoad.GroupRow));
        }

        static CustomEffectSettings Key(int iEffect, string strEffect, string strGroup)
        {
            var key = new CustomEffectSettings { strIscheck = "1", strEffect = iEffect.ToString() };
            foreach (var p in typeof(CustomEffectSettings).GetProperties().Where(p => p.Name.StartsWith("strGroup_")))
                p.SetValue(key, p.Name == "strGroup_" + strEffect ? strGroup : "0");
            return key;
        }

        [Fact]
        public void EffectNames_AreLocalised_OrShownAsGiven()
        {
            // SaveEffect finds the chosen effect by its localised name in cbEffect (filled from Lighting.EFFECT).
            Directory.CreateDirectory(Path.Combine(Dir, "MultiLang_ZALDENIX"));
            File.WriteAllText(Path.Combine(Dir, "MultiLang_ZALDENIX", "German.ini"), "[German]\r\nRain Drop=Regentropfen\r\n");

            Assert.Equal("Regentropfen", MultiLang.getInstance().getLanguageString(1031, "Rain Drop"));
            Assert.Equal("Quicksand", MultiLang.getInstance().getLanguageString(1031, "Quicksand"));
            Assert.Equal("Rain Drop", MultiLang.getInstance().getLanguageString(1033, "Rain Drop"));
        }
    }
}
