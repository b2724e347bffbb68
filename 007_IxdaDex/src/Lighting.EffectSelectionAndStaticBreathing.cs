/*
 * Handles the lighting page's effect selector and the Static and Breathing colour editors.
 * Choosing an effect hides every effect canvas and shows one of them; choosing a Wave or Ripple
 * colour pattern records the pattern index, swaps the preview image and brush, and calls the
 * pattern slide helpers. Every selection change ends in GradientSlider. For Static and Breathing,
 * the picker and the saturation and brightness sliders write RGB into the R, G and B controls, and
 * the text-changed handlers check that triple and roll it back to the last accepted one when it
 * falls outside the picker's range. Shared flags decide which handler reacts to a change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace IxdaDex
{
public partial class Lighting : UserControl
{        
       
       #region Effect

       /// <summary>
       /// One handler serves cbEffect, cbColorPattern_Wave and cbColorPattern_Ripple and tells them
       /// apart by sender. All three branches are independent ifs, so one call runs only the branch
       /// for its sender. GradientSlider then runs at the end whatever the sender was.
       /// </summary>
       private void cbEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
       {

              // Holds the preview image picked for the selected Wave or Ripple pattern. It stays
              // null when the sender is cbEffect.
              BitmapImage bmImg = null;

              // ComboBox Effect Event
              if (sender == cbEffect)
              {
                     // Make all canvase invisible first 
                     // and make the selct item canvase visble
                     this.Canvas_Static.Visibility = Visibility.Hidden;
                     // Every effect canvas is hidden before the switch, so exactly one canvas is
                     // left visible for indexes 0 to 9. For index 10, or for -1 when nothing is
                     // selected, all of them stay hidden.
                     this.Canvas_Breathing.Visibility = Visibility.Hidden;
                     this.Canvas_ColorCycle.Visibility = Visibility.Hidden;
                     this.Canvas_Wave.Visibility = Visibility.Hidden;
                     this.Canvas_Reactive.Visibility = Visibility.Hidden;
                     this.Canvas_Ripple.Visibility = Visibility.Hidden;
                     this.Canvas_StarryNight.Visibility = Visibility.Hidden;
                     this.Canvas_Quicksand.Visibility = Visibility.Hidden;
                     this.Canvas_Current.Visibility = Visibility.Hidden;
                     this.Canvas_RainDrop.Visibility = Visibility.Hidden;
                     this.Canvas_CustomEffect.Visibility = Visibility.Hidden;

               // Each case index matches an item position in cbEffect. Reordering the combo box
               // items without changing these cases would show the wrong canvas.
               switch (cbEffect.SelectedIndex)
                     {
                            case 0: // Static
                                   BtnSave.IsEnabled = true;
                                   Canvas_Static.Visibility = Visibility.Visible;
                                   break;
                            case 1: // Breathing
                                   BtnSave.IsEnabled = true;
                                   Canvas_Breathing.Visibility = Visibility.Visible;
                                   break;
                            case 2: // ColorCycle
                                   BtnSave.IsEnabled = true;
                                   Canvas_ColorCycle.Visibility = Visibility.Visible;
                                   break;
                            case 3: // Wave
                                   BtnSave.IsEnabled = true;
                                   // This restores the Wave pattern index last stored by the
                                   // cbColorPattern_Wave branch below. If the index actually
                                   // changes, the combo box raises SelectionChanged and re-enters
                                   // this handler with cbColorPattern_Wave as sender before
                                   // LineBrushSlider runs here.
                                   this.cbColorPattern_Wave.SelectedIndex = iWaveSelectedPattern;


                                   // This runs after the pattern index is restored, so it sees the
                                   // iSelectedCombobox value set by any re-entry caused on the
                                   // line above.
                                   LineBrushSlider(); //iSelectedCombobox
                                   this.Canvas_Wave.Visibility = Visibility.Visible;
                                   break;
                            case 4:  // Reactive
                                   BtnSave.IsEnabled = true;
                                   Canvas_Reactive.Visibility = Visibility.Visible;
                                   break;
                            case 5:  // Ripple
                                   BtnSave.IsEnabled = true;
                                   // Restores the Ripple pattern index in the same way as the Wave
                                   // case. A changed index re-enters this handler through the
                                   // Ripple branch.
                                   this.cbColorPattern_Ripple.SelectedIndex = iRippleSelectedPattern;

                                   LineBrushSlider_Ripple(); //iSelectedCombobox
                                   this.Canvas_Ripple.Visibility = Visibility.Visible;
                                   break;
                            case 6:  // StarryNight
                                   BtnSave.IsEnabled = true;
                                   Canvas_StarryNight.Visibility = Visibility.Visible;
                                   break;
                            case 7:  // QuickSand
                                   BtnSave.IsEnabled = true;
                                   Canvas_Quicksand.Visibility = Visibility.Visible;
                                   break;
                            case 8:  // Current
                                   BtnSave.IsEnabled = true;
                                   Canvas_Current.Visibility = Visibility.Visible;
                                   break;
                            case 9: // Raindrop
                                   BtnSave.IsEnabled = true;
                                   Canvas_RainDrop.Visibility = Visibility.Visible;
                                   break;
                            // Unlike the other cases, this one shows no canvas and leaves BtnSave
                            // as it is. Its only work is the profile check and starting the custom
                            // effect.
                            case 10:  // Customize Effect

                                  // This flag is triggerd by Effect Studio
                                  int iFlag = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect"));
                                  // When the flag reads 1, the effect starts only if the "Default"
                                  // value is 0, and the profile is loaded first. When the flag
                                  // holds any other number, the effect starts at once without
                                  // loading. A flag of 1 together with a non-zero Default does
                                  // nothing.
                                  if (iFlag == 1)
                                  {
                                        // If it is default profile , 
                                        // it need to load the profile
                                        // in order to get the parameters
                                         if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Default")) == 0)
                                         {
                                              // LoadProfile runs before StartCustomEffect here, so
                                              // the effect starts with the parameters the load
                                              // provides.
                                              Customize_Effect.getInstance().LoadProfile();

                                              // IxdaDex need to triggle "customize effect" directoy
                                              MainPage.getInstance().StartCustomEffect();
                                         }
                                  }
                                  else
                                  {
                                        // IxdaDex need to triggle "customize effect" directoy
                                        MainPage.getInstance().StartCustomEffect();
                                  }
                                  // Convert.ToInt32 on profile text that is not a number throws
                                  // here. No catch in this handler stops that exception.
                                  break;                            
                            // No selection, index -1, lands here with every canvas already hidden.
                            default:
                                   break;
                     }
              }
                  
              // ComboBox cbColorPattern_Wave
              if (sender == cbColorPattern_Wave)
              {
                     // Any pattern pick marks the profile as changed before the pattern is
                     // applied.
                     BtnSave.IsEnabled = true;
                     // The pattern canvas is emptied and count reset to 0, so the slide helper
                     // called below starts drawing from an empty canvas.
                     PatternWaveCanvas.Children.Clear();
                     count = 0;

                     // Flease make sure radiobutton for 7 times
                     if (rbbtnColorBar.Count != 7)
                     {
                           // This pads the list up to seven entries so the index 0 to 6 writes
                           // below cannot go out of range. With 3 entries, for example, the loop
                           // adds four new buttons. With more than 7 entries the loop adds
                           // nothing.
                           for (int cnt = rbbtnColorBar.Count; cnt < 7; cnt++)
                                 rbbtnColorBar.Add(new RadioButton());
                     }

                     // Clearing the selected radio index and every colour bar check leaves no stop
                     // chosen after the pattern changes.
                     iSelectedRadiobtn = 0;

                     // Clean pattern for every colorbar
                     rbbtnColorBar[0].IsChecked = false;
                     // Indexes 0 to 6 are safe here only because of the padding loop above.
                     rbbtnColorBar[1].IsChecked = false;
                     rbbtnColorBar[2].IsChecked = false;
                     rbbtnColorBar[3].IsChecked = false;
                     rbbtnColorBar[4].IsChecked = false;
                     rbbtnColorBar[5].IsChecked = false;
                     rbbtnColorBar[6].IsChecked = false;

                     // These are separate ifs, not else-ifs. Each one sets the same fields, so if
                     // more than one item reported IsSelected, the last match would win.
                     if (cbColorPattern00_Wave.IsSelected == true)
                     {
                           // iSelectedCombobox is shared by the Wave and Ripple branches, while
                           // iWaveSelectedPattern is kept only for Wave. That per-effect index is
                           // the one cbEffect case 3 restores.
                           iSelectedCombobox = 0;
                           iWaveSelectedPattern = 0;

                           //ComboBox picture change 
                           bmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_1.png"));
                           // The preview image is decoded from a site-of-origin pack URI, which
                           // resolves against the application's launch folder rather than embedded
                           // resources. A missing file makes the BitmapImage constructor throw.
                           ImgWaveComboboxitem.Source = bmImg;

                           //ColorBar change Image
                           rect = this.RectWaveComboboxitem;
                           // Pattern n paints the preview rectangle with linearBrush[n], so
                           // linearBrush must hold at least five brushes for these branches.
                           rect.Fill = linearBrush[0];
                           
                           // The pattern slide is drawn for the matching rbSelected value, using
                           // the current Wave R, G and B values. Convert.ToByte throws if a value
                           // is outside 0 to 255.
                           ColorPatternSlide(rbSelected.rb0Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue())
                                                                                          , Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                     }
                     // For pattern 1 the pattern index, preview image, brush index and rbSelected
                     // value all move to the second entry.
                     if (cbColorPattern01_Wave.IsSelected == true)
                     {
                           iSelectedCombobox = 1;
                           iWaveSelectedPattern = 1;
                           //ComboBox picture change 
                           bmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_2.png"));
                           ImgWaveComboboxitem.Source = bmImg;

                           //ColorBar change Image
                           rect = this.RectWaveComboboxitem;
                           rect.Fill = linearBrush[1];
                           
                           // This draws pattern 1 with rb1Selected and the current Wave colour
                           // values.
                           ColorPatternSlide(rbSelected.rb1Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue())
                                                                                          , Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                     }
                     // Same steps as the other Wave branches, for pattern 2.
                     if (cbColorPattern02_Wave.IsSelected == true)
                     {
                           iSelectedCombobox = 2;
                           iWaveSelectedPattern = 2;

                           //ComboBox picture change 
                           bmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_3.png"));
                           ImgWaveComboboxitem.Source = bmImg;

                           //ColorBar change Image
                           rect = this.RectWaveComboboxitem;
                           rect.Fill = linearBrush[2];
                          
                           // This draws pattern 2 with rb2Selected and the same Wave colour bytes.
                           ColorPatternSlide(rbSelected.rb2Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue())
                                                                                         , Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement); 
                     }
                     // Same steps as the other Wave branches, for pattern 3.
                     if (cbColorPattern03_Wave.IsSelected == true)
                     {
                           iSelectedCombobox = 3;
                           iWaveSelectedPattern = 3;

                           //ComboBox picture change 
                           bmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_4.png"));
                           ImgWaveComboboxitem.Source = bmImg;

                           //ColorBar change Image
                           rect = this.RectWaveComboboxitem;
                           rect.Fill = linearBrush[3];
                          
                           // This draws pattern 3 with rb3Selected.
                           ColorPatternSlide(rbSelected.rb3Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue())
                                                                                           , Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                     }
                     // The fifth pattern uses index 4 for the fields, linearBrush and rbSelected.
                     if (cbColorPattern04_Wave.IsSelected == true)
                     {
                           iSelectedCombobox = 4;
                           iWaveSelectedPattern = 4;

                           bmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_7.png"));
                           ImgWaveComboboxitem.Source = bmImg;

                           //ColorBar change Image
                           rect = this.RectWaveComboboxitem;
                           rect.Fill = linearBrush[4];

                           // This draws pattern 4 with rb4Selected.
                           ColorPatternSlide(rbSelected.rb4Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue())
                                                                                           , Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                     }


                     // This runs once after whichever pattern branch matched, using the
                     // iSelectedCombobox value just set. If no item matched, the value left from
                     // before is used.
                     LineBrushSlider(); //iSelectedCombobox
              }

              // ComboBox cbColorPattern_Ripple
              if (sender == cbColorPattern_Ripple)
              {
                     // The Ripple branch repeats the Wave steps against the Ripple canvas, colour
                     // bar list, preview image and brush array.
                     BtnSave.IsEnabled = true;
                     // This clears the Ripple pattern canvas, and count is shared with the Wave
                     // branch, so both start a fresh drawing from 0.
                     PatternRippleCanvas.Children.Clear();
                     count = 0;

                     // Flease make sure radiobutton for 7 times
                     if (rbbtnColorBar_Ripple.Count != 7)
                     {
                           // This pads rbbtnColorBar_Ripple to seven entries, as the Wave branch
                           // does, so the writes to indexes 0 to 6 below stay in range.
                           for (int cnt = rbbtnColorBar_Ripple.Count; cnt < 7; cnt++)
                                 rbbtnColorBar_Ripple.Add(new RadioButton());
                     }

                     // iSelectedRadiobtn is the same field the Wave branch resets.
                     iSelectedRadiobtn = 0;

                     // Clean pattern for every colorbar
                     rbbtnColorBar_Ripple[0].IsChecked = false;
                     // All seven Ripple colour bar buttons are unchecked so no stop stays selected
                     // from the previous pattern.
                     rbbtnColorBar_Ripple[1].IsChecked = false;
                     rbbtnColorBar_Ripple[2].IsChecked = false;
                     rbbtnColorBar_Ripple[3].IsChecked = false;
                     rbbtnColorBar_Ripple[4].IsChecked = false;
                     rbbtnColorBar_Ripple[5].IsChecked = false;
                     rbbtnColorBar_Ripple[6].IsChecked = false;

                     // This sets the shared iSelectedCombobox and the Ripple-only
                     // iRippleSelectedPattern, which cbEffect case 5 restores.
                     if (cbColorPattern00_Ripple.IsSelected == true)
                     {
                           iSelectedCombobox = 0;
                           iRippleSelectedPattern = 0;

                           //ComboBox picture change 
                           bmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_1.png"));
                           ImgRippleComboboxitem.Source = bmImg;

                           //ColorBar change Image
                           rect = this.RectRippleComboboxitem;
                           // Pattern n of Ripple uses linearBrush_Ripple[n], so that array also
                           // needs at least five brushes.
                           rect.Fill = linearBrush_Ripple[0];

                           // The colour bytes passed here come from the same controls the Wave
                           // branch reads.
                           ColorPatternSlide_Ripple(rbSelected.rb0Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue())
                                                                                           , Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                     }
                     // Pattern 1 of Ripple loads its own preview image file instead of the one the
                     // Wave branch shares for pattern 1.
                     if (cbColorPattern01_Ripple.IsSelected == true)
                     {
                           iSelectedCombobox = 1;
                           iRippleSelectedPattern = 1;
                           //ComboBox picture change 
                           bmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_2_Ripple.png"));
                           ImgRippleComboboxitem.Source = bmImg;

                           //ColorBar change Image
                           rect = this.RectRippleComboboxitem;
                           rect.Fill = linearBrush_Ripple[1];

                           // This draws Ripple pattern 1 with rb1Selected.
                           ColorPatternSlide_Ripple(rbSelected.rb1Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue())
                                                                                           , Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                     }
                     // Same steps as the other Ripple branches, for pattern 2.
                     if (cbColorPattern02_Ripple.IsSelected == true)
                     {
                           iSelectedCombobox = 2;
                           iRippleSelectedPattern = 2;

                           //ComboBox picture change 
                           bmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_3.png"));
                           ImgRippleComboboxitem.Source = bmImg;

                           //ColorBar change Image
                           rect = this.RectRippleComboboxitem;
                           rect.Fill = linearBrush_Ripple[2];

                           // This draws Ripple pattern 2 with rb2Selected.
                           ColorPatternSlide_Ripple(rbSelected.rb2Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue())
                                                                                          , Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                     }
                     // Same steps as the other Ripple branches, for pattern 3.
                     if (cbColorPattern03_Ripple.IsSelected == true)
                     {
                           iSelectedCombobox = 3;
                           iRippleSelectedPattern = 3;

                           //ComboBox picture change 
                           bmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_4.png"));
                           ImgRippleComboboxitem.Source = bmImg;

                           //ColorBar change Image
                           rect = this.RectRippleComboboxitem;
                           rect.Fill = linearBrush_Ripple[3];

                           // This draws Ripple pattern 3 with rb3Selected.
                           ColorPatternSlide_Ripple(rbSelected.rb3Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue())
                                                                                           , Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                     }
                     // The fifth Ripple pattern uses index 4 for its fields, brush and rbSelected
                     // value.
                     if (cbColorPattern04_Ripple.IsSelected == true)
                     {
                           iSelectedCombobox = 4;
                           iRippleSelectedPattern = 4;

                           bmImg = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_7.png"));
                           ImgRippleComboboxitem.Source = bmImg;

                           //ColorBar change Image
                           rect = this.RectRippleComboboxitem;
                           rect.Fill = linearBrush_Ripple[4];

                           // This draws Ripple pattern 4 with rb4Selected.
                           ColorPatternSlide_Ripple(rbSelected.rb4Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue())
                                                                                           , Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                     }


                     // This runs after the Ripple pattern fields are set, so it reads the new
                     // iSelectedCombobox.
                     LineBrushSlider_Ripple(); //iSelectedCombobox
              }

              // GradientSlider runs for all three senders, even when no branch matched.
              GradientSlider();
       }

    #endregion
    #region Static

       #region Textbox LostFocus
       /////////////////////
       /// <summary>
       /// OnTextChanged_Static
       /// </summary>
       private void OnTextChanged_Static(object Sender, System.Windows.Controls.TextChangedEventArgs e)
       {
              // Any exception, including a Convert or control failure, is only logged, so a bad
              // value leaves the controls as they were at the moment of the throw.
              try
              {
                // Text edits enable BtnSave only while m_bLoadProfile is true.
                if(m_bLoadProfile)   BtnSave.IsEnabled = true; 
                GradientSlider();
                // While m_bUsingPicker is true, during the picker handlers' setValue calls, the
                // range check below is skipped, so values written by the picker are not rolled
                // back.
                if (!m_bUsingPicker)
                {
                    // A negative channel replaces all three values with the last accepted triple,
                    // not just the bad channel.
                    if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                    {
                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }

                    // The triple is converted to a point in the picker's triangle, and that point
                    // decides whether it is accepted.
                    Point point = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());

                    // The accepted X range depends on Y. For example, with Y = 40 the lower bound
                    // is round(41.4 / 1.732) = 24 and the upper is round(121.404 / 1.732) = 70, so
                    // X must lie in 24 to 70. Y must also lie between 0 and the TriangleGrid
                    // height.
                    if (point.X >= Math.Round(((81.4 - point.Y) / 1.732), 0) && point.X <= Math.Round(((point.Y + 81.404) / 1.732), 0)
                           && point.Y >= 0 && point.Y <= ucColorPicker_Static.TriangleGrid.Height)
                    {
                        // Only an in-range triple becomes the fallback used by the rollbacks above
                        // and below.
                        m_iLastColorR_Static = ucColorR_Static.getValue();
                        m_iLastColorG_Static = ucColorG_Static.getValue();
                        m_iLastColorB_Static = ucColorB_Static.getValue();
                    }
                    else
                    {
                        // When the R control's bDoNotTriggerTextChange is set, an out-of-range
                        // triple is left as typed and not rolled back.
                        if (ucColorR_Static.bDoNotTriggerTextChange)
                               return;
                        
                        // This reverts all three controls to the last accepted triple. Each
                        // setValue may raise this handler again, and the restored triple then
                        // passes the check.
                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }
                }



              }   
              catch(Exception exc)
              {
                     // Failures are only written to the debug output and are not shown to the
                     // user.
                     OutputDebugString("[CybeLio][Lighting][OnTextChanged_Static] Exception: " + exc.Message.ToString());
              }
       
       }
       #endregion

       #region Picker Event

       /// <summary>
       /// A left click on the picker reads a colour from the picker using the current saturation
       /// and brightness slider values, then writes it into the R, G and B fields and the HSL
       /// controls.
       /// </summary>
       private void OnMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
       {
              // If a call throws, the catch below only logs it.
              try
              {
                 
              
                     // 20161122 要用來判斷是使用 picker
                     // 歸零後，可用目前所有data update tbox , hsl 
                     // 接著判斷 picker 的 xy, 方向去做增減
                     m_bUsingPicker = true;

                     /// 20180403 new method to get RGB data
                     ColorElements colorElements = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);

                     // Convert.ToInt32 rounds a fractional channel to the nearest integer, with
                     // halves going to the even neighbour: 127.5 becomes 128 and 126.5 becomes
                     // 126.
                     ucColorR_Static.setValue(Convert.ToInt32(colorElements.R));
                     ucColorG_Static.setValue(Convert.ToInt32(colorElements.G));
                     ucColorB_Static.setValue(Convert.ToInt32(colorElements.B));

                     // The HSL controls are refreshed from the same rounded integers written to
                     // the text fields, so both views show one colour.
                     SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));                      
                     
                  
                  // Clearing the flag lets later typed edits go through OnTextChanged_Static's
                  // range check again.
                  m_bUsingPicker = false;
              }
              catch (Exception exc)
              {
                     // The exception is only logged and no further action is taken.
                     OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_Static] Exception: " + exc.Message.ToString());
              }
       }


       /// <summary>
       /// Dragging over the picker repeats the click handler's work on every move while the left
       /// button is held.
       /// </summary>
       private void OnPreviewMouseMove_Static(object sender, MouseEventArgs e)
       {
              // If a call throws, the catch below only logs it.
              try
              {
                     // Moves without the left button held return at once, so hovering changes
                     // nothing.
                     if (e.LeftButton != MouseButtonState.Pressed)
                     {
                           return;
                     }


                     // 20161122 要用來判斷是使用 picker
                     // 歸零後，可用目前所有data update tbox , hsl 
                     // 接著判斷 picker 的 xy, 方向去做增減
                     m_bUsingPicker = true;

                     /// 20180403 new method to get RGB data
                     ColorElements colorElements = ucColorPicker_Static.HSLtoRGB(slider_S.Value, slider_B.Value);

                     // The channels are rounded with Convert.ToInt32, as in the click handler.
                     ucColorR_Static.setValue(Convert.ToInt32(colorElements.R));
                     ucColorG_Static.setValue(Convert.ToInt32(colorElements.G));
                     ucColorB_Static.setValue(Convert.ToInt32(colorElements.B));

                     // This updates the HSL controls from the same integer triple.
                     SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                                                     
                  

                     // This clears the flag set above, so typed edits are range-checked again.
                     m_bUsingPicker = false;
              }
              catch (Exception exc)
              {
                     // The exception is only logged and no further action is taken.
                     OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_Static] Exception: " + exc.Message.ToString());
              }
       }

       #endregion

       #region Change Slider Event
       // Static
       private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
       {
              // Button up ends the drag, so later saturation changes are ignored by
              // slider_S_ValueChanged.
              m_sliderS_LMouseDown = false;
       }

       private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
       {
              // Set on button down, before the slider changes its value, so the first ValueChanged
              // of a drag is already handled.
              m_sliderS_LMouseDown = true;
       }

       /// <summary>
       /// Every value change clears m_bColorPicker. The colour is rebuilt only while the mouse is
       /// held on the slider, so changes made by code or by keyboard are not fed back into RGB.
       /// </summary>
       private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
       {
              m_bColorPicker = false;

              if (m_sliderS_LMouseDown)
              {
                     double H_x;
                     // Hue is read from the H text box. Text that is not a number ends the handler
                     // with the colour unchanged.
                     if (!double.TryParse(ucColorH_Static.tbColor.Text, out H_x)) return;

                     // The colour is rebuilt from the typed hue plus both Static sliders, so the
                     // brightness slider's current value is used as well.
                     SetRGBParamsFromHSL(Convert.ToDouble(H_x), slider_S.Value, slider_B.Value); // MouseMove

                     int ii = Convert.ToInt32(H_x);
                     // The hue label shows the rounded hue; 200.6, for example, displays as 201.
                     TbStaticHue.Text = Convert.ToString(ii);

                     // 20180404 for colorpicker IsEnable setting
                     if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                     {
                            // Equal R, G and B is a grey with no hue, so the picker is disabled
                            // and its marker hidden until the channels differ again.
                            ucColorPicker_Static.IsEnabled = false;
                            ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                     }
                     else
                     {
                            ucColorPicker_Static.IsEnabled = true;
                            ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                     }

              }
       }

       private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
       {
              // Button up ends the brightness drag, so slider_B_ValueChanged ignores later
              // changes.
              m_sliderB_LMouseDown = false;
       }

       private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
       {
              // Set before the value changes, so the drag's first change is handled.
              m_sliderB_LMouseDown = true;
       }

       /// <summary>
       /// This works like slider_S_ValueChanged, and it also enables or disables the saturation
       /// slider.
       /// </summary>
       private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
       {
              m_bColorPicker = false;

              if (m_sliderB_LMouseDown)
              {
                     double H_x;
                     // A hue text that does not parse ends the handler here, after m_bColorPicker
                     // was already cleared.
                     if (!double.TryParse(ucColorH_Static.tbColor.Text, out H_x)) return;

                     // Both sliders and the typed hue go into the rebuild, in the same order as
                     // the saturation handler.
                     SetRGBParamsFromHSL(Convert.ToDouble(H_x), slider_S.Value, slider_B.Value); // MouseMove

                     int ii = Convert.ToInt32(H_x);
                     // This shows the rounded hue in the Static hue label.
                     TbStaticHue.Text = Convert.ToString(ii);

                     // 20180404 for colorpicker IsEnable setting                  
                     if (ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255 ||
                            ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                     {
                            // && binds tighter than ||, so the test is pure white or pure black.
                            // At those extremes saturation has no effect, so its slider and the
                            // picker are disabled.
                            slider_S.IsEnabled = false;

                            ucColorPicker_Static.IsEnabled = false;
                            ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                     }
                     else
                     {
                            // Any other brightness re-enables saturation, then applies the same
                            // grey test as the saturation handler.
                            slider_S.IsEnabled = true;

                            if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                            {
                                   // Equal channels that are neither 0 nor 255, such as 128, 128,
                                   // 128, keep the picker disabled while saturation stays usable.
                                   ucColorPicker_Static.IsEnabled = false;
                                   ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                   // Channels that differ bring the picker and its marker back.
                                   ucColorPicker_Static.IsEnabled = true;
                                   ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                            }
                     }
              }
       }
       #endregion

       private void StaticBrightness_Checked(object sender, RoutedEventArgs e)
       {
              // Toggling the Static brightness option always marks the profile as changed.
              BtnSave.IsEnabled = true; // def save
       }

   #endregion
    #region Breathing
       #region Textbox LostFocus
       /////////////////////
       /// <summary>
       /// OnTextChanged_Breathing
       /// </summary>
       private void OnTextChanged_Breathing(object Sender, System.Windows.Controls.TextChangedEventArgs e)
       {
              // Exceptions, including Convert.ToByte overflow on a channel above 255, are only
              // logged, so the swatch and m_setting keep their previous values.
              try
              {
                // As in the Static handler, edits enable BtnSave only while m_bLoadProfile is
                // true.
                if(m_bLoadProfile)   BtnSave.IsEnabled = true; 

                // The gradient is refreshed before validation, so it also reflects a triple that
                // is about to be rolled back.
                GradientSlider();
                    // 20180405 use factor to control colorpicker display
                    if (m_bBreathingClick == false)
                    {
                           // The check runs only when m_bBreathingClick is false. A negative
                           // channel resets all three to the last accepted Breathing triple.
                           if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0)
                           {
                                  ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                                  ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                                  ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                           }

                           // The triple is converted to a point in the Breathing picker's
                           // triangle, and that point decides acceptance.
                           Point point = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());

                                  // Only the Y range is checked here, 0 to the TriangleGrid
                                  // height, with no X bound as in the Static handler.
                                  if ( point.Y >= 0 && point.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                           {

                                  // The accepted triple becomes the fallback for later rollbacks
                                  // and the colour written below.
                                  m_iLastColorR_Breathing = ucColorR_Breathing.getValue();
                                  m_iLastColorG_Breathing = ucColorG_Breathing.getValue();
                                  m_iLastColorB_Breathing = ucColorB_Breathing.getValue();


                                  // The three radio checks are independent ifs. Each checked
                                  // button gets the accepted colour as its background and its own
                                  // m_setting array.
                                  if (RbtnSingle_Breathing.IsChecked == true)
                                  {
                                         RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Breathing),
                                                                                                                                        Convert.ToByte(m_iLastColorG_Breathing),
                                                                                                                                        Convert.ToByte(m_iLastColorB_Breathing)));
                                         // Once set, this flag makes the rollback branch below
                                         // return without reverting. This handler never clears it.
                                         ucColorR_Breathing.bDoNotTriggerTextChange = true;

                                         // 20180424 keep for breathing RGB
                                         m_setting.BreathingColor_Single[0] = m_iLastColorR_Breathing;
                                         m_setting.BreathingColor_Single[1] = m_iLastColorG_Breathing;
                                         m_setting.BreathingColor_Single[2] = m_iLastColorB_Breathing;

                                  }

                                  // The first of the two colour slots gets the same swatch and
                                  // storage treatment.
                                  if (RbtnDoubleColor01_Breathing.IsChecked == true)
                                  {
                                         RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Breathing),
                                                                                                                        Convert.ToByte(m_iLastColorG_Breathing),
                                                                                                                        Convert.ToByte(m_iLastColorB_Breathing)));
                                         ucColorR_Breathing.bDoNotTriggerTextChange = true;

                                         // 20180424 keep for breathing RGB
                                         m_setting.BreathingColor_Double01[0] = m_iLastColorR_Breathing;
                                         m_setting.BreathingColor_Double01[1] = m_iLastColorG_Breathing;
                                         m_setting.BreathingColor_Double01[2] = m_iLastColorB_Breathing;
                                  }

                                  // The second of the two colour slots, stored in
                                  // BreathingColor_Double02.
                                  if (RbtnDoubleColor02_Breathing.IsChecked == true)
                                  {
                                         RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_iLastColorR_Breathing),
                                                                                                                        Convert.ToByte(m_iLastColorG_Breathing),
                                                                                                                        Convert.ToByte(m_iLastColorB_Breathing)));

                                         // This sets the same no-rollback flag as the other two
                                         // slots.
                                         ucColorR_Breathing.bDoNotTriggerTextChange = true;

                                         // 20180424 keep for breathing RGB
                                         m_setting.BreathingColor_Double02[0] = m_iLastColorR_Breathing;
                                         m_setting.BreathingColor_Double02[1] = m_iLastColorG_Breathing;
                                         m_setting.BreathingColor_Double02[2] = m_iLastColorB_Breathing;

                                  }

                           }
                           else
                           {
                                  // A rejected triple is left as typed when the R control's flag
                                  // is set, which the accepted branch above does whenever a radio
                                  // button was checked.
                                  if (ucColorR_Breathing.bDoNotTriggerTextChange)
                                         return;

                                  // Otherwise all three controls return to the last accepted
                                  // Breathing triple.
                                  ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                                  ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                                  ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                           }
                    }                  
              }
              catch (Exception exc)
              {
                     // The exception is only logged and no further action is taken.
                     OutputDebugString("[CybeLio][Lighting][OnTextChanged_Breathing] Exception: " + exc.Message.ToString());
              }
       }
       #endregion

       #region Picker Event

       /// <summary>
       /// This is the Breathing counterpart of the Static picker click. It uses the Breathing
       /// picker and the Breathing saturation and brightness sliders.
       /// </summary>
       private void OnMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
       {
              // If a call throws, the catch below only logs it.
              try
              {
                    // 20161122 要用來判斷是使用 picker
                    // 歸零後，可用目前所有data update tbox , hsl 
                    // 接著判斷 picker 的 xy, 方向去做增減
                    m_bUsingPicker = true;

                    // The colour is read from the Breathing picker using the current Breathing
                    // slider values.
                    ColorElements colorElements = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);


                    // Channels are rounded by Convert.ToInt32 before they are written, as in the
                    // Static handlers.
                    ucColorR_Breathing.setValue(Convert.ToInt32(colorElements.R));
                    ucColorG_Breathing.setValue(Convert.ToInt32(colorElements.G));
                    ucColorB_Breathing.setValue(Convert.ToInt32(colorElements.B));

                    // The HSL controls are refreshed from the same rounded triple written to the
                    // text fields.
                    SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                    
                    // This clears the shared flag that OnTextChanged_Static reads.
                    m_bUsingPicker = false;
              }
              catch (Exception exc)
              {
                     // The exception is only logged and no further action is taken.
                     OutputDebugString("[CybeLio][Lighting][OnMouseLeftButtonDown_Breathing] Exception: " + exc.Message.ToString());
              }
       }


       /// <summary>
       /// This repeats the click handler's work on every move while the left button is held over
       /// the Breathing picker.
       /// </summary>
       private void OnPreviewMouseMove_Breathing(object sender, MouseEventArgs e)
       {
              // If a call throws, the catch below only logs it.
              try
              {
                    // Hovering without the left button held returns at once.
                    if (e.LeftButton != MouseButtonState.Pressed)
                    {
                           return;
                    }

                    // 20161122 要用來判斷是使用 picker
                    // 歸零後，可用目前所有data update tbox , hsl 
                    // 接著判斷 picker 的 xy, 方向去做增減
                    m_bUsingPicker = true;

                    // This reads the picker colour for the current Breathing saturation and
                    // brightness values.
                    ColorElements colorElements = ucColorPicker_Breathing.HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);


                    // The channels are rounded with Convert.ToInt32, as in the click handler.
                    ucColorR_Breathing.setValue(Convert.ToInt32(colorElements.R));
                    ucColorG_Breathing.setValue(Convert.ToInt32(colorElements.G));
                    ucColorB_Breathing.setValue(Convert.ToInt32(colorElements.B));

                    // This updates the HSL controls from the same integer triple.
                    SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                    // This clears the flag raised above.
                    m_bUsingPicker = false;
                    }
              catch (Exception exc)
              {
                     // The exception is only logged and no further action is taken.
                     OutputDebugString("[CybeLio][Lighting][OnPreviewMouseMove_Breathing] Exception: " + exc.Message.ToString());
              }
       }

       #endregion

       #region Change Slider Event
       // Breathing
       private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
       {
              // The Breathing saturation slider keeps its own mouse-down flag, separate from the
              // Static one.
              m_sliderS_LMouseDown_Breathing = true;
       }

       private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
       {
              // Button up stops slider_Saturation_Breathing_ValueChanged from rebuilding the
              // colour.
              m_sliderS_LMouseDown_Breathing = false;
       }

       /// <summary>
       /// This mirrors slider_S_ValueChanged for the Breathing controls and acts only during a
       /// mouse drag.
       /// </summary>
       private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
       {
              m_bColorPicker = false;

              if(m_sliderS_LMouseDown_Breathing)
              {
                     double H_x;
                     // The Breathing hue is read from its own H text box. Text that is not a
                     // number ends the handler.
                     if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out H_x)) return;

                     // The colour is rebuilt from the typed hue and both Breathing sliders.
                     SetRGBParamsFromHSL(Convert.ToDouble(H_x), slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value); // MouseMove

                     int ii = Convert.ToInt32(H_x);
                     // This shows the rounded hue in the Breathing hue label.
                     TbBreathingHue.Text = Convert.ToString(ii);

                     // 20180404 for colorpicker IsEnable setting
                     if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                     {
                            // A grey triple, with all channels equal, disables the Breathing
                            // picker and hides its marker.
                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                     }
                     else
                     {
                            // Channels that differ bring the Breathing picker and its marker back.
                            ucColorPicker_Breathing.IsEnabled = true;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                     }
              }

        }

       private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
       {
              // Set on button down, before the brightness value changes, so the first change of
              // the drag is handled.
              m_sliderB_LMouseDown_Breathing = true;
       }

       private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
       {
              // Button up stops the brightness handler from rebuilding the colour.
              m_sliderB_LMouseDown_Breathing = false;
       }

       /// <summary>
       /// This mirrors slider_B_ValueChanged for the Breathing controls.
       /// </summary>
       private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
       {
              m_bColorPicker = false;

              if (m_sliderB_LMouseDown_Breathing)
              {
                     double H_x;
                     // Text that is not a number ends the handler after m_bColorPicker was
                     // cleared.
                     if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out H_x)) return;

                     // The rebuild uses the typed hue and the Breathing saturation and brightness
                     // values.
                     SetRGBParamsFromHSL(Convert.ToDouble(H_x), slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value); // MouseMove

                     int ii = Convert.ToInt32(H_x);
                     // This shows the rounded hue in the Breathing hue label.
                     TbBreathingHue.Text = Convert.ToString(ii);

                     // 20180404 for colorpicker IsEnable setting
                     if (ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255 ||
                          ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0)
                     {
                            // Pure white or pure black disables the Breathing saturation slider
                            // and the picker, because saturation cannot change those colours.
                            slider_Saturation_Breathing.IsEnabled = false;

                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                     }
                     else
                     {
                            // Any other brightness re-enables saturation before the grey test
                            // below.
                            slider_Saturation_Breathing.IsEnabled = true;

                            if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                            {
                                   // A mid grey keeps the picker disabled while saturation stays
                                   // enabled.
                                   ucColorPicker_Breathing.IsEnabled = false;
                                   ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                   // Channels that differ bring the Breathing picker and its
                                   // marker back.
                                   ucColorPicker_Breathing.IsEnabled = true;
                                   ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                            }
                     }
              }
              
       }


       #endregion
       #endregion
}
}
