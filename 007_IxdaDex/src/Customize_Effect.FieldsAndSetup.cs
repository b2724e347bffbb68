/*
 * Holds the state for a per-key color effect editor and builds the control. Fields keep per-effect
 * colors, speeds, groups and slider-drag flags, along with per-slot arrays sized by EFFECT_SIZE
 * and a COL×ROW grid of key checkboxes. The constructor builds the Wave gradient swatches, hooks
 * each effect's R/G/B spinners to that effect's handlers, adds a hidden loading animation and
 * preallocates per-slot protocol data. On becoming visible, _IsVisibleChanged hides the key
 * checkboxes, lays the keys out for the layout code read from Interface, disables Save and sends
 * MSG_TYPE_KEY_CHECK "1" to the agent. On hiding, it clears the effect list, resets the key-group
 * flags and sends "0". getInstance hands out one lazily created shared instance, and
 * defaultCorPicker resets every slot's three color tables to red.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Win32;


namespace IxdaDex
{
    public partial class Customize_Effect : UserControl
    {
        #region Initial_Value
        private SelectedNum rbSelected = new SelectedNum();

        private bool m_bStaticColor;
        private bool m_bBreathingColor;
        private bool m_bReactiveColor;
        private bool m_bStarryNightColor;
        private bool m_bQuicksandColor;
        private bool m_bCurrentColor;
        private bool m_bRainDropColor;
        private bool m_bLoadProfile;

        /// <summary>
        /// Two flags per effect, one for the S slider and one for the B slider, all starting false;
        /// because each slider has its own flag, the drag state of one effect's sliders never
        /// touches another effect's.
        /// </summary>
        private bool m_sliderS_LMouseDown;
        private bool m_sliderB_LMouseDown;
        private bool m_sliderS_LMouseDown_Breathing;
        private bool m_sliderB_LMouseDown_Breathing;
        private bool m_sliderS_LMouseDown_Wave;
        private bool m_sliderB_LMouseDown_Wave;
        private bool m_sliderS_LMouseDown_Reactive;
        private bool m_sliderB_LMouseDown_Reactive;
        private bool m_sliderS_LMouseDown_Ripple;
        private bool m_sliderB_LMouseDown_Ripple;
        private bool m_sliderS_LMouseDown_StarryNight;
        private bool m_sliderB_LMouseDown_StarryNight;
        private bool m_sliderS_LMouseDown_Quicksand;
        private bool m_sliderB_LMouseDown_Quicksand;
        private bool m_sliderS_LMouseDown_Current;
        private bool m_sliderB_LMouseDown_Current;
        private bool m_sliderS_LMouseDown_RainDrop;
        private bool m_sliderB_LMouseDown_RainDrop;

        /// <summary>
        /// Group number per effect type, one field for each of the ten effects, all starting at 0.
        /// </summary>
        private int iStatic_Group;
        private int iBreath_Group;
        private int iColorcycle_Group;
        private int iWave_Group;
        private int iRipple_Group;
        private int iReactive_Group;
        private int iStarrynight_Group;
        private int iQuicksand_Group;
        private int iCurrent_Group;
        private int iRainDrop_Group;

        /// <summary>
        /// Speeds start at 1 rather than 0; Static has no speed field, so only nine effects appear
        /// here against ten in the group list above.
        /// </summary>
        private int iSpeed_Breath = 1;
        private int iSpeed_ColorCycle = 1;
        private int iSpeed_Wave = 1;
        private int iSpeed_Ripple = 1;
        private int iSpeed_Reactive = 1;
        private int iSpeed_Starrynight = 1;
        private int iSpeed_Quicksand = 1;
        private int iSpeed_Current = 1;
        private int iSpeed_RainDrop = 1;

        /// <summary>
        /// Per-slot tables that share one slot index from 0 to EFFECT_SIZE-1; the color tables add
        /// a second index 0–2 for R, G, B, which defaultCorPicker fills as 255, 0, 0 to give red.
        /// </summary>
        private int[] iEffect_Group = new int[EFFECT_SIZE];
        private int[] iEffect_Number = new int[EFFECT_SIZE];
        private int[,] iCEColorLevel1 = new int[EFFECT_SIZE, 3];
        private int[,] iCEColorLevel2 = new int[EFFECT_SIZE, 3];
        private int[,] iCEBackgroundColor = new int[EFFECT_SIZE, 3];

        private int iColorPattern;
        private int iColorPatternIndex;
        private int iColorPatternRbtnCount;
        private int iDirection;
        private int iRandom;
        private int iSingleDouble;
        /// <summary>
        /// These three switches start at 1 and iWidth starts at 2, unlike the other counters here,
        /// which start at 0.
        /// </summary>
        private int iStarryswitch_Sky = 1;
        private int iCurrentswitch_Sky = 1;
        private int iRainDropswitch_Sky = 1;
        private int iBrightness;
        private int iWidth = 2;
        private bool m_bLoadProfile_or_Not;

        /// <summary>
        /// The six row triples equal, in order, the first six gradient stops of Wave pattern 04 in
        /// MakeColorPattern_Wave; changing one side without the other makes the stored colors and
        /// the swatch disagree.
        /// </summary>
        public int[] iColorSandRow1 = new int[] { 255, 0, 16 };
        public int[] iColorSandRow2 = new int[] { 232, 0, 255 };
        public int[] iColorSandRow3 = new int[] { 0, 2, 255 };
        public int[] iColorSandRow4 = new int[] { 0, 255, 249 };
        public int[] iColorSandRow5 = new int[] { 0, 255, 8 };
        public int[] iColorSandRow6 = new int[] { 233, 255, 0 };
        public int[] iColorStarrySky = new int[] { 255, 0, 0 };
        public int[] iColorStarryStar = new int[] { 255, 0, 0 };

        private int load_i;
        private int load_j;
        private int iPatternCanvasCount_Wave;
        private int iPatternCanvasCount_Ripple;
        private int iKeyCheckCount;

        /// <summary>
        /// The selection grid uses the COL×ROW shape, while the mapping grid has a fixed 7×18 shape
        /// that does not follow COL or ROW.
        /// </summary>
        private byte[,] m_byteSelectEffectArray = new byte[COL, ROW];
        private byte[,] m_byteSelectEffectArray_mapping = new byte[7, 18];
        /// <summary>
        /// Every entry is set to -1 by the constructor rather than left at 0.
        /// </summary>
        private int[] m_iEffectId = new int[EFFECT_SIZE];
        /// <summary>
        /// The slot index comes first, so each effect slot keeps its own independent set of checked
        /// keys.
        /// </summary>
        private bool[, ,] m_bCheckedKey = new bool[EFFECT_SIZE, COL, ROW];
        /// <summary>
        /// _IsVisibleChanged indexes this grid directly, so its entries must exist before the
        /// control is first shown.
        /// </summary>
        public CheckBox[,] ckKey = new CheckBox[COL, ROW];

        private bool m_bUsingPicker;
        private bool m_bSwitchSkyAndStar;
        private bool m_bSwitchRowColor;
        private bool m_bSwitchStatic;
        private bool m_bDeleteEffect;
        /// <summary>
        /// This is the only flag in this group that starts true.
        /// </summary>
        private bool m_bDotSetEffect = true;
        private bool m_bLoadStatic;
        private bool m_bLoadBreathing;
        private bool m_bLoadColorCycle;
        private bool m_bLoadWave;
        private bool m_bLoadRipple;
        private bool m_bLoadReactive;
        private bool m_bLoadStarrynight;
        private bool m_bLoadQuicksand;
        private bool m_bLoadCurrent;
        private bool m_bLoadRainDrop;
        private bool m_bLoadWave_Pattern;
        private bool m_bLoadRipple_Random;
        private bool m_bMultiSaveflag;

        /// <summary>
        /// These key-group flags are reset to false each time the control is hidden, but the
        /// matching ...Checked flags below are left as they are.
        /// </summary>
        private bool m_bckAllflag;
        private bool m_bckWASDflag;
        private bool m_bckQWERflag;
        private bool m_bckNumbersflag;
        private bool m_bckFnKeysflag;
        private bool m_bckArrowKeysflag;
        private bool m_bGamePresetflag;
        private int iSameIndex;
        private bool m_bckAllChecked;
        private bool m_bckQWERChecked;
        private bool m_bckWASDChecked;
        private bool m_bckNumbersChecked;
        private bool m_bckFnKeysChecked;
        private bool m_bckArrowKeysChecked;

        private int count;
        private int iSelectedCombobox = -99;
        private int iSelectedCombobox_Ripple = -99;
        private bool m_bFlag;
        private bool m_bMoveFlag;
        private bool m_bDelFlag;

        private MultiStatic m_multiColor = new MultiStatic();
        private List<ColorPicker> m_colorPicker = new List<ColorPicker>();
        private List<NumericUpDown> m_colorR = new List<NumericUpDown>();
        private List<NumericUpDown> m_colorG = new List<NumericUpDown>();
        private List<NumericUpDown> m_colorB = new List<NumericUpDown>();
        public List<int> customEffectIndexList = new List<int>();
        public List<bool> customEffectStatusList = new List<bool>();
        private List<Setting> m_settings = new List<Setting>();
        /// <summary>
        /// Only rows 0–7 of each column are filled by the constructor; any higher row index stays
        /// null.
        /// </summary>
        private BribetorKBKeyCheck[,] CheckArrary = new BribetorKBKeyCheck[COL, ROW];
        private Setting m_setting = new Setting();
        /// <summary>
        /// linearBrush holds one brush per Wave pattern swatch, 00 to 04, which is why it has five
        /// entries.
        /// </summary>
        private LineColorPatternBrush[] StructLineBrush = new LineColorPatternBrush[7];
        private LinearGradientBrush[] linearBrush = new LinearGradientBrush[5];
        private LinearGradientBrush[] linearBrush_Ripple = new LinearGradientBrush[5];
        /// <summary>
        /// Scratch field reused by MakeColorPattern_Wave for each template lookup; afterwards it
        /// holds the last Rect found, or null.
        /// </summary>
        private Rectangle rect = new Rectangle();
        /// <summary>
        /// These lists are built from rbbtn and rbbtnRipple, and the constructor then overwrites
        /// indexes 0–6 with fresh buttons.
        /// </summary>
        private List<RadioButton> rbbtnColorBar = new List<RadioButton>(rbbtn);
        private List<RadioButton> rbbtnColorBar_Ripple = new List<RadioButton>(rbbtnRipple);
        /// <summary>
        /// Added to MainCanvas by the constructor and kept hidden until other code shows it.
        /// </summary>
        public LoadingAnimation loadingCEanimation = new LoadingAnimation();
        private ProtocolInfo m_protocolInfo = new ProtocolInfo();
        private CustomEffectInfo m_customEffectInfo = null;

        /// <summary>
        /// Last R/G/B value per effect, three ints for each effect, all starting at 0.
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
        /// <summary>
        /// 생성자
        /// </summary>
        public Customize_Effect()
        {
            // One try covers the whole constructor, so an exception is logged and construction
            // returns normally with the remaining steps skipped, leaving a partly wired control
            // instead of throwing to the caller, getInstance included.
            try
            {
                // This must come first, because every named control used below is null until
                // InitializeComponent runs.
                InitializeComponent();

                this.IsVisibleChanged += _IsVisibleChanged;


                LineColorPatternBrush[] linecolorpattern = new LineColorPatternBrush[7];

                // The swatch brushes are built before the color-bar buttons are replaced.
                MakeColorPattern_Wave();
                MakeColorPattern_Ripple();

                // The List indexer only replaces existing items, so each list must already hold at
                // least seven entries; otherwise ArgumentOutOfRangeException is thrown, caught
                // below, and the rest of setup is skipped.
                for (int i = 0; i < 7; i++) rbbtnColorBar[i] = new RadioButton();
                for (int i = 0; i < 7; i++) rbbtnColorBar_Ripple[i] = new RadioButton();
                for (int i = 0; i < 7; i++) linecolorpattern[i] = new LineColorPatternBrush();

                // Each call labels one effect's three spinners and routes their events to that
                // effect's handlers.
                MakeNumUpDown_Static();             // Static의 고유R/G/B
                MakeNumUpDown_Breathing();          // Breathing의 고유 R/G/B부 
                MakeNumUpDown_Wave();               // Wave의 고유 R/G/B부     
                MakeNumUpDown_Ripple();             // Ripple의 고유 R/G/B부
                MakeNumUpDown_Reactive();           // Reactive의 고유 R/G/B부
                MakeNumUpDown_StarryNight();        // StarryNight의 고유 R/G/B부
                MakeNumUpDown_Quicksand();          // Quicksand의 고유 R/G/B부
                MakeNumUpDown_Current();            // Current의 고유 R/G/B부
                MakeNumUpDown_RainDrop();           // RainDrop의 고유 R/G/B부


                MakeKey();

                // Marks every slot with -1 instead of the default 0.
                for (int i = 0; i < EFFECT_SIZE; i++)
                    m_iEffectId[i] = -1;

                // The animation sits at (7,7) on MainCanvas, above earlier children, and starts
                // hidden.
                MainCanvas.Children.Add(loadingCEanimation);
                Canvas.SetLeft(loadingCEanimation, 7);
                Canvas.SetTop(loadingCEanimation, 7);

                loadingCEanimation.Visibility = Visibility.Hidden;

                // A left button press anywhere on MainCanvas is routed to the list-view handler.
                MainCanvas.MouseLeftButtonDown += new MouseButtonEventHandler(OnMouseLeftButtonDown_ListView);

                // One EffectModeData per slot, so every index from 0 to EFFECT_SIZE-1 refers to an
                // object rather than null.
                m_protocolInfo.groupMap.effectModeData = new EffectModeData[EFFECT_SIZE];
                for (int i = 0; i < EFFECT_SIZE; i++)
                    m_protocolInfo.groupMap.effectModeData[i] = new EffectModeData();

                // Fills CheckArrary for every column but only rows 0–7.
                for(int i=0; i<COL; i++)
                {
                    for(int j=0; j<8; j++)
                        CheckArrary[i,j] = new BribetorKBKeyCheck();
                }

            }            
            catch (System.Exception ex)
            {
                // Only the message text is logged; the stack trace and exception type are dropped.
                OutputDebugString("[CybeLio][Customize_Effect] Exception: " + ex.Message.ToString());
            }


        }
        /// <summary>
        /// Runs on every visibility change, so the layout is rebuilt each time the control is shown
        /// and the list is cleared each time it is hidden.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool that is true when the control becomes visible.
                if ((bool)e.NewValue)
                {
                    // Hides checkbox rows 0–7 only; a null entry throws NullReferenceException,
                    // which skips the layout, the Save disable and the agent message.
                    for (int i = 0; i < COL; i++)
                        for (int j = 0; j < 8; j++)
                        {
                            ckKey[i, j].Visibility = Visibility.Hidden;
                        }

                    int hardwareVersion = DeviceInfo.getInstance().getCybeLioLayout();

                    /* LayoutType 초기화 */
                    m_bLayoutType = Interface.getInstance().getCybeLioLayout();

                    /* CounterSlash에 따른 DeviceName 설정 */
                    imgBribetorKB_small.Visibility = Visibility.Hidden;
                    // Both keyboard images are hidden first, and each switch branch then shows
                    // exactly one of them.
                    imgBribetorKB100p_105.Visibility = Visibility.Hidden;


                    /* 다른 Tab 갔다 왔을 때를 대비해 다시 로드하자. */
                    btnSave.IsEnabled = false;

                    // Only code 2 picks the _105 row layouts, ShowKeyPad_105 and the 105 image;
                    // code 1 and every other value, for example 0 or 3, take the same standard
                    // layout and the small image.
                    switch (m_bLayoutType[0])
                    {
                        case 1:
                            SetKeyCoordinates_Row1();
                            SetKeyCoordinates_Row2();
                            SetKeyCoordinates_Row3();
                            SetKeyCoordinates_Row4();
                            SetKeyCoordinates_Row5();
                            SetKeyCoordinates_Row6();
                            ShowKeyPad();

                            imgBribetorKB_small.Visibility = System.Windows.Visibility.Visible;

                            break;

                        case 2:
                            SetKeyCoordinates_Row1_105();
                            SetKeyCoordinates_Row2_105();
                            SetKeyCoordinates_Row3_105();
                            SetKeyCoordinates_Row4_105();
                            SetKeyCoordinates_Row5_105();
                            SetKeyCoordinates_Row6_105();
                            ShowKeyPad_105();

                            imgBribetorKB100p_105.Visibility = System.Windows.Visibility.Visible;

                            break;

                        default:
                            SetKeyCoordinates_Row1();
                            SetKeyCoordinates_Row2();
                            SetKeyCoordinates_Row3();
                            SetKeyCoordinates_Row4();
                            SetKeyCoordinates_Row5();
                            SetKeyCoordinates_Row6();
                            ShowKeyPad();

                            imgBribetorKB_small.Visibility = System.Windows.Visibility.Visible;
                            break;
                    }


                    // 해당 페이지에 들어왔을때 상단 Save 버튼 Delay없이 바로 비활성화 되도록 알림.
                    SendDataToAgent.getInstance().SendCopyData((int)MSG_TYPE.MSG_TYPE_KEY_CHECK, "1");
                }
                else
                {
                    // The item count is read once into i, so clearLvitems is called exactly as
                    // many times as there were items when hiding began, whatever the calls do to
                    // the list.
                    for (int i = lvEffect.Items.Count, j = 0; j < i; j++)
                        clearLvitems();

                    // Resets the key-group flags so the next visit starts with none set.
                    m_bckAllflag = false;
                    m_bckWASDflag = false;
                    m_bckQWERflag = false;
                    m_bckNumbersflag = false;
                    m_bckFnKeysflag = false;
                    m_bckArrowKeysflag = false;

                    // Pairs with the "1" sent on show, so the agent sees "0" every time the page
                    // is left normally.
                    SendDataToAgent.getInstance().SendCopyData((int)MSG_TYPE.MSG_TYPE_KEY_CHECK, "0");
                }

            }
            catch (System.Exception ex)
            {
                // A failure here skips the rest of the branch, including the agent message for
                // that transition.
                OutputDebugString("[CybeLio][Customize_Effect][_IsVisibleChanged] Exception: " + ex.Message.ToString());
            }

            
        }

        /// <summary>
        /// 모든 Effect의 Color 값을 기본값(Red)으로 초기화
        /// </summary>
        private void defaultCorPicker()
        {
            // Tracing one slot: i=0 gives 255 and i=1 and i=2 give 0, so all three color tables
            // become (255, 0, 0) for every slot.
            for (int effect = 0; effect < EFFECT_SIZE; effect++)
            {
                for (int i = 0; i < 3; i++)
                {
                    int value = (i == 0) ? 255 : 0;
                    iCEColorLevel1[effect, i] = value;
                    iCEColorLevel2[effect, i] = value;
                    iCEBackgroundColor[effect, i] = value;
                }
            }
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards; because
        /// the constructor is public, objects built with new are separate instances.
        /// </summary>
        public static Customize_Effect getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize_Effect();

            return m_instance;
        }

        /// <summary>
        /// Labels the spinners R, G and B, and sends both the up/down clicks and the typed text of
        /// all three to the Static handlers, so a change on any channel reaches one place.
        /// </summary>
        private void MakeNumUpDown_Static()
        {
            ucColorR_Static.setColorName("R");
            ucColorG_Static.setColorName("G");
            ucColorB_Static.setColorName("B");

            ucColorR_Static.btnUp.Click += OnClick_Static;
            ucColorR_Static.btnDown.Click += OnClick_Static;
            ucColorG_Static.btnUp.Click += OnClick_Static;
            ucColorG_Static.btnDown.Click += OnClick_Static;
            ucColorB_Static.btnUp.Click += OnClick_Static;
            ucColorB_Static.btnDown.Click += OnClick_Static;

            ucColorR_Static.tbColor.TextChanged += OnTextChanged_Static;
            ucColorG_Static.tbColor.TextChanged += OnTextChanged_Static;
            ucColorB_Static.tbColor.TextChanged += OnTextChanged_Static;
        }

        /// <summary>
        /// Same wiring as Static, routed to the Breathing handlers.
        /// </summary>
        private void MakeNumUpDown_Breathing()
        {
            ucColorR_Breathing.setColorName("R");
            ucColorG_Breathing.setColorName("G");
            ucColorB_Breathing.setColorName("B");

            ucColorR_Breathing.btnUp.Click += OnClick_Breathing;
            ucColorR_Breathing.btnDown.Click += OnClick_Breathing;
            ucColorG_Breathing.btnUp.Click += OnClick_Breathing;
            ucColorG_Breathing.btnDown.Click += OnClick_Breathing;
            ucColorB_Breathing.btnUp.Click += OnClick_Breathing;
            ucColorB_Breathing.btnDown.Click += OnClick_Breathing;

            ucColorR_Breathing.tbColor.TextChanged += OnTextChanged_Breathing;
            ucColorG_Breathing.tbColor.TextChanged += OnTextChanged_Breathing;
            ucColorB_Breathing.tbColor.TextChanged += OnTextChanged_Breathing;
        }

        /// <summary>
        /// Same wiring as Static, routed to the Wave handlers.
        /// </summary>
        private void MakeNumUpDown_Wave()
        {
            ucColorR_Wave.setColorName("R");
            ucColorG_Wave.setColorName("G");
            ucColorB_Wave.setColorName("B");

            ucColorR_Wave.btnUp.Click += OnClick_Wave;
            ucColorR_Wave.btnDown.Click += OnClick_Wave;
            ucColorG_Wave.btnUp.Click += OnClick_Wave;
            ucColorG_Wave.btnDown.Click += OnClick_Wave;
            ucColorB_Wave.btnUp.Click += OnClick_Wave;
            ucColorB_Wave.btnDown.Click += OnClick_Wave;

            ucColorR_Wave.tbColor.TextChanged += OnTextChanged_Wave;
            ucColorG_Wave.tbColor.TextChanged += OnTextChanged_Wave;
            ucColorB_Wave.tbColor.TextChanged += OnTextChanged_Wave;
        }

        /// <summary>
        /// Same wiring as Static, routed to the Ripple handlers.
        /// </summary>
        private void MakeNumUpDown_Ripple()
        {
            ucColorR_Ripple.setColorName("R");
            ucColorG_Ripple.setColorName("G");
            ucColorB_Ripple.setColorName("B");

            ucColorR_Ripple.btnUp.Click += OnClick_Ripple;
            ucColorR_Ripple.btnDown.Click += OnClick_Ripple;
            ucColorG_Ripple.btnUp.Click += OnClick_Ripple;
            ucColorG_Ripple.btnDown.Click += OnClick_Ripple;
            ucColorB_Ripple.btnUp.Click += OnClick_Ripple;
            ucColorB_Ripple.btnDown.Click += OnClick_Ripple;

            ucColorR_Ripple.tbColor.TextChanged += OnTextChanged_Ripple;
            ucColorG_Ripple.tbColor.TextChanged += OnTextChanged_Ripple;
            ucColorB_Ripple.tbColor.TextChanged += OnTextChanged_Ripple;
        }

        /// <summary>
        /// Same wiring as Static, routed to the Reactive handlers.
        /// </summary>
        private void MakeNumUpDown_Reactive()
        {
            ucColorR_Reactive.setColorName("R");
            ucColorG_Reactive.setColorName("G");
            ucColorB_Reactive.setColorName("B");

            ucColorR_Reactive.btnUp.Click += OnClick_Reactive;
            ucColorR_Reactive.btnDown.Click += OnClick_Reactive;
            ucColorG_Reactive.btnUp.Click += OnClick_Reactive;
            ucColorG_Reactive.btnDown.Click += OnClick_Reactive;
            ucColorB_Reactive.btnUp.Click += OnClick_Reactive;
            ucColorB_Reactive.btnDown.Click += OnClick_Reactive;

            ucColorR_Reactive.tbColor.TextChanged += OnTextChanged_Reactive;
            ucColorG_Reactive.tbColor.TextChanged += OnTextChanged_Reactive;
            ucColorB_Reactive.tbColor.TextChanged += OnTextChanged_Reactive;
        }

        /// <summary>
        /// Same wiring as Static, routed to the StarryNight handlers.
        /// </summary>
        private void MakeNumUpDown_StarryNight()
        {
            ucColorR_StarryNight.setColorName("R");
            ucColorG_StarryNight.setColorName("G");
            ucColorB_StarryNight.setColorName("B");

            ucColorR_StarryNight.btnUp.Click += OnClick_StarryNight;
            ucColorR_StarryNight.btnDown.Click += OnClick_StarryNight;
            ucColorG_StarryNight.btnUp.Click += OnClick_StarryNight;
            ucColorG_StarryNight.btnDown.Click += OnClick_StarryNight;
            ucColorB_StarryNight.btnUp.Click += OnClick_StarryNight;
            ucColorB_StarryNight.btnDown.Click += OnClick_StarryNight;

            ucColorR_StarryNight.tbColor.TextChanged += OnTextChanged_StarryNight;
            ucColorG_StarryNight.tbColor.TextChanged += OnTextChanged_StarryNight;
            ucColorB_StarryNight.tbColor.TextChanged += OnTextChanged_StarryNight;
        }

        /// <summary>
        /// Same wiring as Static, routed to the Quicksand handlers.
        /// </summary>
        private void MakeNumUpDown_Quicksand()
        {
            ucColorR_Quicksand.setColorName("R");
            ucColorG_Quicksand.setColorName("G");
            ucColorB_Quicksand.setColorName("B");

            ucColorR_Quicksand.btnUp.Click += OnClick_Quicksand;
            ucColorR_Quicksand.btnDown.Click += OnClick_Quicksand;
            ucColorG_Quicksand.btnUp.Click += OnClick_Quicksand;
            ucColorG_Quicksand.btnDown.Click += OnClick_Quicksand;
            ucColorB_Quicksand.btnUp.Click += OnClick_Quicksand;
            ucColorB_Quicksand.btnDown.Click += OnClick_Quicksand;

            ucColorR_Quicksand.tbColor.TextChanged += OnTextChanged_Quicksand;
            ucColorG_Quicksand.tbColor.TextChanged += OnTextChanged_Quicksand;
            ucColorB_Quicksand.tbColor.TextChanged += OnTextChanged_Quicksand;
        }

        /// <summary>
        /// Unlike the first seven effects, only TextChanged is hooked here, and btnUp/btnDown
        /// clicks are not subscribed by this method.
        /// </summary>
        private void MakeNumUpDown_Current()
        {
            ucColorR_Current.setColorName("R");
            ucColorG_Current.setColorName("G");
            ucColorB_Current.setColorName("B");

            ucColorR_Current.tbColor.TextChanged += OnTextChanged_Current;
            ucColorG_Current.tbColor.TextChanged += OnTextChanged_Current;
            ucColorB_Current.tbColor.TextChanged += OnTextChanged_Current;
        }

        /// <summary>
        /// Like Current, only text changes are routed, to OnTextChanged_RainDrop.
        /// </summary>
        private void MakeNumUpDown_RainDrop()
        {
            ucColorR_RainDrop.setColorName("R");
            ucColorG_RainDrop.setColorName("G");
            ucColorB_RainDrop.setColorName("B");

            ucColorR_RainDrop.tbColor.TextChanged += OnTextChanged_RainDrop;
            ucColorG_RainDrop.tbColor.TextChanged += OnTextChanged_RainDrop;
            ucColorB_RainDrop.tbColor.TextChanged += OnTextChanged_RainDrop;
        }

        /// <summary>
        /// Wave의 Color Pattern 브러시 생성
        /// </summary>
        private void MakeColorPattern_Wave()
        {
            // Gives the Wave pattern combo box a black border.
            cbColorPattern_Wave.BorderBrush = new SolidColorBrush(Colors.Black);

            // ApplyTemplate builds each item's visual tree now, so Template.FindName below can
            // find "Rect"; without it the lookup returns null in the constructor and the null
            // checks leave the swatches unpainted.
            cbColorPattern00_Wave.ApplyTemplate();
            cbColorPattern01_Wave.ApplyTemplate();
            cbColorPattern02_Wave.ApplyTemplate();
            cbColorPattern03_Wave.ApplyTemplate();
            cbColorPattern04_Wave.ApplyTemplate();

            // Fresh brushes each time, so calling this again replaces the swatch fills instead of
            // adding more stops to the old brushes.
            for (int i = 0; i < linearBrush.Length; i++)
                linearBrush[i] = new LinearGradientBrush();

            // Pattern 00
            linearBrush[0].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 0), 0));
            // The lookup is scoped to this item's own template instance, and a missing "Rect" is
            // skipped rather than treated as an error.
            rect = cbColorPattern00_Wave.Template.FindName("Rect", cbColorPattern00_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[0];

            // Pattern 01
            linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 0), 0));
            // Two stops, at offset 0 and offset 1; a default LinearGradientBrush runs from
            // StartPoint (0,0) to EndPoint (1,1), so the blend runs diagonally across the swatch,
            // while pattern 00's single stop gives a solid fill.
            linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(3, 94, 22), 1));
            rect = cbColorPattern01_Wave.Template.FindName("Rect", cbColorPattern01_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[1];

            // Pattern 02
            linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(13, 0, 175), 0));
            // The middle stop at 0.28 places the blue-to-red change in the first 28% of the swatch
            // and spreads red-to-yellow over the remaining 72%.
            linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(255, 4, 0), 0.28));
            linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(255, 248, 0), 1));
            rect = cbColorPattern02_Wave.Template.FindName("Rect", cbColorPattern02_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[2];

            // Pattern 03
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(249, 230, 0), 0));
            // Four stops at 0, 0.26, 0.48 and 1 split the swatch into three bands of unequal
            // width.
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(112, 25, 107), 0.26));
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(251, 124, 1), 0.48));
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(0, 40, 116), 1));
            rect = cbColorPattern03_Wave.Template.FindName("Rect", cbColorPattern03_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[3];

            // Pattern 04
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(255, 0, 16), 0));
            // Seven stops spaced 0.17 apart, from 0 to 0.85, then a final 0.15 step to 1; the
            // first six colors match iColorSandRow1 to iColorSandRow6.
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(232, 0, 255), 0.17));
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 2, 255), 0.34));
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 255, 249), 0.51));
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0, 255, 8), 0.68));
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(233, 255, 0), 0.85));
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(255, 20, 0), 1));
            rect = cbColorPattern04_Wave.Template.FindName("Rect", cbColorPattern04_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[4];
        }
    }
}
