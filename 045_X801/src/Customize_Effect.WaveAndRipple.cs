/*
 * Event handlers for the wave, ripple and reactive lighting-effect pages of the customize control.
 * Radio-button handlers write fixed codes into the m_settings entry chosen by
 * lvEffect.SelectedIndex and usually enable btnSave. Picker mouse handlers turn the picker's
 * position plus the saturation and brightness sliders into rounded RGB, then push it into the spin
 * boxes, the settings and the HSL fields. They set m_bUsingPicker around this so
 * OnTextChanged_Ripple skips its validation. Slider handlers rebuild RGB from the hue text only
 * while their mouse-down flag is set, then enable or disable controls for white, black and gray
 * results.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Input;
using X801;


namespace X801
{
	/// <summary>
	/// Customize_Effect.xaml 的互動邏輯
	/// </summary>
	public partial class Customize_Effect : UserControl
	{
		/// <summary>
		/// Lighting.getInstance().m_bColorPicker is cleared on every value change, but RGB is
		/// rebuilt only while m_sliderB_LMouseDown_Wave is true. A non-numeric hue text in
		/// ucColorH_Wave ends the handler with nothing changed.
		/// </summary>
		private void slider_Brighness_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			Lighting.getInstance().m_bColorPicker = false;
			if (m_sliderB_LMouseDown_Wave)
			{
				double dH;
				if (!double.TryParse(ucColorH_Wave.tbColor.Text, out dH))
					return;
				SetRGBParamsFromHSL(dH, slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);
				// Convert.ToInt32 on a double rounds half to even, so a hue of 120.5 shows as 120
				// and 121.5 as 122.
				int iH = System.Convert.ToInt32(dH);
				TbWaveHue.Text = System.Convert.ToString(iH);

				// Pure white (255,255,255) or pure black (0,0,0) has no saturation to adjust, so
				// the saturation slider and picker are disabled and the picker circle is hidden.
				if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
				{
					slider_Saturation_Wave.IsEnabled = false;
					ucColorPicker_Wave.IsEnabled = false;
					ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
				}
				else
				{
					slider_Saturation_Wave.IsEnabled = true;
					// Any other gray, such as (128,128,128), keeps the saturation slider usable
					// but disables the hue picker and hides its circle.
					if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
					{
						ucColorPicker_Wave.IsEnabled = false;
						ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
					}
					else
					{
						ucColorPicker_Wave.IsEnabled = true;
						ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
					}
				}
			}
		}

		/// <summary>
		/// Marks the picker as active. btnSave is enabled only when m_bLoadProfile is set. Single
		/// writes iTypeRandom 0 and hides mask_Wave, and Random writes 1 and shows it. When neither
		/// button is checked, nothing is written. Exceptions are written to debug output, not
		/// rethrown.
		/// </summary>
		private void WaveColorLevel_Checked(object sender, RoutedEventArgs e)
		{
			try
			{
                Lighting.getInstance().m_bColorPicker = true;

				if (m_bLoadProfile) btnSave.IsEnabled = true;

				if (RbtnSingle_Wave.IsChecked == true)
				{
					mask_Wave.Visibility = Visibility.Hidden;
					m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
				}
				if (RbtnRandom_Wave.IsChecked == true)
				{
					mask_Wave.Visibility = Visibility.Visible;
					m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
				}
			}
			catch (Exception ex)
			{
				OutputDebugString("[CybeLio][Lighting][OnCheck_RadioButton_Wave] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Maps each direction button to a byteDirection code. Left is 0, down-right 1, down 2,
		/// down-left 3, right 4, up-left 5, up 6, up-right 7 and split 8. The checks are
		/// independent ifs, so if several buttons reported checked, the last match in this order
		/// would win.
		/// </summary>
		private void WaveDiraction_Checked(object sender, RoutedEventArgs e)
		{
			btnSave.IsEnabled = true;
			if (RbtnDiractionUp_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 6;
			if (RbtnDiractionDown_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 2;
			if (RbtnDiractionRight_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 4;
			if (RbtnDiractionLeft_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 0;
			if (RbtnDiractionSplit_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 8;
			if (RbtnDiractionDl_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 3;
			if (RbtnDiractionDr_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 1;
			if (RbtnDiractionUr_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 7;
			if (RbtnDiractionUl_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 5;
		}
		/// <summary>
		/// Brightness 0 is written as 0, and the other levels use the class constants Brightness_25
		/// through Brightness_100.
		/// </summary>
		private void WaveBrightness_Checked(object sender, RoutedEventArgs e)
		{
			btnSave.IsEnabled = true;
			if (RBtnWaveBrightness_0.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
			if (RBtnWaveBrightness_25.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
			if (RBtnWaveBrightness_50.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
			if (RBtnWaveBrightness_75.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
			if (RBtnWaveBrightness_100.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
		}
		/// <summary>
		/// Wave speed values fall as speed rises: slow is 14, medium 9 and fast 4. Ripple speed
		/// uses 0, 1 and 2 instead.
		/// </summary>
		private void WaveSpeed_Checked(object sender, RoutedEventArgs e)
		{
			btnSave.IsEnabled = true;
			if (RbtnSpeedSlow_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 14;
			if (RbtnSpeedMedium_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 9;
			if (RbtnSpeedFast_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 4;
		}

		/// <summary>
		/// Width codes are 0 for narrow, 1 for medium and 2 for wide.
		/// </summary>
		private void WaveWidth_Checked(object sender, RoutedEventArgs e)
		{
			btnSave.IsEnabled = true;
			if (RbtnWidthNarrow_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 0;
			if (RbtnWidthMedium_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 1;
			if (RbtnWidthWidth_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 2;
		}

		/// <summary>
		/// Takes the picker and R/G/B boxes at lvEffect.SelectedIndex and combines them with the
		/// ripple saturation and brightness sliders. Each channel is rounded once per use with
		/// Math.Round, which rounds half to even: 127.5 becomes 128 and 126.5 becomes 126. The same
		/// rounded values go to the spin boxes, to iColor[0..2] and to SetHSLParamsFromRGB.
		/// </summary>
		private void OnMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// Raised before the spin boxes are set; OnTextChanged_Ripple checks this flag and
				// skips its revert logic while it is true.
				m_bUsingPicker = true;
				ColorElements unit = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
				m_colorR[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.R));
				m_colorG[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.G));
				m_colorB[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.B));

				m_settings[lvEffect.SelectedIndex].iColor[0] = (int)Math.Round((double)unit.R);
				m_settings[lvEffect.SelectedIndex].iColor[1] = (int)Math.Round((double)unit.G);
				m_settings[lvEffect.SelectedIndex].iColor[2] = (int)Math.Round((double)unit.B);

				// Recomputes the HSL fields from the rounded RGB, so they match what the spin
				// boxes show rather than the unrounded picker output.
				SetHSLParamsFromRGB((int)Math.Round((double)unit.R), (int)Math.Round((double)unit.G), (int)Math.Round((double)unit.B));

				m_bUsingPicker = false;
				btnSave.IsEnabled = true;
			}
			catch (Exception ex)
			{
				OutputDebugString("[CybeLio][Customize_Effect][OnMouseLeftButtonDown_Ripple] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Same conversion as the mouse-down handler, so dragging updates the color continuously.
		/// Moves without the left button pressed return at once and leave the flag untouched.
		/// </summary>
		private void OnPreviewMouseMove_Ripple(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.LeftButton != MouseButtonState.Pressed)
					return;
				m_bUsingPicker = true;
				ColorElements unit = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
				m_colorR[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.R));
				m_colorG[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.G));
				m_colorB[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.B));

				m_settings[lvEffect.SelectedIndex].iColor[0] = (int)Math.Round((double)unit.R);
				m_settings[lvEffect.SelectedIndex].iColor[1] = (int)Math.Round((double)unit.G);
				m_settings[lvEffect.SelectedIndex].iColor[2] = (int)Math.Round((double)unit.B);

				SetHSLParamsFromRGB((int)Math.Round((double)unit.R), (int)Math.Round((double)unit.G), (int)Math.Round((double)unit.B));

				m_bUsingPicker = false;
				btnSave.IsEnabled = true;
			}
			catch (Exception ex)
			{
				OutputDebugString("[CybeLio][Customize_Effect][OnPreviewMouseMove_Ripple] Exception: " + ex.Message.ToString());
			}
		}

		private void OnClick_Ripple(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The pattern button color and gradient slider are refreshed on every text change, before
		/// any validation. Validation runs only when the change did not come from the picker.
		/// </summary>
		private void OnTextChanged_Ripple(object Sender, TextChangedEventArgs e)
		{
			try
			{
				RippleColorPatternRBtnColor();
				GradientSlider();

				if (m_bUsingPicker == false)
				{
					//1.net 4.0 only provides max=255, min=0 in NumericUpDown. Need to handle illegal input value myself.
					if ((ucColorR_Ripple.getValue() < 0) || (ucColorG_Ripple.getValue() < 0) || (ucColorB_Ripple.getValue() < 0))
					{
						// A negative channel restores all three boxes to the last accepted values,
						// not just the bad one.
						ucColorR_Ripple.setValue(m_iLastColorR_Ripple);
						ucColorG_Ripple.setValue(m_iLastColorG_Ripple);
						ucColorB_Ripple.setValue(m_iLastColorB_Ripple);
					}


					// The RGB is converted to a point whose X and Y are tested against the picker
					// triangle bounds below.
					Point unit = ucColorPicker_Ripple.RGBtoHSL(ucColorR_Ripple.getValue(), ucColorG_Ripple.getValue(), ucColorB_Ripple.getValue());						
					// X must lie between Round((81.4−Y)/1.732) and Round((Y+81.404)/1.732), and Y
					// must lie between 0 and TriangleGrid.Height. For Y = 0 both bounds round to
					// 47, so only X = 47 passes. For Y = 40 the range is 24 to 70.
					if ((unit.X >= Math.Round((81.4 - unit.Y) / 1.732, 0)) && (unit.X <= Math.Round((unit.Y + 81.404) / 1.732, 0)) && (unit.Y >= 0) && (unit.Y <= ucColorPicker_Ripple.TriangleGrid.Height))
					{
						// An accepted color becomes the fallback used by later reverts.
						m_iLastColorR_Ripple = ucColorR_Ripple.getValue();
						m_iLastColorG_Ripple = ucColorG_Ripple.getValue();
						m_iLastColorB_Ripple = ucColorB_Ripple.getValue();
					}
					else
					{
						// When the R box has bDoNotTriggerTextChange set, the out-of-range value
						// is kept. The early return also skips enabling btnSave.
						if(ucColorR_Ripple.bDoNotTriggerTextChange == true)
							return;
						ucColorR_Ripple.setValue(m_iLastColorR_Ripple);
						ucColorG_Ripple.setValue(m_iLastColorG_Ripple);
						ucColorB_Ripple.setValue(m_iLastColorB_Ripple);
					}
				}

				btnSave.IsEnabled = true;
			}
			catch (Exception ex)
			{
				OutputDebugString("[CybeLio][Customize_Effect][OnTextChanged_Ripple] Exception: " + ex.Message.ToString());
			}
		}

		private void slider_S_PreviewMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
		{
			// Lets slider_Saturation_Ripple_ValueChanged rebuild RGB only during a user drag.
			m_sliderS_LMouseDown_Ripple = true;
		}

		private void slider_S_PreviewMouseLeftButtonUp_Ripple(object sender, MouseButtonEventArgs e)
		{
			m_sliderS_LMouseDown_Ripple = false;
		}

		/// <summary>
		/// Works like the brightness handler but only toggles the picker. Any equal-channel result,
		/// including white and black, disables it, and the saturation slider is never changed here.
		/// </summary>
		private void slider_Saturation_Ripple_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			Lighting.getInstance().m_bColorPicker = false;

			if (m_sliderS_LMouseDown_Ripple)
			{
				double dH;
				if (!double.TryParse(ucColorH_Ripple.tbColor.Text, out dH))
					return;
				SetRGBParamsFromHSL(dH, slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
				int iH = System.Convert.ToInt32(dH);
				TbRippleHue.Text = System.Convert.ToString(iH);

				if ((ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue()))
					ucColorPicker_Ripple.IsEnabled = false;
				else
					ucColorPicker_Ripple.IsEnabled = true;
			}
		}

		private void slider_B_PreviewMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
		{
			// Lets slider_Brighness_Ripple_ValueChanged rebuild RGB only during a user drag.
			m_sliderB_LMouseDown_Ripple = true;
		}

		private void slider_B_PreviewMouseLeftButtonUp_Ripple(object sender, MouseButtonEventArgs e)
		{
			m_sliderB_LMouseDown_Ripple = false;
		}

		/// <summary>
		/// Mirrors the wave brightness handler, except that the picker circle's visibility is left
		/// alone.
		/// </summary>
		private void slider_Brighness_Ripple_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			Lighting.getInstance().m_bColorPicker = false;

			if (m_sliderB_LMouseDown_Ripple)
			{
				double dH;
				if (!double.TryParse(ucColorH_Ripple.tbColor.Text, out dH))
					return;
				SetRGBParamsFromHSL(dH, slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
				int iH = System.Convert.ToInt32(dH);
				TbRippleHue.Text = System.Convert.ToString(iH);

				// White or black disables both the saturation slider and the picker.
				if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
				{
					slider_Saturation_Ripple.IsEnabled = false;
					ucColorPicker_Ripple.IsEnabled = false;
				}
				else
				{
					slider_Saturation_Ripple.IsEnabled = true;
					if ((ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue()))
						ucColorPicker_Ripple.IsEnabled = false;
					else
						ucColorPicker_Ripple.IsEnabled = true;
				}
			}
		}

		/// <summary>
		/// Single takes priority over Random because of the else-if. Single restores the pattern
		/// editor: masks hidden, buttons, picker and sliders enabled, and text in LightGray. Random
		/// writes iTypeRandom 1, clears the pattern, masks and disables the editing controls, and
		/// grays the text.
		/// </summary>
		private void RippleColorLevel_Checked(object sender, RoutedEventArgs e)
		{
			try
			{
                Lighting.getInstance().m_bColorPicker = true;

				if (m_bLoadProfile) btnSave.IsEnabled = true;

				if (RbtnSingle_Ripple.IsChecked == true)
				{
					m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
					cbColorPattern_Ripple.IsEnabled = true;
					RectCombox_Mask.Visibility = Visibility.Hidden;
					sliderColorBar_Ripple_Mask.Visibility = Visibility.Hidden;
					PatternRippleCanvas_Mask.Visibility = Visibility.Hidden;
					BtnAdd_Ripple.IsEnabled = true;
					BtnDel_Ripple.IsEnabled = true;
					ucColorPicker_Ripple.IsEnabled = true;
					ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
					BtnRippleImglight_r.IsEnabled = true;
					BtnRippleImglight_g.IsEnabled = true;
					BtnRippleImglight_b.IsEnabled = true;
					slider_Saturation_Ripple.IsEnabled = true;
					slider_Brighness_Ripple.IsEnabled = true;

					TbRippleHue.Foreground = Brushes.LightGray;
					ucColorR_Ripple.tbColor.Foreground = Brushes.LightGray;
					ucColorG_Ripple.tbColor.Foreground = Brushes.LightGray;
					ucColorB_Ripple.tbColor.Foreground = Brushes.LightGray;
				}
				else if (RbtnRandom_Ripple.IsChecked == true)
				{
					m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
					// These writes go to the shared m_setting object, not to the per-effect
					// m_settings entry. All seven location slots are set to 255.
					m_setting.SeparateLocation_Ripple[0] = 255;
					m_setting.SeparateLocation_Ripple[1] = 255;
					m_setting.SeparateLocation_Ripple[2] = 255;
					m_setting.SeparateLocation_Ripple[3] = 255;
					m_setting.SeparateLocation_Ripple[4] = 255;
					m_setting.SeparateLocation_Ripple[5] = 255;
					m_setting.SeparateLocation_Ripple[6] = 255;
					// Loops over the three color channels, zeroing them for each of the seven
					// pattern slots.
					for (int i = 0; i < 3; i++)
					{
						m_setting.SeparateColor_Ripple[0, i] = 0;
						m_setting.SeparateColor_Ripple[1, i] = 0;
						m_setting.SeparateColor_Ripple[2, i] = 0;
						m_setting.SeparateColor_Ripple[3, i] = 0;
						m_setting.SeparateColor_Ripple[4, i] = 0;
						m_setting.SeparateColor_Ripple[5, i] = 0;
						m_setting.SeparateColor_Ripple[6, i] = 0;

					}
					cbColorPattern_Ripple.IsEnabled = false;
					RectCombox_Mask.Visibility = Visibility.Visible;
					sliderColorBar_Ripple_Mask.Visibility = Visibility.Visible;
					PatternRippleCanvas_Mask.Visibility = Visibility.Visible;

					BtnAdd_Ripple.IsEnabled = false;
					BtnDel_Ripple.IsEnabled = false;
					ucColorPicker_Ripple.IsEnabled = false;
					ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
					BtnRippleImglight_r.IsEnabled = false;
					BtnRippleImglight_g.IsEnabled = false;
					BtnRippleImglight_b.IsEnabled = false;
					slider_Saturation_Ripple.IsEnabled = false;
					slider_Brighness_Ripple.IsEnabled = false;

					TbRippleHue.Foreground = Brushes.Gray;
					ucColorR_Ripple.tbColor.Foreground = Brushes.Gray;
					ucColorG_Ripple.tbColor.Foreground = Brushes.Gray;
					ucColorB_Ripple.tbColor.Foreground = Brushes.Gray;
				}
			}
			catch (Exception ex)
			{
				OutputDebugString("[CybeLio][Lighting][RippleColorLevel_Checked] Exception: " + ex.Message.ToString());
			}
		}

		private void RippleBrightness_Checked(object sender, RoutedEventArgs e)
		{
			btnSave.IsEnabled = true;
			// Uses the same brightness codes as the wave page.
			if (RBtnRippleBrightness_0.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
			if (RBtnRippleBrightness_25.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
			if (RBtnRippleBrightness_50.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
			if (RBtnRippleBrightness_75.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
			if (RBtnRippleBrightness_100.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
		}

		private void RippleSpeed_Checked(object sender, RoutedEventArgs e)
		{
			btnSave.IsEnabled = true;
			// Ripple speed codes rise with speed, the opposite order to the wave codes.
			if (RbtnSpeedSlow_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 0;
			if (RbtnSpeedMedium_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 1;
			if (RbtnSpeedFast_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 2;
		}

		private void RippleWidth_Checked(object sender, RoutedEventArgs e)
		{
			btnSave.IsEnabled = true;
			// Uses the same width codes as the wave page.
			if (RbtnWidthNarrow_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 0;
			if (RbtnWidthMedium_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 1;
			if (RbtnWidthWidth_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 2;
		}

		/// <summary>
		/// Same as the ripple picker handler, but it reads the reactive sliders. It also sets
		/// m_bReactiveColor, which this handler never clears.
		/// </summary>
		private void OnMouseLeftButtonDown_Reactive(object sender, MouseButtonEventArgs e)
		{
			try
			{
				m_bUsingPicker = true;
				m_bReactiveColor = true;
				ColorElements unit = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
				m_colorR[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.R));
				m_colorG[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.G));
				m_colorB[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.B));

				m_settings[lvEffect.SelectedIndex].iColor[0] = (int)Math.Round((double)unit.R);
				m_settings[lvEffect.SelectedIndex].iColor[1] = (int)Math.Round((double)unit.G);
				m_settings[lvEffect.SelectedIndex].iColor[2] = (int)Math.Round((double)unit.B);

				SetHSLParamsFromRGB((int)Math.Round((double)unit.R), (int)Math.Round((double)unit.G), (int)Math.Round((double)unit.B));

				m_bUsingPicker = false;
				btnSave.IsEnabled = true;
			}
			catch (Exception ex)
			{
				OutputDebugString("[CybeLio][Customize_Effect][OnMouseLeftButtonDown_Reactive] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Drag version of the reactive mouse-down handler; it returns at once unless the left
		/// button is held.
		/// </summary>
		private void OnPreviewMouseMove_Reactive(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.LeftButton != MouseButtonState.Pressed)
					return;
				m_bUsingPicker = true;
				m_bReactiveColor = true;
				ColorElements unit = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Reactive.Value, slider_Brighness_Reactive.Value);
				m_colorR[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.R));
				m_colorG[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.G));
				m_colorB[lvEffect.SelectedIndex].setValue((int)Math.Round((double)unit.B));

				m_settings[lvEffect.SelectedIndex].iColor[0] = (int)Math.Round((double)unit.R);
				m_settings[lvEffect.SelectedIndex].iColor[1] = (int)Math.Round((double)unit.G);
				m_settings[lvEffect.SelectedIndex].iColor[2] = (int)Math.Round((double)unit.B);

				SetHSLParamsFromRGB((int)Math.Round((double)unit.R), (int)Math.Round((double)unit.G), (int)Math.Round((double)unit.B));

				m_bUsingPicker = false;
				btnSave.IsEnabled = true;
			}
			catch (Exception ex)
			{
				OutputDebugString("[CybeLio][Customize_Effect][OnPreviewMouseMove_Reactive] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Dispatches on the sender and writes iSpeed only when that button is checked. Short is 8,
		/// medium 15 and long 22. btnSave is enabled for any sender, including an unchecked one or
		/// one matching none of the three buttons.
		/// </summary>
		private void OnCheck_RadioButton_Reactive(object sender, RoutedEventArgs e)
		{
			try
			{
				if (sender == RbtnSpeedShort_DURATION_Reactive)
				{
					if (RbtnSpeedShort_DURATION_Reactive.IsChecked == true)
					{
						m_settings[lvEffect.SelectedIndex].iSpeed = 8;
					}
				}
				else if (sender == RbtnSpeedMedium_DURATION_Reactive)
				{
					if (RbtnSpeedMedium_DURATION_Reactive.IsChecked == true)
					{
						m_settings[lvEffect.SelectedIndex].iSpeed = 15;
					}
				}
				else if (sender == RbtnSpeedLong_DURATION_Reactive)
				{
					if (RbtnSpeedLong_DURATION_Reactive.IsChecked == true)
					{
						m_settings[lvEffect.SelectedIndex].iSpeed = 22;
					}
				}
				btnSave.IsEnabled = true;
			}
			catch (Exception ex)
			{
				OutputDebugString("[CybeLio][Customize_Effect][OnCheck_RadioButton_Reactive] Exception: " + ex.Message.ToString());
			}
		}

		private void OnClick_Reactive(object sender, EventArgs e)
		{
		}

	}
}
