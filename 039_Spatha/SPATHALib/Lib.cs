using System;

namespace SPATHALib
{
    /*
     * The plug-in's reports (64 bytes, command in [0]) against the mouse's settings memory. Each of the 6
     * profiles takes PROFILE_SIZE bytes at profile * PROFILE_SIZE:
     *   0x00  14 buttons x 6 bytes: three assigned codes (low, high), in button order (button code 0x1F0 + i)
     *   0x54  calibration: enabled, mode (0 preset surface, 1 manual, 0xFF off), surface, lift-off distance
     *   0x58  power: sleep, blink
     *   0x60  lighting, 3 areas (logo, scroll wheel, base) x 0x34 bytes: effect, then bytes 4-53 of report 0x20
     * Macros: MACRO_BASE + (profile * 14 + button) * 0x100: event count, repeat count, then per event
     * type (1 press, 2 release, 3 delay) and value (low, high). A button running its macro holds code 0x200 + button.
     * Setting reports change the copy of the current profile; 0x72 writes what changed to the mouse.
     */
    public class Lib
    {
        public const int PROFILE_COUNT = 6;
        public const int PROFILE_SIZE = 0x100;
        public const int BUTTON_COUNT = 14;
        public const int CALIBRATION = 0x54, POWER = 0x58, LIGHTING = 0x60, AREA_SIZE = 0x34;
        public const int MACRO_BASE = 0x800, MACRO_SIZE = 0x100;

        // Top buttons of the plug-in's button info 1 (slots 0-7) and side buttons of button info 2 (slots 0-5).
        private static readonly int[] TOP_BUTTONS = { 0, 1, 2, 12, 13, 5, 3, 4 };
        private static readonly int[] SIDE_BUTTONS = { 6, 7, 8, 9, 10, 11 };

        private static int NowProfile = 0;
        private static byte[] ProfileData = new byte[PROFILE_COUNT * PROFILE_SIZE];
        private static byte[] ProfileDataTemp = new byte[PROFILE_COUNT * PROFILE_SIZE];

        public delegate void ReadData(string strDevicePath, byte[] byteIn);

        private static int ButtonIndex(int iLow, int iHigh)
        {
            int index = iHigh * 256 + iLow - 0x1F0;
            return index >= 0 && index < BUTTON_COUNT ? index : -1;
        }

        // The answer handed to readData: the report with [1] = 1 when the mouse took it, else 0.
        public static void WriteData(string strDevicePath, byte[] byteOut, ReadData readData)
        {
            byte[] byteIn = (byte[])byteOut.Clone();
            bool bDone = true;
            int now = NowProfile * PROFILE_SIZE;

            switch (byteOut[0])
            {
                case 0x20: // lighting: area [1] (0 all), effect [2], settings [4..53]
                    for (int area = 0; area < 3; area++)
                    {
                        if (byteOut[1] != 0 && byteOut[1] != area + 1)
                            continue;
                        ProfileData[now + LIGHTING + area * AREA_SIZE] = byteOut[2];
                        Array.Copy(byteOut, 4, ProfileData, now + LIGHTING + area * AREA_SIZE + 1, 50);
                    }
                    break;
                case 0x30: // sleep [4], blink [5]
                    ProfileData[now + POWER] = byteOut[4];
                    ProfileData[now + POWER + 1] = byteOut[5];
                    break;
                case 0x43: // button [4..5] gets the codes [6..11]
                    int button = ButtonIndex(byteOut[4], byteOut[5]);
                    if (button < 0)
                        bDone = false;
                    else
                        Array.Copy(byteOut, 6, ProfileData, now + button * 6, 6);
                    break;
                case 0x50: // calibration: mode [2], surface [4], distance [5]
                    ProfileData[now + CALIBRATION] = (byte)(byteOut[2] == 0xFF ? 0 : 1);
                    ProfileData[now + CALIBRATION + 1] = byteOut[2];
                    if (byteOut[2] == 0x00)
                    {
                        ProfileData[now + CALIBRATION + 2] = byteOut[4];
                        ProfileData[now + CALIBRATION + 3] = byteOut[5];
                    }
                    break;
                case 0x6F: // battery
                    byte[] battery = Functions.HIDSetFeature(strDevicePath, new byte[] { 0x06 });
                    if (battery == null)
                        bDone = false;
                    else
                        Array.Copy(battery, 4, byteIn, 4, 3);
                    break;
                case 0x71: // profile [3] becomes the current one
                    bDone = byteOut[3] < PROFILE_COUNT && Functions.HIDSetFeature(strDevicePath, new byte[] { 0x05, byteOut[3] }) != null;
                    if (bDone)
                        NowProfile = byteOut[3];
                    break;
                case 0x72: // save the current profile
                    for (int i = 0; i < PROFILE_SIZE; i += Functions.DATA_SIZE)
                    {
                        int n = Math.Min(Functions.DATA_SIZE, PROFILE_SIZE - i);
                        bool bChanged = false;
                        for (int j = now + i; j < now + i + n; j++)
                            bChanged |= ProfileData[j] != ProfileDataTemp[j];
                        if (!bChanged)
                            continue;
                        if (!Functions.WriteMemory(strDevicePath, now + i, ProfileData, now + i, n))
                        {
                            bDone = false;
                            break;
                        }
                        Array.Copy(ProfileData, now + i, ProfileDataTemp, now + i, n);
                    }
                    break;
                default:
                    bDone = false;
                    break;
            }

            byteIn[1] = (byte)(bDone ? 0x01 : 0x00);
            readData(strDevicePath, byteIn);
        }

        // Reads the current profile from the mouse into the plug-in's settings reports; false when it cannot be read.
        public static bool LoadSettings(string strDevicePath, out byte[] byteButtonsInfo1, out byte[] byteButtonsInfo2,
            out byte[] byteLightingInfo_Logo, out byte[] byteLightingInfo_ScrollWheel, out byte[] byteLightingInfo_SideButton,
            out byte[] byteCalibrationInfo, out byte[] bytePowerInfo)
        {
            int now = NowProfile * PROFILE_SIZE;
            byte[] data = Functions.ReadMemory(strDevicePath, now, PROFILE_SIZE);
            bool bRead = data != null;
            if (bRead)
            {
                Array.Copy(data, 0, ProfileData, now, PROFILE_SIZE);
                Array.Copy(data, 0, ProfileDataTemp, now, PROFILE_SIZE);
            }

            byteButtonsInfo1 = ButtonsInfo(0x01, TOP_BUTTONS, now);
            byteButtonsInfo2 = ButtonsInfo(0x02, SIDE_BUTTONS, now);

            byte[][] lighting = new byte[3][];
            for (int area = 0; area < 3; area++)
            {
                lighting[area] = new byte[64];
                lighting[area][0] = (byte)(area + 1);
                lighting[area][1] = ProfileData[now + LIGHTING + area * AREA_SIZE];
                Array.Copy(ProfileData, now + LIGHTING + area * AREA_SIZE + 1, lighting[area], 4, 50);
            }
            byteLightingInfo_Logo = lighting[0];
            byteLightingInfo_ScrollWheel = lighting[1];
            byteLightingInfo_SideButton = lighting[2];

            byteCalibrationInfo = new byte[64];
            Array.Copy(ProfileData, now + CALIBRATION, byteCalibrationInfo, 4, 4);
            bytePowerInfo = new byte[64];
            Array.Copy(ProfileData, now + POWER, bytePowerInfo, 4, 2);
            return bRead;
        }

        private static byte[] ButtonsInfo(byte byteIndex, int[] buttons, int now)
        {
            byte[] info = new byte[64];
            info[0] = byteIndex;
            for (int slot = 0; slot < buttons.Length; slot++)
                Array.Copy(ProfileData, now + buttons[slot] * 6, info, 4 + slot * 6, 6);
            return info;
        }

        // Writes a .GMAC macro (lines "...Press...,vk", "...Release...,vk", "...Delay...,ms", then the repeat count)
        // for the button with code byteTargetKeyCode, and makes the button run it.
        public static bool setMacro(string strDevicePath, int byteTargetKeyCode, string[] strMacroData)
        {
            int button = ButtonIndex(byteTargetKeyCode % 256, byteTargetKeyCode / 256);
            if (button < 0 || strMacroData.Length == 0)
                return false;

            byte[] macro = new byte[MACRO_SIZE];
            int count = 0;
            for (int i = 0; i < strMacroData.Length - 1 && 2 + count * 3 + 3 <= MACRO_SIZE; i++)
            {
                string line = strMacroData[i].Trim();
                int type = line.IndexOf("Press") > -1 ? 1 : line.IndexOf("Release") > -1 ? 2 : line.IndexOf("Delay") > -1 ? 3 : 0;
                if (type == 0)
                    continue;
                int value = Convert.ToInt32(line.Substring(line.LastIndexOf(',') + 1).Trim());
                macro[2 + count * 3] = (byte)type;
                macro[3 + count * 3] = (byte)(value % 256);
                macro[4 + count * 3] = (byte)(value / 256);
                count++;
            }
            macro[0] = (byte)count;
            macro[1] = Convert.ToByte(strMacroData[strMacroData.Length - 1].Trim());

            if (!Functions.WriteMemory(strDevicePath, MACRO_BASE + (NowProfile * BUTTON_COUNT + button) * MACRO_SIZE, macro, 0, 2 + count * 3))
                return false;

            int now = NowProfile * PROFILE_SIZE;
            Array.Clear(ProfileData, now + button * 6, 6);
            ProfileData[now + button * 6] = (byte)button;
            ProfileData[now + button * 6 + 1] = 0x02;
            return true;
        }
    }
}
