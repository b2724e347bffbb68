/*
 * Declares shared members of the Customize_Effect control: a struct pairing an RGB color with a
 * double, integer codes 0 to 6 for radio-button choices, and static fields for the buttons and an
 * instance.
 */
using System.Windows;
using System.Windows.Controls;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Customize_Effect.xaml の相互作用ロジック
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Each channel is a byte, so R, G and B each range from 0 to 255.
        /// </summary>
        public struct LineColorPatternBrush
        {
            public byte bColorR;
            public byte bColorG;
            public byte bColorB;
            public double dproporty;
        }

        //=====================================
        //
        //      RadioButtonで選ばれた値を保持
        //
        //=====================================    
        public class SelectedNum
        {
            /// <summary>
            /// The seven codes 0 to 6 can index rbbtn, which has exactly seven slots.
            /// </summary>
            public const int rb0Selected = 0;
            public const int rb1Selected = 1;
            public const int rb2Selected = 2;
            public const int rb3Selected = 3;
            public const int rb4Selected = 4;
            public const int rb5Selected = 5;
            public const int rb6Selected = 6;
        }

        //=====================================
        //
        //       それぞれの要素をArrayに格納
        //       
        //=====================================
        private static RadioButton[] rbbtn = new RadioButton[7];

        /// <summary>
        /// Static, so one reference is shared by every Customize_Effect; it stays null until
        /// assigned.
        /// </summary>
        private static Customize_Effect m_instance = null;

    }
}
