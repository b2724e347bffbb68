/*
 * Turns raw HID input from one USB device into 64-byte buffers for a callback, using a window that
 * hides itself once it is loaded. Window_Loaded hooks WndProc into the window's message loop and
 * registers the handle for raw input. After that, each WM_INPUT message has its device name
 * checked against fixed vendor, product and interface substrings. Reports that end in A303 or A203
 * are packed into ByteIn and passed to the RawData delegate, along with the device path and the
 * Read delegate that were given to the constructor.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using static EvolveLib.Lib;


namespace EvolveLib
{
    public partial class RawInputWindow : Window
    {
        private string strDevicePath;
        /// <summary>
        /// These are static, so every instance shares them, and each new window's constructor
        /// replaces the delegates used by all open windows.
        /// </summary>
        static ReadData Read;
        static DeviceRawData RawData;
        /// <summary>
        /// One buffer is reused for every report, so the callback gets the same array each time and
        /// its contents are overwritten by the next report.
        /// </summary>
        byte[] ByteIn = new byte[64];
        public RawInputWindow(string str, ReadData readdata, DeviceRawData Raw)
        {
            this.InitializeComponent();
            Read = readdata;
            RawData = Raw;
            strDevicePath = str;
        }
        private IntPtr WndProc(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (Msg == RawHIDInput.WM_INPUT)
            {
                ArrayList[] indata = Functions.GetRawData(lParam);
                uint resultSize = 0;
                // A first call with a null buffer only fills resultSize with the device name
                // length, which is then used to size the allocation for the second call.
                RawHIDInput.GetRawInputDeviceInfo(((IntPtr)indata[0][2]), RawHIDInput.RIDI_DEVICENAME, System.IntPtr.Zero, ref resultSize);
                IntPtr pData = Marshal.AllocHGlobal((int)resultSize);
                RawHIDInput.GetRawInputDeviceInfo(((IntPtr)indata[0][2]), RawHIDInput.RIDI_DEVICENAME, (IntPtr)pData, ref resultSize);
                string s = Marshal.PtrToStringAnsi(pData);
                Marshal.FreeHGlobal(pData);
                s = s.ToUpper();
                if (s.Contains("PID_185B") && s.Contains("VID_0B05"))
                {
                    if (System.Convert.ToInt32(indata[0][1]) == RawHIDInput.RIM_TYPEHID)
                    {
                        ByteIn[0] = 0x41;
                        if (s.Contains("MI_01&COL03"))
                        {
                                // X12 pads to at least twelve hex digits. For example, the value
                                // 0x7FA303 becomes "0000007FA303", which ends in A303 and gives
                                // "7F" at index 6.
                                string str = string.Format("{0:X12}", indata[3][0]);
                                if (str.Length > 12)
                                {
                                    str = str.Substring(str.Length - 12, 12);
                                }
                                if (str.Length > 6)
                                {
                                    if (str.Substring(str.Length - 4, 4) == "A303")
                                    {
                                        string signal = str.Substring(6, 2);
                                        ByteIn[1] = 0;
                                        ByteIn[2] = System.Convert.ToByte(signal, 16);
                                        ByteIn[3] = 0;
                                        RawData(strDevicePath, ByteIn, Read); ;


                                    }
                                    else if (str.Substring(str.Length - 4, 4) == "A203")
                                    {
                                        // Byte 1 tells the callback which suffix matched: 0 for
                                        // A303 and 1 for A203.
                                        ByteIn[1] = 0x01;
                                        ByteIn[2] = System.Convert.ToByte(str.Substring(6, 2), 16);
                                        ByteIn[3] = 0;
                                        RawData(strDevicePath, ByteIn, Read); ;
                                    }
                                }




                        }

                    }

                }

            }
            // handled is left false, so WPF still passes the message on to normal processing.
            return IntPtr.Zero;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var windowInteropHelper = new WindowInteropHelper(this);
            var hWnd = windowInteropHelper.Handle;
            var hWndSource = HwndSource.FromHwnd(hWnd);
            // The hook is added on Loaded because the window handle it needs exists by then.
            hWndSource.AddHook(new HwndSourceHook(this.WndProc));
            RawHIDInput.RegDEXINRawInput(hWnd);
            this.Hide();
        }
    }
}
