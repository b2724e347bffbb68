/*
 * Drives a WPF lighting-settings control with static, breathing, color-cycle, wave and customize
 * modes. The constructor builds the control in order: it names the channel inputs and hooks the
 * RGB text boxes to a change handler for their mode, sets each mode's default radio choices,
 * prepares the wave pattern box and gradient brushes, and adds a hidden loading animation. Each
 * time the control becomes visible, it reads the "Customize Effect" profile value and either loads
 * the saved profile (0) or switches to effect index 4 and starts the customize effect (1). A
 * single shared instance is kept in m_instance and handed out by getInstance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.Win32;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
namespace PRIVALIO
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {


        private bool m_bUsingPicker = false;
        private bool m_bLoadProfile = false;
        private bool m_sliderS_LMouseDown = false;
        private bool m_sliderB_LMouseDown = false;
        private bool m_sliderS_LMouseDown_Breathing = false;
        private bool m_sliderB_LMouseDown_Breathing = false;
        private bool m_sliderS_LMouseDown_Wave = false;
        private bool m_sliderB_LMouseDown_Wave = false;
        public bool m_bColorPicker = false;
        private Point targetPoint;
        private int count = 0;
        private int iWaveSelectedPattern = 3;
        private double dSelectElement;
        private int iSelectedRadiobtn;
        private int iSelectedCombobox = 0;
        public bool m_bBreathingClick = true;
        
        private int iLoadProfile_PatternCount = 0;
        private int iLoadProfile_PatternIndex = 0;
        private setting m_setting = new setting();
        

        private LineColorPatternBrush[] StructLineBrush = new LineColorPatternBrush[5];
        private LinearGradientBrush[] linearBrush = new LinearGradientBrush[5];
        Rectangle rect = new Rectangle();
        public LoadingAnimation loadingAnimation = new LoadingAnimation();
        List<RadioButton> rbbtnColorBar = new List<RadioButton>(rbbtn);

        private SelectedNum rbSelected = new SelectedNum();

        /// <summary>
        /// Last RGB components for each mode, kept separately for static, breathing and wave; each
        /// starts at 0.
        /// </summary>
        int m_iLastColorR_Static = 0;
        int m_iLastColorG_Static = 0;
        int m_iLastColorB_Static = 0;
        int m_iLastColorR_Breathing = 0;
        int m_iLastColorG_Breathing = 0;
        int m_iLastColorB_Breathing = 0;
        int m_iLastColorR_Wave = 0;
        int m_iLastColorG_Wave = 0;
        int m_iLastColorB_Wave = 0;
        
        /// <summary>
        /// InitializeComponent must run first, because every later step uses named XAML elements.
        /// Any exception is only logged, so the control can be left part-built.
        /// </summary>
        public Lighting()
        {
            try
            {
                this.InitializeComponent();
                // Only the first instance built is stored, so later instances never replace the
                // one getInstance returns.
                if (m_instance == null) m_instance = this;

                //*************************
                // IsVisibleChanged
                //*************************
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                MakeListView();
                initPRIVALIO();
                MakeColorPattern_Wave();
                // Initialize
                for (int i = 0; i < 5; i++)
                    rbbtnColorBar[i] = new RadioButton();

                for (int i = 0; i < 5; i++)
                    StructLineBrush[i] = new LineColorPatternBrush();
                // The loading overlay sits at (2, 4) on MainCanvas and stays hidden until
                // something else shows it.
                MainCanvas.Children.Add(loadingAnimation);
                Canvas.SetLeft(loadingAnimation, 2.0f);
                Canvas.SetTop(loadingAnimation, 4.0f);
                loadingAnimation.Visibility = Visibility.Hidden;
            }
            catch (Exception er)
            {
                OutputDebugString("[PRIVALIO][Lighting] Exception: " + er.Message.ToString());
            }
        }
        /// <summary>
        /// Labels every channel control, then subscribes the R, G and B text boxes of each mode to
        /// that mode's own handler. The static H, S and L controls get labels here but no
        /// text-change handler.
        /// </summary>
        private void MakeListView()
        {
            //**********************************
            //    Set Color Name
            //**********************************
            ucColorR_Static.setColorName("R");
            ucColorG_Static.setColorName("G");
            ucColorB_Static.setColorName("B");
            ucColorH_Static.setColorName("H");
            ucColorS_Static.setColorName("S");
            ucColorL_Static.setColorName("L");

            ucColorR_Breathing.setColorName("R");
            ucColorG_Breathing.setColorName("G");
            ucColorB_Breathing.setColorName("B");

            ucColorR_Wave.setColorName("R");
            ucColorG_Wave.setColorName("G");
            ucColorB_Wave.setColorName("B");

            ucColorR_Static.tbColor.TextChanged += OnTextChanged_Static;
            ucColorG_Static.tbColor.TextChanged += OnTextChanged_Static;
            ucColorB_Static.tbColor.TextChanged += OnTextChanged_Static;

            ucColorR_Breathing.tbColor.TextChanged += OnTextChanged_Breathing;
            ucColorG_Breathing.tbColor.TextChanged += OnTextChanged_Breathing;
            ucColorB_Breathing.tbColor.TextChanged += OnTextChanged_Breathing;

            ucColorR_Wave.tbColor.TextChanged += OnTextChanged_Wave;
            ucColorG_Wave.tbColor.TextChanged += OnTextChanged_Wave;
            ucColorB_Wave.tbColor.TextChanged += OnTextChanged_Wave;
        }//MakeListView

        /// <summary>
        /// Checks brightness 100 for static, breathing, color cycle and wave, and medium speed for
        /// breathing, color cycle and wave. Breathing defaults to single color, and wave defaults
        /// to moving right. The three breathing swatches start as (0,0,255), (255,0,0) and
        /// (255,0,255).
        /// </summary>
        private void initPRIVALIO()
        {
            /* static */
            RBtnStaticBrightness_100.IsChecked = true;
            /* breathing */
            RbtnSingle_Breathing.IsChecked = true;
            RBtnBreathingBrightness_100.IsChecked = true;
            RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
            RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
            /* color cycle */
            RBtnColorCycleBrightness_100.IsChecked = true;
            RbtnSpeedMedium_ColorCycle.IsChecked = true;

            /* wave */
            RBtnWaveBrightness_100.IsChecked = true;
            RbtnSpeedMedium_Wave.IsChecked = true;
            RbtnDiractionRight_Wave.IsChecked = true;
        }
        /// <summary>
        /// Win32 call that sends text to an attached debugger; every catch block in this control
        /// reports through it.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);


        /// <summary>
        /// Creates a control only when none exists yet. Because the constructor also fills
        /// m_instance, a control built from XAML first is the one returned here.
        /// </summary>
        public static Lighting getInstance()
        {
            if (m_instance == null) m_instance = new Lighting();
            return m_instance;
        }
       
        /// <summary>
        /// ApplyTemplate makes the four pattern items build their visual trees right away, before
        /// anything touches them. All five gradient brush slots are then filled, so none stays
        /// null.
        /// </summary>
        private void MakeColorPattern_Wave()
        {
            
            cbColorPattern_Wave.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Black);
            cbColorPattern00_Wave.ApplyTemplate();
            cbColorPattern01_Wave.ApplyTemplate();
            cbColorPattern02_Wave.ApplyTemplate();
            cbColorPattern03_Wave.ApplyTemplate();
            
            for (int i = 0; i < linearBrush.Length; i++)
                linearBrush[i] = new LinearGradientBrush();
        }

        /// <summary>
        /// Acts only when the control becomes visible (NewValue true). Hiding it does nothing.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {

                if ((bool)e.NewValue)
                {
                    
                    // A value that does not convert to an integer throws and is logged by the
                    // catch below. Values other than 0 and 1 change nothing.
                    int iCEStatus = (Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect")));
                    if (iCEStatus == 0)
                    {
                        LoadProfile();
                    }//if
                    else if (iCEStatus == 1)
                    {
                        // The flag is set before SelectedIndex changes, so it is already true when
                        // any handler triggered by that change runs.
                        m_bLoadProfile = true;
                        cbEffect.SelectedIndex = 4;
                        Customize_Effect.getInstance().Customize_init();
                    }//else if

                }//if?
            }//try
            catch (Exception err)
            {
                OutputDebugString("[PRIVALIO][Lighting][_IsVisibleChanged] Exception: " + err.Message.ToString());
            }
        }//_IsVisibleChanged

    }
}
