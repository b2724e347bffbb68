using ALROVAN_KeyTable = ALROVAN.Define.KeyTable;

namespace P506
{
    public class Define
    {
        /// <summary>
        /// Button and key tables of the Buttons page and KeyAssignment. The device codes are those Protocol.ChangeKey
        /// writes and Protocol.GetKeyInfo reads back; 511 hands the button to the program, which plays the key
        /// combination, macro or Windows shortcut itself (Protocol.TriggerButton).
        /// </summary>
        public class KeyTable
        {
            // Buttons 1-5 and, at 6 and 7, the side buttons 6 and 7 with their own codes (Buttons.ResetKeyChange); the
            // index is also the one into KeyAssignment.CbMouseFunction. Entry 9 is the code of a button that sends a
            // key combination (Buttons.SaveChanged).
            public static int[] MOUSE_KEY_CODE = { 496, 497, 498, 488, 489, 486, 484, 485, 0, 511 };
            public static string[] MOUSE_NAME = { "Left Click", "Right Click", "Middle Click", "Scroll Up", "Scroll Down",
                                                  "DPI Switch", "Backward", "Forward", "", "" };

            // Keyboard keys [16, 8] (names, virtual-key codes, device codes), multimedia keys and Windows shortcuts:
            // the tables of the same mouse family in 036_ALROVAN.
            public static string[,] KEY_NAME = ALROVAN_KeyTable.KEY_NAME;
            public static int[,] VIRTUAL_KEY_CODE = ALROVAN_KeyTable.VIRTUAL_KEY_CODE;
            public static int[,] KEY_CODE = ALROVAN_KeyTable.KEY_CODE;
            public static string[] MULTIMEDIA = ALROVAN_KeyTable.MULTIMEDIA;
            public static int[] MULTIMEDIA_KEY_CODE = ALROVAN_KeyTable.MULTIMEDIA_KEY_CODE;
            public static string[] WINDOWS_SHORTCUTS = ALROVAN_KeyTable.WINDOWS_SHORTCUTS;
        }
    }
}
