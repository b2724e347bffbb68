/*
 * Builds the lighting page as one shared user control. It reads the current effect from the device
 * through Protocol, shows it in an effect combo box with one canvas per effect, lets the user edit
 * color and speed, and sends the choice back on Save. For Static, Breathing and Strobing, the
 * color is kept in step across RGB boxes, HSL boxes, saturation and brightness sliders and a
 * picker. Every conversion and painting routine picks its controls from cbEffect.SelectedIndex, so
 * the selection must be set before colors are pushed. Handlers call into one another, and boolean
 * guard fields stop slider, picker and text changes from looping.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GHS60
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        #region Member Define
        /// <summary>
        /// Sole instance, created on first use of the type and handed out by getInstance. As a WPF
        /// control it belongs to the thread that first touches the class.
        /// </summary>
        readonly static Lighting m_instance = new Lighting();

        /// <summary>
        /// Effect names in combo-box order. Index i is both the cbEffect position and the value of
        /// the matching _lv_Effect_Index_ constant. Each string is also the key passed to MultiLang
        /// for the translated label, and the 8 entries are the item count CreateEffectList builds
        /// and later expects.
        /// </summary>
        public static string[] EFFECT = { "Off", "Static", "Breathing", "Strobing", "Color Cycle", "Rainbow", "Music Mode", "Custom Effect"};
        /// <summary>
        /// Named positions within EFFECT and cbEffect. The selection, load and save handlers
        /// compare SelectedIndex against literal numbers equal to these constants, so a reorder of
        /// EFFECT must be made in both places.
        /// </summary>
        const int _lv_Effect_Index_Off = 0;
        const int _lv_Effect_Index_Static = 1;
        const int _lv_Effect_Index_Breathing = 2;
        const int _lv_Effect_Index_Strobing = 3;
        const int _lv_Effect_Index_ColorCycle = 4;
        const int _lv_Effect_Index_Rainbow = 5;
        const int _lv_Effect_Index_Music = 6;
        const int _lv_Effect_Index_Custom = 7;

        /// <summary>
        /// Set by the Preview left-button-down handler of each saturation (S) and brightness (B)
        /// slider and cleared on button up. The matching ValueChanged handler acts only while its
        /// flag is true, so slider values assigned from code (SetHSLParamsFromRGB, the preset
        /// buttons) do not feed back into RGB.
        /// </summary>
        private bool m_sliderS_LMouseDown_Static = false;
        private bool m_sliderB_LMouseDown_Static = false;
        private bool m_sliderS_LMouseDown_Breathing = false;
        private bool m_sliderB_LMouseDown_Breathing = false;
        private bool m_sliderS_LMouseDown_Strobing = false;
        private bool m_sliderB_LMouseDown_Strobing = false;
        /// <summary>
        /// True only while a picker mouse handler writes R, G and B. The matching TextChanged
        /// handler sees it and returns right after repainting, which skips the fallback and range
        /// checks for those writes.
        /// </summary>
        private bool m_bUsingStaticColorPicker = false;
        private bool m_bUsingBreathingColorPicker = false;
        private bool m_bUsingStrobingColorPicker = false;
        /// <summary>
        /// Last R, G and B per effect that passed the picker-region check in the TextChanged
        /// handlers. They are used to restore the boxes when a value is negative or falls outside
        /// the region. They start at 0, so a rejection before any accepted value restores 0,0,0.
        /// </summary>
        private int m_iLastStaticColorR = 0, m_iLastStaticColorG = 0, m_iLastStaticColorB = 0;
        private int m_iLastBreathingColorR = 0, m_iLastBreathingColorG = 0, m_iLastBreathingColorB = 0;
        private int m_iLastStrobingColorR = 0, m_iLastStrobingColorG = 0, m_iLastStrobingColorB = 0;
        /// <summary>
        /// Tracks whether the page is visible. The Custom effect (index 7) is started through
        /// MainPage only while this is true, so selecting or loading index 7 while hidden only
        /// changes the selection.
        /// </summary>
        private bool m_Lighting_Show = false;
        /// <summary>
        /// Effect state last read from the device by LoadEffectSettings, SetEffect or
        /// SetSyncEffect. It stays null until a read returns data. Selection changes load colors
        /// and speed from it rather than from current edits, and LoadDefaultUI writes default
        /// values into it.
        /// </summary>
        EffectInfo m_effectInfo = null;

        /// <summary>
        /// Reused holder for the slider-template rectangle that GradientSlider paints; no state is
        /// carried between calls through it.
        /// </summary>
        Rectangle rect = new Rectangle();

        /// <summary>
        /// Set true by the preset color buttons and cleared whenever a saturation or brightness
        /// slider value changes.
        /// </summary>
        public bool m_bColorPicker = false;
        /// <summary>
        /// Set by LoadDefaultUI for the first profile and cleared at the start of every effect
        /// selection change.
        /// </summary>
        public bool m_bDefaultButtonClicked = false;
        /// <summary>
        /// Set true each time the page becomes visible; nothing in this class sets it back to
        /// false.
        /// </summary>
        public bool m_bGetEffectInfoInit = false;

        /// <summary>
        /// Win32 call that sends text to an attached debugger. Every catch block in this class
        /// reports through it with a bracketed prefix.
        /// </summary>
        [DllImport("kernel32.dll")]   //Unmanaged part
        public static extern void OutputDebugString(String message);
        #endregion

        /// <summary>
        /// Returns the shared instance. The constructor is private, so this is the only way other
        /// code obtains the page.
        /// </summary>
        public static Lighting getInstance()
        {
            return m_instance;
        }

        /// <summary>
        /// Builds the XAML tree, subscribes to visibility changes, names and wires the nine R/G/B
        /// boxes, and starts with Save disabled. An exception skips the remaining steps and is only
        /// logged.
        /// </summary>
        private Lighting()
        {
            try
            {
                InitializeComponent();

                // Visibility is what triggers a reload from the device, so each time the page is
                // shown it reflects the device state rather than earlier unsaved edits.
                IsVisibleChanged += Lighting_IsVisibleChanged;

                // Must follow InitializeComponent, because it uses the named number boxes that
                // InitializeComponent creates.
                CreateColorNumUpDown();
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                // Failures are only logged; getInstance still returns the instance afterwards.
                OutputDebugString("[GHS60][Lighting] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads the effect from the device whenever the page becomes visible and records
        /// visibility for the Custom-effect gate.
        /// </summary>
        private void Lighting_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    // Set before LoadEffectSettings so that a stored Custom effect (index 7)
                    // passes the m_Lighting_Show test there and is started.
                    m_Lighting_Show = true;
                    m_bGetEffectInfoInit = true;
                    // Loading changes the combo selection, color boxes and radios, which raise
                    // handlers that enable Save.
                    LoadEffectSettings();
                    // Save is also disabled inside LoadEffectSettings, but that method returns
                    // early without touching Save when the device gives no effect info; this line
                    // covers that case.
                    BtnSave.IsEnabled = false;
                }
                else
                {
                    m_Lighting_Show = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Relabels the static text on all seven effect canvases from the language table for
        /// MainPage.LANGUAGE_CODE. The effect combo box is left to CreateEffectList.
        /// </summary>
        public void LoadMultiLanguages()
        {
            lblColor_Off.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Strobing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Music.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Rainbow.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");

            LblSaturation_Off.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Strobing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Music.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Rainbow.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");

            LblBrightness_Off.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Strobing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Music.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Rainbow.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");

            // The Breathing speed group is labelled as a duration: the slow button shows "Long"
            // and the fast one "Short", while ColorCycle below keeps Slow and Fast.
            LblSpeed_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Duration");
            RBtnSpeedSlow_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Long");
            RBtnSpeedMedium_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Medium");
            RBtnSpeedFast_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Short");

            LblSpeed_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Speed");
            RBtnSpeedSlow_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Slow");
            RBtnSpeedMedium_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Medium");
            RBtnSpeedFast_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Fast");

            
            // Both action buttons are relabelled here too, so a language switch that calls only
            // this method updates them as well.
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Default");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Save");
        }

        /// <summary>
        /// Fills cbEffect with translated effect names on the first call. On later calls it
        /// rewrites the existing items' text in place, so the current selection and
        /// SelectionChanged are left alone.
        /// </summary>
        public void CreateEffectList(int iMultiLangCode)
        {
            try
            {
                // An empty combo marks the first call. Any existing items take the relabel path,
                // which reads Items[0] through Items[7]. Fewer items, or an item that is not a
                // ComboBoxItem, throws, and the catch only logs it.
                if (cbEffect.Items.Count <= 0)
                {
                    for (int i = 0; i < EFFECT.Length; i++)
                    {
                        // The item text is the translation of EFFECT[i] for the given language
                        // code, so combo order mirrors EFFECT.
                        ComboBoxItem item = new ComboBoxItem { Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT[i]) };
                        cbEffect.Items.Add(item);
                    }
                }
                else
                {
                    for (int i = 0; i < EFFECT.Length; i++)
                    {
                        ComboBoxItem item = cbEffect.Items[i] as ComboBoxItem;
                        item.Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting][CreateEffectList] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Gives each of the nine RGB boxes its channel letter. It routes each box's TextChanged to
        /// the handler for its effect, so the three boxes of one effect share one handler and a
        /// change to any channel validates all three.
        /// </summary>
        private void CreateColorNumUpDown()
        {
            ucColorR_Static.setColorName("R");
            ucColorG_Static.setColorName("G");
            ucColorB_Static.setColorName("B");
            ucColorR_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;
            ucColorG_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;
            ucColorB_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;

            ucColorR_Breathing.setColorName("R");
            ucColorG_Breathing.setColorName("G");
            ucColorB_Breathing.setColorName("B");
            ucColorR_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
            ucColorG_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
            ucColorB_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;

            ucColorR_Strobing.setColorName("R");
            ucColorG_Strobing.setColorName("G");
            ucColorB_Strobing.setColorName("B");
            ucColorR_Strobing.TbColor.TextChanged += StrobingColorNumUpDown_TextChanged;
            ucColorG_Strobing.TbColor.TextChanged += StrobingColorNumUpDown_TextChanged;
            ucColorB_Strobing.TbColor.TextChanged += StrobingColorNumUpDown_TextChanged;
        }

        /// <summary>
        /// Shared click handler for the Default and Save buttons; other senders fall through
        /// without effect.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((Button)sender == BtnDefault)
                {
                    lock (new object())
                    {
                        // Applies the default effect for the current profile to the controls only;
                        // nothing reaches the device until Save.
                        LoadDefaultUI();
                    }

                    // Enabled after LoadDefaultUI because the defaults now differ from what the
                    // device holds.
                    BtnSave.IsEnabled = true;
                }
                else if ((Button)sender == BtnSave)
                {
                    lock (new object())
                    {
                        // SetEffect rethrows after logging. On failure the line below is skipped
                        // and Save stays enabled for another try, and the exception is logged a
                        // second time by the catch here.
                        SetEffect();
                    }

                    // Disabled once the device has been written and reread, since controls and
                    // device now agree.
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting][Button_Click] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Preset red, green and blue buttons for the Static, Breathing and Strobing canvases. Each
        /// branch writes fixed RGB and HSL values, sets both sliders, converts through the picker
        /// to refresh the HSL controls, repaints the slider tracks and then decides which controls
        /// stay enabled.
        /// </summary>
        private void ColorButton_Click(Object sender, EventArgs e)
        {
            // Marks that the color came from a preset; the next slider value change clears it.
            m_bColorPicker = true;

            if ((Button)sender == BtnStaticRed)
            {
                // Only the R box's flag is read by the TextChanged handlers, so raising it here
                // covers the writes to all three boxes. While it is up, a color outside the picker
                // region is kept instead of being replaced by the last accepted one.
                ucColorR_Static.bDoNotTriggerTextChange = true;

                ucColorR_Static.setValue(255);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);

                // Hue in degrees with full saturation and half lightness: the HSL form of pure
                // red. The green and blue branches use 120 and 240.
                ucColorH_Static.setValue(0);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;

                // The two-argument HSLtoRGB gets the same pair the S and B sliders now hold (1 and
                // 0.5). Its result goes to SetHSLParamsFromRGB, which rewrites H, S, L, both
                // sliders, the hue box and the wheel for the effect selected in cbEffect.
                ColorElements colorElement = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElement.R), Convert.ToInt32(colorElement.G), Convert.ToInt32(colorElement.B));
                // Repaints the S and B slider tracks with the new RGB values.
                GradientSlider();

                // Pure white and pure black disable the saturation slider and the picker. For
                // 255,0,0 neither test matches, so the else branch enables the saturation slider.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;

                    // Equal channels other than all 0 or all 255, such as 128,128,128, have no
                    // hue, so the picker is disabled and its marker hidden. Unequal channels such
                    // as 255,0,0 show it.
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

                // Lowered only after all follow-up writes, so the range check applies again to
                // typed input.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStaticGreen)
            {
                // Same steps as the red branch, for pure green 0,255,0 at hue 120.
                ucColorR_Static.bDoNotTriggerTextChange = true;

                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(255);
                ucColorB_Static.setValue(0);

                ucColorH_Static.setValue(120);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;

                ColorElements colorElement = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElement.R), Convert.ToInt32(colorElement.G), Convert.ToInt32(colorElement.B));
                GradientSlider();

                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;

                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStaticBlue)
            {
                // Same steps as the red branch, for pure blue 0,0,255 at hue 240.
                ucColorR_Static.bDoNotTriggerTextChange = true;

                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(255);

                ucColorH_Static.setValue(240);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;

                ColorElements colorElement = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElement.R), Convert.ToInt32(colorElement.G), Convert.ToInt32(colorElement.B));
                GradientSlider();

                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;

                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnBreathingRed)
            {
                // Breathing presets repeat the Static steps on the Breathing controls.
                // SetHSLParamsFromRGB and GradientSlider still choose controls by
                // cbEffect.SelectedIndex, and CvBreathing is only made visible when that index is
                // 2.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;

                ucColorR_Breathing.setValue(255);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);

                ucColorH_Breathing.setValue(0);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;

                ColorElements colorElement = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElement.R), Convert.ToInt32(colorElement.G), Convert.ToInt32(colorElement.B));
                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;

                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnBreathingGreen)
            {
                // Breathing green: 0,255,0 at hue 120, otherwise as the Breathing red branch.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;

                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(255);
                ucColorB_Breathing.setValue(0);

                ucColorH_Breathing.setValue(120);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;

                ColorElements colorElement = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElement.R), Convert.ToInt32(colorElement.G), Convert.ToInt32(colorElement.B));
                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;

                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnBreathingBlue)
            {
                // Breathing blue: 0,0,255 at hue 240, otherwise as the Breathing red branch.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;

                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(255);

                ucColorH_Breathing.setValue(240);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;

                ColorElements colorElement = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElement.R), Convert.ToInt32(colorElement.G), Convert.ToInt32(colorElement.B));
                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;

                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStrobingRed)
            {
                // Strobing presets repeat the same steps on the Strobing controls. CvStrobing is
                // only made visible when the selected index is 3, which is the index the helper
                // calls switch on.
                ucColorR_Strobing.bDoNotTriggerTextChange = true;

                ucColorR_Strobing.setValue(255);
                ucColorG_Strobing.setValue(0);
                ucColorB_Strobing.setValue(0);

                ucColorH_Strobing.setValue(0);
                ucColorS_Strobing.setValue(1);
                ucColorL_Strobing.setValue(0.5);

                slider_S_Strobing.Value = 1;
                slider_B_Strobing.Value = 0.5;

                ColorElements colorElement = ucColorPicker_Strobing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElement.R), Convert.ToInt32(colorElement.G), Convert.ToInt32(colorElement.B));
                GradientSlider();

                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255) || (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;

                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Strobing.IsEnabled = true;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

                ucColorR_Strobing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStrobingGreen)
            {
                // Strobing green: 0,255,0 at hue 120, otherwise as the Strobing red branch.
                ucColorR_Strobing.bDoNotTriggerTextChange = true;

                ucColorR_Strobing.setValue(0);
                ucColorG_Strobing.setValue(255);
                ucColorB_Strobing.setValue(0);

                ucColorH_Strobing.setValue(120);
                ucColorS_Strobing.setValue(1);
                ucColorL_Strobing.setValue(0.5);

                slider_S_Strobing.Value = 1;
                slider_B_Strobing.Value = 0.5;

                ColorElements colorElement = ucColorPicker_Strobing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElement.R), Convert.ToInt32(colorElement.G), Convert.ToInt32(colorElement.B));
                GradientSlider();

                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255) || (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;

                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Strobing.IsEnabled = true;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

                ucColorR_Strobing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStrobingBlue)
            {
                // Strobing blue: 0,0,255 at hue 240, otherwise as the Strobing red branch.
                ucColorR_Strobing.bDoNotTriggerTextChange = true;

                ucColorR_Strobing.setValue(0);
                ucColorG_Strobing.setValue(0);
                ucColorB_Strobing.setValue(255);

                ucColorH_Strobing.setValue(240);
                ucColorS_Strobing.setValue(1);
                ucColorL_Strobing.setValue(0.5);

                slider_S_Strobing.Value = 1;
                slider_B_Strobing.Value = 0.5;

                ColorElements colorElement = ucColorPicker_Strobing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElement.R), Convert.ToInt32(colorElement.G), Convert.ToInt32(colorElement.B));
                GradientSlider();

                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255) || (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;

                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Strobing.IsEnabled = true;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }

                ucColorR_Strobing.bDoNotTriggerTextChange = false;
            }
        }

        /// <summary>
        /// Runs whenever cbEffect's selection changes, including when code sets SelectedIndex in
        /// LoadEffectSettings and LoadDefaultUI. It enables Save and hides every canvas except the
        /// one for the new index. For the effects that have them, it loads color and speed from
        /// m_effectInfo.
        /// </summary>
        private void Effect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BtnSave.IsEnabled = true;

            // Any selection change ends the default-applied state. LoadDefaultUI sets the flag
            // again after its own selection change.
            if (m_bDefaultButtonClicked == true)
            {
                m_bDefaultButtonClicked = false;
            }

            // All seven canvases are hidden first, so afterwards exactly one is visible, or none
            // for Custom (index 7), which has no canvas here.
            CvOff.Visibility = Visibility.Collapsed;
            CvStatic.Visibility = Visibility.Collapsed;
            CvBreathing.Visibility = Visibility.Collapsed;
            CvColorCycle.Visibility = Visibility.Collapsed;
            CvMusic.Visibility = Visibility.Collapsed;
            CvStrobing.Visibility = Visibility.Collapsed;
            CvRainbow.Visibility = Visibility.Collapsed;

            if (cbEffect.SelectedIndex == 0) //Off
            {
                // Off has no adjustable color: the picker, sliders, preset buttons and label are
                // disabled or dimmed to 0.3 opacity. ColorCycle, Music and Rainbow below do the
                // same on their own canvases.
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
            else if (cbEffect.SelectedIndex == 1) //Static
            {
                // While m_effectInfo is still null the canvas keeps whatever its controls already
                // hold.
                if (m_effectInfo != null)
                {
                    // HSL is pushed before RGB. Both calls act on the Static controls because
                    // SelectedIndex already reads 1 inside this handler.
                    SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                    // Keeps a stored color that falls outside the picker region from being
                    // replaced by the last accepted value.
                    ucColorR_Static.bDoNotTriggerTextChange = true;

                    ucColorR_Static.setValue(m_effectInfo.iColorR);
                    ucColorG_Static.setValue(m_effectInfo.iColorG);
                    ucColorB_Static.setValue(m_effectInfo.iColorB);

                    ucColorR_Static.bDoNotTriggerTextChange = false;
                }

                CvStatic.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 2) //Breathing
            {
                if (m_effectInfo != null)
                {
                    SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;

                    ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                    ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                    ucColorB_Breathing.setValue(m_effectInfo.iColorB);

                    ucColorR_Breathing.bDoNotTriggerTextChange = false;

                    // Speed-to-radio mapping: 1 and 0x50 count as Medium, 0xFF and above Fast,
                    // 0x80 to 0xFE Medium, anything else Slow. For example 0x90 gives Medium and
                    // 0x40 gives Slow. LoadEffectSettings rechecks after this handler without the
                    // 1/0x50 case, so a loaded 0x50 ends as Slow.
                    if (m_effectInfo.iSpeed == 1 || m_effectInfo.iSpeed == 0x50)
                    {
                        RBtnSpeedMedium_Breathing.IsChecked = true;
                    }
                    else if (m_effectInfo.iSpeed >= 0xFF)
                    {
                        RBtnSpeedFast_Breathing.IsChecked = true;
                    }
                    else if (m_effectInfo.iSpeed >= 0x80)
                    {
                        RBtnSpeedMedium_Breathing.IsChecked = true;
                    }
                    else //0x00-0x7F
                    {
                        RBtnSpeedSlow_Breathing.IsChecked = true;
                    }
                }

                CvBreathing.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 4) //ColorCycle
            {
                // ColorCycle keeps only the speed choice active; its color controls are dimmed
                // like Off.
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

                if (m_effectInfo != null)
                {
                    // Same speed mapping as the Breathing branch above.
                    if (m_effectInfo.iSpeed == 1 || m_effectInfo.iSpeed == 0x50)
                    {
                        RBtnSpeedMedium_ColorCycle.IsChecked = true;
                    }
                    else if (m_effectInfo.iSpeed >= 0xFF)
                    {
                        RBtnSpeedFast_ColorCycle.IsChecked = true;
                    }
                    else if (m_effectInfo.iSpeed >= 0x80)
                    {
                        RBtnSpeedMedium_ColorCycle.IsChecked = true;
                    }
                    else //0x00-0x7F
                    {
                        RBtnSpeedSlow_ColorCycle.IsChecked = true;
                    }
                }

                CvColorCycle.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 6) //Music
            {
                // Music exposes no settings on this page; all its color controls are dimmed.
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

                CvMusic.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 3) //Strobing
            {
                // Strobing loads only the stored color; this page has no speed control for it.
                if (m_effectInfo != null)
                {
                    SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                    ucColorR_Strobing.bDoNotTriggerTextChange = true;
                    ucColorR_Strobing.setValue(m_effectInfo.iColorR);
                    ucColorG_Strobing.setValue(m_effectInfo.iColorG);
                    ucColorB_Strobing.setValue(m_effectInfo.iColorB);
                    ucColorR_Strobing.bDoNotTriggerTextChange = false;
                }

                CvStrobing.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 5) //Rainbow
            {
                // Rainbow's color controls are dimmed; SetEffect sends a fixed fourth argument of
                // 0x50 for it.
                ucColorPicker_Rainbow.IsEnabled = false;
                ucColorPicker_Rainbow.CircleRGB.Opacity = 0.3;

                slider_S_Rainbow.IsEnabled = false;
                slider_B_Rainbow.IsEnabled = false;

                BtnRainbowRed.IsEnabled = false;
                BtnRainbowRed.Opacity = 0.3;
                BtnRainbowGreen.IsEnabled = false;
                BtnRainbowGreen.Opacity = 0.3;
                BtnRainbowBlue.IsEnabled = false;
                BtnRainbowBlue.Opacity = 0.3;

                lblColor_Rainbow.Opacity = 0.3;

                CvRainbow.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 7 && m_Lighting_Show) //Custom
            {
                // Starts the custom effect only while the page is visible, so a selection made
                // during construction or while hidden does not launch it. No canvas is shown for
                // it.
                MainPage.getInstance().StartCustomEffect();
            }

            // Repaints the slider tracks for the new effect; this does nothing for indices other
            // than 1, 2 and 3. GradientSlider has no catch of its own, and neither does this
            // handler.
            GradientSlider();
        }

        /// <summary>
        /// Reads the current effect from the device into m_effectInfo and shows it. The combo index
        /// is set before the color calls because SetHSLParamsFromRGB picks its controls from
        /// cbEffect.SelectedIndex. Setting the index also runs Effect_SelectionChanged when the
        /// index actually changes.
        /// </summary>
        public void LoadEffectSettings()
        {
            m_effectInfo = Protocol.getInstance().GetEffectInfo();
            // With no data, every control and Save are left as they were; the visibility handler
            // disables Save for this case.
            if (m_effectInfo == null)
            {
                return;
            }

            // The stored effect index is copied directly to the combo index, since both follow the
            // EFFECT order. A value above 7 matches no branch and leaves the selection unchanged.
            if (m_effectInfo.iEffectIndex == 0) //Off
            {
                cbEffect.SelectedIndex = 0;
            }
            else if (m_effectInfo.iEffectIndex == 1) //Static
            {
                cbEffect.SelectedIndex = 1;
                // Needs SelectedIndex already at 1, so the HSL values land on the Static controls.
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                // Lets a stored color outside the picker region stay in the boxes instead of being
                // reverted.
                ucColorR_Static.bDoNotTriggerTextChange = true;

                ucColorR_Static.setValue(m_effectInfo.iColorR);
                ucColorG_Static.setValue(m_effectInfo.iColorG);
                ucColorB_Static.setValue(m_effectInfo.iColorB);

                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (m_effectInfo.iEffectIndex == 2) //Breathing
            {
                cbEffect.SelectedIndex = 2;

                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                ucColorR_Breathing.bDoNotTriggerTextChange = true;

                ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                ucColorB_Breathing.setValue(m_effectInfo.iColorB);

                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                // Rechecks the speed after Effect_SelectionChanged has set the radios: 0xFF and
                // above is Fast, 0x80 to 0xFE Medium, lower values Slow. A stored 0x50 therefore
                // ends as Slow on load, although the selection handler maps it to Medium.
                if (m_effectInfo.iSpeed >= 0xFF)
                {
                    RBtnSpeedFast_Breathing.IsChecked = true;
                }
                else if (m_effectInfo.iSpeed >= 0x80)
                {
                    RBtnSpeedMedium_Breathing.IsChecked = true;
                }
                else //0x00-0x7F
                {
                    RBtnSpeedSlow_Breathing.IsChecked = true;
                }
            }
            else if (m_effectInfo.iEffectIndex == 4) //ColorCycle
            {
                // ColorCycle stores only a speed here; its color controls stay dimmed by the
                // selection handler.
                cbEffect.SelectedIndex = 4;

                // Same three-way speed mapping as Breathing, applied after the selection handler's
                // own mapping.
                if (m_effectInfo.iSpeed >= 0xFF)
                {
                    RBtnSpeedFast_ColorCycle.IsChecked = true;
                }
                else if (m_effectInfo.iSpeed >= 0x80)
                {
                    RBtnSpeedMedium_ColorCycle.IsChecked = true;
                }
                else //0x00-0x7F
                {
                    RBtnSpeedSlow_ColorCycle.IsChecked = true;
                }
            }
            else if (m_effectInfo.iEffectIndex == 3) //Strobing
            {
                cbEffect.SelectedIndex = 3;
                // SelectedIndex is already 3, so the HSL values go to the Strobing controls.
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                ucColorR_Strobing.bDoNotTriggerTextChange = true;

                ucColorR_Strobing.setValue(m_effectInfo.iColorR);
                ucColorG_Strobing.setValue(m_effectInfo.iColorG);
                ucColorB_Strobing.setValue(m_effectInfo.iColorB);

                ucColorR_Strobing.bDoNotTriggerTextChange = false;
            }
            else if (m_effectInfo.iEffectIndex == 5) //Rainbow
            {
                cbEffect.SelectedIndex = 5;
            }
            else if (m_effectInfo.iEffectIndex == 6) //Music
            {
                cbEffect.SelectedIndex = 6;
            }
            else if (m_effectInfo.iEffectIndex == 7 && m_Lighting_Show) //Custom
            {
                // The custom effect starts before the combo moves to 7. Effect_SelectionChanged
                // also calls StartCustomEffect when the index changes to 7 while the page is
                // shown, which is the case on this path.
                MainPage.getInstance().StartCustomEffect();
                cbEffect.SelectedIndex = 7;
            }

            // Loading raises selection, text and radio handlers that enable Save; this final reset
            // marks the controls as matching the device.
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Sets the controls to a fixed default for the active profile: profile 0 gets Rainbow,
        /// profile 1 Breathing with 255,0,255 at speed 0x80, profile 2 ColorCycle at 0x80. It
        /// writes into m_effectInfo, so a successful LoadEffectSettings must have run first.
        /// Otherwise the first field write throws and Button_Click logs it.
        /// </summary>
        public void LoadDefaultUI()
        {
            int iProfile = 0;
            // A CurrentProfile() of 1 or more means the profile list's selected index decides;
            // otherwise profile 0 is used. For example, list index 2 gives the ColorCycle default,
            // while index -1 or 3 matches no case and nothing changes.
            if (IniHelper.getInstance().CurrentProfile() >= 1) //Is manual profile
            {
                iProfile = MainPage.getInstance().LvProfile.SelectedIndex;
            }

            switch (iProfile)
            {
                case 0:
                    // The index is set before m_effectInfo is overwritten, so the selection
                    // handler runs with the old values. Rainbow needs nothing more because its
                    // canvas has no editable color. The flag is set after the selection change,
                    // which would otherwise clear it.
                    cbEffect.SelectedIndex = _lv_Effect_Index_Rainbow;
                    m_effectInfo.iColorR = 255;
                    m_effectInfo.iColorG = 0;
                    m_effectInfo.iColorB = 0;
                    m_effectInfo.iSpeed = 0x50;
                    m_bDefaultButtonClicked = true;
                    break;
                case 1:
                    // The selection handler first fills Breathing from the old m_effectInfo; the
                    // writes below then replace color and speed in both m_effectInfo and the
                    // controls.
                    cbEffect.SelectedIndex = _lv_Effect_Index_Breathing;
                    m_effectInfo.iColorR = 255;
                    m_effectInfo.iColorG = 0;
                    m_effectInfo.iColorB = 255;
                    m_effectInfo.iSpeed = 0x80;
                    // Requires SelectedIndex to already be 2 so the HSL values land on the
                    // Breathing controls.
                    SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;

                    ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                    ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                    ucColorB_Breathing.setValue(m_effectInfo.iColorB);

                    ucColorR_Breathing.bDoNotTriggerTextChange = false;

                    // Radios are set explicitly because the selection handler chose them from the
                    // old stored speed.
                    RBtnSpeedSlow_Breathing.IsChecked = false;
                    RBtnSpeedMedium_Breathing.IsChecked = true;
                    RBtnSpeedFast_Breathing.IsChecked = false;
                    break;
                case 2:
                    // ColorCycle has no color controls, so the stored color set here is what
                    // SetEffect later sends for it. The radios are set explicitly for the same
                    // reason as above.
                    cbEffect.SelectedIndex = _lv_Effect_Index_ColorCycle;
                    m_effectInfo.iColorR = 0;
                    m_effectInfo.iColorG = 0;
                    m_effectInfo.iColorB = 255;
                    m_effectInfo.iSpeed = 0x80;

                    RBtnSpeedSlow_ColorCycle.IsChecked = false;
                    RBtnSpeedMedium_ColorCycle.IsChecked = true;
                    RBtnSpeedFast_ColorCycle.IsChecked = false;
                    break;
            }
        }

        /// <summary>
        /// Sends a color effect straight to the device without touching the controls, then saves
        /// and rereads m_effectInfo. Only indices 1, 2 and 3 send anything; any other index still
        /// saves and rereads.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                // Mapping: Static sends 1 with 0 as the fourth argument, Breathing sends 2 with
                // 0xFF, Strobing sends 4 with 0xFF. The fourth argument is the position where
                // SetEffect passes its speed.
                if (iEffectIndex == _lv_Effect_Index_Static)
                {
                    Protocol.getInstance().SetEffct(1, 0, 0, 0, iColorR, iColorG, iColorB, 0);
                }
                else if (iEffectIndex == _lv_Effect_Index_Breathing)
                {
                    Protocol.getInstance().SetEffct(2, 0, 0, 0xFF, iColorR, iColorG, iColorB, 0);
                }
                else if (iEffectIndex == _lv_Effect_Index_Strobing)
                {
                    Protocol.getInstance().SetEffct(4, 0, 0, 0xFF, iColorR, iColorG, iColorB, 0);
                }

                // Saving and rereading keeps m_effectInfo equal to the device for the next
                // selection change or load.
                Protocol.getInstance().SaveEffect();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting][SetSyncEffect] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the effect chosen in cbEffect to the device, then saves and rereads. Static,
        /// Breathing and Strobing take their colors from the controls; Off, ColorCycle and Rainbow
        /// send the stored m_effectInfo color. It rethrows after logging so Button_Click can leave
        /// Save enabled.
        /// </summary>
        private void SetEffect()
        {
            try
            {
                //Set all effect.
                int iSpeed = 0;

                // Custom (7) and any other index match no case: nothing is sent, but the profile
                // check, save and reread below still run.
                switch (cbEffect.SelectedIndex)
                {
                    case 0x00: //Off.
                        // Off sends the stored color with a fixed 0x01 as the fourth argument.
                        Protocol.getInstance().SetEffct(0x00, 0, 0, 0x01, m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB, 0);
                        break;
                    case 0x01: //Static.
                        Protocol.getInstance().SetEffct(0x01, 0, 0, 0x01, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue(), 0);
                        break;
                    case 0x02: //Breathing.
                        // Radio to speed: Medium gives 0x80, Slow 0x00, anything else 0xFF, so
                        // Fast or no checked radio both send 0xFF. Reading these back through
                        // LoadEffectSettings selects the same radio: 0x80 Medium, 0x00 Slow, 0xFF
                        // Fast.
                        if (RBtnSpeedMedium_Breathing.IsChecked == true)
                        {
                            iSpeed = 0x80;
                        }
                        else if (RBtnSpeedSlow_Breathing.IsChecked == true)
                        {
                            iSpeed = 0x00;
                        }
                        else
                        {
                            iSpeed = 0xFF;
                        }

                        Protocol.getInstance().SetEffct(0x02, 0, 0, iSpeed, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), 0);
                        break;
                    case 0x04: //ColorCycle
                        if (RBtnSpeedMedium_ColorCycle.IsChecked == true)
                        {
                            iSpeed = 0x80;
                        }
                        else if (RBtnSpeedSlow_ColorCycle.IsChecked == true)
                        {
                            iSpeed = 0x00;
                        }
                        else
                        {
                            iSpeed = 0xFF;
                        }

                        // Sends the stored color from the last read or from LoadDefaultUI, since
                        // ColorCycle has no color controls.
                        Protocol.getInstance().SetEffct(0x04, 0, 0, iSpeed, m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB, 0);
                        break;
                    case 0x06: //Music
                        // Music sends zeros for all three color channels.
                        Protocol.getInstance().SetEffct(0x06, 0, 0, 0x01, 0, 0, 0, 0);
                        break;
                    case 0x03: //Strobing
                        Protocol.getInstance().SetEffct(0x03, 0, 0, 0x01, ucColorR_Strobing.getValue(), ucColorG_Strobing.getValue(), ucColorB_Strobing.getValue(), 0);
                        break;
                    case 0x05: //Rainbow
                        // Rainbow sends the stored color with a fixed 0x50 as the fourth argument.
                        Protocol.getInstance().SetEffct(0x05, 0, 0, 0x50, m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB, 0);
                        break;
                }

                // When no profile is selected, the configuration index is switched to 0 and the
                // first profile is selected before saving.
                if (MainPage.getInstance().LvProfile.SelectedIndex < 0) //Manual but not select any profile.
                {
                    IniHelper.getInstance().ChangeConfigIndex(0);
                    MainPage.getInstance().LvProfile.SelectedIndex = 0;
                }

                // Rereads after saving so later selection changes start from what the device now
                // reports.
                Protocol.getInstance().SaveEffect();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting][SetEffect] Exception: " + ex.Message.ToString());
                // Rethrown so Button_Click skips disabling Save.
                throw;
            }
        }

        /// <summary>
        /// Converts an RGB triple to HSL through the picker of the selected effect and pushes the
        /// result to that effect's H, S, L boxes, S and B sliders, hue text and wheel slider. It
        /// never writes R, G or B, and it does nothing for indices other than 1, 2 and 3, so the
        /// combo must already show the target effect.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double H = 0, S = 0, L = 0;
                int iHue = 0;

                switch (cbEffect.SelectedIndex)
                {
                    case 1: //Static
                        ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref H, ref S, ref L);
                        ucColorH_Static.setValue(H);
                        ucColorS_Static.setValue(S);
                        ucColorL_Static.setValue(L);
                        // Assigning slider values raises ValueChanged, but those handlers act only
                        // while their mouse-down flag is set, so this does not loop back into
                        // SetRGBParamsFromHSL.
                        slider_S_Static.Value = S;
                        slider_B_Static.Value = L;
                        // Convert.ToInt32 rounds halves to the even integer, so 120.5 becomes 120
                        // and 121.5 becomes 122 in the hue box and wheel.
                        iHue = Convert.ToInt32(H);
                        TbStaticHue.Text = Convert.ToString(iHue);
                        ucColorPicker_Static.ColorWheelSlider.Value = iHue;
                        break;
                    case 2: //Breathing
                        ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref H, ref S, ref L);
                        ucColorH_Breathing.setValue(H);
                        ucColorS_Breathing.setValue(S);
                        ucColorL_Breathing.setValue(L);
                        slider_S_Breathing.Value = S;
                        slider_B_Breathing.Value = L;
                        iHue = Convert.ToInt32(H);
                        TbBreathingHue.Text = Convert.ToString(iHue);
                        ucColorPicker_Breathing.ColorWheelSlider.Value = iHue;
                        break;
                    case 3: //Strobing
                        ucColorPicker_Strobing.RGBtoHSL(nR, nG, nB, ref H, ref S, ref L);
                        ucColorH_Strobing.setValue(H);
                        ucColorS_Strobing.setValue(S);
                        ucColorL_Strobing.setValue(L);
                        slider_S_Strobing.Value = S;
                        slider_B_Strobing.Value = L;
                        iHue = Convert.ToInt32(H);
                        TbStrobingHue.Text = Convert.ToString(iHue);
                        ucColorPicker_Strobing.ColorWheelSlider.Value = iHue;
                        break;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reverse path used by slider drags. The three-argument HSLtoRGB of the selected effect's
        /// picker gives R, G and B, which are written with the R box flag raised; the H, S, L boxes
        /// and hue text are then updated. Sliders are left alone because the callers pass their
        /// values in.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                int iHue = 0;
                int iCurrentIndex = cbEffect.SelectedIndex;
                if (iCurrentIndex == 1) //Static
                {
                    ColorElements colors = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);

                    // Raised so a converted color outside the picker region is kept rather than
                    // replaced with the last accepted value by the TextChanged handler.
                    ucColorR_Static.bDoNotTriggerTextChange = true;

                    ucColorR_Static.setValue(Convert.ToInt32(colors.R));
                    ucColorG_Static.setValue(Convert.ToInt32(colors.G));
                    ucColorB_Static.setValue(Convert.ToInt32(colors.B));

                    // H, S and L boxes keep the exact doubles passed in; only the hue text shows
                    // the rounded value.
                    ucColorH_Static.setValue(dH);
                    ucColorS_Static.setValue(dS);
                    ucColorL_Static.setValue(dL);

                    iHue = Convert.ToInt32(dH);
                    TbStaticHue.Text = Convert.ToString(iHue);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                }
                else if (iCurrentIndex == 2) //Breathing
                {
                    ColorElements colors = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(Convert.ToInt32(colors.R));
                    ucColorG_Breathing.setValue(Convert.ToInt32(colors.G));
                    ucColorB_Breathing.setValue(Convert.ToInt32(colors.B));

                    ucColorH_Breathing.setValue(dH);
                    ucColorS_Breathing.setValue(dS);
                    ucColorL_Breathing.setValue(dL);

                    iHue = Convert.ToInt32(dH);
                    TbBreathingHue.Text = Convert.ToString(iHue);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }
                else if (iCurrentIndex == 3)//Strobing
                {
                    ColorElements colors = ucColorPicker_Strobing.HSLtoRGB(dH, dS, dL);

                    ucColorR_Strobing.bDoNotTriggerTextChange = true;
                    ucColorR_Strobing.setValue(Convert.ToInt32(colors.R));
                    ucColorG_Strobing.setValue(Convert.ToInt32(colors.G));
                    ucColorB_Strobing.setValue(Convert.ToInt32(colors.B));

                    ucColorH_Strobing.setValue(dH);
                    ucColorS_Strobing.setValue(dS);
                    ucColorL_Strobing.setValue(dL);

                    iHue = Convert.ToInt32(dH);
                    TbStrobingHue.Text = Convert.ToString(iHue);
                    ucColorR_Strobing.bDoNotTriggerTextChange = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Paints the S and B slider tracks of the selected effect (1, 2 or 3; other indices do
        /// nothing). Each track shows the current RGB up to the thumb and flat 0x3C grey beyond it.
        /// It reads the R, G, B boxes and slider values directly, so the new color appears only if
        /// it runs after those are updated.
        /// </summary>
        public void GradientSlider()
        {
            if (cbEffect.SelectedIndex == 1) //Static
            {
                // Offsets added to each stop position; both are 0, so the stops sit exactly at the
                // slider value.
                double dSPosAdd = 0.0;
                double dLPosAdd = 0.0;
                

                LinearGradientBrush gLBrush_S = new LinearGradientBrush();
                LinearGradientBrush gLBrush_B = new LinearGradientBrush();

                //Gradient for S
                gLBrush_S.StartPoint = new Point(0, 0);
                // The gradient runs diagonally across the track rectangle from its top-left to its
                // bottom-right corner.
                gLBrush_S.EndPoint = new Point(1, 1);

                // S track: white at 0 blending to the current color at the slider value, then two
                // grey stops from that same position to 1, which gives a hard edge. For example, S
                // = 0.7 blends white to the color over the first 70% and greys the rest.
                gLBrush_S.GradientStops.Add(new GradientStop(Colors.White, 0));
                // Convert.ToByte throws OverflowException for a channel outside 0 to 255, so every
                // box must hold a value in that range when this runs.
                gLBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()),
                    Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S_Static.Value + dSPosAdd));
                gLBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), slider_S_Static.Value + dSPosAdd));
                gLBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), 1));

                // Finds the element named RectSlider inside the applied slider template. If the
                // template is not applied or the element is not a Rectangle, rect becomes null and
                // the next line throws.
                rect = slider_S_Static.Template.FindName("RectSlider", slider_S_Static) as Rectangle;
                rect.Fill = gLBrush_S;

                //Gradient for B
                gLBrush_B.StartPoint = new Point(0, 0);
                gLBrush_B.EndPoint = new Point(1, 1);

                // B track uses the same layout but starts from black instead of white.
                gLBrush_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                gLBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), 
                    Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B_Static.Value + dLPosAdd));
                gLBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), slider_B_Static.Value + dLPosAdd));
                gLBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), 1));

                rect = slider_B_Static.Template.FindName("RectSlider", slider_B_Static) as Rectangle;
                rect.Fill = gLBrush_B;
            }

            // Same painting for the Breathing sliders and RGB boxes.
            if (cbEffect.SelectedIndex == 2) //Breathing
            {
                double dSPosAdd = 0.0;
                double dLPosAdd = 0.0;
                

                LinearGradientBrush gLBrush_S = new LinearGradientBrush();
                LinearGradientBrush gLBrush_B = new LinearGradientBrush();

                //Gradient for S
                gLBrush_S.StartPoint = new Point(0, 0);
                gLBrush_S.EndPoint = new Point(1, 1);

                gLBrush_S.GradientStops.Add(new GradientStop(Colors.White, 0));
                gLBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()),
                    Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_S_Breathing.Value + dSPosAdd));
                gLBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), slider_S_Breathing.Value + dSPosAdd));
                gLBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), 1));

                rect = slider_S_Breathing.Template.FindName("RectSlider", slider_S_Breathing) as Rectangle;
                rect.Fill = gLBrush_S;

                //Gradient for B
                gLBrush_B.StartPoint = new Point(0, 0);
                gLBrush_B.EndPoint = new Point(1, 1);

                gLBrush_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                gLBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), 
                    Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_B_Breathing.Value + dLPosAdd));
                gLBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), slider_B_Breathing.Value + dLPosAdd));
                gLBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), 1));

                rect = slider_B_Breathing.Template.FindName("RectSlider", slider_B_Breathing) as Rectangle;
                rect.Fill = gLBrush_B;
            }

            // Same painting for the Strobing sliders and RGB boxes.
            if (cbEffect.SelectedIndex == 3) //Strobing
            {
                double dSPosAdd = 0.0;
                double dLPosAdd = 0.0;

                LinearGradientBrush gLBrush_S = new LinearGradientBrush();
                LinearGradientBrush gLBrush_B = new LinearGradientBrush();

                //Gradient for S
                gLBrush_S.StartPoint = new Point(0, 0);
                gLBrush_S.EndPoint = new Point(1, 1);

                gLBrush_S.GradientStops.Add(new GradientStop(Colors.White, 0));
                gLBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Strobing.getValue()),
                    Convert.ToByte(ucColorG_Strobing.getValue()), Convert.ToByte(ucColorB_Strobing.getValue())), slider_S_Strobing.Value + dSPosAdd));
                gLBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), slider_S_Strobing.Value + dSPosAdd));
                gLBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), 1));

                rect = slider_S_Strobing.Template.FindName("RectSlider", slider_S_Strobing) as Rectangle;
                rect.Fill = gLBrush_S;

                //Gradient for B
                gLBrush_B.StartPoint = new Point(0, 0);
                gLBrush_B.EndPoint = new Point(1, 1);

                gLBrush_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                gLBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Strobing.getValue()), 
                    Convert.ToByte(ucColorG_Strobing.getValue()), Convert.ToByte(ucColorB_Strobing.getValue())), slider_B_Strobing.Value + dLPosAdd));
                gLBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), slider_B_Strobing.Value + dLPosAdd));
                gLBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(0x3C, 0x3C, 0x3C), 1));

                rect = slider_B_Strobing.Template.FindName("RectSlider", slider_B_Strobing) as Rectangle;
                rect.Fill = gLBrush_B;
            }
        }

        #region Static Color Picker Event
        /// <summary>
        /// Click on the Static picker. The picker's two-argument HSLtoRGB, given the current S and
        /// B slider values, yields the new RGB. The boxes are written with it, and it is converted
        /// back to fill H, S, L and the hue controls.
        /// </summary>
        private void StaticColorPicker_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Makes StaticColorNumUpDown_TextChanged return after repainting. Otherwise each
                // of the three writes below would be range-checked separately, while the boxes
                // briefly hold a mix of new and old channels.
                m_bUsingStaticColorPicker = true;

                ColorElements colors = ucColorPicker_Static.HSLtoRGB(slider_S_Static.Value, slider_B_Static.Value);
                
                ucColorR_Static.setValue(Convert.ToInt32(colors.R));
                ucColorG_Static.setValue(Convert.ToInt32(colors.G));
                ucColorB_Static.setValue(Convert.ToInt32(colors.B));

                // Refreshes HSL, sliders, hue text and wheel from the new RGB so every color view
                // agrees.
                SetHSLParamsFromRGB(Convert.ToInt32(colors.R), Convert.ToInt32(colors.G), Convert.ToInt32(colors.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Dragging on the Static picker: the same conversion as a click, but only while the left
        /// button is held.
        /// </summary>
        private void StaticColorPicker_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Runs before the button test, so any mouse movement over the picker enables Save.
                BtnSave.IsEnabled = true;
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                    return;

                m_bUsingStaticColorPicker = true;

                ColorElements colors = ucColorPicker_Static.HSLtoRGB(slider_S_Static.Value, slider_B_Static.Value);
                ucColorR_Static.setValue(Convert.ToInt32(colors.R));
                ucColorG_Static.setValue(Convert.ToInt32(colors.G));
                ucColorB_Static.setValue(Convert.ToInt32(colors.B));

                SetHSLParamsFromRGB(Convert.ToInt32(colors.R), Convert.ToInt32(colors.G), Convert.ToInt32(colors.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// Marks that the user is working the Static S slider; Preview events reach this handler
        /// before the slider processes the press.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Static(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Static = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Static(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Static = false;
        }

        /// <summary>
        /// Only a user drag of the Static S slider recomputes RGB. The hue is read from the H box
        /// text and combined with both slider values through SetRGBParamsFromHSL; grey results then
        /// hide the picker.
        /// </summary>
        private void slider_S_Static_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderS_LMouseDown_Static)
            {
                // Called before the RGB update, so at this point R, G and B still hold the
                // previous color.
                GradientSlider();

                double dH = Convert.ToDouble(ucColorH_Static.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Static.Value, slider_B_Static.Value);

                int iHue = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(iHue);

                // Equal channels mean no hue, so the picker is disabled and its marker hidden; any
                // difference between channels brings it back.
                if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                {
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    ucColorPicker_Static.IsEnabled = true;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }


        /// <summary>
        /// Marks that the user is working the Static B slider; cleared on button up.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Static(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Static = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Static(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Static = false;
        }

        /// <summary>
        /// Brightness drag on the Static slider: same HSL-to-RGB path as the S slider, plus a
        /// white/black test. Saturation has no effect at pure white or pure black, so those results
        /// disable the S slider.
        /// </summary>
        private void slider_B_Static_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderB_LMouseDown_Static)
            {
                double dH = Convert.ToDouble(ucColorH_Static.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Static.Value, slider_B_Static.Value);

                int iHue = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(iHue);

                // For example, a drag that yields 255,255,255 or 0,0,0 disables the S slider and
                // the picker. Moving to any other color re-enables S, and the picker returns once
                // the channels differ.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;

                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Runs for each change in any of the three Static RGB boxes. It enables Save and repaints.
        /// Unless the picker is writing, it replaces negative values with the last accepted color
        /// and accepts the color only if its picker position lies inside the region tested below.
        /// </summary>
        private void StaticColorNumUpDown_TextChanged(object Sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();

                if (m_bUsingStaticColorPicker == true)
                    return;

                //Avoid empty(Null).
                if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0
                      || ucColorB_Static.getValue() < 0)
                {
                    // Restores all three channels from the last accepted color, not just the
                    // negative one.
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }

                //Avoid over canvas size
                Point p = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                // The accepted region widens as p.Y grows. At p.Y = 0 both bounds round to 47, so
                // only p.X = 47 passes; at p.Y = 20 the bounds are 35 and 59. p.Y must also lie
                // between 0 and the triangle grid's height.
                if ((p.X >= Math.Round((81.4 - p.Y) / 1.732, 0)) && (p.X <= Math.Round(((81.404 + p.Y) / 1.732), 0) && (p.Y >= 0) && (p.Y <= ucColorPicker_Static.TriangleGrid.Height)))
                {
                    // Accepted values become the fallback for later rejected or negative input.
                    m_iLastStaticColorR = ucColorR_Static.getValue();
                    m_iLastStaticColorG = ucColorG_Static.getValue();
                    m_iLastStaticColorB = ucColorB_Static.getValue();
                }
                else
                {
                    // Code that raised the R box flag keeps its color even when it falls outside
                    // the region. The last accepted values are not updated either, so a later
                    // rejection reverts to the color from before that write.
                    if (ucColorR_Static.bDoNotTriggerTextChange)
                    {
                        return;
                    }

                    // Typed input outside the region is reverted to the last accepted color.
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting][StaticColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region Breathing Color Picker Event
        /// <summary>
        /// Click on the Breathing picker: same conversion and guard as the Static picker click, on
        /// the Breathing controls.
        /// </summary>
        private void BreathingColorPicker_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Makes BreathingColorNumUpDown_TextChanged skip validation while the three boxes
                // are written one at a time.
                m_bUsingBreathingColorPicker = true;

                ColorElements colors = ucColorPicker_Breathing.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(colors.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(colors.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(colors.B));

                SetHSLParamsFromRGB(Convert.ToInt32(colors.R), Convert.ToInt32(colors.G), Convert.ToInt32(colors.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Drag on the Breathing picker, acting only while the left button is held; Save is enabled
        /// on every move, as for Static.
        /// </summary>
        private void BreathingColorPicker_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                    return;

                m_bUsingBreathingColorPicker = true;

                ColorElements colors = ucColorPicker_Breathing.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(colors.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(colors.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(colors.B));

                SetHSLParamsFromRGB(Convert.ToInt32(colors.R), Convert.ToInt32(colors.G), Convert.ToInt32(colors.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Marks a user press on the Breathing S slider; cleared on button up.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing S drag: the hue is read from the H box, both slider values go through
        /// SetRGBParamsFromHSL, and grey results hide the picker. The track is repainted before the
        /// RGB update.
        /// </summary>
        private void slider_S_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderS_LMouseDown_Breathing)
            {
                GradientSlider();

                double dH = Convert.ToDouble(ucColorH_Breathing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Breathing.Value, slider_B_Breathing.Value);

                int iHue = Convert.ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(iHue);

                if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                {
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    ucColorPicker_Breathing.IsEnabled = true;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }


        /// <summary>
        /// Marks a user press on the Breathing B slider; cleared on button up.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing brightness drag: same path as the Static B slider, disabling the S slider for
        /// pure white or pure black.
        /// </summary>
        private void slider_B_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderB_LMouseDown_Breathing)
            {
                double dH = Convert.ToDouble(ucColorH_Breathing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Breathing.Value, slider_B_Breathing.Value);

                int iHue = Convert.ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(iHue);

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;

                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Breathing counterpart of the Static box handler: it repaints, restores the last accepted
        /// color for negative values, and accepts the color only inside the picker region.
        /// </summary>
        private void BreathingColorNumUpDown_TextChanged(object Sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();

                if (m_bUsingBreathingColorPicker == true)
                    return;

                //Avoid empty(Null).
                if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0
                      || ucColorB_Breathing.getValue() < 0)
                {
                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }

                //Avoid over canvas size
                Point p = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                // Same region test as Static, for example only p.X = 47 at p.Y = 0, bounded by the
                // Breathing triangle grid's height.
                if ((p.X >= Math.Round((81.4 - p.Y) / 1.732, 0)) && (p.X <= Math.Round(((81.404 + p.Y) / 1.732), 0) && (p.Y >= 0) && (p.Y <= ucColorPicker_Breathing.TriangleGrid.Height)))
                {
                    m_iLastBreathingColorR = ucColorR_Breathing.getValue();
                    m_iLastBreathingColorG = ucColorG_Breathing.getValue();
                    m_iLastBreathingColorB = ucColorB_Breathing.getValue();
                }
                else
                {
                    // A color written with the R box flag raised is kept and not recorded as the
                    // last accepted one.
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
                OutputDebugString("[GHS60][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region Strobing Color Event
        /// <summary>
        /// Click on the Strobing picker: same conversion and guard as the Static picker click, on
        /// the Strobing controls.
        /// </summary>
        private void StrobingColorPicker_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Makes StrobingColorNumUpDown_TextChanged skip validation while the three boxes
                // are written.
                m_bUsingStrobingColorPicker = true;

                ColorElements colors = ucColorPicker_Strobing.HSLtoRGB(slider_S_Strobing.Value, slider_B_Strobing.Value);
                ucColorR_Strobing.setValue(Convert.ToInt32(colors.R));
                ucColorG_Strobing.setValue(Convert.ToInt32(colors.G));
                ucColorB_Strobing.setValue(Convert.ToInt32(colors.B));

                SetHSLParamsFromRGB(Convert.ToInt32(colors.R), Convert.ToInt32(colors.G), Convert.ToInt32(colors.B));
                m_bUsingStrobingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting][StrobingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Drag on the Strobing picker, acting only while the left button is held; Save is enabled
        /// on every move.
        /// </summary>
        private void StrobingColorPicker_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                    return;

                m_bUsingStrobingColorPicker = true;

                ColorElements colors = ucColorPicker_Strobing.HSLtoRGB(slider_S_Strobing.Value, slider_B_Strobing.Value);
                ucColorR_Strobing.setValue(Convert.ToInt32(colors.R));
                ucColorG_Strobing.setValue(Convert.ToInt32(colors.G));
                ucColorB_Strobing.setValue(Convert.ToInt32(colors.B));

                SetHSLParamsFromRGB(Convert.ToInt32(colors.R), Convert.ToInt32(colors.G), Convert.ToInt32(colors.B));
                m_bUsingStrobingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GHS60][Lighting][StrobingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Marks a user press on the Strobing S slider; cleared on button up.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Strobing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Strobing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Strobing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Strobing = false;
        }


        /// <summary>
        /// Strobing S drag: the hue is read from the H box, both slider values go through
        /// SetRGBParamsFromHSL, and grey results hide the picker.
        /// </summary>
        private void slider_S_Strobing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderS_LMouseDown_Strobing)
            {
                GradientSlider();

                double dH = Convert.ToDouble(ucColorH_Strobing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Strobing.Value, slider_B_Strobing.Value);

                int iHue = Convert.ToInt32(dH);
                TbStrobingHue.Text = Convert.ToString(iHue);

                if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                {
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    ucColorPicker_Strobing.IsEnabled = true;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Marks a user press on the Strobing B slider; cleared on button up.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Strobing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Strobing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Strobing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Strobing = false;
        }

        /// <summary>
        /// Strobing brightness drag: same path as the Static B slider, disabling the S slider for
        /// pure white or pure black.
        /// </summary>
        private void slider_B_Strobing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;

            if (m_sliderB_LMouseDown_Strobing)
            {
                double dH = Convert.ToDouble(ucColorH_Strobing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Strobing.Value, slider_B_Strobing.Value);

                int iHue = Convert.ToInt32(dH);
                TbStrobingHue.Text = Convert.ToString(iHue);

                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255) || (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;

                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ucColorPicker_Strobing.IsEnabled = true;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Strobing counterpart of the Static box handler: it repaints, restores the last accepted
        /// color for negative values, and accepts the color only inside the picker region.
        /// </summary>
        private void StrobingColorNumUpDown_TextChanged(object Sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();

                if (m_bUsingStrobingColorPicker == true)
                    return;

                //Avoid empty(Null).
                if (ucColorR_Strobing.getValue() < 0 || ucColorG_Strobing.getValue() < 0
                      || ucColorB_Strobing.getValue() < 0)
                {
                    ucColorR_Strobing.setValue(m_iLastStrobingColorR);
                    ucColorG_Strobing.setValue(m_iLastStrobingColorG);
                    ucColorB_Strobing.setValue(m_iLastStrobingColorB);
                }

                //Avoid over canvas size
                Point p = ucColorPicker_Strobing.RGBtoHSL(ucColorR_Strobing.getValue(), ucColorG_Strobing.getValue(), ucColorB_Strobing.getValue());
                // Same region test as Static, for example p.X from 35 to 59 at p.Y = 20, bounded
                // by the Strobing triangle grid's height.
                if ((p.X >= Math.Round((81.4 - p.Y) / 1.732, 0)) && (p.X <= Math.Round(((81.404 + p.Y) / 1.732), 0) && (p.Y >= 0) && (p.Y <= ucColorPicker_Strobing.TriangleGrid.Height)))
                {
                    m_iLastStrobingColorR = ucColorR_Strobing.getValue();
                    m_iLastStrobingColorG = ucColorG_Strobing.getValue();
                    m_iLastStrobingColorB = ucColorB_Strobing.getValue();
                }
                else
                {
                    // A color written with the R box flag raised is kept and not recorded as the
                    // last accepted one.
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
        #endregion

        /// <summary>
        /// Any Checked event routed here only enables Save. When such an event fires during
        /// LoadEffectSettings, the reset at the end of that method disables Save again.
        /// </summary>
        private void Duration_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }
    }
}
