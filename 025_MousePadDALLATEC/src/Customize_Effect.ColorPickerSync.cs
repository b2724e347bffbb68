/*
 * Keeps the colour picker, the three RGB value boxes and the stored colour rows of the selected
 * lighting effect in step, for each effect kind that has its own page. A press or drag on a picker
 * turns the saturation and brightness slider values into RGB through that picker's HSLtoRGB,
 * writes them into the boxes, passes them to SetHSLParamsFromRGB and then calls ReflashUI.
 * ReflashUI fills blank (negative) boxes with defaults and accepts a colour only when its picker Y
 * position lies inside the triangle grid. An accepted colour goes into m_settings and into
 * m_iLastColorR/G/B, which all effect branches share as their fallback. Pressing a saturation
 * slider enables saving and sets a drag flag.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Checks the RGB boxes of the page that matches iWhichEffect of the selected effect entry
        /// and, when they pass, commits them as that entry's colour. Effect kinds other than 0, 1,
        /// 3, 5, 7 and 8 match no branch, but they still reach GradientSlider and enable the save
        /// button. When m_settings is empty it returns at once, so no defaults are written and the
        /// save button keeps its state.
        /// </summary>
        void ReflashUI()
        {
            // 同步回應至 List<SETTING_CE> CE_Settings
            if (m_settings.Count == 0) return;

            // Any exception inside is logged through OutputDebugString, and the method then
            // returns without calling GradientSlider or enabling save. Such exceptions include an
            // index outside m_settings, or Convert.ToByte on a value above 255 or below 0.
            try
            {
                // Receives the picker position that RGBtoHSL returns for the current boxes; only
                // its Y component is checked, against the triangle grid's height.
                Point hsl;

                // Static effect: one colour, kept in row 0 of Color.
                if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 0)
                {
                    // 靜態
                    if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                    {
                        // A negative value in any of the three boxes marks the colour as unset,
                        // and the default then depends on the profile selected on the main page.
                        // For example, with profile index 2 the boxes become 0, 0, 255, and that
                        // triple then passes through the range check below into Color[0, 0..2].
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 1) //亮光黃
                        {
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) //魚池藍
                        {
                            ucColorR_Static.setValue(0);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                        }
                        else
                        {
                            // Every other profile index, including 0 and -1 when nothing is
                            // selected, defaults to 255, 0, 0.
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(0);
                        }
                    }

                    // Maps the triple to a point on the picker so that colours the triangle cannot
                    // show can be refused.
                    hsl = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    // A Y from 0 through TriangleGrid.Height inclusive accepts the colour; both
                    // bounds count as inside.
                    if (hsl.Y >= 0 && hsl.Y <= ucColorPicker_Static.TriangleGrid.Height)
                    {
                        // The accepted colour becomes the shared fallback: every later rejected
                        // input, in this or any other effect branch, reverts to this triple.
                        m_iLastColorR = ucColorR_Static.getValue();
                        m_iLastColorG = ucColorG_Static.getValue();
                        m_iLastColorB = ucColorB_Static.getValue();

                        // Columns 0, 1 and 2 of a Color row hold R, G and B.
                        m_settings[lvEffect.SelectedIndex].Color[0, 0] = m_iLastColorR;
                        m_settings[lvEffect.SelectedIndex].Color[0, 1] = m_iLastColorG;
                        m_settings[lvEffect.SelectedIndex].Color[0, 2] = m_iLastColorB;
                    }
                    else
                    {
                        // Rejected colour: the boxes are put back to the last accepted triple and
                        // the setting is not touched, so Color keeps its previous value.
                        ucColorR_Static.setValue(m_iLastColorR);
                        ucColorG_Static.setValue(m_iLastColorG);
                        ucColorB_Static.setValue(m_iLastColorB);
                    }
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 1)
                {
                    // 明亮
                    if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0)
                    {
                        // Breathing defaults depend on the mode. Single mode uses the same profile
                        // table as Static, and double mode uses a fixed colour for whichever of
                        // its two colour slots is checked.
                        if (RBtnSingle_Breathing.IsChecked == true)
                        {
                            if (MainPage.getInstance().LvProfile.SelectedIndex == 1) //亮光黃
                            {
                                ucColorR_Breathing.setValue(255);
                                ucColorG_Breathing.setValue(0);
                                ucColorB_Breathing.setValue(255);
                            }
                            else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) //魚池藍
                            {
                                ucColorR_Breathing.setValue(0);
                                ucColorG_Breathing.setValue(0);
                                ucColorB_Breathing.setValue(255);
                            }
                            else
                            {
                                ucColorR_Breathing.setValue(255);
                                ucColorG_Breathing.setValue(0);
                                ucColorB_Breathing.setValue(0);
                            }
                        }
                        else if (RBtnDouble_Breathing.IsChecked == true)
                        {
                            // Slot 1 defaults to 255, 0, 0 and slot 2 to 255, 0, 255, whatever the
                            // profile. If neither slot button is checked, the boxes keep their
                            // negative values and go into RGBtoHSL as they are.
                            if (RBtnDoubleColor01_Breathing.IsChecked == true)
                            {
                                ucColorR_Breathing.setValue(255);
                                ucColorG_Breathing.setValue(0);
                                ucColorB_Breathing.setValue(0);
                            }
                            else if (RBtnDoubleColor02_Breathing.IsChecked == true)
                            {
                                ucColorR_Breathing.setValue(255);
                                ucColorG_Breathing.setValue(0);
                                ucColorB_Breathing.setValue(255);
                            }
                        }
                    }

                    // The same range rule as Static decides whether the breathing colour is kept.
                    hsl = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    if (hsl.Y >= 0 && hsl.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                    {
                        // The accepted triple is recorded before the branch on the checked button,
                        // so the fallback updates even if no colour button is checked.
                        m_iLastColorR = ucColorR_Breathing.getValue();
                        m_iLastColorG = ucColorG_Breathing.getValue();
                        m_iLastColorB = ucColorB_Breathing.getValue();

                        // The checked colour button picks the row: single mode writes row 0,
                        // double slot 1 writes row 1 and double slot 2 writes row 2. Each one also
                        // repaints its button, both its Background and the template element named
                        // Rect, so the swatch shows the stored value.
                        if (RBtnSingle_Breathing.IsChecked == true)
                        {
                            // Convert.ToByte throws for values outside 0 to 255. That happens
                            // before the row is written, so an out-of-range triple leaves Color
                            // unchanged and goes to the catch block.
                            RBtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB)));
                            m_settings[lvEffect.SelectedIndex].Color[0, 0] = m_iLastColorR;
                            m_settings[lvEffect.SelectedIndex].Color[0, 1] = m_iLastColorG;
                            m_settings[lvEffect.SelectedIndex].Color[0, 2] = m_iLastColorB;

                            // FindName looks up the element named Rect inside the button's applied
                            // template; the swatch colour is set on that element as well as on
                            // Background.
                            Rectangle rc = RBtnSingleColor_Breathing.Template.FindName("Rect", RBtnSingleColor_Breathing) as Rectangle;
                            rc.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB)));
                        }
                        else if (RBtnDoubleColor01_Breathing.IsChecked == true)
                        {
                            RBtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB)));
                            m_settings[lvEffect.SelectedIndex].Color[1, 0] = m_iLastColorR;
                            m_settings[lvEffect.SelectedIndex].Color[1, 1] = m_iLastColorG;
                            m_settings[lvEffect.SelectedIndex].Color[1, 2] = m_iLastColorB;

                            Rectangle rc = RBtnDoubleColor01_Breathing.Template.FindName("Rect", RBtnDoubleColor01_Breathing) as Rectangle;
                            rc.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB)));
                        }
                        else if (RBtnDoubleColor02_Breathing.IsChecked == true)
                        {
                            RBtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB)));
                            m_settings[lvEffect.SelectedIndex].Color[2, 0] = m_iLastColorR;
                            m_settings[lvEffect.SelectedIndex].Color[2, 1] = m_iLastColorG;
                            m_settings[lvEffect.SelectedIndex].Color[2, 2] = m_iLastColorB;

                            Rectangle rc = RBtnDoubleColor02_Breathing.Template.FindName("Rect", RBtnDoubleColor02_Breathing) as Rectangle;
                            rc.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB)));
                        }
                    }
                    else
                    {
                        // Rejected breathing colour: only the boxes revert, and the button
                        // swatches and Color rows keep their earlier values.
                        ucColorR_Breathing.setValue(m_iLastColorR);
                        ucColorG_Breathing.setValue(m_iLastColorG);
                        ucColorB_Breathing.setValue(m_iLastColorB);
                    }
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 3)
                {
                    // 波浪
                    waveColorPatternRBtnColor();
                    // Unlike the other effects, blank wave boxes are refilled from the last
                    // accepted colour instead of a profile default. This runs after
                    // waveColorPatternRBtnColor.
                    if (ucColorR_Wave.getValue() < 0 || ucColorG_Wave.getValue() < 0 || ucColorB_Wave.getValue() < 0)
                    {
                        ucColorR_Wave.setValue(m_iLastColorR);
                        ucColorG_Wave.setValue(m_iLastColorG);
                        ucColorB_Wave.setValue(m_iLastColorB);
                    }

                    // The range check is the same as in the other branches, against the wave
                    // picker's own grid.
                    hsl = ucColorPicker_Wave.RGBtoHSL(ucColorR_Wave.getValue(), ucColorG_Wave.getValue(), ucColorB_Wave.getValue());
                    if (hsl.Y >= 0 && hsl.Y <= ucColorPicker_Wave.TriangleGrid.Height)
                    {
                        m_iLastColorR = ucColorR_Wave.getValue();
                        m_iLastColorG = ucColorG_Wave.getValue();
                        m_iLastColorB = ucColorB_Wave.getValue();

                        // Copies the colour into the row of each checked button among the first
                        // seven entries of rbbtnColorBar, where the row index equals the bar
                        // index; with bar 3 checked, Color[3, 0..2] gets the triple. rbbtnColorBar
                        // must hold at least seven entries, and Color must have at least seven
                        // rows.
                        for(int e=0; e<7; e++)
                        {
                            if (rbbtnColorBar[e].IsChecked == true)
                            {
                                m_settings[lvEffect.SelectedIndex].Color[e, 0] = m_iLastColorR;
                                m_settings[lvEffect.SelectedIndex].Color[e, 1] = m_iLastColorG;
                                m_settings[lvEffect.SelectedIndex].Color[e, 2] = m_iLastColorB;
                            }
                        }
                    }
                    else
                    {
                        // Rejected wave colour: the boxes revert and no bar row changes.
                        ucColorR_Wave.setValue(m_iLastColorR);
                        ucColorG_Wave.setValue(m_iLastColorG);
                        ucColorB_Wave.setValue(m_iLastColorB);
                    }
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 5)
                {
                    // 彗星
                    if (ucColorR_Comet.getValue() < 0 || ucColorG_Comet.getValue() < 0 || ucColorB_Comet.getValue() < 0)
                    {
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 1) //亮光黃
                        {
                            // Comet uses the same profile defaults as Static: 255, 0, 255 for
                            // index 1, 0, 0, 255 for index 2, and otherwise 255, 0, 0.
                            ucColorR_Comet.setValue(255);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(255);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) //魚池藍
                        {
                            ucColorR_Comet.setValue(0);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(255);
                        }
                        else
                        {
                            ucColorR_Comet.setValue(255);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(0);
                        }
                    }

                    // As with Static, an accepted comet colour is stored only in row 0.
                    hsl = ucColorPicker_Comet.RGBtoHSL(ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                    if (hsl.Y >= 0 && hsl.Y <= ucColorPicker_Comet.TriangleGrid.Height)
                    {
                        m_iLastColorR = ucColorR_Comet.getValue();
                        m_iLastColorG = ucColorG_Comet.getValue();
                        m_iLastColorB = ucColorB_Comet.getValue();

                        m_settings[lvEffect.SelectedIndex].Color[0, 0] = m_iLastColorR;
                        m_settings[lvEffect.SelectedIndex].Color[0, 1] = m_iLastColorG;
                        m_settings[lvEffect.SelectedIndex].Color[0, 2] = m_iLastColorB;
                    }
                    else
                    {
                        ucColorR_Comet.setValue(m_iLastColorR);
                        ucColorG_Comet.setValue(m_iLastColorG);
                        ucColorB_Comet.setValue(m_iLastColorB);
                    }
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 7)
                {
                    // 劃破長空
                    if (ucColorR_Cross.getValue() < 0 || ucColorG_Cross.getValue() < 0 || ucColorB_Cross.getValue() < 0)
                    {
                        // Cross uses the same profile default table as Static and Comet.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 1) //亮光黃
                        {
                            ucColorR_Cross.setValue(255);
                            ucColorG_Cross.setValue(0);
                            ucColorB_Cross.setValue(255);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) //魚池藍
                        {
                            ucColorR_Cross.setValue(0);
                            ucColorG_Cross.setValue(0);
                            ucColorB_Cross.setValue(255);
                        }
                        else
                        {
                            ucColorR_Cross.setValue(255);
                            ucColorG_Cross.setValue(0);
                            ucColorB_Cross.setValue(0);
                        }
                    }

                    // The accepted colour goes to the row picked by the checked cross colour
                    // button below.
                    hsl = ucColorPicker_Cross.RGBtoHSL(ucColorR_Cross.getValue(), ucColorG_Cross.getValue(), ucColorB_Cross.getValue());
                    if (hsl.Y >= 0 && hsl.Y <= ucColorPicker_Cross.TriangleGrid.Height)
                    {
                        m_iLastColorR = ucColorR_Cross.getValue();
                        m_iLastColorG = ucColorG_Cross.getValue();
                        m_iLastColorB = ucColorB_Cross.getValue();

                        // The two cross colour buttons are tested as separate ifs, not else-if, so
                        // if both are checked, rows 0 and 1 both receive the colour. Unlike
                        // Breathing, only Background is repainted here and no template Rect is
                        // touched.
                        if (RbtnColor01_Cross.IsChecked == true)
                        {
                            RbtnColor01_Cross.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB)));
                            m_settings[lvEffect.SelectedIndex].Color[0, 0] = m_iLastColorR;
                            m_settings[lvEffect.SelectedIndex].Color[0, 1] = m_iLastColorG;
                            m_settings[lvEffect.SelectedIndex].Color[0, 2] = m_iLastColorB;
                        }

                        if (RbtnColor02_Cross.IsChecked == true)
                        {
                            RbtnColor02_Cross.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB)));
                            m_settings[lvEffect.SelectedIndex].Color[1, 0] = m_iLastColorR;
                            m_settings[lvEffect.SelectedIndex].Color[1, 1] = m_iLastColorG;
                            m_settings[lvEffect.SelectedIndex].Color[1, 2] = m_iLastColorB;
                        }
                    }
                    else
                    {
                        // Rejected cross colour: the boxes revert and neither row is written.
                        ucColorR_Cross.setValue(m_iLastColorR);
                        ucColorG_Cross.setValue(m_iLastColorG);
                        ucColorB_Cross.setValue(m_iLastColorB);
                    }
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 8)
                {
                    // Effect 8 uses the StarryNight controls and follows the same default table
                    // and range rule as Static.
                    if (ucColorR_StarryNight.getValue() < 0 || ucColorG_StarryNight.getValue() < 0 || ucColorB_StarryNight.getValue() < 0)
                    {
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 1) //亮光黃
                        {
                            ucColorR_StarryNight.setValue(255);
                            ucColorG_StarryNight.setValue(0);
                            ucColorB_StarryNight.setValue(255);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) //魚池藍
                        {
                            ucColorR_StarryNight.setValue(0);
                            ucColorG_StarryNight.setValue(0);
                            ucColorB_StarryNight.setValue(255);
                        }
                        else
                        {
                            ucColorR_StarryNight.setValue(255);
                            ucColorG_StarryNight.setValue(0);
                            ucColorB_StarryNight.setValue(0);
                        }
                    }

                    // The range check is the same, against the StarryNight picker's grid.
                    hsl = ucColorPicker_StarryNight.RGBtoHSL(ucColorR_StarryNight.getValue(), ucColorG_StarryNight.getValue(), ucColorB_StarryNight.getValue());
                    if (hsl.Y >= 0 && hsl.Y <= ucColorPicker_StarryNight.TriangleGrid.Height)
                    {
                        m_iLastColorR = ucColorR_StarryNight.getValue();
                        m_iLastColorG = ucColorG_StarryNight.getValue();
                        m_iLastColorB = ucColorB_StarryNight.getValue();

                        // Row order is the reverse of button order: the Sky button writes row 1
                        // and the Stars button writes row 0. The two checks are independent, so
                        // both rows can be written in one call.
                        if (RbtnSingleColor_Sky_StarsStarryNight.IsChecked == true)
                        {
                            RbtnSingleColor_Sky_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB)));
                            m_settings[lvEffect.SelectedIndex].Color[1, 0] = m_iLastColorR;
                            m_settings[lvEffect.SelectedIndex].Color[1, 1] = m_iLastColorG;
                            m_settings[lvEffect.SelectedIndex].Color[1, 2] = m_iLastColorB;
                        }

                        if (RbtnSingleColor_Stars_StarsStarryNight.IsChecked == true)
                        {
                            RbtnSingleColor_Stars_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB)));
                            m_settings[lvEffect.SelectedIndex].Color[0, 0] = m_iLastColorR;
                            m_settings[lvEffect.SelectedIndex].Color[0, 1] = m_iLastColorG;
                            m_settings[lvEffect.SelectedIndex].Color[0, 2] = m_iLastColorB;
                        }
                    }
                    else
                    {
                        // Rejected StarryNight colour: the boxes revert and both rows keep their
                        // values.
                        ucColorR_StarryNight.setValue(m_iLastColorR);
                        ucColorG_StarryNight.setValue(m_iLastColorG);
                        ucColorB_StarryNight.setValue(m_iLastColorB);
                    }
                }

                // Runs after whichever branch matched, including after a rejected colour that only
                // reverted the boxes. Only then is saving enabled.
                GradientSlider();
                // 開啟儲存按鈕
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // Logs the message and does not rethrow, so the UI keeps whatever partial updates
                // happened before the exception.
                OutputDebugString("[ELVAVEL BALTEUS][CE_ReflashUI] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles a press on a colour picker. The current saturation and brightness slider values
        /// go through that effect's picker HSLtoRGB, the result is written to the RGB boxes and
        /// passed to SetHSLParamsFromRGB, and ReflashUI then checks and stores it. The branch is
        /// chosen by iWhichEffect of the selected entry; sender and e are not read.
        /// </summary>
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Unlike ReflashUI, there is no empty check on m_settings here, so an empty list
                // or no selection makes the indexer throw, and the exception goes to the catch
                // below.
                if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 0)
                {
                    // 靜態設定 色相、飽和度、亮度
                    ColorElements re = ucColorPicker_Static.HSLtoRGB(slider_Saturation_Static.Value, slider_Brightness_Static.Value);
                    // If the components are fractional, Convert.ToInt32 rounds each one to the
                    // nearest integer, with halves going to even, so 127.5 becomes 128 and 126.5
                    // becomes 126.
                    ucColorR_Static.setValue(Convert.ToInt32(re.R));
                    ucColorG_Static.setValue(Convert.ToInt32(re.G));
                    ucColorB_Static.setValue(Convert.ToInt32(re.B));

                    // Passes the same rounded values on, so the HSL controls match what the boxes
                    // show. This runs before ReflashUI, which may still reject the colour and put
                    // the boxes back.
                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 1)
                {
                    // 明亮
                    ColorElements re = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brightness_Breathing.Value);
                    ucColorR_Breathing.setValue(Convert.ToInt32(re.R));
                    ucColorG_Breathing.setValue(Convert.ToInt32(re.G));
                    ucColorB_Breathing.setValue(Convert.ToInt32(re.B));

                    // Each branch repeats the Static steps with its own picker, sliders and boxes;
                    // only the controls differ.
                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 3)
                {
                    // 波浪
                    ColorElements re = ucColorPicker_Wave.HSLtoRGB(slider_Saturation_Wave.Value, slider_Brightness_Wave.Value);
                    ucColorR_Wave.setValue(Convert.ToInt32(re.R));
                    ucColorG_Wave.setValue(Convert.ToInt32(re.G));
                    ucColorB_Wave.setValue(Convert.ToInt32(re.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 5)
                {
                    // 彗星
                    ColorElements re = ucColorPicker_Comet.HSLtoRGB(slider_Saturation_Comet.Value, slider_Brightness_Comet.Value);
                    ucColorR_Comet.setValue(Convert.ToInt32(re.R));
                    ucColorG_Comet.setValue(Convert.ToInt32(re.G));
                    ucColorB_Comet.setValue(Convert.ToInt32(re.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 7)
                {
                    // 劃破長空
                    ColorElements re = ucColorPicker_Cross.HSLtoRGB(slider_Saturation_Cross.Value, slider_Brightness_Cross.Value);
                    ucColorR_Cross.setValue(Convert.ToInt32(re.R));
                    ucColorG_Cross.setValue(Convert.ToInt32(re.G));
                    ucColorB_Cross.setValue(Convert.ToInt32(re.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 8)
                {
                    // Effect 8 reads the StarryNight sliders and picker.
                    ColorElements re = ucColorPicker_StarryNight.HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brightness_StarryNight.Value);
                    ucColorR_StarryNight.setValue(Convert.ToInt32(re.R));
                    ucColorG_StarryNight.setValue(Convert.ToInt32(re.G));
                    ucColorB_StarryNight.setValue(Convert.ToInt32(re.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }

                // Called after the boxes are set so that the checks and storage see the new
                // values. For effect kinds without a branch, it still runs and enables saving.
                ReflashUI();
            }
            catch (Exception ex)
            {
                // Logged and swallowed, like ReflashUI's own failures.
                OutputDebugString("[ELVAVEL BALTEUS][CE_OnMouseLeftButtonDown_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Drag counterpart of OnMouseLeftButtonDown. As a Preview (tunnelling) event it is raised
        /// before child elements see the move, and while the left button is held it repeats the
        /// same per-effect conversion and the ReflashUI call on every move.
        /// </summary>
        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Plain hovering is ignored; without this check, moving across the picker with no
                // button held would overwrite the colour and enable saving.
                if (e.LeftButton != MouseButtonState.Pressed) return;

                // Each branch below matches the press handler step for step, so any change to one
                // handler's per-effect code should be made in both.
                if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 0)
                {
                    // 靜態設定 色相、飽和度、亮度
                    ColorElements re = ucColorPicker_Static.HSLtoRGB(slider_Saturation_Static.Value, slider_Brightness_Static.Value);
                    ucColorR_Static.setValue(Convert.ToInt32(re.R));
                    ucColorG_Static.setValue(Convert.ToInt32(re.G));
                    ucColorB_Static.setValue(Convert.ToInt32(re.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 1)
                {
                    // 明亮
                    ColorElements re = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brightness_Breathing.Value);
                    ucColorR_Breathing.setValue(Convert.ToInt32(re.R));
                    ucColorG_Breathing.setValue(Convert.ToInt32(re.G));
                    ucColorB_Breathing.setValue(Convert.ToInt32(re.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 3)
                {
                    // 波浪
                    ColorElements re = ucColorPicker_Wave.HSLtoRGB(slider_Saturation_Wave.Value, slider_Brightness_Wave.Value);
                    ucColorR_Wave.setValue(Convert.ToInt32(re.R));
                    ucColorG_Wave.setValue(Convert.ToInt32(re.G));
                    ucColorB_Wave.setValue(Convert.ToInt32(re.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 5)
                {
                    // 彗星
                    ColorElements re = ucColorPicker_Comet.HSLtoRGB(slider_Saturation_Comet.Value, slider_Brightness_Comet.Value);
                    ucColorR_Comet.setValue(Convert.ToInt32(re.R));
                    ucColorG_Comet.setValue(Convert.ToInt32(re.G));
                    ucColorB_Comet.setValue(Convert.ToInt32(re.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 7)
                {
                    // 劃破長空
                    ColorElements re = ucColorPicker_Cross.HSLtoRGB(slider_Saturation_Cross.Value, slider_Brightness_Cross.Value);
                    ucColorR_Cross.setValue(Convert.ToInt32(re.R));
                    ucColorG_Cross.setValue(Convert.ToInt32(re.G));
                    ucColorB_Cross.setValue(Convert.ToInt32(re.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }
                else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 8)
                {
                    ColorElements re = ucColorPicker_StarryNight.HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brightness_StarryNight.Value);
                    ucColorR_StarryNight.setValue(Convert.ToInt32(re.R));
                    ucColorG_StarryNight.setValue(Convert.ToInt32(re.G));
                    ucColorB_StarryNight.setValue(Convert.ToInt32(re.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(re.R), Convert.ToInt32(re.G), Convert.ToInt32(re.B));
                }

                // Runs on every qualifying move, so every drag step is checked and, if accepted,
                // stored in m_settings at once.
                ReflashUI();
            }
            catch (Exception ex)
            {
                // Logged and swallowed so that a failing move does not stop later moves from being
                // handled.
                OutputDebugString("[ELVAVEL BALTEUS][CE_OnPreviewMouseMove_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Pressing a saturation slider counts as an edit, so saving is enabled even before the
        /// slider value changes.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 開啟儲存按鈕
            BtnSave.IsEnabled = true;

            // Marks a slider drag in progress until slider_S_PreviewMouseLeftButtonUp clears it.
            m_sliderS_LMouseDown = true;
        }
        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Cleared on release without touching the save button, which stays enabled.
            m_sliderS_LMouseDown = false;
        }
    }
}
