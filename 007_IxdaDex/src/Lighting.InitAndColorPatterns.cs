/*
 * Sets up the lighting control's default effect options and gradient swatches, and reloads
 * settings when the control is shown. initstrixKB picks the default radio button for each effect
 * panel and paints six Quicksand color buttons from the RGB rows stored in m_setting.
 * MakeColorPattern_Wave and MakeColorPattern_Ripple apply the templates of five pattern items and
 * create fresh gradient brushes; the Ripple version also fills each brush with stops and puts it
 * on the item's "Rect" element. _IsVisibleChanged reads a profile flag whenever the control
 * becomes visible, then either loads the saved profile or switches to the custom effect.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Timers;
using System.Windows.Media.Animation;
using System.Management;
using System.IO.Compression;

namespace IxdaDex
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Puts every effect panel on its defaults: full brightness, medium speed, single color and
        /// medium width where present. Setting IsChecked to true on a WPF radio button unchecks the
        /// others in its group and raises Checked, so any attached handlers run during this call.
        /// </summary>
        public void initstrixKB()
        {
            // Single color
            RBtnStaticBrightness_100.IsChecked = true;

            // Duration Effect
            RbtnSingle_Breathing.IsChecked = true;
            // Breathing uses the same defaults of full brightness and medium speed.
            RBtnBreathingBrightness_100.IsChecked = true;
            RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;

            RBtnColorCycleBrightness_100.IsChecked = true;
            RbtnSpeedMedium_ColorCycle.IsChecked = true;

            // Wave also gets a width and a direction, with the direction defaulting to right.
            RbtnSingle_Wave.IsChecked = true;
            RBtnWaveBrightness_100.IsChecked = true;
            RbtnSpeedMedium_Wave.IsChecked = true;
            RbtnWidthMedium_Wave.IsChecked = true;
            RbtnDiractionRight_Wave.IsChecked = true;

            RbtnSingle_Ripple.IsChecked = true;
            RBtnRippleBrightness_100.IsChecked = true;
            RbtnSpeedMedium_Ripple.IsChecked = true;
            RbtnWidthMedium_Ripple.IsChecked = true;

            RbtnSingle_Reactive.IsChecked = true;
            RBtnReactiveBrightness_100.IsChecked = true;
            RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;

            // Stars Effect
            RBtnStarryNightBrightness_100.IsChecked = true;
            RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;
            RbtnSingle_StarsStarryNight.IsChecked = true;
            RbtnSingleColor_StarsStarryNight_Sky.IsChecked = true;
            // The sky layer starts off, so only the stars show until the user picks a sky option.
            RbtnOff_SkyStarryNight.IsChecked = true;
            RbtnSingleColor_StarsStarryNight_Stars.IsChecked = true;

            RbtnSingle_Quicksand.IsChecked = true;
            RBtnQuicksandBrightness_100.IsChecked = true;
            RbtnSpeedMedium_Quicksand.IsChecked = true;
            // Quicksand has no single-color default for its swatches; it takes its six colors from
            // the saved rows below.
            RbtnDiractionDown_Quicksand.IsChecked = true;
            // Each row holds red, green and blue at indices 0, 1 and 2, so {255, 128, 0} paints
            // orange. Convert.ToByte throws OverflowException for any value outside 0–255, and a
            // row shorter than three entries throws IndexOutOfRangeException.
            RbtnQuicksand_Color1.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.iColorRow1[0]), Convert.ToByte(m_setting.iColorRow1[1]), Convert.ToByte(m_setting.iColorRow1[2])));
            RbtnQuicksand_Color2.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.iColorRow2[0]), Convert.ToByte(m_setting.iColorRow2[1]), Convert.ToByte(m_setting.iColorRow2[2])));
            RbtnQuicksand_Color3.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.iColorRow3[0]), Convert.ToByte(m_setting.iColorRow3[1]), Convert.ToByte(m_setting.iColorRow3[2])));
            RbtnQuicksand_Color4.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.iColorRow4[0]), Convert.ToByte(m_setting.iColorRow4[1]), Convert.ToByte(m_setting.iColorRow4[2])));
            RbtnQuicksand_Color5.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.iColorRow5[0]), Convert.ToByte(m_setting.iColorRow5[1]), Convert.ToByte(m_setting.iColorRow5[2])));
            RbtnQuicksand_Color6.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.iColorRow6[0]), Convert.ToByte(m_setting.iColorRow6[1]), Convert.ToByte(m_setting.iColorRow6[2])));

            RBtnCurrentBrightness_100.IsChecked = true;
            RbtnSpeedMedium_DURATION_Current.IsChecked = true;
            RbtnSingle_StarsCurrent.IsChecked = true;
            RbtnSingleColor_StarsCurrent_Sky.IsChecked = true;
            RbtnOff_SkyCurrent.IsChecked = true;
            RbtnSingleColor_StarsCurrent_Stars.IsChecked = true;

            RBtnRainDropBrightness_100.IsChecked = true;
            RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;
            RbtnSingle_StarsRainDrop.IsChecked = true;
            RbtnSingleColor_StarsRainDrop_Sky.IsChecked = true;
            RbtnOff_SkyRainDrop.IsChecked = true;
            RbtnSingleColor_StarsRainDrop_Stars.IsChecked = true;
        }

        /// <summary>
        /// Creates the Wave brushes but gives them no gradient stops.
        /// </summary>
        private void MakeColorPattern_Wave()
        {
            cbColorPattern_Wave.BorderBrush = new SolidColorBrush(Colors.Black);
            // ApplyTemplate builds each item's visual tree now, so named template parts can be
            // found before the control has loaded.
            cbColorPattern00_Wave.ApplyTemplate();
            cbColorPattern01_Wave.ApplyTemplate();
            cbColorPattern02_Wave.ApplyTemplate();
            cbColorPattern03_Wave.ApplyTemplate();
            cbColorPattern04_Wave.ApplyTemplate();
            // Replaces every slot of linearBrush with a new brush that has no stops. The array's
            // length is set elsewhere.
            for (int i = 0; i < linearBrush.Length; i++)
                linearBrush[i] = new LinearGradientBrush();
        }

        /// <summary>
        /// Builds the five Ripple swatches. Each one is a gradient brush filled with stops and
        /// assigned to the "Rect" element inside the matching combo item's template.
        /// </summary>
        private void MakeColorPattern_Ripple()
        {
            cbColorPattern_Ripple.BorderBrush = new SolidColorBrush(Colors.Black);
            cbColorPattern00_Ripple.ApplyTemplate();
            cbColorPattern01_Ripple.ApplyTemplate();
            cbColorPattern02_Ripple.ApplyTemplate();
            cbColorPattern03_Ripple.ApplyTemplate();
            cbColorPattern04_Ripple.ApplyTemplate();

            for (int i = 0; i < linearBrush_Ripple.Length; i++)
                linearBrush_Ripple[i] = new LinearGradientBrush();

            // With only one stop at offset 0, the brush paints a solid red.
            linearBrush_Ripple[0].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 0), 0.0));
            // FindName looks up "Rect" in this item's template instance. The as cast gives null if
            // the element is missing or is not a Rectangle, and the null check then leaves the
            // fill unset. The rect field is reused for every item.
            rect = cbColorPattern00_Ripple.Template.FindName("Rect", cbColorPattern00_Ripple) as System.Windows.Shapes.Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[0];

            linearBrush_Ripple[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 0), 0.0));
            // A LinearGradientBrush runs from (0,0) to (1,1) by default, so this red-to-green
            // blend is diagonal.
            linearBrush_Ripple[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(3, 94, 22), 1));
            rect = cbColorPattern01_Ripple.Template.FindName("Rect", cbColorPattern01_Ripple) as System.Windows.Shapes.Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[1];

            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(13, 0, 175), 0.0));
            // Offset 0.28 means the full red is reached 28% of the way along, then it blends to
            // yellow over the remaining 72%.
            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 4, 0), 0.28));
            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 248, 0), 1));
            rect = cbColorPattern02_Ripple.Template.FindName("Rect", cbColorPattern02_Ripple) as System.Windows.Shapes.Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[2];

            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(249, 230, 0), 0.0));
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(112, 25, 107), 0.26));
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(251, 124, 1), 0.48));
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 40, 116), 1));
            rect = cbColorPattern03_Ripple.Template.FindName("Rect", cbColorPattern03_Ripple) as System.Windows.Shapes.Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[3];

            // Seven stops at 0, 0.17, 0.34, 0.51, 0.68, 0.85 and 1. The last gap is 0.15, not
            // 0.17.
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 16), 0.0));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(232, 0, 255), 0.17));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 2, 255), 0.34));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 255, 249), 0.51));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 255, 8), 0.68));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(233, 255, 0), 0.85));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 20, 0), 1));
            rect = cbColorPattern04_Ripple.Template.FindName("Rect", cbColorPattern04_Ripple) as System.Windows.Shapes.Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[4];
        }

        /// <summary>
        /// Handles IsVisibleChanged, so it runs both when the control is shown and when it is
        /// hidden.
        /// </summary>
        private void _IsVisibleChanged(object sender,
      DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool and is true when the control becomes visible. Hiding
                // does nothing.
                if ((bool)e.NewValue)
                {
                    // If the stored value is null, Convert.ToInt32 gives 0, which leads to
                    // LoadProfile. Non-numeric text throws FormatException, which is logged below.
                    int iActive = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect"));
                    // Any value other than 0 or 1 leaves the control unchanged.
                    if (iActive == 0)
                    {
                        LoadProfile();
                    }
                    else if (iActive == 1)
                    {                        
                        // The flag is set before SelectedIndex changes, so it is already true when
                        // any SelectionChanged handler runs.
                        m_bLoadProfile = true;
                        // Index 9 in cbEffect is the entry chosen when the custom-effect flag is
                        // 1.
                        cbEffect.SelectedIndex = 9;
                        Customize_Effect.getInstance().Customize_init();
                    }                 
                }
                else
                {
                    
                }
            }
            catch (Exception oEX)
            {
                // Only the message is logged and nothing is rethrown, so a failure partway through
                // leaves the control as far as it had got.
                OutputDebugString("[CybeLio][Lighting][_IsVisibleChanged] Exception: " + oEX.Message.ToString());
            }
        }
    }
}
