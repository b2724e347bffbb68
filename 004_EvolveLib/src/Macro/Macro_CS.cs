/*
 * Static tables and shared settings for recording and replaying keyboard and mouse macros,
 * declared as part of the partial Macro class. The nested Macrox type holds one macro step as
 * text, and MacroList collects those steps. Each key or mouse action has a string array that pairs
 * a display name with code strings, which other code can search by name or by code. Display
 * labels, a Stopwatch with its tick frequency, and defaults for count, loop times and delay sit
 * beside these tables. Nothing here has a method body, so all values come from static initializers
 * that run before the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Resources;
using System.Collections;
namespace Macro
{
    partial class Macro
    {
        /// <summary>
        /// One macro step. Every property is a string, even the step number and delay, so any
        /// arithmetic on them needs a parse first. All six properties start as null until someone
        /// assigns them.
        /// </summary>
        public class Macrox
        {

            public string No { get; set; }
            public string Button { get; set; }
            public string Action { get; set; }
            /// <summary>
            /// Delay is held as text. A value such as "120" has to be converted to a number before
            /// it can be used as a wait time.
            /// </summary>
            public string Delay { get; set; }
            public string Kcode { get; set; }
            public string VisualKcode { get; set; }

        }
        /// <summary>
        /// A 17 by 8 grid with 136 slots, all null at start. Because it is internal and static, the
        /// whole assembly shares this one copy and whatever later fills it.
        /// </summary>
        internal static string[,] KEY_NAME = new string[17,8];
        /// <summary>
        /// Same 17 by 8 shape as KEY_NAME, so one row and column pair can address a name and its
        /// integer code together. All 136 entries start at 0, so a 0 read back looks the same as a
        /// slot that was never filled.
        /// </summary>
        internal static int[,]  VIRTUAL_KEY_CODE = new int[17,8];
        /// <summary>
        /// One list for the whole process. It starts empty and, being static, keeps its steps until
        /// something clears it. List&lt;T&gt; does no locking of its own, so use from several
        /// threads needs outside synchronization.
        /// </summary>
        internal static List<Macrox> MacroList = new List<Macrox>();
        static short lan = 0;

        //-----------------------------------------------
        static ArrayList[] KeyboardData = new ArrayList[5];
        /// <summary>
        /// KeyboardData and KeyboardDatax each have five slots. Each slot is a null reference until
        /// code stores a new ArrayList in it, so calling a member on a slot before then throws
        /// NullReferenceException.
        /// </summary>
        static ArrayList[] KeyboardDatax = new ArrayList[5];
        /// <summary>
        /// A single shared Stopwatch. Because it is static, a Start, Stop or Reset from any caller
        /// changes the elapsed time every other caller sees.
        /// </summary>
        static System.Diagnostics.Stopwatch Watchtime = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Ticks per second of the Stopwatch timer, read once at type initialization. An elapsed
        /// tick count divided by it gives seconds: 3 × frequency ticks is 3 seconds. With long
        /// division the remainder is lost, so 1.5 × frequency ticks comes out as 1, and multiplying
        /// by 1000 before dividing keeps milliseconds.
        /// </summary>
        static long frequency = Stopwatch.Frequency;
        static long Time1 = 0,Time2=0,Time3=0;
        /// <summary>
        /// Defaults: MacroCount and LoopTimes start at 1 rather than 0, and WithDelay starts as
        /// true. FixMacroTime is kept as the text "0", not as a number.
        /// </summary>
        public static int MacroCount = 1;
        public static string FixMacroTime = "0";
        public static int LoopTimes = 1;
        public static bool WithDelay = true;

        /// <summary>
        /// The Text00x and S-numbered labels are public static and not readonly. Any code can
        /// overwrite them at run time, and every later reader then sees the new text. Their
        /// starting values are English names for mouse buttons, press and release, scroll
        /// directions and the left and right modifier keys. Text001 to Text005 match the first
        /// entries of BFF3 to BFF7 below, but those arrays hold their own literals, so reassigning
        /// a label leaves the arrays unchanged.
        /// </summary>
        public static string Text001 = "Left Click";
        public static string Text002 = "Right Click";
        public static string Text003 = "Scroll Click";
        public static string Text004 = "Backward";
        public static string Text005 = "Forward";
        /// <summary>
        /// S75 and S76 form the press and release pair. They are plain labels, separate from any
        /// code value in the tables below.
        /// </summary>
        public static string S75 = "Press";
        public static string S76 = "Release";
        /// <summary>
        /// S85 and S100 carry the same text as the first entries of BFF1 and BFF2. Changing either
        /// label does not change those arrays.
        /// </summary>
        public static string S85 = "Scroll Down";
        public static string S100 = "Scroll Up";
        /// <summary>
        /// S77 to S84 repeat, in the same order, the names stored first in BE0–BE7 and BE01–BE71.
        /// Reassigning one of them, for example S77, still leaves "L-Ctrl" in both arrays.
        /// </summary>
        public static string S77 = "L-Ctrl";
        public static string S78 = "L-Shift";
        public static string S79 = "L-Alt";
        public static string S80 = "L-Win";
        public static string S81 = "R-Ctrl";
        public static string S82 = "R-Shift";
        public static string S83 = "R-Alt";
        public static string S84 = "R-Win";

        #region Keyboard
        /// <summary>
        /// A
        /// </summary>
        static string[] B04 = { "A", "04", "65", "1E" };
        /// <summary>
        /// B
        /// </summary>
        static string[] B05 = { "B", "05", "66", "30" };
        /// <summary>
        /// C
        /// </summary>
        static string[] B06 = { "C", "06", "67", "2E" };
        /// <summary>
        /// D
        /// </summary>
        static string[] B07 = { "D", "07", "68", "20" };
        /// <summary>
        /// E
        /// </summary>
        static string[] B08 = { "E", "08", "69", "12" };
        /// <summary>
        /// F
        /// </summary>
        static string[] B09 = { "F", "09", "70", "21" };

        /// <summary>
        /// G
        /// </summary>
        static string[] B0A = { "G", "0A", "71", "22" };
        /// <summary>
        /// H
        /// </summary>
        static string[] B0B = { "H", "0B", "72", "23" };
        /// <summary>
        /// I
        /// </summary>
        static string[] B0C = { "I", "0C", "73", "17" };
        /// <summary>
        /// J
        /// </summary>
        static string[] B0D = { "J", "0D", "74", "24" };
        /// <summary>
        /// K
        /// </summary>
        static string[] B0E = { "K", "0E", "75", "25" };
        /// <summary>
        /// L
        /// </summary>
        static string[] B0F = { "L", "0F", "76", "26" };
        /// <summary>
        /// M
        /// </summary>
        static string[] B10 = { "M", "10", "77", "32" };
        /// <summary>
        /// N
        /// </summary>
        static string[] B11 = { "N", "11", "78", "31" };
        /// <summary>
        /// O
        /// </summary>
        static string[] B12 = { "O", "12", "79", "18" };
        /// <summary>
        /// P
        /// </summary>
        static string[] B13 = { "P", "13", "80", "19" };
        /// <summary>
        /// Q
        /// </summary>
        static string[] B14 = { "Q", "14", "81", "10" };
        /// <summary>
        /// R
        /// </summary>
        static string[] B15 = { "R", "15", "82", "13" };

        /// <summary>
        /// S
        /// </summary>
        static string[] B16 = { "S", "16", "83", "1F" };
        /// <summary>
        /// T
        /// </summary>
        static string[] B17 = { "T", "17", "84", "14" };
        /// <summary>
        /// U
        /// </summary>
        static string[] B18 = { "U", "18", "85", "16" };
        /// <summary>
        /// V
        /// </summary>
        static string[] B19 = { "V", "19", "86", "2F" };
        /// <summary>
        /// W
        /// </summary>
        static string[] B1A = { "W", "1A", "87", "11" };
        /// <summary>
        /// X
        /// </summary>
        static string[] B1B = { "X", "1B", "88", "2D" };
        /// <summary>
        /// Y
        /// </summary>
        static string[] B1C = { "Y", "1C", "89", "15" };
        /// <summary>
        /// Z
        /// </summary>
        static string[] B1D = { "Z", "1D", "90", "2C" };
        /// <summary>
        /// 1
        /// </summary>
        static string[] B1E = { "1", "1E", "49", "02" };
        /// <summary>
        /// 2
        /// </summary>
        static string[] B1F = { "2", "1F", "50", "03" };
        /// <summary>
        /// 3
        /// </summary>
        static string[] B20 = { "3", "20", "51", "04" };
        /// <summary>
        /// 4
        /// </summary>
        static string[] B21 = { "4", "21", "52", "05" };
        /// <summary>
        /// 5
        /// </summary>
        static string[] B22 = { "5", "22", "53", "06" };
        /// <summary>
        /// 6
        /// </summary>
        static string[] B23 = { "6", "23", "54", "07" };
        /// <summary>
        /// 7
        /// </summary>
        static string[] B24 = { "7", "24", "55", "08" };
        /// <summary>
        /// 8
        /// </summary>
        static string[] B25 = { "8", "25", "56", "09" };
        /// <summary>
        /// 9
        /// </summary>
        static string[] B26 = { "9", "26", "57", "0A" };
        /// <summary>
        /// 0
        /// </summary>
        static string[] B27 = { "0", "27", "48", "0B" };
        /// <summary>
        /// Enter
        /// </summary>
        public static string[] B28 = { "Enter", "28", "13", "1C" };
        /// <summary>
        /// ESC
        /// </summary>
        public static string[] B29 = { "Esc", "29", "27", "01" };
        /// <summary>
        /// Backspace
        /// </summary>
        public static string[] B2A = { "Backspace", "2A", "08", "0E" };

        /// <summary>
        /// Tab
        /// </summary>
        public static string[] B2B = { "Tab", "2B", "09", "0F" };
        /// <summary>
        /// Space
        /// </summary>
        static string[] B2C = { "Space", "2C", "32", "39" };
        /// <summary>
        /// -
        /// </summary>
        static string[] B2D = { "-", "2D", "189", "0C" };
        /// <summary>
        /// =
        /// </summary>
        static string[] B2E = { "=", "2E", "187", "0D" };

        /// <summary>
        /// [
        /// </summary>
        static string[] B2F = { "[", "2F", "219", "1A" };
        /// <summary>
        /// ]
        /// </summary>
        static string[] B30 = { "]", "30", "221", "1B" };
        /// <summary>
        /// \
        /// </summary>
        static string[] B31 = { "\\", "31", "220", "2B" };

        /// <summary>
        /// ;
        /// </summary>
        static string[] B33 = { ";", "33", "186", "27" };
        /// <summary>
        /// '
        /// </summary>
        static string[] B34 = { "'", "34", "222", "28" };
        /// <summary>
        /// `
        /// </summary>
        static string[] B35 = { "`", "35", "192", "29" };
        /// <summary>
        /// ,
        /// </summary>
        static string[] B36 = { ",", "36", "188", "33" };
        /// <summary>
        /// .
        /// </summary>
        static string[] B37 = { ".", "37", "190", "34" };
        /// <summary>
        /// /
        /// </summary>
        static string[] B38 = { "/", "38", "191", "35" };
        /// <summary>
        /// CapsLock
        /// </summary>
        public static string[] B39 = { "CapsLock", "39", "20", "3A" };
        /// <summary>
        /// F1
        /// </summary>
        static string[] B3A = { "F1", "3A", "112", "3B" };
        /// <summary>
        /// F2
        /// </summary>
        static string[] B3B = { "F2", "3B", "113", "3C" };
        /// <summary>
        /// F3
        /// </summary>
        static string[] B3C = { "F3", "3C", "114", "3D" };
        /// <summary>
        /// F4
        /// </summary>
        static string[] B3D = { "F4", "3D", "115", "3E" };
        /// <summary>
        /// F5
        /// </summary>
        static string[] B3E = { "F5", "3E", "116", "3F" };
        /// <summary>
        /// F6
        /// </summary>
        static string[] B3F = { "F6", "3F", "117", "40" };
        /// <summary>
        /// F7
        /// </summary>
        static string[] B40 = { "F7", "40", "118", "41" };
        /// <summary>
        /// F8
        /// </summary>
        static string[] B41 = { "F8", "41", "119", "42" };
        /// <summary>
        /// F9
        /// </summary>
        static string[] B42 = { "F9", "42", "120", "43" };
        /// <summary>
        /// F10
        /// </summary>
        static string[] B43 = { "F10", "43", "121", "44" };
        /// <summary>
        /// F11
        /// </summary>
        static string[] B44 = { "F11", "44", "122", "57" };
        /// <summary>
        /// F12
        /// </summary>
        static string[] B45 = { "F12", "45", "123", "58" };
        /// <summary>
        /// PrintScreen
        /// </summary>
        public static string[] B46 = { "PrintScreen", "46", "44", "2A" };
        /// <summary>
        /// PrintScreen
        /// </summary>
        public static string[] B461 = { "PrintScreen", "C6", "44", "37" };
        /// <summary>
        /// ScrollLock
        /// </summary>
        public static string[] B47 = { "ScrollLock", "47", "145", "46" };
        /// <summary>
        /// Break/Pause
        /// </summary>
        public static string[] B48 = { "Break/Pause", "48", "19", "1D" };
        /// <summary>
        /// Insert
        /// </summary>
        public static string[] B49 = { "Insert", "49", "45", "52" };

        /// <summary>
        /// Home
        /// </summary>
        public static string[] B4A = { "Home", "4A", "36", "47" };
        /// <summary>
        /// PageUp
        /// </summary>
        public static string[] B4B = { "PageUp", "4B", "33", "49" };
        /// <summary>
        /// Delete
        /// </summary>
        public static string[] B4C = { "Delete", "4C", "46", "53" };
        /// <summary>
        /// End
        /// </summary>
        public static string[] B4D = { "End", "4D", "35", "4F" };
        /// <summary>
        /// PageDown
        /// </summary>
        public static string[] B4E = { "PageDown", "4E", "34", "51" };
        /// <summary>
        /// Right
        /// </summary>
        static string[] B4F = { "Right", "4F", "39", "4D" };
        /// <summary>
        /// Left
        /// </summary>
        static string[] B50 = { "Left", "50", "37", "4B" };
        /// <summary>
        /// Down
        /// </summary>
        static string[] B51 = { "Down", "51", "40", "50" };
        /// <summary>
        /// Up
        /// </summary>
        static string[] B52 = { "Up", "52", "38", "48" };


        /// <summary>
        /// NumLock
        /// </summary>
        public static string[] B53 = { "NumLock", "53", "144", "45" };
        /// <summary>
        /// KeyPad/
        /// </summary>
        static string[] B54 = { "KeyPad/", "54", "111", "35" };
        /// <summary>
        /// *
        /// </summary>
        static string[] B55 = { "KeyPad*", "55", "106", "37" };
        /// <summary>
        /// -
        /// </summary>
        static string[] B56 = { "KeyPad-", "56", "109", "4A" };
        /// <summary>
        /// KeyPad+
        /// </summary>
        static string[] B57 = { "KeyPad+", "57", "107","4E" };
        /// <summary>
        /// KeyPad Enter
        /// </summary>
        static string[] B58 = { "KeyPad Enter", "58", "13", "1C" };
        /// <summary>
        /// KeyPad1
        /// </summary>
        static string[] B59 = { "KeyPad1", "59", "97", "4F" };
        /// <summary>
        /// KeyPad2
        /// </summary>
        static string[] B5A = { "KeyPad2", "5A", "98", "50" };
        /// <summary>
        /// KeyPad3
        /// </summary>
        static string[] B5B = { "KeyPad3", "5B", "99", "51" };
        /// <summary>
        /// KeyPad4
        /// </summary>
        static string[] B5C = { "KeyPad4", "5C", "100", "4B" };
        /// <summary>
        /// KeyPad5
        /// </summary>
        static string[] B5D = { "KeyPad5", "5D", "101", "4C" };
        /// <summary>
        /// KeyPad6
        /// </summary>
        static string[] B5E = { "KeyPad6", "5E", "102", "4D" };
        /// <summary>
        /// KeyPad7
        /// </summary>
        static string[] B5F = { "KeyPad7", "5F", "103", "47" };

        /// <summary>
        /// KeyPad8
        /// </summary>
        static string[] B60 = { "KeyPad8", "60", "104", "48" };
        /// <summary>
        /// KeyPad9
        /// </summary>
        static string[] B61 = { "KeyPad9", "61", "105", "49" };
        /// <summary>
        /// KeyPad0
        /// </summary>
        static string[] B62 = { "KeyPad0", "62", "96", "52" };
        /// <summary>
        /// KeyPad.
        /// </summary>
        static string[] B63 = { "KeyPad.", "63", "110", "53" };
        /// <summary>
        /// \
        /// </summary>
        static string[] B64 = { "\\", "64", "226", "56" };
        /// <summary>
        /// App
        /// </summary>
        public static string[] B65 = { "App", "65", "93", "5D" };

        //----------------------------------------2016.09.29 add Alt-win-shift-Ctrl------------------------------
        #region alt-win-shift-ctrl
        public static string[] BE0 = { "L-Ctrl", "70", "162"};
        /// <summary>
        /// BE0, declared just above, and BE1 to BE7 hold only three entries: a name, a
        /// two-character code and a decimal code. Reading index 3 from any of them throws
        /// IndexOutOfRangeException. Code that needs a fourth entry must use the BE01–BE71 group
        /// instead.
        /// </summary>
        public static string[] BE1 = { "L-Shift", "71", "160"};
        public static string[] BE2 = { "L-Alt", "72", "164"};
        public static string[] BE3 = { "L-Win", "73", "91" };
        public static string[] BE4 = { "R-Ctrl", "74", "163" };
        public static string[] BE5 = { "R-Shift", "75", "161"};
        public static string[] BE6 = { "R-Alt", "76", "165" };
        public static string[] BE7 = { "R-Win", "77", "92" };


        /// <summary>
        /// Four-entry versions of the modifier arrays. The first three entries match BE0–BE7 and a
        /// fourth is added. The fourth entry alone does not identify a key: BE01 and BE41 both hold
        /// "1D", BE21 and BE61 both hold "38", and B48 above also ends in "1D". Left and right Ctrl
        /// or Alt can only be told apart by the second or third entry. The same is true in the
        /// keyboard table, where B28 and B58 share "13" and "1C", and B46 and B461 share the name
        /// "PrintScreen".
        /// </summary>
        static string[] BE01 = { "L-Ctrl", "70", "162", "1D" };
        static string[] BE11 = { "L-Shift", "71", "160", "2A" };
        static string[] BE21 = { "L-Alt", "72", "164", "38" };
        static string[] BE31 = { "L-Win", "73", "91", "5B" };
        /// <summary>
        /// R-Ctrl differs from L-Ctrl (BE01) only in its second and third entries, "74" and "163"
        /// against "70" and "162".
        /// </summary>
        static string[] BE41 = { "R-Ctrl", "74", "163", "1D" };
        static string[] BE51 = { "R-Shift", "75", "161", "36" };
        static string[] BE61 = { "R-Alt", "76", "165", "38" };
        static string[] BE71 = { "R-Win", "77", "92", "5C" };
#endregion

        /// <summary>
        /// Mouse actions use the same four-entry layout as the keys. Here the fourth entry is the
        /// third written in hex: 301 is 0x12D for Left Click, and 307 is 0x133 for Scroll Up.
        /// Third-column values run from 301 to 307, above the highest keyboard value of 226 in B64,
        /// so in that column a mouse row can never match a key row. The rows are not in numeric
        /// order, since BFF1 holds 306.
        /// </summary>
        static string[] BFF1 = { "Scroll Down", "7E", "306", "132" };
        static string[] BFF2 = { "Scroll Up", "FE", "307", "133"};
        /// <summary>
        /// The first entries of BFF3 to BFF7 match, in order, the starting values of Text001 to
        /// Text005, but they are separate literals.
        /// </summary>
        static string[] BFF3 = { "Left Click", "78", "301", "12D" };
        static string[] BFF4 = { "Right Click", "79", "302", "12E" };
        static string[] BFF5 = { "Scroll Click", "7A", "303", "12F" };
        static string[] BFF6 = { "Backward", "7B", "304", "130" };
        static string[] BFF7 = { "Forward", "7C", "305", "131" };
        #endregion
    }
}
