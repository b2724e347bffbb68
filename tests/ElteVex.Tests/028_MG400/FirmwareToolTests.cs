using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests_MG400
{
    // The P305 firmware tool run as the plug-in and the launcher run it (P305_FWUpdateTool.exe -s), under mono on a
    // virtual display, against the CyUSB stand-in's simulated mouse (CyUSB.sim beside the tool).
    public class FirmwareToolTests
    {
        static readonly string[] Rows =
        {
            string.Concat(Enumerable.Range(0, 64).Select(i => (i * 7 % 256).ToString("X2"))),
            string.Concat(Enumerable.Range(0, 64).Select(i => (255 - i).ToString("X2"))),
            "0102030405060708",
        };

        static string ToolDir(bool bMouse, string[] firmware)
        {
            string dir = Path.Combine(Path.GetTempPath(), "p305tool_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in new[] { "P305_FWUpdateTool.exe", "CyUSB.dll", "PSoC1_USB_Bootloader_Host.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(dir, file));
            if (bMouse)
                File.WriteAllLines(Path.Combine(dir, "CyUSB.sim"), new[] { "Vid=0x0B05", "Pid=0x1911", "Mode=Application" });
            if (firmware != null)
                File.WriteAllLines(Path.Combine(dir, "firmware.dld"), firmware);
            return dir;
        }

        static int Run(string dir, string args)
        {
            var start = new ProcessStartInfo("xvfb-run", "-a mono P305_FWUpdateTool.exe " + args) { WorkingDirectory = dir, UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(60000));
                return process.ExitCode;
            }
        }

        [Fact]
        public void Update_FlashesTheFirmwareAndStartsTheMouseAgain()
        {
            string dir = ToolDir(true, Rows);

            Assert.Equal(1, Run(dir, "-s"));

            string[] state = File.ReadAllLines(Path.Combine(dir, "CyUSB.sim"));
            Assert.Contains("Mode=Application", state);
            Assert.Equal(Rows.Select((row, i) => "Row" + i.ToString("D4") + "=" + row), state.Where(l => l.StartsWith("Row")));
        }

        [Fact]
        public void Update_WithUnreadableFirmware_Fails()
        {
            Assert.Equal(17, Run(ToolDir(true, new[] { "0102ZZ" }), "-s"));
        }

        // No mouse (19), no firmware file (18); an argument the tool does not know runs it as no argument does (1, updated).
        [Theory]
        [InlineData(false, true, "-s", 19)]
        [InlineData(true, false, "-s", 18)]
        [InlineData(true, true, "-x", 1)]
        public void Tool_ExitsWithItsCode(bool bMouse, bool bFirmware, string args, int iExitCode)
        {
            string dir = ToolDir(bMouse, bFirmware ? Rows : null);

            Assert.Equal(iExitCode, Run(dir, args));
            if (bMouse)
                Assert.Contains("Mode=Application", File.ReadAllLines(Path.Combine(dir, "CyUSB.sim")));
        }
    }
}
