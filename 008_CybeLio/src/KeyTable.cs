namespace CybeLio
{
    /// <summary>
    /// The key tables the pages read under one name: 046_XA02's (the base 16x8 key codes, names and key-assignment
    /// lists of 042, the host library's localized layouts, and the Czech, Swiss and Western Balkan layouts), with the
    /// Windows shortcuts in the order of WINDOWS_SHORTCUTS.
    /// </summary>
    public static class KeyTable
    {
        public enum WinShortcuts { Win_D, Alt_Tab, Alt_F4, Ctrl_X, Ctrl_C, Ctrl_V }

        public static string[,] KEY_NAME => XA02.KeyTable.KEY_NAME;
        public static int[,] KEY_CODE => XA02.KeyTable.KEY_CODE;
        public static int[,] VIRTUAL_KEY_CODE => XA02.KeyTable.VIRTUAL_KEY_CODE;
        public static string[] MOUSE_NAME => XA02.KeyTable.MOUSE_NAME;
        public static int[] MOUSE_KEY_CODE => XA02.KeyTable.MOUSE_KEY_CODE;
        public static string[] MULTIMEDIA => XA02.KeyTable.MULTIMEDIA;
        public static int[] MULTIMEDIA_KEY_CODE => XA02.KeyTable.MULTIMEDIA_KEY_CODE;
        public static string[] KEY_ASSIGNMENT_MODE => XA02.KeyTable.KEY_ASSIGNMENT_MODE;
        public static string[] WINDOWS_SHORTCUTS => XA02.KeyTable.WINDOWS_SHORTCUTS;

        public static string[,] KEY_NAME_UK => XA02.KeyTable.KEY_NAME_UK;
        public static string[,] KEY_NAME_DE => XA02.KeyTable.KEY_NAME_DE;
        public static string[,] KEY_NAME_ES => XA02.KeyTable.KEY_NAME_ES;
        public static string[,] KEY_NAME_FR => XA02.KeyTable.KEY_NAME_FR;
        public static string[,] KEY_NAME_HU => XA02.KeyTable.KEY_NAME_HU;
        public static string[,] KEY_NAME_IT => XA02.KeyTable.KEY_NAME_IT;
        public static string[,] KEY_NAME_NO => XA02.KeyTable.KEY_NAME_NO;
        public static string[,] KEY_NAME_PT => XA02.KeyTable.KEY_NAME_PT;
        public static string[,] KEY_NAME_TR => XA02.KeyTable.KEY_NAME_TR;
        public static string[,] KEY_NAME_CZ => XA02.KeyTable.KEY_NAME_CZ;
        public static string[,] KEY_NAME_SW => XA02.KeyTable.KEY_NAME_SW;
        public static string[,] KEY_NAME_WB => XA02.KeyTable.KEY_NAME_WB;
        public static int[,] VIRTUAL_KEY_CODE_UK => XA02.KeyTable.VIRTUAL_KEY_CODE_UK;
        public static int[,] VIRTUAL_KEY_CODE_DE => XA02.KeyTable.VIRTUAL_KEY_CODE_DE;
        public static int[,] VIRTUAL_KEY_CODE_ES => XA02.KeyTable.VIRTUAL_KEY_CODE_ES;
        public static int[,] VIRTUAL_KEY_CODE_FR => XA02.KeyTable.VIRTUAL_KEY_CODE_FR;
        public static int[,] VIRTUAL_KEY_CODE_HU => XA02.KeyTable.VIRTUAL_KEY_CODE_HU;
        public static int[,] VIRTUAL_KEY_CODE_IT => XA02.KeyTable.VIRTUAL_KEY_CODE_IT;
        public static int[,] VIRTUAL_KEY_CODE_NO => XA02.KeyTable.VIRTUAL_KEY_CODE_NO;
        public static int[,] VIRTUAL_KEY_CODE_PT => XA02.KeyTable.VIRTUAL_KEY_CODE_PT;
        public static int[,] VIRTUAL_KEY_CODE_TR => XA02.KeyTable.VIRTUAL_KEY_CODE_TR;
        public static int[,] VIRTUAL_KEY_CODE_SW => XA02.KeyTable.VIRTUAL_KEY_CODE_SW;
        public static int[,] VIRTUAL_KEY_CODE_WB => XA02.KeyTable.VIRTUAL_KEY_CODE_WB;
    }
}
