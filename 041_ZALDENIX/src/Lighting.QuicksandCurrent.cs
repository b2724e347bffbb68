/*
 * Event handlers for the Quicksand and Current lighting panels of the Lighting control. For
 * Quicksand, checking one of six color slots loads that slot's stored RGB from m_setting into the
 * R, G and B controls and passes it to SetHSLParamsFromRGB; the single or random mode button then
 * enables or greys the whole panel. For Current, picker clicks, drags and slider moves produce RGB
 * values for the three channel controls, and OnTextChanged_Current checks them and writes accepted
 * colors into whichever sky or star slot arrays in m_setting are checked. The sky and stars mode
 * handlers choose which slot is checked, and so where later color edits are stored. Shared flags
 * pass state between handlers: m_bQuicksandClick, m_bCurrentClick, m_bUsingPicker, m_bColorPicker,
 * the slider mouse-down flags and m_bLoadProfile.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALDENIX
{
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Runs when a Quicksand radio button is checked. The sender is compared with each of the
        /// six color slot buttons, and only the matching, checked slot is loaded into the editor.
        /// The mode buttons are then read so the panel's controls match single or random mode.
        /// </summary>
        void QuicksandColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Set true by every checked handler in this file and set false by both Current
                // slider ValueChanged handlers.
                m_bColorPicker = true;

                // Save is enabled only while m_bLoadProfile is true; otherwise this step leaves
                // the button's state unchanged.
                if (m_bLoadProfile == true)
                {
                    BtnSave.IsEnabled = true;
                }
                ///Set Marker
                m_bQuicksandClick = false;

                // Each slot block reads one QuicksandColorNN array as [0]=R, [1]=G, [2]=B; the six
                // blocks differ only in which button and array they use.
                if (RbtnQuicksand_Color1 == (System.Windows.Controls.RadioButton)sender)
                {
                    // Acts only when the button is actually checked, so a sender whose IsChecked
                    // is false or null changes nothing here.
                    if (RbtnQuicksand_Color1.IsChecked == true)
                    {
                        // Stays true while the slot's color is pushed into the controls below and
                        // is cleared at the end of the method. If an exception stops the handler
                        // first, it stays true until the next call clears it at the top.
                        m_bQuicksandClick = true;
                        // The HSL state is taken from the stored RGB before the channel controls
                        // are written.
                        SetHSLParamsFromRGB(m_setting.QuicksandColor01[0], m_setting.QuicksandColor01[1], m_setting.QuicksandColor01[2]);
                        // Convert.ToByte throws for a value outside 0 to 255. The catch at the end
                        // logs it, and the rest of the handler, including the mode update, is
                        // skipped.
                        RbtnQuicksand_Color1.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor01[0]), Convert.ToByte(m_setting.QuicksandColor01[1]), Convert.ToByte(m_setting.QuicksandColor01[2])));
                        // The grey check below reads these values back through getValue, so the
                        // three setValue calls must come first.
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor01[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor01[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor01[2]));
                        //Grey Color Decide
                        if (((ucColorR_Quicksand.getValue() == 255) && (ucColorG_Quicksand.getValue() == 255) && (ucColorB_Quicksand.getValue() == 255)) ||
                            ((ucColorR_Quicksand.getValue() == 0) && (ucColorG_Quicksand.getValue() == 0) && (ucColorB_Quicksand.getValue() == 0)))
                        {
                            // Pure white (255,255,255) and pure black (0,0,0) have no usable hue
                            // or saturation, so the saturation slider and the hue picker are
                            // disabled and the picker marker is hidden.
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            // Any other color keeps saturation adjustable. An equal-channel grey
                            // such as (128,128,128) has no hue, so only the picker is disabled,
                            // while a color such as (200,40,40) enables the picker and shows its
                            // marker.
                            slider_Saturation_Quicksand.IsEnabled = true;
                            if ((ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue()) && (ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue()))
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }
                //Icon2
                if (RbtnQuicksand_Color2 == (System.Windows.Controls.RadioButton)sender)
                {
                    // Same steps as slot 1, using QuicksandColor02.
                    if (RbtnQuicksand_Color2.IsChecked == true)
                    {
                        m_bQuicksandClick = true;
                        SetHSLParamsFromRGB(m_setting.QuicksandColor02[0], m_setting.QuicksandColor02[1], m_setting.QuicksandColor02[2]);
                        RbtnQuicksand_Color2.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor02[0]), Convert.ToByte(m_setting.QuicksandColor02[1]), Convert.ToByte(m_setting.QuicksandColor02[2])));
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor02[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor02[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor02[2]));
                        //Grey Color Decide
                        if (((ucColorR_Quicksand.getValue() == 255) && (ucColorG_Quicksand.getValue() == 255) && (ucColorB_Quicksand.getValue() == 255)) ||
                            ((ucColorR_Quicksand.getValue() == 0) && (ucColorG_Quicksand.getValue() == 0) && (ucColorB_Quicksand.getValue() == 0)))
                        {
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Quicksand.IsEnabled = true;
                            if ((ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue()) && (ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue()))
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }
                //Icon3
                if (RbtnQuicksand_Color3 == (System.Windows.Controls.RadioButton)sender)
                {
                    // Same steps as slot 1, using QuicksandColor03.
                    if (RbtnQuicksand_Color3.IsChecked == true)
                    {
                        m_bQuicksandClick = true;
                        SetHSLParamsFromRGB(m_setting.QuicksandColor03[0], m_setting.QuicksandColor03[1], m_setting.QuicksandColor03[2]);
                        RbtnQuicksand_Color3.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor03[0]), Convert.ToByte(m_setting.QuicksandColor03[1]), Convert.ToByte(m_setting.QuicksandColor03[2])));
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor03[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor03[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor03[2]));
                        //Grey Color Decide
                        if (((ucColorR_Quicksand.getValue() == 255) && (ucColorG_Quicksand.getValue() == 255) && (ucColorB_Quicksand.getValue() == 255)) ||
                            ((ucColorR_Quicksand.getValue() == 0) && (ucColorG_Quicksand.getValue() == 0) && (ucColorB_Quicksand.getValue() == 0)))
                        {
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Quicksand.IsEnabled = true;
                            if ((ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue()) && (ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue()))
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }
                //Icon4
                if (RbtnQuicksand_Color4 == (System.Windows.Controls.RadioButton)sender)
                {
                    // Same steps as slot 1, using QuicksandColor04.
                    if (RbtnQuicksand_Color4.IsChecked == true)
                    {
                        m_bQuicksandClick = true;
                        SetHSLParamsFromRGB(m_setting.QuicksandColor04[0], m_setting.QuicksandColor04[1], m_setting.QuicksandColor04[2]);
                        RbtnQuicksand_Color4.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor04[0]), Convert.ToByte(m_setting.QuicksandColor04[1]), Convert.ToByte(m_setting.QuicksandColor04[2])));
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor04[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor04[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor04[2]));
                        //Grey Color Decide
                        if (((ucColorR_Quicksand.getValue() == 255) && (ucColorG_Quicksand.getValue() == 255) && (ucColorB_Quicksand.getValue() == 255)) ||
                            ((ucColorR_Quicksand.getValue() == 0) && (ucColorG_Quicksand.getValue() == 0) && (ucColorB_Quicksand.getValue() == 0)))
                        {
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Quicksand.IsEnabled = true;
                            if ((ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue()) && (ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue()))
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }
                //Icon5
                if (RbtnQuicksand_Color5 == (System.Windows.Controls.RadioButton)sender)
                {
                    // Same steps as slot 1, using QuicksandColor05.
                    if (RbtnQuicksand_Color5.IsChecked == true)
                    {
                        m_bQuicksandClick = true;
                        SetHSLParamsFromRGB(m_setting.QuicksandColor05[0], m_setting.QuicksandColor05[1], m_setting.QuicksandColor05[2]);
                        RbtnQuicksand_Color5.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor05[0]), Convert.ToByte(m_setting.QuicksandColor05[1]), Convert.ToByte(m_setting.QuicksandColor05[2])));
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor05[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor05[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor05[2]));
                        //Grey Color Decide
                        if (((ucColorR_Quicksand.getValue() == 255) && (ucColorG_Quicksand.getValue() == 255) && (ucColorB_Quicksand.getValue() == 255)) ||
                            ((ucColorR_Quicksand.getValue() == 0) && (ucColorG_Quicksand.getValue() == 0) && (ucColorB_Quicksand.getValue() == 0)))
                        {
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Quicksand.IsEnabled = true;
                            if ((ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue()) && (ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue()))
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }
                //Icon6
                if (RbtnQuicksand_Color6 == (System.Windows.Controls.RadioButton)sender)
                {
                    // Same steps as slot 1, using QuicksandColor06.
                    if (RbtnQuicksand_Color6.IsChecked == true)
                    {
                        m_bQuicksandClick = true;
                        SetHSLParamsFromRGB(m_setting.QuicksandColor06[0], m_setting.QuicksandColor06[1], m_setting.QuicksandColor06[2]);
                        RbtnQuicksand_Color6.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.QuicksandColor06[0]), Convert.ToByte(m_setting.QuicksandColor06[1]), Convert.ToByte(m_setting.QuicksandColor06[2])));
                        ucColorR_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor06[0]));
                        ucColorG_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor06[1]));
                        ucColorB_Quicksand.setValue(Convert.ToByte(m_setting.QuicksandColor06[2]));
                        //Grey Color Decide
                        if (((ucColorR_Quicksand.getValue() == 255) && (ucColorG_Quicksand.getValue() == 255) && (ucColorB_Quicksand.getValue() == 255)) ||
                            ((ucColorR_Quicksand.getValue() == 0) && (ucColorG_Quicksand.getValue() == 0) && (ucColorB_Quicksand.getValue() == 0)))
                        {
                            slider_Saturation_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Quicksand.IsEnabled = true;
                            if ((ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue()) && (ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue()))
                            {
                                ucColorPicker_Quicksand.IsEnabled = false;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Quicksand.IsEnabled = true;
                                ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }
                // Runs after the slot handling. In single mode it re-enables the picker, its
                // marker and the saturation slider without condition, so these end up enabled even
                // when the grey check above has just disabled them for white, black or grey.
                if (RbtnSingle_Quicksand.IsChecked == true)
                {
                    ucColorPicker_Quicksand.IsEnabled = true;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                    RbtnQuicksand_Color1.IsEnabled = true;
                    RbtnQuicksand_Color2.IsEnabled = true;
                    RbtnQuicksand_Color3.IsEnabled = true;
                    RbtnQuicksand_Color4.IsEnabled = true;
                    RbtnQuicksand_Color5.IsEnabled = true;
                    RbtnQuicksand_Color6.IsEnabled = true;
                    BtnQuicksandImglight_r.IsEnabled = true;
                    BtnQuicksandImglight_g.IsEnabled = true;
                    BtnQuicksandImglight_b.IsEnabled = true;
                    slider_Saturation_Quicksand.IsEnabled = true;
                    slider_Brighness_Quicksand.IsEnabled = true;
                    TbQuicksandHue.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorR_Quicksand.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorG_Quicksand.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                    ucColorB_Quicksand.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                }
                else if (RbtnRandom_Quicksand.IsChecked == true)
                {
                    // Random mode disables every color control, including all six slots, the r/g/b
                    // buttons and both sliders, and dims the hue and channel text to Gray. If
                    // neither mode button is checked, the panel is left as it was.
                    ucColorPicker_Quicksand.IsEnabled = false;
                    ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    RbtnQuicksand_Color1.IsEnabled = false;
                    RbtnQuicksand_Color2.IsEnabled = false;
                    RbtnQuicksand_Color3.IsEnabled = false;
                    RbtnQuicksand_Color4.IsEnabled = false;
                    RbtnQuicksand_Color5.IsEnabled = false;
                    RbtnQuicksand_Color6.IsEnabled = false;
                    BtnQuicksandImglight_r.IsEnabled = false;
                    BtnQuicksandImglight_g.IsEnabled = false;
                    BtnQuicksandImglight_b.IsEnabled = false;
                    slider_Saturation_Quicksand.IsEnabled = false;
                    slider_Brighness_Quicksand.IsEnabled = false;
                    TbQuicksandHue.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorR_Quicksand.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorG_Quicksand.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                    ucColorB_Quicksand.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                }
                // Lowered here so that later changes to the channel controls, made outside this
                // handler, run with the flag false.
                m_bQuicksandClick = false;
            }
            catch (System.Exception ex)
            {
                // Exceptions are only written to the debug output with this tag; the UI is left as
                // far as the handler got.
                OutputDebugString("[ZALDENIX][Lighting][QuicksandColorLevel_Checked] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Direction, brightness and speed choices enable Save without checking m_bLoadProfile,
        /// unlike the color handlers.
        /// </summary>
        private void QuicksandDiraction_Checked(object sender, RoutedEventArgs e)
        {
            this.BtnSave.IsEnabled = true;
        }
        private void QuicksandBrightness_Checked(object sender, RoutedEventArgs e)
        {
            this.BtnSave.IsEnabled = true;
        }
        private void QuicksandSpeed_Checked(object sender, RoutedEventArgs e)
        {
            this.BtnSave.IsEnabled = true;
        }
        /// <summary>
        /// Runs when a Current channel text changes. It enables Save during profile load and calls
        /// GradientSlider, then, unless m_bCurrentClick is set, checks the new RGB. A valid color
        /// becomes the last accepted color and is stored in every checked slot; an invalid one is
        /// reverted.
        /// </summary>
        private void OnTextChanged_Current(object Sender, TextChangedEventArgs e)
        {
            try
            {
                if (m_bLoadProfile == true)
                {
                    BtnSave.IsEnabled = true;
                }
                GradientSlider();

                // While m_bCurrentClick is true, none of the checks or stores below run for this
                // change.
                if (!m_bCurrentClick)
                {
                    // A negative reading from any channel counts as invalid input, and all three
                    // channels are reset to the last accepted color before the check below.
                    if (ucColorR_Current.getValue() < 0 ||
                    ucColorG_Current.getValue() < 0 ||
                    ucColorB_Current.getValue() < 0)
                    {
                        ucColorR_Current.setValue(m_iLastColorR_Current);
                        ucColorG_Current.setValue(m_iLastColorG_Current);
                        ucColorB_Current.setValue(m_iLastColorB_Current);
                    }

			        // The picker converts the RGB to a Point, and only its Y value is used: it
			        // must lie from 0 to the triangle grid's height inclusive. For example, with a
			        // height of 200, Y = 150 is accepted and Y = 250 is rejected.
			        System.Windows.Point point = ucColorPicker_Current.RGBtoHSL(ucColorR_Current.getValue(), ucColorG_Current.getValue(), ucColorB_Current.getValue());
			
			        if ( point.Y >= 0 && point.Y <= this.ucColorPicker_Current.TriangleGrid.Height)
			        {
                        // These fields hold the last accepted color that the revert paths above
                        // and below restore.
                        m_iLastColorR_Current = ucColorR_Current.getValue();
                        m_iLastColorG_Current = ucColorG_Current.getValue();
                        m_iLastColorB_Current = ucColorB_Current.getValue();
				
				        // The four slot checks are separate ifs, so every checked slot gets the
				        // swatch color and its m_setting array updated, not only the first match.
				        if (RbtnSingleColor_StarsCurrent_Sky.IsChecked == true)
				        {
                            RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Current), 
                                Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                            // Only set to true in this method. It is read in the else branch
                            // below, where it lets a rejected color stay instead of being
                            // reverted.
                            ucColorR_Current.bDoNotTriggerTextChange = true;
                            m_setting.Current_Sky[0] = m_iLastColorR_Current;
                            m_setting.Current_Sky[1] = m_iLastColorG_Current;
                            m_setting.Current_Sky[2] = m_iLastColorB_Current;
				        }

				        // Same as the sky slot, writing to Current_Stars_Single.
				        if (RbtnSingleColor_StarsCurrent_Stars.IsChecked == true)
				        {
                            RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Current),
                                Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                            ucColorR_Current.bDoNotTriggerTextChange = true;
                            m_setting.Current_Stars_Single[0] = m_iLastColorR_Current;
                            m_setting.Current_Stars_Single[1] = m_iLastColorG_Current;
                            m_setting.Current_Stars_Single[2] = m_iLastColorB_Current;
				        }

				        // Same as the sky slot, writing to Current_Stars_Double01.
				        if (RbtnDoubleColor01_StarsCurrent.IsChecked == true)
				        {
                            RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Current),
                                Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                            ucColorR_Current.bDoNotTriggerTextChange = true;
                            m_setting.Current_Stars_Double01[0] = m_iLastColorR_Current;
                            m_setting.Current_Stars_Double01[1] = m_iLastColorG_Current;
                            m_setting.Current_Stars_Double01[2] = m_iLastColorB_Current;
				        }

				        // Same as the sky slot, writing to Current_Stars_Double02.
				        if (RbtnDoubleColor02_StarsCurrent.IsChecked == true)
				        {
                            RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Current),
                                Convert.ToByte(m_iLastColorG_Current), Convert.ToByte(m_iLastColorB_Current)));
                            ucColorR_Current.bDoNotTriggerTextChange = true;
                            m_setting.Current_Stars_Double02[0] = m_iLastColorR_Current;
                            m_setting.Current_Stars_Double02[1] = m_iLastColorG_Current;
                            m_setting.Current_Stars_Double02[2] = m_iLastColorB_Current;
				        }
			        }
			        else 
			        { 
                        // When the R control's bDoNotTriggerTextChange is true, the out-of-range
                        // color is left in the controls and nothing is reverted or stored.
                        if (this.ucColorR_Current.bDoNotTriggerTextChange)
                        {
                            return;
                        }
				
				        // Otherwise the channels go back to the last accepted color, so a value
				        // the picker cannot place is never kept.
				        ucColorR_Current.setValue(m_iLastColorR_Current);
				        ucColorG_Current.setValue(m_iLastColorG_Current);
				        ucColorB_Current.setValue(m_iLastColorB_Current);
			        }
                }
            }
            catch (System.Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_Current] Exception: " + ex.Message.ToString());
            }         
        }

        /// <summary>
        /// Handles a click on the Current picker. The color comes from the picker's HSLtoRGB using
        /// the current saturation and brightness slider values; it is written to the R, G and B
        /// controls and then passed to SetHSLParamsFromRGB.
        /// </summary>
        private void OnMouseLeftButtonDown_Current(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // m_bUsingPicker is true only while the channel controls and HSL state are
                // rewritten from the picker. If an exception stops this, it stays true, because
                // the catch does not reset it.
                m_bUsingPicker = true;

                ColorElements Color = ucColorPicker_Current.HSLtoRGB(slider_Saturation_Current.Value, slider_Brighness_Current.Value);
                ucColorR_Current.setValue(Convert.ToInt32(Color.R));
                ucColorG_Current.setValue(Convert.ToInt32(Color.G));
                ucColorB_Current.setValue(Convert.ToInt32(Color.B));

                SetHSLParamsFromRGB(Convert.ToInt32(Color.R), Convert.ToInt32(Color.G), Convert.ToInt32(Color.B));

                m_bUsingPicker = false;
            }
            catch (System.Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnMouseLeftButtonDown_Current] Exception: " + ex.Message.ToString());
            }         
        }
        /// <summary>
        /// Same update as a click, but only while the left button is held, so dragging across the
        /// picker updates the color continuously and hovering does nothing.
        /// </summary>
        private void OnPreviewMouseMove_Current(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                {
                    return;
                }
                m_bUsingPicker = true;

                ColorElements Color = ucColorPicker_Current.HSLtoRGB(slider_Saturation_Current.Value, slider_Brighness_Current.Value);

                ucColorR_Current.setValue(Convert.ToInt32(Color.R));
                ucColorG_Current.setValue(Convert.ToInt32(Color.G));
                ucColorB_Current.setValue(Convert.ToInt32(Color.B));

                SetHSLParamsFromRGB(Convert.ToInt32(Color.R), Convert.ToInt32(Color.G), Convert.ToInt32(Color.B));
                
                m_bUsingPicker = false;
            }
            catch (System.Exception ex)
            {
                OutputDebugString("[ZALDENIX][Lighting][OnPreviewMouseMove_Current] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// m_sliderS_LMouseDown_Current is true only between a left-button press and release on the
        /// saturation slider. Value changes made while it is false are ignored by the ValueChanged
        /// handler.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Current(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Current = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Current(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Current = false;
        }
        /// <summary>
        /// Clears m_bColorPicker on every value change. The color is recomputed only while the user
        /// is dragging the slider with the left button.
        /// </summary>
        private void slider_Saturation_Current_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (this.m_sliderS_LMouseDown_Current)
            {
                GradientSlider();

                double H;
                // The hue is parsed from the H control's text. If the text cannot be parsed, the
                // handler returns after GradientSlider and leaves RGB unchanged.
                if (!double.TryParse(ucColorH_Current.tbColor.Text, out H))
                    return;

                // RGB is rebuilt from the parsed hue and both slider values, so a saturation drag
                // keeps the hue and brightness fixed.
                SetRGBParamsFromHSL(H, slider_Saturation_Current.Value, slider_Brighness_Current.Value);

                // Convert.ToInt32 rounds half to even, so a hue of 120.5 shows as 120 and 121.5
                // shows as 122.
                int HInteger = Convert.ToInt32(H);
                this.TbCurrentHue.Text = Convert.ToString(HInteger);
                // If the new color is an equal-channel grey, it has no hue to pick, so the picker
                // is disabled and its marker hidden; otherwise both are restored.
                if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                {
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Current.IsEnabled = true;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Same mouse-down tracking as the saturation slider, for the brightness slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Current(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Current = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Current(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Current = false;
        }
        /// <summary>
        /// Works like the saturation handler but does not call GradientSlider. Because brightness
        /// can reach pure white or black, it also switches the saturation slider on or off.
        /// </summary>
        private void slider_Brighness_Current_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Current)
            {
                double H;
                if (!double.TryParse(ucColorH_Current.tbColor.Text, out H))
                    return;

                SetRGBParamsFromHSL(H, slider_Saturation_Current.Value, slider_Brighness_Current.Value);

                int HInteger = Convert.ToInt32(H);
                this.TbCurrentHue.Text = Convert.ToString(HInteger);
                // Pure white or pure black disables saturation and the picker. For example,
                // brightness at its top end giving (255,255,255) locks both until brightness moves
                // back.
                if ((ucColorR_Current.getValue() == 255) && (ucColorG_Current.getValue() == 255) && (ucColorB_Current.getValue() == 255) || ((ucColorR_Current.getValue() == 0) && (ucColorG_Current.getValue() == 0) && (ucColorB_Current.getValue() == 0)))
                {
                    slider_Saturation_Current.IsEnabled = false;
                    ucColorPicker_Current.IsEnabled = false;
                    ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Current.IsEnabled = true;
                    if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                    {
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Current.IsEnabled = true;
                        // The marker takes the Lighting control's own Visibility instead of a
                        // fixed Visible, so it is shown only when this control itself is visible.
                        ucColorPicker_Current.CircleRGB.Visibility = this.Visibility;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the sky mode buttons. Single checks the sky slot, so later color edits are
        /// stored in Current_Sky. Off unchecks all four slot buttons, including the star slots, so
        /// OnTextChanged_Current stores edits in none of them. This handler has no try/catch.
        /// </summary>
        private void CurrentSky_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            m_bColorPicker = true;

            if (m_bLoadProfile == true)
            {
                BtnSave.IsEnabled = true;
            }
            if (RbtnSingle_SkyCurrent.IsChecked == true)
            {
                this.RbtnSingleColor_StarsCurrent_Sky.IsChecked = true;
            }
            else if (RbtnOff_SkyCurrent.IsChecked == true)
            {
                this.RbtnSingleColor_StarsCurrent_Sky.IsChecked = false;
                this.RbtnSingleColor_StarsCurrent_Stars.IsChecked = false;
                this.RbtnDoubleColor01_StarsCurrent.IsChecked = false;
                this.RbtnDoubleColor02_StarsCurrent.IsChecked = false;

            }
        }

        /// <summary>
        /// Handles the stars mode buttons. Single checks the single star slot and Double checks the
        /// first double slot, which picks the m_setting array that later color edits write to.
        /// Random unchecks the three star slots but leaves the sky slot checked.
        /// </summary>
        private void CurrentStars_ColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                m_bColorPicker = true;

                if (m_bLoadProfile == true)
                {
                    BtnSave.IsEnabled = true;
                }
                if (RbtnSingle_StarsCurrent.IsChecked == true)
                {
                    this.RbtnSingleColor_StarsCurrent_Stars.IsChecked = true;
                }
                else if (RbtnDouble_StarsCurrent.IsChecked == true)
                {
                    this.RbtnDoubleColor01_StarsCurrent.IsChecked = true;
                }
                else if (RbtnRandom_StarCurrent.IsChecked == true)
                {
                    this.RbtnSingleColor_StarsCurrent_Stars.IsChecked = false;
                    this.RbtnDoubleColor01_StarsCurrent.IsChecked = false;
                    this.RbtnDoubleColor02_StarsCurrent.IsChecked = false;
                }

            }
            catch (System.Exception ex)
            {
                // Exceptions are written to the debug output only; any slot changes made before
                // the failure remain.
                OutputDebugString("[ZALDENIX][Lighting][OnCheck_RadioButton_StarryNight] Exception: " + ex.Message.ToString());
            }
        }
    }
}
