// Stand-in for the P305 mouse behind InterruptTransfer.dll (test use only): it takes the place of Protocol's write
// call and keeps what the plug-in writes (the button map and the performance settings), answering each request (unless Silent) as
// the read thread would hand it to Protocol (its ReadReport; the DPI-stage report, which names the WPF page, is not
// played). Written lists every report.
using System;
using System.Collections.Generic;
using System.Reflection;
using P305;

namespace Tests_P305
{
    using Define = global::P305.Define;

    public class P305Mouse
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public readonly List<byte[]> Written = new List<byte[]>();
        public readonly int[] Buttons = (int[])Define.KeyTable.MOUSE_KEY_CODE.Clone();
        public readonly int[] Performance = new int[7];
        public bool Silent = false;
        readonly Protocol m_protocol;

        public P305Mouse(Protocol protocol)
        {
            m_protocol = protocol;
            FieldInfo write = typeof(Protocol).GetField("m_InterruptTransfer_Write", Private);
            write.SetValue(protocol, Delegate.CreateDelegate(write.FieldType, this, typeof(P305Mouse).GetMethod(nameof(Write))));
        }

        public bool Write(IntPtr hDevice, byte byteReportId, byte[] byteOut)
        {
            Written.Add((byte[])byteOut.Clone());
            byte[] reply = new byte[64];
            reply[0] = byteOut[0];
            reply[1] = byteOut[1];
            if (byteOut[0] == 0x51 && byteOut[1] == 0x21)
                Buttons[Array.IndexOf(Define.KeyTable.MOUSE_KEY_CODE, (int)BitConverter.ToUInt16(byteOut, 4))] = BitConverter.ToUInt16(byteOut, 6);
            else if (byteOut[0] == 0x51 && byteOut[1] == 0x31)
                Performance[byteOut[2]] = BitConverter.ToUInt16(byteOut, 4);
            else if (byteOut[0] == 0x12 && byteOut[1] == 0x05)
                for (int i = 0; i < Buttons.Length; i++)
                    BitConverter.GetBytes((ushort)Buttons[i]).CopyTo(reply, 4 + 2 * i);
            else if (byteOut[0] == 0x12 && byteOut[1] == 0x04)
                for (int i = 0; i < Performance.Length; i++)
                    BitConverter.GetBytes((ushort)Performance[i]).CopyTo(reply, 4 + 2 * i);
            if (!Silent)
                typeof(Protocol).GetMethod("ReadReport", Private).Invoke(m_protocol, new object[] { reply });
            return true;
        }
    }
}
