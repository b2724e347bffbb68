// Opens the keyboard that the pages write to (stubs/interrupttransfer.c, built by the test build as
// Protocol/Interrupt/InterruptTransfer.dll) and records every report written to it: a recorder wrapped round
// Protocol's write call, which still goes on to the stand-in keyboard (test use only).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using DordeLix;
using Xunit;

namespace Tests_ZALDENIX
{
    public static class Keyboard
    {
        public static readonly List<byte[]> Written = new List<byte[]>();
        public static readonly ElteVex.FwInfo FwInfo;
        static Delegate m_write;

        static Keyboard()
        {
            Tests_Shared.EntryAssembly.Ensure();
            FwInfo = new global::ZALDENIX.UniversalInterface().GetFwInfo();   // the host's first call opens the device
            Assert.NotNull(FwInfo);
            FieldInfo write = typeof(Protocol).GetField("m_InterruptTransfer_Write", BindingFlags.NonPublic | BindingFlags.Instance);
            m_write = (Delegate)write.GetValue(Protocol.getInstance());
            write.SetValue(Protocol.getInstance(), Delegate.CreateDelegate(write.FieldType, typeof(Keyboard).GetMethod(nameof(Write), BindingFlags.NonPublic | BindingFlags.Static)));
        }

        public static void Open() { lock (Written) Written.Clear(); }

        static bool Write(IntPtr hDevice, byte byteReportId, byte[] byteOut)
        {
            lock (Written) Written.Add((byte[])byteOut.Clone());
            return (bool)m_write.DynamicInvoke(hDevice, byteReportId, byteOut);
        }

    }
}
