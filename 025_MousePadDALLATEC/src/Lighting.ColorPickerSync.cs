/*
 * Keeps each lighting effect's R/G/B entry controls, its colour picker and the colour rows of the
 * selected entry in m_settings in step. Clicks and left-button drags on a picker convert the
 * effect's saturation and brightness slider values into RGB through that effect's picker, write
 * the result into the R/G/B controls and call SetHSLParamsFromRGB, then hand over to ReflashUI.
 * ReflashUI reads the controls back, fills in a default colour when any channel is negative, and
 * accepts the colour only if its picker point lies vertically inside the picker triangle. An
 * accepted colour goes into m_iLastColorR/G/B and into the settings' Color rows; a rejected one is
 * replaced in the controls by the last accepted colour. The three m_iLastColor fields are shared
 * by every effect, so the fallback can be a colour accepted while another effect was active.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using Control = System.Windows.Controls.Control;
using Label = System.Windows.Controls.Label;
using System.Resources;

namespace MousePad_DALLATEC
{
    public partial class Lighting : UserControl
    {
        // Change UI
        private void ReflashUI()
        {
            // With no settings loaded there is no entry for cbEffect.SelectedIndex to index, so
            // the method leaves the controls and the save button untouched.
            if (m_settings.Count() <= 0)
            {
                return;
            }
            // Any exception in the block, such as Convert.ToByte rejecting a value outside 0–255,
            // is caught below and only logged, so the rest of the refresh (GradientSlider and
            // enabling save) is skipped.
            try
            {
                // pt receives the picker coordinates RGBtoHSL returns for the current colour; only
                // its Y is checked against the triangle height.
                System.Windows.Point pt;
                // fillColor is reused by the effects whose colour-slot radio buttons show their
                // colour as a background brush.
                System.Windows.Media.Color fillColor;

                // Static Mode
                if (m_settings[cbEffect.SelectedIndex].iWhichEffect == 0)
                {
                    // A negative channel marks the controls as not yet holding a colour, so a
                    // whole default triple is written before the conversion below. Example: with
                    // profile index 2 selected and R reading -1, the controls become (0, 0, 255).
                    if ((ucColorR_Static.getValue() < 0) || (ucColorG_Static.getValue() < 0) || (ucColorB_Static.getValue() < 0))
                    {
                        // The default depends on the selected row of MainPage's LvProfile list:
                        // index 1 gives (255, 0, 255), index 2 gives (0, 0, 255), and any other
                        // index gives (255, 0, 0).
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                        {
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                        {
                            ucColorR_Static.setValue(0);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                        }
                        else
                        {
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(0);
                        }
                    }

                    // The colour is mapped to picker coordinates only to test whether it can be
                    // shown on the triangle; the returned point is not used after the test.
                    pt = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    // The colour is accepted only when 0 <= pt.Y <= TriangleGrid.Height. Example:
                    // with a grid height of 200, a Y of 150 is accepted, while 210 or -5 sends the
                    // controls back to the last accepted colour.
                    if ((0 <= pt.Y) && (pt.Y <= ucColorPicker_Static.TriangleGrid.Height))
                    {
                        // Recording the accepted colour here makes it the fallback for the next
                        // rejected value, whichever effect is active then.
                        m_iLastColorR = ucColorR_Static.getValue();
                        m_iLastColorG = ucColorG_Static.getValue();
                        m_iLastColorB = ucColorB_Static.getValue();

                        // Static mode keeps its single colour in row 0 of the entry's Color array,
                        // with columns 0, 1 and 2 holding R, G and B.
                        m_settings[cbEffect.SelectedIndex].Color[0, 0] = m_iLastColorR;
                        m_settings[cbEffect.SelectedIndex].Color[0, 1] = m_iLastColorG;
                        m_settings[cbEffect.SelectedIndex].Color[0, 2] = m_iLastColorB;
                    }
                    else
                    {
                        // Restoring the controls discards the out-of-range value; the settings
                        // array keeps the colour it last stored.
                        ucColorR_Static.setValue(m_iLastColorR);
                        ucColorG_Static.setValue(m_iLastColorG);
                        ucColorB_Static.setValue(m_iLastColorB);
                    }
                }
                // Breathing Mode
                else if (m_settings[cbEffect.SelectedIndex].iWhichEffect == 1)
                {
                    // Breathing defaults depend on which colour slot is being edited, so the check
                    // branches on the single/double radio buttons before choosing a triple.
                    if ((ucColorR_Breathing.getValue() < 0) || (ucColorG_Breathing.getValue() < 0) || (ucColorB_Breathing.getValue() < 0))
                    {
                        // In single-colour mode the same profile-based defaults as Static mode
                        // apply.
                        if (RBtnSingle_Breathing.IsChecked == true)
                        {
                            if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                            {
                                ucColorR_Breathing.setValue(255);
                                ucColorG_Breathing.setValue(0);
                                ucColorB_Breathing.setValue(255);
                            }
                            else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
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
                            // The first of the two double-mode colours uses the profile-based
                            // defaults.
                            if (RBtnDoubleColor01_Breathing.IsChecked == true)
                            {
                                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                                {
                                    ucColorR_Breathing.setValue(255);
                                    ucColorG_Breathing.setValue(0);
                                    ucColorB_Breathing.setValue(255);
                                }
                                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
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
                            else if (RBtnDoubleColor02_Breathing.IsChecked == true)
                            {
                                // The second double-mode colour defaults to (255, 0, 255) whatever
                                // profile is selected. If neither single nor double mode is
                                // checked, no default is written.
                                ucColorR_Breathing.setValue(255);
                                ucColorG_Breathing.setValue(0);
                                ucColorB_Breathing.setValue(255);
                            }
                        }
                    }

                    // Same triangle test as Static mode, but done on the Breathing picker and its
                    // controls.
                    pt = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    if ((0 <= pt.Y) && (pt.Y <= ucColorPicker_Breathing.TriangleGrid.Height))
                    {
                        m_iLastColorR = ucColorR_Breathing.getValue();
                        m_iLastColorG = ucColorG_Breathing.getValue();
                        m_iLastColorB = ucColorB_Breathing.getValue();

                        // The checked slot chooses both the button that shows the colour and the
                        // Color row that stores it: single uses row 0, first double colour row 1,
                        // second double colour row 2. The else-if chain writes at most one row per
                        // refresh.
                        if (RBtnSingle_Breathing.IsChecked == true)
                        {
                            // Convert.ToByte accepts only 0–255, so each accepted channel must
                            // already lie in that range before it becomes the brush colour.
                            fillColor = System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB));
                            RBtnSingleColor_Breathing.Background = new SolidColorBrush(fillColor);

                            m_settings[cbEffect.SelectedIndex].Color[0, 0] = m_iLastColorR;
                            m_settings[cbEffect.SelectedIndex].Color[0, 1] = m_iLastColorG;
                            m_settings[cbEffect.SelectedIndex].Color[0, 2] = m_iLastColorB;
                        }
                        else if (RBtnDoubleColor01_Breathing.IsChecked == true)
                        {
                            // The first double colour's button is repainted so the slot shows what
                            // is now stored in row 1.
                            fillColor = System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB));
                            RBtnDoubleColor01_Breathing.Background = new SolidColorBrush(fillColor);

                            m_settings[cbEffect.SelectedIndex].Color[1, 0] = m_iLastColorR;
                            m_settings[cbEffect.SelectedIndex].Color[1, 1] = m_iLastColorG;
                            m_settings[cbEffect.SelectedIndex].Color[1, 2] = m_iLastColorB;
                        }
                        else if (RBtnDoubleColor02_Breathing.IsChecked == true)
                        {
                            // The second double colour is repainted and stored in row 2.
                            fillColor = System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB));
                            RBtnDoubleColor02_Breathing.Background = new SolidColorBrush(fillColor);

                            m_settings[cbEffect.SelectedIndex].Color[2, 0] = m_iLastColorR;
                            m_settings[cbEffect.SelectedIndex].Color[2, 1] = m_iLastColorG;
                            m_settings[cbEffect.SelectedIndex].Color[2, 2] = m_iLastColorB;
                        }
                    }
                    else
                    {
                        // On rejection the Breathing controls go back to the last accepted colour,
                        // and no button or row is changed.
                        ucColorR_Breathing.setValue(m_iLastColorR);
                        ucColorG_Breathing.setValue(m_iLastColorG);
                        ucColorB_Breathing.setValue(m_iLastColorB);
                    }
                }
                // Wave mode
                else if (m_settings[cbEffect.SelectedIndex].iWhichEffect == 3)
                {
                    // waveColorPatternRBtnColor runs before the negative-value check, so it sees
                    // the controls as they are before any fallback is applied.
                    waveColorPatternRBtnColor();

                    // Unlike the other effects, Wave has no profile-based default: negative
                    // channels are replaced by the last accepted colour, which may come from
                    // another effect.
                    if ((ucColorR_Wave.getValue() < 0) || (ucColorG_Wave.getValue() < 0) || (ucColorB_Wave.getValue() < 0))
                    {
                        ucColorR_Wave.setValue(m_iLastColorR);
                        ucColorG_Wave.setValue(m_iLastColorG);
                        ucColorB_Wave.setValue(m_iLastColorB);
                    }

                    // Same triangle test, done on the Wave picker.
                    pt = ucColorPicker_Wave.RGBtoHSL(ucColorR_Wave.getValue(), ucColorG_Wave.getValue(), ucColorB_Wave.getValue());
                    if ((0 <= pt.Y) && (pt.Y <= ucColorPicker_Wave.TriangleGrid.Height))
                    {
                        m_iLastColorR = ucColorR_Wave.getValue();
                        m_iLastColorG = ucColorG_Wave.getValue();
                        m_iLastColorB = ucColorB_Wave.getValue();

                        // Wave stores its colour in row 0 only.
                        m_settings[cbEffect.SelectedIndex].Color[0, 0] = m_iLastColorR;
                        m_settings[cbEffect.SelectedIndex].Color[0, 1] = m_iLastColorG;
                        m_settings[cbEffect.SelectedIndex].Color[0, 2] = m_iLastColorB;
                    }
                    else
                    {
                        // A rejected Wave colour reverts to the shared last accepted colour.
                        ucColorR_Wave.setValue(m_iLastColorR);
                        ucColorG_Wave.setValue(m_iLastColorG);
                        ucColorB_Wave.setValue(m_iLastColorB);
                    }
                }
                // COMET mode
                else if (m_settings[cbEffect.SelectedIndex].iWhichEffect == 5)
                {
                    // Comet uses the same profile-based defaults as Static mode.
                    if ((ucColorR_Comet.getValue() < 0) || (ucColorG_Comet.getValue() < 0) || (ucColorB_Comet.getValue() < 0))
                    {
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                        {
                            ucColorR_Comet.setValue(255);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(255);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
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

                    // Same triangle test, done on the Comet picker.
                    pt = ucColorPicker_Comet.RGBtoHSL(ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                    if ((0 <= pt.Y) && (pt.Y <= ucColorPicker_Comet.TriangleGrid.Height))
                    {
                        m_iLastColorR = ucColorR_Comet.getValue();
                        m_iLastColorG = ucColorG_Comet.getValue();
                        m_iLastColorB = ucColorB_Comet.getValue();

                        // Comet stores its colour in row 0.
                        m_settings[cbEffect.SelectedIndex].Color[0, 0] = m_iLastColorR;
                        m_settings[cbEffect.SelectedIndex].Color[0, 1] = m_iLastColorG;
                        m_settings[cbEffect.SelectedIndex].Color[0, 2] = m_iLastColorB;
                    }
                    else
                    {
                        // A rejected Comet colour reverts the controls to the last accepted
                        // colour.
                        ucColorR_Comet.setValue(m_iLastColorR);
                        ucColorG_Comet.setValue(m_iLastColorG);
                        ucColorB_Comet.setValue(m_iLastColorB);
                    }
                }
                // Cross mode
                else if (m_settings[cbEffect.SelectedIndex].iWhichEffect == 7)
                {
                    // Cross uses the same profile-based defaults as Static mode.
                    if ((ucColorR_Cross.getValue() < 0) || (ucColorG_Cross.getValue() < 0) || (ucColorB_Cross.getValue() < 0))
                    {
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                        {
                            ucColorR_Cross.setValue(255);
                            ucColorG_Cross.setValue(0);
                            ucColorB_Cross.setValue(255);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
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

                    // Same triangle test, done on the Cross picker.
                    pt = ucColorPicker_Cross.RGBtoHSL(ucColorR_Cross.getValue(), ucColorG_Cross.getValue(), ucColorB_Cross.getValue());
                    if ((0 <= pt.Y) && (pt.Y <= ucColorPicker_Cross.TriangleGrid.Height))
                    {
                        m_iLastColorR = ucColorR_Cross.getValue();
                        m_iLastColorG = ucColorG_Cross.getValue();
                        m_iLastColorB = ucColorB_Cross.getValue();

                        // The two Cross slot checks are separate ifs rather than an else-if chain,
                        // so each checked button is repainted and its row written. The first slot
                        // maps to row 0.
                        if (RbtnColor01_Cross.IsChecked == true)
                        {
                            fillColor = System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB));
                            RbtnColor01_Cross.Background = new SolidColorBrush(fillColor);

                            m_settings[cbEffect.SelectedIndex].Color[0, 0] = m_iLastColorR;
                            m_settings[cbEffect.SelectedIndex].Color[0, 1] = m_iLastColorG;
                            m_settings[cbEffect.SelectedIndex].Color[0, 2] = m_iLastColorB;
                        }

                        // The second Cross slot maps to row 1 of the Color array.
                        if (RbtnColor02_Cross.IsChecked == true)
                        {
                            fillColor = System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB));
                            RbtnColor02_Cross.Background = new SolidColorBrush(fillColor);

                            m_settings[cbEffect.SelectedIndex].Color[1, 0] = m_iLastColorR;
                            m_settings[cbEffect.SelectedIndex].Color[1, 1] = m_iLastColorG;
                            m_settings[cbEffect.SelectedIndex].Color[1, 2] = m_iLastColorB;
                        }
                    }
                    else
                    {
                        // A rejected Cross colour reverts the controls to the last accepted
                        // colour.
                        ucColorR_Cross.setValue(m_iLastColorR);
                        ucColorG_Cross.setValue(m_iLastColorG);
                        ucColorB_Cross.setValue(m_iLastColorB);
                    }
                }
                // Starry Night mode
                else if (m_settings[cbEffect.SelectedIndex].iWhichEffect == 8)
                {
                    // Starry Night uses the same profile-based defaults as Static mode.
                    if ((ucColorR_StarryNight.getValue() < 0) || (ucColorG_StarryNight.getValue() < 0) || (ucColorB_StarryNight.getValue() < 0))
                    {
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                        {
                            ucColorR_StarryNight.setValue(255);
                            ucColorG_StarryNight.setValue(0);
                            ucColorB_StarryNight.setValue(255);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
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

                    // Same triangle test, done on the Starry Night picker.
                    pt = ucColorPicker_StarryNight.RGBtoHSL(ucColorR_StarryNight.getValue(), ucColorG_StarryNight.getValue(), ucColorB_StarryNight.getValue());
                    if ((0 <= pt.Y) && (pt.Y <= ucColorPicker_StarryNight.TriangleGrid.Height))
                    {
                        m_iLastColorR = ucColorR_StarryNight.getValue();
                        m_iLastColorG = ucColorG_StarryNight.getValue();
                        m_iLastColorB = ucColorB_StarryNight.getValue();

                        // The sky slot is stored in row 1 and the stars slot in row 0. Both checks
                        // are independent ifs, as in Cross mode.
                        if (RbtnSingleColor_Sky_StarsStarryNight.IsChecked == true)
                        {
                            fillColor = System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB));
                            RbtnSingleColor_Sky_StarsStarryNight.Background = new SolidColorBrush(fillColor);

                            m_settings[cbEffect.SelectedIndex].Color[1, 0] = m_iLastColorR;
                            m_settings[cbEffect.SelectedIndex].Color[1, 1] = m_iLastColorG;
                            m_settings[cbEffect.SelectedIndex].Color[1, 2] = m_iLastColorB;
                        }

                        // The stars slot writes row 0 of the Color array.
                        if (RbtnSingleColor_Stars_StarsStarryNight.IsChecked == true)
                        {
                            fillColor = System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR), Convert.ToByte(m_iLastColorG), Convert.ToByte(m_iLastColorB));
                            RbtnSingleColor_Stars_StarsStarryNight.Background = new SolidColorBrush(fillColor);

                            m_settings[cbEffect.SelectedIndex].Color[0, 0] = m_iLastColorR;
                            m_settings[cbEffect.SelectedIndex].Color[0, 1] = m_iLastColorG;
                            m_settings[cbEffect.SelectedIndex].Color[0, 2] = m_iLastColorB;
                        }
                    }
                    else
                    {
                        // A rejected Starry Night colour reverts the controls to the last accepted
                        // colour.
                        ucColorR_StarryNight.setValue(m_iLastColorR);
                        ucColorG_StarryNight.setValue(m_iLastColorG);
                        ucColorB_StarryNight.setValue(m_iLastColorB);
                    }
                }
                // GradientSlider runs after every effect branch, including effect values not
                // handled above, and so does enabling save.
                GradientSlider();
                // Any refresh that gets this far marks the settings as changed, even when the
                // colour was rejected and rolled back.
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // Failures are only written to the debug output, and the UI is left in whatever
                // state the exception interrupted.
                OutputDebugString("[ELVAVEL BALTEUS][Lighting_ReflashUI] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles a click on a picker. It selects the effect by cbEffect.SelectedIndex, while
        /// ReflashUI selects it by the stored iWhichEffect of the same entry. Indices 0, 1, 3, 5, 7
        /// and 8 are handled; any other index only runs ReflashUI.
        /// </summary>
        private void OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // m_bUsingPicker stays true while the controls and HSL parameters are updated from
                // the picker, and is cleared before ReflashUI runs.
                m_bUsingPicker = true;

                // Static mode
                if (cbEffect.SelectedIndex == 0)
                {
                    // The active picker turns the current saturation and brightness slider values
                    // into an RGB triple.
                    ColorElements rgbColor = ucColorPicker_Static.HSLtoRGB(slider_Saturation_Static.Value, slider_Brightness_Static.Value);
                    // Each channel is converted to int before being written to its control, so
                    // ReflashUI later reads the same integer values back.
                    ucColorR_Static.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_Static.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_Static.setValue(Convert.ToInt32(rgbColor.B));

                    // SetHSLParamsFromRGB gets the same triple that was just written to the
                    // controls, which keeps the HSL parameters in step with them.
                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // Breathing mode
                else if (cbEffect.SelectedIndex == 1)
                {
                    ColorElements rgbColor = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brightness_Breathing.Value);
                    ucColorR_Breathing.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_Breathing.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_Breathing.setValue(Convert.ToInt32(rgbColor.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // Wave mode
                else if (cbEffect.SelectedIndex == 3)
                {
                    // Wave follows the same slider-to-RGB path as Static mode, using its own
                    // picker and sliders.
                    ColorElements rgbColor = ucColorPicker_Wave.HSLtoRGB(slider_Saturation_Wave.Value, slider_Brightness_Wave.Value);
                    ucColorR_Wave.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_Wave.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_Wave.setValue(Convert.ToInt32(rgbColor.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // Comet mode
                else if (cbEffect.SelectedIndex == 5)
                {
                    // Comet follows the same slider-to-RGB path with its own picker and sliders.
                    ColorElements rgbColor = ucColorPicker_Comet.HSLtoRGB(slider_Saturation_Comet.Value, slider_Brightness_Comet.Value);
                    ucColorR_Comet.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_Comet.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_Comet.setValue(Convert.ToInt32(rgbColor.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // Cross mode
                else if (cbEffect.SelectedIndex == 7)
                {
                    // Cross follows the same path; which Cross slot receives the colour is decided
                    // later, in ReflashUI.
                    ColorElements rgbColor = ucColorPicker_Cross.HSLtoRGB(slider_Saturation_Cross.Value, slider_Brightness_Cross.Value);
                    ucColorR_Cross.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_Cross.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_Cross.setValue(Convert.ToInt32(rgbColor.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // Starry Night mode
                else if (cbEffect.SelectedIndex == 8)
                {
                    // Starry Night follows the same path; its sky and stars slots are also
                    // resolved in ReflashUI.
                    ColorElements rgbColor = ucColorPicker_StarryNight.HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brightness_StarryNight.Value);
                    ucColorR_StarryNight.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_StarryNight.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_StarryNight.setValue(Convert.ToInt32(rgbColor.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // The flag is cleared before the refresh, so ReflashUI runs with m_bUsingPicker
                // false.
                m_bUsingPicker = false;
                // ReflashUI validates the new controls against the triangle, stores the colour in
                // settings and enables save.
                ReflashUI();
            }
            catch (Exception ex)
            {
                // An exception here skips both clearing m_bUsingPicker and the refresh.
                OutputDebugString("[ELVAVEL BALTEUS][OnMouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Repeats the click handler's update on every mouse move while the left button is held, so
        /// dragging across the picker keeps updating the colour.
        /// </summary>
        private void OnPreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Moves without the left button pressed are ignored, so hovering changes nothing.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                // Raised for the duration of this update, as in the click handler.
                m_bUsingPicker = true;

                // Static mode
                if (cbEffect.SelectedIndex == 0)
                {
                    // The same slider-to-RGB conversion as on click, repeated on each drag step.
                    ColorElements rgbColor = ucColorPicker_Static.HSLtoRGB(slider_Saturation_Static.Value, slider_Brightness_Static.Value);
                    ucColorR_Static.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_Static.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_Static.setValue(Convert.ToInt32(rgbColor.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // Breathing mode
                else if (cbEffect.SelectedIndex == 1)
                {
                    ColorElements rgbColor = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brightness_Breathing.Value);
                    ucColorR_Breathing.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_Breathing.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_Breathing.setValue(Convert.ToInt32(rgbColor.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // Wave mode
                else if (cbEffect.SelectedIndex == 3)
                {
                    ColorElements rgbColor = ucColorPicker_Wave.HSLtoRGB(slider_Saturation_Wave.Value, slider_Brightness_Wave.Value);
                    ucColorR_Wave.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_Wave.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_Wave.setValue(Convert.ToInt32(rgbColor.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // Comet mode
                else if (cbEffect.SelectedIndex == 5)
                {
                    ColorElements rgbColor = ucColorPicker_Comet.HSLtoRGB(slider_Saturation_Comet.Value, slider_Brightness_Comet.Value);
                    ucColorR_Comet.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_Comet.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_Comet.setValue(Convert.ToInt32(rgbColor.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // Cross mode
                else if (cbEffect.SelectedIndex == 7)
                {
                    ColorElements rgbColor = ucColorPicker_Cross.HSLtoRGB(slider_Saturation_Cross.Value, slider_Brightness_Cross.Value);
                    ucColorR_Cross.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_Cross.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_Cross.setValue(Convert.ToInt32(rgbColor.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // Starry Night mode
                else if (cbEffect.SelectedIndex == 8)
                {
                    ColorElements rgbColor = ucColorPicker_StarryNight.HSLtoRGB(slider_Saturation_StarryNight.Value, slider_Brightness_StarryNight.Value);
                    ucColorR_StarryNight.setValue(Convert.ToInt32(rgbColor.R));
                    ucColorG_StarryNight.setValue(Convert.ToInt32(rgbColor.G));
                    ucColorB_StarryNight.setValue(Convert.ToInt32(rgbColor.B));

                    SetHSLParamsFromRGB(Convert.ToInt32(rgbColor.R), Convert.ToInt32(rgbColor.G), Convert.ToInt32(rgbColor.B));
                }
                // Cleared before the refresh, as in the click handler.
                m_bUsingPicker = false;
                // Each drag step refreshes the UI, so an out-of-triangle point during the drag is
                // rolled back at once.
                ReflashUI();
            }
            catch (Exception ex)
            {
                // As with clicks, an exception leaves m_bUsingPicker set and skips the refresh.
                OutputDebugString("[ELVAVEL BALTEUS][OnPreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Pressing on a saturation slider enables save at once, before any value has changed.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            BtnSave.IsEnabled = true;
            // m_sliderS_LMouseDown records that the button is down on the slider and stays true
            // until the matching button-up handler clears it.
            m_sliderS_LMouseDown = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clears the flag set on button-down, so the flag is true only while a slider press is
            // in progress.
            m_sliderS_LMouseDown = false;
        }
    }
}
