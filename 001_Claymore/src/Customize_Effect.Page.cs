using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace Claymore
{
    /// <summary>
    /// The rest of Customize_Effect that its pieces use and none of them holds: the constants and state (declared as in
    /// 045_X801's Customize_Effect.Setup.cs, the fuller relative of this page), the constructor that builds, places
    /// (Customize_Effect.Layout.cs) and hooks the page, getInstance, and the key layout chosen from the keyboard's
    /// layout when it is shown.
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        public const int COL = 16;
        private const int EFFECT_SIZE = 104;

        // The keyboard's speed codes of each effect (slow, normal, fast), as 045's page sends them for the same effects;
        // Breathing's fast code (5) stands in SetEffectGroupParameters itself.
        private const byte BREATH_SLOW = 42, BREATH_NORMAL = 30;
        private const byte COLOR_CYCLE_SLOW = 62, COLOR_CYCLE_NORMAL = 31, COLOR_CYCLE_FAST = 18;
        private const byte WAVE_SLOW = 85, WAVE_NORMAL = 62, WAVE_FAST = 35;
        private const byte RIPPLE_SLOW = 120, RIPPLE_NORMAL = 100, RIPPLE_FAST = 80;
        private const byte REACTIVE_SLOW = 22, REACTIVE_NORMAL = 15, REACTIVE_FAST = 8;
        private const byte STARRY_NIGHT_SLOW = 25, STARRY_NIGHT_NORMAL = 15, STARRY_NIGHT_FAST = 10;
        private const byte QUICKSAND_SLOW = 20, QUICKSAND_NORMAL = 15, QUICKSAND_FAST = 12;

        [DllImport("kernel32.dll")]
        private static extern void OutputDebugString(string message);

        // Effect groups: each effect of lvEffect (index) with its settings, the keys it owns and its colour controls.
        private List<Setting> m_settings = new List<Setting>();
        public List<int> customEffectIndexList = new List<int>();
        private List<ColorPicker> m_colorPicker = new List<ColorPicker>();
        private List<NumericUpDown> m_colorR = new List<NumericUpDown>();
        private List<NumericUpDown> m_colorG = new List<NumericUpDown>();
        private List<NumericUpDown> m_colorB = new List<NumericUpDown>();
        public CheckBox[,] ckKey = new CheckBox[16, 8];
        private int[] m_iEffectId = new int[EFFECT_SIZE];
        private bool[,,] m_bCheckedKey = new bool[EFFECT_SIZE, 16, 8];
        private byte[,] m_byteSelectEffectArray = new byte[16, 8];

        // What is sent to the keyboard and saved in the profile.
        private ProtocolInfo m_protocolInfo = new ProtocolInfo();
        private MultiStatic m_multiColor = new MultiStatic();
        private CustomEffectInfo m_customEffectInfo = null;
        public LoadingAnimation loadingCEanimation = new LoadingAnimation();

        // The effects' groups, numbers and colours as the profile ini records them.
        int[] iEffect_Group = new int[EFFECT_SIZE];
        int[] iEffect_Number = new int[EFFECT_SIZE];
        int[,] iCEColor = new int[EFFECT_SIZE, 3];
        int iStatic_Group = 0, iBreath_Group = 0, iColorcycle_Group = 0, iWave_Group = 0, iRipple_Group = 0;
        int iReactive_Group = 0, iStarrynight_Group = 0, iQuicksand_Group = 0;
        int iSpeed_Breath = 1, iSpeed_ColorCycle = 1, iSpeed_Wave = 1, iSpeed_Ripple = 1, iSpeed_Reactive = 1;
        int iSpeed_Starrynight = 1, iSpeed_Quicksand = 1;

        // Values read by LoadProfile for the effect being rebuilt.
        int iColorPattern = 0;
        int iColorPatternIndex = 0;
        int iIniColorPatternIndex = 0;
        int iDirection = 0;
        int iRandom = 0;
        int iStarryswitch_Sky = 0;      // 0: sky on, 1: sky off
        int load_i = 0;
        int load_j = 0;
        private int iSameIndex = 0;
        public int[] iColorSandRow1 = new int[3] { 255, 0, 16 };
        public int[] iColorSandRow2 = new int[3] { 232, 0, 255 };
        public int[] iColorSandRow3 = new int[3] { 0, 2, 255 };
        public int[] iColorSandRow4 = new int[3] { 0, 255, 249 };
        public int[] iColorSandRow5 = new int[3] { 0, 255, 8 };
        public int[] iColorSandRow6 = new int[3] { 233, 255, 0 };
        public int[] iColorStarrySky = new int[3] { 255, 0, 0 };
        public int[] iColorStarryStar = new int[3] { 255, 0, 0 };

        private bool m_bUsingPicker = false;
        private bool m_bSwitchSkyAndStar = false;
        private bool m_bSwitchRowColor = false;
        private bool m_bSwitchStatic = false;
        private bool m_bDeleteEffect = false;
        private bool m_bLoadStatic = false;
        private bool m_bLoadBreathing = false;
        private bool m_bLoadColorCycle = false;
        private bool m_bLoadWave = false;
        private bool m_bLoadWave_Pattern = false;
        private bool m_bLoadRipple = false;
        private bool m_bLoadRipple_Random = false;
        private bool m_bLoadReactive = false;
        private bool m_bLoadStarrynight = false;
        private bool m_bLoadStarry_Sky = false;
        private bool m_bLoadStarry_Star = false;
        private bool m_bLoadQuicksand = false;
        private bool m_bLoadQuicksand_colorRow = false;
        private bool m_bQuickSandChangeFlag = false;
        private bool m_bStarryNightChangeFlag = false;
        private bool m_bMultiSaveflag = false;
        private bool m_bGamePresetflag = false;
        private bool m_bckAllflag = false, m_bckWASDflag = false, m_bckQWERflag = false;
        private bool m_bckNumbersflag = false, m_bckFnKeysflag = false, m_bckArrowKeysflag = false;
        private bool m_bckAllChecked = false, m_bckWASDChecked = false, m_bckQWERChecked = false;
        private bool m_bckNumbersChecked = false, m_bckFnKeysChecked = false, m_bckArrowKeysChecked = false;

        // The colour last shown by each effect's R/G/B boxes (the text-changed handlers restore it on a bad entry).
        private int m_iLastColorR_Static = 0, m_iLastColorG_Static = 0, m_iLastColorB_Static = 0;
        private int m_iLastColorR_Breathing = 0, m_iLastColorG_Breathing = 0, m_iLastColorB_Breathing = 0;
        private int m_iLastColorR_Wave = 0, m_iLastColorG_Wave = 0, m_iLastColorB_Wave = 0;
        private int m_iLastColorR_Ripple = 0, m_iLastColorG_Ripple = 0, m_iLastColorB_Ripple = 0;
        private int m_iLastColorR_Reactive = 0, m_iLastColorG_Reactive = 0, m_iLastColorB_Reactive = 0;
        private int m_iLastColorR_StarryNight = 0, m_iLastColorG_StarryNight = 0, m_iLastColorB_StarryNight = 0;
        private int m_iLastColorR_Quicksand = 0, m_iLastColorG_Quicksand = 0, m_iLastColorB_Quicksand = 0;

        public static Customize_Effect getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize_Effect();
            return m_instance;
        }

        public Customize_Effect()
        {
            m_instance = this;
            // The styles and templates the page looks up by key (CheckBoxStyle_14x17_Custom_Rectangle,
            // LvItemStyle_190x23_Red, the "Rect" radio buttons).
            Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("/Claymore;component/src/Styles.xaml", UriKind.Relative) });
            InitializeComponent();

            // The radio buttons whose colour the page paints on the Rect of their template.
            Style rect = FindResource("RadioBtnStyle_22x26_Rect") as Style;
            foreach (RadioButton rb in new[] { rbColorPattern0_Wave, rbColorPattern1_Wave, rbColorPattern2_Wave,
                rbSkyColor_StarryNight, rbStarColor_StarryNight, rbColorRow1_Quicksand, rbColorRow2_Quicksand,
                rbColorRow3_Quicksand, rbColorRow4_Quicksand, rbColorRow5_Quicksand, rbColorRow6_Quicksand })
            {
                rb.Style = rect;
                rb.ApplyTemplate();
            }

            // The effects that can be added, in the order LoadProfile selects them.
            foreach (string strEffect in EFFECT)
                lvAddEffect.Items.Add(new ListViewItem { Content = strEffect });
            lvAddEffect.Visibility = Visibility.Hidden;
            PlaceLayout();

            MakeNumUpDown_Static();
            MakeNumUpDown_Breathing();
            MakeNumUpDown_Wave();
            MakeNumUpDown_Ripple();
            MakeNumUpDown_Reactive();
            MakeNumUpDown_StarryNight();
            MakeNumUpDown_Quicksand();
            MakeColorPattern();
            MakeKey();
            SetKeyCoordinates_Row1();
            SetKeyCoordinates_Row2();
            SetKeyCoordinates_Row3();
            SetKeyCoordinates_Row4();
            SetKeyCoordinates_Row5();
            SetKeyCoordinates_Row6_105();

            ucColorPicker_Static.MouseLeftButtonDown += OnMouseLeftButtonDown_Static;
            ucColorPicker_Static.PreviewMouseMove += OnPreviewMouseMove_Static;
            ucColorPicker_Breathing.MouseLeftButtonDown += OnMouseLeftButtonDown_Breathing;
            ucColorPicker_Breathing.PreviewMouseMove += OnPreviewMouseMove_Breathing;
            ucColorPicker_Wave.MouseLeftButtonDown += OnMouseLeftButtonDown_Wave;
            ucColorPicker_Wave.PreviewMouseMove += OnPreviewMouseMove_Wave;
            ucColorPicker_Ripple.MouseLeftButtonDown += OnMouseLeftButtonDown_Ripple;
            ucColorPicker_Ripple.PreviewMouseMove += OnPreviewMouseMove_Ripple;
            ucColorPicker_Reactive.MouseLeftButtonDown += OnMouseLeftButtonDown_Reactive;
            ucColorPicker_Reactive.PreviewMouseMove += OnPreviewMouseMove_Reactive;
            ucColorPicker_StarryNight.MouseLeftButtonDown += OnMouseLeftButtonDown_StarryNight;
            ucColorPicker_StarryNight.PreviewMouseMove += OnPreviewMouseMove_StarryNight;
            ucColorPicker_Quicksand.MouseLeftButtonDown += OnMouseLeftButtonDown_Quicksand;
            ucColorPicker_Quicksand.PreviewMouseMove += OnPreviewMouseMove_Quicksand;
            MainCanvas.MouseLeftButtonDown += OnMouseLeftButtonDown_ListView;

            for (int i = 0; i < EFFECT_SIZE; i++)
                m_iEffectId[i] = -1;
            m_protocolInfo.groupMap.effectModeData = new EffectModeData[EFFECT_SIZE];
            for (int i = 0; i < EFFECT_SIZE; i++)
                m_protocolInfo.groupMap.effectModeData[i] = new EffectModeData();

            MainCanvas.Children.Add(loadingCEanimation);
            loadingCEanimation.Visibility = Visibility.Hidden;
            IsVisibleChanged += _IsVisibleChanged;
        }

        // Shown: the number pad of the keyboard's layout (byte 0 of the layout report: 1 = 104 keys, 2 = 105 keys).
        // Closed: the effect list is emptied, as the sibling pages do; MainPage loads the profile again when it opens.
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (!(bool)e.NewValue)
                {
                    for (int i = lvEffect.Items.Count; i > 0; i--)
                        clearLvitems();
                    return;
                }
                bool b105 = Interface.getInstance().getCybeLioLayout()[0] == 2;
                imgClaymore100p.Visibility = b105 ? Visibility.Hidden : Visibility.Visible;
                imgClaymore100p_105.Visibility = b105 ? Visibility.Visible : Visibility.Hidden;
                imgClaymore80p.Visibility = Visibility.Hidden;
                if (b105)
                    ShowKeyPad_105();
                else
                    ShowKeyPad();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Claymore][Customize_Effect][_IsVisibleChanged] Exception: " + ex.Message);
            }
        }

        // The R/G/B boxes of each effect: their names, up/down buttons and typed values.
        private void MakeNumUpDown(NumericUpDown r, NumericUpDown g, NumericUpDown b, RoutedEventHandler onClick, TextChangedEventHandler onTextChanged)
        {
            r.setColorName("R");
            g.setColorName("G");
            b.setColorName("B");
            foreach (NumericUpDown box in new[] { r, g, b })
            {
                box.btnUp.Click += onClick;
                box.btnDown.Click += onClick;
                box.tbColor.TextChanged += onTextChanged;
            }
        }

        private void MakeNumUpDown_Static() { MakeNumUpDown(ucColorR_Static, ucColorG_Static, ucColorB_Static, OnClick_Static, OnTextChanged_Static); }
        private void MakeNumUpDown_Breathing() { MakeNumUpDown(ucColorR_Breathing, ucColorG_Breathing, ucColorB_Breathing, OnClick_Breathing, OnTextChanged_Breathing); }
        private void MakeNumUpDown_Wave() { MakeNumUpDown(ucColorR_Wave, ucColorG_Wave, ucColorB_Wave, OnClick_Wave, OnTextChanged_Wave); }
        private void MakeNumUpDown_Ripple() { MakeNumUpDown(ucColorR_Ripple, ucColorG_Ripple, ucColorB_Ripple, OnClick_Ripple, OnTextChanged_Ripple); }
        private void MakeNumUpDown_Reactive() { MakeNumUpDown(ucColorR_Reactive, ucColorG_Reactive, ucColorB_Reactive, OnClick_Reactive, OnTextChanged_Reactive); }
        private void MakeNumUpDown_StarryNight() { MakeNumUpDown(ucColorR_StarryNight, ucColorG_StarryNight, ucColorB_StarryNight, OnClick_StarryNight, OnTextChanged_StarryNight); }
    }
}
