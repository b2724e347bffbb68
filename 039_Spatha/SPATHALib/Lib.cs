using System;

namespace SPATHALib
{
    /*
     * The plug-in's reports (64 bytes, command in [0]) against the mouse's memory, over Functions' transport. As in
     * 004_EvolveLib's Lib: LoadSettings reads the memory in settings mode with the 0x13 block read and the current
     * profile from 0x19; setting reports change the copy of the current profile; 0x72 writes each changed byte and
     * takes the mouse back out of settings mode; a button holds a 5-byte key record (KeyRecords) at 79 + 5 * slot of
     * its profile, 0x06 when it runs its macro; a macro (event count, repeat count, then per event type 1 press,
     * 2 release, 3 delay and value low, high) at 0x1800 + 0x200 * slot onwards.
     * Chosen here for the Spatha's own memory map (6 profiles of 14 buttons and 3 lighting areas, which the Evolve's
     * 256-byte profile of 10 slots cannot hold): profile p takes PROFILE_SIZE bytes at 0x100 + p * PROFILE_SIZE, the
     * slot of a button is its place in BUTTONS, the macros of profile p start at 0x1800 + p * 14 * 0x200, and a
     * profile keeps calibration (enabled, mode 0 preset / 1 manual / 0xFF off, surface, lift-off distance) at 0x40,
     * power (sleep, blink) at 0x44 and lighting, 3 areas (logo, scroll wheel, base) x 0x34 bytes (effect, then bytes
     * 4-53 of report 0x20), at 0x100.
     */
    public class Lib
    {
        public const int PROFILE_COUNT = 6;
        public const int PROFILE_BASE = 0x100, PROFILE_SIZE = 0x200;
        public const int BUTTON_COUNT = 14;
        public const int KEYS = 79, CALIBRATION = 0x40, POWER = 0x44, LIGHTING = 0x100, AREA_SIZE = 0x34;
        public const int MACRO_BASE = 0x1800, MACRO_SIZE = 0x200;

        // The 14 buttons' own codes (004's ButtonDefine; 490, 491 chosen), in slot order.
        public static readonly int[] BUTTONS = { 496, 497, 498, 488, 489, 485, 483, 484, 480, 253, 252, 251, 490, 491 };
        // Top buttons of the plug-in's button info 1 (slots 0-7) and side buttons of button info 2 (slots 0-5).
        private static readonly int[] TOP_BUTTONS = { 0, 1, 2, 12, 13, 5, 3, 4 };
        private static readonly int[] SIDE_BUTTONS = { 6, 7, 8, 9, 10, 11 };

        private static int NowProfile = 0;
        private static byte[] ProfileData = new byte[0x1000];
        private static byte[] ProfileDataTemp = new byte[0x1000];

        public delegate void ReadData(string strDevicePath, byte[] byteIn);

        // The answer handed to readData: the report with [1] = 1 when the mouse took it, else 0.
        public static void WriteData(string strDevicePath, byte[] byteOut, ReadData readData)
        {
            byte[] byteIn = (byte[])byteOut.Clone();
            bool bDone = true;
            int now = PROFILE_BASE + NowProfile * PROFILE_SIZE;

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
                    int button = Array.IndexOf(BUTTONS, byteOut[4] + byteOut[5] * 256);
                    if (button < 0)
                        bDone = false;
                    else
                        KeyRecords.Record(byteOut[6] + byteOut[7] * 256, byteOut[8] + byteOut[9] * 256, byteOut[10] + byteOut[11] * 256)
                            .CopyTo(ProfileData, now + KEYS + 5 * button);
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
                case 0x6F: // battery: [4] = 1 when read, [5] charging, [6] level
                    byte[] level = Functions.ReadByte(strDevicePath, 0x1a), charging = Functions.ReadByte(strDevicePath, 0x1b);
                    bDone = level[0] == 0xb0 && charging[0] == 0xb0;
                    byteIn[4] = (byte)(bDone ? 1 : 0);
                    byteIn[5] = charging[4];
                    byteIn[6] = level[4];
                    break;
                case 0x71: // profile [3] becomes the current one: address 0x19 keeps the profile count in its high nibble
                    byte[] answer = Functions.ReadByte(strDevicePath, 0x19);
                    bDone = byteOut[3] < PROFILE_COUNT && answer[0] == 0xb0 && answer[2] == 0x19
                        && Functions.WriteByte(strDevicePath, 0x19, (byte)((answer[4] & 0xf0) | byteOut[3]));
                    if (bDone)
                        NowProfile = byteOut[3];
                    break;
                case 0x72: // save the current profile
                    for (int i = now; i < now + PROFILE_SIZE && bDone; i++)
                    {
                        if (ProfileData[i] == ProfileDataTemp[i])
                            continue;
                        bDone = Functions.WriteByte(strDevicePath, i, ProfileData[i]);
                        if (bDone)
                            ProfileDataTemp[i] = ProfileData[i];
                    }
                    Functions.SetFeature(new byte[] { 0x0c, 0xc4, 0x14, 0x00, 0x01, 0x01 }, strDevicePath);
                    break;
                default:
                    bDone = false;
                    break;
            }

            byteIn[1] = (byte)(bDone ? 0x01 : 0x00);
            readData(strDevicePath, byteIn);
        }

        // Reads the mouse's memory into the plug-in's settings reports of the current profile; false when it cannot be read.
        public static bool LoadSettings(string strDevicePath, out byte[] byteButtonsInfo1, out byte[] byteButtonsInfo2,
            out byte[] byteLightingInfo_Logo, out byte[] byteLightingInfo_ScrollWheel, out byte[] byteLightingInfo_SideButton,
            out byte[] byteCalibrationInfo, out byte[] bytePowerInfo)
        {
            Functions.SetFeature(new byte[] { 0x0c, 0xc4, 0x14, 0x00, 0x02, 0x00 }, strDevicePath);
            bool bRead = true;
            byte[][] blocks = new byte[2][];
            for (byte i = 0; i < 2 && bRead; i++)
            {
                blocks[i] = Functions.HIDSetFeature(new byte[] { 0x0c, 0xc4, 0x13, i, 0x00 }, strDevicePath, 14, 1000);
                bRead = blocks[i][0] == 0xb0;
            }
            byte[] profile = Functions.ReadByte(strDevicePath, 0x19);
            bRead &= profile[0] == 0xb0 && profile[2] == 0x19;
            Functions.SetFeature(new byte[] { 0x0c, 0xc4, 0x14, 0x00, 0x01, 0x01 }, strDevicePath);
            if (bRead)
            {
                for (int i = 0; i < 2; i++)
                {
                    Array.Copy(blocks[i], 4, ProfileData, 2048 * i, 2048);
                    Array.Copy(blocks[i], 4, ProfileDataTemp, 2048 * i, 2048);
                }
                NowProfile = Math.Min(profile[4] & 0x0f, PROFILE_COUNT - 1);
            }
            int now = PROFILE_BASE + NowProfile * PROFILE_SIZE;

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
            {
                int[] codes = KeyRecords.Codes(ProfileData, now + KEYS + 5 * buttons[slot]);
                for (int k = 0; k < 3; k++)
                {
                    info[4 + slot * 6 + 2 * k] = (byte)(codes[k] % 256);
                    info[5 + slot * 6 + 2 * k] = (byte)(codes[k] / 256);
                }
            }
            return info;
        }

        // Writes a .GMAC macro (lines "...Press...,vk", "...Release...,vk", "...Delay...,ms", then the repeat count)
        // for the button with code byteTargetKeyCode, and makes the button run it.
        public static bool setMacro(string strDevicePath, int byteTargetKeyCode, string[] strMacroData)
        {
            int button = Array.IndexOf(BUTTONS, byteTargetKeyCode);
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

            int address = MACRO_BASE + (NowProfile * BUTTON_COUNT + button) * MACRO_SIZE;
            for (int i = 0; i < 2 + count * 3; i++)
                if (!Functions.WriteByte(strDevicePath, address + i, macro[i]))
                    return false;

            int now = PROFILE_BASE + NowProfile * PROFILE_SIZE;
            Array.Clear(ProfileData, now + KEYS + 5 * button, 5);
            ProfileData[now + KEYS + 5 * button] = 0x06;
            return true;
        }
    }
}
