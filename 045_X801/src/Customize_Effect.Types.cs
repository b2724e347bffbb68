/*
 * Declares the data that Customize_Effect works on. A nested Setting record holds the default
 * speed, brightness, direction and width, plus three-component colour arrays for each named
 * effect. Alongside it are a 104-slot int table, a colour-stop struct, the list of effect names,
 * and static slots for two sets of seven radio buttons plus the shared instance. These members
 * carry no logic; other parts of the partial class read and change them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace X801
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Each new Setting starts from these field initialisers. Its array fields are reference
        /// types, so copying a Setting reference shares the same arrays; an independent copy needs
        /// each array cloned.
        /// </summary>
        class Setting
        {
            public int iTypeRandom = 0;
            public int iSpeed = 1;
            public byte byteDirection = 0xff;
            public bool bRandom = false;
            public int[] iColor = { 255, 0, 0 };
            public int[] iBackground = { 255, 0, 0 };
            public byte byteBrightness = 100;
            public byte byteSingleDouble = 0x00;
            public byte byteWidth = 0xff; //0~255
            public int iType1_ColorOrPattern = 0;
            public int iType2_ColorOrRandom = 0;
            public int iType3_SkyOnOrSkyOff = 0;
            public int iType4_StarOnOrRandom = 0;
            /// <summary>
            /// The six iColorRowN arrays start with the same component values as the six
            /// iQuicksandColor arrays below, but they are separate array instances, so changing one
            /// set leaves the other untouched.
            /// </summary>
            public int[] iColorRow1 = { 255, 0, 0x10 };
            public int[] iColorRow2 = { 0xE8, 0, 0xFF };
            public int[] iColorRow3 = { 0, 0x02, 0xFF };
            public int[] iColorRow4 = { 0, 255, 0xF9 };
            public int[] iColorRow5 = { 0, 255, 0x08 };
            public int[] iColorRow6 = { 0xE9, 255, 0x00 };

            public int[] BreathingColor_Single = { 0x00, 0x00, 0xff };
            public int[] BreathingColor_Double01 = { 0xff, 0x00, 0x00 };
            public int[] BreathingColor_Double02 = { 0xff, 0x00, 0xff };

            public int[] ReactiveColor_Single = { 0x00, 0x00, 0xff };
            public int[] ReactiveColor_Double01 = { 0xff, 0x00, 0x00 };
            public int[] ReactiveColor_Double02 = { 0xff, 0x00, 0xff };

            public int[] StarryNight_Sky = { 0xf4, 0x00, 0xc0 };
            public int[] StarryNight_Stars_Single = { 0xff, 0x00, 0x00 };
            public int[] StarryNight_Stars_Double01 = { 0xff, 0x00, 0x00 };
            public int[] StarryNight_Stars_Double02 = { 0xff, 0x00, 0xff };

            public int[] iQuicksandColor01 = { 0xff, 0x00, 0x10 };
            public int[] iQuicksandColor02 = { 0xE8, 0x00, 0xFF };
            public int[] iQuicksandColor03 = { 0x00, 0x02, 0xFF };
            public int[] iQuicksandColor04 = { 0x00, 0xff, 0xF9 };
            public int[] iQuicksandColor05 = { 0x00, 0xff, 0x08 };
            public int[] iQuicksandColor06 = { 0xE9, 0xff, 0x00 };

            public int[] Current_Sky = { 0xf4, 0x00, 0xc0 };
            public int[] Current_Stars_Single = { 0xff, 0x00, 0x00 };
            public int[] Current_Stars_Double01 = { 0xff, 0x00, 0x00 };
            public int[] Current_Stars_Double02 = { 0xff, 0x00, 0xff };

            public int[] RainDrop_Sky = { 0xf4, 0x00, 0xc0 };
            public int[] RainDrop_Stars_Single = { 0xff, 0x00, 0x00 };
            public int[] RainDrop_Stars_Double01 = { 0xff, 0x00, 0x00 };
            public int[] RainDrop_Stars_Double02 = { 0xff, 0x00, 0xff };

            /// <summary>
            /// SeparateLocation and SeparateColor are sized in parallel, seven locations and seven
            /// rows of three components, the same count as the rbbtn arrays; both start as zeros.
            /// </summary>
            public double[] SeparateLocation = new double[7];
            public double[,] SeparateColor = new double[7, 3];

            /// <summary>
            /// The _Ripple pair has the same shape but is held apart from the pair above, so the
            /// two can differ.
            /// </summary>
            public double[] SeparateLocation_Ripple = new double[7];
            public double[,] SeparateColor_Ripple = new double[7, 3];
        }

        class BribetorKBKeyCheck
        {
            /// <summary>
            /// Holds 104 ints, indexes 0 to 103, all zero when created.
            /// </summary>
            public int[] iEffect = new int[104];
        }
        #region property
        /// <summary>
        /// One colour stop: three byte components, each 0 to 255, and a double in dproporty; as a
        /// struct it is copied on assignment.
        /// </summary>
        public struct LineColorPatternBrush
        {
            public byte bColorR;
            public byte bColorG;
            public byte bColorB;

            public double dproporty;
        }
        #endregion
        #region public
        public static string[] EFFECT = { "Static", "Breathing", "Color Cycle", "Wave", "Ripple", "Reactive", "Starry Night", "Quicksand", "Current", "Rain Drop" };
        /// <summary>
        /// multilangEFFECT starts identical to EFFECT, with ten names in the same order; both are
        /// public static mutable arrays, so any code can replace entries.
        /// </summary>
        public static string[] multilangEFFECT = { "Static", "Breathing", "Color Cycle", "Wave", "Ripple", "Reactive", "Starry Night", "Quicksand", "Current", "Rain Drop" };
        /// <summary>
        /// Each rbNSelected field starts equal to its own N, 0 through 6.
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
        }

        /// <summary>
        /// Static, so these seven-slot arrays are shared by every Customize_Effect instance; their
        /// entries start null.
        /// </summary>
        static RadioButton[] rbbtn = new RadioButton[7];
        static RadioButton[] rbbtnRipple = new RadioButton[7];
        #endregion

        #region singleton
        /// <summary>
        /// Shared instance slot; it stays null until assigned.
        /// </summary>
        static Customize_Effect m_instance = null;
        #endregion
    }
}
