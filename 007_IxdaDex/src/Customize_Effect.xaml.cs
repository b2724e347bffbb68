/*
 * Declares the constants and fields of a WPF user control, split across partial class files, plus
 * a native call for debug output.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxdaDex
{
	public partial class Customize_Effect : UserControl
	{
		/// <summary>
		/// COL and ROW are public, and their product is 128.
		/// </summary>
		public const int COL = 16;
		public const int ROW = 8;
		private const int EFFECT_SIZE = 104;
		private const int PATTERN_SIZE = 7;
		/// <summary>
		/// The five brightness levels run from 0 to 100 in steps of 25.
		/// </summary>
		private const int Brightness_0 = 0;
		private const int Brightness_25 = 25;
		private const int Brightness_50 = 50;
		private const int Brightness_75 = 75;
		private const int Brightness_100 = 100;
		private const int COLOR = 3;

		private byte[] m_bLayoutType;
		private Point targetPoint;
		private double dColorLenght;
		private double dSelectElement;
		private double dCurrent_pCanvas;
		private double dTarget;
		private int iLeftBorder;
		private int iRightBorder;
		private int iSelectedRadiobtn;
		private int iSelectedRadiobtn_Ripple;
		private int i_effect;
		private int i_ischeck;

		/// <summary>
		/// Binds to the Win32 OutputDebugString export, which sends the message to an attached
		/// debugger.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
		public static extern void OutputDebugString(string message);
	}
}
