// The tool's link to the mouse (VID 0x0B05, PID 0x1911): it finds the mouse's HID interface through CyUSB and writes
// 65-byte output reports (report id, then 64 bytes). endthread stays true while the mouse is not found.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using CyUSB;
using MG400;

namespace Common
{
    public class HIDClass
    {
        public enum DeviceType { GT103A, GT301A, MG628UA, MG628UB, MG628UC }

        public const int VID = 0x0B05;
        public const int PID = 0x1911;
        private const int WM_DEVICECHANGE = 0x0219;

        public IntPtr frmMainHandle = IntPtr.Zero;    // the window that gets WM_DEVICECHANGE (OnDeviceChange)
        public bool endthread = true;
        public bool isMouseUpdate = false;
        public bool IsAppFW = false;
        public DeviceType MyDeviceType = DeviceType.MG628UA;
        public List<MacroNameStruct> myMouseMacroName = new List<MacroNameStruct>();
        public ArrayList myMouseMacroData = new ArrayList();

        private CyHidDevice m_device = null;

        // Looks for the mouse again.
        public void ExitfindMyDeviceMouse()
        {
            m_device = new USBDeviceList(CyConst.DEVICES_HID, null)[VID, PID] as CyHidDevice;
            endthread = m_device == null;
        }

        // A device came or went.
        public void OnDeviceChange(Message m)
        {
            if (m.Msg == WM_DEVICECHANGE)
                ExitfindMyDeviceMouse();
        }

        public bool SendToDevice64(byte[] byteData)
        {
            if (m_device == null)
                return false;
            Array.Copy(byteData, m_device.Outputs.DataBuf, Math.Min(byteData.Length, m_device.Outputs.DataBuf.Length));
            return m_device.WriteOutput();
        }
    }
}
