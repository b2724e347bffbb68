/*
 * Code-behind for a WPF user control that edits lighting effects: it labels and wires the R/G/B
 * number inputs for each effect, finds the area labels inside the area checkboxes' templates, and
 * fills an effect combo box with localized names. The constructor sets all of this up and picks
 * default brightness, direction, speed, area and sync choices. Each time the control becomes
 * visible it reloads the effect settings and disables Save. The Default and Save buttons share one
 * click handler that loads default UI values or applies the effect, toggling Save accordingly. One
 * instance is shared through getInstance, and every setup step logs its exceptions to the debugger
 * instead of rethrowing them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Runtime.InteropServices;

namespace ALROVAN
{
    /// <summary>
    /// Logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {

        private EffectInfo m_effectInfo;
        /// <summary>
        /// Holds the shared instance; it is set both by getInstance and by the constructor, so the
        /// most recently constructed control is the one getInstance returns.
        /// </summary>
        private static Lighting m_instance = null;

        /// <summary>
        /// Win32 call that sends a string to an attached debugger; every catch block in this class
        /// reports through it instead of rethrowing.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Order matters: CreateEffectList adds combo box items in this order, enables entries 4
        /// and 5 ("Wave" and "Comet") by index, and relocalizes existing items by index. Each name
        /// doubles as the key passed to MultiLang.
        /// </summary>
        static public String[] EFFECT = { "Static", "Breathing", "Color Cycle" , "Reactive", "Wave", "Comet", "Battery Mode" }; 

        /// <summary>
        /// Creates a control only when none exists yet; if the XAML already built one, its
        /// constructor has stored itself, so that instance is returned instead.
        /// </summary>
        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }
        Rectangle rect = new Rectangle();

        /// <summary>
        /// CreateAreaEffect replaces these initial objects with the TextBlocks found in the
        /// checkbox templates; if a template has no element of that name, the field becomes null.
        /// </summary>
        public TextBlock TbAreaBase = new TextBlock();
        public TextBlock TbAreaScroll = new TextBlock();
        public TextBlock TbAreaLogo = new TextBlock();

        private bool m_sliderS_LMouseDown = false;
        private bool m_sliderB_LMouseDown = false;

        private bool m_sliderS_LMouseDown_Breathing = false;
        private bool m_sliderB_LMouseDown_Breathing = false;

        private bool m_sliderS_LMouseDown_Comet = false;
        private bool m_sliderB_LMouseDown_Comet = false;

        private bool m_sliderS_LMouseDown_Reactive = false;
        private bool m_sliderB_LMouseDown_Reactive = false;

        private bool m_sliderS_LMouseDown_Battery_Mode = false;
        private bool m_sliderB_LMouseDown_Battery_Mode = false;

        private bool m_bUsingStaticColorPicker = false;
        private bool m_bUsingBreathingColorPicker = false;
        private bool m_bUsingCometColorPicker = false;
        private bool m_bUsingReactiveColorPicker = false;

        private bool m_bUsingBattery_ModeColorPicker = false;

        private int m_iLastStaticColorR = 0, m_iLastStaticColorG = 0, m_iLastStaticColorB = 0;
        private int m_iLastBreathingColorR = 0, m_iLastBreathingColorG = 0, m_iLastBreathingColorB = 0;
        private int m_iLastCometColorR = 0, m_iLastCometColorG = 0, m_iLastCometColorB = 0;
        private int m_iLastReactiveColorR = 0, m_iLastReactiveColorG = 0, m_iLastReactiveColorB = 0;
        private int m_iLastBattery_ModeColorR = 0, m_iLastBattery_ModeColorG = 0, m_iLastBattery_ModeColorB = 0;

        private bool m_bUsingPicker = false;
        private bool m_bLoadProfile = false;
        public bool m_bColorPicker = false;
        private bool m_bProcessingEffect = false;
        
        /// <summary>
        /// Runs every setup step inside one try, so an exception in any step is logged and the
        /// remaining steps, including the default selections below, are skipped.
        /// </summary>
        public Lighting()
        {
            try
            {
                InitializeComponent();

                // Lets the control reload its settings whenever it is shown, not only when it is
                // first built.
                this.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // Registers the XAML-created instance so getInstance does not build a second
                // control.
                m_instance = this;

                CreateColorNumUpDown();
                // Must come after InitializeComponent, because it applies templates to checkboxes
                // that the XAML creates.
                CreateAreaEffect();
                MakeListView();

                // Checks only the logo area by default; the base and scroll wheel areas keep their
                // XAML state.
                CkLogoArea.IsChecked = true;

                // Each effect starts at its 100 brightness option; these are the values shown
                // until LoadEffectSettings runs when the control is displayed.
                RBtnStaticBrightness_100.IsChecked = true; 
                RBtnBreathingBrightness_100.IsChecked = true;
                RBtnColorCycleBrightness_100.IsChecked = true;
                RBtnReactiveBrightness_100.IsChecked = true;
                RBtnWaveBrightness_100.IsChecked = true;
                RBtnCometBrightness_100.IsChecked = true;
                RBtnBattery_ModeBrightness_100.IsChecked = true;

                RBtnWaveCounterclockwise.IsChecked = true;
                RBtnCometCounterclockwise.IsChecked = true;

                RBtnWaveSpeed_Medium.IsChecked = true;

                CkSync.IsChecked = true;
            }
            catch (Exception el)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting] Exception: " + el.Message.ToString());
            }
        }

        /// <summary>
        /// Template parts only exist after ApplyTemplate, so each checkbox's template is applied
        /// before FindName looks up its label. The labels are then set from MultiLang, and
        /// LoadMultiLanguages calls this again so they follow the current language.
        /// </summary>
        public void CreateAreaEffect()
        {
            CkBaseArea.ApplyTemplate();
            CkLogoArea.ApplyTemplate();
            CkWheelArea.ApplyTemplate();

            // FindName searches the template applied to the given checkbox, and "as" yields null
            // if the element is missing or is not a TextBlock. In that case the Text assignment
            // below throws, and this method does not catch it.
            TbAreaBase = CkBaseArea.Template.FindName("TbAreaBase", CkBaseArea) as TextBlock;
            TbAreaScroll = CkWheelArea.Template.FindName("TbAreaScroll", CkWheelArea) as TextBlock;
            TbAreaLogo = CkLogoArea.Template.FindName("TbAreaLogo", CkLogoArea) as TextBlock;

            TbAreaBase.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Base");
            TbAreaScroll.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Scroll Wheel");
            TbAreaLogo.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Logo");
        }

        public void CreateEffectList()
        {
            try
            {   
                // On the first call the combo box is empty, so it is filled; on later calls the
                // existing items are only relabeled, which keeps the current selection.
                if (cbEffect.Items.Count <= 0)
                {
                    for (int i = 0; i < EFFECT.Length; i++)
                        cbEffect.Items.Add( new ComboBoxItem{ Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, EFFECT[i])});

                    // Index 4 is "Wave" and index 5 is "Comet" in EFFECT, so reordering EFFECT
                    // changes which entries these lines touch.
                    ComboBoxItem item = cbEffect.Items[4] as ComboBoxItem;
                    item.IsEnabled = true;

                    item = cbEffect.Items[5] as ComboBoxItem;
                    item.IsEnabled = true;
                }
                else
                {
                    // Assumes the combo box holds at least EFFECT.Length ComboBoxItems in EFFECT
                    // order. With fewer items the indexer throws, and a non-ComboBoxItem gives
                    // null; either way the exception is logged and the remaining items keep their
                    // old text.
                    for (int i = 0; i < EFFECT.Length; i++)
                    {
                        ComboBoxItem item = cbEffect.Items[i] as ComboBoxItem;
                        item.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, EFFECT[i]);
                    }

                }
            }
            catch (Exception eCl)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][CreateEffectList] Exception: " + eCl.Message.ToString());
            }
        }
        
        /// <summary>
        /// Gives every effect's three inputs their R/G/B captions, but attaches TextChanged
        /// handlers only for Static, Breathing, Comet and Reactive. The Color Cycle and Wave inputs
        /// are labeled with no handler attached here.
        /// </summary>
        void CreateColorNumUpDown()
        {
            try
            {
                ucColorR_Static.setColorName("R");
                ucColorG_Static.setColorName("G");
                ucColorB_Static.setColorName("B");

                ucColorR_Static.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);
                ucColorG_Static.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);
                ucColorB_Static.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);

            
                ucColorR_Breathing.setColorName("R");
                ucColorG_Breathing.setColorName("G");
                ucColorB_Breathing.setColorName("B");

                ucColorR_Breathing.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
                ucColorG_Breathing.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
                ucColorB_Breathing.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);

                ucColorR_ColorCycle.setColorName("R");
                ucColorG_ColorCycle.setColorName("G");
                ucColorB_ColorCycle.setColorName("B");

                ucColorR_Wave.setColorName("R");
                ucColorG_Wave.setColorName("G");
                ucColorB_Wave.setColorName("B");

                ucColorR_Comet.setColorName("R");
                ucColorG_Comet.setColorName("G");
                ucColorB_Comet.setColorName("B");

                ucColorR_Comet.TbColor.TextChanged += new TextChangedEventHandler(CometColorNumUpDown_TextChanged);
                ucColorG_Comet.TbColor.TextChanged += new TextChangedEventHandler(CometColorNumUpDown_TextChanged);
                ucColorB_Comet.TbColor.TextChanged += new TextChangedEventHandler(CometColorNumUpDown_TextChanged);

                ucColorR_Reactive.setColorName("R");
                ucColorG_Reactive.setColorName("G");
                ucColorB_Reactive.setColorName("B");

                ucColorR_Reactive.TbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);
                ucColorG_Reactive.TbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);
                ucColorB_Reactive.TbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);
            }
            catch (Exception el)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][CreateColorNumUpDown] Exception: " + el.Message.ToString());
            }
        }

        /// <summary>
        /// Besides the R/G/B captions, this is where the Static effect's H, S and L inputs get
        /// their captions. Unlike CreateColorNumUpDown, it has no try block, so its exceptions
        /// reach the constructor's catch.
        /// </summary>
        private void MakeListView()
        {
            ucColorR_Static.setColorName("R");
            ucColorG_Static.setColorName("G");
            ucColorB_Static.setColorName("B");
            ucColorH_Static.setColorName("H");
            ucColorS_Static.setColorName("S");
            ucColorL_Static.setColorName("L");

            ucColorR_Breathing.setColorName("R");
            ucColorG_Breathing.setColorName("G");
            ucColorB_Breathing.setColorName("B");

            ucColorR_Reactive.setColorName("R");
            ucColorG_Reactive.setColorName("G");
            ucColorB_Reactive.setColorName("B");

            ucColorR_Comet.setColorName("R");
            ucColorG_Comet.setColorName("G");
            ucColorB_Comet.setColorName("B");

            ucColorR_Static.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);
            ucColorG_Static.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);
            ucColorB_Static.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);

            
            ucColorR_Breathing.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
            ucColorG_Breathing.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
            ucColorB_Breathing.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);

            ucColorR_Reactive.TbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);
            ucColorG_Reactive.TbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);
            ucColorB_Reactive.TbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);

            ucColorR_Comet.TbColor.TextChanged += new TextChangedEventHandler(CometColorNumUpDown_TextChanged);
            ucColorG_Comet.TbColor.TextChanged += new TextChangedEventHandler(CometColorNumUpDown_TextChanged);
            ucColorB_Comet.TbColor.TextChanged += new TextChangedEventHandler(CometColorNumUpDown_TextChanged);

        }

        /// <summary>
        /// Reads the current MainPage.LANGUAGE_CODE for each caption; the same "LED BRIGHTNESS" key
        /// labels the general, Wave and Comet brightness headers.
        /// </summary>
        public void LoadMultiLanguages()
        {
            TbSync.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Sync all areas");

            TbBrightness.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED BRIGHTNESS");

            LblSaturation.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblBrightness.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");

            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");

            TbSpeed_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SPEED");

            TbBrightness_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED BRIGHTNESS");

            TbDirection_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DIRECTION");

            TbBrightness_Comet.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED BRIGHTNESS");

            TbDirection_Comet.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DIRECTION");

            RBtnWaveSpeed_Fast.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "High");
            RBtnWaveSpeed_Medium.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mid");
            RBtnWaveSpeed_Low.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Low");

            // Reruns the template and combo box setup so the area labels and effect names also
            // switch language. An exception from CreateAreaEffect is not caught here.
            CreateAreaEffect();
            CreateEffectList();
        }

        void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // IsVisible is a bool property, so NewValue is always a bool; only the change to
                // visible does any work, and hiding the control changes nothing.
                if ((bool)e.NewValue == true)
                {
                    LoadEffectSettings();
                    // Right after a reload the UI matches the loaded settings, so there is nothing
                    // to save until Default is pressed.
                    BtnSave.IsEnabled = false;
                    m_bLoadDefault = false;
                }
            }
            catch (Exception el)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting_VisibleChanged] Exception: " + el.Message.ToString());
            }
        }

        private bool m_bLoadDefault = false;

        /// <summary>
        /// Shared by both buttons and dispatched by comparing sender with each button; any other
        /// sender does nothing.
        /// </summary>
        void Button_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == BtnDefault)
                {
                    lock (new object())
                    {
                        // If LoadDefaultUI throws, the line that enables Save is skipped, so Save
                        // keeps its previous state and the exception is only logged.
                        LoadDefaultUI();
                    }
                    // The UI now shows defaults that have not been applied yet, so saving becomes
                    // possible.
                    BtnSave.IsEnabled = true;
                }
                else if (sender == BtnSave)
                {
                    lock (new object())
                    {
                        // SetEffect applies the current UI values; Save is disabled only when it
                        // returns without an exception, so a failed apply leaves Save enabled.
                        SetEffect();
                    }
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception el)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][Button_Click] Exception: " + el.Message.ToString());
            }
        }

    }
}
