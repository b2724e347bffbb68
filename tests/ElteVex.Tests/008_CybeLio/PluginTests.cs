using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests_CybeLio
{
    // The CybeLio plug-in's logic that runs without WPF: the host's calls (UniversalInterface, found by name as the
    // host finds it) and the key-assignment save's macro, through 045's Interface and 009's Protocol to the keyboard
    // stand-in stubs/interrupttransfer.c (Protocol/Interrupt/InterruptTransfer.dll beside the entry assembly).
    public class PluginTests
    {
        [DllImport("kernel32.dll")] static extern IntPtr LoadLibrary(string file);
        [DllImport("kernel32.dll")] static extern IntPtr GetProcAddress(IntPtr module, string name);
        delegate void SetLayoutFn(byte size, byte language);
        delegate void StoredFn(int code, byte[] report);

        static readonly object host = Open();

        static object Open()
        {
            Tests_Shared.EntryAssembly.Ensure();
            Assert.True(DordeLix.Protocol.getInstance().LoadLibraryAP());
            return Activator.CreateInstance(typeof(global::CybeLio.KeyTable).Assembly.GetType("CybeLio.UniversalInterface"));
        }

        static object Call(string method, params object[] args) => host.GetType().GetMethod(method).Invoke(host, args);

        static T Stub<T>(string name)
        {
            string dll = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Protocol", "Interrupt", "InterruptTransfer.dll");
            return Marshal.GetDelegateForFunctionPointer<T>(GetProcAddress(LoadLibrary(dll), name));
        }

        [Fact]
        public void HostApi_LayoutLanguageAndSyncFrames()
        {
            Func<byte, byte, string> language = (size, lang) =>
            {
                Stub<SetLayoutFn>("ITStub_SetLayout")(size, lang);
                return ((ElteVex.KeyTable.KeyboardLayoutInfo)Call("GetLayoutInfo")).strLanguage;
            };
            try
            {
                Assert.Equal("DE", language(2, 3));
                Assert.Equal("NO", language(2, 11));
                Assert.Equal("CZ", language(2, 19));
                Assert.Equal("SW_CH", language(2, 25));
                Assert.Equal("UK", language(2, 4));
                Assert.Equal("US", language(1, 3));
            }
            finally
            {
                Stub<SetLayoutFn>("ITStub_SetLayout")(1, 2);
            }

            Call("SetFrame", 3, 7);                         // host id 3: colour cycle
            Assert.Equal(7, (int)Call("GetFrame", 3));
            Assert.Equal(0, (int)Call("GetFrame", 1));      // static has no frame
        }

        // Customize's save (execueChange): a macro file's lines, the last one its repeat count, go to the keyboard as
        // key events on the assigned key; the macro's keys are found by the layout's virtual keys (here the US table,
        // which Customize.ConvertVirtualKeyCode gives for it).
        [Fact]
        public void MacroAssignment_KeyEventsReachTheAssignedKey()
        {
            Func<int, int, int> layout = X801.Interface.ConvertVirtualKeyCode;
            X801.Interface.ConvertVirtualKeyCode = (iCol, iRow) => global::CybeLio.KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
            string[] gmac = "Press,A,65\r\nDelay,20 \r\nRelease,A,65\r\n3\r\n".Replace('\r', ' ').Trim().Split('\n');
            List<byte[]> sent;
            try
            {
                sent = Sent(() => Assert.True(X801.Interface.getInstance().setMacro(0, 1, 0, gmac)));   // on F1
            }
            finally
            {
                X801.Interface.ConvertVirtualKeyCode = layout;
            }

            byte[] mode = new byte[64];
            Stub<StoredFn>("ITStub_Stored")(0x18, mode);
            Assert.Equal(new byte[] { 0x51, 0x18, 0x02, 0, 3 }, mode.Take(5).ToArray());   // played 3 times
            byte a = (byte)global::CybeLio.KeyTable.KEY_CODE[2, 6];
            byte[] flash = sent.Single(r => r[0] == 0x53);
            Assert.Equal(new byte[] { 0x53, (byte)global::CybeLio.KeyTable.KEY_CODE[1, 0], 3, 0, a, 0x02, 20, 0, a, 0x01, 3, 0, 0xFF },
                         flash.Take(13).ToArray());
        }

        // LoadSetting (the host's call after a reconnect) of 008 and of its twins 045 and 046 reopens their own
        // keyboard, 0x18AF as their config.ini names it: a spy in front of the open function Protocol took from the DLL.
        [Fact]
        public void LoadSetting_ReopensItsOwnKeyboard()
        {
            FieldInfo field = typeof(DordeLix.Protocol).GetField("m_GetHidHandle", BindingFlags.NonPublic | BindingFlags.Instance);
            object protocol = DordeLix.Protocol.getInstance();
            var open = (Delegate)field.GetValue(protocol);
            var spy = new OpenSpy { open = open };
            field.SetValue(protocol, Delegate.CreateDelegate(field.FieldType, spy, typeof(OpenSpy).GetMethod(nameof(OpenSpy.Open))));
            try
            {
                foreach (Type part in new[] { typeof(global::CybeLio.KeyTable), typeof(X801.Interface), typeof(XA02.KeyTable) })
                {
                    object ui = Activator.CreateInstance(part.Assembly.GetType(part.Namespace + ".UniversalInterface"));
                    spy.opened = null;
                    ui.GetType().GetMethod("LoadSetting").Invoke(ui, null);
                    Assert.Equal(new[] { 0x0B05, 0x18AF, 0x0001, 0xFF00 }, spy.opened);
                }
            }
            finally
            {
                field.SetValue(protocol, open);
            }
        }

        public class OpenSpy
        {
            public Delegate open;
            public int[] opened;

            public IntPtr Open(int vid, int pid, int usage, int usagePage, ref byte reportId)
            {
                opened = new[] { vid, pid, usage, usagePage };
                object[] args = { vid, pid, usage, usagePage, reportId };
                IntPtr handle = (IntPtr)open.DynamicInvoke(args);
                reportId = (byte)args[4];
                return handle;
            }
        }

        // The reports Protocol writes while the job runs: a spy in front of the write function it took from the DLL.
        static List<byte[]> Sent(Action job)
        {
            FieldInfo field = typeof(DordeLix.Protocol).GetField("m_InterruptTransfer_Write", BindingFlags.NonPublic | BindingFlags.Instance);
            object protocol = DordeLix.Protocol.getInstance();
            var write = (Delegate)field.GetValue(protocol);
            var spy = new Spy { write = write };
            field.SetValue(protocol, Delegate.CreateDelegate(field.FieldType, spy, typeof(Spy).GetMethod(nameof(Spy.Write))));
            try
            {
                job();
            }
            finally
            {
                field.SetValue(protocol, write);
            }
            return spy.reports;
        }

        public class Spy
        {
            public Delegate write;
            public List<byte[]> reports = new List<byte[]>();

            public bool Write(IntPtr device, byte reportId, byte[] report)
            {
                reports.Add((byte[])report.Clone());
                return (bool)write.DynamicInvoke(device, reportId, report);
            }
        }

    }

    // The agent messages (SendDataToAgent out, Receive in) go as COPYDATASTRUCT, which Windows reads in its native
    // layout: on the 64-bit host the data pointer sits after the padded count.
    public class AgentMessageTests
    {
        [Fact]
        public void CopyData_DataPointerAtNativeOffset()
        {
            foreach (string name in new[] { "CybeLio.SendDataToAgent+COPYDATASTRUCT", "CybeLio.Receive+COPYDATASTRUCT" })
                Assert.Equal(2 * IntPtr.Size, Marshal.OffsetOf(typeof(global::CybeLio.KeyTable).Assembly.GetType(name), "lpData").ToInt32());
        }
    }
}
