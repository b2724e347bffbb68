/*
 * Handles clicks from several buttons on the lighting page through one handler that compares the
 * sender with each button field. Default writes fixed values into the current profile's INI
 * section, resets eight color arrays on the Customize_Effect singleton and reloads the page. Save
 * writes the profile header and calls SaveEffect. The Add and Delete buttons for the Wave and
 * Ripple effects grow or shrink a row of colored RadioButton markers, which is kept both in a list
 * and on a canvas. Add appends a button to the list, places it just right of the first checked
 * marker, colors it from the R, G and B controls, puts it on the canvas and redraws the gradient,
 * while Delete removes the marker named by the one-based iSelectedRadiobtn. Both effects share
 * m_bDelFlag, m_bFlag, count and iSelectedRadiobtn, and any exception is written to the debug
 * output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;

using System.Windows.Threading;
using System.Timers;
#region [Wave_Effect]
namespace ZALDENIX
{
    public partial class Lighting : UserControl
    {
        //Business Logic===========================================
        private void OnClick(object sender, EventArgs e)
        {
            // Every branch runs inside this one try. An exception, such as a list index past the
            // end or Convert.ToByte getting a value outside 0 to 255, stops the rest of that
            // branch and is only logged by the catch at the end. Changes made before the throw
            // stay in place.
            try
            {
                // The sender is compared by reference with each button field in turn. A sender
                // that matches none of them passes every test and the click does nothing.
                if (sender == BtnDefault)
                {
                    // The INI profile number is one more than ProtocolDefine.iProfile. With
                    // iProfile 0 the index written is 1 and Name becomes "Profile 1". The index
                    // call comes before the key writes, in the same order the Save branch uses.
                    IniHelper.getInstance().setCEProfileIndex(ProtocolDefine.iProfile + 1);
                    IniHelper.getInstance().setCEProfile("Profile", "Name", "Profile " + (ProtocolDefine.iProfile + 1).ToString());
                    // All values are written as strings. Customize Effect and Group Listview Count
                    // become "0" and Default becomes "1".
                    IniHelper.getInstance().setCEProfile("Profile", "Customize Effect", "0");
                    IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", "0");
                    IniHelper.getInstance().setCEProfile("Profile", "Default", "1");
                    // Each of the six keys under GamingPresets is written as "0" in this branch.
                    // The Save branch does not touch them.
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");

                    // Element 0 of the six sand-row arrays and of the two starry arrays is set to
                    // 0xff (255). The loop below then writes elements 1 and 2, so each of these
                    // eight arrays starts with 255, 0, 0 afterwards.
                    Customize_Effect.getInstance().iColorSandRow1[0] = 0xff;
                    Customize_Effect.getInstance().iColorSandRow2[0] = 0xff;
                    Customize_Effect.getInstance().iColorSandRow3[0] = 0xff;
                    Customize_Effect.getInstance().iColorSandRow4[0] = 0xff;
                    Customize_Effect.getInstance().iColorSandRow5[0] = 0xff;
                    Customize_Effect.getInstance().iColorSandRow6[0] = 0xff;

                    Customize_Effect.getInstance().iColorStarrySky[0] = 0xff;
                    Customize_Effect.getInstance().iColorStarryStar[0] = 0xff;

                    // The loop starts at 1 so the element 0 just set is kept. It covers indices 1
                    // and 2 only, and any later elements of the arrays keep their values.
                    for (int i = 1; i < 3; i++)
                    {
                        Customize_Effect.getInstance().iColorSandRow1[i] = 0x00;
                        Customize_Effect.getInstance().iColorSandRow2[i] = 0x00;
                        Customize_Effect.getInstance().iColorSandRow3[i] = 0x00;
                        Customize_Effect.getInstance().iColorSandRow4[i] = 0x00;
                        Customize_Effect.getInstance().iColorSandRow5[i] = 0x00;
                        Customize_Effect.getInstance().iColorSandRow6[i] = 0x00;

                        Customize_Effect.getInstance().iColorStarrySky[i] = 0x00;
                        Customize_Effect.getInstance().iColorStarryStar[i] = 0x00;
                    }

                    // A SelectedIndex of -1 leaves both pattern combo boxes with no selected item
                    // before the reload calls below run.
                    cbColorPattern_Wave.SelectedIndex = -1;
                    cbColorPattern_Ripple.SelectedIndex = -1;
                    // These three calls run only after every INI write and array reset above has
                    // finished, and they run in this fixed order.
                    initstrixKB();
                    ProfileInitial();
                    LoadDefault();
                    // Default and Save both end by disabling Save, so after either click the
                    // button stays disabled until it is enabled again.
                    BtnSave.IsEnabled = false;
                }
                else if (sender == BtnSave)
                {
                    // Save writes only the index, Name and Customize Effect keys. Default, Group
                    // Listview Count and the GamingPresets keys keep whatever the INI already
                    // holds.
                    IniHelper.getInstance().setCEProfileIndex(ProtocolDefine.iProfile + 1);
                    IniHelper.getInstance().setCEProfile("Profile", "Name", "Profile " + (ProtocolDefine.iProfile + 1).ToString());
                    IniHelper.getInstance().setCEProfile("Profile", "Customize Effect", "0");

                    // The debug line is written before SaveEffect. It therefore appears even when
                    // SaveEffect throws and the catch logs the exception.
                    OutputDebugString("[ZALDENIX][Lighting][OnClickSave] ");

                    SaveEffect();
                    // This line is reached only when SaveEffect returns normally. If SaveEffect
                    // throws, this is skipped and Save stays enabled.
                    BtnSave.IsEnabled = false;
                }

                else if (sender == BtnAdd_Wave)
                {
                    // After a delete has set m_bDelFlag, the next Add with a nonzero selection
                    // appends one RadioButton without the canvas-count or position checks. It
                    // clears the flag so this happens once per delete. The delete branch itself
                    // resets iSelectedRadiobtn to 0, so this path needs the selection to be set
                    // again in between.
                    if (m_bDelFlag == true && iSelectedRadiobtn != 0)
                    {
                        m_bDelFlag = false;
                        rbbtnColorBar.Add(new RadioButton());
                    }
                    else
                    {
                        // Otherwise a button is appended only when the canvas holds fewer than
                        // seven children and AddPositionCheck accepts the selected index. After
                        // either append the list is one entry longer than the canvas child count,
                        // and the branches below rely on that when they index the list by
                        // Children.Count.
                        if (PatternWaveCanvas.Children.Count < 7)
                        {
                            if (AddPositionCheck(iSelectedRadiobtn))
                            {
                                rbbtnColorBar.Add(new RadioButton());
                            }
                        }
                    }
                    // The tests run in index order 0 to 6. The first checked marker whose test
                    // passes handles the click and returns. A checked marker on a full canvas
                    // falls through to the next index.
                    if (rbbtnColorBar[0].IsChecked == true)
                    {
                        if (PatternWaveCanvas.Children.Count < 7)
                        {
                            // AddPositionCheck is evaluated a second time and its result is held
                            // in m_bFlag. Only a true result places, wires and shows the new
                            // marker, and the flag is set back to false as soon as it is read.
                            m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                            // Children.Count is the index of the button just appended to the list
                            // and not yet on the canvas. For example, with three markers on the
                            // canvas and four list entries, index 3 is styled. Style, height 20
                            // and width 15 are applied before m_bFlag is read.
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                // The new marker sits 16 units to the right of marker 0, one more
                                // than its width of 15. With marker 0 at left 40, the new one goes
                                // to left 56.
                                Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[0]) + 16);
                                // The Checked and PreviewMouseDown handlers are attached only to
                                // markers placed here. A button that is appended to the list but
                                // never placed gets neither handler.
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown);
                                // The fill comes from the wave panel's current R, G and B
                                // controls. Each value goes through Convert.ToByte, which throws
                                // for a value outside 0 to 255.
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                                // Adding the button to the canvas raises Children.Count by one.
                                // From here on, Children.Count - 1 is the index of the new marker.
                                PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);

                                double leftpoint_0 = Canvas.GetLeft(rbbtnColorBar[0]);
                                double leftpoint_1 = Canvas.GetLeft(rbbtnColorBar[1]);
                                // lineGradientBrush receives the selected index, the new marker's
                                // left position, the same three color bytes used for its fill, and
                                // 0 as the last argument.
                                lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);

                                // count rises on every placed marker of either effect, and neither
                                // delete branch lowers it. Only the index-6 branches compare it
                                // with 7.
                                count++;
                            }

                            // LineBrushSlider runs whether or not a marker was placed. The return
                            // skips the remaining tests, so one click adds at most one marker.
                            LineBrushSlider();
                            return;
                        }
                    }
                    // This test is reached when marker 0 is unchecked, or when it was checked but
                    // the canvas already held seven children.
                    if (rbbtnColorBar[1].IsChecked == true)
                    {
                        if (PatternWaveCanvas.Children.Count < 7)
                        {
                            m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                // This branch anchors on marker 1. With marker 1 at left 56, the
                                // new marker goes to left 72.
                                Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[1]) + 16);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                                PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                                lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);

                                count++;
                            }

                            LineBrushSlider();
                            return;
                        }
                    }
                    // Canvas size does not change between these tests. So if an earlier checked
                    // marker was refused for a full canvas, this test fails too and control moves
                    // on.
                    if (rbbtnColorBar[2].IsChecked == true)
                    {
                        if (PatternWaveCanvas.Children.Count < 7)
                        {
                            m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                // Anchored on marker 2 at x, the new marker goes to x + 16. Every
                                // step after this matches the marker 0 branch.
                                Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[2]) + 16);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                                PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                                lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);

                                count++;
                            }

                            LineBrushSlider();
                            return;
                        }
                    }
                    // The branches for markers 3, 4 and 5 repeat the same steps with their own
                    // anchor. Marker k at left x gives a new marker at x + 16.
                    if (rbbtnColorBar[3].IsChecked == true)
                    {
                        if (PatternWaveCanvas.Children.Count < 7)
                        {
                            m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[3]) + 16);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                                PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                                lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);

                                count++;
                            }

                            LineBrushSlider();
                            return;
                        }
                    }
                    // If marker 4 is checked and the canvas has room, this branch adds the marker
                    // and ends the click.
                    if (rbbtnColorBar[4].IsChecked == true)
                    {
                        if (PatternWaveCanvas.Children.Count < 7)
                        {
                            m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[4]) + 16);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                                PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                                lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);

                                count++;
                            }

                            LineBrushSlider();
                            return;
                        }
                    }
                    // This is the last branch gated on the canvas child count. A checked marker 5
                    // on a full canvas passes on to the marker 6 test.
                    if (rbbtnColorBar[5].IsChecked == true)
                    {
                        if (PatternWaveCanvas.Children.Count < 7)
                        {
                            m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[5]) + 16);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                                PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                                lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);

                                count++;
                            }

                            LineBrushSlider();
                            return;
                        }
                    }
                    // The marker 6 branch differs from the others in three ways. It tests count
                    // instead of the canvas child count, it returns even when nothing is added,
                    // and it sets the fill only after the marker is on the canvas and the gradient
                    // call has run.
                    if (rbbtnColorBar[6].IsChecked == true)
                    {
                        // count includes placements from both effects since it was last set. This
                        // test can therefore pass or fail regardless of how many markers the wave
                        // canvas holds.
                        if (count < 7)
                        {
                            m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[6]) + 16);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown);
                                // No Background has been set at this point, so the marker goes
                                // onto the canvas unfilled.
                                PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                                lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), 0);
                                // The add above already grew the canvas, so Children.Count - 1
                                // names the same button placed two lines earlier.
                                rbbtnColorBar[PatternWaveCanvas.Children.Count - 1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));

                                count++;
                            }

                            LineBrushSlider();
                        }
                        // This return runs even when count is 7 or more, so a checked marker 6
                        // always ends the click here.
                        return;
                    }
                }
                else if (sender == BtnDel_Wave)
                {
                    // Delete does nothing when the canvas holds a single marker, which keeps at
                    // least one in place. It also does nothing when iSelectedRadiobtn is 0,
                    // meaning no marker is selected.
                    if (PatternWaveCanvas.Children.Count == 1 || iSelectedRadiobtn == 0)
                        return;

                    // The flag is set before the index is examined. Even the fallback branch below
                    // leaves it set for the next Add of either effect.
                    m_bDelFlag = true;

                    // iSelectedRadiobtn is one-based: 1 removes list entry 0 and 7 removes entry
                    // 6. Removing from the canvas and the list at matching positions keeps both
                    // the same length and order, which Add relies on.
                    if (iSelectedRadiobtn == 1)
                    {
                        // The canvas removal is by reference to the list item, and RemoveAt then
                        // drops the same item from the list. This order keeps the reference valid
                        // while the canvas uses it.
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[0]);
                        rbbtnColorBar.RemoveAt(0);
                        // LineBrushSlider runs after the marker has left both the canvas and the
                        // list.
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 2)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[1]);
                        rbbtnColorBar.RemoveAt(1);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 3)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[2]);
                        rbbtnColorBar.RemoveAt(2);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 4)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[3]);
                        rbbtnColorBar.RemoveAt(3);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 5)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[4]);
                        rbbtnColorBar.RemoveAt(4);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 6)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[5]);
                        rbbtnColorBar.RemoveAt(5);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 7)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[6]);
                        rbbtnColorBar.RemoveAt(6);
                        LineBrushSlider();
                    }
                    else
                    {
                        // A selection above 7 only clears the selection and returns, and nothing
                        // is removed.
                        iSelectedRadiobtn = 0;
                        return;
                    }
                    // The selection is cleared after each removal, so a second Delete click does
                    // nothing until iSelectedRadiobtn is set again.
                    iSelectedRadiobtn = 0;
                }
                else if (sender == BtnAdd_Ripple)
                {
                    // The Ripple add follows the Wave add but uses the ripple list, canvas,
                    // position check and color controls. It shares m_bDelFlag, m_bFlag, count and
                    // iSelectedRadiobtn with Wave, so a delete on one effect sets the flag that
                    // the other effect's next Add consumes.
                    if (m_bDelFlag == true && iSelectedRadiobtn != 0)
                    {
                        m_bDelFlag = false;
                        rbbtnColorBar_Ripple.Add(new RadioButton());
                    }
                    else
                    {
                        // Without a pending delete, a ripple button is appended only when the
                        // ripple canvas has fewer than seven children and AddPositionCheck_Ripple
                        // accepts the selected index.
                        if (PatternRippleCanvas.Children.Count < 7)
                        {
                            if (AddPositionCheck_Ripple(iSelectedRadiobtn))
                            {
                                rbbtnColorBar_Ripple.Add(new RadioButton());
                            }
                        }
                    }
                    // As with Wave, the tests go from marker 0 to 6, and the first checked marker
                    // with room handles the click.
                    if (rbbtnColorBar_Ripple[0].IsChecked == true)
                    {
                        if (PatternRippleCanvas.Children.Count < 7)
                        {
                            // m_bFlag holds the second ripple position check and is reset to false
                            // once read. Only a true result places the marker.
                            m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                            // Children.Count indexes the ripple button that is appended but not
                            // yet shown. With two ripple markers on the canvas and three list
                            // entries, index 2 is styled.
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                // The new ripple marker goes 16 units right of marker 0. With
                                // marker 0 at left 10, it lands at left 26.
                                Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[0]) + 16);
                                // Checked uses the same OnChecked handler as the wave markers,
                                // while mouse-down uses the ripple-specific
                                // PreviewMouseDown_Ripple.
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown_Ripple);
                                // The fill is taken from the ripple panel's R, G and B controls,
                                // not the wave ones.
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                                PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                                // lineGradientBrush_Ripple receives the selected index, the left
                                // position of the marker just added, its three color bytes, and 0.
                                lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);

                                // This is the same count field the wave branches raise.
                                count++;
                            }
                            // LineBrushSlider_Ripple runs even when no marker was placed, and the
                            // return then skips the remaining tests.
                            LineBrushSlider_Ripple();
                            return;
                        }
                    }
                    // This test is reached when ripple marker 0 is unchecked, or when the ripple
                    // canvas was already full.
                    if (rbbtnColorBar_Ripple[1].IsChecked == true)
                    {
                        if (PatternRippleCanvas.Children.Count < 7)
                        {
                            m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                // Anchored on ripple marker 1 at x, the new marker is placed at x
                                // + 16.
                                Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[1]) + 16);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown_Ripple);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                                PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                                lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);

                                count++;
                            }
                            LineBrushSlider_Ripple();
                            return;
                        }
                    }
                    // The branches for ripple markers 2 to 5 differ only in which marker anchors
                    // the new one.
                    if (rbbtnColorBar_Ripple[2].IsChecked == true)
                    {
                        if (PatternRippleCanvas.Children.Count < 7)
                        {
                            m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[2]) + 16);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown_Ripple);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                                PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                                lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);

                                count++;
                            }
                            LineBrushSlider_Ripple();
                            return;
                        }
                    }
                    // With ripple marker 3 at left 58, a new marker placed here lands at left 74.
                    if (rbbtnColorBar_Ripple[3].IsChecked == true)
                    {
                        if (PatternRippleCanvas.Children.Count < 7)
                        {
                            m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[3]) + 16);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown_Ripple);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                                PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                                lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);

                                count++;
                            }
                            LineBrushSlider_Ripple();
                            return;
                        }
                    }
                    if (rbbtnColorBar_Ripple[4].IsChecked == true)
                    {
                        if (PatternRippleCanvas.Children.Count < 7)
                        {
                            m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[4]) + 16);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown_Ripple);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                                PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                                lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);

                                count++;
                            }
                            LineBrushSlider_Ripple();
                            return;
                        }
                    }
                    if (rbbtnColorBar_Ripple[5].IsChecked == true)
                    {
                        if (PatternRippleCanvas.Children.Count < 7)
                        {
                            m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[5]) + 16);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown_Ripple);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                                PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                                lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);

                                count++;
                            }
                            LineBrushSlider_Ripple();
                            return;
                        }
                    }
                    // The last ripple branch tests the shared count and returns even when nothing
                    // is added, like its wave counterpart.
                    if (rbbtnColorBar_Ripple[6].IsChecked == true)
                    {
                        // Wave placements also count toward this limit, because count is shared.
                        if (count < 7)
                        {
                            m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                            if (m_bFlag)
                            {
                                m_bFlag = false;
                                Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[6]) + 16);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new System.Windows.RoutedEventHandler(this.OnChecked);
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.PreviewMouseDown_Ripple);
                                // The ripple marker joins the canvas before its Background is set.
                                PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                                lineGradientBrush_Ripple(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]), Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue()), 0);
                                // Children.Count - 1 is the button added two lines above, because
                                // the add already raised the count.
                                rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));

                                count++;
                            }
                            LineBrushSlider_Ripple();
                        }
                        // A checked ripple marker 6 always ends the click here.
                        return;
                    }
                }
                else if (sender == BtnDel_Ripple)
                {
                    // Ripple delete keeps at least one marker on the ripple canvas and needs a
                    // nonzero selection.
                    if (PatternRippleCanvas.Children.Count == 1 || iSelectedRadiobtn == 0)
                        return;

                    // This sets the same flag the Wave add reads, so the next Add on either effect
                    // takes the refill path.
                    m_bDelFlag = true;
                    // The selection is one-based here too. With iSelectedRadiobtn 3, list entry 2
                    // is removed from the ripple canvas and the ripple list.
                    if (iSelectedRadiobtn == 1)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[0]);
                        rbbtnColorBar_Ripple.RemoveAt(0);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 2)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[1]);
                        rbbtnColorBar_Ripple.RemoveAt(1);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 3)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[2]);
                        rbbtnColorBar_Ripple.RemoveAt(2);
                        LineBrushSlider_Ripple();

                    }
                    else if (iSelectedRadiobtn == 4)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[3]);
                        rbbtnColorBar_Ripple.RemoveAt(3);
                        LineBrushSlider_Ripple();

                    }
                    else if (iSelectedRadiobtn == 5)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[4]);
                        rbbtnColorBar_Ripple.RemoveAt(4);
                        LineBrushSlider_Ripple();

                    }
                    else if (iSelectedRadiobtn == 6)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[5]);
                        rbbtnColorBar_Ripple.RemoveAt(5);
                        LineBrushSlider_Ripple();

                    }
                    else if (iSelectedRadiobtn == 7)
                    {
                        // Selection 7 removes list entry 6, so the ripple list must hold at least
                        // seven entries for this index to exist.
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[6]);
                        rbbtnColorBar_Ripple.RemoveAt(6);
                        LineBrushSlider_Ripple();


                    }
                    else
                    {
                        // A selection above 7 clears the selection and leaves both ripple
                        // collections unchanged.
                        iSelectedRadiobtn = 0;
                        return;
                    }
                    // The selection is cleared so a repeated Delete click removes nothing further.
                    iSelectedRadiobtn = 0;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not its type or stack trace. Nothing done
                // before the throw is undone.
                OutputDebugString("[ZALDENIX][Lighting][OnClick] Exception: " + ex.Message.ToString());
            }
        }
    }
}
#endregion //[Wave_Effect]
