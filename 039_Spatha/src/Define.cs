/*
 * The Spatha key tables (Buttons page, KeyAssignment dialog). A button assignment is three 2-byte codes
 * (low, high), the family's key codes of 004_EvolveLib's ButtonDefine (high * 256 + low): keyboard keys are HID
 * usages (modifiers 224-231), multimedia keys 240-246, mouse functions 480-498 and 250-253, Windows shortcuts
 * 499-504, DISABLE 511. Chosen here, as ButtonDefine has none: the codes of the Spatha's own Button 13, Button 14
 * and Profile Switch (490-492). The Function order is the CbFunction item order.
 */
namespace Spatha
{
    public class Define
    {
        public enum Function { MOUSE = 0, KEYBOARD, MACRO, WINDOWS_SHORTCUTS, MULTIMEDIA }

        public class KeyTable
        {
            // The 14 buttons (Buttons page order) and their own codes, the target of a 0x43 report and of a macro.
            public static readonly int[] MOUSE_KEY_CODE_LOW = { 0xF0, 0xF1, 0xF2, 0xE8, 0xE9, 0xE5, 0xE3, 0xE4, 0xE0, 0xFD, 0xFC, 0xFB, 0xEA, 0xEB };
            public static readonly int[] MOUSE_KEY_CODE_HIGH = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 1, 1 };

            // Mouse functions: function i < 14 is button i's own (default) function; 15 is DISABLE.
            public static readonly string[] MOUSE_NAME = { "Left Click", "Right Click", "Scroll Click", "Scroll Up", "Scroll Down",
                "DPI Switch", "Forward", "Backward", "Button 9", "Button 10", "Button 11", "Button 12", "Button 13", "Button 14",
                "Profile Switch", "DISABLE" };
            public static readonly int[] MY_MOUSE_KEY_CODE_LOW = { 0xF0, 0xF1, 0xF2, 0xE8, 0xE9, 0xE5, 0xE3, 0xE4, 0xE0, 0xFD, 0xFC, 0xFB, 0xEA, 0xEB, 0xEC, 0xFF };
            public static readonly int[] MY_MOUSE_KEY_CODE_HIGH = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 1, 1, 1, 1 };

            // Modifier keys: name, Windows virtual key, HID usage.
            public static readonly string[] KEY_NAME_SYSTEM_KEY = { "L-Ctrl", "L-Shift", "L-Alt", "L-Win", "R-Ctrl", "R-Shift", "R-Alt", "R-Win" };
            public static readonly int[] KEY_CODE_SYSTEM_KEY = { 0xA2, 0xA0, 0xA4, 0x5B, 0xA3, 0xA1, 0xA5, 0x5C };
            public static readonly int[] MY_SYSTEM_KEYBOARD_KEY = { 0xE0, 0xE1, 0xE2, 0xE3, 0xE4, 0xE5, 0xE6, 0xE7 };

            // Other keys: name, Windows virtual key, HID usage.
            public static readonly string[] KEY_NAME_COMBINE_KEY_NORMAL = {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z",
                "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "Enter", "Esc", "Backspace", "Tab", "Space", "-", "=", "[", "]", "\\",
                ";", "'", "`", ",", ".", "/", "Caps Lock", "F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9", "F10", "F11", "F12",
                "Print Screen", "Scroll Lock", "Pause", "Insert", "Home", "Page Up", "Delete", "End", "Page Down", "Right", "Left", "Down", "Up" };
            public static readonly int[] KEY_CODE_COMBINE_KEY_NORMAL = {
                0x41, 0x42, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49, 0x4A, 0x4B, 0x4C, 0x4D, 0x4E, 0x4F, 0x50, 0x51, 0x52, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58, 0x59, 0x5A,
                0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x30, 0x0D, 0x1B, 0x08, 0x09, 0x20, 0xBD, 0xBB, 0xDB, 0xDD, 0xDC,
                0xBA, 0xDE, 0xC0, 0xBC, 0xBE, 0xBF, 0x14, 0x70, 0x71, 0x72, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7A, 0x7B,
                0x2C, 0x91, 0x13, 0x2D, 0x24, 0x21, 0x2E, 0x23, 0x22, 0x27, 0x25, 0x28, 0x26 };
            public static readonly int[] MY_KEYBOARD_KEY = {
                0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18, 0x19, 0x1A, 0x1B, 0x1C, 0x1D,
                0x1E, 0x1F, 0x20, 0x21, 0x22, 0x23, 0x24, 0x25, 0x26, 0x27, 0x28, 0x29, 0x2A, 0x2B, 0x2C, 0x2D, 0x2E, 0x2F, 0x30, 0x31,
                0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3A, 0x3B, 0x3C, 0x3D, 0x3E, 0x3F, 0x40, 0x41, 0x42, 0x43, 0x44, 0x45,
                0x46, 0x47, 0x48, 0x49, 0x4A, 0x4B, 0x4C, 0x4D, 0x4E, 0x4F, 0x50, 0x51, 0x52 };

            // Windows shortcuts: low bytes of 499-504, high byte 1.
            public static readonly string[] WINDOWS_SHORTCUTS = { "Close Apps", "Show Desktop", "Cut", "Copy", "Paste", "Undo" };
            public static readonly int[] WINDOWS_SHORTCUTS_KEY_CODE = { 0xF3, 0xF4, 0xF5, 0xF6, 0xF7, 0xF8 };

            public static readonly string[] MULTIMEDIA = { "Play/Pause", "Stop", "Previous Track", "Next Track", "Volume Up", "Volume Down", "Mute" };
            public static readonly int[] MULTIMEDIA_KEY_CODE = { 0xF0, 0xF1, 0xF2, 0xF3, 0xF6, 0xF5, 0xF4 };
        }
    }

    // The colour-slider effects of the Lighting page (cbEffect item indexes).
    public enum EffectModes { Static = 0, Breathing = 1, Reactive = 4 }
}
