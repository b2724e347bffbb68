/*
 * Hosts the lighting-effect page as a single shared WPF UserControl. It reads the device's current
 * effect through Protocol, shows the matching panel, and lets the user edit a color with a picker,
 * saturation and brightness sliders, and R/G/B number boxes. Save sends the chosen effect and
 * color back through Protocol and then re-reads it. While the control is visible, a 500 ms timer
 * polls the LED switch. When the switch is off, the effect combo is swapped for an "Off" combo and
 * the profile list is masked. The handlers share several pieces of state: the cached m_effectInfo,
 * BtnSave's enabled state as an unsaved-changes flag, the per-panel bDoNotTriggerTextChange and
 * color-picker guards, and the slider mouse-down flags that keep programmatic slider moves from
 * feeding back.
 */
using System;
using System.Collections.Concurrent;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using static System.Convert;
using static System.Math;
using static System.Windows.Input.MouseButtonState;
using static System.Windows.Media.Colors;
using static System.Windows.Visibility;
using static Theta.MainPage;

namespace Theta
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        #region Public Static Variable
        /// <summary>
        /// Display order of the effect combo box; each entry is also the key passed to MultiLang
        /// when the items are labelled. The position here is the combo index that the
        /// _lv_Effect_Index constants name, which is not the device effect ID that Protocol uses.
        /// </summary>
        public static string[] EFFECT = new string[6] { "Static", "Breathing", "Strobing", "Color Cycle", "Rainbow", "Music Mode" };
        #endregion

        #region Index
        /// <summary>
        /// These are combo box indices. LoadEffectSettings and SetEffect translate them to device
        /// effect IDs: Static→1, Breathing→2, Strobing→3, Color Cycle→4, Rainbow→5, Music→6. For
        /// example, combo index 3 (Color Cycle) is sent as 4, and device ID 3 is shown as combo
        /// index 2 (Strobing).
        /// </summary>
        private const int _lv_Effect_Index_Static = 0;
        private const int _lv_Effect_Index_Breathing = 1;
        private const int _lv_Effect_Index_Strobing = 2;
        private const int _lv_Effect_Index_ColorCycle = 3;
        private const int _lv_Effect_Index_Rainbow = 4;
        private const int _lv_Effect_Index_Music = 5;
        #endregion

        /// <summary>
        /// The single label of cbEffectOff, the combo shown in place of cbEffect while the LED
        /// switch reads off.
        /// </summary>
        public static string[] EFFECT_OFF = new string[1] { "Off" };

        /// <summary>
        /// Each pair of slider mouse-down flags is set by PreviewMouseLeftButtonDown and cleared on
        /// button up. The ValueChanged handlers recompute RGB only while their flag is set. Without
        /// these flags, slider values assigned by SetHSLParamsFromRGB would feed back into
        /// SetRGBParamsFromHSL.
        /// </summary>
        bool m_sliderS_LMouseDown_Static = false;
        bool m_sliderB_LMouseDown_Static = false;

        bool m_sliderS_LMouseDown_Breathing = false;
        bool m_sliderB_LMouseDown_Breathing = false;

        bool m_sliderS_LMouseDown_Strobing = false;
        bool m_sliderB_LMouseDown_Strobing = false;

        /// <summary>
        /// These guards are true only while a picker handler writes R, G and B one box at a time.
        /// The matching TextChanged handler sees the flag and returns before its negative and range
        /// checks. Without it, the handler could revert a half-written color after the first box
        /// changes.
        /// </summary>
        bool m_bUsingStaticColorPicker = false;
        bool m_bUsingBreathingColorPicker = false;
        bool m_bUsingStrobingColorPicker = false;
        /// <summary>
        /// These hold the last R/G/B per panel that passed the range check in the TextChanged
        /// handlers. They are written back into the boxes when an entry is negative or falls
        /// outside the bounds. All of them start at 0.
        /// </summary>
        int m_iLastStaticColorR = 0;
        int m_iLastStaticColorG = 0;
        int m_iLastStaticColorB = 0;
        int m_iLastBreathingColorR = 0;
        int m_iLastBreathingColorG = 0;
        int m_iLastBreathingColorB = 0;
        int m_iLastStrobingColorR = 0;
        int m_iLastStrobingColorG = 0;
        int m_iLastStrobingColorB = 0;
        /// <summary>
        /// Polls the LED switch. The constructor sets its 500 ms interval and hooks _timer_Tick,
        /// and Lighting_IsVisibleChanged starts and stops it.
        /// </summary>
        private DispatcherTimer _timer = new DispatcherTimer();
        /// <summary>
        /// Holds the last switch state that _timer_Tick acted on, so the tick changes the UI only
        /// on a transition. Because it starts true, the first tick that reads the switch as off
        /// applies the off mask.
        /// </summary>
        private bool m_bCurrentLedSwitch = true;
        /// <summary>
        /// Scratch reference reused by GradientSlider to hold each slider template's "RectSlider"
        /// rectangle while its fill is replaced.
        /// </summary>
        private Rectangle rect = new Rectangle();
        /// <summary>
        /// Caches the device effect and color. LoadEffectSettings, SetEffect and SetSyncEffect
        /// replace it, and LoadDefaultUI overwrites its colors. Effect_SelectionChanged copies its
        /// colors into the selected panel. Saving Color Cycle or Rainbow sends its colors instead
        /// of any box values.
        /// </summary>
        private EffectInfo m_effectInfo = new EffectInfo();
        /// <summary>
        /// Set true when a preset red, green or blue button is clicked, and set false whenever any
        /// Static, Breathing or Strobing S or B slider value changes.
        /// </summary>
        public bool m_bColorPicker = false;

        /// <summary>
        /// Set true by LoadDefaultUI when profile 0 defaults are loaded. Effect_SelectionChanged
        /// clears it on every selection change.
        /// </summary>
        public bool m_bDefaultButtonClicked = false;

        /// <summary>
        /// Set true just before LoadEffectSettings is called, both when the control becomes visible
        /// and when the timer sees the switch turn on.
        /// </summary>
        public bool m_bGetEffectInfoInit = false;

        #region SingleTon
        /// <summary>
        /// Eagerly created single instance. The constructor is private, so every caller shares this
        /// object and its timer, cache and guard flags.
        /// </summary>
        private static readonly Lighting m_instance = new Lighting();
        public static Lighting getInstance()
        {
            return m_instance;
        }
        /// <summary>
        /// Builds the XAML tree, hooks the visibility and number-box handlers, and prepares the
        /// timer without starting it. Any exception is only written to the debug output, so
        /// getInstance can still hand out an instance that was only partly set up.
        /// </summary>
        private Lighting()
        {
            try
            {
                InitializeComponent();

                // Visibility drives loading and polling: the device is read and the timer runs
                // only while the page is shown.
                IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(Lighting_IsVisibleChanged);
                // Must run after InitializeComponent, because it touches the named R/G/B controls
                // that InitializeComponent creates.
                CreateColorNumUpDown();
                // Save starts disabled and becomes enabled by any edit, so its enabled state marks
                // unsaved changes.
                BtnSave.IsEnabled = false;
                // Ticks arrive on the UI thread (DispatcherTimer), so _timer_Tick can touch
                // controls directly.
                _timer.Interval = TimeSpan.FromMilliseconds(500);
                _timer.Tick += _timer_Tick;
            }
            catch (Exception e)
            {
                OutputDebugString("[Theta][Lighting] Exception: " + e.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// When the control is shown, this runs one tick at once to bring the switch state and mask
        /// up to date, reloads the device settings, clears the unsaved flag and starts polling.
        /// When the control is hidden, it stops the timer.
        /// </summary>
        private void Lighting_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue arrives boxed as object and holds the new IsVisible value.
                if (((bool)e.NewValue))
                {
                    // Called directly so the on/off mask is correct before the first timer
                    // interval passes. If the switch has just come on, this call already runs
                    // LoadEffectSettings once itself.
                    _timer_Tick(null, null);
                    m_bGetEffectInfoInit = true;
                    // Passes true regardless of the switch, so the device settings are read every
                    // time the page is shown.
                    LoadEffectSettings(true);
                    // Selecting the loaded effect raises Effect_SelectionChanged, which enables
                    // Save; this resets it so a fresh load counts as unchanged.
                    BtnSave.IsEnabled = false;

                    // Started last, so the next poll happens one full interval after loading.
                    _timer.Start();
                }
                else
                {
                    // No polling while hidden. A switch change made in that time is picked up by
                    // the immediate tick the next time the page is shown.
                    _timer.Stop();
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Theta][Lighting_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Win32 kernel32 call that writes a string to an attached debugger. Every catch block in
        /// this control reports only through it.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Relabels every static label and button in the current LANGUAGE_CODE, which is imported
        /// from MainPage. Each of the six effect panels has its own copy of the color, saturation
        /// and brightness labels, so all six copies must be set.
        /// </summary>
        public void LoadMultiLanguages()
        {
            lblColor_Off.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Static.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Breathing.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_ColorCycle.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Strobing.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Music.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "COLOR LEVEL");
            
            LblSaturation_Off.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Saturation");
            LblSaturation_Static.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Saturation");
            LblSaturation_Breathing.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Saturation");
            LblSaturation_ColorCycle.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Saturation");
            LblSaturation_Strobing.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Saturation");
            LblSaturation_Music.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Saturation");

            LblBrightness_Off.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Brightness");
            LblBrightness_Static.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Brightness");
            LblBrightness_Breathing.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Brightness");
            LblBrightness_ColorCycle.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Brightness");
            LblBrightness_Strobing.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Brightness");
            LblBrightness_Music.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Brightness");

            BtnDefault.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Default");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Save");
        }

        /// <summary>
        /// The first call fills cbEffect with one item per EFFECT entry in the given language.
        /// Later calls only replace the item texts, so the existing selection and item count are
        /// kept. Any failure, for example fewer than six items on the relabel path, is logged and
        /// the rest of the method is skipped.
        /// </summary>
        public void CreateEffectList(int iMultiLangCode)
        {
            try
            {
                if (cbEffect.Items.Count <= 0)
                {
                    for (int i = 0; i < EFFECT.Length; i++)
                    {
                        cbEffect.Items.Add(new ComboBoxItem() { Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT[i]) });
                    }
                }
                else
                {
                    // Relabel path. It indexes items 0..5 directly, so it depends on the list
                    // having been built by the branch above with the same EFFECT order.
                    for (int i = 0; i < EFFECT.Length; i++)
                    {
                        (cbEffect.Items[i] as ComboBoxItem).Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT[i]);
                    }
                }

                // The Off combo follows the same fill-once, relabel-later rule with its single
                // entry.
                if (cbEffectOff.Items.Count <= 0)
                {
                    cbEffectOff.Items.Add(new ComboBoxItem() { Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT_OFF[0]) });
                }
                else
                {
                    (cbEffectOff.Items[0] as ComboBoxItem).Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT_OFF[0]);
                }
                // Selecting the only item makes the combo show the "Off" text instead of an empty
                // box.
                cbEffectOff.SelectedIndex = 0;
            }
            catch(Exception e)
            {
                OutputDebugString("[Theta][Lighting][CreateEffectList] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Only the Static, Breathing and Strobing panels get editable R/G/B boxes. All three boxes
        /// of a panel share one TextChanged handler, and each handler reads all three boxes instead
        /// of the sender.
        /// </summary>
        private void CreateColorNumUpDown()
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

            ucColorR_Strobing.setColorName("R");
            ucColorG_Strobing.setColorName("G");
            ucColorB_Strobing.setColorName("B");

            ucColorR_Strobing.TbColor.TextChanged += new TextChangedEventHandler(StrobingColorNumUpDown_TextChanged);
            ucColorG_Strobing.TbColor.TextChanged += new TextChangedEventHandler(StrobingColorNumUpDown_TextChanged);
            ucColorB_Strobing.TbColor.TextChanged += new TextChangedEventHandler(StrobingColorNumUpDown_TextChanged);
        }

        /// <summary>
        /// Default fills the UI with profile defaults without sending anything and marks the page
        /// dirty. Save sends the selection through SetEffect and then marks the page clean.
        /// SetEffect rethrows its errors, so after a failed send the catch here logs and Save stays
        /// enabled.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((Button)sender == BtnDefault)
                {
                    lock (new object())
                    {
                        LoadDefaultUI();
                    }
                    BtnSave.IsEnabled = true;
                }
                else if ((Button)sender == BtnSave)
                {
                    lock (new object())
                    {
                        SetEffect();
                    }
                    // Reached only when SetEffect returned normally.
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Theta][Lighting][Button_Click] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Preset color buttons. Each branch writes pure red, green or blue into its panel's R/G/B
        /// boxes and H/S/L boxes, sets saturation to 1 and lightness to 0.5, then rederives H/S/L
        /// from the picker. After that it repaints the slider gradients and applies the
        /// gray/white/black enabling rules. Only the R box's bDoNotTriggerTextChange is raised,
        /// because every TextChanged handler checks the R box's flag for the whole panel.
        /// </summary>
        private void ColorButton_Click(Object sender, EventArgs e)
        {
            m_bColorPicker = true;
            if ((Button)sender == BtnStaticRed)
            {
                // Raised before the writes, so any TextChanged raised during this preset does not
                // revert values that are outside the picker bounds.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(255);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);

                // Red is hue 0 with full saturation and half lightness.
                ucColorH_Static.setValue(0);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;

                // The two-argument HSLtoRGB takes only saturation and lightness from the picker.
                // Its result goes through SetHSLParamsFromRGB so the H/S/L boxes, sliders, hue
                // text and wheel slider follow it. SetHSLParamsFromRGB picks its panel from
                // cbEffect.SelectedIndex, not from the button that was clicked.
                ColorElements tempColor = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(ToInt32(tempColor.R), ToInt32(tempColor.G), ToInt32(tempColor.B));
                
                // Repaints using the new R/G/B values and slider positions.
                GradientSlider();

                // Enabling rules: pure white or pure black disables the saturation slider and the
                // picker and hides the picker marker. Any other gray (R=G=B) keeps the slider but
                // disables the picker. Every other color enables both. For a red preset, (255,0,0)
                // fails both tests, so the slider and picker are enabled and the marker is shown.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visible;
                    }
                }
                // Lowered again so later typing in the boxes is range-checked and reverted as
                // usual.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStaticGreen)
            {
                // Green preset on the Static panel: R/G/B (0,255,0), hue 120. The rest follows the
                // red branch.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(255);
                ucColorB_Static.setValue(0);

                ucColorH_Static.setValue(120);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;

                ColorElements tempColor = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(ToInt32(tempColor.R), ToInt32(tempColor.G), ToInt32(tempColor.B));
                
                GradientSlider();
                // (0,255,0) is neither white, black nor gray, so this leads to the fully enabled
                // state.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visible;
                    }
                }
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStaticBlue)
            {
                // Blue preset on the Static panel: R/G/B (0,0,255), hue 240.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(255);

                ucColorH_Static.setValue(240);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;

                ColorElements tempColor = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(ToInt32(tempColor.R), ToInt32(tempColor.G), ToInt32(tempColor.B));
                
                GradientSlider();

                // Same enabling rules as the red branch, applied to the values now in the Static
                // boxes.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visible;
                    }
                }
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnBreathingRed)
            {
                // Red preset for the Breathing panel, with the same steps as the Static red branch
                // but on the Breathing controls.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(255);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);

                ucColorH_Breathing.setValue(0);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;

                // Uses the Breathing picker for the conversion. The HSL results still land on the
                // panel chosen by cbEffect.SelectedIndex.
                ColorElements tempColor = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(ToInt32(tempColor.R), ToInt32(tempColor.G), ToInt32(tempColor.B));
                
                GradientSlider();

                // Same enabling rules, checked against the Breathing boxes.
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                    (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnBreathingGreen)
            {
                // Green preset for Breathing: (0,255,0), hue 120.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;

                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(255);
                ucColorB_Breathing.setValue(0);

                ucColorH_Breathing.setValue(120);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;

                ColorElements tempColor = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(ToInt32(tempColor.R), ToInt32(tempColor.G), ToInt32(tempColor.B));
                
                GradientSlider();

                // Same gray/white/black rules on the Breathing controls.
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                    (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnBreathingBlue)
            {
                // Blue preset for Breathing: (0,0,255), hue 240.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(255);

                ucColorH_Breathing.setValue(240);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;

                ColorElements tempColor = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(ToInt32(tempColor.R), ToInt32(tempColor.G), ToInt32(tempColor.B));
                
                GradientSlider();

                // Same enabling rules on the Breathing controls.
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                    (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStrobingRed)
            {
                // Red preset for the Strobing panel: (255,0,0), hue 0, S 1, L 0.5.
                ucColorR_Strobing.bDoNotTriggerTextChange = true;
                ucColorR_Strobing.setValue(255);
                ucColorG_Strobing.setValue(0);
                ucColorB_Strobing.setValue(0);

                ucColorH_Strobing.setValue(0);
                ucColorS_Strobing.setValue(1);
                ucColorL_Strobing.setValue(0.5);

                slider_S_Strobing.Value = 1;
                slider_B_Strobing.Value = 0.5;

                ColorElements tempColor = ucColorPicker_Strobing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(ToInt32(tempColor.R), ToInt32(tempColor.G), ToInt32(tempColor.B));
                
                GradientSlider();

                // Same enabling rules on the Strobing controls.
                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255) ||
                    (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;
                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Strobing.IsEnabled = true;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visible;
                    }
                }
                ucColorR_Strobing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStrobingGreen)
            {
                // Green preset for Strobing: (0,255,0), hue 120.
                ucColorR_Strobing.bDoNotTriggerTextChange = true;
                ucColorR_Strobing.setValue(0);
                ucColorG_Strobing.setValue(255);
                ucColorB_Strobing.setValue(0);
                
                ucColorH_Strobing.setValue(120);
                ucColorS_Strobing.setValue(1);
                ucColorL_Strobing.setValue(0.5);   
                
                slider_S_Strobing.Value = 1;
                slider_B_Strobing.Value = 0.5;

                ColorElements tempColor = ucColorPicker_Strobing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(ToInt32(tempColor.R), ToInt32(tempColor.G), ToInt32(tempColor.B));
                
                GradientSlider();

                // Same gray/white/black rules on the Strobing controls.
                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255) ||
                    (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;
                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Strobing.IsEnabled = true;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visible;
                    }
                }
                ucColorR_Strobing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStrobingBlue)
            {
                // Blue preset for Strobing: (0,0,255), hue 240.
                ucColorR_Strobing.bDoNotTriggerTextChange = true;
                ucColorR_Strobing.setValue(0);
                ucColorG_Strobing.setValue(0);
                ucColorB_Strobing.setValue(255);
                
                ucColorH_Strobing.setValue(240);
                ucColorS_Strobing.setValue(1);
                ucColorL_Strobing.setValue(0.5);              
             
                slider_S_Strobing.Value = 1;
                slider_B_Strobing.Value = 0.5;

                ColorElements tempColor = ucColorPicker_Strobing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(ToInt32(tempColor.R), ToInt32(tempColor.G), ToInt32(tempColor.B));
                
                GradientSlider();

                // Same enabling rules on the Strobing controls.
                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255) ||
                    (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;
                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Strobing.IsEnabled = true;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visible;
                    }
                }
                ucColorR_Strobing.bDoNotTriggerTextChange = false;
            }
        }

        /// <summary>
        /// Runs on each cbEffect change and is also called directly with nulls by _timer_Tick. It
        /// marks the page dirty, clears the default flag, hides every panel and shows only the one
        /// for the selected index. Color panels get the cached m_effectInfo color, so switching
        /// effect shows the device's last color, or the defaults after LoadDefaultUI. An index of
        /// -1 or above 5 leaves every panel hidden.
        /// </summary>
        private void Effect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BtnSave.IsEnabled = true;
            if (m_bDefaultButtonClicked)
            {
                m_bDefaultButtonClicked = false;
            }
            CvOff.Visibility = Hidden;
            CvStatic.Visibility = Hidden;
            CvBreathing.Visibility = Hidden;
            CvColorCycle.Visibility = Hidden;
            CvMusic.Visibility = Hidden;
            CvStrobing.Visibility = Hidden;

            if (cbEffect.SelectedIndex == _lv_Effect_Index_Static)
            {
                // Runs before the RGB writes. cbEffect.SelectedIndex already holds the new index,
                // so the HSL values land on the Static panel.
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                // Guarded so the cached color is not reverted by the range check in the
                // TextChanged handler.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(m_effectInfo.iColorR);
                ucColorG_Static.setValue(m_effectInfo.iColorG);
                ucColorB_Static.setValue(m_effectInfo.iColorB);
                ucColorR_Static.bDoNotTriggerTextChange = false;

                CvStatic.Visibility = Visible;
            }
            else if (cbEffect.SelectedIndex == _lv_Effect_Index_Breathing)
            {
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                ucColorB_Breathing.setValue(m_effectInfo.iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                CvBreathing.Visibility = Visible;
            }
            else if (cbEffect.SelectedIndex == _lv_Effect_Index_ColorCycle)
            {
                // Color Cycle has no user color: its picker, sliders, presets and label are
                // disabled and dimmed to 0.3 opacity.
                ucColorPicker_ColorCycle.IsEnabled = false;
                ucColorPicker_ColorCycle.CircleRGB.Opacity = 0.3;
                slider_S_ColorCycle.IsEnabled = false;
                slider_B_ColorCycle.IsEnabled = false;
                BtnColorCycleRed.IsEnabled = false;
                BtnColorCycleRed.Opacity = 0.3;
                BtnColorCycleGreen.IsEnabled = false;
                BtnColorCycleGreen.Opacity = 0.3;
                BtnColorCycleBlue.IsEnabled = false;
                BtnColorCycleBlue.Opacity = 0.3;
                lblColor_ColorCycle.Opacity = 0.3;
                CvColorCycle.Visibility = Visible;
            }
            else if (cbEffect.SelectedIndex == _lv_Effect_Index_Music)
            {
                // Music mode has no user color either, so its panel's color controls are disabled
                // and dimmed the same way.
                ucColorPicker_Music.IsEnabled = false;
                ucColorPicker_Music.CircleRGB.Opacity = 0.3;
                slider_S_Music.IsEnabled = false;
                slider_B_Music.IsEnabled = false;
                BtnMusicRed.IsEnabled = false;
                BtnMusicRed.Opacity = 0.3;
                BtnMusicGreen.IsEnabled = false;
                BtnMusicGreen.Opacity = 0.3;
                BtnMusicBlue.IsEnabled = false;
                BtnMusicBlue.Opacity = 0.3;
                lblColor_Music.Opacity = 0.3;
                CvMusic.Visibility = Visible;
            }
            else if (cbEffect.SelectedIndex == _lv_Effect_Index_Strobing)
            {
                // Strobing loads the cached color the same way Static and Breathing do.
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                ucColorR_Strobing.bDoNotTriggerTextChange = true;
                ucColorR_Strobing.setValue(m_effectInfo.iColorR);
                ucColorG_Strobing.setValue(m_effectInfo.iColorG);
                ucColorB_Strobing.setValue(m_effectInfo.iColorB);
                ucColorR_Strobing.bDoNotTriggerTextChange = false;

                CvStrobing.Visibility = Visible;
            }
            else if (cbEffect.SelectedIndex == _lv_Effect_Index_Rainbow)
            {
                // Rainbow reuses the Color Cycle panel with the same dimmed, disabled color
                // controls; SetEffect tells the two apart by combo index.
                ucColorPicker_ColorCycle.IsEnabled = false;
                ucColorPicker_ColorCycle.CircleRGB.Opacity = 0.3;
                slider_S_ColorCycle.IsEnabled = false;
                slider_B_ColorCycle.IsEnabled = false;
                BtnColorCycleRed.IsEnabled = false;
                BtnColorCycleRed.Opacity = 0.3;
                BtnColorCycleGreen.IsEnabled = false;
                BtnColorCycleGreen.Opacity = 0.3;
                BtnColorCycleBlue.IsEnabled = false;
                BtnColorCycleBlue.Opacity = 0.3;
                lblColor_ColorCycle.Opacity = 0.3;
                CvColorCycle.Visibility = Visible;
            }

            // Repaints slider gradients for the visible color panel. For Color Cycle, Rainbow and
            // Music it does nothing.
            GradientSlider();
        }

        /// <summary>
        /// Accepts exactly the six combo indices 0..5 and rejects anything else; for example 6
        /// returns false.
        /// </summary>
        private bool isValidEffect(int effectID)
        {
            bool b_IsValid = true;
            switch (effectID)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    b_IsValid = true;
                    break;
                default:
                    b_IsValid = false;
                    break;
            }
            return b_IsValid;
        }

        /// <summary>
        /// Reads the device effect into m_effectInfo and selects the matching combo entry. It
        /// returns early when passed false or when Protocol returns null, which leaves the previous
        /// cache and selection in place. Device effect 0 means off; the previous effect is shown
        /// instead, so the page shows what turning the LEDs on would restore.
        /// </summary>
        public void LoadEffectSettings(bool bCurrentLEDSwitch)
        {
            if (bCurrentLEDSwitch == false)
            {
                return;
            }
            m_effectInfo = Protocol.getInstance().GetEffectInfo();
            if (m_effectInfo == null)
            {
                return;
            }

            // Stays 0 when both the current and previous effects are 0. No branch below matches,
            // so the selection is left unchanged.
            int EffectID = 0;
            if (m_effectInfo.iEffectIndex == 0)
            {
                if (m_effectInfo.iPrevEffectIndex == 0)
                {
                    OutputDebugString("[Theta][Lighting][LoadEffectSettings] Both Effect and PreEffect are off");
                }
                else
                {
                    // An off effect with a known previous effect also sets the cached switch state
                    // to on.
                    m_bCurrentLedSwitch = true;
                    EffectID = m_effectInfo.iPrevEffectIndex;
                }
            }
            else
            {
                EffectID = m_effectInfo.iEffectIndex;
            }

            // Device-to-combo mapping: 1→Static, 2→Breathing, 3→Strobing, 4→Color Cycle,
            // 5→Rainbow, 6→Music. For example, device ID 4 selects combo index 3.
            if (EffectID == 1)
            {
                // Setting SelectedIndex to the value it already has raises no SelectionChanged.
                // The color copy below therefore repeats the work of Effect_SelectionChanged, so a
                // new device color appears even when the effect is unchanged.
                cbEffect.SelectedIndex = _lv_Effect_Index_Static;
                // Called after the index is set, because SetHSLParamsFromRGB chooses its panel
                // from cbEffect.SelectedIndex.
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(m_effectInfo.iColorR);
                ucColorG_Static.setValue(m_effectInfo.iColorG);
                ucColorB_Static.setValue(m_effectInfo.iColorB);
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (EffectID == 2)
            {
                cbEffect.SelectedIndex = _lv_Effect_Index_Breathing;
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                ucColorB_Breathing.setValue(m_effectInfo.iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if (EffectID == 4)
            {
                // Color Cycle and the other colorless effects only need the selection; their
                // panels show no color.
                cbEffect.SelectedIndex = _lv_Effect_Index_ColorCycle;
            }
            else if (EffectID == 3)
            {
                // Device ID 3 is Strobing, even though Strobing's combo index is 2.
                cbEffect.SelectedIndex = _lv_Effect_Index_Strobing;
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                ucColorR_Strobing.bDoNotTriggerTextChange = true;
                ucColorR_Strobing.setValue(m_effectInfo.iColorR);
                ucColorG_Strobing.setValue(m_effectInfo.iColorG);
                ucColorB_Strobing.setValue(m_effectInfo.iColorB);
                ucColorR_Strobing.bDoNotTriggerTextChange = false;
            }
            else if (EffectID == 5)
            {
                cbEffect.SelectedIndex = _lv_Effect_Index_Rainbow;
            }
            else if (EffectID == 6)
            {
                cbEffect.SelectedIndex = _lv_Effect_Index_Music;
            }

            // The selection change above may have enabled Save; it is cleared because the UI now
            // matches the device.
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Fills the UI with per-profile defaults without sending them; they reach the device only
        /// on Save. When CurrentProfile is below 1, profile 0 is used, otherwise the list's
        /// selected index. Profile 0 gives Rainbow with red, 1 gives Breathing with (255,0,255), 2
        /// gives Color Cycle with (0,0,255). Any other index, including -1 when no profile is
        /// selected, changes nothing.
        /// </summary>
        private void LoadDefaultUI()
        {
            int iProfileIndex;
            if (IniHelper.getInstance().CurrentProfile() < 1)
            {
                iProfileIndex = 0;
            }
            else
            {
                iProfileIndex = MainPage.getInstance().LvProfile.SelectedIndex;
            }

            switch (iProfileIndex)
            {
                case 0:
                    {
                        // Rainbow shows no color boxes; the red stored in m_effectInfo is what
                        // SetEffect sends for it.
                        cbEffect.SelectedIndex = _lv_Effect_Index_Rainbow;
                        m_effectInfo.iColorR = 255;
                        m_effectInfo.iColorG = 0;
                        m_effectInfo.iColorB = 0;
                        m_bDefaultButtonClicked = true;
                    }break;
                case 1:
                    {
                        // Breathing's default color is also written into the Breathing boxes,
                        // because that panel's boxes are what SetEffect sends.
                        cbEffect.SelectedIndex = _lv_Effect_Index_Breathing;
                        m_effectInfo.iColorR = 255;
                        m_effectInfo.iColorG = 0;
                        m_effectInfo.iColorB = 255;
                        // Called after the index change, so the HSL values land on the Breathing
                        // panel.
                        SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                        ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                        ucColorB_Breathing.setValue(m_effectInfo.iColorB);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    }break;
                case 2:
                    {
                        // As with Rainbow, the Color Cycle default color lives only in
                        // m_effectInfo and is sent from there on Save.
                        cbEffect.SelectedIndex = _lv_Effect_Index_ColorCycle;
                        m_effectInfo.iColorR = 0;
                        m_effectInfo.iColorG = 0;
                        m_effectInfo.iColorB = 255;
                    }break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sends an effect for callers outside this page using its own numbering: 1→device Static,
        /// 2→device Breathing, 3→device Color Cycle (ID 4). Any other value sends nothing but still
        /// saves and re-reads. The on-screen controls are not updated here. Errors are logged and
        /// not rethrown.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                if (iEffectIndex == 1)
                {
                    Protocol.getInstance().SetEffct(1, 0, 0, 0, iColorR, iColorG, iColorB, 0);
                }
                else if (iEffectIndex == 2)
                {
                    Protocol.getInstance().SetEffct(2, 0, 0, 0, iColorR, iColorG, iColorB, 0);
                }
                else if (iEffectIndex == 3)
                {
                    // Caller value 3 is sent as device ID 4, not 3.
                    Protocol.getInstance().SetEffct(4, 0, 0, 0, iColorR, iColorG, iColorB, 0);
                }
                // SaveEffect always runs after the send, followed by a fresh read into the cache.
                Protocol.getInstance().SaveEffect();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception e)
            {
                OutputDebugString("[Theta][Lighting][SetSyncEffect] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the selected effect using the combo-to-device mapping. Static, Breathing and
        /// Strobing send their panel's R/G/B boxes, Color Cycle and Rainbow send the cached
        /// m_effectInfo color, and Music sends zeros. When no profile is selected, profile 0 is
        /// selected and written to the config before the effect is saved and re-read. Exceptions
        /// are logged and rethrown so Button_Click keeps Save enabled.
        /// </summary>
        private void SetEffect()
        {
            try
            {
                if (cbEffect.SelectedIndex == _lv_Effect_Index_Static)
                {
                    Protocol.getInstance().SetEffct(1, 0, 0, 0, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue(), 0);
                }
                else if (cbEffect.SelectedIndex == _lv_Effect_Index_Breathing)
                {
                    Protocol.getInstance().SetEffct(2, 0, 0, 0, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), 0);
                }
                else if (cbEffect.SelectedIndex == _lv_Effect_Index_ColorCycle)
                {
                    // The cached color is either the device's last color or a LoadDefaultUI
                    // default; this panel has no boxes to read from.
                    Protocol.getInstance().SetEffct(4, 0, 0, 0, m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB, 0);
                }
                else if (cbEffect.SelectedIndex == _lv_Effect_Index_Music)
                {
                    Protocol.getInstance().SetEffct(6, 0, 0, 0, 0, 0, 0, 0);
                }
                else if (cbEffect.SelectedIndex == _lv_Effect_Index_Strobing)
                {
                    Protocol.getInstance().SetEffct(3, 0, 0, 0, ucColorR_Strobing.getValue(), ucColorG_Strobing.getValue(), ucColorB_Strobing.getValue(), 0);
                }
                else if (cbEffect.SelectedIndex == _lv_Effect_Index_Rainbow)
                {
                    Protocol.getInstance().SetEffct(5, 0, 0, 0, m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB, 0);
                }

                // The selection is -1 after _timer_Tick cleared it while the LEDs were off. Index
                // 0 is both persisted through IniHelper and shown in the list.
                if (MainPage.getInstance().LvProfile.SelectedIndex < 0)
                {
                    IniHelper.getInstance().ChangeConfigIndex(0);
                    MainPage.getInstance().LvProfile.SelectedIndex = 0;
                }
                    
                // Runs after the profile fix-up, then re-reads so the cache reflects what the
                // device now reports.
                Protocol.getInstance().SaveEffect();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception e)
            {
                OutputDebugString("[Theta][Lighting][SetEffect] Exception: " + e.Message.ToString());
                throw;
            }
        }
        
        /// <summary>
        /// Converts an RGB color to H/S/L with the active panel's picker, then writes the H, S and
        /// L boxes, both sliders, the hue text and the hue wheel. Only the Static, Breathing and
        /// Strobing indices do anything. The slider writes raise ValueChanged, but those handlers
        /// act only while a mouse-down flag is set, so nothing loops.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dH = 0, dS = 0, dL = 0;
                int iH;

                if (cbEffect.SelectedIndex == _lv_Effect_Index_Static)
                {
                    ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Static.setValue(dH);
                    ucColorS_Static.setValue(dS);
                    ucColorL_Static.setValue(dL);
                    slider_S_Static.Value = dS;
                    slider_B_Static.Value = dL;
                    // Convert.ToInt32(double) rounds to nearest with ties to even; for example,
                    // hue 180.5 becomes 180 and 181.5 becomes 182.
                    iH = ToInt32(dH);
                    TbStaticHue.Text = Convert.ToString(iH);
                    ucColorPicker_Static.ColorWheelSlider.Value = iH;
                }
                else if (cbEffect.SelectedIndex == _lv_Effect_Index_Breathing)
                {
                    ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Breathing.setValue(dH);
                    ucColorS_Breathing.setValue(dS);
                    ucColorL_Breathing.setValue(dL);
                    slider_S_Breathing.Value = dS;
                    slider_B_Breathing.Value = dL;
                    iH = ToInt32(dH);
                    TbBreathingHue.Text = Convert.ToString(iH);
                    ucColorPicker_Breathing.ColorWheelSlider.Value = iH;
                }
                else if (cbEffect.SelectedIndex == _lv_Effect_Index_Strobing)
                {
                    ucColorPicker_Strobing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Strobing.setValue(dH);
                    ucColorS_Strobing.setValue(dS);
                    ucColorL_Strobing.setValue(dL);                  
                    slider_S_Strobing.Value = dS;
                    slider_B_Strobing.Value = dL;
                    iH = ToInt32(dH);
                    TbStrobingHue.Text = Convert.ToString(iH);
                    ucColorPicker_Strobing.ColorWheelSlider.Value = iH;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Converts H/S/L to RGB with the active panel's picker and writes R/G/B, H/S/L and the hue
        /// text. The sliders are left alone because callers read S and L from them. The R box guard
        /// is raised during the writes, so an out-of-range result is not reverted by the
        /// TextChanged handler. A valid result is still recorded as the last good color.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                int iH;
                int iEffectIndex = cbEffect.SelectedIndex;
                if (iEffectIndex == _lv_Effect_Index_Static)
                {
                    ColorElements color = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorR_Static.setValue(ToInt32(color.R));
                    ucColorG_Static.setValue(ToInt32(color.G));
                    ucColorB_Static.setValue(ToInt32(color.B));
                    ucColorH_Static.setValue(dH);
                    ucColorS_Static.setValue(dS);
                    ucColorL_Static.setValue(dL);
                    iH = System.Convert.ToInt32(dH);
                    TbStaticHue.Text = System.Convert.ToString(iH);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                }
                else if (iEffectIndex == _lv_Effect_Index_Breathing)
                {
                    ColorElements color = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(ToInt32(color.R));
                    ucColorG_Breathing.setValue(ToInt32(color.G));
                    ucColorB_Breathing.setValue(ToInt32(color.B));
                    ucColorH_Breathing.setValue(dH);
                    ucColorS_Breathing.setValue(dS);
                    ucColorL_Breathing.setValue(dL);
                    iH = ToInt32(dH);
                    TbBreathingHue.Text = Convert.ToString(iH);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }
                else if (iEffectIndex == _lv_Effect_Index_Strobing)
                {
                    ColorElements color = ucColorPicker_Strobing.HSLtoRGB(dH, dS, dL);
                    ucColorR_Strobing.bDoNotTriggerTextChange = true;
                    ucColorR_Strobing.setValue(ToInt32(color.R));
                    ucColorG_Strobing.setValue(ToInt32(color.G));
                    ucColorB_Strobing.setValue(ToInt32(color.B));
                    ucColorH_Strobing.setValue(dH);
                    ucColorS_Strobing.setValue(dS);
                    ucColorL_Strobing.setValue(dL);
                    iH = ToInt32(dH);
                    TbStrobingHue.Text = Convert.ToString(iH);
                    ucColorR_Strobing.bDoNotTriggerTextChange = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Repaints the saturation and brightness slider tracks of the active color panel along the
        /// (0,0)-(1,1) diagonal. The saturation track runs from white to the current RGB up to the
        /// slider value, then jumps to dark gray (60,60,60); the brightness track starts from black
        /// instead. For example, with S at 0.75 the color fills 75% of the track. Convert.ToByte
        /// throws for a component outside 0..255, which stops the repaint.
        /// </summary>
        public void GradientSlider()
        {
            if (cbEffect.SelectedIndex == _lv_Effect_Index_Static)
            {
                double dBarRF_Static = 0.0d, dBarGF_Static = 0.0d;
                LinearGradientBrush myGradientBrush_Static = new LinearGradientBrush();
                LinearGradientBrush myGradientBrush1_Static = new LinearGradientBrush();
                myGradientBrush_Static.StartPoint = new System.Windows.Point(0, 0);
                myGradientBrush_Static.EndPoint = new System.Windows.Point(1, 1);
                myGradientBrush_Static.GradientStops.Add(new GradientStop(White, 0.0));
                // The color stop and the first gray stop share one offset, which makes a hard edge
                // at the slider position; dBarRF_Static adds 0.
                myGradientBrush_Static.GradientStops.Add(new GradientStop(Color.FromRgb(ToByte(ucColorR_Static.getValue()), ToByte(ucColorG_Static.getValue()), ToByte(ucColorB_Static.getValue())), slider_S_Static.Value + dBarRF_Static));
                myGradientBrush_Static.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S_Static.Value + dBarRF_Static));
                myGradientBrush_Static.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                // The template must already be applied so FindName can find RectSlider; the fill
                // is replaced on every call.
                rect = slider_S_Static.Template.FindName("RectSlider", slider_S_Static) as Rectangle;
                rect.Fill = myGradientBrush_Static;

                myGradientBrush1_Static.StartPoint = new System.Windows.Point(0, 0);
                myGradientBrush1_Static.EndPoint = new System.Windows.Point(1, 1);
                myGradientBrush1_Static.GradientStops.Add(new GradientStop(Black, 0.0));
                myGradientBrush1_Static.GradientStops.Add(new GradientStop(Color.FromRgb(ToByte(ucColorR_Static.getValue()), ToByte(ucColorG_Static.getValue()), ToByte(ucColorB_Static.getValue())), slider_B_Static.Value + dBarGF_Static));
                myGradientBrush1_Static.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B_Static.Value + dBarGF_Static));
                myGradientBrush1_Static.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_B_Static.Template.FindName("RectSlider", slider_B_Static) as Rectangle;
                rect.Fill = myGradientBrush1_Static;
            }

            // The Breathing track uses the same stops as Static but with the Breathing boxes and
            // sliders.
            if (cbEffect.SelectedIndex == _lv_Effect_Index_Breathing)
            {
                double dBarRF = 0.0d, dBarGF = 0.0d;
                LinearGradientBrush myGradientBrush = new LinearGradientBrush();
                LinearGradientBrush myGradientBrush1 = new LinearGradientBrush();
                myGradientBrush.StartPoint = new System.Windows.Point(0, 0);
                myGradientBrush.EndPoint = new System.Windows.Point(1, 1);
                myGradientBrush.GradientStops.Add(new GradientStop(White, 0.0));
                myGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(ToByte(ucColorR_Breathing.getValue()), ToByte(ucColorG_Breathing.getValue()), ToByte(ucColorB_Breathing.getValue())), slider_S_Breathing.Value + dBarRF));
                myGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S_Breathing.Value + dBarRF));
                myGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_S_Breathing.Template.FindName("RectSlider", slider_S_Breathing) as Rectangle;
                rect.Fill = myGradientBrush;

                myGradientBrush1.StartPoint = new System.Windows.Point(0, 0);
                myGradientBrush1.EndPoint = new System.Windows.Point(1, 1);
                myGradientBrush1.GradientStops.Add(new GradientStop(Black, 0.0));
                myGradientBrush1.GradientStops.Add(new GradientStop(Color.FromRgb(ToByte(ucColorR_Breathing.getValue()), ToByte(ucColorG_Breathing.getValue()), ToByte(ucColorB_Breathing.getValue())), slider_B_Breathing.Value + dBarGF));
                myGradientBrush1.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B_Breathing.Value + dBarGF));
                myGradientBrush1.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_B_Breathing.Template.FindName("RectSlider", slider_B_Breathing) as Rectangle;
                rect.Fill = myGradientBrush1;
            }

            // The Strobing track uses the same stops with the Strobing boxes and sliders.
            if (cbEffect.SelectedIndex == _lv_Effect_Index_Strobing)
            {
                double dBarRF = 0.0d, dBarGF = 0.0d;
                LinearGradientBrush myGradientBrush = new LinearGradientBrush();
                LinearGradientBrush myGradientBrush1 = new LinearGradientBrush();
                myGradientBrush.StartPoint = new System.Windows.Point(0, 0);
                myGradientBrush.EndPoint = new System.Windows.Point(1, 1);
                myGradientBrush.GradientStops.Add(new GradientStop(White, 0.0));
                myGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(ToByte(ucColorR_Strobing.getValue()), ToByte(ucColorG_Strobing.getValue()), ToByte(ucColorB_Strobing.getValue())), slider_S_Strobing.Value + dBarRF));
                myGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S_Strobing.Value + dBarRF));
                myGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_S_Strobing.Template.FindName("RectSlider", slider_S_Strobing) as Rectangle;
                rect.Fill = myGradientBrush;

                myGradientBrush1.StartPoint = new System.Windows.Point(0, 0);
                myGradientBrush1.EndPoint = new System.Windows.Point(1, 1);
                myGradientBrush1.GradientStops.Add(new GradientStop(Black, 0.0));
                myGradientBrush1.GradientStops.Add(new GradientStop(Color.FromRgb(ToByte(ucColorR_Strobing.getValue()), ToByte(ucColorG_Strobing.getValue()), ToByte(ucColorB_Strobing.getValue())), slider_B_Strobing.Value + dBarGF));
                myGradientBrush1.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B_Strobing.Value + dBarGF));
                myGradientBrush1.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                rect = slider_B_Strobing.Template.FindName("RectSlider", slider_B_Strobing) as Rectangle;
                rect.Fill = myGradientBrush1;
            }
        }

        /// <summary>
        /// A click on the Static picker marks the page dirty and takes saturation and lightness
        /// from the sliders through the picker's two-argument HSLtoRGB. It writes the resulting RGB
        /// into the boxes and rederives H/S/L. The guard flag makes the TextChanged handler skip
        /// its checks during the three writes.
        /// </summary>
        private void StaticColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingStaticColorPicker = true;
                ColorElements color = ucColorPicker_Static.HSLtoRGB(slider_S_Static.Value, slider_B_Static.Value);
                ucColorR_Static.setValue(ToInt32(color.R));
                ucColorG_Static.setValue(ToInt32(color.G));
                ucColorB_Static.setValue(ToInt32(color.B));
                SetHSLParamsFromRGB(ToInt32(color.R), ToInt32(color.G), ToInt32(color.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Theta][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Dragging over the Static picker applies the same update as a click, but only while the
        /// left button is held. Save is enabled on every move before the button is checked.
        /// </summary>
        private void StaticColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != Pressed)
                {
                    return;
                }

                m_bUsingStaticColorPicker = true;

                ColorElements color = ucColorPicker_Static.HSLtoRGB(slider_S_Static.Value, slider_B_Static.Value);
                ucColorR_Static.setValue(ToInt32(color.R));
                ucColorG_Static.setValue(ToInt32(color.G));
                ucColorB_Static.setValue(ToInt32(color.B));
                SetHSLParamsFromRGB(ToInt32(color.R), ToInt32(color.G), ToInt32(color.B));

                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Theta][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Marks the start of a user drag, so ValueChanged recomputes the color only for user
        /// input.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Static = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Static(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Static = false;
        }

        private void slider_S_Static_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Static == true)
            {
                GradientSlider();
                // The H box text, not the hue text box, is the source of hue for the rebuild.
                double dH = ToDouble(ucColorH_Static.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Static.Value, slider_B_Static.Value);
                int iH = ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(iH);

                // Only the gray test applies here. The saturation slider is the one being dragged,
                // so it is not disabled even if the color becomes gray.
                if ((ucColorR_Static.getValue() == ucColorG_Static.getValue()) && 
                    (ucColorG_Static.getValue() == ucColorB_Static.getValue()))
                {
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    ucColorPicker_Static.IsEnabled = true;
                    ucColorPicker_Static.CircleRGB.Visibility = Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Static = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Static(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Static = false;
        }

        /// <summary>
        /// Brightness drag on Static: rebuilds RGB from hue, saturation and the new lightness, then
        /// applies the full white/black/gray enabling rules. Reaching pure white or black disables
        /// the saturation slider as well.
        /// </summary>
        private void slider_B_Static_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Static == true)
            {
                // As with the saturation drag, hue comes from the H box text.
                double dH = ToDouble(ucColorH_Static.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Static.Value, slider_B_Static.Value);
                int iH = ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(iH);

                // Same rules as the preset buttons: white or black disables the slider and picker;
                // any other gray disables only the picker.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Runs whenever any Static R/G/B box text changes. It always marks the page dirty and
        /// repaints, and skips the checks while the picker is writing. A negative component
        /// restores the last good color. The color is then mapped to a picker point and kept only
        /// if that point lies within bounds; otherwise the last good color is restored.
        /// </summary>
        private void StaticColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();
                // The picker writes the boxes one at a time, so a partly written color must not be
                // judged.
                if (m_bUsingStaticColorPicker == true)
                {
                    return;
                }

                // Any single negative component restores the whole last good triple, not just that
                // box.
                if (ucColorR_Static.getValue() < 0 ||
                    ucColorG_Static.getValue() < 0 ||
                    ucColorB_Static.getValue() < 0)
                {
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }

                // check if it is invalid value
                Point point = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());

                // X must lie between two bounds derived from Y, and Y must lie within
                // 0..TriangleGrid.Height. At Y=0 both bounds round to 47, so only X=47 passes. At
                // Y=81.4 the range is 0..94. A passing color becomes the new last good color.
                if ((point.X >= Round((81.4 - point.Y) / 1.732, 0)) &&
                    (point.X <= Round((point.Y + 81.404) / 1.732, 0)) &&
                    (point.Y >= 0 && point.Y <= ucColorPicker_Static.TriangleGrid.Height))
                {
                    m_iLastStaticColorR = ucColorR_Static.getValue();
                    m_iLastStaticColorG = ucColorG_Static.getValue();
                    m_iLastStaticColorB = ucColorB_Static.getValue();
                }
                else
                {
                    // During programmatic writes the out-of-bounds color is kept rather than
                    // reverted; the last good color is still not updated.
                    if (ucColorR_Static.bDoNotTriggerTextChange)
                    {
                        return;
                    }
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Theta][Lighting][StaticColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Breathing picker click, mirroring the Static handler: slider S/L through HSLtoRGB into
        /// the boxes, then HSL rederived under the guard flag.
        /// </summary>
        private void BreathingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingBreathingColorPicker = true;
                ColorElements color = ucColorPicker_Breathing.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                ucColorR_Breathing.setValue(ToInt32(color.R));
                ucColorG_Breathing.setValue(ToInt32(color.G));
                ucColorB_Breathing.setValue(ToInt32(color.B));
                SetHSLParamsFromRGB(ToInt32(color.R), ToInt32(color.G), ToInt32(color.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Theta][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Breathing picker drag, applied only while the left button is held; Save is enabled on
        /// any move.
        /// </summary>
        private void BreathingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != Pressed)
                {
                    return;
                }

                m_bUsingBreathingColorPicker = true;

                ColorElements color = ucColorPicker_Breathing.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                ucColorR_Breathing.setValue(ToInt32(color.R));
                ucColorG_Breathing.setValue(ToInt32(color.G));
                ucColorB_Breathing.setValue(ToInt32(color.B));
                SetHSLParamsFromRGB(ToInt32(color.R), ToInt32(color.G), ToInt32(color.B));

                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Theta][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Start of a user drag on the Breathing saturation slider.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing saturation drag: hue from the H box text, S/L from the sliders, then the gray
        /// test for the picker.
        /// </summary>
        private void slider_S_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Breathing == true)
            {
                GradientSlider();
                double dH = ToDouble(ucColorH_Breathing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Breathing.Value, slider_B_Breathing.Value);
                int iH = ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(iH);

                // Gray disables only the picker; the dragged slider stays enabled.
                if ((ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue()) &&
                    (ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue()))
                {
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    ucColorPicker_Breathing.IsEnabled = true;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visible;
                }
            }
        }

        /// <summary>
        /// Start of a user drag on the Breathing brightness slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing brightness drag: rebuild RGB, then the full white/black/gray enabling rules.
        /// </summary>
        private void slider_B_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Breathing == true)
            {
                double dH = ToDouble(ucColorH_Breathing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Breathing.Value, slider_B_Breathing.Value);
                int iH = ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(iH);

                // White or black disables the saturation slider and picker; any other gray
                // disables only the picker.
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                    (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Range check for the Breathing boxes, the same as the Static one: dirty flag and repaint
        /// first, skip while the picker writes, restore on negative or out-of-bounds input,
        /// otherwise remember the color.
        /// </summary>
        private void BreathingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();
                if (m_bUsingBreathingColorPicker == true)
                {
                    return;
                }

                // Any negative component restores the whole last good Breathing triple.
                if (ucColorR_Breathing.getValue() < 0 ||
                    ucColorG_Breathing.getValue() < 0 ||
                    ucColorB_Breathing.getValue() < 0)
                {
                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }

                // check if it is invalid value
                Point point = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                // Same bounds as the Static check, against the Breathing picker's TriangleGrid
                // height.
                if ((point.X >= Round((81.4 - point.Y) / 1.732, 0)) &&
                    (point.X <= Round((point.Y + 81.404) / 1.732, 0)) &&
                    (point.Y >= 0 && point.Y <= ucColorPicker_Breathing.TriangleGrid.Height))
                {
                    m_iLastBreathingColorR = ucColorR_Breathing.getValue();
                    m_iLastBreathingColorG = ucColorG_Breathing.getValue();
                    m_iLastBreathingColorB = ucColorB_Breathing.getValue();
                }
                else
                {
                    // Programmatic writes under the R box guard are left in place instead of
                    // reverted.
                    if (ucColorR_Breathing.bDoNotTriggerTextChange)
                    {
                        return;
                    }
                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Theta][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Strobing picker click, mirroring the Static and Breathing handlers.
        /// </summary>
        private void StrobingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingStrobingColorPicker = true;
                ColorElements color = ucColorPicker_Strobing.HSLtoRGB(slider_S_Strobing.Value, slider_B_Strobing.Value);
                ucColorR_Strobing.setValue(ToInt32(color.R));
                ucColorG_Strobing.setValue(ToInt32(color.G));
                ucColorB_Strobing.setValue(ToInt32(color.B));
                SetHSLParamsFromRGB(ToInt32(color.R), ToInt32(color.G), ToInt32(color.B));
                m_bUsingStrobingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Theta][Lighting][StrobingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Strobing picker drag, applied only while the left button is held.
        /// </summary>
        private void StrobingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != Pressed)
                {
                    return;
                }

                m_bUsingStrobingColorPicker = true;

                ColorElements color = ucColorPicker_Strobing.HSLtoRGB(slider_S_Strobing.Value, slider_B_Strobing.Value);
                ucColorR_Strobing.setValue(ToInt32(color.R));
                ucColorG_Strobing.setValue(ToInt32(color.G));
                ucColorB_Strobing.setValue(ToInt32(color.B));
                SetHSLParamsFromRGB(ToInt32(color.R), ToInt32(color.G), ToInt32(color.B));

                m_bUsingStrobingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Theta][Lighting][StrobingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Start of a user drag on the Strobing saturation slider.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Strobing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Strobing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Strobing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Strobing = false;
        }

        /// <summary>
        /// Strobing saturation drag: rebuilds RGB from the H box hue and the slider S/L, then
        /// applies the gray test.
        /// </summary>
        private void slider_S_Strobing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Strobing == true)
            {
                GradientSlider();
                double dH = Convert.ToDouble(ucColorH_Strobing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Strobing.Value, slider_B_Strobing.Value);
                int iH = Convert.ToInt32(dH);
                TbStrobingHue.Text = Convert.ToString(iH);

                // Gray hides the picker marker and disables the picker; the dragged slider stays
                // usable.
                if ((ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue()) &&
                    (ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue()))
                {
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    ucColorPicker_Strobing.IsEnabled = true;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visible;
                }
            }
        }

        /// <summary>
        /// Start of a user drag on the Strobing brightness slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Strobing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Strobing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Strobing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Strobing = false;
        }

        /// <summary>
        /// Strobing brightness drag: rebuild RGB, then the full enabling rules.
        /// </summary>
        private void slider_B_Strobing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Strobing == true)
            {
                double dH = Convert.ToDouble(ucColorH_Strobing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Strobing.Value, slider_B_Strobing.Value);
                int iH = Convert.ToInt32(dH);
                TbStrobingHue.Text = Convert.ToString(iH);

                // White or black disables the saturation slider too; any other gray disables only
                // the picker.
                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255) ||
                    (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Hidden;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;
                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Hidden;
                    }
                    else
                    {
                        ucColorPicker_Strobing.IsEnabled = true;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Polls the LED switch and acts only when it differs from m_bCurrentLedSwitch. Going off
        /// clears the profile selection, masks or disables the profiles, shows the Off panel and
        /// locks the effect controls. Coming on undoes that, reloads the device settings and
        /// redraws the selected panel.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            if (!Protocol.getInstance().isLEDSwitchOn())
            {
                if (m_bCurrentLedSwitch)
                {
                    m_bCurrentLedSwitch = false;

                    // Setting -1 clears the profile selection; SetEffect selects profile 0 again
                    // if it is still -1 when saving.
                    MainPage.getInstance().LvProfile.SelectedIndex = -1;
                    // mUseProfileMask comes from MainPage. It selects between a MainPage overlay,
                    // given a hex color string, and disabling list items one by one.
                    if (mUseProfileMask)
                    {
                        MainPage.getInstance().ShowProfileMask(Visible, (Color)ColorConverter.ConvertFromString("#464646"));
                    }
                    else
                    {
                        // Requires the first three profile list containers to exist;
                        // ContainerFromIndex yields null for one that has not been generated.
                        for (int _lv_index = 0; _lv_index < 3; _lv_index++)
                        {
                            ((ListViewItem)MainPage.getInstance().LvProfile.ItemContainerGenerator.ContainerFromIndex(_lv_index)).IsEnabled = false;
                        }
                    }
                    // The Off panel replaces whichever effect panel was visible.
                    showOffMask();

                    // The two combos swap places, so the Off combo shows while the effect combo is
                    // hidden, disabled and dimmed.
                    cbEffect.Visibility = Hidden;
                    cbEffectOff.Visibility = Visible;
                    cbEffect.IsEnabled = false;
                    cbEffect.Opacity = 0.3;
                    // Nothing can be saved or reset while the LEDs are off.
                    BtnSave.IsEnabled = false;
                    BtnDefault.IsEnabled = false;
                }
                
            }
            else
            {
                if (!m_bCurrentLedSwitch)
                {
                    m_bCurrentLedSwitch = true;

                    cbEffectOff.Visibility = Hidden;
                    cbEffect.Visibility = Visible;
                    cbEffect.IsEnabled = true;
                    cbEffect.Opacity = 1;
                    if (mUseProfileMask)
                    {
                        // Hides the overlay, again passing a hex color string.
                        MainPage.getInstance().ShowProfileMask(Hidden, (Color)ColorConverter.ConvertFromString("#8c8c8c"));
                    }
                    else
                    {
                        // Re-enables the same three profile items that the off branch disabled.
                        for (int _lv_index = 0; _lv_index < 3; _lv_index++)
                        {
                            ((ListViewItem)MainPage.getInstance().LvProfile.ItemContainerGenerator.ContainerFromIndex(_lv_index)).IsEnabled = true;
                        }
                    }
                    BtnDefault.IsEnabled = true;
                    m_bGetEffectInfoInit = true;
                    // Reloads from the device, then calls Effect_SelectionChanged directly to show
                    // the panel for the loaded index. Unchanged selections raise no event. That
                    // call also leaves Save enabled.
                    LoadEffectSettings(m_bCurrentLedSwitch);
                    Effect_SelectionChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Range check for the Strobing boxes, the same as the Static and Breathing ones: dirty
        /// flag and repaint, skip while the picker writes, restore on negative or out-of-bounds
        /// input, otherwise remember the color.
        /// </summary>
        private void StrobingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();

                if (m_bUsingStrobingColorPicker == true)
                {
                    return;
                }

                // Any negative component restores the whole last good Strobing triple.
                if (ucColorR_Strobing.getValue() < 0 ||
                    ucColorG_Strobing.getValue() < 0 ||
                    ucColorB_Strobing.getValue() < 0)
                {
                    ucColorR_Strobing.setValue(m_iLastStrobingColorR);
                    ucColorG_Strobing.setValue(m_iLastStrobingColorG);
                    ucColorB_Strobing.setValue(m_iLastStrobingColorB);
                }

                // check if it is invalid value
                Point point = ucColorPicker_Strobing.RGBtoHSL(ucColorR_Strobing.getValue(), ucColorG_Strobing.getValue(), ucColorB_Strobing.getValue());
                // Same bounds as the other panels, against the Strobing picker's TriangleGrid
                // height.
                if ((point.X >= Round((81.4 - point.Y) / 1.732, 0)) &&
                    (point.X <= Round((point.Y + 81.404) / 1.732, 0)) &&
                    (point.Y >= 0 && point.Y <= ucColorPicker_Strobing.TriangleGrid.Height))
                {
                    m_iLastStrobingColorR = ucColorR_Strobing.getValue();
                    m_iLastStrobingColorG = ucColorG_Strobing.getValue();
                    m_iLastStrobingColorB = ucColorB_Strobing.getValue();
                }
                else
                {
                    // Programmatic writes under the R box guard skip the revert.
                    if (ucColorR_Strobing.bDoNotTriggerTextChange)
                    {
                        return;
                    }
                    ucColorR_Strobing.setValue(m_iLastStrobingColorR);
                    ucColorG_Strobing.setValue(m_iLastStrobingColorG);
                    ucColorB_Strobing.setValue(m_iLastStrobingColorB);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][StrobingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// Hides every effect panel, then shows the Off panel with its picker, sliders, preset
        /// buttons and label disabled and dimmed to 0.3 opacity. It is called only when the timer
        /// sees the switch go off.
        /// </summary>
        private void showOffMask()
        {
            CvOff.Visibility = Visibility.Hidden;
            CvStatic.Visibility = Visibility.Hidden;
            CvBreathing.Visibility = Visibility.Hidden;
            CvColorCycle.Visibility = Visibility.Hidden;
            CvMusic.Visibility = Visibility.Hidden;
            CvStrobing.Visibility = Visibility.Hidden;
            ucColorPicker_Off.IsEnabled = false;
            ucColorPicker_Off.CircleRGB.Opacity = 0.3;
            slider_S_Off.IsEnabled = false;
            slider_B_Off.IsEnabled = false;
            BtnOffRed.IsEnabled = false;
            BtnOffRed.Opacity = 0.3;
            BtnOffGreen.IsEnabled = false;
            BtnOffGreen.Opacity = 0.3;
            BtnOffBlue.IsEnabled = false;
            BtnOffBlue.Opacity = 0.3;
            lblColor_Off.Opacity = 0.3;

            CvOff.Visibility = Visibility.Visible;
        }
    }
}
