// Test stand-in for the pad behind InterruptTransfer.dll (not available here): it is handed to
// MousePad_DALLATEC.Protocol in place of the DLL's write call, keeps the effect written to each area and
// answers each command the way the Protocol waits for (same first two bytes; 0x12 0x03 gives the stored effect).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using MousePad_DALLATEC;

namespace Tests_MousePadDALLATEC
{
    public class PadDevice
    {
        public readonly List<byte[]> Written = new List<byte[]>();
        public readonly Dictionary<int, byte[]> EffectByArea = new Dictionary<int, byte[]>();
        public bool Silent;
        private readonly Protocol m_protocol;

        public PadDevice(Protocol protocol)
        {
            m_protocol = protocol;
            Set("m_hDevice", new IntPtr(1));
            FieldInfo write = Field("m_InterruptTransfer_Write");
            Set("m_InterruptTransfer_Write", Delegate.CreateDelegate(write.FieldType, this, nameof(Write)));
        }

        private static FieldInfo Field(string name) => typeof(Protocol).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        private void Set(string name, object value) => Field(name).SetValue(m_protocol, value);

        private bool Write(IntPtr hDevice, byte byteReportId, byte[] byteOut)
        {
            Written.Add((byte[])byteOut.Clone());
            if (Silent) return true;
            byte[] answer = new byte[64];
            answer[0] = byteOut[0];
            answer[1] = byteOut[1];
            if (byteOut[0] == 0x51 && byteOut[1] == 0x28)
                EffectByArea[byteOut[2]] = (byte[])byteOut.Clone();
            else if (byteOut[0] == 0x12 && byteOut[1] == 0x03 && EffectByArea.ContainsKey(0))
                Array.Copy(EffectByArea[0], 4, answer, 4, 60);
            IntPtr p = Marshal.AllocHGlobal(answer.Length);
            Marshal.Copy(answer, 0, p, answer.Length);
            typeof(Protocol).GetMethod("InterruptTransfer_Read_CBFunc", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(m_protocol, new object[] { p, answer.Length });
            Marshal.FreeHGlobal(p);
            return true;
        }
    }
}
