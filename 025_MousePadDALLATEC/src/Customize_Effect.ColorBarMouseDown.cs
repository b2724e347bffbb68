/*
 * Keeps a row of seven color-bar buttons, the per-effect color table in m_settings and the Wave
 * color editor in step with each other. PreviewMouseDown runs when a bar is pressed. It unchecks
 * the bars and copies the pressed bar's brush color into row k of the selected effect's Color
 * table. It then pushes those RGB values into the HSL parameters and the R, G and B input
 * controls, and enables or dims the saturation slider and color picker depending on whether the
 * color is white, black, gray or has a hue. waveColorPatternRBtnColor goes the other way,
 * repainting whichever bar is checked from the current R, G and B control values. PreviewMouseDown
 * needs lvEffect to have a selected effect, waveColorPatternRBtnColor acts only on a bar that is
 * already checked, and the shared Lighting instance receives the picker-enabled flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.Xml.Serialization;

using System.Windows.Media.Animation;
using System.Timers;

using System.Management;
using System.Security.Cryptography;

using WinForms = System.Windows.Forms;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Handles a press on any of the seven bars by comparing sender by reference with
        /// rbbtnColorBar[0] to [6]. A sender matching none of them only gets the unchecking, the
        /// flag reset and the GradientSlider call. Whenever a bar matches, lvEffect.SelectedIndex
        /// must name a valid entry of m_settings, since every branch indexes m_settings with it.
        /// </summary>
        private void PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            int i;
            // The loop bound is the number of children in PatternWaveCanvas, not the length of
            // rbbtnColorBar, so the array must hold at least that many entries. The pressed bar is
            // unchecked along with the rest, and nothing in this method checks it again.
            for (i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                rbbtnColorBar[i].IsChecked = false;
            }
            // Scratch buffer with one slot per bar; each call fills only the slot of the pressed
            // bar, and the array is dropped on return.
            Color[] cColor = new Color[7];
            // Starts from false so that every path leaves the shared flag false unless the case
            // with a hue below sets it to true. This covers a sender that matches no bar and a
            // white, black or gray color.
            Lighting.getInstance().m_bColorPicker = false;
            // Bar 0 maps to row 0 of the selected effect's Color table, where columns 0, 1 and 2
            // hold red, green and blue.
            if (sender == this.rbbtnColorBar[0])
            {
                Brush background = this.rbbtnColorBar[0].Background;
                // Only a solid brush carries one color to read. For any other brush the table row
                // keeps its earlier values, and the steps after this block still run from those
                // stored values.
                if (background is SolidColorBrush)
                {
                    Color color = ((SolidColorBrush)background).Color;
                    String strColor = color.ToString();
                    // Color.ToString yields a color string that ColorConverter parses back to the
                    // same channel values, so cColor[0] carries the brush color. Alpha is dropped
                    // because only R, G and B are copied into the table.
                    cColor[0] = (Color)ColorConverter.ConvertFromString(strColor);
                    // The table is indexed as [bar, channel]; a red channel of 200 is stored as
                    // 200, since the channel is already a byte.
                    this.m_settings[this.lvEffect.SelectedIndex].Color[0, 0] = Convert.ToByte(cColor[0].R);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[0, 1] = Convert.ToByte(cColor[0].G);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[0, 2] = Convert.ToByte(cColor[0].B);
                }

                // Feeds the stored table values, not the brush, to SetHSLParamsFromRGB, so the HSL
                // state follows the table even when the brush was not solid.
                SetHSLParamsFromRGB((int)this.m_settings[this.lvEffect.SelectedIndex].Color[0, 0], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[0, 1], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[0, 2]);

                // Rebuilding the brush from the table with Color.FromRgb makes it fully opaque.
                // For example, a brush of #80FF0000 becomes #FFFF0000 after the press, while the
                // table holds 255, 0, 0.
                this.rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb((byte)this.m_settings[this.lvEffect.SelectedIndex].Color[0, 0], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[0, 1], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[0, 2]));
                // The flag is raised on the R control only, before the three setValue calls, and
                // lowered again at the end of this branch after the enable checks. Any new work on
                // the controls that should see the same flag state belongs inside that span.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[0, 0]);
                ucColorG_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[0, 1]);
                ucColorB_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[0, 2]);
                // Pure white (255, 255, 255) or pure black (0, 0, 0) disables both the saturation
                // slider and the color picker. The test reads the controls back with getValue
                // rather than the table, so it sees whatever setValue left in them.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    Lighting.getInstance().m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    // Any other gray, where R equals G equals B (for example 128, 128, 128), keeps
                    // saturation enabled but dims the picker to 0.3 opacity and clears the
                    // Lighting flag.
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        Lighting.getInstance().m_bColorPicker = false;
                    }
                    else
                    {
                        // A color such as 255, 0, 0 reaches this path, the only one in the method
                        // that sets the shared flag true and shows the picker at full opacity.
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == this.rbbtnColorBar[1])
            {
                // Bar 1 repeats bar 0's steps on row 1 of the Color table. For a solid brush of
                // #FF00FF00, row 1 becomes 0, 255, 0, the slider and picker are both enabled, and
                // the Lighting flag ends true.
                Brush background = this.rbbtnColorBar[1].Background;
                if (background is SolidColorBrush)
                {
                    Color color = ((SolidColorBrush)background).Color;
                    String strColor = color.ToString();
                    cColor[1] = (Color)ColorConverter.ConvertFromString(strColor);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[1, 0] = Convert.ToByte(cColor[1].R);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[1, 1] = Convert.ToByte(cColor[1].G);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[1, 2] = Convert.ToByte(cColor[1].B);
                }

                SetHSLParamsFromRGB((int)this.m_settings[this.lvEffect.SelectedIndex].Color[1, 0], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[1, 1], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[1, 2]);

                this.rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb((byte)this.m_settings[this.lvEffect.SelectedIndex].Color[1, 0], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[1, 1], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[1, 2]));
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[1, 0]);
                ucColorG_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[1, 1]);
                ucColorB_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[1, 2]);
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    Lighting.getInstance().m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        Lighting.getInstance().m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == this.rbbtnColorBar[2])
            {
                // Bar 2 uses row 2. A solid brush of #FFFFFFFF stores 255, 255, 255, which takes
                // the white case and leaves the slider and picker disabled with the flag false.
                Brush background = this.rbbtnColorBar[2].Background;
                if (background is SolidColorBrush)
                {
                    Color color = ((SolidColorBrush)background).Color;
                    String strColor = color.ToString();
                    cColor[2] = (Color)ColorConverter.ConvertFromString(strColor);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[2, 0] = Convert.ToByte(cColor[2].R);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[2, 1] = Convert.ToByte(cColor[2].G);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[2, 2] = Convert.ToByte(cColor[2].B);
                }

                SetHSLParamsFromRGB((int)this.m_settings[this.lvEffect.SelectedIndex].Color[2, 0], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[2, 1], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[2, 2]);

                this.rbbtnColorBar[2].Background = new SolidColorBrush(Color.FromRgb((byte)this.m_settings[this.lvEffect.SelectedIndex].Color[2, 0], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[2, 1], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[2, 2]));
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[2, 0]);
                ucColorG_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[2, 1]);
                ucColorB_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[2, 2]);
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    Lighting.getInstance().m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        Lighting.getInstance().m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == this.rbbtnColorBar[3])
            {
                // Bar 3 uses row 3. A solid brush of #FF404040 stores 64, 64, 64, a gray, so the
                // saturation slider is enabled while the picker stays dimmed at 0.3.
                Brush background = this.rbbtnColorBar[3].Background;
                if (background is SolidColorBrush)
                {
                    Color color = ((SolidColorBrush)background).Color;
                    String strColor = color.ToString();
                    cColor[3] = (Color)ColorConverter.ConvertFromString(strColor);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[3, 0] = Convert.ToByte(cColor[3].R);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[3, 1] = Convert.ToByte(cColor[3].G);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[3, 2] = Convert.ToByte(cColor[3].B);
                }

                SetHSLParamsFromRGB((int)this.m_settings[this.lvEffect.SelectedIndex].Color[3, 0], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[3, 1], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[3, 2]);

                this.rbbtnColorBar[3].Background = new SolidColorBrush(Color.FromRgb((byte)this.m_settings[this.lvEffect.SelectedIndex].Color[3, 0], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[3, 1], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[3, 2]));
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[3, 0]);
                ucColorG_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[3, 1]);
                ucColorB_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[3, 2]);
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    Lighting.getInstance().m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        Lighting.getInstance().m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == this.rbbtnColorBar[4])
            {
                // Bar 4 uses row 4. A brush that is not a SolidColorBrush, such as a gradient,
                // leaves row 4 unchanged, and the bar is then repainted as an opaque solid brush
                // built from the stored values.
                Brush background = this.rbbtnColorBar[4].Background;
                if (background is SolidColorBrush)
                {
                    Color color = ((SolidColorBrush)background).Color;
                    String strColor = color.ToString();
                    cColor[4] = (Color)ColorConverter.ConvertFromString(strColor);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[4, 0] = Convert.ToByte(cColor[4].R);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[4, 1] = Convert.ToByte(cColor[4].G);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[4, 2] = Convert.ToByte(cColor[4].B);
                }

                SetHSLParamsFromRGB((int)this.m_settings[this.lvEffect.SelectedIndex].Color[4, 0], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[4, 1], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[4, 2]);

                this.rbbtnColorBar[4].Background = new SolidColorBrush(Color.FromRgb((byte)this.m_settings[this.lvEffect.SelectedIndex].Color[4, 0], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[4, 1], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[4, 2]));
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[4, 0]);
                ucColorG_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[4, 1]);
                ucColorB_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[4, 2]);
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    Lighting.getInstance().m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        Lighting.getInstance().m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == this.rbbtnColorBar[5])
            {
                // Bar 5 uses row 5. A fully transparent black brush, #00000000, stores 0, 0, 0 and
                // is repainted as opaque black; it takes the black case and disables the slider
                // and picker.
                Brush background = this.rbbtnColorBar[5].Background;
                if (background is SolidColorBrush)
                {
                    Color color = ((SolidColorBrush)background).Color;
                    String strColor = color.ToString();
                    cColor[5] = (Color)ColorConverter.ConvertFromString(strColor);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[5, 0] = Convert.ToByte(cColor[5].R);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[5, 1] = Convert.ToByte(cColor[5].G);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[5, 2] = Convert.ToByte(cColor[5].B);
                }

                SetHSLParamsFromRGB((int)this.m_settings[this.lvEffect.SelectedIndex].Color[5, 0], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[5, 1], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[5, 2]);

                this.rbbtnColorBar[5].Background = new SolidColorBrush(Color.FromRgb((byte)this.m_settings[this.lvEffect.SelectedIndex].Color[5, 0], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[5, 1], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[5, 2]));
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[5, 0]);
                ucColorG_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[5, 1]);
                ucColorB_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[5, 2]);
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    Lighting.getInstance().m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        Lighting.getInstance().m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            else if (sender == this.rbbtnColorBar[6])
            {
                // Bar 6 is the last of the seven and uses row 6, so the Color table must have at
                // least seven rows for this branch to index it.
                Brush background = this.rbbtnColorBar[6].Background;
                if (background is SolidColorBrush)
                {
                    Color color = ((SolidColorBrush)background).Color;
                    String strColor = color.ToString();
                    cColor[6] = (Color)ColorConverter.ConvertFromString(strColor);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[6, 0] = Convert.ToByte(cColor[6].R);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[6, 1] = Convert.ToByte(cColor[6].G);
                    this.m_settings[this.lvEffect.SelectedIndex].Color[6, 2] = Convert.ToByte(cColor[6].B);
                }

                SetHSLParamsFromRGB((int)this.m_settings[this.lvEffect.SelectedIndex].Color[6, 0], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[6, 1], (int)this.m_settings[this.lvEffect.SelectedIndex].Color[6, 2]);

                this.rbbtnColorBar[6].Background = new SolidColorBrush(Color.FromRgb((byte)this.m_settings[this.lvEffect.SelectedIndex].Color[6, 0], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[6, 1], (byte)this.m_settings[this.lvEffect.SelectedIndex].Color[6, 2]));
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[6, 0]);
                ucColorG_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[6, 1]);
                ucColorB_Wave.setValue((byte)m_settings[lvEffect.SelectedIndex].Color[6, 2]);
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.Opacity = 0.3;
                    Lighting.getInstance().m_bColorPicker = false;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.Opacity = 0.3;
                        Lighting.getInstance().m_bColorPicker = false;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.Opacity = 1;
                        Lighting.getInstance().m_bColorPicker = true;
                    }
                }
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            // Runs after every branch and also when no bar matched, by which point the table, HSL
            // parameters and controls have already been updated for the pressed bar.
            GradientSlider();
        }

        /// <summary>
        /// Writes the current R, G and B control values back onto the checked bar, the reverse of
        /// PreviewMouseDown's copy. Only the first checked bar in index order 0 to 6 is repainted,
        /// and nothing changes when no bar is checked. The new brush is opaque, and this method
        /// itself does not write m_settings.
        /// </summary>
        private void waveColorPatternRBtnColor()
        {
            // IsChecked is a nullable bool, so comparing it with true treats both false and null
            // as unchecked.
            if (this.rbbtnColorBar[0].IsChecked == true)
            {
                rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb((byte)ucColorR_Wave.getValue(), (byte)ucColorG_Wave.getValue(), (byte)ucColorB_Wave.getValue()));
            }
            else if (this.rbbtnColorBar[1].IsChecked == true)
            {
                rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb((byte)ucColorR_Wave.getValue(), (byte)ucColorG_Wave.getValue(), (byte)ucColorB_Wave.getValue()));
            }
            else if (this.rbbtnColorBar[2].IsChecked == true)
            {
                rbbtnColorBar[2].Background = new SolidColorBrush(Color.FromRgb((byte)ucColorR_Wave.getValue(), (byte)ucColorG_Wave.getValue(), (byte)ucColorB_Wave.getValue()));
            }
            else if (this.rbbtnColorBar[3].IsChecked == true)
            {
                rbbtnColorBar[3].Background = new SolidColorBrush(Color.FromRgb((byte)ucColorR_Wave.getValue(), (byte)ucColorG_Wave.getValue(), (byte)ucColorB_Wave.getValue()));
            }
            else if (this.rbbtnColorBar[4].IsChecked == true)
            {
                rbbtnColorBar[4].Background = new SolidColorBrush(Color.FromRgb((byte)ucColorR_Wave.getValue(), (byte)ucColorG_Wave.getValue(), (byte)ucColorB_Wave.getValue()));
            }
            else if (this.rbbtnColorBar[5].IsChecked == true)
            {
                rbbtnColorBar[5].Background = new SolidColorBrush(Color.FromRgb((byte)ucColorR_Wave.getValue(), (byte)ucColorG_Wave.getValue(), (byte)ucColorB_Wave.getValue()));
            }
            else if (this.rbbtnColorBar[6].IsChecked == true)
            {
                // Bar 6 is tested last, so if bars 2 and 6 were both checked, only bar 2 would be
                // repainted.
                rbbtnColorBar[6].Background = new SolidColorBrush(Color.FromRgb((byte)ucColorR_Wave.getValue(), (byte)ucColorG_Wave.getValue(), (byte)ucColorB_Wave.getValue()));
            }
        }

        }
}
