/*
 * A WPF user control for editing custom keyboard lighting effects. The constructor labels and
 * wires the RGB up-down controls for the static, breathing and wave modes. It also paints the wave
 * colour-pattern previews, places a COL×ROW grid of hidden key checkboxes on MainCanvas, and
 * allocates one protocol record per effect slot. When the control becomes visible, it hides every
 * key checkbox, reads the layout type and runs the 101- or 105-key positioning routines. It then
 * shows the matching keyboard image and sends a copy-data message with "1". When the control is
 * hidden, it clears list view items, resets the zone flags and sends "0".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Windows.Shapes;

namespace PRIVALIO
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Imported from kernel32; every catch block in this control reports its exception message
        /// through it to an attached debugger.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        /// <summary>
        /// COL and ROW size every key grid here (ckKey, m_byteSelectEffectArray, CheckArrary,
        /// m_bCheckedKey), all indexed [column, row], so there are 16 × 8 = 128 key cells.
        /// </summary>
        public const int COL = 16;                
        public const int ROW = 8;                
        /// <summary>
        /// ZONES sizes linearBrush and StructLineBrush and bounds the constructor loops over
        /// rbbtnColorBar.
        /// </summary>
        public const int ZONES = 5;
        public const int Count = 5; // GaugeBar Count
        
        /// <summary>
        /// 2 × 52 = 104 effect slots; every per-effect array below and
        /// protocolInfo.groupMap.effectModeData are sized by it and indexed by slot.
        /// </summary>
        private const int EFFECT_SIZE = 2 * 52;

        private const int PATTERN_SIZE = 7; // colorpattern

        private const int Brightness_0 = 0;
        private const int Brightness_25 = 25;
        private const int Brightness_50 = 50;
        private const int Brightness_75 = 75;
        private const int Brightness_100 = 100;

        /// <summary>
        /// Second dimension of the three colour arrays; defaultCorPicker treats index 0 apart from
        /// indices 1 and 2.
        /// </summary>
        private const int COLOR = 3; // RGB
        
        /// <summary>
        /// Refilled each time the control becomes visible; only element 0 is read, to choose the
        /// key layout.
        /// </summary>
        private byte[] m_bLayoutType;

        private SelectedNum rbSelected = new SelectedNum();

        private Boolean m_bStaticColor = false;
        
        private Boolean m_bBreathingColor = false;

        private Boolean m_bLoadProfile = false;

        private Boolean m_sliderS_LMouseDown = false;
        private Boolean m_sliderB_LMouseDown = false;
        private Boolean m_sliderS_LMouseDown_Breathing = false;
        private Boolean m_sliderB_LMouseDown_Breathing = false;
        private Boolean m_sliderS_LMouseDown_Wave = false;
        private Boolean m_sliderB_LMouseDown_Wave = false;
        private Point targetPoint;

        #region Color Picker Parameters

        double dColorLenght = 0.0;
        double dSelectElement = 0.0;
        double dCurrent_pCanvas = 0.0;
        double dTarget = 0.0;
        int iLeftBorder;
        int iRightBorder;
        int iSelectedRadiobtn;

        #endregion

        #region Control Group Number

        int iStatic_Group = 0;

        int iBreath_Group = 0;

        int iColorcycle_Group = 0;

        int iWave_Group = 0;

        #endregion

        #region Speed Of Control Group

        int iSpeed_Breath = 1;

        int iSpeed_ColorCycle = 1;

        int iSpeed_Wave = 1;

        #endregion

        #region Each Groups Brightness

        int[] iEffect_Group = new int[EFFECT_SIZE];
                    
        int[] iEffect_Number = new int[EFFECT_SIZE];

        #endregion

        #region CE Color Array

        /// <summary>
        /// Per-slot colour triplets [slot, channel]; defaultCorPicker writes all three of these
        /// arrays together.
        /// </summary>
        int[,] iCEColorLevel1 = new int[EFFECT_SIZE, COLOR];

        int[,] iCEColorLevel2 = new int[EFFECT_SIZE, COLOR];

        int[,] iCEBackgroundColor = new int[EFFECT_SIZE, COLOR];

        #endregion

        #region Wave Setting

        int iColorPattern=0;
        int iColorPatternIndex=0;
        int iColorPatternRbtnCount=0;      // 計算波浪 RadioButton被按的次數 
        int iDirection=0;               // 紀錄波浪方向
        int iRandom=0;                  // 紀錄波浪為 靜態 或 隨機
        int iSingleDouble=0;            // Wave Mode secssion 的單色 、  雙色 選項
        int iBrightness=0;              // Wave Mode Brightness
        int iWidth = 2;//波浪Width               

        #endregion

        #region Load Profile Flag

        bool m_bLoadProfile_or_Not = false;
        int load_i = 0, load_j = 0;
        #endregion

        #region Pattern_Wave

        int iPatternCanvasCount_Wave = 0;

        #endregion

        #region KeyCheck

        int iKeyCheckCount=0;

        #endregion

        #region Keyboard Setting

        /// <summary>
        /// One byte per key cell; MakeKey initialises every cell to 0xFE.
        /// </summary>
        byte[,] m_byteSelectEffectArray = new byte[COL, ROW];

        byte[,] m_byteSelectEffectArray_mapping = new byte[7, 18];

        #endregion

        /// <summary>
        /// Each slot is set to -1 in the constructor, before any effect is assigned.
        /// </summary>
        int[] m_iEffectId = new int[EFFECT_SIZE];

       #region Checked Array

        // 紀錄Key 被選取的 flag 
        bool[,,] m_bCheckedKey = new bool[EFFECT_SIZE, COL, ROW];

        /// <summary>
        /// Filled by MakeKey and added to MainCanvas hidden; _IsVisibleChanged dereferences every
        /// entry, so MakeKey must have run first.
        /// </summary>
        public CheckBox[,] ckKey = new CheckBox[COL, ROW];

        #endregion

        #region Checked Key 做相同設定的備份flag

        int iSameIndex = 0;

        bool m_bckAllChecked = false;
        bool m_bckZone1Checked = false;
        bool m_bckZone2Checked = false;
        bool m_bckZone3Checked = false;
        bool m_bckZone4Checked = false;
        bool m_bckZone5Checked = false;

        #endregion

        bool m_bUsingPicker = false;

       #region SetEffect 

        bool m_bSwitchSkyAndStar = false;
        bool m_bSwitchRowColor = false;
        bool m_bSwitchStatic = false;
        #endregion

        #region Checked Flag Array

        int count = 0;

        //As a flag to remember how many effect the custom light setting has.
        public List<int> customEffectIndexList = new List<int>();
        //As a flag to remember the custom light setting.
        public List<bool> customEffectStatusList = new List<bool>();

        #endregion

        public LoadingAnimation loadingCEanimation = new LoadingAnimation();

        ProtocolInfo m_protocolInfo = new ProtocolInfo();
        
        private CustomEffectInfo m_customEffectInfo = null;

        private bool m_bDeleteEffect = false;  // Delete 一種Effect

        private bool m_bDotSetEffect = true;   // HotKey 控制

        bool m_bLoadStatic = false;
        bool m_bLoadBreathing = false; 
        bool m_bLoadColorCycle = false;
        bool m_bLoadWave = false;
        bool m_bLoadWave_Pattern = false;

        bool m_bMultiSaveflag = false;

        bool m_bckAllflag = false;
        bool m_bckZone1flag = false;
        bool m_bckZone2flag = false;
        bool m_bckZone3flag = false;
        bool m_bckZone4flag = false;
        bool m_bckZone5flag = false;
        bool m_bGamePresetflag = false;

        int iSelectedCombobox = -99;
        bool m_bFlag = false;
        bool m_bMoveFlag = false;
        bool m_bDelFlag = false;

        int m_iLastColorR_Static = 0;
        int m_iLastColorG_Static = 0;
        int m_iLastColorB_Static = 0;
        int m_iLastColorR_Breathing = 0;
        int m_iLastColorG_Breathing = 0;
        int m_iLastColorB_Breathing = 0;
        int m_iLastColorR_Wave = 0;
        int m_iLastColorG_Wave = 0;
        int m_iLastColorB_Wave = 0;


        List<ColorPicker> m_colorPicker = new List<ColorPicker>();
        List<NumericUpDown> m_colorR = new List<NumericUpDown>();
        List<NumericUpDown> m_colorG = new List<NumericUpDown>();
        List<NumericUpDown> m_colorB = new List<NumericUpDown>();


        MultiStatic m_multiColor = new MultiStatic();

        List<Setting> m_settings = new List<Setting>();
        
        Setting m_setting = new Setting();
        
        PRIVALIOKeyCheck[,] CheckArrary = new PRIVALIOKeyCheck[COL, ROW];
        LineColorPatternBrush[] StructLineBrush = new LineColorPatternBrush[ZONES];

        LinearGradientBrush[] linearBrush = new LinearGradientBrush[ZONES];

        Rectangle rect = new Rectangle();

        /// <summary>
        /// Copies the collection passed in; the constructor then overwrites indices 0..ZONES-1, so
        /// that collection needs at least ZONES items or the assignment throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        List<RadioButton> rbbtnColorBar = new List<RadioButton>(rbbtn);

        public Customize_Effect()
        {
            // All setup runs inside one try; an exception is only written to debug output, and the
            // steps after the failing one are skipped.
            try{
            InitializeComponent();
            this.IsVisibleChanged += _IsVisibleChanged;
            LineColorPatternBrush[] StructLineBrush = new LineColorPatternBrush[ZONES];
            
                                 
            // Must follow InitializeComponent, because it applies templates of the named pattern
            // items and searches them for their rectangles.
            MakeColorPattern_Wave();

            for (int zone = 0; zone < ZONES; zone++)
            {
                rbbtnColorBar[zone] = new RadioButton();
            }

            for (int zone = 0; zone < ZONES; zone++)
            {
                    StructLineBrush[zone] = new LineColorPatternBrush();
            }
            
            // Hooks the R/G/B controls of each mode to that mode's click and text-changed
            // handlers.
            MakeNumUpDown_Static();
            MakeNumUpDown_Breathing();            
            MakeNumUpDown_Wave();            
            // Creates the 128 key checkboxes that the visibility handler later positions and
            // shows.
            MakeKey();

            for (int i = 0; i < EFFECT_SIZE; i++)
                m_iEffectId[i] = -1;

            // The loading animation sits at (5,5) on MainCanvas and stays hidden until something
            // shows it.
            MainCanvas.Children.Add(loadingCEanimation);
            Canvas.SetLeft(loadingCEanimation, 5);
            Canvas.SetTop(loadingCEanimation, 5);
            loadingCEanimation.Visibility = Visibility.Hidden;
            MainCanvas.MouseLeftButtonDown += OnMouseLeftButtonDown_ListView;
            // Allocates a fresh EffectModeData for every one of the 104 slots, so later code can
            // index any slot without a null check.
            m_protocolInfo.groupMap.effectModeData = new EffectModeData[EFFECT_SIZE];
            for(int i=0;i<EFFECT_SIZE;i++)
                m_protocolInfo.groupMap.effectModeData[i]= new EffectModeData();

            // Fills the whole 16×8 CheckArrary with new PRIVALIOKeyCheck objects, matching the
            // ckKey grid.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                    CheckArrary[i, j] = new PRIVALIOKeyCheck();
            }
            }catch(Exception ec){ OutputDebugString("[PRIVALIO][Customize_Effect] Exception: "+ec.Message.ToString()); }
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {            
            try{
            // NewValue arrives boxed, so it is unboxed to bool; true means the control has just
            // become visible.
            if ((bool)e.NewValue == true)
            {                                
                // Every key is hidden first, so keys from a previously shown layout do not stay
                // visible after the layout changes.
                for (int x_index_Key = 0; x_index_Key < COL; x_index_Key++)
                {
                    for (int y_index_Key = 0; y_index_Key < 8; y_index_Key++)
                    {
                         ckKey[x_index_Key, y_index_Key].Visibility = Visibility.Hidden;
                    }
                }

                int PID = DeviceInfo.getInstance().getPRIVALIOLayout();

                m_bLayoutType = Interface.getInstance().getPRIVALIOLayout();
                
                imgPRIVALIO_small.Visibility = Visibility.Hidden;
                imgPRIVALIO100p_105.Visibility = Visibility.Hidden;

                // Pro_105_KEYS uses the _105 positioning routines and image. Pro_101_KEYS and any
                // other byte value both fall back to the 101-key routines and the small image.
                switch (m_bLayoutType[0])
                {
                    case (byte)Layout.Pro_101_KEYS:
                        SetKeyCoordinates_Row1();
                        SetKeyCoordinates_Row2();
                        SetKeyCoordinates_Row3();
                        SetKeyCoordinates_Row4();
                        SetKeyCoordinates_Row5();
                        SetKeyCoordinates_Row6();

                        ShowKeyPad();
                        imgPRIVALIO_small.Visibility = Visibility.Visible;
                        break;
                    case (byte)Layout.Pro_105_KEYS:
                        SetKeyCoordinates_Row1_105();
                        SetKeyCoordinates_Row2_105();
                        SetKeyCoordinates_Row3_105();
                        SetKeyCoordinates_Row4_105();
                        SetKeyCoordinates_Row5_105();
                        SetKeyCoordinates_Row6_105();

                        ShowKeyPad_105();
                        imgPRIVALIO100p_105.Visibility = Visibility.Visible;
                        break;
                    default:
                        SetKeyCoordinates_Row1();
                        SetKeyCoordinates_Row2();
                        SetKeyCoordinates_Row3();
                        SetKeyCoordinates_Row4();
                        SetKeyCoordinates_Row5();
                        SetKeyCoordinates_Row6();

                        ShowKeyPad();
                        imgPRIVALIO_small.Visibility = Visibility.Visible;
                        break;
                }

                    // Sends message id 28681 with "1" on showing; the hide branch sends the same
                    // id with "0".
                    SendDataToAgent.getInstance().SendCopyData(28681, "1");

            }
            else
            {                
                // The item count is captured once before looping, so clearLvitems runs exactly
                // that many times even if it removes items as it goes. For example, 3 items give 3
                // calls.
                for ( int num_Of_lvitems  = lvEffect.Items.Count , lv_index = 0 ; lv_index < num_Of_lvitems ;  lv_index++ )
                    clearLvitems();

                // Zone selection flags are reset on hide, so the next showing starts with no zone
                // flagged.
                m_bckAllflag= false;
                m_bckZone1flag= false;
                m_bckZone2flag= false;
                m_bckZone3flag= false;
                m_bckZone4flag= false;
                m_bckZone5flag= false;


                SendDataToAgent.getInstance().SendCopyData(28681, "0");
            }
            }catch(Exception ec){ OutputDebugString("[PRIVALIO][Customize_Effect][_IsVisibleChanged] Exception: "+ec.Message.ToString()); }
        }

        //==============================
        //   Reset 所有 顏色 為 白色 
        //==============================
        private void defaultCorPicker()
        {
            // For each of the 104 slots, channel 0 is set to 0xFF and channels 1 and 2 to 0x00 in
            // all three colour arrays. For example, after the call iCEColorLevel1[5, 0..2] holds
            // {255, 0, 0}.
            for (int mode = 0; mode < EFFECT_SIZE;mode++ ){
                for (int row = 0; row < 3; row++)
                {
                    if (row == 0)
                    {
                        iCEColorLevel1[mode, row] = 0xFF;
                        iCEColorLevel2[mode, row] = 0xFF;
                        iCEBackgroundColor[mode, row] = 0xFF;
                    }
                    else
                    {
                        iCEColorLevel1[mode, row] = 0x00;
                        iCEColorLevel2[mode, row] = 0x00;
                        iCEBackgroundColor[mode, row] = 0x00;
                    }
                }
            }
        }

        /// <summary>
        /// 實例化類別
        /// </summary>
        /// <returns>實例化Customize_Effect類別</returns>
        public static Customize_Effect getInstance()
        {
            // Created on the first call; every later call returns that same object.
            if (m_instance == null) m_instance = new Customize_Effect();
            return m_instance;
        }

        /// <summary>
        /// 設定 NumericUpDown 的顏色名稱 R G B
        /// </summary>
        private void MakeNumUpDown_Static()
        {
            // Labels the three up-down controls for display.
            ucColorR_Static.setColorName("R");
            ucColorG_Static.setColorName("G");
            ucColorB_Static.setColorName("B");

            // The up and down buttons of all three channels share one click handler, so the
            // handler handles every channel of this mode. Typed values reach OnTextChanged_Static
            // instead.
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
        /// 設定 NumericUpDown 的顏色名稱 R G B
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
        /// 設定 NumericUpDown 的顏色名稱 R G B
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
        /// 配置 波浪模式的 6種顏色 
        /// </summary>
        private void MakeColorPattern_Wave()
        {
            // Builds gradient fills for the wave pattern combo items. Pattern items 0–3 each get
            // one brush, and linearBrush[4] is created but given no stops.
            cbColorPattern_Wave.BorderBrush = new SolidColorBrush(Colors.Black );
            
            // ApplyTemplate forces each item's visual tree to be built now, so
            // Template.FindName("Rect") can locate the rectangle before the items are ever
            // displayed.
            cbColorPattern00_Wave.ApplyTemplate();
            cbColorPattern01_Wave.ApplyTemplate();
            cbColorPattern02_Wave.ApplyTemplate();
            cbColorPattern03_Wave.ApplyTemplate();

            for (int linearBrush_index = 0; linearBrush_index < linearBrush.Length; linearBrush_index++) linearBrush[linearBrush_index] = new LinearGradientBrush();

            #region 圖案 1 Red
            // A single stop at offset 0 gives a solid colour across the whole rectangle.
            linearBrush[0].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0xff, (byte)0, (byte)0), 0));
            rect = cbColorPattern00_Wave.Template.FindName("Rect", cbColorPattern00_Wave) as Rectangle;
            // If the template has no element named "Rect", the cast yields null and this pattern
            // keeps its default fill.
            if (rect != null) rect.Fill = linearBrush[0];
            #endregion

            #region 圖案 2 Red & Green
            linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0xff, (byte)0x00, (byte)0), 0));
            linearBrush[1].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0x03, (byte)94, (byte)0x16), 1));
            rect = cbColorPattern01_Wave.Template.FindName("Rect", cbColorPattern01_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[1];
            #endregion

            #region 圖案 3
            linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb((byte)13, (byte)0, (byte)0xaf), 0)); 
            // Three stops at offsets 0, 0.28 and 1 blend across the rectangle's gradient axis.
            linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0xff, (byte)4, (byte)0), 0.28));
            linearBrush[2].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0xff, (byte)0xf8, (byte)0), 1));
            rect = cbColorPattern02_Wave.Template.FindName("Rect", cbColorPattern02_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[2];
            #endregion

            #region 圖案 4
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0xf9, (byte)0xe6, (byte)0), 0));
            // The green byte here is Brightness_25, that is 25, so this stop is (0x70, 25, 0x6b).
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0x70, (byte)Brightness_25, (byte)0x6b), 0.26));
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0xfb, (byte)0x7c, (byte)0x01), 0.48));
            linearBrush[3].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0x00, (byte)0x28, (byte)0x74), 1));
            rect = cbColorPattern03_Wave.Template.FindName("Rect", cbColorPattern03_Wave) as Rectangle;
            if (rect != null) rect.Fill = linearBrush[3];
            #endregion
 

        }

        /// <summary>
        /// 設定Key相關 ：圖案、按下後的底色、與滑鼠指標符號
        /// </summary>
        private void MakeKey()
        {
            // The loop variable ROW hides the class constant inside the loop, so the inner bound
            // is written as the literal 8, which equals ROW.
            for (int COLUMN = 0; COLUMN < COL; COLUMN++)
            {
                for (int ROW = 0; ROW < 8; ROW++)
                {                
                        ckKey[COLUMN, ROW] = new CheckBox();
                        // FindResource throws if the style key is missing; because MakeKey is
                        // called from the constructor's try block, the rest of the key setup would
                        // then be skipped.
                        ckKey[COLUMN, ROW].Style = FindResource("CheckBoxStyle_14x13_Custom_Border") as System.Windows.Style;
                        ckKey[COLUMN, ROW].Visibility = Visibility.Hidden;
                        // Checked and Unchecked share one handler, so OnCheck_CheckBox sees both
                        // directions of a toggle.
                        ckKey[COLUMN, ROW].Checked += OnCheck_CheckBox;
                        ckKey[COLUMN, ROW].Unchecked += OnCheck_CheckBox;
                        // A new CheckBox is already unchecked, so setting false here changes
                        // nothing and raises no Unchecked event.
                        ckKey[COLUMN , ROW ].IsChecked =  false ;
                        ckKey[COLUMN, ROW].IsEnabled = true;
                        m_byteSelectEffectArray[COLUMN, ROW] = 0xFE;
                        // Applies the template before the checkbox joins MainCanvas, so its visual
                        // parts exist as soon as it is added.
                        ckKey[COLUMN , ROW ].ApplyTemplate();
                        MainCanvas.Children.Add(ckKey[COLUMN, ROW]);
                    
                }
            }
        }
    }
}
