using ALROVAN_KeyTable = ALROVAN.Define.KeyTable;

namespace EVSATEC
{
    /// <summary>
    /// Button and key code tables of the mouse, and the language codes MultiLang reads. The device codes are those that
    /// Protocol.ChangeKey writes and Protocol.GetKeyInfo reads back.
    /// </summary>
    public class Define
    {
        public class KeyTable
        {
            // Buttons 1-8 in the order of the Buttons page, each with its own code (Buttons.ResetKeyChange); the index is
            // also the one into KeyAssignment.CbMouseFunction. Entry 8 names no function of this mouse; entry 9 (511) hands
            // the button to the program, which plays the key combination, macro or Windows shortcut (Protocol.TriggerButton).
            public static int[] MOUSE_KEY_CODE = { 496, 497, 498, 488, 489, 486, 484, 485, 0, 511 };
            public static string[] MOUSE_NAME = { "Left Click", "Right Click", "Middle Click", "Scroll Up", "Scroll Down",
                                                  "DPI Switch", "Backward", "Forward", "", "" };

            // Keyboard keys [16, 8] (names, virtual-key codes, device codes), multimedia keys and Windows shortcuts: the
            // tables of the same mouse family in 036_ALROVAN.
            public static string[,] KEY_NAME = ALROVAN_KeyTable.KEY_NAME;
            public static int[,] VIRTUAL_KEY_CODE = ALROVAN_KeyTable.VIRTUAL_KEY_CODE;
            public static int[,] KEY_CODE = ALROVAN_KeyTable.KEY_CODE;
            public static string[] MULTIMEDIA = ALROVAN_KeyTable.MULTIMEDIA;
            public static int[] MULTIMEDIA_KEY_CODE = ALROVAN_KeyTable.MULTIMEDIA_KEY_CODE;
            public static string[] WINDOWS_SHORTCUTS = ALROVAN_KeyTable.WINDOWS_SHORTCUTS;
        }

        // The language codes (LCID) the host hands to MainPage.LoadMultiLanguages.
        public enum LanguageCode
        {
            English = 1033, TraditionalChinese = 1028, SimplifiedChinese = 2052, French = 1036, Japanese = 1041, Geman = 1031,
            Italian = 1040, Korean = 1042, Portuguese = 1046, Russian = 1049, Spanish = 3082, Turkish = 1055
        }
    }
}
