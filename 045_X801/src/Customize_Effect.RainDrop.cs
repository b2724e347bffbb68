/*
 * Handles the rain-drop effect's option radio buttons: the color-swatch choice, brightness and
 * speed. Each handler writes into the m_settings entry at lvEffect.SelectedIndex and enables
 * btnSave. The color handler copies the stored RGB triple of the checked swatch into the
 * m_colorR/G/B pickers, the per-effect iCE color arrays, the HSL parameters and the swatch's
 * templated Rect fill. Every handler indexes arrays with SelectedIndex directly, so lvEffect must
 * have a selection when they run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using X801;
using System.Xml.Serialization;
using System.Windows.Media.Animation;

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        // ========== Radio Button CheckChanged Event ==========
        private void StarsRainDropDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            // Sets the color-picker flag on the instance returned by Lighting.getInstance() before
            // any picker values are loaded below.
            Lighting.getInstance().m_bColorPicker = true;

            m_bRainDropColor = false;
            // Any color-mode change counts as an unsaved edit, so saving is enabled here whether
            // or not a swatch block runs.
            btnSave.IsEnabled = true;

            // Each of the three blocks covers one color group and is entered when either the
            // group's mode button or its swatch is checked, but work happens only when a swatch is
            // checked. The blocks are separate ifs, so if swatches from several groups were
            // checked, later blocks overwrite the pickers, HSL values and the flag set below.
            if (true == RbtnSingle_SkyRainDrop.IsChecked || true == RbtnSingleColor_StarsRainDrop_Sky.IsChecked)
            {
                if (true == RbtnSingleColor_StarsRainDrop_Sky.IsChecked)
                {
                    // Checking the mode button keeps it in step with the chosen swatch; in WPF, a
                    // change of IsChecked to true raises that button's own Checked event.
                    RbtnSingle_SkyRainDrop.IsChecked = true;
                    // RainDrop_Sky holds red, green and blue at indexes 0, 1 and 2; each picker
                    // receives one component.
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2]);

                    // keep current color
                    this.iCEBackgroundColor[this.lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0];
                    this.iCEBackgroundColor[this.lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1];
                    this.iCEBackgroundColor[this.lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2];

                    // Derives hue, saturation and lightness from the same RGB triple so the HSL
                    // controls agree with the RGB pickers.
                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0], m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1], m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2]);
                    // FindName searches the radio button's applied control template for an element
                    // named Rect. The as cast gives null if none is found, so the template must
                    // already be applied.
                    Rectangle r = RbtnSingleColor_StarsRainDrop_Sky.Template.FindName("Rect", RbtnSingleColor_StarsRainDrop_Sky) as Rectangle;
                    // Convert.ToByte throws OverflowException for values outside 0 to 255, so each
                    // stored component must stay in byte range. For example, 200, 100, 0 gives an
                    // orange fill.
                    r.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[0]),
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Sky[2])));
                }
            }

            // The single-color stars swatch writes to iCEColorLevel1, the same slot that the first
            // double-color swatch uses below.
            if (true == RbtnSingle_StarsRainDrop.IsChecked || true == RbtnSingleColor_StarsRainDrop_Stars.IsChecked)
            {
                if (true == RbtnSingleColor_StarsRainDrop_Stars.IsChecked)
                {
                    // Keeps the single-stars mode button checked to match the swatch.
                    RbtnSingle_StarsRainDrop.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2]);

                    // keep current color
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0];
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1];
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2]);
                    Rectangle r = RbtnSingleColor_StarsRainDrop_Stars.Template.FindName("Rect", RbtnSingleColor_StarsRainDrop_Stars) as Rectangle;
                    r.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[0]),
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Single[2])));
                }
            }

            // The double-color group has two swatches. The else-if handles only one per call: 01
            // fills iCEColorLevel1 and 02 fills iCEColorLevel2.
            if (true == RbtnDouble_StarsRainDrop.IsChecked || true == RbtnDoubleColor01_StarsRainDrop.IsChecked || true == RbtnDoubleColor02_StarsRainDrop.IsChecked)
            {
                if (true == RbtnDoubleColor01_StarsRainDrop.IsChecked)
                {
                    RbtnDouble_StarsRainDrop.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2]);

                    // keep current color
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0];
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1];
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2]);
                    Rectangle r = RbtnDoubleColor01_StarsRainDrop.Template.FindName("Rect", RbtnDoubleColor01_StarsRainDrop) as Rectangle;
                    r.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[0]),
                       Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double01[2])));
                }
                else if (true == RbtnDoubleColor02_StarsRainDrop.IsChecked)
                {
                    // Either double swatch re-checks the shared double-mode button.
                    RbtnDouble_StarsRainDrop.IsChecked = true;
                    m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0]);
                    m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1]);
                    m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2]);

                    // keep current color
                    this.iCEColorLevel2[this.lvEffect.SelectedIndex, 0] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0];
                    this.iCEColorLevel2[this.lvEffect.SelectedIndex, 1] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1];
                    this.iCEColorLevel2[this.lvEffect.SelectedIndex, 2] = m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2];

                    SetHSLParamsFromRGB(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1], m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2]);
                    Rectangle r = RbtnDoubleColor02_StarsRainDrop.Template.FindName("Rect", RbtnDoubleColor02_StarsRainDrop) as Rectangle;
                    r.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[0]),
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].RainDrop_Stars_Double02[2])));
                }
            }
        }

        /// <summary>
        /// Maps the checked brightness button to m_settings byteBrightness. Zero is written as a
        /// literal and the other levels use the Brightness_25 to Brightness_100 constants.
        /// </summary>
        private void RainDropBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // A brightness change also counts as an unsaved edit.
            btnSave.IsEnabled = true;

            // The tests are independent ifs in ascending order. If more than one button reads as
            // checked, the last match wins. If none is checked, byteBrightness keeps its previous
            // value.
            if (true == RBtnRainDropBrightness_0.IsChecked)
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            if (true == RBtnRainDropBrightness_25.IsChecked)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            if (true == RBtnRainDropBrightness_50.IsChecked)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            if (true == RBtnRainDropBrightness_75.IsChecked)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            if (true == RBtnRainDropBrightness_100.IsChecked)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }

        /// <summary>
        /// Maps the speed buttons to iSpeed values 14, 20 and 27 for the short, medium and long
        /// buttons. If none is checked, iSpeed is left as it was.
        /// </summary>
        private void RainDropSpeed_Checked(object sender, RoutedEventArgs e)
        {
            // Enables saving even if no speed button matched.
            btnSave.IsEnabled = true;

            // The short button stores the smallest value, 14. A stored 14 is read back as short
            // only by code outside this handler.
            if (true == RbtnSpeedShort_DURATION_RainDrop.IsChecked)
                m_settings[lvEffect.SelectedIndex].iSpeed = 14;
            if (true == RbtnSpeedMedium_DURATION_RainDrop.IsChecked)
                m_settings[lvEffect.SelectedIndex].iSpeed = 20;
            // The long button stores 27, the largest of the three values, and it comes last, so it
            // wins if it reads as checked alongside another button.
            if (true == RbtnSpeedLong_DURATION_RainDrop.IsChecked)
                m_settings[lvEffect.SelectedIndex].iSpeed = 27;
        }
    }
}
