/*
 * Part of a WPF user control that keeps shared static state: an instance reference, seven radio
 * button slots, and holders for selection numbers and an RGB color with a double.
 */
using MousePad_NH01.Properties;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MousePad_NH01
{
    public partial class Customize_Effect : UserControl
    {
        private static Customize_Effect m_instance = null;

        /// <summary>
        /// Fields start at their own index 0 to 6; rb0Selected gets the int default 0.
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

        public struct LineColorPatternBrush
        {
            public byte bColorR;
            public byte bColorG;
            public byte bColorB;
            public double dproporty;
        }
        private static RadioButton[] rbbtn = new RadioButton[7];
    }
}
