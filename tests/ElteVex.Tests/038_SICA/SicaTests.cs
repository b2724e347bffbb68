using System;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests_SICA
{
    using Define = global::SICA.Define;
    using IniHelper = global::SICA.IniHelper;
    using Protocol = global::SICA.Protocol;

    // The mouse is the stand-in sicamouse.c, which keeps state: these run one at a time.
    [Collection("SICA mouse")]
    public class SicaTests
    {
        const string PATH = @"\\?\hid#vid_0b05&pid_18f3#sica";
        [DllImport("libsicamouse.so")] static extern IntPtr SicaStub_Memory();

        static byte[] Memory(int address, int length)
        {
            byte[] data = new byte[length];
            Marshal.Copy(SicaStub_Memory() + address, data, 0, length);
            return data;
        }

        static Protocol Mouse()
        {
            Protocol.getInstance().strDevicePath = PATH;
            return Protocol.getInstance();
        }

        // A button report as Buttons.SaveChanged builds it for keyAssignment[i] (buttons 3 and 4 swap their codes).
        static byte[] ButtonReport(byte command, int i, params int[] codes)
        {
            int iIndex = i == 2 ? 3 : i == 3 ? 2 : i;
            byte[] report = new byte[64];
            report[0] = command;
            report[4] = (byte)Define.KeyTable.MOUSE_KEY_CODE_LOW[iIndex];
            report[5] = (byte)Define.KeyTable.MOUSE_KEY_CODE_HIGH[iIndex];
            for (int k = 0; k < codes.Length; k++)
                report[6 + k] = (byte)codes[k];
            return report;
        }

        [Fact]
        public void Buttons_SavedReportsReadBackInButtonOrder()
        {
            Protocol p = Mouse();
            Assert.True(p.WriteData(ButtonReport(0x43, 2, Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY[3], 0, Define.KeyTable.MY_KEYBOARD_KEY[2])));   // L-Shift + C
            Assert.True(p.WriteData(ButtonReport(0x42, 4, Define.KeyTable.MY_MOUSE_KEY_CODE_LOW[15], Define.KeyTable.MY_MOUSE_KEY_CODE_HIGH[15])));   // DISABLE
            Assert.True(p.WriteData(ButtonReport(0x43, 0, Define.KeyTable.WINDOWS_SHORTCUTS_KEY_CODE[3], 0x01)));   // Copy
            Assert.True(p.WriteData(ButtonReport(0x43, 1, Define.KeyTable.MULTIMEDIA_KEY_CODE[6], 0x00)));   // Play/Pause
            Assert.True(p.WriteData(new byte[] { 0x72 }));

            Assert.Equal(new byte[] { 0x02, 0x02, 0x06, 0, 0 }, Memory(0x100 + 79 + 5 * 2, 5));   // the key record of button 3

            Assert.True(p.LoadSettings());
            Assert.Equal(new byte[] { 0xF6, 0x01, 0, 0, 0, 0 }, p.buttoninfo.Skip(4).Take(6));
            Assert.Equal(new byte[] { 0xF0, 0x00, 0, 0, 0, 0 }, p.buttoninfo.Skip(4 + 6).Take(6));
            Assert.Equal(new byte[] { 0xE1, 0x00, 0x06, 0x00, 0, 0 }, p.buttoninfo.Skip(4 + 2 * 6).Take(6));
            Assert.Equal(new byte[] { 0xFF, 0x01 }, p.buttoninfo.Skip(4 + 4 * 6).Take(2));
        }

        [Fact]
        public void Performance_SavedReportsReadBack()
        {
            Protocol p = Mouse();
            byte[] report = new byte[64];                       // one buffer, as Performance.SaveChanged fills it
            report[0] = 16; report[4] = 32; report[5] = 32; p.WriteData(report);
            report[0] = 18; report[4] = 3; p.WriteData(report);
            report[0] = 20; report[4] = 5 + 1; p.WriteData(report);
            report[0] = 19; report[4] = 2; report[5] = 1; p.WriteData(report);
            report[0] = 114; p.WriteData(report);

            Assert.True(p.LoadSettings());
            Assert.Equal(new byte[] { 32, 32, 3, 2, 1, 6 }, p.performanceinfo.Skip(4).Take(6));
        }

        [Fact]
        public void SetMacro_WritesTheEventsAndMakesTheButtonPlayThem()
        {
            // Buttons.SaveChanged: each line widened with '\0', one empty entry at the end, button 5's code.
            string[] lines = Enumerable.Repeat("KeyPress,65", 10).Concat(new[] { "Delay,300" })
                .Concat(Enumerable.Repeat("MouseRelease,301", 9)).Concat(new[] { "3" }).ToArray();
            string[] widened = lines.Select(l => string.Concat(l.Select(c => c + "\0"))).Concat(new string[] { null }).ToArray();
            int addr = Define.KeyTable.MOUSE_KEY_CODE_HIGH[4] * 256 + Define.KeyTable.MOUSE_KEY_CODE_LOW[4];

            Assert.True(Mouse().SetMacro(addr, widened));

            byte[] macro = Memory(0x1800 + 0x200 * 4, 2 + 20 * 3);
            Assert.Equal(new byte[] { 20, 3, 1, 65, 0 }, macro.Take(5));
            Assert.Equal(new byte[] { 3, 0x2C, 0x01, 2, 0x2D, 0x01 }, macro.Skip(2 + 10 * 3).Take(6));
            Assert.Equal(new byte[] { 2, 0x2D, 0x01 }, macro.Skip(2 + 19 * 3));
            Assert.Equal(0x06, Memory(0x100 + 79 + 5 * 4, 1)[0]);
        }

        [Fact]
        public void NoMouse_OrRefusedReport_IsNotDone()
        {
            Protocol p = Mouse();
            Assert.False(p.WriteData(ButtonReport(0x43, 0, 0x04).Select((b, i) => i == 4 ? (byte)0x10 : b).ToArray()));
            Assert.Equal("1.05", p.GetVersion());

            byte[] before = p.buttoninfo;
            p.strDevicePath = null;
            Assert.False(p.WriteData(new byte[64]));
            Assert.False(p.LoadSettings());
            Assert.Same(before, p.buttoninfo);
            Assert.False(p.SetMacro(0x1F0, new[] { "Delay,5", "1" }));
            Assert.Equal("", p.GetVersion());
        }

        // Buttons.LoadButtonSettings names a button by the tables its codes are found in, in loops of 25 system keys,
        // 79 keys, 7 multimedia keys, 6 shortcuts and 7 mouse functions; DISABLE is function 15.
        [Fact]
        public void KeyTables_FitTheLoopsAndNoCodeStandsTwice()
        {
            Assert.Equal(25, Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY.Length);
            Assert.Equal(25, Define.KeyTable.KEY_NAME_SYSTEM_KEY.Length);
            Assert.Equal(25, Define.KeyTable.KEY_NAME_SYSTEM_KEY_S.Length);
            Assert.True(Define.KeyTable.KEY_CODE_SYSTEM_KEY.Length >= 25);
            Assert.Equal(79, Define.KeyTable.MY_KEYBOARD_KEY.Length);
            Assert.Equal(79, Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL.Length);
            Assert.Equal(79, Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S.Length);
            Assert.Equal(79, Define.KeyTable.KEY_CODE_COMBINE_KEY_NORMAL.Length);
            Assert.Equal(7, Define.KeyTable.MULTIMEDIA_KEY_CODE.Length);
            Assert.Equal(6, Define.KeyTable.WINDOWS_SHORTCUTS_KEY_CODE.Length);
            Assert.Equal("DISABLE", Define.KeyTable.MOUSE_NAME[15]);
            Assert.Equal(new[] { 0xFF, 0x01 }, new[] { Define.KeyTable.MY_MOUSE_KEY_CODE_LOW[15], Define.KeyTable.MY_MOUSE_KEY_CODE_HIGH[15] });

            var codes = Define.KeyTable.MY_MOUSE_KEY_CODE_LOW.Select((c, i) => c | Define.KeyTable.MY_MOUSE_KEY_CODE_HIGH[i] << 8)
                .Concat(Define.KeyTable.WINDOWS_SHORTCUTS_KEY_CODE.Select(c => c | 0x100))
                .Concat(Define.KeyTable.MULTIMEDIA_KEY_CODE).Concat(Define.KeyTable.MY_KEYBOARD_KEY)
                .Concat(Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY).ToList();
            Assert.Equal(codes.Count, codes.Distinct().Count());
            Assert.DoesNotContain(0, codes);
        }

        // Buttons.LoadButtonSettings: the shipped file names no macro, and an unset index reads as a number.
        [Fact]
        public void Config_MacroOfAButton()
        {
            IniHelper ini = IniHelper.getInstance();
            Assert.Equal("", ini.getConfig("Button 5", "Macro Name"));
            Assert.Equal(0, Convert.ToInt32(ini.getConfig("Button 5", "Macro Index")));

            ini.setConfig("Button 2", "Macro Name", "burst");
            Assert.Equal("burst", ini.getConfig("Button 2", "Macro Name"));
            ini.setConfig("Button 2", "Macro Name", "");
        }
    }
}
