namespace IxdaDex
{
    /// <summary>
    /// The key tables the pages read under one name: the base 16x8 key codes, names and key-assignment lists
    /// from 042_CymeRix's KeyTable, and the localized layouts from the host library's KeyTable.
    /// (The Czech, Swiss and Western Balkan layouts stand in no part: those keyboards use the base names and codes.)
    /// </summary>
    public static class KeyTable
    {
        public static string[,] KEY_NAME => CymeRix.KeyTable.KEY_NAME;
        public static int[,] KEY_CODE => CymeRix.KeyTable.KEY_CODE;
        public static int[,] VIRTUAL_KEY_CODE => CymeRix.KeyTable.VIRTUAL_KEY_CODE;
        public static string[] MOUSE_NAME => CymeRix.KeyTable.MOUSE_NAME;
        public static int[] MOUSE_KEY_CODE => CymeRix.KeyTable.MOUSE_KEY_CODE;
        public static string[] MULTIMEDIA => CymeRix.KeyTable.MULTIMEDIA;
        public static int[] MULTIMEDIA_KEY_CODE => CymeRix.KeyTable.MULTIMEDIA_KEY_CODE;
        public static string[] KEY_ASSIGNMENT_MODE => CymeRix.KeyTable.KEY_ASSIGNMENT_MODE;
        public static string[] WINDOWS_SHORTCUTS => CymeRix.KeyTable.WINDOWS_SHORTCUTS;

        public static string[,] KEY_NAME_UK => ElteVex.KeyTable.KEY_NAME_UK;
        public static string[,] KEY_NAME_DE => ElteVex.KeyTable.KEY_NAME_DE;
        public static string[,] KEY_NAME_ES => ElteVex.KeyTable.KEY_NAME_ES;
        public static string[,] KEY_NAME_FR => ElteVex.KeyTable.KEY_NAME_FR;
        public static string[,] KEY_NAME_HU => ElteVex.KeyTable.KEY_NAME_HU;
        public static string[,] KEY_NAME_IT => ElteVex.KeyTable.KEY_NAME_IT;
        public static string[,] KEY_NAME_NO => ElteVex.KeyTable.KEY_NAME_NO;
        public static string[,] KEY_NAME_PT => ElteVex.KeyTable.KEY_NAME_PT;
        public static string[,] KEY_NAME_TR => ElteVex.KeyTable.KEY_NAME_TR;
        public static int[,] VIRTUAL_KEY_CODE_UK => ElteVex.KeyTable.VIRTUAL_KEY_CODE_UK;
        public static int[,] VIRTUAL_KEY_CODE_DE => ElteVex.KeyTable.VIRTUAL_KEY_CODE_DE;
        public static int[,] VIRTUAL_KEY_CODE_ES => ElteVex.KeyTable.VIRTUAL_KEY_CODE_ES;
        public static int[,] VIRTUAL_KEY_CODE_FR => ElteVex.KeyTable.VIRTUAL_KEY_CODE_FR;
        public static int[,] VIRTUAL_KEY_CODE_HU => ElteVex.KeyTable.VIRTUAL_KEY_CODE_HU;
        public static int[,] VIRTUAL_KEY_CODE_IT => ElteVex.KeyTable.VIRTUAL_KEY_CODE_IT;
        public static int[,] VIRTUAL_KEY_CODE_NO => ElteVex.KeyTable.VIRTUAL_KEY_CODE_NO;
        public static int[,] VIRTUAL_KEY_CODE_PT => ElteVex.KeyTable.VIRTUAL_KEY_CODE_PT;
        public static int[,] VIRTUAL_KEY_CODE_TR => ElteVex.KeyTable.VIRTUAL_KEY_CODE_TR;
    }
}
