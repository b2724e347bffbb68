// Test stand-in for the headset behind the vendor AudioLEDCtrl.dll (not available here): Attach hands its methods to
// a Protocol in place of the DLL entry points that Protocol.LoadDll would fill, and it keeps what is written.
// 002_Delta's tests use it too (their refs.props compiles this file where they run alone).
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Tests_Theta
{
    public class FakeHeadset
    {
        public int Device = 5;                  // the id it answers to: 5 (7.1), 4 (2.0), 0 none
        public int Frame, IGMIC;

        public FakeHeadset Attach(object protocol)
        {
            Type type = protocol.GetType();
            foreach (string name in new[] { "GetLEDDevice", "GetLEDFrame", "SetLEDFrame", "CommandProcess" })
            {
                FieldInfo field = type.GetField("m_" + name, BindingFlags.NonPublic | BindingFlags.Instance);
                field.SetValue(protocol, Delegate.CreateDelegate(field.FieldType, this, name));
            }
            FieldInfo usb = type.GetField("m_GetFwVer_USB", BindingFlags.NonPublic | BindingFlags.Instance);
            usb.SetValue(protocol, Delegate.CreateDelegate(usb.FieldType, this, "GetFwVersion_USB"));
            type.GetField("m_bIsDeviceConnected", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(protocol, false);
            return this;
        }

        private bool GetLEDDevice(int d) { return d == Device; }
        private bool GetLEDFrame(int d, ref int f) { f = Frame; return d == Device; }
        private bool SetLEDFrame(int d, int f) { Frame = f; return d == Device; }
        private int GetFwVersion_USB(int d) { return d == Device ? 0x25 : 0; }

        // 256: LED firmware (left, right), 257: MIC firmware, 259/260: IGMIC status get/set
        private int CommandProcess(int cmd, int data1, int data2, IntPtr p1, IntPtr p2)
        {
            if (data1 != Device) return -1;
            switch (cmd)
            {
                case 256: Marshal.WriteInt32(p1, 3); Marshal.WriteInt32(p1, 4, 12); return 0;
                case 257: Marshal.WriteInt32(p1, 0x1A2B); return 0;
                case 259: Marshal.WriteInt32(p1, IGMIC); return 0;
                case 260: IGMIC = data2; return 0;
            }
            return -1;
        }
    }
}
