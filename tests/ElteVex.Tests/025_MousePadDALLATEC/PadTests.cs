using System.Linq;
using MousePad_DALLATEC;
using Xunit;

namespace Tests_MousePadDALLATEC
{
    using Define = MousePad_DALLATEC.Define;
    using DeviceInfo = MousePad_DALLATEC.DeviceInfo;
    using IniHelper = MousePad_DALLATEC.IniHelper;

    public class PadTests
    {
        // Lighting's Save: SetEffctStruct + SaveProfile, then GetEffectInfo reads the same effect back.
        [Fact]
        public void SavedEffectReachesThePadAndReadsBack()
        {
            var protocol = new Protocol();
            var pad = new PadDevice(protocol);
            var eff = new EffectInfo { iEffectIndex = Define.WAVE_LINE, iBrightness = 3, iSpeed = 14, iLightPattern = 0x21 };
            eff.byteSeparateColor[6, 2] = 0xAB;

            Assert.True(protocol.SetEffctStruct(eff));
            Assert.True(protocol.SaveProfile());
            EffectInfo back = protocol.GetEffectInfo();

            Assert.Equal(new byte[] { 0x51, 0x28, 0, 0, 3, 3, 14, 0x21 }, pad.Written[0].Take(8));
            Assert.Equal(0xAB, pad.Written[0][8 + 6 * 3 + 2]);
            Assert.Equal(new byte[] { 0x50, (byte)Define.SAVE_PROFILE_FLASH }, pad.Written[1].Take(2));
            Assert.Equal((eff.iEffectIndex, eff.iBrightness, eff.iSpeed, eff.iLightPattern), (back.iEffectIndex, back.iBrightness, back.iSpeed, back.iLightPattern));
            Assert.Equal(eff.byteSeparateColor, back.byteSeparateColor);
        }

        // Customize_Effect's Save: each entry goes to each of its zones under the zone's area code, then the profile is saved.
        [Fact]
        public void CustomEffectGroupReachesEachZone()
        {
            var protocol = new Protocol();
            var pad = new PadDevice(protocol);
            var info = new DeviceInfo();
            GroupMap map = info.groupMap;
            map.iEffectGroupIndex = 1;
            map.iEffectTotoalCount = 2;
            map.effectModeData[0].iAreaCheckedCount = 2;
            map.effectModeData[0].iAreaChecked[0] = 0;
            map.effectModeData[0].iAreaChecked[1] = 14;
            map.effectModeData[0].byteSelectedEffect = Define.COMET;
            map.effectModeData[1].iAreaCheckedCount = 1;
            map.effectModeData[1].iAreaChecked[0] = 5;
            map.effectModeData[1].byteSelectedEffect = Define.STARRY_NIGHT;
            map.effectModeData[1].byteSeparateColor[0, 0] = 0x7F;

            Assert.True(protocol.setEffectGroup(info));

            Assert.Equal(4, pad.Written.Count);
            Assert.Equal(Define.COMET, pad.EffectByArea[Define.AREA[0]][4]);
            Assert.Equal(Define.COMET, pad.EffectByArea[Define.AREA[14]][4]);
            Assert.Equal(Define.STARRY_NIGHT, pad.EffectByArea[Define.AREA[5]][4]);
            Assert.Equal(0x7F, pad.EffectByArea[Define.AREA[5]][8]);
            Assert.Equal(1, pad.EffectByArea[Define.AREA[5]][3]);
            Assert.Equal(0x50, pad.Written[3][0]);
        }

        // A pad that does not answer: the version is unknown and the effect read falls back to an empty one.
        [Fact]
        public void SilentPadGivesNoVersion()
        {
            var protocol = new Protocol();
            var pad = new PadDevice(protocol) { Silent = true };
            Assert.Null(protocol.GetVersion());
        }

        // The custom-effect profile file: written keys read back; DelCEProfile removes the profile.
        [Fact]
        public void CustomEffectProfileIsWrittenAndDeleted()
        {
            IniHelper ini = IniHelper.getInstance();
            ini.setCEProfileIndex(3);
            ini.setCEProfile("Customize Effect", "TotalEffectCount", "2");
            Assert.Equal("2", ini.getCEProfile("Customize Effect", "TotalEffectCount"));
            ini.DelCEProfile(3);
            Assert.Equal("0", ini.getCEProfile("Customize Effect", "TotalEffectCount"));
        }
    }
}
