/*
 * Lets the user edit the six Quicksand effect swatch colors, where the picker, the R/G/B boxes and
 * the saturation and brightness sliders all feed the same per-effect settings. Each change
 * resolves to an RGB triple that is written into the first checked radio button swatch (its
 * template "Rect") and into m_settings at lvEffect.SelectedIndex, and it enables btnSave. Picker
 * events compute the color and push it out to the channel values and the HSL parameters. The
 * text-changed handler checks the R/G/B boxes against the triangle bounds and keeps the last
 * accepted triple in m_iLastColor*_Quicksand. The slider handlers act only while the mouse-down
 * flags set by the preview handlers are true, and m_bQuicksandColor lets later text edits reach
 * the swatches.
 */
#region using
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;
#endregion

namespace ZALDENIX
{
	/// <summary>
	/// Customize_Effect.xaml 的互動邏輯
	/// </summary>
	public partial class Customize_Effect : System.Windows.Controls.UserControl
	{
		#region OnMouseLeftButtonDown_Quicksand

		/// <summary>
		/// Runs on a left-button press. The color comes from HSLtoRGB on m_colorPicker at the
		/// selected effect's index, given only the current saturation and brightness slider values,
		/// so the hue is not an argument here.
		/// </summary>
		private void OnMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// This is cleared only at the end of the try block, so if any step below throws,
				// m_bUsingPicker stays true until the next successful run.
				m_bUsingPicker = true;
                // Once set, OnTextChanged_Quicksand also writes its accepted R/G/B values back
                // into the checked swatch and m_settings.
                m_bQuicksandColor = true;
				// lvEffect.SelectedIndex indexes m_colorPicker, m_settings, m_colorR, m_colorG and
				// m_colorB alike, so all of them must be parallel to the list. With no selection
				// the index is -1, the indexer throws, and the catch below logs it.
				ColorElements colorElements = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
				// Only the first checked swatch of the six is updated. If none is checked, no
				// swatch or settings entry changes, but the channel values and HSL parameters
				// below are still pushed.
				if (RbtnQuicksand_Color1.IsChecked == true)
				{
					// FindName searches the radio button's control template for the element named
					// "Rect". Before the template is applied this yields null, and the next line
					// throws into the catch.
					Rectangle rectangle = RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1) as Rectangle;
					rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
					Brush brush = rectangle.Fill;
					// The color is read back through SolidColorBrush.ColorProperty, so these bytes
					// equal colorElements.R, G and B. Index 0, 1 and 2 hold R, G and B.
					m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0] = (brush.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1] = (brush.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2] = (brush.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
				}
				else if (RbtnQuicksand_Color2.IsChecked == true)
				{
					Rectangle rectangle1 = RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2) as Rectangle;
					rectangle1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
					Brush brush1 = rectangle1.Fill;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0] = (brush1.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1] = (brush1.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2] = (brush1.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
				}
				else if (RbtnQuicksand_Color3.IsChecked == true)
				{
					Rectangle rectangle2 = RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3) as Rectangle;
					rectangle2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
					Brush brush2 = rectangle2.Fill;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0] = (brush2.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1] = (brush2.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2] = (brush2.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
				}
				else if (RbtnQuicksand_Color4.IsChecked == true)
				{
					Rectangle rectangle3 = RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4) as Rectangle;
					rectangle3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
					Brush brush3 = rectangle3.Fill;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0] = (brush3.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1] = (brush3.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2] = (brush3.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
				}
				else if (RbtnQuicksand_Color5.IsChecked == true)
				{
					Rectangle rectangle4 = RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5) as Rectangle;
					rectangle4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
					Brush brush4 = rectangle4.Fill;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0] = (brush4.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1] = (brush4.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2] = (brush4.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
				}
				else if (RbtnQuicksand_Color6.IsChecked == true)
				{
					Rectangle rectangle5 = RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6) as Rectangle;
					rectangle5.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
					Brush brush5 = rectangle5.Fill;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0] = (brush5.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1] = (brush5.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
					m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2] = (brush5.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
				}
				// The channel values go to the per-effect m_colorR/G/B entries. Color.FromRgb
				// above takes bytes, so each channel is 0–255 and Convert.ToInt32 only widens it.
				m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorElements.R));
				m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorElements.G));
				m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorElements.B));
                // This recomputes the HSL parameters from the same three channels, so they stay
                // consistent with the RGB just applied.
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
				m_bUsingPicker = false;
                // Save is enabled only when every step above succeeded. On an exception control
                // jumps straight to the catch.
                btnSave.IsEnabled = true;
			}
			catch (Exception exception)
			{
				// The exception is written to the debug output and then swallowed, so the UI keeps
				// whatever partial updates were made before the throw.
				Customize_Effect.OutputDebugString("[ZALDENIX][Customize_Effect][OnMouseLeftButtonDown_Quicksand] Exception: " + exception.Message.ToString());
			}
		}

		#endregion

		#region OnPreviewMouseMove_Quicksand

		/// <summary>
		/// Repeats the mouse-down logic on every preview mouse move while the left button is held,
		/// so dragging keeps updating the checked swatch continuously.
		/// </summary>
		private void OnPreviewMouseMove_Quicksand(object sender, MouseEventArgs e)
		{
			try
			{
				// With the left button up, the empty branch makes the move a no-op. No flags or
				// colors change.
				if (e.LeftButton != MouseButtonState.Pressed)
				{
				}
				else
				{
					m_bUsingPicker = true;
                    m_bQuicksandColor = true;
					// This uses the slider values current at this move, so dragging the picker
					// while the sliders stay put changes only what HSLtoRGB derives from the
					// picker's own state.
					ColorElements colorElements = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
					// This is the same first-checked-wins selection as in the mouse-down handler.
					// With no swatch checked, only the channels and HSL below update.
					if (RbtnQuicksand_Color1.IsChecked == true)
					{
						Rectangle rectangle = RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1) as Rectangle;
						rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
						Brush brush = rectangle.Fill;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0] = (brush.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1] = (brush.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2] = (brush.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
					}
					else if (RbtnQuicksand_Color2.IsChecked == true)
					{
						Rectangle rectangle1 = RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2) as Rectangle;
						rectangle1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
						Brush brush1 = rectangle1.Fill;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0] = (brush1.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1] = (brush1.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2] = (brush1.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
					}
					else if (RbtnQuicksand_Color3.IsChecked == true)
					{
						Rectangle rectangle2 = RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3) as Rectangle;
						rectangle2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
						Brush brush2 = rectangle2.Fill;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0] = (brush2.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1] = (brush2.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2] = (brush2.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
					}
					else if (RbtnQuicksand_Color4.IsChecked == true)
					{
						Rectangle rectangle3 = RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4) as Rectangle;
						rectangle3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
						Brush brush3 = rectangle3.Fill;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0] = (brush3.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1] = (brush3.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2] = (brush3.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
					}
					else if (RbtnQuicksand_Color5.IsChecked == true)
					{
						Rectangle rectangle4 = RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5) as Rectangle;
						rectangle4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
						Brush brush4 = rectangle4.Fill;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0] = (brush4.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1] = (brush4.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2] = (brush4.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
					}
					else if (RbtnQuicksand_Color6.IsChecked == true)
					{
						Rectangle rectangle5 = RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6) as Rectangle;
						rectangle5.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(colorElements.R, colorElements.G, colorElements.B));
						Brush brush5 = rectangle5.Fill;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0] = (brush5.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.R;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1] = (brush5.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.G;
						m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2] = (brush5.GetValue(SolidColorBrush.ColorProperty) as System.Windows.Media.Color?).Value.B;
					}
					// The per-effect channels and HSL are refreshed on every move event, not just
					// when the button is released.
					m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorElements.R));
					m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorElements.G));
					m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(colorElements.B));
                    SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
					// As in the mouse-down handler, a throw before this line leaves m_bUsingPicker
					// set.
					m_bUsingPicker = false;
                    btnSave.IsEnabled = true;
				}
			}
			catch (Exception exception)
			{
				// Move-time exceptions are logged and swallowed, so a failing drag simply stops
				// updating without breaking later events.
				Customize_Effect.OutputDebugString("[ZALDENIX][Customize_Effect][OnPreviewMouseMove_Quicksand] Exception: " + exception.Message.ToString());
			}
		}

		#endregion

		#region OnCheck_RadioButton_Quicksand

		/// <summary>
		/// Has no body: checking a swatch radio button changes nothing here. The other handlers
		/// read each button's IsChecked when they run.
		/// </summary>
		private void OnCheck_RadioButton_Quicksand(object sender, RoutedEventArgs e)
		{
		}

		#endregion

		#region OnClick_Quicksand

		/// <summary>
		/// Has no body, so this event produces no effect.
		/// </summary>
		private void OnClick_Quicksand(object sender, EventArgs e)
		{
		}

		#endregion

		#region OnTextChanged_Quicksand

		/// <summary>
		/// Runs whenever one of the color text boxes changes. It validates the R/G/B boxes against
		/// the triangle bounds, remembers or restores the last accepted triple, and mirrors it into
		/// the checked swatch.
		/// </summary>
		private void OnTextChanged_Quicksand(object Sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			try
			{
                // GradientSlider runs first on every change, including when m_bSwitchRowColor
                // skips the rest.
                GradientSlider();
                // While m_bSwitchRowColor is set, no validation or swatch write-back happens. Only
                // the gradient refresh and the Save button enabling run.
                if (!m_bSwitchRowColor)
                {
                    // A negative value in any box restores all three boxes to the last accepted
                    // triple before the triangle check.
                    if (ucColorR_Quicksand.getValue() < 0 || ucColorG_Quicksand.getValue() < 0 || ucColorB_Quicksand.getValue() < 0)
                    {
                        ucColorR_Quicksand.setValue(m_iLastColorR_Quicksand);
                        ucColorG_Quicksand.setValue(m_iLastColorG_Quicksand);
                        ucColorB_Quicksand.setValue(m_iLastColorB_Quicksand);
                    }

                    // X and Y from RGBtoHSL must fall between the two lines and within the grid
                    // height. Tracing the formulas: at Y = 0 both bounds round to 47, so only X =
                    // 47 passes. At Y = 81.4 the bounds are 0 and 94, so the accepted X range
                    // widens as Y grows. Math.Round with zero digits rounds halves to even.
                    var quicksandColors = ucColorPicker_Quicksand.RGBtoHSL(ucColorR_Quicksand.getValue(), ucColorG_Quicksand.getValue(), ucColorB_Quicksand.getValue());
                    if (quicksandColors.X >= System.Math.Round((81.4 - quicksandColors.Y) / 1.732, 0) && //Left line
                        quicksandColors.X <= System.Math.Round((quicksandColors.Y + 81.404) / 1.732, 0) &&  //right line
                        quicksandColors.Y >= 0 && quicksandColors.Y <= ucColorPicker_Quicksand.TriangleGrid.Height)
                    {
                        // Only an in-bounds triple becomes the new last accepted value that later
                        // reverts fall back to.
                        m_iLastColorR_Quicksand = ucColorR_Quicksand.getValue();
                        m_iLastColorG_Quicksand = ucColorG_Quicksand.getValue();
                        m_iLastColorB_Quicksand = ucColorB_Quicksand.getValue();
                    }
                    else
                    {
                        // For an out-of-bounds triple with the R box's bDoNotTriggerTextChange
                        // set, this returns early. That skips the revert, the swatch update and
                        // the Save enabling at the end.
                        if (ucColorR_Quicksand.bDoNotTriggerTextChange)
                        {
                            return;
                        }
                        else
                        {
                            // Otherwise all three boxes are reset to the last accepted triple. The
                            // swatch below is then written with that triple, not with the rejected
                            // input.
                            ucColorR_Quicksand.setValue(m_iLastColorR_Quicksand);
                            ucColorG_Quicksand.setValue(m_iLastColorG_Quicksand);
                            ucColorB_Quicksand.setValue(m_iLastColorB_Quicksand);
                        }
                    }

                    // Swatch write-back happens only after a picker or slider handler has set
                    // m_bQuicksandColor. Until then, text edits only validate the boxes.
                    if (m_bQuicksandColor)
                    {
                        // Swatch 1 stores settings before painting, while swatches 2–6 paint
                        // first. If FindName returns null, swatch 1's settings are still saved,
                        // but the others' are not.
                        if (RbtnQuicksand_Color1.IsChecked == true)
                        {
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2] = m_iLastColorB_Quicksand;
                            Rectangle rectangle = RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1) as Rectangle;
                            // Convert.ToByte throws OverflowException for values above 255 or
                            // below 0. The catch below then logs it, and the rectangle keeps its
                            // old fill.
                            rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                Convert.ToByte(m_iLastColorG_Quicksand),
                                Convert.ToByte(m_iLastColorB_Quicksand)));
                        }
                        else if (RbtnQuicksand_Color2.IsChecked == true)
                        {
                            Rectangle rectangle = RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2) as Rectangle;
                            rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                Convert.ToByte(m_iLastColorG_Quicksand),
                                Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color3.IsChecked == true)
                        {
                            Rectangle rectangle = RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3) as Rectangle;
                            rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                Convert.ToByte(m_iLastColorG_Quicksand),
                                Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color4.IsChecked == true)
                        {
                            Rectangle rectangle = RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4) as Rectangle;
                            rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                Convert.ToByte(m_iLastColorG_Quicksand),
                                Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color5.IsChecked == true)
                        {
                            Rectangle rectangle = RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5) as Rectangle;
                            rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                Convert.ToByte(m_iLastColorG_Quicksand),
                                Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2] = m_iLastColorB_Quicksand;
                        }
                        else if (RbtnQuicksand_Color6.IsChecked == true)
                        {
                            Rectangle rectangle = RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6) as Rectangle;
                            rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_iLastColorR_Quicksand),
                                Convert.ToByte(m_iLastColorG_Quicksand),
                                Convert.ToByte(m_iLastColorB_Quicksand)));
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0] = m_iLastColorR_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1] = m_iLastColorG_Quicksand;
                            m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2] = m_iLastColorB_Quicksand;
                        }

                    }
                }
                // Save is enabled on every path through the try that does not return early or
                // throw, including the m_bSwitchRowColor path.
                btnSave.IsEnabled = true;
			}
			catch (Exception exception)
			{
				// Exceptions from the conversions or lookups are logged and swallowed, so the text
				// box keeps the typed value.
				Customize_Effect.OutputDebugString("[ZALDENIX][Customize_Effect][OnTextChanged_Quicksand] Exception: " + exception.Message.ToString());
			}
		}

		#endregion

		#region slider_S_PreviewMouseLeftButtonDown_Quicksand

		/// <summary>
		/// Sets the flag that lets slider_Saturation_Quicksand_ValueChanged recompute colors. Value
		/// changes made while it is false only clear m_bColorPicker and set m_bQuicksandColor.
		/// </summary>
		private void slider_S_PreviewMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
		{
			m_sliderS_LMouseDown_Quicksand = true;
		}

		#endregion

		#region slider_S_PreviewMouseLeftButtonUp_Quicksand

		/// <summary>
		/// Clearing the flag on release stops saturation value changes from recomputing RGB until
		/// the next press.
		/// </summary>
		private void slider_S_PreviewMouseLeftButtonUp_Quicksand(object sender, MouseButtonEventArgs e)
		{
			m_sliderS_LMouseDown_Quicksand = false;
		}

		#endregion

		#region slider_Saturation_Quicksand_ValueChanged

		/// <summary>
		/// Recomputes RGB from the hue box and both slider values, but only while the saturation
		/// slider is held with the left button.
		/// </summary>
		private void slider_Saturation_Quicksand_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// The Lighting singleton's m_bColorPicker is cleared on every value change, before the
			// mouse-down gate, whether or not the color is recomputed.
			Lighting.getInstance().m_bColorPicker = false;
            // Setting this lets the text-changed handler write the resulting R/G/B into the
            // checked swatch.
            m_bQuicksandColor = true;
			if (m_sliderS_LMouseDown_Quicksand)
			{
                // Only the saturation handler refreshes the slider gradients here. The brightness
                // handler does not call GradientSlider.
                GradientSlider();
				double dHue;
				// The hue comes from the text of ucColorH_Quicksand. If the text does not parse as
				// a double, the handler returns and RGB stays unchanged.
				if (!double.TryParse(ucColorH_Quicksand.tbColor.Text, out dHue))
					return;
                SetRGBParamsFromHSL(dHue, slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
				// Convert.ToInt32 rounds a double to the nearest integer with halves going to
				// even. For example, 120.5 becomes 120 and 121.5 becomes 122, so the mirrored hue
				// text may differ from dHue.
				int iHue = Convert.ToInt32(dHue);
				TbQuicksandHue.Text = Convert.ToString(iHue);
                // This reads the R/G/B boxes after the conversion. Equal channels form a gray with
                // no saturation, so hue has no effect and the picker is disabled. Any unequal
                // channel re-enables it.
                if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                    ucColorPicker_Quicksand.IsEnabled = false;
                else
                    ucColorPicker_Quicksand.IsEnabled = true;
			}
		}

		#endregion

		#region slider_B_PreviewMouseLeftButtonDown_Quicksand

		/// <summary>
		/// Sets the flag that lets slider_Brighness_Quicksand_ValueChanged recompute colors while
		/// this slider is dragged.
		/// </summary>
		private void slider_B_PreviewMouseLeftButtonDown_Quicksand(object sender, MouseButtonEventArgs e)
		{
			m_sliderB_LMouseDown_Quicksand = true;
		}

		#endregion

		#region slider_B_PreviewMouseLeftButtonUp_Quicksand

		private void slider_B_PreviewMouseLeftButtonUp_Quicksand(object sender, MouseButtonEventArgs e)
		{
			// After release, brightness value changes no longer touch RGB or the enabled states.
			m_sliderB_LMouseDown_Quicksand = false;
		}

		#endregion

		#region slider_Brighness_Quicksand_ValueChanged

		/// <summary>
		/// Mirrors the saturation handler for brightness. It also manages the saturation slider's
		/// enabled state, because at the brightness extremes saturation has no effect.
		/// </summary>
		private void slider_Brighness_Quicksand_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// As in the saturation handler, this flag is cleared on every value change, not only
			// while dragging.
			Lighting.getInstance().m_bColorPicker = false;
            m_bQuicksandColor = true;
			if (m_sliderB_LMouseDown_Quicksand)
			{
				double dHue;
				// An unparsable hue text aborts before any RGB change or enabled-state update.
				if (!double.TryParse(ucColorH_Quicksand.tbColor.Text, out dHue))
					return;
                SetRGBParamsFromHSL(dHue, slider_Saturation_Quicksand.Value, slider_Brighness_Quicksand.Value);
				int iHue = Convert.ToInt32(dHue);
				TbQuicksandHue.Text = Convert.ToString(iHue);
				// && binds tighter than ||, so this tests for all channels 255 or all channels 0.
				// For example, 255,255,254 is neither, so the else branch runs, and its unequal
				// channels keep the picker enabled.
				if (ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255 || ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0)
				{
					// At pure white or black, both the saturation slider and the picker are
					// disabled.
					slider_Saturation_Quicksand.IsEnabled = false;
					ucColorPicker_Quicksand.IsEnabled = false;
				}
				else
				{
					// Outside the extremes, saturation is re-enabled. The picker then follows the
					// same equal-channel gray rule as in the saturation handler.
					slider_Saturation_Quicksand.IsEnabled = true;
					if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
						ucColorPicker_Quicksand.IsEnabled = false;
					else
						ucColorPicker_Quicksand.IsEnabled = true;
				}
			}
		}
        #endregion
    }
}
