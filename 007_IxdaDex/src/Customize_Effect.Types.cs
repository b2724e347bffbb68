/*
 * Declares the shared data for the effect customization control. It holds a table of ten effect
 * names and a nested settings class whose fields hold default RGB colors and levels. It also holds
 * a 104-slot integer array type, a class of seven default selection numbers, static arrays for two
 * groups of seven radio buttons, a singleton slot, and a byte-RGB color struct with a double
 * weight.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaDex
{
    public partial class Customize_Effect : UserControl 
    {
        #region 初始化變數
        /// <summary>
        /// Ten names, so an effect's position in this static array runs from 0 to 9.
        /// </summary>
        public static string[] EFFECT = { "Static", "Breathing", "Color Cycle", "Wave", "Ripple", "Reactive", "Starry Night", "Quicksand", "Current", "Rain Drop" };
        /// <summary>
        /// Every color is a three-int array in R, G, B order; for example {255, 0, 0} is pure red.
        /// Field initializers run per instance, so each Setting gets its own arrays rather than
        /// sharing them.
        /// </summary>
        class Setting
        {
            //0為RandomSpeed；1為RandomColor；2為RandomAll
            public int iTypeRandom = 0;
            //1Level，預設為1，數值越大速度越快
            public int iSpeed = 1;
            /// <summary>
            /// Direction, width, brightness and single/double are bytes, so they stay within 0–255.
            /// Direction and width start at the top of that range, and brightness starts at 100.
            /// </summary>
            public byte byteDirection = 255;
            public bool bRandom = false;
            public int[] iColor = { 255, 0, 0 };
            public int[] iBackground = { 255, 0, 0 };
            public byte byteBrightness = 100;
            public byte byteSingleDouble = 0x00;
            public byte byteWidth = 255;
            public int iType1_ColorOrPattern = 0;
            public int iType2_ColorOrRandom = 0;
            public int iType3_SkyOnOrSkyOff = 0;
            public int iType4_StarOnOrRandom = 0;
            /// <summary>
            /// These six row colors and the six Quicksand colors start with the same six RGB
            /// values.
            /// </summary>
            public int[] iColorRow1 = { 255, 0, 16 };
            public int[] iColorRow2 = { 232, 0, 255 };
            public int[] iColorRow3 = { 0, 2, 255 };
            public int[] iColorRow4 = { 0, 255, 249 };
            public int[] iColorRow5 = { 0, 255, 8 };
            public int[] iColorRow6 = { 233, 255, 0 };
            public int[] BreathingColor_Single = { 0, 0, 255 };
            public int[] BreathingColor_Double01 = { 210, 72, 45 };
            public int[] BreathingColor_Double02 = { 120, 130, 135 };
            public int[] ReactiveColor_Single = { 0, 0, 255 };
            public int[] ReactiveColor_Double01 = { 210, 72, 45 };
            public int[] ReactiveColor_Double02 = { 120, 130, 135 };
            public int[] StarryNight_Sky = { 244, 0, 192 };
            public int[] StarryNight_Stars_Single = { 244, 0, 192 };
            public int[] StarryNight_Stars_Double01 = { 210, 72, 45 };
            public int[] StarryNight_Stars_Double02 = { 120, 130, 135 };
            public int[] iQuicksandColor01 = { 255, 0, 16 };
            public int[] iQuicksandColor02 = { 232, 0, 255 };
            public int[] iQuicksandColor03 = { 0, 2, 255 };
            public int[] iQuicksandColor04 = { 0, 255, 249 };
            public int[] iQuicksandColor05 = { 0, 255, 8 };
            public int[] iQuicksandColor06 = { 233, 255, 0 };
            public int[] Current_Sky = { 244, 0, 192 };
            public int[] Current_Stars_Single = { 244, 0, 192 };
            public int[] Current_Stars_Double01 = { 210, 72, 45 };
            public int[] Current_Stars_Double02 = { 120, 130, 135 };
            public int[] RainDrop_Sky = { 244, 0, 192 };
            public int[] RainDrop_Stars_Single = { 244, 0, 192 };
            public int[] RainDrop_Stars_Double01 = { 210, 72, 45 };
            public int[] RainDrop_Stars_Double02 = { 120, 130, 135 };
            /// <summary>
            /// Parallel tables with seven slots each: entry i of a location array pairs with row i
            /// of the matching color array, which holds three channel values. Seven matches the
            /// length of rbbtn and rbbtnRipple.
            /// </summary>
            public double[] SeparateLocation = new double[7];
            public double[,] SeparateColor = new double[7, 3];
            public double[] SeparateLocation_Ripple = new double[7];
            public double[,] SeparateColor_Ripple = new double[7, 3];
        }
        /// <summary>
        /// Holds 104 integers, indexed 0 to 103, all zero at construction.
        /// </summary>
        class BribetorKBKeyCheck
        {
            public int[] iEffect = new int[104];
        }
        /// <summary>
        /// The seven fields start at 0 to 6, so by default slot n selects value n.
        /// </summary>
        public class SelectedNum
        {
            public int rb0Selected = 0;
            public int rb1Selected = 1;
            public int rb2Selected = 2;
            public int rb3Selected = 3;
            public int rb4Selected = 4;
            public int rb5Selected = 5;
            public int rb6Selected = 6;
        };
        //燈組1~7的選中數值，預設為燈組1~7
        private static RadioButton[] rbbtn = new RadioButton[7];
        /// <summary>
        /// Static, so every Customize_Effect instance shares these two arrays of seven buttons.
        /// </summary>
        private static RadioButton[] rbbtnRipple = new RadioButton[7];
        #endregion

        private static Customize_Effect m_instance = null;

        /// <summary>
        /// A struct, so assigning it copies its three byte channels and the double together.
        /// </summary>
        public struct LineColorPatternBrush
        {
            public byte bColorR;
            public byte bColorG;
            public byte bColorB;
            public double dproporty;
        }
    }
}
