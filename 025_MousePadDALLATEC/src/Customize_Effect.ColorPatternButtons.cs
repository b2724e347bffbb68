/*
 * Builds the color-swatch radio buttons for a chosen color pattern and keeps three copies of each
 * pattern's palette in step: the gradient stops in linearBrush, the button backgrounds, and the
 * Color rows of the selected m_settings entry. Pattern index n (0 to 5) uses n + 2 colors, so
 * index 0 has two swatches and index 5 has seven, and each color must sit at the same position in
 * all three tables. ColorPatternSlide places the buttons through CreateRadioBtn and then appends
 * the matching stops. IniBtnColor writes the default colors into settings, FillRadioBtnColor
 * paints the buttons from those stored values, and FillDefaultRadioBtnColor repaints all seven
 * buttons with the index-5 palette. Each method except ColorPatternSlide catches its own
 * exceptions and only logs them through OutputDebugString.
 */
namespace MousePad_DALLATEC
{
	/// <summary>
	/// Interaction logic for Customize_Effect.xaml
	/// </summary>
	public partial class Customize_Effect : System.Windows.Controls.UserControl
	{
		#region Color Pattern Selected
		/// <summary>
		/// Shows the swatches for pattern iSelected and adds a gradient to linearBrush[iSelected]
		/// whose stops repeat the swatch colors in the same order. Stop k sits at offset k × 0.17,
		/// so pattern 3 gets stops at 0, .17, .34, .51 and .68. Pattern 5 puts its seventh stop at
		/// 1 instead of 6 × 0.17 = 1.02. An iSelected outside 0–5 matches no case and changes
		/// nothing.
		/// </summary>
		private void ColorPatternSlide(int iSelected, byte bColorR, byte bColorG, byte bColorB, double dpCavas)
		{
			// Stops are appended to whatever linearBrush[iSelected] already holds; nothing here
			// clears its GradientStops first.
			switch (iSelected)
			{
				case 0: //None
					// CreateRadioBtn catches its own exceptions, so the stops below are still
					// added even when placing the buttons fails.
					CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
					// Past the last stop, at .17 here, the brush keeps that stop's color, so most
					// of a pattern-0 gradient is the gray.
					linearBrush[0].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 255, 255), 0));
					linearBrush[0].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(78, 78, 78), .17));
					break;
				case 1: //Breathing
					CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
					linearBrush[1].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(254, 190, 63), 0));
					linearBrush[1].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(254, 63, 125), .17));
					linearBrush[1].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(249, 29, 29), .34));
					break;
				case 2: //Flash
					CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
					// Pattern 2 is mirrored: stops 1 and 2 share one color and stops 0 and 3 share
					// the other.
					linearBrush[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(209, 254, 63), 0));
					linearBrush[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 220, 255), .17));
					linearBrush[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 220, 255), .34));
					linearBrush[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(209, 254, 63), .51));
					break;
				case 3: //B.F.S
					CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
					// Pattern 3 alternates two colors over five stops, starting and ending on the
					// first one.
					linearBrush[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(241, 255, 0), 0));
					linearBrush[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 181, 0), .17));
					linearBrush[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(241, 255, 0), .34));
					linearBrush[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 181, 0), .51));
					linearBrush[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(241, 255, 0), .68));
					break;
				case 4: //Hurricane
					CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
					// Pattern 4 is mirrored around its middle: stops 2 and 3 are equal, as are 1
					// and 4, and 0 and 5.
					linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 145), 0));
					linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(140, 0, 255), .17));
					linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(75, 0, 217), .34));
					linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(75, 0, 217), .51));
					linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(140, 0, 255), .68));
					linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 145), .85));
					break;
				case 5: //Rainbow
					CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
					// The first and last rainbow stops have the same color, so the gradient starts
					// and ends on one hue.
					linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 13), 0));
					linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(254, 0, 255), .17));
					linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 6, 255), .34));
					linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 250, 255), .51));

					linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(1, 255, 0), .68));
					linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 246, 0), .85));
					linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 13), 1));
					break;
			}
		}
		#endregion

		#region CreateRadioButton
		/// <summary>
		/// Places the first iNum + 2 buttons of rbbtnColorBar on PatternWaveCanvas, styles them,
		/// colors them with pattern iNum's defaults and wires their events. rbbtnColorBar must hold
		/// at least seven buttons for pattern 5. An iNum outside 0–5 adds nothing and leaves count
		/// at 0.
		/// </summary>
		private void CreateRadioBtn(int iNum, byte bColorR, byte bColorG, byte bColorB)
		{
			try
			{
				// count is reset before the loop so that it reflects only this call; if an
				// exception stops the loop, count holds the number of buttons added before it.
				count = 0;

				switch (iNum)
				{
					case 0: //None
						// Every case runs the same loop body and differs only in its button count
						// and color table.
						for (int i = 0; i < 2; i++)
						{
							rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
							rbbtnColorBar[i].Style = FindResource("RadioBtnStyle_ColorPatten") as System.Windows.Style;
							// All swatches share one GroupName, so they form a single radio group
							// and checking one unchecks the rest.
							rbbtnColorBar[i].GroupName = "DALLATEC_WavePattern_Checkbox";
							// Buttons are spaced 21.8 units from the canvas's left edge: button 3
							// sits at 3 × 21.8 = 65.4.
							System.Windows.Controls.Canvas.SetLeft(rbbtnColorBar[i], (System.Convert.ToDouble(i) * 21.8));
							// These colors match Color rows 0 and 1 that IniBtnColor sets for
							// pattern 0 and the stops that ColorPatternSlide adds.
							if (i == 0) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)); }
							else if (i == 1) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(78, 78, 78)); }
							// Handlers are attached with +=, so each call for the same button adds
							// another subscription, and OnChecked then runs once per subscription.
							rbbtnColorBar[i].Checked += new System.Windows.RoutedEventHandler(OnChecked);
							rbbtnColorBar[i].PreviewMouseDown += (this.PreviewMouseDown);
							// WPF's Children.Add throws for a button that already has a parent;
							// that exception ends the loop and is logged by the catch below.
							PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
							// count is set after the add, so it only counts buttons that actually
							// reached the canvas; for pattern 2 it ends at 4.
							count = (i + 1);
						}
						break;
					case 1: //Breating
						// Pattern 1 uses three buttons, matching the three rows IniBtnColor fills
						// for it.
						for (int i = 0; i < 3; i++)
						{
							rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
							rbbtnColorBar[i].Style = FindResource("RadioBtnStyle_ColorPatten") as System.Windows.Style;
							rbbtnColorBar[i].GroupName = "DALLATEC_WavePattern_Checkbox";
							System.Windows.Controls.Canvas.SetLeft(rbbtnColorBar[i], (System.Convert.ToDouble(i) * 21.8));
							if (i == 0) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 190, 63)); }
							else if (i == 1) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 63, 125)); }
							else if (i == 2) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(249, 29, 29)); }
							rbbtnColorBar[i].Checked += new System.Windows.RoutedEventHandler(OnChecked);
							rbbtnColorBar[i].PreviewMouseDown += (this.PreviewMouseDown);
							PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
							count = (i + 1);
						}
						break;
					case 2: //Flash
						// Pattern 2 uses four buttons; button i takes the color of gradient stop
						// i.
						for (int i = 0; i < 4; i++)
						{
							rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
							rbbtnColorBar[i].Style = FindResource("RadioBtnStyle_ColorPatten") as System.Windows.Style;
							rbbtnColorBar[i].GroupName = "DALLATEC_WavePattern_Checkbox";
							System.Windows.Controls.Canvas.SetLeft(rbbtnColorBar[i], (System.Convert.ToDouble(i) * 21.8));
							if (i == 0) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(209, 254, 63)); }
							else if (i == 1) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 220, 255)); }
							else if (i == 2) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 220, 255)); }
							else if (i == 3) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(209, 254, 63)); }
							rbbtnColorBar[i].Checked += new System.Windows.RoutedEventHandler(OnChecked);
							rbbtnColorBar[i].PreviewMouseDown += (this.PreviewMouseDown);
							PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
							count = (i + 1);
						}
						break;
					case 3: //B.F.S
						// Pattern 3 uses five buttons, the last one at 4 × 21.8 = 87.2.
						for (int i = 0; i < 5; i++)
						{
							rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
							rbbtnColorBar[i].Style = FindResource("RadioBtnStyle_ColorPatten") as System.Windows.Style;
							rbbtnColorBar[i].GroupName = "DALLATEC_WavePattern_Checkbox";
							System.Windows.Controls.Canvas.SetLeft(rbbtnColorBar[i], (System.Convert.ToDouble(i) * 21.8));
							if (i == 0) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0)); }
							else if (i == 1) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 181, 0)); }
							else if (i == 2) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0)); }
							else if (i == 3) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 181, 0)); }
							else if (i == 4) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 255, 0)); }
							rbbtnColorBar[i].Checked += new System.Windows.RoutedEventHandler(OnChecked);
							rbbtnColorBar[i].PreviewMouseDown += (this.PreviewMouseDown);
							PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
							count = (i + 1);
						}
						break;
					case 4: //Hurricane
						// Pattern 4 uses six buttons.
						for (int i = 0; i < 6; i++)
						{
							rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
							rbbtnColorBar[i].Style = FindResource("RadioBtnStyle_ColorPatten") as System.Windows.Style;
							rbbtnColorBar[i].GroupName = "DALLATEC_WavePattern_Checkbox";
							System.Windows.Controls.Canvas.SetLeft(rbbtnColorBar[i], (System.Convert.ToDouble(i) * 21.8));
							if (i == 0) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 145)); }
							else if (i == 1) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 0, 255)); }
							else if (i == 2) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 0, 217)); }
							else if (i == 3) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 0, 217)); }
							else if (i == 4) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 0, 255)); }
							else if (i == 5) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 145)); }
							rbbtnColorBar[i].Checked += new System.Windows.RoutedEventHandler(OnChecked);
							rbbtnColorBar[i].PreviewMouseDown += (this.PreviewMouseDown);
							PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
							count = (i + 1);
						}
						break;
					case 5: //Rainbow
						// Pattern 5 uses all seven buttons, reaching rbbtnColorBar[6] at 6 × 21.8
						// = 130.8.
						for (int i = 0; i < 7; i++)
						{
							rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
							rbbtnColorBar[i].Style = FindResource("RadioBtnStyle_ColorPatten") as System.Windows.Style;
							rbbtnColorBar[i].GroupName = "DALLATEC_WavePattern_Checkbox";
							System.Windows.Controls.Canvas.SetLeft(rbbtnColorBar[i], (System.Convert.ToDouble(i) * 21.8));
							if (i == 0) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13)); }
							else if (i == 1) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 0, 255)); }
							else if (i == 2) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 6, 255)); }
							else if (i == 3) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 250, 255)); }
							else if (i == 4) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(1, 255, 0)); }
							else if (i == 5) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 246, 0)); }
							else if (i == 6) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13)); }
							rbbtnColorBar[i].Checked += new System.Windows.RoutedEventHandler(OnChecked);
							rbbtnColorBar[i].PreviewMouseDown += (this.PreviewMouseDown);
							PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
							count = (i + 1);
						}
						break;
				}
			}
			catch (System.Exception ex)
			{
				// Logging is the only handling, so buttons configured before the failure keep
				// their settings.
				OutputDebugString("[ELVAVEL BALTEUS][Lighting][CreaterbBtn] Exception: " + ex.Message.ToString());
			}
		}
		#endregion

		#region IniBtnColor
		/// <summary>
		/// Resets the Color table of the settings entry at lvEffect.SelectedIndex to pattern iNum's
		/// default palette. Row i is one swatch, and FillRadioBtnColor reads columns 0, 1 and 2 as
		/// red, green and blue. Rows past the pattern's color count stay zero: for pattern 1, rows
		/// 0–2 get colors and rows 3–6 stay 0, 0, 0. An iNum outside 0–5 leaves all seven rows
		/// zero.
		/// </summary>
		private void IniBtnColor(int iNum)
		{
			// If lvEffect.SelectedIndex does not select a valid entry, the first access throws,
			// the catch logs it, and nothing is written.
			try
			{
				//Clear buffer
				for (int i = 0; i < 7; i++)
				{
					// Clearing all seven rows first means that moving from a larger pattern to a
					// smaller one leaves no old colors in the rows that are no longer used.
					m_settings[lvEffect.SelectedIndex].Color[i, 0] = 0;
					m_settings[lvEffect.SelectedIndex].Color[i, 1] = 0;
					m_settings[lvEffect.SelectedIndex].Color[i, 2] = 0;
				}

				// These values repeat the palettes in ColorPatternSlide and CreateRadioBtn for the
				// same pattern, and the pattern-5 palette also appears in
				// FillDefaultRadioBtnColor; a palette change has to be made in every one of those
				// places.
				if (iNum == 0)
				{   //None
					m_settings[lvEffect.SelectedIndex].Color[0, 0] = 255;
					m_settings[lvEffect.SelectedIndex].Color[0, 1] = 255;
					m_settings[lvEffect.SelectedIndex].Color[0, 2] = 255;
					m_settings[lvEffect.SelectedIndex].Color[1, 0] = 78;
					m_settings[lvEffect.SelectedIndex].Color[1, 1] = 78;
					m_settings[lvEffect.SelectedIndex].Color[1, 2] = 78;
				}
				else if (iNum == 1)
				{   //Breathing
					m_settings[lvEffect.SelectedIndex].Color[0, 0] = 254;
					m_settings[lvEffect.SelectedIndex].Color[0, 1] = 190;
					m_settings[lvEffect.SelectedIndex].Color[0, 2] = 63;

					m_settings[lvEffect.SelectedIndex].Color[1, 0] = 254;
					m_settings[lvEffect.SelectedIndex].Color[1, 1] = 63;
					m_settings[lvEffect.SelectedIndex].Color[1, 2] = 125;

					m_settings[lvEffect.SelectedIndex].Color[2, 0] = 249;
					m_settings[lvEffect.SelectedIndex].Color[2, 1] = 29;
					m_settings[lvEffect.SelectedIndex].Color[2, 2] = 29;
				}
				else if (iNum == 2)
				{   //Flash
					m_settings[lvEffect.SelectedIndex].Color[0, 0] = 209;
					m_settings[lvEffect.SelectedIndex].Color[0, 1] = 254;
					m_settings[lvEffect.SelectedIndex].Color[0, 2] = 63;

					m_settings[lvEffect.SelectedIndex].Color[1, 0] = 0;
					m_settings[lvEffect.SelectedIndex].Color[1, 1] = 220;
					m_settings[lvEffect.SelectedIndex].Color[1, 2] = 255;

					m_settings[lvEffect.SelectedIndex].Color[2, 0] = 0;
					m_settings[lvEffect.SelectedIndex].Color[2, 1] = 220;
					m_settings[lvEffect.SelectedIndex].Color[2, 2] = 255;

					m_settings[lvEffect.SelectedIndex].Color[3, 0] = 209;
					m_settings[lvEffect.SelectedIndex].Color[3, 1] = 254;
					m_settings[lvEffect.SelectedIndex].Color[3, 2] = 63;
				}
				else if (iNum == 3)
				{   //B.F.S
					m_settings[lvEffect.SelectedIndex].Color[0, 0] = 241;
					m_settings[lvEffect.SelectedIndex].Color[0, 1] = 255;
					m_settings[lvEffect.SelectedIndex].Color[0, 2] = 0;

					m_settings[lvEffect.SelectedIndex].Color[1, 0] = 255;
					m_settings[lvEffect.SelectedIndex].Color[1, 1] = 181;
					m_settings[lvEffect.SelectedIndex].Color[1, 2] = 0;

					m_settings[lvEffect.SelectedIndex].Color[2, 0] = 241;
					m_settings[lvEffect.SelectedIndex].Color[2, 1] = 255;
					m_settings[lvEffect.SelectedIndex].Color[2, 2] = 0;

					m_settings[lvEffect.SelectedIndex].Color[3, 0] = 255;
					m_settings[lvEffect.SelectedIndex].Color[3, 1] = 181;
					m_settings[lvEffect.SelectedIndex].Color[3, 2] = 0;

					m_settings[lvEffect.SelectedIndex].Color[4, 0] = 241;
					m_settings[lvEffect.SelectedIndex].Color[4, 1] = 255;
					m_settings[lvEffect.SelectedIndex].Color[4, 2] = 0;
				}
				else if (iNum == 4)
				{   //Hurricane
					m_settings[lvEffect.SelectedIndex].Color[0, 0] = 255;
					m_settings[lvEffect.SelectedIndex].Color[0, 1] = 0;
					m_settings[lvEffect.SelectedIndex].Color[0, 2] = 145;

					m_settings[lvEffect.SelectedIndex].Color[1, 0] = 140;
					m_settings[lvEffect.SelectedIndex].Color[1, 1] = 0;
					m_settings[lvEffect.SelectedIndex].Color[1, 2] = 255;

					m_settings[lvEffect.SelectedIndex].Color[2, 0] = 75;
					m_settings[lvEffect.SelectedIndex].Color[2, 1] = 0;
					m_settings[lvEffect.SelectedIndex].Color[2, 2] = 217;

					m_settings[lvEffect.SelectedIndex].Color[3, 0] = 75;
					m_settings[lvEffect.SelectedIndex].Color[3, 1] = 0;
					m_settings[lvEffect.SelectedIndex].Color[3, 2] = 217;

					m_settings[lvEffect.SelectedIndex].Color[4, 0] = 140;
					m_settings[lvEffect.SelectedIndex].Color[4, 1] = 0;
					m_settings[lvEffect.SelectedIndex].Color[4, 2] = 255;

					m_settings[lvEffect.SelectedIndex].Color[5, 0] = 255;
					m_settings[lvEffect.SelectedIndex].Color[5, 1] = 0;
					m_settings[lvEffect.SelectedIndex].Color[5, 2] = 145;
				}
				else if (iNum == 5) //0~6
				{   //Rainbow
					// Row 6 repeats row 0, the same wrap-around color that ColorPatternSlide uses
					// for the last stop.
					m_settings[lvEffect.SelectedIndex].Color[0, 0] = 255;
					m_settings[lvEffect.SelectedIndex].Color[0, 1] = 0;
					m_settings[lvEffect.SelectedIndex].Color[0, 2] = 13;

					m_settings[lvEffect.SelectedIndex].Color[1, 0] = 254;
					m_settings[lvEffect.SelectedIndex].Color[1, 1] = 0;
					m_settings[lvEffect.SelectedIndex].Color[1, 2] = 255;

					m_settings[lvEffect.SelectedIndex].Color[2, 0] = 0;
					m_settings[lvEffect.SelectedIndex].Color[2, 1] = 6;
					m_settings[lvEffect.SelectedIndex].Color[2, 2] = 255;

					m_settings[lvEffect.SelectedIndex].Color[3, 0] = 0;
					m_settings[lvEffect.SelectedIndex].Color[3, 1] = 250;
					m_settings[lvEffect.SelectedIndex].Color[3, 2] = 255;

					m_settings[lvEffect.SelectedIndex].Color[4, 0] = 1;
					m_settings[lvEffect.SelectedIndex].Color[4, 1] = 255;
					m_settings[lvEffect.SelectedIndex].Color[4, 2] = 0;

					m_settings[lvEffect.SelectedIndex].Color[5, 0] = 255;
					m_settings[lvEffect.SelectedIndex].Color[5, 1] = 246;
					m_settings[lvEffect.SelectedIndex].Color[5, 2] = 0;

					m_settings[lvEffect.SelectedIndex].Color[6, 0] = 255;
					m_settings[lvEffect.SelectedIndex].Color[6, 1] = 0;
					m_settings[lvEffect.SelectedIndex].Color[6, 2] = 13;
				}
			}
			catch (System.Exception ex)
			{
				OutputDebugString("[ELVAVEL BALTEUS][CE_IniColorBtn] Exception: " + ex.Message.ToString());
			}
		}
		#endregion

		#region FillinColor
		/// <summary>
		/// Repaints the first n buttons from the stored Color rows of the selected settings entry,
		/// where n is iNum + 2 for iNum 0–5 and 2 for any other value. Only Background changes;
		/// visibility, position, group and handlers come from CreateRadioBtn. It reads whatever the
		/// rows hold, so straight after IniBtnColor the buttons show the default palette.
		/// </summary>
		private void FillRadioBtnColor(int iNum)
		{
			try
			{
				// count is reset here and not set again, so it reads 0 after this method even
				// though buttons are showing.
				count = 0;
				// This default also covers any iNum outside 0–5, so such a value still paints
				// buttons 0 and 1.
				int sDefaultBtnNumber = 2;
				if (iNum == 0)  //none
				{
					sDefaultBtnNumber = 2;
				}
				else if (iNum == 1) //breathing
				{
					sDefaultBtnNumber = 3;
				}
				else if (iNum == 2) //flash
				{
					sDefaultBtnNumber = 4;
				}
				else if (iNum == 3) //B.F.S
				{
					sDefaultBtnNumber = 5;
				}
				else if (iNum == 4) //Hurricane
				{
					sDefaultBtnNumber = 6;
				}
				else if (iNum == 5) //Rainbow
				{
					sDefaultBtnNumber = 7;
				}

				// For iNum 3, n is 5, so buttons 0–4 are painted from rows 0–4 and rows 5 and 6
				// are not read.
				for (int i = 0; i < sDefaultBtnNumber; i++)
				{
					// Convert.ToByte throws OverflowException for a stored value outside 0–255;
					// the catch logs it and the remaining buttons keep their previous backgrounds.
					rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[i, 0]), System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[i, 1]), System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].Color[i, 2])));
				}
			}
			catch (System.Exception ex)
			{
				OutputDebugString("[ELVAVEL BALTEUS][CE_CreaterbBtn] Exception: " + ex.Message.ToString());
			}
		}
		#endregion

		#region FillDefaultColor , Rainbow mode
		/// <summary>
		/// Makes all seven buttons visible and paints them with the pattern-5 palette. It neither
		/// reads nor writes m_settings, and it leaves style, position, group and event handlers
		/// untouched.
		/// </summary>
		private void FillDefaultRadioBtnColor()
		{
			try
			{
				//Default 7 btn ColorBrush
				for (int i = 0; i < 7; i++)
				{
					rbbtnColorBar[i].Visibility = System.Windows.Visibility.Visible;
					// These colors equal pattern 5's rows in IniBtnColor, so when the settings
					// hold that default this gives the same backgrounds as FillRadioBtnColor(5).
					if (i == 0) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13)); }
					else if (i == 1) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 0, 255)); }
					else if (i == 2) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 6, 255)); }
					else if (i == 3) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 250, 255)); }
					else if (i == 4) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(1, 255, 0)); }
					else if (i == 5) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 246, 0)); }
					else if (i == 6) { rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 13)); }
				}
			}
			catch (System.Exception ex)
			{
				OutputDebugString("[ELVAVEL BALTEUS][CE_DefaultrbBtn] Exception: " + ex.Message.ToString());
			}
		}
		#endregion
	}
}
