// Stand-in for the mouse behind InterruptTransfer.dll (test use only): it takes the place of Protocol's write call,
// keeps every report written and the settings the mouse stores (performance values by type, the logo lighting), and
// hands the report that Reply builds to Protocol's own read callback.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using EVSATEC;

namespace Tests_EVSATEC
{
    public class FakeM5
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly List<byte[]> Written = new List<byte[]>();
        public readonly byte[] Performance = new byte[10];                 // 2 bytes per SetPerformance type
        public readonly byte[] Lighting = new byte[5];                     // effect, brightness, R, G, B
        public int[] Keys = { 496, 497, 498, 484, 485, 486, 488, 489 };   // report 12 05 order
        public byte[] State = new byte[9];                                 // report 12 00 from byte 4
        public byte[] Counts = new byte[8];                                // report 12 02 from byte 4
        public Func<byte[], byte[]> Reply;
        readonly Protocol m_protocol;

        public FakeM5(Protocol protocol)
        {
            m_protocol = protocol;
            Reply = Answer;
            FieldInfo write = typeof(Protocol).GetField("m_InterruptTransfer_Write", Private);
            write.SetValue(protocol, Delegate.CreateDelegate(write.FieldType, this, typeof(FakeM5).GetMethod(nameof(Write))));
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

        byte[] Answer(byte[] request)
        {
            byte[] r = (byte[])request.Clone();
            int command = request[0] << 8 | request[1];
            if (command == 0x5131) Array.Copy(request, 4, Performance, 2 * request[2], 2);
            else if (command == 0x5128) Array.Copy(request, 4, Lighting, 0, 5);
            else if (command == 0x1204) Array.Copy(Performance, 0, r, 4, Performance.Length);
            else if (command == 0x1203) Array.Copy(Lighting, 0, r, 4, Lighting.Length);
            else if (command == 0x1200) Array.Copy(State, 0, r, 4, State.Length);
            else if (command == 0x1202) Array.Copy(Counts, 0, r, 4, Counts.Length);
            else if (command == 0x1205)
                for (int i = 0; i < Keys.Length; i++)
                    BitConverter.GetBytes((ushort)Keys[i]).CopyTo(r, 4 + 2 * i);
            return r;
        }
    }
}
