using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests_XA02
{
    // The XA02 plug-in's logic that runs without WPF: the key names of the layouts its key-assignment page shows,
    // and the host's layout call (UniversalInterface, found by name as the host finds it) through 045's Interface and
    // 009's Protocol to the keyboard stand-in stubs/interrupttransfer.c.
    public class PluginTests
    {
        [DllImport("kernel32.dll")] static extern IntPtr LoadLibrary(string file);
        [DllImport("kernel32.dll")] static extern IntPtr GetProcAddress(IntPtr module, string name);
        delegate void SetLayoutFn(byte size, byte language);

        // The Czech, Swiss and Western Balkan layouts: the German (QWERTZ) table with their own labels.
        [Fact]
        public void QwertzLayouts_RelabelTheGermanTable()
        {
            Assert.Equal("ě", XA02.KeyTable.KEY_NAME_CZ[0, 7]);
            Assert.Equal("Z", XA02.KeyTable.KEY_NAME_CZ[4, 2]);
            Assert.Equal("Ü", XA02.KeyTable.KEY_NAME_SW[9, 2]);
            Assert.Equal("Đ", XA02.KeyTable.KEY_NAME_WB[10, 2]);
            Assert.Equal("2", ElteVex.KeyTable.KEY_NAME_DE[0, 7]);
        }

        [Fact]
        public void GetLayoutInfo_NamesTheKeyboardsLanguage()
        {
            Tests_Shared.EntryAssembly.Ensure();
            Assert.True(DordeLix.Protocol.getInstance().LoadLibraryAP());
            object host = Activator.CreateInstance(typeof(XA02.KeyTable).Assembly.GetType("XA02.UniversalInterface"));
            string dll = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Protocol", "Interrupt", "InterruptTransfer.dll");
            SetLayoutFn setLayout = Marshal.GetDelegateForFunctionPointer<SetLayoutFn>(GetProcAddress(LoadLibrary(dll), "ITStub_SetLayout"));
            Func<string> language = () => ((ElteVex.KeyTable.KeyboardLayoutInfo)host.GetType().GetMethod("GetLayoutInfo").Invoke(host, null)).strLanguage;
            try
            {
                setLayout(2, 19);
                Assert.Equal("CZ", language());
                setLayout(2, 25);
                Assert.Equal("SW_CH", language());
                setLayout(2, 4);
                Assert.Equal("UK", language());
                setLayout(1, 19);
                Assert.Equal("US", language());
            }
            finally
            {
                setLayout(1, 2);
            }
        }

    }
}
