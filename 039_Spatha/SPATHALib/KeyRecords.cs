using System;

namespace SPATHALib
{
    /*
     * The family's 5-byte key records, as 004_EvolveLib's Lib and Functions write and read them, and the key codes
     * (004's ButtonDefine, high * 256 + low) the pages give: type 0x02 keyboard [1] modifier bits (224-231) [2..4] HID
     * usages (4-103), a Windows shortcut 499-504 being its modifier and key; 0x03 media (240-246) [2] consumer usage;
     * 0x04 mouse [1] 0x01 [2] function (its place in MOUSE + 1); 0x06 macro; 0x00 disabled (DISABLE 511). Chosen here,
     * as 004 has none: the Spatha's Button 13, Button 14 and Profile Switch (490-492), functions 18-20.
     * Built into SPATHALib and, by link, into 038's SICA.
     */
    internal static class KeyRecords
    {
        // The functions of key records of type 0x04: 004's order, then Button 13, Button 14, Profile Switch.
        private static readonly int[] MOUSE = { 496, 497, 498, 484, 483, 480, 481, 482, 253, 252, 251, 250, 485, 488, 489, 486, 487, 490, 491, 492 };
        private static readonly byte[] MEDIA = { 0xCD, 0xB7, 0xB6, 0xB5, 0xE2, 0xEA, 0xE9 };   // 240 PlayPause .. 246 volume up
        // The Windows shortcuts 499-504 as 004's Lib writes them: modifier, key.
        private static readonly byte[,] SHORTCUTS = { { 0x04, 0x3d }, { 0x08, 0x07 }, { 0x01, 0x1b }, { 0x01, 0x06 }, { 0x01, 0x19 }, { 0x01, 0x1d } };
        private const int DISABLE = 511;

        // The key record of codes A, B, C (high * 256 + low); zeros (disabled) for DISABLE and codes without a record.
        public static byte[] Record(int a, int b, int c)
        {
            byte[] record = new byte[5];
            if (a >= 499 && a <= 504)
            {
                record[0] = 0x02;
                record[1] = SHORTCUTS[a - 499, 0];
                record[2] = SHORTCUTS[a - 499, 1];
            }
            else if (Array.IndexOf(MOUSE, a) >= 0)
            {
                record[0] = 0x04;
                record[1] = 0x01;
                record[2] = (byte)(Array.IndexOf(MOUSE, a) + 1);
            }
            else if (a >= 240 && a <= 246)
            {
                record[0] = 0x03;
                record[2] = MEDIA[a - 240];
            }
            else
            {
                int n = 2;
                foreach (int code in new[] { a, b, c })
                {
                    if (code >= 224 && code <= 231)
                        record[1] |= (byte)(1 << (code - 224));
                    else if (code >= 4 && code <= 103)
                        record[n++] = (byte)code;
                }
                if (record[1] != 0 || n > 2)
                    record[0] = 0x02;
            }
            return record;
        }

        // The codes A, B, C (0 = none) of a key record, as the pages read them; a macro's are zeros.
        public static int[] Codes(byte[] data, int offset)
        {
            int[] codes = new int[3];
            int n = 0;
            switch (data[offset])
            {
                case 0x02:
                    for (int s = 0; s < SHORTCUTS.GetLength(0); s++)
                        if (data[offset + 1] == SHORTCUTS[s, 0] && data[offset + 2] == SHORTCUTS[s, 1] && data[offset + 3] == 0 && data[offset + 4] == 0)
                        {
                            codes[0] = 499 + s;
                            return codes;
                        }
                    for (int bit = 0; bit < 8 && n < 3; bit++)
                        if ((data[offset + 1] & (1 << bit)) != 0)
                            codes[n++] = 224 + bit;
                    for (int k = 2; k < 5 && n < 3; k++)
                        if (data[offset + k] != 0)
                            codes[n++] = data[offset + k];
                    break;
                case 0x03:
                    codes[0] = Array.IndexOf(MEDIA, data[offset + 2]) >= 0 ? 240 + Array.IndexOf(MEDIA, data[offset + 2]) : DISABLE;
                    break;
                case 0x04:
                    codes[0] = data[offset + 2] >= 1 && data[offset + 2] <= MOUSE.Length ? MOUSE[data[offset + 2] - 1] : DISABLE;
                    break;
                case 0x06:
                    break;
                default:
                    codes[0] = DISABLE;
                    break;
            }
            return codes;
        }
    }
}
