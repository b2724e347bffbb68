// The device records: 021_GladiusIIOriginCOD holds DeviceState, PerformanceInfo, CalibrationInfo, KeyCount and
// KeyCode (this mouse's buttons added below), 037_S54WL holds Power_WirelessInfo; the loading overlay is the host
// library's Animation.
global using DeviceState = GladiusII_Origin_COD.DeviceState;
global using PerformanceInfo = GladiusII_Origin_COD.PerformanceInfo;
global using CalibrationInfo = GladiusII_Origin_COD.CalibrationInfo;
global using KeyCount = GladiusII_Origin_COD.KeyCount;
global using Power_WirelessInfo = S54WL.Power_WirelessInfo;
global using Animation = ElteVex.Animation;

namespace P508
{
    /// <summary>The codes the buttons send: the family's record with this mouse's DPI and side buttons.</summary>
    public class KeyCode : GladiusII_Origin_COD.KeyCode
    {
        public int iDPI = 0;
        public int iLeftFront = 0;
        public int iLeftBack = 0;
    }

    /// <summary>The host's languages (MultiLang.getLanguageString), by their LCIDs.</summary>
    public enum LangType
    {
        English = 1033, Traditional_Chinese = 1028, Simplified_Chinese = 2052, French = 1036, Japanese = 1041,
        German = 1031, Italian = 1040, Korean = 1042, Portuguese = 1046, Russian = 1049, Spanish = 3082, Turkish = 1055
    }

    public class Define
    {
        /// <summary>
        /// Button and key tables of the Buttons page and KeyAssignment. The device codes are those Protocol.ChangeKey
        /// writes and Protocol.GetKeyInfo reads back; 0x1FF hands the button to the program, which plays the key
        /// combination, macro or shortcut itself (Protocol.TriggerButton).
        /// </summary>
        public class KeyTable
        {
            // Buttons 1-8 with their own codes (Buttons.ResetKeyChange), the mouse functions of KeyAssignment in
            // the same order; entry 9 is the code of a button that sends a key combination (Buttons.SaveChanged).
            public static int[] MOUSE_KEY_CODE = { 0x1F0, 0x1F1, 0x1F2, 0x1E8, 0x1E9, 0x1E6, 0x1E4, 0x1E5, 0, 0x1FF };
            public static string[] MOUSE_NAME = { "Left Click", "Right Click", "Middle Click", "Scroll Up", "Scroll Down",
                                                  "DPI Switch", "Backward", "Forward", "", "" };

            // Keyboard keys [16, 8]: names and Windows virtual-key codes from the host library, the device's code
            // for the key at the same place from 042_CymeRix.
            public static string[,] KEY_NAME = ElteVex.KeyTable.KEY_NAME;
            public static int[,] VIRTUAL_KEY_CODE = ElteVex.KeyTable.VIRTUAL_KEY_CODE;
            public static int[,] KEY_CODE = CymeRix.KeyTable.KEY_CODE;

            public static string[] MULTIMEDIA = CymeRix.KeyTable.MULTIMEDIA;
            public static int[] MULTIMEDIA_KEY_CODE = CymeRix.KeyTable.MULTIMEDIA_KEY_CODE;

            // In the order Protocol.TriggerButton plays them: Alt+F4, Win+D, Ctrl+X, Ctrl+C, Ctrl+V, Ctrl+Z.
            public static string[] WINDOWS_SHORTCUTS = { "Close Apps", "Show desktop", "Cut", "Copy", "Paste", "Undo" };
        }
    }
}
