/*
 * Drives the gaming-preset checkboxes of the custom-effect editor and a few related actions. The
 * All checkbox and five zone checkboxes each check a fixed set of cells in the ckKey grid, indexed
 * [column, row] with 8 rows per column. Unchecking one of them clears the same cells but keeps any
 * cell that is both checked and disabled, which is how ckKeyCheck marks keys held by effects other
 * than the selected one. After each change, if an effect row is selected, the key selection goes
 * into the effect data via SetEffectArray and SetMultiStaticColor. The file also handles the wave
 * colour-pattern combobox and saves preset state through IniHelper. It resets every list entry and
 * key check in the profile, and sends the effect groups through Protocol and Interface before the
 * UI is re-enabled on the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Effects;
using System.Management;
using System.Windows.Input;
using PRIVALIO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Interop;

namespace PRIVALIO
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Serves both the checked and unchecked state of ckAll and ckZone1 to ckZone5, choosing a
        /// branch by comparing sender against each control. Whatever the sender, Save is enabled
        /// and m_bGamePresetflag is set first, so the flag is raised even when no branch matches.
        /// </summary>
        private void OnCheck(object sender, RoutedEventArgs e)
        {
            try
            {
                btnSave.IsEnabled = true;
                m_bGamePresetflag = true;

                if (sender == ckAll)
                {
                    if (ckAll.IsChecked == true)
                    {
                        m_bckAllflag = true;
                        m_bckAllChecked = true;

                        // Checking All also checks every zone checkbox, so the zone boxes and
                        // their flags show the same state as the full-keyboard selection.
                        ckZone1.IsChecked = true;
                        ckZone2.IsChecked = true;
                        ckZone3.IsChecked = true;
                        ckZone4.IsChecked = true;
                        ckZone5.IsChecked = true;

                        // Walks every column and all 8 rows but skips positions whose
                        // KeyTable.KEY_CODE entry is 0, so grid cells with no key stay unchecked;
                        // for example, if KEY_CODE[0, 5] is 0 then ckKey[0, 5] is left alone.
                        for (int w = 0; w < COL; w++)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                if (KeyTable.KEY_CODE[w, j] != 0)
                                    ckKey[w, j].IsChecked = true;
                            }
                        }
                    }
                    else
                    {
                        // Unlike the zone branches, All clears its own flags and the zone boxes
                        // even when m_bDeleteEffect is true; only the key clearing below is
                        // skipped then.
                        m_bckAllChecked = false;
                        m_bckAllflag = false;

                        ckZone1.IsChecked = false;
                        ckZone2.IsChecked = false;
                        ckZone3.IsChecked = false;
                        ckZone4.IsChecked = false;
                        ckZone5.IsChecked = false;

                        if (m_bDeleteEffect == false)
                        {
                            for (int i = 0; i < COL; i++)
                            {
                                for (int j = 0; j < 8; j++)
                                {
                                    // The empty if body is the keep rule: a key that is checked
                                    // and disabled stays checked, and every other key with a
                                    // KEY_CODE is unchecked. This keeps keys that ckKeyCheck
                                    // assigned to other effects from losing their check mark.
                                    if (KeyTable.KEY_CODE[i, j] != 0)
                                        if (ckKey[i, j].IsChecked == true && ckKey[i, j].IsEnabled == false) { }
                                        else ckKey[i, j].IsChecked = false;
                                }
                            }
                        }
                    }
                }
                else if (sender == ckZone1)
                {
                    // Zone 1 covers column 0 rows 0 to 7, column 1 rows 0 to 4, 6 and 7, column 2
                    // rows 0, 1, 6 and 7, column 3 rows 0, 6 and 7, and column 4 rows 0, 6 and 7.
                    if (ckZone1.IsChecked == true)
                    {
                        m_bckZone1Checked = true;
                        m_bckZone1flag = true;

                        // Zone loops index cells directly and, unlike the All branch, do not
                        // consult KEY_CODE.
                        for (int i = 0; i <= 7; i++)
                            ckKey[0, i].IsChecked = true;

                        for (int i = 0; i <= 4; i++)
                            ckKey[1, i].IsChecked = true;

                        ckKey[1, 6].IsChecked = true;
                        ckKey[1, 7].IsChecked = true;

                        ckKey[2, 0].IsChecked = true;
                        ckKey[2, 1].IsChecked = true;
                        ckKey[2, 6].IsChecked = true;
                        ckKey[2, 7].IsChecked = true;

                        ckKey[3, 0].IsChecked = true;
                        ckKey[3, 7].IsChecked = true;

                        ckKey[4, 0].IsChecked = true;
                        ckKey[4, 6].IsChecked = true;
                        ckKey[4, 7].IsChecked = true;

                        ckKey[3, 6].IsChecked = true;
                    }
                    else
                    {
                        // Zone flags are cleared only when no deletion is in progress. While
                        // m_bDeleteEffect is true, unchecking a zone leaves both its flags and its
                        // keys as they were.
                        if (m_bDeleteEffect == false)
                        {
                            m_bckZone1Checked = false;
                            m_bckZone1flag = false;

                            // The uncheck list mirrors the check list above cell for cell. Any
                            // cell added to or removed from a zone must change in both places, or
                            // unchecking will leave it checked or clear a key outside the zone.
                            for (int i = 0; i <= 7; i++)
                                if (ckKey[0, i].IsChecked == true && ckKey[0, i].IsEnabled == false){}
                                else ckKey[0, i].IsChecked = false;

                            for (int i = 0; i <= 4; i++)
                                if (ckKey[1, i].IsChecked == true && ckKey[1, i].IsEnabled == false) { }
                                else ckKey[1, i].IsChecked = false;

                            if (ckKey[1, 6].IsChecked == true && ckKey[1, 6].IsEnabled == false) { }
                            else ckKey[1, 6].IsChecked = false;

                            if (ckKey[1, 7].IsChecked == true && ckKey[1, 7].IsEnabled == false) { }
                            else ckKey[1, 7].IsChecked = false;

                            if (ckKey[2, 0].IsChecked == true && ckKey[2, 0].IsEnabled == false) { }
                            else ckKey[2, 0].IsChecked = false;

                            if (ckKey[2, 1].IsChecked == true && ckKey[2, 1].IsEnabled == false) { }
                            else ckKey[2, 1].IsChecked = false;

                            if (ckKey[2, 6].IsChecked == true && ckKey[2, 6].IsEnabled == false) { }
                            else ckKey[2, 6].IsChecked = false;

                            if (ckKey[2, 7].IsChecked == true && ckKey[2, 7].IsEnabled == false) { }
                            else ckKey[2, 7].IsChecked = false;

                            if (ckKey[3, 0].IsChecked == true && ckKey[3, 0].IsEnabled == false) { }
                            else ckKey[3, 0].IsChecked = false;

                            if (ckKey[3, 7].IsChecked == true && ckKey[3, 7].IsEnabled == false) { }
                            else ckKey[3, 7].IsChecked = false;

                            if (ckKey[4, 0].IsChecked == true && ckKey[4, 0].IsEnabled == false) { }
                            else ckKey[4, 0].IsChecked = false;

                            if (ckKey[4, 6].IsChecked == true && ckKey[4, 6].IsEnabled == false) { }
                            else ckKey[4, 6].IsChecked = false;

                            if (ckKey[4, 7].IsChecked == true && ckKey[4, 7].IsEnabled == false) { }
                            else ckKey[4, 7].IsChecked = false;

                            if (ckKey[3, 6].IsChecked == true && ckKey[3, 6].IsEnabled == false) { }
                            else ckKey[3, 6].IsChecked = false;
                        }
                    }
                }
                else if (sender == ckZone2)
                {
                    // Zone 2 loops vary the column with a fixed row: row 0 columns 5 to 8, row 1
                    // columns 3 to 7, rows 2 and 3 columns 2 to 6, and row 4 columns 2 to 5. It
                    // also covers cells [1, 5] and [3, 5].
                    if (ckZone2.IsChecked == true)
                    {
                        m_bckZone2Checked = true;
                        m_bckZone2flag = true;

                        for (int i = 5; i <= 8; i++)
                            ckKey[i, 0].IsChecked = true;

                        for (int i = 3; i <= 7; i++)
                            ckKey[i, 1].IsChecked = true;

                        for (int i = 2; i <= 6; i++)
                            ckKey[i, 2].IsChecked = true;

                        for (int i = 2; i <= 6; i++)
                            ckKey[i, 3].IsChecked = true;

                        for (int i = 2; i <= 5; i++)
                            ckKey[i, 4].IsChecked = true;

                        ckKey[1, 5].IsChecked = true;
                        ckKey[3, 5].IsChecked = true;
                    }
                    else
                    {
                        if (m_bDeleteEffect == false)
                        {
                            m_bckZone2Checked = false;
                            m_bckZone2flag = false;

                            // Same keep rule as the other branches, applied to exactly the Zone 2
                            // cells checked above.
                            for (int i = 5; i <= 8; i++)
                                if (ckKey[i, 0].IsChecked == true && ckKey[i, 0].IsEnabled == false) { }
                                else ckKey[i, 0].IsChecked = false;

                            for (int i = 3; i <= 7; i++)
                                if (ckKey[i, 1].IsChecked == true && ckKey[i, 1].IsEnabled == false) { }
                                else ckKey[i, 1].IsChecked = false;

                            for (int i = 2; i <= 6; i++)
                                if (ckKey[i, 2].IsChecked == true && ckKey[i, 2].IsEnabled == false) { }
                                else ckKey[i, 2].IsChecked = false;

                            for (int i = 2; i <= 6; i++)
                                if (ckKey[i, 3].IsChecked == true && ckKey[i, 3].IsEnabled == false) { }
                                else ckKey[i, 3].IsChecked = false;

                            for (int i = 2; i <= 5; i++)
                                if (ckKey[i, 4].IsChecked == true && ckKey[i, 4].IsEnabled == false) { }
                                else ckKey[i, 4].IsChecked = false;

                            if (ckKey[1, 5].IsChecked == true && ckKey[1, 5].IsEnabled == false) { }
                            else ckKey[1, 5].IsChecked = false;
                            if (ckKey[3, 5].IsChecked == true && ckKey[3, 5].IsEnabled == false) { }
                            else ckKey[3, 5].IsChecked = false;
                        }

                    }
                }
                else if (sender == ckZone3)
                {
                    // Zone 3 covers [9, 0], [10, 0], [5, 6], [10, 3], [7, 6] and [10, 4], plus row
                    // 7 columns 5 to 7 and row 1 columns 8 to 10. It also covers row 2 columns 7
                    // to 10, row 3 columns 7 to 9, row 4 columns 6 to 8 and row 5 columns 7 to 10.
                    if (ckZone3.IsChecked == true)
                    {
                        m_bckZone3Checked = true;
                        m_bckZone3flag = true;

                        ckKey[9, 0].IsChecked = true;
                        ckKey[10, 0].IsChecked = true;
                        ckKey[5, 6].IsChecked = true;
                        ckKey[10, 3].IsChecked = true;

                        for (int i = 5; i <= 7; i++)
                            ckKey[i, 7].IsChecked = true;

                        for (int i = 8; i <= 10; i++)
                            ckKey[i, 1].IsChecked = true;

                        for (int i = 7; i <= 10; i++)
                            ckKey[i, 2].IsChecked = true;

                        for (int i = 7; i <= 9; i++)
                            ckKey[i, 3].IsChecked = true;

                        for (int i = 6; i <= 8; i++)
                            ckKey[i, 4].IsChecked = true;

                        for (int i = 7; i <= 10; i++)
                            ckKey[i, 5].IsChecked = true;


                        ckKey[7, 6].IsChecked = true;
                        ckKey[10, 4].IsChecked = true;
                    }
                    else
                    {
                        if (m_bDeleteEffect == false)
                        {
                            m_bckZone3Checked = false;
                            m_bckZone3flag = false;

                            // Single cells and ranges are cleared under the same
                            // checked-and-disabled exception, matching the Zone 3 check list.
                            if (ckKey[9, 0].IsChecked == true && ckKey[9, 0].IsEnabled == false) { }
                            else ckKey[9, 0].IsChecked = false;
                            if (ckKey[10, 0].IsChecked == true && ckKey[10, 0].IsEnabled == false) { }
                            else ckKey[10, 0].IsChecked = false;
                            if (ckKey[5, 6].IsChecked == true && ckKey[5, 6].IsEnabled == false) { }
                            else ckKey[5, 6].IsChecked = false;
                            if (ckKey[10, 3].IsChecked == true && ckKey[10, 3].IsEnabled == false) { }
                            else ckKey[10, 3].IsChecked = false;

                            for (int i = 5; i <= 7; i++)
                                if (ckKey[i, 7].IsChecked == true && ckKey[i, 7].IsEnabled == false){ }
                                else ckKey[i, 7].IsChecked = false;

                            for (int i = 8; i <= 10; i++)
                                if (ckKey[i, 1].IsChecked == true && ckKey[i, 1].IsEnabled == false) { }
                                else ckKey[i, 1].IsChecked = false;

                            for (int i = 7; i <= 10; i++)
                                if (ckKey[i, 2].IsChecked == true && ckKey[i, 2].IsEnabled == false) { }
                                else ckKey[i, 2].IsChecked = false;

                            for (int i = 7; i <= 9; i++)
                                if (ckKey[i, 3].IsChecked == true && ckKey[i, 3].IsEnabled == false) { }
                                else ckKey[i, 3].IsChecked = false;

                            for (int i = 6; i <= 8; i++)
                                if (ckKey[i, 4].IsChecked == true && ckKey[i, 4].IsEnabled == false) { }
                                else ckKey[i, 4].IsChecked = false;

                            for (int i = 7; i <= 10; i++)
                                if (ckKey[i, 5].IsChecked == true && ckKey[i, 5].IsEnabled == false) { }
                                else ckKey[i, 5].IsChecked = false;

                            if (ckKey[7, 6].IsChecked == true && ckKey[7, 6].IsEnabled == false) { }
                            else ckKey[7, 6].IsChecked = false;
                            if (ckKey[10, 4].IsChecked == true && ckKey[10, 4].IsEnabled == false) { }
                            else ckKey[10, 4].IsChecked = false;
                        }
                    }
                }
                else if (sender == ckZone4)
                {
                    // Zone 4 covers column 11 rows 0 to 2, 4 and 5, plus rows 6 and 7 in columns 8
                    // to 11.
                    if (ckZone4.IsChecked == true)
                    {
                        m_bckZone4Checked = true;
                        m_bckZone4flag = true;

                        for (int i = 0; i <= 2; i++)
                            ckKey[11, i].IsChecked = true;

                        for (int i = 8; i <= 11; i++)
                            ckKey[i, 6].IsChecked = true;

                        for (int i = 8; i <= 11; i++)
                            ckKey[i, 7].IsChecked = true;

                        ckKey[11, 4].IsChecked = true;
                        ckKey[11, 5].IsChecked = true;
                    }
                    else
                    {
                        if (m_bDeleteEffect == false)
                        {
                            m_bckZone4Checked = false;
                            m_bckZone4flag = false;

                            // Mirrors the Zone 4 check list, keeping any cell that another effect
                            // holds checked and disabled.
                            for (int i = 0; i <= 2; i++)
                                if (ckKey[11, i].IsChecked == true && ckKey[11, i].IsEnabled == false){ }
                                else ckKey[11, i].IsChecked = false;

                            for (int i = 8; i <= 11; i++)
                                if (ckKey[i, 6].IsChecked == true && ckKey[i, 6].IsEnabled == false) { }
                                else ckKey[i, 6].IsChecked = false;

                            for (int i = 8; i <= 11; i++)
                                if (ckKey[i, 7].IsChecked == true && ckKey[i, 7].IsEnabled == false) { }
                                else ckKey[i, 7].IsChecked = false;

                            if (ckKey[11, 4].IsChecked == true && ckKey[11, 4].IsEnabled == false) { }
                            else ckKey[11, 4].IsChecked = false;
                            if (ckKey[11, 5].IsChecked == true && ckKey[11, 5].IsEnabled == false) { }
                            else ckKey[11, 5].IsChecked = false;
                        }
                    }
                }
                else if (sender == ckZone5)
                {
                    // Zone 5 covers column 12 rows 0 to 2 and 4, columns 13 and 14 rows 0 to 4,
                    // and column 15 rows 0, 2 and 4.
                    if (ckZone5.IsChecked == true)
                    {
                        m_bckZone5Checked = true;
                        m_bckZone5flag = true;

                        for (int i = 0; i <= 2; i++)
                            ckKey[12, i].IsChecked = true;
                        for (int i = 0; i <= 4; i++)
                            ckKey[13, i].IsChecked = true;
                        for (int i = 0; i <= 4; i++)
                            ckKey[14, i].IsChecked = true;

                        ckKey[12, 4].IsChecked = true;
                        ckKey[15, 0].IsChecked = true;
                        ckKey[15, 4].IsChecked = true;
                        ckKey[15, 2].IsChecked = true;
                    }
                    else
                    {
                        if (m_bDeleteEffect == false)
                        {
                            m_bckZone5Checked = false;
                            m_bckZone5flag = false;

                            // Mirrors the Zone 5 check list; cells [15, 0], [15, 2] and [15, 4]
                            // are cleared in a different order than they were checked, which does
                            // not change the result.
                            for (int i = 0; i <= 2; i++)
                                if (ckKey[12, i].IsChecked == true && ckKey[12, i].IsEnabled == false) { }
                                else ckKey[12, i].IsChecked = false;

                            for (int i = 0; i <= 4; i++)
                                if (ckKey[13, i].IsChecked == true && ckKey[13, i].IsEnabled == false) { }
                                else ckKey[13, i].IsChecked = false;

                            for (int i = 0; i <= 4; i++)
                                if (ckKey[14, i].IsChecked == true && ckKey[14, i].IsEnabled == false) { }
                                else ckKey[14, i].IsChecked = false;

                            if (ckKey[12, 4].IsChecked == true && ckKey[12, 4].IsEnabled == false) { }
                            else ckKey[12, 4].IsChecked = false;
                            if (ckKey[15, 0].IsChecked == true && ckKey[15, 0].IsEnabled == false) { }
                            else ckKey[15, 0].IsChecked = false;
                            if (ckKey[15, 2].IsChecked == true && ckKey[15, 2].IsEnabled == false) { }
                            else ckKey[15, 2].IsChecked = false;
                            if (ckKey[15, 4].IsChecked == true && ckKey[15, 4].IsEnabled == false) { }
                            else ckKey[15, 4].IsChecked = false;

                        }
                    }
                }

                // A SelectedIndex of -1 means no effect row is selected, so the checkboxes change
                // on screen only. Otherwise SetEffectArray runs first and SetMultiStaticColor
                // second for the selected effect.
                if (lvEffect.SelectedIndex > -1)
                {
                    SetEffectArray();
                    SetMultiStaticColor();
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the debug output with a method tag and not rethrown.
                // Any checkboxes already changed before the failure stay as they are.
                Customize_Effect.OutputDebugString("[PRIVALIO][Customize_Effect][OnCheck] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Clicking the effect list brings lvEffect back and hides lvAddEffect. Hidden, unlike
        /// Collapsed, keeps the hidden list's layout space.
        /// </summary>
        private void OnMouseLeftButtonDown_ListView(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                this.lvEffect.Visibility = Visibility.Visible;
                this.lvAddEffect.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                Customize_Effect.OutputDebugString("[PRIVALIO][Customize_Effect][OnMouseLeftButtonDown_ListView] Exception: " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Acts only when the sender is cbColorPattern_Wave; selection changes from any other
        /// combobox fall through with no effect.
        /// </summary>
        private void ColorPattern_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender == cbColorPattern_Wave)
            {
                BitmapImage bitmapimage = null;
                // The canvas children are cleared unless m_bLoadWave is true, so a load in
                // progress keeps what it has already drawn.
                if (m_bLoadWave == false) 
                    PatternWaveCanvas.Children.Clear();
                
                count = 0;
                // Pads rbbtnColorBar up to five RadioButtons. With 3 entries the loop adds two;
                // with five or more it does not run, and a longer list is not trimmed.
                if (!(rbbtnColorBar.Count == 5))
                {
                    for (int i = rbbtnColorBar.Count; i < 5; i++)
                        rbbtnColorBar.Add(new RadioButton());
                }
                // The four items are tested with separate ifs rather than else-if; with one
                // selected item only its block runs. If none is selected, no pattern is applied
                // but LineBrushSlider still runs.
                if (cbColorPattern00_Wave.IsSelected)
                {
                    iSelectedCombobox = 0;
                    // Each item records its position in iSelectedCombobox and shows a matching
                    // preview image from the application's site of origin. It fills the shared
                    // rect with the linearBrush entry of the same index.
                    bitmapimage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/point_patten/top_2.png"));
                    ImgWaveComboboxitem.Source = bitmapimage;

                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[0];

                    // The current wave R, G and B values pass through Convert.ToByte, which throws
                    // for values outside 0 to 255. This method has no try block, so such an
                    // exception leaves the handler.
                    ColorPatternSlide(rbSelected.rb0Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern01_Wave.IsSelected)
                {
                    iSelectedCombobox = 1;
                    bitmapimage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/point_patten/top_3.png"));
                    ImgWaveComboboxitem.Source = bitmapimage;

                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[1];
                    ColorPatternSlide(rbSelected.rb1Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);

                }
                if (cbColorPattern02_Wave.IsSelected)
                {
                    iSelectedCombobox = 2;
                    bitmapimage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/point_patten/top_4.png"));
                    ImgWaveComboboxitem.Source = bitmapimage;

                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[2];
                    ColorPatternSlide(rbSelected.rb2Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);

                }
                if (cbColorPattern03_Wave.IsSelected)
                {
                    iSelectedCombobox = 3;
                    bitmapimage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/point_patten/top_5.png"));
                    ImgWaveComboboxitem.Source = bitmapimage;

                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[3];
                    ColorPatternSlide(rbSelected.rb3Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);

                }
                // Runs after whichever branch matched, so the slider brush is rebuilt from the
                // state the branch just set.
                LineBrushSlider();
            }
        }

        /// <summary>
        /// Applies m_bCheckedKey[effect, column, row] to the ckKey grid for every effect slot. Keys
        /// of the selected effect become enabled and checked, while keys of any other effect are
        /// disabled but keep their checked state. Keys held by no effect are not touched. Later
        /// slots win: a key in selected effect 0 and in effect 2 is enabled at q = 0, then disabled
        /// at q = 2.
        /// </summary>
        private void ckKeyCheck()
        {
            for (int q = 0; q < EFFECT_SIZE; q++)
            {
                for (int j = 0; j < COL; j++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (lvEffect.SelectedIndex == q)
                        {
                            if (m_bCheckedKey[q, j, i])
                            {
                                string c = lvEffect.SelectedValue.ToString();
                                ckKey[j, i].IsEnabled = true;
                                ckKey[j, i].IsChecked = true;
                            }
                        }
                        else
                        {
                            if (m_bCheckedKey[q, j, i])
                            {
                                ckKey[j, i].IsEnabled = false;
                            }
                        }
                    }
                }
            }
            // Runs once all key states are settled, so it sees the final enabled and checked
            // flags.
            CheckGamingPreset();
        }

        /// <summary>
        /// Writes "0" to the GamingPresets entry of each preset checkbox that is both checked and
        /// enabled. Unchecked or disabled boxes keep whatever value is stored, and no entry is ever
        /// set to another value here.
        /// </summary>
        private void checkGamePresetDet(int Index)
        {
            if (ckAll.IsChecked == true && ckAll.IsEnabled == true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");

            if (ckZone1.IsChecked == true && ckZone1.IsEnabled == true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone1", "0");

            if (ckZone2.IsChecked == true && ckZone2.IsEnabled== true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone2", "0");

            if (ckZone3.IsChecked == true && ckZone3.IsEnabled == true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone3", "0");

            if (ckZone4.IsChecked == true && ckZone4.IsEnabled == true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone4", "0");

            if (ckZone5.IsChecked == true && ckZone5.IsEnabled == true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone5", "0");
        }

        /// <summary>
        /// Resets every list-view entry and key check of the current profile. It reads the stored
        /// group count and marks Index1 through IndexN as -1; with a count of 3, Index1, Index2 and
        /// Index3 are reset.
        /// </summary>
        private void deleteLvItems()
        {
            int listview = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            for (int i = 0; i < listview; i++)
            {
                IniHelper.getInstance().setCEProfile("List View", "Index" + (i + 1).ToString(), "-1");
            }

            // Settings are flattened as 8 * column + row. Column 2, row 3 maps to entry 19. Each
            // entry whose strIscheck parses to 1 is set to "0".
            for (int j = 0; j < COL; j++)
            {
                for (int i = 0; i < 8; i++)
                {
                    int check = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * j) + i].strIscheck);

                    if (check == 1)
                    {
                        m_customEffectInfo.customEffectSettings[(8 * j) + i].strIscheck = "0";  
                    }
                }
            }
            // The cleared settings are saved for the current profile before the in-memory effect
            // numbers and checkbox state are reset below.
            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);

            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                // Every effect slot number is set back to 0.
                iEffect_Number[i] = 0;
                iEffect_Number[i] = 0;
            }


            // After the checkbox state is emptied, all six preset entries and the group count are
            // stored as "0". A later TaskCEEvent then starts counting list items from zero.
            EmptyCheckBoxState();

            IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone1", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone2", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone3", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone4", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckZone5", "0");
            IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", "0");
        }

        /// <summary>
        /// Syncs stored key data with lvEffect, then sends the effect data. When the list holds
        /// exactly the stored number of items, only the entry at iSameIndex is rewritten. Otherwise
        /// each item past the stored count is written in turn; with 2 stored and 4 items, indices 2
        /// and 3 are written. If the list holds fewer items than stored, neither case runs.
        /// </summary>
        private void TaskCEEvent()
        {
            int listview = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            if (this.lvEffect.Items.Count == listview)
            {
                inifunction_ckKey(ProtocolDefine.iProfile, iSameIndex);
            }
            while (this.lvEffect.Items.Count > listview)
            {
                inifunction_ckKey(ProtocolDefine.iProfile, listview);
                listview++;
            }
           

            // Static and effect-group data are cleared first, so the sends below start from an
            // empty state.
            Protocol.getInstance().ClearStatic();
            Protocol.getInstance().ClearEffectGroup();

            // setMultiStatic is sent at most once, as soon as any slot has an effect id of 0. With
            // ids {5, 0, 0} it is sent at i = 1, and the break stops further sends.
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                if (m_iEffectId[i] == 0)
                {
                    Interface.getInstance().setMultiStatic(m_protocolInfo);
                    break;
                }
            }

            // The effect group is sent every time, after any static send.
            Interface.getInstance().setEffectGroup(m_protocolInfo);
            // The UI reset is queued to the thread pool and then marshalled onto the dispatcher,
            // so it runs asynchronously after this method returns. WPF controls may only be
            // touched on their own thread. The reset clears the save and preset flags, re-enables
            // Back and hides the loading animation.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((o) =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    m_bMultiSaveflag = false;
                    m_bGamePresetflag = false;
                    btnBack.IsEnabled = true;
                    this.loadingCEanimation.Visibility = Visibility.Hidden;
                }));
            }));
        }
    }
}
