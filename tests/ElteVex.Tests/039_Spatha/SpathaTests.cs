using System;
using System.Linq;
using System.Runtime.InteropServices;
using global::Spatha;
using SPATHALib;
using Xunit;

namespace Tests_Spatha
{
    using Define = global::Spatha.Define;
    using DeviceInfo = global::Spatha.DeviceInfo;
    using IniHelper = global::Spatha.IniHelper;

    // The mouse is the stand-in spathamouse.c; SPATHALib and DeviceInfo keep state, so these run one at a time.
    [Collection("Spatha mouse")]
    public class SpathaTests
    {
        [DllImport("libspathamouse.so")] static extern void SpathaStub_Click(int button, int distance);
        [DllImport("libspathamouse.so")] static extern IntPtr SpathaStub_Memory();

        static byte[] Memory(int address, int length)
        {
            byte[] data = new byte[length];
            Marshal.Copy(SpathaStub_Memory() + address, data, 0, length);
            return data;
        }

        static string Mouse()
        {
            DeviceInfo.getInstance().Query();
            return DeviceInfo.getInstance().strDevicePath;
        }

        // Sends a report as the pages do and returns the answer handed to their ReadData.
        static byte[] Send(string path, params byte[] head)
        {
            byte[] report = new byte[64];
            head.CopyTo(report, 0);
            byte[] answer = null;
            Lib.WriteData(path, report, (p, b) => answer = b);
            return answer;
        }

        static byte[][] Load(string path)
        {
            byte[] b1, b2, logo, wheel, side, cal, power;
            Assert.True(Lib.LoadSettings(path, out b1, out b2, out logo, out wheel, out side, out cal, out power));
            return new[] { b1, b2, logo, wheel, side, cal, power };
        }

        [Fact]
        public void Save_WritesTheSettingsOfTheProfile_LoadSettingsReadsThemBack()
        {
            string path = Mouse();
            Assert.Equal(1, Send(path, 0x71, 0, 0, 2)[1]);
            Assert.Equal(0x62, Memory(0x19, 1)[0]);

            Send(path, 0x43, 0, 0, 0, 0xEA, 0x01, 0xE1, 0, 0x06, 0);           // button 13: L-Shift + C
            Send(path, 0x43, 0, 0, 0, 0xE4, 0x01, 0xE3, 0x01);                 // button 8: Forward
            Send(path, 0x30, 0, 0, 0, 2, 3);                                     // sleep 3 min, blink at 25 %
            Send(path, 0x50, 0, 0x00, 0, 9, 5);                                  // preset surface 9, distance 5
            Send(path, 0x20, 0, 0, 0, 4, 4, 10, 20, 30);                         // all areas static
            Send(path, 0x20, 2, 1, 0, 3, 2, 0, 0, 0, 40, 50, 60);                // scroll wheel breathing
            Assert.Equal(1, Send(path, 0x72)[1]);
            Assert.Equal(new byte[] { 0x02, 0x02, 0x06, 0, 0 }, Memory(Lib.PROFILE_BASE + 2 * Lib.PROFILE_SIZE + Lib.KEYS + 5 * 12, 5));

            Send(path, 0x71, 0, 0, 0);
            Send(path, 0x71, 0, 0, 2);
            byte[][] s = Load(path);
            Assert.Equal(new byte[] { 0xE1, 0, 0x06, 0 }, s[0].Skip(4 + 3 * 6).Take(4));   // top slot 3 is button 13
            Assert.Equal(new byte[] { 0xE3, 0x01 }, s[1].Skip(4 + 1 * 6).Take(2));        // side slot 1 is button 8
            Assert.Equal(new byte[] { 1, 0, 9, 5 }, s[5].Skip(4).Take(4));
            Assert.Equal(new byte[] { 2, 3 }, s[6].Skip(4).Take(2));
            Assert.Equal(new byte[] { 1, 0, 0, 0, 4, 4, 10, 20, 30 }, s[2].Take(9));
            Assert.Equal(new byte[] { 3, 0, 0, 0, 4, 4, 10, 20, 30 }, s[4].Take(9));
            Assert.Equal(new byte[] { 2, 1, 0, 0, 3, 2, 0, 0, 0, 40, 50, 60 }, s[3].Take(12));
        }

        [Fact]
        public void UnsavedChanges_StayOffTheMouse()
        {
            string path = Mouse();
            Send(path, 0x71, 0, 0, 4);
            Send(path, 0x30, 0, 0, 0, 1, 1);
            Send(path, 0x72);
            Send(path, 0x30, 0, 0, 0, 0xFF, 4);

            Assert.Equal(new byte[] { 1, 1 }, Load(path)[6].Skip(4).Take(2));
        }

        [Fact]
        public void SetMacro_WritesTheEventsAndMakesTheButtonRunIt()
        {
            string path = Mouse();
            Send(path, 0x71, 0, 0, 1);
            Assert.True(Lib.setMacro(path, 0x1E5, new[] { "Key Press,65", "Delay,300", "Key Release,65", "2" }));   // button 6
            Send(path, 0x72);

            byte[] macro = Memory(Lib.MACRO_BASE + (1 * Lib.BUTTON_COUNT + 5) * Lib.MACRO_SIZE, 11);
            Assert.Equal(new byte[] { 3, 2, 1, 65, 0, 3, 0x2C, 0x01, 2, 65, 0 }, macro);
            Assert.Equal(0x06, Memory(Lib.PROFILE_BASE + Lib.PROFILE_SIZE + Lib.KEYS + 5 * 5, 1)[0]);
        }

        [Fact]
        public void Refused_UnknownButtonsAndNoMouse()
        {
            string path = Mouse();
            Assert.Equal(0, Send(path, 0x43, 0, 0, 0, 0x10, 0x00, 0xF0, 0x01)[1]);
            Assert.False(Lib.setMacro(path, 0x0010, new[] { "Delay,5", "1" }));
            Send(path, 0x71, 0, 0, 5);
            Send(null, 0x30, 0, 0, 0, 7);
            Assert.Equal(0, Send(null, 0x72)[1]);
            Assert.Equal(0, Send(null, 0x6F)[4]);
            byte[] b1, b2, logo, wheel, side, cal, power;
            Assert.False(Lib.LoadSettings(null, out b1, out b2, out logo, out wheel, out side, out cal, out power));
        }

        [Fact]
        public void Battery_AnswersLevelAndCharging()
        {
            byte[] answer = Send(Mouse(), 0x6F);
            Assert.Equal(new byte[] { 0x6F, 1, 0, 0, 1, 0, 64 }, answer.Take(7));
        }

        [Fact]
        public void GetFwInfo_WiredMouse_OneEntry()
        {
            ElteVex.FwInfo fw = new UniversalInterface().GetFwInfo();

            Assert.Equal(0, DeviceInfo.getInstance().iWireMode);
            Assert.Equal(new[] { "-s" }, fw.COMMAND_LINE);
            Assert.Equal(new[] { "1.79" }, fw.VERSION);
            Assert.Equal(new[] { 1 }, fw.AVAILABLE);
        }

        [Fact]
        public void KeyStats_CountOnlyInStatsMode()
        {
            Mouse();
            UniversalInterface ui = new UniversalInterface();
            ui.EnableStatsMode();
            SpathaStub_Click(0, 5);
            SpathaStub_Click(0, 5);
            SpathaStub_Click(1, 2);
            ui.DisableStatsMode();
            SpathaStub_Click(1, 9);

            Assert.Equal(new[,] { { 2, 1, 12 } }, ui.GetKeyStats());
        }

        [Fact]
        public void ProfileConfig_MacroNamesPerProfile_ShippedFilesGiveNoMacro()
        {
            IniHelper ini = IniHelper.getInstance();
            ini.ChangeConfigIndex(5);
            Assert.Equal("", ini.getConfig("Button 14", "Macro Name"));       // Buttons.LoadButtonSetting: no macro
            Assert.Equal("0", ini.getConfig("Button 14", "Macro Index"));
            Assert.Equal("Profile 6", ini.getCommonConfig("Profile Name", "6"));

            ini.ChangeConfigIndex(1);
            ini.setConfig("Button 3", "Macro Name", "burst");
            Assert.Equal("burst", ini.getConfig("Button 3", "Macro Name"));
            ini.ChangeConfigIndex(0);
            Assert.Equal("", ini.getConfig("Button 3", "Macro Name"));
            ini.ChangeConfigIndex(1);
            ini.setConfig("Button 3", "Macro Name", "");
        }

        // Buttons.LoadButtonSetting names a button by the table its first code is found in: no code may stand in two.
        [Fact]
        public void KeyTables_CodesAreDistinct()
        {
            var codes = Define.KeyTable.MY_MOUSE_KEY_CODE_LOW.Select((c, i) => c | Define.KeyTable.MY_MOUSE_KEY_CODE_HIGH[i] << 8)
                .Concat(Define.KeyTable.WINDOWS_SHORTCUTS_KEY_CODE.Select(c => c | 0x100))
                .Concat(Define.KeyTable.MULTIMEDIA_KEY_CODE).Concat(Define.KeyTable.MY_KEYBOARD_KEY).Concat(Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY).ToList();
            Assert.Equal(codes.Count, codes.Distinct().Count());
            Assert.Equal(Define.KeyTable.MOUSE_NAME.Length, Define.KeyTable.MY_MOUSE_KEY_CODE_LOW.Length);
            Assert.Equal(Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL.Length, Define.KeyTable.MY_KEYBOARD_KEY.Length);
            Assert.Equal(Define.KeyTable.KEY_CODE_COMBINE_KEY_NORMAL.Length, Define.KeyTable.MY_KEYBOARD_KEY.Length);
        }
    }
}
