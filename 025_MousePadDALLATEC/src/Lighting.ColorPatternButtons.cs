/*
 * Builds and recolours a row of up to seven colour swatches, one radio button each, placed side by
 * side on PatternWaveCanvas for the lighting effect editor. CreateRadioBtn styles, positions,
 * wires and adds the first 2 to 7 buttons of rbbtnColorBar with a fixed palette chosen by iNum,
 * and records how many it set up in the shared count field. FillRadioBtnColor repaints the same
 * buttons from the RGB rows in m_effectInfo.byteSeparateColor and then calls LineBrushSlider.
 * FillDefaultRadioBtnColor shows all seven with the same palette as the seven-colour case. All
 * three methods index rbbtnColorBar directly, so that array must already hold at least as many
 * buttons as the chosen case uses.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>

    public partial class Lighting : UserControl
    {
        #region CreateRadioBtn
        /// <summary>
        /// Lays out the swatch buttons for one colour count: iNum 0 to 5 selects 2 to 7 buttons
        /// (button count = iNum + 2), and any other value lays out nothing. The three byte
        /// parameters are not read by the shown body. Each button becomes visible, gets the shared
        /// style and group, sits at a fixed horizontal offset, gets a palette brush, gets the
        /// PreviewMouseDown handler and is added to PatternWaveCanvas. Any exception ends the
        /// method and is only logged.
        /// </summary>
        void CreateRadioBtn(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            // With no settings loaded the method returns before touching count, cbEffect or any
            // button, so earlier swatches stay as they were.
            if (m_settings.Count() == 0)
            {
                return;
            }
            try
            {
                // count is reset first, so after the switch it holds the number of buttons set up
                // on this call, and stays 0 when iNum falls to the default case.
                count = 0;
                // When nothing is chosen in the effect list, index 5 is selected here so the
                // settings lookup below has a valid index; setting SelectedIndex this way can also
                // raise the combo box's selection-changed handling.
                if (cbEffect.SelectedIndex == -1) //default
                {
                    cbEffect.SelectedIndex = 5;
                }
                // Integer division by 16 keeps the upper four bits of a non-negative pattern byte,
                // for example 0x35 (53) / 16 = 3; an index beyond m_settings throws and is caught
                // below.
                int iType = m_settings[cbEffect.SelectedIndex].iLightPattern / 16; //特效種類
                switch (iNum)
                {
                    // Two swatches: white at x = 0 and dark grey at x = 21.8.
                    case 0: //2色
                        for (int i = 0; i < 2; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            // FindResource throws if the key is not found, which lands in the
                            // catch; "as Style" yields null if the resource is some other type.
                            rbbtnColorBar[i].Style = this.FindResource("RadioBtnStyle_ColorPatten") as Style;
                            // Putting every swatch in one radio group means checking one unchecks
                            // the others, so only one swatch is selected at a time.
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // Each swatch is offset 21.8 units to the right of the previous one,
                            // so button i starts at i * 21.8; for i = 3 that is 65.4.
                            Canvas.SetLeft(rbbtnColorBar[i], i * 21.8);
                            if (i == 0)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0xff));
                            }
                            else if (i == 1)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x4e, 0x4e, 0x4e));
                            }

                            // The handler is attached every time this case runs; it is the point
                            // where a press on a swatch is first seen, before the radio button
                            // handles it.
                            rbbtnColorBar[i].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            // The button becomes a child of PatternWaveCanvas here, which is what
                            // makes it appear and lets Canvas.SetLeft take effect.
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            // Ends at the number of buttons handled, so after this two-colour loop
                            // count is 2.
                            count = i + 1;

                        }
                        break;
                    // Three swatches in three different warm colours.
                    case 1: //3色
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("RadioBtnStyle_ColorPatten") as Style;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            Canvas.SetLeft(rbbtnColorBar[i], i * 21.8);
                            if (i == 0)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFE, 0xBE, 0x3F));
                            }
                            else if (i == 1)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFE, 0x3F, 0x7D));
                            }
                            else if (i == 2)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xF9, 0x1D, 0x1D));
                            }

                            rbbtnColorBar[i].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    // Four swatches whose palette mirrors itself: positions 0 and 3 share one
                    // colour, positions 1 and 2 the other.
                    case 2: //4色
                        for (int i = 0; i < 4; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("RadioBtnStyle_ColorPatten") as Style;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            Canvas.SetLeft(rbbtnColorBar[i], i * 21.8);
                            if (i == 0)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xD1, 0xFE, 0x3F));
                            }
                            else if (i == 1)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x00, 0xDC, 0xFF));
                            }
                            else if (i == 2)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x00, 0xDC, 0xFF));
                            }
                            else if (i == 3)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xD1, 0xFE, 0x3F));
                            }

                            rbbtnColorBar[i].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            // After this four-colour loop count is 4 and the last swatch sits at 3
                            // * 21.8 = 65.4.
                            count = i + 1;
                        }
                        break;
                    // Five swatches alternating two colours, starting and ending on the same one.
                    case 3: //5色
                        for (int i = 0; i < 5; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("RadioBtnStyle_ColorPatten") as Style;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            Canvas.SetLeft(rbbtnColorBar[i], i * 21.8);
                            if (i == 0)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xF1, 0xFF, 0x00));
                            }
                            else if (i == 1)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB5, 0x00));
                            }
                            else if (i == 2)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xF1, 0xFF, 0x00));
                            }
                            else if (i == 3)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB5, 0x00));
                            }
                            else if (i == 4)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xF1, 0xFF, 0x00));
                            }

                            rbbtnColorBar[i].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    // Six swatches in three colours mirrored about the centre, so position i
                    // matches position 5 - i.
                    case 4: //6色
                        for (int i = 0; i < 6; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("RadioBtnStyle_ColorPatten") as Style;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            Canvas.SetLeft(rbbtnColorBar[i], i * 21.8);
                            if (i == 0)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFF, 0x00, 0x91));
                            }
                            else if (i == 1)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x8C, 0x00, 0xFF));
                            }
                            else if (i == 2)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x4B, 0x00, 0xD9));
                            }
                            else if (i == 3)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x4B, 0x00, 0xD9));
                            }
                            else if (i == 4)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x8C, 0x00, 0xFF));
                            }
                            else if (i == 5)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFF, 0x00, 0x91));
                            }

                            rbbtnColorBar[i].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            count = i + 1;
                        }
                        break;
                    // Seven swatches, the largest case; the first and last share the same colour,
                    // and this palette matches FillDefaultRadioBtnColor.
                    case 5: //7色
                        for (int i = 0; i < 7; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = this.FindResource("RadioBtnStyle_ColorPatten") as Style;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            Canvas.SetLeft(rbbtnColorBar[i], i * 21.8);
                            if (i == 0)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFF, 0x00, 0x0D));
                            }
                            else if (i == 1)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFE, 0x00, 0xFF));
                            }
                            else if (i == 2)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x00, 0x06, 0xFF));
                            }
                            else if (i == 3)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x00, 0xFA, 0xFF));
                            }
                            else if (i == 4)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x01, 0xFF, 0x00));
                            }
                            else if (i == 5)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xF6, 0x00));
                            }
                            else if (i == 6)
                            {
                                rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFF, 0x00, 0x0D));
                            }

                            rbbtnColorBar[i].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDown);
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                            // After this loop count is 7 and the last swatch begins at 6 * 21.8 =
                            // 130.8.
                            count = i + 1;
                        }
                        break;
                    // An iNum outside 0 to 5 lays out no buttons and leaves count at 0.
                    default:
                        break;
                }
                return;
            }
            catch (Exception a)
            {
                // A failure partway through a loop leaves the buttons already handled visible and
                // added, while later ones are untouched; only the exception message reaches the
                // debug output.
                OutputDebugString("[ELVAVEL BALTEUS][Lighting][CreaterbBtn] Exception: " + a.Message.ToString());
            }

        }
        #endregion

        #region 根據特效填顏色
        /// <summary>
        /// Repaints the first iNum + 2 swatches (iNum 0 to 5) from the effect's stored colours,
        /// reading row i of byteSeparateColor as red, green and blue for button i. It does not
        /// change style, group, position, handlers or canvas membership, so these stay as earlier
        /// code left them.
        /// </summary>
        void FillRadioBtnColor(int iNum)
        {
            try
            {
                // Set to 0 and not updated in this method, so after it runs count reads 0 whatever
                // iNum was.
                count = 0;
                // Same mapping as CreateRadioBtn: iNum 0 gives 2 colours and iNum 5 gives 7.
                switch (iNum)
                {
                    case 0: //2色
                        for (int i = 0; i < 2; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            // byteSeparateColor needs at least iNum + 2 rows and 3 columns; a row
                            // such as {0x12, 0x34, 0x56} becomes the brush for that swatch, and a
                            // short array throws into the catch.
                            rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(m_effectInfo.byteSeparateColor[i, 0],
                                                                                   m_effectInfo.byteSeparateColor[i, 1],
                                                                                   m_effectInfo.byteSeparateColor[i, 2]));
                        }
                        break;
                    case 1: //3色
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(m_effectInfo.byteSeparateColor[i, 0],
                                                                                   m_effectInfo.byteSeparateColor[i, 1],
                                                                                   m_effectInfo.byteSeparateColor[i, 2]));

                        }
                        break;
                    case 2: //4色
                        for (int i = 0; i < 4; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(m_effectInfo.byteSeparateColor[i, 0],
                                                                                   m_effectInfo.byteSeparateColor[i, 1],
                                                                                   m_effectInfo.byteSeparateColor[i, 2]));
                        }
                        break;
                    case 3: //5色
                        for (int i = 0; i < 5; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(m_effectInfo.byteSeparateColor[i, 0],
                                                                                   m_effectInfo.byteSeparateColor[i, 1],
                                                                                   m_effectInfo.byteSeparateColor[i, 2]));
                        }
                        break;
                    case 4: //6色
                        for (int i = 0; i < 6; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(m_effectInfo.byteSeparateColor[i, 0],
                                                                                   m_effectInfo.byteSeparateColor[i, 1],
                                                                                   m_effectInfo.byteSeparateColor[i, 2]));
                        }
                        break;
                    case 5: //7色
                        for (int i = 0; i < 7; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(m_effectInfo.byteSeparateColor[i, 0],
                                                                                   m_effectInfo.byteSeparateColor[i, 1],
                                                                                   m_effectInfo.byteSeparateColor[i, 2]));
                        }
                        break;
                    // An unknown iNum repaints nothing, yet LineBrushSlider below is still called.
                    default:
                        break;
                }

                // Called only after every swatch in the chosen case was repainted; an exception
                // above skips it.
                LineBrushSlider();
                return;
            }
            catch (Exception a)
            {
                // On failure the swatches already repainted keep their new colours and the rest
                // keep their old ones; the error is only written to debug output.
                OutputDebugString("[ELVAVEL BALTEUS][Lighting][CreaterbBtn] Exception: " + a.Message.ToString());
            }
        }
        #endregion

        #region Default
        /// <summary>
        /// Shows all seven swatches with the fixed seven-colour palette, independent of iNum,
        /// m_settings and m_effectInfo. Unlike CreateRadioBtn it does not set style, group,
        /// position or handlers, does not add buttons to the canvas, and does not change count.
        /// </summary>
        void FillDefaultRadioBtnColor()
        {
            try
            {
                // Always covers seven buttons, so rbbtnColorBar must hold at least seven; a
                // shorter array throws into the catch after the earlier ones were painted.
                for (int i = 0; i < 7; i++)
                {
                    rbbtnColorBar[i].Visibility = Visibility.Visible;
                    // The colours per index match the seven-colour case of CreateRadioBtn, so the
                    // default view and a newly built seven-colour row look the same.
                    if (i == 0)
                    {
                        rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFF, 0x00, 0x0D));
                    }
                    else if (i == 1)
                    {
                        rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFE, 0x00, 0xFF));
                    }
                    else if (i == 2)
                    {
                        rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x00, 0x06, 0xFF));
                    }
                    else if (i == 3)
                    {
                        rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x00, 0xFA, 0xFF));
                    }
                    else if (i == 4)
                    {
                        rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0x01, 0xFF, 0x00));
                    }
                    else if (i == 5)
                    {
                        rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xF6, 0x00));
                    }
                    else if (i == 6)
                    {
                        rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(0xFF, 0x00, 0x0D));
                    }
                }
            }
            catch (Exception a)
            {
                // A failure is only logged, leaving whichever swatches were already repainted in
                // their new colour.
                OutputDebugString("[ELVAVEL BALTEUS][Lighting][DefaultrbBtn] Exception: " + a.Message.ToString());
            }
        } 
        #endregion
    }
}
