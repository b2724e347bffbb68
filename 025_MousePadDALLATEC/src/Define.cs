/*
 * Holds the shared constants for one lighting device model: USB identifiers and packet size for
 * opening it, byte codes for effects, areas, speeds, brightness, directions and profile commands,
 * default colours, six preset colour gradients and firmware-update result codes. Two settings
 * classes carry per-effect state seeded from those defaults. The name arrays and enums give the
 * same effect list as strings and typed values. Nothing here computes anything; other code reads
 * these values when it needs a code, a default or a label.
 */
using System.Drawing;

namespace MousePad_DALLATEC
{
    public class Define
    {
        /// <summary>
        /// Matches the 15 codes in AREA below, so change both together.
        /// </summary>
        public const int CE_AREA_SIZE = 15;
        /// <summary>
        /// Number of built-in effects, codes 0x00 to 0x08. The custom effect takes the next index,
        /// CUSTOMIZE_EFFECT_INDEX = 9, and EFFECTS holds EFFECT_MAX + 1 names.
        /// </summary>
        public const int EFFECT_MAX = 9;
        public const int PROFILE_SIZE = 3;
        // ######## ######## 機種設定 ######## ########
        public const string ModelName = "ELVAVEL BALTEUS";
        public const bool HaveQI = false;      // ELVAVEL BALTEUS不支援QI
        // USB VID
        public const int VID = 0x0B05;

        // USB PID
        public const int PID = 0x1891;

        // USB PID
        public const int BOOTLOADER_PID = 0x1896;

        // USB Usage
        public const int USAGE = 0x1;

        // USB Usage Page
        public const int USAGEPAGE = 0xFF06;

        // Packet Length
        public const int PACKET_LENGTH = 64;

        // Effect
        public const int STATIC = 0x00;
        /// <summary>
        /// Effect codes run 0x00 to 0x08 in the same order as EFFECT_TYPES, EffectID and the first
        /// nine EFFECTS entries, so an enum cast to int or a position in those lists gives the
        /// code.
        /// </summary>
        public const int BREATHING = 0x01;
        public const int COLOR_CYCLE = 0x02;
        public const int WAVE_LINE = 0x03;
        public const int WAVE_PLANE = 0x04;
        public const int COMET = 0x05;
        public const int GLOWING_YOYO = 0x06;
        public const int CROSS = 0x07;
        public const int STARRY_NIGHT = 0x08;
        /// <summary>
        /// Index 9 is one past the built-in codes and selects the last EFFECTS entry. The byte for
        /// the custom effect itself is CUSTOMIZE_EFFECT_ID (0xFF), so this index and that ID
        /// differ.
        /// </summary>
        public const int CUSTOMIZE_EFFECT_INDEX = 0x09;
        // Customize Effect
        public const int CUSTOMIZE_EFFECT_ID = 0xFF;
  
        // Area
        public const int LOGO_AREA     = 0x00;
        public const int WHEEL_AREA    = 0x01;
        public const int BASE_AREA     = 0x02;
        /// <summary>
        /// ALL_REGIONS (3) follows the three single-area codes. The AREA table below holds 15 codes
        /// in descending order, so AREA[i] = 14 - i: AREA[0] = 0x0E and AREA[14] = 0x00.
        /// </summary>
        public const int ALL_REGIONS   = 0x03;
        // Area Code
        public static int[] AREA = { 0x0E, 0x0D, 0x0C, 0x0B, 0x0A, 0x09, 0x08, 0x07, 0x06, 0x05, 0x04, 0x03, 0x02, 0x01, 0x00};

        // Speed
        public const int SPEED_SLOW   = 0x02;
        /// <summary>
        /// Speed levels step by 2 (2, 4, 6). The SPEED table below has one column per level and
        /// nine rows, the same count as the built-in effect codes.
        /// </summary>
        public const int SPEED_MEDIUM = 0x04;
        public const int SPEED_FAST   = 0x06;
        // Speed Design Value
        public static int [,] SPEED =    { {0x00, 0x00, 0x00},
                                            {  0,  1,  2},
                                            {  0,  1, 18},
                                            { 10, 14, 18},
                                            {  0,  2,  4},
                                            {  0,  2,  4},
                                            {  2,  4,  6},
                                            { 10, 12, 14},
                                            {  0,  2,  4}};
        /// <summary>
        /// Unlike the speed constants, this is a mutable static, so any code can change it at run
        /// time and every reader then sees the new value.
        /// </summary>
        public static int SYNC_SPEED = 0x00;

        // Brightness
        public const int BRIGHTNESS_0P   = 0x00;
        /// <summary>
        /// Five steps from 0 to 4. BRIGHTNESS_DEFAULT and both settings classes start at 4, the top
        /// step.
        /// </summary>
        public const int BRIGHTNESS_25P  = 0x01;
        public const int BRIGHTNESS_50P  = 0x02;
        public const int BRIGHTNESS_75P  = 0x03;
        public const int BRIGHTNESS_100P = 0x04;
        // Direction
        public const int DIRECTION_CLOCKWISE        = 0x00;
        public const int DIRECTION_COUNTERCLOCKWISE = 0x01;
        public const int DIRECTION_BIDIRECTIONAL    = 0x02;

        /// <summary>
        /// This set reuses 0x00 and 0x01 from the rotation set above. The same number therefore
        /// means a rotation or a linear direction depending on which set the reader compares it
        /// against.
        /// </summary>
        public const int DIRECTION_UP    = 0x00;
        public const int DIRECTION_DOWN  = 0x01;
        public const int DIRECTION_LEFT  = 0x02;
        public const int DIRECTION_RIGHT = 0x03;
        // use for CommandID.PROFILE_CHOOSE CommandID.SAVE_PROFILE_FLASH
        public const int FULL_RECOVERY_PROFILE = 0x00;
        public const int RECOVERY_PROFILE      = 0x01;
        public const int PROFILE_CHOOSE        = 0x02;
        public const int SAVE_PROFILE_FLASH    = 0x03;

        // ================ Set Config ================
        // Default Color : red 
        public const int DEFAULT_COLOR_R = 0xFF;
        public const int DEFAULT_COLOR_G = 0x00;
        public const int DEFAULT_COLOR_B = 0x00;

        // Default Color1 : violet
        public const int DEFAULT_COLOR_1_R = 0xFF;
        public const int DEFAULT_COLOR_1_G = 0x00;
        public const int DEFAULT_COLOR_1_B = 0xFF;

        // Default Color2 : blue
        public const int DEFAULT_COLOR_2_R = 0x00;
        public const int DEFAULT_COLOR_2_G = 0x00;
        public const int DEFAULT_COLOR_2_B = 0xFF;

        // Default Speed
        public const int SPEED_DEFAULT = 0x50;
        // Default Brightness
        public const int BRIGHTNESS_DEFAULT = 0x04;
        // Default Light Pattern
        public const int LIGHTPATTERN_DEFAULT = 0x00;
        // Default WhichEffect
        public const int WHICH_EFFECT_DEFAULT = 0xFE;

        public const int DEFAULT_LIGHTPATTERN_BREATHING = 0x00;
        
        /// <summary>
        /// SETTING seeds Color_Single_Breathing from DEFAULT_COLOR_*, which holds the same values
        /// as these, and takes the two double colours from the BREATHING_DB_* constants.
        /// </summary>
        public const int BREATHING_SINGLE_COLOR_R = 0xFF;
        public const int BREATHING_SINGLE_COLOR_G = 0x00;
        public const int BREATHING_SINGLE_COLOR_B = 0x00;
        public const int BREATHING_DB_COLOR1_COLOR_R = 0xFF;
        public const int BREATHING_DB_COLOR1_COLOR_G = 0x00;
        public const int BREATHING_DB_COLOR1_COLOR_B = 0x00;
        public const int BREATHING_DB_COLOR2_COLOR_R = 0xFF;
        public const int BREATHING_DB_COLOR2_COLOR_G = 0x00;
        public const int BREATHING_DB_COLOR2_COLOR_B = 0xFF;

        /// <summary>
        /// SETTING seeds the Cross colours from DEFAULT_COLOR and DEFAULT_COLOR_1, which hold the
        /// same values as these.
        /// </summary>
        public const int CROSS_COLOR1_R = 0xFF;
        public const int CROSS_COLOR1_G = 0x00;
        public const int CROSS_COLOR1_B = 0x00;
        public const int CROSS_COLOR2_R = 0xFF;
        public const int CROSS_COLOR2_G = 0x00;
        public const int CROSS_COLOR2_B = 0xFF;

        /// <summary>
        /// Both colours are equal here. SETTING seeds the sky and single-star colours from
        /// DEFAULT_COLOR_*, which holds the same values.
        /// </summary>
        public const int STARRYNIGHT_COLOR1_R = 0xFF;
        public const int STARRYNIGHT_COLOR1_G = 0x00;
        public const int STARRYNIGHT_COLOR1_B = 0x00;
        public const int STARRYNIGHT_COLOR2_R = 0xFF;
        public const int STARRYNIGHT_COLOR2_G = 0x00;
        public const int STARRYNIGHT_COLOR2_B = 0x00;

        /// <summary>
        /// Seven positions on a 0 to 1 scale, the same count as CP_POINT_MAX, spaced 0.17 apart.
        /// The last is 1.0 rather than 1.02, so the final gap is 0.15.
        /// </summary>
        public const double CP_G1 = 0.0;
        public const double CP_G2 = 0.17;
        public const double CP_G3 = 0.34;
        public const double CP_G4 = 0.51;
        public const double CP_G5 = 0.68;
        public const double CP_G6 = 0.85;
        public const double CP_G7 = 1.0;
        /* Customize Parameters */
        public const int CP_MAX = 6;
        /// <summary>
        /// CP_MAX counts the six preset gradients T1 to T6 below. CP_POINT_MAX is the largest
        /// colour count among them (T6 has seven) and sizes the location and colour arrays in
        /// SETTING and SETTING_CE.
        /// </summary>
        public const int CP_POINT_MAX = 7;

        /* Gradient Parameters */
        public const int CP_T1_MAX = 2;
        /// <summary>
        /// Each preset's CP_Tn_MAX equals the number of C entries that follow it, from 2 here up to
        /// 7 for T6. This preset runs from white to a dark grey.
        /// </summary>
        public const int CP_T1_C1_R = 0xFF;
        public const int CP_T1_C1_G = 0xFF;
        public const int CP_T1_C1_B = 0xFF;
        public const int CP_T1_C2_R = 0x4E;
        public const int CP_T1_C2_G = 0x4E;
        public const int CP_T1_C2_B = 0x4E;

        /* All In Parameters */
        public const int CP_T2_MAX = 3;
        public const int CP_T2_C1_R = 0xFE;
        public const int CP_T2_C1_G = 0xBE;
        public const int CP_T2_C1_B = 0x3F;
        public const int CP_T2_C2_R = 0xFE;
        public const int CP_T2_C2_G = 0x3F;
        public const int CP_T2_C2_B = 0x7D;
        public const int CP_T2_C3_R = 0xF9;
        public const int CP_T2_C3_G = 0x1D;
        public const int CP_T2_C3_B = 0x1D;

        /* ColorCycle Parameters */
        public const int CP_T3_MAX = 4;
        /// <summary>
        /// First and last colours match, and so do the middle two, which makes this gradient
        /// mirror-symmetric.
        /// </summary>
        public const int CP_T3_C1_R = 0xD1;
        public const int CP_T3_C1_G = 0xFE;
        public const int CP_T3_C1_B = 0x3F;
        public const int CP_T3_C2_R = 0x00;
        public const int CP_T3_C2_G = 0xDC;
        public const int CP_T3_C2_B = 0xFF;
        public const int CP_T3_C3_R = 0x00;
        public const int CP_T3_C3_G = 0xDC;
        public const int CP_T3_C3_B = 0xFF;
        public const int CP_T3_C4_R = 0xD1;
        public const int CP_T3_C4_G = 0xFE;
        public const int CP_T3_C4_B = 0x3F;

        /* Rainbow Parameters */
        public const int CP_T4_MAX = 5;
        /// <summary>
        /// The colours alternate between two values: C1, C3 and C5 are alike, and C2 and C4 are
        /// alike.
        /// </summary>
        public const int CP_T4_C1_R = 0xF1;
        public const int CP_T4_C1_G = 0xFF;
        public const int CP_T4_C1_B = 0x00;
        public const int CP_T4_C2_R = 0xFF;
        public const int CP_T4_C2_G = 0xB5;
        public const int CP_T4_C2_B = 0x00;
        public const int CP_T4_C3_R = 0xF1;
        public const int CP_T4_C3_G = 0xFF;
        public const int CP_T4_C3_B = 0x00;
        public const int CP_T4_C4_R = 0xFF;
        public const int CP_T4_C4_G = 0xB5;
        public const int CP_T4_C4_B = 0x00;
        public const int CP_T4_C5_R = 0xF1;
        public const int CP_T4_C5_G = 0xFF;
        public const int CP_T4_C5_B = 0x00;

        /* GlowingYoyo Parameters */
        public const int CP_T5_MAX = 6;
        /// <summary>
        /// Mirror-symmetric: C1 = C6, C2 = C5 and C3 = C4.
        /// </summary>
        public const int CP_T5_C1_R = 0xFF;
        public const int CP_T5_C1_G = 0x00;
        public const int CP_T5_C1_B = 0x91;
        public const int CP_T5_C2_R = 0x8C;
        public const int CP_T5_C2_G = 0x00;
        public const int CP_T5_C2_B = 0xFF;
        public const int CP_T5_C3_R = 0x4B;
        public const int CP_T5_C3_G = 0x00;
        public const int CP_T5_C3_B = 0xD9;
        public const int CP_T5_C4_R = 0x4B;
        public const int CP_T5_C4_G = 0x00;
        public const int CP_T5_C4_B = 0xD9;
        public const int CP_T5_C5_R = 0x8C;
        public const int CP_T5_C5_G = 0x00;
        public const int CP_T5_C5_B = 0xFF;
        public const int CP_T5_C6_R = 0xFF;
        public const int CP_T5_C6_G = 0x00;
        public const int CP_T5_C6_B = 0x91;

        /* WaterWheel Parameters */
        public const int CP_T6_MAX = 7;
        /// <summary>
        /// The first and last of the seven colours are equal, so the gradient starts and ends on
        /// the same colour.
        /// </summary>
        public const int CP_T6_C1_R = 0xFF;
        public const int CP_T6_C1_G = 0x00;
        public const int CP_T6_C1_B = 0x0D;
        public const int CP_T6_C2_R = 0xFE;
        public const int CP_T6_C2_G = 0x00;
        public const int CP_T6_C2_B = 0xFF;
        public const int CP_T6_C3_R = 0x00;
        public const int CP_T6_C3_G = 0x06;
        public const int CP_T6_C3_B = 0xFF;
        public const int CP_T6_C4_R = 0x00;
        public const int CP_T6_C4_G = 0xFA;
        public const int CP_T6_C4_B = 0xFF;
        public const int CP_T6_C5_R = 0x01;
        public const int CP_T6_C5_G = 0xFF;
        public const int CP_T6_C5_B = 0x00;
        public const int CP_T6_C6_R = 0xFF;
        public const int CP_T6_C6_G = 0xF6;
        public const int CP_T6_C6_B = 0x00;
        public const int CP_T6_C7_R = 0xFF;
        public const int CP_T6_C7_G = 0x00;
        public const int CP_T6_C7_B = 0x0D;

        // Update Return Codes

        public class UpdateReturnCodes
        {
            /// <summary>
            /// Codes group by their high hex digit. 0x1_ is for the bootloader block and 0x2_ for
            /// the application block, while 0xE_ and 0xF_ are the command errors of those two
            /// blocks. Each block group ends in an OK code (0x13, 0x23).
            /// </summary>
            public const int ENABLE_BOOTLOADER_MODE_FAILED = 1;
            public const int CAN_NOT_GET_HANDLE = 2;

            public const int BOOTLOADER_BLOCK_ERASE_FAILED = 0x10;
            public const int BOOTLOADER_BLOCK_WRITE_TO_FLASH_FAILED = 0x11;
            public const int BOOTLOADER_BLOCK_TIME_OUT = 0x12;
            public const int BOOTLOADER_BLOCK_OK = 0x13;

            public const int APP_BLOCK_ERASE_FAILED = 0x20;
            public const int APP_BLOCK_WRITE_TO_FLASH_FAILED = 0x21;
            public const int APP_BLOCK_TIME_OUT = 0x22;
            public const int APP_BLOCK_OK = 0x23;

            public const int BOOTLOADER_BLOCK_ERASE_CMD_ERROR = 0xE0;
            public const int BOOTLOADER_BLOCK_WRITE_TO_FLASH_CMD_ERROR = 0xE1;

            public const int APP_BLOCK_ERASE_CMD_ERROR = 0xF0;
            public const int APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR = 0xF1;
            public const int EXIT = 0xFF;
            public const int INSTALLING = 0x30;
        }

        /// <summary>
        /// Per-effect lighting state for the basic effects. Colour fields are three-element R, G, B
        /// arrays of 0 to 255 values. Field initialisers run per instance, so each SETTING gets its
        /// own arrays, and writing into one leaves the others untouched.
        /// </summary>
        public class SETTING
        {
            public int iTypeRandom = 0;
            public int iSpeed = 1;
            public int iBrightness = BRIGHTNESS_100P;
            /// <summary>
            /// These three start at 0 as field defaults, which equals DIRECTION_CLOCKWISE or
            /// DIRECTION_UP and LIGHTPATTERN_DEFAULT.
            /// </summary>
            public int iDirection;
            public int iLightPattern;
            public int iWhichEffect;

            // Breathing
            public int[] Color_Single_Breathing = { DEFAULT_COLOR_R, DEFAULT_COLOR_G, DEFAULT_COLOR_B };
            public int[] Color_Double01_Breathing = { BREATHING_DB_COLOR1_COLOR_R, BREATHING_DB_COLOR1_COLOR_G, BREATHING_DB_COLOR1_COLOR_B };
            public int[] Color_Double02_Breathing = { BREATHING_DB_COLOR2_COLOR_R, BREATHING_DB_COLOR2_COLOR_G, BREATHING_DB_COLOR2_COLOR_B };
            // Cross
            public int[] Color_01_Cross = { DEFAULT_COLOR_R,   DEFAULT_COLOR_G,   DEFAULT_COLOR_B };
            public int[] Color_02_Cross = { DEFAULT_COLOR_1_R, DEFAULT_COLOR_1_G, DEFAULT_COLOR_1_B };
            // StarryNight
            public int[] StarryNight_Sky = { DEFAULT_COLOR_R, DEFAULT_COLOR_G, DEFAULT_COLOR_B };
            public int[] StarryNight_Stars_Single = { DEFAULT_COLOR_R, DEFAULT_COLOR_G, DEFAULT_COLOR_B };

            // CE
            // Location
            public double[] SeparateLocation = new double[CP_POINT_MAX];
            // RGB for each point
            public double[,] SeparateColor = new double[CP_POINT_MAX, 3];

            /// <summary>
            /// The constructor is empty, so all state comes from the field initialisers.
            /// SeparateLocation holds seven zeros and SeparateColor a 7 x 3 grid of zeros until a
            /// caller fills them.
            /// </summary>
            public SETTING()
            {
                
            }
        }

        /// <summary>
        /// Reduced settings for the custom effect: speed, brightness, pattern and effect index,
        /// plus one R, G, B row per point in a 7 x 3 array that stays zero until filled. It keeps
        /// no separate point locations.
        /// </summary>
        public class SETTING_CE
        {
            public int iSpeed = 1;
            public int iBrightness = BRIGHTNESS_100P;
            // CE
            public int iLightPattern;
            public int iWhichEffect;
            // RGB for each point
            public double[,] Color = new double[CP_POINT_MAX, 3];

            public SETTING_CE()
            {
                
            }
        }

        // The effect list in Define.EFFECTS order, under the names the Customize_Effect pieces use
        public enum EFFECT_TYPES { STATIC, BREATHING, COLOR_CYCLE, WAVE, WAVE_PLANE, COMET, GLOWING_YOYO, CROSS, STARRYNIGHT }
        /// <summary>
        /// Same nine members in the same order as EFFECT_TYPES, starting at 0, so both match the
        /// STATIC to STARRY_NIGHT codes. EffectTab below sets its values explicitly so each member
        /// still equals its effect code (Comet = 5 = COMET) while skipping 2 and 4.
        /// </summary>
        public enum EffectID { Static, Breathing, ColorCycle, Wave, WavePlane, Comet, GlowingYoyo, Cross, StarryNight }
        // The effects that have a colour tab (GradientSliderALL)
        public enum EffectTab { Static = 0, Breathing = 1, Wave = 3, Comet = 5, GlowingYoyo = 6, Cross = 7, StarryNight = 8 }

        // Effect Name
        public static string[] EFFECTS = {  // Basic
                                               "Static", 
                                               "Breathing",
                                               "Color Cycle",
                                                "Rainbow",
                                                "Wave",
                                                "Comet",
                                                "Glowing Yoyo",
                                                "Cross",
                                               "Starry Night",
                                               // Customize
                                               "Custom Effect" };

        /// <summary>
        /// The nine basic names of EFFECTS without the trailing custom entry, in the same order, so
        /// an index below 9 is valid in both arrays.
        /// </summary>
        public static string[] CUSTOMIZE_EFFECTS = {"Static", 
                                               "Breathing",
                                               "Color Cycle",
                                                "Rainbow",
                                               "Wave",
                                               "Comet",
                                               "Glowing Yoyo",
                                               "Cross",
                                               "Starry Night"};
    }
}
