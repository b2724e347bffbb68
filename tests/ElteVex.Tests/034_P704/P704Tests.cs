using System;
using System.IO;
using GladiusII_Origin_COD;
using Xunit;
using IniHelper = P704.IniHelper;
using Protocol = My_FW_Update.Protocol;
using ZoneEffect = P704.ZoneEffect;

namespace Tests_P704
{
    // The plug-in drives the mouse through the firmware tool's Protocol (015): the stand-in mouse of
    // stubs/interrupttransfer.c (PID 0x18E3), opened as 015's tests open it. The profile ini is Config_Chakram beside
    // the plug-in.
    [Collection("P704 mouse")]
    public class P704Tests
    {
        static Protocol Open()
        {
            string strDir = Path.GetDirectoryName(typeof(Protocol).Assembly.Location), strDll = Path.Combine(strDir, "InterruptTransfer.dll");
            if (!File.Exists(strDll))
                File.Copy(Path.Combine(strDir, "Protocol", "Interrupt", "InterruptTransfer.dll"), strDll);
            Assert.True(Protocol.getInstance().LoadDll());
            return Protocol.getInstance();
        }

        static object CallHost(string strMethod, params object[] args)
        {
            Type type = typeof(ZoneEffect).Assembly.GetType("P704.UniversalInterface");
            return type.GetMethod(strMethod).Invoke(Activator.CreateInstance(type), args);
        }

        // Lighting page, SAVE: "Off" on the logo marks the profile's ini and leaves the logo Static at brightness 0;
        // Wave on all zones (sync) clears every mark and reaches each zone with its direction.
        [Fact]
        public void Save_KeepsOffInTheProfile_AndWritesTheEffectToTheZones()
        {
            Protocol protocol = Open();
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(IniHelper).Assembly.Location), "Config_Chakram"));

            Assert.True(ZoneEffect.Save(0, ZoneEffect.LOGO, 4, 0, 7, 10, 20, 30));
            Assert.Equal("Y", IniHelper.getInstance().getConfig("Config ", "LightOff_Logo"));
            EffectInfo info = protocol.GetEffectInfo();
            Assert.Equal(new[] { 0, 0, 10, 20, 30 }, new[] { info.iLogoEffectIndex, info.iLogoBrightness, info.iLogoColorR, info.iLogoColorG, info.iLogoColorB });

            Assert.True(ZoneEffect.Save(5, ZoneEffect.ALL, 3, 1, 9, 255, 0, 0));
            Assert.Equal("N", IniHelper.getInstance().getConfig("Config ", "LightOff_Logo"));
            Assert.Equal("N", IniHelper.getInstance().getConfig("Config ", "LightOff_Base"));
            info = protocol.GetEffectInfo();
            Assert.Equal(new[] { 3, 3, 3, 3, 255, 1 }, new[] { info.iLogoEffectIndex, info.iMouseWheelEffectIndex, info.iBaseEffectIndex,
                                                               info.iBaseBrightness, info.iMouseWheelColorR, info.iDirection });
        }

        // Loading (LoadSetting, GetFwInfo): the wired mouse, one firmware entry the host lists with its version.
        [Fact]
        public void LoadSetting_ThenGetFwInfo_ListsTheMouseFirmware()
        {
            Open();
            CallHost("LoadSetting");
            Assert.False(My_FW_Update.DeviceInfo.getInstance().bNoDevice);

            var fw = (ElteVex.FwInfo)CallHost("GetFwInfo");
            Assert.Equal(new[] { "-s" }, fw.COMMAND_LINE);
            Assert.Equal(new[] { "1.02.05" }, fw.VERSION);
            Assert.Equal(new[] { 0 }, fw.AVAILABLE);
        }

        // The host's sync: the animation frame set on the mouse is read back.
        [Fact]
        public void SetFrame_ThenGetFrame_GivesTheFrameBack()
        {
            Open();
            CallHost("SetFrame", 1, 7);
            Assert.Equal(7, CallHost("GetFrame", 1));
        }
    }
}
