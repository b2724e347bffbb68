/*
 * Drives a WPF page where the user picks a lighting effect and, for Static, Breathing and
 * Strobing, a color, then sends the choice to the device through the Protocol singleton. A static
 * constructor creates the single instance. When the page becomes visible, a 500 ms timer starts
 * polling the LED switch, and the device's current effect is loaded into the effect combo box and
 * the matching color panel. Each color panel keeps RGB up-downs, HSL up-downs, two sliders and a
 * hue wheel in step through SetHSLParamsFromRGB and SetRGBParamsFromHSL. Both of those dispatch on
 * cbEffect.SelectedIndex, so the combo box must be set before they are called. Mouse-down flags,
 * "using picker" flags and bDoNotTriggerTextChange stop code-driven updates from re-entering
 * validation. Save calls SetEffect, which sends the effect, persists it and reads it back into
 * m_effectInfo.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Media;

namespace Delta
{
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        #region Definition
        /// <summary>
        /// Effect names in combo-box order; each entry is also the lookup key passed to MultiLang
        /// in CreateEffectList. The position of each name must match the index constants below and
        /// the effect codes sent in SetEffect, because the item index is used directly as the
        /// effect number.
        /// </summary>
        public static string[] EFFECT = { "Off", "Static", "Breathing", "Strobing", "Color Cycle", "Rainbow", "Music Mode" };

        /// <summary>
        /// Combo-box indexes per effect, used by SetEffect; other methods compare against the same
        /// numbers as literals, so changing one value here does not change them there.
        /// </summary>
        private const int _lv_Effect_Index_Off = 0;
        private const int _lv_Effect_Index_Static = 1;
        private const int _lv_Effect_Index_Breathing = 2;
        private const int _lv_Effect_Index_Strobing = 3;
        private const int _lv_Effect_Index_ColorCycle = 4;
        private const int _lv_Effect_Index_Rainbow = 5;
        private const int _lv_Effect_Index_Music = 6;

        /// <summary>
        /// True only while the left mouse button is held on the matching saturation (S) or
        /// brightness (B) slider. The ValueChanged handlers recompute RGB only when their flag is
        /// set, so code that assigns slider values, such as SetHSLParamsFromRGB, does not loop back
        /// into SetRGBParamsFromHSL.
        /// </summary>
        private bool m_sliderS_LMouseDown_Static = false;
        private bool m_sliderB_LMouseDown_Static = false;
        private bool m_sliderS_LMouseDown_Breathing = false;
        private bool m_sliderB_LMouseDown_Breathing = false;
        private bool m_sliderS_LMouseDown_Strobing = false;
        private bool m_sliderB_LMouseDown_Strobing = false;

        /// <summary>
        /// Set while a color-picker mouse handler is writing RGB values, so the matching NumUpDown
        /// TextChanged handler only repaints and skips its range check and revert logic for those
        /// writes.
        /// </summary>
        private bool m_bUsingStaticColorPicker;
        private bool m_bUsingBreathingColorPicker;
        private bool m_bUsingStrobingColorPicker;
        /// <summary>
        /// Last RGB per panel that passed the range check in the TextChanged handlers; out-of-range
        /// or negative input is reverted to these. They start at 0, so a revert before any value
        /// has passed gives 0,0,0.
        /// </summary>
        private int m_iLastStaticColorR;
        private int m_iLastStaticColorG;
        private int m_iLastStaticColorB;
        private int m_iLastBreathingColorR;
        private int m_iLastBreathingColorG;
        private int m_iLastBreathingColorB;
        private int m_iLastStrobingColorR;
        private int m_iLastStrobingColorG;
        private int m_iLastStrobingColorB;

        /// <summary>
        /// Polls the LED switch state; started and stopped by visibility changes so polling only
        /// runs while the page is shown.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _timer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Effect and color as last read from the device. SetEffect sends its color for Off, Color
        /// Cycle and Rainbow. Effect_SelectionChanged uses it to fill the Static, Breathing and
        /// Strobing panels. LoadDefaultUI overwrites its color fields.
        /// </summary>
        EffectInfo m_effectInfo = new EffectInfo();
        /// <summary>
        /// Set to true by the preset color buttons and back to false by any slider value change.
        /// </summary>
        public bool m_bColorPicker;
        /// <summary>
        /// Set by LoadDefaultUI for the first profile after it changes the selection; the next
        /// effect selection change clears it.
        /// </summary>
        public bool m_bDefaultButtonClicked;
        /// <summary>
        /// Set to true just before each LoadEffectSettings call made on becoming visible or on the
        /// switch turning back on.
        /// </summary>
        public bool m_bGetEffectInfoInit;
        /// <summary>
        /// Single page instance, built once by the static constructor; the instance constructor is
        /// private, so getInstance is the only way to reach it.
        /// </summary>
        private static readonly Lighting m_instance;

        /// <summary>
        /// Scratch reference to a slider template's "RectSlider" rectangle; GradientSlider
        /// reassigns it for each slider it repaints.
        /// </summary>
        System.Windows.Shapes.Rectangle rect = new System.Windows.Shapes.Rectangle();
        /// <summary>
        /// LED switch state as last seen by _timer_Tick, starting as on. The tick acts only when
        /// the polled state differs from this, and LoadEffectSettings does nothing while it is
        /// false.
        /// </summary>
        private bool m_bCurrentLedSwitch = true;
        #endregion

        /// <summary>
        /// Win32 OutputDebugString, used by every catch block here to send exception messages to an
        /// attached debugger.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);
        /// <summary>
        /// Returns the instance built by the static constructor; every call gets the same object.
        /// </summary>
        public static Lighting getInstance()
        {
            return m_instance;
        }

        /// <summary>
        /// Runs once, before first use of the type, so the page exists before any caller reaches
        /// getInstance.
        /// </summary>
        static Lighting()
        {
            m_instance = new Lighting();         
        }
        /// <summary>
        /// Exceptions during setup are only logged, so the singleton still exists even if setup
        /// stopped part way, for example before the timer was wired.
        /// </summary>
        private Lighting()
        {
            try
            {
                InitializeComponent();
                
                // Hooked before anything else so the switch polling and effect loading begin the
                // first time the page is shown.
                IsVisibleChanged += Lighting_IsVisibleChanged;
                
                // Labels the R/G/B up-downs and routes their text changes to the per-panel
                // validation handlers.
                CreateColorNumUpDown();

                // Save starts disabled; it is enabled by any user edit and disabled again after
                // loading or saving.
                BtnSave.IsEnabled = false;
                // Tick handler runs every 500 ms on the UI thread, because DispatcherTimer raises
                // Tick on its dispatcher, so it may touch controls directly.
                _timer.Interval = TimeSpan.FromMilliseconds(500);
                _timer.Tick += new EventHandler(_timer_Tick);
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting] Exception: " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// On show, polls the switch once at once, loads the device's current effect and starts
        /// polling. On hide, it stops the timer so no device calls happen while the page is not
        /// visible.
        /// </summary>
        private void Lighting_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {//LightingPage visibled
                    //check LED switch on/off
                    Protocol.getInstance().GetLEDDevice_Theta();

                    // Runs one poll immediately instead of waiting 500 ms, so m_bCurrentLedSwitch
                    // is current before LoadEffectSettings, which returns early when the switch is
                    // off.
                    _timer_Tick(null,null);

                    //Get effect info
                    m_bGetEffectInfoInit = true;
                    // Setting the combo box inside LoadEffectSettings fires
                    // Effect_SelectionChanged, which enables Save, so Save is disabled again right
                    // after.
                    LoadEffectSettings();
                    BtnSave.IsEnabled = false;
                    // Started last so the first timed tick follows the manual one above.
                    _timer.Start();
                }
                else
                {//LightingPage invisibled
                    // Stopping here means switch changes made while the page is hidden are only
                    // noticed by the manual tick on the next show.
                    _timer.Stop();
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Applies the current MainPage.LANGUAGE_CODE to the per-panel color, saturation and
        /// brightness labels and to the Default and Save buttons; the effect list itself is
        /// relabelled by CreateEffectList.
        /// </summary>
        public void LoadMultiLanguages()
        {
            lblColor_Off.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Strobing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Music.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            LblSaturation_Off.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Strobing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Music.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblBrightness_Off.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Strobing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Music.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");

            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Default");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Save");
        }

        /// <summary>
        /// Fills the effect combo box from EFFECT in the given language, or relabels existing items
        /// in place so the current selection and its index are kept.
        /// </summary>
        public void CreateEffectList(int iMultiLangCode)
        {
            try
            {
                // The first call adds one item per EFFECT entry in array order, so item index i
                // stands for EFFECT[i].
                if (this.cbEffect.Items.Count <= 0)
                {
                    for (int i = 0; i < EFFECT.Length; i++)
                    {
                        this.cbEffect.Items.Add(new ComboBoxItem()
                        {
                            Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT[i])
                        });
                    }
                }
                else
                {
                    // Relabelling assumes the combo box already holds at least EFFECT.Length
                    // ComboBoxItems; fewer items or other item types make this throw, which the
                    // catch below only logs.
                    for (int i = 0; i < EFFECT.Length; i++)
                    {
                        ComboBoxItem currentItem = this.cbEffect.Items[i] as ComboBoxItem;
                        currentItem.Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][CreateEffectList] Exception: " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Gives each of the three color panels R/G/B up-downs and wires all three text boxes of a
        /// panel to one handler, so that handler sees edits from any channel.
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
        /// Handles both the Default and Save buttons by comparing the sender; a sender that is not
        /// a Button makes the cast throw, which the catch logs.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((Button)sender == BtnDefault)
                {
                    object syncObj = new object();
                    lock (syncObj)
                    {
                        // LoadDefaultUI changes the selection and color but sends nothing to the
                        // device, so Save is enabled to let the user commit it.
                        LoadDefaultUI();
                    }
                    BtnSave.IsEnabled = true;
                }
                else if ((Button)sender == BtnSave)
                {
                    object syncObj = new object();
                    lock (syncObj)
                    {
                        // SetEffect rethrows after logging, so on a device error the next line is
                        // skipped and Save stays enabled for a retry.
                        SetEffect();
                    }
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][Button_Click] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Applies a red, green or blue preset to the Static, Breathing or Strobing panel, chosen
        /// by which button sent the event. The cast assumes the sender is a Button, and there is no
        /// catch here.
        /// </summary>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            m_bColorPicker = true;
            // Each preset branch follows the same steps: suppress revert in the up-down handler,
            // write RGB and HSL, set sliders, recompute HSL from the picker, repaint the
            // gradients, then set which controls are enabled.
            if ((Button)sender == BtnStaticRed) //Red
            {
                // Only the R control's flag is raised, but all three channels' TextChanged events
                // go to the same handler, which checks this one flag, so it covers all of them
                // during the writes below.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(255);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);
                ucColorH_Static.setValue(0);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;
                // The two-argument HSLtoRGB uses saturation 1 and lightness 0.5.
                // SetHSLParamsFromRGB then overwrites the H/S/L boxes, sliders and hue text just
                // set above with values derived from that result, while the R/G/B boxes keep the
                // preset.
                ColorElements CENew = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(CENew.R), Convert.ToInt32(CENew.G), Convert.ToInt32(CENew.B));
                GradientSlider();

                // Enable rule: pure white or pure black disables both the saturation slider and
                // the picker. Any other grey (R=G=B) disables only the picker. Anything else
                // enables both. For the 255,0,0 preset this ends in the last case.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255)
                    || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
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
                // Cleared only after every write and check, so the validation handler can revert
                // user input again.
                ucColorR_Static.bDoNotTriggerTextChange = false;

            }
            else if ((Button)sender == BtnStaticGreen) //Green
            {
                // Green preset: same sequence as red with RGB 0,255,0 and hue 120.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(255);
                ucColorB_Static.setValue(0);
                ucColorH_Static.setValue(120);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;
                ColorElements CENew = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(CENew.R), Convert.ToInt32(CENew.G), Convert.ToInt32(CENew.B));
                GradientSlider();

                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255)
                    || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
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
            else if ((Button)sender == BtnStaticBlue) //Blue
            {
                // Blue preset: same sequence as red with RGB 0,0,255 and hue 240.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(255);
                ucColorH_Static.setValue(240);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                slider_S_Static.Value = 1;
                slider_B_Static.Value = 0.5;
                ColorElements CENew = ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(CENew.R), Convert.ToInt32(CENew.G), Convert.ToInt32(CENew.B));
                GradientSlider();

                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255)
                    || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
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
            else if ((Button)sender == BtnBreathingRed) //Red
            {
                // Breathing presets repeat the Static steps against the Breathing controls.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(255);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(0);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;
                ColorElements CENew = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(CENew.R), Convert.ToInt32(CENew.G), Convert.ToInt32(CENew.B));
                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255)
                    || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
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
            else if ((Button)sender == BtnBreathingGreen) //Green
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(255);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(120);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;
                ColorElements CENew = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(CENew.R), Convert.ToInt32(CENew.G), Convert.ToInt32(CENew.B));
                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255)
                    || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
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
            else if ((Button)sender == BtnBreathingBlue) //Blue
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(255);
                ucColorH_Breathing.setValue(240);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                slider_S_Breathing.Value = 1;
                slider_B_Breathing.Value = 0.5;
                ColorElements CENew = ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(CENew.R), Convert.ToInt32(CENew.G), Convert.ToInt32(CENew.B));
                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255)
                    || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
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
            else if ((Button)sender == BtnStrobingRed) //Red
            {
                // Strobing presets repeat the Static steps against the Strobing controls.
                ucColorR_Strobing.bDoNotTriggerTextChange = true;
                ucColorR_Strobing.setValue(255);
                ucColorG_Strobing.setValue(0);
                ucColorB_Strobing.setValue(0);
                ucColorH_Strobing.setValue(0);
                ucColorS_Strobing.setValue(1);
                ucColorL_Strobing.setValue(0.5);

                slider_S_Strobing.Value = 1;
                slider_B_Strobing.Value = 0.5;
                ColorElements CENew = ucColorPicker_Strobing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(CENew.R), Convert.ToInt32(CENew.G), Convert.ToInt32(CENew.B));
                GradientSlider();

                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255)
                    || (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;
                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Strobing.IsEnabled = true;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Strobing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStrobingGreen) //Green
            {
                ucColorR_Strobing.bDoNotTriggerTextChange = true;
                ucColorR_Strobing.setValue(0);
                ucColorG_Strobing.setValue(255);
                ucColorB_Strobing.setValue(0);
                ucColorH_Strobing.setValue(120);
                ucColorS_Strobing.setValue(1);
                ucColorL_Strobing.setValue(0.5);

                slider_S_Strobing.Value = 1;
                slider_B_Strobing.Value = 0.5;
                ColorElements CENew = ucColorPicker_Strobing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(CENew.R), Convert.ToInt32(CENew.G), Convert.ToInt32(CENew.B));
                GradientSlider();

                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255)
                    || (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;
                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Strobing.IsEnabled = true;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Strobing.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnStrobingBlue) //Blue
            {
                ucColorR_Strobing.bDoNotTriggerTextChange = true;
                ucColorR_Strobing.setValue(0);
                ucColorG_Strobing.setValue(0);
                ucColorB_Strobing.setValue(255);
                ucColorH_Strobing.setValue(240);
                ucColorS_Strobing.setValue(1);
                ucColorL_Strobing.setValue(0.5);

                slider_S_Strobing.Value = 1;
                slider_B_Strobing.Value = 0.5;
                ColorElements CENew = ucColorPicker_Strobing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(CENew.R), Convert.ToInt32(CENew.G), Convert.ToInt32(CENew.B));
                GradientSlider();

                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255)
                    || (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;
                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Hidden;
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
        /// Runs on every effect selection change, whether made by the user or by code
        /// (LoadEffectSettings, LoadDefaultUI, the switch-off tick). It hides all effect canvases,
        /// then shows and sets up the one for the new index.
        /// </summary>
        private void Effect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any selection change counts as an unsaved edit; callers that set the selection from
            // code disable Save again afterwards.
            BtnSave.IsEnabled = true;
            // Clearing the flag here is why LoadDefaultUI sets it only after changing the
            // selection.
            if(m_bDefaultButtonClicked)
                m_bDefaultButtonClicked = false;

            // Hiding all six canvases first keeps exactly one visible; an index outside 0 to 6
            // (such as -1) leaves all of them hidden.
            CvOff.Visibility = Visibility.Hidden;
            CvStatic.Visibility = Visibility.Hidden;
            CvBreathing.Visibility = Visibility.Hidden;
            CvColorCycle.Visibility = Visibility.Hidden;
            CvMusic.Visibility = Visibility.Hidden;
            CvStrobing.Visibility = Visibility.Hidden;

            // Off, Color Cycle, Rainbow and Music have no editable color, so their pickers,
            // sliders and preset buttons are disabled and dimmed to 0.3 opacity.
            if (cbEffect.SelectedIndex == 0) //Off
            {
                ucColorPicker_Off.IsEnabled = false;
                ucColorPicker_Off.CircleRGB.Opacity = 0.3;
                slider_S_Off.IsEnabled = false;
                slider_B_Off.IsEnabled = false;
                BtnOffRed.IsEnabled = false; BtnOffRed.Opacity = 0.3;
                BtnOffGreen.IsEnabled = false; BtnOffGreen.Opacity = 0.3;
                BtnOffBlue.IsEnabled = false; BtnOffBlue.Opacity = 0.3;
                lblColor_Off.Opacity = 0.3;
                CvOff.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 1) //Static
            {
                // Must run after the selection has changed, because SetHSLParamsFromRGB picks the
                // panel from cbEffect.SelectedIndex; here that index is 1, so the Static controls
                // are filled from m_effectInfo.
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                // Raising the R flag stops the validation handler from reverting the device color
                // while the three channels are written one by one.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(m_effectInfo.iColorR);
                ucColorG_Static.setValue(m_effectInfo.iColorG);
                ucColorB_Static.setValue(m_effectInfo.iColorB);
                ucColorR_Static.bDoNotTriggerTextChange = false;
                CvStatic.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 2) //Breathing
            {
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                ucColorB_Breathing.setValue(m_effectInfo.iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
                CvBreathing.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 4) //ColorCycle
            {
                ucColorPicker_ColorCycle.IsEnabled = false;
                ucColorPicker_ColorCycle.CircleRGB.Opacity = 0.3;
                slider_S_ColorCycle.IsEnabled = false;
                slider_B_ColorCycle.IsEnabled = false;
                BtnColorCycleRed.IsEnabled = false; BtnColorCycleRed.Opacity = 0.3;
                BtnColorCycleGreen.IsEnabled = false; BtnColorCycleGreen.Opacity = 0.3;
                BtnColorCycleBlue.IsEnabled = false; BtnColorCycleBlue.Opacity = 0.3;
                lblColor_ColorCycle.Opacity = 0.3;
                CvColorCycle.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 6) //Music
            {
                ucColorPicker_Music.IsEnabled = false;
                ucColorPicker_Music.CircleRGB.Opacity = 0.3;
                slider_S_Music.IsEnabled = false;
                slider_B_Music.IsEnabled = false;
                BtnMusicRed.IsEnabled = false; BtnMusicRed.Opacity = 0.3;
                BtnMusicGreen.IsEnabled = false; BtnMusicGreen.Opacity = 0.3;
                BtnMusicBlue.IsEnabled = false; BtnMusicBlue.Opacity = 0.3;
                lblColor_Music.Opacity = 0.3;
                CvMusic.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 3) //Strobing
            {
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                ucColorR_Strobing.bDoNotTriggerTextChange = true;
                ucColorR_Strobing.setValue(m_effectInfo.iColorR);
                ucColorG_Strobing.setValue(m_effectInfo.iColorG);
                ucColorB_Strobing.setValue(m_effectInfo.iColorB);
                ucColorR_Strobing.bDoNotTriggerTextChange = false;
                CvStrobing.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 5) //Rainbow
            {
                // Rainbow has no canvas of its own; it shows and disables the Color Cycle canvas
                // and controls.
                ucColorPicker_ColorCycle.IsEnabled = false;
                ucColorPicker_ColorCycle.CircleRGB.Opacity = 0.3;
                slider_S_ColorCycle.IsEnabled = false;
                slider_B_ColorCycle.IsEnabled = false;
                BtnColorCycleRed.IsEnabled = false; BtnColorCycleRed.Opacity = 0.3;
                BtnColorCycleGreen.IsEnabled = false; BtnColorCycleGreen.Opacity = 0.3;
                BtnColorCycleBlue.IsEnabled = false; BtnColorCycleBlue.Opacity = 0.3;
                lblColor_ColorCycle.Opacity = 0.3;
                CvColorCycle.Visibility = Visibility.Visible;
            }

            // Repaints slider gradients; GradientSlider only acts for indexes 1 to 3.
            GradientSlider();
        }

        /// <summary>
        /// Reads the effect from the device into m_effectInfo and reflects it in the combo box and
        /// the matching color panel. It does nothing while the switch is off or when GetEffectInfo
        /// returns null; in the null case m_effectInfo keeps the null.
        /// </summary>
        public void LoadEffectSettings()
        {
            //If LED switch is off, don't show effect info
            if (!m_bCurrentLedSwitch)
                return;

            // Assigned before the combo box changes, so Effect_SelectionChanged, fired by that
            // change, already sees the new colors.
            m_effectInfo = Protocol.getInstance().GetEffectInfo();
            if (m_effectInfo == null)
                return;
            // Device effect numbers map one-to-one onto combo indexes 0 to 6; any other value
            // leaves the current selection alone.
            if (m_effectInfo.iEffectIndex == 0) //Off
            {
                cbEffect.SelectedIndex = 0;
            }
            else if (m_effectInfo.iEffectIndex == 1) //Static
            {
                cbEffect.SelectedIndex = 1;
                // Repeats what Effect_SelectionChanged does because SelectionChanged does not fire
                // when the index is already 1, which would leave the controls showing old colors.
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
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
            }
            else if (m_effectInfo.iEffectIndex == 4) //ColorCycle
            {
                cbEffect.SelectedIndex = 4;
            }
            else if (m_effectInfo.iEffectIndex == 3) //Strobing
            {
                cbEffect.SelectedIndex = 3;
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
            // Undoes the Save enabling done by Effect_SelectionChanged, since the UI now matches
            // the device.
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Chooses default effect and color for the current profile and shows them without sending
        /// them; Save, enabled by the caller, sends them.
        /// </summary>
        private void LoadDefaultUI()
        {
            int iCurrentProfile = 0;
            // The profile list's index is used only when IniHelper reports a current profile of 1
            // or more; otherwise the defaults for profile 0 apply.
            if (IniHelper.getInstance().CurrentProfile() >= 1)
            {
                iCurrentProfile = MainPage.getInstance().LvProfile.SelectedIndex;
            }
            // Indexes 0, 1 and 2 have defaults. Any other value, including -1 from an empty
            // profile selection, changes nothing.
            switch (iCurrentProfile)
            {
                case 0:
                    // Profile 0 defaults to Rainbow with red stored in m_effectInfo; SetEffect
                    // sends that stored color for Rainbow.
                    cbEffect.SelectedIndex = 5;
                    m_effectInfo.iColorR = 255;
                    m_effectInfo.iColorG = 0;
                    m_effectInfo.iColorB = 0;
                    // Set after the selection change, which clears this flag, so it survives until
                    // the next selection change.
                    m_bDefaultButtonClicked = true;
                    break;
                case 1:
                    // Profile 1 defaults to Breathing with 255,0,255. Selecting index 2 fires
                    // Effect_SelectionChanged with the old m_effectInfo colors, so the panel is
                    // refilled below with the new ones.
                    cbEffect.SelectedIndex = 2;
                    m_effectInfo.iColorR = 255;
                    m_effectInfo.iColorG = 0;
                    m_effectInfo.iColorB = 255;
                    SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                    ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                    ucColorB_Breathing.setValue(m_effectInfo.iColorB);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    break;
                case 2:
                    // Profile 2 defaults to Color Cycle with blue stored; no panel refresh is
                    // needed because that canvas has no editable color.
                    cbEffect.SelectedIndex = 4;
                    m_effectInfo.iColorR = 0;
                    m_effectInfo.iColorG = 0;
                    m_effectInfo.iColorB = 255;
                    break;
            }
        }

        /// <summary>
        /// Sends an effect and color straight to the device, persists it and refreshes
        /// m_effectInfo, without touching the combo box or panels. Errors are only logged.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                // This method's own numbering differs from the device's: 1 and 2 pass through as
                // Static and Breathing, but 3 sends device effect 4 (Color Cycle). Any other index
                // sends no effect but still calls SaveEffect and rereads.
                if (iEffectIndex == 1)
                {
                    Protocol.getInstance().SetEffct(1, 0, 0, 0, iColorR, iColorG, iColorB, 0); //Static
                }
                else if (iEffectIndex == 2)
                {
                    Protocol.getInstance().SetEffct(2, 0, 0, 0, iColorR, iColorG, iColorB, 0); //Breathing
                }
                else if (iEffectIndex == 3)
                {
                    Protocol.getInstance().SetEffct(4, 0, 0, 0, iColorR, iColorG, iColorB, 0); //Color Cycle
                }
                // Persists whatever the device now has and reads it back, so m_effectInfo reflects
                // the device rather than the arguments.
                Protocol.getInstance().SaveEffect();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][SetSyncEffect] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the selected effect with its color, persists it and reads it back. The effect
        /// number passed to SetEffct equals the combo index. Static, Breathing and Strobing send
        /// the up-down values; Off, Color Cycle and Rainbow send the stored m_effectInfo color;
        /// Music sends zeros.
        /// </summary>
        private void SetEffect()
        {
            try
            {
                // Only the first argument and the three color arguments vary across branches; the
                // other arguments are 0 in every call here. An index of -1 sends nothing but still
                // reaches SaveEffect below.
                if (this.cbEffect.SelectedIndex == _lv_Effect_Index_Off) //Off
                {
                    Protocol.getInstance().SetEffct(0, 
                                                    0, 
                                                    0, 
                                                    0, 
                                                    m_effectInfo.iColorR, 
                                                    m_effectInfo.iColorG, 
                                                    m_effectInfo.iColorB, 
                                                    0);
                }
                else if (this.cbEffect.SelectedIndex == _lv_Effect_Index_Static) //Static
                {
                    Protocol.getInstance().SetEffct(1,
                                                    0,
                                                    0,
                                                    0,
                                                    ucColorR_Static.getValue(),
                                                    ucColorG_Static.getValue(),
                                                    ucColorB_Static.getValue(),
                                                    0);
                }
                else if (this.cbEffect.SelectedIndex == _lv_Effect_Index_Breathing) //Breathing
                {
                    Protocol.getInstance().SetEffct(2,
                                                    0,
                                                    0,
                                                    0,
                                                    ucColorR_Breathing.getValue(),
                                                    ucColorG_Breathing.getValue(),
                                                    ucColorB_Breathing.getValue(),
                                                    0);
                }
                else if (this.cbEffect.SelectedIndex == _lv_Effect_Index_ColorCycle) //Color Cycle
                {
                    Protocol.getInstance().SetEffct(4,
                                                    0,
                                                    0,
                                                    0,
                                                    m_effectInfo.iColorR,
                                                    m_effectInfo.iColorG,
                                                    m_effectInfo.iColorB,
                                                    0);
                }
                else if (this.cbEffect.SelectedIndex == _lv_Effect_Index_Music) //Music
                {
                    // Music sends all-zero color values, unlike Color Cycle and Rainbow, which
                    // send the stored color.
                    Protocol.getInstance().SetEffct(6,
                                                    0,
                                                    0,
                                                    0,
                                                    0,
                                                    0,
                                                    0,
                                                    0);
                }
                else if (this.cbEffect.SelectedIndex == _lv_Effect_Index_Strobing) //Strobing
                {
                    Protocol.getInstance().SetEffct(3,
                                                    0,
                                                    0,
                                                    0,
                                                    ucColorR_Strobing.getValue(),
                                                    ucColorG_Strobing.getValue(),
                                                    ucColorB_Strobing.getValue(),
                                                    0);
                }
                else if (this.cbEffect.SelectedIndex == _lv_Effect_Index_Rainbow) //Rainbow
                {
                    Protocol.getInstance().SetEffct(5,
                                                    0,
                                                    0,
                                                    0,
                                                    m_effectInfo.iColorR,
                                                    m_effectInfo.iColorG,
                                                    m_effectInfo.iColorB,
                                                    0);
                }

                if (MainPage.getInstance().LvProfile.SelectedIndex < 0)  //Workaround for selected profile = -1 on SetEffect
                {
                    IniHelper.getInstance().ChangeConfigIndex(0);
                    MainPage.getInstance().LvProfile.SelectedIndex = 0;
                }

                // Reading back after saving keeps m_effectInfo equal to what the device accepted,
                // which later selection changes use to fill the panels.
                Protocol.getInstance().SaveEffect();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][SetEffect] Exception: " + ex.Message.ToString());
                // Rethrown so Button_Click skips disabling Save when sending or saving fails.
                throw;
            }
        }

        /// <summary>
        /// Converts an RGB color to HSL with the visible panel's picker and writes the result into
        /// that panel's H/S/L boxes, sliders, hue text and hue wheel. The panel is chosen by
        /// cbEffect.SelectedIndex, so for any index other than 1, 2 or 3 nothing is updated.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dH = 0.0, dS = 0.0, dL = 0.0;
                switch (this.cbEffect.SelectedIndex)
                {
                    case 1: //Static                        
                        ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);
                        // Assigning slider values raises their ValueChanged events, but those
                        // handlers recompute RGB only while their mouse-down flag is set, so this
                        // does not feed back into SetRGBParamsFromHSL.
                        slider_S_Static.Value = dS;
                        slider_B_Static.Value = dL;
                        // Convert.ToInt32 on a double rounds to the nearest integer, with halves
                        // going to the even number: a hue of 59.5 shows as 60, and 60.5 also shows
                        // as 60.
                        int iH_S = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(iH_S);
                        ucColorPicker_Static.ColorWheelSlider.Value = iH_S;
                        break;
                    case 2: //Breathing
                        ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);
                        slider_S_Breathing.Value = dS;
                        slider_B_Breathing.Value = dL;
                        int iH_B = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(iH_B);
                        ucColorPicker_Breathing.ColorWheelSlider.Value = iH_B;
                        break;
                    case 3: //Strobing
                        ucColorPicker_Strobing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Strobing.setValue(dH);
                        ucColorS_Strobing.setValue(dS);
                        ucColorL_Strobing.setValue(dL);
                        slider_S_Strobing.Value = dS;
                        slider_B_Strobing.Value = dL;
                        int iH_C = Convert.ToInt32(dH);
                        TbStrobingHue.Text = Convert.ToString(iH_C);
                        ucColorPicker_Strobing.ColorWheelSlider.Value = iH_C;
                        break;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reverse of SetHSLParamsFromRGB for slider drags: computes RGB from H, S and L with the
        /// visible panel's picker and writes RGB, H/S/L and the hue text. Unlike the RGB-to-HSL
        /// direction, it does not move the hue wheel or the sliders, whose values are the input
        /// here.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                int iH = 0, iControl;
                ColorElements CE;
                iControl = this.cbEffect.SelectedIndex;
                switch (iControl)
                {
                    case 1: //Static
                        CE = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                        // The R flag is raised around the RGB writes so the validation handler
                        // does not revert the color while channels are updated one at a time.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(Convert.ToInt32(CE.R));
                        ucColorG_Static.setValue(Convert.ToInt32(CE.G));
                        ucColorB_Static.setValue(Convert.ToInt32(CE.B));
                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);
                        // Rounded with Convert.ToInt32, the same halves-to-even rule as in
                        // SetHSLParamsFromRGB.
                        iH = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(iH);
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;
                    case 2: //Breathing
                        CE = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(Convert.ToInt32(CE.R));
                        ucColorG_Breathing.setValue(Convert.ToInt32(CE.G));
                        ucColorB_Breathing.setValue(Convert.ToInt32(CE.B));
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);
                        iH = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(iH);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;
                    case 3: //Strobing
                        CE = ucColorPicker_Strobing.HSLtoRGB(dH, dS, dL);
                        ucColorR_Strobing.bDoNotTriggerTextChange = true;
                        ucColorR_Strobing.setValue(Convert.ToInt32(CE.R));
                        ucColorG_Strobing.setValue(Convert.ToInt32(CE.G));
                        ucColorB_Strobing.setValue(Convert.ToInt32(CE.B));
                        ucColorH_Strobing.setValue(dH);
                        ucColorS_Strobing.setValue(dS);
                        ucColorL_Strobing.setValue(dL);
                        iH = Convert.ToInt32(dH);
                        TbStrobingHue.Text = Convert.ToString(iH);
                        ucColorR_Strobing.bDoNotTriggerTextChange = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Paints the saturation and brightness slider tracks of the visible color panel from the
        /// current RGB and slider positions. Indexes other than 1, 2 and 3 paint nothing. The
        /// slider templates must already be applied, because FindName returns null otherwise and
        /// the Fill assignment then throws.
        /// </summary>
        public void GradientSlider()
        {
            if (cbEffect.SelectedIndex == 1) //Static
            {
                // Both ratios stay 0.00, so each color stop sits exactly at the slider's value,
                // which assumes slider values run from 0 to 1 as the presets (1 and 0.5) do.
                double dRatio_HS = 0.00, dRatio_HL = 0.00;
                LinearGradientBrush BrushS = new LinearGradientBrush();
                LinearGradientBrush BrushB = new LinearGradientBrush();

                // Saturation track: white blends into the current color up to the slider value,
                // then two stops at the same offset switch sharply to dark grey (60,60,60) up to
                // the end. With S at 0.4, the first 40 percent of the diagonal runs white to color
                // and the rest is grey.
                BrushS.StartPoint = new Point(0, 0);
                BrushS.EndPoint = new Point(1, 1);
                BrushS.GradientStops.Add(new GradientStop(Colors.White, 0));
                // Convert.ToByte throws when a channel is outside 0 to 255; the TextChanged
                // callers catch and log it, so the track is then left unpainted.
                BrushS.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S_Static.Value + dRatio_HS));
                BrushS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S_Static.Value + dRatio_HS));
                BrushS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                // Looks up the named rectangle inside this slider's template; the same name is
                // used in both slider templates.
                rect = slider_S_Static.Template.FindName("RectSlider", slider_S_Static) as System.Windows.Shapes.Rectangle;
                rect.Fill = BrushS;

                BrushB.StartPoint = new Point(0, 0);
                BrushB.EndPoint = new Point(1, 1);
                // Brightness track follows the same pattern, but starts from black instead of
                // white.
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(0, 0, 0), 0));
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B_Static.Value + dRatio_HL));
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B_Static.Value + dRatio_HL));
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_B_Static.Template.FindName("RectSlider", slider_B_Static) as System.Windows.Shapes.Rectangle;
                rect.Fill = BrushB;
            }
            // Breathing panel: same painting as Static, using the Breathing controls.
            if (cbEffect.SelectedIndex == 2) //Breathing
            {
                double dRatio_HS = 0.00, dRatio_HL = 0.00;
                LinearGradientBrush BrushS = new LinearGradientBrush();
                LinearGradientBrush BrushB = new LinearGradientBrush();

                BrushS.StartPoint = new Point(0, 0);
                BrushS.EndPoint = new Point(1, 1);
                BrushS.GradientStops.Add(new GradientStop(Colors.White, 0));
                BrushS.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_S_Breathing.Value + dRatio_HS));
                BrushS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S_Breathing.Value + dRatio_HS));
                BrushS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_S_Breathing.Template.FindName("RectSlider", slider_S_Breathing) as System.Windows.Shapes.Rectangle;
                rect.Fill = BrushS;

                BrushB.StartPoint = new Point(0, 0);
                BrushB.EndPoint = new Point(1, 1);
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(0, 0, 0), 0));
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_B_Breathing.Value + dRatio_HL));
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B_Breathing.Value + dRatio_HL));
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_B_Breathing.Template.FindName("RectSlider", slider_B_Breathing) as System.Windows.Shapes.Rectangle;
                rect.Fill = BrushB;
            }
            // Strobing panel: same painting as Static, using the Strobing controls.
            if (cbEffect.SelectedIndex == 3) //Strobing
            {
                double dRatio_HS = 0.00, dRatio_HL = 0.00;
                LinearGradientBrush BrushS = new LinearGradientBrush();
                LinearGradientBrush BrushB = new LinearGradientBrush();

                BrushS.StartPoint = new Point(0, 0);
                BrushS.EndPoint = new Point(1, 1);
                BrushS.GradientStops.Add(new GradientStop(Colors.White, 0));
                BrushS.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Strobing.getValue()), Convert.ToByte(ucColorG_Strobing.getValue()), Convert.ToByte(ucColorB_Strobing.getValue())), slider_S_Strobing.Value + dRatio_HS));
                BrushS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S_Strobing.Value + dRatio_HS));
                BrushS.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_S_Strobing.Template.FindName("RectSlider", slider_S_Strobing) as System.Windows.Shapes.Rectangle;
                rect.Fill = BrushS;

                BrushB.StartPoint = new Point(0, 0);
                BrushB.EndPoint = new Point(1, 1);
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(0, 0, 0), 0));
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Strobing.getValue()), Convert.ToByte(ucColorG_Strobing.getValue()), Convert.ToByte(ucColorB_Strobing.getValue())), slider_B_Strobing.Value + dRatio_HL));
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B_Strobing.Value + dRatio_HL));
                BrushB.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = slider_B_Strobing.Template.FindName("RectSlider", slider_B_Strobing) as System.Windows.Shapes.Rectangle;
                rect.Fill = BrushB;
            }
        }

        #region Static
        /// <summary>
        /// On a click in the Static picker, takes the color from the picker's two-argument HSLtoRGB
        /// with the current saturation and brightness slider values, writes it to the R/G/B boxes
        /// and syncs H/S/L. The flag makes the up-down handler skip validation during these writes.
        /// </summary>
        private void StaticColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingStaticColorPicker = true;

                int nR, nG, nB;
                // The hue comes from the picker itself, since only saturation and lightness are
                // passed.
                ColorElements CENew = ucColorPicker_Static.HSLtoRGB(slider_S_Static.Value, slider_B_Static.Value);
                ucColorR_Static.setValue(Convert.ToInt32(CENew.R));
                ucColorG_Static.setValue(Convert.ToInt32(CENew.G));
                ucColorB_Static.setValue(Convert.ToInt32(CENew.B));
                nR = Convert.ToInt32(CENew.R);
                nG = Convert.ToInt32(CENew.G);
                nB = Convert.ToInt32(CENew.B);
                // SetHSLParamsFromRGB also moves the sliders; their ValueChanged handlers stay
                // inert because no slider mouse-down flag is set.
                SetHSLParamsFromRGB(nR, nG, nB);

                // Cleared only on success; if an exception skips this line, the flag stays true
                // and the up-down handler keeps skipping validation until a later picker event
                // clears it.
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same update as a click, repeated while the mouse moves over the Static picker with the
        /// left button held.
        /// </summary>
        private void StaticColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Save is enabled even for hover moves without a pressed button, before this early
                // return.
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                m_bUsingStaticColorPicker = true;

                int nR, nG, nB;
                ColorElements CENew = ucColorPicker_Static.HSLtoRGB(slider_S_Static.Value, slider_B_Static.Value);
                ucColorR_Static.setValue(Convert.ToInt32(CENew.R));
                ucColorG_Static.setValue(Convert.ToInt32(CENew.G));
                ucColorB_Static.setValue(Convert.ToInt32(CENew.B));
                nR = Convert.ToInt32(CENew.R);
                nG = Convert.ToInt32(CENew.G);
                nB = Convert.ToInt32(CENew.B);
                SetHSLParamsFromRGB(nR, nG, nB);

                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The mouse-down and mouse-up pair brackets a user drag so the ValueChanged handler can
        /// tell user drags from values set in code.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Static = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Static(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Static = false;
        }

        /// <summary>
        /// During a user drag on the Static saturation slider, repaints the tracks and rebuilds RGB
        /// from the hue box plus both slider values, then enables or disables the picker for grey.
        /// Value changes made in code only clear m_bColorPicker.
        /// </summary>
        private void slider_S_Static_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if(m_sliderS_LMouseDown_Static){
                GradientSlider();

                double dH = Convert.ToDouble(ucColorH_Static.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Static.Value, slider_B_Static.Value);
                int iH = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(iH);

                // A grey result (R=G=B) has no hue to pick, so the picker is disabled and its
                // marker hidden.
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

        private void slider_B_PreviewMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Static = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Static(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Static = false;
        }

        /// <summary>
        /// During a user drag on the Static brightness slider, rebuilds RGB from the hue box and
        /// both sliders, then applies the white/black/grey enable rule used by the preset buttons.
        /// The track repaint happens in the up-down handler rather than here.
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

                // At white or black, saturation no longer changes the color, so the saturation
                // slider is disabled along with the picker.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255)
                    || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S_Static.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Static.IsEnabled = true;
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

        /// <summary>
        /// Validates edits to any Static R/G/B box. It always enables Save and repaints, then,
        /// unless a picker handler is writing, reverts negative or out-of-range colors to the last
        /// accepted one and otherwise records the color as accepted.
        /// </summary>
        private void StaticColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();
                // Picker writes arrive one channel at a time, so mixed intermediate colors would
                // fail the range check; skipping here avoids reverting them.
                if (m_bUsingStaticColorPicker)
                    return;

                // Any negative channel puts all three back to the last accepted color before the
                // range check.
                if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                {
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }

                // This RGBtoHSL overload returns a Point whose X and Y are tested below against
                // bounds derived from Y and the picker's triangle height.
                Point p = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                // X must lie between bounds that depend on Y. At Y=0 both bounds round to 47, so X
                // must be 47; at Y=40 the lower bound is Round(41.4/1.732)=24 and the upper is
                // Round(121.404/1.732)=70. Y must also lie between 0 and the triangle height.
                if (p.X >= Math.Round((81.4 - p.Y) / 1.732, 0) &&
                    p.X <= Math.Round((p.Y + 81.404) / 1.732, 0) &&
                    p.Y >= 0 && p.Y <= ucColorPicker_Static.TriangleGrid.Height)
                {
                    // An accepted color becomes the revert target for later bad input.
                    m_iLastStaticColorR = ucColorR_Static.getValue();
                    m_iLastStaticColorG = ucColorG_Static.getValue();
                    m_iLastStaticColorB = ucColorB_Static.getValue();
                }
                else
                {
                    // While code is writing channels (R flag raised), a failing intermediate color
                    // is neither reverted nor recorded.
                    if (ucColorR_Static.bDoNotTriggerTextChange == true)
                        return;
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][StaticColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region Breathing
        /// <summary>
        /// Breathing-panel counterpart of the Static picker click: writes the picker color to the
        /// Breathing R/G/B boxes and syncs H/S/L, with validation skipped during the writes.
        /// </summary>
        private void BreathingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingBreathingColorPicker = true;

                int nR, nG, nB;
                ColorElements CENew = ucColorPicker_Breathing.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(CENew.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(CENew.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(CENew.B));
                nR = Convert.ToInt32(CENew.R);
                nG = Convert.ToInt32(CENew.G);
                nB = Convert.ToInt32(CENew.B);
                SetHSLParamsFromRGB(nR, nG, nB);

                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Breathing counterpart of the Static picker drag; acts only while the left button is
        /// pressed.
        /// </summary>
        private void BreathingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                m_bUsingBreathingColorPicker = true;

                int nR, nG, nB;
                ColorElements CENew = ucColorPicker_Breathing.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(CENew.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(CENew.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(CENew.B));
                nR = Convert.ToInt32(CENew.R);
                nG = Convert.ToInt32(CENew.G);
                nB = Convert.ToInt32(CENew.B);
                SetHSLParamsFromRGB(nR, nG, nB);

                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing counterpart of the Static saturation drag handler; only acts between the
        /// slider's mouse-down and mouse-up.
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
        /// Breathing counterpart of the Static brightness drag handler, applying the same
        /// white/black/grey enable rule.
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

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255)
                    || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.IsEnabled = false;
                    ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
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

        /// <summary>
        /// Breathing counterpart of the Static up-down validation, with the same bounds check and
        /// its own last-accepted color.
        /// </summary>
        private void BreathingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();
                if (m_bUsingBreathingColorPicker)
                    return;

                if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0)
                {
                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }


                Point p = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                if (p.X >= Math.Round((81.4 - p.Y) / 1.732, 0) &&
                    p.X <= Math.Round((p.Y + 81.404) / 1.732, 0) &&
                    p.Y >= 0 && p.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                {
                    m_iLastBreathingColorR = ucColorR_Breathing.getValue();
                    m_iLastBreathingColorG = ucColorG_Breathing.getValue();
                    m_iLastBreathingColorB = ucColorB_Breathing.getValue();
                }
                else
                {
                    if (ucColorR_Breathing.bDoNotTriggerTextChange == true)
                        return;
                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region Strobing
        /// <summary>
        /// Strobing counterpart of the Static picker click: writes the picker color to the Strobing
        /// R/G/B boxes and syncs H/S/L, with validation skipped during the writes.
        /// </summary>
        private void StrobingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingStrobingColorPicker = true;

                int nR, nG, nB;
                ColorElements CENew = ucColorPicker_Strobing.HSLtoRGB(slider_S_Strobing.Value, slider_B_Strobing.Value);
                ucColorR_Strobing.setValue(Convert.ToInt32(CENew.R));
                ucColorG_Strobing.setValue(Convert.ToInt32(CENew.G));
                ucColorB_Strobing.setValue(Convert.ToInt32(CENew.B));
                nR = Convert.ToInt32(CENew.R);
                nG = Convert.ToInt32(CENew.G);
                nB = Convert.ToInt32(CENew.B);
                SetHSLParamsFromRGB(nR, nG, nB);

                m_bUsingStrobingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][StrobingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Strobing counterpart of the Static picker drag; acts only while the left button is
        /// pressed.
        /// </summary>
        private void StrobingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                m_bUsingStrobingColorPicker = true;

                int nR, nG, nB;
                ColorElements CENew = ucColorPicker_Strobing.HSLtoRGB(slider_S_Strobing.Value, slider_B_Strobing.Value);
                ucColorR_Strobing.setValue(Convert.ToInt32(CENew.R));
                ucColorG_Strobing.setValue(Convert.ToInt32(CENew.G));
                ucColorB_Strobing.setValue(Convert.ToInt32(CENew.B));
                nR = Convert.ToInt32(CENew.R);
                nG = Convert.ToInt32(CENew.G);
                nB = Convert.ToInt32(CENew.B);
                SetHSLParamsFromRGB(nR, nG, nB);

                m_bUsingStrobingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Delta][Lighting][StrobingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        private void slider_S_PreviewMouseLeftButtonDown_Strobing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Strobing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Strobing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Strobing = false;
        }

        /// <summary>
        /// Strobing counterpart of the Static saturation drag handler; only acts between the
        /// slider's mouse-down and mouse-up.
        /// </summary>
        private void slider_S_Strobing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Strobing)
            {
                GradientSlider();

                double dH = Convert.ToDouble(ucColorH_Strobing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Strobing.Value, slider_B_Strobing.Value);
                int iH = Convert.ToInt32(dH);
                TbStrobingHue.Text = Convert.ToString(iH);

                if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                {
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Strobing.IsEnabled = true;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Strobing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Strobing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Strobing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Strobing = false;
        }

        /// <summary>
        /// Strobing counterpart of the Static brightness drag handler, applying the same
        /// white/black/grey enable rule.
        /// </summary>
        private void slider_B_Strobing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Strobing)
            {
                double dH = Convert.ToDouble(ucColorH_Strobing.TbColor.Text);
                SetRGBParamsFromHSL(dH, slider_S_Strobing.Value, slider_B_Strobing.Value);
                int iH = Convert.ToInt32(dH);
                TbStrobingHue.Text = Convert.ToString(iH);

                if ((ucColorR_Strobing.getValue() == 255 && ucColorG_Strobing.getValue() == 255 && ucColorB_Strobing.getValue() == 255)
                    || (ucColorR_Strobing.getValue() == 0 && ucColorG_Strobing.getValue() == 0 && ucColorB_Strobing.getValue() == 0))
                {
                    slider_S_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.IsEnabled = false;
                    ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Strobing.IsEnabled = true;
                    if (ucColorR_Strobing.getValue() == ucColorG_Strobing.getValue() && ucColorG_Strobing.getValue() == ucColorB_Strobing.getValue())
                    {
                        ucColorPicker_Strobing.IsEnabled = false;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Strobing.IsEnabled = true;
                        ucColorPicker_Strobing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        

        #endregion

        /// <summary>
        /// Polls the LED switch and acts only when its state differs from m_bCurrentLedSwitch.
        /// Turning off locks the page; turning on unlocks it and reloads the device effect. It also
        /// runs directly with null arguments from the visibility handler.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            
            // isLEDSwitchOn is queried on every tick, so each 500 ms tick makes at least this one
            // device call.
            if (!Protocol.getInstance().isLEDSwitchOn())
            {//LED switch is off
                if (m_bCurrentLedSwitch)
                {//LED switch status is changed (on -> off)
                    // Recorded first, so later ticks see no change and return at once while the
                    // switch stays off.
                    m_bCurrentLedSwitch = false;
                    // Clearing the profile selection to -1 is what SetEffect's guard and
                    // LoadDefaultUI's index check later have to cope with.
                    MainPage.getInstance().LvProfile.SelectedIndex = -1;
                    // Exactly the first three profile items are disabled; this assumes their
                    // containers are already generated, because ContainerFromIndex returns null
                    // otherwise and the property set throws.
                    for (int i = 0; i < 3; i++)
                    {
                        ((ListViewItem)MainPage.getInstance().LvProfile.ItemContainerGenerator.ContainerFromIndex(i)).IsEnabled = false;
                    }
                    // Shows the Off canvas; the resulting Effect_SelectionChanged enables Save, so
                    // Save is disabled after it.
                    cbEffect.SelectedIndex = 0;
                    cbEffect.IsEnabled = false;
                    BtnSave.IsEnabled = false;
                    BtnDefault.IsEnabled = false;
                }
                else
                {//LED switch status unchanged (off)
                    return;
                }
            }
            else
            {//LED switch is on
                // On the off-to-on edge the flag is set before LoadEffectSettings, which would
                // otherwise return at once because it checks this flag.
                if (!m_bCurrentLedSwitch)
                {//LED switch status is changed (off -> on)
                    m_bCurrentLedSwitch = true;
                    cbEffect.IsEnabled = true;
                    for (int i = 0; i < 3; i++)
                    {
                        ((ListViewItem)MainPage.getInstance().LvProfile.ItemContainerGenerator.ContainerFromIndex(i)).IsEnabled = true;
                    }
                    // Save is not enabled here; LoadEffectSettings leaves it disabled because the
                    // UI then matches the device.
                    BtnDefault.IsEnabled = true;

                    //Get effect info
                    m_bGetEffectInfoInit = true;
                    LoadEffectSettings();
                }
                else
                {//Led switch status unchanged (on)
                    return;
                }
            }
        }

        /// <summary>
        /// Strobing counterpart of the Static up-down validation, with the same bounds check and
        /// its own last-accepted color.
        /// </summary>
        private void StrobingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();
                if (m_bUsingStrobingColorPicker)
                    return;

                if (ucColorR_Strobing.getValue() < 0 || ucColorG_Strobing.getValue() < 0 || ucColorB_Strobing.getValue() < 0)
                {
                    ucColorR_Strobing.setValue(m_iLastStrobingColorR);
                    ucColorG_Strobing.setValue(m_iLastStrobingColorG);
                    ucColorB_Strobing.setValue(m_iLastStrobingColorB);
                }

                // The same Point bounds test as the Static handler, using the Strobing picker and
                // its triangle height.
                Point p = ucColorPicker_Strobing.RGBtoHSL(ucColorR_Strobing.getValue(), ucColorG_Strobing.getValue(), ucColorB_Strobing.getValue());
                if (p.X >= Math.Round((81.4 - p.Y) / 1.732, 0) &&
                    p.X <= Math.Round((p.Y + 81.404) / 1.732, 0) &&
                    p.Y >= 0 && p.Y <= ucColorPicker_Strobing.TriangleGrid.Height)
                {
                    m_iLastStrobingColorR = ucColorR_Strobing.getValue();
                    m_iLastStrobingColorG = ucColorG_Strobing.getValue();
                    m_iLastStrobingColorB = ucColorB_Strobing.getValue();
                }
                else
                {
                    if (ucColorR_Strobing.bDoNotTriggerTextChange == true)
                        return;
                    // Reverts all three channels together, so a single bad channel restores the
                    // whole last accepted color.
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
    }
}
