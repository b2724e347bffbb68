namespace XA02
{
    /// <summary>
    /// The key tables the pages read under one name: the base 16x8 key codes, names and key-assignment lists from
    /// 042_CymeRix's KeyTable, the localized layouts from the host library's KeyTable, and the three QWERTZ layouts no
    /// table in the tree holds (Czech, Swiss, Western Balkan): the German table with their own labels, and for their
    /// virtual keys the German codes of the same keys.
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
        public static int[,] VIRTUAL_KEY_CODE_SW => ElteVex.KeyTable.VIRTUAL_KEY_CODE_DE;
        public static int[,] VIRTUAL_KEY_CODE_WB => ElteVex.KeyTable.VIRTUAL_KEY_CODE_DE;

        // (declared before the tables built from it: static fields start in this order)
        private static readonly int[,] RELABELED = { { 0, 1 }, { 0, 6 }, { 0, 7 }, { 1, 1 }, { 2, 1 }, { 3, 1 }, { 4, 1 }, { 5, 1 },
            { 6, 1 }, { 7, 1 }, { 8, 1 }, { 9, 1 }, { 10, 1 }, { 9, 2 }, { 10, 2 }, { 8, 3 }, { 9, 3 }, { 10, 3 }, { 3, 6 }, { 8, 4 } };

        // The labels that differ from German: the key left of 1, the number row, the keys right of P, L and the left
        // Shift's neighbour, and the key left of the right Shift ([col,row] as in the tables).
        public static readonly string[,] KEY_NAME_CZ = Relabel(";", "+", "ě", "š", "č", "ř", "ž", "ý", "á", "í", "é", "=", "´", "ú", ")", "ů", "§", "¨", "\\", "-");
        public static readonly string[,] KEY_NAME_SW = Relabel("§", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "'", "^", "Ü", "¨", "Ö", "Ä", "$", "<", "-");
        public static readonly string[,] KEY_NAME_WB = Relabel("¸", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "'", "+", "Š", "Đ", "Č", "Ć", "Ž", "<", "-");

        private static string[,] Relabel(params string[] labels)
        {
            string[,] table = (string[,])ElteVex.KeyTable.KEY_NAME_DE.Clone();
            for (int i = 0; i < labels.Length; i++)
                table[RELABELED[i, 0], RELABELED[i, 1]] = labels[i];
            return table;
        }
    }
}
