/*
 * Edits per-area LED effects and writes them to the device through Protocol. When the page becomes
 * visible, a device snapshot is read into m_effectInfo. The LoadEffectSettings_* loaders then copy
 * the logo, wheel or base values into one shared set of brightness radios and RGB/HSL controls per
 * effect. Edits from the RGB boxes, colour picker, preset buttons and sliders are kept consistent
 * by SetHSLParamsFromRGB and SetRGBParamsFromHSL, which act on whichever effect cbEffect selects.
 * The R-field flags, picker guards and slider mouse-down flags keep these paths from feeding back
 * into each other. SetEffect sends the choice, saves the profile and rereads the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows.Shapes;

namespace P506
{
    /// <summary>
    /// Lighting.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Lighting : UserControl
    {
        // List of Lighting Effect Mode
        public static string[] EFFECT = { "Static", "Breathing", "Color Cycle", "Reactive" };

        // Lighting Setting Information
        private EffectInfo m_effectInfo;

        // Current User Control
        private static Lighting m_instance;

        // Dll Inmport
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        // Get Current Instance
        public static Lighting getInstance()
        {
            // Creates an instance on the first call. The constructor also stores itself in
            // m_instance, so after any construction this returns the most recently built control
            // rather than making another. Code that reaches the page through getInstance therefore
            // depends on which Lighting object was built last.
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        #region Variables

        /// <summary>
        /// Scratch reference reused by GradientSlider. Each repaint overwrites it with one slider
        /// template's rectangle after another, so afterwards it only points at the last bar
        /// painted. Nothing depends on it keeping an earlier value.
        /// </summary>
        private Rectangle rect = new Rectangle();

        // Check Flag of LMouseDown for 'Staic' slider
        private bool m_sliderS_LMouseDown = false;
        /// <summary>
        /// Both flags are set by the slider's PreviewMouseLeftButtonDown handler and cleared on
        /// button up. The matching ValueChanged handler converts HSL to RGB only while its flag is
        /// true. Slider Value writes made in code, such as those in SetHSLParamsFromRGB or the
        /// preset buttons, therefore change the slider without rewriting the colour.
        /// </summary>
        private bool m_sliderB_LMouseDown = false;

        // Check Flag of LMouseDown for 'Breathing' slider
        private bool m_sliderS_LMouseDown_Breathing = false;
        /// <summary>
        /// Same press/release gating as the Static flags, here for the Breathing saturation and
        /// brightness sliders, read by slider_Saturation_Breathing_ValueChanged and
        /// slider_Brighness_Breathing_ValueChanged.
        /// </summary>
        private bool m_sliderB_LMouseDown_Breathing = false;

        // Check Flag of LMouseDown for 'Comet' slider
        private bool m_sliderS_LMouseDown_Comet = false;
        private bool m_sliderB_LMouseDown_Comet = false;

        // Check Flag of LMouseDown for 'Reactive' slider
        private bool m_sliderS_LMouseDown_Reactive = false;
        /// <summary>
        /// Same press/release gating for the Reactive saturation and brightness sliders.
        /// </summary>
        private bool m_sliderB_LMouseDown_Reactive = false;

        // Check Flag of LMouseDown for 'Battery_Mode' slider
        private bool m_sliderS_LMouseDown_Battery_Mode = false;
        private bool m_sliderB_LMouseDown_Battery_Mode = false;

        // Check Flag to Use Color Picker
        private bool m_bUsingStaticColorPicker = false;
        /// <summary>
        /// Picker guards. Each is true only while a picker mouse handler writes the RGB fields.
        /// During that time the matching TextChanged handler repaints the bars and returns at once,
        /// skipping the negative check, the bounds test and the revert for values the picker itself
        /// produced.
        /// </summary>
        private bool m_bUsingBreathingColorPicker = false;
        private bool m_bUsingCometColorPicker = false;
        private bool m_bUsingReactiveColorPicker = false;
        private bool m_bUsingBattery_ModeColorPicker = false;

        // Last Color
        private int m_iLastStaticColorR = 0;
        /// <summary>
        /// The last colour that passed the bounds test in StaticColorNumUpDown_TextChanged. A
        /// negative or out-of-bounds entry is put back to these values. They start at 0,0,0, so a
        /// revert that happens before any colour was accepted yields black.
        /// </summary>
        private int m_iLastStaticColorG = 0;
        private int m_iLastStaticColorB = 0;

        /// <summary>
        /// Breathing counterpart of the last accepted Static colour, read and written only by
        /// BreathingColorNumUpDown_TextChanged.
        /// </summary>
        private int m_iLastBreathingColorR = 0;
        private int m_iLastBreathingColorG = 0;
        private int m_iLastBreathingColorB = 0;

        private int m_iLastCometColorR = 0;
        private int m_iLastCometColorG = 0;
        private int m_iLastCometColorB = 0;

        /// <summary>
        /// Reactive counterpart, read and written only by ReactiveColorNumUpDown_TextChanged.
        /// </summary>
        private int m_iLastReactiveColorR = 0;
        private int m_iLastReactiveColorG = 0;
        private int m_iLastReactiveColorB = 0;

        private int m_iLastBattery_ModeColorR = 0;
        private int m_iLastBattery_ModeColorG = 0;
        private int m_iLastBattery_ModeColorB = 0;

        /// <summary>
        /// Placeholders only. CreateAreaEffect replaces all three with the TextBlocks found inside
        /// the area check boxes' templates and sets their localised text.
        /// </summary>
        public TextBlock TbAreaBase = new TextBlock();
        public TextBlock TbAreaScroll = new TextBlock();
        public TextBlock TbAreaLogo = new TextBlock();

        private bool m_bUsingPicker = false;
        private bool m_bLoadProfile = false;

        /// <summary>
        /// Public flag. A preset colour button sets it to true, and any saturation or brightness
        /// slider value change sets it back to false, whether or not the slider is being dragged.
        /// </summary>
        public bool m_bColorPicker = false;

        private bool m_bProcessingEffect = false;

        private bool m_bLoadDefault = false;
        #endregion

        // Constructor
        public Lighting()
        {
            // An exception from any step below is only logged. The remaining steps are skipped, so
            // the control can be left partly set up, for example with labels but without default
            // radio choices.
            try
            {
                // Initialize Component
                InitializeComponent();

                // Create Event for this User Control
                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // Stored before the helpers run, so getInstance returns this object even if a
                // later step throws.
                m_instance = this;
                // Labels the per-effect RGB fields and attaches the TextChanged handlers that
                // validate typed colours against the picker bounds.
                CreateColorNumUpDown();
                // Must follow InitializeComponent, because it expands the area check boxes'
                // templates to reach their TextBlocks.
                CreateAreaEffect();
                // Besides the RGB labels, this helper is the only place the Static H, S and L
                // fields are labelled.
                MakeListView();

                // Base Area CheckBox Set_Check
                CkLogoArea.IsChecked = true;
                // Each effect starts on its 100% brightness radio, the same values LoadDefaultUI
                // restores.
                RBtnStaticBrightness_100.IsChecked = true;
                RBtnBreathingBrightness_100.IsChecked = true;
                RBtnColorCycleBrightness_100.IsChecked = true;
                RBtnReactiveBrightness_100.IsChecked = true;
                // Sync starts checked. LoadEffectSettings later unchecks it when the stored wheel
                // and logo colours differ.
                CkSync.IsChecked = true;
            }
            catch (Exception e)
            {
                // Failures are written to the debugger output through the imported
                // OutputDebugString. Nothing is shown to the user.
                Lighting.OutputDebugString("[P506][Lighting] Exception: " + e.Message);
            }
        }

        // Add Each Effect's Content 
        public void CreateAreaEffect()
        {
            // Templates are applied first because Template.FindName only finds parts once the
            // template has been expanded. Without this the lookups would return null and the Text
            // assignments below would throw.
            CkBaseArea.ApplyTemplate();
            CkLogoArea.ApplyTemplate();
            CkWheelArea.ApplyTemplate();

            // Object Finder
            TbAreaBase = CkBaseArea.Template.FindName("TbAreaBase", CkBaseArea) as TextBlock;
            // The as-casts give null when a template has no TextBlock of that name. The Text
            // writes below then throw, and since CreateAreaEffect has no catch, the exception goes
            // to the caller's catch (the constructor or LoadMultiLanguages).
            TbAreaScroll = CkWheelArea.Template.FindName("TbAreaScroll", CkWheelArea) as TextBlock;
            TbAreaLogo = CkLogoArea.Template.FindName("TbAreaLogo", CkLogoArea) as TextBlock;

            // Each label is looked up in MultiLang for the current MainPage.LANGUAGE_CODE, so
            // calling this again after a language change relabels the three areas.
            TbAreaBase.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Front");       //Base Area Information
            TbAreaScroll.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Scroll Wheel"); //Mouse Wheel Area Information
            TbAreaLogo.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Logo");          //Logo Area Information
        }

        // Effect List Create
        public void CreateEffectList()
        {
            try
            {
                // Relies on cbEffect already holding at least EFFECT.Length items, in the same
                // order as EFFECT. With a shorter list, Items[i] throws and the catch logs it;
                // items before that point keep their new text. Extra items beyond EFFECT.Length
                // are left unchanged.
                for (int i = 0; i < EFFECT.Length; i++)
                {
                    // An entry that is not a ComboBoxItem gives null here, and the Content write
                    // then throws, ending the loop in the same way.
                    ComboBoxItem item = this.cbEffect.Items[i] as ComboBoxItem;
                    item.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, EFFECT[i]);
                }
            }
            catch (Exception e)
            {
                OutputDebugString("[P506][Lighting][CreateEffectList] Exception: " + e.Message);
            }
        }

        // Color Number Creator
        private void CreateColorNumUpDown()
        {
            try
            {
                // Create Color Name
                this.ucColorR_Static.setColorName("R");
                this.ucColorG_Static.setColorName("G");
                this.ucColorB_Static.setColorName("B");

                // Event
                this.ucColorR_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;
                this.ucColorG_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;
                this.ucColorB_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;

                // Create Color Name
                this.ucColorR_Breathing.setColorName("R");
                this.ucColorG_Breathing.setColorName("G");
                this.ucColorB_Breathing.setColorName("B");

                // Event
                this.ucColorR_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
                this.ucColorG_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
                this.ucColorB_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;

                // Create Color Name
                this.ucColorR_ColorCycle.setColorName("R");
                // The Color Cycle fields only get their names here; no TextChanged handler is
                // attached. SetEffect sends fixed per-profile colours for that effect instead of
                // reading these fields.
                this.ucColorG_ColorCycle.setColorName("G");
                this.ucColorB_ColorCycle.setColorName("B");

                // Create Color Name
                this.ucColorR_Reactive.setColorName("R");
                this.ucColorG_Reactive.setColorName("G");
                this.ucColorB_Reactive.setColorName("B");

                // Event
                this.ucColorR_Reactive.TbColor.TextChanged += ReactiveColorNumUpDown_TextChanged;
                this.ucColorG_Reactive.TbColor.TextChanged += ReactiveColorNumUpDown_TextChanged;
                this.ucColorB_Reactive.TbColor.TextChanged += ReactiveColorNumUpDown_TextChanged;
            }
            catch (Exception e)
            {
                OutputDebugString("[P506][Lighting][CreateColorNumUpDown] Exception: " + e.Message);
            }
        }
        //Make List Slider R,G,B>ID
        private void MakeListView(){         
             // Create Color Name
            this.ucColorR_Static.setColorName("R");
            this.ucColorG_Static.setColorName("G");
            this.ucColorB_Static.setColorName("B");
            // Only the Static effect gets H, S and L labels. The Breathing and Reactive H/S/L
            // fields are filled by SetHSLParamsFromRGB and SetRGBParamsFromHSL without being
            // named.
            this.ucColorH_Static.setColorName("H");
            this.ucColorS_Static.setColorName("S");
            this.ucColorL_Static.setColorName("L");

            // Create Color Name
            this.ucColorR_Breathing.setColorName("R");
            this.ucColorG_Breathing.setColorName("G");
            this.ucColorB_Breathing.setColorName("B");

            // Create Color Name
            this.ucColorR_Reactive.setColorName("R");
            this.ucColorG_Reactive.setColorName("G");
            this.ucColorB_Reactive.setColorName("B");

            // Event
            this.ucColorR_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;
            this.ucColorG_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;
            this.ucColorB_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;
            this.ucColorR_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
            this.ucColorG_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
            this.ucColorB_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
            this.ucColorR_Reactive.TbColor.TextChanged += ReactiveColorNumUpDown_TextChanged;
            this.ucColorG_Reactive.TbColor.TextChanged += ReactiveColorNumUpDown_TextChanged;
            this.ucColorB_Reactive.TbColor.TextChanged += ReactiveColorNumUpDown_TextChanged;
        }

        // Multi Languages Setting
        public void LoadMultiLanguages()
        {
            // Every visible label is read again from MultiLang for the current language code, so
            // call this after the code changes.
            TbSync.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Sync all areas");
            TbBrightness.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED BRIGHTNESS");

            LblSaturation.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblBrightness.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");

            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");

            // Area names live inside check-box templates and effect names live in combo items, so
            // their own helpers relabel them.
            CreateAreaEffect();
            CreateEffectList();
        }

        // Control Visible Settings
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only the change to visible reloads. The device snapshot is read again each time
                // the page is shown, which replaces any unsaved edits in the controls with the
                // stored values. Hiding the page does nothing.
                if ((bool)e.NewValue == true)
                {
                    LoadEffectSettings();
                    // Loading changes controls whose handlers enable Save, so Save is disabled
                    // again afterwards to show that nothing is pending.
                    BtnSave.IsEnabled = false;
                    m_bLoadDefault = false;
                }
                else { }
            }
            catch (Exception Excpetion)
            {
                Lighting.OutputDebugString("[P506][Lighting_VisibleChanged] Exception: " + Excpetion.Message);
            }
        }

        // Button Event
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // Load Default
                if (sender == BtnDefault)
                {
                    lock (new object())
                    {
                        LoadDefaultUI();
                    }
                    // The defaults are only shown in the UI here. Nothing reaches the device until
                    // Save is pressed, which is why Save is enabled.
                    BtnSave.IsEnabled = true;

                }

                // Save UI Setting Info To Profile
                if (sender == BtnSave)
                {
                    lock (new object())
                    {
                        SetEffect();
                    }
                    // Reached only if SetEffect returns normally. SetEffect rethrows after
                    // logging, so on failure the catch below logs a second time and Save stays
                    // enabled for another attempt.
                    BtnSave.IsEnabled = false;

                }
            }
            catch (Exception Exception)
            {
                OutputDebugString("[P506][Lighting][Button_Click] Exception: " + Exception.Message);
            }
        }

        // Set Color Value From Color Button
        private void ColorButton_Click(object sender, EventArgs e)
        {
            // Preset buttons set one effect to pure red, green or blue with saturation 1 and
            // lightness 0.5. The branches differ only in which effect's controls they touch and in
            // the hue they store: 0 for red, 120 for green, 240 for blue.
            m_bColorPicker = true;
            // Static Color Red
            if (sender == BtnStaticRed)
            {
                // Only the R field carries the flag. The TextChanged handlers read it on R and
                // keep colours that miss the picker bounds instead of reverting them, so the
                // writes below are not undone part-way through.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(255);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);
                ucColorH_Static.setValue(0);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);
                slider_S.Value = 1;
                // These Value writes leave the colour alone, because the slider ValueChanged
                // handlers only convert while their mouse-down flag is set.
                slider_B.Value = 0.5;

                // Auto Cursor Move        
                ColorElements color = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                // Asks the picker for the colour at saturation 1 and lightness 0.5 and passes it
                // to SetHSLParamsFromRGB. That method updates the H/S/L fields, sliders, hue text
                // and hue wheel of whichever effect cbEffect currently selects, not necessarily
                // the Static one.
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                GradientSlider();

                // White or black disables the saturation slider and hides the picker cursor. Grey
                // (R = G = B) keeps saturation usable but hides the cursor. Any other colour shows
                // it. For the 255,0,0 set above, neither white, black nor grey matches, so the
                // last else branch runs.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                // Cleared at the end, so that later typed edits are checked and reverted normally
                // again.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Static Color Green
            else if (sender == BtnStaticGreen)
            {
                // Static green: the same sequence as the red preset, with 0,255,0 and hue 120.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(255);
                ucColorB_Static.setValue(0);
                ucColorH_Static.setValue(120);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);
                slider_S.Value = 1;
                slider_B.Value = 0.5;

                // Auto Cursor Move
                ColorElements color = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                GradientSlider();

                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Static Color Blue
            else if (sender == BtnStaticBlue)
            {
                // Static blue: the same sequence with 0,0,255 and hue 240.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(255);
                ucColorH_Static.setValue(240);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);
                slider_S.Value = 1;
                slider_B.Value = 0.5;

                // Auto Cursor Move
                ColorElements color = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                GradientSlider();

                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Breathing Color Red
            else if (sender == BtnBreathingRed)
            {
                // Breathing presets repeat the Static sequence on the Breathing fields, sliders
                // and picker. The R flag again keeps out-of-bounds colours during the writes.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(255);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(0);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;

                // Auto Cursor Move
                ColorElements color = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                // SetHSLParamsFromRGB targets the selected effect, not the Breathing one by name.
                // The Breathing sliders and hue wheel are refreshed here only while cbEffect has
                // Breathing (index 1) selected.
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            // Breathing Color Green
            else if (sender == BtnBreathingGreen)
            {
                // Breathing green: 0,255,0 with hue 120, then the same resync and enable checks.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(255);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(120);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;

                // Auto Cursor Move
                ColorElements color = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            // Breathing Color Blue
            else if (sender == BtnBreathingBlue)
            {
                // Breathing blue: 0,0,255 with hue 240, then the same resync and enable checks.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(255);
                ucColorH_Breathing.setValue(240);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;

                // Auto Cursor Move
                ColorElements color = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            // Reactive Color Red
            else if (sender == BtnReactiveRed)
            {
                // Reactive presets repeat the same sequence on the Reactive fields, sliders and
                // picker. The resync reaches them only while cbEffect selects index 3.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(255);
                ucColorG_Reactive.setValue(0);
                ucColorB_Reactive.setValue(0);
                ucColorH_Reactive.setValue(0);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5);
                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;

                // Auto Cursor Move
                ColorElements color = ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                GradientSlider();

                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) || ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Reactive.IsEnabled = true;
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Reactive.IsEnabled = true;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            // Reactive Color Green
            else if (sender == BtnReactiveGreen)
            {
                // Reactive green: 0,255,0 with hue 120.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(0);
                ucColorG_Reactive.setValue(255);
                ucColorB_Reactive.setValue(0);
                ucColorH_Reactive.setValue(120);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5);
                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;

                // Auto Cursor Move
                ColorElements color = ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                GradientSlider();

                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) || ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Reactive.IsEnabled = true;
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Reactive.IsEnabled = true;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            // Reactive Color Blue
            else if (sender == BtnReactiveBlue)
            {
                // Reactive blue: 0,0,255 with hue 240, then the same picker and enable checks.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(0);
                ucColorG_Reactive.setValue(0);
                ucColorB_Reactive.setValue(255);
                ucColorH_Reactive.setValue(240);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5);
                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;

                // Auto Cursor Move
                ColorElements color = ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                GradientSlider();

                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) || ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Reactive.IsEnabled = true;
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Reactive.IsEnabled = true;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
        }

        // Set Sync Check/Uncheck
        private void Sync_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BrushConverter converter = new BrushConverter();
                // Any change of the Sync box counts as an unsaved edit, so Save is enabled before
                // the checks.
                BtnSave.IsEnabled = true;
                if (sender == CkSync)
                {
                    // Checked: all three areas are selected and locked, so SetEffect will send
                    // area code 3 (all).
                    if (CkSync.IsChecked == true)
                    {
                        CkLogoArea.IsChecked = true;
                        CkBaseArea.IsChecked = true;
                        CkWheelArea.IsChecked = true;
                        CkLogoArea.IsEnabled = false;
                        CkBaseArea.IsEnabled = false;
                        CkWheelArea.IsEnabled = false;
                        // The three loaders write into the same shared radios and colour fields,
                        // so the values applied last win. Base runs last and always writes a
                        // colour, either stored or a profile default, so the visible colours are
                        // the base area's.
                        LoadEffectSettings_Logo();
                        LoadEffectSettings_Wheel();
                        LoadEffectSettings_Base();
                        // The guard only tests for a non-empty list. Items 4 and 5 must exist, or
                        // the index throws and the catch logs it, leaving this block unfinished.
                        if (cbEffect.Items.Count > 0)
                        {
                            // Items 4 and 5 are re-enabled and given the light foreground. Only
                            // sync mode offers them; the unchecked branch greys them out again.
                            ComboBoxItem item = cbEffect.Items[4] as ComboBoxItem;
                            item.IsEnabled = true;
                            item.Foreground = (Brush)converter.ConvertFrom("#FFcecece"); //Foreground = "#FFcecece"

                            item = cbEffect.Items[5] as ComboBoxItem;
                            item.IsEnabled = true;
                            item.Foreground = (Brush)converter.ConvertFrom("#FFcecece"); //Foreground = "#FFcecece"
                        }
                    }
                    else
                    {
                        // Unchecked: the page falls back to the logo area alone and unlocks the
                        // area boxes so a single area can be chosen.
                        CkLogoArea.IsChecked = true;
                        CkBaseArea.IsChecked = false;
                        CkWheelArea.IsChecked = false;
                        CkLogoArea.IsEnabled = true;
                        CkBaseArea.IsEnabled = true;
                        CkWheelArea.IsEnabled = true;
                        // Goes through getInstance, which is this control unless another Lighting
                        // was constructed after it.
                        ComboBoxItem item = getInstance().cbEffect.Items[4] as ComboBoxItem;
                        item.IsEnabled = false;
                        item.Foreground = (Brush)converter.ConvertFrom("#FF505050"); //Foreground = "#FF505050"

                        item = getInstance().cbEffect.Items[5] as ComboBoxItem;
                        item.IsEnabled = false;
                        item.Foreground = (Brush)converter.ConvertFrom("#FF505050"); //Foreground = "#FF505050"
                        // A selection on an item that is now disabled is moved to index 1
                        // (Breathing). Example: index 5 selected → 1; index 3 stays as it is.
                        if (cbEffect.SelectedIndex >= 4)
                            cbEffect.SelectedIndex = 1;
                    }
                }
            }
            catch (Exception Exception)
            {
                OutputDebugString("[P506][Lighting][Sync_Checked] Exception: " + Exception.Message);
            }
        }

        // Area Effect Check/Uncheck
        private void AreaEffect_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any area change enables Save, even in sync mode, where the boxes are locked and
                // the rest is skipped.
                BtnSave.IsEnabled = true;
                // With Sync on, Sync_Checked drives the area boxes, so nothing below runs.
                if (CkSync.IsChecked == false)
                {
                    if (sender == CkLogoArea)
                    {
                        if (CkLogoArea.IsChecked == true)
                        {
                            // Areas exclude each other in this mode: checking one clears the other
                            // two. Only the newly checked box loads its settings; unchecking a box
                            // does nothing.
                            CkWheelArea.IsChecked = false;
                            CkBaseArea.IsChecked = false;
                            LoadEffectSettings_Logo();
                            // Shows the stored effect of the logo area. If m_effectInfo is still
                            // null, the loader returns early and this read throws, which the catch
                            // logs.
                            cbEffect.SelectedIndex = m_effectInfo.iLogoEffectIndex;
                        }
                    }
                    else if (sender == CkWheelArea)
                    {
                        if (CkWheelArea.IsChecked == true)
                        {
                            CkLogoArea.IsChecked = false;
                            CkBaseArea.IsChecked = false;
                            LoadEffectSettings_Wheel();
                            // Same for the wheel, with the effect index taken from
                            // iMouseWheelEffectIndex.
                            cbEffect.SelectedIndex = m_effectInfo.iMouseWheelEffectIndex;
                        }
                    }
                    else if (sender == CkBaseArea)
                    {
                        if (CkBaseArea.IsChecked == true)
                        {
                            CkLogoArea.IsChecked = false;
                            CkWheelArea.IsChecked = false;
                            LoadEffectSettings_Base();
                            // Same for the base, with the effect index taken from
                            // iBaseEffectIndex.
                            cbEffect.SelectedIndex = m_effectInfo.iBaseEffectIndex;
                        }
                    }
                }
            }
            catch (Exception Exception)
            {
                OutputDebugString("[P506][Lighting][AreaEffect_Checked] Exception: " + Exception.Message);
            }
        }

        // Selected Effect > cbEffect
        private void cbEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
            if (sender == cbEffect)
            {
                // Each selection change first restores Sync and the labels and hides every effect
                // canvas, then shows only the panel for the new index. Index 4 undoes the Sync and
                // label changes again.
                CkSync.IsEnabled = true;
                CkSync.Opacity = 1;
                CvStatic.Visibility = Visibility.Hidden;
                CvBreathing.Visibility = Visibility.Hidden;
                CvColorCycle.Visibility = Visibility.Hidden;
                CvReactive.Visibility = Visibility.Hidden;
                LblSaturation.Visibility = Visibility.Visible;
                LblBrightness.Visibility = Visibility.Visible;

                // Any selection counts as an unsaved edit. LoadEffectSettings disables Save again
                // after it sets the selection itself.
                BtnSave.IsEnabled = true;

                // Reloads the checked areas so the controls show stored values for the chosen
                // effect. With Sync on, all three run and the Base values are applied last.
                if (CkLogoArea.IsChecked == true)
                    LoadEffectSettings_Logo();
                if (CkWheelArea.IsChecked == true)
                    LoadEffectSettings_Wheel();
                if (CkBaseArea.IsChecked == true)
                    LoadEffectSettings_Base();

                //Static
                if (cbEffect.SelectedIndex == 0)
                {
                    CvStatic.Visibility = Visibility.Visible;
                    // Converts the text directly. Non-numeric text makes Convert.ToInt32 throw;
                    // the catch logs it, and the rest, including the final repaint, is skipped.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    GradientSlider();
                }

                //Breathing
                else if (cbEffect.SelectedIndex == 1)
                {
                    CvBreathing.Visibility = Visibility.Visible;
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    GradientSlider();
                }

                //Color Cycle
                else if (cbEffect.SelectedIndex == 2)
                {
                    // Color Cycle has no editable colour. The picker, both sliders and the three
                    // preset buttons are disabled and dimmed to opacity 0.3.
                    ucColorPicker_ColorCycle.IsEnabled = false;
                    ucColorPicker_ColorCycle.CircleRGB.Opacity = 0.3;
                    slider_Saturation_ColorCycle.IsEnabled = false;
                    slider_Brighness_ColorCycle.IsEnabled = false;
                    BtnColorCycleRed.IsEnabled = false;
                    BtnColorCycleRed.Opacity = 0.3;
                    BtnColorCycleGreen.IsEnabled = false;
                    BtnColorCycleGreen.Opacity = 0.3;
                    BtnColorCycleBlue.IsEnabled = false;
                    BtnColorCycleBlue.Opacity = 0.3;
                    CvColorCycle.Visibility = Visibility.Visible;
                }

                //Reactive
                else if (cbEffect.SelectedIndex == 3)
                {
                    CvReactive.Visibility = Visibility.Visible;
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                    GradientSlider();
                }
                else if (cbEffect.SelectedIndex == 4)
                {
                    // Index 4 disables and dims the Sync box and hides the saturation and
                    // brightness labels. No effect canvas is shown for it.
                    CkSync.IsEnabled = false;
                    CkSync.Opacity = 0.3;
                    LblSaturation.Visibility = Visibility.Hidden;
                    LblBrightness.Visibility = Visibility.Hidden;
                }


            }
            // Runs whatever the outcome. GradientSlider does nothing for indices other than 0, 1
            // and 3, including -1.
            GradientSlider();
            }
            catch (Exception Exception)
            {
                OutputDebugString("[P506][Lighting][cbEffect_SelectionChanged] Exception: " + Exception.Message);
            }
        }

        // Load Effect Settings For Logo Area
        private void LoadEffectSettings_Logo()
        {
            try
            {
                // Static 100% is pre-checked, so a brightness outside 0..4 or a missing snapshot
                // still leaves a Static radio chosen.
                RBtnStaticBrightness_100.IsChecked = true;

                // No snapshot yet, before the first LoadEffectSettings: only the pre-check above
                // applies and the colours keep their current values.
                if (m_effectInfo == null)
                    return;

                // Get Effect
                switch (m_effectInfo.iLogoEffectIndex)
                {
                    // Brightness levels 0..4 select the 0, 25, 50, 75 and 100 radios of the stored
                    // effect. Example: effect 1 with brightness 2 checks
                    // RBtnBreathingBrightness_50. Any other level, or an effect index outside
                    // 0..3, changes no radio.
                    case 0: //Static
                        if (m_effectInfo.iLogoBrightness == 0)
                            RBtnStaticBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)
                            RBtnStaticBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)
                            RBtnStaticBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)
                            RBtnStaticBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)
                            RBtnStaticBrightness_100.IsChecked = true;
                        break;
                    case 1: //Breathing
                        if (m_effectInfo.iLogoBrightness == 0)
                            RBtnBreathingBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)
                            RBtnBreathingBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)
                            RBtnBreathingBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)
                            RBtnBreathingBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)
                            RBtnBreathingBrightness_100.IsChecked = true;
                        break;
                    case 2: // Color Cycle
                        if (m_effectInfo.iLogoBrightness == 0)
                            RBtnColorCycleBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)
                            RBtnColorCycleBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)
                            RBtnColorCycleBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)
                            RBtnColorCycleBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)
                            RBtnColorCycleBrightness_100.IsChecked = true;
                        break;
                    case 3: // Reactive
                        if (m_effectInfo.iLogoBrightness == 0)
                            RBtnReactiveBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)
                            RBtnReactiveBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)
                            RBtnReactiveBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)
                            RBtnReactiveBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)
                            RBtnReactiveBrightness_100.IsChecked = true;
                        break;
                }

                // Color Set
                if (m_effectInfo.iLogoColorR != 0 || m_effectInfo.iLogoColorG != 0 || m_effectInfo.iLogoColorB != 0)
                {
                    //Static 
                    this.ucColorR_Static.bDoNotTriggerTextChange = true;
                    // A stored colour that is not all zero is copied into all three colour-bearing
                    // effects (Static, Breathing, Reactive), so the area's colour appears
                    // whichever of them is selected.
                    this.ucColorR_Static.setValue(m_effectInfo.iLogoColorR);
                    this.ucColorG_Static.setValue(m_effectInfo.iLogoColorG);
                    this.ucColorB_Static.setValue(m_effectInfo.iLogoColorB);
                    // Reads back the text just written. SetHSLParamsFromRGB fills the H/S/L
                    // controls of the selected effect, so only the block for that effect updates
                    // its own sliders and hue wheel.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    this.ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    GradientSlider();
                    this.ucColorR_Static.bDoNotTriggerTextChange = false;

                    //Breathing
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    this.ucColorR_Breathing.setValue(m_effectInfo.iLogoColorR);
                    this.ucColorG_Breathing.setValue(m_effectInfo.iLogoColorG);
                    this.ucColorB_Breathing.setValue(m_effectInfo.iLogoColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    this.ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    GradientSlider();
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                    //Reactive
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    this.ucColorR_Reactive.setValue(m_effectInfo.iLogoColorR);
                    this.ucColorG_Reactive.setValue(m_effectInfo.iLogoColorG);
                    this.ucColorB_Reactive.setValue(m_effectInfo.iLogoColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    this.ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                    GradientSlider();
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // An all-zero stored colour is replaced by a default chosen from the profile
                    // list selection: 0 → 255,0,0; 1 → 255,0,255; 2 → 0,0,255. Any other index
                    // leaves the fields as they were.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        // Unlike the stored-colour branch, these defaults are written without
                        // resyncing H/S/L or repainting the slider bars.
                        case 0: //RED
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(255);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(0);
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;

                            //Breathing
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(255);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(0);
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            //Reactive
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            this.ucColorR_Reactive.setValue(255);
                            this.ucColorG_Reactive.setValue(0);
                            this.ucColorB_Reactive.setValue(0);
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            break;
                        case 1: //PINK
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(255);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(255);
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;

                            //Breathing
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(255);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(255);
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            //Reactive
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            this.ucColorR_Reactive.setValue(255);
                            this.ucColorG_Reactive.setValue(0);
                            this.ucColorB_Reactive.setValue(255);
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            break;
                        case 2: //Blue
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(0);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(255);
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;

                            //Breathing
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(0);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(255);
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            //Reactive
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            this.ucColorR_Reactive.setValue(0);
                            this.ucColorG_Reactive.setValue(0);
                            this.ucColorB_Reactive.setValue(255);
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception here, such as non-numeric text in a colour field, ends the load.
                // Writes made before it stay in place.
                Lighting.OutputDebugString("[P506][Lighting][LoadEffectSettings_Logo] Exception: " + e.Message);
            }
        }

        // Load Effect Settings For Mouse Wheel Area
        private void LoadEffectSettings_Wheel()
        {
            try
            {
                // Unlike the logo and base loaders, no radio is pre-checked here, so a brightness
                // outside 0..4 leaves the radios as they were.
                if (m_effectInfo == null)
                    return;

                // Get Effect
                switch (m_effectInfo.iMouseWheelEffectIndex)
                {
                    // Same 0..4 to 0/25/50/75/100 radio mapping, driven by the wheel's effect and
                    // brightness.
                    case 0: //Static
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                            RBtnStaticBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                            RBtnStaticBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                            RBtnStaticBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                            RBtnStaticBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 4)
                            RBtnStaticBrightness_100.IsChecked = true;
                        break;
                    case 1: //Breathing
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                            RBtnBreathingBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                            RBtnBreathingBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                            RBtnBreathingBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                            RBtnBreathingBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 4)
                            RBtnBreathingBrightness_100.IsChecked = true;
                        break;
                    case 2: // Color Cycle
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                            RBtnColorCycleBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                            RBtnColorCycleBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                            RBtnColorCycleBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                            RBtnColorCycleBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 4)
                            RBtnColorCycleBrightness_100.IsChecked = true;
                        break;
                    case 3: // Reactive
                        if (m_effectInfo.iMouseWheelBrightness == 0)
                            RBtnReactiveBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 1)
                            RBtnReactiveBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 2)
                            RBtnReactiveBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 3)
                            RBtnReactiveBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iMouseWheelBrightness == 4)
                            RBtnReactiveBrightness_100.IsChecked = true;
                        break;
                }

                // Color
                if (m_effectInfo.iMouseWheelColorR != 0 || m_effectInfo.iMouseWheelColorG != 0 || m_effectInfo.iMouseWheelColorB != 0)
                {
                    //Static 
                    this.ucColorR_Static.bDoNotTriggerTextChange = true;
                    // A non-zero wheel colour is spread to the Static, Breathing and Reactive
                    // fields in the same way as in the logo loader.
                    this.ucColorR_Static.setValue(m_effectInfo.iMouseWheelColorR);
                    this.ucColorG_Static.setValue(m_effectInfo.iMouseWheelColorG);
                    this.ucColorB_Static.setValue(m_effectInfo.iMouseWheelColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    this.ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    GradientSlider();
                    this.ucColorR_Static.bDoNotTriggerTextChange = false;

                    //Breathing
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    this.ucColorR_Breathing.setValue(m_effectInfo.iMouseWheelColorR);
                    this.ucColorG_Breathing.setValue(m_effectInfo.iMouseWheelColorG);
                    this.ucColorB_Breathing.setValue(m_effectInfo.iMouseWheelColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    this.ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    GradientSlider();
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                    //Reactive
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    this.ucColorR_Reactive.setValue(m_effectInfo.iMouseWheelColorR);
                    this.ucColorG_Reactive.setValue(m_effectInfo.iMouseWheelColorG);
                    this.ucColorB_Reactive.setValue(m_effectInfo.iMouseWheelColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    this.ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                    GradientSlider();
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // An all-zero wheel colour gets the same profile-based defaults as the logo
                    // loader.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        case 0: //RED
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(255);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(0);
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;

                            //Breathing
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(255);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(0);
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            //Reactive
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            this.ucColorR_Reactive.setValue(255);
                            this.ucColorG_Reactive.setValue(0);
                            this.ucColorB_Reactive.setValue(0);
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            break;
                        case 1: //PINK
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(255);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(255);
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;

                            //Breathing
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(255);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(255);
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            //Reactive
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            this.ucColorR_Reactive.setValue(255);
                            this.ucColorG_Reactive.setValue(0);
                            this.ucColorB_Reactive.setValue(255);
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            break;
                        case 2: //Blue
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(0);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(255);
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;

                            //Breathing
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(0);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(255);
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            //Reactive
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            this.ucColorR_Reactive.setValue(0);
                            this.ucColorG_Reactive.setValue(0);
                            this.ucColorB_Reactive.setValue(255);
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Lighting.OutputDebugString("[P506][Lighting][LoadEffectSettings_Wheel] Exception: " + e.Message);
            }
        }

        // Load Effect Settings For Base Area
        private void LoadEffectSettings_Base()
        {
            try
            {
                // Pre-checks Static 100%, as the logo loader does.
                RBtnStaticBrightness_100.IsChecked = true;

                if (m_effectInfo == null)
                    return;

                // Get Effect
                switch (m_effectInfo.iBaseEffectIndex)
                {
                    // The base brightness uses the same 0..4 radio table.
                    case 0: //Static
                        if (m_effectInfo.iBaseBrightness == 0)
                            RBtnStaticBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 1)
                            RBtnStaticBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 2)
                            RBtnStaticBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 3)
                            RBtnStaticBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 4)
                            RBtnStaticBrightness_100.IsChecked = true;
                        break;
                    case 1: //Breathing
                        if (m_effectInfo.iBaseBrightness == 0)
                            RBtnBreathingBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 1)
                            RBtnBreathingBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 2)
                            RBtnBreathingBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 3)
                            RBtnBreathingBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 4)
                            RBtnBreathingBrightness_100.IsChecked = true;
                        break;
                    case 2: // Color Cycle
                        if (m_effectInfo.iBaseBrightness == 0)
                            RBtnColorCycleBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 1)
                            RBtnColorCycleBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 2)
                            RBtnColorCycleBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 3)
                            RBtnColorCycleBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 4)
                            RBtnColorCycleBrightness_100.IsChecked = true;
                        break;
                    case 3: // Reactive
                        if (m_effectInfo.iBaseBrightness == 0)
                            RBtnReactiveBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 1)
                            RBtnReactiveBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 2)
                            RBtnReactiveBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 3)
                            RBtnReactiveBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 4)
                            RBtnReactiveBrightness_100.IsChecked = true;
                        break;
                }

                // Color Set
                if (m_effectInfo.iBaseColorR != 0 || m_effectInfo.iBaseColorG != 0 || m_effectInfo.iBaseColorB != 0)
                {
                    //Static 
                    this.ucColorR_Static.bDoNotTriggerTextChange = true;
                    // A non-zero base colour is copied into all three colour sets. Sync_Checked
                    // and cbEffect_SelectionChanged run this loader last, so these values are the
                    // ones left visible in sync mode.
                    this.ucColorR_Static.setValue(m_effectInfo.iBaseColorR);
                    this.ucColorG_Static.setValue(m_effectInfo.iBaseColorG);
                    this.ucColorB_Static.setValue(m_effectInfo.iBaseColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    this.ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    GradientSlider();
                    this.ucColorR_Static.bDoNotTriggerTextChange = false;

                    //Breathing
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    this.ucColorR_Breathing.setValue(m_effectInfo.iBaseColorR);
                    this.ucColorG_Breathing.setValue(m_effectInfo.iBaseColorG);
                    this.ucColorB_Breathing.setValue(m_effectInfo.iBaseColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    this.ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    GradientSlider();
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                    //Reactive
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    this.ucColorR_Reactive.setValue(m_effectInfo.iBaseColorR);
                    this.ucColorG_Reactive.setValue(m_effectInfo.iBaseColorG);
                    this.ucColorB_Reactive.setValue(m_effectInfo.iBaseColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    this.ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                    GradientSlider();
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // An all-zero base colour falls back to the profile defaults.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        case 0: //RED
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(255);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(0);
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;

                            //Breathing
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(255);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(0);
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            //Reactive
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            this.ucColorR_Reactive.setValue(255);
                            this.ucColorG_Reactive.setValue(0);
                            this.ucColorB_Reactive.setValue(0);
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            break;
                        case 1: //PINK
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(255);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(255);
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;

                            //Breathing
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(255);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(255);
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            //Reactive
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            this.ucColorR_Reactive.setValue(255);
                            this.ucColorG_Reactive.setValue(0);
                            this.ucColorB_Reactive.setValue(255);
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            break;
                        case 2: //Blue
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(0);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(255);
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;

                            //Breathing
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(0);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(255);
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            //Reactive
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            this.ucColorR_Reactive.setValue(0);
                            this.ucColorG_Reactive.setValue(0);
                            this.ucColorB_Reactive.setValue(255);
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Lighting.OutputDebugString("[P506][Lighting][LoadEffectSettings_Base] Exception: " + e.Message);
            }
        }

        // Load Lighting Setting Info From Device and Set UI
        public void LoadEffectSettings()
        {
            try
            {
                // Reads a fresh snapshot from the device. Every loader and CheckSync read this
                // field, so it must be loaded before they run.
                m_effectInfo = Protocol.getInstance().GetEffectInfo();

                // Sync Check
                CkSync.IsChecked = true;
                // Sync stays checked unless the wheel colour differs from the logo colour and the
                // profile index is 0, 1 or 2; the three branches share one test. Example: logo
                // 255,0,0 and wheel 0,0,255 on profile 1 → unchecked. Effect indices and the base
                // colour are not compared.
                if ((m_effectInfo.iMouseWheelColorR != m_effectInfo.iLogoColorR ||
                    m_effectInfo.iMouseWheelColorG != m_effectInfo.iLogoColorG ||
                    m_effectInfo.iMouseWheelColorB != m_effectInfo.iLogoColorB) && MainPage.getInstance().iProfileIndex == 0)
                {
                    CkSync.IsChecked = false;
                }
                else if ((m_effectInfo.iMouseWheelColorR != m_effectInfo.iLogoColorR ||
                    m_effectInfo.iMouseWheelColorG != m_effectInfo.iLogoColorG ||
                    m_effectInfo.iMouseWheelColorB != m_effectInfo.iLogoColorB) && MainPage.getInstance().iProfileIndex == 1)
                {
                    CkSync.IsChecked = false;
                }
                else if ((m_effectInfo.iMouseWheelColorR != m_effectInfo.iLogoColorR ||
                    m_effectInfo.iMouseWheelColorG != m_effectInfo.iLogoColorG ||
                    m_effectInfo.iMouseWheelColorB != m_effectInfo.iLogoColorB) && MainPage.getInstance().iProfileIndex == 2)
                {
                    CkSync.IsChecked = false;
                }

                // Set Effect
                cbEffect.SelectedIndex = -1;
                // Setting -1 first forces a real change, so SelectionChanged fires even when the
                // logo effect equals the current selection. A logo effect outside 0..3 leaves the
                // combo at -1. The combo always shows the logo area's effect.
                if (m_effectInfo.iLogoEffectIndex == 0)
                    cbEffect.SelectedIndex = 0; //Static
                else if (m_effectInfo.iLogoEffectIndex == 1)
                    cbEffect.SelectedIndex = 1; //Breathing
                else if (m_effectInfo.iLogoEffectIndex == 2)
                    cbEffect.SelectedIndex = 2; //Color Cycle
                else if (m_effectInfo.iLogoEffectIndex == 3)
                    cbEffect.SelectedIndex = 3; //Reactive    

                // Disabled last, because the selection change and the area loads above enable it.
                BtnSave.IsEnabled = false;
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][LoadEffectSettings] Exception: " + Exception.Message);
            }
        }

        // Load Default UI
        private void LoadDefaultUI()
        {
            try
            {
                // Resets the areas, Sync and every brightness radio to 100% before applying the
                // profile's defaults.
                CkLogoArea.IsChecked = true;
                CkSync.IsChecked = true;
                RBtnStaticBrightness_100.IsChecked = true;
                RBtnBreathingBrightness_100.IsChecked = true;
                RBtnColorCycleBrightness_100.IsChecked = true;
                RBtnReactiveBrightness_100.IsChecked = true;


                // Per-profile defaults: 0 → Color Cycle with red, 1 → Breathing with 255,0,255, 2
                // → Reactive with blue. Each colour goes into all three colour sets. Any other
                // index changes only the radios and boxes above.
                switch (MainPage.getInstance().LvProfile.SelectedIndex)
                {
                    case 0: //Red
                        // The effect is selected before the colours are written, so the selection
                        // handler still sees the old colours.
                        cbEffect.SelectedIndex = 2;

                        //Static
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        this.ucColorR_Static.setValue(255);
                        this.ucColorG_Static.setValue(0);
                        this.ucColorB_Static.setValue(0);
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;

                        //Breathing
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        this.ucColorR_Breathing.setValue(255);
                        this.ucColorG_Breathing.setValue(0);
                        this.ucColorB_Breathing.setValue(0);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        //Reactive
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        this.ucColorR_Reactive.setValue(255);
                        this.ucColorG_Reactive.setValue(0);
                        this.ucColorB_Reactive.setValue(0);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;
                    case 1: //Pink
                        cbEffect.SelectedIndex = 1;

                        //Static
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        this.ucColorR_Static.setValue(255);
                        this.ucColorG_Static.setValue(0);
                        this.ucColorB_Static.setValue(255);
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;

                        //Breathing
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        this.ucColorR_Breathing.setValue(255);
                        this.ucColorG_Breathing.setValue(0);
                        this.ucColorB_Breathing.setValue(255);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        //Reactive
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        this.ucColorR_Reactive.setValue(255);
                        this.ucColorG_Reactive.setValue(0);
                        this.ucColorB_Reactive.setValue(255);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        // Resync runs after both the selection and the colour writes, so the
                        // Breathing H/S/L fields, sliders and hue wheel match the colour just
                        // written.
                        SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                        this.ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                        GradientSlider();
                        break;
                    case 2: //Blue
                        cbEffect.SelectedIndex = 3;

                        //Static
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        this.ucColorR_Static.setValue(0);
                        this.ucColorG_Static.setValue(0);
                        this.ucColorB_Static.setValue(255);
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;

                        //Breathing
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        this.ucColorR_Breathing.setValue(0);
                        this.ucColorG_Breathing.setValue(0);
                        this.ucColorB_Breathing.setValue(255);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        //Reactive
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        this.ucColorR_Reactive.setValue(0);
                        this.ucColorG_Reactive.setValue(0);
                        this.ucColorB_Reactive.setValue(255);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        // Same resync for the Reactive colour after index 3 is selected.
                        SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                        this.ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                        GradientSlider();
                        break;
                }
            }
            catch (Exception Exception)
            {
                OutputDebugString("[P506][Lighting][LoadUIDefault] Exception: " + Exception.Message);
            }
        }

        // Load Default Setting
        private void LoadDefault()
        {
            // Writes a per-profile default straight to the device with area 3 (all) and brightness
            // 4, then saves and rereads the snapshot. Effect codes: profile 0 → 2, 1 → 1, 2 → 3.
            // The colour always comes from the Breathing fields.
            try
            {
                // Set Color
                if (MainPage.getInstance().LvProfile.SelectedIndex == 0)        //Red
                    Protocol.getInstance().SetEffct(2, 3, 4, 0, 0, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), false);
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 1)   //Pink
                    Protocol.getInstance().SetEffct(1, 3, 4, 0, 0, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), false);
                // A separate if instead of else-if. The three indices exclude each other, so at
                // most one SetEffct call runs.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 2)        //Blue 
                    Protocol.getInstance().SetEffct(3, 3, 4, 0, 0, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), false);
                // Saved and reread even when no call above ran, for a profile index outside 0..2.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][LoadDefault] Exception: " + Exception.Message);
            }
        }

        // Check Sync
        private bool CheckSync()
        {
            try
            {
                // True only when logo, wheel and base share the same effect index and the same R,
                // G and B. Example: every effect 1 and colour 255,0,0, except base G = 10 → false.
                bool bRet1 = false, bRet2 = false, bRet3 = false, bRet4 = false;

                // Check Effect
                if (m_effectInfo.iLogoEffectIndex == m_effectInfo.iMouseWheelEffectIndex &&
                    m_effectInfo.iLogoEffectIndex == m_effectInfo.iBaseEffectIndex)
                    bRet1 = true;

                // Check Red
                if (m_effectInfo.iLogoColorR == m_effectInfo.iMouseWheelColorR &&
                    m_effectInfo.iLogoColorR == m_effectInfo.iBaseColorR)
                    bRet2 = true;

                // Check Green
                if (m_effectInfo.iLogoColorG == m_effectInfo.iMouseWheelColorG &&
                    m_effectInfo.iLogoColorG == m_effectInfo.iBaseColorG)
                    bRet3 = true;

                // Check Blue
                if (m_effectInfo.iLogoColorB == m_effectInfo.iMouseWheelColorB &&
                    m_effectInfo.iLogoColorB == m_effectInfo.iBaseColorB)
                    bRet4 = true;

                // Return
                if (bRet1 && bRet2 && bRet3 && bRet4)
                    return true;
                else
                    return false;
            }
            catch (Exception Exception)
            {
                OutputDebugString("[P506][Lighting][CheckSync] Exception: " + Exception.Message);
                // A failure, such as a null snapshot, reports not-synced instead of throwing.
                return false;
            }
        }

        // Set Sync When Effect Changed in Basic Page
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                // Called from outside this page. The incoming index is shifted by one: 1 → combo 0
                // (Static), 2 → 1 (Breathing), 3 → 2 (Color Cycle). Other values skip the device
                // write but still save and reread.
                CkSync.IsChecked = true;

                // Check Effect
                if (iEffectIndex == 1)          // Static
                {
                    cbEffect.SelectedIndex = 0;
                    RBtnStaticBrightness_100.IsChecked = true;
                    // Arguments are effect code, area 3 (all), brightness 4, directions 0 and 0,
                    // then the given colour, in the same order SetEffect uses.
                    Protocol.getInstance().SetEffct(0, 3, 4, 0, 0, iColorR, iColorG, iColorB, false);
                }
                else if (iEffectIndex == 2)     // Breathing
                {
                    cbEffect.SelectedIndex = 1;
                    RBtnBreathingBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(1, 3, 4, 0, 0, iColorR, iColorG, iColorB, false);
                }
                else if (iEffectIndex == 3)     // Color Cycle
                {
                    cbEffect.SelectedIndex = 2;
                    RBtnColorCycleBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(2, 3, 4, 0, 0, iColorR, iColorG, iColorB, false);
                }
                // Save Effect
                Protocol.getInstance().SaveProfile();
                // Refreshes the snapshot so later loaders show what was just saved.
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception Exception)
            {
                OutputDebugString("[P506][Lighting][SetSyncEffect] Exception: " + Exception.Message);
            }
        }

        // Set Effect Setting on Device
        private void SetEffect()
        {
            try
            {
                // Area codes: 3 for all when Sync is on; otherwise 0 logo, 1 wheel or 2 base, from
                // the first checked box in that order. With no box checked the code stays 0.
                int iEffectArea = 0;
                int iBrightnessLevel = 0;
                // Directions are never changed here and always go out as 0.
                int iDirectionY = 0;
                int iDirectionX = 0;

                // Set Effect Area
                if (CkSync.IsChecked == true)
                    iEffectArea = 3;    // All
                else
                {
                    if (CkLogoArea.IsChecked == true)
                        iEffectArea = 0;    // Logo
                    else if (CkWheelArea.IsChecked == true)
                        iEffectArea = 1;    // Mouse Wheel
                    else if (CkBaseArea.IsChecked == true)
                        iEffectArea = 2;    // Base
                }

                // Set Brightness Level, Direction
                switch (cbEffect.SelectedIndex)
                {
                    // The brightness level is the position of the checked radio: 0% → 0, 25% → 1,
                    // 50% → 2, 75% → 3, 100% → 4. With none checked, 0 is sent.
                    case 0: // Static
                        if (RBtnStaticBrightness_0.IsChecked == true)
                            iBrightnessLevel = 0;
                        else if (RBtnStaticBrightness_25.IsChecked == true)
                            iBrightnessLevel = 1;
                        else if (RBtnStaticBrightness_50.IsChecked == true)
                            iBrightnessLevel = 2;
                        else if (RBtnStaticBrightness_75.IsChecked == true)
                            iBrightnessLevel = 3;
                        else if (RBtnStaticBrightness_100.IsChecked == true)
                            iBrightnessLevel = 4;
                        // The effect code sent is the combo index itself: 0 Static, 1 Breathing, 2
                        // Color Cycle, 3 Reactive, matching the order of EFFECT.
                        Protocol.getInstance().SetEffct(0, iEffectArea, iBrightnessLevel, iDirectionY, iDirectionX, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue(), false);
                        break;
                    case 1: // Breathing
                        if (RBtnBreathingBrightness_0.IsChecked == true)
                            iBrightnessLevel = 0;
                        else if (RBtnBreathingBrightness_25.IsChecked == true)
                            iBrightnessLevel = 1;
                        else if (RBtnBreathingBrightness_50.IsChecked == true)
                            iBrightnessLevel = 2;
                        else if (RBtnBreathingBrightness_75.IsChecked == true)
                            iBrightnessLevel = 3;
                        else if (RBtnBreathingBrightness_100.IsChecked == true)
                            iBrightnessLevel = 4;
                        Protocol.getInstance().SetEffct(1, iEffectArea, iBrightnessLevel, iDirectionY, iDirectionX, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), false);
                        break;
                    case 2: // Color Cycle
                        if (RBtnColorCycleBrightness_0.IsChecked == true)
                            iBrightnessLevel = 0;
                        else if (RBtnColorCycleBrightness_25.IsChecked == true)
                            iBrightnessLevel = 1;
                        else if (RBtnColorCycleBrightness_50.IsChecked == true)
                            iBrightnessLevel = 2;
                        else if (RBtnColorCycleBrightness_75.IsChecked == true)
                            iBrightnessLevel = 3;
                        else if (RBtnColorCycleBrightness_100.IsChecked == true)
                            iBrightnessLevel = 4;
                        // Color Cycle sends a fixed colour per profile (0 → 255,0,0; 1 →
                        // 255,0,255; 2 → 0,0,255) instead of reading the disabled fields. Any
                        // other profile index sends nothing.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 0)
                            Protocol.getInstance().SetEffct(2, iEffectArea, iBrightnessLevel, iDirectionY, iDirectionX, 255, 0, 0, false);
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                            Protocol.getInstance().SetEffct(2, iEffectArea, iBrightnessLevel, iDirectionY, iDirectionX, 255, 0, 255, false);
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                            Protocol.getInstance().SetEffct(2, iEffectArea, iBrightnessLevel, iDirectionY, iDirectionX, 0, 0, 255, false);
                        break;
                    case 3: // Reactive
                        if (RBtnReactiveBrightness_0.IsChecked == true)
                            iBrightnessLevel = 0;
                        else if (RBtnReactiveBrightness_25.IsChecked == true)
                            iBrightnessLevel = 1;
                        else if (RBtnReactiveBrightness_50.IsChecked == true)
                            iBrightnessLevel = 2;
                        else if (RBtnReactiveBrightness_75.IsChecked == true)
                            iBrightnessLevel = 3;
                        else if (RBtnReactiveBrightness_100.IsChecked == true)
                            iBrightnessLevel = 4;
                        Protocol.getInstance().SetEffct(3, iEffectArea, iBrightnessLevel, iDirectionY, iDirectionX, ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue(), false);
                        break;
                }
                // Runs after every case, including selections without a case, such as 4 or -1,
                // where nothing was sent.
                Protocol.getInstance().SaveProfile();           //Save effect
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception Exception)
            {
                OutputDebugString("[P506][Lighting][SetEffect] Exception: " + Exception.Message);
                // Rethrown so that Button_Click skips disabling Save.
                throw;
            }
        }

        // Set Mouse State Value From RGB value
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                // Converts an RGB triple to H/S/L with the picker of the effect selected in
                // cbEffect, then spreads the result to that effect's H/S/L fields, sliders, hue
                // text and hue wheel. The target follows the combo, not the source of nR, nG and
                // nB.
                double dH = 0.0d, dS = 0.0d, dL = 0.0d;
                int dHH;

                switch (cbEffect.SelectedIndex)
                {
                    //static
                    case 0:
                        // Holds the R flag while the controls are written, so the TextChanged
                        // handler keeps out-of-bounds colours instead of reverting them.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);
                        // These slider writes change no colour, because the ValueChanged handlers
                        // only act while their mouse-down flag is set.
                        slider_S.Value = dS;
                        slider_B.Value = dL;
                        // Convert.ToInt32 rounds half to even: 119.5 → 120, 120.5 → 120, 239.6 →
                        // 240.
                        dHH = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(dHH);
                        // The hue wheel gets the rounded hue, so its position and the hue text
                        // always agree.
                        ucColorPicker_Static.ColorWheelSlider.Value = dHH;
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;
                    //breathing
                    case 1:
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);
                        slider_Saturation_Breathing.Value = dS;
                        slider_Brighness_Breathing.Value = dL;
                        dHH = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(dHH);
                        ucColorPicker_Breathing.ColorWheelSlider.Value = dHH;
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;
                    //color cycle
                    case 2:
                        // Color Cycle has no editable colour, so nothing is updated. Indices
                        // outside 0..3 also fall through with no change.
                        break;
                    //reactive
                    case 3:
                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorPicker_Reactive.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Reactive.setValue(dH);
                        ucColorS_Reactive.setValue(dS);
                        ucColorL_Reactive.setValue(dL);
                        slider_Saturation_Reactive.Value = dS;
                        slider_Brighness_Reactive.Value = dL;
                        dHH = Convert.ToInt32(dH);
                        TbReactiveHue.Text = Convert.ToString(dHH);
                        ucColorPicker_Reactive.ColorWheelSlider.Value = dHH;
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;

                        break;
                }
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + Exception.Message);
            }
        }

        // Set Color Value From HSL Value
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                int dHH;
                // Inverse of SetHSLParamsFromRGB for the selected effect. The given HSL becomes
                // RGB through the picker and is written to the R/G/B and H/S/L fields. Sliders and
                // the hue wheel are left as they are, since callers pass slider values as the
                // source.
                switch (cbEffect.SelectedIndex)
                {
                    //static
                    case 0:
                        ColorElements colorS = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                        // The R flag is held during the writes, so the TextChanged handler does
                        // not revert a result that falls outside the picker bounds.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(Convert.ToInt32(colorS.R));
                        ucColorG_Static.setValue(Convert.ToInt32(colorS.G));
                        ucColorB_Static.setValue(Convert.ToInt32(colorS.B));
                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);
                        // The hue text shows the rounded hue, e.g. 59.6 → 60.
                        dHH = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(dHH);
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;
                    //breathing
                    case 1:
                        ColorElements colorB = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(Convert.ToInt32(colorB.R));
                        ucColorG_Breathing.setValue(Convert.ToInt32(colorB.G));
                        ucColorB_Breathing.setValue(Convert.ToInt32(colorB.B));
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);
                        dHH = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(dHH);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;
                    //color cycle
                    case 2:
                        break;
                    //reactive
                    case 3:
                        ColorElements colorR = ucColorPicker_Reactive.HSLtoRGB(dH, dS, dL);
                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(Convert.ToInt32(colorR.R));
                        ucColorG_Reactive.setValue(Convert.ToInt32(colorR.G));
                        ucColorB_Reactive.setValue(Convert.ToInt32(colorR.B));
                        ucColorH_Reactive.setValue(dH);
                        ucColorS_Reactive.setValue(dS);
                        ucColorL_Reactive.setValue(dL);
                        dHH = Convert.ToInt32(dH);
                        TbReactiveHue.Text = Convert.ToString(dHH);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;
                }
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + Exception.Message);
            }
        }

        #region Static Effect

        // Brightness Changed
        private void StaticBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any brightness radio change marks the page as having unsaved edits.
                BtnSave.IsEnabled = true;
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][StaticBrightness_Checked] Exception: " + Exception.Message);
            }
        }

        // Static Color Changed
        private void StaticColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Every text change, including those made in code, marks Save pending and repaints
                // the bars before any validation.
                BtnSave.IsEnabled = true;
                GradientSlider();
                // While a picker handler writes the fields, validation is skipped, since those
                // values come from the picker itself.
                if (m_bUsingStaticColorPicker)
                    return;

                // Check Color Range Test
                if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                {
                    // A negative component restores all three fields to the last accepted colour.
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }

                // Set Cursor
                Point point = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                // Accepts the colour only if the point from RGBtoHSL lies within bounds that widen
                // as Y grows. At Y = 0 only X = 47 passes (round(81.4/1.732) and
                // round(81.404/1.732)). At Y = 40, X from 24 to 70 passes. Y must also lie between
                // 0 and TriangleGrid.Height.
                if (point.X >= Math.Round((81.4 - point.Y) / 1.732, 0) && point.X <= Math.Round((point.Y + 81.404) / 1.732, 0) && point.Y >= 0 && point.Y <= ucColorPicker_Static.TriangleGrid.Height)
                {
                    // An accepted colour becomes the new revert target.
                    m_iLastStaticColorR = ucColorR_Static.getValue();
                    m_iLastStaticColorG = ucColorG_Static.getValue();
                    m_iLastStaticColorB = ucColorB_Static.getValue();
                }
                else
                {
                    // While code holds the R flag, out-of-bounds colours are kept. Otherwise the
                    // last accepted colour is written back.
                    if (ucColorR_Static.bDoNotTriggerTextChange == true) return;
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][StaticColorNumUpDown_TextChanged] Exception: " + Exception.Message);
            }
        }

        /// <summary>
        /// A click in the picker takes the colour at the current saturation and brightness slider
        /// values from the picker, writes it to R, G and B, then syncs H/S/L, hue text and hue
        /// wheel through SetHSLParamsFromRGB.
        /// </summary>
        private void StaticColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // The guard is held for the duration, so StaticColorNumUpDown_TextChanged neither
                // range-checks nor reverts these writes. It is cleared again before returning.
                m_bUsingStaticColorPicker = true;
                ColorElements color = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);
                ucColorR_Static.setValue(Convert.ToInt32(color.R));
                ucColorG_Static.setValue(Convert.ToInt32(color.G));
                ucColorB_Static.setValue(Convert.ToInt32(color.B));
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + Exception.Message);
            }
        }

        /// <summary>
        /// Dragging in the picker repeats the click update on every move while the left button is
        /// down.
        /// </summary>
        private void StaticColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Save is enabled before the button test, so moving over the picker without
                // pressing also marks the page as having unsaved edits.
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                m_bUsingStaticColorPicker = true; 
                ColorElements color = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);
                ucColorR_Static.setValue(Convert.ToInt32(color.R));
                ucColorG_Static.setValue(Convert.ToInt32(color.G));
                ucColorB_Static.setValue(Convert.ToInt32(color.B));
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + Exception.Message);
            }
        }

        //S,B Slider
        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = false;
        }

        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = true;
        }

        /// <summary>
        /// Saturation slider: while dragged, rebuilds RGB from the stored hue and both slider
        /// values, then hides the picker cursor when the result is grey.
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown == true)
            {
                double dH;
                // The hue comes from the H field's text. If it does not parse, the change is
                // ignored and the colour stays as it was.
                if (!double.TryParse(ucColorH_Static.TbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_S.Value, slider_B.Value);
                int dHH = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(dHH);

                // R = G = B disables the picker and hides its cursor. Example: 128,128,128 hides
                // it; 128,128,129 shows it.
                if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                {
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Static.IsEnabled = true;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = false;
        }

        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = true;
        }

        /// <summary>
        /// Brightness slider: the same rebuild as for saturation, and it also disables the
        /// saturation slider at pure white or black.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown == true)
            {
                double dH;
                if (!double.TryParse(ucColorH_Static.TbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_S.Value, slider_B.Value);
                int dHH = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(dHH);

                // Example: 255,255,255 or 0,0,0 → saturation slider and picker off; 100,100,100 →
                // saturation on, picker off; 255,0,0 → both on.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        #endregion

        #region Breathing Effect

        // Brightness Changed
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any Breathing brightness radio change marks Save pending.
                BtnSave.IsEnabled = true;
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][BreathingBrightness_Checked] Exception: " + Exception.Message);
            }
        }

        // Breathing Color Changed
        private void BreathingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Breathing version of the Static text handler: repaint, picker guard, negative
                // check, bounds test and revert, using the Breathing fields and last-colour
                // values.
                BtnSave.IsEnabled = true;
                GradientSlider();
                if (m_bUsingBreathingColorPicker)
                    return;

                // Check Color Range
                if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0)
                {
                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }

                // Set Cursor
                Point point = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                // Same bounds as for Static: at Y = 40, X from 24 to 70 is accepted.
                if (point.X >= Math.Round((81.4 - point.Y) / 1.732, 0) && point.X <= Math.Round((point.Y + 81.404) / 1.732, 0) && point.Y >= 0 && point.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                {
                    m_iLastBreathingColorR = ucColorR_Breathing.getValue();
                    m_iLastBreathingColorG = ucColorG_Breathing.getValue();
                    m_iLastBreathingColorB = ucColorB_Breathing.getValue();
                }
                else
                {
                    if (ucColorR_Breathing.bDoNotTriggerTextChange == true) return;
                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + Exception.Message);
            }
        }

        // Breathing Color Control
        private void BreathingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Guard for BreathingColorNumUpDown_TextChanged, held only while these writes run.
                m_bUsingBreathingColorPicker = true;
                ColorElements color = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(color.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(color.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(color.B));
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + Exception.Message);
            }
        }

        private void BreathingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Enabled before the button test, as in the Static drag handler.
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                m_bUsingBreathingColorPicker = true;
                ColorElements color = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(color.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(color.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(color.B));
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + Exception.Message);
            }
        }

        //S,B Slider
        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = false;
        }

        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }

        /// <summary>
        /// Breathing saturation: acts only while its slider is held, reading the hue from the
        /// Breathing H field.
        /// </summary>
        private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Breathing == true)
            {
                double dH;
                if (!double.TryParse(ucColorH_Breathing.TbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                int dHH = Convert.ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(dHH);

                if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                {
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Breathing.IsEnabled = true;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing brightness: also locks the saturation slider at pure white or black.
        /// </summary>
        private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Breathing == true)
            {
                double dH;
                if (!double.TryParse(ucColorH_Breathing.TbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                int dHH = Convert.ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(dHH);

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_Saturation_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        #endregion


        #region Color Cycle Effect

        // Brightness Changed
        private void ColorCycleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Color Cycle exposes only brightness, so this is its only edit handler.
                BtnSave.IsEnabled = true;
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][ColorCycleBrightness_Checked] Exception: " + Exception.Message);
            }
        }
        #endregion

        #region Reactive Effect
        // Brightness Changed
        private void ReactiveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][ReactiveBrightness_Checked] Exception: " + Exception.Message);
            }
        }

        // Reactive Color Changed
        private void ReactiveColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Reactive version of the Static text handler, with its own picker guard and
                // last-colour fields.
                BtnSave.IsEnabled = true;
                GradientSlider();
                if (m_bUsingReactiveColorPicker)
                    return;

                // Check Color Range
                if (ucColorR_Reactive.getValue() < 0 || ucColorG_Reactive.getValue() < 0 || ucColorB_Reactive.getValue() < 0)
                {
                    ucColorR_Reactive.setValue(m_iLastReactiveColorR);
                    ucColorG_Reactive.setValue(m_iLastReactiveColorG);
                    ucColorB_Reactive.setValue(m_iLastReactiveColorB);
                }

                // Set Cursor Point
                Point point = ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                // Same bounds test as the other effects: at Y = 0 only X = 47 passes.
                if (point.X >= Math.Round((81.4 - point.Y) / 1.732, 0) && point.X <= Math.Round((point.Y + 81.404) / 1.732, 0) && point.Y >= 0 && point.Y <= ucColorPicker_Reactive.TriangleGrid.Height)
                {
                    m_iLastReactiveColorR = ucColorR_Reactive.getValue();
                    m_iLastReactiveColorG = ucColorG_Reactive.getValue();
                    m_iLastReactiveColorB = ucColorB_Reactive.getValue();
                }
                else
                {
                    if (ucColorR_Reactive.bDoNotTriggerTextChange == true) return;
                    ucColorR_Reactive.setValue(m_iLastReactiveColorR);
                    ucColorG_Reactive.setValue(m_iLastReactiveColorG);
                    ucColorB_Reactive.setValue(m_iLastReactiveColorB);
                }
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][ReactiveColorNumUpDown_TextChanged] Exception: " + Exception.Message);
            }
        }

        private void ReactiveColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Guard for ReactiveColorNumUpDown_TextChanged while the picker writes RGB.
                m_bUsingReactiveColorPicker = true;
                ColorElements color = ucColorPicker_Reactive.HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                ucColorR_Reactive.setValue(Convert.ToInt32(color.R));
                ucColorG_Reactive.setValue(Convert.ToInt32(color.G));
                ucColorB_Reactive.setValue(Convert.ToInt32(color.B));
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][ReactiveColorPicker_MouseLeftButtonDown] Exception: " + Exception.Message);
            }
        }

        private void ReactiveColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Enabled before the button check, as in the other drag handlers.
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                m_bUsingReactiveColorPicker = true;
                ColorElements color = ucColorPicker_Reactive.HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                ucColorR_Reactive.setValue(Convert.ToInt32(color.R));
                ucColorG_Reactive.setValue(Convert.ToInt32(color.G));
                ucColorB_Reactive.setValue(Convert.ToInt32(color.B));
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));
                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception Exception)
            {
                Lighting.OutputDebugString("[P506][Lighting][ReactiveColorPicker_PreviewMouseMove] Exception: " + Exception.Message);
            }
        }

        // S,B Slider
        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = false;
        }

        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = true;
        }

        /// <summary>
        /// Reactive saturation: gated by m_sliderS_LMouseDown_Reactive, with the hue taken from
        /// ucColorH_Reactive.
        /// </summary>
        private void slider_Saturation_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Reactive == true)
            {
                double dH;
                if (!double.TryParse(ucColorH_Reactive.TbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                int dHH = Convert.ToInt32(dH);
                TbReactiveHue.Text = Convert.ToString(dHH);

                if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                {
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Reactive.IsEnabled = true;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = false;
        }

        /// <summary>
        /// Reactive brightness: the same white/black lock on the saturation slider.
        /// </summary>
        private void slider_Brighness_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Reactive == true)
            {
                double dH;
                if (!double.TryParse(ucColorH_Reactive.TbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                int dHH = Convert.ToInt32(dH);
                TbReactiveHue.Text = Convert.ToString(dHH);
                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) || ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0)
                {
                    slider_Saturation_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.IsEnabled = false;
                    ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Reactive.IsEnabled = true;
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Reactive.IsEnabled = true;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        #endregion

        // Change Slider
        public void GradientSlider()
        {
            //Static
            if (cbEffect.SelectedIndex == 0)
            {
                //Slider S
                double dTrick = 0;
                // Repaints the saturation and brightness bars of the selected effect (index 0, 1
                // or 3 only). Each bar runs from white (saturation) or black (brightness) to the
                // current colour at the slider value plus an offset. After that stop the bar
                // switches straight to grey 60,60,60. The offset is 0.07 below 0.35, 0.03 from
                // 0.35 up to 0.65, and 0 above. Example: saturation 0.2 → colour stop at 0.27.
                if (slider_S.Value >= 0 && slider_S.Value < 0.35)
                    dTrick = 0.07;
                else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                    dTrick = 0.03;
                else
                    dTrick = 0;

                //Slider B
                double dTrick2 = 0;
                // Same offset table for the brightness bar. Example: brightness 0.5 → offset 0.03
                // → edge at 0.53.
                if (slider_B.Value >= 0 && slider_B.Value < 0.35)
                    dTrick2 = 0.07;
                else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                    dTrick2 = 0.03;
                else
                    dTrick2 = 0;

                //Color
                LinearGradientBrush bS = new LinearGradientBrush();
                // Convert.ToByte throws for a component outside 0..255. There is no catch here, so
                // the exception reaches the caller's catch.
                LinearGradientBrush bB = new LinearGradientBrush();


                // From (0,0) to (1,1) in the brush's relative space, so the gradient runs corner
                // to corner across the bar.
                bS.StartPoint = new Point(0, 0);
                bS.EndPoint = new Point(1, 1);
                bS.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                bS.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S.Value + dTrick));//value
                // Two stops at the same offset give a hard edge instead of a blend: the colour up
                // to the value, grey after it. Example: value 0.8 → offset 0 → edge at 0.8.
                bS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S.Value + dTrick));//value
                bS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                // The bar is the template part named RectSlider. If the template lacks it, rect is
                // null and the Fill write throws.
                rect = slider_S.Template.FindName("RectSlider", slider_S) as Rectangle;
                rect.Fill = bS;


                bB.StartPoint = new Point(0, 0);
                bB.EndPoint = new Point(1, 1);
                // The brightness bar starts from black instead of white; otherwise it is built the
                // same way.
                bB.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                bB.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + dTrick2));//value
                bB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B.Value + dTrick2));//value
                bB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_B.Template.FindName("RectSlider", slider_B) as Rectangle;
                rect.Fill = bB;
            }

            //Breathing
            if (cbEffect.SelectedIndex == 1)
            {
                //Slider S
                double dTrick = 0;
                // Breathing bars: the same offsets and stops, using the Breathing sliders and
                // colour.
                if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                    dTrick = 0.07;
                else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                    dTrick = 0.03;
                else
                    dTrick = 0;

                //Slider B
                double dTrick2 = 0;
                if (slider_Brighness_Breathing.Value >= 0 && slider_Brighness_Breathing.Value < 0.35)
                    dTrick2 = 0.07;
                else if (slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                    dTrick2 = 0.03;
                else
                    dTrick2 = 0;

                //Color
                LinearGradientBrush bSaturation = new LinearGradientBrush();
                LinearGradientBrush bBrightness = new LinearGradientBrush();


                bSaturation.StartPoint = new Point(0, 0);
                bSaturation.EndPoint = new Point(1, 1);
                bSaturation.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                bSaturation.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + dTrick));//value
                bSaturation.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + dTrick));//value
                bSaturation.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as Rectangle;
                rect.Fill = bSaturation;


                bBrightness.StartPoint = new Point(0, 0);
                bBrightness.EndPoint = new Point(1, 1);
                bBrightness.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                bBrightness.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + dTrick2));//value
                bBrightness.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Breathing.Value + dTrick2));//value
                bBrightness.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as Rectangle;
                rect.Fill = bBrightness;
            }

            //Reactive
            if (cbEffect.SelectedIndex == 3)
            {
                //Slider S
                double dTrick = 0;
                // Reactive bars: the same construction with the Reactive sliders and colour.
                if (slider_Saturation_Reactive.Value >= 0 && slider_Saturation_Reactive.Value < 0.35)
                    dTrick = 0.07;
                else if (slider_Saturation_Reactive.Value >= 0.35 && slider_Saturation_Reactive.Value < 0.65)
                    dTrick = 0.03;
                else
                    dTrick = 0;

                //Slider B
                double dTrick2 = 0;
                if (slider_Brighness_Reactive.Value >= 0 && slider_Brighness_Reactive.Value < 0.35)
                    dTrick2 = 0.07;
                else if (slider_Brighness_Reactive.Value >= 0.35 && slider_Brighness_Reactive.Value < 0.65)
                    dTrick2 = 0.03;
                else
                    dTrick2 = 0;

                //Color
                LinearGradientBrush bSaturation = new LinearGradientBrush();
                LinearGradientBrush bBrightness = new LinearGradientBrush();


                bSaturation.StartPoint = new Point(0, 0);
                bSaturation.EndPoint = new Point(1, 1);
                bSaturation.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                bSaturation.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Saturation_Reactive.Value + dTrick));//value
                bSaturation.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Reactive.Value + dTrick));//value
                bSaturation.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as Rectangle;
                rect.Fill = bSaturation;


                bBrightness.StartPoint = new Point(0, 0);
                bBrightness.EndPoint = new Point(1, 1);
                bBrightness.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                bBrightness.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Brighness_Reactive.Value + dTrick2));//value
                bBrightness.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Reactive.Value + dTrick2));//value
                bBrightness.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as Rectangle;
                rect.Fill = bBrightness;
            }
        }
    }
}
