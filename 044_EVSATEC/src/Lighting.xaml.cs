/*
 * Drives a WPF panel that edits one lighting effect (static, breathing, color cycle or reactive)
 * with a brightness level and an RGB/HSL color, sends it through Protocol and copies it into the
 * ini file. Each time the control becomes visible it reads EffectInfo and reselects the stored
 * effect; the selection handler then copies the stored brightness and color into every panel and
 * shows the matching canvas. SetHSLParamsFromRGB and SetRGBParamsFromHSL keep the RGB boxes, HSL
 * boxes, sliders and pickers in step, while suppress flags and slider mouse-down flags stop
 * programmatic writes from looping back. Edits enable Save, and loading or saving disables it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Runtime.InteropServices;

namespace EVSATEC
{
    /// <summary>
    /// Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Win32 debug-output call. Every catch block in this class sends its exception message
        /// here. Apart from SetEffect, which rethrows, failures are otherwise swallowed and show up
        /// only in a debugger or a debug-output viewer.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        /// <summary>
        /// Display names in the same order as the cbEffect indices used throughout this class: 0
        /// Static, 1 Breathing, 2 Color Cycle, 3 Reactive. SetEffect passes that same index as the
        /// first argument to Protocol.SetEffct.
        /// </summary>
        public static string[] EFFECT = { "Static", "Breathing", "Color Cycle", "Reactive" };
        /// <summary>
        /// Set true by the preset color buttons in rgbButton_Click. Set false whenever any
        /// saturation or brightness slider raises ValueChanged, whether the change came from the
        /// user or from code.
        /// </summary>
        public bool m_bColorPicker;
        /// <summary>
        /// Last effect state read from Protocol.GetEffectInfo. LoadEffectSettings_Logo copies its
        /// logo brightness and color into the panels. SetEffect, LoadDefault and SetSyncEffect read
        /// it again after saving, so it holds what Protocol reports rather than the raw UI values.
        /// While it is null, LoadEffectSettings_Logo returns early and CheckSync returns false.
        /// </summary>
        private EffectInfo m_effectInfo;
        /// <summary>
        /// Area labels created in code. CreateAreaEffect fills their text with localized strings.
        /// LoadMultiLanguages calls it again, so a language change refreshes them along with the
        /// XAML labels.
        /// </summary>
        public TextBlock TbAreaBase = new TextBlock();
        public TextBlock TbAreaScroll = new TextBlock();
        public TextBlock TbAreaLogo = new TextBlock();

        /// <summary>
        /// True only while a static, breathing or reactive picker handler writes RGB values. While
        /// it is set, OnTextChanged_Static skips its negative and range checks. The breathing and
        /// reactive text handlers gate on m_bBreathingClick and m_bReactiveClick instead, so for
        /// them this flag has no effect.
        /// </summary>
        private bool m_bUsingPicker = false;
        /// <summary>
        /// Stays false until the control has first become visible and loaded its settings. The
        /// three text-change handlers enable Save only when it is true, so color writes made during
        /// that first load do not mark the panel as edited.
        /// </summary>
        private bool m_bLoadProfile = false;
        /// <summary>
        /// Left-button-down flags for the saturation (S) and brightness (B) sliders of each panel.
        /// Each is set on preview mouse down and cleared on preview mouse up. The ValueChanged
        /// handlers convert HSL back to RGB only while their flag is set, so slider values assigned
        /// from code, for example in SetHSLParamsFromRGB or rgbButton_Click, do not feed back into
        /// the color boxes.
        /// </summary>
        private bool m_sliderS_LMouseDown = false;
        private bool m_sliderB_LMouseDown = false;
        private bool m_sliderS_LMouseDown_Breathing = false;
        private bool m_sliderB_LMouseDown_Breathing = false;
        private bool m_sliderS_LMouseDown_Reactive = false;
        private bool m_sliderB_LMouseDown_Reactive = false;
        /// <summary>
        /// Both public flags start true. While a flag is true, its text-change handler
        /// (OnTextChanged_Breathing for this one, OnTextChanged_Reactive for m_bReactiveClick)
        /// skips the negative-value and range checks entirely. Nothing in this class sets either
        /// flag to false.
        /// </summary>
        public bool m_bBreathingClick = true;
        public bool m_bReactiveClick = true;
        private bool m_bUsingStaticColorPicker = false;
        private bool m_bUsingBreathingColorPicker = false;
        private bool m_bUsingCometColorPicker = false;
        private bool m_bUsingReactiveColorPicker = false;
        private int m_iLastStaticColorR = 0;
        private int m_iLastStaticColorG = 0;
        private int m_iLastStaticColorB = 0;
        private int m_iLastBreathingColorR = 0;
        private int m_iLastBreathingColorG = 0;
        private int m_iLastBreathingColorB = 0;
        private int m_iLastCometColorR = 0;
        private int m_iLastCometColorG = 0;
        private int m_iLastCometColorB = 0;
        private int m_iLastReactiveColorR = 0;
        private int m_iLastReactiveColorG = 0;
        private int m_iLastReactiveColorB = 0;

        private bool m_bProcessingEffect = false;
        /// <summary>
        /// Reset to false each time the control becomes visible.
        /// </summary>
        private bool m_bLoadDefault = false;

        /// <summary>
        /// Shared instance returned by getInstance. Every constructor run that gets past
        /// InitializeComponent overwrites it. It therefore refers to the most recently built
        /// Lighting, whether XAML or getInstance created it.
        /// </summary>
        private static Lighting m_instance;

        /// <summary>
        /// Scratch reference that GradientSlider reuses for each slider's template rectangle. The
        /// Rectangle created here is replaced on first use.
        /// </summary>
        private Rectangle rect = new Rectangle();

        /// <summary>
        /// Last accepted color for each panel. The text-change handlers restore the RGB boxes from
        /// these when a channel goes negative or the color falls outside the accepted picker range.
        /// Static and breathing start at red (255,0,0) and reactive at black (0,0,0). They are
        /// updated only after a color passes the check.
        /// </summary>
        private int m_iLastColorR_Static = 255;
        private int m_iLastColorG_Static = 0;
        private int m_iLastColorB_Static = 0;
        private int m_iLastColorR_Breathing = 255;
        private int m_iLastColorG_Breathing = 0;
        private int m_iLastColorB_Breathing = 0;
        private int m_iLastColorR_Reactive = 0;
        private int m_iLastColorG_Reactive = 0;
        private int m_iLastColorB_Reactive = 0;

        /// <summary>
        /// Builds the control and puts every panel at the 100 brightness level. InitializeComponent
        /// must run first, because every named XAML element used below is null until it has run.
        /// </summary>
        public Lighting()
        {
            try
            {
                InitializeComponent();
                // Hooked here so that every later show of the panel reloads the device state
                // through _IsVisibleChanged.
                this.IsVisibleChanged += _IsVisibleChanged;
                // Registers this instance as the shared one, so a control that XAML creates is the
                // one getInstance returns, and getInstance does not build a second one.
                m_instance = this;
                this.CreateColorNumUpDown();
                this.CreateAreaEffect();
                // The 100 button is brightness level 4 in SetEffect. It stays selected until
                // LoadEffectSettings_Logo applies the stored level.
                this.RBtnStaticBrightness_100.IsChecked = true;
                this.RBtnBreathingBrightness_100.IsChecked = true;
                this.RBtnColorCycleBrightness_100.IsChecked = true;
                this.RBtnReactiveBrightness_100.IsChecked = true;
            }
            catch (Exception ex)
            {
                // A failure during construction is only logged, so the control can be left partly
                // set up. Later handlers each have their own try block, except the slider
                // handlers.
                Lighting.OutputDebugString("[EVSATEC][Lighting] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Creates the control lazily when none exists yet. Because the constructor also assigns
        /// m_instance, this returns whichever instance was built most recently.
        /// </summary>
        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        /// <summary>
        /// Looks up the three area label texts for MainPage.LANGUAGE_CODE through MultiLang,
        /// passing the English text as the lookup key.
        /// </summary>
        public void CreateAreaEffect()
        {
            TbAreaBase.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Base");
            TbAreaScroll.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Scroll Wheel");
            TbAreaLogo.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Logo");
        }

        public void CreateEffectList()
        {
        }

        private void CreateColorNumUpDown()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][CreateColorNumUpDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Re-applies localized text to the effect names, labels and buttons for the current
        /// MainPage.LANGUAGE_CODE, then refreshes the area labels. Unlike most methods here it has
        /// no try block, so an exception from a lookup propagates to the caller. The four panels
        /// use the same keys, so each string is looked up once per panel.
        /// </summary>
        public void LoadMultiLanguages()
        {
            // Effect names are set in cbEffect's index order: static, breathing, color cycle,
            // reactive.
            ciStatic.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Static");
            ciBreathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Breathing");
            ciColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Color Cycle");
            ciReactive.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Reactive");
            lblColor_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Reactive.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            this.tLEDBrightness_Static.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED BRIGHTNESS");
            this.tLEDBrightness_Breathing.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED BRIGHTNESS");
            this.tLEDBrightness_ColorCycle.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED BRIGHTNESS");
            this.tLEDBrightness_Reactive.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED BRIGHTNESS");
            this.LblSaturation_Static.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            this.LblSaturation_Breathing.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            this.LblSaturation_ColorCycle.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            this.LblSaturation_Reactive.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            this.LblBrightness_Static.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            this.LblBrightness_Breathing.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            this.LblBrightness_ColorCycle.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            this.LblBrightness_Reactive.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
            // The area labels are refreshed with the same language code, so they change together
            // with the panel labels.
            this.CreateAreaEffect();
            this.CreateEffectList();
        }

        /// <summary>
        /// Runs on every visibility change but acts only when the control becomes visible (NewValue
        /// true); hiding it changes nothing. The steps below must stay in this order.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    // Reselects the stored effect. Through cbEffect_SelectionChanged this reloads
                    // every panel and enables Save as a side effect, so Save is disabled again
                    // just after.
                    this.LoadEffectSettings();
                    this.BtnSave.IsEnabled = false;
                    // Raised only after the load, so the color writes made while loading do not
                    // enable Save. From here on, any text change in the color boxes enables Save.
                    m_bLoadProfile = true;
                    m_bLoadDefault = false;
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles the DEFAULT and SAVE buttons, told apart by sender; any other sender does
        /// nothing.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // DEFAULT only rewrites the UI through LoadDefaultUI and enables Save. Nothing
                // reaches the device until SAVE is pressed.
                if (sender == BtnDefault)
                {
                    lock (new object())
                    {
                        LoadDefaultUI();
                    }
                    this.BtnSave.IsEnabled = true;
                }
                else if (sender == BtnSave)
                {
                    lock (new object())
                    {
                        // SetEffect rethrows after logging. The catch below then skips the next
                        // line, so a failed save leaves Save enabled for another attempt.
                        SetEffect();
                    }
                    this.BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][Button_Click] Exception: " + ex.Message.ToString());
            }
        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
        }

        private void Sync_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void AreaEffect_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][AreaEffect_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Enables Save and hides all four effect canvases without showing any of them.
        /// cbEffect_SelectionChanged is the handler that also shows the canvas for the selected
        /// effect.
        /// </summary>
        private void Effect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                this.BtnSave.IsEnabled = true;
                this.CvStatic.Visibility = Visibility.Hidden;
                this.CvBreathing.Visibility = Visibility.Hidden;
                this.CvColorCycle.Visibility = Visibility.Hidden;
                this.CvReactive.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][Effect_SelectionChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Copies the stored logo brightness and color from m_effectInfo into every panel at once,
        /// so each effect panel shows the last saved values. Brightness is applied to all four
        /// panels and the color to static, breathing and reactive.
        /// </summary>
        private void LoadEffectSettings_Logo()
        {
            try
            {
                // Nothing has been loaded yet, so the panels are left as they are.
                if (m_effectInfo == null)
                    return;

                //Logo Brightness
                if (m_effectInfo.iLogoBrightness == 0)
                {
                    // Stored brightness runs from 0 to 4 and maps to the 0, 25, 50, 75 and 100
                    // radio buttons of every panel; SetEffect maps them back the same way.
                    // Example: a stored value of 3 checks the 75 button in all four panels. A
                    // value outside 0–4 leaves the buttons unchanged.
                    this.RBtnStaticBrightness_0.IsChecked = true;
                    this.RBtnBreathingBrightness_0.IsChecked = true;
                    this.RBtnColorCycleBrightness_0.IsChecked = true;
                    this.RBtnReactiveBrightness_0.IsChecked = true;
                }
                else if (m_effectInfo.iLogoBrightness == 1)
                {
                    this.RBtnStaticBrightness_25.IsChecked = true;
                    this.RBtnBreathingBrightness_25.IsChecked = true;
                    this.RBtnColorCycleBrightness_25.IsChecked = true;
                    this.RBtnReactiveBrightness_25.IsChecked = true;
                }
                else if (m_effectInfo.iLogoBrightness == 2)
                {
                    this.RBtnStaticBrightness_50.IsChecked = true;
                    this.RBtnBreathingBrightness_50.IsChecked = true;
                    this.RBtnColorCycleBrightness_50.IsChecked = true;
                    this.RBtnReactiveBrightness_50.IsChecked = true;
                }
                else if (m_effectInfo.iLogoBrightness == 3)
                {
                    this.RBtnStaticBrightness_75.IsChecked = true;
                    this.RBtnBreathingBrightness_75.IsChecked = true;
                    this.RBtnColorCycleBrightness_75.IsChecked = true;
                    this.RBtnReactiveBrightness_75.IsChecked = true;
                }
                else if (m_effectInfo.iLogoBrightness == 4)
                {
                    this.RBtnStaticBrightness_100.IsChecked = true;
                    this.RBtnBreathingBrightness_100.IsChecked = true;
                    this.RBtnColorCycleBrightness_100.IsChecked = true;
                    this.RBtnReactiveBrightness_100.IsChecked = true;
                }
               
                //Logo Color 
                if ((m_effectInfo.iLogoColorR != 0 || m_effectInfo.iLogoColorG != 0 || m_effectInfo.iLogoColorB != 0))
                {
                    // An all-zero color (0,0,0) counts as not set and skips this block, so the
                    // boxes keep their previous values. Only the R box's bDoNotTriggerTextChange
                    // is raised around the three writes, because the text-change handlers read
                    // that flag on the R box alone. While it is raised, an intermediate mix such
                    // as a new R with old G and B is not reverted to the last accepted color.
                    this.ucColorR_Static.bDoNotTriggerTextChange = true;
                    this.ucColorR_Static.setValue(m_effectInfo.iLogoColorR);
                    this.ucColorG_Static.setValue(m_effectInfo.iLogoColorG);
                    this.ucColorB_Static.setValue(m_effectInfo.iLogoColorB);
                    this.ucColorR_Static.bDoNotTriggerTextChange = false;
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    this.ucColorR_Breathing.setValue(m_effectInfo.iLogoColorR);
                    this.ucColorG_Breathing.setValue(m_effectInfo.iLogoColorG);
                    this.ucColorB_Breathing.setValue(m_effectInfo.iLogoColorB);
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    this.ucColorR_Reactive.setValue(m_effectInfo.iLogoColorR);
                    this.ucColorG_Reactive.setValue(m_effectInfo.iLogoColorG);
                    this.ucColorB_Reactive.setValue(m_effectInfo.iLogoColorB);
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                    // Updates the HSL boxes, sliders and hue only for the panel at cbEffect's
                    // current index. The other panels keep their previous HSL values, and index 2
                    // (color cycle) changes nothing.
                    this.SetHSLParamsFromRGB(m_effectInfo.iLogoColorR, m_effectInfo.iLogoColorG, m_effectInfo.iLogoColorB);
                }
                else
                {
                    // Profile index from MainPage.LvProfile (0 Office, 1 Fun by the case labels).
                    // None of these cases changes anything, so a stored black color leaves the
                    // previous colors in place.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        case 0: //Office
                            break;
                        case 1: //Fun
                            break;
                        case 3:
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][LoadEffectSettings_Logo] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reads the effect state from Protocol and selects the stored effect in cbEffect. The
        /// selection change is what loads brightness and color into the panels, through
        /// cbEffect_SelectionChanged.
        /// </summary>
        public void LoadEffectSettings()
        {
            try
            {
                // cbEffect is then cleared to -1 so that selecting the stored index always counts
                // as a change and raises SelectionChanged, even when that effect was already
                // selected. If the returned object is null, the next access throws and the error
                // is only logged.
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
                //Effect
                this.cbEffect.SelectedIndex = -1;
                // Stored indices 0–3 map directly to cbEffect indices. Any other value leaves
                // nothing selected, so cbEffect_SelectionChanged hides every canvas.
                if (m_effectInfo.iLogoEffectIndex == 0)
                    this.cbEffect.SelectedIndex = 0;
                else if (m_effectInfo.iLogoEffectIndex == 1)
                    this.cbEffect.SelectedIndex = 1;
                else if (m_effectInfo.iLogoEffectIndex == 2)
                    this.cbEffect.SelectedIndex = 2;
                else if (m_effectInfo.iLogoEffectIndex == 3)
                    this.cbEffect.SelectedIndex = 3;

                // Disabled last, because the reselection above enables Save through the selection
                // handler.
                this.BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][LoadEffectSettings] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Resets the panels to the preset for the profile selected in MainPage.LvProfile, without
        /// sending anything to the device. Office (0) selects color cycle with red, Fun (1) selects
        /// breathing with 255,0,255, and Gaming (2) selects static with 209,80,0; each preset
        /// writes the same color into the static, breathing and reactive boxes. Any other profile
        /// index only resets brightness to the 100 level.
        /// </summary>
        private void LoadDefaultUI()
        {
            try
            {
                this.RBtnStaticBrightness_100.IsChecked = true;
                this.RBtnBreathingBrightness_100.IsChecked = true;
                this.RBtnColorCycleBrightness_100.IsChecked = true;
                this.RBtnReactiveBrightness_100.IsChecked = true;

                switch (MainPage.getInstance().LvProfile.SelectedIndex)
                {
                    case 0: //Office
                        // The effect is selected before the colors are written.
                        // cbEffect_SelectionChanged reloads the stored colors through
                        // LoadEffectSettings_Logo, and writing the preset afterwards means the
                        // preset values are the ones that remain.
                        this.cbEffect.SelectedIndex = 2;
                        //color picker
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        this.ucColorR_Static.setValue(255);
                        this.ucColorG_Static.setValue(0);
                        this.ucColorB_Static.setValue(0);
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        this.ucColorR_Breathing.setValue(255);
                        this.ucColorG_Breathing.setValue(0);
                        this.ucColorB_Breathing.setValue(0);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        this.ucColorR_Reactive.setValue(255);
                        this.ucColorG_Reactive.setValue(0);
                        this.ucColorB_Reactive.setValue(0);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        // With index 2 selected just above, this call reaches the empty case 2 of
                        // SetHSLParamsFromRGB and leaves the HSL fields as they were.
                        this.SetHSLParamsFromRGB(255, 0, 0);
                        break;
                    case 1: //Fun
                        this.cbEffect.SelectedIndex = 1;
                        //color picker
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        this.ucColorR_Static.setValue(255);
                        this.ucColorG_Static.setValue(0);
                        this.ucColorB_Static.setValue(255);
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        this.ucColorR_Breathing.setValue(255);
                        this.ucColorG_Breathing.setValue(0);
                        this.ucColorB_Breathing.setValue(255);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        this.ucColorR_Reactive.setValue(255);
                        this.ucColorG_Reactive.setValue(0);
                        this.ucColorB_Reactive.setValue(255);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;
                    case 2: //Gaming
                        this.cbEffect.SelectedIndex = 0;
                        //Color Picker
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        this.ucColorR_Static.setValue(209);
                        this.ucColorG_Static.setValue(80);
                        this.ucColorB_Static.setValue(0);
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        this.ucColorR_Breathing.setValue(209);
                        this.ucColorG_Breathing.setValue(80);
                        this.ucColorB_Breathing.setValue(0);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        this.ucColorR_Reactive.setValue(209);
                        this.ucColorG_Reactive.setValue(80);
                        this.ucColorB_Reactive.setValue(0);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;
                }

                // Writes the preset color into m_effectInfo so that a later effect switch, which
                // reloads from m_effectInfo, keeps showing it before it is saved. It reads the
                // static boxes, since every case writes the same color into all three panels. If
                // m_effectInfo is still null, this throws and is logged after the UI has already
                // changed.
                m_effectInfo.iLogoColorR = this.ucColorR_Static.getValue();
                m_effectInfo.iLogoColorG = this.ucColorG_Static.getValue();
                m_effectInfo.iLogoColorB = this.ucColorB_Static.getValue();
                // Refreshes the HSL fields of whichever panel is now selected, then repaints that
                // panel's slider gradients.
                SetHSLParamsFromRGB(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                this.GradientSlider();
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][LoadUIDefault] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Applies the profile defaults to the UI and sends them at once. Each effect goes out at
        /// brightness level 4 with its own panel's color; color cycle is sent with 0,0,0, as
        /// SetEffect also does. The profile is then saved through Protocol and m_effectInfo is read
        /// again.
        /// </summary>
        private void LoadDefault()
        {
            try
            {
                LoadDefaultUI();

                // Gaming (2) sends static, Fun (1) sends breathing and Office (0) sends color
                // cycle. Any other index sends no effect but still saves the profile below.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 2) //Gaming
                    Protocol.getInstance().SetEffct(0, 4, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                else if(MainPage.getInstance().LvProfile.SelectedIndex == 1) //Fun
                    Protocol.getInstance().SetEffct(1, 4, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 0) //Office
                    Protocol.getInstance().SetEffct(2, 4, 0, 0, 0);
                // Saved and read back, so m_effectInfo matches what Protocol now holds.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][LoadDefault] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs on every cbEffect change, including the reselection done by LoadEffectSettings. It
        /// enables Save, copies the stored settings into the panels, shows only the canvas for the
        /// new index and repaints the gradients.
        /// </summary>
        private void cbEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                this.BtnSave.IsEnabled = true;

                this.LoadEffectSettings_Logo();

                // The chained assignment hides all four canvases and the color-cycle picker's
                // circle before one canvas is shown again. An index of -1 or above 3 leaves them
                // all hidden.
                this.CvStatic.Visibility = this.CvBreathing.Visibility = this.CvColorCycle.Visibility = this.CvReactive.Visibility = ucColorPicker_ColorCycle.CircleRGB.Visibility = Visibility.Hidden;
                if (this.cbEffect.SelectedIndex == 0)
                    this.CvStatic.Visibility = Visibility.Visible;
                else if (this.cbEffect.SelectedIndex == 1)
                    this.CvBreathing.Visibility = Visibility.Visible;
                else if (this.cbEffect.SelectedIndex == 2)
                    this.CvColorCycle.Visibility = Visibility.Visible;
                else if (this.cbEffect.SelectedIndex == 3)
                    this.CvReactive.Visibility = Visibility.Visible;

                // Repainted last, so the gradients use the color values LoadEffectSettings_Logo
                // has just written.
                this.GradientSlider();
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][Effect_SelectionChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns true only when the logo, mouse-wheel and base zones stored in m_effectInfo have
        /// the same effect index and the same R, G and B values. Example: logo R 255, wheel R 255
        /// and base R 0 fail the R test, giving false. A null m_effectInfo throws, is logged, and
        /// also gives false.
        /// </summary>
        private Boolean CheckSync()
        {
            try
            {
                Boolean bEffectIndex = false;
                Boolean bColorR = false;
                Boolean bColorG = false;
                Boolean bColorB = false;

                if ((m_effectInfo.iLogoEffectIndex == m_effectInfo.iMouseWheelEffectIndex) && m_effectInfo.iLogoEffectIndex == m_effectInfo.iBaseEffectIndex)
                    bEffectIndex = true;
                if ((m_effectInfo.iLogoColorR == m_effectInfo.iMouseWheelColorR) && m_effectInfo.iLogoColorR == m_effectInfo.iBaseColorR)
                    bColorR = true;
                if ((m_effectInfo.iLogoColorG == m_effectInfo.iMouseWheelColorG) && m_effectInfo.iLogoColorG == m_effectInfo.iBaseColorG)
                    bColorG = true;
                if ((m_effectInfo.iLogoColorB == m_effectInfo.iMouseWheelColorB) && m_effectInfo.iLogoColorB == m_effectInfo.iBaseColorB)
                    bColorB = true;
                if (bEffectIndex && bColorR && bColorG && bColorB)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][CheckSync] Exception: " + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Applies an effect given as a 1-based index, then saves the profile and reads
        /// m_effectInfo again.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                // Incoming indices are one higher than cbEffect's: 1 selects static (0), 2
                // breathing (1) and 3 color cycle (2). Each is sent at level 4 with the given
                // color and shown at the 100 brightness button. There is no case for reactive, and
                // for any other index nothing is sent, although the profile is still saved below.
                if (iEffectIndex == 1)
                {
                    this.cbEffect.SelectedIndex = 0;
                    this.RBtnStaticBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(0, 4, iColorR, iColorG, iColorB);
                }
                else if (iEffectIndex == 2)
                {
                    this.cbEffect.SelectedIndex = 1;
                    this.RBtnBreathingBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(1, 4, iColorR, iColorG, iColorB);
                }
                else if (iEffectIndex == 3)
                {
                    this.cbEffect.SelectedIndex = 2;
                    this.RBtnColorCycleBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(2, 4, iColorR, iColorG, iColorB);
                }

                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][SetSyncEffect] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the effect selected in cbEffect to the device through Protocol, saves the profile,
        /// reads the result back and copies it into the ini file.
        /// </summary>
        private void SetEffect()
        {
            try
            {
                // Stays 0 when none of the selected panel's brightness buttons is checked, so that
                // case is sent as the lowest level.
                int iBrightness = 0;

                //Logo Effect
                switch (this.cbEffect.SelectedIndex)
                {
                    case 0://Static
                        // The 0, 25, 50, 75 and 100 buttons map to levels 0–4, the inverse of
                        // LoadEffectSettings_Logo. Example: with the 75 button checked,
                        // iBrightness is 3 and the call below is SetEffct(0, 3, R, G, B) using the
                        // static RGB boxes.
                        if (this.RBtnStaticBrightness_0.IsChecked == true)
                            iBrightness = 0;
                        else if (this.RBtnStaticBrightness_25.IsChecked == true)
                            iBrightness = 1;
                        else if (this.RBtnStaticBrightness_50.IsChecked == true)
                            iBrightness = 2;
                        else if (this.RBtnStaticBrightness_75.IsChecked == true)
                            iBrightness = 3;
                        else if (this.RBtnStaticBrightness_100.IsChecked == true)
                            iBrightness = 4;
                        Protocol.getInstance().SetEffct(0, iBrightness, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                        break;
                    case 1://Breathing
                        if (this.RBtnBreathingBrightness_0.IsChecked == true)
                            iBrightness = 0;
                        else if (this.RBtnBreathingBrightness_25.IsChecked == true)
                            iBrightness = 1;
                        else if (this.RBtnBreathingBrightness_50.IsChecked == true)
                            iBrightness = 2;
                        else if (this.RBtnBreathingBrightness_75.IsChecked == true)
                            iBrightness = 3;
                        else if (this.RBtnBreathingBrightness_100.IsChecked == true)
                            iBrightness = 4;
                        // The breathing effect goes out as index 1 with the breathing panel's RGB
                        // boxes.
                        Protocol.getInstance().SetEffct(1, iBrightness, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                        break;
                    case 2://Cycle
                        if (this.RBtnColorCycleBrightness_0.IsChecked == true)
                            iBrightness = 0;
                        else if (this.RBtnColorCycleBrightness_25.IsChecked == true)
                            iBrightness = 1;
                        else if (this.RBtnColorCycleBrightness_50.IsChecked == true)
                            iBrightness = 2;
                        else if (this.RBtnColorCycleBrightness_75.IsChecked == true)
                            iBrightness = 3;
                        else if (this.RBtnColorCycleBrightness_100.IsChecked == true)
                            iBrightness = 4;
                        // Color cycle reads no color boxes, so 0,0,0 is sent for the three
                        // channels.
                        Protocol.getInstance().SetEffct(2, iBrightness, 0, 0, 0);
                        break;
                    case 3://Reactive
                        if (this.RBtnReactiveBrightness_0.IsChecked == true)
                            iBrightness = 0;
                        else if (this.RBtnReactiveBrightness_25.IsChecked == true)
                            iBrightness = 1;
                        else if (this.RBtnReactiveBrightness_50.IsChecked == true)
                            iBrightness = 2;
                        else if (this.RBtnReactiveBrightness_75.IsChecked == true)
                            iBrightness = 3;
                        else if (this.RBtnReactiveBrightness_100.IsChecked == true)
                            iBrightness = 4;
                        // The reactive effect goes out as index 3 with the reactive panel's RGB
                        // boxes.
                        Protocol.getInstance().SetEffct(3, iBrightness, ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                        break;
                }
                
                // Runs even when no case matched (index -1), saving whatever Protocol currently
                // holds. m_effectInfo is then read again, so the ini values below come from
                // Protocol's state rather than directly from the UI.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();

                // Writes the saved logo effect, color and brightness level to the Lighting section
                // of the ini file under the keys Effect, R, G, B and Lightness. Lightness holds
                // the 0–4 level, not a percentage.
                IniHelper.getInstance().setConfig("Lighting", "Effect", m_effectInfo.iLogoEffectIndex.ToString());
                IniHelper.getInstance().setConfig("Lighting", "R", m_effectInfo.iLogoColorR.ToString());
                IniHelper.getInstance().setConfig("Lighting", "G", m_effectInfo.iLogoColorG.ToString());
                IniHelper.getInstance().setConfig("Lighting", "B", m_effectInfo.iLogoColorB.ToString());
                IniHelper.getInstance().setConfig("Lighting", "Lightness", m_effectInfo.iLogoBrightness.ToString());
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][SetEffect] Exception: " + ex.Message.ToString());
                // Rethrown after logging, so Button_Click skips disabling Save when the save
                // fails.
                throw;
            }
        }

        /// <summary>
        /// Converts an RGB color to HSL with the picker of the panel at cbEffect's current index.
        /// It writes the result to that panel's H, S and L boxes, its two sliders, the hue text and
        /// the picker's color-wheel slider. Index 2, -1 and any index without a case change
        /// nothing, and a conversion error is only logged.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dH = 0;
                double dS = 0;
                double dL = 0;
                int iTempHue;
                switch (this.cbEffect.SelectedIndex)
                {
                    case 0:
                        // Raises the R box's suppress flag so the text handlers do not revert
                        // these writes. The sliders are assigned directly; their ValueChanged
                        // handlers ignore this unless a left-button drag is in progress.
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        this.ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_Static.setValue(dH);
                        this.ucColorS_Static.setValue(dS);
                        this.ucColorL_Static.setValue(dL);
                        this.slider_S.Value = dS;
                        this.slider_B.Value = dL;
                        // Hue is rounded with Convert.ToInt32, which rounds halves to even: 120.5
                        // becomes 120 and 121.5 becomes 122. The wheel slider gets the rounded
                        // whole number, so its position can differ from the H box by less than one
                        // unit.
                        iTempHue = System.Convert.ToInt32(dH);
                        this.TbStaticHue.Text = System.Convert.ToString(iTempHue);
                        this.ucColorPicker_Static.ColorWheelSlider.Value = System.Convert.ToDouble(iTempHue);
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;
                    case 1:
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        // Same steps as the static case, using the breathing panel's boxes,
                        // sliders, hue text and picker.
                        this.ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_Breathing.setValue(dH);
                        this.ucColorS_Breathing.setValue(dS);
                        this.ucColorL_Breathing.setValue(dL);
                        this.slider_Saturation_Breathing.Value = dS;
                        this.slider_Brighness_Breathing.Value = dL;
                        iTempHue = System.Convert.ToInt32(dH);
                        this.TbBreathingHue.Text = System.Convert.ToString(iTempHue);
                        this.ucColorPicker_Breathing.ColorWheelSlider.Value = System.Convert.ToDouble(iTempHue);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;
                    case 2:
                        break;
                    case 3:
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        // Same steps again for the reactive panel's controls.
                        this.ucColorPicker_Reactive.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        this.ucColorH_Reactive.setValue(dH);
                        this.ucColorS_Reactive.setValue(dS);
                        this.ucColorL_Reactive.setValue(dL);
                        this.slider_Saturation_Reactive.Value = dS;
                        this.slider_Brighness_Reactive.Value = dL;
                        iTempHue = System.Convert.ToInt32(dH);
                        this.TbReactiveHue.Text = System.Convert.ToString(iTempHue);
                        this.ucColorPicker_Reactive.ColorWheelSlider.Value = System.Convert.ToDouble(iTempHue);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;
                    case 5:
                        break;
                    case 6:
                        break;
                    case 7:
                        break;
                    case 8:
                        break;
                    case 9:
                        break;
                }
            }
            catch (Exception ex) { Lighting.OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString()); }
        }
        /// <summary>
        /// set hsl, change to rgb
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            // Inverse of SetHSLParamsFromRGB for the panel selected in cbEffect. The picker's
            // three-argument HSLtoRGB gives the color; each channel is rounded with
            // Convert.ToInt32 and written to the RGB boxes, and the given H, S and L go to the HSL
            // boxes and hue text. The sliders are left alone, because the slider handlers that
            // call this pass in the slider values themselves.
            try
            {
                int iTempHue;
                switch (this.cbEffect.SelectedIndex)
                {
                    case 0:
                        // The conversion runs before the suppress flag is raised; only the box
                        // writes need the flag.
                        ColorElements StaticComputeResult = this.ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        this.ucColorR_Static.setValue(Convert.ToInt32(StaticComputeResult.R));
                        this.ucColorG_Static.setValue(Convert.ToInt32(StaticComputeResult.G));
                        this.ucColorB_Static.setValue(Convert.ToInt32(StaticComputeResult.B));
                        this.ucColorH_Static.setValue(dH);
                        this.ucColorS_Static.setValue(dS);
                        this.ucColorL_Static.setValue(dL);
                        iTempHue = Convert.ToInt32(dH);
                        this.TbStaticHue.Text = Convert.ToString(iTempHue);
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;
                    case 1:
                        // Breathing case: the same steps on the breathing picker and boxes.
                        ColorElements BreathingComputeResult = this.ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        this.ucColorR_Breathing.setValue(Convert.ToInt32(BreathingComputeResult.R));
                        this.ucColorG_Breathing.setValue(Convert.ToInt32(BreathingComputeResult.G));
                        this.ucColorB_Breathing.setValue(Convert.ToInt32(BreathingComputeResult.B));
                        this.ucColorH_Breathing.setValue(dH);
                        this.ucColorS_Breathing.setValue(dS);
                        this.ucColorL_Breathing.setValue(dL);
                        iTempHue = Convert.ToInt32(dH);
                        this.TbBreathingHue.Text = Convert.ToString(iTempHue);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;
                    case 2:
                        break;
                    case 3:
                        // Reactive case: the same steps on the reactive picker and boxes.
                        ColorElements ReactiveComputeResult = this.ucColorPicker_Reactive.HSLtoRGB(dH, dS, dL);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        this.ucColorR_Reactive.setValue(Convert.ToInt32(ReactiveComputeResult.R));
                        this.ucColorG_Reactive.setValue(Convert.ToInt32(ReactiveComputeResult.G));
                        this.ucColorB_Reactive.setValue(Convert.ToInt32(ReactiveComputeResult.B));
                        this.ucColorH_Reactive.setValue(dH);
                        this.ucColorS_Reactive.setValue(dS);
                        this.ucColorL_Reactive.setValue(dL);
                        iTempHue = Convert.ToInt32(dH);
                        this.TbReactiveHue.Text = Convert.ToString(iTempHue);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;
                    case 5:
                        break;
                    case 6:
                        break;
                    case 7:
                        break;
                    case 8:
                        break;
                    case 9:
                        break;
                }

            }
            catch (Exception ex) { Lighting.OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString()); }
        }

        //---------------Controller Settings-------------------

        //Static
        private void OnTextChanged_Static(object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Runs when a static color box's text changes. It enables Save once settings have been
            // loaded and repaints the gradients. Unless a picker handler is writing
            // (m_bUsingPicker), it also checks the color: a negative channel restores the last
            // accepted color, and a color whose picker position falls outside the accepted band is
            // reverted unless the R box's suppress flag is set.
            try
            {
                // Only after the first load (m_bLoadProfile), so values written while loading do
                // not count as an edit.
                if (this.m_bLoadProfile)
                    this.BtnSave.IsEnabled = true;

                // Repainted on every text change, so the slider tracks follow typed colors.
                this.GradientSlider();

                if (!m_bUsingPicker)
                {
                    // A negative channel restores the last accepted color before the position
                    // check below runs on it.
                    if (this.ucColorR_Static.getValue() < 0 || this.ucColorG_Static.getValue() < 0 || this.ucColorB_Static.getValue() < 0)
                    {
                        this.ucColorR_Static.setValue(m_iLastColorR_Static);
                        this.ucColorG_Static.setValue(m_iLastColorG_Static);
                        this.ucColorB_Static.setValue(m_iLastColorB_Static);
                    }
                    // The Point-returning overload of RGBtoHSL gives a position that is checked
                    // against a band. X must lie between round((81.400 − Y) / 1.732) and round((Y
                    // + 81.404) / 1.732), and Y between 0 and the TriangleGrid height. Example: Y
                    // 0 allows only X 47, while Y 10 allows X 41 to 53, so the band widens as Y
                    // grows.
                    Point point = this.ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    if (point.X >= (Math.Round((81.400 - point.Y) / 1.732, 0)) && (point.X <= (Math.Round((point.Y + 81.404) / 1.732, 0)) && (point.Y >= 0 && (point.Y <= this.ucColorPicker_Static.TriangleGrid.Height))))
                    {
                        // Accepted, so this color becomes the new restore point.
                        m_iLastColorR_Static = this.ucColorR_Static.getValue();
                        m_iLastColorG_Static = this.ucColorG_Static.getValue();
                        m_iLastColorB_Static = this.ucColorB_Static.getValue();
                    }
                    else
                    {
                        // While the R box's suppress flag is raised by code that writes the
                        // channels in turn, an out-of-band intermediate color is left as it is and
                        // the restore point is not updated.
                        if (this.ucColorR_Static.bDoNotTriggerTextChange) return;
                        this.ucColorR_Static.setValue(m_iLastColorR_Static);
                        this.ucColorG_Static.setValue(m_iLastColorG_Static);
                        this.ucColorB_Static.setValue(m_iLastColorB_Static);
                    }
                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[CybeLio][Lighting][OnTextChanged_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// A click on the static picker. The picker's two-argument HSLtoRGB is given the current
        /// saturation and brightness slider values, and the rounded RGB goes into the boxes.
        /// SetHSLParamsFromRGB then refreshes the HSL side. m_bUsingPicker is raised for the
        /// duration, so OnTextChanged_Static does not check or revert these writes.
        /// </summary>
        private void OnMouseLeftButtonDown_Static(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                this.m_bUsingPicker = true;
                ColorElements StaticColor = this.ucColorPicker_Static.HSLtoRGB(this.slider_S.Value, slider_B.Value);
                this.ucColorR_Static.setValue(Convert.ToInt32(StaticColor.R));
                this.ucColorG_Static.setValue(Convert.ToInt32(StaticColor.G));
                this.ucColorB_Static.setValue(Convert.ToInt32(StaticColor.B));
                this.SetHSLParamsFromRGB(Convert.ToInt32(StaticColor.R), Convert.ToInt32(StaticColor.G), Convert.ToInt32(StaticColor.B));
                this.m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same steps as the mouse-down handler, repeated on every preview mouse move while the
        /// left button is held, so dragging across the picker updates the color continuously. Moves
        /// without the left button return at once.
        /// </summary>
        private void OnPreviewMouseMove_Static(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed) return;
                this.m_bUsingPicker = true;
                ColorElements StaticColor = this.ucColorPicker_Static.HSLtoRGB(this.slider_S.Value, slider_B.Value);
                this.ucColorR_Static.setValue(Convert.ToInt32(StaticColor.R));
                this.ucColorG_Static.setValue(Convert.ToInt32(StaticColor.G));
                this.ucColorB_Static.setValue(Convert.ToInt32(StaticColor.B));
                this.SetHSLParamsFromRGB(Convert.ToInt32(StaticColor.R), Convert.ToInt32(StaticColor.G), Convert.ToInt32(StaticColor.B));
                this.m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Ends a user drag on the saturation slider, so later value changes made from code are
        /// ignored by slider_S_ValueChanged.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown = false;
        }

        /// <summary>
        /// Set in the tunnelling preview phase, so the flag is already true when the slider raises
        /// ValueChanged for this click.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown = true;
        }

        /// <summary>
        /// Reacts only to user clicks or drags (m_sliderS_LMouseDown). It parses the hue from the H
        /// box's text and converts that hue, the new saturation and the current brightness to RGB,
        /// then refreshes the hue text and gradients. If the H text does not parse, nothing changes
        /// and Save is left as it was.
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (m_sliderS_LMouseDown)
            {
                double dTempHue;
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out dTempHue))
                    return;
                this.SetRGBParamsFromHSL(dTempHue, this.slider_S.Value, slider_B.Value);
                int iTempHue = Convert.ToInt32(dTempHue);
                this.TbStaticHue.Text = Convert.ToString(iTempHue);
                this.GradientSlider();
                // A gray result (R = G = B, for example 128,128,128) disables the picker and hides
                // its marker circle; any other result enables them again.
                if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                {
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Static.IsEnabled = true;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                }
                this.BtnSave.IsEnabled = true;
            }
        }

        /// <summary>
        /// Ends a user drag on the brightness slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown = false;
        }

        /// <summary>
        /// Set in the preview phase, before the slider raises ValueChanged for the click.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown = true;
        }

        /// <summary>
        /// Brightness counterpart of slider_S_ValueChanged, with one extra rule for the saturation
        /// slider. Pure white (255,255,255) or pure black (0,0,0) disables the saturation slider as
        /// well as the picker. Any other color enables the saturation slider again, and the picker
        /// then follows the gray test. Example: dragging to 0,0,0 disables slider_S, the picker and
        /// its circle; moving back to 40,10,10 enables all three.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (m_sliderB_LMouseDown)
            {
                double dTempHue;
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out dTempHue))
                    return;
                this.SetRGBParamsFromHSL(dTempHue, this.slider_S.Value, slider_B.Value);
                int iTempHue = Convert.ToInt32(dTempHue);
                this.TbStaticHue.Text = Convert.ToString(iTempHue);
                this.GradientSlider();
                if (this.ucColorR_Static.getValue() == 255 && this.ucColorG_Static.getValue() == 255 && this.ucColorB_Static.getValue() == 255)
                {
                    this.slider_S.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Static.getValue() == 0 && this.ucColorG_Static.getValue() == 0 && this.ucColorB_Static.getValue() == 0)
                {
                    this.slider_S.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                this.BtnSave.IsEnabled = true;
            }
        }

        /// <summary>
        /// Any change of static brightness button marks the panel as edited.
        /// </summary>
        private void StaticBrightness_Checked(object sender, RoutedEventArgs e)
        {
            this.BtnSave.IsEnabled = true;
        }

        //Breathing
        private void OnTextChanged_Breathing(object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Breathing counterpart of OnTextChanged_Static, with two differences. Checking is
            // gated by the public m_bBreathingClick flag instead of m_bUsingPicker; that flag
            // starts true, which skips the checks. The range check also tests only the Y of the
            // picker position, not the X band.
            try
            {
                if (this.m_bLoadProfile)
                    this.BtnSave.IsEnabled = true;

                this.GradientSlider();

                if (!this.m_bBreathingClick)
                {
                    if (this.ucColorR_Breathing.getValue() < 0 || this.ucColorG_Breathing.getValue() < 0 || this.ucColorB_Breathing.getValue() < 0)
                    {
                        this.ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                        this.ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                        this.ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                    }
                    Point point = this.ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    // Y must lie between 0 and the triangle grid height; X is not checked for
                    // breathing.
                    if (point.Y >= 0 && (point.Y <= this.ucColorPicker_Breathing.TriangleGrid.Height))
                    {
                        m_iLastColorR_Breathing = this.ucColorR_Breathing.getValue();
                        m_iLastColorG_Breathing = this.ucColorG_Breathing.getValue();
                        m_iLastColorB_Breathing = this.ucColorB_Breathing.getValue();
                    }
                    else
                    {
                        if (this.ucColorR_Breathing.bDoNotTriggerTextChange) return;
                        this.ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                        this.ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                        this.ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                    }
                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[CybeLio][Lighting][OnTextChanged_Breathing] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Breathing version of OnMouseLeftButtonDown_Static. It raises the shared m_bUsingPicker,
        /// which OnTextChanged_Breathing does not read.
        /// </summary>
        private void OnMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                this.m_bUsingPicker = true;
                ColorElements BreathingColor = this.ucColorPicker_Breathing.HSLtoRGB(this.slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                this.ucColorR_Breathing.setValue(Convert.ToInt32(BreathingColor.R));
                this.ucColorG_Breathing.setValue(Convert.ToInt32(BreathingColor.G));
                this.ucColorB_Breathing.setValue(Convert.ToInt32(BreathingColor.B));
                this.SetHSLParamsFromRGB(Convert.ToInt32(BreathingColor.R), Convert.ToInt32(BreathingColor.G), Convert.ToInt32(BreathingColor.B));
                this.m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_Breathing] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Breathing drag handler; it acts only while the left button is held.
        /// </summary>
        private void OnPreviewMouseMove_Breathing(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed) return;
                this.m_bUsingPicker = true;
                ColorElements BreathingColor = this.ucColorPicker_Breathing.HSLtoRGB(this.slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                this.ucColorR_Breathing.setValue(Convert.ToInt32(BreathingColor.R));
                this.ucColorG_Breathing.setValue(Convert.ToInt32(BreathingColor.G));
                this.ucColorB_Breathing.setValue(Convert.ToInt32(BreathingColor.B));
                this.SetHSLParamsFromRGB(Convert.ToInt32(BreathingColor.R), Convert.ToInt32(BreathingColor.G), Convert.ToInt32(BreathingColor.B));
                this.m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_Breathing] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Starts a user drag on the breathing saturation slider, in the preview phase before
        /// ValueChanged.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Breathing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing saturation handler. It follows the same steps as slider_S_ValueChanged with
        /// the breathing boxes, sliders and picker, and reads the hue from the breathing H box.
        /// </summary>
        private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Breathing)
            {
                double dTempHue;
                if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out dTempHue))
                    return;
                this.SetRGBParamsFromHSL(dTempHue, this.slider_Saturation_Breathing.Value, this.slider_Brighness_Breathing.Value);
                int iTempHue = Convert.ToInt32(dTempHue);
                this.TbBreathingHue.Text = Convert.ToString(iTempHue);
                this.GradientSlider();
                // A gray result disables the breathing picker and hides its circle; any other
                // color enables them.
                if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                {
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Breathing.IsEnabled = true;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                }
                this.BtnSave.IsEnabled = true;
            }
        }

        /// <summary>
        /// Starts a user drag on the breathing brightness slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Breathing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Same rules as slider_B_ValueChanged for the breathing panel. White or black disables the
        /// saturation slider and the picker; other colors enable the slider again and apply the
        /// gray test to the picker.
        /// </summary>
        private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Breathing)
            {
                double dTempHue;
                if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out dTempHue))
                    return;
                this.SetRGBParamsFromHSL(dTempHue, this.slider_Saturation_Breathing.Value, this.slider_Brighness_Breathing.Value);
                int iTempHue = Convert.ToInt32(dTempHue);
                this.TbBreathingHue.Text = Convert.ToString(iTempHue);
                this.GradientSlider();
                if (this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255)
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0)
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                this.BtnSave.IsEnabled = true;
            }
        }

        /// <summary>
        /// Marks the breathing panel as edited.
        /// </summary>
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            this.BtnSave.IsEnabled = true;
        }

        //ColorCycle
        private void ColorCycleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // SetEffect reads only the brightness buttons for color cycle, so a change here just
            // enables Save.
            try
            {
                this.BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[EVSATEC][Lighting][ColorCycleBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reactive counterpart of OnTextChanged_Breathing. It is gated by m_bReactiveClick and
        /// checks only the Y range, and its restore point starts at 0,0,0 rather than red.
        /// </summary>
        private void OnTextChanged_Reactive(object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                if (this.m_bLoadProfile)
                    this.BtnSave.IsEnabled = true;

                this.GradientSlider();

                if (!this.m_bReactiveClick)
                {
                    if (this.ucColorR_Reactive.getValue() < 0 || this.ucColorG_Reactive.getValue() < 0 || this.ucColorB_Reactive.getValue() < 0)
                    {
                        this.ucColorR_Reactive.setValue(m_iLastColorR_Reactive);
                        this.ucColorG_Reactive.setValue(m_iLastColorG_Reactive);
                        this.ucColorB_Reactive.setValue(m_iLastColorB_Reactive);
                    }
                    Point point = this.ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                    // Only Y is range-checked, as for breathing.
                    if (point.Y >= 0 && (point.Y <= this.ucColorPicker_Reactive.TriangleGrid.Height))
                    {
                        m_iLastColorR_Reactive = this.ucColorR_Reactive.getValue();
                        m_iLastColorG_Reactive = this.ucColorG_Reactive.getValue();
                        m_iLastColorB_Reactive = this.ucColorB_Reactive.getValue();
                    }
                    else
                    {
                        if (this.ucColorR_Reactive.bDoNotTriggerTextChange) return;
                        this.ucColorR_Reactive.setValue(m_iLastColorR_Reactive);
                        this.ucColorG_Reactive.setValue(m_iLastColorG_Reactive);
                        this.ucColorB_Reactive.setValue(m_iLastColorB_Reactive);
                    }
                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[CybeLio][Lighting][OnTextChanged_Reactive] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reactive version of the picker click: slider values go through HSLtoRGB into the
        /// reactive boxes, then SetHSLParamsFromRGB runs.
        /// </summary>
        private void OnMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                this.m_bUsingPicker = true;
                ColorElements ReactiveColor = this.ucColorPicker_Reactive.HSLtoRGB(this.slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                this.ucColorR_Reactive.setValue(Convert.ToInt32(ReactiveColor.R));
                this.ucColorG_Reactive.setValue(Convert.ToInt32(ReactiveColor.G));
                this.ucColorB_Reactive.setValue(Convert.ToInt32(ReactiveColor.B));
                this.SetHSLParamsFromRGB(Convert.ToInt32(ReactiveColor.R), Convert.ToInt32(ReactiveColor.G), Convert.ToInt32(ReactiveColor.B));
                this.m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_Reactive] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reactive drag handler; it acts only while the left button is held.
        /// </summary>
        private void OnPreviewMouseMove_Reactive(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed) return;
                this.m_bUsingPicker = true;
                ColorElements ReactiveColor = this.ucColorPicker_Reactive.HSLtoRGB(this.slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                this.ucColorR_Reactive.setValue(Convert.ToInt32(ReactiveColor.R));
                this.ucColorG_Reactive.setValue(Convert.ToInt32(ReactiveColor.G));
                this.ucColorB_Reactive.setValue(Convert.ToInt32(ReactiveColor.B));
                this.SetHSLParamsFromRGB(Convert.ToInt32(ReactiveColor.R), Convert.ToInt32(ReactiveColor.G), Convert.ToInt32(ReactiveColor.B));
                this.m_bUsingPicker = false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_Reactive] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Starts a user drag on the reactive saturation slider, in the preview phase.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Reactive = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Reactive = false;
        }

        /// <summary>
        /// Reactive saturation handler. It follows the same steps as slider_S_ValueChanged with the
        /// reactive controls and reads the hue from the reactive H box; unparseable hue text leaves
        /// everything unchanged.
        /// </summary>
        private void slider_Saturation_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Reactive)
            {
                double dTempHue;
                if (!double.TryParse(this.ucColorH_Reactive.tbColor.Text, out dTempHue))
                    return;
                this.SetRGBParamsFromHSL(dTempHue, this.slider_Saturation_Reactive.Value, this.slider_Brighness_Reactive.Value);
                int iTempHue = Convert.ToInt32(dTempHue);
                this.TbReactiveHue.Text = Convert.ToString(iTempHue);
                this.GradientSlider();
                if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                {
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Reactive.IsEnabled = true;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                }
                this.BtnSave.IsEnabled = true;
            }
        }

        /// <summary>
        /// Starts a user drag on the reactive brightness slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Reactive = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Reactive = false;
        }

        /// <summary>
        /// Reactive brightness handler with the same white, black and gray rules as
        /// slider_B_ValueChanged.
        /// </summary>
        private void slider_Brighness_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Reactive)
            {
                double dTempHue;
                if (!double.TryParse(this.ucColorH_Reactive.tbColor.Text, out dTempHue))
                    return;
                this.SetRGBParamsFromHSL(dTempHue, this.slider_Saturation_Reactive.Value, this.slider_Brighness_Reactive.Value);
                int iTempHue = Convert.ToInt32(dTempHue);
                this.TbReactiveHue.Text = Convert.ToString(iTempHue);
                this.GradientSlider();
                if (this.ucColorR_Reactive.getValue() == 255 && this.ucColorG_Reactive.getValue() == 255 && this.ucColorB_Reactive.getValue() == 255)
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Reactive.getValue() == 0 && this.ucColorG_Reactive.getValue() == 0 && this.ucColorB_Reactive.getValue() == 0)
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Reactive.IsEnabled = true;
                    if (this.ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        this.ucColorPicker_Reactive.IsEnabled = false;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Reactive.IsEnabled = true;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                this.BtnSave.IsEnabled = true;
            }
        }

        /// <summary>
        /// Marks the reactive panel as edited.
        /// </summary>
        private void ReactiveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            this.BtnSave.IsEnabled = true;
        }

        //RGB Buttons
        private void rgbButton_Click(object sender, RoutedEventArgs e)
        {

            // Shared handler for the red, green and blue preset buttons of the static, breathing
            // and reactive panels; the sender decides the panel and the color. Each branch writes
            // RGB and HSL with the R box's suppress flag raised and sets saturation 1 and
            // brightness 0.5 on the sliders. It then has SetHSLParamsFromRGB recompute HSL for the
            // panel at cbEffect's current index, repaints the gradients and applies the white,
            // black and gray enabling rules.
            this.m_bColorPicker = true;
            // Red preset, hue 0. Traced through the checks below, 255,0,0 is neither white, black
            // nor gray, so the saturation slider and picker end up enabled and the circle visible.
            if (sender == this.BtnStaticImglight_r)
            {
                this.ucColorR_Static.bDoNotTriggerTextChange = true;
                this.ucColorR_Static.setValue(255);
                this.ucColorG_Static.setValue(0);
                this.ucColorB_Static.setValue(0);
                this.ucColorH_Static.setValue(0);
                this.ucColorS_Static.setValue(1);
                this.ucColorL_Static.setValue(0.5);
                this.slider_S.Value = 1;
                this.slider_B.Value = 0.5;
                ColorElements StaticColorPickerR = this.ucColorPicker_Static.HSLtoRGB(1, 0.5);
                // Recomputes HSL from 255,0,0 for the panel at cbEffect's current index. When that
                // is the static panel, it rewrites the values just set directly.
                this.SetHSLParamsFromRGB(255, 0, 0);
                this.GradientSlider();
                if (this.ucColorR_Static.getValue() == 255 && this.ucColorG_Static.getValue() == 255 && this.ucColorB_Static.getValue() == 255)
                {
                    this.slider_S.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Static.getValue() == 0 && this.ucColorG_Static.getValue() == 0 && this.ucColorB_Static.getValue() == 0)
                {
                    this.slider_S.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_S.IsEnabled = true;
                    if (this.ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                // Lowered only after every write, so the text handlers' revert branch stays off
                // throughout the branch.
                this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Green preset, hue 120. The branches use separate ifs rather than else, but a sender
            // matches only one button.
            if (sender == this.BtnStaticImglight_g)
            {
                this.ucColorR_Static.bDoNotTriggerTextChange = true;
                this.ucColorR_Static.setValue(0);
                this.ucColorG_Static.setValue(255);
                this.ucColorB_Static.setValue(0);
                this.ucColorH_Static.setValue(120);
                this.ucColorS_Static.setValue(1);
                this.ucColorL_Static.setValue(0.5);
                this.slider_S.Value = 1;
                this.slider_B.Value = 0.5;
                ColorElements StaticColorPickerG = this.ucColorPicker_Static.HSLtoRGB(1, 0.5);
                this.SetHSLParamsFromRGB(0, 255, 0);
                this.GradientSlider();
                if (this.ucColorR_Static.getValue() == 255 && this.ucColorG_Static.getValue() == 255 && this.ucColorB_Static.getValue() == 255)
                {
                    this.slider_S.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Static.getValue() == 0 && this.ucColorG_Static.getValue() == 0 && this.ucColorB_Static.getValue() == 0)
                {
                    this.slider_S.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_S.IsEnabled = true;
                    if (this.ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Blue preset, hue 240, with the same steps.
            if (sender == this.BtnStaticImglight_b)
            {
                this.ucColorR_Static.bDoNotTriggerTextChange = true;
                this.ucColorR_Static.setValue(0);
                this.ucColorG_Static.setValue(0);
                this.ucColorB_Static.setValue(255);
                this.ucColorH_Static.setValue(240);
                this.ucColorS_Static.setValue(1);
                this.ucColorL_Static.setValue(0.5);
                this.slider_S.Value = 1;
                this.slider_B.Value = 0.5;
                ColorElements StaticColorPickerB = this.ucColorPicker_Static.HSLtoRGB(1, 0.5);
                this.SetHSLParamsFromRGB(0, 0, 255);
                this.GradientSlider();
                if (this.ucColorR_Static.getValue() == 255 && this.ucColorG_Static.getValue() == 255 && this.ucColorB_Static.getValue() == 255)
                {
                    this.slider_S.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Static.getValue() == 0 && this.ucColorG_Static.getValue() == 0 && this.ucColorB_Static.getValue() == 0)
                {
                    this.slider_S.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_S.IsEnabled = true;
                    if (this.ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // The breathing presets repeat the static steps on the breathing boxes and sliders,
            // starting with red at hue 0.
            if (sender == this.BtnBreathingImglight_r)
            {
                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                this.ucColorR_Breathing.setValue(255);
                this.ucColorG_Breathing.setValue(0);
                this.ucColorB_Breathing.setValue(0);
                this.ucColorH_Breathing.setValue(0);
                this.ucColorS_Breathing.setValue(1);
                this.ucColorL_Breathing.setValue(0.5);
                this.slider_Saturation_Breathing.Value = 1;
                this.slider_Brighness_Breathing.Value = 0.5;
                ColorElements BreathingColorPickerR = this.ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                this.SetHSLParamsFromRGB(255, 0, 0);
                this.GradientSlider();
                if (this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255)
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0)
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Breathing.IsEnabled = true;
                    if (this.ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            // Breathing green preset, hue 120.
            if (sender == this.BtnBreathingImglight_g)
            {
                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                this.ucColorR_Breathing.setValue(0);
                this.ucColorG_Breathing.setValue(255);
                this.ucColorB_Breathing.setValue(0);
                this.ucColorH_Breathing.setValue(120);
                this.ucColorS_Breathing.setValue(1);
                this.ucColorL_Breathing.setValue(0.5);
                this.slider_Saturation_Breathing.Value = 1;
                this.slider_Brighness_Breathing.Value = 0.5;
                ColorElements BreathingColorPickerG = this.ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                this.SetHSLParamsFromRGB(0, 255, 0);
                this.GradientSlider();
                if (this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255)
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0)
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Breathing.IsEnabled = true;
                    if (this.ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            // Breathing blue preset, hue 240.
            if (sender == this.BtnBreathingImglight_b)
            {
                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                this.ucColorR_Breathing.setValue(0);
                this.ucColorG_Breathing.setValue(0);
                this.ucColorB_Breathing.setValue(255);
                this.ucColorH_Breathing.setValue(240);
                this.ucColorS_Breathing.setValue(1);
                this.ucColorL_Breathing.setValue(0.5);
                this.slider_Saturation_Breathing.Value = 1;
                this.slider_Brighness_Breathing.Value = 0.5;
                ColorElements BreathingColorPickerB = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                this.SetHSLParamsFromRGB(0, 0, 255);
                this.GradientSlider();
                if (this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255)
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0)
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Breathing.IsEnabled = true;
                    if (this.ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            //Reactive
            if (sender == this.BtnReactiveImglight_r)
            {
                // The reactive presets follow the same pattern on the reactive controls, starting
                // with red at hue 0.
                this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                this.ucColorR_Reactive.setValue(255);
                this.ucColorG_Reactive.setValue(0);
                this.ucColorB_Reactive.setValue(0);
                this.ucColorH_Reactive.setValue(0);
                this.ucColorS_Reactive.setValue(1);
                this.ucColorL_Reactive.setValue(0.5);
                this.slider_Saturation_Reactive.Value = 1;
                this.slider_Brighness_Reactive.Value = 0.5;
                ColorElements ReactiveColorPickerR = this.ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                this.SetHSLParamsFromRGB(255, 0, 0);
                this.GradientSlider();
                if (this.ucColorR_Reactive.getValue() == 255 && this.ucColorG_Reactive.getValue() == 255 && this.ucColorB_Reactive.getValue() == 255)
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Reactive.getValue() == 0 && this.ucColorG_Reactive.getValue() == 0 && this.ucColorB_Reactive.getValue() == 0)
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Reactive.IsEnabled = true;
                    if (this.ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        this.ucColorPicker_Reactive.IsEnabled = false;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Reactive.IsEnabled = true;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            // Reactive green preset, hue 120.
            if (sender == this.BtnReactiveImglight_g)
            {
                this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                this.ucColorR_Reactive.setValue(0);
                this.ucColorG_Reactive.setValue(255);
                this.ucColorB_Reactive.setValue(0);
                this.ucColorH_Reactive.setValue(120);
                this.ucColorS_Reactive.setValue(1);
                this.ucColorL_Reactive.setValue(0.5);
                this.slider_Saturation_Reactive.Value = 1;
                this.slider_Brighness_Reactive.Value = 0.5;
                ColorElements ReactiveColorPickerG = this.ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                this.SetHSLParamsFromRGB(0, 255, 0);
                this.GradientSlider();
                if (this.ucColorR_Reactive.getValue() == 255 && this.ucColorG_Reactive.getValue() == 255 && this.ucColorB_Reactive.getValue() == 255)
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Reactive.getValue() == 0 && this.ucColorG_Reactive.getValue() == 0 && this.ucColorB_Reactive.getValue() == 0)
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Reactive.IsEnabled = true;
                    if (this.ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        this.ucColorPicker_Reactive.IsEnabled = false;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Reactive.IsEnabled = true;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            // Reactive blue preset, hue 240.
            if (sender == this.BtnReactiveImglight_b)
            {
                this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                this.ucColorR_Reactive.setValue(0);
                this.ucColorG_Reactive.setValue(0);
                this.ucColorB_Reactive.setValue(255);
                this.ucColorH_Reactive.setValue(240);
                this.ucColorS_Reactive.setValue(1);
                this.ucColorL_Reactive.setValue(0.5);
                this.slider_Saturation_Reactive.Value = 1;
                this.slider_Brighness_Reactive.Value = 0.5;
                ColorElements ReactiveColorPickerB = ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                this.SetHSLParamsFromRGB(0, 0, 255);
                this.GradientSlider();
                if (this.ucColorR_Reactive.getValue() == 255 && this.ucColorG_Reactive.getValue() == 255 && this.ucColorB_Reactive.getValue() == 255)
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (this.ucColorR_Reactive.getValue() == 0 && this.ucColorG_Reactive.getValue() == 0 && this.ucColorB_Reactive.getValue() == 0)
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Reactive.IsEnabled = true;
                    if (this.ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        this.ucColorPicker_Reactive.IsEnabled = false;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Reactive.IsEnabled = true;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
        }

        /// <summary>
        /// Repaints the tracks of the saturation and brightness sliders for the selected effect: 0
        /// static, 1 breathing, 3 reactive. Color cycle and -1 get no repaint. Each track is a
        /// diagonal LinearGradientBrush from white (saturation) or black (brightness) to the
        /// current RGB color at the slider's position, then grey 60,60,60 to the end.
        /// </summary>
        public void GradientSlider()
        {
            try
            {
                //----static------
                if (this.cbEffect.SelectedIndex == 0)
                {
                    double dSGapIndex;
                    double dBGapIndex;
                    // An offset is added to the stop position by band. Below 0.35 it adds 0.07,
                    // from 0.35 to under 0.65 it adds 0.03, and at 0.65 or above it adds nothing.
                    // Example: saturation 0.2 puts the color-to-grey edge at 0.27, 0.5 puts it at
                    // 0.53 and 0.8 puts it at 0.8.
                    if (this.slider_S.Value >= 0 && this.slider_S.Value < 0.35)
                        dSGapIndex = 0.07;
                    else if (this.slider_S.Value >= 0.35 && this.slider_S.Value < 0.65)
                        dSGapIndex = 0.03;
                    else
                        dSGapIndex = 0.00;
                    if (this.slider_B.Value >= 0 && this.slider_B.Value < 0.35)
                        dBGapIndex = 0.07;
                    else if (this.slider_B.Value >= 0.35 && this.slider_B.Value < 0.65)
                        dBGapIndex = 0.03;
                    else
                        dBGapIndex = 0.00;
                    //saturation
                    LinearGradientBrush bgStaticGradientS = new LinearGradientBrush();
                    LinearGradientBrush bgStaticGradientB = new LinearGradientBrush();
                    // Relative start (0,0) and end (1,1) run the gradient diagonally across the
                    // rectangle's bounds.
                    bgStaticGradientS.StartPoint = new Point(0, 0);
                    bgStaticGradientS.EndPoint = new Point(1, 1);
                    bgStaticGradientS.GradientStops.Add(new GradientStop(Colors.White, 0));
                    // Convert.ToByte throws OverflowException for a channel outside 0–255. The
                    // catch below then logs it, and no further brush is applied.
                    bgStaticGradientS.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Static.getValue()), Convert.ToByte(this.ucColorG_Static.getValue()), Convert.ToByte(this.ucColorB_Static.getValue())), this.slider_S.Value + dSGapIndex));
                    // Same offset as the color stop, so the change to grey is a sharp edge rather
                    // than a blend.
                    bgStaticGradientS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_S.Value + dSGapIndex));
                    bgStaticGradientS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    // The rectangle is found by name inside the slider's control template. If the
                    // template has not been applied or has no RectSlider, rect is null, the next
                    // line throws and the error is only logged.
                    rect = slider_S.Template.FindName("RectSlider", slider_S) as Rectangle;
                    rect.Fill = bgStaticGradientS;
                    //brightness
                    bgStaticGradientB.StartPoint = new Point(0, 0);
                    bgStaticGradientB.EndPoint = new Point(1, 1);
                    // The brightness track starts from black instead of white; otherwise its stops
                    // mirror the saturation track.
                    bgStaticGradientB.GradientStops.Add(new GradientStop(Colors.Black, 0));
                    bgStaticGradientB.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + dBGapIndex));
                    bgStaticGradientB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B.Value + dBGapIndex));
                    bgStaticGradientB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = slider_B.Template.FindName("RectSlider", slider_B) as Rectangle;
                    rect.Fill = bgStaticGradientB;
                }

                //----breathing----
                if (this.cbEffect.SelectedIndex == 1)
                {
                    // Breathing uses the same thresholds and stops with its own sliders and RGB
                    // boxes.
                    double dSGapIndex;
                    double dBGapIndex;
                    if (this.slider_Saturation_Breathing.Value >= 0 && this.slider_Saturation_Breathing.Value < 0.35)
                        dSGapIndex = 0.07;
                    else if (this.slider_Saturation_Breathing.Value >= 0.35 && this.slider_Saturation_Breathing.Value < 0.65)
                        dSGapIndex = 0.03;
                    else
                        dSGapIndex = 0.00;
                    if (this.slider_Brighness_Breathing.Value >= 0 && this.slider_Brighness_Breathing.Value < 0.35)
                        dBGapIndex = 0.07;
                    else if (this.slider_Brighness_Breathing.Value >= 0.35 && this.slider_Brighness_Breathing.Value < 0.65)
                        dBGapIndex = 0.03;
                    else
                        dBGapIndex = 0.00;
                    //saturation
                    LinearGradientBrush bgBreathingGradientS = new LinearGradientBrush();
                    LinearGradientBrush bgBreathingGradientB = new LinearGradientBrush();
                    bgBreathingGradientS.StartPoint = new Point(0, 0);
                    bgBreathingGradientS.EndPoint = new Point(1, 1);
                    bgBreathingGradientS.GradientStops.Add(new GradientStop(Colors.White, 0));
                    bgBreathingGradientS.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Breathing.getValue()), Convert.ToByte(this.ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), this.slider_Saturation_Breathing.Value + dSGapIndex));
                    bgBreathingGradientS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Saturation_Breathing.Value + dSGapIndex));
                    bgBreathingGradientS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as Rectangle;
                    rect.Fill = bgBreathingGradientS;
                    //brightness
                    bgBreathingGradientB.StartPoint = new Point(0, 0);
                    bgBreathingGradientB.EndPoint = new Point(1, 1);
                    bgBreathingGradientB.GradientStops.Add(new GradientStop(Colors.Black, 0));
                    bgBreathingGradientB.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + dBGapIndex));
                    bgBreathingGradientB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Breathing.Value + dBGapIndex));
                    bgBreathingGradientB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as Rectangle;
                    rect.Fill = bgBreathingGradientB;
                }

                //----Reactive----
                if (this.cbEffect.SelectedIndex == 3)
                {
                    // Reactive uses the same thresholds and stops with its own sliders and RGB
                    // boxes.
                    double dSGapIndex;
                    double dBGapIndex;
                    if (this.slider_Saturation_Reactive.Value >= 0 && this.slider_Saturation_Reactive.Value < 0.35)
                        dSGapIndex = 0.07;
                    else if (this.slider_Saturation_Reactive.Value >= 0.35 && this.slider_Saturation_Reactive.Value < 0.65)
                        dSGapIndex = 0.03;
                    else
                        dSGapIndex = 0.00;
                    if (this.slider_Brighness_Reactive.Value >= 0 && this.slider_Brighness_Reactive.Value < 0.35)
                        dBGapIndex = 0.07;
                    else if (this.slider_Brighness_Reactive.Value >= 0.35 && this.slider_Brighness_Reactive.Value < 0.65)
                        dBGapIndex = 0.03;
                    else
                        dBGapIndex = 0.00;
                    //saturation
                    LinearGradientBrush bgReactiveGradientS = new LinearGradientBrush();
                    LinearGradientBrush bgReactiveGradientB = new LinearGradientBrush();
                    bgReactiveGradientS.StartPoint = new Point(0, 0);
                    bgReactiveGradientS.EndPoint = new Point(1, 1);
                    bgReactiveGradientS.GradientStops.Add(new GradientStop(Colors.White, 0));
                    bgReactiveGradientS.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Saturation_Reactive.Value + dSGapIndex));
                    bgReactiveGradientS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Reactive.Value + dSGapIndex));
                    bgReactiveGradientS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as Rectangle;
                    rect.Fill = bgReactiveGradientS;
                    //brightness
                    bgReactiveGradientB.StartPoint = new Point(0, 0);
                    bgReactiveGradientB.EndPoint = new Point(1, 1);
                    bgReactiveGradientB.GradientStops.Add(new GradientStop(Colors.Black, 0));
                    bgReactiveGradientB.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(this.ucColorB_Reactive.getValue())), this.slider_Brighness_Reactive.Value + dBGapIndex));
                    bgReactiveGradientB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Brighness_Reactive.Value + dBGapIndex));
                    bgReactiveGradientB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as Rectangle;
                    rect.Fill = bgReactiveGradientB;
                }
            }
            catch (Exception ex)
            {
                // A failure here only stops the repaint; the color values in the boxes are
                // unaffected.
                Lighting.OutputDebugString("[EVSATEC][Lighting][GradientSlider] Exception: " + ex.Message.ToString());
            }
        }
    }
}
