/*
 * Gives every position of a 16 by 8 key matrix its printed name, a QUASATIA_KEY_CODE value and a
 * VIRTUAL_KEY_CODE value, with one set of three tables for the unsuffixed layout and one for each
 * of UK, FR, DE, ES, HU, IT, PT, TR and NO. All tables of a set share one shape and one indexing,
 * so a single [col, row] pair reads the name and both codes of the same physical key. SCAN_CODE,
 * the SPECIAL_KEY_1 list and two parallel system-key arrays sit alongside them. There is no logic:
 * callers pick a set, index into it, and share every array with the rest of the process.
 */
using System;

namespace ElteVex
{
    /// <summary>
    /// Has no methods and no instance state, only static fields, so every caller reads the same
    /// arrays through the type name. The fields are not readonly and arrays are reference types, so
    /// writing to any element changes it for every later reader in the process.
    /// </summary>
    public class KeyTable
    {
        /// <summary>
        /// Holds the length of the first index of every matrix table. Each table is initialised
        /// with 16 inner groups of 8 values, so GetLength(0) is 16 and matches this constant. For
        /// example, KEY_NAME[1,6] is "Q" and VIRTUAL_KEY_CODE[1,6] is 81. An index of 16 or more in
        /// the first position throws IndexOutOfRangeException.
        /// </summary>
        public const int COL = 16;
        /// <summary>
        /// Holds the length of the second index, which is the 8 values inside each inner group.
        /// Loops should run the first index below COL and this one below ROW. Swapping the two
        /// constants in a loop bound reads past the end of every table.
        /// </summary>
        public const int ROW = 8;

        /// <summary>
        /// Is one of two layout identifiers, and it is the value KeyboardLayoutInfo starts with.
        /// Only these two constants are declared, and nothing shown checks that a stored layout
        /// value is one of them.
        /// </summary>
        public const int LAYOUT_104 = 1;
        /// <summary>
        /// Is the second layout identifier. It is distinct from LAYOUT_104, so the two can be told
        /// apart with a plain equality test.
        /// </summary>
        public const int LAYOUT_105 = 2;

        /// <summary>
        /// Pairs a layout identifier with a language tag. Both fields are public and set by
        /// initialisers, so a new instance always starts as LAYOUT_104 with "US" until a caller
        /// overwrites them.
        /// </summary>
        public class KeyboardLayoutInfo
        {
            /// <summary>
            /// Takes its default from LAYOUT_104, so it starts at 1. Any int can be assigned later.
            /// </summary>
            public int iLayout = LAYOUT_104;
            /// <summary>
            /// Starts as "US", which matches none of the UK, FR, DE, ES, HU, IT, PT, TR or NO
            /// suffixes on the tables. It sits beside the unsuffixed set of tables.
            /// </summary>
            public String strLanguage = "US";
        }

        /// <summary>
        /// Does nothing, because all data is static. Creating an instance adds no state and is not
        /// needed before reading any table.
        /// </summary>
        public KeyTable()
        {
        }

        /// <summary>
        /// Gives the printed name for each [col, row] position of the unsuffixed layout, and the
        /// same indices select the codes in QUASATIA_KEY_CODE and VIRTUAL_KEY_CODE. An empty string
        /// marks a position with no name, as at [11,3]. Names are not unique: "\\" appears at both
        /// [3,6] and [7,6], so a search by name that stops at the first match always lands on
        /// [3,6]. Entries such as "CODE131", "L-SP4" and "L-CAP" are kept as they stand, and their
        /// cells hold 0 in both code tables.
        /// </summary>
        public static String[,] KEY_NAME = 
        {
            {"Esc","`","Tab","Caps Lock","L-Shift","L-Ctrl","1","2"},
            {"F1","3","E","D","X","C","Q","W"},
            {"F2","4","R","F","V","CODE131","A","S"}, 
            {"F3","5","T","G","B","Space","\\","Z"}, 
            {"F4","6","Y","H","N","CODE132","L-Win","L-Alt"},
            {"F5","7","U","J","M","CODE133","F11","F12"},
            {"F6","8","I","K",",","L-SP4","CODE14","Backspace"},
            {"F7","9","O","L",".","R-Alt","\\","Enter"},
            {"F8","0","P",";","/","Fn","Ins","Del"},
            {"F9","-","[","'","CODE56","App","Home","End"},
            {"F10","=","]","#","R-Shift","R-Ctrl","Left Arrow","Up Arrow"},
            {"SysRq/PrtSc","Scroll lock","Pause/Break","","Right Arrow","Down Arrow","Page Up","Page Down"},
            {"Num 7","Num 4","Num 1","Mute","Num Lock","","L-CAP",""},
            {"Num 8","Num 5","Num 2","Num 0","Num /","","",""},
            {"Num 9","Num 6","Num 3","Num .","Num *","","",""},
            {"Num +","","Num Enter","","Num -","Vol -","Vol +",""}
        };

        /// <summary>
        /// Gives the hardware code for each position of the unsuffixed layout. A 0 appears both at
        /// unnamed positions and at named ones such as "Fn" [8,5] and "Mute" [12,3], so 0 does not
        /// prove a position is empty. Codes repeat: 29 sits at L-Ctrl [0,5], R-Ctrl [10,5] and
        /// Pause/Break [11,2], and 56 sits at both L-Alt and R-Alt. A code alone therefore does not
        /// find one position. This table differs from SCAN_CODE at [10,3], [11,0] and
        /// [11,2], so the two are not interchangeable.
        /// </summary>
        public static int[,] QUASATIA_KEY_CODE = 
        {
            {1 ,  41,  15,  58,  42, 29,  2 , 3 }, 
            {59 ,  4,  18,  32,  45,  46,  16,  17}, 
            {60 ,  5,  19,  33,  47,  0,   30,  31}, 
            {61 ,  6,  20,  34,  48,  57,  86,  44}, 
            {62 ,  7,  21,  35,  49,  0,   91,  56}, 
            {63 ,  8,  22,  36,  50,  0,   87,  88},
            {64 ,  9,  23,  37,  51,  0,   0 ,  14}, 
            {65 ,  10, 24,  38,  52,  56,  43,  28}, 
            {66 ,  11, 25,  39,  53,  0,   82,  83}, 
            {67 ,  12, 26,  40,  0,   93,  71,  79}, 
            {68 ,  13, 27,  0,   54,  29,  75,  72}, 
            {42 ,  70, 29,  0,   77,  80,  73,  81}, 
            {71 ,  75, 79,  0,   69,  0,   0,   0 }, 
            {72 ,  76, 80,  82,  53,  0,   0,   0 }, 
            {73 ,  77, 81,  83,  55,  0,   0,   0 }, 
            {78 ,  0,  28,  0,   74,  0,   0,   0 }
        };

        /// <summary>
        /// Gives the Windows virtual-key code for each position of the unsuffixed layout. Letters
        /// and digits use their upper-case ASCII value, as with "Q" at [1,6] giving 81 and "1" at
        /// [0,6] giving 49. This table separates some keys that share a hardware code, such as
        /// L-Alt 164 and R-Alt 165. Enter [7,7] and Num Enter [15,2] still share 13 here and 28 in
        /// QUASATIA_KEY_CODE, so only the position tells them apart.
        /// </summary>
        public static int[,] VIRTUAL_KEY_CODE = 
        {
            {27  , 192, 9  , 20  , 160 , 162 , 49 , 50 },
            {112 , 51 , 69 , 68  , 88  , 67  , 81 , 87 },
            {113 , 52 , 82 , 70  , 86  , 0   , 65 , 83 }, 
            {114 , 53 , 84 , 71  , 66  , 32  , 226, 90 }, 
            {115 , 54 , 89 , 72  , 78  , 0   , 91 , 164}, 
            {116, 55 , 85 , 74  , 77  , 0   , 122, 123},
            {117 , 56 , 73 , 75  , 188 , 0   , 0  , 8  }, 
            {118 , 57 , 79 , 76  , 190 , 165 , 220, 13 }, 
            {119 , 48 , 80 , 186 , 191 , 0   , 45 , 46 }, 
            {120 , 189, 219, 222 , 0   , 93  , 36 , 35 }, 
            {121 , 187, 221, 220 , 161 , 163 , 37 , 38 }, 
            {44  , 145, 19 , 0   , 39  , 40  , 33 , 34 }, 
            {103 , 100, 97 , 0   , 144 , 0   , 0  , 0  }, 
            {104 , 101, 98 , 96  , 111 , 0   , 0  , 0  }, 
            {105 , 102, 99 , 110 , 106 , 0   , 0  , 0  }, 
            {107 , 0  , 13 , 0   , 109 , 0   , 0  , 0  }
        };

        

        //UK
        public static String[,] KEY_NAME_UK = 
        {
            {"Esc","`","Tab","Caps Lock","L-Shift","L-Ctrl","1","2"}, 
            {"F1","3","E","D","X","C","Q","W"},
            {"F2","4","R","F","V","CODE131","A","S"}, 
            {"F3","5","T","G","B","Space","\\","Z"}, 
            {"F4","6","Y","H","N","CODE132","L-Win","L-Alt"},
            {"F5","7","U","J","M","CODE133","F11","F12"},
            {"F6","8","I","K",",","L-SP4","CODE14","Backspace"},
            {"F7","9","O","L",".","R-Alt","\\","Enter"},
            {"F8","0","P",";","/","Fn","Ins","Del"},
            {"F9","-","[","'","CODE56","App","Home","End"},
            {"F10","=","]","#","R-Shift","R-Ctrl","Left Arrow","Up Arrow"},
            {"SysRq/PrtSc","Scroll lock","Pause/Break","","Right Arrow","Down Arrow","Page Up","Page Down"},
            {"Num 7","Num 4","Num 1","Mute","Num Lock","","L-CAP",""},
            {"Num 8","Num 5","Num 2","Num 0","Num /","","",""},
            {"Num 9","Num 6","Num 3","Num .","Num *","","",""},
            {"Num +","","Num Enter","","Num -","Vol -","Vol +",""}
        };

        /// <summary>
        /// Matches every other suffixed QUASATIA table cell for cell. It differs from the
        /// unsuffixed table only at two cells: [7,6] holds 0 instead of 43, and [10,3] holds 43
        /// instead of 0. So on this layout the "#" at [10,3] gets a hardware code and the second
        /// "\\" at [7,6] does not.
        /// </summary>
        public static int[,] QUASATIA_KEY_CODE_UK = 
        {
           {1 ,  41,  15,  58,  42, 29,  2 , 3 }, 
            {59 ,  4,  18,  32,  45,  46,  16,  17}, 
            {60 ,  5,  19,  33,  47,  0,   30,  31}, 
            {61 ,  6,  20,  34,  48,  57,  86,  44}, 
            {62 ,  7,  21,  35,  49,  0,   91,  56}, 
            {63 ,  8,  22,  36,  50,  0,   87,  88},
            {64 ,  9,  23,  37,  51,  0,   0 ,  14}, 
            {65 ,  10, 24,  38,  52,  56,  0 ,  28}, 
            {66 ,  11, 25,  39,  53,  0,   82,  83}, 
            {67 ,  12, 26,  40,  0,   93,  71,  79}, 
            {68 ,  13, 27,  43,  54,  29,  75,  72}, 
            {42 ,  70, 29,  0,   77,  80,  73,  81}, 
            {71 ,  75, 79,  0,   69,  0,   0,   0 }, 
            {72 ,  76, 80,  82,  53,  0,   0,   0 }, 
            {73 ,  77, 81,  83,  55,  0,   0,   0 }, 
            {78 ,  0,  28,  0,   74,  0,   0,   0 }
        };
        /// <summary>
        /// Has the same names as the unsuffixed set but differs in five cells. For example, [0,1]
        /// holds 223 instead of 192, [3,6] holds 220 instead of 226, [7,6] holds 0, [9,3] holds 192
        /// and [10,3] holds 222. The 0 at [7,6] lines up with the 0 in QUASATIA_KEY_CODE_UK, so
        /// that position carries no code in either table.
        /// </summary>
        public static int[,] VIRTUAL_KEY_CODE_UK = 
        {
            {27  , 223, 9  , 20  , 160 , 162 , 49 , 50 },
            {112 , 51 , 69 , 68  , 88  , 67  , 81 , 87 },
            {113 , 52 , 82 , 70  , 86  , 0   , 65 , 83 }, 
            {114 , 53 , 84 , 71  , 66  , 32  , 220, 90 }, 
            {115 , 54 , 89 , 72  , 78  , 0   , 91 , 164}, 
            {116 , 55 , 85 , 74  , 77  , 0   , 122, 123},
            {117 , 56 , 73 , 75  , 188 , 0   , 0  , 8  }, 
            {118 , 57 , 79 , 76  , 190 , 165 , 0  , 13 }, 
            {119 , 48 , 80 , 186 , 191 , 0   , 45 , 46 }, 
            {120 , 189, 219, 192 , 0   , 93  , 36 , 35 }, 
            {121 , 187, 221, 222 , 161 , 163 , 37 , 38 }, 
            {44  , 145, 19 , 0   , 39  , 40  , 33 , 34 }, 
            {103 , 100, 97 , 0   , 144 , 0   , 0  , 0  }, 
            {104 , 101, 98 , 96  , 111 , 0   , 0  , 0  }, 
            {105 , 102, 99 , 110 , 106 , 0   , 0  , 0  }, 
            {107 , 0  , 13 , 0   , 109 , 0   , 0  , 0  }
        };

        
        //FR
        public static String[,] KEY_NAME_FR = 
        {
            {"Esc","²","Tab","Caps Lock","L-Shift","L-Ctrl","&","é"},
            {"F1","\"","E","D","X","C","A","Z"},
            {"F2","'","R","F","V","CODE131","Q","S"}, 
            {"F3","(","T","G","B","Space","<","W"}, 
            {"F4","-","Y","H","N","CODE132","L-Win","L-Alt"},
            {"F5","è","U","J",",","CODE133","F11","F12"},
            {"F6","_","I","K",";","L-SP4","CODE14","Backspace"},
            {"F7","ç","O","L",":","R-Alt","\\","Enter"},
            {"F8","à","P","M","!","Fn","Ins","Del"},
            {"F9",")","^","ù","CODE56","App","Home","End"},
            {"F10","=","$","*","R-Shift","R-Ctrl","Left Arrow","Up Arrow"},
            {"SysRq/PrtSc","Scroll lock","Pause/Break","","Right Arrow","Down Arrow","Page Up","Page Down"},
            {"Num 7","Num 4","Num 1","Mute","Num Lock","","L-CAP",""},
            {"Num 8","Num 5","Num 2","Num 0","Num /","","",""},
            {"Num 9","Num 6","Num 3","Num .","Num *","","",""},
            {"Num +","","Num Enter","","Num -","Vol -","Vol +",""}
        };

        /// <summary>
        /// Is identical to QUASATIA_KEY_CODE_UK even though the printed letters move. Hardware
        /// codes follow the physical position, so [1,6] is 16 here just as it is for "Q" on the
        /// unsuffixed layout, while KEY_NAME_FR prints "A" there.
        /// </summary>
        public static int[,] QUASATIA_KEY_CODE_FR = 
        {
           {1 ,  41,  15,  58,  42, 29,  2 , 3 }, 
            {59 ,  4,  18,  32,  45,  46,  16,  17}, 
            {60 ,  5,  19,  33,  47,  0,   30,  31}, 
            {61 ,  6,  20,  34,  48,  57,  86,  44}, 
            {62 ,  7,  21,  35,  49,  0,   91,  56}, 
            {63 ,  8,  22,  36,  50,  0,   87,  88},
            {64 ,  9,  23,  37,  51,  0,   0 ,  14}, 
            {65 ,  10, 24,  38,  52,  56,  0 ,  28}, 
            {66 ,  11, 25,  39,  53,  0,   82,  83}, 
            {67 ,  12, 26,  40,  0,   93,  71,  79}, 
            {68 ,  13, 27,  43,  54,  29,  75,  72}, 
            {42 ,  70, 29,  0,   77,  80,  73,  81}, 
            {71 ,  75, 79,  0,   69,  0,   0,   0 }, 
            {72 ,  76, 80,  82,  53,  0,   0,   0 }, 
            {73 ,  77, 81,  83,  55,  0,   0,   0 }, 
            {78 ,  0,  28,  0,   74,  0,   0,   0 }
        };
        /// <summary>
        /// Follows the printed letters rather than the position. [1,6] "A" gives 65 and [1,7] "Z"
        /// gives 90, while [2,6] "Q" gives 81 and [3,7] "W" gives 87. So a letter's code moves with
        /// its label while QUASATIA_KEY_CODE_FR stays positional. Other cells also change against
        /// the unsuffixed table, such as [8,4] "!" holding 223 and [8,3] "M" holding 77.
        /// </summary>
        public static int[,] VIRTUAL_KEY_CODE_FR = 
        {
            {27  , 222, 9  , 20  , 160 , 162 , 49 , 50 },
            {112 , 51 , 69 , 68  , 88  , 67  , 65, 90 },
            {113 , 52 , 82 , 70  , 86  , 0   , 81 , 83 }, 
            {114 , 53 , 84 , 71  , 66  , 32  , 226, 87 }, 
            {115 , 54 , 89 , 72  , 78  , 0   , 91 , 164}, 
            {116 , 55 , 85 , 74  , 188 , 0   , 122, 123},
            {117 , 56 , 73 , 75  , 190 , 0   , 0  , 8  }, 
            {118 , 57 , 79 , 76  , 191 , 165 , 0  , 13 }, 
            {119 , 48 , 80 , 77  , 223 , 0   , 45 , 46 }, 
            {120 , 219, 221, 192 , 0   , 93  , 36 , 35 }, 
            {121 , 187, 186, 220 , 161 , 163 , 37 , 38 }, 
            {44  , 145, 19 , 0   , 39  , 40  , 33 , 34 }, 
            {103 , 100, 97 , 0   , 144 , 0   , 0  , 0  }, 
            {104 , 101, 98 , 96  , 111 , 0   , 0  , 0  }, 
            {105 , 102, 99 , 110 , 106 , 0   , 0  , 0  }, 
            {107 , 0  , 13 , 0   , 109 , 0   , 0  , 0  }
        };

        //DE
        public static String[,] KEY_NAME_DE = 
        {
            {"Esc","^","Tab","Caps Lock","L-Shift","L-Ctrl","1","2"},
            {"F1","3","E","D","X","C","Q","W"},
            {"F2","4","R","F","V","CODE131","A","S"}, 
            {"F3","5","T","G","B","Space","<","Y"}, 
            {"F4","6","Z","H","N","CODE132","L-Win","L-Alt"},
            {"F5","7","U","J","M","CODE133","F11","F12"},
            {"F6","8","I","K",",","L-SP4","CODE14","Backspace"},
            {"F7","9","O","L",".","R-Alt","\\","Enter"},
            {"F8","0","P","Ö","-","Fn","Ins","Del"},
            {"F9","ß","Ü","Ä","CODE56","App","Home","End"},
            {"F10","´","+","#","R-Shift","R-Ctrl","Left Arrow","Up Arrow"},
            {"SysRq/PrtSc","Scroll lock","Pause/Break","","Right Arrow","Down Arrow","Page Up","Page Down"},
            {"Num 7","Num 4","Num 1","Mute","Num Lock","","L-CAP",""},
            {"Num 8","Num 5","Num 2","Num 0","Num /","","",""},
            {"Num 9","Num 6","Num 3","Num .","Num *","","",""},
            {"Num +","","Num Enter","","Num -","Vol -","Vol +",""}
        };

        /// <summary>
        /// Is cell for cell the same as the other suffixed QUASATIA tables. The swapped "Y" and "Z"
        /// labels change nothing here, because only VIRTUAL_KEY_CODE_DE tracks the labels.
        /// </summary>
        public static int[,] QUASATIA_KEY_CODE_DE = 
        {
           {1 ,  41,  15,  58,  42, 29,  2 , 3 }, 
            {59 ,  4,  18,  32,  45,  46,  16,  17}, 
            {60 ,  5,  19,  33,  47,  0,   30,  31}, 
            {61 ,  6,  20,  34,  48,  57,  86,  44}, 
            {62 ,  7,  21,  35,  49,  0,   91,  56}, 
            {63 ,  8,  22,  36,  50,  0,   87,  88},
            {64 ,  9,  23,  37,  51,  0,   0 ,  14}, 
            {65 ,  10, 24,  38,  52,  56,  0 ,  28}, 
            {66 ,  11, 25,  39,  53,  0,   82,  83}, 
            {67 ,  12, 26,  40,  0,   93,  71,  79}, 
            {68 ,  13, 27,  43,  54,  29,  75,  72}, 
            {42 ,  70, 29,  0,   77,  80,  73,  81}, 
            {71 ,  75, 79,  0,   69,  0,   0,   0 }, 
            {72 ,  76, 80,  82,  53,  0,   0,   0 }, 
            {73 ,  77, 81,  83,  55,  0,   0,   0 }, 
            {78 ,  0,  28,  0,   74,  0,   0,   0 }
        };
        /// <summary>
        /// Differs from VIRTUAL_KEY_CODE_ES only at [3,7] and [4,2]. These carry 89 for the printed
        /// "Y" and 90 for the printed "Z", matching the label swap in KEY_NAME_DE. The punctuation
        /// cells in the [8,*] to [10,*] block hold the same values as the ES and IT tables.
        /// </summary>
        public static int[,] VIRTUAL_KEY_CODE_DE = 
        {
            {27  , 220, 9  , 20  , 160 , 162 , 49 , 50 },
            {112 , 51 , 69 , 68  , 88  , 67  , 81 , 87 },
            {113 , 52 , 82 , 70  , 86  , 0   , 65 , 83 }, 
            {114 , 53 , 84 , 71  , 66  , 32  , 226, 89 }, 
            {115 , 54 , 90 , 72  , 78  , 0   , 91 , 164}, 
            {116 , 55 , 85 , 74  , 77  , 0   , 122, 123},
            {117 , 56 , 73 , 75  , 188 , 0   , 0  , 8  }, 
            {118 , 57 , 79 , 76  , 190 , 165 , 0  , 13 }, 
            {119 , 48 , 80 , 192 , 189 , 0   , 45 , 46 }, 
            {120 , 219, 186, 222 , 0   , 93  , 36 , 35 }, 
            {121 , 221, 187, 191 , 161 , 163 , 37 , 38 }, 
            {44  , 145, 19 , 0   , 39  , 40  , 33 , 34 }, 
            {103 , 100, 97 , 0   , 144 , 0   , 0  , 0  }, 
            {104 , 101, 98 , 96  , 111 , 0   , 0  , 0  }, 
            {105 , 102, 99 , 110 , 106 , 0   , 0  , 0  }, 
            {107 , 0  , 13 , 0   , 109 , 0   , 0  , 0  }
        };

        //ES
        public static String[,] KEY_NAME_ES = 
        {
            {"Esc","º","Tab","Caps Lock","L-Shift","L-Ctrl","1","2"},
            {"F1","3","E","D","X","C","Q","W"},
            {"F2","4","R","F","V","CODE131","A","S"}, 
            {"F3","5","T","G","B","Space","<","Z"}, 
            {"F4","6","Y","H","N","CODE132","L-Win","L-Alt"},
            {"F5","7","U","J","M","CODE133","F11","F12"},
            {"F6","8","I","K",",","L-SP4","CODE14","Backspace"},
            {"F7","9","O","L",".","R-Alt","\\","Enter"},
            {"F8","0","P","Ñ","-","Fn","Ins","Del"},
            {"F9","'","`","´","CODE56","App","Home","End"},
            {"F10","¡","+","Ç","R-Shift","R-Ctrl","Left Arrow","Up Arrow"},
            {"SysRq/PrtSc","Scroll lock","Pause/Break","","Right Arrow","Down Arrow","Page Up","Page Down"},
            {"Num 7","Num 4","Num 1","Mute","Num Lock","","L-CAP",""},
            {"Num 8","Num 5","Num 2","Num 0","Num /","","",""},
            {"Num 9","Num 6","Num 3","Num .","Num *","","",""},
            {"Num +","","Num Enter","","Num -","Vol -","Vol +",""}
        };

        /// <summary>
        /// Holds the same values as every other suffixed QUASATIA table, so an edit meant for all
        /// non-default layouts has to be repeated in each of them.
        /// </summary>
        public static int[,] QUASATIA_KEY_CODE_ES = 
        {
           {1 ,  41,  15,  58,  42, 29,  2 , 3 }, 
            {59 ,  4,  18,  32,  45,  46,  16,  17}, 
            {60 ,  5,  19,  33,  47,  0,   30,  31}, 
            {61 ,  6,  20,  34,  48,  57,  86,  44}, 
            {62 ,  7,  21,  35,  49,  0,   91,  56}, 
            {63 ,  8,  22,  36,  50,  0,   87,  88},
            {64 ,  9,  23,  37,  51,  0,   0 ,  14}, 
            {65 ,  10, 24,  38,  52,  56,  0 ,  28}, 
            {66 ,  11, 25,  39,  53,  0,   82,  83}, 
            {67 ,  12, 26,  40,  0,   93,  71,  79}, 
            {68 ,  13, 27,  43,  54,  29,  75,  72}, 
            {42 ,  70, 29,  0,   77,  80,  73,  81}, 
            {71 ,  75, 79,  0,   69,  0,   0,   0 }, 
            {72 ,  76, 80,  82,  53,  0,   0,   0 }, 
            {73 ,  77, 81,  83,  55,  0,   0,   0 }, 
            {78 ,  0,  28,  0,   74,  0,   0,   0 }
        };
        /// <summary>
        /// Is cell for cell identical to VIRTUAL_KEY_CODE_IT, although the printed names in those
        /// cells differ, for example "Ñ" here and "ò" there at [8,3], both 192. Codes in this table
        /// therefore identify positions rather than printed characters.
        /// </summary>
        public static int[,] VIRTUAL_KEY_CODE_ES = 
        {
            {27  , 220, 9  , 20  , 160 , 162 , 49 , 50 },
            {112 , 51 , 69 , 68  , 88  , 67  , 81 , 87 },
            {113 , 52 , 82 , 70  , 86  , 0   , 65 , 83 }, 
            {114 , 53 , 84 , 71  , 66  , 32  , 226, 90 }, 
            {115 , 54 , 89 , 72  , 78  , 0   , 91 , 164}, 
            {116 , 55 , 85 , 74  , 77  , 0   , 122, 123},
            {117 , 56 , 73 , 75  , 188 , 0   , 0  , 8  }, 
            {118 , 57 , 79 , 76  , 190 , 165 , 0  , 13 }, 
            {119 , 48 , 80 , 192 , 189 , 0   , 45 , 46 }, 
            {120 , 219, 186, 222 , 0   , 93  , 36 , 35 }, 
            {121 , 221, 187, 191 , 161 , 163 , 37 , 38 }, 
            {44  , 145, 19 , 0   , 39  , 40  , 33 , 34 }, 
            {103 , 100, 97 , 0   , 144 , 0   , 0  , 0  },
            {104 , 101, 98 , 96  , 111 , 0   , 0  , 0  }, 
            {105 , 102, 99 , 110 , 106 , 0   , 0  , 0  }, 
            {107 , 0  , 13 , 0   , 109 , 0   , 0  , 0  }
        };

        //HU
        public static String[,] KEY_NAME_HU = 
        {
            {"Esc","0","Tab","Caps Lock","L-Shift","L-Ctrl","1","2"},
            {"F1","3","E","D","X","C","Q","W"},
            {"F2","4","R","F","V","CODE131","A","S"}, 
            {"F3","5","T","G","B","Space","Í","Y"}, 
            {"F4","6","Z","H","N","CODE132","L-Win","L-Alt"},
            {"F5","7","U","J","M","CODE133","F11","F12"},
            {"F6","8","I","K",",","L-SP4","CODE14","Backspace"},
            {"F7","9","O","L",".","R-Alt","\\","Enter"},
            {"F8","Ö","P","É","-","Fn","Ins","Del"},
            {"F9","Ü","Ő","Á","CODE56","App","Home","End"},
            {"F10","Ó","Ú","Ű","R-Shift","R-Ctrl","Left Arrow","Up Arrow"},
            {"SysRq/PrtSc","Scroll lock","Pause/Break","","Right Arrow","Down Arrow","Page Up","Page Down"},
            {"Num 7","Num 4","Num 1","Mute","Num Lock","","L-CAP",""},
            {"Num 8","Num 5","Num 2","Num 0","Num /","","",""},
            {"Num 9","Num 6","Num 3","Num .","Num *","","",""},
            {"Num +","","Num Enter","","Num -","Vol -","Vol +",""}
        };

        /// <summary>
        /// Has the same values as the other suffixed QUASATIA tables, including 43 at [10,3] for
        /// "Ű" and 0 at [7,6].
        /// </summary>
        public static int[,] QUASATIA_KEY_CODE_HU = 
        {
            {1 ,  41,  15,  58,  42, 29,  2 , 3 }, 
            {59 ,  4,  18,  32,  45,  46,  16,  17}, 
            {60 ,  5,  19,  33,  47,  0,   30,  31}, 
            {61 ,  6,  20,  34,  48,  57,  86,  44}, 
            {62 ,  7,  21,  35,  49,  0,   91,  56}, 
            {63 ,  8,  22,  36,  50,  0,   87,  88},
            {64 ,  9,  23,  37,  51,  0,   0 ,  14}, 
            {65 ,  10, 24,  38,  52,  56,  0 ,  28}, 
            {66 ,  11, 25,  39,  53,  0,   82,  83}, 
            {67 ,  12, 26,  40,  0,   93,  71,  79}, 
            {68 ,  13, 27,  43,  54,  29,  75,  72}, 
            {42 ,  70, 29,  0,   77,  80,  73,  81}, 
            {71 ,  75, 79,  0,   69,  0,   0,   0 }, 
            {72 ,  76, 80,  82,  53,  0,   0,   0 }, 
            {73 ,  77, 81,  83,  55,  0,   0,   0 }, 
            {78 ,  0,  28,  0,   74,  0,   0,   0 }
        };
        /// <summary>
        /// Moves 48, which the unsuffixed table gives to "0" at [8,1], to [0,1], where KEY_NAME_HU
        /// prints "0". Position [8,1] then takes 192 for "Ö". As in the DE table, [3,7] "Y" is 89
        /// and [4,2] "Z" is 90. So a lookup of 48 finds [0,1] on this layout but [8,1] on the
        /// unsuffixed one.
        /// </summary>
        public static int[,] VIRTUAL_KEY_CODE_HU = 
        {
            {27  , 48, 9  , 20  , 160 , 162 , 49 , 50 },
            {112 , 51 , 69 , 68  , 88  , 67  , 81 , 87 },
            {113 , 52 , 82 , 70  , 86  , 0   , 65 , 83 }, 
            {114 , 53 , 84 , 71  , 66  , 32  , 226, 89 }, 
            {115 , 54 , 90 , 72  , 78  , 0   , 91 , 164}, 
            {116 , 55 , 85 , 74  , 77  , 0   , 122, 123},
            {117 , 56 , 73 , 75  , 188 , 0   , 0  , 8  }, 
            {118 , 57 , 79 , 76  , 190 , 165 , 0  , 13 }, 
            {119 , 192, 80 , 186 , 189 , 0   , 45 , 46 }, 
            {120 , 191, 219, 222 , 0   , 93  , 36 , 35 }, 
            {121 , 187, 221, 220 , 161 , 163 , 37 , 38 }, 
            {44  , 145, 19 , 0   , 39  , 40  , 33 , 34 }, 
            {103 , 100, 97 , 0   , 144 , 0   , 0  , 0  }, 
            {104 , 101, 98 , 96  , 111 , 0   , 0  , 0  }, 
            {105 , 102, 99 , 110 , 106 , 0   , 0  , 0  }, 
            {107 , 0  , 13 , 0   , 109 , 0   , 0  , 0  }
        };

        //IT
        public static String[,] KEY_NAME_IT = 
        {
            {"Esc","\\","Tab","Caps Lock","L-Shift","L-Ctrl","1","2"},
            {"F1","3","E","D","X","C","Q","W"},
            {"F2","4","R","F","V","CODE131","A","S"}, 
            {"F3","5","T","G","B","Space","<","Z"}, 
            {"F4","6","Y","H","N","CODE132","L-Win","L-Alt"},
            {"F5","7","U","J","M","CODE133","F11","F12"},
            {"F6","8","I","K",",","L-SP4","CODE14","Backspace"},
            {"F7","9","O","L",".","R-Alt","\\","Enter"},
            {"F8","0","P","ò","-","Fn","Ins","Del"},
            {"F9","'","è","à","CODE56","App","Home","End"},
            {"F10","ì","+","ù","R-Shift","R-Ctrl","Left Arrow","Up Arrow"},
            {"SysRq/PrtSc","Scroll lock","Pause/Break","","Right Arrow","Down Arrow","Page Up","Page Down"},
            {"Num 7","Num 4","Num 1","Mute","Num Lock","","L-CAP",""},
            {"Num 8","Num 5","Num 2","Num 0","Num /","","",""},
            {"Num 9","Num 6","Num 3","Num .","Num *","","",""},
            {"Num +","","Num Enter","","Num -","Vol -","Vol +",""}
        };

        /// <summary>
        /// Repeats the shared suffixed QUASATIA values unchanged.
        /// </summary>
        public static int[,] QUASATIA_KEY_CODE_IT = 
        {
           {1 ,  41,  15,  58,  42, 29,  2 , 3 }, 
            {59 ,  4,  18,  32,  45,  46,  16,  17}, 
            {60 ,  5,  19,  33,  47,  0,   30,  31}, 
            {61 ,  6,  20,  34,  48,  57,  86,  44}, 
            {62 ,  7,  21,  35,  49,  0,   91,  56}, 
            {63 ,  8,  22,  36,  50,  0,   87,  88},
            {64 ,  9,  23,  37,  51,  0,   0 ,  14}, 
            {65 ,  10, 24,  38,  52,  56,  0 ,  28}, 
            {66 ,  11, 25,  39,  53,  0,   82,  83}, 
            {67 ,  12, 26,  40,  0,   93,  71,  79}, 
            {68 ,  13, 27,  43,  54,  29,  75,  72}, 
            {42 ,  70, 29,  0,   77,  80,  73,  81}, 
            {71 ,  75, 79,  0,   69,  0,   0,   0 }, 
            {72 ,  76, 80,  82,  53,  0,   0,   0 }, 
            {73 ,  77, 81,  83,  55,  0,   0,   0 }, 
            {78 ,  0,  28,  0,   74,  0,   0,   0 }
        };
        /// <summary>
        /// Equals VIRTUAL_KEY_CODE_ES cell for cell. Either table can be checked against the other
        /// when one is edited.
        /// </summary>
        public static int[,] VIRTUAL_KEY_CODE_IT = 
        {
            {27  , 220, 9  , 20  , 160 , 162 , 49 , 50 },
            {112 , 51 , 69 , 68  , 88  , 67  , 81 , 87 },
            {113 , 52 , 82 , 70  , 86  , 0   , 65 , 83 }, 
            {114 , 53 , 84 , 71  , 66  , 32  , 226, 90 }, 
            {115 , 54 , 89 , 72  , 78  , 0   , 91 , 164}, 
            {116 , 55 , 85 , 74  , 77  , 0   , 122, 123},
            {117 , 56 , 73 , 75  , 188 , 0   , 0  , 8  }, 
            {118 , 57 , 79 , 76  , 190 , 165 , 0  , 13 }, 
            {119 , 48 , 80 , 192 , 189 , 0   , 45 , 46 }, 
            {120 , 219, 186, 222 , 0   , 93  , 36 , 35 }, 
            {121 , 221, 187, 191 , 161 , 163 , 37 , 38 }, 
            {44  , 145, 19 , 0   , 39  , 40  , 33 , 34 }, 
            {103 , 100, 97 , 0   , 144 , 0   , 0  , 0  }, 
            {104 , 101, 98 , 96  , 111 , 0   , 0  , 0  }, 
            {105 , 102, 99 , 110 , 106 , 0   , 0  , 0  }, 
            {107 , 0  , 13 , 0   , 109 , 0   , 0  , 0  }
        };

        //PT
        public static String[,] KEY_NAME_PT = 
        {
            {"Esc","\\","Tab","Caps Lock","L-Shift","L-Ctrl","1","2"},
            {"F1","3","E","D","X","C","Q","W"},
            {"F2","4","R","F","V","CODE131","A","S"}, 
            {"F3","5","T","G","B","Space","<","Z"}, 
            {"F4","6","Y","H","N","CODE132","L-Win","L-Alt"},
            {"F5","7","U","J","M","CODE133","F11","F12"},
            {"F6","8","I","K",",","L-SP4","CODE14","Backspace"},
            {"F7","9","O","L",".","R-Alt","\\","Enter"},
            {"F8","0","P","Ç","-","Fn","Ins","Del"},
            {"F9","'","+","º","CODE56","App","Home","End"},
            {"F10","«","´","~","R-Shift","R-Ctrl","Left Arrow","Up Arrow"},
            {"SysRq/PrtSc","Scroll lock","Pause/Break","","Right Arrow","Down Arrow","Page Up","Page Down"},
            {"Num 7","Num 4","Num 1","Mute","Num Lock","","L-CAP",""},
            {"Num 8","Num 5","Num 2","Num 0","Num /","","",""},
            {"Num 9","Num 6","Num 3","Num .","Num *","","",""},
            {"Num +","","Num Enter","","Num -","Vol -","Vol +",""}
        };

        /// <summary>
        /// Repeats the shared suffixed QUASATIA values unchanged.
        /// </summary>
        public static int[,] QUASATIA_KEY_CODE_PT = 
        {
            {1 ,  41,  15,  58,  42, 29,  2 , 3 }, 
            {59 ,  4,  18,  32,  45,  46,  16,  17}, 
            {60 ,  5,  19,  33,  47,  0,   30,  31}, 
            {61 ,  6,  20,  34,  48,  57,  86,  44}, 
            {62 ,  7,  21,  35,  49,  0,   91,  56}, 
            {63 ,  8,  22,  36,  50,  0,   87,  88},
            {64 ,  9,  23,  37,  51,  0,   0 ,  14}, 
            {65 ,  10, 24,  38,  52,  56,  0 ,  28}, 
            {66 ,  11, 25,  39,  53,  0,   82,  83}, 
            {67 ,  12, 26,  40,  0,   93,  71,  79}, 
            {68 ,  13, 27,  43,  54,  29,  75,  72}, 
            {42 ,  70, 29,  0,   77,  80,  73,  81}, 
            {71 ,  75, 79,  0,   69,  0,   0,   0 }, 
            {72 ,  76, 80,  82,  53,  0,   0,   0 }, 
            {73 ,  77, 81,  83,  55,  0,   0,   0 }, 
            {78 ,  0,  28,  0,   74,  0,   0,   0 }
        };
        /// <summary>
        /// Matches VIRTUAL_KEY_CODE_IT except that [9,2] and [10,2] are swapped, holding 187 for
        /// "+" and 186 for "´". Everything else, including the 220 at [0,1], is the same.
        /// </summary>
        public static int[,] VIRTUAL_KEY_CODE_PT = 
        {
            {27  , 220, 9  , 20  , 160 , 162 , 49 , 50 },
            {112 , 51 , 69 , 68  , 88  , 67  , 81 , 87 },
            {113 , 52 , 82 , 70  , 86  , 0   , 65 , 83 }, 
            {114 , 53 , 84 , 71  , 66  , 32  , 226, 90 }, 
            {115 , 54 , 89 , 72  , 78  , 0   , 91 , 164}, 
            {116 , 55 , 85 , 74  , 77  , 0   , 122, 123},
            {117 , 56 , 73 , 75  , 188 , 0   , 0  , 8  }, 
            {118 , 57 , 79 , 76  , 190 , 165 , 0  , 13 }, 
            {119 , 48 , 80 , 192 , 189 , 0   , 45 , 46 }, 
            {120 , 219, 187, 222 , 0   , 93  , 36 , 35 }, 
            {121 , 221, 186, 191 , 161 , 163 , 37 , 38 }, 
            {44  , 145, 19 , 0   , 39  , 40  , 33 , 34 }, 
            {103 , 100, 97 , 0   , 144 , 0   , 0  , 0  }, 
            {104 , 101, 98 , 96  , 111 , 0   , 0  , 0  }, 
            {105 , 102, 99 , 110 , 106 , 0   , 0  , 0  }, 
            {107 , 0  , 13 , 0   , 109 , 0   , 0  , 0  }
        };

        //TR
        public static String[,] KEY_NAME_TR = 
        {
            {"Esc","\"","Tab","Caps Lock","L-Shift","L-Ctrl","1","2"},
            {"F1","3","E","D","X","C","Q","W"},
            {"F2","4","R","F","V","CODE131","A","S"}, 
            {"F3","5","T","G","B","Space","<","Z"}, 
            {"F4","6","Y","H","N","CODE132","L-Win","L-Alt"},
            {"F5","7","U","J","M","CODE133","F11","F12"},
            {"F6","8","I","K","Ö","L-SP4","CODE14","Backspace"},
            {"F7","9","O","L","Ç","R-Alt","\\","Enter"},
            {"F8","0","P","Ş",".","Fn","Ins","Del"},
            {"F9","*","Ğ","İ","CODE56","App","Home","End"},
            {"F10","-","Ü",",","R-Shift","R-Ctrl","Left Arrow","Up Arrow"},
            {"SysRq/PrtSc","Scroll lock","Pause/Break","","Right Arrow","Down Arrow","Page Up","Page Down"},
            {"Num 7","Num 4","Num 1","Mute","Num Lock","","L-CAP",""},
            {"Num 8","Num 5","Num 2","Num 0","Num /","","",""},
            {"Num 9","Num 6","Num 3","Num .","Num *","","",""},
            {"Num +","","Num Enter","","Num -","Vol -","Vol +",""}
        };

        /// <summary>
        /// Holds the same values as the other suffixed QUASATIA tables. Only the column alignment
        /// in the source differs.
        /// </summary>
        public static int[,] QUASATIA_KEY_CODE_TR = 
        {
            {1 ,  41,  15,  58,  42,  29,  2 , 3 }, 
            {59 ,  4,  18,  32,  45,  46,  16,  17}, 
            {60 ,  5,  19,  33,  47,  0  ,  30,  31}, 
            {61 ,  6,  20,  34,  48,  57,   86,  44}, 
            {62 ,  7,  21,  35,  49,  0  ,  91,  56}, 
            {63 ,  8,  22,  36,  50,  0  ,  87,  88},
            {64 ,  9,  23,  37,  51,  0  ,  0 ,  14}, 
            {65 ,  10, 24,  38,  52,  56 ,  0 ,  28}, 
            {66 ,  11, 25,  39,  53,  0  ,  82,  83}, 
            {67 ,  12, 26,  40,  0  ,  93 ,  71,  79}, 
            {68 ,  13, 27,  43,  54,  29 ,  75,  72}, 
            {42 ,  70, 29,  0   , 77,  80,  73,  81}, 
            {71 ,  75, 79,  0   , 69,  0  ,  0 ,  0 }, 
            {72 ,  76, 80,  82  , 53,  0  ,  0 ,  0 }, 
            {73 ,  77, 81,  83  , 55,  0  ,  0 ,  0 }, 
            {78 ,  0 , 28,  0  , 74,  0  ,  0 ,  0  }
        };
        /// <summary>
        /// Moves several punctuation codes to where KEY_NAME_TR prints them. For example, [6,4] "Ö"
        /// is 191, [7,4] "Ç" is 220, [9,1] "*" is 223 and [10,3] "," is 188. The 192 at [0,1] is
        /// the same value the unsuffixed table uses there.
        /// </summary>
        public static int[,] VIRTUAL_KEY_CODE_TR =
        {
            {27  , 192, 9  , 20  , 160 , 162 , 49 , 50 },
            {112 , 51 , 69 , 68  , 88  , 67  , 81 , 87 },
            {113 , 52 , 82 , 70  , 86  , 0   , 65 , 83 }, 
            {114 , 53 , 84 , 71  , 66  , 32  , 226, 90 }, 
            {115 , 54 , 89 , 72  , 78  , 0   , 91 , 164}, 
            {116 , 55 , 85 , 74  , 77  , 0   , 122, 123},
            {117 , 56 , 73 , 75  , 191 , 0   , 0  , 8  }, 
            {118 , 57 , 79 , 76  , 220 , 165 , 0  , 13 }, 
            {119 , 48 , 80 , 186 , 190 , 0   , 45 , 46 }, 
            {120 , 223, 219, 222 , 0   , 93  , 36 , 35 }, 
            {121 , 189, 221, 188 , 161 , 163 , 37 , 38 }, 
            {44  , 145, 19 , 0   , 39  , 40  , 33 , 34 }, 
            {103 , 100, 97 , 0   , 144 , 0   , 0  , 0  }, 
            {104 , 101, 98 , 96  , 111 , 0   , 0  , 0  }, 
            {105 , 102, 99 , 110 , 106 , 0   , 0  , 0  }, 
            {107 , 0  , 13 , 0   , 109 , 0   , 0  , 0  }
        };

        //NO
        public static String[,] KEY_NAME_NO = 
        {
            {"Esc","§","Tab","Caps Lock","L-Shift","L-Ctrl","1","2"},
            {"F1","3","E","D","X","C","Q","W"},
            {"F2","4","R","F","V","CODE131","A","S"}, 
            {"F3","5","T","G","B","Space","<","Z"}, 
            {"F4","6","Y","H","N","CODE132","L-Win","L-Alt"},
            {"F5","7","U","J","M","CODE133","F11","F12"},
            {"F6","8","I","K",",","L-SP4","CODE14","Backspace"},
            {"F7","9","O","L",".","R-Alt","\\","Enter"},
            {"F8","0","P","Ö","-","Fn","Ins","Del"},
            {"F9","+","Å","Ä","CODE56","App","Home","End"},
            {"F10","´","¨","'","R-Shift","R-Ctrl","Left Arrow","Up Arrow"},
            {"SysRq/PrtSc","Scroll lock","Pause/Break","","Right Arrow","Down Arrow","Page Up","Page Down"},
            {"Num 7","Num 4","Num 1","Mute","Num Lock","","L-CAP",""},
            {"Num 8","Num 5","Num 2","Num 0","Num /","","",""},
            {"Num 9","Num 6","Num 3","Num .","Num *","","",""},
            {"Num +","","Num Enter","","Num -","Vol -","Vol +",""}
        };

        /// <summary>
        /// Repeats the shared suffixed QUASATIA values unchanged.
        /// </summary>
        public static int[,] QUASATIA_KEY_CODE_NO = 
        {
            {1 ,  41,  15,  58,  42, 29,  2 , 3 }, 
            {59 ,  4,  18,  32,  45,  46,  16,  17}, 
            {60 ,  5,  19,  33,  47,  0,   30,  31}, 
            {61 ,  6,  20,  34,  48,  57,  86,  44}, 
            {62 ,  7,  21,  35,  49,  0,   91,  56}, 
            {63 ,  8,  22,  36,  50,  0,   87,  88},
            {64 ,  9,  23,  37,  51,  0,   0 ,  14}, 
            {65 ,  10, 24,  38,  52,  56,  0 ,  28}, 
            {66 ,  11, 25,  39,  53,  0,   82,  83}, 
            {67 ,  12, 26,  40,  0,   93,  71,  79}, 
            {68 ,  13, 27,  43,  54,  29,  75,  72}, 
            {42 ,  70, 29,  0,   77,  80,  73,  81}, 
            {71 ,  75, 79,  0,   69,  0,   0,   0 }, 
            {72 ,  76, 80,  82,  53,  0,   0,   0 }, 
            {73 ,  77, 81,  83,  55,  0,   0,   0 }, 
            {78 ,  0,  28,  0,   74,  0,   0,   0 }
        };
        /// <summary>
        /// Differs from VIRTUAL_KEY_CODE_ES only in the first two cells of [9,*] and [10,*]. It
        /// holds 187 for "+" at [9,1], 221 for "Å" at [9,2], 219 for "´" at [10,1] and 186 for "¨"
        /// at [10,2].
        /// </summary>
        public static int[,] VIRTUAL_KEY_CODE_NO = 
        {
            {27  , 220, 9  , 20  , 160 , 162 , 49 , 50 },
            {112 , 51 , 69 , 68  , 88  , 67  , 81 , 87 },
            {113 , 52 , 82 , 70  , 86  , 0   , 65 , 83 }, 
            {114 , 53 , 84 , 71  , 66  , 32  , 226, 90 }, 
            {115 , 54 , 89 , 72  , 78  , 0   , 91 , 164}, 
            {116, 55 , 85 , 74  , 77  , 0   , 122, 123},
            {117 , 56 , 73 , 75  , 188 , 0   , 0  , 8  }, 
            {118 , 57 , 79 , 76  , 190 , 165 , 0  , 13 }, 
            {119 , 48 , 80 , 192 , 189 , 0   , 45 , 46 }, 
            {120 , 187, 221, 222 , 0   , 93  , 36 , 35 }, 
            {121 , 219, 186, 191 , 161 , 163 , 37 , 38 }, 
            {44  , 145, 19 , 0   , 39  , 40  , 33 , 34 }, 
            {103 , 100, 97 , 0   , 144 , 0   , 0  , 0  }, 
            {104 , 101, 98 , 96  , 111 , 0   , 0  , 0  }, 
            {105 , 102, 99 , 110 , 106 , 0   , 0  , 0  }, 
            {107 , 0  , 13 , 0   , 109 , 0   , 0  , 0  }
        };

        //SCAN CODE
        public static int[,] SCAN_CODE =
        {
            { 1, 41, 15, 58, 42, 29,  2,  3},
            {59,  4, 18, 32, 45, 46, 16, 17},
            {60,  5, 19, 33, 47,  0, 30, 31},
            {61,  6, 20, 34, 48, 57, 86, 44},
            {62,  7, 21, 35, 49,  0, 91, 56},
	        {63,  8, 22, 36, 50,  0, 87, 88},
            {64,  9, 23, 37, 51,  0,  0, 14},
            {65, 10, 24, 38, 52, 56, 43, 28},
            {66, 11, 25, 39, 53,  0, 82, 83},
            {67, 12, 26, 40,  0, 93, 71, 79},
            {68, 13, 27, 43, 54, 29, 75, 72},
            {84, 70,  0,  0, 77, 80, 73, 81},
            {71, 75, 79,  0, 69,  0,  0,  0},
            {72, 76, 80, 82, 53,  0,  0,  0},
            {73, 77, 81, 83, 55,  0,  0,  0},
            {78,  0, 28,  0, 74,  0,  0,  0}
        };

        /// <summary>
        /// Lists fifteen virtual-key codes, and each one is found in VIRTUAL_KEY_CODE. They trace
        /// to R-Alt 165 [7,5], L-Win 91, App 93, R-Ctrl 163, the four arrows, Ins, Del, Home, End,
        /// Page Up, Page Down and Num / 111. All fifteen are keys that Windows marks as extended
        /// keys. Membership is tested against virtual-key codes, not hardware codes, so it is
        /// layout independent.
        /// </summary>
        public static int[] SPECIAL_KEY_1 = { 165, 91, 93, 163, 37, 39, 38, 40, 45, 46, 36, 35, 33, 34, 111 };
    
        /// <summary>
        /// Runs parallel to KEY_CODE_SYSTEM_KEY, so both arrays must keep the same length and
        /// order; index i names the code at index i. Most strings match member names of the WPF Key
        /// enumeration, but "Fn" is not one. "Return" appears twice, at indices 8 and 24, so a
        /// search by name that stops at the first match never reaches 24.
        /// </summary>
        public static String[] KEY_NAME_SYSTEM_KEY = {
            "Escape",
            "Tab",
            "Capital",
            "LeftShift",
            "LeftCtrl",
            "LWin",
            "LeftAlt",
            "Back",
            "Return",
            "RightShift",
            "RightCtrl",
            "RightAlt",
            "Apps",
            "Fn",
            "Insert",
            "Delete",
            "Home",
            "End",
            "Snapshot",
            "Scroll",
            "Pause",
            "PageUp",
            "Next",
            "NumLock",
            "Return", //Numpad Enter
            "F10", //Hotkey
        };

        /// <summary>
        /// Holds a virtual-key code for each name in KEY_NAME_SYSTEM_KEY, at the same index. Codes
        /// trace into the matrix tables, for example 121 to VIRTUAL_KEY_CODE[10,0] "F10" and 144 to
        /// [12,4] "Num Lock". 13 appears at both 8 and 24, so a reverse search for 13 that stops at
        /// the first match returns 8. The Fn entry is 255, while the matrix tables hold 0 at Fn
        /// [8,5], so the two sources do not agree on that key.
        /// </summary>
        public static int[] KEY_CODE_SYSTEM_KEY = {
            27, //Esc key                               0
            9, //Tab key                                1
            20, //Capital key                           2
            160, //Left Shift key                      3
            162, //Left Control key                    4
            91, //Left Windows key                     5
            164, //Left Alt key                        6
            8, //Back key                              7
            13, //Enter key                            8
            161, //Right Shift key                     9
            163, //Right Control key                   10
            165, //Right Alt key                       11
            93, //App KEY                               12
            255, //FN                                  13
            45, //Insert key                            14
            46, //Delete key                            15
            36, //Home key                              16
            35, //End key                               17
            44, //Print screen key                      18
            145, //Scroll Lock key                      19
            19, //Pause Break key                       20
            33, //Page up key                           21
            34, //Page down key                         22
            144, //Num Lock key (Only for numpad)       23
            13, //Numpad Enter (Only for numpad)        24
            121, //Default F10 (hotkey)                 25

        };


    }
}
