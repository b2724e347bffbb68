/*
 * Sets up the per-key lighting effect editor page and holds its shared state. Most of that state
 * is indexed either by effect slot (104 rows) or by key position on a 16 by 8 grid, alongside
 * level, speed, colour and flag fields for each effect type. The constructor needs
 * InitializeComponent to run first; after that it builds the Wave and Ripple colour-pattern
 * previews, wires every effect's R/G/B numeric controls to their handlers, calls MakeKey, and
 * marks every slot id as -1. It also creates one EffectModeData per slot. _IsVisibleChanged drives
 * the page lifecycle: showing the page lays out the key checkboxes for the detected keyboard
 * layout and sends "1" to the agent, while hiding it clears the effect list and usage flags and
 * sends "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Threading;


namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        SelectedNum rbSelected = new SelectedNum();//for each colorpicker conectrols
        private bool m_bStaticColor = false;
        private bool m_bBreathingColor = false;
        private bool m_bReactiveColor = false;
        private bool m_bStarryNightColor = false;
        private bool m_bQuicksandColor = false;
        private bool m_bCurrentColor = false;
        private bool m_bRainDropColor = false;
        private bool m_bLoadProfile = false;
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
      

        //--紀錄燈效效果等級--
        int iStatic_Group = 0;
        /// <summary>
        /// Each effect type keeps its own level here, and every one starts at 0.
        /// </summary>
        int iBreath_Group = 0;
        int iColorcycle_Group = 0;
        int iWave_Group = 0;
        int iRipple_Group = 0;
        int iReactive_Group = 0;
        int iStarrynight_Group = 0;
        int iQuicksand_Group = 0;
        int iCurrent_Group = 0;
        int iRainDrop_Group = 0;


        //--紀錄燈效速度等級--
        int iSpeed_Breath = 1;
        /// <summary>
        /// Speed levels start at 1, unlike the effect levels above, which start at 0.
        /// </summary>
        int iSpeed_ColorCycle = 1;
        int iSpeed_Wave = 1;
        int iSpeed_Ripple = 1;
        int iSpeed_Reactive = 1;
        int iSpeed_Starrynight = 1;
        int iSpeed_Quicksand = 1;
        int iSpeed_Current = 1;
        int iSpeed_RainDrop = 1;

        //--保存個燈效的Effect Index  and  Effect Number--
        int[] iEffect_Group = new int[104];
        int[] iEffect_Number = new int[104];


        //--保存個燈效的顏色 R G B--
        //--等級1的顏色--
        int[,] iCEColorLevel1 = new int[104, 3];  //104個燈效 R G B
        //--等級2的顏色--
        int[,] iCEColorLevel2 = new int[104, 3];  //Static Color不用，104個燈效，index0:R ,1:G ,2:B
        //--背景顏色--
        int[,] iCEBackgroundColor = new int[104, 3];  //104個燈效  R G B

        //--Color Pattern--
        int iColorPattern = 0;
        int iColorPatternIndex = 0;
        int iColorPatternRbtnCount = 0;

        //--方向--
        int iDirection = 0;

        //--Random--
        int iRandom = 0;

        //--Single/Double Color--
        int iSingleDouble = 0;

        //--Starry Sky 顏色開關設定--
        //--預設為0表示星星加天空，1表示只改變星星的顏色，2表示只改變天空的顏色
        int iStarryswitch_Sky = 0;

        //--下雨drop的開關，0表示單顆雨滴，1:表示多顆雨滴
        int iCurrentswitch_Sky = 0;

        int iRainDropswitch_Sky = 0;

        int iBrightness = 0;

        /// <summary>
        /// These six default row colours are the same RGB values as the first six gradient stops of
        /// Wave colour pattern 04, in the same order. For example, row 1 (255, 0, 16) is stop 0xFF,
        /// 0x00, 0x10 at offset 0.
        /// </summary>
        public int[] iColorSandRow1 = new int[3] { 255, 0, 16 };
        public int[] iColorSandRow2 = new int[3] { 232, 0, 255 };
        public int[] iColorSandRow3 = new int[3] { 0, 2, 255 };
        public int[] iColorSandRow4 = new int[3] { 0, 255, 249 };
        public int[] iColorSandRow5 = new int[3] { 0, 255, 8 };
        public int[] iColorSandRow6 = new int[3] { 233, 255, 0 };
        /// <summary>
        /// The sky and the star colour both start as (255, 0, 0), the same red that
        /// defaultCorPicker writes into every slot.
        /// </summary>
        public int[] iColorStarrySky = new int[3] { 255, 0, 0 };
        public int[] iColorStarryStar = new int[3] { 255, 0, 0 };

        //--for loop index--
        int load_i = 0;
        int load_j = 0;

        //--計算wave Pattern裏面Canvas.children.count--
        int iPatternCanvasCount_Wave = 0;
        //--計算Ripple Random裏面Canvas.children.count--
        int iPatternCanvasCount_Ripple = 0;

        //--數鍵盤鍵按了幾合法個數--
        int iKeyCheckCount = 0;

        //--紀錄有用到的燈效，紀錄用到第幾個燈效Index--
        public bool[] effectuse = new bool[10];
        /// <summary>
        /// Starts true. _IsVisibleChanged sets it to false when the page is shown and back to true
        /// when it is hidden.
        /// </summary>
        public bool saveflag = true;

        /// <summary>
        /// Reset to 0 each time the page is hidden.
        /// </summary>
        public int effectcount = 0;
        #region MultiOption_parameter
        private int iWidth = 2;
        private bool m_bLoadProfile_or_Not = false;
        /// <summary>
        /// This array has the same 16 by 8 shape as ckKey and CheckArrary, so one index pair
        /// addresses the same key position in all three.
        /// </summary>
        private byte[,] m_byteSelectEffectArray = new byte[16, 8];
        private byte[,] m_byteSelectEffectArray_mapping = new byte[7, 18];
        /// <summary>
        /// The constructor fills the first EFFECT_SIZE entries with -1 before any effect is loaded.
        /// </summary>
        private int[] m_iEffectId = new int[104];
        /// <summary>
        /// Holds one 16 by 8 key-check grid per effect slot: the first index is the slot, and the
        /// other two match the ckKey position.
        /// </summary>
        private bool[,,] m_bCheckedKey = new bool[104, 16, 8];

        /// <summary>
        /// Every entry in the first COL columns has to be non-null by the time the page becomes
        /// visible, because _IsVisibleChanged sets Visibility on each of them. A null entry throws,
        /// and the catch there logs it and skips the rest of the show logic.
        /// </summary>
        public CheckBox[,] ckKey = new CheckBox[16, 8];
        private bool m_bUsingPicker = false;
        private bool m_bSwitchSkyAndStar = false;
        private bool m_bSwitchRowColor = false;
        private bool m_bSwitchStatic = false;
        private bool m_bDeleteEffect = false;
        private bool m_bDotSetEffect = true;
        private bool m_bLoadStatic = false;
        private bool m_bLoadBreathing = false;
        private bool m_bLoadColorCycle = false;
        private bool m_bLoadWave = false;
        private bool m_bLoadRipple = false;
        private bool m_bLoadReactive = false;
        private bool m_bLoadStarrynight = false;
        private bool m_bLoadQuicksand = false;
        private bool m_bLoadCurrent = false;
        private bool m_bLoadRainDrop = false;
        private bool m_bLoadWave_Pattern = false;
        private bool m_bLoadRipple_Random = false;
        private bool m_bMultiSaveflag = false;
        private bool m_bckAllflag = false;
        private bool m_bckWASDflag = false;
        private bool m_bckQWERflag = false;
        private bool m_bckNumbersflag = false;
        private bool m_bckFnKeysflag = false;
        private bool m_bckArrowKeysflag = false;
        private bool m_bGamePresetflag = false;
        private int iSameIndex = 0;
        private bool  m_bckAllChecked = false;
        private bool  m_bckQWERChecked = false;
        private bool  m_bckWASDChecked = false;
        private bool  m_bckNumbersChecked = false;
        private bool  m_bckFnKeysChecked = false;
        private bool  m_bckArrowKeysChecked = false;
        private int count = 0;
        private int iSelectedCombobox = -99;
        private int iSelectedCombobox_Ripple = -99;
        private bool m_bFlag = false;
        private bool m_bMoveFlag = false;
        private bool m_bDelFlag = false;
        #endregion MultiOption_parameter

        //---------STATIC-------------
        private MultiStatic m_multiColor = new MultiStatic();
        private List<ColorPicker> m_colorPicker = new List<ColorPicker>();
        private List<NumericUpDown> m_colorR = new List<NumericUpDown>();
        private List<NumericUpDown> m_colorG = new List<NumericUpDown>();
        private List<NumericUpDown> m_colorB = new List<NumericUpDown>();
        public List<int> customEffectIndexList = new List<int>();
        public List<bool> customEffectStatusList = new List<bool>();
        private List<Setting> m_settings = new List<Setting>();
        /// <summary>
        /// The constructor creates an object for each position in the first COL columns only, so
        /// columns from COL up to 15 stay null.
        /// </summary>
        private BribetorKBKeyCheck[,] CheckArrary = new BribetorKBKeyCheck[16, 8];
        Setting m_setting = new Setting();
        LineColorPatternBrush[] StructLineBrush = new LineColorPatternBrush[7];
        /// <summary>
        /// MakeColorPattern_Wave fills these brushes. Entry i is the preview fill for
        /// cbColorPattern0i_Wave.
        /// </summary>
        LinearGradientBrush[] linearBrush = new LinearGradientBrush[5];//五種不同的顏色綁定
        LinearGradientBrush[] linearBrush_Ripple = new LinearGradientBrush[5];//五種不同的顏色綁定
        /// <summary>
        /// This is a scratch field: MakeColorPattern_Wave overwrites it for every pattern, so once
        /// that method finishes it refers only to the last template rectangle it found.
        /// </summary>
        Rectangle rect = new Rectangle();
        /// <summary>
        /// The list starts as a copy of rbbtn. The constructor then replaces the first seven
        /// entries, so rbbtn must hold at least seven items or the List indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        List<RadioButton> rbbtnColorBar = new List<RadioButton>(rbbtn);//讀入rbbtn顏色
        List<RadioButton> rbbtnColorBar_Ripple = new List<RadioButton>(rbbtnRipple);//讀入rbbtn顏色
        /// <summary>
        /// The constructor adds this once to MainCanvas at (7, 7) and leaves it Hidden.
        /// </summary>
        public LoadingAnimation loadingCEanimation = new LoadingAnimation();
        private ProtocolInfo m_protocolInfo = new ProtocolInfo();
        private CustomEffectInfo m_customEffectInfo = null;



        private int m_iLastColorR_Static = 0;
        private int m_iLastColorG_Static = 0;
        private int m_iLastColorB_Static = 0;
        private int m_iLastColorR_Breathing = 0;
        private int m_iLastColorG_Breathing = 0;
        private int m_iLastColorB_Breathing = 0;
        private int m_iLastColorR_Wave = 0;
        private int m_iLastColorG_Wave = 0;
        private int m_iLastColorB_Wave = 0;
        private int m_iLastColorR_Ripple = 0;
        private int m_iLastColorG_Ripple = 0;
        private int m_iLastColorB_Ripple = 0;
        private int m_iLastColorR_Reactive = 0;
        private int m_iLastColorG_Reactive = 0;
        private int m_iLastColorB_Reactive = 0;
        private int m_iLastColorR_StarryNight = 0;
        private int m_iLastColorG_StarryNight = 0;
        private int m_iLastColorB_StarryNight = 0;
        private int m_iLastColorR_Quicksand = 0;
        private int m_iLastColorG_Quicksand = 0;
        private int m_iLastColorB_Quicksand = 0;
        private int m_iLastColorR_Current = 0;
        private int m_iLastColorG_Current = 0;
        private int m_iLastColorB_Current = 0;
        private int m_iLastColorR_RainDrop = 0;
        private int m_iLastColorG_RainDrop = 0;
        private int m_iLastColorB_RainDrop = 0;

        /// <summary>
        /// The whole body sits in one try block. If any step throws, only the message is logged and
        /// every later step is skipped, which can leave effectModeData, m_iEffectId or CheckArrary
        /// partly set up.
        /// </summary>
        public Customize_Effect()
        {
            try
            {
                // This has to run first: every following step reads named XAML elements such as
                // the ucColor controls, cbColorPattern items, MainCanvas and lvEffect.
                InitializeComponent();
                // Subscribing here means _IsVisibleChanged runs on each show and hide of the
                // control, not just once.
                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                LineColorPatternBrush[] StructLineBrush = new LineColorPatternBrush[7];
                // The Wave previews look up template parts, so this has to come after
                // InitializeComponent.
                MakeColorPattern_Wave();
                MakeColorPattern_Ripple();//--Ripple的Random Color--
                // Assigning through the List indexer only replaces existing entries, so both
                // colour-bar lists need at least seven items already.
                for (int i = 0; i < 7; i++)
                    rbbtnColorBar[i] = new RadioButton();

                for (int i = 0; i < 7; i++)
                    rbbtnColorBar_Ripple[i] = new RadioButton();

                for (int i = 0; i < 7; i++)
                    StructLineBrush[i] = new LineColorPatternBrush();

                // Each MakeNumUpDown call adds handlers with +=. Calling any of them a second time
                // would subscribe twice, and the handler would then run twice for every click or
                // edit.
                MakeNumUpDown_Static();
                MakeNumUpDown_Breathing();
                MakeNumUpDown_Wave();
                MakeNumUpDown_Ripple();
                MakeNumUpDown_Reactive();
                MakeNumUpDown_StarryNight();
                MakeNumUpDown_Quicksand();
                MakeNumUpDown_Current();
                MakeNumUpDown_RainDrop();
                //image init
                MakeKey();
                // m_iEffectId has 104 entries, so EFFECT_SIZE must not exceed 104. Every slot from
                // 0 to EFFECT_SIZE - 1 starts at -1.
                for (int i = 0; i < EFFECT_SIZE; i++)
                {
                    m_iEffectId[i] = -1;
                }
                // Added to the canvas hidden, so it takes no visible space until something sets
                // its Visibility.
                MainCanvas.Children.Add(loadingCEanimation);//add protocolAniMation to MainCanvas
                Canvas.SetLeft(loadingCEanimation, 7);
                Canvas.SetTop(loadingCEanimation, 7);
                loadingCEanimation.Visibility = Visibility.Hidden;

                //----for operate ania ctrl-----------
                MainCanvas.MouseLeftButtonDown += OnMouseLeftButtonDown_ListView;


                // Each element is constructed up front so that later code can write effect mode
                // data by slot index without creating entries first.
                m_protocolInfo.groupMap.effectModeData = new EffectModeData[EFFECT_SIZE];
                for (int i = 0; i < EFFECT_SIZE; i++)
                {
                    m_protocolInfo.groupMap.effectModeData[i] = new EffectModeData();
                }

                // CheckArrary is 16 by 8, so COL must not exceed 16 or the loop throws
                // IndexOutOfRangeException.
                for (int i = 0; i < COL; i++)
                    for (int j = 0; j < 8; j++)
                        CheckArrary[i, j] = new BribetorKBKeyCheck();
            }
            catch (Exception ex)
            {
                // Only the message text is written out; the stack trace and exception type are not
                // logged.
                OutputDebugString("[CybeLio][Customize_Effect] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Runs on every visibility flip. Becoming visible prepares the key layout and tells the
        /// agent "1". Becoming hidden resets the per-session effect state and tells the agent "0",
        /// so each time the page is shown it starts from an empty effect list.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue arrives as an object and is unboxed to bool, so true means the control
                // has just become visible.
                if ((bool)e.NewValue == true)
                {
                    // All key checkboxes are hidden before the layout-specific coordinates are
                    // applied, so none stays visible from a previous show.
                    for (int i = 0; i < COL; i++)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            ckKey[i, j].Visibility = System.Windows.Visibility.Hidden;
                        }
                    }
                    int iLayout = DeviceInfo.getInstance().getCybeLioLayout();
                    // Element 0 selects the keyboard family and element 1 is checked only inside
                    // family 1. The array needs at least two elements for the family-1 branch.
                    m_bLayoutType = Interface.getInstance().getCybeLioLayout();
                    // All three keyboard images are hidden here, and exactly one switch branch
                    // makes one visible again, so only one image is ever shown after this block.
                    imgBribetorKB_small.Visibility = Visibility.Hidden;
                    imgBribetorKB100p_105.Visibility = Visibility.Hidden;
                    imgBribetorKB100p_JP.Visibility = Visibility.Hidden;
                    // Save is disabled on each show, whatever state it was left in before.
                    btnSave.IsEnabled = false;
                    // Worked cases: {1, 21} takes the JP coordinates and image; {1, 5} takes the
                    // plain rows and the small image; {2, x} takes the 105 rows whatever x is; any
                    // other first value, for example 0 or 3, falls back to the plain rows and the
                    // small image, the same as family 1 with a non-21 subtype.
                    switch (m_bLayoutType[0])
                    {
                        case 1:
                            if (m_bLayoutType[1] == 21)
                            {
                                SetKeyCoordinates_Row1_JP();
                                SetKeyCoordinates_Row2_JP();
                                SetKeyCoordinates_Row3_JP();
                                SetKeyCoordinates_Row4_JP();
                                SetKeyCoordinates_Row5_JP();
                                SetKeyCoordinates_Row6_JP();
                                imgBribetorKB100p_JP.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                SetKeyCoordinates_Row1();
                                SetKeyCoordinates_Row2();
                                SetKeyCoordinates_Row3();
                                SetKeyCoordinates_Row4();
                                SetKeyCoordinates_Row5();
                                SetKeyCoordinates_Row6();
                                imgBribetorKB_small.Visibility = Visibility.Visible;
                            }
                            break;
                        case 2:
                            SetKeyCoordinates_Row1_105();
                            SetKeyCoordinates_Row2_105();
                            SetKeyCoordinates_Row3_105();
                            SetKeyCoordinates_Row4_105();
                            SetKeyCoordinates_Row5_105();
                            SetKeyCoordinates_Row6_105();
                            imgBribetorKB100p_105.Visibility = Visibility.Visible;
                            break;
                        default:
                            SetKeyCoordinates_Row1();
                            SetKeyCoordinates_Row2();
                            SetKeyCoordinates_Row3();
                            SetKeyCoordinates_Row4();
                            SetKeyCoordinates_Row5();
                            SetKeyCoordinates_Row6();
                            imgBribetorKB_small.Visibility = Visibility.Visible;
                            break;
                    }
                    // Cleared while the page is visible. The hide branch sets it back to true.
                    saveflag = false;
                    // The agent receives "1" on show and "0" on hide through the same message
                    // name, so the two calls always come in pairs as the page is shown and then
                    // hidden.
                    SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.RESPONSE_KEYBOARD_CLICK_NAME, "1");
                }
                else //when page convert we clean all variable
                {
                    // The item count is read once into i, so clearLvitems is called exactly as
                    // many times as there were items when hiding began. If there are 3 items, it
                    // runs 3 times even if each call shrinks the list.
                    for (int i = lvEffect.Items.Count, j = 0; j < i; j++) //clear all lvEffect Items
                    {
                        clearLvitems();
                    }

                    // Every effect type is marked unused again, matching effectcount being set
                    // back to 0 below.
                    for (int i = 0; i < effectuse.Length; i++)
                    {
                        effectuse[i] = false;
                    }
                    // Only the preset selection flags are cleared here; the matching m_bck*Checked
                    // fields keep whatever values they had.
                    m_bckAllflag = false;
                    m_bckWASDflag = false;
                    m_bckQWERflag = false;
                    m_bckNumbersflag = false;
                    m_bckFnKeysflag = false;
                    m_bckArrowKeysflag = false;
                    effectcount = 0;
                    saveflag = true;
                    SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.RESPONSE_KEYBOARD_CLICK_NAME, "0");
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][_IsVisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Fills every slot in all three colour tables with (255, 0, 0). For example, slot 5 ends
        /// with iCEColorLevel1[5,0]=255, [5,1]=0, [5,2]=0, and the same values go into level 2 and
        /// the background. EFFECT_SIZE must not exceed 104.
        /// </summary>
        private void defaultCorPicker()
        {
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (j == 0) //R
                    {
                        iCEColorLevel1[i, j] = 255;
                        iCEColorLevel2[i, j] = 255;
                        iCEBackgroundColor[i, j] = 255;
                    }
                    else   //G B
                    {
                        iCEColorLevel1[i, j] = 0;
                        iCEColorLevel2[i, j] = 0;
                        iCEBackgroundColor[i, j] = 0;
                    }
                }
            }
        }


        /// <summary>
        /// Creates the shared instance on the first call and returns the same object on every later
        /// call, as long as m_instance is not reset elsewhere.
        /// </summary>
        public static Customize_Effect getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize_Effect();

            return m_instance;
        }
        //=====================3++++++++[NumIpDown]==========Start===================================//

        //========Static==========
        private void MakeNumUpDown_Static()
        {
            // Labels the three channels and sends all six up/down buttons and all three text boxes
            // to one shared pair of Static handlers. Those handlers can tell which channel fired
            // only from the sender.
            ucColorR_Static.setColorName("R");
            ucColorG_Static.setColorName("G");
            ucColorB_Static.setColorName("B");
            ucColorR_Static.btnUp.Click += new RoutedEventHandler(OnClick_Static);
            ucColorR_Static.btnDown.Click += new RoutedEventHandler(OnClick_Static);
            ucColorG_Static.btnUp.Click += new RoutedEventHandler(OnClick_Static);
            ucColorG_Static.btnDown.Click += new RoutedEventHandler(OnClick_Static);
            ucColorB_Static.btnUp.Click += new RoutedEventHandler(OnClick_Static);
            ucColorB_Static.btnDown.Click += new RoutedEventHandler(OnClick_Static);
            //--Directly Edit TextBox List event-
            ucColorR_Static.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Static);
            ucColorG_Static.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Static);
            ucColorB_Static.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Static);
        }
        //========Breathing==========
        private void MakeNumUpDown_Breathing()
        {
            // Same wiring as Static, but every button and text box goes to the Breathing handlers.
            ucColorR_Breathing.setColorName("R");
            ucColorG_Breathing.setColorName("G");
            ucColorB_Breathing.setColorName("B");
            ucColorR_Breathing.btnUp.Click += new RoutedEventHandler(OnClick_Breathing);
            ucColorR_Breathing.btnDown.Click += new RoutedEventHandler(OnClick_Breathing);
            ucColorG_Breathing.btnUp.Click += new RoutedEventHandler(OnClick_Breathing);
            ucColorG_Breathing.btnDown.Click += new RoutedEventHandler(OnClick_Breathing);
            ucColorB_Breathing.btnUp.Click += new RoutedEventHandler(OnClick_Breathing);
            ucColorB_Breathing.btnDown.Click += new RoutedEventHandler(OnClick_Breathing);
            //--Directly Edit TextBox List event-
            ucColorR_Breathing.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Breathing);
            ucColorG_Breathing.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Breathing);
            ucColorB_Breathing.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Breathing);
        }


        //========Wave==========
        private void MakeNumUpDown_Wave()
        {
            // Same wiring as Static, routed to OnClick_Wave and OnTextChanged_Wave.
            ucColorR_Wave.setColorName("R");
            ucColorG_Wave.setColorName("G");
            ucColorB_Wave.setColorName("B");
            ucColorR_Wave.btnUp.Click += new RoutedEventHandler(OnClick_Wave);
            ucColorR_Wave.btnDown.Click += new RoutedEventHandler(OnClick_Wave);
            ucColorG_Wave.btnUp.Click += new RoutedEventHandler(OnClick_Wave);
            ucColorG_Wave.btnDown.Click += new RoutedEventHandler(OnClick_Wave);
            ucColorB_Wave.btnUp.Click += new RoutedEventHandler(OnClick_Wave);
            ucColorB_Wave.btnDown.Click += new RoutedEventHandler(OnClick_Wave);
            //--Directly Edit TextBox List event-
            ucColorR_Wave.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Wave);
            ucColorG_Wave.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Wave);
            ucColorB_Wave.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Wave);
        }

        //========Ripple==========
        private void MakeNumUpDown_Ripple()
        {
            // Same wiring as Static, routed to the Ripple handlers.
            ucColorR_Ripple.setColorName("R");
            ucColorG_Ripple.setColorName("G");
            ucColorB_Ripple.setColorName("B");
            ucColorR_Ripple.btnUp.Click += new RoutedEventHandler(OnClick_Ripple);
            ucColorR_Ripple.btnDown.Click += new RoutedEventHandler(OnClick_Ripple);
            ucColorG_Ripple.btnUp.Click += new RoutedEventHandler(OnClick_Ripple);
            ucColorG_Ripple.btnDown.Click += new RoutedEventHandler(OnClick_Ripple);
            ucColorB_Ripple.btnUp.Click += new RoutedEventHandler(OnClick_Ripple);
            ucColorB_Ripple.btnDown.Click += new RoutedEventHandler(OnClick_Ripple);
            //--Directly Edit TextBox List event-
            ucColorR_Ripple.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Ripple);
            ucColorG_Ripple.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Ripple);
            ucColorB_Ripple.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Ripple);
        }


        //========Reactive==========
        private void MakeNumUpDown_Reactive()
        {
            // Same wiring as Static, routed to the Reactive handlers.
            ucColorR_Reactive.setColorName("R");
            ucColorG_Reactive.setColorName("G");
            ucColorB_Reactive.setColorName("B");
            ucColorR_Reactive.btnUp.Click += new RoutedEventHandler(OnClick_Reactive);
            ucColorR_Reactive.btnDown.Click += new RoutedEventHandler(OnClick_Reactive);
            ucColorG_Reactive.btnUp.Click += new RoutedEventHandler(OnClick_Reactive);
            ucColorG_Reactive.btnDown.Click += new RoutedEventHandler(OnClick_Reactive);
            ucColorB_Reactive.btnUp.Click += new RoutedEventHandler(OnClick_Reactive);
            ucColorB_Reactive.btnDown.Click += new RoutedEventHandler(OnClick_Reactive);
            //--Directly Edit TextBox List event-
            ucColorR_Reactive.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Reactive);
            ucColorG_Reactive.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Reactive);
            ucColorB_Reactive.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Reactive);
        }

        //========StarryNight==========
        private void MakeNumUpDown_StarryNight()
        {
            // Same wiring as Static, routed to the StarryNight handlers.
            ucColorR_StarryNight.setColorName("R");
            ucColorG_StarryNight.setColorName("G");
            ucColorB_StarryNight.setColorName("B");
            ucColorR_StarryNight.btnUp.Click += new RoutedEventHandler(OnClick_StarryNight);
            ucColorR_StarryNight.btnDown.Click += new RoutedEventHandler(OnClick_StarryNight);
            ucColorG_StarryNight.btnUp.Click += new RoutedEventHandler(OnClick_StarryNight);
            ucColorG_StarryNight.btnDown.Click += new RoutedEventHandler(OnClick_StarryNight);
            ucColorB_StarryNight.btnUp.Click += new RoutedEventHandler(OnClick_StarryNight);
            ucColorB_StarryNight.btnDown.Click += new RoutedEventHandler(OnClick_StarryNight);
            //--Directly Edit TextBox List event-
            ucColorR_StarryNight.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_StarryNight);
            ucColorG_StarryNight.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_StarryNight);
            ucColorB_StarryNight.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_StarryNight);
        }

        //========Quicksand==========
        private void MakeNumUpDown_Quicksand()
        {
            // Same wiring as Static, routed to the Quicksand handlers.
            ucColorR_Quicksand.setColorName("R");
            ucColorG_Quicksand.setColorName("G");
            ucColorB_Quicksand.setColorName("B");
            ucColorR_Quicksand.btnUp.Click += new RoutedEventHandler(OnClick_Quicksand);
            ucColorR_Quicksand.btnDown.Click += new RoutedEventHandler(OnClick_Quicksand);
            ucColorG_Quicksand.btnUp.Click += new RoutedEventHandler(OnClick_Quicksand);
            ucColorG_Quicksand.btnDown.Click += new RoutedEventHandler(OnClick_Quicksand);
            ucColorB_Quicksand.btnUp.Click += new RoutedEventHandler(OnClick_Quicksand);
            ucColorB_Quicksand.btnDown.Click += new RoutedEventHandler(OnClick_Quicksand);
            //--Directly Edit TextBox List event-
            ucColorR_Quicksand.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Quicksand);
            ucColorG_Quicksand.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Quicksand);
            ucColorB_Quicksand.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Quicksand);
        }

        //========Current==========
        private void MakeNumUpDown_Current()
        {
            // Unlike the effects above, only TextChanged is wired here. The up/down buttons of the
            // Current controls get no handler from this method.
            ucColorR_Current.setColorName("R");
            ucColorG_Current.setColorName("G");
            ucColorB_Current.setColorName("B");
            ucColorR_Current.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Current);
            ucColorG_Current.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Current);
            ucColorB_Current.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Current);
        }
        //========RainDrop==========
        private void MakeNumUpDown_RainDrop()
        {
            // As with Current, only the text boxes are wired. Button clicks on the RainDrop
            // controls reach no handler set up here.
            ucColorR_RainDrop.setColorName("R");
            ucColorG_RainDrop.setColorName("G");
            ucColorB_RainDrop.setColorName("B");
            //--Directly Edit TextBox List event-
            ucColorR_RainDrop.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_RainDrop);
            ucColorG_RainDrop.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_RainDrop);
            ucColorB_RainDrop.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_RainDrop);
        }


        //==========================3---[NumIpDown]=====End========================================//
        private void MakeColorPattern_Wave()
        {
            //--添加Color/Rainbow Pattern上的風格--
            cbColorPattern_Wave.BorderBrush = new SolidColorBrush(Colors.Black);
            // ApplyTemplate builds each ComboBoxItem's visual tree now, so the Template.FindName
            // calls below can find the "Rect" part before the items are ever displayed.
            cbColorPattern00_Wave.ApplyTemplate();
            cbColorPattern01_Wave.ApplyTemplate();
            cbColorPattern02_Wave.ApplyTemplate();
            cbColorPattern03_Wave.ApplyTemplate();
            cbColorPattern04_Wave.ApplyTemplate();

            //--new LinearGradientBrush---
            for (int i = 0; i < linearBrush.Length; i++)
                linearBrush[i] = new LinearGradientBrush();

            //--Color Pattern 00 Rainbow---
            linearBrush[0].GradientStops.Add(new GradientStop(Color.FromRgb(0xFF, 0x00, 0x00), 0)); //R+  
            // FindName returns null if the template has no element named "Rect". In that case the
            // null check skips the fill and that preview keeps its template default.
            rect = cbColorPattern00_Wave.Template.FindName("Rect", cbColorPattern00_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[0];

            //--Color Pattern 01 R2G---
            linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(0xFF, 0x00, 0x00), 0)); //R+
            // With two stops, the preview runs from red at offset 0 to dark green at offset 1.
            linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb(0x03, 0x5E, 0x16), 1));
            rect = cbColorPattern01_Wave.Template.FindName("Rect", cbColorPattern01_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[1];

            //--Color Pattern 02 R2Y---
            linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(0x0D, 0x00, 0xAF), 0)); //B
            // The red stop sits at 0.28, so the blue-to-red part takes the first 28 percent of the
            // width and red-to-yellow takes the remaining 72 percent.
            linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(0xFF, 0x04, 0x00), 0.28)); //R
            linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb(0xFF, 0xF8, 0x00), 1)); //Y
            rect = cbColorPattern02_Wave.Template.FindName("Rect", cbColorPattern02_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[2];

            //--Color Pattern 03 Fusion---
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(0xF9, 0xE6, 0x00), 0));    //Yellow
            // Four stops at 0, 0.26, 0.48 and 1 divide this preview into three uneven bands, and
            // the last band, orange to blue, is the widest at 52 percent.
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(0x70, 0x19, 0x6B), 0.26)); //Purple
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(0xFB, 0x7C, 0x01), 0.48)); //Orange
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0x28, 0x74), 1)); //Lake Blue
            rect = cbColorPattern03_Wave.Template.FindName("Rect", cbColorPattern03_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[3];

            //--Color Pattern 04 Pixel Fusion---
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xFF, 0x00, 0x10), 0));
            // Stops are spaced 0.17 apart (0, 0.17, 0.34, 0.51, 0.68, 0.85), with a final red stop
            // at 1. The first six colours are the same values as iColorSandRow1 to iColorSandRow6.
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xE8, 0x00, 0xFF), 0.17));  //Purple
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0x02, 0xFF), 0.34));  //Blue
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0xFF, 0xF9), 0.51));  //Bright Blue
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0xFF, 0x08), 0.68));  //Green
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xE9, 0xFF, 0x00), 0.85));  //Yellow
            linearBrush[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xFF, 0x14, 0x00), 1));    //Red
            // The last FindName leaves rect pointing at pattern 04's rectangle after this method
            // returns.
            rect = cbColorPattern04_Wave.Template.FindName("Rect", cbColorPattern04_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[4];
        }

        //=============================================================================================//
    }
}
