/*
 * Handles every button click on the lighting page in one handler, which picks its work by
 * comparing the sender with known buttons. The Default and Save buttons write profile keys through
 * the IniHelper singleton. Default then resets the effect colors and reloads the page, while Save
 * stores the effect, and both leave the Save button disabled. The custom effect button reads two
 * of those keys back to decide whether to load the stored profile before starting the custom
 * effect. The Add and Delete buttons for the wave and ripple patterns grow or shrink a list of
 * color-bar radio buttons shown on a canvas of at most seven children, and both patterns share the
 * selection index, the two flags and the counter.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaDex
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Dispatches by reference comparison of sender against the page's buttons. Only the first
        /// matching branch runs, and a sender that matches none of them does nothing. Every branch
        /// body sits in one try block, so a failure part-way through leaves the steps that already
        /// ran in effect.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            // A conversion error, a missing resource or an out-of-range list index in any branch
            // ends the click here and is logged by the catch at the bottom instead of reaching the
            // caller.
            try
            {
                // Resets the current profile: it writes the default keys, sets the sand and starry
                // color arrays to a fixed color, clears the combo selections and then reloads the
                // page state.
                if (sender == BtnDefault)
                {
                    // The profile index is set before any key is written, and the same +1 offset
                    // is used for the name. For example, ProtocolDefine.iProfile 0 gives index 1
                    // and the name "Profile 1".
                    IniHelper.getInstance().setCEProfileIndex(ProtocolDefine.iProfile+1);
                    IniHelper.getInstance().setCEProfile("Profile", "Name", "Profile "+(ProtocolDefine.iProfile+1).ToString());
					// Customize Effect 0 together with Default 1 steers the custom effect button
					// below into its else branch, which starts the effect without loading the
					// stored profile.
					IniHelper.getInstance().setCEProfile("Profile", "Customize Effect", "0");
                    // The group list count is reset to 0 along with the profile flags.
                    IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", "0");
                    IniHelper.getInstance().setCEProfile("Profile", "Default", "1");
                    // Clears all six gaming preset check flags, so no preset is marked after the
                    // reset.
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");
                    // Puts 255 into element 0 of each sand-row and starry array. Together with the
                    // loop below, every array ends as 255, 0, 0, so each of them needs at least
                    // three elements.
                    Customize_Effect.getInstance().iColorSandRow1[0] = 255;
                    Customize_Effect.getInstance().iColorSandRow2[0] = 255;
                    Customize_Effect.getInstance().iColorSandRow3[0] = 255;
                    Customize_Effect.getInstance().iColorSandRow4[0] = 255;
                    Customize_Effect.getInstance().iColorSandRow5[0] = 255;
                    Customize_Effect.getInstance().iColorSandRow6[0] = 255;
                    Customize_Effect.getInstance().iColorStarrySky[0] = 255;
                    Customize_Effect.getInstance().iColorStarryStar[0] = 255;
                    // Runs for i = 1 and i = 2 only, which zeroes the second and third elements.
                    // Element 0 keeps the 255 set above.
                    for (int i = 1; i < 3; i++)
                    {
                        Customize_Effect.getInstance().iColorSandRow1[i] = 0;
                        Customize_Effect.getInstance().iColorSandRow2[i] = 0;
                        Customize_Effect.getInstance().iColorSandRow3[i] = 0;
                        Customize_Effect.getInstance().iColorSandRow4[i] = 0;
                        Customize_Effect.getInstance().iColorSandRow5[i] = 0;
                        Customize_Effect.getInstance().iColorSandRow6[i] = 0;
                        Customize_Effect.getInstance().iColorStarrySky[i] = 0;
                        Customize_Effect.getInstance().iColorStarryStar[i] = 0;
                    }
                    // SelectedIndex -1 leaves both pattern combo boxes with no item selected.
                    cbColorPattern_Wave.SelectedIndex = -1;
                    cbColorPattern_Ripple.SelectedIndex = -1;
                    // These three calls run in this order, after the arrays, the keys and the
                    // combo boxes have been reset.
                    initstrixKB();
                    LoadDefault();
                    ProfileInitial();
                    // Disabled here as in the Save branch. Nothing in this handler enables it
                    // again.
                    BtnSave.IsEnabled = false;
                }
                else if (sender == BtnSave)
                {
                    // Writes the same index, name and Customize Effect keys as the Default branch.
                    // It leaves Default, Group Listview Count and the gaming presets as they are.
                    IniHelper.getInstance().setCEProfileIndex(ProtocolDefine.iProfile + 1);
                    IniHelper.getInstance().setCEProfile("Profile", "Name", "Profile " + (ProtocolDefine.iProfile + 1).ToString());
					IniHelper.getInstance().setCEProfile("Profile", "Customize Effect", "0");
                    // Trace line uses the same tag prefix as the exception log at the bottom of
                    // the handler.
                    OutputDebugString("[CybeLio][Lighting][OnClickSave] ");
                    // SaveEffect runs after the profile keys are written and before Save is
                    // disabled.
                    SaveEffect();
                    BtnSave.IsEnabled = false;
                }
                else if (sender == btnCustomEffectSetting)
                {
					// Convert.ToInt32 turns the stored Customize Effect value into a number. A
					// value it can't convert throws, and the catch logs it, so no effect starts.
					int iCustomEffect = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect"));
					// With value 1 the effect starts only when Default is 0, after LoadProfile.
					// With Default at any other value the click does nothing. Right after the
					// Default button (Customize Effect 0, Default 1), the else branch runs
					// instead.
					if(iCustomEffect==1)//last setting is custom
					{
						// The Default key goes through the same conversion, so a non-numeric value
						// here also ends in the catch.
						if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Default")) == 0)
						{
								// LoadProfile is called before StartCustomEffect, and only on this
								// path.
								Customize_Effect.getInstance().LoadProfile();
								MainPage.getInstance().StartCustomEffect();
						}	
					}
					else
					{
						// Any Customize Effect other than 1, including the 0 that Default and Save
						// write, starts the custom effect without loading the profile.
						MainPage.getInstance().StartCustomEffect();
					}
                }
                else if (sender == BtnAdd_Wave)
                {
                    // Adds one color bar to the wave pattern. Right after a delete, with a bar
                    // selected again, the flag is cleared and a button is appended without the
                    // count or position check. The guards on the branches below still require
                    // fewer than seven canvas children before anything is placed.
                    if (m_bDelFlag == true && iSelectedRadiobtn != 0)
                    {
                        m_bDelFlag = false;
                        // The new RadioButton goes on the end of the list. The code below finds it
                        // by the canvas child count, which points at it while the list holds one
                        // more entry than the canvas has children.
                        rbbtnColorBar.Add(new RadioButton());
                    }
                    else
                    {
                        // Otherwise the canvas must hold fewer than seven bars and
                        // AddPositionCheck must accept the selected bar. If either fails, the
                        // click ends with nothing appended.
                        if (PatternWaveCanvas.Children.Count < 7 && AddPositionCheck(iSelectedRadiobtn))
                            rbbtnColorBar.Add(new RadioButton());
                        else
                            return;
                    }

                    // Branches test rbbtnColorBar[0] to [6] in order, and the first checked bar is
                    // the one the new bar is placed after. If none is checked, the final else
                    // returns. Indexing past the end of the list throws, and the catch logs it.
                    if (rbbtnColorBar[0].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        // The position check is repeated and its result gates placement. The style
                        // and size below are applied even when it fails.
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        // FindResource throws if the key can't be found. The as cast gives null if
                        // the resource found is not a Style.
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        // Each bar is 20 high and 15 wide. The 16-pixel step used below leaves one
                        // pixel between a bar and the next.
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            // Places the new bar 16 pixels right of the checked bar 0. If bar 0 is
                            // at Left 40, the new bar goes to 56.
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[0]) + 16);
                            // The shared OnChecked handler and the wave PreviewMouseDown handler
                            // are attached before the bar goes on the canvas.
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown;
                            // The background comes from the current R, G and B wave controls
                            // through Convert.ToByte, which throws on values outside 0 to 255. The
                            // same three values feed the gradient call below.
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            // The index is evaluated before Add, so it still names the new bar.
                            // After Add the canvas count has grown by one, and the same bar is at
                            // Count - 1.
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);

                            double firstpos = Canvas.GetLeft(rbbtnColorBar[0]);
                            double secondpos = Canvas.GetLeft(rbbtnColorBar[1]);
                            // Passes the selected bar number, the new bar's Left and its color to
                            // lineGradientBrush. The last argument is 0 in every add branch.
                            lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);

                            // count goes up once for each bar placed, on the wave and ripple
                            // canvases alike.
                            count++;

                        }
                        // LineBrushSlider runs whether or not the bar was placed.
                        LineBrushSlider();
                    }
                    else if (rbbtnColorBar[1].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            // Offset from bar 1, not bar 0. The bar being added after is the
                            // checked one.
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[1]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);

                            lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);

                            count++;
                        }
                        LineBrushSlider();
                    }
                    else if (rbbtnColorBar[2].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[2]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);

                            lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);

                            count++;
                        }
                        LineBrushSlider();
                    }
                    else if (rbbtnColorBar[3].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[3]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);

                            lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);

                            count++;
                        }
                        LineBrushSlider();
                    }
                    else if (rbbtnColorBar[4].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[4]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);

                            lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);


                            count++;
                        }
                        LineBrushSlider();
                    }
                    else if (rbbtnColorBar[5].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[5]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);

                            lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);


                            count++;
                        }
                        LineBrushSlider();
                    }
                    else if (rbbtnColorBar[6].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[6]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);

                            lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);
                            // Count - 1 names the bar just added, because the canvas count grew
                            // when it was added.
                            rbbtnColorBar[PatternWaveCanvas.Children.Count - 1].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));

                            count++;
                        }
                        LineBrushSlider();
                    }
                    else
                    {
                        // No bar is checked, so the click ends here without placing a bar or
                        // refreshing the slider.
                        return;
                    }
                }
                else if (sender == BtnDel_Wave)
                {
                    // Removes the selected wave bar. Nothing happens when only one bar is on the
                    // canvas or no bar is selected (iSelectedRadiobtn 0), so this button never
                    // takes the canvas below one bar.
                    if (PatternWaveCanvas.Children.Count == 1 || iSelectedRadiobtn == 0)
                        return;
                    // Set before the selection is examined, so it stays true even when the
                    // selection is out of range. The flag is shared with the ripple add branch, so
                    // a wave delete also arms the ripple shortcut.
                    m_bDelFlag = true;
                    // iSelectedRadiobtn is one-based, so value n removes list entry n - 1. For
                    // example, 3 removes rbbtnColorBar[2], and the later entries shift down one
                    // place.
                    if (iSelectedRadiobtn == 1)
                    {
                        // Children.Remove finds the bar by reference, so it does not rely on the
                        // canvas order matching the list index.
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[0]);
                        rbbtnColorBar.RemoveAt(0);
                        // LineBrushSlider runs after both the canvas and the list have lost the
                        // bar.
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 2)
                    {
                        // Selection 2 removes list entry 1. Entries from index 2 on move down by
                        // one.
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[1]);
                        rbbtnColorBar.RemoveAt(1);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 3)
                    {
                        // Selection 3 removes list entry 2.
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[2]);
                        rbbtnColorBar.RemoveAt(2);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 4)
                    {
                        // Selection 4 removes list entry 3.
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[3]);
                        rbbtnColorBar.RemoveAt(3);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 5)
                    {
                        // Selection 5 removes list entry 4.
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[4]);
                        rbbtnColorBar.RemoveAt(4);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 6)
                    {
                        // Selection 6 removes list entry 5.
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[5]);
                        rbbtnColorBar.RemoveAt(5);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 7)
                    {
                        // Selection 7 removes the last possible entry, index 6. Nothing shifts
                        // after it.
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[6]);
                        rbbtnColorBar.RemoveAt(6);
                        LineBrushSlider();
                    }
                    else
                    {
                        // A value above 7 or below 0 clears the selection and returns without
                        // removing anything.
                        iSelectedRadiobtn = 0;
                    return;
                    }
                    // Clearing the selection after a removal means a second delete needs a new
                    // selection. It also skips the flagged add path until a bar is selected.
                    iSelectedRadiobtn = 0;
                }


                else if (sender == BtnAdd_Ripple)
                {
                    // Adds a ripple bar in the same way as the wave add, but with
                    // rbbtnColorBar_Ripple, PatternRippleCanvas, the ripple color controls and the
                    // _Ripple helpers. m_bDelFlag, m_bFlag, iSelectedRadiobtn and count are shared
                    // with the wave branches.
                    if (m_bDelFlag == true && iSelectedRadiobtn != 0)
                    {
                        m_bDelFlag = false;
                        // The new button goes on the end of the ripple list. From here it is found
                        // by the ripple canvas child count.
                        rbbtnColorBar_Ripple.Add(new RadioButton());
                    }
                    else
                    {
                        // The ripple canvas has the same seven-bar limit, and
                        // AddPositionCheck_Ripple decides whether the selected bar allows an add.
                        if (PatternRippleCanvas.Children.Count < 7 && AddPositionCheck_Ripple(iSelectedRadiobtn))
                            rbbtnColorBar_Ripple.Add(new RadioButton());
                        else
                            return;
                    }

                    // The first checked ripple bar, tested from index 0 up, decides where the new
                    // bar goes. An index past the end of the list throws, and the catch logs it.
                    if (rbbtnColorBar_Ripple[0].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        // Repeats the ripple position check. Its result gates placement, while the
                        // style and size below are applied either way.
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        // Ripple bars use the same rbbtnColorBar style resource and the same 20 by
                        // 15 size as wave bars.
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            // 16 pixels right of ripple bar 0, so Left 40 becomes 56.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[0]) + 16);
                            // OnChecked is shared with the wave bars, while mouse-down goes to the
                            // ripple-specific handler.
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown_Ripple;
                            // Uses the ripple R, G and B controls. Convert.ToByte throws on values
                            // outside 0 to 255.
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            // Indexed before Add, so it names the new bar. Afterwards the same bar
                            // is at Count - 1.
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);

                            double firstpos = Canvas.GetLeft(rbbtnColorBar_Ripple[0]);
                            double secondpos = Canvas.GetLeft(rbbtnColorBar_Ripple[1]);
                            // Same call shape as the wave branch: selected bar number, new bar's
                            // Left, its color and a final 0.
                            lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);

                            // This is the same counter the wave add increments.
                            count++;

                        }
                        // Runs whether or not the bar was placed.
                        LineBrushSlider_Ripple();
                    }
                    else if (rbbtnColorBar_Ripple[1].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[1]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown_Ripple;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);

                            lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);

                            count++;
                        }
                        LineBrushSlider_Ripple();
                    }
                    else if (rbbtnColorBar_Ripple[2].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[2]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown_Ripple;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);

                            lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);

                            count++;
                        }
                        LineBrushSlider_Ripple();
                    }
                    else if (rbbtnColorBar_Ripple[3].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[3]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown_Ripple;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);

                            lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);

                            count++;
                        }
                        LineBrushSlider_Ripple();
                    }
                    else if (rbbtnColorBar_Ripple[4].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[4]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown_Ripple;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);

                            lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);


                            count++;
                        }
                        LineBrushSlider_Ripple();
                    }
                    else if (rbbtnColorBar_Ripple[5].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[5]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown_Ripple;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);

                            lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);


                            count++;
                        }
                        LineBrushSlider_Ripple();

                    }
                    else if (rbbtnColorBar_Ripple[6].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag == true)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[6]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += this.OnChecked;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);

                            lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1].Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));

                            count++;
                        }
                        LineBrushSlider_Ripple();
                    }
                    else
                    {
                        // No ripple bar is checked, so the click ends without placing a bar or
                        // refreshing the slider.
                        return;
                    }
                }
                else if (sender == BtnDel_Ripple)
                {
                    // Removes the selected ripple bar. It keeps at least one bar on the ripple
                    // canvas and does nothing when no bar is selected.
                    if (PatternRippleCanvas.Children.Count == 1 || iSelectedRadiobtn == 0)
                        return;
                    // Shared with the wave add branch, so this also arms the wave shortcut.
                    m_bDelFlag = true;
                    // One-based selection: value n removes rbbtnColorBar_Ripple[n - 1], and the
                    // later entries shift down one place.
                    if (iSelectedRadiobtn == 1)
                    {
                        // Removed from the canvas by reference first, then from the list by index.
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[0]);
                        rbbtnColorBar_Ripple.RemoveAt(0);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 2)
                    {
                        // Selection 2 removes ripple entry 1.
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[1]);
                        rbbtnColorBar_Ripple.RemoveAt(1);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 3)
                    {
                        // Selection 3 removes ripple entry 2.
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[2]);
                        rbbtnColorBar_Ripple.RemoveAt(2);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 4)
                    {
                        // Selection 4 removes ripple entry 3.
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[3]);
                        rbbtnColorBar_Ripple.RemoveAt(3);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 5)
                    {
                        // Selection 5 removes ripple entry 4.
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[4]);
                        rbbtnColorBar_Ripple.RemoveAt(4);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 6)
                    {
                        // Selection 6 removes ripple entry 5.
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[5]);
                        rbbtnColorBar_Ripple.RemoveAt(5);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 7)
                    {
                        // Selection 7 removes ripple entry 6, the highest index the add branches
                        // can fill.
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[6]);
                        rbbtnColorBar_Ripple.RemoveAt(6);
                        LineBrushSlider_Ripple();
                    }
                    else
                    {
                        // An out-of-range selection is cleared with nothing removed, while
                        // m_bDelFlag stays set.
                        iSelectedRadiobtn = 0;
                        return;
                    }
                    // A new selection is needed before the next delete.
                    iSelectedRadiobtn = 0;
                }
            }
            catch(Exception ex) 
            {
                // Only the exception message is logged, under the same tag prefix as the save
                // trace. The click then ends with no further action and nothing is rethrown.
                OutputDebugString("[CybeLio][Lighting][OnClick] Exception: "+ex.Message.ToString());
            }            
        }//End of btn click
    }
}
