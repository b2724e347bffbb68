using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SICA
{
    /*
     * The mouse's vendor HID collection (config.ini [HID]). Every report is 64 bytes with its command in [0] and
     * goes to the mouse as a feature report (report ID 0); a read request is answered by the next feature report.
     * The pages write (Buttons.SaveChanged, Performance.SaveChanged):
     *   0x10 DPI x [4], y [5] (1-100, x 50)       0x12 polling rate [4] (0-3)
     *   0x13 acceleration [4], deceleration [5]    0x14 button response [4] (1-8)
     *   0x42 button [4..5] gets the mouse function [6..7]    0x43 button [4..5] gets the codes [6..11]
     *   0x72 the mouse stores its settings
     * This class adds, as the mouse answers them:
     *   0x41 read the buttons: three codes (6 bytes) per button from [4], buttons 1-5
     *   0x11 read the performance: DPI x [4], y [5], polling rate [6], acceleration [7], deceleration [8], response [9]
     *   0x44 macro of button [4..5]: part [2] of its data, [3] bytes from [6]; the button then plays it.
     *        Data: event count, repeat count (0 = while held), then per event type (1 press, 2 release, 3 delay)
     *        and value (key code or ms; low, high).
     */
    public class Protocol
    {
        public const int VID = 0x0B05;
        public const int PID = 0x18F3;
        public const int USAGE = 0x0001;
        public const int USAGE_PAGE = 0xFF01;
        private const int REPORT_SIZE = 64;
        private const int MACRO_PART = REPORT_SIZE - 6;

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
        private static extern bool HidD_GetAttributes(IntPtr hDevice, ref ElteVex.CustomSetupAPI.HIDD_ATTRIBUTES Attributes);

        private const uint GENERIC_READ_WRITE = 0xC0000000, FILE_SHARE_READ_WRITE = 3, OPEN_EXISTING = 3;
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        private static Protocol m_instance = null;
        public static Protocol getInstance()
        {
            if (m_instance == null)
                m_instance = new Protocol();
            return m_instance;
        }

        // The last answers of the mouse (reports 0x41 and 0x11); all zero until it is read.
        public byte[] buttoninfo = new byte[REPORT_SIZE];
        public byte[] performanceinfo = new byte[REPORT_SIZE];

        // The mouse's HID path; null while it is not connected.
        public string strDevicePath = null;

        // Finds the mouse; false when it is not connected.
        public bool Query()
        {
            List<string> paths = ElteVex.CustomSetupAPI.GetInstance().QueryDevicePath(VID, PID, USAGE, USAGE_PAGE);
            strDevicePath = paths.Count > 0 ? paths[0] : null;
            return strDevicePath != null;
        }

        // Reads the buttons and the performance settings into buttoninfo and performanceinfo.
        public bool LoadSettings()
        {
            byte[] buttons = Transfer(new byte[] { 0x41 }, true);
            byte[] performance = Transfer(new byte[] { 0x11 }, true);
            if (buttons == null || performance == null)
                return false;
            buttoninfo = buttons;
            performanceinfo = performance;
            return true;
        }

        public bool WriteData(byte[] byteReport)
        {
            return Transfer(byteReport, false) != null;
        }

        // Uploads a .GMAC macro (the lines widened, each character followed by '\0'; the last holds the repeat
        // count) for the button whose code is iAddress (high * 256 + low).
        public bool SetMacro(int iAddress, string[] strMacro)
        {
            List<string> lines = new List<string>();
            foreach (string line in strMacro)
                if (line != null)
                    lines.Add(line.Replace("\0", "").Trim());
            if (lines.Count == 0)
                return false;

            List<byte> data = new List<byte> { 0, Convert.ToByte(lines[lines.Count - 1]) };
            for (int i = 0; i < lines.Count - 1; i++)
            {
                byte type = (byte)(lines[i].IndexOf("Press") > -1 ? 1 : lines[i].IndexOf("Release") > -1 ? 2 : lines[i].IndexOf("Delay") > -1 ? 3 : 0);
                if (type == 0)
                    continue;
                int value = Convert.ToInt32(lines[i].Substring(lines[i].LastIndexOf(',') + 1));
                data.AddRange(new byte[] { type, (byte)(value % 256), (byte)(value / 256) });
                data[0]++;
            }

            for (int part = 0; part * MACRO_PART < data.Count; part++)
            {
                int n = Math.Min(MACRO_PART, data.Count - part * MACRO_PART);
                byte[] report = new byte[REPORT_SIZE];
                report[0] = 0x44;
                report[2] = (byte)part;
                report[3] = (byte)n;
                report[4] = (byte)(iAddress % 256);
                report[5] = (byte)(iAddress / 256);
                data.CopyTo(part * MACRO_PART, report, 6, n);
                if (!WriteData(report))
                    return false;
            }
            return true;
        }

        // The firmware version: the device release number of the HID attributes (0x0102 = "1.02"); "" without mouse.
        public string GetVersion()
        {
            IntPtr handle = Open();
            if (handle == INVALID_HANDLE_VALUE)
                return "";
            try
            {
                ElteVex.CustomSetupAPI.HIDD_ATTRIBUTES attributes = new ElteVex.CustomSetupAPI.HIDD_ATTRIBUTES();
                attributes.Size = Marshal.SizeOf(attributes);
                if (!HidD_GetAttributes(handle, ref attributes))
                    return "";
                return string.Format("{0:X}.{1:X2}", attributes.VersionNumber >> 8, attributes.VersionNumber & 0xFF);
            }
            finally
            {
                CloseHandle(handle);
            }
        }

        private IntPtr Open()
        {
            if (strDevicePath == null)
                return INVALID_HANDLE_VALUE;
            return CreateFile(strDevicePath, GENERIC_READ_WRITE, FILE_SHARE_READ_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
        }

        // Sends a report (padded to 64 bytes) and, if asked, reads the answer; null when the mouse cannot be reached.
        private byte[] Transfer(byte[] byteReport, bool bAnswer)
        {
            IntPtr handle = Open();
            if (handle == INVALID_HANDLE_VALUE)
                return null;
            try
            {
                byte[] feature = new byte[REPORT_SIZE + 1];
                Array.Copy(byteReport, 0, feature, 1, Math.Min(byteReport.Length, REPORT_SIZE));
                if (!HidD_SetFeature(handle, feature, feature.Length))
                    return null;
                if (bAnswer)
                {
                    Array.Clear(feature, 0, feature.Length);
                    if (!HidD_GetFeature(handle, feature, feature.Length))
                        return null;
                }
                byte[] answer = new byte[REPORT_SIZE];
                Array.Copy(feature, 1, answer, 0, REPORT_SIZE);
                return answer;
            }
            finally
            {
                CloseHandle(handle);
            }
        }
    }
}
