// Stand-in for the mouse behind InterruptTransfer.dll (test use only): it takes the place of Protocol's
// write call, keeps every report written, and answers with the report that Reply builds (by default an
// echo of the request, the device's acknowledgement). Protocol's read callback cannot run under Mono (it
// names the WPF pages), so the answer goes to the acknowledgement flag or reader that the callback gives
// that report in Protocol.InterruptTransfer_Read_CBFunc.
using System;
using System.Collections.Generic;
using System.Reflection;
using ALROVAN;

namespace Tests_ALROVAN
{
    public class FakeMouse
    {
        static readonly Dictionary<int, string[]> Handlers = new Dictionary<int, string[]>
        {
            { 0x5128, new[] { "m_bSetEffct" } },
            { 0x5003, new[] { "m_bSaveProfile" } },
            { 0x5121, new[] { "m_bChangeKey" } },
            { 0x1205, new[] { "GetKeyInfo_CBFunc" } },
            { 0x1202, new[] { "m_bGetKeyCount", "GetKeyCount_CBFunc" } },
            { 0x1200, new[] { "GetDeviceInfo_CBFunc" } },
        };
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public readonly List<byte[]> Written = new List<byte[]>();
        public Func<byte[], byte[]> Reply = request => (byte[])request.Clone();
        readonly Protocol m_protocol;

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
                foreach (string name in Handlers[reply[0] << 8 | reply[1]])
                    if (name.StartsWith("m_b"))
                        typeof(Protocol).GetField(name, Private).SetValue(m_protocol, true);
                    else
                        typeof(Protocol).GetMethod(name, Private).Invoke(m_protocol, new object[] { reply });
            return true;
        }
    }
}
