/*
 * Handles the breathing, wave and ripple pages of the Lighting control: saturation and brightness
 * sliders, mode and color-slot radio buttons, RGB text boxes and a color picker. Preview
 * mouse-down and mouse-up handlers set per-slider drag flags, and the slider ValueChanged handlers
 * rebuild RGB from the hue text only while that flag is set. Picker mouse handlers raise
 * m_bUsingPicker while they write RGB, so the text-changed handlers skip range checks for those
 * writes. The flags m_bColorPicker, m_bBreathingClick and m_bLoadProfile are shared with the rest
 * of the class, and many Checked handlers here do nothing but enable the save button.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

namespace ZALDENIX
{
	public partial class Lighting : UserControl
	{
		/// <summary>
		/// Clears the saturation drag flag, so later saturation changes not made by a drag leave
		/// the RGB boxes alone in slider_Saturation_Breathing_ValueChanged.
		/// </summary>
		private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.m_sliderS_LMouseDown_Breathing = false;
		}

		/// <summary>
		/// Rebuilds the breathing RGB color from the hue text and both slider values, but only
		/// while the saturation slider is being dragged. m_bColorPicker is cleared on every call,
		/// even when no drag is in progress.
		/// </summary>
		private void slider_Saturation_Breathing_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
		{
			this.m_bColorPicker = false;
			if (this.m_sliderS_LMouseDown_Breathing)
			{
				this.GradientSlider();
				double num;
				// If the hue box does not parse as a number, for example when it is empty, the
				// handler stops after GradientSlider and the RGB boxes keep their old values.
				if (!double.TryParse(this.ucColorH_Breathing.tbColor.Text, out num))
					return;
				this.SetRGBParamsFromHSL(num, this.slider_Saturation_Breathing.Value, this.slider_Brighness_Breathing.Value);
				// Convert.ToInt32 on a double rounds to the nearest integer and sends halves to
				// the even neighbour (12.5 becomes 12, 13.5 becomes 14), so the hue box always
				// shows a whole number.
				int num2 = Convert.ToInt32(num);
				this.TbBreathingHue.Text = Convert.ToString(num2);
				// Equal channels, such as 128,128,128, are a gray with no hue to mark, so the
				// picker is disabled and its marker hidden until a drag gives the channels
				// different values.
				if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
				{
					this.ucColorPicker_Breathing.IsEnabled = false;
					this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
					return;
				}
				this.ucColorPicker_Breathing.IsEnabled = true;
				this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
			}
		}

		/// <summary>
		/// Starts a brightness drag. slider_Brighness_Breathing_ValueChanged acts only while this
		/// flag is true.
		/// </summary>
		private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.m_sliderB_LMouseDown_Breathing = true;
		}

		/// <summary>
		/// Ends the brightness drag, so values set from code do not recompute RGB.
		/// </summary>
		private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.m_sliderB_LMouseDown_Breathing = false;
		}

		/// <summary>
		/// Rebuilds the breathing RGB color from the hue text and both slider values while the
		/// brightness slider is dragged. Unlike the saturation handler it does not call
		/// GradientSlider, and it can also disable the saturation slider.
		/// </summary>
		private void slider_Brighness_Breathing_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
		{
			this.m_bColorPicker = false;
			if (this.m_sliderB_LMouseDown_Breathing)
			{
				double num;
				if (!double.TryParse(this.ucColorH_Breathing.tbColor.Text, out num))
					return;
				this.SetRGBParamsFromHSL(num, this.slider_Saturation_Breathing.Value, this.slider_Brighness_Breathing.Value);
				int num2 = Convert.ToInt32(num);
				this.TbBreathingHue.Text = Convert.ToString(num2);
				// Pure white and pure black are tested before the general gray test because they
				// are grays as well. In HSL, saturation cannot change either of them, so the
				// saturation slider is disabled in addition to the picker.
				if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255) || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
				{
					this.slider_Saturation_Breathing.IsEnabled = false;
					this.ucColorPicker_Breathing.IsEnabled = false;
					this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
					return;
				}
				// Any color other than white or black turns saturation editing back on. For
				// example, dragging brightness up from 0,0,0 to a tinted color re-enables the
				// slider here.
				this.slider_Saturation_Breathing.IsEnabled = true;
				if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
				{
					this.ucColorPicker_Breathing.IsEnabled = false;
					this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
					return;
				}
				this.ucColorPicker_Breathing.IsEnabled = true;
				this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
			}
		}

		/// <summary>
		/// Responds to the breathing mode buttons (single, double, random). First, if the single
		/// button raised the event and is checked, it loads the stored single color into the HSL
		/// values, the swatch and the RGB boxes. Then it sets which controls are enabled from the
		/// current checked state of each mode button.
		/// </summary>
		private void BreathingColorLevel_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.m_bColorPicker = true;
			if (this.m_bLoadProfile)
			{
				this.BtnSave.IsEnabled = true;
			}
			this.m_bBreathingClick = false;
			// Only the single-mode button loads a stored color here. Double mode only checks its
			// first slot further down.
			if (sender == this.RbtnSingle_Breathing)
			{
				bool? isChecked = this.RbtnSingle_Breathing.IsChecked;
				bool flag = true;
				// The nullable comparison is true only when IsChecked is exactly true, so a false
				// or null (indeterminate) state skips the block.
				if (isChecked.GetValueOrDefault() == flag && isChecked != null)
				{
					// m_bBreathingClick is true only while the stored color is being pushed into
					// the controls, and it is reset to false right after this block.
					this.m_bBreathingClick = true;
					this.m_bColorPicker = true;
					this.SetHSLParamsFromRGB(this.m_setting.BreathingColor_Single[0], this.m_setting.BreathingColor_Single[1], this.m_setting.BreathingColor_Single[2]);
					// Convert.ToByte throws OverflowException for stored values outside 0–255.
					// This handler has no try/catch, so such a value ends the handler at this
					// point.
					this.RbtnSingleColor_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.m_setting.BreathingColor_Single[0]), Convert.ToByte(this.m_setting.BreathingColor_Single[1]), Convert.ToByte(this.m_setting.BreathingColor_Single[2])));
					// The flag is set on the R box only, before the three setValue calls. The wave
					// and ripple text handlers read the same flag on their R box to skip reverting
					// an out-of-range color.
					this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
					this.ucColorR_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Single[0]));
					this.ucColorG_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Single[1]));
					this.ucColorB_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Single[2]));
					// This is the same white/black, then gray, test used by the brightness
					// handler, applied to the freshly loaded channels. For example, a stored 0,0,0
					// disables both the saturation slider and the picker.
					if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255) || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
					{
						this.slider_Saturation_Breathing.IsEnabled = false;
						this.ucColorPicker_Breathing.IsEnabled = false;
						this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
					}
					else
					{
						this.slider_Saturation_Breathing.IsEnabled = true;
						if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
						{
							this.ucColorPicker_Breathing.IsEnabled = false;
							this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
						}
						else
						{
							this.ucColorPicker_Breathing.IsEnabled = true;
							this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
						}
					}
				}
			}
			// The flag is cleared again no matter which button raised the event.
			this.m_bBreathingClick = false;
			bool? isChecked2 = this.RbtnSingle_Breathing.IsChecked;
			bool flag2 = true;
			// In single mode the single color slot is checked, both double slots are unchecked,
			// every color-editing control is enabled, and the hue and RGB text is drawn in
			// LightGray.
			if (isChecked2.GetValueOrDefault() == flag2 && isChecked2 != null)
			{
				this.RbtnSingleColor_Breathing.IsChecked = new bool?(true);
				this.RbtnDoubleColor01_Breathing.IsChecked = new bool?(false);
				this.RbtnDoubleColor02_Breathing.IsChecked = new bool?(false);
				this.ucColorPicker_Breathing.IsEnabled = true;
				this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
				this.slider_Brighness_Breathing.IsEnabled = true;
				this.slider_Saturation_Breathing.IsEnabled = true;
				this.BtnBreathingImglight_r.IsEnabled = true;
				this.BtnBreathingImglight_g.IsEnabled = true;
				this.BtnBreathingImglight_b.IsEnabled = true;
				this.TbBreathingHue.Foreground = System.Windows.Media.Brushes.LightGray;
				this.ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
				this.ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
				this.ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
			}
			// In double mode the first double slot is checked, and the same editing controls and
			// LightGray text are enabled as in single mode.
			bool? isChecked3 = this.RbtnDouble_Breathing.IsChecked;
			bool flag3 = true;
			if (isChecked3.GetValueOrDefault() == flag3 && isChecked3 != null)
			{
				this.RbtnDoubleColor01_Breathing.IsChecked = new bool?(true);
				this.ucColorPicker_Breathing.IsEnabled = true;
				this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
				this.slider_Brighness_Breathing.IsEnabled = true;
				this.slider_Saturation_Breathing.IsEnabled = true;
				this.BtnBreathingImglight_r.IsEnabled = true;
				this.BtnBreathingImglight_g.IsEnabled = true;
				this.BtnBreathingImglight_b.IsEnabled = true;
				this.TbBreathingHue.Foreground = System.Windows.Media.Brushes.LightGray;
				this.ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
				this.ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
				this.ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
			}
			bool? isChecked4 = this.RbtnRandom_Breathing.IsChecked;
			bool flag4 = true;
			// In random mode all three color slots are unchecked, the picker, both sliders and the
			// three channel buttons are disabled, and the text is dimmed to Gray.
			if (isChecked4.GetValueOrDefault() == flag4 && isChecked4 != null)
			{
				this.RbtnSingleColor_Breathing.IsChecked = new bool?(false);
				this.RbtnDoubleColor01_Breathing.IsChecked = new bool?(false);
				this.RbtnDoubleColor02_Breathing.IsChecked = new bool?(false);
				this.ucColorPicker_Breathing.IsEnabled = false;
				this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
				this.slider_Brighness_Breathing.IsEnabled = false;
				this.slider_Saturation_Breathing.IsEnabled = false;
				this.BtnBreathingImglight_r.IsEnabled = false;
				this.BtnBreathingImglight_g.IsEnabled = false;
				this.BtnBreathingImglight_b.IsEnabled = false;
				this.TbBreathingHue.Foreground = System.Windows.Media.Brushes.Gray;
				this.ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
				this.ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
				this.ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
			}
		}

		/// <summary>
		/// Responds to the three breathing color-slot buttons. The slot that raised the event, if
		/// checked, checks its matching mode button, loads its stored color array (Single, Double01
		/// or Double02) into the HSL values, its own swatch and the RGB boxes, and then applies the
		/// white/black/gray enable rules.
		/// </summary>
		private void BreathingColor_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.m_bColorPicker = true;
			if (this.m_bLoadProfile)
			{
				this.BtnSave.IsEnabled = true;
			}
			this.m_bBreathingClick = false;
			// The sender checks are separate ifs, but a sender can equal only one button, so at
			// most one slot block runs per event.
			if (sender == this.RbtnSingleColor_Breathing)
			{
				bool? isChecked = this.RbtnSingleColor_Breathing.IsChecked;
				bool flag = true;
				if (isChecked.GetValueOrDefault() == flag && isChecked != null)
				{
					// The mode button is checked before the color is loaded, so the mode and slot
					// selections agree with the color being shown.
					this.RbtnSingle_Breathing.IsChecked = new bool?(true);
					this.m_bBreathingClick = true;
					this.m_bColorPicker = true;
					this.SetHSLParamsFromRGB(this.m_setting.BreathingColor_Single[0], this.m_setting.BreathingColor_Single[1], this.m_setting.BreathingColor_Single[2]);
					// The swatch is rebuilt from the stored array, not from the RGB boxes. A
					// stored channel above 255 makes Convert.ToByte throw before the boxes are
					// updated.
					this.RbtnSingleColor_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.m_setting.BreathingColor_Single[0]), Convert.ToByte(this.m_setting.BreathingColor_Single[1]), Convert.ToByte(this.m_setting.BreathingColor_Single[2])));
					this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
					this.ucColorR_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Single[0]));
					this.ucColorG_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Single[1]));
					this.ucColorB_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Single[2]));
					if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255) || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
					{
						this.slider_Saturation_Breathing.IsEnabled = false;
						this.ucColorPicker_Breathing.IsEnabled = false;
						this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
					}
					else
					{
						this.slider_Saturation_Breathing.IsEnabled = true;
						if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
						{
							this.ucColorPicker_Breathing.IsEnabled = false;
							this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
						}
						else
						{
							this.ucColorPicker_Breathing.IsEnabled = true;
							this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
						}
					}
				}
			}
			// The first double slot loads BreathingColor_Double01 and selects double mode.
			if (sender == this.RbtnDoubleColor01_Breathing)
			{
				bool? isChecked2 = this.RbtnDoubleColor01_Breathing.IsChecked;
				bool flag2 = true;
				if (isChecked2.GetValueOrDefault() == flag2 && isChecked2 != null)
				{
					this.RbtnDouble_Breathing.IsChecked = new bool?(true);
					this.m_bBreathingClick = true;
					this.m_bColorPicker = true;
					// The HSL values are taken from the stored first-double color before the RGB
					// boxes are written.
					this.SetHSLParamsFromRGB(this.m_setting.BreathingColor_Double01[0], this.m_setting.BreathingColor_Double01[1], this.m_setting.BreathingColor_Double01[2]);
					this.RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.m_setting.BreathingColor_Double01[0]), Convert.ToByte(this.m_setting.BreathingColor_Double01[1]), Convert.ToByte(this.m_setting.BreathingColor_Double01[2])));
					this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
					this.ucColorR_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Double01[0]));
					this.ucColorG_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Double01[1]));
					this.ucColorB_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Double01[2]));
					// The white/black/gray enable rules are applied to the first-double color just
					// loaded.
					if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255) || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
					{
						this.slider_Saturation_Breathing.IsEnabled = false;
						this.ucColorPicker_Breathing.IsEnabled = false;
						this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
					}
					else
					{
						this.slider_Saturation_Breathing.IsEnabled = true;
						if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
						{
							this.ucColorPicker_Breathing.IsEnabled = false;
							this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
						}
						else
						{
							this.ucColorPicker_Breathing.IsEnabled = true;
							this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
						}
					}
				}
			}
			// The second double slot loads BreathingColor_Double02 and also selects double mode.
			if (sender == this.RbtnDoubleColor02_Breathing)
			{
				bool? isChecked3 = this.RbtnDoubleColor02_Breathing.IsChecked;
				bool flag3 = true;
				if (isChecked3.GetValueOrDefault() == flag3 && isChecked3 != null)
				{
					this.RbtnDouble_Breathing.IsChecked = new bool?(true);
					this.m_bBreathingClick = true;
					this.m_bColorPicker = true;
					this.SetHSLParamsFromRGB(this.m_setting.BreathingColor_Double02[0], this.m_setting.BreathingColor_Double02[1], this.m_setting.BreathingColor_Double02[2]);
					this.RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.m_setting.BreathingColor_Double02[0]), Convert.ToByte(this.m_setting.BreathingColor_Double02[1]), Convert.ToByte(this.m_setting.BreathingColor_Double02[2])));
					this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
					this.ucColorR_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Double02[0]));
					this.ucColorG_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Double02[1]));
					this.ucColorB_Breathing.setValue((int)Convert.ToByte(this.m_setting.BreathingColor_Double02[2]));
					// The same enable rules are applied to the second-double color. For example,
					// 255,255,255 disables the saturation slider and hides the picker marker.
					if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255) || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
					{
						this.slider_Saturation_Breathing.IsEnabled = false;
						this.ucColorPicker_Breathing.IsEnabled = false;
						this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
					}
					else
					{
						this.slider_Saturation_Breathing.IsEnabled = true;
						if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
						{
							this.ucColorPicker_Breathing.IsEnabled = false;
							this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
						}
						else
						{
							this.ucColorPicker_Breathing.IsEnabled = true;
							this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
						}
					}
				}
			}
			// m_bBreathingClick returns to false on every path, so it is true only during the
			// loads above.
			this.m_bBreathingClick = false;
		}

		/// <summary>
		/// Any change to breathing brightness enables saving right away, without the m_bLoadProfile
		/// check the color handlers use.
		/// </summary>
		private void BreathingBrightness_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.BtnSave.IsEnabled = true;
		}

		/// <summary>
		/// Any change to breathing duration enables saving right away.
		/// </summary>
		private void BreathingDuration_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.BtnSave.IsEnabled = true;
		}

		/// <summary>
		/// Any change to color-cycle brightness enables saving right away.
		/// </summary>
		private void ColorCycleBrightness_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.BtnSave.IsEnabled = true;
		}

		/// <summary>
		/// Any change to color-cycle speed enables saving right away.
		/// </summary>
		private void ColorCycleSpeed_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.BtnSave.IsEnabled = true;
		}

		/// <summary>
		/// Runs on every change to a wave RGB box. It refreshes the swatch and the slider gradient,
		/// and for edits that did not come from the picker it checks the color. Negative channels
		/// are replaced with the last accepted color, and a color whose picker position falls
		/// outside the triangle is reverted, unless the R box has bDoNotTriggerTextChange set.
		/// </summary>
		private void OnTextChanged_Wave(object Sender, TextChangedEventArgs e)
		{
			try
			{
				if (this.m_bLoadProfile)
				{
					this.BtnSave.IsEnabled = true;
				}
				// The swatch and gradient are refreshed before validation, so they show the typed
				// value even when it is about to be reverted.
				this.waveColorPatternRBtnColor();
				this.GradientSlider();
				// The picker handlers set m_bUsingPicker while they write the boxes, so colors
				// produced by the picker are not range-checked here.
				if (!this.m_bUsingPicker)
				{
					// A negative reading in any channel counts as invalid, and all three channels
					// are restored from the last accepted snapshot, not just the bad one.
					if (this.ucColorR_Wave.getValue() < 0 || this.ucColorG_Wave.getValue() < 0 || this.ucColorB_Wave.getValue() < 0)
					{
						this.ucColorR_Wave.setValue(this.m_iLastColorR_Wave);
						this.ucColorG_Wave.setValue(this.m_iLastColorG_Wave);
						this.ucColorB_Wave.setValue(this.m_iLastColorB_Wave);
					}
					// RGBtoHSL returns a Point, and only its Y is compared with
					// TriangleGrid.Height. For example, with a height of 200, Y = 150 is accepted
					// while Y = 250 or Y = -3 is reverted.
					System.Windows.Point point = this.ucColorPicker_Wave.RGBtoHSL((double)this.ucColorR_Wave.getValue(), (double)this.ucColorG_Wave.getValue(), (double)this.ucColorB_Wave.getValue());
					if (point.Y >= 0.0 && point.Y <= this.ucColorPicker_Wave.TriangleGrid.Height)
					{
						// This snapshot of the last accepted color is what both the negative-value
						// check and the revert branch restore.
						this.m_iLastColorR_Wave = this.ucColorR_Wave.getValue();
						this.m_iLastColorG_Wave = this.ucColorG_Wave.getValue();
						this.m_iLastColorB_Wave = this.ucColorB_Wave.getValue();
					}
					else
					{
						// When the R box is flagged bDoNotTriggerTextChange, an out-of-range color
						// is left as it is and the snapshot is not updated.
						if (this.ucColorR_Wave.bDoNotTriggerTextChange)
						{
							return;
						}
						this.ucColorR_Wave.setValue(this.m_iLastColorR_Wave);
						this.ucColorG_Wave.setValue(this.m_iLastColorG_Wave);
						this.ucColorB_Wave.setValue(this.m_iLastColorB_Wave);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is written to the debug output and swallowed, so the handler can
				// leave some boxes updated and others not.
				Lighting.OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_Wave] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// On a picker click, it converts the picker's color into RGB, passing only the wave
		/// saturation and brightness slider values. It then writes the three boxes and refreshes
		/// the HSL values from the same rounded channels.
		/// </summary>
		private void OnMouseLeftButtonDown_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			try
			{
				// m_bUsingPicker is raised before the boxes are written, so OnTextChanged_Wave
				// skips its range checks for these values, and it is lowered after the HSL values
				// are synced.
				this.m_bUsingPicker = true;
				ColorElements colorElements = this.ucColorPicker_Wave.HSLtoRGB(this.slider_Saturation_Wave.Value, this.slider_Brighness_Wave.Value);
				// Each channel is rounded half-to-even by Convert.ToInt32, so 127.5 becomes 128
				// and 126.5 becomes 126.
				this.ucColorR_Wave.setValue(Convert.ToInt32(colorElements.R));
				this.ucColorG_Wave.setValue(Convert.ToInt32(colorElements.G));
				this.ucColorB_Wave.setValue(Convert.ToInt32(colorElements.B));
				// The HSL values are rebuilt from the rounded integers, not the raw doubles, so
				// they match the boxes exactly.
				this.SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
				this.m_bUsingPicker = false;
			}
			catch (Exception ex)
			{
				Lighting.OutputDebugString("[ZALDENIX][Lighting][OnMouseLeftButtonDown_Wave] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// While the mouse moves over the picker with the left button held, it repeats the click
		/// conversion so the RGB boxes follow a drag. Moves without the button return at once.
		/// </summary>
		private void OnPreviewMouseMove_Wave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			try
			{
				if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
				{
					return;
				}
				// The same guard as the click handler keeps the text handler from validating each
				// intermediate drag color.
				this.m_bUsingPicker = true;
				ColorElements colorElements = this.ucColorPicker_Wave.HSLtoRGB(this.slider_Saturation_Wave.Value, this.slider_Brighness_Wave.Value);
				this.ucColorR_Wave.setValue(Convert.ToInt32(colorElements.R));
				this.ucColorG_Wave.setValue(Convert.ToInt32(colorElements.G));
				this.ucColorB_Wave.setValue(Convert.ToInt32(colorElements.B));
				this.SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
				this.m_bUsingPicker = false;
			}
			catch (Exception ex)
			{
				Lighting.OutputDebugString("[ZALDENIX][Lighting][OnPreviewMouseMove_Wave] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Starts a wave saturation drag, which lets slider_Saturation_Wave_ValueChanged recompute
		/// RGB.
		/// </summary>
		private void slider_S_PreviewMouseLeftButtonDown_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.m_sliderS_LMouseDown_Wave = true;
		}

		/// <summary>
		/// Ends the wave saturation drag.
		/// </summary>
		private void slider_S_PreviewMouseLeftButtonUp_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.m_sliderS_LMouseDown_Wave = false;
		}

		/// <summary>
		/// Rebuilds the wave RGB color from the hue text and both slider values while saturation is
		/// dragged, following the same steps as the breathing version. m_bColorPicker is cleared on
		/// every call.
		/// </summary>
		private void slider_Saturation_Wave_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
		{
			this.m_bColorPicker = false;
			if (this.m_sliderS_LMouseDown_Wave)
			{
				this.GradientSlider();
				double num;
				// A hue box that does not parse stops the update after the gradient refresh.
				if (!double.TryParse(this.ucColorH_Wave.tbColor.Text, out num))
					return;
				this.SetRGBParamsFromHSL(num, this.slider_Saturation_Wave.Value, this.slider_Brighness_Wave.Value);
				int num2 = Convert.ToInt32(num);
				this.TbWaveHue.Text = Convert.ToString(num2);
				// Gray results, where all three channels are equal, disable the wave picker and
				// hide its marker.
				if (this.ucColorR_Wave.getValue() == this.ucColorG_Wave.getValue() && this.ucColorG_Wave.getValue() == this.ucColorB_Wave.getValue())
				{
					this.ucColorPicker_Wave.IsEnabled = false;
					this.ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
					return;
				}
				this.ucColorPicker_Wave.IsEnabled = true;
				this.ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
			}
		}

		/// <summary>
		/// Starts a wave brightness drag.
		/// </summary>
		private void slider_B_PreviewMouseLeftButtonDown_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.m_sliderB_LMouseDown_Wave = true;
		}

		/// <summary>
		/// Ends the wave brightness drag.
		/// </summary>
		private void slider_B_PreviewMouseLeftButtonUp_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.m_sliderB_LMouseDown_Wave = false;
		}

		/// <summary>
		/// Rebuilds the wave RGB color while brightness is dragged. White or black also disables
		/// the wave saturation slider, and other grays only disable the picker.
		/// </summary>
		private void slider_Brighness_Wave_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
		{
			this.m_bColorPicker = false;
			if (this.m_sliderB_LMouseDown_Wave)
			{
				double num;
				if (!double.TryParse(this.ucColorH_Wave.tbColor.Text, out num))
					return;
				this.SetRGBParamsFromHSL(num, this.slider_Saturation_Wave.Value, this.slider_Brighness_Wave.Value);
				int num2 = Convert.ToInt32(num);
				this.TbWaveHue.Text = Convert.ToString(num2);
				// White and black are tested before the general gray test so that the saturation
				// slider is disabled only for those two extremes.
				if ((this.ucColorR_Wave.getValue() == 255 && this.ucColorG_Wave.getValue() == 255 && this.ucColorB_Wave.getValue() == 255) || (this.ucColorR_Wave.getValue() == 0 && this.ucColorG_Wave.getValue() == 0 && this.ucColorB_Wave.getValue() == 0))
				{
					this.slider_Saturation_Wave.IsEnabled = false;
					this.ucColorPicker_Wave.IsEnabled = false;
					this.ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
					return;
				}
				// Any other color re-enables wave saturation, for example once brightness leaves
				// 0.
				this.slider_Saturation_Wave.IsEnabled = true;
				if (this.ucColorR_Wave.getValue() == this.ucColorG_Wave.getValue() && this.ucColorG_Wave.getValue() == this.ucColorB_Wave.getValue())
				{
					this.ucColorPicker_Wave.IsEnabled = false;
					this.ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
					return;
				}
				this.ucColorPicker_Wave.IsEnabled = true;
				this.ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
			}
		}

		/// <summary>
		/// Responds to the wave mode buttons. It enables saving when a profile is loaded, and hides
		/// mask_Wave only when single mode is checked; other modes leave the mask as it is.
		/// Exceptions are logged and swallowed.
		/// </summary>
		private void WaveColorLevel_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				this.m_bColorPicker = true;
				if (this.m_bLoadProfile)
				{
					this.BtnSave.IsEnabled = true;
				}
				bool? isChecked = this.RbtnSingle_Wave.IsChecked;
				bool flag = true;
				if (isChecked.GetValueOrDefault() == flag && isChecked != null)
				{
					this.mask_Wave.Visibility = Visibility.Hidden;
				}
			}
			catch (Exception ex)
			{
				Lighting.OutputDebugString("[ZALDENIX][Lighting][OnCheck_RadioButton_Wave] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Any change to wave direction enables saving right away.
		/// </summary>
		private void WaveDiraction_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.BtnSave.IsEnabled = true;
		}

		/// <summary>
		/// Any change to wave brightness enables saving right away.
		/// </summary>
		private void WaveBrightness_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.BtnSave.IsEnabled = true;
		}

		/// <summary>
		/// Any change to wave speed enables saving right away.
		/// </summary>
		private void WaveSpeed_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.BtnSave.IsEnabled = true;
		}

		/// <summary>
		/// Any change to wave width enables saving right away.
		/// </summary>
		private void WaveWidth_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.BtnSave.IsEnabled = true;
		}

		/// <summary>
		/// Does the same as OnTextChanged_Wave for the ripple RGB boxes, using the ripple picker,
		/// the ripple last-accepted snapshot and the ripple R box's bDoNotTriggerTextChange flag.
		/// </summary>
		private void OnTextChanged_Ripple(object Sender, TextChangedEventArgs e)
		{
			try
			{
				if (this.m_bLoadProfile)
				{
					this.BtnSave.IsEnabled = true;
				}
				// The ripple swatch and the gradient are refreshed before validation, so a value
				// that is about to be reverted is drawn briefly.
				this.RippleColorPatternRBtnColor();
				this.GradientSlider();
				if (!this.m_bUsingPicker)
				{
					// A negative ripple channel restores all three channels from the ripple
					// snapshot.
					if (this.ucColorR_Ripple.getValue() < 0 || this.ucColorG_Ripple.getValue() < 0 || this.ucColorB_Ripple.getValue() < 0)
					{
						this.ucColorR_Ripple.setValue(this.m_iLastColorR_Ripple);
						this.ucColorG_Ripple.setValue(this.m_iLastColorG_Ripple);
						this.ucColorB_Ripple.setValue(this.m_iLastColorB_Ripple);
					}
					System.Windows.Point point = this.ucColorPicker_Ripple.RGBtoHSL((double)this.ucColorR_Ripple.getValue(), (double)this.ucColorG_Ripple.getValue(), (double)this.ucColorB_Ripple.getValue());
					// The color is accepted only when the Y of its picker position lies between 0
					// and the height of the ripple triangle. Otherwise it is reverted, unless the
					// R box flag is set.
					if (point.Y >= 0.0 && point.Y <= this.ucColorPicker_Ripple.TriangleGrid.Height)
					{
						this.m_iLastColorR_Ripple = this.ucColorR_Ripple.getValue();
						this.m_iLastColorG_Ripple = this.ucColorG_Ripple.getValue();
						this.m_iLastColorB_Ripple = this.ucColorB_Ripple.getValue();
					}
					else
					{
						// With the R box flag set, an out-of-range ripple color stays in the boxes
						// and the snapshot is not updated.
						if (this.ucColorR_Ripple.bDoNotTriggerTextChange)
						{
							return;
						}
						this.ucColorR_Ripple.setValue(this.m_iLastColorR_Ripple);
						this.ucColorG_Ripple.setValue(this.m_iLastColorG_Ripple);
						this.ucColorB_Ripple.setValue(this.m_iLastColorB_Ripple);
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged under the ripple tag and swallowed.
				Lighting.OutputDebugString("[ZALDENIX][Lighting][OnTextChanged_Ripple] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Converts a ripple picker click into RGB using only the ripple slider values, writes the
		/// boxes with m_bUsingPicker raised, then syncs the HSL values from the rounded channels.
		/// </summary>
		private void OnMouseLeftButtonDown_Ripple(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			try
			{
				this.m_bUsingPicker = true;
				ColorElements colorElements = this.ucColorPicker_Ripple.HSLtoRGB(this.slider_Saturation_Ripple.Value, this.slider_Brighness_Ripple.Value);
				this.ucColorR_Ripple.setValue(Convert.ToInt32(colorElements.R));
				this.ucColorG_Ripple.setValue(Convert.ToInt32(colorElements.G));
				this.ucColorB_Ripple.setValue(Convert.ToInt32(colorElements.B));
				this.SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
				this.m_bUsingPicker = false;
			}
			catch (Exception ex)
			{
				Lighting.OutputDebugString("[ZALDENIX][Lighting][OnMouseLeftButtonDown_Ripple] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// While the left button is held, it repeats the ripple click conversion on each mouse
		/// move, so dragging on the picker updates the color continuously.
		/// </summary>
		private void OnPreviewMouseMove_Ripple(object sender, System.Windows.Input.MouseEventArgs e)
		{
			try
			{
				if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
				{
					return;
				}
				this.m_bUsingPicker = true;
				ColorElements colorElements = this.ucColorPicker_Ripple.HSLtoRGB(this.slider_Saturation_Ripple.Value, this.slider_Brighness_Ripple.Value);
				this.ucColorR_Ripple.setValue(Convert.ToInt32(colorElements.R));
				this.ucColorG_Ripple.setValue(Convert.ToInt32(colorElements.G));
				this.ucColorB_Ripple.setValue(Convert.ToInt32(colorElements.B));
				this.SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
				this.m_bUsingPicker = false;
			}
			catch (Exception ex)
			{
				Lighting.OutputDebugString("[ZALDENIX][Lighting][OnPreviewMouseMove_Ripple] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Starts a ripple saturation drag.
		/// </summary>
		private void slider_S_PreviewMouseLeftButtonDown_Ripple(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.m_sliderS_LMouseDown_Ripple = true;
		}

		/// <summary>
		/// Ends the ripple saturation drag.
		/// </summary>
		private void slider_S_PreviewMouseLeftButtonUp_Ripple(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.m_sliderS_LMouseDown_Ripple = false;
		}
	}
}
