using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace SPATHALib
{
    /*
     * The mouse's HID transport, that of the family's library 004_EvolveLib (its Lib and Functions): requests are
     * feature reports with report ID 0x0c (0c cmd ...); the answer is read back as feature report 0x0c (report 0x0e
     * for the 0x13 block read) and handed on without its report ID, [0] = 0xb0 when the mouse took the request:
     *   0c df lo hi            read the byte at address hi:lo   -> b0 c0 lo hi value  (0x19: profile count << 4 | current)
     *   0c de lo hi value      write the byte at address hi:lo  -> b0 ...
     *   0c c4 13 i 00          read 2048 bytes from i * 2048     -> b0 c4 13 i data...  (report 0x0e)
     *   0c c4 14 00 02 00      settings mode on; 0c c4 14 00 01 01 back to normal (the mouse takes up its saved settings)
     * The firmware version is the HID version number's low byte. Chosen here, as 004 has no dock and no battery: the
     * dock's answer about the mouse (0c c4 12 00 00 -> b0 c4 12 version) and the battery bytes (level at 0x1a,
     * charging at 0x1b).
     */
    public class Functions
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes,
            uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);
        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr hObject);
        [DllImport("hid.dll")]
        private static extern bool HidD_SetFeature(IntPtr hDevice, byte[] lpReportBuffer, int ReportBufferLength);
        [DllImport("hid.dll")]
        private static extern bool HidD_GetFeature(IntPtr hDevice, byte[] lpReportBuffer, int ReportBufferLength);
        [DllImport("hid.dll")]
        private static extern bool HidD_GetAttributes(IntPtr hDevice, ref HIDD_ATTRIBUTES attributes);

        [StructLayout(LayoutKind.Sequential)]
        private struct HIDD_ATTRIBUTES
        {
            public int Size;
            public ushort VendorID;
            public ushort ProductID;
            public ushort VersionNumber;
        }

        private const uint GENERIC_READ_WRITE = 0xC0000000, FILE_SHARE_READ_WRITE = 3, OPEN_EXISTING = 3;
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        private const int ANSWER_SIZE = 4 + 2048;   // the longest answer: the 0x13 block read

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

        public static bool SetFeature(byte[] byteReport, string strDevicePath)
        {
            IntPtr handle = Open(strDevicePath, GENERIC_READ_WRITE);
            if (handle == INVALID_HANDLE_VALUE)
                return false;
            try
            {
                return HidD_SetFeature(handle, byteReport, byteReport.Length);
            }
            finally
            {
                Close(handle);
            }
        }

        // Sends the request, waits iDelay ms and reads answer report iReportID; a mouse that cannot be reached gives an
        // answer of zeros (no 0xb0), so callers see the request refused.
        public static byte[] HIDSetFeature(byte[] byteReport, string strDevicePath, int iReportID, int iDelay)
        {
            byte[] answer = new byte[ANSWER_SIZE];
            IntPtr handle = Open(strDevicePath, GENERIC_READ_WRITE);
            if (handle == INVALID_HANDLE_VALUE)
                return answer;
            try
            {
                if (!HidD_SetFeature(handle, byteReport, byteReport.Length))
                    return answer;
                Thread.Sleep(iDelay);
                byte[] buffer = new byte[1 + ANSWER_SIZE];
                buffer[0] = (byte)iReportID;
                if (HidD_GetFeature(handle, buffer, buffer.Length))
                    Array.Copy(buffer, 1, answer, 0, ANSWER_SIZE);
                return answer;
            }
            finally
            {
                Close(handle);
            }
        }

        public static byte[] ReadByte(string strDevicePath, int iAddress)
        {
            return HIDSetFeature(new byte[] { 0x0c, 0xdf, (byte)(iAddress % 256), (byte)(iAddress / 256), 0x00 }, strDevicePath, 12, 0);
        }

        public static bool WriteByte(string strDevicePath, int iAddress, byte value)
        {
            return HIDSetFeature(new byte[] { 0x0c, 0xde, (byte)(iAddress % 256), (byte)(iAddress / 256), value }, strDevicePath, 12, 0)[0] == 0xb0;
        }

        // The plug-in shows it as "1.<version>"; 0 when the device does not answer.
        public static byte GetFirmwareVer(string strDevicePath)
        {
            IntPtr handle = Open(strDevicePath, 0);
            if (handle == INVALID_HANDLE_VALUE)
                return 0;
            HIDD_ATTRIBUTES attributes = new HIDD_ATTRIBUTES();
            attributes.Size = Marshal.SizeOf(attributes);
            bool bRead = HidD_GetAttributes(handle, ref attributes);
            Close(handle);
            return bRead ? (byte)(attributes.VersionNumber & 0xff) : (byte)0;
        }

        // The dock's answer about the mouse (0xb0 in [0] when the mouse answered, its version in [3]); empty when the
        // dock does not answer.
        public static byte[] GetRFFirmwareVer(string strDevicePath)
        {
            byte[] answer = HIDSetFeature(new byte[] { 0x0c, 0xc4, 0x12, 0x00, 0x00 }, strDevicePath, 12, 0);
            return answer[0] == 0xb0 ? answer : new byte[0];
        }
    }
}
