using ElteVex_KeyTable = ElteVex.KeyTable;

namespace ALROVAN
{
    /// <summary>
    /// Button and key code tables of the mouse. The device codes are those that Protocol.ChangeKey
    /// writes and Protocol.GetKeyInfo reads back (buttons 1-9 default to 496, 497, 498, 488, 489,
    /// 484, 485, 481 and 482, as Buttons.ResetKeyChange restores them; 511 hands the button to
    /// the program, which plays the function itself in Protocol.TriggerButton).
    /// </summary>
    public class Define
    {
        public class KeyTable
        {
            // Buttons 1-9 in the order of the Buttons page; index 10 is the code a button gets when it
            // sends a key combination that the program types itself (Buttons.SaveChanged).
            public static int[] MOUSE_KEY_CODE = { 496, 497, 498, 488, 489, 484, 485, 481, 482, 0, 511 };

            // The names Default gives buttons 1-9 (Buttons.LoadDefaultUI). Entries 0-6 are also the mouse-function list of
            // KeyAssignment.CbMouseFunction, whose index is the one into SOURCE_MOUSE_KEY_CODE (Buttons.SaveChanged);
            // buttons 8 and 9 default to list entries 5 and 6, so entries 7 and 8 repeat their names.
            public static string[] MOUSE_NAME = { "Left Click", "Right Click", "Middle Click", "Scroll Up", "Scroll Down",
                                                  "Backward", "Forward", "Backward", "Forward" };

            // The Windows shortcuts list of KeyAssignment.CbWindowsShortcuts, in the order Protocol.TriggerButton
            // plays them: Alt+F4, Win+D, Ctrl+X, Ctrl+C, Ctrl+V, Ctrl+Z.
            public static string[] WINDOWS_SHORTCUTS = { "Close Apps", "Show desktop", "Cut", "Copy", "Paste", "Undo" };

            // A device code and its name: entries 0-6 are the mouse-function list, entries 10 and 11 the
            // codes of the other side pair, shown as list entries 5 and 6 (Buttons.CheckMouseOptions).
            // Entries 7-9 name no function of this mouse.
            public static int[] SOURCE_MOUSE_KEY_CODE = { 496, 497, 498, 488, 489, 484, 485, 0, 0, 0, 481, 482 };
            public static string[] SOURCE_MOUSE_NAME = { "Left Click", "Right Click", "Middle Click", "Scroll Up", "Scroll Down",
                                                         "Backward", "Forward", "", "", "", "Backward", "Forward" };

            // Macro mouse codes 301-307 (Macro.SendVirtualKey) to the VirtualKeys mouse events:
            // 301 left, 302 right, 303 X2, 307 wheel up, 306 wheel down, 304 middle, 305 X1; entry 5 is unused.
            public static int[] VIRTUAL_MOUSE_KEY_CODE = { (int)MOUSE_MAPPING.M_LEFTCLICK, (int)MOUSE_MAPPING.M_RIGHTCLICK,
                                                           (int)MOUSE_MAPPING.M_WHEEL_RIGHTTILT, (int)MOUSE_MAPPING.M_WHEEL_SCROLLUP,
                                                           (int)MOUSE_MAPPING.M_WHEEL_SCROLLDOWN, 0,
                                                           (int)MOUSE_MAPPING.M_MIDDLECLICK, (int)MOUSE_MAPPING.M_WHEEL_LEFTTILT };

            // Keyboard keys [16, 8]: names and Windows virtual-key codes are the host library's tables;
            // KEY_CODE is the device's code for the key at the same place.
            public static string[,] KEY_NAME = ElteVex_KeyTable.KEY_NAME;
            public static int[,] VIRTUAL_KEY_CODE = ElteVex_KeyTable.VIRTUAL_KEY_CODE;
            public static int[,] KEY_CODE = {
                {110,   1,  16,  30,  44,  58,   2,   3},
                {112,   4,  19,  33,  47,  48,  17,  18},
                {113,   5,  20,  34,  49,   0,  31,  32},
                {114,   6,  21,  35,  50,  61,  45,  46},
                {115,   7,  22,  36,  51,   0, 127,  60},
                {116,   8,  23,  37,  52,   0, 122, 123},
                {117,   9,  24,  38,  53,   0,   0,  15},
                {118,  10,  25,  39,  54,  62,  29,  43},
                {119,  11,  26,  40,  55, 159,  75,  76},
                {120, 105,  27,  42,   0, 129,  80,  81},
                {121,  13,  28,  42,  57,  64,  79,  83},
                {124, 125, 126,   0,  89,  84,  85,  96},
                { 91,  92,  93, 184,  90,   0,   0,   0},
                { 96,  97,  98,  99,  95,   0,   0,   0},
                {101, 102, 103, 104, 100,   0,   0,   0},
                {106,   0, 108,   0, 105, 187, 188,   0}
            };

            public static string[] MULTIMEDIA = { "Volume Mute", "Volume Down", "Volume Up", "Next Track", "Previous Track", "Stop", "Play/Pause" };
            public static int[] MULTIMEDIA_KEY_CODE = { 244, 245, 246, 243, 242, 241, 240 };
        }
    }

    /// <summary>Mouse events that VirtualKeys.SendMsKeyDown/Up send; the tilts are the X1 and X2 buttons.</summary>
    public enum MOUSE_MAPPING { M_LEFTCLICK = 1, M_RIGHTCLICK, M_MIDDLECLICK, M_WHEEL_SCROLLUP, M_WHEEL_SCROLLDOWN, M_WHEEL_LEFTTILT, M_WHEEL_RIGHTTILT }

    /// <summary>Progress codes of the firmware update (Update.xaml.cs).</summary>
    public enum UP_CODE { HID_DESIRED_REPORT = 48, UpgradeComplete = 1 }

    /// <summary>Exit code of the firmware update tool when it succeeded.</summary>
    public enum UPDATE_RETURN_CODE { QC_OK = 0 }

    /// <summary>Battery warnings that Protocol hands to MainPage.ShowWarningDialog (0 at 25 %, 1 at 100 %).</summary>
    public enum WarningDlgIndex { lowBattery = 0, FullBattery = 1 }
}
