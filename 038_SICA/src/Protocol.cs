using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SICA
{
    /*
     * The mouse's vendor HID collection (config.ini [HID]), over the family's transport of 004_EvolveLib's Lib and
     * Functions: requests are feature reports with report ID 0x0c, answered as feature report 0x0c (0x0e for the
     * block read) with [0] = 0xb0 when the mouse took them: 0c de lo hi value writes a byte, 0c c4 13 i 00 reads 2048
     * bytes from i * 2048, 0c c4 14 00 02 00 enters settings mode and 0c c4 14 00 01 01 takes the mouse back to its
     * saved settings. A button keeps the family's 5-byte key record (SPATHALib's KeyRecords, linked) at PROFILE + 79 +
     * 5 * slot, 0x06 when it plays its macro, which lies at 0x1800 + 0x200 * slot (event count, repeat count (0 =
     * while held), then per event type (1 press, 2 release, 3 delay) and value (key code or ms; low, high)).
     * The pages write (Buttons.SaveChanged, Performance.SaveChanged):
     *   0x10 DPI x [4], y [5] (1-100, x 50)       0x12 polling rate [4] (0-3)
     *   0x13 acceleration [4], deceleration [5]    0x14 button response [4] (1-8)
     *   0x42 button [4..5] gets the mouse function [6..7]    0x43 button [4..5] gets the codes [6..11]
     *   0x72 the mouse stores its settings
     * Chosen here for the Sica's own memory map (one profile, five buttons): the profile at PROFILE (0x100, the
     * Evolve's first), the slots of the buttons 1-5 in BUTTONS, and the performance bytes DPI x, DPI y, polling
     * rate, acceleration, deceleration, response at PROFILE + 0..5. LoadSettings gives them to the pages as
     * buttoninfo (three codes, 6 bytes, per button from [4]) and performanceinfo ([4..9] in that order).
     */
    public class Protocol
    {
        public const int VID = 0x0B05;
        public const int PID = 0x18F3;
        public const int USAGE = 0x0001;
        public const int USAGE_PAGE = 0xFF01;
        private const int REPORT_SIZE = 64;
        private const int PROFILE = 0x100, MACRO_BASE = 0x1800, MACRO_SIZE = 0x200;
        // The buttons 1-5 (slots 0-4) by their own codes: left, right, backward, middle, forward.
        private static readonly int[] BUTTONS = { 496, 497, 484, 498, 483 };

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

        // The buttons and performance the mouse last gave; all zero until it is read.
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
            SetFeature(new byte[] { 0x0c, 0xc4, 0x14, 0x00, 0x02, 0x00 });
            byte[] memory = Transfer(new byte[] { 0x0c, 0xc4, 0x13, 0x00, 0x00 }, 0x0e);
            SetFeature(new byte[] { 0x0c, 0xc4, 0x14, 0x00, 0x01, 0x01 });
            if (memory[0] != 0xb0)
                return false;
            buttoninfo = new byte[REPORT_SIZE];
            for (int slot = 0; slot < BUTTONS.Length; slot++)
            {
                int[] codes = SPATHALib.KeyRecords.Codes(memory, 4 + PROFILE + 79 + 5 * slot);
                for (int k = 0; k < 3; k++)
                {
                    buttoninfo[4 + 6 * slot + 2 * k] = (byte)(codes[k] % 256);
                    buttoninfo[5 + 6 * slot + 2 * k] = (byte)(codes[k] / 256);
                }
            }
            performanceinfo = new byte[REPORT_SIZE];
            Array.Copy(memory, 4 + PROFILE, performanceinfo, 4, 6);
            return true;
        }

        public bool WriteData(byte[] byteReport)
        {
            switch (byteReport[0])
            {
                case 0x10: return Write(PROFILE, byteReport[4], byteReport[5]);
                case 0x12: return Write(PROFILE + 2, byteReport[4]);
                case 0x13: return Write(PROFILE + 3, byteReport[4], byteReport[5]);
                case 0x14: return Write(PROFILE + 5, byteReport[4]);
                case 0x42:
                case 0x43:
                    int slot = Array.IndexOf(BUTTONS, byteReport[4] + byteReport[5] * 256);
                    return slot >= 0 && Write(PROFILE + 79 + 5 * slot, SPATHALib.KeyRecords.Record(byteReport[6] + byteReport[7] * 256,
                        byteReport[8] + byteReport[9] * 256, byteReport[10] + byteReport[11] * 256));
                case 0x72: return SetFeature(new byte[] { 0x0c, 0xc4, 0x14, 0x00, 0x01, 0x01 });
            }
            return false;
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

            int slot = Array.IndexOf(BUTTONS, iAddress);
            return slot >= 0 && data.Count <= MACRO_SIZE && Write(MACRO_BASE + MACRO_SIZE * slot, data.ToArray())
                && Write(PROFILE + 79 + 5 * slot, 0x06, 0, 0, 0, 0);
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

        private bool SetFeature(byte[] byteReport)
        {
            IntPtr handle = Open();
            if (handle == INVALID_HANDLE_VALUE)
                return false;
            try
            {
                return HidD_SetFeature(handle, byteReport, byteReport.Length);
            }
            finally
            {
                CloseHandle(handle);
            }
        }

        // Sends a request and reads answer report iReportID without its ID; zeros (no 0xb0) when the mouse cannot be
        // reached or refuses.
        private byte[] Transfer(byte[] byteReport, int iReportID)
        {
            byte[] answer = new byte[4 + 2048];
            IntPtr handle = Open();
            if (handle == INVALID_HANDLE_VALUE)
                return answer;
            try
            {
                if (!HidD_SetFeature(handle, byteReport, byteReport.Length))
                    return answer;
                byte[] feature = new byte[1 + answer.Length];
                feature[0] = (byte)iReportID;
                if (HidD_GetFeature(handle, feature, feature.Length))
                    Array.Copy(feature, 1, answer, 0, answer.Length);
                return answer;
            }
            finally
            {
                CloseHandle(handle);
            }
        }

        // Writes the bytes from iAddress on, one 0c de request each; false at the first the mouse does not take.
        private bool Write(int iAddress, params byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
                if (Transfer(new byte[] { 0x0c, 0xde, (byte)((iAddress + i) % 256), (byte)((iAddress + i) / 256), data[i] }, 0x0c)[0] != 0xb0)
                    return false;
            return true;
        }
    }
}
