// Stand-in for the mouse behind InterruptTransfer.dll (test use only): it takes the place of 015's Protocol's write
// call, keeps every report written, and hands the report that Reply builds to Protocol's own read callback.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Protocol = My_FW_Update.Protocol;

namespace Tests_ZENDEVIA
{
    public class FakeCore
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly List<byte[]> Written = new List<byte[]>();
        public Func<byte[], byte[]> Reply = request => (byte[])request.Clone();
        readonly Protocol m_protocol;

        public FakeCore(Protocol protocol)
        {
            m_protocol = protocol;
            FieldInfo write = typeof(Protocol).GetField("m_InterruptTransfer_Write", Private);
            write.SetValue(protocol, Delegate.CreateDelegate(write.FieldType, this, typeof(FakeCore).GetMethod(nameof(Write))));
        }

        public bool Write(IntPtr hDevice, byte byteReportId, byte[] byteOut)
        {
            Written.Add((byte[])byteOut.Clone());
            byte[] reply = Reply(byteOut);
            if (reply == null)
                return true;
            IntPtr p = Marshal.AllocHGlobal(64);
            Marshal.Copy(reply, 0, p, 64);
            typeof(Protocol).GetMethod("InterruptTransfer_Read_CBFunc", Private).Invoke(m_protocol, new object[] { p, 64 });
            Marshal.FreeHGlobal(p);
            return true;
        }

        // The state report 12 00 00: firmware version bytes (minor, main, build) and the DPI step.
        public static byte[] State(byte minor, byte main, byte build, byte dpiStep)
        {
            byte[] r = new byte[64];
            r[0] = 0x12; r[4] = minor; r[5] = main; r[6] = build; r[12] = dpiStep;
            return r;
        }
    }
}
