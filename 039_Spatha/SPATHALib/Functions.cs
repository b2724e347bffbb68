using System;
using System.Runtime.InteropServices;

namespace SPATHALib
{
    /*
     * The mouse's vendor HID collection: each request is a 64-byte feature report (report ID 0) and is answered
     * with a 64-byte feature report. Requests:
     *   0x01 addr(lo,hi) len       read len (<= 56) bytes of the settings memory; answer [1] = 1, data from [4]
     *   0x02 addr(lo,hi) len data  write them (data from [4]); answer [1] = 1
     *   0x03                       firmware version of the device (wired mouse or dock) in [4]
     *   0x04                       the mouse's firmware through the dock: answer [0] = 0xB0 when it answers, version in [3]
     *   0x05 profile               make profile 0-5 the active one
     *   0x06                       battery: [4] = 1 when read, [5] = 1 while charging, [6] = level (%)
     */
    public class Functions
    {
        public const int DATA_SIZE = 56;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes,
            uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);
        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr hObject);
        [DllImport("hid.dll")]
        private static extern bool HidD_SetFeature(IntPtr hDevice, byte[] lpReportBuffer, int ReportBufferLength);
        [DllImport("hid.dll")]
        private static extern bool HidD_GetFeature(IntPtr hDevice, byte[] lpReportBuffer, int ReportBufferLength);

        private const uint GENERIC_READ_WRITE = 0xC0000000, FILE_SHARE_READ_WRITE = 3, OPEN_EXISTING = 3;
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        internal static IntPtr Open(string strDevicePath, uint access)
        {
            if (strDevicePath == null)
                return INVALID_HANDLE_VALUE;
            return CreateFile(strDevicePath, access, FILE_SHARE_READ_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
        }

        internal static void Close(IntPtr handle)
        {
            CloseHandle(handle);
        }

        // Sends one request and returns the 64-byte answer, or null when the device cannot be reached.
        public static byte[] HIDSetFeature(string strDevicePath, byte[] byteRequest)
        {
            IntPtr handle = Open(strDevicePath, GENERIC_READ_WRITE);
            if (handle == INVALID_HANDLE_VALUE)
                return null;
            try
            {
                byte[] report = new byte[65];
                Array.Copy(byteRequest, 0, report, 1, Math.Min(byteRequest.Length, 64));
                if (!HidD_SetFeature(handle, report, report.Length))
                    return null;
                Array.Clear(report, 0, report.Length);
                if (!HidD_GetFeature(handle, report, report.Length))
                    return null;
                byte[] answer = new byte[64];
                Array.Copy(report, 1, answer, 0, 64);
                return answer;
            }
            finally
            {
                Close(handle);
            }
        }

        public static byte[] ReadMemory(string strDevicePath, int iAddress, int iLength)
        {
            byte[] data = new byte[iLength];
            for (int done = 0; done < iLength; done += DATA_SIZE)
            {
                int n = Math.Min(DATA_SIZE, iLength - done);
                byte[] answer = HIDSetFeature(strDevicePath, new byte[] { 0x01, (byte)((iAddress + done) % 256), (byte)((iAddress + done) / 256), (byte)n });
                if (answer == null || answer[1] != 0x01)
                    return null;
                Array.Copy(answer, 4, data, done, n);
            }
            return data;
        }

        public static bool WriteMemory(string strDevicePath, int iAddress, byte[] data, int iOffset, int iLength)
        {
            for (int done = 0; done < iLength; done += DATA_SIZE)
            {
                int n = Math.Min(DATA_SIZE, iLength - done);
                byte[] request = new byte[64];
                request[0] = 0x02;
                request[1] = (byte)((iAddress + done) % 256);
                request[2] = (byte)((iAddress + done) / 256);
                request[3] = (byte)n;
                Array.Copy(data, iOffset + done, request, 4, n);
                byte[] answer = HIDSetFeature(strDevicePath, request);
                if (answer == null || answer[1] != 0x01)
                    return false;
            }
            return true;
        }

        // The plug-in shows it as "1.<version>"; 0 when the device does not answer.
        public static byte GetFirmwareVer(string strDevicePath)
        {
            byte[] answer = HIDSetFeature(strDevicePath, new byte[] { 0x03 });
            return answer == null ? (byte)0 : answer[4];
        }

        // The dock's answer about the mouse (0xB0 in [0] when the mouse answered); empty when the dock does not answer.
        public static byte[] GetRFFirmwareVer(string strDevicePath)
        {
            byte[] answer = HIDSetFeature(strDevicePath, new byte[] { 0x04 });
            return answer ?? new byte[0];
        }
    }
}
