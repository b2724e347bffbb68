/*
 * A WPF user control, kept as a single shared instance, that edits one LED lighting effect (Off,
 * Static or Breathing) and sends it to the device through Protocol. Each time the control becomes
 * visible it queries the device, reads the stored effect into m_effectInfo and selects the
 * matching combo box entry, and the selection handler then shows that effect's panel and fills it.
 * User edits from the colour picker, the saturation and brightness sliders and the preset buttons
 * pass through SetHSLParamsFromRGB or SetRGBParamsFromHSL into the R/G/B and H/S/L boxes. Those
 * boxes' TextChanged handlers redraw the brightness gradient and roll back colours that fall
 * outside the picker area. Both conversion helpers pick the panel by cbEffect.SelectedIndex, so
 * the selection must be set before they are called. Save sends the values, stores them and
 * re-reads m_effectInfo; the Save button stays enabled only while there are unsaved edits.
 */
namespace Fusion300
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows.Threading;
    using System.Linq;

    /// <summary>
    /// Interaction logic for lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// True only while the left mouse button is held on the Static saturation slider, set and
        /// cleared by its PreviewMouseLeftButtonDown/Up handlers. slider_S_Static_ValueChanged
        /// recomputes RGB only while this is true, so code that sets the slider's Value (as
        /// SetHSLParamsFromRGB does) does not feed back into the colour.
        /// </summary>
        private bool m_sliderS_LMouseDown_Static;
        /// <summary>
        /// Same press flag for the Static brightness slider; slider_B_Static_ValueChanged acts only
        /// while it is true.
        /// </summary>
        private bool m_sliderB_LMouseDown_Static;

        /// <summary>
        /// Press flags for the Breathing saturation and brightness sliders, with the same role as
        /// the Static pair above.
        /// </summary>
        private bool m_sliderS_LMouseDown_Breathing;
        private bool m_sliderB_LMouseDown_Breathing;

        /// <summary>
        /// Set true while a picker mouse handler writes the R/G/B boxes. The matching TextChanged
        /// handler then returns right after redrawing the gradient, so it neither validates nor
        /// rolls back values that are still being written.
        /// </summary>
        private bool m_bUsingStaticColorPicker;
        private bool m_bUsingBreathingColorPicker;

        /// <summary>
        /// Effect indices used both as cbEffect positions and as the first argument to SetEffct.
        /// They must stay in the same order as EFFECT, and LoadEffectSettings maps the device's
        /// iEffectIndex 0, 1 and 2 directly onto them.
        /// </summary>
        const int _lv_Effect_Index_Off = 0;
        const int _lv_Effect_Index_Static = 1;
        const int _lv_Effect_Index_Breathing = 2;

        /// <summary>
        /// The last R/G/B values the validation in StaticColorNumUpDown_TextChanged accepted, and
        /// those for Breathing below. They are written back when an entry is negative or falls
        /// outside the picker area, and they start at 0 until a value passes.
        /// </summary>
        private int m_iLastStaticColorR;
        private int m_iLastStaticColorG;
        private int m_iLastStaticColorB;
        private int m_iLastBreathingColorR;
        private int m_iLastBreathingColorG;
        private int m_iLastBreathingColorB;

        /// <summary>
        /// The effect read most recently from Protocol. It is null until a read succeeds, and it is
        /// replaced after every save. LoadDefaultUI and the Off case of SetEffect read it without a
        /// check, so they expect a successful load first.
        /// </summary>
        private EffectInfo m_effectInfo;

        /// <summary>
        /// Keys for MultiLang lookups and the source of the combo box items. Their order has to
        /// match the _lv_Effect_Index constants.
        /// </summary>
        public static string[] EFFECT = { "Off", "Static", "Breathing"};
        /// <summary>
        /// Set true by every preset colour button and false whenever any saturation or brightness
        /// slider's value changes.
        /// </summary>
        public bool m_bColorPicker;
        /// <summary>
        /// Cleared on every effect selection change.
        /// </summary>
        public bool m_bDefaultButtonClicked;
        /// <summary>
        /// Created eagerly when the class is first touched. A WPF control is tied to the thread
        /// that creates it, so the first access should happen on the UI thread.
        /// </summary>
        static private readonly Lighting m_instance = new Lighting();
        public static Lighting getInstance()
        {
            return m_instance;
        }

        /// <summary>
        /// Win32 debug-output call that every catch block here uses to log the exception message.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Holds the RectSlider template part that GradientSlider last painted; each call replaces
        /// it.
        /// </summary>
        Rectangle rect = new Rectangle();
        /// <summary>
        /// Builds the XAML tree, subscribes to visibility changes and wires the six R/G/B boxes,
        /// then leaves Save disabled. Any exception is logged and swallowed, so a failure here
        /// leaves the control only partly set up.
        /// </summary>
        private Lighting()
        {
            try
            {
                this.InitializeComponent();
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(this.Lighting_IsVisibleChanged);

                CreateColorNumUpDown();
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion300][Lighting] Exception: " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Runs only when the control becomes visible (NewValue true); hiding it does nothing. It
        /// asks the device for its LED data, reloads the effect into the UI, and disables Save
        /// because the UI now matches what is stored.
        /// </summary>
        private void Lighting_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == true)
                {
                    Protocol.getInstance().GetLEDDevice_Theta();
                    LoadEffectSettings();
                    // LoadEffectSettings already disables Save on success but returns early when
                    // no effect info is read. This line covers that path too.
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion300][Lighting_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reloads the label and button captions for all three panels in the language in
        /// MainPage.LANGUAGE_CODE. The same key is used for each panel's copy of a label, so all
        /// three read alike.
        /// </summary>
        public void LoadMultiLanguages()
        {
            lblColor_Off.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            lblColor_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");

            LblSaturation_Off.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");

            LblBrightness_Off.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");

            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Default");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Save");
        }

        /// <summary>
        /// On the first call, fills the empty combo box with one item per EFFECT entry, translated
        /// with iMultiLangCode. Later calls only relabel the existing items in place, which keeps
        /// the current selection and does not add duplicates.
        /// </summary>
        public void CreateEffectList(int iMultiLangCode)
        {
            try
            {
                if (cbEffect.Items.Count <= 0)
                {
                    for (int i = 0; i < EFFECT.Length; i++)
                    {
                        cbEffect.Items.Add(new ComboBoxItem()
                        {
                            Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT[i])
                        });
                    }
                }
                else
                {
                    // Indexes items 0 to EFFECT.Length - 1, so the combo box must still hold at
                    // least that many ComboBoxItem entries. Otherwise the resulting exception is
                    // logged and the rest are left unlabelled.
                    for (int i = 0; i < EFFECT.Length; i++)
                    {
                        (cbEffect.Items[i] as ComboBoxItem).Content = MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion300][Lighting][CreateEffectList] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Labels each numeric box and subscribes the panel's TextChanged handler to all three of
        /// its R/G/B text boxes, so editing any one channel re-runs validation. It is called once
        /// from the constructor; calling it again would attach every handler a second time.
        /// </summary>
        void CreateColorNumUpDown()
        {
            ucColorR_Static.setColorName("R");
            ucColorG_Static.setColorName("G");
            ucColorB_Static.setColorName("B");
            ucColorR_Static.TbColor.TextChanged += new TextChangedEventHandler(this.StaticColorNumUpDown_TextChanged);
            ucColorG_Static.TbColor.TextChanged += new TextChangedEventHandler(this.StaticColorNumUpDown_TextChanged);
            ucColorB_Static.TbColor.TextChanged += new TextChangedEventHandler(this.StaticColorNumUpDown_TextChanged);

            ucColorR_Breathing.setColorName("R");
            ucColorG_Breathing.setColorName("G");
            ucColorB_Breathing.setColorName("B");
            ucColorR_Breathing.TbColor.TextChanged += new TextChangedEventHandler(this.BreathingColorNumUpDown_TextChanged);
            ucColorG_Breathing.TbColor.TextChanged += new TextChangedEventHandler(this.BreathingColorNumUpDown_TextChanged);
            ucColorB_Breathing.TbColor.TextChanged += new TextChangedEventHandler(this.BreathingColorNumUpDown_TextChanged);
        }

        /// <summary>
        /// Default loads pure red into the Static panel and enables Save, because the device is not
        /// updated until Save is pressed. Save sends and stores the current panel's values and then
        /// disables the button. SetEffect rethrows its exceptions, so they land in the catch below
        /// before BtnSave.IsEnabled = false runs, which leaves Save enabled after a failed save.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == this.BtnDefault)
                {
                    // Each call locks a newly created object that no other code can reach.
                    lock (new object())
                    {
                        LoadDefaultUI();
                    }
                    BtnSave.IsEnabled = true;
                }
                else if (sender == this.BtnSave)
                {
                    lock (new object())
                    {
                        SetEffect();
                    }
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion300][Lighting][Button_Click] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles the six preset buttons. Every branch follows the same steps: set the suppress
        /// flag on the panel's R box, write the pure colour into R/G/B, write its H/S/L (hue 0, 120
        /// or 240, saturation 1, lightness 0.5), move the sliders to match, and resync the HSL
        /// fields from the picker. It then redraws the brightness gradient and enables or disables
        /// the picker and the saturation slider for the new colour. SetHSLParamsFromRGB picks its
        /// panel from cbEffect.SelectedIndex, so the Static buttons assume Static is selected and
        /// the Breathing buttons assume Breathing is.
        /// </summary>
        private void ColorButton_Click(object sender, System.EventArgs e)
        {
            m_bColorPicker = true;
            if (sender == BtnStaticRed)
            {
                // While this flag is true, StaticColorNumUpDown_TextChanged does not roll back to
                // the last accepted colour when an intermediate value falls outside the picker
                // area. This lets the three channels be written one after another. It is reset at
                // the end of the branch.
                ucColorR_Static.bDoNotTriggerTextChange = true;

                ucColorR_Static.setValue(255);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(0);

                ucColorH_Static.setValue(0);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                this.slider_S_Static.Value = 1.0;
                this.slider_B_Static.Value = 0.5f;

                // The two-argument HSLtoRGB takes only saturation and lightness. Its RGB result is
                // passed to SetHSLParamsFromRGB, which rewrites the H/S/L boxes, both sliders, the
                // hue text and the colour wheel slider for the selected panel.
                ColorElements vResult = ucColorPicker_Static.HSLtoRGB(1.0, 0.5);
                this.SetHSLParamsFromRGB(Convert.ToInt32(vResult.R), Convert.ToInt32(vResult.G), Convert.ToInt32(vResult.B));

                // Repaints the brightness track with the new colour. It reads the R/G/B boxes, so
                // it has to run after they are written.
                GradientSlider();

                // Pure white or pure black has no meaningful saturation or hue, so the saturation
                // slider and the picker are disabled and the picker ring is hidden. For the red
                // preset (255,0,0) this branch is skipped, and since R differs from G the picker
                // is enabled and the ring is shown.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255)
                    || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    this.slider_S_Static.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_S_Static.IsEnabled = true;

                    // Equal channels give a grey with no hue, so the picker is disabled and its
                    // ring hidden, but saturation stays adjustable.
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnStaticGreen)
            {
                // Same sequence as the red preset, with (0,255,0) and hue 120.
                ucColorR_Static.bDoNotTriggerTextChange = true;

                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(255);
                ucColorB_Static.setValue(0);

                ucColorH_Static.setValue(120);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                this.slider_S_Static.Value = 1.0;
                this.slider_B_Static.Value = 0.5f;

                ColorElements vResult = ucColorPicker_Static.HSLtoRGB(1.0, 0.5);
                this.SetHSLParamsFromRGB(Convert.ToInt32(vResult.R), Convert.ToInt32(vResult.G), Convert.ToInt32(vResult.B));

                GradientSlider();

                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255)
                    || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    this.slider_S_Static.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_S_Static.IsEnabled = true;

                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnStaticBlue)
            {
                // Same sequence as the red preset, with (0,0,255) and hue 240.
                ucColorR_Static.bDoNotTriggerTextChange = true;

                ucColorR_Static.setValue(0);
                ucColorG_Static.setValue(0);
                ucColorB_Static.setValue(255);

                ucColorH_Static.setValue(240);
                ucColorS_Static.setValue(1);
                ucColorL_Static.setValue(0.5);

                this.slider_S_Static.Value = 1.0;
                this.slider_B_Static.Value = 0.5f;

                ColorElements vResult = ucColorPicker_Static.HSLtoRGB(1.0, 0.5);
                this.SetHSLParamsFromRGB(Convert.ToInt32(vResult.R), Convert.ToInt32(vResult.G), Convert.ToInt32(vResult.B));

                GradientSlider();

                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255)
                    || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    this.slider_S_Static.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_S_Static.IsEnabled = true;

                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnBreathingRed)
            {
                // The Breathing presets repeat the Static steps on the Breathing boxes, sliders
                // and picker.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;

                ucColorR_Breathing.setValue(255);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(0);

                ucColorH_Breathing.setValue(0);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                this.slider_S_Breathing.Value = 1.0;
                this.slider_B_Breathing.Value = 0.5f;

                ColorElements vResult = ucColorPicker_Breathing.HSLtoRGB(1.0, 0.5);
                this.SetHSLParamsFromRGB(Convert.ToInt32(vResult.R), Convert.ToInt32(vResult.G), Convert.ToInt32(vResult.B));

                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255)
                    || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_S_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_S_Breathing.IsEnabled = true;

                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnBreathingGreen)
            {
                // Breathing green: (0,255,0) with hue 120, otherwise the same as Breathing red.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;

                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(255);
                ucColorB_Breathing.setValue(0);

                ucColorH_Breathing.setValue(120);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                this.slider_S_Breathing.Value = 1.0f;
                this.slider_B_Breathing.Value = 0.5f;

                ColorElements vResult = ucColorPicker_Breathing.HSLtoRGB(1.0f, 0.5f);
                this.SetHSLParamsFromRGB(Convert.ToInt32(vResult.R), Convert.ToInt32(vResult.G), Convert.ToInt32(vResult.B));

                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255)
                    || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_S_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_S_Breathing.IsEnabled = true;

                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if (sender == BtnBreathingBlue)
            {
                // Breathing blue: (0,0,255) with hue 240, otherwise the same as Breathing red.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;

                ucColorR_Breathing.setValue(0);
                ucColorG_Breathing.setValue(0);
                ucColorB_Breathing.setValue(255);

                ucColorH_Breathing.setValue(240);
                ucColorS_Breathing.setValue(1);
                ucColorL_Breathing.setValue(0.5);

                this.slider_S_Breathing.Value = 1.0f;
                this.slider_B_Breathing.Value = 0.5f;

                ColorElements vResult = ucColorPicker_Breathing.HSLtoRGB(1.0f, 0.5f);
                this.SetHSLParamsFromRGB(Convert.ToInt32(vResult.R), Convert.ToInt32(vResult.G), Convert.ToInt32(vResult.B));

                GradientSlider();

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255)
                    || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_S_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_S_Breathing.IsEnabled = true;

                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
        }

        /// <summary>
        /// Runs on any effect selection change and marks the UI as edited. It hides all three
        /// panels and shows only the one for the new index. LoadDefaultUI also calls it directly
        /// with null arguments, which works because neither parameter is read.
        /// </summary>
        private void Effect_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            BtnSave.IsEnabled = true;
            if (m_bDefaultButtonClicked)
                m_bDefaultButtonClicked = false;
            this.CvOff.Visibility = Visibility.Hidden;
            this.CvStatic.Visibility = Visibility.Hidden;
            this.CvBreathing.Visibility = Visibility.Hidden;

            // Off greys out its panel: the picker, both sliders, the three preset buttons and the
            // colour label are disabled, and most are dimmed to 0.3 opacity.
            if (cbEffect.SelectedIndex == _lv_Effect_Index_Off)
            {
                this.ucColorPicker_Off.IsEnabled = false;
                this.ucColorPicker_Off.CircleRGB.Opacity = .3;

                this.slider_S_Off.IsEnabled = false;
                this.slider_B_Off.IsEnabled = false;

                this.BtnOffRed.IsEnabled = false;
                this.BtnOffRed.Opacity = .3;
                this.BtnOffGreen.IsEnabled = false;
                this.BtnOffGreen.Opacity = .3;
                this.BtnOffBlue.IsEnabled = false;
                this.BtnOffBlue.Opacity = .3;
                this.lblColor_Off.Opacity = .3;

                this.CvOff.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == _lv_Effect_Index_Static)
            {
                // Fills the Static panel from the last loaded effect's colour, whichever effect
                // that colour was saved under, so switching effects keeps the colour. HSL is
                // synced first; SelectedIndex already holds the new value here, so the helper
                // writes to the Static panel. The RGB boxes are then written with the suppress
                // flag set.
                if (m_effectInfo != null)
                {
                    SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                    this.ucColorR_Static.bDoNotTriggerTextChange = true;
                    this.ucColorR_Static.setValue(m_effectInfo.iColorR);
                    this.ucColorG_Static.setValue(m_effectInfo.iColorG);
                    this.ucColorB_Static.setValue(m_effectInfo.iColorB);
                    this.ucColorR_Static.bDoNotTriggerTextChange = false;
                }

                // The picker starts disabled and dimmed after a switch. The preset buttons and
                // slider handlers re-enable it once a colour with a hue is chosen.
                this.ucColorPicker_Static.IsEnabled = false;
                this.ucColorPicker_Static.CircleRGB.Opacity = .3;
                this.CvStatic.Visibility = Visibility.Visible;
            }
            else if (cbEffect.SelectedIndex == _lv_Effect_Index_Breathing)
            {
                // Same refill as the Static case, applied to the Breathing panel.
                if (m_effectInfo != null)
                {
                    SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                    this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    this.ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                    this.ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                    this.ucColorB_Breathing.setValue(m_effectInfo.iColorB);
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }

                this.ucColorPicker_Breathing.IsEnabled = false;
                this.ucColorPicker_Breathing.CircleRGB.Opacity = .3;
                this.CvBreathing.Visibility = Visibility.Visible;
            }

            // Repaints the brightness gradient for the panel now shown. For Off nothing is drawn,
            // because GradientSlider handles only Static and Breathing.
            GradientSlider();
        }
        /// <summary>
        /// Reads the stored effect from Protocol and mirrors it in the UI. A null result returns at
        /// once, which leaves the controls as they were and m_effectInfo null. An iEffectIndex
        /// other than 0, 1 or 2 changes no selection.
        /// </summary>
        public void LoadEffectSettings()
        {
            m_effectInfo = Protocol.getInstance().GetEffectInfo();

            if(m_effectInfo == null)
            {
                return;
            }

            if(m_effectInfo.iEffectIndex == 0)
            {
                this.cbEffect.SelectedIndex = 0;
            }
            else if (m_effectInfo.iEffectIndex == 1)
            {
                // The index is set before SetHSLParamsFromRGB because that helper picks its target
                // panel from cbEffect.SelectedIndex. The boxes are then written under the suppress
                // flag so the rollback check does not undo the partial writes.
                this.cbEffect.SelectedIndex = 1;
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                this.ucColorR_Static.bDoNotTriggerTextChange = true;
                this.ucColorR_Static.setValue(m_effectInfo.iColorR);
                this.ucColorG_Static.setValue(m_effectInfo.iColorG);
                this.ucColorB_Static.setValue(m_effectInfo.iColorB);
                this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if(m_effectInfo.iEffectIndex == 2)
            {
                this.cbEffect.SelectedIndex = 2;
                SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);
                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                this.ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                this.ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                this.ucColorB_Breathing.setValue(m_effectInfo.iColorB);
                this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }

            // A selection change enables Save. The values just loaded are the stored ones, so Save
            // is turned off again here.
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Replaces the colour in m_effectInfo with pure red (0xFF, 0x00, 0x00) and makes Static
        /// the selected effect, so the selection handler copies that red into the Static panel.
        /// Nothing is sent until Save, and m_effectInfo must already be loaded.
        /// </summary>
        private void LoadDefaultUI()
        {
            m_effectInfo.iColorR = 0xFF;
            m_effectInfo.iColorG = 0x00;
            m_effectInfo.iColorB = 0x00;

            if (this.cbEffect.SelectedIndex == _lv_Effect_Index_Static)
            {
                // In WPF, setting SelectedIndex to its current value raises no SelectionChanged,
                // so when Static is already selected the handler is called directly to refill the
                // panel.
                Effect_SelectionChanged(null, null);
            }
            else
            {
                this.cbEffect.SelectedIndex = _lv_Effect_Index_Static;
            }
        }

        /// <summary>
        /// Applies an effect and colour supplied by a caller, bypassing the panel values. The combo
        /// box is switched first, so the selection handler still fills the panel from the previous
        /// m_effectInfo. Only Static and Breathing send anything; any other index skips SetEffct
        /// but still calls SaveEffect. m_effectInfo is then re-read from the device.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                if (iEffectIndex == _lv_Effect_Index_Static)
                {
                    cbEffect.SelectedIndex = _lv_Effect_Index_Static;
                    // The first argument is the effect number (1 Static, 2 Breathing) and the
                    // sixth to eighth are R, G, B. The remaining arguments are passed as 0 here,
                    // as they are in SetEffect.
                    Protocol.getInstance().SetEffct(1, 0, 0, 0, iColorR, iColorG, iColorB, 0);
                }
                else if (iEffectIndex == _lv_Effect_Index_Breathing)
                {
                    cbEffect.SelectedIndex = _lv_Effect_Index_Breathing;
                    Protocol.getInstance().SetEffct(2, 0, 0, 0, iColorR, iColorG, iColorB, 0);
                }
                Protocol.getInstance().SaveEffect();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion300][Lighting][SetSyncEffect] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Sends the selected effect. Off sends the colour from m_effectInfo, so the stored colour
        /// carries through, while Static and Breathing send their panel's R/G/B boxes. Any
        /// exception is logged and rethrown so Button_Click can see the failure.
        /// </summary>
        private void SetEffect()
        {
            try
            {
                switch (cbEffect.SelectedIndex)
                {
                    case _lv_Effect_Index_Off:
                        Protocol.getInstance().SetEffct(0, 0, 0, 0, m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB, 0);
                        break;
                    case _lv_Effect_Index_Static:
                        Protocol.getInstance().SetEffct(1, 0, 0, 0, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue(), 0);
                        break;
                    case _lv_Effect_Index_Breathing:
                        Protocol.getInstance().SetEffct(2, 0, 0, 0, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), 0);
                        break;
                }

                // When no profile is selected in the main page's list, the first profile is made
                // current, both in IniHelper's config index and in the list, before the effect is
                // saved.
                if(MainPage.getInstance().LvProfile.SelectedIndex < 0)
                {
                    IniHelper.getInstance().ChangeConfigIndex(0);
                    MainPage.getInstance().LvProfile.SelectedIndex = 0;
                }

                // Commits the effect and re-reads it, so later Off saves and panel refills use
                // what the device reports.
                Protocol.getInstance().SaveEffect();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion300][Lighting][SetEffect] Exception: " + ex.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Converts an RGB triple with the picker's RGBtoHSL, which returns the values through ref
        /// parameters. It writes them into the selected panel's H/S/L boxes, saturation and
        /// brightness sliders, hue text box and colour wheel slider. Setting slider Values raises
        /// ValueChanged, but those handlers recompute nothing unless a slider's press flag is set.
        /// For Off or no selection, it does nothing.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dH = 0, dS = 0, dL = 0;
                int curEffectIndex = cbEffect.SelectedIndex;
                switch (curEffectIndex)
                {
                    case 1:
                        ucColorPicker_Static.RGBtoHSL((double)nR, (double)nG, (double)nB,
                            ref dH, ref dS, ref dL);

                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);

                        this.slider_S_Static.Value = dS;
                        this.slider_B_Static.Value = dL;

                        // Convert.ToInt32 rounds to the nearest integer, with halves going to the
                        // even number, so a hue of 120.5 shows as 120 and 121.5 shows as 122.
                        int nValueStatic = Convert.ToInt32(dH);
                        this.TbStaticHue.Text = Convert.ToString(nValueStatic);
                        this.ucColorPicker_Static.ColorWheelSlider.Value = nValueStatic;
                        break;
                    case 2:
                        ucColorPicker_Breathing.RGBtoHSL((double)nR, (double)nG, (double)nB,
                            ref dH, ref dS, ref dL);

                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);

                        this.slider_S_Breathing.Value = dS;
                        this.slider_B_Breathing.Value = dL;

                        int nValueBreathing = Convert.ToInt32(dH);
                        this.TbBreathingHue.Text = Convert.ToString(nValueBreathing);
                        this.ucColorPicker_Breathing.ColorWheelSlider.Value = nValueBreathing;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The reverse of SetHSLParamsFromRGB: computes RGB from hue, saturation and lightness with
        /// the three-argument HSLtoRGB and writes RGB, H/S/L and the hue text into the selected
        /// panel. It leaves the sliders alone because its callers are the slider handlers, whose
        /// sliders already hold those values.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                int curEffectIndex = cbEffect.SelectedIndex;
                switch (curEffectIndex)
                {
                    case 1:
                        ColorElements vResultStatic = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);

                        // The R/G/B writes happen under the suppress flag, so the rollback in the
                        // TextChanged handler does not undo a channel before the other two are
                        // written.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(Convert.ToInt32(vResultStatic.R));
                        ucColorG_Static.setValue(Convert.ToInt32(vResultStatic.G));
                        ucColorB_Static.setValue(Convert.ToInt32(vResultStatic.B));
                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);

                        int nValueStatic = Convert.ToInt32(dH);
                        this.TbStaticHue.Text = Convert.ToString(nValueStatic);
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;
                    case 2:
                        ColorElements vResultBreathing = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);

                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(Convert.ToInt32(vResultBreathing.R));
                        ucColorG_Breathing.setValue(Convert.ToInt32(vResultBreathing.G));
                        ucColorB_Breathing.setValue(Convert.ToInt32(vResultBreathing.B));
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);

                        int nValueBreathing = Convert.ToInt32(dH);
                        this.TbBreathingHue.Text = Convert.ToString(nValueBreathing);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Paints the brightness slider's RectSlider template part with a diagonal gradient. It
        /// runs black at 0 to the current R/G/B at offset 2 × brightness, then switches straight to
        /// grey (60,60,60) at that same offset and stays grey up to 1. Worked example: brightness
        /// 0.25 puts the colour stop at 0.5, so the first half fades from black to the colour and
        /// the rest is grey. Brightness 0.5 puts it at 1.0 and the whole track is the fade. The
        /// slider's template must already be applied, because the part is looked up by name.
        /// </summary>
        public void GradientSlider()
        {
            if (cbEffect.SelectedIndex == _lv_Effect_Index_Static)
            {
                // Always 0 here, so it does not move the stop offsets.
                double m_dblBSliderValue_Static = 0;

                LinearGradientBrush myLinearGradientBrush1 = new LinearGradientBrush();
                myLinearGradientBrush1.StartPoint = new Point(0, 0);
                myLinearGradientBrush1.EndPoint = new Point(1, 1);

                myLinearGradientBrush1.GradientStops.Add(
                    new GradientStop(Colors.Black, 0.0));

                // Convert.ToByte throws OverflowException for channel values outside 0 to 255, so
                // the R/G/B boxes must hold byte-range values when this runs.
                myLinearGradientBrush1.GradientStops.Add(
                    new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())),
                    (this.slider_B_Static.Value + m_dblBSliderValue_Static) * 2.0));

                // This grey stop shares the colour stop's offset, which makes a hard edge instead
                // of a blend.
                myLinearGradientBrush1.GradientStops.Add(
                    new GradientStop(Color.FromRgb(60, 60, 60),
                    (this.slider_B_Static.Value + m_dblBSliderValue_Static) * 2.0));

                myLinearGradientBrush1.GradientStops.Add(
                    new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = this.slider_B_Static.Template.FindName("RectSlider", this.slider_B_Static) as Rectangle;
                rect.Fill = myLinearGradientBrush1;
            }

            // The same gradient built for the Breathing brightness slider from the Breathing R/G/B
            // boxes.
            if (cbEffect.SelectedIndex == _lv_Effect_Index_Breathing)
            {
                double m_dblBSliderValue = 0;

                LinearGradientBrush myLinearGradientBrush1 = new LinearGradientBrush();
                myLinearGradientBrush1.StartPoint = new Point(0, 0);
                myLinearGradientBrush1.EndPoint = new Point(1, 1);

                myLinearGradientBrush1.GradientStops.Add(
                    new GradientStop(Colors.Black, 0.0));

                myLinearGradientBrush1.GradientStops.Add(
                    new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())),
                    (this.slider_B_Breathing.Value + m_dblBSliderValue)* 2.0));

                myLinearGradientBrush1.GradientStops.Add(
                    new GradientStop(Color.FromRgb(60, 60, 60),
                    (this.slider_B_Breathing.Value + m_dblBSliderValue)*2.0));

                myLinearGradientBrush1.GradientStops.Add(
                    new GradientStop(Color.FromRgb(60, 60, 60), 1));

                rect = this.slider_B_Breathing.Template.FindName("RectSlider", this.slider_B_Breathing) as Rectangle;
                rect.Fill = myLinearGradientBrush1;
            }

        }

        /// <summary>
        /// static color picker
        /// </summary>
        private void StaticColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A click on the Static picker marks the UI as edited and reads the colour under the
            // current saturation and lightness. It writes that colour into the R/G/B boxes with
            // m_bUsingStaticColorPicker set, so the TextChanged validation is skipped, then
            // resyncs H/S/L, the sliders and the hue. The flag is cleared only after all of those
            // writes.
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingStaticColorPicker = true;
                ColorElements vResult = ucColorPicker_Static.HSLtoRGB(this.slider_S_Static.Value, this.slider_B_Static.Value);
                ucColorR_Static.setValue(Convert.ToInt32(vResult.R));
                ucColorG_Static.setValue(Convert.ToInt32(vResult.G));
                ucColorB_Static.setValue(Convert.ToInt32(vResult.B));
                this.SetHSLParamsFromRGB(Convert.ToInt32(vResult.R), Convert.ToInt32(vResult.G), Convert.ToInt32(vResult.B));
                
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion300][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Save is enabled by any mouse movement over the picker, but the colour is re-read only
        /// while the left button is held, which turns dragging into continuous picking with the
        /// same steps as the click handler.
        /// </summary>
        private void StaticColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    m_bUsingStaticColorPicker = true;
                    ColorElements vResult = ucColorPicker_Static.HSLtoRGB(this.slider_S_Static.Value, this.slider_B_Static.Value);
                    ucColorR_Static.setValue(Convert.ToInt32(vResult.R));
                    ucColorG_Static.setValue(Convert.ToInt32(vResult.G));
                    ucColorB_Static.setValue(Convert.ToInt32(vResult.B));
                    this.SetHSLParamsFromRGB(Convert.ToInt32(vResult.R), Convert.ToInt32(vResult.G), Convert.ToInt32(vResult.B));
                    m_bUsingStaticColorPicker = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion300][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        private void slider_S_PreviewMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Static = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Static(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Static = false;
        }

        /// <summary>
        /// Acts only during a mouse drag on this slider (see the press flag). It reads the hue from
        /// the H box text, which must parse as a number in the current culture. It then rebuilds
        /// RGB from that hue and both slider values and toggles the picker depending on whether the
        /// result is grey.
        /// </summary>
        private void slider_S_Static_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Static == true)
            {
                double dValueH = Convert.ToDouble(ucColorH_Static.TbColor.Text);
                this.SetRGBParamsFromHSL(dValueH, slider_S_Static.Value, slider_B_Static.Value);

                int nValueStatic = Convert.ToInt32(dValueH);
                this.TbStaticHue.Text = Convert.ToString(nValueStatic);

                // Any grey, such as (128,128,128), has no hue, so the picker is disabled and its
                // ring hidden until saturation makes the channels differ again.
                if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                {
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Static.IsEnabled = true;
                    this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Static = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Static(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Static = false;
        }

        /// <summary>
        /// Like the saturation handler, but it also handles the two ends of lightness. Pure white
        /// (255,255,255) or pure black (0,0,0) disables the saturation slider as well as the
        /// picker.
        /// </summary>
        private void slider_B_Static_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Static == true)
            {
                double dValueH = Convert.ToDouble(ucColorH_Static.TbColor.Text);
                this.SetRGBParamsFromHSL(dValueH, slider_S_Static.Value, slider_B_Static.Value);

                int nValueStatic = Convert.ToInt32(dValueH);
                this.TbStaticHue.Text = Convert.ToString(nValueStatic);

                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255)
                    || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    this.slider_S_Static.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_S_Static.IsEnabled = true;
                    // For a grey that is neither white nor black, only the ring is hidden. The
                    // picker keeps whatever IsEnabled state it already had.
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Runs for every text change in any of the three Static R/G/B boxes. It marks the UI as
        /// edited and redraws the gradient, and it stops there while a picker handler is writing.
        /// Otherwise it rolls back negative entries, then maps the colour to a point with the
        /// single-result RGBtoHSL overload and keeps it only if that point lies inside the picker
        /// area.
        /// </summary>
        private void StaticColorNumUpDown_TextChanged(Object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();
                if (m_bUsingStaticColorPicker == true)
                    return;
                // If any channel is negative, all three are replaced with the last accepted values
                // before the area check runs.
                if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                {
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }
                Point vPos = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());

                // The allowed X range widens as Y grows. At Y = 0 both bounds round to 47, so only
                // X = 47 passes. At Y = 40 the bounds are round(41.4 / 1.732) = 24 and
                // round(121.404 / 1.732) = 70. Y must also lie between 0 and the triangle grid's
                // height.
                if (vPos.X >= Math.Round((81.4 - vPos.Y) / 1.732, 0) && vPos.X <= Math.Round((vPos.Y + 81.404) / 1.732, 0) && vPos.Y >= 0 && vPos.Y <= ucColorPicker_Static.TriangleGrid.Height)
                {
                    // A colour that passes becomes the rollback target for later invalid entries.
                    m_iLastStaticColorR = ucColorR_Static.getValue();
                    m_iLastStaticColorG = ucColorG_Static.getValue();
                    m_iLastStaticColorB = ucColorB_Static.getValue();
                }
                else
                {
                    // During multi-channel writes that set the suppress flag, an out-of-area
                    // intermediate value is left in place instead of being rolled back, so the
                    // remaining channels can still be written.
                    if (ucColorR_Static.bDoNotTriggerTextChange == true)
                        return;
                    // Restores the last accepted colour. The values written here are ones that
                    // passed the check earlier.
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion300][Lighting][StaticColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// breathing color picker
        /// </summary>
        private void BreathingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Breathing counterpart of StaticColorPicker_MouseLeftButtonDown: it reads the picked
            // colour into the Breathing R/G/B boxes with validation skipped, then resyncs H/S/L.
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingBreathingColorPicker = true;
                ColorElements vResult = ucColorPicker_Breathing.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                ucColorR_Breathing.setValue(Convert.ToInt32(vResult.R));
                ucColorG_Breathing.setValue(Convert.ToInt32(vResult.G));
                ucColorB_Breathing.setValue(Convert.ToInt32(vResult.B));
                this.SetHSLParamsFromRGB(Convert.ToInt32(vResult.R), Convert.ToInt32(vResult.G), Convert.ToInt32(vResult.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion300][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Breathing counterpart of the Static drag handler: any mouse movement enables Save, and
        /// only a held left button re-reads the colour.
        /// </summary>
        private void BreathingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    m_bUsingBreathingColorPicker = true;
                    ColorElements vResult = ucColorPicker_Breathing.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                    ucColorR_Breathing.setValue(Convert.ToInt32(vResult.R));
                    ucColorG_Breathing.setValue(Convert.ToInt32(vResult.G));
                    ucColorB_Breathing.setValue(Convert.ToInt32(vResult.B));
                    this.SetHSLParamsFromRGB(Convert.ToInt32(vResult.R), Convert.ToInt32(vResult.G), Convert.ToInt32(vResult.B));
                    m_bUsingBreathingColorPicker = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Fusion300][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Breathing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing counterpart of slider_S_Static_ValueChanged. It acts only while its press flag
        /// is set, and the hue comes from the Breathing H box text.
        /// </summary>
        private void slider_S_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (m_sliderS_LMouseDown_Breathing == true)
            {
                double dValueH = Convert.ToDouble(ucColorH_Breathing.TbColor.Text);
                this.SetRGBParamsFromHSL(dValueH, slider_S_Breathing.Value, slider_B_Breathing.Value);

                int nValueBreathing = Convert.ToInt32(dValueH);
                this.TbBreathingHue.Text = Convert.ToString(nValueBreathing);

                if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                {
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Breathing.IsEnabled = true;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                }

            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Breathing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing counterpart of slider_B_Static_ValueChanged. White or black disables
        /// saturation and the picker, while other greys only hide the ring.
        /// </summary>
        private void slider_B_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Breathing == true)
            {
                double dValueH = Convert.ToDouble(ucColorH_Breathing.TbColor.Text);
                this.SetRGBParamsFromHSL(dValueH, slider_S_Breathing.Value, slider_B_Breathing.Value);

                int nValueBreathing = Convert.ToInt32(dValueH);
                this.TbBreathingHue.Text = Convert.ToString(nValueBreathing);

                if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                {
                    slider_S_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Breathing counterpart of StaticColorNumUpDown_TextChanged. It uses the same order
        /// (enable Save, redraw the gradient, skip during picker writes, roll back negatives, check
        /// the area) with the Breathing boxes, picker and last-accepted values.
        /// </summary>
        private void BreathingColorNumUpDown_TextChanged(Object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                GradientSlider();

                if (m_bUsingBreathingColorPicker == true)
                    return;
                if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0)
                {
                    ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }
                Point vPos = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());

                // Same area check as the Static handler: at Y = 0 only X = 47 passes, and the
                // range widens as Y increases, up to the Breathing triangle grid's height.
                if (vPos.X >= Math.Round((81.4 - vPos.Y) / 1.732, 0) && vPos.X <= Math.Round((vPos.Y + 81.404) / 1.732, 0) && vPos.Y >= 0 && vPos.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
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
                OutputDebugString("[Fusion300][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
    }
}
