using System;
using System.Runtime.InteropServices;

namespace EvolveLib
{
    // Raw input for RawInputWindow: the mouse's vendor collection (config.ini [HID]) reports button signals and profile
    // changes as WM_INPUT to the hidden window, also while it is in the background.
    public class RawHIDInput
    {
        public const int WM_INPUT = 0x00FF;
        public const uint RIDI_DEVICENAME = 0x20000007;
        public const int RIM_TYPEHID = 2;

        private const ushort USAGE_PAGE = 0xFF01, USAGE = 0x0001;
        private const uint RIDEV_INPUTSINK = 0x00000100;

        [StructLayout(LayoutKind.Sequential)]
        private struct RAWINPUTDEVICE
        {
            public ushort usUsagePage;
            public ushort usUsage;
            public uint dwFlags;
            public IntPtr hwndTarget;
        }

        [DllImport("user32.dll", EntryPoint = "GetRawInputDeviceInfoA")]
        public static extern uint GetRawInputDeviceInfo(IntPtr hDevice, uint uiCommand, IntPtr pData, ref uint pcbSize);

        [DllImport("user32.dll")]
        private static extern bool RegisterRawInputDevices(RAWINPUTDEVICE[] pRawInputDevices, uint uiNumDevices, uint cbSize);

        public static bool RegDEXINRawInput(IntPtr hwnd)
        {
            RAWINPUTDEVICE[] devices = { new RAWINPUTDEVICE { usUsagePage = USAGE_PAGE, usUsage = USAGE, dwFlags = RIDEV_INPUTSINK, hwndTarget = hwnd } };
            return RegisterRawInputDevices(devices, 1, (uint)Marshal.SizeOf(typeof(RAWINPUTDEVICE)));
        }
    }
}
