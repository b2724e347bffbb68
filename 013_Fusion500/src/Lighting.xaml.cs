/*
 * Edits and saves a device lighting effect from a user control with five panels: Off, Static,
 * Breathing, Color Cycle and Music. Only the Static and Breathing panels edit a color, through RGB
 * number boxes, H/S/L boxes, saturation and brightness sliders, a color picker and preset buttons.
 * Each time the control becomes visible it reads the device state from Protocol into m_effectInfo
 * and shows it; Save sends the selected effect with SetEffct, then calls SaveEffect and reads the
 * state back. SetHSLParamsFromRGB and SetRGBParamsFromHSL keep the RGB and HSL controls in step
 * for the panel that cbEffect.SelectedIndex selects. The bDoNotTriggerTextChange flag, the picker
 * flags and the slider mouse-down flags stop programmatic writes from being handled as user edits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Windows.Markup;

namespace Fusion500
{
    public partial class Lighting : UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Combo box order and language keys in one list: each entry's position is the cbEffect
        /// index for that effect, and the string is passed to MultiLang to get the display text.
        /// </summary>
        public static string[] EFFECT ={"Off",
                                        "Static",
                                        "Breathing",
                                        "Color Cycle",
                                        "Music Mode",
                                        };
        /// <summary>
        /// Combo box positions of the effects. The device codes differ from these positions:
        /// LoadEffectSettings and SetEffect use 0x04 for Color Cycle and 0x06 for Music.
        /// </summary>
        const int _lv_Effect_Index_Off = 0;
        const int _lv_Effect_Index_Static = 1;
        const int _lv_Effect_Index_Breathing = 2;
        const int _lv_Effect_Index_ColorCycle = 3;
        const int _lv_Effect_Index_Music = 4;

        /// <summary>
        /// Last effect and color read from the device, or set by LoadDefaultUI.
        /// Effect_SelectionChanged fills the Static and Breathing panels from it.
        /// </summary>
        private EffectInfo m_effectInfo = new EffectInfo();



        /// <summary>
        /// Win32 debug output, used by every catch block in this class to log exception messages.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Scratch reference that GradientSlider reuses for each slider's template rectangle.
        /// </summary>
        private Rectangle rect = new Rectangle();
        /// <summary>
        /// True while the left mouse button is held on the matching slider. The ValueChanged
        /// handlers recompute the color only while this is set, so slider values written by code
        /// are ignored.
        /// </summary>
        private bool m_sliderS_LMouseDown_Static = false;
        private bool m_sliderB_LMouseDown_Static = false;
        private bool m_sliderS_LMouseDown_Breathing = false;
        private bool m_sliderB_LMouseDown_Breathing = false;
        /// <summary>
        /// Set while a picker handler writes the RGB boxes, so the matching TextChanged handler
        /// repaints the sliders and returns without checking or restoring the values.
        /// </summary>
        private bool m_bUsingStaticColorPicker = false;
        private bool m_bUsingBreathingColorPicker = false;
        /// <summary>
        /// Last RGB values that passed the picker-area check in the TextChanged handlers. They are
        /// restored when an entry is negative or falls outside that area. They start at 0,0,0.
        /// </summary>
        private int m_iLastStaticColorR = 0;
        private int m_iLastStaticColorG = 0;
        private int m_iLastStaticColorB = 0;
        private int m_iLastBreathingColorR = 0;
        private int m_iLastBreathingColorG = 0;
        private int m_iLastBreathingColorB = 0;
        /// <summary>
        /// Single instance, created when the type is first used. The constructor is private, so
        /// getInstance is the only way to reach the control.
        /// </summary>
        private static readonly Lighting m_instance = new Lighting();
        /// <summary>
        /// Public flag. Preset color buttons set it true and any saturation or brightness slider
        /// change sets it false.
        /// </summary>
        public bool m_bColorPicker = false;
        public static Lighting getInstance()
        {
            return m_instance;
        }

        /// <summary>
        /// Private so that only m_instance is built. Any exception is logged and swallowed, so the
        /// instance still exists even if setup stopped part way.
        /// </summary>
        private Lighting()
        {
            try
            {
                // Named controls exist only after InitializeComponent, and every later step uses
                // them.
                InitializeComponent();


                // Every time the control is shown, the device state is reloaded.
                this.IsVisibleChanged += Lighting_IsVisibleChanged;

                // Names the RGB boxes and hooks their TextChanged events. Until this runs, typing
                // into the boxes is not checked.
                CreateColorNumUpDown();
                // Save stays disabled until the user changes something.
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Runs only on the transition to visible. It reloads from the device and drops any unsaved
        /// edits shown before. Hiding the control does nothing, so edits left unsaved remain in the
        /// UI until the next show.
        /// </summary>
        private void Lighting_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == true)
                {
                    // Load device value and set into UI
                    LoadEffectSettings();
                    // LoadEffectSettings may change the selection, and the selection handler
                    // enables Save, so it is disabled again here.
                    BtnSave.IsEnabled = false;
                }
                else
                {
                    // Do no thing here, it's background, resign into program and switch ui
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Relabels the saturation and brightness labels of all five panels and the two buttons,
        /// using the language in MainPage.LANGUAGE_CODE. Call it again after a language change.
        /// </summary>
        public void LoadMultiLanguages()
        {
            LblSaturation_Off.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Music.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblBrightness_Off.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Music.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Default");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Save");
        }
        /// <summary>
        /// Fills or relabels the effect combo box for the given language code. Relabelling in place
        /// keeps SelectedIndex, so a language switch does not raise a selection change.
        /// </summary>
        public void CreateEffectList(int iMultiLangCode)
        {
            try
            {
                // First call: the combo is empty, so one item is added per EFFECT entry, in EFFECT
                // order.
                if (cbEffect.Items.Count <= 0)
                {
                    for (int i = 0; i < EFFECT.Length; i++)
                        cbEffect.Items.Add(new System.Windows.Controls.ComboBoxItem()
                        {
                            Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT[i])
                        });
                }
                else
                {
                    // Later calls assume the combo holds at least EFFECT.Length ComboBoxItems. A
                    // missing item or one of another type throws, and the exception is logged by
                    // the catch below.
                    for (int i = 0; i < EFFECT.Length; i++)
                    {
                        ComboBoxItem item = cbEffect.Items[i] as ComboBoxItem;
                        item.Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting][CreateEffectList] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Sets the R, G and B captions on the number boxes of both color panels and routes each
        /// box's text changes to the panel's TextChanged handler.
        /// </summary>
        private void CreateColorNumUpDown()
        {
            ucColorR_Static.setColorName("R");
            ucColorG_Static.setColorName("G");
            ucColorB_Static.setColorName("B");

            // All three Static boxes share one handler, which reads all three values on every
            // change.
            ucColorR_Static.TbColor.TextChanged += new System.Windows.Controls.TextChangedEventHandler(StaticColorNumUpDown_TextChanged);
            ucColorG_Static.TbColor.TextChanged += new System.Windows.Controls.TextChangedEventHandler(StaticColorNumUpDown_TextChanged);
            ucColorB_Static.TbColor.TextChanged += new System.Windows.Controls.TextChangedEventHandler(StaticColorNumUpDown_TextChanged);

            ucColorR_Breathing.setColorName("R");
            ucColorG_Breathing.setColorName("G");
            ucColorB_Breathing.setColorName("B");

            // The Breathing boxes are wired the same way to their own handler.
            ucColorR_Breathing.TbColor.TextChanged += new System.Windows.Controls.TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
            ucColorG_Breathing.TbColor.TextChanged += new System.Windows.Controls.TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
            ucColorB_Breathing.TbColor.TextChanged += new System.Windows.Controls.TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
        }
        /// <summary>
        /// Handles Default and Save. If SetEffect throws, it rethrows, this catch logs the error,
        /// and the line that disables Save is skipped, so Save stays enabled for a retry.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // Default only changes the UI and m_effectInfo. Nothing reaches the device until
                // Save is pressed.
                if (sender == BtnDefault)
                {
                    lock (new object())
                    {
                        // Reset back to earse current effect setting
                        LoadDefaultUI();
                        // The defaults are unsaved edits, so Save is enabled.
                        BtnSave.IsEnabled = true;
                    }
                }
                else if (sender == BtnSave)
                {
                    lock (new object())
                    {
                        // set hid effect
                        SetEffect();
                        // Disabled after a successful write. A new edit enables it again.
                        BtnSave.IsEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting][Button_Click] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Preset Red/Green/Blue buttons for the Static and Breathing panels. Each branch writes
        /// the preset RGB and its hue (0, 120 or 240) with saturation 1 and lightness 0.5, resets
        /// both sliders, resyncs the HSL side, repaints the sliders, then enables or disables the
        /// saturation slider and picker for the new color.
        /// </summary>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            // No other code in this class reads this flag; slider ValueChanged handlers clear it.
            m_bColorPicker = true;
            //static button
            if (sender == BtnStaticRed)
            {
                // Only the R box's flag is set because both TextChanged handlers read only the R
                // box's flag. While it is set, out-of-area values are left in place instead of
                // being restored.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(255);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);
                ucColorH_Static.setValue(0);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;
                // Converts saturation 1 and lightness 0.5 with the picker's two-argument HSLtoRGB.
                // SetHSLParamsFromRGB then writes the resulting HSL to the panel chosen by
                // cbEffect.SelectedIndex. That is the Static panel only if Static is the current
                // selection.
                ColorElements elements = ucColorPicker_Static.HSLtoRGB(1, 0.5);

                // Updates only the H/S/L boxes, sliders, hue text and wheel. The RGB boxes keep
                // the preset values written above.
                SetHSLParamsFromRGB(Convert.ToInt32(elements.R), Convert.ToInt32(elements.G), Convert.ToInt32(elements.B));
                GradientSlider();

                // White or black: saturation has no effect, so the saturation slider and picker
                // are disabled and the picker marker hidden. For red (255,0,0) this test fails.
                if (ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255 || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
                    // Any other grey (R=G=B) disables only the picker. Red (255,0,0) reaches the
                    // else branch, which enables the picker and shows its marker.
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                // The flag is cleared only after all writes, so every TextChanged raised in this
                // branch saw it set.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnStaticGreen)
            {
                // Same steps as the red preset, with 0,255,0 and hue 120.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(255);
                ucColorB_Static.setValue(0);
                ucColorH_Static.setValue(120);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;
                ColorElements elements = ucColorPicker_Static.HSLtoRGB(1, 0.5);

                SetHSLParamsFromRGB(Convert.ToInt32(elements.R), Convert.ToInt32(elements.G), Convert.ToInt32(elements.B));
                GradientSlider();

                if (ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255 || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnStaticBlue)
            {
                // Same steps as the red preset, with 0,0,255 and hue 240.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(255);
                ucColorH_Static.setValue(240);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;
                ColorElements elements = ucColorPicker_Static.HSLtoRGB(1, 0.5);

                SetHSLParamsFromRGB(Convert.ToInt32(elements.R), Convert.ToInt32(elements.G), Convert.ToInt32(elements.B));
                GradientSlider();

                if (ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255 || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            //breatching button
            else if (sender == BtnBreathingRed)
            {
                // Breathing presets repeat the Static steps against the Breathing controls.
                // SetHSLParamsFromRGB and GradientSlider still act on whichever panel cbEffect
                // currently selects.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(255);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(0);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;
                ColorElements elements = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);

                SetHSLParamsFromRGB(Convert.ToInt32(elements.R), Convert.ToInt32(elements.G), Convert.ToInt32(elements.B));
                GradientSlider();

                if (ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255 || ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnBreathingGreen)
            {
                // Breathing green: 0,255,0 with hue 120.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(255);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(120);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;
                ColorElements elements = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);

                SetHSLParamsFromRGB(Convert.ToInt32(elements.R), Convert.ToInt32(elements.G), Convert.ToInt32(elements.B));
                GradientSlider();

                if (ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255 || ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnBreathingBlue)
            {
                // Breathing blue: 0,0,255 with hue 240.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(255);
                ucColorH_Breathing.setValue(240);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;
                ColorElements elements = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);

                SetHSLParamsFromRGB(Convert.ToInt32(elements.R), Convert.ToInt32(elements.G), Convert.ToInt32(elements.B));
                GradientSlider();

                if (ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255 || ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
        }
        /// <summary>
        /// Shows the panel for the selected effect and enables Save. It is also called directly
        /// with null arguments by LoadDefaultUI and never reads them. For SelectedIndex -1 every
        /// panel stays hidden.
        /// </summary>
        private void Effect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BtnSave.IsEnabled = true;

            // All panels are hidden first, so at most one is visible after the branch below.
            CvOff.Visibility = System.Windows.Visibility.Hidden;
            CvStatic.Visibility = System.Windows.Visibility.Hidden;
            CvBreathing.Visibility = System.Windows.Visibility.Hidden;
            CvColorCycle.Visibility = System.Windows.Visibility.Hidden;
            CvMusic.Visibility = System.Windows.Visibility.Hidden;

            // Off, Color Cycle and Music have no editable color. Their picker, sliders and preset
            // buttons are disabled and dimmed to 0.3 opacity.
            if (cbEffect.SelectedIndex == 0)//off
            {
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
                CvOff.Visibility = System.Windows.Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 1)//static
            {
                // The HSL side is set first, while SelectedIndex already names the new panel. The
                // RGB boxes are then loaded from m_effectInfo with the suppress flag set, so the
                // TextChanged handler does not roll them back.
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(m_effectInfo.iColorR);
                ucColorG_Static.setValue(m_effectInfo.iColorG);
                ucColorB_Static.setValue(m_effectInfo.iColorB);
                ucColorR_Static.bDoNotTriggerTextChange = false;
                CvStatic.Visibility = System.Windows.Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 2)//breathing
            {
                // Same loading for Breathing, also from m_effectInfo's single color.
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                ucColorB_Breathing.setValue(m_effectInfo.iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
                CvBreathing.Visibility = System.Windows.Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 3)//colorcycle
            {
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
                CvColorCycle.Visibility = System.Windows.Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 4)//music
            {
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
                CvMusic.Visibility = System.Windows.Visibility.Visible;
            }

            // Repaints the slider tracks for the newly shown panel. This does nothing unless
            // Static or Breathing is selected.
            GradientSlider();
        }
        /// <summary>
        /// Reads the device effect and maps its code to a combo position: 0→0, 1→1, 2→2, 4→3, 6→4.
        /// Any other code leaves the selection unchanged.
        /// </summary>
        public void LoadEffectSettings()
        {
            m_effectInfo = Protocol.getInstance().GetEffectInfo();
            // The current index is saved so the code can tell whether a SelectionChanged event
            // will fire.
            int iEffectIndex = cbEffect.SelectedIndex;



            // Assigning a different index raises Effect_SelectionChanged, which fills the panel
            // from the new m_effectInfo.
            if (m_effectInfo.iEffectIndex == 0x00)
                cbEffect.SelectedIndex = 0;
            else if (m_effectInfo.iEffectIndex == 0x01)
                cbEffect.SelectedIndex = 1;
            else if (m_effectInfo.iEffectIndex == 0x02)
                cbEffect.SelectedIndex = 2;
            else if (m_effectInfo.iEffectIndex == 0x04)
                cbEffect.SelectedIndex = 3;
            else if (m_effectInfo.iEffectIndex == 0x06)
                cbEffect.SelectedIndex = 4;


            // An unchanged index raises no event. Example: the device reports breathing (0x02)
            // while the combo is already on 2, so this block refreshes the Breathing controls
            // itself.
            if (iEffectIndex == cbEffect.SelectedIndex)
            {
                if (cbEffect.SelectedIndex == 1)
                {
                    // Color Picker
                    SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                    // Parameters
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorR_Static.setValue(m_effectInfo.iColorR);
                    ucColorG_Static.setValue(m_effectInfo.iColorG);
                    ucColorB_Static.setValue(m_effectInfo.iColorB);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                }
                else if (cbEffect.SelectedIndex == 2)
                {
                    // Color Picker
                    SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                    // Parameters
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                    ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                    ucColorB_Breathing.setValue(m_effectInfo.iColorB);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }
            }
            // Loaded state matches the device, so there is nothing to save. This also undoes the
            // enabling done by Effect_SelectionChanged.
            BtnSave.IsEnabled = false;
        }
        /// <summary>
        /// Applies the defaults for the current profile from IniHelper. Profile 1 selects Color
        /// Cycle, profile 2 selects Breathing with 255,0,255, and any other profile selects Static
        /// with 0,0,255. For profiles 2 and others, m_effectInfo is changed before the selection so
        /// the panel shows the new color.
        /// </summary>
        private void LoadDefaultUI()
        {
            int nProfileId = IniHelper.getInstance().CurrentProfile();
            if (nProfileId == 1)
            {
                // Color Cycle ignores the stored color. If the combo is already on 3, no event
                // fires and nothing else changes.
                cbEffect.SelectedIndex = 3;//color cycle
                m_effectInfo.iColorR = 255;
                m_effectInfo.iColorG = 0;
                m_effectInfo.iColorB = 0;
            }
            else if (nProfileId == 2)
            {
                m_effectInfo.iColorR = 255;
                m_effectInfo.iColorG = 0;
                m_effectInfo.iColorB = 255;
                // If the index is unchanged, assigning it would raise no event, so the handler is
                // called directly to reload the panel from m_effectInfo.
                if (cbEffect.SelectedIndex == 2)
                {
                    Effect_SelectionChanged(null, null);
                }
                else
                {
                    cbEffect.SelectedIndex = 2;
                }
            }
            else
            {
                m_effectInfo.iColorR = 0;
                m_effectInfo.iColorG = 0;
                m_effectInfo.iColorB = 255;
                // Same direct call for Static when it is already selected.
                if (cbEffect.SelectedIndex == 1)
                {
                    Effect_SelectionChanged(null, null);
                }
                else
                {
                    cbEffect.SelectedIndex = 1;
                }
            }            
        }
        /// <summary>
        /// Public entry that applies an effect from elsewhere in the program. Index 1 is Static, 2
        /// is Breathing and 3 is Color Cycle, and each also sets the combo. Changing the selection
        /// raises Effect_SelectionChanged, which enables Save. Any other index sends no effect, but
        /// SaveEffect and the readback still run.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                if (iEffectIndex == 0x01)//static
                {
                    cbEffect.SelectedIndex = 1;
                    Protocol.getInstance().SetEffct(0x1, 0, 0, 0,
                                                    iColorR,
                                                    iColorG,
                                                    iColorB,
                                                    0
                                                                );

                }
                else if (iEffectIndex == 0x02)//breathing
                {
                    cbEffect.SelectedIndex = 2;
                    Protocol.getInstance().SetEffct(0x2, 0, 0, 0,
                                                    iColorR,
                                                    iColorG,
                                                    iColorB,
                                                    0
                                                                );


                }
                else if (iEffectIndex == 0x03)//color cycle
                {
                    // Combo index 3 maps to device code 0x4, as in SetEffect.
                    cbEffect.SelectedIndex = 3;
                    Protocol.getInstance().SetEffct(0x4, 0, 0, 0,
                                                    iColorR,
                                                    iColorG,
                                                    iColorB,
                                                    0
                                                                );
                }

                // Called after SetEffct here and in SetEffect, then m_effectInfo is reread so it
                // matches the device.
                Protocol.getInstance().SaveEffect();

                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting][SetSyncEffect] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Sends the selected effect to the device. Combo index 0–4 maps to device code 0x0, 0x1,
        /// 0x2, 0x4 or 0x6. Only Static and Breathing send a color, taken from their RGB boxes; the
        /// other effects send zeros. The three arguments after the code and the last argument are
        /// always 0 here.
        /// </summary>
        private void SetEffect()
        {
            try
            {
                // For SelectedIndex -1 no case matches: no effect is sent, but SaveEffect and the
                // readback still run.
                switch (cbEffect.SelectedIndex)
                {
                    case 0:
                        Protocol.getInstance().SetEffct(0x0, 0, 0, 0,
                                                    0,
                                                    0,
                                                    0,
                                                    0
                                                                );
                        break;
                    case 1:
                        Protocol.getInstance().SetEffct(0x1, 0, 0, 0,
                                                    ucColorR_Static.getValue(),
                                                    ucColorG_Static.getValue(),
                                                    ucColorB_Static.getValue(),
                                                    0
                                                                );
                        break;
                    case 2:
                        Protocol.getInstance().SetEffct(0x2, 0, 0, 0,
                                                    ucColorR_Breathing.getValue(),
                                                    ucColorG_Breathing.getValue(),
                                                    ucColorB_Breathing.getValue(),                                                    
                                                    0
                                                                );
                        break;
                    case 3:
                        Protocol.getInstance().SetEffct(0x4, 0, 0, 0,
                                            0,
                                            0,
                                            0,                                            
                                            0
                                                        );
                        break;
                    case 4:
                        Protocol.getInstance().SetEffct(0x6, 0, 0, 0,
                                            0,
                                            0,
                                            0,                                            
                                            0
                                                        );
                        break;
                }

                // Called only after SetEffct, then m_effectInfo is refreshed from the device.
                Protocol.getInstance().SaveEffect();

                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting][SetEffect] Exception: " + ex.Message.ToString());
                // Rethrown so Button_Click skips disabling Save.
                throw;
            }
        }
        /// <summary>
        /// Converts RGB to HSL with the picker's ref overload and writes it to the selected panel:
        /// the H/S/L boxes, saturation slider = S, brightness slider = L, hue text and color wheel.
        /// Only indexes 1 and 2 do anything. Slider values set here raise ValueChanged, but those
        /// handlers act only while the mouse-down flags are set.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dH = 0;
                double dS = 0;
                double dL = 0;

                switch (cbEffect.SelectedIndex)
                {
                    case 1:
                        ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);

                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);

                        slider_S_Static.Value = dS;
                        slider_B_Static.Value = dL;

                        // Convert.ToInt32 rounds half to even, so a hue of 120.5 shows as 120 and
                        // 121.5 as 122.
                        int iH = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(iH);

                        ucColorPicker_Static.ColorWheelSlider.Value = iH;
                        break;
                    case 2:
                        ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);

                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);

                        slider_S_Breathing.Value = dS;
                        slider_B_Breathing.Value = dL;

                        int iH1 = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(iH1);

                        ucColorPicker_Breathing.ColorWheelSlider.Value = iH1;
                        break;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Inverse of SetHSLParamsFromRGB for the selected panel. It writes the RGB boxes, with the
        /// suppress flag set, plus the H/S/L boxes and hue text. The sliders are not touched,
        /// because the slider handlers that call this pass the slider values in.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                switch (cbEffect.SelectedIndex)
                {
                    case 1:
                        {
                            ColorElements element = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                            // The flag covers only the RGB writes, so out-of-area results are not
                            // rolled back by the TextChanged handler.
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(Convert.ToInt32(element.R));
                            ucColorG_Static.setValue(Convert.ToInt32(element.G));
                            ucColorB_Static.setValue(Convert.ToInt32(element.B));

                            ucColorH_Static.setValue(dH);
                            ucColorS_Static.setValue(dS);
                            ucColorL_Static.setValue(dL);

                            int iH = Convert.ToInt32(dH);
                            TbStaticHue.Text = Convert.ToString(iH);
                            ucColorR_Static.bDoNotTriggerTextChange = false;
                        }
                        break;
                    case 2:
                        {
                            ColorElements element = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(Convert.ToInt32(element.R));
                            ucColorG_Breathing.setValue(Convert.ToInt32(element.G));
                            ucColorB_Breathing.setValue(Convert.ToInt32(element.B));

                            ucColorH_Breathing.setValue(dH);
                            ucColorS_Breathing.setValue(dS);
                            ucColorL_Breathing.setValue(dL);

                            int iH = Convert.ToInt32(dH);
                            TbBreathingHue.Text = Convert.ToString(iH);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Repaints the saturation and brightness slider tracks of the selected panel. Each track
        /// is filled from white (saturation) or black (brightness) up to the current RGB color at
        /// the slider's value, then a hard switch to grey 60,60,60 up to 1. Example: saturation 0.4
        /// gives white to the color over 0–0.4, then grey from 0.4 to 1.
        /// </summary>
        public void GradientSlider()
        {
            if (cbEffect.SelectedIndex == 1)
            {
                // Both offsets stay 0, so each colour stop sits exactly at the slider value.
                double iOffset = 0;
                double iOffset_B = 0;

                LinearGradientBrush myLinearGradientBrush_S = new LinearGradientBrush();
                LinearGradientBrush myLinearGradientBrush_B = new LinearGradientBrush();


                // The gradient runs diagonally across the track's bounding box, from (0,0) to
                // (1,1).
                myLinearGradientBrush_S.StartPoint = new Point(0, 0);
                myLinearGradientBrush_S.EndPoint = new Point(1, 1);
                myLinearGradientBrush_S.GradientStops.Add(new GradientStop(Colors.White, 0));
                // Convert.ToByte throws for box values outside 0–255, and this method has no catch
                // of its own.
                myLinearGradientBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S_Static.Value + iOffset));
                myLinearGradientBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S_Static.Value + iOffset));
                myLinearGradientBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // RectSlider must be a named Rectangle in the slider's control template.
                rect = (Rectangle)slider_S_Static.Template.FindName("RectSlider", slider_S_Static);
                rect.Fill = myLinearGradientBrush_S;

                myLinearGradientBrush_B.StartPoint = new Point(0, 0);
                myLinearGradientBrush_B.EndPoint = new Point(1, 1);
                myLinearGradientBrush_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                myLinearGradientBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B_Static.Value + iOffset_B));
                myLinearGradientBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B_Static.Value + iOffset_B));
                myLinearGradientBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = (Rectangle)slider_B_Static.Template.FindName("RectSlider", slider_B_Static);
                rect.Fill = myLinearGradientBrush_B;
            }
            // Breathing uses the same layout with its own controls.
            if (cbEffect.SelectedIndex == 2)
            {
                double iOffset = 0;
                double iOffset_B = 0;

                LinearGradientBrush myLinearGradientBrush_S = new LinearGradientBrush();
                LinearGradientBrush myLinearGradientBrush_B = new LinearGradientBrush();

                myLinearGradientBrush_S.StartPoint = new Point(0, 0);
                myLinearGradientBrush_S.EndPoint = new Point(1, 1);
                myLinearGradientBrush_S.GradientStops.Add(new GradientStop(Colors.White, 0));
                myLinearGradientBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_S_Breathing.Value + iOffset));
                myLinearGradientBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S_Breathing.Value + iOffset));
                myLinearGradientBrush_S.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = (Rectangle)slider_S_Breathing.Template.FindName("RectSlider", slider_S_Breathing);
                rect.Fill = myLinearGradientBrush_S;

                myLinearGradientBrush_B.StartPoint = new Point(0, 0);
                myLinearGradientBrush_B.EndPoint = new Point(1, 1);
                myLinearGradientBrush_B.GradientStops.Add(new GradientStop(Colors.Black, 0));
                myLinearGradientBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_B_Breathing.Value + iOffset_B));
                myLinearGradientBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B_Breathing.Value + iOffset_B));
                myLinearGradientBrush_B.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = (Rectangle)slider_B_Breathing.Template.FindName("RectSlider", slider_B_Breathing);
                rect.Fill = myLinearGradientBrush_B;
            }
        }
        /// <summary>
        /// Clicking the Static picker sets the color from the picker's two-argument HSLtoRGB with
        /// the current saturation and brightness slider values. The flag makes the three
        /// TextChanged events from the RGB writes return early. SetHSLParamsFromRGB then brings the
        /// H/S/L controls in line.
        /// </summary>
        private void StaticColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingStaticColorPicker = true;
                ColorElements element = ucColorPicker_Static.HSLtoRGB(slider_S_Static.Value, slider_B_Static.Value);
                ucColorR_Static.setValue(Convert.ToInt32(element.R));
                ucColorG_Static.setValue(Convert.ToInt32(element.G));
                ucColorB_Static.setValue(Convert.ToInt32(element.B));
                SetHSLParamsFromRGB(Convert.ToInt32(element.R), Convert.ToInt32(element.G), Convert.ToInt32(element.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Same as the click handler, but only while the left button is held, so dragging over the
        /// picker updates the color continuously.
        /// </summary>
        private void StaticColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;
                BtnSave.IsEnabled = true;
                m_bUsingStaticColorPicker = true;
                ColorElements element = ucColorPicker_Static.HSLtoRGB(slider_S_Static.Value, slider_B_Static.Value);
                ucColorR_Static.setValue(Convert.ToInt32(element.R));
                ucColorG_Static.setValue(Convert.ToInt32(element.G));
                ucColorB_Static.setValue(Convert.ToInt32(element.B));
                SetHSLParamsFromRGB(Convert.ToInt32(element.R), Convert.ToInt32(element.G), Convert.ToInt32(element.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Marks the start of a saturation drag so the ValueChanged handler reacts.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Static = true;
        }
        /// <summary>
        /// End of the drag. Later slider changes made by code are ignored.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Static(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Static = false;
        }
        /// <summary>
        /// During a drag, recomputes RGB from the hue in the H box and both slider values. The
        /// picker is disabled for greys, where R=G=B, because hue has no effect there. Example:
        /// saturation 0 gives R=G=B, so the picker is disabled.
        /// </summary>
        private void slider_S_Static_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Static)
            {
                // Repaints first, from the RGB values before this change.
                GradientSlider();
                // The hue is parsed from the H box text, so that box must hold a number.
                double dH = Convert.ToDouble(ucColorH_Static.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Static.Value, slider_B_Static.Value);

                int iH = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(iH);

                if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                {
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Static.IsEnabled = true;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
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
        /// Brightness drag works like the saturation drag, but it also disables the saturation
        /// slider for pure white or black. Example: brightness 1 yields 255,255,255, so both the
        /// saturation slider and the picker are disabled.
        /// </summary>
        private void slider_B_Static_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Static)
            {
                double dH = Convert.ToDouble(ucColorH_Static.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Static.Value, slider_B_Static.Value);

                int iH = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(iH);

                if (ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255 || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }
        /// <summary>
        /// Runs for each change to a Static R, G or B box. It enables Save and repaints the
        /// sliders. Unless the picker is driving, it checks the new color and rolls back to the
        /// last accepted color when the check fails.
        /// </summary>
        private void StaticColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();
                if (m_bUsingStaticColorPicker)
                    return;
                else
                {
                    // A negative entry restores all three boxes to the last accepted values before
                    // the area check runs.
                    if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                    {
                        ucColorR_Static.setValue(m_iLastStaticColorR);
                        ucColorG_Static.setValue(m_iLastStaticColorG);
                        ucColorB_Static.setValue(m_iLastStaticColorB);
                    }

                    // The Point overload of RGBtoHSL maps the color to a position. It is accepted
                    // only if X lies between the rounded bounds computed from Y and Y lies between
                    // 0 and the triangle grid height. Example: Y=10 gives bounds
                    // round(71.4/1.732)=41 and round(91.404/1.732)=53, so X must be 41–53; at Y=0
                    // both bounds are 47.
                    Point polar = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    if (polar.X >= Math.Round((81.4 - polar.Y) / 1.732, 0) && polar.X <= Math.Round((polar.Y + 81.404) / 1.732, 0) && polar.Y >= 0 && polar.Y <= ucColorPicker_Static.TriangleGrid.Height)
                    {
                        // Accepted values become the rollback point for later invalid entries.
                        m_iLastStaticColorR = ucColorR_Static.getValue();
                        m_iLastStaticColorG = ucColorG_Static.getValue();
                        m_iLastStaticColorB = ucColorB_Static.getValue();
                    }
                    else
                    {
                        // When code set the suppress flag, an out-of-area color is left as
                        // written. Otherwise the boxes are restored, which can raise this handler
                        // again for the restored values.
                        if (!ucColorR_Static.bDoNotTriggerTextChange)
                        {
                            ucColorR_Static.setValue(m_iLastStaticColorR);
                            ucColorG_Static.setValue(m_iLastStaticColorG);
                            ucColorB_Static.setValue(m_iLastStaticColorB);
                        }
                        else
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting][StaticColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Breathing counterpart of the Static picker click, using the Breathing sliders, boxes and
        /// flag.
        /// </summary>
        private void BreathingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingBreathingColorPicker = true;
                ColorElements element = ucColorPicker_Breathing.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(element.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(element.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(element.B));
                SetHSLParamsFromRGB(Convert.ToInt32(element.R), Convert.ToInt32(element.G), Convert.ToInt32(element.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Breathing picker drag. It acts only while the left button is pressed.
        /// </summary>
        private void BreathingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;
                BtnSave.IsEnabled = true;
                m_bUsingBreathingColorPicker = true;
                ColorElements element = ucColorPicker_Breathing.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(element.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(element.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(element.B));
                SetHSLParamsFromRGB(Convert.ToInt32(element.R), Convert.ToInt32(element.G), Convert.ToInt32(element.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Starts a Breathing saturation drag.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }
        /// <summary>
        /// Ends a Breathing saturation drag.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = false;
        }
        /// <summary>
        /// Breathing saturation drag: recomputes RGB from the H box hue and the sliders, and
        /// disables the picker for greys.
        /// </summary>
        private void slider_S_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Breathing)
            {
                GradientSlider();
                double dH = Convert.ToDouble(ucColorH_Breathing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Breathing.Value, slider_B_Breathing.Value);

                int iH = Convert.ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(iH);

                if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                {
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Breathing.IsEnabled = true;
                    ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Starts a Breathing brightness drag.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = true;
        }
        /// <summary>
        /// Ends a Breathing brightness drag.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = false;
        }
        /// <summary>
        /// Breathing brightness drag. Pure white or black also disables the saturation slider.
        /// </summary>
        private void slider_B_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Breathing)
            {
                double dH = Convert.ToDouble(ucColorH_Breathing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Breathing.Value, slider_B_Breathing.Value);

                int iH = Convert.ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(iH);

                if (ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255 || ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Breathing.IsEnabled = true;
                        ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }
        /// <summary>
        /// Breathing counterpart of StaticColorNumUpDown_TextChanged, with the same negative check,
        /// area check and rollback to the last accepted Breathing color.
        /// </summary>
        private void BreathingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();
                if (m_bUsingBreathingColorPicker)
                    return;
                else
                {
                    if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0)
                    {
                        ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                        ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                        ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                    }

                    Point polar = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    // Same bounds as the Static check, computed against the Breathing picker's
                    // triangle grid height.
                    if (polar.X >= Math.Round((81.4 - polar.Y) / 1.732, 0) && polar.X <= Math.Round((polar.Y + 81.404) / 1.732, 0) && polar.Y >= 0 && polar.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                    {
                        m_iLastBreathingColorR = ucColorR_Breathing.getValue();
                        m_iLastBreathingColorG = ucColorG_Breathing.getValue();
                        m_iLastBreathingColorB = ucColorB_Breathing.getValue();
                    }
                    else
                    {
                        // The R box's suppress flag decides whether an out-of-area color is kept
                        // or rolled back.
                        if (!ucColorR_Breathing.bDoNotTriggerTextChange)
                        {
                            ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                            ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                            ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                        }
                        else
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion500][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
    }
}
