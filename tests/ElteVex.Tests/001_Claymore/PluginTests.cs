using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using IxdaDex;
using Xunit;

namespace Tests_Claymore
{
    // The Claymore plug-in's parts that run without WPF: the host's call that finds the keyboard (UniversalInterface),
    // the device calls of the custom-effect page's save as the plug-in joins them (045's Interface over 009's Protocol)
    // to the keyboard stand-in stubs/interrupttransfer.c, and the language texts the page matches its effects by.
    public class PluginTests
    {
        [DllImport("kernel32.dll")] static extern IntPtr LoadLibrary(string file);
        [DllImport("kernel32.dll")] static extern IntPtr GetProcAddress(IntPtr module, string name);
        delegate void ReportFn(byte[] report);
        delegate void StoredFn(int code, byte[] report);

        // The host finds the keyboard: GetFwInfo opens it (the page's saves go to it) and reads its version.
        static readonly ElteVex.FwInfo fw = Open();

        static ElteVex.FwInfo Open()
        {
            Tests_Shared.EntryAssembly.Ensure();
            return new Claymore.UniversalInterface().GetFwInfo();
        }

        static T Stub<T>(string name)
        {
            string dll = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Protocol", "Interrupt", "InterruptTransfer.dll");
            return Marshal.GetDelegateForFunctionPointer<T>(GetProcAddress(LoadLibrary(dll), name));
        }

        [Fact]
        public void GetFwInfo_OpensKeyboardAndReadsItsVersion()
        {
            Assert.NotNull(fw);
            Assert.Equal(new[] { "-s" }, fw.COMMAND_LINE);
            Assert.Equal("1.02.05", fw.VERSION[0]);
        }

        // The save of a Static group (Customize_Effect.TaskCEEvent): each key's colour as SetMultiStaticColor lays it
        // out (byteColor[column, row, R/G/B]) goes to the keyboard, 15 keys a report, and the keyboard then saves.
        [Fact]
        public void SaveStatic_KeyColoursReachKeyboardThenItSaves()
        {
            var info = new ProtocolInfo();
            info.multiColor.byteColor[15, 4, 0] = 10;
            info.multiColor.byteColor[15, 4, 1] = 200;
            info.multiColor.byteColor[15, 4, 2] = 30;

            Assert.True(global::X801.Interface.getInstance().setMultiStatic(info));

            byte[] keys = new byte[64];
            Stub<StoredFn>("ITStub_Stored")(0xA8, keys);
            Assert.Equal(1, keys[3]);                                    // the last report: column 15, rows 0-7
            Assert.Equal(new byte[] { 10, 200, 30 }, new[] { keys[4 + 4 * 4 + 1], keys[4 + 4 * 4 + 2], keys[4 + 4 * 4 + 3] });
            byte[] last = new byte[64];
            Stub<ReportFn>("ITStub_LastWrite")(last);
            Assert.Equal(new byte[] { 0x50, 0x55 }, new[] { last[0], last[1] });
        }

        // The page tells its effects apart by the language's names: MultiLang_Claymore\<language>.ini beside the plug-in;
        // a name the file lacks, and a language the plug-in has no file name for, fall back to the English key.
        [Fact]
        public void MultiLang_ReadsLanguageFileElseEnglishKey()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(LedApp.MultiLang).Assembly.Location), "MultiLang_Claymore");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "German.ini"), "[German]\nWave=Welle\n");
            File.WriteAllText(Path.Combine(dir, "English.ini"), "[English]\nWave=Waves\n");
            LedApp.MultiLang lang = LedApp.MultiLang.getInstance();

            Assert.Equal("Welle", lang.getLanguageString(0x407, "Wave"));
            Assert.Equal("Ripple", lang.getLanguageString(0x407, "Ripple"));
            Assert.Equal("Waves", lang.getLanguageString(0x0C07, "Wave"));
        }
    }
}
