// The records, key tables and key sender this mouse shares with 036_ALROVAN's (same report set and codes).
global using KeyCode = ALROVAN.KeyCode;
global using DeviceState = ALROVAN.DeviceState;
global using PerformanceInfo = ALROVAN.PerformanceInfo;
global using VirtualKeys = ALROVAN.VirtualKeys;
using System;
using ElteVex_KeyTable = ElteVex.KeyTable;
using ALROVAN_KeyTable = ALROVAN.Define.KeyTable;

namespace P305
{
    /// <summary>
    /// Button and key tables of the mouse. The device codes are those that Protocol.ChangeKey writes and
    /// Protocol.GetKeyInfo reads back; 511 hands the button to the program, which plays the function itself
    /// (Protocol.TriggerButton).
    /// </summary>
    public class Define
    {
        public class KeyTable
        {
            // Buttons 1-9 in the order of the Buttons page, with their own functions (Buttons.ResetKeyChange).
            public static int[] MOUSE_KEY_CODE = { 496, 497, 498, 488, 489, 486, 487, 484, 485 };
            public static string[] MOUSE_NAME = { "Left Click", "Right Click", "Middle Click", "Scroll Up", "Scroll Down",
                                                  "DPI Up", "DPI Down", "Backward", "Forward" };

            // Keyboard keys [16, 8] (names, virtual-key codes, device codes) and multimedia keys.
            public static string[,] KEY_NAME = ALROVAN_KeyTable.KEY_NAME;
            public static int[,] VIRTUAL_KEY_CODE = ALROVAN_KeyTable.VIRTUAL_KEY_CODE;
            public static int[,] KEY_CODE = ALROVAN_KeyTable.KEY_CODE;
            public static string[] MULTIMEDIA = ALROVAN_KeyTable.MULTIMEDIA;
            public static int[] MULTIMEDIA_KEY_CODE = ALROVAN_KeyTable.MULTIMEDIA_KEY_CODE;

            // In the order that Protocol.TriggerButton plays them: Alt+F4, Win+D, Ctrl+X, Ctrl+C, Ctrl+V, Ctrl+Z.
            public static string[] WINDOWS_SHORTCUTS = { "Close Apps", "Show desktop", "Cut", "Copy", "Paste", "Undo" };

            // Modifier and other system keys (KeyAssignment.ParserKey): the name the dialog shows, the WPF Key name it
            // matches (Alt comes as Key.System) and the Windows virtual-key code, at the same index.
            public static string[] KEY_NAME_SYSTEM_KEY = { "Esc", "Tab", "Caps Lock", "L-Shift", "L-Ctrl", "L-Win", "L-Alt",
                "Backspace", "Enter", "R-Shift", "R-Ctrl", "R-Alt", "App", "Fn", "Ins", "Del", "Home", "End",
                "SysRq/PrtSc", "Scroll lock", "Pause/Break", "Page Up", "Page Down", "Num Lock", "Num Enter" };
            public static string[] KEY_NAME_SYSTEM_KEY_S = { "Escape", "Tab", "Capital", "LeftShift", "LeftCtrl", "LWin", "System",
                "Back", "Return", "RightShift", "RightCtrl", "System", "Apps", "Fn", "Insert", "Delete", "Home", "End",
                "Snapshot", "Scroll", "Pause", "PageUp", "Next", "NumLock", "Return" };
            public static int[] KEY_CODE_SYSTEM_KEY = ElteVex_KeyTable.KEY_CODE_SYSTEM_KEY;

            // The 79 keys that may end a key combination: their WPF Key names and virtual-key codes; the names shown
            // are the library's for the same virtual key.
            public static string[] KEY_NAME_COMBINE_KEY_NORMAL_S = {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V",
                "W", "X", "Y", "Z", "D0", "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9",
                "F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9", "F10", "F11", "F12",
                "Oem3", "OemMinus", "OemPlus", "Oem4", "Oem6", "Oem5", "Oem1", "Oem7", "OemComma", "OemPeriod", "Oem2",
                "Space", "Left", "Up", "Right", "Down",
                "NumPad0", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9",
                "Multiply", "Add", "Subtract", "Decimal", "Divide" };
            public static int[] KEY_CODE_COMBINE_KEY_NORMAL = {
                65, 66, 67, 68, 69, 70, 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 83, 84, 85, 86,
                87, 88, 89, 90, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57,
                112, 113, 114, 115, 116, 117, 118, 119, 120, 121, 122, 123,
                192, 189, 187, 219, 221, 220, 186, 222, 188, 190, 191,
                32, 37, 38, 39, 40,
                96, 97, 98, 99, 100, 101, 102, 103, 104, 105,
                106, 107, 109, 110, 111 };
            public static string[] KEY_NAME_COMBINE_KEY_NORMAL = Array.ConvertAll(KEY_CODE_COMBINE_KEY_NORMAL, KeyName);

            static string KeyName(int iVirtualKey)
            {
                for (int row = 0; row < VIRTUAL_KEY_CODE.GetLength(0); row++)
                    for (int col = 0; col < VIRTUAL_KEY_CODE.GetLength(1); col++)
                        if (VIRTUAL_KEY_CODE[row, col] == iVirtualKey)
                            return KEY_NAME[row, col];
                return string.Empty;
            }
        }

        // The entries of KeyAssignment.CbFunction, in order.
        public enum Function { MOUSE, KEYBOARD, MACRO, WINDOWS_SHORTCUTS, MULTIMEDIA }

        // A key combination holds up to three keys.
        public enum KeyboardComboKeyNumber { COMBO_COUNT = 3 }
    }

    // Protocol.SetPerformance types, in the order of the device's settings.
    public enum enPerformanceType { DPI1, DPI2, DPI3, DPI4, POLLING_RATE, BUTTON_RESPONSE, ANGLE_SNAPPING }
    public enum enPollingRate { RATE_125, RATE_250, RATE_500, RATE_1000 }
    public enum enBtnResponce { RESPONCE_12 = 2, RESPONCE_16, RESPONCE_20, RESPONCE_24, RESPONCE_28, RESPONCE_32 }
    public enum enAngleSnapping { CURVE, STRAIGHT_LINE }
    // The DPI stage the mouse reports (Performance.ChangeDPILed).
    public enum enDPI_LED { DPI1, DPI2, DPI3, DPI4 }

    // The one lighting zone: effect (Lighting.EFFECT order), brightness step 0-4 and colour.
    public class EffectInfo
    {
        public int iEffectIndex = 0;
        public int iBrightness = 0;
        public int iColorR = 0;
        public int iColorG = 0;
        public int iColorB = 0;
    }
}
