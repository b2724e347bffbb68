using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ZALDENIX
{
    // The custom-effect page's state that its pieces use but do not declare, its construction and its key checkboxes.
    public partial class Customize_Effect : UserControl
    {
        private SelectedNum rbSelected = new SelectedNum();
        private int iSpeed_Wave = 1, iSpeed_Ripple = 1, iSpeed_Starrynight = 1, iSpeed_Quicksand = 1, iSpeed_Current = 1, iSpeed_RainDrop = 1;
        private int[] iEffect_Group = new int[EFFECT_SIZE];
        private int[] iEffect_Number = new int[EFFECT_SIZE];
        private int[,] iCEColorLevel1 = new int[EFFECT_SIZE, 3];
        private int[,] iCEColorLevel2 = new int[EFFECT_SIZE, 3];
        private int[,] iCEBackgroundColor = new int[EFFECT_SIZE, 3];
        private int iStarryswitch_Sky = 1, iCurrentswitch_Sky = 1, iRainDropswitch_Sky = 1;
        private int iWidth = 2;
        public int[] iColorSandRow1 = new int[] { 255, 0, 16 };
        public int[] iColorSandRow2 = new int[] { 232, 0, 255 };
        public int[] iColorSandRow3 = new int[] { 0, 2, 255 };
        public int[] iColorSandRow4 = new int[] { 0, 255, 249 };
        public int[] iColorSandRow5 = new int[] { 0, 255, 8 };
        public int[] iColorSandRow6 = new int[] { 233, 255, 0 };
        public int[] iColorStarrySky = new int[] { 255, 0, 0 };
        public int[] iColorStarryStar = new int[] { 255, 0, 0 };
        private byte[,] m_byteSelectEffectArray = new byte[COL, ROW];
        private int[] m_iEffectId = new int[EFFECT_SIZE];
        private bool[,,] m_bCheckedKey = new bool[EFFECT_SIZE, COL, ROW];
        private bool m_bDotSetEffect = true;
        private int m_iSelectedDotIndex;
        private int iSelectedCombobox = -99;
        private int iSelectedCombobox_Ripple = -99;
        private MultiStatic m_multiColor = new MultiStatic();
        private List<ColorPicker> m_colorPicker = new List<ColorPicker>();
        private List<NumericUpDown> m_colorR = new List<NumericUpDown>();
        private List<NumericUpDown> m_colorG = new List<NumericUpDown>();
        private List<NumericUpDown> m_colorB = new List<NumericUpDown>();
        public List<int> customEffectIndexList = new List<int>();
        private List<Setting> m_settings = new List<Setting>();
        private PRIVALIOKeyCheck[,] CheckArrary = new PRIVALIOKeyCheck[COL, ROW];
        private Setting m_setting = new Setting();
        private LineColorPatternBrush[] StructLineBrush = new LineColorPatternBrush[PATTERN_SIZE];
        private LinearGradientBrush[] linearBrush = new LinearGradientBrush[5];
        private LinearGradientBrush[] linearBrush_Ripple = new LinearGradientBrush[5];
        private Rectangle rect = new Rectangle();
        private List<RadioButton> rbbtnColorBar = new List<RadioButton>(rbbtn);
        private List<RadioButton> rbbtnColorBar_Ripple = new List<RadioButton>(rbbtnRipple);
        public LoadingAnimation loadingCEanimation = new LoadingAnimation();
        private ProtocolInfo m_protocolInfo = new ProtocolInfo();

        public static Customize_Effect getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize_Effect();
            return m_instance;
        }

        public Customize_Effect()
        {
            m_instance = this;
            BuildLayout();
            PlaceLayout();
            Content = MainCanvas;
            for (int i = 0; i < PATTERN_SIZE; i++)
            {
                rbbtnColorBar[i] = new RadioButton();
                rbbtnColorBar_Ripple[i] = new RadioButton();
            }
            for (int i = 0; i < linearBrush.Length; i++)
            {
                linearBrush[i] = new LinearGradientBrush();
                linearBrush_Ripple[i] = new LinearGradientBrush();
            }
            MakeKey();
            for (int i = 0; i < EFFECT_SIZE; i++)
                m_iEffectId[i] = -1;
            MainCanvas.Children.Add(loadingCEanimation);
            loadingCEanimation.Visibility = Visibility.Hidden;
            MainCanvas.MouseLeftButtonDown += OnMouseLeftButtonDown_ListView;
            m_protocolInfo.groupMap.effectModeData = new EffectModeData[EFFECT_SIZE];
            for (int i = 0; i < EFFECT_SIZE; i++)
                m_protocolInfo.groupMap.effectModeData[i] = new EffectModeData();
            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                    CheckArrary[i, j] = new PRIVALIOKeyCheck();
            foreach (string strEffect in EFFECT)
                lvAddEffect.Items.Add(new ListViewItem { Content = strEffect });
            Lighting.Wire(ucColorPicker_Static, OnTextChanged_Static, OnMouseLeftButtonDown_Static, OnPreviewMouseMove_Static, ucColorR_Static, ucColorG_Static, ucColorB_Static);
            Lighting.Wire(ucColorPicker_Breathing, OnTextChanged_Breathing, OnMouseLeftButtonDown_Breathing, OnPreviewMouseMove_Breathing, ucColorR_Breathing, ucColorG_Breathing, ucColorB_Breathing);
            Lighting.Wire(ucColorPicker_Wave, OnTextChanged_Wave, OnMouseLeftButtonDown_Wave, OnPreviewMouseMove_Wave, ucColorR_Wave, ucColorG_Wave, ucColorB_Wave);
            Lighting.Wire(ucColorPicker_Ripple, OnTextChanged_Ripple, OnMouseLeftButtonDown_Ripple, OnPreviewMouseMove_Ripple, ucColorR_Ripple, ucColorG_Ripple, ucColorB_Ripple);
            Lighting.Wire(ucColorPicker_Reactive, OnTextChanged_Reactive, OnMouseLeftButtonDown_Reactive, OnPreviewMouseMove_Reactive, ucColorR_Reactive, ucColorG_Reactive, ucColorB_Reactive);
            Lighting.Wire(ucColorPicker_StarryNight, OnTextChanged_StarryNight, OnMouseLeftButtonDown_StarryNight, OnPreviewMouseMove_StarryNight, ucColorR_StarryNight, ucColorG_StarryNight, ucColorB_StarryNight);
            Lighting.Wire(ucColorPicker_Quicksand, OnTextChanged_Quicksand, OnMouseLeftButtonDown_Quicksand, OnPreviewMouseMove_Quicksand, ucColorR_Quicksand, ucColorG_Quicksand, ucColorB_Quicksand);
            Lighting.Wire(ucColorPicker_Current, OnTextChanged_Current, OnMouseLeftButtonDown_Current, OnPreviewMouseMove_Current, ucColorR_Current, ucColorG_Current, ucColorB_Current);
            Lighting.Wire(ucColorPicker_RainDrop, OnTextChanged_RainDrop, OnMouseLeftButtonDown_RainDrop, OnPreviewMouseMove_RainDrop, ucColorR_RainDrop, ucColorG_RainDrop, ucColorB_RainDrop);
        }

        // One checkbox per real key of the 16x8 matrix (KeyTable.KEY_CODE non-zero), placed on the 105-key layout.
        private void MakeKey()
        {
            ckKey = new CheckBox[COL, ROW];
            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                {
                    ckKey[i, j] = new CheckBox();
                    ckKey[i, j].Visibility = Visibility.Hidden;
                    ckKey[i, j].Checked += OnCheck;
                    ckKey[i, j].Unchecked += OnCheck;
                    MainCanvas.Children.Add(ckKey[i, j]);
                }
            SetKeyCoordinates_Row1_105();
            SetKeyCoordinates_Row2_105();
            SetKeyCoordinates_Row3_105();
            SetKeyCoordinates_Row4_105();
            SetKeyCoordinates_Row5_105();
            SetKeyCoordinates_Row6_105();
            ShowKeyPad_105();
        }
    }
}
