namespace XA03
{
    /// <summary>
    /// The key tables this plug-in reads under one name: the 16x8 key codes and the key-assignment lists from
    /// 042_CymeRix's KeyTable, the UK names from the host library's KeyTable, the microphone-mute multimedia entry
    /// (index 7, which the key-assignment store and the mic-mute key use) and the map of the interface-3 key report.
    /// </summary>
    public static class KeyTable
    {
        public static int[,] KEY_CODE => CymeRix.KeyTable.KEY_CODE;
        public static string[,] KEY_NAME_UK => ElteVex.KeyTable.KEY_NAME_UK;
        public static string[] MOUSE_NAME => CymeRix.KeyTable.MOUSE_NAME;
        public static int[] MOUSE_KEY_CODE => CymeRix.KeyTable.MOUSE_KEY_CODE;
        public static string[] WINDOWS_SHORTCUTS => CymeRix.KeyTable.WINDOWS_SHORTCUTS;

        // Microphone mute sends no key code of its own: the plug-in mutes the microphone when the keyboard
        // reports the key (Protocol's interface-3 reader, MainPage.SetMute).
        public static string[] MULTIMEDIA = new string[] {
            "Volume Mute", "Volume Down", "Volume Up", "Next Track", "Previous Track", "Stop", "Play/Pause", "Microphone Mute" };
        public static int[] MULTIMEDIA_KEY_CODE = new int[] { 244, 245, 246, 243, 242, 241, 240, 0 };

        // The interface-3 key report: bytes 4..19 are the 16 columns of the key matrix, bit n of a byte is row n
        // (the layout of the 0x62 key-state reply). BIT_MAP_Y gives the column, BIT_MAP_X the row; the four
        // header bytes map to column 15, row 7, where the matrix has no key.
        public static int[,] BIT_MAP_Y = BitMap(false);
        public static int[,] BIT_MAP_X = BitMap(true);

        private static int[,] BitMap(bool bRow)
        {
            int[,] map = new int[20, 8];
            for (int i = 0; i < 20; i++)
                for (int v = 0; v < 8; v++)
                    map[i, v] = i < 4 ? (bRow ? 7 : 15) : (bRow ? v : i - 4);
            return map;
        }
    }
}
