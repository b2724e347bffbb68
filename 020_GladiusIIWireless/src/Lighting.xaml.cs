/*
 * Code-behind for a WPF lighting page that edits the mouse's LED effect, colour and brightness per
 * area (logo, scroll wheel, base) and writes the result through the Protocol singleton.
 * LoadEffectSettings reads an EffectInfo snapshot from the device into m_effectInfo and sets the
 * sync box and effect list from it. SetEffect turns the current selections into SetEffct calls,
 * then saves the profile and reads the snapshot back. Each colour panel keeps its RGB boxes, HSL
 * boxes, sliders and colour picker in step through SetHSLParamsFromRGB and the TextChanged
 * handlers. Those two paths are kept from undoing each other by the bDoNotTriggerTextChange flag
 * and the m_bUsing*ColorPicker flags. Save is enabled by every edit handler and disabled again
 * after a load or a successful save.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Gladius_II_Wireless
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Latest device snapshot from Protocol.GetEffectInfo; refreshed by LoadEffectSettings and
        /// after every save, and read by CheckSync and by SetEffect's pre-step.
        /// </summary>
        private EffectInfo m_effectInfo;
        /// <summary>
        /// Shared instance handed out by getInstance; LoadDefaultUI reaches cbEffect through it
        /// rather than through this.
        /// </summary>
        private static Lighting m_instance = null;

        /// <summary>
        /// Win32 call that sends a string to an attached debugger; every catch block in this class
        /// logs its exception message through it instead of showing it to the user.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        // cbEffect's items in the order the page indexes them (device codes 0, 1, 2, 4, 6, 5).
        static public String[] EFFECT = { "Static", "Breathing", "Color Cycle", "Reactive", "Battery Mode", "Comet" };

        /// <summary>
        /// Lazily creates the shared instance on the first call and returns that same object on
        /// later calls.
        /// </summary>
        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        Rectangle rect = new Rectangle();

        /// <summary>
        /// Per-panel flags for whether the left mouse button is held on a saturation (S) or
        /// brightness (B) slider; the handlers at the end of the class set and clear only the
        /// Static saturation one.
        /// </summary>
        private bool m_sliderS_LMouseDown = false;
        private bool m_sliderB_LMouseDown = false;
        private bool m_sliderS_LMouseDown_Breathing = false;
        private bool m_sliderB_LMouseDown_Breathing = false;
        private bool m_sliderS_LMouseDown_Comet = false;
        private bool m_sliderB_LMouseDown_Comet = false;
        private bool m_sliderS_LMouseDown_Reactive = false;
        private bool m_sliderB_LMouseDown_Reactive = false;

        /// <summary>
        /// Set while a colour-picker handler writes the RGB boxes, so the panel's TextChanged
        /// handler returns before its range check and cannot revert the picker's own values.
        /// </summary>
        private bool m_bUsingStaticColorPicker = false;
        private bool m_bUsingBreathingColorPicker = false;
        private bool m_bUsingCometColorPicker = false;
        private bool m_bUsingReactiveColorPicker = false;

        /// <summary>
        /// Last RGB per panel that passed the triangle check in the TextChanged handler; used to
        /// put the boxes back when a typed value is negative or falls outside the picker triangle.
        /// </summary>
        private int m_iLastStaticColorR = 0, m_iLastStaticColorG = 0, m_iLastStaticColorB = 0;
        private int m_iLastBreathingColorR = 0, m_iLastBreathingColorG = 0, m_iLastBreathingColorB = 0;
        private int m_iLastCometColorR = 0, m_iLastCometColorG = 0, m_iLastCometColorB = 0;
        private int m_iLastReactiveColorR = 0, m_iLastReactiveColorG = 0, m_iLastReactiveColorB = 0;

        /// <summary>
        /// Set true by any preset colour button; this class never sets it back to false.
        /// </summary>
        public bool m_bColorPicker = false;

        /// <summary>
        /// Fills cbEffect from EFFECT on the first call and only relabels the existing items later,
        /// so a language switch keeps the selection and each item's IsEnabled state.
        /// </summary>
        public void CreateEffectList()
        {
            try
            {
                // Empty list means first call: add one ComboBoxItem per EFFECT entry, translated
                // for MainPage.LANGUAGE_CODE, in EFFECT order so indices match the page's effect
                // indices.
                if (cbEffect.Items.Count <= 0)
                {
                    for (int i = 0; i < EFFECT.Length; i++)
                        cbEffect.Items.Add(new ComboBoxItem { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, EFFECT[i]) });
                }
                else
                {
                    // Relabel in place; if the list holds fewer items than EFFECT, or an item is
                    // not a ComboBoxItem, the exception is caught and logged and later items keep
                    // their old text.
                    for (int i = 0; i < EFFECT.Length; i++)
                    {
                        ComboBoxItem item = cbEffect.Items[i] as ComboBoxItem;
                        item.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, EFFECT[i]);
                    }
                }
            }
            catch (Exception eCl)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][CreateEffectList] Exception: " + eCl.Message.ToString());
            }
        }

        /// <summary>
        /// Labels each numeric box and hooks the RGB boxes of the four colour panels to their
        /// TextChanged handlers; only the Static panel gets H, S and L labels here.
        /// </summary>
        void CreateColorNumUpDown()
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

            // Each call adds another subscription, so running this method twice would make every
            // handler fire twice per text change.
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
        /// Applies translated text to the labels, area boxes and buttons, then refreshes the effect
        /// list so its items follow the same language.
        /// </summary>
        public void LoadMultiLanguages()
        {
            TbSync.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Sync all areas");
            TbBrightness.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED BRIGHTNESS");
            LblSaturation.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblBrightness.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            CkLogoArea.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Logo");
            CkWheelArea.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Scroll Wheel");
            CkBaseArea.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Base");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");

            CreateEffectList();
        }

        /// <summary>
        /// When the page becomes visible it re-reads the device state; hiding it does nothing.
        /// </summary>
        void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == true)
                {
                    // Reloading runs handlers that enable Save, so Save is disabled after the
                    // reload so that opening the page does not count as an unsaved change.
                    LoadEffectSettings();
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception el)
            {
                OutputDebugString("[GladiusII Wireless][Lighting_VisibleChanged] Exception: " + el.Message.ToString());
            }
        }

        /// <summary>
        /// Default only resets the controls (LoadDefaultUI) and leaves the device alone, so Save is
        /// enabled to let the user send them; Save sends the settings and disables itself.
        /// </summary>
        void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == BtnDefault)
                {
                    LoadDefaultUI();
                    BtnSave.IsEnabled = true;
                }
                else if (sender == BtnSave)
                {
                    SetEffect();
                    // SetEffect rethrows its exceptions, so on a failed send this line is skipped
                    // and Save stays enabled for another try.
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception el)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][Button_Click] Exception: " + el.Message.ToString());
            }
        }

        /// <summary>
        /// Routes each of the twelve preset buttons to SetPresetColor with its own panel's
        /// controls.
        /// </summary>
        private void ColorButton_Click(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true;

            // Nested ternary maps the button to a colour index: red 0, green 1, blue 2 (any button
            // other than red or green counts as blue).
            if (sender == BtnStaticRed || sender == BtnStaticGreen || sender == BtnStaticBlue)
                SetPresetColor(sender == BtnStaticRed ? 0 : sender == BtnStaticGreen ? 1 : 2, ucColorR_Static, ucColorG_Static, ucColorB_Static, ucColorH_Static, ucColorS_Static, ucColorL_Static, slider_S, slider_B, ucColorPicker_Static);
            else if (sender == BtnBreathingRed || sender == BtnBreathingGreen || sender == BtnBreathingBlue)
                SetPresetColor(sender == BtnBreathingRed ? 0 : sender == BtnBreathingGreen ? 1 : 2, ucColorR_Breathing, ucColorG_Breathing, ucColorB_Breathing, ucColorH_Breathing, ucColorS_Breathing, ucColorL_Breathing, slider_Saturation_Breathing, slider_Brighness_Breathing, ucColorPicker_Breathing);
            else if (sender == BtnCometRed || sender == BtnCometGreen || sender == BtnCometBlue)
                SetPresetColor(sender == BtnCometRed ? 0 : sender == BtnCometGreen ? 1 : 2, ucColorR_Comet, ucColorG_Comet, ucColorB_Comet, ucColorH_Comet, ucColorS_Comet, ucColorL_Comet, slider_Saturation_Comet, slider_Brighness_Comet, ucColorPicker_Comet);
            else if (sender == BtnReactiveRed || sender == BtnReactiveGreen || sender == BtnReactiveBlue)
                SetPresetColor(sender == BtnReactiveRed ? 0 : sender == BtnReactiveGreen ? 1 : 2, ucColorR_Reactive, ucColorG_Reactive, ucColorB_Reactive, ucColorH_Reactive, ucColorS_Reactive, ucColorL_Reactive, slider_Saturation_Reactive, slider_Brighness_Reactive, ucColorPicker_Reactive);
        }

        // One panel's preset button (0 red, 1 green, 2 blue): the colour at full saturation and half lightness.
        private void SetPresetColor(int iColor, NumericUpDown ucR, NumericUpDown ucG, NumericUpDown ucB, NumericUpDown ucH, NumericUpDown ucS, NumericUpDown ucL, Slider sliderS, Slider sliderB, ColorPicker picker)
        {
            // Only the R box carries the suppression flag, and the Static TextChanged handler
            // checks that flag, so intermediate states such as (255,255,0) while switching from
            // green to red are not reverted.
            ucR.bDoNotTriggerTextChange = true;
            ucR.setValue(iColor == 0 ? 255 : 0);
            ucG.setValue(iColor == 1 ? 255 : 0);
            ucB.setValue(iColor == 2 ? 255 : 0);
            // Hue in degrees from the colour index: red 0, green 120, blue 240.
            ucH.setValue(iColor * 120);
            ucS.setValue(1);
            ucL.setValue(0.5);
            sliderS.Value = 1;
            sliderB.Value = 0.5;
            // SetHSLParamsFromRGB works on the panel chosen by cbEffect.SelectedIndex, not on the
            // panel passed in, so the HSL display updated here is that of the currently selected
            // effect.
            ColorElements ce = picker.HSLtoRGB(1, 0.5);
            SetHSLParamsFromRGB(Convert.ToInt32(ce.R), Convert.ToInt32(ce.G), Convert.ToInt32(ce.B));
            GradientSlider();
            // Pure white or pure black lock the saturation slider and the picker and hide its
            // circle; after a preset the values are a single 255 channel, so the else branch is
            // the usual one.
            if ((ucR.getValue() == 255 && ucG.getValue() == 255 && ucB.getValue() == 255) || (ucR.getValue() == 0 && ucG.getValue() == 0 && ucB.getValue() == 0))
            {
                sliderS.IsEnabled = false;
                picker.IsEnabled = false;
                picker.CircleRGB.Visibility = Visibility.Hidden;
            }
            else
            {
                sliderS.IsEnabled = true;
                // Equal R, G and B (a grey) keep saturation editable but lock the picker and hide
                // its circle.
                bool bGrey = ucR.getValue() == ucG.getValue() && ucG.getValue() == ucB.getValue();
                picker.IsEnabled = !bGrey;
                picker.CircleRGB.Visibility = bGrey ? Visibility.Hidden : Visibility.Visible;
            }
            ucR.bDoNotTriggerTextChange = false;
        }

        /// <summary>
        /// Handles both ticking and unticking the sync box; either way the area selection changes,
        /// so Save is enabled first.
        /// </summary>
        private void Sync_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BrushConverter bc = new BrushConverter();
                BtnSave.IsEnabled = true;

                // Sync on: all three areas are selected and locked, the wheel and logo settings
                // are loaded, and the Battery Mode (4) and Comet (5) items are made selectable
                // again.
                if (CkSync.IsChecked == true)
                {
                    CkLogoArea.IsChecked = true;
                    CkBaseArea.IsChecked = true;
                    CkWheelArea.IsChecked = true;
                    CkLogoArea.IsEnabled = false;
                    CkBaseArea.IsEnabled = false;
                    CkWheelArea.IsEnabled = false;

                    LoadEffectSettings_Wheel();
                    LoadEffectSettings_Logo();
                    // Items 4 and 5 are touched only when the list has been filled, so a tick
                    // before CreateEffectList has run does not throw.
                    if (cbEffect.Items.Count > 0)
                    {
                        ComboBoxItem it_Battery = cbEffect.Items[4] as ComboBoxItem;
                        it_Battery.IsEnabled = true;
                        it_Battery.Foreground = (Brush)bc.ConvertFrom("#FFcecece");
                        ComboBoxItem it_Comet = cbEffect.Items[5] as ComboBoxItem;
                        it_Comet.IsEnabled = true;
                        it_Comet.Foreground = (Brush)bc.ConvertFrom("#FFcecece");
                    }
                }
                else
                {
                    // Sync off: only the logo area is selected and all area boxes are unlocked,
                    // while Battery Mode and Comet become unselectable.
                    CkLogoArea.IsChecked = true;
                    CkBaseArea.IsChecked = false;
                    CkWheelArea.IsChecked = false;
                    CkLogoArea.IsEnabled = true;
                    CkBaseArea.IsEnabled = true;
                    CkWheelArea.IsEnabled = true;

                    // Unlike the sync-on branch this one has no item-count check; on an empty list
                    // the index throws, is logged, and the area changes above stay applied.
                    ComboBoxItem it_Battery = cbEffect.Items[4] as ComboBoxItem;
                    it_Battery.IsEnabled = false;
                    it_Battery.Foreground = (Brush)bc.ConvertFrom("#FF505050");
                    ComboBoxItem it_Comet = cbEffect.Items[5] as ComboBoxItem;
                    it_Comet.IsEnabled = false;
                    it_Comet.Foreground = (Brush)bc.ConvertFrom("#FF505050");
                    // A selection on item 4 or 5 would now be unselectable, so it is moved to
                    // Breathing (1).
                    if (cbEffect.SelectedIndex >= 4) cbEffect.SelectedIndex = 1;
                }
            }
            catch (Exception Ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][Sync_Checked] Exception: " + Ex.Message.ToString());
            }
        }

        /// <summary>
        /// With sync off, keeps the three area boxes mutually exclusive and loads the settings of
        /// the area just chosen; with sync on it only enables Save.
        /// </summary>
        private void AreaEffect_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;

                if (CkSync.IsChecked == false)
                {
                    // The IsChecked == true test means the unticks made below, and any untick by
                    // the user, fall through every branch and change nothing.
                    if (sender == CkLogoArea && CkLogoArea.IsChecked == true)
                    {
                        CkWheelArea.IsChecked = false;
                        CkBaseArea.IsChecked = false;
                        LoadEffectSettings_Logo();
                    }
                    else if (sender == CkWheelArea && CkWheelArea.IsChecked == true)
                    {
                        CkLogoArea.IsChecked = false;
                        CkBaseArea.IsChecked = false;
                        LoadEffectSettings_Wheel();
                    }
                    else if (sender == CkBaseArea && CkBaseArea.IsChecked == true)
                    {
                        // Choosing the base area only unticks the others; no settings are loaded
                        // for it here.
                        CkLogoArea.IsChecked = false;
                        CkWheelArea.IsChecked = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][AreaEffect_Checked] Exception: " + Ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reads the device snapshot and sets the sync box and effect selection from it; sync stays
        /// ticked only when the snapshot shows identical areas.
        /// </summary>
        public void LoadEffectSettings()
        {
            try
            {
                m_effectInfo = Protocol.getInstance().GetEffectInfo();

                // Sync starts ticked and each check below can only clear it.
                CkSync.IsChecked = true;
                // Wheel colour differing from logo colour clears sync, but only for profile index
                // 0, 1 or 2; other profile indices leave the decision to CheckSync.
                if ((m_effectInfo.iMouseWheelColorR != m_effectInfo.iLogoColorR || m_effectInfo.iMouseWheelColorG != m_effectInfo.iLogoColorG || m_effectInfo.iMouseWheelColorB != m_effectInfo.iLogoColorB) && MainPage.getInstance().iProfileIndex == 0)
                {
                    CkSync.IsChecked = false;

                }
                else if ((m_effectInfo.iMouseWheelColorR != m_effectInfo.iLogoColorR || m_effectInfo.iMouseWheelColorG != m_effectInfo.iLogoColorG || m_effectInfo.iMouseWheelColorB != m_effectInfo.iLogoColorB) && MainPage.getInstance().iProfileIndex == 1)
                {
                    CkSync.IsChecked = false;

                }
                else if ((m_effectInfo.iMouseWheelColorR != m_effectInfo.iLogoColorR || m_effectInfo.iMouseWheelColorG != m_effectInfo.iLogoColorG || m_effectInfo.iMouseWheelColorB != m_effectInfo.iLogoColorB) && MainPage.getInstance().iProfileIndex == 2)
                {
                    CkSync.IsChecked = false;
                }

                // CheckSync compares all three areas, so for example logo and wheel (255,0,0) with
                // base (0,0,255) pass the test above yet clear sync here because R differs.
                if (!CheckSync()) CkSync.IsChecked = false;

                // Cleared first so that a logo effect code matching none of the branches (such as
                // 3 or 5) leaves no item selected instead of a stale one.
                cbEffect.SelectedIndex = -1;
                // Device code to list index: 0, 1 and 2 map to themselves, 4 maps to 3 and 6 maps
                // to 4.
                if (m_effectInfo.iLogoEffectIndex == 0)
                {
                    cbEffect.SelectedIndex = 0;
                }
                else if (m_effectInfo.iLogoEffectIndex == 1)
                {
                    cbEffect.SelectedIndex = 1;
                }
                else if (m_effectInfo.iLogoEffectIndex == 2)
                {
                    cbEffect.SelectedIndex = 2;
                }
                else if (m_effectInfo.iLogoEffectIndex == 4)
                {
                    cbEffect.SelectedIndex = 3;
                }
                else if (m_effectInfo.iLogoEffectIndex == 6)
                {
                    cbEffect.SelectedIndex = 4;
                }
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][LoadEffectSettings] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Puts the controls into the current profile's default state without writing to the
        /// device: logo area, full brightness on every effect, clockwise direction, and per-profile
        /// effect and colours.
        /// </summary>
        private void LoadDefaultUI()
        {
            try
            {
                CkLogoArea.IsChecked = true;

                RBtnStaticBrightness_100.IsChecked = true;
                RBtnBreathingBrightness_100.IsChecked = true;
                RBtnColorCycleBrightness_100.IsChecked = true;
                RBtnReactiveBrightness_100.IsChecked = true;
                RBtnWaveBrightness_100.IsChecked = true;
                RBtnCometBrightness_100.IsChecked = true;
                RBtnBattery_ModeBrightness_100.IsChecked = true;
                RBtnWaveClockwise.IsChecked = true;
                RBtnCometClockwise.IsChecked = true;

                // The profile index comes from MainPage's profile list; any index other than 0, 1
                // or 2 changes no effect or colour.
                switch (MainPage.getInstance().LvProfile.SelectedIndex)
                {

                    case 0:
                        // Profile 0 selects Color Cycle and sets every colour panel to red.
                        cbEffect.SelectedIndex = 2;
                        // Each panel's three writes are wrapped in its R box's suppression flag so
                        // the TextChanged handlers do not revert intermediate values.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(255);
                        ucColorG_Static.setValue(0);
                        ucColorB_Static.setValue(0);
                        ucColorR_Static.bDoNotTriggerTextChange = false;

                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(255);
                        ucColorG_Breathing.setValue(0);
                        ucColorB_Breathing.setValue(0);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(255);
                        ucColorG_Reactive.setValue(0);
                        ucColorB_Reactive.setValue(0);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;

                        ucColorR_Comet.bDoNotTriggerTextChange = true;
                        ucColorR_Comet.setValue(255);
                        ucColorG_Comet.setValue(0);
                        ucColorB_Comet.setValue(0);
                        ucColorR_Comet.bDoNotTriggerTextChange = false;

                        break;

                    case 1:
                        // Profile 1 selects Breathing and sets every colour panel to (255,0,255).
                        cbEffect.SelectedIndex = 1;
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(255);
                        ucColorG_Static.setValue(0);
                        ucColorB_Static.setValue(255);
                        ucColorR_Static.bDoNotTriggerTextChange = false;

                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(255);
                        ucColorG_Breathing.setValue(0);
                        ucColorB_Breathing.setValue(255);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(255);
                        ucColorG_Reactive.setValue(0);
                        ucColorB_Reactive.setValue(255);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;

                        ucColorR_Comet.bDoNotTriggerTextChange = true;
                        ucColorR_Comet.setValue(255);
                        ucColorG_Comet.setValue(0);
                        ucColorB_Comet.setValue(255);
                        ucColorR_Comet.bDoNotTriggerTextChange = false;


                        // The effect index is set above first, so SetHSLParamsFromRGB, which picks
                        // its panel by cbEffect.SelectedIndex, updates the Breathing panel that
                        // these RGB values belong to.
                        SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                        ucColorPicker_Static.RGBtoHSL((double)ucColorR_Breathing.getValue(), (double)ucColorG_Breathing.getValue(), (double)ucColorB_Breathing.getValue());

                        GradientSlider();
                        break;

                    case 2:
                        // Profile 2 selects Reactive (list index 3) and sets every panel to red;
                        // the HSL update below lands on the Reactive panel for the same reason as
                        // in profile 1.
                        cbEffect.SelectedIndex = 3;
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(255);
                        ucColorG_Static.setValue(0);
                        ucColorB_Static.setValue(0);
                        ucColorR_Static.bDoNotTriggerTextChange = false;

                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(255);
                        ucColorG_Breathing.setValue(0);
                        ucColorB_Breathing.setValue(0);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(255);
                        ucColorG_Reactive.setValue(0);
                        ucColorB_Reactive.setValue(0);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;

                        ucColorR_Comet.bDoNotTriggerTextChange = true;
                        ucColorR_Comet.setValue(255);
                        ucColorG_Comet.setValue(0);
                        ucColorB_Comet.setValue(0);
                        ucColorR_Comet.bDoNotTriggerTextChange = false;

                        SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                        ucColorPicker_Static.RGBtoHSL((double)ucColorR_Reactive.getValue(), (double)ucColorG_Reactive.getValue(), (double)ucColorB_Reactive.getValue());

                        GradientSlider();
                        break;

                    default:
                        break;
                }

                // Defaults always use sync; items 4 and 5 are then made selectable through the
                // shared instance, though their foreground brushes are not changed here.
                CkSync.IsChecked = true;

                ComboBoxItem i = getInstance().cbEffect.Items[4] as ComboBoxItem;
                i.IsEnabled = true;

                i = getInstance().cbEffect.Items[5] as ComboBoxItem;
                i.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][LoadUIDefault] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes a per-profile default effect to all areas at brightness 4 with the Breathing
        /// panel's colour, then saves the profile and re-reads the snapshot.
        /// </summary>
        private void LoadDefault()
        {
            try
            {
                // Profile 0 sends effect code 3 with a 1 in the fifth argument, profile 1 sends
                // code 2 and profile 2 sends code 5, both with 0 there.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 0)
                {
                    Protocol.getInstance().SetEffct(3, 3, 4, 0, 1, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), false);
                }

                else if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    Protocol.getInstance().SetEffct(2, 3, 4, 0, 0, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), false);
                }

                if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    Protocol.getInstance().SetEffct(5, 3, 4, 0, 0, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), false);
                }
                // SaveProfile and the re-read run for every profile index, even one that sent no
                // effect.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][LoadDefault] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns true only when logo, wheel and base share the same effect index and the same R,
        /// G and B; any difference, or any exception, gives false.
        /// </summary>
        private bool CheckSync()
        {
            try
            {
                bool bEffectSame = false;
                bool bColorSameR = false;
                bool bColorSameG = false;
                bool bColorSameB = false;

                if(m_effectInfo.iLogoEffectIndex == m_effectInfo.iMouseWheelEffectIndex && m_effectInfo.iLogoEffectIndex == m_effectInfo.iBaseEffectIndex)
                {
                    bEffectSame = true;
                }

                if(m_effectInfo.iLogoColorR == m_effectInfo.iMouseWheelColorR && m_effectInfo.iLogoColorR == m_effectInfo.iBaseColorR)
                {
                    bColorSameR = true;
                }

                if (m_effectInfo.iLogoColorG == m_effectInfo.iMouseWheelColorG && m_effectInfo.iLogoColorG == m_effectInfo.iBaseColorG)
                {
                    bColorSameG = true;
                }

                if (m_effectInfo.iLogoColorB == m_effectInfo.iMouseWheelColorB && m_effectInfo.iLogoColorB == m_effectInfo.iBaseColorB)
                {
                    bColorSameB = true;
                }

                // The nested checks are a plain AND of the four flags, so one mismatch in effect
                // or any colour channel is enough to return false.
                if(bEffectSame)
                {
                    if(bColorSameR)
                    {
                        if(bColorSameG)
                        {
                            if (bColorSameB)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][CheckSync] Exception: " + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Public entry that applies an effect to all areas at full brightness: 1 is Static, 2
        /// Breathing, 3 Color Cycle, each sent as device code one lower.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                // The sync box is ticked even when iEffectIndex matches none of the branches and
                // nothing is sent.
                CkSync.IsChecked = true;
                if (iEffectIndex == 1)
                {
                    cbEffect.SelectedIndex = 0;
                    RBtnStaticBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(0, 3, 4, 0, 0, iColorR, iColorG, iColorB, false);
                }

                else if (iEffectIndex == 2)
                {
                    cbEffect.SelectedIndex = 1;
                    RBtnBreathingBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(1, 3, 4, 0, 0, iColorR, iColorG, iColorB, false);
                }

                else if (iEffectIndex == 3)
                {
                    cbEffect.SelectedIndex = 2;
                    RBtnColorCycleBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(2, 3, 4, 0, 0, iColorR, iColorG, iColorB, false);
                }
                // Saved and re-read whatever the index, so the snapshot always reflects the device
                // afterwards.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][SetSyncEffect] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Builds the SetEffct call from the chosen area, the list selection and that effect's
        /// brightness radio buttons, then saves the profile and refreshes the snapshot.
        /// </summary>
        private void SetEffect()
        {
            try
            {
                int iEffectArea = 0;
                int iBrightness = 0;
                int iClockwise = 0;
                int iLastEffect = 0;

                // Area code: sync 3, logo 0, wheel 1, base 2; with nothing ticked it stays 0, the
                // logo code.
                if (CkSync.IsChecked == true)
                {
                    iEffectArea = 0x03; //All
                }
                else if (CkLogoArea.IsChecked == true)
                {
                    iEffectArea = 0x00; //Logo
                }
                else if (CkWheelArea.IsChecked == true)
                {
                    iEffectArea = 0x01; //Wheel
                }
                else if (CkBaseArea.IsChecked == true)
                {
                    iEffectArea = 0x02; //Base
                }
                // When the stored logo effect code is 3 or 5, a static effect at brightness 0 with
                // the Static panel's colour is first sent to all areas before the new effect.
                if (m_effectInfo.iLogoEffectIndex == 3 || m_effectInfo.iLogoEffectIndex == 5)
                {
                    Protocol.getInstance().SetEffct(0, 0x03, 0x00, 0, iLastEffect, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue(), false);
                }

                // List selections 5 (Comet) and -1 match no case, so for them only the save and
                // re-read at the end run.
                switch (cbEffect.SelectedIndex)
                {
                    case 0: //Static
                        // Radio buttons 0, 25, 50, 75 and 100 map to brightness codes 0 to 4; with
                        // none checked the code stays 0.
                        if (RBtnStaticBrightness_0.IsChecked == true)
                        {
                            iBrightness = 0x00;
                        }
                        else if (RBtnStaticBrightness_25.IsChecked == true)
                        {
                            iBrightness = 0x01;
                        }
                        else if (RBtnStaticBrightness_50.IsChecked == true)
                        {
                            iBrightness = 0x02;
                        }
                        else if (RBtnStaticBrightness_75.IsChecked == true)
                        {
                            iBrightness = 0x03;
                        }
                        else if (RBtnStaticBrightness_100.IsChecked == true)
                        {
                            iBrightness = 0x04;
                        }
                        Protocol.getInstance().SetEffct(0, iEffectArea, iBrightness, iLastEffect, iClockwise, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue(), false);
                        break;

                    case 1: //Breathing
                        if (RBtnBreathingBrightness_0.IsChecked == true)
                        {
                            iBrightness = 0x00;
                        }
                        else if (RBtnBreathingBrightness_25.IsChecked == true)
                        {
                            iBrightness = 0x01;
                        }
                        else if (RBtnBreathingBrightness_50.IsChecked == true)
                        {
                            iBrightness = 0x02;
                        }
                        else if (RBtnBreathingBrightness_75.IsChecked == true)
                        {
                            iBrightness = 0x03;
                        }
                        else if (RBtnBreathingBrightness_100.IsChecked == true)
                        {
                            iBrightness = 0x04;
                        }
                        Protocol.getInstance().SetEffct(1, iEffectArea, iBrightness, iClockwise, iLastEffect, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), false);
                        break;

                    case 2: //ColorCycle
                        if (RBtnColorCycleBrightness_0.IsChecked == true)
                        {
                            iBrightness = 0x00;
                        }
                        else if (RBtnColorCycleBrightness_25.IsChecked == true)
                        {
                            iBrightness = 0x01;
                        }
                        else if (RBtnColorCycleBrightness_50.IsChecked == true)
                        {
                            iBrightness = 0x02;
                        }
                        else if (RBtnColorCycleBrightness_75.IsChecked == true)
                        {
                            iBrightness = 0x03;
                        }
                        else if (RBtnColorCycleBrightness_100.IsChecked == true)
                        {
                            iBrightness = 0x04;
                        }
                        // Color Cycle sends a fixed colour per profile index rather than a panel
                        // colour, and sends nothing for a profile index outside 0 to 2.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 0)
                        {
                            Protocol.getInstance().SetEffct(2, iEffectArea, iBrightness, iClockwise, iLastEffect, 0xff, 0x00, 0x00, false);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                        {
                            Protocol.getInstance().SetEffct(2, iEffectArea, iBrightness, iClockwise, iLastEffect, 0xff, 0x00, 0xff, false);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                        {
                            Protocol.getInstance().SetEffct(2, iEffectArea, iBrightness, iClockwise, iLastEffect, 0x00, 0x00, 0xff, false);
                        }
                        break;

                    case 3: //Reactive
                        if (RBtnReactiveBrightness_0.IsChecked == true)
                        {
                            iBrightness = 0x00;
                        }
                        else if (RBtnReactiveBrightness_25.IsChecked == true)
                        {
                            iBrightness = 0x01;
                        }
                        else if (RBtnReactiveBrightness_50.IsChecked == true)
                        {
                            iBrightness = 0x02;
                        }
                        else if (RBtnReactiveBrightness_75.IsChecked == true)
                        {
                            iBrightness = 0x03;
                        }
                        else if (RBtnReactiveBrightness_100.IsChecked == true)
                        {
                            iBrightness = 0x04;
                        }
                        Protocol.getInstance().SetEffct(4, iEffectArea, iBrightness, iClockwise, iLastEffect, ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue(), false);
                        break;

                    case 4: //Battery Mode
                        if (RBtnBattery_ModeBrightness_0.IsChecked == true)
                        {
                            iBrightness = 0x00;
                        }
                        else if (RBtnBattery_ModeBrightness_25.IsChecked == true)
                        {
                            iBrightness = 0x01;
                        }
                        else if (RBtnBattery_ModeBrightness_50.IsChecked == true)
                        {
                            iBrightness = 0x02;
                        }
                        else if (RBtnBattery_ModeBrightness_75.IsChecked == true)
                        {
                            iBrightness = 0x03;
                        }
                        else if (RBtnBattery_ModeBrightness_100.IsChecked == true)
                        {
                            iBrightness = 0x04;
                        }
                        // Battery Mode always sends colour (0,0,0); the three profile branches are
                        // identical, and a profile index outside 0 to 2 sends nothing.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 0)
                        {
                            Protocol.getInstance().SetEffct(6, iEffectArea, iBrightness, iClockwise, iLastEffect, 0x00, 0x00, 0x00, false);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                        {
                            Protocol.getInstance().SetEffct(6, iEffectArea, iBrightness, iClockwise, iLastEffect, 0x00, 0x00, 0x00, false);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                        {
                            Protocol.getInstance().SetEffct(6, iEffectArea, iBrightness, iClockwise, iLastEffect, 0x00, 0x00, 0x00, false);
                        }
                        break;
                }
                // The snapshot is re-read after saving so later CheckSync and pre-step decisions
                // use what the device now holds.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][SetEffect] Exception: " + ex.Message.ToString());
                // Rethrown after logging so Button_Click skips disabling Save when the send fails.
                throw;
            }
        }

        /// <summary>
        /// Converts RGB to HSL and pushes it into the H, S and L boxes, the saturation and
        /// brightness sliders, the hue text and the hue wheel of the panel chosen by
        /// cbEffect.SelectedIndex.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dH = 0, dS = 0, dL = 0;
                int nHue = 0;
                // Only indices 0 (Static), 1 (Breathing), 3 (Reactive) and 5 (Comet) are handled;
                // Color Cycle, Battery Mode and no selection leave every panel untouched.
                switch (cbEffect.SelectedIndex)
                {
                    case 0: //Static

                        // The flag is raised before the HSL writes so those text changes do not
                        // run the panel's revert logic.
                        ucColorR_Static.bDoNotTriggerTextChange = true;

                        ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);

                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);

                        slider_S.Value = dS;
                        slider_B.Value = dL;

                        // Convert.ToInt32 rounds halves to even, so a hue of 59.5 shows as 60 and
                        // 60.5 also shows as 60.
                        nHue = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString((nHue));
                        ucColorPicker_Static.ColorWheelSlider.Value = nHue;
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;

                    case 1: //Breathing

                        ucColorR_Breathing.bDoNotTriggerTextChange = true;

                        ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);

                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);

                        slider_Saturation_Breathing.Value = dS;
                        slider_Brighness_Breathing.Value = dL;

                        nHue = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString((nHue));
                        ucColorPicker_Breathing.ColorWheelSlider.Value = nHue;
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;

 
                    case 3: //Reactive

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;

                        ucColorPicker_Reactive.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);

                        ucColorH_Reactive.setValue(dH);
                        ucColorS_Reactive.setValue(dS);
                        ucColorL_Reactive.setValue(dL);

                        slider_Saturation_Reactive.Value = dS;
                        slider_Brighness_Reactive.Value = dL;

                        nHue = Convert.ToInt32(dH);
                        TbReactiveHue.Text = Convert.ToString((nHue));
                        ucColorPicker_Reactive.ColorWheelSlider.Value = nHue;
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;


                    case 5: //Comet

                        ucColorR_Comet.bDoNotTriggerTextChange = true;

                        ucColorPicker_Comet.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);

                        ucColorH_Comet.setValue(dH);
                        ucColorS_Comet.setValue(dS);
                        ucColorL_Comet.setValue(dL);

                        slider_Saturation_Comet.Value = dS;
                        slider_Brighness_Comet.Value = dL;

                        nHue = Convert.ToInt32(dH);
                        TbCometHue.Text = Convert.ToString((nHue));
                        ucColorPicker_Comet.ColorWheelSlider.Value = nHue;
                        ucColorR_Comet.bDoNotTriggerTextChange = false;
                        break;

                }

            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Inverse of SetHSLParamsFromRGB for the selected panel: computes RGB from H, S and L and
        /// writes both sets of boxes and the hue text, but does not move the sliders or the hue
        /// wheel.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                int nHue = 0;
                switch (cbEffect.SelectedIndex)
                {
                    case 0: //Static
                        // RGB components are rounded with Convert.ToInt32 before going into the
                        // integer boxes, so fractional results are rounded to the nearest integer,
                        // with halves going to even.
                        ColorElements colorStatic = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);

                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(Convert.ToInt32(colorStatic.R));
                        ucColorG_Static.setValue(Convert.ToInt32(colorStatic.G));
                        ucColorB_Static.setValue(Convert.ToInt32(colorStatic.B));

                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);

                        nHue = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(nHue);

                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;

                    case 1: //Breathing
                        ColorElements colorBreathing = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);

                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(Convert.ToInt32(colorBreathing.R));
                        ucColorG_Breathing.setValue(Convert.ToInt32(colorBreathing.G));
                        ucColorB_Breathing.setValue(Convert.ToInt32(colorBreathing.B));

                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);

                        nHue = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(nHue);

                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;

 
                    case 3: //Reactive
                        ColorElements colorReactive = ucColorPicker_Reactive.HSLtoRGB(dH, dS, dL);

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(Convert.ToInt32(colorReactive.R));
                        ucColorG_Reactive.setValue(Convert.ToInt32(colorReactive.G));
                        ucColorB_Reactive.setValue(Convert.ToInt32(colorReactive.B));

                        ucColorH_Reactive.setValue(dH);
                        ucColorS_Reactive.setValue(dS);
                        ucColorL_Reactive.setValue(dL);

                        nHue = Convert.ToInt32(dH);
                        TbReactiveHue.Text = Convert.ToString(nHue);

                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        break;


                    case 5: //Comet
                        ColorElements colorComet = ucColorPicker_Comet.HSLtoRGB(dH, dS, dL);

                        ucColorR_Comet.bDoNotTriggerTextChange = true;
                        ucColorR_Comet.setValue(Convert.ToInt32(colorComet.R));
                        ucColorG_Comet.setValue(Convert.ToInt32(colorComet.G));
                        ucColorB_Comet.setValue(Convert.ToInt32(colorComet.B));

                        ucColorH_Comet.setValue(dH);
                        ucColorS_Comet.setValue(dS);
                        ucColorL_Comet.setValue(dL);

                        nHue = Convert.ToInt32(dH);
                        TbCometHue.Text = Convert.ToString(nHue);

                        ucColorR_Comet.bDoNotTriggerTextChange = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Any change of a brightness radio button only marks the page as changed.
        /// </summary>
        private void StaticBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][StaticBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs on every change to any of the Static R, G or B boxes, including changes made by
        /// code, so a three-value update fires it three times.
        /// </summary>
        private void StaticColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Save and the gradient are updated before the early return, so picker drags still
                // refresh them.
                GradientSlider();
  
                // During a picker drag the values come from the picker itself and skip the checks
                // below.
                if (m_bUsingStaticColorPicker == true)
                {
                    return;
                }

                // A negative channel restores all three last accepted values; those writes fire
                // this handler again with the restored values.
                if ((ucColorR_Static.getValue() < 0) || (ucColorG_Static.getValue() < 0) || (ucColorB_Static.getValue() < 0))
                {
                    ucColorR_Static.setValue(m_iLastStaticColorR);
                    ucColorG_Static.setValue(m_iLastStaticColorG);
                    ucColorB_Static.setValue(m_iLastStaticColorB);
                }


                // RGBtoHSL returns a point on the picker, and the colour is accepted only when the
                // point lies inside the triangle: at Y = 0 X must round to 47, and at Y = 17.32 X
                // may range from 37 to 57.
                Point pHSL = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                if (pHSL.X >= Math.Round((81.4 - pHSL.Y) / 1.732, 0) && pHSL.X <= Math.Round((pHSL.Y + 81.404) / 1.732, 0) && pHSL.Y >= 0  && pHSL.Y <= ucColorPicker_Static.TriangleGrid.Height)
                {
                    m_iLastStaticColorR = ucColorR_Static.getValue();
                    m_iLastStaticColorG = ucColorG_Static.getValue();
                    m_iLastStaticColorB = ucColorB_Static.getValue();
                }
                else
                {
                    // An out-of-range intermediate value during a flagged batch update is left
                    // alone and not recorded, so the last accepted colour stays what it was before
                    // the batch.
                    if (ucColorR_Static.bDoNotTriggerTextChange == true)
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
                OutputDebugString("[GladiusII Wireless][Lighting][StaticColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// A click on the Static picker reads saturation and brightness from its sliders, writes
        /// the resulting RGB with the picker flag raised, then refreshes the HSL display.
        /// </summary>
        private void StaticColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingStaticColorPicker = true;
                // This overload takes only saturation and lightness; the hue comes from inside the
                // picker control.
                ColorElements RGB = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);

                ucColorR_Static.setValue(Convert.ToInt32(RGB.R));
                ucColorG_Static.setValue(Convert.ToInt32(RGB.G));
                ucColorB_Static.setValue(Convert.ToInt32(RGB.B));

                SetHSLParamsFromRGB(Convert.ToInt32(RGB.R), Convert.ToInt32(RGB.G), Convert.ToInt32(RGB.B));
                // The flag is lowered only after SetHSLParamsFromRGB, so every text change caused
                // by the update skips the revert logic.
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same update as the click handler, repeated while the mouse moves with the left button
        /// held.
        /// </summary>
        private void StaticColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // Moves without the left button pressed return after enabling Save and change no
                // colour.
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                {
                    return;
                }

                m_bUsingStaticColorPicker = true;

                ColorElements RGB = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);

                ucColorR_Static.setValue(Convert.ToInt32(RGB.R));
                ucColorG_Static.setValue(Convert.ToInt32(RGB.G));
                ucColorB_Static.setValue(Convert.ToInt32(RGB.B));

                SetHSLParamsFromRGB(Convert.ToInt32(RGB.R), Convert.ToInt32(RGB.G), Convert.ToInt32(RGB.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII Wireless][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Clears the Static saturation slider's mouse-down flag on release; the handler below sets
        /// it on press.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = false;
        }

        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = true;
        }
    }
}
