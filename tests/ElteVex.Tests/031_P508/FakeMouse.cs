// Stand-in for the mouse behind its RF dongle (test use only): it takes the place of Protocol's write call into
// InterruptTransfer.dll, keeps every report written and hands the reply that Reply builds (by default an echo of
// the request, the device's acknowledgement) to Protocol's read callback, as the DLL's read thread does.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using P508;

namespace Tests_P508
{
    public class FakeMouse
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public readonly List<byte[]> Written = new List<byte[]>();
        public Func<byte[], byte[]> Reply = request => (byte[])request.Clone();
        readonly Protocol m_protocol;
        readonly MethodInfo m_read = typeof(Protocol).GetMethod("InterruptTransfer_Read_CBFunc", Private);

        public FakeMouse(Protocol protocol)
        {
            m_protocol = protocol;
            FieldInfo write = typeof(Protocol).GetField("m_InterruptTransfer_Write", Private);
            write.SetValue(protocol, Delegate.CreateDelegate(write.FieldType, this, typeof(FakeMouse).GetMethod(nameof(Write))));
        }

        public bool Write(IntPtr hDevice, byte byteReportId, byte[] byteOut)
        {
            Written.Add((byte[])byteOut.Clone());
            byte[] reply = Reply(byteOut);
            if (reply != null)
            {
                GCHandle pinned = GCHandle.Alloc(reply, GCHandleType.Pinned);
                try { m_read.Invoke(m_protocol, new object[] { pinned.AddrOfPinnedObject(), reply.Length }); }
                finally { pinned.Free(); }
            }
            return true;
        }
    }
}
