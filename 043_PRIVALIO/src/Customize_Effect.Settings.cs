/*
 * Static data and nested holder types for the Customize_Effect control: a table of four effect
 * names, a static array of five radio buttons, and a singleton slot. The private Setting class
 * groups defaults for one effect, with colors held as three-int arrays, along with speed,
 * direction, brightness and a random flag. PRIVALIOKeyCheck holds a 104-entry int array of per-key
 * effects.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PRIVALIO
{
public partial class Customize_Effect : UserControl
{
	public static string[] EFFECT = new string[] { "Static", "Breathing", "Color Cycle", "Wave" };

    private static RadioButton[] rbbtn = new RadioButton[5];

    private static Customize_Effect m_instance = null;
    private class Setting
    {
        public int iTypeRandom = 0;
        public int iSpeed = 1;
        public byte byteDirection = 0xFF;
        public bool bRandom = false;

        public int[] iColor = { 255, 0, 0 };
        public int[] iBackground = { 255, 0, 0 };

        public byte byteBrightness = 100;
        public byte byteSingleDouble = 0x00;

        public int[] BreathingColor_Single = { 0, 0, 255 };
        public int[] BreathingColor_Double01 = { 255, 0, 0 };
        public int[] BreathingColor_Double02 = { 255, 0, 255 };

        /// <summary>
        /// SeparateLocation has five entries and SeparateColor has five rows of three values, so
        /// row i of SeparateColor can pair with SeparateLocation[i].
        /// </summary>
        public double[] SeparateLocation = new double[5];
        public double[,] SeparateColor = new double[5, 3];
    }
    private class PRIVALIOKeyCheck
    {
        public int[] iEffect = new int[104];
    }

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
	/// One color stop for a line pattern: three byte channels plus a double value.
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
