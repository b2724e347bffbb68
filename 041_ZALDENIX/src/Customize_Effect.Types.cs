/*
 * Declares the data side of the Customize_Effect user control: a table of effect names, static
 * slots for two sets of seven radio buttons and one control instance, and nested types that hold
 * effect settings. Setting groups speed, direction, brightness and width values with many
 * three-element colour arrays, each given a default. It also holds seven-entry tables of
 * separation points and colour values for two gradients. The radio button arrays and the instance
 * field are static, so every Customize_Effect shares them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Management;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
namespace ZALDENIX
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Ten names, indexed 0 ("Static") to 9 ("Rain Drop"). The field is public and not
        /// readonly, so both the array and its elements can be replaced from outside the class.
        /// </summary>
        public static string[] EFFECT = new string[] { 
        "Static", "Breathing", "Color Cycle", 
        "Wave", "Ripple", "Reactive", 
        "Starry Night", "Quicksand", "Current","Rain Drop"};

        /// <summary>
        /// Both arrays have seven slots, and each slot is null until something assigns a button to
        /// it.
        /// </summary>
        private static RadioButton[] rbbtn = new RadioButton[7];
        private static RadioButton[] rbbtnRipple = new RadioButton[7];
        /// <summary>
        /// Starts null; nothing in this declaration sets it.
        /// </summary>
        private static Customize_Effect m_instance = null;

        /// <summary>
        /// Field initializers run for each new Setting, so every instance gets its own colour
        /// arrays rather than sharing one.
        /// </summary>
        private class Setting
        {
            public int iSpeed = 1;
            public int iTypeRandom;
            public bool bRandom;
            public byte byteDirection = 255;
            public int[] iColor = new int[3] { 255, 0, 0 };
            public int[] iBackground = new int[3] { 255, 0, 0 };
            public byte byteBrightness = 100;
            public byte byteWidth = 255;

            public byte byteSingleDouble;
            /// <summary>
            /// These six row colours start with the same values as the six Quicksand colours below.
            /// They are int arrays, so the type itself does not limit entries to 0–255.
            /// </summary>
            public int[] iColorRow1 = new int[3] { 255, 0, 16 };
            public int[] iColorRow2 = new int[3] { 232, 0, 255 };
            public int[] iColorRow3 = new int[3] { 0, 2, 255 };
            public int[] iColorRow4 = new int[3] { 0, 255, 249 };
            public int[] iColorRow5 = new int[3] { 0, 255, 8 };
            public int[] iColorRow6 = new int[3] { 233, 255, 0 };

            public int iType1_ColorOrPattern = 0;
            public int iType2_ColorOrRandom = 0;

            public int[] BreathingColor_Single = new int[3] { 0, 0, 255 };
            public int[] BreathingColor_Double01 = new int[3] { 255, 0, 0 };
            public int[] BreathingColor_Double02 = new int[3] { 255, 0, 255 };

            public int[] ReactiveColor_Single = new int[3] { 0, 0, 255 };
            public int[] ReactiveColor_Double01 = new int[3] { 255, 0, 0 };
            public int[] ReactiveColor_Double02 = new int[3] { 255, 0, 255 };

            public int iType3_SkyOnOrSkyOff = 0;
            public int iType4_StarOnOrRandom = 0;
            public int[] StarryNight_Sky = new int[3] { 244, 0, 192 };
            public int[] StarryNight_Stars_Single = new int[3] { 244, 0, 192 };
            public int[] StarryNight_Stars_Double01 = new int[3] { 255, 0, 0 };
            public int[] StarryNight_Stars_Double02 = new int[3] { 255, 0, 255 };

            public int[] iQuicksandColor01 = new int[3] { 255, 0, 16 };
            public int[] iQuicksandColor02 = new int[3] { 232, 0, 255 };
            public int[] iQuicksandColor03 = new int[3] { 0, 2, 255 };
            public int[] iQuicksandColor04 = new int[3] { 0, 255, 249 };
            public int[] iQuicksandColor05 = new int[3] { 0, 255, 8 };
            public int[] iQuicksandColor06 = new int[3] { 233, 255, 0 };

            public int[] Current_Sky = new int[3] { 244, 0, 192 };
            public int[] Current_Stars_Single = new int[3] { 244, 0, 192 };
            public int[] Current_Stars_Double01 = new int[3] { 255, 0, 0 };
            public int[] Current_Stars_Double02 = new int[3] { 255, 0, 255 };

            public int[] RainDrop_Sky = new int[3] { 244, 0, 192 };
            public int[] RainDrop_Stars_Single = new int[3] { 244, 0, 192 };
            public int[] RainDrop_Stars_Double01 = new int[3] { 255, 0, 0 };
            public int[] RainDrop_Stars_Double02 = new int[3] { 255, 0, 255 };

            /// <summary>
            /// Both gradient tables hold seven entries, with three values per entry in the colour
            /// table, and start at 0.0.
            /// </summary>
            public double[] SeparateLocation = new double[7];//Color separation points
            public double[,] SeparateColor = new double[7, 3];//Color separation value

            public double[] SeparateLocation_Ripple = new double[7];//Color separation points
            public double[,] SeparateColor_Ripple = new double[7, 3];//Color separation value
        }

        private class PRIVALIOKeyCheck
        {
            /// <summary>
            /// Holds 104 entries, all zero until they are set.
            /// </summary>
            public int[] iEffect = new int[104];
        }
        /// <summary>
        /// Defaults run 0 through 6 in order, one value for each of the seven slots in the radio
        /// button arrays.
        /// </summary>
        public class SelectedNum
        {
            public int rb0Selected;
            public int rb1Selected = 1;
            public int rb2Selected = 2;
            public int rb3Selected = 3;
            public int rb4Selected = 4;
            public int rb5Selected = 5;
            public int rb6Selected = 6;
        }

        /// <summary>
        /// A value type, so assigning it copies all four fields. The colour bytes are limited to
        /// 0–255, and a default instance is all zero.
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
