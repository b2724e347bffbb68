/*
 * Handles two jobs of the Customize_Effect control: reacting when the user picks one of six wave
 * color patterns, and building the zone checkboxes. cbEffect_SelectionChanged reads iLightPattern
 * of the m_settings entry chosen in lvEffect and splits it into a pattern index (value / 16) and a
 * low part (value % 16). It then updates the preview image, the R/G/B sliders and the seven color
 * radio buttons, and writes the new pattern index back into the same entry. MakeKey creates 15 map
 * checkboxes and 15 list checkboxes on MainCanvas, routes all of their toggles to OnCheck and sets
 * each zone's m_byteSelectEffectArray slot to 254.
 */
using Microsoft.Win32;
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Each of the six combo items follows the same steps with its own index n (0–5), image and
        /// preset color: show the image, restore or preset the color, build the buttons, store n *
        /// 16 plus the old low part, then fill the button colors.
        /// </summary>
        private void cbEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int iselect = 0;
            BitmapImage src = null;
            // Only the low part is kept for the write-back below. For example, a stored value of
            // 37 gives iselect 5 and a pattern index of 37 / 16 = 2.
            iselect = m_settings[lvEffect.SelectedIndex].iLightPattern % 16;
            BtnSave.IsEnabled = true;
            PatternWaveCanvas.Children.Clear();
            count = 0;

            // Pads the list to exactly seven entries so indices 0–6 used below are valid. The
            // padding buttons are new RadioButtons that this method does not place in any panel.
            if (rbbtnColorBar.Count != 7)
            {
                for (int j = rbbtnColorBar.Count; j < 7; j++)
                {
                    rbbtnColorBar.Add(new RadioButton());
                }
            }
            // Clears every color button first, so only index 0 ends up checked at the end of the
            // method.
            for (int i = 0; i < 7; i++)
            {
                rbbtnColorBar[i].IsChecked = false;
            }

            // A siteoforigin pack URI resolves against the application's launch location, so these
            // PNGs are loaded from disk next to the program rather than from embedded resources.
            string m_PicDirectoryPath = "pack://siteoforigin:,,,/Accessory/ELVAVEL BALTEUS/Resource/ComboBox/point_patten/";

            if (cbColorPattern00_Wave.IsSelected == true)
            {
                src = new BitmapImage(new Uri(m_PicDirectoryPath + "point_patten_1.png"));
                ImgWaveComboboxitem.Source = src;
                // Saved data is reused only when the stored pattern index equals this item's
                // index. A stored value of 37 (index 2) fails this test, so item 00 takes the
                // preset path.
                if (((m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 0))
                {
                    // The slider color is taken from the first row of the entry's Color table
                    // (columns 0, 1, 2 as R, G, B).
                    LoadProfileWave();
                    ucColorR_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 0]);
                    ucColorG_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 1]);
                    ucColorB_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 2]);
                }
                else
                {
                    //指定產生顏色
                    IniBtnColor(0); //當Combobox轉到產生顏色時執行

                    // Preset for pattern 0 is white (255, 255, 255).
                    ucColorR_Wave.setValue(255);
                    ucColorG_Wave.setValue(255);
                    ucColorB_Wave.setValue(255);
                }
           
                // The color is read back from the sliders, so it is the saved color or the preset,
                // whichever branch just ran.
                CreateRadioBtn(SelectedNum.rb0Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()));
               
                // Stores pattern index 0 while keeping the low part. The test below rereads the
                // value just written.
                m_settings[lvEffect.SelectedIndex].iLightPattern = iselect;
                // When iselect is between 0 and 15, this test passes right after the write above,
                // so FillRadioBtnColor(0) runs.
                if (((m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 0))
                {
                    FillRadioBtnColor(0);
                }
                 
            }
            else if (cbColorPattern01_Wave.IsSelected == true)
            {
                src = new BitmapImage(new Uri(m_PicDirectoryPath + "point_patten_2.png"));
                ImgWaveComboboxitem.Source = src;
                // Same restore-or-preset choice for pattern index 1, which covers stored values
                // 16–31.
                if (( (m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 1))
                {
                    LoadProfileWave();
                    ucColorR_Wave.setValue( m_settings[lvEffect.SelectedIndex].Color[0, 0]);
                    ucColorG_Wave.setValue( m_settings[lvEffect.SelectedIndex].Color[0, 1]);
                    ucColorB_Wave.setValue( m_settings[lvEffect.SelectedIndex].Color[0, 2]);
                }
                else
                {
                    //指定產生顏色
                    IniBtnColor(1);

                    // Preset for pattern 1 is (254, 190, 63).
                    ucColorR_Wave.setValue(254);
                    ucColorG_Wave.setValue(190);
                    ucColorB_Wave.setValue(63);
                }
                    
                CreateRadioBtn(SelectedNum.rb1Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()));
               
                // Example: stored 37 with item 01 chosen gives 16 + 5 = 21, which is index 1 with
                // the low part 5 kept.
                m_settings[lvEffect.SelectedIndex].iLightPattern = (16 + iselect);
                if (((m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 1))
                {
                    FillRadioBtnColor(1);
                }
            

            }
            else if (cbColorPattern02_Wave.IsSelected == true)
            {
                src = new BitmapImage(new Uri(m_PicDirectoryPath + "point_patten_3.png"));
                ImgWaveComboboxitem.Source = src;
                // Pattern index 2 covers stored values 32–47.
                if (((m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 2))
                {
                    LoadProfileWave();
                    ucColorR_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 0]);
                    ucColorG_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 1]);
                    ucColorB_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 2]);
                }
                else
                {
                    //指定產生顏色
                    IniBtnColor(2);

                    // Preset for pattern 2 is (209, 254, 63).
                    ucColorR_Wave.setValue(209);
                    ucColorG_Wave.setValue(254);
                    ucColorB_Wave.setValue(63);
                }

                CreateRadioBtn(SelectedNum.rb2Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()));
              
                // Writes index 2 (32 + low part).
                m_settings[lvEffect.SelectedIndex].iLightPattern = (32 + iselect);
                if (((m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 2))
                {
                    FillRadioBtnColor(2);
                }
           

            }
            else if (cbColorPattern03_Wave.IsSelected == true)
            {
                src = new BitmapImage(new Uri(m_PicDirectoryPath + "point_patten_4.png"));
                ImgWaveComboboxitem.Source = src;
                // Pattern index 3 covers stored values 48–63.
                if (((m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 3))
                {
                    LoadProfileWave();
                    ucColorR_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 0]);
                    ucColorG_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 1]);
                    ucColorB_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 2]);
                }
                else
                {
                    //指定產生顏色
                    IniBtnColor(3);

                    // Preset for pattern 3 is (241, 255, 0).
                    ucColorR_Wave.setValue(241);
                    ucColorG_Wave.setValue(255);
                    ucColorB_Wave.setValue(0);
                }

                CreateRadioBtn(SelectedNum.rb3Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()));
                
                // Writes index 3 (48 + low part).
                m_settings[lvEffect.SelectedIndex].iLightPattern = (48 + iselect);
                if (((m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 3))
                {
                    FillRadioBtnColor(3);
                }    

            }
            else if (cbColorPattern04_Wave.IsSelected == true)
            {
                src = new BitmapImage(new Uri(m_PicDirectoryPath + "point_patten_5.png"));
                ImgWaveComboboxitem.Source = src;
                // Pattern index 4 covers stored values 64–79.
                if (((m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 4))
                {
                    LoadProfileWave();
                    ucColorR_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 0]);
                    ucColorG_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 1]);
                    ucColorB_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 2]);
                }
                else
                {
                    //指定產生顏色
                    IniBtnColor(4);

                    // Preset for pattern 4 is (255, 0, 145).
                    ucColorR_Wave.setValue(255);
                    ucColorG_Wave.setValue(0);
                    ucColorB_Wave.setValue(145);
                }

                CreateRadioBtn(SelectedNum.rb4Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()));
               
                // Writes index 4 (64 + low part).
                m_settings[lvEffect.SelectedIndex].iLightPattern = (64 + iselect);
                if (((m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 4))
                {
                    FillRadioBtnColor(4);
                }
          
            }
            else if (cbColorPattern05_Wave.IsSelected == true)
            {
                // Item 05 shows point_patten_7.png, not a file numbered 6.
                src = new BitmapImage(new Uri(m_PicDirectoryPath + "point_patten_7.png"));
                ImgWaveComboboxitem.Source = src;
                // Pattern index 5 covers stored values 80–95.
                if (((m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 5))
                {
                    LoadProfileWave();
                    ucColorR_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 0]);
                    ucColorG_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 1]);
                    ucColorB_Wave.setValue(m_settings[lvEffect.SelectedIndex].Color[0, 2]);
                }
                else
                {
                    //指定產生顏色
                    IniBtnColor(5);

                    // Preset for pattern 5 is (255, 0, 13).
                    ucColorR_Wave.setValue(255);
                    ucColorG_Wave.setValue(0);
                    ucColorB_Wave.setValue(13);
                }

                CreateRadioBtn(SelectedNum.rb5Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()));
               
                // Writes index 5 (80 + low part).
                m_settings[lvEffect.SelectedIndex].iLightPattern = (80 + iselect);
                if (((m_settings[lvEffect.SelectedIndex].iLightPattern / 16) == 5))
                {
                    FillRadioBtnColor(5);
                }
          

            }
        
            // Runs after whichever branch ran, and also when no combo item is selected, in which
            // case iLightPattern is left unchanged.
            rbbtnColorBar[0].IsChecked = true;


            GradientSlider();


        }

        /// <summary>
        /// Builds 15 zone checkboxes placed around the pad drawing plus a matching labelled list of
        /// 15, all added to MainCanvas. Each call adds 30 new controls and handlers without
        /// removing earlier ones. ckArea, ckAreaLeft and m_byteSelectEffectArray must each hold at
        /// least 15 elements.
        /// </summary>
        private void MakeKey()
        {
            for (int i = 0; i < 15; i++)
            {
                ckArea[i] = new CheckBox();
                ckAreaLeft[i] = new CheckBox();
                #region ZONE
                // By position, the map checkboxes form a clockwise ring. Zones 0–2 run along the
                // top at y 75, 3–6 go down the right side, 7–10 run right to left along the
                // bottom, and 11–14 go up the left side.
                if (i == 0)
                {
                    // FindResource throws if the named style is not in the control's resources, so
                    // each style key used here must exist in the XAML.
                    ckArea[i].Style = (Style)this.FindResource("CheckBoxStyle_Zone1");
                    ckArea[i].Width = 42;
                    ckArea[i].Height = 15;
                    System.Windows.Controls.Canvas.SetLeft(ckArea[i], 590);
                    System.Windows.Controls.Canvas.SetTop(ckArea[i], 75);
                }
                // Zones 1, 8 and 9 share one 54×15 style and differ only in position: 1 is on the
                // top edge, and 8 and 9 are on the bottom edge at y 321.
                if (i == 1 || i == 8 || i == 9)
                {
                    ckArea[i].Style = (Style)this.FindResource("CheckBoxStyle_Zone2");
                    ckArea[i].Width = 54;
                    ckArea[i].Height = 15;
                    if (i == 1)
                    {
                        System.Windows.Controls.Canvas.SetLeft(ckArea[i], 634);
                        System.Windows.Controls.Canvas.SetTop(ckArea[i], 75);
                    }
                    else if (i == 8)
                    {

                        System.Windows.Controls.Canvas.SetLeft(ckArea[i], 634);
                        System.Windows.Controls.Canvas.SetTop(ckArea[i], 321);
                    }
                    else if (i == 9)
                    {
                        System.Windows.Controls.Canvas.SetLeft(ckArea[i], 577);
                        System.Windows.Controls.Canvas.SetTop(ckArea[i], 321);
                    }

                }

                if (i == 2)
                {
                    ckArea[i].Style = (Style)this.FindResource("CheckBoxStyle_Zone3");
                    ckArea[i].Width = 57;
                    ckArea[i].Height = 26;
                    System.Windows.Controls.Canvas.SetLeft(ckArea[i], 691);
                    System.Windows.Controls.Canvas.SetTop(ckArea[i], 75);
                }

                // Vertical 15×49 strips. Zones 3–6 sit at x 733 with tops 103, 155, 206 and 257
                // (about 51 apart). Zones 11–13 sit at x 516 going upward at 257, 206 and 155.
                if (i == 3 || i == 4 || i == 5 || i == 6 || i == 11 || i == 12 || i == 13)
                {
                    ckArea[i].Style = (Style)this.FindResource("CheckBoxStyle_Zone4");
                    ckArea[i].Width = 15;
                    ckArea[i].Height = 49;
                    if (i == 3)
                    {
                        System.Windows.Controls.Canvas.SetLeft(ckArea[i], 733);
                        System.Windows.Controls.Canvas.SetTop(ckArea[i], 103);
                    }
                    else if (i == 4)
                    {
                        System.Windows.Controls.Canvas.SetLeft(ckArea[i], 733);
                        System.Windows.Controls.Canvas.SetTop(ckArea[i], 155);
                    }
                    else if (i == 5)
                    {
                        System.Windows.Controls.Canvas.SetLeft(ckArea[i], 733);
                        System.Windows.Controls.Canvas.SetTop(ckArea[i], 206);
                    }
                    else if (i == 6)
                    {
                        System.Windows.Controls.Canvas.SetLeft(ckArea[i], 733);
                        System.Windows.Controls.Canvas.SetTop(ckArea[i], 257);
                    }
                    else if (i == 11)
                    {
                        System.Windows.Controls.Canvas.SetLeft(ckArea[i], 516);
                        System.Windows.Controls.Canvas.SetTop(ckArea[i], 257);
                    }
                    else if (i == 12)
                    {
                        System.Windows.Controls.Canvas.SetLeft(ckArea[i], 516);
                        System.Windows.Controls.Canvas.SetTop(ckArea[i], 206);
                    }
                    else if (i == 13)
                    {
                        System.Windows.Controls.Canvas.SetLeft(ckArea[i], 516);
                        System.Windows.Controls.Canvas.SetTop(ckArea[i], 155);
                    }
                }

                // Bottom-right corner piece, which sits at the same x (691) as top-right zone 2.
                if (i == 7)
                {
                    ckArea[i].Style = (Style)this.FindResource("CheckBoxStyle_Zone8");
                    ckArea[i].Width = 57;
                    ckArea[i].Height = 27;
                    System.Windows.Controls.Canvas.SetLeft(ckArea[i], 691);
                    System.Windows.Controls.Canvas.SetTop(ckArea[i], 309);
                }

                // Bottom-left corner piece at x 516, the same column as zones 11–14.
                if (i == 10)
                {
                    ckArea[i].Style = (Style)this.FindResource("CheckBoxStyle_Zone11");
                    ckArea[i].Width = 58;
                    ckArea[i].Height = 27;
                    System.Windows.Controls.Canvas.SetLeft(ckArea[i], 516);
                    System.Windows.Controls.Canvas.SetTop(ckArea[i], 309);
                }

                // Tall top-left piece (28×77) at (516, 75), which closes the ring next to zone 0
                // at x 590.
                if (i == 14)
                {
                    ckArea[i].Style = (Style)this.FindResource("CheckBoxStyle_Zone15");
                    ckArea[i].Width = 28;
                    ckArea[i].Height = 77;
                    System.Windows.Controls.Canvas.SetLeft(ckArea[i], 516);
                    System.Windows.Controls.Canvas.SetTop(ckArea[i], 75);
                }

                ckArea[i].Visibility = Visibility.Visible;
                // Checked and Unchecked both go to OnCheck, so the handler sees every toggle in
                // either direction.
                ckArea[i].Checked += new RoutedEventHandler(OnCheck);
                ckArea[i].Unchecked += new RoutedEventHandler(OnCheck);
                // A new CheckBox already starts unchecked, so this assignment raises no Unchecked
                // event even though the handler is attached.
                ckArea[i].IsChecked = false;
                ckArea[i].IsEnabled = true;
                ckArea[i].ApplyTemplate();
                MainCanvas.Children.Add(ckArea[i]);
                #endregion
                #region ZONE LEFT
                // The list checkboxes all share one 92×19 style and differ only in label and
                // position.
                ckAreaLeft[i].Style = (Style)this.FindResource("CheckBoxStyle_8x20_Rectangle");
                ckAreaLeft[i].Width = 92;
                ckAreaLeft[i].Height = 19;
                // The label is the localized "ZONE" word plus i + 1, so the list reads ZONE 1 to
                // ZONE 15 while the array index runs 0–14.
                ckAreaLeft[i].Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "ZONE") + " " + Convert.ToString(i + 1);
                // Two columns 21 pixels apart vertically. Zones 0–6 sit at x 44 starting at y 158
                // (i = 6 gives 284). Zones 7–14 sit at x 160 starting at y 138 (i = 14 gives 7 *
                // 21 + 138 = 285).
                if (i < 7)
                {
                    System.Windows.Controls.Canvas.SetLeft(ckAreaLeft[i], 44);
                    System.Windows.Controls.Canvas.SetTop(ckAreaLeft[i], (i * 21 + 158));
                }
                else
                {

                    System.Windows.Controls.Canvas.SetLeft(ckAreaLeft[i], 160);
                    System.Windows.Controls.Canvas.SetTop(ckAreaLeft[i], ((i - 7) * 21 + 138));
                }



                ckAreaLeft[i].Visibility = Visibility.Visible;
                // Uses the same handler as the map checkboxes, so a toggle in either place reaches
                // OnCheck.
                ckAreaLeft[i].Checked += new RoutedEventHandler(OnCheck);
                ckAreaLeft[i].Unchecked += new RoutedEventHandler(OnCheck);
                ckAreaLeft[i].IsChecked = false;
                ckAreaLeft[i].IsEnabled = true;
                ckAreaLeft[i].ApplyTemplate();
                MainCanvas.Children.Add(ckAreaLeft[i]);
                #endregion
                //將陣列位置內值設為254
                m_byteSelectEffectArray[i] = 254;
            }


        }

    }
}
