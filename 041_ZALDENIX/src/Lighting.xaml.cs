/*
 * Declares state fields for the Lighting user control and a native debug-output import, with no
 * methods. For each effect it keeps a pair of slider mouse-down flags and a last red, green and
 * blue value. It also keeps fields for filling colors in the ripple pattern and for loading a
 * profile. Every field starts at false, zero or a default Point.
 */
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Windows.Threading;
using System.Timers;
using Microsoft.Win32;

namespace ZALDENIX
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        #region Wave - Parameters

        bool m_bUsingPicker = false;
        bool m_bLoadProfile = false;
        /// <summary>
        /// Each effect has its own S and B mouse-down pair, all false at start, so one effect's
        /// slider flags are kept apart from every other effect's.
        /// </summary>
        bool m_sliderS_LMouseDown = false;  bool m_sliderB_LMouseDown = false;
        bool m_sliderS_LMouseDown_Breathing = false;    bool m_sliderB_LMouseDown_Breathing = false;
        bool m_sliderS_LMouseDown_Wave = false; bool m_sliderB_LMouseDown_Wave = false;
        bool m_sliderS_LMouseDown_Reactive = false; bool m_sliderB_LMouseDown_Reactive = false;
        bool m_sliderS_LMouseDown_Ripple = false;   bool m_sliderB_LMouseDown_Ripple = false;
        bool m_sliderS_LMouseDown_StarryNight = false; bool m_sliderB_LMouseDown_StarryNight = false;
        bool m_sliderS_LMouseDown_Quicksand = false;    bool m_sliderB_LMouseDown_Quicksand = false;
        bool m_sliderS_LMouseDown_Current = false;  bool m_sliderB_LMouseDown_Current = false;
        bool m_sliderS_LMouseDown_RainDrop = false;  bool m_sliderB_LMouseDown_RainDrop = false;

        /// <summary>
        /// Win32 OutputDebugString from kernel32 sends the string to an attached debugger. With no
        /// debugger attached, the call produces no visible output.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        public bool m_bColorPicker = false;
        #endregion

        #region Function - Initialize

        #region Function - Wave - Ripple - Color Filling Mechanism - PatternRippleEllipseCollection
        /// <summary>
        /// A Point is a struct, so targetPoint starts at (0, 0) rather than null.
        /// </summary>
        Point targetPoint;
        double dColorLenght;
        double dSelectElement;
        int count = 0;
        /// <summary>
        /// Both border values start at zero, so they hold a value even before anything assigns
        /// them.
        /// </summary>
        int iLeftBorder = 0, iRightBorder = 0;
        int iSelectedRadiobtn = 0;
        bool m_bFlag = false, m_bMoveFlag = false, m_bDelFlag = false;


        int iLoadProfile_PatternCount = 0;
        int iLoadProfile_PatternIndex = 0;
        #endregion
        #endregion

        #region Function - Default/Load/Save - Parameters
        /// <summary>
        /// The last-color fields are not initialized here, so each channel of every effect starts
        /// at 0 under C# field defaults.
        /// </summary>
        int m_iLastColorR_Static;
        int m_iLastColorG_Static;
        int m_iLastColorB_Static;

        int m_iLastColorR_Breathing;
        int m_iLastColorG_Breathing;
        int m_iLastColorB_Breathing;

        int m_iLastColorR_Wave;
        int m_iLastColorG_Wave;
        int m_iLastColorB_Wave;

        int m_iLastColorR_Ripple;
        int m_iLastColorG_Ripple;
        int m_iLastColorB_Ripple;

        int m_iLastColorR_Reactive;
        int m_iLastColorG_Reactive;
        int m_iLastColorB_Reactive;

        int m_iLastColorR_StarryNight;
        int m_iLastColorG_StarryNight;
        int m_iLastColorB_StarryNight;

        int m_iLastColorR_Quicksand;
        int m_iLastColorG_Quicksand;
        int m_iLastColorB_Quicksand;

        int m_iLastColorR_Current;
        int m_iLastColorG_Current;
        int m_iLastColorB_Current;

        int m_iLastColorR_RainDrop;
        int m_iLastColorG_RainDrop;
        int m_iLastColorB_RainDrop;
        #endregion
    }
}
