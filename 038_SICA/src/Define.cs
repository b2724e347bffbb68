// The codes the buttons send: the mouse family's record in 021_GladiusIIOriginCOD.
global using KeyCode = GladiusII_Origin_COD.KeyCode;

namespace SICA
{
    /// <summary>
    /// Button and key tables of the Buttons page and KeyAssignment. A button holds three 2-byte codes (low, high),
    /// as reports 0x42/0x43 write them and Protocol.LoadSettings reads them back: the family's key codes of
    /// 004_EvolveLib's ButtonDefine (high * 256 + low): keyboard keys are HID usages (modifiers 224-231), multimedia
    /// keys 240-246, mouse functions 480-498 and 250-253, Windows shortcuts 499-504. Codes (0, 0) and DISABLE 511
    /// (0xFF, 1) turn the button off. Chosen here: Fn's 0xFF, which ButtonDefine has not.
    /// </summary>
    public class Define
    {
        public class KeyTable
        {
            // The five buttons' own codes, in the order of their own functions in MOUSE_NAME (Buttons.SaveChanged
            // swaps buttons 3 and 4 into it): the source of reports 0x42/0x43 and the address of a macro.
            public static int[] MOUSE_KEY_CODE_LOW = { 0xF0, 0xF1, 0xF2, 0xE4, 0xE3 };
            public static int[] MOUSE_KEY_CODE_HIGH = { 0x01, 0x01, 0x01, 0x01, 0x01 };

            // KeyAssignment.CbMouseFunction: functions 0-6 are what the mouse plays, 15 turns the button off
            // (Buttons.LoadButtonSettings); 7-14 name nothing on this mouse (ButtonDefine's other mouse codes).
            public static string[] MOUSE_NAME = { "Left Click", "Right Click", "Middle Click", "Backward", "Forward",
                "Scroll Up", "Scroll Down", "", "", "", "", "", "", "", "", "DISABLE" };
            public static int[] MY_MOUSE_KEY_CODE_LOW = { 0xF0, 0xF1, 0xF2, 0xE4, 0xE3, 0xE8, 0xE9, 0xE0,
                0xE1, 0xE2, 0xE5, 0xE6, 0xE7, 0xFA, 0xFB, 0xFF };
            public static int[] MY_MOUSE_KEY_CODE_HIGH = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 1 };

            // Modifier and other system keys (KeyAssignment.ParserKey): the name shown, the WPF Key name it matches
            // (Alt comes as Key.System), the Windows virtual-key code and the key's HID usage, at the same index.
            // Fn has no HID usage: 0xFF stands for it.
            public static string[] KEY_NAME_SYSTEM_KEY = { "Esc", "Tab", "Caps Lock", "L-Shift", "L-Ctrl", "L-Win", "L-Alt",
                "Backspace", "Enter", "R-Shift", "R-Ctrl", "R-Alt", "App", "Fn", "Ins", "Del", "Home", "End",
                "SysRq/PrtSc", "Scroll lock", "Pause/Break", "Page Up", "Page Down", "Num Lock", "Num Enter" };
            public static string[] KEY_NAME_SYSTEM_KEY_S = { "Escape", "Tab", "Capital", "LeftShift", "LeftCtrl", "LWin", "System",
                "Back", "Return", "RightShift", "RightCtrl", "System", "Apps", "Fn", "Insert", "Delete", "Home", "End",
                "Snapshot", "Scroll", "Pause", "PageUp", "Next", "NumLock", "Return" };
            public static int[] KEY_CODE_SYSTEM_KEY = ElteVex.KeyTable.KEY_CODE_SYSTEM_KEY;
            public static int[] MY_SYSTEM_KEYBOARD_KEY = { 0x29, 0x2B, 0x39, 0xE1, 0xE0, 0xE3, 0xE2,
                0x2A, 0x28, 0xE5, 0xE4, 0xE6, 0x65, 0xFF, 0x49, 0x4C, 0x4A, 0x4D,
                0x46, 0x47, 0x48, 0x4B, 0x4E, 0x53, 0x58 };

            // The 79 keys that may end a key combination: name, WPF Key name, virtual-key code and HID usage.
            public static string[] KEY_NAME_COMBINE_KEY_NORMAL = {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V",
                "W", "X", "Y", "Z", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9",
                "F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9", "F10", "F11", "F12",
                "`", "-", "=", "[", "]", "\\", ";", "'", ",", ".", "/",
                "Space", "Left", "Up", "Right", "Down",
                "Num 0", "Num 1", "Num 2", "Num 3", "Num 4", "Num 5", "Num 6", "Num 7", "Num 8", "Num 9",
                "Num *", "Num +", "Num -", "Num .", "Num /" };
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
            public static int[] MY_KEYBOARD_KEY = {
                0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18, 0x19,
                0x1A, 0x1B, 0x1C, 0x1D, 0x27, 0x1E, 0x1F, 0x20, 0x21, 0x22, 0x23, 0x24, 0x25, 0x26,
                0x3A, 0x3B, 0x3C, 0x3D, 0x3E, 0x3F, 0x40, 0x41, 0x42, 0x43, 0x44, 0x45,
                0x35, 0x2D, 0x2E, 0x2F, 0x30, 0x31, 0x33, 0x34, 0x36, 0x37, 0x38,
                0x2C, 0x50, 0x52, 0x4F, 0x51,
                0x62, 0x59, 0x5A, 0x5B, 0x5C, 0x5D, 0x5E, 0x5F, 0x60, 0x61,
                0x55, 0x57, 0x56, 0x63, 0x54 };

            // Played by the mouse itself (high byte 1, 499-504): Alt+F4, Win+D, Ctrl+X, Ctrl+C, Ctrl+V, Ctrl+Z.
            public static string[] WINDOWS_SHORTCUTS = { "Close Apps", "Show desktop", "Cut", "Copy", "Paste", "Undo" };
            public static int[] WINDOWS_SHORTCUTS_KEY_CODE = { 0xF3, 0xF4, 0xF5, 0xF6, 0xF7, 0xF8 };

            // The family's multimedia keys (240-246), high byte 0.
            public static string[] MULTIMEDIA = { "Volume Mute", "Volume Down", "Volume Up", "Next Track", "Previous Track", "Stop", "Play/Pause" };
            public static int[] MULTIMEDIA_KEY_CODE = { 244, 245, 246, 243, 242, 241, 240 };
        }
    }
}
