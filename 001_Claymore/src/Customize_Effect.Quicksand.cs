/*
 * Keeps the Quicksand controls of the effect editor in step with the m_settings entry of the
 * effect selected in lvEffect, and records the current effect's code, group and colour into
 * per-slot arrays. OnCheck_RadioButton_Quicksand loads a chosen row's stored RGB into its swatch,
 * the picker and the R/G/B controls, and writes mode and speed choices into m_settings.
 * OnTextChanged_Quicksand goes the other way, saving R/G/B values into the checked row when they
 * pass a bounds test. The two handlers share m_bSwitchRowColor, which keeps a row load from being
 * written back. inifunction fills iEffect_Number, iEffect_Group and iCEColor at slot iCount.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Claymore
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Single handler for every Quicksand radio button: six colour rows, the colour/random pair
        /// and three speeds. It tells them apart by comparing sender with each control, so at most
        /// one branch does work per call. Each setting is read from and written to
        /// m_settings[lvEffect.SelectedIndex]. When nothing is selected, SelectedIndex is -1 and
        /// the first indexing throws, which the catch block logs. In that case btnSave is left as
        /// it was.
        /// </summary>
        private void OnCheck_RadioButton_Quicksand(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cleared at the start so that a call from a non-row button never leaves the flag
                // raised from an earlier call.
                m_bSwitchRowColor = false;

                // Row branches: choosing row N shows colour iColorRowN in that button's swatch and
                // loads the same three values into the picker and the R, G and B controls.
                if (sender == rbColorRow1_Quicksand)
                {
                    // The flag is raised before the values are pushed into the R/G/B controls.
                    // OnTextChanged_Quicksand then skips its write-back, so row 1's stored colour
                    // is not overwritten by the load itself. The flag is raised even when the
                    // button is not checked.
                    m_bSwitchRowColor = true;

                    // Only a checked button loads colours, so a call for a row that is being
                    // unchecked leaves the swatch and controls untouched.
                    if (rbColorRow1_Quicksand.IsChecked == true)
                    {
                        // The swatch is the element named "Rect" inside the button's applied
                        // template. If the template has no such element, the as-cast yields null
                        // and the next line throws into the catch block.
                        var rect = rbColorRow1_Quicksand.Template.FindName("Rect", rbColorRow1_Quicksand) as Rectangle;
                        // iColorRow1 holds red, green and blue at indexes 0, 1 and 2.
                        // Convert.ToByte throws OverflowException for a value outside 0 to 255, so
                        // a stored value of 256 would stop the handler here.
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow1[0]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow1[1]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow1[2])));

                        // The row colour goes to the picker first and then to the three channel
                        // controls. All four targets are indexed by the selected effect, as the
                        // settings are.
                        m_colorPicker[lvEffect.SelectedIndex].RGBtoHSL(m_settings[lvEffect.SelectedIndex].iColorRow1[0], m_settings[lvEffect.SelectedIndex].iColorRow1[1], m_settings[lvEffect.SelectedIndex].iColorRow1[2]);
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow1[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow1[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow1[2]);
                    }
                }
                else if (sender == rbColorRow2_Quicksand)
                {
                    // Same steps as row 1, using iColorRow2 and the second button's swatch.
                    m_bSwitchRowColor = true;

                    if (rbColorRow2_Quicksand.IsChecked == true)
                    {
                        var rect = rbColorRow2_Quicksand.Template.FindName("Rect", rbColorRow2_Quicksand) as Rectangle;
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow2[0]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow2[1]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow2[2])));

                        m_colorPicker[lvEffect.SelectedIndex].RGBtoHSL(m_settings[lvEffect.SelectedIndex].iColorRow2[0], m_settings[lvEffect.SelectedIndex].iColorRow2[1], m_settings[lvEffect.SelectedIndex].iColorRow2[2]);
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow2[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow2[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow2[2]);
                    }
                }
                else if (sender == rbColorRow3_Quicksand)
                {
                    m_bSwitchRowColor = true;

                    if (rbColorRow3_Quicksand.IsChecked == true)
                    {
                        var rect = rbColorRow3_Quicksand.Template.FindName("Rect", rbColorRow3_Quicksand) as Rectangle;
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow3[0]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow3[1]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow3[2])));

                        m_colorPicker[lvEffect.SelectedIndex].RGBtoHSL(m_settings[lvEffect.SelectedIndex].iColorRow3[0], m_settings[lvEffect.SelectedIndex].iColorRow3[1], m_settings[lvEffect.SelectedIndex].iColorRow3[2]);
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow3[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow3[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow3[2]);
                    }
                }
                else if (sender == rbColorRow4_Quicksand)
                {
                    m_bSwitchRowColor = true;

                    if (rbColorRow4_Quicksand.IsChecked == true)
                    {
                        var rect = rbColorRow4_Quicksand.Template.FindName("Rect", rbColorRow4_Quicksand) as Rectangle;
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow4[0]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow4[1]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow4[2])));

                        m_colorPicker[lvEffect.SelectedIndex].RGBtoHSL(m_settings[lvEffect.SelectedIndex].iColorRow4[0], m_settings[lvEffect.SelectedIndex].iColorRow4[1], m_settings[lvEffect.SelectedIndex].iColorRow4[2]);
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow4[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow4[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow4[2]);
                    }
                }
                else if (sender == rbColorRow5_Quicksand)
                {
                    m_bSwitchRowColor = true;

                    if (rbColorRow5_Quicksand.IsChecked == true)
                    {
                        var rect = rbColorRow5_Quicksand.Template.FindName("Rect", rbColorRow5_Quicksand) as Rectangle;
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow5[0]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow5[1]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow5[2])));

                        m_colorPicker[lvEffect.SelectedIndex].RGBtoHSL(m_settings[lvEffect.SelectedIndex].iColorRow5[0], m_settings[lvEffect.SelectedIndex].iColorRow5[1], m_settings[lvEffect.SelectedIndex].iColorRow5[2]);
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow5[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow5[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow5[2]);
                    }
                }
                else if (sender == rbColorRow6_Quicksand)
                {
                    // Last row branch, using iColorRow6. A sender that matches none of the six
                    // rows leaves the flag false and falls through to the mode and speed checks
                    // below.
                    m_bSwitchRowColor = true;

                    if (rbColorRow6_Quicksand.IsChecked == true)
                    {
                        var rect = rbColorRow6_Quicksand.Template.FindName("Rect", rbColorRow6_Quicksand) as Rectangle;
                        rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow6[0]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow6[1]),
                                                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColorRow6[2])));

                        m_colorPicker[lvEffect.SelectedIndex].RGBtoHSL(m_settings[lvEffect.SelectedIndex].iColorRow6[0], m_settings[lvEffect.SelectedIndex].iColorRow6[1], m_settings[lvEffect.SelectedIndex].iColorRow6[2]);
                        m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow6[0]);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow6[1]);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColorRow6[2]);
                    }
                }


                // Choosing fixed colours hides the ten masks over the row buttons and colour
                // controls and stores mode 0. It does not change bRandom, which only the random
                // button's branch below sets.
                if (sender == rbColor_Quicksand)
                {
                    if (rbColor_Quicksand.IsChecked == true)
                    {
                        rbColorRow1_Quicksand_Mask.Visibility = Visibility.Hidden;
                        rbColorRow2_Quicksand_Mask.Visibility = Visibility.Hidden;
                        rbColorRow3_Quicksand_Mask.Visibility = Visibility.Hidden;
                        rbColorRow4_Quicksand_Mask.Visibility = Visibility.Hidden;
                        rbColorRow5_Quicksand_Mask.Visibility = Visibility.Hidden;
                        rbColorRow6_Quicksand_Mask.Visibility = Visibility.Hidden;

                        ucColorPicker_Quicksand_MaSK.Visibility = Visibility.Hidden;
                        ucColorR_Quicksand_Mask.Visibility = Visibility.Hidden;
                        ucColorG_Quicksand_Mask.Visibility = Visibility.Hidden;
                        ucColorB_Quicksand_Mask.Visibility = Visibility.Hidden;


                        // Mode 0 here pairs with mode 1 set when the random button is checked.
                        m_settings[lvEffect.SelectedIndex].iType2_ColorOrRandom = 0;

                    }
                }
                // The random button acts on both of its states. Checked shows the masks, sets
                // bRandom and stores mode 1. Unchecked clears bRandom and hides the masks.
                if (sender == rbRandom_Quicksand)
                {
                    if (rbRandom_Quicksand.IsChecked == true)
                    {
                        // bRandom and iType2_ColorOrRandom are both kept, and this branch sets
                        // both of them together.
                        m_settings[lvEffect.SelectedIndex].bRandom = true;



                        // Ten masks are shown: one per colour row plus the picker and the R, G and
                        // B controls.
                        rbColorRow1_Quicksand_Mask.Visibility = Visibility.Visible;
                        rbColorRow2_Quicksand_Mask.Visibility = Visibility.Visible;
                        rbColorRow3_Quicksand_Mask.Visibility = Visibility.Visible;
                        rbColorRow4_Quicksand_Mask.Visibility = Visibility.Visible;
                        rbColorRow5_Quicksand_Mask.Visibility = Visibility.Visible;
                        rbColorRow6_Quicksand_Mask.Visibility = Visibility.Visible;

                        ucColorPicker_Quicksand_MaSK.Visibility = Visibility.Visible;
                        ucColorR_Quicksand_Mask.Visibility = Visibility.Visible;
                        ucColorG_Quicksand_Mask.Visibility = Visibility.Visible;
                        ucColorB_Quicksand_Mask.Visibility = Visibility.Visible;

                        m_settings[lvEffect.SelectedIndex].iType2_ColorOrRandom = 1;
                    }
                    else
                    {
                        // The unchecked branch leaves iType2_ColorOrRandom alone. The mode is set
                        // to 0 only when the colour button reports itself checked.
                        m_settings[lvEffect.SelectedIndex].bRandom = false;

                        rbColorRow1_Quicksand_Mask.Visibility = Visibility.Hidden;
                        rbColorRow2_Quicksand_Mask.Visibility = Visibility.Hidden;
                        rbColorRow3_Quicksand_Mask.Visibility = Visibility.Hidden;
                        rbColorRow4_Quicksand_Mask.Visibility = Visibility.Hidden;
                        rbColorRow5_Quicksand_Mask.Visibility = Visibility.Hidden;
                        rbColorRow6_Quicksand_Mask.Visibility = Visibility.Hidden;

                        ucColorPicker_Quicksand_MaSK.Visibility = Visibility.Hidden;
                        ucColorR_Quicksand_Mask.Visibility = Visibility.Hidden;
                        ucColorG_Quicksand_Mask.Visibility = Visibility.Hidden;
                        ucColorB_Quicksand_Mask.Visibility = Visibility.Hidden;
                    }
                }
                // Speed is stored as 0 for slow, 1 for normal and 2 for fast. As with the rows, an
                // unchecked button changes nothing.
                if (sender == rbSpeed_Slow_Quicksand)
                {
                    if (rbSpeed_Slow_Quicksand.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 0;
                    }
                }
                else if (sender == rbSpeed_Normal_Quicksand)
                {
                    if (rbSpeed_Normal_Quicksand.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 1;
                    }
                }
                else if (sender == rbSpeed_Fast_Quicksand)
                {
                    if (rbSpeed_Fast_Quicksand.IsChecked == true)
                    {
                        m_settings[lvEffect.SelectedIndex].iSpeed = 2;
                    }
                }
                // Lowered again once any row load is done, so later text changes from the user are
                // written back to the checked row.
                m_bSwitchRowColor = false;

                // Any handled button change marks the page as having unsaved edits. This line is
                // not reached if an exception was thrown above.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged through OutputDebugString, so the user sees no error
                // and the settings keep whatever was written before the failure.
                OutputDebugString("[Claymore][Customize_Effect][OnCheck_RadioButton_Quicksand] Exception: " + ex.Message.ToString());
            }
        }

        private void OnClick_Quicksand(System.Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs when an R, G or B control's text changes. It feeds the three current values to the
        /// picker's RGBtoHSL, which returns a Point. A point inside the bounds test becomes the new
        /// accepted colour for the checked row, in both its swatch and m_settings. A point outside
        /// the bounds puts the three controls back to the last accepted values. The
        /// m_iLastColor*_Quicksand fields carry the accepted colour between calls.
        /// </summary>
        private void OnTextChanged_Quicksand(System.Object Sender, TextChangedEventArgs e)
        {
            try
            {
                // While m_bUsingPicker is set the handler returns at once, skipping even the
                // btnSave update.
                if (m_bUsingPicker) return;
                // When OnCheck_RadioButton_Quicksand is loading a row, the flag is true and
                // nothing is converted or stored. btnSave is still enabled below.
                if (!m_bSwitchRowColor)
                {
                    // The Point returned for the current R, G and B values is what the bounds test
                    // below checks.
                    System.Windows.Point point = m_colorPicker[lvEffect.SelectedIndex].RGBtoHSL(m_colorR[lvEffect.SelectedIndex].getValue(),
                                                                                                m_colorG[lvEffect.SelectedIndex].getValue(),
                                                                                                m_colorB[lvEffect.SelectedIndex].getValue());
                    // X must lie between two bounds that widen as Y grows, and Y must lie between
                    // 0 and the picker's TriangleGrid height. At Y = 0 both bounds round to 47, so
                    // only X = 47 passes. At Y = 81.4 the range is 0 to 94. Math.Round with 0
                    // digits rounds halves to the even neighbour.
                    if (point.X >= Math.Round((81.4 - point.Y) / 1.732, 0) && point.X <= Math.Round((point.Y + 81.404) / 1.732, 0) && point.Y >= 0 && point.Y <= m_colorPicker[lvEffect.SelectedIndex].TriangleGrid.Height)
                    {
                        // These become the colour to restore if a later change fails the test, so
                        // they are updated only on a pass.
                        m_iLastColorR_Quicksand = m_colorR[lvEffect.SelectedIndex].getValue();
                        m_iLastColorG_Quicksand = m_colorG[lvEffect.SelectedIndex].getValue();
                        m_iLastColorB_Quicksand = m_colorB[lvEffect.SelectedIndex].getValue();

                        // Only the first checked row, in order 1 to 6, receives the colour. If no
                        // row is checked, the accepted values are remembered but neither a swatch
                        // nor m_settings changes.
                        if (rbColorRow1_Quicksand.IsChecked == true)
                        {
                            var rect = rbColorRow1_Quicksand.Template.FindName("Rect", rbColorRow1_Quicksand) as Rectangle;
                            // Convert.ToByte throws for a channel value outside 0 to 255. That
                            // exception is caught below, after the m_iLast fields have already
                            // taken the new values.
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                            Convert.ToByte(m_iLastColorG_Quicksand),
                                                            Convert.ToByte(m_iLastColorB_Quicksand)));

                            // The swatch is filled first and the settings second. If the swatch
                            // lookup fails, the exception means the row's stored colour is not
                            // changed.
                            m_settings[lvEffect.SelectedIndex].iColorRow1[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow1[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow1[2] = m_iLastColorB_Quicksand;
                        }
                        else if (rbColorRow2_Quicksand.IsChecked == true)
                        {
                            var rect = rbColorRow2_Quicksand.Template.FindName("Rect", rbColorRow2_Quicksand) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                            Convert.ToByte(m_iLastColorG_Quicksand),
                                                            Convert.ToByte(m_iLastColorB_Quicksand)));

                            m_settings[lvEffect.SelectedIndex].iColorRow2[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow2[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow2[2] = m_iLastColorB_Quicksand;
                        }
                        else if (rbColorRow3_Quicksand.IsChecked == true)
                        {
                            var rect = rbColorRow3_Quicksand.Template.FindName("Rect", rbColorRow3_Quicksand) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                            Convert.ToByte(m_iLastColorG_Quicksand),
                                                            Convert.ToByte(m_iLastColorB_Quicksand)));

                            m_settings[lvEffect.SelectedIndex].iColorRow3[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow3[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow3[2] = m_iLastColorB_Quicksand;
                        }
                        else if (rbColorRow4_Quicksand.IsChecked == true)
                        {
                            var rect = rbColorRow4_Quicksand.Template.FindName("Rect", rbColorRow4_Quicksand) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                            Convert.ToByte(m_iLastColorG_Quicksand),
                                                            Convert.ToByte(m_iLastColorB_Quicksand)));

                            m_settings[lvEffect.SelectedIndex].iColorRow4[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow4[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow4[2] = m_iLastColorB_Quicksand;
                        }
                        else if (rbColorRow5_Quicksand.IsChecked == true)
                        {
                            var rect = rbColorRow5_Quicksand.Template.FindName("Rect", rbColorRow5_Quicksand) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                            Convert.ToByte(m_iLastColorG_Quicksand),
                                                            Convert.ToByte(m_iLastColorB_Quicksand)));

                            m_settings[lvEffect.SelectedIndex].iColorRow5[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow5[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow5[2] = m_iLastColorB_Quicksand;
                        }
                        else if (rbColorRow6_Quicksand.IsChecked == true)
                        {
                            var rect = rbColorRow6_Quicksand.Template.FindName("Rect", rbColorRow6_Quicksand) as Rectangle;
                            rect.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                                            Convert.ToByte(m_iLastColorG_Quicksand),
                                                            Convert.ToByte(m_iLastColorB_Quicksand)));

                            m_settings[lvEffect.SelectedIndex].iColorRow6[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow6[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iColorRow6[2] = m_iLastColorB_Quicksand;
                        }
                    }
                    else
                    {
                        // Rejected input is replaced with the last accepted colour, and m_settings
                        // is left untouched.
                        m_colorR[lvEffect.SelectedIndex].setValue(m_iLastColorR_Quicksand);
                        m_colorG[lvEffect.SelectedIndex].setValue(m_iLastColorG_Quicksand);
                        m_colorB[lvEffect.SelectedIndex].setValue(m_iLastColorB_Quicksand);
                    }
                }

                // Reached on both accepted and rejected input, and during row loads, so any text
                // change enables saving.
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // Errors here are only logged; the controls and settings keep whatever was written
                // before the throw.
                OutputDebugString("[Claymore][Customize_Effect][OnTextChanged_Quicksand] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Works out the current effect code and records it with that effect's group index and
        /// R/G/B control values at slot iCount. iEffect_Number, iEffect_Group and iCEColor must
        /// have room for iCount. This method has no catch block, so an out-of-range slot or a -1
        /// SelectedIndex throws to the caller.
        /// </summary>
        private void inifunction(int iProfile, int iEffect, int iCount)
        {
            // m_Effect() is called again for each test, in the order 176, 1, 2, 4, 5, 3, 6, 7.
            // When it returns none of these codes, the passed iEffect is used, and
            // ProtocolDefine.iEffect and iEffect_Number[iCount] are left unchanged.
            if (m_Effect() == 176)
            {
                // Each matching branch sets the local code, ProtocolDefine.iEffect and the slot
                // entry to the same value. For example, a return of 5 writes 5 to all three, and
                // the switch then runs the case for 5.
                iEffect = 176;
                ProtocolDefine.iEffect = 176;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 1)
            {
                iEffect = 1;
                ProtocolDefine.iEffect = 1;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 2)
            {
                iEffect = 2;
                ProtocolDefine.iEffect = 2;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 4)
            {
                iEffect = 4;
                ProtocolDefine.iEffect = 4;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 5)
            {
                iEffect = 5;
                ProtocolDefine.iEffect = 5;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 3)
            {
                iEffect = 3;
                ProtocolDefine.iEffect = 3;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 6)
            {
                iEffect = 6;
                ProtocolDefine.iEffect = 6;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }
            else if (m_Effect() == 7)
            {
                iEffect = 7;
                ProtocolDefine.iEffect = 7;
                iEffect_Number[iCount] = ProtocolDefine.iEffect;
            }

            // The group and colour source are chosen by the code found above, or by the passed
            // argument when no branch matched.
            switch (iEffect)
            {
                case 176:
                    // Code 176 stores SelectedIndex plus one, so list index 2 gives group 3. Every
                    // other code stores SelectedIndex unchanged.
                    iStatic_Group = lvEffect.SelectedIndex + 1;
                    iEffect_Group[iCount] = iStatic_Group;
                    // The second index of iCEColor is the channel: 0 red, 1 green, 2 blue. The
                    // values come from the static effect's own R, G and B controls.
                    iCEColor[iCount, 0] = ucColorR_Static.getValue();
                    iCEColor[iCount, 1] = ucColorG_Static.getValue();
                    iCEColor[iCount, 2] = ucColorB_Static.getValue();
                    break;
                case 1:
                    // Code 1 reads the Breathing controls. Each following case uses its own
                    // effect's group field and R, G and B controls in the same pattern.
                    iBreath_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iBreath_Group;
                    iCEColor[iCount, 0] = ucColorR_Breathing.getValue();
                    iCEColor[iCount, 1] = ucColorG_Breathing.getValue();
                    iCEColor[iCount, 2] = ucColorB_Breathing.getValue();
                    break;
                case 2:
                    iColorcycle_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iColorcycle_Group;
                    iCEColor[iCount, 0] = ucColorR_ColorCycle.getValue();
                    iCEColor[iCount, 1] = ucColorG_ColorCycle.getValue();
                    iCEColor[iCount, 2] = ucColorB_ColorCycle.getValue();
                    iCount++;
                    break;
                case 4:
                    iWave_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iWave_Group;
                    iCEColor[iCount, 0] = ucColorR_Wave.getValue();
                    iCEColor[iCount, 1] = ucColorG_Wave.getValue();
                    iCEColor[iCount, 2] = ucColorB_Wave.getValue();
                    break;
                case 5:
                    iRipple_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iRipple_Group;
                    iCEColor[iCount, 0] = ucColorR_Ripple.getValue();
                    iCEColor[iCount, 1] = ucColorG_Ripple.getValue();
                    iCEColor[iCount, 2] = ucColorB_Ripple.getValue();
                    break;
                case 3:
                    iReactive_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iReactive_Group;
                    iCEColor[iCount, 0] = ucColorR_Reactive.getValue();
                    iCEColor[iCount, 1] = ucColorG_Reactive.getValue();
                    iCEColor[iCount, 2] = ucColorB_Reactive.getValue();
                    break;
                case 6:
                    iStarrynight_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iStarrynight_Group;
                    iCEColor[iCount, 0] = ucColorR_StarryNight.getValue();
                    iCEColor[iCount, 1] = ucColorG_StarryNight.getValue();
                    iCEColor[iCount, 2] = ucColorB_StarryNight.getValue();
                    break;
                case 7:
                    // Code 7 uses the Quicksand group field and the Quicksand R, G and B controls,
                    // the same controls the text-change handler above reads.
                    iQuicksand_Group = lvEffect.SelectedIndex;
                    iEffect_Group[iCount] = iQuicksand_Group;
                    iCEColor[iCount, 0] = ucColorR_Quicksand.getValue();
                    iCEColor[iCount, 1] = ucColorG_Quicksand.getValue();
                    iCEColor[iCount, 2] = ucColorB_Quicksand.getValue();
                    break;
                default:
                    // For an unknown code no group or colour is written for slot iCount; only a
                    // debug message is logged.
                    OutputDebugString("[Claymore] Customize no Effect color");
                    break;
            }
        }
    }
}
