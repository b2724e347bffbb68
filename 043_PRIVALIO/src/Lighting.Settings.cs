using System.Windows.Controls;

namespace PRIVALIO
{
    // The Lighting page's statics and setting types (the page's pieces use them; the same shapes as those in
    // Customize_Effect.Settings.cs, which are private to that page): one effect's colours and the wave's 5 colour stops.
    public partial class Lighting : UserControl
    {
        private static Lighting m_instance = null;
        static RadioButton[] rbbtn = new RadioButton[5];

        public class setting
        {
            public int[] BreathingColor_Single = { 0, 0, 255 };
            public int[] BreathingColor_Double01 = { 255, 0, 0 };
            public int[] BreathingColor_Double02 = { 255, 0, 255 };
            public double[] SeparateLocation = new double[5];
            public double[,] SeparateColor = new double[5, 3];
        }

        public class SelectedNum
        {
            public int rb0Selected = 0;
            public int rb1Selected = 1;
            public int rb2Selected = 2;
            public int rb3Selected = 3;
            public int rb4Selected = 4;
        }

        public struct LineColorPatternBrush
        {
            public byte bColorR;
            public byte bColorG;
            public byte bColorB;
            public double dproporty;
        }
    }
}
