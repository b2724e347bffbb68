/*
 * Holds static lookup tables that map keyboard, mouse and multimedia keys to display names and
 * numeric codes, plus label lists for key assignment modes and Windows shortcuts. The keyboard
 * data is three parallel 16-by-8 arrays, so one [row, column] pair selects a key's name in
 * KEY_NAME, its code in KEY_CODE and its virtual-key code in VIRTUAL_KEY_CODE. The mouse and
 * multimedia lists pair a name array with a code array by shared index. Every member is static and
 * filled at type initialization, so no instance or call order is needed.
 */
namespace CymeRix
{
    /// <summary>
    /// All tables are public static arrays, so writing an element from any caller changes what
    /// every other user of the class reads.
    /// </summary>
    public class KeyTable
    {
        //8*16
        private static int COL = 16;
        /// <summary>
        /// COL holds 16, the length of each keyboard table's first index, and ROW holds 8, the
        /// length of its second index, matching the 8*16 note above.
        /// </summary>
        private static int ROW = 8;
        /// <summary>
        /// The constructor does nothing, since all data lives in static fields.
        /// </summary>
        public KeyTable()
        {
        }

        //鍵盤按鍵名稱
         public static string[,] KEY_NAME = new string[,]{
                                            { "Esc","`","Tab","CapsLock","L-Shift","L-Ctrl","1", "2"}, 

                                     {"F1","3","E","D","X","C","Q","W"}, 

                                     {"F2","4","R","F","V","CODE131","A","S"},

                                     {"F3","5","T","G","B","Space","CODE45","Z"},

                                     {"F4","6","Y","H","N","CODE132","L-Win","L-Alt"},
                                    
                                     {"F5","7","U","J","M","CODE133","F11","F12"},

                                     {"F6","8","I","K",",","L-SP4","CODE14","Backspace"},

                                     {"F7","9","O","L",".","R-Alt","\\","Enter"},

                                     {"F8","0","P",";","/","Fn","Insert","Delete"},

                                     {"F9","-","[","'","CODE56","App","Home","End"},

                                     {"F10","=","]","CODE42","R-Shift","R-Ctrl","Left Arrow","Up Arrow"},

                                     {"PrintScreen","ScrollLock","Break/Pause","","Right Arrow","Down Arrow","PageUp","PageDown"},

                                     {"Num 7","Num 4","Num 1","Mute","Num Lock","", "L-CAP",""},

                                     {"Num 8","Num 5","Num 2","Num 0","Num /","", "",""},

                                     {"Num 9","Num 6","Num 3","Num .","Num *","", "",""},

                                     {"Num +","","Num Enter","","NUm -","Vol -", "Vol +",""}

            
                                     };

         /// <summary>
         /// Indexed the same way as KEY_NAME and VIRTUAL_KEY_CODE: KEY_NAME[3,5] "Space" pairs with
         /// KEY_CODE[3,5] 61 and VIRTUAL_KEY_CODE[3,5] 32. Some slots hold 0, and some codes
         /// repeat, for example 42 at [9,3] and [10,3] and 96 at [11,7] and [13,0]. A search by
         /// code can therefore match more than one position, and which match comes first depends on
         /// the scan order.
         /// </summary>
         public static int[,] KEY_CODE = new int[,]{
                                        {  110, 1 , 16 , 30, 44 , 58 , 2  ,3    },
                                        {  112, 4 , 19 , 33 , 47 , 48  , 17 , 18},
                                        {  113, 5 , 20 , 34 , 49 , 0   , 31 , 32  },
                                        {  114, 6 , 21 , 35 , 50 , 61  , 45 , 46  },
                                        {  115, 7 , 22 , 36 , 51 , 0   , 127 , 60   },
                                        {  116, 8 , 23 , 37 , 52 , 0   , 122 , 123},
                                        {  117, 9 , 24 , 38 , 53 , 0   , 0,    15},
                                        {  118, 10, 25 , 39 , 54 , 62  , 29,   43 },
                                        {  119, 11, 26 , 40 , 55 , 159 , 75,   76},
                                        {  120, 105,27 , 42 , 0  , 129 , 80, 81 },
                                        {  121, 13, 28 , 42 , 57 , 64  , 79,   83  },
                                        {  124, 125,126 , 0 , 89 , 84  , 85,   96 },
                                        {  91 , 92 ,93 ,  184, 90, 0   , 0,    0},
                                        {  96 , 97 ,98,   99  , 95, 0  , 0,    0},
                                        {  101, 102 ,103, 104 , 100, 0  , 0,    0},
                                        {  106, 0   , 108,0   ,105, 187,  188,  0}
                                       };

         //Virtual Key Code
         public static int[,] VIRTUAL_KEY_CODE = new int[,]{
                                        { 27, 192, 9 , 20, 160, 162,49  ,50    },
                                        { 112, 51 , 69 , 68 , 88 , 67  , 81 , 87},
                                        { 113, 52 , 82 ,  70 , 86 ,  0  , 65 , 83  },
                                        { 114, 53 , 84 , 71 , 66 , 32  , 0 , 90  },
                                        { 115, 54 , 89 , 72 , 78 , 0   , 91, 164   },
                                        { 116, 55 , 85 , 74 , 77 , 0   , 122 , 123},
                                        { 117, 56 , 73 , 75 , 188 , 0   ,0,    8},
                                        { 118, 57 , 79 , 76 , 190, 165  , 220,   13 },
                                        { 119, 48,  80, 186 , 191 , 0 , 45, 46 },
                                        { 120, 189,219, 222 ,0  , 93 ,  36,   35  },
                                        { 121,187,  221, 0 , 161, 163  , 37,   38  },
                                        { 44 , 145 , 19 , 0 , 39  ,  40  , 33,   34 },
                                        { 103, 100, 97 , 0   , 144, 0   , 0,    0},
                                        { 104, 101, 98 , 96, 111,  0   , 0,    0},
                                        { 105, 102, 99 , 110 , 106,  0   , 0,    0},
                                        { 107, 0   ,  13,0  ,109, 0   ,0,    0}
                                       };


         //游標按鍵區 Mouse
         public static string[] MOUSE_NAME = new string[]{
                                       "Left Button", "Right Button" };                                                                            
         /// <summary>
         /// Paired by index with MOUSE_NAME, so "Left Button" maps to 496 and "Right Button" to
         /// 497.
         /// </summary>
         public static int[] MOUSE_KEY_CODE = new int[]{496,497};
         
         //多媒體按鍵區
         public static string[] MULTIMEDIA = new string[]{ 
                                       "Volume Mute", "Volume Down", "Volume Up", "Next Track",
                                       "Previous Track", "Stop", "Play/Pause"};
         /// <summary>
         /// Paired by index with MULTIMEDIA, so the two arrays must keep the same order and length:
         /// "Volume Mute" maps to 244 and "Play/Pause" to 240.
         /// </summary>
         public static int[] MULTIMEDIA_KEY_CODE = new int[]{
                                        244,245,246,243,
                                        242,241,240};

         /// <summary>
         /// Eight mode labels with no code array beside them, so a mode is identified here only by
         /// its position, from 0 for "Default" to 7 for "Disable".
         /// </summary>
         public static string[] KEY_ASSIGNMENT_MODE = new string[] {
                                       "Default","Keyboard Function","Mouse Function","Macro","Launch Program","Multi-media","Windows Shortcuts","Disable"};
         /// <summary>
         /// Six shortcut labels, likewise with no codes beside them, so a shortcut is identified
         /// only by its index, from 0 to 5.
         /// </summary>
         public static string[] WINDOWS_SHORTCUTS = new string[]{
            "Show desktop","Switch Apps","Close Apps","Cut","Copy","Paste"};
    }
}
