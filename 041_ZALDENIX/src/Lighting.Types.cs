/*
 * Holds shared data for the Lighting control: a fixed list of eleven effect names, a static slot
 * for one Lighting instance, and nested types that carry per-effect color defaults, position
 * tables and selection indices. Two static arrays of seven radio buttons sit alongside the
 * seven-entry tables in the nested types. Nothing here runs logic; it only declares state and its
 * starting values.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace ZALDENIX
{
    public partial class Lighting : UserControl, IComponentConnector
    {
        /// <summary>
        /// The array is public, static and not readonly, so any code can overwrite its elements,
        /// and the change is seen everywhere.
        /// </summary>
        public static string[] EFFECT = {
            "Static", "Breathing", "Color Cycle", "Wave", "Ripple", "Reactive",
            "Starry Night", "Quicksand", "Current", "Rain Drop", "Custom Effect"};

        /// <summary>
        /// Starts null and, being static, is one slot shared by every Lighting object in the
        /// process.
        /// </summary>
        private static Lighting m_instance = null;

        /// <summary>
        /// As a struct, assigning or passing it copies all four fields, so edits to a copy leave
        /// the source unchanged.
        /// </summary>
        public struct LineColorPatternBrush
        {
            public byte bColorR;
            public byte bColorG;
            public byte bColorB;
            public double dproporty;
        }

        /// <summary>
        /// Field initializers run on each construction, so every setting object gets its own arrays
        /// and changing one object's colors never touches another's.
        /// </summary>
        public class setting
        {
            public int iSpeed = 1;
            public int iTypeRandom;
            public int iDirection;
            public int[] BreathingColor_Single = { 0, 0, 255 };
            public int[] BreathingColor_Double01 = { 255, 0, 0 };
            public int[] BreathingColor_Double02 = { 0, 255, 0 };
            public int[] ReactiveColor_Single = { 0, 0, 255 };
            public int[] ReactiveColor_Double01 = { 255, 0, 0 };
            public int[] ReactiveColor_Double02 = { 0, 255, 0 };
            public int[] StarryNight_Sky = { 254, 190, 63 };
            public int[] StarryNight_Stars_Single = { 244, 0, 192 };
            public int[] StarryNight_Stars_Double01 = { 255, 0, 0 };
            public int[] StarryNight_Stars_Double02 = { 255, 0, 255 };
            public int[] QuicksandColor01 = { 255, 0, 16 };
            public int[] QuicksandColor02 = { 232, 0, 255 };
            public int[] QuicksandColor03 = { 0, 2, 255 };
            public int[] QuicksandColor04 = { 0, 255, 249 };
            public int[] QuicksandColor05 = { 0, 255, 8 };
            public int[] QuicksandColor06 = { 233, 255, 0 };
            public int[] Current_Sky = { 244, 0, 192 };
            public int[] Current_Stars_Single = { 244, 0, 192 };
            public int[] Current_Stars_Double01 = { 255, 0, 0 };
            public int[] Current_Stars_Double02 = { 255, 0, 255 };
            public int[] RainDrop_Sky = { 244, 0, 192 };
            public int[] RainDrop_Stars_Single = { 244, 0, 192 };
            public int[] RainDrop_Stars_Double01 = { 255, 0, 0 };
            public int[] RainDrop_Stars_Double02 = { 255, 0, 255 };
            /// <summary>
            /// These start all zero; each color table has seven rows of three, one row per entry of
            /// the matching location array.
            /// </summary>
            public double[] SeparateLocation = new double[7];
            public double[,] SeparateColor = new double[7, 3];
            public double[] SeparateLocation_Ripple = new double[7];
            public double[,] SeparateColor_Ripple = new double[7, 3];
            /// <summary>
            /// Begin with the same values as QuicksandColor01 to 06 but are separate arrays, so
            /// editing one set leaves the other as it was.
            /// </summary>
            public int[] iColorRow1 = { 255, 0, 16 };
            public int[] iColorRow2 = { 232, 0, 255 };
            public int[] iColorRow3 = { 0, 2, 255 };
            public int[] iColorRow4 = { 0, 255, 249 };
            public int[] iColorRow5 = { 0, 255, 8 };
            public int[] iColorRow6 = { 233, 255, 0 };
        }

        /// <summary>
        /// The pattern4 values step by 21.8 (21.8 × 6 = 130.8) and pattern3 by 41; the two fields
        /// without initializers start at 0.0, giving each series a zero first value.
        /// </summary>
        public class defaultSetting
        {
            public double[] drbpattern1Distance = { 20.0, 100.0 };
            public double drb2pattern1Distance = 100.0;
            public double drb1pattern2Distance = 10.0;
            public double drb2pattern2Distance = 65.0;
            public double drb3pattern2Distance = 120.0;
            public double drb2pattern3Distance = 41.0;
            public double drb3pattern3Distance = 82.0;
            public double drb4pattern3Distance = 123.0;
            public double drb1pattern3Distance;
            public double drb1pattern4Distance;
            public double drb2pattern4Distance = 21.8;
            public double drb3pattern4Distance = 43.6;
            public double drb4pattern4Distance = 65.4;
            public double drb5pattern4Distance = 87.2;
            public double drb6pattern4Distance = 109.0;
            public double drb7pattern4Distance = 130.8;
        };

        /// <summary>
        /// Each rbNSelected starts equal to N, from 0 through 6.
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
        /// All seven slots are null until assigned, and being static they are shared by every
        /// Lighting object.
        /// </summary>
        private static RadioButton[] rbbtn = new RadioButton[7];
        private static RadioButton[] rbbtnRipple = new RadioButton[7];
    }
}
