/*
 * Holds the state of a partial WPF user control: on/off flags for several color effects,
 * left-button-down flags for two sliders per effect, group indices, profile-loading flags,
 * key-group checkbox flags and the last red, green and blue values picked for each effect. The
 * class's methods share these fields. A kernel32 import gives a way to write debug text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;

using System.Runtime.InteropServices;

namespace ZALDENIX
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The CharSet is not set, so it defaults to Ansi and the runtime binds to
        /// OutputDebugStringA. The text goes to an attached debugger or debug viewer, and the call
        /// only works on Windows.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Each effect flag starts false. These five flags and the two below cover seven effects.
        /// </summary>
        private bool m_bStaticColor = false;
        private bool m_bBreathingColor = false;
        private bool m_bReactiveColor = false;
        private bool m_bStarryNightColor = false;
        private bool m_bQuicksandColor = false;
        
        private bool m_bCurrentColor = false;
        private bool m_bRainDropColor = false;

        /// <summary>
        /// A grid of COL by ROW is 16 by 8, which is 128 cells. These two constants are public,
        /// while the two sizes below are private.
        /// </summary>
        public const int COL = 16;
        public const int ROW = 8;
        private const int EFFECT_SIZE = 104;
        private const int PATTERN_SIZE = 7;

        /// <summary>
        /// The S and B flags come in pairs, one pair for the base sliders and one pair for each
        /// named effect. Every flag starts false.
        /// </summary>
        private bool m_sliderS_LMouseDown = false;
        private bool m_sliderB_LMouseDown = false;
        private bool m_sliderS_LMouseDown_Breathing = false;
        private bool m_sliderB_LMouseDown_Breathing = false;

        private bool m_sliderS_LMouseDown_Wave = false;
        private bool m_sliderB_LMouseDown_Wave = false;

        private bool m_sliderS_LMouseDown_Reactive = false;
        private bool m_sliderB_LMouseDown_Reactive = false;
        private bool m_sliderS_LMouseDown_Ripple = false;
        private bool m_sliderB_LMouseDown_Ripple = false;
        private bool m_sliderS_LMouseDown_StarryNight = false;
        private bool m_sliderB_LMouseDown_StarryNight = false;
        private bool m_sliderS_LMouseDown_Quicksand = false;
        private bool m_sliderB_LMouseDown_Quicksand = false;
        private bool m_sliderS_LMouseDown_Current = false;
        private bool m_sliderB_LMouseDown_Current = false;
        private bool m_sliderS_LMouseDown_RainDrop = false;
        private bool m_sliderB_LMouseDown_RainDrop = false;

        #region Initialize member variable
        /// <summary>
        /// Five brightness levels run from 0 to 100 in steps of 25.
        /// </summary>
        private const int Brightness_0 = 0;
        private const int Brightness_25 = 25;
        private const int Brightness_50 = 50;
        private const int Brightness_75 = 75;
        private const int Brightness_100 = 100;

        /// <summary>
        /// Each group index starts at -1, a value no zero-based index can hold. This keeps an index
        /// that was never assigned apart from a real group 0.
        /// </summary>
        private int iStatic_Group = -1;
        private int iBreath_Group = -1;
        private int iColorcycle_Group = -1;
        private int iWave_Group = -1;
        private int iRipple_Group = -1;
        private int iReactive_Group = -1;
        private int iStarrynight_Group = -1;
        private int iQuicksand_Group = -1;
        private int iCurrent_Group = -1;
        private int iRainDrop_Group = -1;

        /// <summary>
        /// COLOR is also the starting value of iColorPatternIndex, so that index begins at 3 and
        /// not 0.
        /// </summary>
        private const int COLOR = 3;
        private int iColorPattern = 0x0000; // color pattern
        private int iColorPatternIndex = COLOR; // index of color pattern array. Can be select by mouse click color bar.
        private int iColorPatternRbtnCount = 0;
        /// <summary>
        /// The hex literals 0x00 are the same as 0. Direction, random, single/double and brightness
        /// all start at zero.
        /// </summary>
        private int iDirection = 0x00; // direction
        private int iRandom = 0x00; // color
        private int iSingleDouble = 0x00; // color
        private int iBrightness = 0x00; // brightness
        private bool m_bLoadProfile_or_Not = false; // To check if value changed by user or not

        /// <summary>
        /// These two have no initializer, so they start at the int default of 0.
        /// </summary>
        private int load_i;
        private int load_j;
        private int iPatternCanvasCount_Wave = 1;        // Used to add/remove canvas of Pattern Canvas
        private int iPatternCanvasCount_Ripple = 1;      // Used to add/remove canvas of Pattern Canvas
        private int iKeyCheckCount = 0;
        /// <summary>
        /// The array is sized by uVarible.KEY_SIZE and holds one byte per key. Its bytes start at
        /// zero until they are written.
        /// </summary>
        private byte[] m_bLayoutType = new byte[uVarible.KEY_SIZE];
        private bool m_bUsingPicker = false;        // To identify whether to display color value after "Using The Picker"
        private bool m_bSwitchSkyAndStar = false;
        /// <summary>
        /// Unlike the other flags in this block, this one starts true.
        /// </summary>
        private bool m_bSwitchRowColor = true;
        private bool m_bSwitchStatic = false;        // To identify whether to refresh value or not
        private bool m_bDeleteEffect = false;        // To identify whether to delete effect or not
        private bool m_bLoadStatic = false;        // To read profile
        private bool m_bLoadBreathing = false;        // To read profile
        private bool m_bLoadColorCycle = false;        // To read profile
        private bool m_bLoadWave = false;        // To read profile
        private bool m_bLoadRipple = false;        // To read profile
        private bool m_bLoadReactive = false;        // To read profile
        private bool m_bLoadStarrynight = false;        // To read profile
        private bool m_bLoadQuicksand = false;        // To read profile
        private bool m_bLoadCurrent = false;        // To read profile
        private bool m_bLoadRainDrop = false;        // To read profile
        /// <summary>
        /// The wave pattern and random ripple settings get their own load flags, separate from the
        /// per-effect load flags above.
        /// </summary>
        private bool m_bLoadWave_Pattern = false;          // To read profile
        private bool m_bLoadRipple_Random = false;        // To read profile

        /// <summary>
        /// Each of the six key groups (All, WASD, QWER, Numbers, FnKeys, ArrowKeys) has two
        /// booleans: a ...flag field and a ...Checked field. All of them start false.
        /// </summary>
        private bool m_bMultiSaveflag = false;
        private bool m_bckAllflag = false;
        private bool m_bckWASDflag = false;
        private bool m_bckQWERflag = false;
        private bool m_bckNumbersflag = false;
        private bool m_bckFnKeysflag = false;
        private bool m_bckArrowKeysflag = false;
        private bool m_bGamePresetflag = false;
        private int iSameIndex = 0;
        private bool m_bckAllChecked = false;
        private bool m_bckQWERChecked = false;
        private bool m_bckWASDChecked = false;
        private bool m_bckNumbersChecked = false;
        private bool m_bckFnKeysChecked = false;
        private bool m_bckArrowKeysChecked = false;
        /// <summary>
        /// The point and the double fields start at their defaults, which is (0,0) and 0.0. The two
        /// border ints also start at 0 because they have no initializer.
        /// </summary>
        private Point targetPoint;
        private double dColorLenght = 0;
        private double dSelectElement = 0;
        private int count = 0;
        private double dTarget = 0;
        private int iLeftBorder;
        private int iRightBorder;
        /// <summary>
        /// The radio button selection and its ripple counterpart both start at 4, not at 0.
        /// </summary>
        private int iSelectedRadiobtn = 4;
        private int iSelectedRadiobtn_Ripple = 4;
        private bool m_bFlag = false;
        private bool m_bMoveFlag = false;
        private bool m_bDelFlag = false;
        /// <summary>
        /// This field has no initializer and keeps its type's default until it is assigned.
        /// </summary>
        private CustomEffectInfo m_customEffectInfo;
        /// <summary>
        /// Each of the nine effects (Static, Breathing, Wave, Ripple, Reactive, StarryNight,
        /// Quicksand, Current, RainDrop) has its own R, G and B fields. All of them start at 0.
        /// </summary>
        private int m_iLastColorR_Static;
        private int m_iLastColorG_Static;
        private int m_iLastColorB_Static;
        private int m_iLastColorR_Breathing;
        private int m_iLastColorG_Breathing;
        private int m_iLastColorB_Breathing;
        private int m_iLastColorR_Wave;
        private int m_iLastColorG_Wave;
        private int m_iLastColorB_Wave;
        private int m_iLastColorR_Ripple;
        private int m_iLastColorG_Ripple;
        private int m_iLastColorB_Ripple;
        private int m_iLastColorR_Reactive;
        private int m_iLastColorG_Reactive;
        private int m_iLastColorB_Reactive;
        private int m_iLastColorR_StarryNight;
        private int m_iLastColorG_StarryNight;
        private int m_iLastColorB_StarryNight;
        private int m_iLastColorR_Quicksand;
        private int m_iLastColorG_Quicksand;
        private int m_iLastColorB_Quicksand;
        private int m_iLastColorR_Current;
        private int m_iLastColorG_Current;
        private int m_iLastColorB_Current;
        private int m_iLastColorR_RainDrop;
        private int m_iLastColorG_RainDrop;
        private int m_iLastColorB_RainDrop;
        #endregion
    }
}
