/*
 * Code-behind for a WPF panel that edits one of four LED effects (cbEffect indexes 0–3) and sends
 * it through Protocol. When the panel becomes visible it reads the stored effect, selects the
 * matching combo entry and brightness radio, and the selection handler then fills that effect's
 * R/G/B and H/S/L controls, sliders and hue wheel. Preset buttons, the picker, the sliders and the
 * number boxes keep those controls in step through SetHSLParamsFromRGB and SetRGBParamsFromHSL,
 * which both pick their panel from cbEffect.SelectedIndex, and each edit enables Save. Save calls
 * SetEffect, which sends the effect, saves the profile and re-reads the stored state.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows;
using System.Runtime.InteropServices;

namespace P305
{
    public partial class Lighting : UserControl
    {
        #region variable

        /// <summary>
        /// Last effect state read from Protocol. It is refreshed when the panel becomes visible and
        /// after every save or sync. The selection handler takes its R/G/B for the color panels,
        /// and treats an all-zero color as absent.
        /// </summary>
        private EffectInfo m_effectInfo;
        /// <summary>
        /// Instance returned by getInstance. The constructor also writes this field, so the most
        /// recently constructed Lighting is the one getInstance hands out, whether it was built by
        /// getInstance or created elsewhere.
        /// </summary>
        private static Lighting m_instance = null;
        #endregion

        /// <summary>
        /// Win32 call that passes a string to an attached debugger. Every catch block in this class
        /// reports through it with a bracketed tag that names the failing method.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [getInstance Method]
        public static Lighting getInstance()
        {
            // On the first call the constructor runs, and it already stores itself in m_instance,
            // so this assignment stores the same object again. Later calls return the stored
            // object without constructing anything.
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Constructor]
        public Lighting()
        {
            // Any exception during setup is only logged. A failure part-way through leaves the
            // later steps undone, such as the visibility handler, the color wiring or the
            // brightness defaults, while the control itself still exists.
            try
            {
                // Required to initialize variables
                InitializeComponent();

                // Visibility Changed Evnet Handler
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // Makes this object the one getInstance returns, even when the control was created
                // by XAML or by other code rather than through getInstance.
                m_instance = this;
                // Must run after InitializeComponent, because it labels and wires the child color
                // controls that InitializeComponent creates.
                CreateColorNumUpDown();

                // Every effect starts on the top brightness step, and LoadEffectSettings later
                // overwrites the step of the stored effect. Checking a radio raises its Checked
                // event, so any attached brightness handler enables Save at this point.
                RBtnStaticBrightness_100.IsChecked = true;
                RBtnBreathingBrightness_100.IsChecked = true;
                RBtnColorCycleBrightness_100.IsChecked = true;
                RBtnReactiveBrightness_100.IsChecked = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Create: Create Method]
        public void CreateEffectList()
        {
            // Assumes cbEffect already holds at least EFFECT.Length (four) ComboBoxItem entries in
            // the same order. A missing entry throws ArgumentOutOfRangeException, and a
            // non-ComboBoxItem entry gives null from 'as'. Either error is logged and leaves the
            // remaining items with their old text.
            try
            {
                for (int i = 0; i < EFFECT.Length; i++)
                {
                    ComboBoxItem item = cbEffect.Items[i] as ComboBoxItem;
                    // EFFECT[i] is the lookup key. Only the item text changes and the item keeps
                    // its position, so the meaning of each SelectedIndex value stays fixed.
                    item.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, EFFECT[i]);
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][CreateEffectList] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Create: Color Num UpDown]
        private void CreateColorNumUpDown()
        {
            // Each component control gets its letter label. The Static, Breathing and Reactive
            // triplets also share one TextChanged handler per effect, so an edit to R, G or B runs
            // the same validation over all three values. The Color Cycle triplet only gets labels.
            try
            {
                // Static
                ucColorR_Static.setColorName("R");
                ucColorG_Static.setColorName("G");
                ucColorB_Static.setColorName("B");

                // The handler subscribes to each control's inner TextBox. Whichever box changed,
                // the handler reads all three component values.
                ucColorR_Static.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);
                ucColorG_Static.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);
                ucColorB_Static.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);


                // Breathing
                ucColorR_Breathing.setColorName("R");
                ucColorG_Breathing.setColorName("G");
                ucColorB_Breathing.setColorName("B");

                ucColorR_Breathing.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
                ucColorG_Breathing.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
                ucColorB_Breathing.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);


                // ColorCycle
                ucColorR_ColorCycle.setColorName("R");
                ucColorG_ColorCycle.setColorName("G");
                ucColorB_ColorCycle.setColorName("B");


                // Reactive
                ucColorR_Reactive.setColorName("R");
                ucColorG_Reactive.setColorName("G");
                ucColorB_Reactive.setColorName("B");

                ucColorR_Reactive.TbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);
                ucColorG_Reactive.TbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);
                ucColorB_Reactive.TbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][CreateColorNumUpDown] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Load: LoadMultiLanguages]
        public void LoadMultiLanguages()
        {
            // Unlike most methods here, this one has no catch, so a failed lookup propagates to
            // the caller. CreateEffectList, called at the end, handles its own errors.
            TbBrightness.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED BRIGHTNESS");

            LblSaturation.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblBrightness.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");

            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");

            // Create Combobox List
            CreateEffectList();
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Event Handler: VisibleChanged]
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only the change to visible matters. Hiding the panel does nothing, so unsaved
                // edits stay in the controls until the next show reloads them from Protocol.
                if ((bool)e.NewValue == true)
                {
                    // LoadEffectSettings changes the combo selection and the radios, and their
                    // handlers enable Save. Turning Save off afterwards leaves it disabled when
                    // the shown state matches the stored one.
                    LoadEffectSettings();
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting_VisibleChanged] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Event Handler: Button_Click]
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // Both buttons share this handler and are told apart by reference. Any other
                // sender falls through and does nothing.
                if (sender == BtnDefault)
                {
                    lock (new object())
                    {
                        LoadDefaultUI();
                    }
                    // The defaults are only shown in the controls and are not sent anywhere. Save
                    // is enabled so the user can commit them.
                    BtnSave.IsEnabled = true;
                }
                else if (sender == BtnSave)
                {
                    lock (new object())
                    {
                        // SetEffect logs and then rethrows, so on failure control jumps to the
                        // catch below. That skips the next line and leaves Save enabled for
                        // another try.
                        SetEffect();
                    }
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][Button_Click] Exception: " + exception.Message);
            }
        }

        public bool m_bColorPicker = false;
        /// <summary>
        /// Preset red, green and blue buttons for the Static, Breathing and Reactive panels. Each
        /// branch repeats the same steps against its own panel's controls. A sender that matches no
        /// branch only sets m_bColorPicker.
        /// </summary>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            m_bColorPicker = true;
            // Static
            if (sender == BtnStaticRed)
            {
                // The flag is raised on the R control while the values are written.
                // StaticColorNumUpDown_TextChanged checks only this flag before restoring the last
                // accepted color, so the preset is not reverted.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(255);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);
                // Hue, saturation and lightness are preset for pure red: H 0, S 1, L 0.5. The
                // green and blue branches use hues 120 and 240 with the same S and L.
                ucColorH_Static.setValue(0);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5d);

                // Moves the sliders to full saturation and mid lightness. These writes raise
                // ValueChanged, but the slider handlers act only while their mouse-down flag is
                // set, so RGB is not recomputed here.
                slider_S.Value = 1;
                slider_B.Value = 0.5;

                // HSLtoRGB is called on the Static picker with saturation 1.0 and lightness 0.5.
                // Its result, not the preset above, goes to SetHSLParamsFromRGB. That call
                // rewrites the H/S/L controls, both sliders, the hue text and the wheel of the
                // panel chosen by cbEffect.SelectedIndex, while the R/G/B boxes keep the preset.
                ColorElements color = ucColorPicker_Static.HSLtoRGB(1.0, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                // Repaints the slider strips with the new color. It does not depend on the enable
                // checks that follow.
                GradientSlider();

                // White (all 255) or black (all 0) disables the saturation slider and hides the
                // picker marker. Otherwise the slider is enabled, and the picker is disabled only
                // for greys where R, G and B are equal. Example: red 255,0,0 fails both tests, so
                // the slider, the picker and the marker all end up enabled.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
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
                // The flag is cleared last, so every setValue in this branch ran with it raised.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnStaticGreen)
            {
                // Green preset: the same steps as the red branch, with R 0, G 255, B 0 and hue
                // 120.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(255);
                ucColorB_Static.setValue(0);
                ucColorH_Static.setValue(120);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5d);

                slider_S.Value = 1;
                slider_B.Value = 0.5;

                ColorElements color = ucColorPicker_Static.HSLtoRGB(1.0, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                GradientSlider();

                // Green 0,255,0 is neither white, black nor a grey, so this check leaves the
                // slider, the picker and the marker enabled.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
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
            else if (sender == BtnStaticBlue)
            {
                // Blue preset: hue 240 with R 0, G 0, B 255. Otherwise it is identical to the red
                // branch.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(255);
                ucColorH_Static.setValue(240);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5d);

                slider_S.Value = 1;
                slider_B.Value = 0.5;

                ColorElements color = ucColorPicker_Static.HSLtoRGB(1.0, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                GradientSlider();

                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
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

            // Breathing
            else if (sender == BtnBreathingRed)
            {
                // Breathing presets mirror the Static ones against the Breathing controls and
                // sliders. SetHSLParamsFromRGB and GradientSlider still choose their panel from
                // cbEffect.SelectedIndex, which is 1 when the selection handler has shown the
                // Breathing canvas.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(255);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(0);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5d);

                // Same S 1 and lightness 0.5 as the Static branch. The Breathing slider handlers
                // ignore these writes unless their mouse-down flag is set.
                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;

                ColorElements color = ucColorPicker_Breathing.HSLtoRGB(1.0, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                GradientSlider();

                // Same white/black and grey rules as the Static presets, applied to the Breathing
                // saturation slider and picker.
                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                    (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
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
            else if (sender == BtnBreathingGreen)
            {
                // Breathing green: R 0, G 255, B 0, hue 120, with the steps of the red branch.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(255);
                ucColorB_Breathing.setValue(0);
                ucColorH_Breathing.setValue(120);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5d);

                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;

                ColorElements color = ucColorPicker_Breathing.HSLtoRGB(1.0, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                    (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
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
            else if (sender == BtnBreathingBlue)
            {
                // Breathing blue: R 0, G 0, B 255, hue 240, with the steps of the red branch.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(255);
                ucColorH_Breathing.setValue(240);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5d);

                slider_Saturation_Breathing.Value = 1;
                slider_Brighness_Breathing.Value = 0.5;

                ColorElements color = ucColorPicker_Breathing.HSLtoRGB(1.0, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                    (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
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

            else if (sender == BtnReactiveRed)
            {
                // Reactive presets repeat the pattern on the Reactive controls. The shared helpers
                // act on the Reactive panel only when cbEffect.SelectedIndex is 3.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(255);
                ucColorG_Reactive.setValue(0);
                ucColorB_Reactive.setValue(0);
                ucColorH_Reactive.setValue(0);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5d);

                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;

                ColorElements color = ucColorPicker_Reactive.HSLtoRGB(1.0, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                GradientSlider();

                // Same enable rules once more: white or black locks the Reactive saturation slider
                // and picker, and a grey locks only the picker.
                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) ||
                    (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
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
            else if (sender == BtnReactiveGreen)
            {
                // Reactive green: R 0, G 255, B 0, hue 120.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(0);
                ucColorG_Reactive.setValue(255);
                ucColorB_Reactive.setValue(0);
                ucColorH_Reactive.setValue(120);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5d);

                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;

                ColorElements color = ucColorPicker_Reactive.HSLtoRGB(1.0, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                GradientSlider();

                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) ||
                    (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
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
            else if (sender == BtnReactiveBlue)
            {
                // Reactive blue: R 0, G 0, B 255, hue 240.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(0);
                ucColorG_Reactive.setValue(0);
                ucColorB_Reactive.setValue(255);
                ucColorH_Reactive.setValue(240);
                ucColorS_Reactive.setValue(1);
                ucColorL_Reactive.setValue(0.5d);

                slider_Saturation_Reactive.Value = 1;
                slider_Brighness_Reactive.Value = 0.5;

                ColorElements color = ucColorPicker_Reactive.HSLtoRGB(1.0, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(color.R), Convert.ToInt32(color.G), Convert.ToInt32(color.B));

                GradientSlider();

                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) ||
                    (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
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
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Event Handler: cbEffect_SelectionChanged]
        private void cbEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // All four canvases are hidden first, so at most one is visible afterwards. An index
            // of -1, which LoadEffectSettings sets before reselecting, leaves every canvas hidden
            // and still enables Save.
            try
            {
            CvStatic.Visibility = Visibility.Hidden;
            CvBreathing.Visibility = Visibility.Hidden;
            CvColorCycle.Visibility = Visibility.Hidden;
            CvReactive.Visibility = Visibility.Hidden;
            // Any selection change counts as an unsaved edit. _IsVisibleChanged turns Save off
            // again after a reload.
            BtnSave.IsEnabled = true;

            if (cbEffect.SelectedIndex == 0)
            {
                // A stored color of 0,0,0 is treated as no color and replaced with red 255,0,0.
                // The stored color goes into this panel whichever effect index it was saved with.
                if (!(m_effectInfo.iColorR == 0 && m_effectInfo.iColorG == 0 && m_effectInfo.iColorB == 0))
                {
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorR_Static.setValue(m_effectInfo.iColorR);
                    ucColorG_Static.setValue(m_effectInfo.iColorG);
                    ucColorB_Static.setValue(m_effectInfo.iColorB);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                }
                else
                {
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorR_Static.setValue(255);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(0);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                }

                // The components are read back from the text boxes, so the HSL side reflects what
                // setValue actually wrote. Convert.ToInt32 throws FormatException on non-numeric
                // text. The catch logs it, and this canvas then stays hidden and GradientSlider
                // does not run.
                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());

                CvStatic.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 1)
            {
                // Breathing takes the same stored-color or red fallback as Static, then syncs HSL
                // from the text boxes.
                if (!(m_effectInfo.iColorR == 0 && m_effectInfo.iColorG == 0 && m_effectInfo.iColorB == 0))
                {
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                    ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                    ucColorB_Breathing.setValue(m_effectInfo.iColorB);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }
                else
                {
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(255);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(0);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }
                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());

                CvBreathing.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == 2)
            {
                // Color Cycle has no user color. The picker, both sliders and the three preset
                // buttons are disabled and dimmed to opacity 0.3. SetHSLParamsFromRGB,
                // SetRGBParamsFromHSL and GradientSlider have no case for index 2, so no color
                // work is done for this panel.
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
            else if (cbEffect.SelectedIndex == 3)
            {
                // Reactive takes the same stored-color or red fallback, then syncs HSL from its
                // text boxes.
                if (!(m_effectInfo.iColorR == 0 && m_effectInfo.iColorG == 0 && m_effectInfo.iColorB == 0))
                {
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(m_effectInfo.iColorR);
                    ucColorG_Reactive.setValue(m_effectInfo.iColorG);
                    ucColorB_Reactive.setValue(m_effectInfo.iColorB);
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;
                }
                else
                {
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(255);
                    ucColorG_Reactive.setValue(0);
                    ucColorB_Reactive.setValue(0);
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;
                }
                SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());

                CvReactive.Visibility = Visibility.Visible;
            }
            // Runs for every index but only draws for 0, 1 and 3.
            GradientSlider();
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][cbEffect_SelectionChanged] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Event Handler: LoadEffectSettings]
        public void LoadEffectSettings()
        {
            try
            {
                // Reads the stored effect. Its iEffectIndex (0–3) chooses both the combo entry and
                // which effect's radios are set, and iBrightness (0–4) chooses the radio.
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
                // Clearing the selection first makes the later assignment a real change, even when
                // the same index was already selected. SelectionChanged is therefore raised and
                // the color panel is refilled from the fresh m_effectInfo.
                cbEffect.SelectedIndex = -1;

                // An iEffectIndex outside 0–3 matches no branch, so the combo stays at -1 with
                // every canvas hidden.
                if (m_effectInfo.iEffectIndex == 0)
                {
                    // Brightness steps map 0→0%, 1→25%, 2→50%, 3→75% and 4→100%. A value outside
                    // 0–4 checks none of them, so the radio checked earlier stays checked, such as
                    // the constructor's 100%.
                    if (m_effectInfo.iBrightness == 0)
                        RBtnStaticBrightness_0.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 1)
                        RBtnStaticBrightness_25.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 2)
                        RBtnStaticBrightness_50.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 3)
                        RBtnStaticBrightness_75.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 4)
                        RBtnStaticBrightness_100.IsChecked = true;

                    cbEffect.SelectedIndex = 0;
                }
                else if (m_effectInfo.iEffectIndex == 1)
                {
                    // Same 0–4 mapping onto the Breathing radios.
                    if (m_effectInfo.iBrightness == 0)
                        RBtnBreathingBrightness_0.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 1)
                        RBtnBreathingBrightness_25.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 2)
                        RBtnBreathingBrightness_50.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 3)
                        RBtnBreathingBrightness_75.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 4)
                        RBtnBreathingBrightness_100.IsChecked = true;

                    cbEffect.SelectedIndex = 1;
                }
                else if (m_effectInfo.iEffectIndex == 2)
                {
                    // Same mapping onto the Color Cycle radios.
                    if (m_effectInfo.iBrightness == 0)
                        RBtnColorCycleBrightness_0.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 1)
                        RBtnColorCycleBrightness_25.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 2)
                        RBtnColorCycleBrightness_50.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 3)
                        RBtnColorCycleBrightness_75.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 4)
                        RBtnColorCycleBrightness_100.IsChecked = true;

                    cbEffect.SelectedIndex = 2;
                }
                else if (m_effectInfo.iEffectIndex == 3)
                {
                    // Same mapping onto the Reactive radios.
                    if (m_effectInfo.iBrightness == 0)
                        RBtnReactiveBrightness_0.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 1)
                        RBtnReactiveBrightness_25.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 2)
                        RBtnReactiveBrightness_50.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 3)
                        RBtnReactiveBrightness_75.IsChecked = true;
                    else if (m_effectInfo.iBrightness == 4)
                        RBtnReactiveBrightness_100.IsChecked = true;

                    cbEffect.SelectedIndex = 3;
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][LoadEffectSettings] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Load: LoadUIDefault]
        private void LoadDefaultUI()
        {
            try
            {
                // Defaults are top brightness for every effect, Color Cycle selected, and red
                // 255,0,0 for the three color panels. Nothing is sent; Button_Click enables Save
                // so the user can commit.
                RBtnStaticBrightness_100.IsChecked = true;
                RBtnBreathingBrightness_100.IsChecked = true;
                RBtnColorCycleBrightness_100.IsChecked = true;
                RBtnReactiveBrightness_100.IsChecked = true;

                // Selecting index 2 runs the selection handler, which shows the Color Cycle canvas
                // and disables its color controls. The resets below change panels that are then
                // hidden.
                cbEffect.SelectedIndex = 2;

                // Static
                ucColorR_Static.bDoNotTriggerTextChange = true;
                // The flag on the R control is raised around the writes so the TextChanged handler
                // does not revert them. Static, Breathing and Reactive each get the same reset.
                ucColorR_Static.setValue(255);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);
                ucColorR_Static.bDoNotTriggerTextChange = false;

                // Breathing
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(255);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                // Reactive
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                ucColorR_Reactive.setValue(255);
                ucColorG_Reactive.setValue(0);
                ucColorB_Reactive.setValue(0);
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][LoadUIDefault] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Sync: SetSyncEffect]
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                // iEffectIndex here starts at 1. Values 1, 2 and 3 map to combo indexes 0
                // (Static), 1 (Breathing) and 2 (Color Cycle), each sent with brightness step 4.
                // Any other value, including 0 and 4, sends no effect but still saves the profile
                // and refreshes m_effectInfo.
                if (iEffectIndex == 1)
                {
                    // Changing the selection runs the selection handler with the old m_effectInfo.
                    // The incoming color reaches Protocol only through the SetEffct call below.
                    cbEffect.SelectedIndex = 0;
                    RBtnStaticBrightness_100.IsChecked = true;

                    Protocol.getInstance().SetEffct(0, 4, iColorR, iColorG, iColorB);
                }
                else if (iEffectIndex == 2)
                {
                    cbEffect.SelectedIndex = 1;
                    RBtnBreathingBrightness_100.IsChecked = true;

                    Protocol.getInstance().SetEffct(1, 4, iColorR, iColorG, iColorB);
                }
                else if (iEffectIndex == 3)
                {
                    cbEffect.SelectedIndex = 2;
                    RBtnColorCycleBrightness_100.IsChecked = true;

                    // Color Cycle is sent here with the caller's color. SetEffect sends 255,0,0
                    // for the same effect.
                    Protocol.getInstance().SetEffct(2, 4, iColorR, iColorG, iColorB);
                }

                // Saved and then re-read after the effect call, so m_effectInfo matches what
                // Protocol now reports. Save is not disabled here.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][SetSyncEffect] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Set: SetEffect]
        private void SetEffect()
        {
            try
            {
                // Defaults to step 0. That is also the value sent if no radio in the group is
                // checked.
                int effectBrightnessValue = 0;

                // Only indexes 0–3 send an effect. With no selection (-1) the switch does nothing,
                // but the profile is still saved and re-read.
                switch (cbEffect.SelectedIndex)
                {
                    case 0: 
                        // Radios are tested from 0% upward and the first checked one wins. Step n
                        // stands for the n×25% button; for example, the 75% button gives 3.
                        if (RBtnStaticBrightness_0.IsChecked == true) effectBrightnessValue = 0;
                        else if (RBtnStaticBrightness_25.IsChecked == true) effectBrightnessValue = 1;
                        else if (RBtnStaticBrightness_50.IsChecked == true) effectBrightnessValue = 2;
                        else if (RBtnStaticBrightness_75.IsChecked == true) effectBrightnessValue = 3;
                        else if (RBtnStaticBrightness_100.IsChecked == true) effectBrightnessValue = 4;

                        // Effect 0 with the Static R/G/B values currently held by the number
                        // controls.
                        Protocol.getInstance().SetEffct(0, effectBrightnessValue, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());

                        break;

                    case 1:
                        if (RBtnBreathingBrightness_0.IsChecked == true) effectBrightnessValue = 0;
                        else if (RBtnBreathingBrightness_25.IsChecked == true) effectBrightnessValue = 1;
                        else if (RBtnBreathingBrightness_50.IsChecked == true) effectBrightnessValue = 2;
                        else if (RBtnBreathingBrightness_75.IsChecked == true) effectBrightnessValue = 3;
                        else if (RBtnBreathingBrightness_100.IsChecked == true) effectBrightnessValue = 4;

                        Protocol.getInstance().SetEffct(1, effectBrightnessValue, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());

                        break;

                    case 2:
                        if (RBtnColorCycleBrightness_0.IsChecked == true) effectBrightnessValue = 0;
                        else if (RBtnColorCycleBrightness_25.IsChecked == true) effectBrightnessValue = 1;
                        else if (RBtnColorCycleBrightness_50.IsChecked == true) effectBrightnessValue = 2;
                        else if (RBtnColorCycleBrightness_75.IsChecked == true) effectBrightnessValue = 3;
                        else if (RBtnColorCycleBrightness_100.IsChecked == true) effectBrightnessValue = 4;

                        // Color Cycle always sends the fixed color 255,0,0, and its number
                        // controls are not read.
                        Protocol.getInstance().SetEffct(2, effectBrightnessValue, 255, 0, 0);

                        break;

                    case 3:
                        if (RBtnReactiveBrightness_0.IsChecked == true) effectBrightnessValue = 0;
                        else if (RBtnReactiveBrightness_25.IsChecked == true) effectBrightnessValue = 1;
                        else if (RBtnReactiveBrightness_50.IsChecked == true) effectBrightnessValue = 2;
                        else if (RBtnReactiveBrightness_75.IsChecked == true) effectBrightnessValue = 3;
                        else if (RBtnReactiveBrightness_100.IsChecked == true) effectBrightnessValue = 4;

                        Protocol.getInstance().SetEffct(3, effectBrightnessValue, ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());

                        break;
                }

                // SaveProfile follows the effect call. GetEffectInfo then refreshes m_effectInfo,
                // so the next selection change fills the panels from the saved state.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][SetEffect] Exception: " + exception.Message);
                // Rethrown after logging so that Button_Click skips disabling Save. Of the methods
                // here, only this one passes its failure upward.
                throw;
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [RGB Convert to HSL]
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            // Converts one RGB triple with the selected panel's picker using the ref overload. H,
            // S and L go to the number controls, S and L to the two sliders, and the rounded hue
            // to the hue text and the picker's wheel. Index 2 and -1 match no case, so nothing
            // changes for them.
            try
            {
                double dH = 0.0d;
                double dS = 0.0d;
                double dL = 0.0d;

                switch (cbEffect.SelectedIndex)
                {
                    // Static
                    case 0:
                        // dH, dS and dL start at 0 and are filled by RGBtoHSL through ref.
                        ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);
                        // Writing the slider values raises ValueChanged. The slider handlers act
                        // only while their mouse flag is set, so these writes loop back into
                        // SetRGBParamsFromHSL only if the user is holding that slider.
                        slider_S.Value = dS;
                        slider_B.Value = dL;

                        // Convert.ToInt32 rounds to the nearest integer with halves to even, so
                        // 120.5 becomes 120 and 121.5 becomes 122. The text box and the wheel get
                        // the same integer.
                        int iColorHValue_Static = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(iColorHValue_Static);

                        ucColorPicker_Static.ColorWheelSlider.Value = iColorHValue_Static;

                        break;

                    // Breathing
                    case 1:
                        // Breathing case: the same conversion, writing to the Breathing controls,
                        // sliders, hue text and wheel.
                        ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);
                        slider_Saturation_Breathing.Value = dS;
                        slider_Brighness_Breathing.Value = dL;

                        int iColorHValue_Breathing = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(iColorHValue_Breathing);
                        ucColorPicker_Breathing.ColorWheelSlider.Value = iColorHValue_Breathing;

                        break;

                    // Reative
                    case 3:
                        // Reactive case: the same conversion against the Reactive controls.
                        ucColorPicker_Reactive.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Reactive.setValue(dH);
                        ucColorS_Reactive.setValue(dS);
                        ucColorL_Reactive.setValue(dL);
                        slider_Saturation_Reactive.Value = dS;
                        slider_Brighness_Reactive.Value = dL;

                        int iColorHValue_Reactive = Convert.ToInt32(dH);
                        TbReactiveHue.Text = Convert.ToString(iColorHValue_Reactive);
                        ucColorPicker_Reactive.ColorWheelSlider.Value = iColorHValue_Reactive;

                        break;
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [HSL Convert to RGB]
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            // Inverse path. H, S and L are converted with the selected panel's three-argument
            // HSLtoRGB. The rounded R/G/B and the unrounded H/S/L go to the number controls, and
            // the rounded hue to the hue text. The sliders, the usual source of dS and dL, are
            // left alone.
            try
            {
                switch (cbEffect.SelectedIndex)
                {
                    // Static
                    case 0:
                        ColorElements result_Static = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);

                        // Raised around the writes so that, if the new color fails the TextChanged
                        // range check, the handler returns instead of restoring the last accepted
                        // color.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        // Each component is rounded with halves to even, so 127.5 gives 128 and
                        // 126.5 gives 126.
                        ucColorR_Static.setValue(Convert.ToInt32(result_Static.R));
                        ucColorG_Static.setValue(Convert.ToInt32(result_Static.G));
                        ucColorB_Static.setValue(Convert.ToInt32(result_Static.B));
                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);

                        int iColorHValue_Static = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(iColorHValue_Static);
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;

                    // Breathing
                    case 1:
                        // Breathing case: the same writes to the Breathing controls, under the
                        // Breathing R control's flag.
                        ColorElements result_Breathing = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);

                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(Convert.ToInt32(result_Breathing.R));
                        ucColorG_Breathing.setValue(Convert.ToInt32(result_Breathing.G));
                        ucColorB_Breathing.setValue(Convert.ToInt32(result_Breathing.B));
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);

                        int iColorHValue_Breathing = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(iColorHValue_Breathing);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;

                    // Reative
                    case 3:
                        // Reactive case: the same writes to the Reactive controls, under the
                        // Reactive R control's flag.
                        ColorElements result_Reactive = ucColorPicker_Reactive.HSLtoRGB(dH, dS, dL);

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(Convert.ToInt32(result_Reactive.R));
                        ucColorG_Reactive.setValue(Convert.ToInt32(result_Reactive.G));
                        ucColorB_Reactive.setValue(Convert.ToInt32(result_Reactive.B));
                        ucColorH_Reactive.setValue(dH);
                        ucColorS_Reactive.setValue(dS);
                        ucColorL_Reactive.setValue(dL);

                        int iColorHValue_Reactive = Convert.ToInt32(dH);
                        TbReactiveHue.Text = Convert.ToString(iColorHValue_Reactive);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        #region [Static]
        /****************************************************************************************************/
        #region [Static Brighness]
        private void StaticBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // A brightness radio change only marks unsaved work. SetEffect reads the step from
                // the radios when Save is pressed.
                BtnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][StaticBrightness_Checked] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        #region [TextChanged: ColorPicker]
        private void StaticColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            // Runs after any Static R, G or B box changes its text. It always enables Save and
            // repaints the strips. Unless a picker handler is writing the values, it then
            // validates the color and either records it as the last accepted one or restores the
            // last accepted one.
            try
            {
                BtnSave.IsEnabled = true;
                // GradientSlider applies Convert.ToByte to the current values. A component outside
                // 0–255 throws OverflowException here, and the catch logs it before any validation
                // runs.
                GradientSlider();

                // Set by the picker handlers while they write R, G and B one at a time. Returning
                // here keeps a partly updated triple from being checked or reverted.
                if (m_bUsingStaticColorPicker)
                {
                    return;
                }

                // Negative components are replaced by the last accepted color before the range
                // check below. The last accepted fields start at 0, so a rejection before any
                // color has been accepted restores 0,0,0.
                if (ucColorR_Static.getValue() >= 0 &&
                    ucColorG_Static.getValue() >= 0 &&
                    ucColorB_Static.getValue() >= 0)
                {
                    // Do nothing
                }
                else
                {
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }

                // This RGBtoHSL overload returns a Point. Its X and Y are checked against bounds
                // computed from Y.
                Point point1 = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());

                // The color passes when X lies between Math.Round((81.4 − Y) / 1.732) and
                // Math.Round((Y + 81.404) / 1.732), and Y is between 0 and the TriangleGrid
                // height. Example: Y = 0 gives bounds 47 and 47, so only X = 47 passes, while Y =
                // 81.4 gives bounds 0 and 94.
                if (point1.X >= Math.Round((81.4 - (point1.Y)) / 1.732, 0) &&
                    point1.X <= Math.Round((point1.Y + 81.404) / 1.732, 0) &&
                    point1.Y >= 0 && point1.Y <= ucColorPicker_Static.TriangleGrid.Height)
                {
                    // Only colors that pass become the restore point for later rejections.
                    m_iLastStaticColorR = ucColorR_Static.getValue();
                    m_iLastStaticColorG = ucColorG_Static.getValue();
                    m_iLastStaticColorB = ucColorB_Static.getValue();
                }
                else
                {
                    // When the flag on the R control is raised by a write from code, a failing
                    // color is left in place instead of being reverted.
                    if (ucColorR_Static.bDoNotTriggerTextChange == true) return;

                    // Restores the last accepted color after a color typed by the user fails the
                    // check.
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][StaticColorNumUpDown_TextChanged] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        #region [Event: StaticColorPicker Drag]
        private int m_iLastStaticColorR = 0;
        /// <summary>
        /// Last Static color that passed the range check. It is used to undo negative or
        /// out-of-range entries.
        /// </summary>
        private int m_iLastStaticColorG = 0;
        private int m_iLastStaticColorB = 0;
        /// <summary>
        /// True only while a Static picker handler is writing R, G and B. The TextChanged handler
        /// returns early while it is set.
        /// </summary>
        private bool m_bUsingStaticColorPicker = false;
        /// <summary>
        /// A click on the picker turns its state into a color. HSLtoRGB is called with the
        /// saturation and lightness slider values, and the rounded result is written to R, G and B.
        /// SetHSLParamsFromRGB then brings the H/S/L controls, sliders, hue text and wheel into
        /// line.
        /// </summary>
        private void StaticColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingStaticColorPicker = true;

                // slider_S and slider_B are read at the moment of the click, before
                // SetHSLParamsFromRGB rewrites them from the resulting color.
                ColorElements result = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);

                ucColorR_Static.setValue(Convert.ToInt32(result.R));
                ucColorG_Static.setValue(Convert.ToInt32(result.G));
                ucColorB_Static.setValue(Convert.ToInt32(result.B));
                
                SetHSLParamsFromRGB(Convert.ToInt32(result.R), Convert.ToInt32(result.G), Convert.ToInt32(result.B));

                // Cleared only after SetHSLParamsFromRGB, so any TextChanged raised during that
                // call also skips validation.
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + exception.Message);
            }
        }
        /// <summary>
        /// Same update as the click handler, repeated on each mouse move while the left button is
        /// held, so the color follows a drag. Save is enabled before the button check, on any move
        /// over the picker.
        /// </summary>
        private void StaticColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed) return;

                m_bUsingStaticColorPicker = true;

                ColorElements result = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);

                ucColorR_Static.setValue(Convert.ToInt32(result.R));
                ucColorG_Static.setValue(Convert.ToInt32(result.G));
                ucColorB_Static.setValue(Convert.ToInt32(result.B));
                
                SetHSLParamsFromRGB(Convert.ToInt32(result.R), Convert.ToInt32(result.G), Convert.ToInt32(result.B));

                m_bUsingStaticColorPicker = false;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        #region [Event: S-Slider]
        private bool m_sliderS_LMouseDown = false;
        /// <summary>
        /// Together with the down handler below, tracks whether the user is holding slider_S.
        /// slider_S_ValueChanged uses this to tell user drags from values written in code.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = false;
        }
        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = true;
        }
        /// <summary>
        /// Only a user drag recomputes RGB. The hue comes from the Static H control's text, and S
        /// and L come from the two sliders. If the H text does not parse as a double, the change is
        /// ignored and R, G and B keep their old values.
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown)
            {
                double dH;
                // Parsed with the current culture's number format.
                if (!double.TryParse(ucColorH_Static.TbColor.Text, out dH))
                    return;
                // SetRGBParamsFromHSL chooses its panel from cbEffect.SelectedIndex, not from the
                // slider that moved.
                SetRGBParamsFromHSL(dH, slider_S.Value, slider_B.Value);
                int iColorHValue = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(iColorHValue);

                // After a saturation change, a grey result (R = G = B) disables the picker and
                // hides its marker, and any other color enables both. Example: 128,128,128
                // disables them and 200,100,100 enables them.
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
        #endregion
        /****************************************************************************************************/
        #region [Event: B-Slider]
        private bool m_sliderB_LMouseDown = false;
        /// <summary>
        /// Clears the drag flag so that later code writes to slider_B are ignored by its
        /// ValueChanged handler.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = false;
        }
        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = true;
        }
        /// <summary>
        /// Same flow as the saturation handler, driven by the lightness slider. It adds the
        /// white/black check used by the presets, so dragging to a value that gives 255,255,255 or
        /// 0,0,0 also disables slider_S.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown)
            {
                double dH;
                if (!double.TryParse(ucColorH_Static.TbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_S.Value, slider_B.Value);
                int iColorHValue = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(iColorHValue);

                // Example: reaching lightness that yields 0,0,0 disables slider_S and the picker;
                // moving back to 40,20,20 re-enables the slider and, since it is not grey, the
                // picker too.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) ||
                    (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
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
        /****************************************************************************************************/
        /****************************************************************************************************/
        #endregion
        /****************************************************************************************************/
        #region [Breathing]
        /****************************************************************************************************/
        #region [Breathing Brighness]
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same as the Static brightness handler: only marks unsaved work.
                BtnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][BreathingBrightness_Checked] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        #region [TextChanged: ColorPicker]
        private void BreathingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            // Breathing counterpart of the Static TextChanged validation, using the Breathing
            // picker, flags and restore values.
            try
            {
                BtnSave.IsEnabled = true;
                // An out-of-range component makes Convert.ToByte in GradientSlider throw, which
                // ends the handler here before validation.
                GradientSlider();

                // Returns while a Breathing picker handler is writing the three components.
                if (m_bUsingBreathingColorPicker)
                {
                    return;
                }

                // Negative components fall back to the last accepted Breathing color, which is
                // 0,0,0 until a color has passed the check.
                if (ucColorR_Breathing.getValue() >= 0 &&
                    ucColorG_Breathing.getValue() >= 0 &&
                    ucColorB_Breathing.getValue() >= 0)
                {
                    // Do nothing
                }
                else
                {
                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }

                // Same point test as the Static handler, bounded here by the Breathing picker's
                // TriangleGrid height.
                Point point1 = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());

                if (point1.X >= Math.Round((81.4 - (point1.Y)) / 1.732, 0) &&
                    point1.X <= Math.Round((point1.Y + 81.404) / 1.732, 0) &&
                    point1.Y >= 0 && point1.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                {
                    // A passing color becomes the Breathing restore point.
                    m_iLastBreathingColorR = ucColorR_Breathing.getValue();
                    m_iLastBreathingColorG = ucColorG_Breathing.getValue();
                    m_iLastBreathingColorB = ucColorB_Breathing.getValue();
                }
                else
                {
                    // A failing color written from code with the flag raised is kept as written.
                    if (ucColorR_Breathing.bDoNotTriggerTextChange == true) return;

                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        #region [Event: ColorPicker Drag]
        private int m_iLastBreathingColorR = 0;
        /// <summary>
        /// Last Breathing color that passed the range check; G and B follow R's field above.
        /// </summary>
        private int m_iLastBreathingColorG = 0;
        private int m_iLastBreathingColorB = 0;
        /// <summary>
        /// True only while a Breathing picker handler writes R, G and B.
        /// </summary>
        private bool m_bUsingBreathingColorPicker = false;
        /// <summary>
        /// Click on the Breathing picker: the color comes from HSLtoRGB with the Breathing
        /// saturation and lightness sliders, then SetHSLParamsFromRGB resyncs the HSL side for the
        /// selected panel.
        /// </summary>
        private void BreathingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingBreathingColorPicker = true;

                ColorElements result = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);

                ucColorR_Breathing.setValue(Convert.ToInt32(result.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(result.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(result.B));

                SetHSLParamsFromRGB(Convert.ToInt32(result.R), Convert.ToInt32(result.G), Convert.ToInt32(result.B));

                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + exception.Message);
            }
        }
        /// <summary>
        /// Drag on the Breathing picker: the click update is repeated while the left button is
        /// held. Save is enabled on any move.
        /// </summary>
        private void BreathingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed) return;

                m_bUsingBreathingColorPicker = true;

                ColorElements result = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);

                ucColorR_Breathing.setValue(Convert.ToInt32(result.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(result.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(result.B));

                SetHSLParamsFromRGB(Convert.ToInt32(result.R), Convert.ToInt32(result.G), Convert.ToInt32(result.B));

                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        #region [Event: S-Slider]
        private bool m_sliderS_LMouseDown_Breathing = false;
        /// <summary>
        /// Tracks a user hold on the Breathing saturation slider; the down handler sets the flag
        /// and this one clears it.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = false;
        }
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }
        /// <summary>
        /// Recomputes RGB only during a user drag, taking the hue from the Breathing H control
        /// text. A hue that does not parse leaves the color unchanged.
        /// </summary>
        private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Breathing)
            {
                double dH;
                if (!double.TryParse(ucColorH_Breathing.TbColor.Text, out dH))
                    return;
                // Uses the Breathing sliders for S and L; the helper writes to whichever panel
                // cbEffect selects.
                SetRGBParamsFromHSL(dH, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                int iColorHValue = Convert.ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(iColorHValue);

                // Grey results disable the Breathing picker and hide its marker; other colors
                // enable both.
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
        #endregion
        /****************************************************************************************************/
        #region [Event: B-Slider]
        private bool m_sliderB_LMouseDown_Breathing = false;
        /// <summary>
        /// Tracks a user hold on the Breathing lightness slider so that writes from code do not
        /// recompute the color.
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
        /// Lightness drag on Breathing. Besides the grey rule, white or black also disables the
        /// Breathing saturation slider.
        /// </summary>
        private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Breathing)
            {
                double dH;
                if (!double.TryParse(ucColorH_Breathing.TbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                int iColorHValue = Convert.ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(iColorHValue);

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) ||
                    (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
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
        /****************************************************************************************************/
        /****************************************************************************************************/
        #endregion
        /****************************************************************************************************/
        #region [Color Cycle]
        /****************************************************************************************************/
        #region [Color Cycle Brighness]
        private void ColorCycleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only marks unsaved work; the Color Cycle step is read by SetEffect.
                BtnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][ColorCycleBrightness_Checked] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #endregion
        /****************************************************************************************************/
        #region [Reactive]
        /****************************************************************************************************/
        #region [Reative Brighness]
        private void ReactiveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only marks unsaved work; the Reactive step is read by SetEffect.
                BtnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][ReactiveBrightness_Checked] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        #region [TextChanged: ColorPicker]
        private void ReactiveColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            // Reactive counterpart of the TextChanged validation: enable Save, repaint, then check
            // the color unless a Reactive picker write is in progress.
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();

                // Returns while a Reactive picker handler is writing the three components.
                if (m_bUsingReactiveColorPicker)
                {
                    return;
                }
                // Negative components fall back to the last accepted Reactive color, which starts
                // at 0,0,0.
                if (ucColorR_Reactive.getValue() >= 0 &&
                    ucColorG_Reactive.getValue() >= 0 &&
                    ucColorB_Reactive.getValue() >= 0)
                {
                    // Do nothing
                }
                else
                {
                    ucColorR_Reactive.setValue(m_iLastReactiveColorR);
                    ucColorG_Reactive.setValue(m_iLastReactiveColorG);
                    ucColorB_Reactive.setValue(m_iLastReactiveColorB);
                }
                // Point from the Reactive picker, tested against the same Y-based bounds as the
                // other panels and the Reactive TriangleGrid height.
                Point point1 = ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                if (point1.X >= Math.Round((81.4 - (point1.Y)) / 1.732, 0) &&
                    point1.X <= Math.Round((point1.Y + 81.404) / 1.732, 0) &&
                    point1.Y >= 0 && point1.Y <= ucColorPicker_Reactive.TriangleGrid.Height)
                {
                    // A passing color becomes the Reactive restore point.
                    m_iLastReactiveColorR = ucColorR_Reactive.getValue();
                    m_iLastReactiveColorG = ucColorG_Reactive.getValue();
                    m_iLastReactiveColorB = ucColorB_Reactive.getValue();
                }
                else
                {
                    // When the flag on the Reactive R control is raised, a failing color written
                    // from code is not reverted.
                    if (ucColorR_Reactive.bDoNotTriggerTextChange == true) return;

                    ucColorR_Reactive.setValue(m_iLastReactiveColorR);
                    ucColorG_Reactive.setValue(m_iLastReactiveColorG);
                    ucColorB_Reactive.setValue(m_iLastReactiveColorB);
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][ReactiveColorNumUpDown_TextChanged] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        #region [Event: ColorPicker Drag]
        private int m_iLastReactiveColorR = 0;
        /// <summary>
        /// Last Reactive color that passed the check, used by the restore branches above.
        /// </summary>
        private int m_iLastReactiveColorG = 0;
        private int m_iLastReactiveColorB = 0;
        /// <summary>
        /// True only while a Reactive picker handler writes R, G and B.
        /// </summary>
        private bool m_bUsingReactiveColorPicker = false;
        /// <summary>
        /// Click on the Reactive picker: the color comes from HSLtoRGB with the Reactive saturation
        /// and lightness sliders, and SetHSLParamsFromRGB then resyncs the HSL side.
        /// </summary>
        private void ReactiveColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingReactiveColorPicker = true;

                ColorElements result = ucColorPicker_Reactive.HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);

                ucColorR_Reactive.setValue(Convert.ToInt32(result.R));
                ucColorG_Reactive.setValue(Convert.ToInt32(result.G));
                ucColorB_Reactive.setValue(Convert.ToInt32(result.B));
                
                SetHSLParamsFromRGB(Convert.ToInt32(result.R), Convert.ToInt32(result.G), Convert.ToInt32(result.B));

                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][ReactiveColorPicker_MouseLeftButtonDown] Exception: " + exception.Message);
            }
        }
        /// <summary>
        /// Drag on the Reactive picker: the click update is repeated while the left button is held.
        /// </summary>
        private void ReactiveColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed) return;

                m_bUsingReactiveColorPicker = true;

                ColorElements result = ucColorPicker_Reactive.HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);

                ucColorR_Reactive.setValue(Convert.ToInt32(result.R));
                ucColorG_Reactive.setValue(Convert.ToInt32(result.G));
                ucColorB_Reactive.setValue(Convert.ToInt32(result.B));

                SetHSLParamsFromRGB(Convert.ToInt32(result.R), Convert.ToInt32(result.G), Convert.ToInt32(result.B));

                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception exception)
            {
                OutputDebugString("[P305][Lighting][ReactiveColorPicker_PreviewMouseMove] Exception: " + exception.Message);
            }
        }
        #endregion
        /****************************************************************************************************/
        #region [Event: S-Slider]
        private bool m_sliderS_LMouseDown_Reactive = false;
        /// <summary>
        /// Tracks a user hold on the Reactive saturation slider.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = false;
        }
        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Reactive = true;
        }
        /// <summary>
        /// Recomputes RGB only during a user drag on the Reactive saturation slider. The hue comes
        /// from the Reactive H control text, and a hue that does not parse is ignored.
        /// </summary>
        private void slider_Saturation_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Reactive)
            {
                double dH;
                if (!double.TryParse(ucColorH_Reactive.TbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                int iColorHValue = Convert.ToInt32(dH);
                TbReactiveHue.Text = Convert.ToString(iColorHValue);

                // Grey results disable the Reactive picker and hide its marker; other colors
                // enable both.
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
        #endregion
        /****************************************************************************************************/
        #region [Event: B-Slider]
        private bool m_sliderB_LMouseDown_Reactive = false;
        /// <summary>
        /// Tracks a user hold on the Reactive lightness slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = true;
        }
        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Reactive = false;
        }
        /// <summary>
        /// Lightness drag on Reactive, with the same white/black rule that also locks the Reactive
        /// saturation slider.
        /// </summary>
        private void slider_Brighness_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Reactive)
            {
                double dH;
                if (!double.TryParse(ucColorH_Reactive.TbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
                int iColorHValue = Convert.ToInt32(dH);
                TbReactiveHue.Text = Convert.ToString(iColorHValue);

                if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) ||
                    (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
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
        /****************************************************************************************************/
        /****************************************************************************************************/
        #endregion
        /****************************************************************************************************/
        #region [Set: GradientSlider]
        public void GradientSlider()
        {
            // Repaints the tracks of the selected panel's two sliders to show the current color;
            // indexes 2 and -1 draw nothing. There is no catch, so an exception reaches the
            // caller, and most callers log it.
            if (cbEffect.SelectedIndex == 0)
            {
                // Both offsets are 0, so the stops sit exactly at the slider values.
                double sOffset = 0;
                double bOffset = 0;
                LinearGradientBrush sStrip = new LinearGradientBrush();
                LinearGradientBrush bStrip = new LinearGradientBrush();
                // Start (0,0) and end (1,1) run the gradient diagonally across the rectangle's
                // bounding box in relative units.
                sStrip.StartPoint = new Point(0d, 0d);
                sStrip.EndPoint = new Point(1d, 1d);
                // Saturation strip: white at 0, the current color at the slider value, and then a
                // grey 60,60,60 stop at the same offset held to 1. Two stops at one offset make a
                // hard edge. Example: at 0.75 the strip fades from white to the color over three
                // quarters and is flat grey after that.
                sStrip.GradientStops.Add(new GradientStop(Colors.White, 0d));
                // Convert.ToByte throws OverflowException for a component outside 0–255, which
                // ends the repaint before this brush is applied.
                sStrip.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S.Value + sOffset));
                sStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S.Value + sOffset));
                sStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                // RectSlider is looked up inside the slider's applied template. If the template is
                // not applied yet or has no such element, rect is null and the Fill assignment
                // throws NullReferenceException.
                rect = slider_S.Template.FindName("RectSlider", slider_S) as Rectangle;
                rect.Fill = sStrip;

                bStrip.StartPoint = new Point(0d, 0d);
                bStrip.EndPoint = new Point(1, 1);
                // Brightness strip: from black at 0 to the color at the slider value, then grey to
                // the end, built the same way.
                bStrip.GradientStops.Add(new GradientStop(Colors.Black, 0d));
                bStrip.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + bOffset));
                bStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B.Value + bOffset));
                bStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_B.Template.FindName("RectSlider", slider_B) as Rectangle;
                rect.Fill = bStrip;
            }

            // Breathing: the same two brushes on the Breathing sliders with the Breathing R/G/B.
            if (cbEffect.SelectedIndex == 1)
            {
                double sOffsetBreathing = 0;
                double bOffsetBreathing = 0;
                LinearGradientBrush sStrip = new LinearGradientBrush();
                LinearGradientBrush bStrip = new LinearGradientBrush();
                sStrip.StartPoint = new Point(0d, 0d);
                sStrip.EndPoint = new Point(1d, 1d);
                sStrip.GradientStops.Add(new GradientStop(Colors.White, 0d));
                sStrip.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + sOffsetBreathing));
                sStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + sOffsetBreathing));
                sStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as Rectangle;
                rect.Fill = sStrip;

                bStrip.StartPoint = new Point(0d, 0d);
                bStrip.EndPoint = new Point(1, 1);
                bStrip.GradientStops.Add(new GradientStop(Colors.Black, 0d));
                bStrip.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + bOffsetBreathing));
                bStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Breathing.Value + bOffsetBreathing));
                bStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as Rectangle;
                rect.Fill = bStrip;
            }

            // Reactive: the same two brushes on the Reactive sliders with the Reactive R/G/B.
            if (cbEffect.SelectedIndex == 3)
            {
                double sOffsetReactive = 0;
                double bOffsetReactive = 0;
                LinearGradientBrush sStrip = new LinearGradientBrush();
                LinearGradientBrush bStrip = new LinearGradientBrush();
                sStrip.StartPoint = new Point(0d, 0d);
                sStrip.EndPoint = new Point(1d, 1d);
                sStrip.GradientStops.Add(new GradientStop(Colors.White, 0d));
                sStrip.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Saturation_Reactive.Value + sOffsetReactive));
                sStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Reactive.Value + sOffsetReactive));
                sStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as Rectangle;
                rect.Fill = sStrip;

                bStrip.StartPoint = new Point(0d, 0d);
                bStrip.EndPoint = new Point(1, 1);
                bStrip.GradientStops.Add(new GradientStop(Colors.Black, 0d));
                bStrip.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Brighness_Reactive.Value + bOffsetReactive));
                bStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Reactive.Value + bOffsetReactive));
                bStrip.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as Rectangle;
                rect.Fill = bStrip;
            }
        }
        #endregion
        /****************************************************************************************************/
        /****************************************************************************************************/
        #region [Extend]
        private Rectangle rect = new Rectangle();
        /// <summary>
        /// Localization keys for the combo items, in combo order. Index 0 Static, 1 Breathing, 2
        /// Color Cycle and 3 Reactive match the canvases the selection handler shows. The array's
        /// length also bounds the loop in CreateEffectList.
        /// </summary>
        public static string[] EFFECT = { "Static", "Breathing", "Color Cycle", "Reactive" };

        #endregion
    }
}
