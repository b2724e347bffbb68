using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

namespace P704
{
    // The core of the Lighting page (its other pieces map the mouse's effects to the controls): the page itself, its
    // effect list, the load from the mouse and the save to it (ZoneEffect), the host's sync effect, and the handlers
    // Lighting.xaml names. Each coloured effect (Static, Breathing, Reactive, Comet) has a ColorSet: its R/G/B and H/S/L
    // boxes, its colour picker, its saturation and lightness sliders and its red, green and blue buttons, kept in step.
    public partial class Lighting : UserControl
    {
        private static Lighting m_instance = null;
        private EffectInfo m_effectInfo;
        private Rectangle rect;

        private ColorSet[] m_colorSets;
        private Slider m_sliderDragged = null;
        private bool m_bUsingPicker = false;

        // Colour Cycle, Wave and Battery Mode use no colour of the page: the profile's default colour (KEY) goes along.
        private static readonly int[,] PROFILE_COLOR = { { 255, 0, 0 }, { 255, 0, 255 }, { 0, 0, 255 } };

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        private class ColorSet
        {
            public int iListIndex;
            public NumericUpDown R, G, B, H, S, L;
            public ColorPicker Picker;
            public Slider SliderS, SliderL;
            public TextBox Hue;
            public Button Red, Green, Blue;
        }

        public Lighting()
        {
            try
            {
                InitializeComponent();
                m_instance = this;

                m_colorSets = new[]
                {
                    new ColorSet { iListIndex = 1, R = ucColorR_Static, G = ucColorG_Static, B = ucColorB_Static, H = ucColorH_Static, S = ucColorS_Static, L = ucColorL_Static,
                        Picker = ucColorPicker_Static, SliderS = slider_S, SliderL = slider_B, Hue = TbStaticHue, Red = BtnStaticRed, Green = BtnStaticGreen, Blue = BtnStaticBlue },
                    new ColorSet { iListIndex = 2, R = ucColorR_Breathing, G = ucColorG_Breathing, B = ucColorB_Breathing, H = ucColorH_Breathing, S = ucColorS_Breathing, L = ucColorL_Breathing,
                        Picker = ucColorPicker_Breathing, SliderS = slider_Saturation_Breathing, SliderL = slider_Brighness_Breathing, Hue = TbBreathingHue, Red = BtnBreathingRed, Green = BtnBreathingGreen, Blue = BtnBreathingBlue },
                    new ColorSet { iListIndex = 4, R = ucColorR_Reactive, G = ucColorG_Reactive, B = ucColorB_Reactive, H = ucColorH_Reactive, S = ucColorS_Reactive, L = ucColorL_Reactive,
                        Picker = ucColorPicker_Reactive, SliderS = slider_Saturation_Reactive, SliderL = slider_Brighness_Reactive, Hue = TbReactiveHue, Red = BtnReactiveRed, Green = BtnReactiveGreen, Blue = BtnReactiveBlue },
                    new ColorSet { iListIndex = 6, R = ucColorR_Comet, G = ucColorG_Comet, B = ucColorB_Comet, H = ucColorH_Comet, S = ucColorS_Comet, L = ucColorL_Comet,
                        Picker = ucColorPicker_Comet, SliderS = slider_Saturation_Comet, SliderL = slider_Brighness_Comet, Hue = TbCometHue, Red = BtnCometRed, Green = BtnCometGreen, Blue = BtnCometBlue },
                };
                foreach (ColorSet cs in m_colorSets)
                {
                    cs.R.setColorName("R"); cs.G.setColorName("G"); cs.B.setColorName("B");
                    cs.H.setColorName("H"); cs.S.setColorName("S"); cs.L.setColorName("L");
                    cs.R.TbColor.TextChanged += ColorNumUpDown_TextChanged;
                    cs.G.TbColor.TextChanged += ColorNumUpDown_TextChanged;
                    cs.B.TbColor.TextChanged += ColorNumUpDown_TextChanged;
                    cs.Picker.MouseLeftButtonDown += ColorPicker_MouseLeftButtonDown;
                    cs.Picker.PreviewMouseMove += ColorPicker_PreviewMouseMove;
                }

                CreateEffectList();
                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                CkLogoArea.IsChecked = true;
                LoadDefaultRadios();
                CkSync.IsChecked = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[P704][Lighting] Exception: " + ex.Message);
            }
        }

        // The effect list in the order the page's code reads it (Constant.LightingEffect.NAME).
        public void CreateEffectList()
        {
            int iSelected = cbEffect.SelectedIndex;
            cbEffect.Items.Clear();
            foreach (string strName in Constant.LightingEffect.NAME)
                cbEffect.Items.Add(new ComboBoxItem { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, strName) });
            EnableAllAreaEffects(CkSync.IsChecked == true);
            cbEffect.SelectedIndex = iSelected;
        }

        public void LoadMultiLanguages()
        {
            TbSync.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Sync:");
            LblSaturation.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblBrightness.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
            TbSpeed_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SPEED");
            TbDirection_Wave.Text = TbDirection_Comet.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DIRECTION");
            RBtnWaveSpeed_Fast.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "High");
            RBtnWaveSpeed_Medium.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mid");
            RBtnWaveSpeed_Low.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Low");
            CreateEffectList();
        }

        void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
                LoadEffectSettings();
        }

        // Reads the mouse's effects and shows them: all zones when they are the same (sync), else the chosen zone.
        public void LoadEffectSettings()
        {
            try
            {
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
                if (m_effectInfo == null)
                    return;

                CkSync.IsChecked = CheckSync();
                if (CkSync.IsChecked == true)
                {
                    LoadEffectSettings_Logo();
                    LoadEffectSettings_AllArea();
                }
                else if (CkWheelArea.IsChecked == true)
                    LoadEffectSettings_Wheel();
                else if (CkBaseArea.IsChecked == true)
                    LoadEffectSettings_Base();
                else
                    LoadEffectSettings_Logo();
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[P704][Lighting][LoadEffectSettings] Exception: " + ex.Message);
            }
        }

        private bool CheckSync()
        {
            return m_effectInfo.iLogoEffectIndex == m_effectInfo.iMouseWheelEffectIndex && m_effectInfo.iLogoEffectIndex == m_effectInfo.iBaseEffectIndex
                && m_effectInfo.iLogoColorR == m_effectInfo.iMouseWheelColorR && m_effectInfo.iLogoColorR == m_effectInfo.iBaseColorR
                && m_effectInfo.iLogoColorG == m_effectInfo.iMouseWheelColorG && m_effectInfo.iLogoColorG == m_effectInfo.iBaseColorG
                && m_effectInfo.iLogoColorB == m_effectInfo.iMouseWheelColorB && m_effectInfo.iLogoColorB == m_effectInfo.iBaseColorB;
        }

        // The host's sync page: 1 Static, 2 Breathing, 3 Color Cycle in the colour given, on all zones at full brightness.
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                if (iEffectIndex < 1 || iEffectIndex > 3)
                    return;
                ZoneEffect.Save(iEffectIndex, ZoneEffect.ALL, 4, 0, 0, iColorR, iColorG, iColorB);
                Dispatcher.BeginInvoke(new Action(LoadEffectSettings));
            }
            catch (Exception ex)
            {
                OutputDebugString("[P704][Lighting][SetSyncEffect] Exception: " + ex.Message);
            }
        }

        // SAVE: the chosen effect, with its brightness, direction, speed and colour, for the chosen zone or all.
        private void SetEffect()
        {
            int iList = cbEffect.SelectedIndex;
            if (iList < 0)
                return;
            int iZone = CkSync.IsChecked == true ? ZoneEffect.ALL : CkWheelArea.IsChecked == true ? ZoneEffect.WHEEL
                : CkBaseArea.IsChecked == true ? ZoneEffect.BASE : ZoneEffect.LOGO;

            RadioButton[][] brightness =
            {
                new RadioButton[0],
                new[] { RBtnStaticBrightness_0, RBtnStaticBrightness_25, RBtnStaticBrightness_50, RBtnStaticBrightness_75, RBtnStaticBrightness_100 },
                new[] { RBtnBreathingBrightness_0, RBtnBreathingBrightness_25, RBtnBreathingBrightness_50, RBtnBreathingBrightness_75, RBtnBreathingBrightness_100 },
                new[] { RBtnColorCycleBrightness_0, RBtnColorCycleBrightness_25, RBtnColorCycleBrightness_50, RBtnColorCycleBrightness_75, RBtnColorCycleBrightness_100 },
                new[] { RBtnReactiveBrightness_0, RBtnReactiveBrightness_25, RBtnReactiveBrightness_50, RBtnReactiveBrightness_75, RBtnReactiveBrightness_100 },
                new[] { RBtnWaveBrightness_0, RBtnWaveBrightness_25, RBtnWaveBrightness_50, RBtnWaveBrightness_75, RBtnWaveBrightness_100 },
                new[] { RBtnCometBrightness_0, RBtnCometBrightness_25, RBtnCometBrightness_50, RBtnCometBrightness_75, RBtnCometBrightness_100 },
                new[] { RBtnBattery_ModeBrightness_0, RBtnBattery_ModeBrightness_25, RBtnBattery_ModeBrightness_50, RBtnBattery_ModeBrightness_75, RBtnBattery_ModeBrightness_100 },
            };
            int iBrightness = Array.FindIndex(brightness[iList], rb => rb.IsChecked == true);
            if (iBrightness < 0)
                iBrightness = 4;
            int iSpeed = RBtnWaveSpeed_Fast.IsChecked == true ? 5 : RBtnWaveSpeed_Low.IsChecked == true ? 9 : 7;
            int iDirection = (iList == 6 ? RBtnCometClockwise : RBtnWaveClockwise).IsChecked == true ? 0 : 1;

            ColorSet cs = ColorSetOf(iList == 0 ? 1 : iList);   // "Off" keeps the Static colour
            int iProfile = Math.Max(0, MainPage.getInstance().LvProfile.SelectedIndex);
            int r = cs != null ? cs.R.getValue() : PROFILE_COLOR[iProfile, 0];
            int g = cs != null ? cs.G.getValue() : PROFILE_COLOR[iProfile, 1];
            int b = cs != null ? cs.B.getValue() : PROFILE_COLOR[iProfile, 2];
            if (iList == 7)
                r = g = b = 0;

            ZoneEffect.Save(iList, iZone, iBrightness, iDirection, iSpeed, r, g, b);
            m_effectInfo = Protocol.getInstance().GetEffectInfo();
        }

        // DEFAULT: the profile's default effect (as the family's mice: profile 1 Wave, 2 Color Cycle, 3 Comet) in its
        // colour, at full brightness on all zones; SAVE writes it.
        private void LoadDefaultUI()
        {
            int iProfile = Math.Max(0, MainPage.getInstance().LvProfile.SelectedIndex);
            CkSync.IsChecked = true;
            LoadDefaultRadios();
            foreach (ColorSet cs in m_colorSets)
                SetColor(cs, PROFILE_COLOR[iProfile, 0], PROFILE_COLOR[iProfile, 1], PROFILE_COLOR[iProfile, 2]);
            cbEffect.SelectedIndex = new[] { 5, 3, 6 }[iProfile];
        }

        private void LoadDefaultRadios()
        {
            RBtnStaticBrightness_100.IsChecked = true;
            RBtnBreathingBrightness_100.IsChecked = true;
            RBtnColorCycleBrightness_100.IsChecked = true;
            RBtnReactiveBrightness_100.IsChecked = true;
            RBtnWaveBrightness_100.IsChecked = true;
            RBtnCometBrightness_100.IsChecked = true;
            RBtnBattery_ModeBrightness_100.IsChecked = true;
            RBtnWaveSpeed_Medium.IsChecked = true;
            RBtnWaveClockwise.IsChecked = true;
            RBtnCometClockwise.IsChecked = true;
        }

        private ColorSet ColorSetOf(int iListIndex)
        {
            return Array.Find(m_colorSets, cs => cs.iListIndex == iListIndex);
        }

        // The R/G/B boxes, cursor and H/S/L of a colour set to one colour.
        private void SetColor(ColorSet cs, int r, int g, int b)
        {
            m_bUsingPicker = true;
            cs.R.bDoNotTriggerTextChange = true;
            cs.R.setValue(r);
            cs.G.setValue(g);
            cs.B.setValue(b);
            cs.R.bDoNotTriggerTextChange = false;
            cs.Picker.RGBtoHSL((double)r, g, b);
            ShowHSL(cs, r, g, b);
            m_bUsingPicker = false;
        }

        private void ShowHSL(ColorSet cs, int nR, int nG, int nB)
        {
            double dH = 0, dS = 0, dL = 0;
            cs.Picker.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
            cs.H.setValue(dH);
            cs.S.setValue(dS);
            cs.L.setValue(dL);
            cs.SliderS.Value = dS;
            cs.SliderL.Value = dL;
            cs.Hue.Text = Convert.ToString(Convert.ToInt32(dH));
            cs.Picker.ColorWheelSlider.Value = Convert.ToInt32(dH);
            bool bGrey = nR == nG && nG == nB;
            cs.SliderS.IsEnabled = !bGrey;
            cs.Picker.IsEnabled = !bGrey;
            cs.Picker.CircleRGB.Visibility = bGrey ? Visibility.Hidden : Visibility.Visible;
        }

        // H/S/L, the sliders and the hue ring of the effect shown, from a colour (the pieces call it after setting R/G/B).
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            ColorSet cs = ColorSetOf(cbEffect.SelectedIndex);
            if (cs != null)
                ShowHSL(cs, nR, nG, nB);
        }

        private void SetRGBParamsFromHSL(ColorSet cs, double dH, double dS, double dL)
        {
            ColorElements ce = cs.Picker.HSLtoRGB(dH, dS, dL);
            m_bUsingPicker = true;
            cs.R.bDoNotTriggerTextChange = true;
            cs.R.setValue(Convert.ToInt32(ce.R));
            cs.G.setValue(Convert.ToInt32(ce.G));
            cs.B.setValue(Convert.ToInt32(ce.B));
            cs.R.bDoNotTriggerTextChange = false;
            cs.H.setValue(dH);
            cs.S.setValue(dS);
            cs.L.setValue(dL);
            cs.Hue.Text = Convert.ToString(Convert.ToInt32(dH));
            m_bUsingPicker = false;
            bool bGrey = ce.R == ce.G && ce.G == ce.B;
            cs.Picker.IsEnabled = !bGrey;
            cs.Picker.CircleRGB.Visibility = bGrey ? Visibility.Hidden : Visibility.Visible;
        }

        private void ColorNumUpDown_TextChanged(object sender, TextChangedEventArgs e)
        {
            BtnSave.IsEnabled = true;
            GradientSlider();
            ColorSet cs = Array.Find(m_colorSets, c => sender == c.R.TbColor || sender == c.G.TbColor || sender == c.B.TbColor);
            if (m_bUsingPicker || cs == null || cs.R.bDoNotTriggerTextChange)
                return;
            cs.Picker.RGBtoHSL((double)cs.R.getValue(), cs.G.getValue(), cs.B.getValue());
            ShowHSL(cs, cs.R.getValue(), cs.G.getValue(), cs.B.getValue());
        }

        private void ColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PickColor(Array.Find(m_colorSets, c => sender == c.Picker));
        }

        private void ColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
                PickColor(Array.Find(m_colorSets, c => sender == c.Picker));
        }

        private void PickColor(ColorSet cs)
        {
            BtnSave.IsEnabled = true;
            ColorElements ce = cs.Picker.HSLtoRGB(cs.SliderS.Value, cs.SliderL.Value);
            m_bUsingPicker = true;
            cs.R.setValue(Convert.ToInt32(ce.R));
            cs.G.setValue(Convert.ToInt32(ce.G));
            cs.B.setValue(Convert.ToInt32(ce.B));
            ShowHSL(cs, ce.R, ce.G, ce.B);
            m_bUsingPicker = false;
            GradientSlider();
        }

        private void Checked_EnableSaveBtn(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        void Button_Click(object sender, EventArgs e)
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
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P704][Lighting][Button_Click] Exception: " + ex.Message);
            }
        }

        private void ColorButton_Click(object sender, System.EventArgs e)
        {
            ColorSet cs = Array.Find(m_colorSets, c => sender == c.Red || sender == c.Green || sender == c.Blue);
            if (cs == null)
                return;
            SetColor(cs, sender == cs.Red ? 255 : 0, sender == cs.Green ? 255 : 0, sender == cs.Blue ? 255 : 0);
            GradientSlider();
            BtnSave.IsEnabled = true;
        }

        // Wave and Comet run over all zones: they are offered only while the zones are in sync.
        private void EnableAllAreaEffects(bool bEnable)
        {
            if (cbEffect.Items.Count < 7)
                return;
            ((ComboBoxItem)cbEffect.Items[5]).IsEnabled = bEnable;
            ((ComboBoxItem)cbEffect.Items[6]).IsEnabled = bEnable;
            if (!bEnable && (cbEffect.SelectedIndex == 5 || cbEffect.SelectedIndex == 6))
                cbEffect.SelectedIndex = 1;
        }

        private void Sync_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                bool bSync = CkSync.IsChecked == true;
                CkLogoArea.IsChecked = true;
                CkWheelArea.IsChecked = bSync;
                CkBaseArea.IsChecked = bSync;
                CkLogoArea.IsEnabled = CkWheelArea.IsEnabled = CkBaseArea.IsEnabled = !bSync;
                EnableAllAreaEffects(bSync);
                if (bSync && m_effectInfo != null)
                {
                    LoadEffectSettings_Logo();
                    LoadEffectSettings_AllArea();
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[P704][Lighting][Sync_Checked] Exception: " + ex.Message);
            }
        }

        // One zone at a time while the zones are not in sync.
        private void AreaEffect_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (CkSync.IsChecked == true || ((CheckBox)sender).IsChecked != true)
                    return;
                foreach (CheckBox ck in new[] { CkLogoArea, CkWheelArea, CkBaseArea })
                {
                    if (ck != sender)
                        ck.IsChecked = false;
                }
                if (sender == CkLogoArea)
                    LoadEffectSettings_Logo();
                else if (sender == CkWheelArea)
                    LoadEffectSettings_Wheel();
                else
                    LoadEffectSettings_Base();
            }
            catch (Exception ex)
            {
                OutputDebugString("[P704][Lighting][AreaEffect_Checked] Exception: " + ex.Message);
            }
        }

        // The saturation (S) and lightness (B) sliders of each coloured effect: dragged, they set the colour.
        private void SliderDown(object sender) { m_sliderDragged = (Slider)sender; }
        private void SliderUp() { m_sliderDragged = null; }

        private void SliderChanged(object sender)
        {
            ColorSet cs = Array.Find(m_colorSets, c => sender == c.SliderS || sender == c.SliderL);
            double dH;
            if (cs == null || sender != m_sliderDragged || !double.TryParse(cs.H.TbColor.Text, out dH))
                return;
            BtnSave.IsEnabled = true;
            SetRGBParamsFromHSL(cs, dH, cs.SliderS.Value, cs.SliderL.Value);
            GradientSlider();
        }

        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) { SliderDown(sender); }
        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) { SliderUp(); }
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) { SliderChanged(sender); }
        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) { SliderDown(sender); }
        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) { SliderUp(); }
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) { SliderChanged(sender); }
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e) { SliderDown(sender); }
        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e) { SliderUp(); }
        private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) { SliderChanged(sender); }
        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e) { SliderDown(sender); }
        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e) { SliderUp(); }
        private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) { SliderChanged(sender); }
        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e) { SliderDown(sender); }
        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e) { SliderUp(); }
        private void slider_Saturation_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) { SliderChanged(sender); }
        private void slider_B_PreviewMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e) { SliderDown(sender); }
        private void slider_B_PreviewMouseLeftButtonUp_Reactive(object sender, MouseButtonEventArgs e) { SliderUp(); }
        private void slider_Brighness_Reactive_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) { SliderChanged(sender); }
        private void slider_S_PreviewMouseLeftButtonDown_Comet(object sender, MouseButtonEventArgs e) { SliderDown(sender); }
        private void slider_S_PreviewMouseLeftButtonUp_Comet(object sender, MouseButtonEventArgs e) { SliderUp(); }
        private void slider_Saturation_Comet_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) { SliderChanged(sender); }
        private void slider_B_PreviewMouseLeftButtonDown_Comet(object sender, MouseButtonEventArgs e) { SliderDown(sender); }
        private void slider_B_PreviewMouseLeftButtonUp_Comet(object sender, MouseButtonEventArgs e) { SliderUp(); }
        private void slider_Brighness_Comet_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) { SliderChanged(sender); }
    }
}
