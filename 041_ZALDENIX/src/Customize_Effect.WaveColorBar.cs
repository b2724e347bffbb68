/*
 * Handles a mouse press on one of the seven wave colour-bar radio buttons and makes that button's
 * colour the current edit target. Every button in rbbtnColorBar is unchecked, and the block whose
 * index matches the sender then runs. That block records the 1-based selection in
 * iSelectedRadiobtn and passes the button's Canvas.Left to slideLimit. It copies the button's
 * solid background colour into row i of m_setting.SeparateColor, updates the HSL state, repaints
 * the button from that row and pushes the channels into the R, G and B controls. Finally it
 * enables or disables the saturation slider and the colour wheel depending on whether the colour
 * is white, black, another grey, or a true hue.
 */
namespace ZALDENIX
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The sender must be a RadioButton, because each of the seven comparisons casts it and a
        /// failed cast throws InvalidCastException. The blocks are tested in index order. Any block
        /// whose button is the sender runs, so a button stored twice in the array would run two
        /// blocks, and the later one would win for iSelectedRadiobtn and the controls.
        /// </summary>
        private void PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The loop is bounded by the number of children on PatternWaveCanvas, not by the array
            // length. This assumes rbbtnColorBar has at least that many entries; otherwise the
            // index throws. The sender is cleared together with the others.
            for (int i = 0; i < this.PatternWaveCanvas.Children.Count; i++)
            {
                this.rbbtnColorBar[i].IsChecked = false;
            }

            // There is one slot per colour bar, seven in all. Each block writes only the slot
            // matching its own index, and only when its background is a SolidColorBrush.
            System.Windows.Media.Color[] color = new System.Windows.Media.Color[7];

            //-------------------
            if ((System.Windows.Controls.RadioButton)sender == this.rbbtnColorBar[0])
            {
                // iSelectedRadiobtn is 1-based: array index i is stored as i + 1, so button 0
                // gives 1 and button 6 gives 7. It is set before slideLimit, which receives it as
                // its second argument.
                this.iSelectedRadiobtn = 1;
                // Canvas.GetLeft returns NaN when the button has no Canvas.Left set, and that NaN
                // would be passed on to slideLimit unchanged.
                slideLimit(System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar[0]),this.iSelectedRadiobtn);
                System.Windows.Media.Brush brush = this.rbbtnColorBar[0].Background;
                // If the background is not a SolidColorBrush (for example a gradient), row 0 of
                // SeparateColor is left as it was. The steps below then use that stored colour and
                // overwrite the background with it.
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    System.Windows.Media.SolidColorBrush solidbrush = ((System.Windows.Media.SolidColorBrush)brush);

                    // Color.ToString gives the "#AARRGGBB" form and ColorConverter parses it back
                    // into an equal Color. For example, #FF00FF80 comes back with R=0, G=255 and
                    // B=128.
                    string str = solidbrush.Color.ToString();
                    color[0] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(str);

                    // Only red, green and blue are stored in columns 0, 1 and 2. The alpha byte is
                    // dropped here and does not reach the rest of the method.
                    this.m_setting.SeparateColor[0, 0] = System.Convert.ToByte(color[0].R);
                    this.m_setting.SeparateColor[0, 1] = System.Convert.ToByte(color[0].G);
                    this.m_setting.SeparateColor[0, 2] = System.Convert.ToByte(color[0].B);
                }

                // This runs after SeparateColor row 0 has been written, so the HSL parameters come
                // from the newly read colour, or from the previously stored one when the brush was
                // not solid.
                SetHSLParamsFromRGB(System.Convert.ToInt32(this.m_setting.SeparateColor[0, 0]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[0, 1]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[0, 2]));

                // The button is repainted from the stored row rather than from the brush just
                // read. Color.FromRgb sets alpha to 255, so a partly transparent background
                // becomes opaque. Convert.ToByte throws OverflowException if a stored value lies
                // outside 0 to 255.
                this.rbbtnColorBar[0].Background = new System.Windows.Media.SolidColorBrush(
                                                        System.Windows.Media.Color.FromRgb
                                                                                        (System.Convert.ToByte(this.m_setting.SeparateColor[0, 0]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[0, 1]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[0, 2])));

                // The flag is set on the red control just before the three setValue calls, so it
                // is already in place when those values are written.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                // The three controls receive red, green and blue in that order. The white, black
                // and grey tests below read them back through getValue, so those tests depend on
                // what the controls report after setValue.
                this.ucColorR_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[0, 0]));
                this.ucColorG_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[0, 1]));
                this.ucColorB_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[0, 2]));

                //如果顏色是白色
				//如果RGB顏色全為黑
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255)
                    || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
					//聚光燈及色輪失效
                    slider_Saturation_Wave.IsEnabled = false;
                    // For pure white (255,255,255) or pure black (0,0,0), the saturation slider
                    // and the colour wheel are both disabled. The wheel's CircleRGB marker is
                    // hidden but still keeps its layout space.
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
				//如果或不相同
                else
                {
                        // From here on the colour is neither pure white nor pure black, so the
                        // saturation slider is enabled in both of the branches that follow.
                        slider_Saturation_Wave.IsEnabled = true;
						//如果顏色是灰 
						//如果顏色全等
                        if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && 
                             ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                        {
                           //色輪失效
                            ucColorPicker_Wave.IsEnabled = false;
                            // A grey with equal channels, such as (128,128,128), keeps the slider
                            // enabled but disables and hides the wheel marker. This is because
                            // equal channels carry no hue to point at.
                            ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                        }
                        else
                        {
                            //色輪生效
                            ucColorPicker_Wave.IsEnabled = true;
                            // Unequal channels, such as (255,0,0) or (10,10,11), enable the wheel
                            // and show its marker.
                            ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                        }
                }
            }

            //--------------------
            if ((System.Windows.Controls.RadioButton)sender == this.rbbtnColorBar[1])
            {
                // The second button is stored as selection 2. From here on, each block repeats the
                // first one with its own array index and row of SeparateColor.
                this.iSelectedRadiobtn = 2;
                // This passes button 1's left offset on the canvas together with selection number
                // 2.
                slideLimit(System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar[1]), this.iSelectedRadiobtn);
                System.Windows.Media.Brush brush = this.rbbtnColorBar[1].Background;
                // If the brush is not solid, row 1 keeps its earlier values and is used unchanged
                // below.
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    System.Windows.Media.SolidColorBrush solidbrush = ((System.Windows.Media.SolidColorBrush)brush);

                    // The round trip through the "#AARRGGBB" string returns the same colour. An
                    // input of #80FF0000 becomes R=255, G=0 and B=0 here, and its 0x80 alpha is
                    // not kept.
                    string str = solidbrush.Color.ToString();
                    color[1] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(str);

                    // Row 1 of SeparateColor holds this button's red, green and blue in columns 0
                    // to 2.
                    this.m_setting.SeparateColor[1, 0] = System.Convert.ToByte(color[1].R);
                    this.m_setting.SeparateColor[1, 1] = System.Convert.ToByte(color[1].G);
                    this.m_setting.SeparateColor[1, 2] = System.Convert.ToByte(color[1].B);
                }

                // The HSL state is refreshed from row 1 before the button and the RGB controls are
                // updated.
                SetHSLParamsFromRGB(System.Convert.ToInt32(this.m_setting.SeparateColor[1, 0]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[1, 1]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[1, 2]));

                // The background is rebuilt as an opaque solid brush from row 1, so the button
                // always ends up with a SolidColorBrush even if it started with another brush
                // type.
                this.rbbtnColorBar[1].Background = new System.Windows.Media.SolidColorBrush(
                                                        System.Windows.Media.Color.FromRgb
                                                                                        (System.Convert.ToByte(this.m_setting.SeparateColor[1, 0]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[1, 1]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[1, 2])));

                // As in the first block, only the red control's flag is set before the three
                // channel values are pushed.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[1, 0]));
                this.ucColorG_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[1, 1]));
                this.ucColorB_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[1, 2]));

                //如果顏色是白色
                //如果RGB顏色全為黑
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255)
                    || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    //聚光燈及色輪失效
                    slider_Saturation_Wave.IsEnabled = false;
                    // For white or black in row 1, the wheel is disabled in addition to the slider
                    // that was already disabled.
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                //如果或不相同
                else
                {
                    // Any colour that is not pure white or black reaches this point, which turns
                    // the saturation slider back on.
                    slider_Saturation_Wave.IsEnabled = true;
                    //如果顏色是灰 
                    //如果顏色全等
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        //色輪失效
                        ucColorPicker_Wave.IsEnabled = false;
                        // Equal channels, for example (64,64,64), leave the wheel disabled with
                        // its marker hidden.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        //色輪生效
                        ucColorPicker_Wave.IsEnabled = true;
                        // Any difference between channels shows the wheel and its marker again.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }

			//-----------------
			if ((System.Windows.Controls.RadioButton)sender == this.rbbtnColorBar[2])
			{
                // The third button is recorded as selection 3, and slideLimit then receives its
                // left offset.
                this.iSelectedRadiobtn = 3;
                slideLimit(System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar[2]), this.iSelectedRadiobtn);
                System.Windows.Media.Brush brush = this.rbbtnColorBar[2].Background;
                // When the brush is not solid, row 2 keeps its earlier colour, and that colour is
                // the one that repaints the button and fills the controls.
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    System.Windows.Media.SolidColorBrush solidbrush = ((System.Windows.Media.SolidColorBrush)brush);

                    string str = solidbrush.Color.ToString();
                    // The colour is parsed from its own string form, so slot 2 of the array equals
                    // the brush colour.
                    color[2] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(str);

                    // Row 2 receives the three channels, and alpha is left out as in the other
                    // blocks.
                    this.m_setting.SeparateColor[2, 0] = System.Convert.ToByte(color[2].R);
                    this.m_setting.SeparateColor[2, 1] = System.Convert.ToByte(color[2].G);
                    this.m_setting.SeparateColor[2, 2] = System.Convert.ToByte(color[2].B);
                }

                // The HSL state is recomputed from row 2 after it has been written.
                SetHSLParamsFromRGB(System.Convert.ToInt32(this.m_setting.SeparateColor[2, 0]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[2, 1]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[2, 2]));

                // Repainting from row 2 makes the button opaque even if its previous colour had
                // alpha below 255.
                this.rbbtnColorBar[2].Background = new System.Windows.Media.SolidColorBrush(
                                                        System.Windows.Media.Color.FromRgb
                                                                                        (System.Convert.ToByte(this.m_setting.SeparateColor[2, 0]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[2, 1]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[2, 2])));

                // The red control's flag is set, and then all three channel controls are loaded
                // from row 2.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[2, 0]));
                this.ucColorG_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[2, 1]));
                this.ucColorB_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[2, 2]));

                //如果顏色是白色
                //如果RGB顏色全為黑
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255)
                    || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    //聚光燈及色輪失效
                    slider_Saturation_Wave.IsEnabled = false;
                    // White and black both disable the wheel and hide the marker, whatever state
                    // the previous selection had left.
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                //如果或不相同
                else
                {
                    // The slider is enabled for every colour that reaches this else branch.
                    slider_Saturation_Wave.IsEnabled = true;
                    //如果顏色是灰 
                    //如果顏色全等
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        //色輪失效
                        ucColorPicker_Wave.IsEnabled = false;
                        // Equal channels again mean a grey, so the wheel stays off.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        //色輪生效
                        ucColorPicker_Wave.IsEnabled = true;
                        // A colour such as (0,128,255) has distinct channels, which enables the
                        // wheel and shows its marker.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }

            //----------------------
			if ((System.Windows.Controls.RadioButton)sender == this.rbbtnColorBar[3])
			{
                // The fourth button maps to selection 4.
                this.iSelectedRadiobtn = 4;
                slideLimit(System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar[3]), this.iSelectedRadiobtn);
                System.Windows.Media.Brush brush = this.rbbtnColorBar[3].Background;
                // A non-solid brush skips the read, and row 3 keeps its earlier contents.
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    System.Windows.Media.SolidColorBrush solidbrush = ((System.Windows.Media.SolidColorBrush)brush);

                    string str = solidbrush.Color.ToString();
                    // The value is parsed back from the colour's own string, so it matches the
                    // brush's colour exactly.
                    color[3] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(str);

                    this.m_setting.SeparateColor[3, 0] = System.Convert.ToByte(color[3].R);
                    this.m_setting.SeparateColor[3, 1] = System.Convert.ToByte(color[3].G);
                    this.m_setting.SeparateColor[3, 2] = System.Convert.ToByte(color[3].B);
                }

                // This runs after row 3 is updated, so the HSL values follow the colour just taken
                // from the button.
                SetHSLParamsFromRGB(System.Convert.ToInt32(this.m_setting.SeparateColor[3, 0]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[3, 1]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[3, 2]));

                // Converting row 3 back to bytes throws OverflowException if any stored channel is
                // outside 0 to 255.
                this.rbbtnColorBar[3].Background = new System.Windows.Media.SolidColorBrush(
                                                        System.Windows.Media.Color.FromRgb
                                                                                        (System.Convert.ToByte(this.m_setting.SeparateColor[3, 0]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[3, 1]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[3, 2])));

                // The red control's flag is set before row 3's channels are written into the
                // controls.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[3, 0]));
                this.ucColorG_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[3, 1]));
                this.ucColorB_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[3, 2]));

                //如果顏色是白色
                //如果RGB顏色全為黑
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255)
                    || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    //聚光燈及色輪失效
                    slider_Saturation_Wave.IsEnabled = false;
                    // For (255,255,255) or (0,0,0), both colour tools are turned off.
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                //如果或不相同
                else
                {
                    // This enables the slider for all remaining colours, both grey and non-grey.
                    slider_Saturation_Wave.IsEnabled = true;
                    //如果顏色是灰 
                    //如果顏色全等
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        //色輪失效
                        ucColorPicker_Wave.IsEnabled = false;
                        // A grey such as (200,200,200) keeps the wheel disabled.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        //色輪生效
                        ucColorPicker_Wave.IsEnabled = true;
                        // Non-equal channels re-enable the wheel that an earlier grey selection
                        // may have disabled.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }

            //--------------------
			if ((System.Windows.Controls.RadioButton)sender == this.rbbtnColorBar[4])
			{
                // The fifth button is stored as selection 5 before its offset goes to slideLimit.
                this.iSelectedRadiobtn = 5;
                slideLimit(System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar[4]), this.iSelectedRadiobtn);
                System.Windows.Media.Brush brush = this.rbbtnColorBar[4].Background;
                // Row 4 is updated only when the background is a SolidColorBrush.
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    System.Windows.Media.SolidColorBrush solidbrush = ((System.Windows.Media.SolidColorBrush)brush);

                    string str = solidbrush.Color.ToString();
                    // The array slot receives the brush colour after the parse round trip, with
                    // its value unchanged.
                    color[4] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(str);

                    // Columns 0, 1 and 2 of row 4 take red, green and blue.
                    this.m_setting.SeparateColor[4, 0] = System.Convert.ToByte(color[4].R);
                    this.m_setting.SeparateColor[4, 1] = System.Convert.ToByte(color[4].G);
                    this.m_setting.SeparateColor[4, 2] = System.Convert.ToByte(color[4].B);
                }

                // The HSL state is updated from row 4.
                SetHSLParamsFromRGB(System.Convert.ToInt32(this.m_setting.SeparateColor[4, 0]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[4, 1]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[4, 2]));

                // The button background becomes an opaque SolidColorBrush built from row 4.
                this.rbbtnColorBar[4].Background = new System.Windows.Media.SolidColorBrush(
                                                        System.Windows.Media.Color.FromRgb
                                                                                        (System.Convert.ToByte(this.m_setting.SeparateColor[4, 0]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[4, 1]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[4, 2])));

                // The red control's flag is set first, and then row 4 is copied into the controls.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[4, 0]));
                this.ucColorG_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[4, 1]));
                this.ucColorB_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[4, 2]));
                //如果顏色是白色
                //如果RGB顏色全為黑
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255)
                    || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    //聚光燈及色輪失效
                    slider_Saturation_Wave.IsEnabled = false;
                    // White or black disables the wheel here and hides its marker.
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                //如果或不相同
                else
                {
                    // Colours that are neither pure white nor pure black enable the saturation
                    // slider.
                    slider_Saturation_Wave.IsEnabled = true;
                    //如果顏色是灰 
                    //如果顏色全等
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        //色輪失效
                        ucColorPicker_Wave.IsEnabled = false;
                        // Equal channels disable the wheel while the slider stays enabled.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        //色輪生效
                        ucColorPicker_Wave.IsEnabled = true;
                        // Distinct channels enable the wheel and make its marker visible.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }

            //------------------
			if ((System.Windows.Controls.RadioButton)sender == this.rbbtnColorBar[5])
			{
                // The sixth button maps to selection 6.
                this.iSelectedRadiobtn = 6;
                slideLimit(System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar[5]), this.iSelectedRadiobtn);
                System.Windows.Media.Brush brush = this.rbbtnColorBar[5].Background;
                // With a non-solid brush, row 5 is not read from the button and keeps its prior
                // values.
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    System.Windows.Media.SolidColorBrush solidbrush = ((System.Windows.Media.SolidColorBrush)brush);

                    string str = solidbrush.Color.ToString();
                    // Slot 5 gets the parsed brush colour, and its alpha is ignored from here on.
                    color[5] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(str);

                    // Row 5 receives the button's red, green and blue.
                    this.m_setting.SeparateColor[5, 0] = System.Convert.ToByte(color[5].R);
                    this.m_setting.SeparateColor[5, 1] = System.Convert.ToByte(color[5].G);
                    this.m_setting.SeparateColor[5, 2] = System.Convert.ToByte(color[5].B);
                }

                // The HSL state is recomputed from row 5 once it holds the new colour.
                SetHSLParamsFromRGB(System.Convert.ToInt32(this.m_setting.SeparateColor[5, 0]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[5, 1]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[5, 2]));

                // The repaint from row 5 forces full opacity through Color.FromRgb.
                this.rbbtnColorBar[5].Background = new System.Windows.Media.SolidColorBrush(
                                                        System.Windows.Media.Color.FromRgb
                                                                                        (System.Convert.ToByte(this.m_setting.SeparateColor[5, 0]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[5, 1]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[5, 2])));

                // The red control's flag is set, and the three controls then load row 5.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[5, 0]));
                this.ucColorG_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[5, 1]));
                this.ucColorB_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[5, 2]));
                //如果顏色是白色
                //如果RGB顏色全為黑
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255)
                    || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    //聚光燈及色輪失效
                    slider_Saturation_Wave.IsEnabled = false;
                    // A pure white or pure black row disables the wheel along with the slider.
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                //如果或不相同
                else
                {
                    // The slider is enabled again for any colour with at least one channel
                    // strictly between 0 and 255, or with mixed channel values.
                    slider_Saturation_Wave.IsEnabled = true;
                    //如果顏色是灰 
                    //如果顏色全等
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        //色輪失效
                        ucColorPicker_Wave.IsEnabled = false;
                        // A grey with all channels equal, other than 0 or 255, hides the wheel
                        // marker.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        //色輪生效
                        ucColorPicker_Wave.IsEnabled = true;
                        // Unequal channels turn the wheel on and show its marker.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }

            //--------------------
			if ((System.Windows.Controls.RadioButton)sender == this.rbbtnColorBar[6])
			{
                // The seventh and last button maps to selection 7, the highest value this handler
                // stores.
                this.iSelectedRadiobtn = 7;
                slideLimit(System.Windows.Controls.Canvas.GetLeft(rbbtnColorBar[6]), this.iSelectedRadiobtn);
                System.Windows.Media.Brush brush = this.rbbtnColorBar[6].Background;
                // Row 6 changes only if the button's background is a SolidColorBrush.
                if (brush is System.Windows.Media.SolidColorBrush)
                {
                    System.Windows.Media.SolidColorBrush solidbrush = ((System.Windows.Media.SolidColorBrush)brush);

                    string str = solidbrush.Color.ToString();
                    // The last slot of the array is filled from the parsed brush colour.
                    color[6] = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(str);

                    // Row 6 takes red, green and blue from that colour.
                    this.m_setting.SeparateColor[6, 0] = System.Convert.ToByte(color[6].R);
                    this.m_setting.SeparateColor[6, 1] = System.Convert.ToByte(color[6].G);
                    this.m_setting.SeparateColor[6, 2] = System.Convert.ToByte(color[6].B);
                }

                // The HSL state follows row 6 after it is written.
                SetHSLParamsFromRGB(System.Convert.ToInt32(this.m_setting.SeparateColor[6, 0]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[6, 1]),
                                    System.Convert.ToInt32(this.m_setting.SeparateColor[6, 2]));

                // Button 6 is repainted opaque from row 6.
                this.rbbtnColorBar[6].Background = new System.Windows.Media.SolidColorBrush(
                                                        System.Windows.Media.Color.FromRgb
                                                                                        (System.Convert.ToByte(this.m_setting.SeparateColor[6, 0]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[6, 1]),
                                                                                         System.Convert.ToByte(this.m_setting.SeparateColor[6, 2])));

                // The red control's flag is set, and then row 6's channels go to the R, G and B
                // controls.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[6, 0]));
                this.ucColorG_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[6, 1]));
                this.ucColorB_Wave.setValue(System.Convert.ToByte(this.m_setting.SeparateColor[6, 2]));
                //如果顏色是白色
                //如果RGB顏色全為黑
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255)
                    || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    //聚光燈及色輪失效
                    slider_Saturation_Wave.IsEnabled = false;
                    // In the last block as well, white or black turns off both the slider and the
                    // wheel.
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                //如果或不相同
                else
                {
                    // Every other colour enables the slider before the grey test below.
                    slider_Saturation_Wave.IsEnabled = true;
                    //如果顏色是灰 
                    //如果顏色全等
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                         ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        //色輪失效
                        ucColorPicker_Wave.IsEnabled = false;
                        // Equal channels keep the wheel hidden for this final button too.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        //色輪生效
                        ucColorPicker_Wave.IsEnabled = true;
                        // Distinct channels enable the wheel, which leaves the controls matching
                        // the seventh bar's colour.
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }
    }
}
