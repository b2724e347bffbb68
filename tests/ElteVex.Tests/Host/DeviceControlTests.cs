using ElteVex;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests_Host
{
    public class DeviceControlTests
    {
        // reads back what the MacroControl stand-in (stubs/macrocontrol.c) was asked to send
        [DllImport("Macro/MacroControl.dll")]
        private static extern int MacroControlReadEvents(StringBuilder events, int size);

        private static string Play(string macro)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".GMAC");
            File.WriteAllText(file, macro);
            var control = new DeviceControl();
            control.MODULE_DIR = Path.GetDirectoryName(typeof(DeviceControlTests).Assembly.Location);
            control.LoadDll();
            control.devicePath.strKeyboard = @"\\?\keyboard";
            control.devicePath.strMouse = @"\\?\mouse";
            var events = new StringBuilder();
            var buffer = new StringBuilder(65536);
            MacroControlReadEvents(buffer, buffer.Capacity);
            control.SendMacroKey(file, 0);
            for (int i = 0; i < 100 && events.ToString().Split('\n').Length < 5; i++)
            {
                Thread.Sleep(20);
                MacroControlReadEvents(buffer, buffer.Capacity);
                events.Append(buffer);
            }
            return events.ToString();
        }

        [Fact]
        public void SendMacroKey_PlaysGmacKeysThroughScanCodes()
        {
            // 'A' (VK 65) is scan code 30; Left (VK 37) is a special key sent with the E0 flags 2/3; 301 is the left button
            string events = Play("KeyPress,65\r\nDelay,5\r\nKeyRelease,65\r\nKeyPress,37\r\nKeyRelease,37\r\nMousePress,301\r\n1");

            Assert.Equal("K 30 0\nK 30 1\nK 75 2\nK 75 3\nM 0 1\n", events);
        }

        [Fact]
        public void SendMacroKey_SendsBackspaceAsItsOwnScanCode()
        {
            // 'A', then Backspace (VK 8), whose scan code is 14
            string events = Play("KeyPress,65\r\nKeyRelease,65\r\nKeyPress,8\r\nKeyRelease,8\r\n1");

            Assert.Equal("K 30 0\nK 30 1\nK 14 0\nK 14 1\n", events);
        }
    }
}
