using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace XA03
{
    /// <summary>
    /// Finds this plug-in's keyboard (VID 2821 / PID 0x1900, the AP interface 0xFF00) through the host library's
    /// SetupAPI lookup. get reopens Protocol's AP handle when the keyboard is there; getXA03Layout reads the layout
    /// digit from the device's HID version number (0x2103 gives 2), 0 when the keyboard is absent.
    /// </summary>
    public class DeviceInfo
    {
        private const int VID = 2821;
        private const int PID = 0x1900;
        private const int USAGE = 0x0001;
        private const int USAGEPAGE = 0xFF00;

        [StructLayout(LayoutKind.Sequential)]
        private struct HIDD_ATTRIBUTES
        {
            public int Size;
            public ushort VendorID;
            public ushort ProductID;
            public ushort VersionNumber;
        }

        [DllImport("hid.dll")]
        private static extern bool HidD_GetAttributes(SafeFileHandle HidDeviceObject, ref HIDD_ATTRIBUTES Attributes);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        private static DeviceInfo m_instance = null;

        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
                m_instance = new DeviceInfo();
            return m_instance;
        }

        public String[] get()
        {
            List<string> paths = CustomSetupAPI.GetInstance().QueryDevicePath(VID, PID, USAGE, USAGEPAGE);
            if (paths == null || paths.Count == 0)
                return null;
            Protocol.getInstance().getHidHandle();
            return paths.ToArray();
        }

        public int getXA03Layout()
        {
            int iKeyboardLayout = 0;
            List<string> paths = CustomSetupAPI.GetInstance().QueryDevicePath(VID, PID, USAGE, USAGEPAGE);
            if (paths == null || paths.Count == 0)
                return iKeyboardLayout;
            using (SafeFileHandle handle = CreateFile(paths[0], 0, 3 /* share read | write */, IntPtr.Zero, 3 /* OPEN_EXISTING */, 0, IntPtr.Zero))
            {
                HIDD_ATTRIBUTES attributes = new HIDD_ATTRIBUTES();
                attributes.Size = Marshal.SizeOf(attributes);
                if (!handle.IsInvalid && HidD_GetAttributes(handle, ref attributes))
                    Int32.TryParse(attributes.VersionNumber.ToString("X4").Substring(0, 1), out iKeyboardLayout);
            }
            return iKeyboardLayout;
        }
    }
}
