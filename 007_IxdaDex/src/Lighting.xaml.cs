/*
 * Builds a lighting settings panel whose constructor loads the XAML, registers the first panel
 * built as a shared instance, prepares the color editors and pattern data, and places a hidden
 * loading animation on the main canvas. Each effect (Static, Breathing, Wave, Ripple, Reactive,
 * StarryNight, Quicksand, Current, RainDrop) has its own R, G and B text editors, all wired to one
 * TextChanged handler per effect. Each effect also has its own pair of slider mouse-down flags and
 * its own last-color fields. getInstance returns the shared panel and builds one only if none
 * exists yet. Any exception during construction is caught and written to the debug output.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using IxdaDex;
using System.Management;

namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
		#region variable 
		
        setting m_setting = new setting();
        defaultSetting defaultsetting = new defaultSetting();
        LineColorPatternBrush[] StructLineBrush = new LineColorPatternBrush[7];
        LinearGradientBrush[] linearBrush = new LinearGradientBrush[5];
        LinearGradientBrush[] linearBrush_Ripple = new LinearGradientBrush[5];
        Rectangle rect = new Rectangle();
        /// <summary>
        /// The constructor writes seven new buttons into indexes 0 to 6 of this list and of the
        /// Ripple list below.
        /// </summary>
        List<RadioButton> rbbtnColorBar = new List<RadioButton>(rbbtn);
        List<RadioButton> rbbtnColorBar_Ripple = new List<RadioButton>(rbbtnRipple);
        SelectedNum rbSelected = new SelectedNum();

        bool m_bUsingPicker = false;
        bool m_bLoadProfile = false;
        /// <summary>
        /// Each effect keeps its own pair of S and B slider mouse-down flags, and all of them start
        /// false.
        /// </summary>
        bool m_sliderS_LMouseDown = false;
        bool m_sliderB_LMouseDown = false;

        bool m_sliderS_LMouseDown_Breathing = false;
        bool m_sliderB_LMouseDown_Breathing = false;

        bool m_sliderS_LMouseDown_Wave = false;
        bool m_sliderB_LMouseDown_Wave = false;

        bool m_sliderS_LMouseDown_Reactive = false;
        bool m_sliderB_LMouseDown_Reactive = false;

        bool m_sliderS_LMouseDown_Ripple = false;
        bool m_sliderB_LMouseDown_Ripple = false;

        bool m_sliderS_LMouseDown_StarryNight = false;
        bool m_sliderB_LMouseDown_StarryNight = false;

        bool m_sliderS_LMouseDown_Quicksand = false;
        bool m_sliderB_LMouseDown_Quicksand = false;

        bool m_sliderS_LMouseDown_Current = false;
        bool m_sliderB_LMouseDown_Current = false;

        bool m_sliderS_LMouseDown_RainDrop = false;
        bool m_sliderB_LMouseDown_RainDrop = false;

        public bool m_bColorPicker = false;

        int count = 0;
        /// <summary>
        /// Wave and Ripple both start with pattern 4 selected.
        /// </summary>
        int iWaveSelectedPattern = 4;
        int iRippleSelectedPattern = 4;
        /// <summary>
        /// These start at -99 rather than zero, a value that no zero-based index can take.
        /// </summary>
        int iSelectedCombobox = -99;
        int iSelectedPattern = -99;
        bool m_bFlag = false;
        bool m_bMoveFlag = false;
        bool m_bDelFlag = false;

        /// <summary>
        /// These per-effect click flags are public and start true, so code outside this control can
        /// read or change them.
        /// </summary>
        public bool m_bBreathingClick = true;
        public bool m_bReactiveClick = true;
        public bool m_bStarryNightClick = true;
        public bool m_bQuicksandClick = true;
        public bool m_bCurrentClick = true;
        public bool m_bRainDropClick = true;

        int iLoadProfile_PatternCount = 0;
        int iLoadProfile_PatternIndex = 0;

        /// <summary>
        /// Each effect keeps a separate red, green and blue triple, and every triple starts at 0,
        /// 0, 0.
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

        int m_iLastColorR_Ripple = 0;
        int m_iLastColorG_Ripple = 0;
        int m_iLastColorB_Ripple = 0;

        int m_iLastColorR_Reactive = 0;
        int m_iLastColorG_Reactive = 0;
        int m_iLastColorB_Reactive = 0;

        int m_iLastColorR_StarryNight = 0;
        int m_iLastColorG_StarryNight = 0;
        int m_iLastColorB_StarryNight = 0;

        int m_iLastColorR_Quicksand = 0;
        int m_iLastColorG_Quicksand = 0;
        int m_iLastColorB_Quicksand = 0;

        int m_iLastColorR_Current = 0;
        int m_iLastColorG_Current = 0;
        int m_iLastColorB_Current = 0;

        int m_iLastColorR_RainDrop = 0;
        int m_iLastColorG_RainDrop = 0;
        int m_iLastColorB_RainDrop = 0;

	public Lighting() 
        {
            // All steps run inside one try, so a failure in any step skips the steps after it and
            // is only logged.
            try
            {
			    // This must run first, because MakeListView and the canvas code below use named
			    // controls that the XAML load creates.
			    InitializeComponent();
    			
			    // The first panel constructed becomes the shared instance, and any panel built
			    // later leaves it unchanged.
			    if(m_instance == null)
				    m_instance = this;

    		    IsVisibleChanged += _IsVisibleChanged;

			    LineColorPatternBrush[] STR = new LineColorPatternBrush[7];

			    // The channel editors get their labels and TextChanged handlers before the Wave
			    // and Ripple pattern data is built.
			    MakeListView();		           
				    
			    initstrixKB();
    			
			    MakeColorPattern_Wave();
			    MakeColorPattern_Ripple();

			    // Indexing requires each list to already hold at least seven items; otherwise the
			    // List indexer throws and the catch below ends construction.
			    for(int i=0; i<7; i++)
				    rbbtnColorBar[i] = new RadioButton();
    			
			    for(int i=0; i<7; i++)
				    rbbtnColorBar_Ripple[i] = new RadioButton();
    			
			    for(int i=0; i<7; i++)
				    STR[i] = new LineColorPatternBrush();
                
			    // loadingAnimation comes from a field initializer, so it already exists here even
			    // though it is declared further down; it is placed at (2, 4) on MainCanvas and
			    // hidden.
			    MainCanvas.Children.Add(loadingAnimation);
			    Canvas.SetLeft(loadingAnimation, 2);
			    Canvas.SetTop(loadingAnimation, 4);
			    loadingAnimation.Visibility = Visibility.Hidden;
                
            } 
            catch (Exception e) 
            {
                // The message gets a fixed prefix, and the control is left in whatever partly
                // built state the failing step produced.
                OutputDebugString("[CybeLio][Lighting] Exception: " + 
						e.Message.ToString());
            }
        }
        #endregion variable 

		#region Event
        /// <summary>
        /// This lazy accessor returns the panel registered by the constructor, or builds a new one;
        /// the new panel's constructor already stores itself in m_instance, so the assignment here
        /// sets the same object.
        /// </summary>
        public static Lighting getInstance()
        {
            if (m_instance == null)
                    m_instance = new Lighting();

            return m_instance;
        }

        #endregion Event

		#region MakeListView
        /// <summary>
        /// The field initializer runs before the constructor body, which adds this animation to
        /// MainCanvas.
        /// </summary>
        public LoadingAnimation loadingAnimation = new LoadingAnimation();

        /// <summary>
        /// Gives each effect's channel editors their letter labels and subscribes their text boxes,
        /// so a change in any of an effect's R, G or B boxes calls that effect's single handler.
        /// </summary>
        private void MakeListView()
        {
		    //Static
		    ucColorR_Static.setColorName("R");
		    ucColorG_Static.setColorName("G");
		    ucColorB_Static.setColorName("B");
		    // Only the Static editors include H, S and L channels as well as R, G and B.
		    ucColorH_Static.setColorName("H");
		    ucColorS_Static.setColorName("S");
		    ucColorL_Static.setColorName("L");

		    //Breathing
		    ucColorR_Breathing.setColorName("R");
		    ucColorG_Breathing.setColorName("G");
		    ucColorB_Breathing.setColorName("B");

		    //Wave
		    ucColorR_Wave.setColorName("R");
		    ucColorG_Wave.setColorName("G");
		    ucColorB_Wave.setColorName("B");

		    //Ripple
		    ucColorR_Ripple.setColorName("R");
		    ucColorG_Ripple.setColorName("G");
		    ucColorB_Ripple.setColorName("B");

		    //Reactive
		    ucColorR_Reactive.setColorName("R");
		    ucColorG_Reactive.setColorName("G");
		    ucColorB_Reactive.setColorName("B");

            //StarryNight
            ucColorR_StarryNight.setColorName("R");
            ucColorG_StarryNight.setColorName("G");
            ucColorB_StarryNight.setColorName("B");

            //Quicksand
            ucColorR_Quicksand.setColorName("R");
            ucColorG_Quicksand.setColorName("G");
            ucColorB_Quicksand.setColorName("B");

		    //Static
		    ucColorR_Static.tbColor.TextChanged += OnTextChanged_Static;
		    ucColorG_Static.tbColor.TextChanged += OnTextChanged_Static;
		    ucColorB_Static.tbColor.TextChanged += OnTextChanged_Static;

		    //Breathing
		    ucColorR_Breathing.tbColor.TextChanged += OnTextChanged_Breathing;
		    ucColorG_Breathing.tbColor.TextChanged += OnTextChanged_Breathing;
		    ucColorB_Breathing.tbColor.TextChanged += OnTextChanged_Breathing;

		    //Wave
		    ucColorR_Wave.tbColor.TextChanged += OnTextChanged_Wave;
		    ucColorG_Wave.tbColor.TextChanged += OnTextChanged_Wave;
		    ucColorB_Wave.tbColor.TextChanged += OnTextChanged_Wave;

		    //Ripple
		    ucColorR_Ripple.tbColor.TextChanged += OnTextChanged_Ripple;
		    ucColorG_Ripple.tbColor.TextChanged += OnTextChanged_Ripple;
		    ucColorB_Ripple.tbColor.TextChanged += OnTextChanged_Ripple;

		    //Reactive
		    ucColorR_Reactive.tbColor.TextChanged += OnTextChanged_Reactive;
		    ucColorG_Reactive.tbColor.TextChanged += OnTextChanged_Reactive;
		    ucColorB_Reactive.tbColor.TextChanged += OnTextChanged_Reactive;

            //StarryNight
            ucColorR_StarryNight.tbColor.TextChanged += OnTextChanged_StarryNight;
            ucColorG_StarryNight.tbColor.TextChanged += OnTextChanged_StarryNight;
            ucColorB_StarryNight.tbColor.TextChanged += OnTextChanged_StarryNight;

            //Quicksand
            ucColorR_Quicksand.tbColor.TextChanged += OnTextChanged_Quicksand;
            ucColorG_Quicksand.tbColor.TextChanged += OnTextChanged_Quicksand;
            ucColorB_Quicksand.tbColor.TextChanged += OnTextChanged_Quicksand;

            //Current
            ucColorR_Current.tbColor.TextChanged += OnTextChanged_Current;
            ucColorG_Current.tbColor.TextChanged += OnTextChanged_Current;
            ucColorB_Current.tbColor.TextChanged += OnTextChanged_Current;

            //RainDrop
            ucColorR_RainDrop.tbColor.TextChanged += OnTextChanged_RainDrop;
            ucColorG_RainDrop.tbColor.TextChanged += OnTextChanged_RainDrop;
            ucColorB_RainDrop.tbColor.TextChanged += OnTextChanged_RainDrop;
        }
        #endregion MakeListView
    }
}
