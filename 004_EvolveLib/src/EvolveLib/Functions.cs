using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace EvolveLib
{
    /*
     * The mouse's HID transport and profile codec for Lib. Requests are feature reports with report ID 0x0c
     * (0c cmd ...); the answer is read back as feature report 0x0c (report 0x0e for the 0x13 block read) and
     * handed on without its report ID, [0] = 0xb0 when the mouse took the request:
     *   0c df lo hi            read the byte at address hi:lo   -> b0 c0 lo hi value  (0x19: profile count << 4 | current)
     *   0c de lo hi value      write the byte at address hi:lo  -> b0 ...
     *   0c c4 13 i 00          read 2048 bytes from i * 2048     -> b0 c4 13 i data...  (report 0x0e)
     *   0c c4 14 00 02 00      settings mode on; 0c c4 14 00 01 01 back to normal (the mouse takes up its saved settings)
     * The profile image holds a profile per 256 bytes from address 0x100 (Lib's ProfileData[0] is address 0x100).
     * The 64-byte info blocks that LoadSettings hands the pages hold each setting where Lib.WriteData takes it:
     *   device       [1] firmware version, [2] current profile, [3] profile count
     *   buttons      [1..2] bit per slot that runs a macro; [4 + 6 * slot] the codes A, B, C (low, high) of 0x42/0x43
     *   performance  [4] CPI (0x12), [5] 0x11, [6] 0x14, [7] 0x10 sub 0, [8] 0x10 sub 1, [9..10] 0x13's [4..5]
     *   lighting     [3] effect, [4] brightness, [5..7] colour, as 0x20 takes them
     *   calibration  [2] 0x00 on / 0xff off, [4] surface, [5] level, as 0x50 takes them
     * A key record (5 bytes at 79 + 5 * slot): type 0x02 keyboard [1] modifier bits [2..4] HID usages; 0x03 media
     * [2] consumer usage; 0x04 mouse [1] 0x01 [2] function (MOUSE index + 1); 0x06 macro; 0x00 disabled.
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
        [DllImport("hid.dll")]
        private static extern bool HidD_GetPreparsedData(IntPtr hDevice, out IntPtr preparsedData);
        [DllImport("hid.dll")]
        private static extern int HidP_GetCaps(IntPtr preparsedData, ref HIDP_CAPS caps);
        [DllImport("hid.dll")]
        private static extern bool HidD_FreePreparsedData(IntPtr preparsedData);
        [DllImport("user32.dll")]
        private static extern uint GetRawInputData(IntPtr hRawInput, uint uiCommand, IntPtr pData, ref uint pcbSize, uint cbSizeHeader);

        [StructLayout(LayoutKind.Sequential)]
        private struct HIDD_ATTRIBUTES
        {
            public int Size;
            public ushort VendorID;
            public ushort ProductID;
            public ushort VersionNumber;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct HIDP_CAPS
        {
            public ushort Usage, UsagePage, InputReportByteLength, OutputReportByteLength, FeatureReportByteLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 27)]
            public ushort[] Rest;
        }

        private const uint GENERIC_READ_WRITE = 0xC0000000, FILE_SHARE_READ_WRITE = 3, OPEN_EXISTING = 3, RID_INPUT = 0x10000003;
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        private const int ANSWER_SIZE = 4 + 2048;   // the longest answer: the 0x13 block read

        private static readonly byte[] CPI = { 0x18, 0x14, 0x12, 0x11 };
        private static readonly byte[] BRIGHTNESS = { 0, 64, 128, 192, 255 };
        private static readonly byte[] MEDIA = { 0xCD, 0xB7, 0xB6, 0xB5, 0xE2, 0xEA, 0xE9 };   // PlayPause .. VOLINC
        private static readonly int[] MOUSE = { ButtonDefine.MOUSE_CLICK_LEFT, ButtonDefine.MOUSE_CLICK_RIGHT, ButtonDefine.MOUSE_CLICK_MID,
            ButtonDefine.MOUSE_CLICK_BACKWARD, ButtonDefine.MOUSE_CLICK_FORWARD, ButtonDefine.MOUSE_CLICK_BUTTON9, ButtonDefine.MOUSE_CLICK_BUTTON8,
            ButtonDefine.MOUSE_CLICK_BUTTON7, ButtonDefine.MOUSE_CLICK_BUTTON10, ButtonDefine.MOUSE_CLICK_BUTTON11, ButtonDefine.MOUSE_CLICK_BUTTON12,
            ButtonDefine.MOUSE_DOUBLE_CLICK, ButtonDefine.MOUSE_CLICK_DPI_SWITCH, ButtonDefine.MOUSE_MOVE_SCROLL_UP, ButtonDefine.MOUSE_MOVE_SCROLL_DOWN,
            ButtonDefine.MOUSE_MOVE_SCROLL_RIGHT, ButtonDefine.MOUSE_MOVE_SCROLL_LEFT };
        // The Windows shortcuts 499-504 as Lib writes them: modifier, key.
        private static readonly byte[,] SHORTCUTS = { { 0x04, 0x3d }, { 0x08, 0x07 }, { 0x01, 0x1b }, { 0x01, 0x06 }, { 0x01, 0x19 }, { 0x01, 0x1d } };

        private static IntPtr Open(string strDevicePath, uint access)
        {
            if (string.IsNullOrEmpty(strDevicePath))
                return INVALID_HANDLE_VALUE;
            return CreateFile(strDevicePath, access, FILE_SHARE_READ_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
        }

        private static int FeatureLength(IntPtr handle)
        {
            IntPtr preparsed;
            HIDP_CAPS caps = new HIDP_CAPS();
            if (!HidD_GetPreparsedData(handle, out preparsed))
                return 0;
            HidP_GetCaps(preparsed, ref caps);
            HidD_FreePreparsedData(preparsed);
            return caps.FeatureReportByteLength;
        }

        public static bool SetFeature(byte[] byteReport, string strDevicePath)
        {
            IntPtr handle = Open(strDevicePath, GENERIC_READ_WRITE);
            if (handle == INVALID_HANDLE_VALUE)
                return false;
            try
            {
                byte[] buffer = new byte[Math.Max(FeatureLength(handle), byteReport.Length)];
                Array.Copy(byteReport, buffer, byteReport.Length);
                return HidD_SetFeature(handle, buffer, buffer.Length);
            }
            finally
            {
                CloseHandle(handle);
            }
        }

        // Sends the request, waits iDelay ms and reads answer report iReportID from its byte 1 + iOffset. A mouse
        // that cannot be reached gives an answer of zeros (no 0xb0), so callers see the request refused.
        public static byte[] HIDSetFeature(byte[] byteReport, string strDevicePath, int iReportID, int iOffset, int iDelay)
        {
            byte[] answer = new byte[ANSWER_SIZE];
            IntPtr handle = Open(strDevicePath, GENERIC_READ_WRITE);
            if (handle == INVALID_HANDLE_VALUE)
                return answer;
            try
            {
                byte[] buffer = new byte[Math.Max(FeatureLength(handle), byteReport.Length)];
                Array.Copy(byteReport, buffer, byteReport.Length);
                if (!HidD_SetFeature(handle, buffer, buffer.Length))
                    return answer;
                DelayTime(iDelay);
                Array.Clear(buffer, 0, buffer.Length);
                buffer[0] = (byte)iReportID;
                if (HidD_GetFeature(handle, buffer, buffer.Length))
                    Array.Copy(buffer, 1 + iOffset, answer, 0, Math.Min(buffer.Length - 1 - iOffset, ANSWER_SIZE));
                return answer;
            }
            finally
            {
                CloseHandle(handle);
            }
        }

        public static void DelayTime(int iMilliseconds)
        {
            Thread.Sleep(iMilliseconds);
        }

        // The firmware revision the mouse reports as its HID version number (low byte); 0 when it is not there.
        public static byte GetFirmwareVer(string strDevicePath)
        {
            IntPtr handle = Open(strDevicePath, 0);
            if (handle == INVALID_HANDLE_VALUE)
                return 0;
            HIDD_ATTRIBUTES attributes = new HIDD_ATTRIBUTES();
            attributes.Size = Marshal.SizeOf(attributes);
            bool bRead = HidD_GetAttributes(handle, ref attributes);
            CloseHandle(handle);
            return bRead ? (byte)(attributes.VersionNumber & 0xff) : (byte)0;
        }

        // Makes profile byteIndex the current one: address 0x19 keeps the profile count in its high nibble.
        public static bool ChangeProfile(string strDevicePath, byte byteIndex, int iDelay)
        {
            byte[] answer = HIDSetFeature(new byte[] { 0x0c, 0xdf, 0x19, 0x00, 0x00 }, strDevicePath, 12, 0, iDelay);
            if (answer[0] != 0xb0 || answer[2] != 0x19)
                return false;
            byte value = (byte)((answer[4] & 0xf0) | (byteIndex & 0x0f));
            return HIDSetFeature(new byte[] { 0x0c, 0xde, 0x19, 0x00, value }, strDevicePath, 12, 0, iDelay)[0] == 0xb0;
        }

        // After a save: the mouse leaves settings mode and takes up what was written.
        public static void ENSPATHASetting(string strDevicePath)
        {
            SetFeature(new byte[] { 0x0c, 0xc4, 0x14, 0x00, 0x01, 0x01 }, strDevicePath);
        }

        public static byte[] GetbyteDeviceInfo(string strDevicePath, byte[] byteProfile, byte byteNowProfile, byte byteProfileNum)
        {
            byte[] info = new byte[64];
            info[1] = GetFirmwareVer(strDevicePath);
            info[2] = byteNowProfile;
            info[3] = byteProfileNum;
            return info;
        }

        public static byte[] GetbyteButtonsInfo1(byte[] byteProfile, byte byteNowProfile)
        {
            byte[] info = new byte[64];
            for (int slot = 0; slot < 10; slot++)
            {
                byte[] record = new byte[5];
                Array.Copy(byteProfile, byteNowProfile * 256 + 79 + 5 * slot, record, 0, 5);
                if (record[0] == 0x06)
                {
                    info[1 + slot / 8] |= (byte)(1 << (slot % 8));
                    continue;
                }
                int[] codes = GetButtonCodes(record);
                for (int k = 0; k < 3; k++)
                {
                    info[4 + 6 * slot + 2 * k] = (byte)(codes[k] % 256);
                    info[5 + 6 * slot + 2 * k] = (byte)(codes[k] / 256);
                }
            }
            return info;
        }

        public static byte[] GetbytePerformanceInfo(byte[] byteProfile, byte byteNowProfile)
        {
            int b = byteNowProfile * 256;
            byte[] info = new byte[64];
            info[4] = (byte)Array.IndexOf(CPI, byteProfile[b]);
            info[5] = (byte)(byteProfile[b + 1] == 0x80 ? 1 : 0);
            info[6] = (byte)(byteProfile[b + 3] / 4 - 1);
            info[7] = (byte)(byteProfile[b + 7] - 1);
            info[8] = (byte)(byteProfile[b + 9] - 1);
            info[9] = (byte)(byteProfile[b + 24] & 0x0f);
            info[10] = (byte)(byteProfile[b + 24] >> 4);
            return info;
        }

        public static byte[] GetbyteLightingInfo(byte[] byteProfile, byte byteNowProfile)
        {
            int b = byteNowProfile * 256;
            byte[] info = new byte[64];
            info[3] = (byte)(byteProfile[b + 25] - 1);
            info[4] = (byte)Array.IndexOf(BRIGHTNESS, byteProfile[b + 26]);
            Array.Copy(byteProfile, b + 28, info, 5, 3);
            return info;
        }

        public static byte[] GetbyteCalibrationInfo(byte[] byteProfile, byte byteNowProfile)
        {
            int b = byteNowProfile * 256;
            byte[] info = new byte[64];
            info[2] = (byte)(byteProfile[b + 11] == 0x01 ? 0x00 : 0xff);
            info[4] = byteProfile[b + 10];
            info[5] = byteProfile[b + 14];
            return info;
        }

        // The key record of a ButtonDefine code; zeros (disabled) for DISABLE and codes the mouse has no record for.
        public static byte[] GetButtonFWKeyCode(int iCode)
        {
            byte[] record = new byte[5];
            if (iCode >= ButtonDefine.A && iCode <= ButtonDefine.EQUAL)
            {
                record[0] = 0x02;
                record[2] = (byte)iCode;
            }
            else if (iCode >= ButtonDefine.LCTRL && iCode <= ButtonDefine.RWIN)
            {
                record[0] = 0x02;
                record[1] = (byte)(1 << (iCode - ButtonDefine.LCTRL));
            }
            else if (iCode >= ButtonDefine.PlayPause && iCode <= ButtonDefine.VOLINC)
            {
                record[0] = 0x03;
                record[2] = MEDIA[iCode - ButtonDefine.PlayPause];
            }
            else if (Array.IndexOf(MOUSE, iCode) >= 0)
            {
                record[0] = 0x04;
                record[1] = 0x01;
                record[2] = (byte)(Array.IndexOf(MOUSE, iCode) + 1);
            }
            return record;
        }

        // The ButtonDefine codes A, B, C (0 = none) of a key record, as 0x42/0x43 take them.
        private static int[] GetButtonCodes(byte[] record)
        {
            int[] codes = new int[3];
            int n = 0;
            switch (record[0])
            {
                case 0x02:
                    for (int s = 0; s < SHORTCUTS.GetLength(0); s++)
                        if (record[1] == SHORTCUTS[s, 0] && record[2] == SHORTCUTS[s, 1] && record[3] == 0 && record[4] == 0)
                        {
                            codes[0] = ButtonDefine.WIN_SHORTCUTS_CLOSE_APPS + s;
                            return codes;
                        }
                    for (int bit = 0; bit < 8 && n < 3; bit++)
                        if ((record[1] & (1 << bit)) != 0)
                            codes[n++] = ButtonDefine.LCTRL + bit;
                    for (int k = 2; k < 5 && n < 3; k++)
                        if (record[k] != 0)
                            codes[n++] = record[k];
                    break;
                case 0x03:
                    codes[0] = Array.IndexOf(MEDIA, record[2]) >= 0 ? ButtonDefine.PlayPause + Array.IndexOf(MEDIA, record[2]) : ButtonDefine.DISABLE;
                    break;
                case 0x04:
                    codes[0] = record[2] >= 1 && record[2] <= MOUSE.Length ? MOUSE[record[2] - 1] : ButtonDefine.DISABLE;
                    break;
                default:
                    codes[0] = ButtonDefine.DISABLE;
                    break;
            }
            return codes;
        }

        // A .GMAC macro ("...Press...,vk", "...Release...,vk", "...Delay...,ms" lines, then the repeat count) in the
        // mouse's form: event count, repeat count, then per event type (1 press, 2 release, 3 delay) and value
        // (low, high): the key's code from the Macro tables, or the delay in ms. At most one 0x200-byte slot.
        public static byte[] loadmacrofile(string[] strMacroData)
        {
            List<byte> data = new List<byte> { 0, Convert.ToByte(strMacroData[strMacroData.Length - 1].Trim()) };
            for (int i = 0; i < strMacroData.Length - 1 && data.Count + 3 <= 0x200; i++)
            {
                string line = strMacroData[i].Trim();
                int type = line.IndexOf("Press") > -1 ? 1 : line.IndexOf("Release") > -1 ? 2 : line.IndexOf("Delay") > -1 ? 3 : 0;
                if (type == 0)
                    continue;
                int value = Convert.ToInt32(line.Substring(line.LastIndexOf(',') + 1).Trim());
                if (type != 3)
                    value = global::Macro.Macro.GetKeyCode(value);
                data.Add((byte)type);
                data.Add((byte)(value % 256));
                data.Add((byte)(value / 256));
                data[0]++;
            }
            return data.ToArray();
        }

        // WM_INPUT's raw input: [0] size, type, hDevice; for a HID report [1] its size, [2] its count and [3] each
        // report as a number (its first 8 bytes, little-endian).
        public static ArrayList[] GetRawData(IntPtr lParam)
        {
            ArrayList[] data = { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() };
            int header = 8 + 2 * IntPtr.Size;
            uint size = 0;
            GetRawInputData(lParam, RID_INPUT, IntPtr.Zero, ref size, (uint)header);
            IntPtr buffer = Marshal.AllocHGlobal((int)size);
            try
            {
                if (GetRawInputData(lParam, RID_INPUT, buffer, ref size, (uint)header) != size)
                    return data;
                int type = Marshal.ReadInt32(buffer, 0);
                data[0].Add(Marshal.ReadInt32(buffer, 4));
                data[0].Add(type);
                data[0].Add(Marshal.ReadIntPtr(buffer, 8));
                if (type != RawHIDInput.RIM_TYPEHID)
                    return data;
                int reportSize = Marshal.ReadInt32(buffer, header);
                int count = Marshal.ReadInt32(buffer, header + 4);
                data[1].Add(reportSize);
                data[2].Add(count);
                for (int r = 0; r < count; r++)
                {
                    long value = 0;
                    for (int k = Math.Min(reportSize, 8) - 1; k >= 0; k--)
                        value = value << 8 | Marshal.ReadByte(buffer, header + 8 + r * reportSize + k);
                    data[3].Add(value);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return data;
        }
    }
}
