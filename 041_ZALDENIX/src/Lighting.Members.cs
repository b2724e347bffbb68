using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ZALDENIX
{
    // The lighting page's state that its pieces use but do not declare, and its construction.
    public partial class Lighting : UserControl
    {
        private setting m_setting = new setting();
        private List<RadioButton> rbbtnColorBar = new List<RadioButton>(rbbtn);
        private List<RadioButton> rbbtnColorBar_Ripple = new List<RadioButton>(rbbtnRipple);
        private Rectangle rect = new Rectangle();
        private int iSelectedCombobox = -99;
        private int iWaveSelectedPattern, iRippleSelectedPattern;
        private LineColorPatternBrush[] StructLineBrush = new LineColorPatternBrush[7];
        private LinearGradientBrush[] linearBrush = new LinearGradientBrush[5];
        private LinearGradientBrush[] linearBrush_Ripple = new LinearGradientBrush[5];
        private SelectedNum rbSelected = new SelectedNum();
        private bool m_bBreathingClick, m_bReactiveClick, m_bStarryNightClick, m_bQuicksandClick, m_bCurrentClick, m_bRainDropClick;
        public LoadingAnimation loadingAnimation = new LoadingAnimation();

        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        public Lighting()
        {
            m_instance = this;
            InitializeComponent();
            foreach (string strEffect in EFFECT)
                cbEffect.Items.Add(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, strEffect));
            IsVisibleChanged += _IsVisibleChanged;
            MakeColorPattern_Wave();
            MakeColorPattern_Ripple();
            for (int i = 0; i < rbbtnColorBar.Count; i++)
            {
                rbbtnColorBar[i] = new RadioButton();
                rbbtnColorBar_Ripple[i] = new RadioButton();
            }
            Wire(ucColorPicker_Static, OnTextChanged_Static, OnMouseLeftButtonDown_Static, OnPreviewMouseMove_Static, ucColorR_Static, ucColorG_Static, ucColorB_Static);
            Wire(ucColorPicker_Breathing, OnTextChanged_Breathing, OnMouseLeftButtonDown_Breathing, OnPreviewMouseMove_Breathing, ucColorR_Breathing, ucColorG_Breathing, ucColorB_Breathing);
            Wire(ucColorPicker_Wave, OnTextChanged_Wave, OnMouseLeftButtonDown_Wave, OnPreviewMouseMove_Wave, ucColorR_Wave, ucColorG_Wave, ucColorB_Wave);
            Wire(ucColorPicker_Ripple, OnTextChanged_Ripple, OnMouseLeftButtonDown_Ripple, OnPreviewMouseMove_Ripple, ucColorR_Ripple, ucColorG_Ripple, ucColorB_Ripple);
            Wire(ucColorPicker_Reactive, OnTextChanged_Reactive, OnMouseLeftButtonDown_Reactive, OnPreviewMouseMove_Reactive, ucColorR_Reactive, ucColorG_Reactive, ucColorB_Reactive);
            Wire(ucColorPicker_StarryNight, OnTextChanged_StarryNight, OnMouseLeftButtonDown_StarryNight, OnPreviewMouseMove_StarryNight, ucColorR_StarryNight, ucColorG_StarryNight, ucColorB_StarryNight);
            Wire(ucColorPicker_Quicksand, OnTextChanged_Quicksand, OnMouseLeftButtonDown_Quicksand, OnPreviewMouseMove_Quicksand, ucColorR_Quicksand, ucColorG_Quicksand, ucColorB_Quicksand);
            Wire(ucColorPicker_Current, OnTextChanged_Current, OnMouseLeftButtonDown_Current, OnPreviewMouseMove_Current, ucColorR_Current, ucColorG_Current, ucColorB_Current);
            Wire(ucColorPicker_RainDrop, OnTextChanged_RainDrop, OnMouseLeftButtonDown_RainDrop, OnPreviewMouseMove_RainDrop, ucColorR_RainDrop, ucColorG_RainDrop, ucColorB_RainDrop);
            MainCanvas.Children.Add(loadingAnimation);
            loadingAnimation.Visibility = Visibility.Hidden;
        }

        // The colour picker's own mouse handlers and its R/G/B boxes' text handler (both pages use it).
        internal static void Wire(ColorPicker picker, TextChangedEventHandler textChanged, MouseButtonEventHandler mouseDown, MouseEventHandler mouseMove, params NumericUpDown[] rgb)
        {
            picker.MouseLeftButtonDown += mouseDown;
            picker.PreviewMouseMove += mouseMove;
            foreach (NumericUpDown numericUpDown in rgb)
                numericUpDown.tbColor.TextChanged += textChanged;
        }
    }
}
