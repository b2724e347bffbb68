// 007_IxdaDex's IniHelper and device data model, compiled into this library by link (DordeLix.csproj).
global using IniHelper = IxdaDex.IniHelper;
global using EffectModeData = IxdaDex.EffectModeData;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DordeLix
{
    // The rest of the lighting page that its pieces (Lighting.cs, Lighting.xaml.cs, Lighting_Save.xaml.cs) use: its
    // instance and state, the colours of the preset profiles, and the helpers that show a colour or pattern on the page.
    // The controls of an effect are named <kind>_<effect> (Lighting.xaml), so these helpers find them by name.
    public partial class Lighting : UserControl
    {
        // cbEffect's items (Lighting.xaml), in the order of the sibling keyboards' effect lists.
        public static class Data
        {
            public enum LightEffect { Static, Breathing, ColorCycle, Wave, Ripple, Reactive, StarryNight, Quicksand, Current, RainDrop }
        }

        // MainPage.iProfileIndex of the five profiles that ProfileInitial gives their own colours (red, pink, blue,
        // green, yellow).
        public static class INDEX_PROFILE
        {
            public const int Default_Shinya = 1, Pink = 2, Blue = 3, Green = 4, Yellow = 5;
        }

        // The effects' colours (R, G, B) and the Wave/Ripple colour pattern (stop places in %, stop colours).
        public class setting
        {
            public int[] BreathingColor_Single = { 0, 0, 255 };
            public int[] BreathingColor_Double01 = { 255, 0, 0 };
            public int[] BreathingColor_Double02 = { 0, 255, 0 };
            public int[] ReactiveColor_Single = { 0, 0, 255 };
            public int[] ReactiveColor_Double01 = { 255, 0, 0 };
            public int[] ReactiveColor_Double02 = { 0, 255, 0 };
            public int[] StarryNight_Sky = { 254, 190, 63 };
            public int[] StarryNight_Stars_Single = { 244, 0, 192 };
            public int[] StarryNight_Stars_Double01 = { 255, 0, 0 };
            public int[] StarryNight_Stars_Double02 = { 255, 0, 255 };
            public int[] QuicksandColor01 = { 255, 0, 16 };
            public int[] QuicksandColor02 = { 232, 0, 255 };
            public int[] QuicksandColor03 = { 0, 2, 255 };
            public int[] QuicksandColor04 = { 0, 255, 249 };
            public int[] QuicksandColor05 = { 0, 255, 8 };
            public int[] QuicksandColor06 = { 233, 255, 0 };
            public int[] Current_Sky = { 244, 0, 192 };
            public int[] Current_Stars_Single = { 244, 0, 192 };
            public int[] Current_Stars_Double01 = { 255, 0, 0 };
            public int[] Current_Stars_Double02 = { 255, 0, 255 };
            public int[] RainDrop_Sky = { 244, 0, 192 };
            public int[] RainDrop_Stars_Single = { 244, 0, 192 };
            public int[] RainDrop_Stars_Double01 = { 255, 0, 0 };
            public int[] RainDrop_Stars_Double02 = { 255, 0, 255 };
            public double[] SeparateLocation = new double[7];
            public double[,] SeparateColor = new double[7, 3];
        }

        private static Lighting m_instance = null;

        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        public setting m_setting = new setting();
        public bool m_bLoadProfile = false;
        private bool m_bColorPicker = false;
        private int iLoadProfile_PatternCount = 0;
        private int iLoadProfile_PatternIndex = 0;

        public Lighting()
        {
            m_instance = this;
            InitializeComponent();
        }

        // Every effect but the given one (-1: all) back to its defaults in the profile's colour (ProfileInitial):
        // single colour, 100 % brightness, medium speed, Wave to the right, Quicksand down, no background.
        private void LoadDefaultColorPicker(int iSelectedEffect)
        {
            ProfileInitial();
            m_bColorPicker = true;
            int[] color = m_setting.BreathingColor_Single;
            foreach (Data.LightEffect effect in Enum.GetValues(typeof(Data.LightEffect)))
            {
                if ((int)effect == iSelectedEffect)
                    continue;
                string e = effect.ToString();
                foreach (string name in new[] { "RBtn" + e + "Brightness_100", "RbtnSpeedMedium_" + e, "RbtnSpeedMedium_DURATION_" + e,
                    "RbtnSingle_" + e, "RbtnWidthMedium_" + e, "RbtnOff_Sky" + e, "RbtnSingleColor_Stars" + e + "_Stars",
                    "RbtnDiraction" + (effect == Data.LightEffect.Wave ? "Right_" : "Down_") + e })
                    if (FindName(name) is RadioButton rb)
                        rb.IsChecked = true;
                if (FindName("ucColorR_" + e) is ElteVex.NumericUpDown r)
                {
                    r.bDoNotTriggerTextChange = true;
                    r.setValue(color[0]);
                    ((ElteVex.NumericUpDown)FindName("ucColorG_" + e)).setValue(color[1]);
                    ((ElteVex.NumericUpDown)FindName("ucColorB_" + e)).setValue(color[2]);
                    ((ElteVex.ColorPicker)FindName("ucColorPicker_" + e)).RGBtoHSL((double)color[0], color[1], color[2]);
                    r.bDoNotTriggerTextChange = false;
                }
            }
        }

        // The colour picker of the chosen effect shows the colour (hue on its ring, the cursor on its place).
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            if (FindName("ucColorPicker_" + (Data.LightEffect)cbEffect.SelectedIndex) is ElteVex.ColorPicker picker)
                picker.RGBtoHSL((double)nR, nG, nB);
        }

        // The lightness slider of the chosen effect: black to the colour's hue to white, at the colour's lightness.
        public void GradientSlider()
        {
            string e = ((Data.LightEffect)cbEffect.SelectedIndex).ToString();
            if (!(FindName("slider_L_" + e) is Slider slider))
                return;
            double H, S, L;
            ElteVex.ColorElements.ToHSL(((ElteVex.NumericUpDown)FindName("ucColorR_" + e)).getValue(),
                ((ElteVex.NumericUpDown)FindName("ucColorG_" + e)).getValue(), ((ElteVex.NumericUpDown)FindName("ucColorB_" + e)).getValue(),
                out H, out S, out L);
            ElteVex.ColorElements hue = ElteVex.ColorElements.FromHSL(H, S, 0.5);
            slider.Background = new LinearGradientBrush(new GradientStopCollection { new GradientStop(Colors.Black, 0),
                new GradientStop(Color.FromRgb(hue.R, hue.G, hue.B), 0.5), new GradientStop(Colors.White, 1) }, 0);
            slider.Value = L;
        }

        // Wave or Ripple: the stored pattern chosen in its list and drawn as a bar with its PATTERN_COUNT colour stops.
        private void ColorPattern_LoadProfile(int iEffect, int PATTERN_COUNT, int PATTERN_CB_INDEX)
        {
            string e = ((Data.LightEffect)iEffect).ToString();
            ((ComboBox)FindName("cbColorPattern_" + e)).SelectedIndex = PATTERN_CB_INDEX;
            LinearGradientBrush brush = new LinearGradientBrush { StartPoint = new Point(0, 0.5), EndPoint = new Point(1, 0.5) };
            for (int i = 0; i < PATTERN_COUNT; i++)
                brush.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[i, 0]),
                    Convert.ToByte(m_setting.SeparateColor[i, 1]), Convert.ToByte(m_setting.SeparateColor[i, 2])), m_setting.SeparateLocation[i] / 100.0));
            ((Rectangle)FindName("rectPattern_" + e)).Fill = brush;
        }
    }
}
