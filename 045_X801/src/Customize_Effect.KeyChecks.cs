/*
 * Handles key selection and effect-list interaction on a keyboard lighting customization control.
 * OnCheck turns the preset check boxes (all, WASD, QWER, numbers, function keys, arrows) into
 * checks on cells of the ckKey grid. When it unchecks cells, it leaves alone any cell that is
 * checked but disabled. ckKeyCheck disables exactly those cells: the ones stored as checked for a
 * different effect entry. Once an effect entry is selected, OnCheck pushes the grid state onward
 * through SetEffectArray and SetMultiStaticColor. The remaining methods swap the wave or ripple
 * color-pattern images, clear stored effect assignments from the INI and XML profiles, and send
 * the reset, group and static-color commands to the device before re-enabling the UI.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
using System.Management;


namespace X801
{
    public partial class Customize_Effect : UserControl
    {
        //==============================================================================================
        void OnClick_Dots(object sender, RoutedEventArgs e)
        {
            // Entering "add effect" mode; OnMouseLeftButtonDown_ListView sets this flag back to
            // true when it hides the menu again.
            m_bDotSetEffect = false;

            // Each list row is treated as 30 units tall, so the add-effect menu lines up beside
            // the selected row. For example, SelectedIndex 2 gives a top of 381.5 + 60 = 441.5.
            // With no selection, SelectedIndex is -1 and the menu is placed 30 units above the
            // first row.
            double iDotHeigh = lvEffect.SelectedIndex * 30;
            Canvas.SetLeft(lvAddEffect, 220);
            Canvas.SetTop(lvAddEffect, 381.5 + iDotHeigh);
            lvAddEffect.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Shared Checked/Unchecked handler for the six preset boxes. It maps each preset onto
        /// fixed ckKey cells, then rebuilds the effect data when an effect entry is selected. Any
        /// check change also marks the page as unsaved and sets m_bGamePresetflag, which
        /// TaskCEEvent clears after sending.
        /// </summary>
        void OnCheck(object sender, RoutedEventArgs e)
        {
            try
            {
                btnSave.IsEnabled = true;
                m_bGamePresetflag = true;

                #region Assign CheckBox and ToolTip

                // The preset is identified by reference comparison with sender, so only these six
                // boxes take part in the branches below. Any other sender only enables Save and
                // triggers the rebuild at the end.
                if (sender == ckAll)
                {
                    if (ckAll.IsChecked == true)
                    {
                        m_bckAllflag = true;
                        m_bckAllChecked = true;

                        ckWASD.IsChecked = true;
                        ckQWER.IsChecked = true;
                        ckNumbers.IsChecked = true;
                        ckFnKeys.IsChecked = true;
                        ckArrowKeys.IsChecked = true;
                        // The grid is scanned as COL columns by 8 rows, the same shape that
                        // deleteLvItems flattens as 8 * i + j.
                        for (int i = 0; i < COL; i++)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                // Cells whose KEY_CODE entry is 0 are skipped, so they are never
                                // checked by the All preset.
                                if(KeyTable.KEY_CODE[i,j] != 0)
                                    ckKey[i, j].IsChecked = true;
                            }
                        }
                    }
                    else
                    {
                        // In this branch the All flags are cleared even while m_bDeleteEffect is
                        // set. The other presets clear their flags only when it is not set.
                        m_bckAllChecked = false;
                        m_bckAllflag = false;
                        ckWASD.IsChecked = false;
                        ckQWER.IsChecked = false;
                        ckNumbers.IsChecked = false;
                        ckFnKeys.IsChecked = false;
                        ckArrowKeys.IsChecked = false;
                        // While an effect is being deleted, unchecking a preset clears only the
                        // preset boxes and leaves every key cell as it is.
                        if (!m_bDeleteEffect)
                        {
                            for (int i = 0; i < COL; i++)
                            {
                                for (int j = 0; j < 8; j++)
                                {
                                    if (KeyTable.KEY_CODE[i,j] != 0)
                                    {
                                        // A cell that is checked but disabled belongs to another
                                        // effect entry (see ckKeyCheck), so it is kept checked.
                                        // This keeps one entry's unselect from wiping keys owned
                                        // by another entry.
                                        if (ckKey[i, j].IsChecked == true && !ckKey[i, j].IsEnabled)
                                            continue;
                                        else
                                            ckKey[i, j].IsChecked = false;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (sender == ckWASD)
                {
                    if (ckWASD.IsChecked == true)
                    {
                        m_bckWASDChecked = true;
                        m_bckWASDflag = true;
                        // WASD maps to these four fixed grid cells. Cell [1,7] is also in the QWER
                        // set below.
                        ckKey[1, 7].IsChecked = true;
                        ckKey[2, 6].IsChecked = true;
                        ckKey[2, 7].IsChecked = true;
                        ckKey[1, 3].IsChecked = true;
                    }
                    else
                    {

                        // Each following empty if-block means "leave this cell untouched"; only
                        // the else branch clears it.
                        if (!m_bDeleteEffect)
                        {
                            m_bckWASDChecked = false;
                            m_bckWASDflag = false;
                            if (ckKey[1, 7].IsChecked == true && !ckKey[1, 7].IsEnabled)
                            {
                            }
                            else ckKey[1, 7].IsChecked = false;

                            if (ckKey[2, 6].IsChecked == true && !ckKey[2, 6].IsEnabled)
                            {
                            }
                            else ckKey[2, 6].IsChecked = false;

                            if (ckKey[2, 7].IsChecked == true && !ckKey[2, 7].IsEnabled)
                            {
                            }
                            else ckKey[2, 7].IsChecked = false;

                            if (ckKey[1, 3].IsChecked == true && !ckKey[1, 3].IsEnabled)
                            {
                            }
                            else ckKey[1, 3].IsChecked = false;
                        }
                    }
                }
                else if (sender == ckQWER)
                {
                    // Because [1,7] is shared with WASD, unchecking QWER clears that cell even if
                    // WASD is still checked, unless the cell is disabled.
                    if (ckQWER.IsChecked == true)
                    {
                        m_bckQWERChecked = true;
                        m_bckQWERflag = true;
                        ckKey[1, 6].IsChecked = true;
                        ckKey[1, 7].IsChecked = true;
                        ckKey[1, 2].IsChecked = true;
                        ckKey[2, 2].IsChecked = true;
                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckQWERChecked = false;
                            m_bckQWERflag = false;
                            if (ckKey[1, 6].IsChecked == true && !ckKey[1, 6].IsEnabled)
                            {
                            }
                            else ckKey[1, 6].IsChecked = false;

                            if (ckKey[1, 7].IsChecked == true && !ckKey[1, 7].IsEnabled)
                            {
                            }
                            else ckKey[1, 7].IsChecked = false;

                            if (ckKey[1, 2].IsChecked == true && !ckKey[1, 2].IsEnabled)
                            {
                            }
                            else ckKey[1, 2].IsChecked = false;

                            if (ckKey[2, 2].IsChecked == true && !ckKey[2, 2].IsEnabled)
                            {
                            }
                            else ckKey[2, 2].IsChecked = false;
                        }
                    }
                }
                else if (sender == ckNumbers)
                {
                    if (ckNumbers.IsChecked == true)
                    {
                        m_bckNumbersChecked = true;
                        m_bckNumbersflag = true;
                        ckKey[0, 6].IsChecked = true;
                        ckKey[0, 7].IsChecked = true;
                        // Row 1, columns 1 through 8, plus [0,6] and [0,7], gives ten cells for
                        // this preset.
                        for (int i = 1; i <= 8; i++)
                            ckKey[i, 1].IsChecked = true;
                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckNumbersChecked = false;
                            m_bckNumbersflag = false;
                            if (ckKey[0, 6].IsChecked == true && !ckKey[0, 6].IsEnabled)
                            {
                            }
                            else ckKey[0, 6].IsChecked = false;

                            if (ckKey[0, 7].IsChecked == true && !ckKey[0, 7].IsEnabled)
                            {
                            }
                            else ckKey[0, 7].IsChecked = false;

                            for (int i = 1; i <= 8; i++)
                                if (ckKey[i, 1].IsChecked == true && !ckKey[i, 1].IsEnabled)
                                {
                                }
                                else ckKey[i, 1].IsChecked = false;
                        }
                    }
                }
                else if (sender == ckFnKeys)
                {
                    if (ckFnKeys.IsChecked == true)
                    {
                        m_bckFnKeysChecked = true;
                        m_bckFnKeysflag = true;
                        // Row 0, columns 1 through 10, plus [5,6] and [5,7], gives twelve cells
                        // for this preset.
                        for (int i = 1; i <= 10; i++)
                            ckKey[i, 0].IsChecked = true;
                        ckKey[5, 6].IsChecked = true;
                        ckKey[5, 7].IsChecked = true;
                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckFnKeysChecked = false;
                            m_bckFnKeysflag = false;
                            for (int i = 1; i <= 10; i++)
                                if (ckKey[i, 0].IsChecked == true && !ckKey[i, 0].IsEnabled)
                                {
                                }
                                else ckKey[i, 0].IsChecked = false;

                            if (ckKey[5, 6].IsChecked == true && !ckKey[5, 6].IsEnabled)
                            {
                            }
                            else ckKey[5, 6].IsChecked = false;

                            if (ckKey[5, 7].IsChecked == true && !ckKey[5, 7].IsEnabled)
                            {
                            }
                            else ckKey[5, 7].IsChecked = false;
                        }
                    }
                }
                else if(sender == ckArrowKeys)
                {
                    if (ckArrowKeys.IsChecked == true)
                    {
                        m_bckArrowKeysChecked = true;
                        m_bckArrowKeysflag = true;
                        // The arrow preset uses two cells in column 10 and two in column 11.
                        ckKey[10, 7].IsChecked = true;
                        ckKey[10, 6].IsChecked = true;
                        ckKey[11, 5].IsChecked = true;
                        ckKey[11, 4].IsChecked = true;
                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckArrowKeysChecked = false;
                            m_bckArrowKeysflag = false;
                            if (ckKey[10, 7].IsChecked == true && !ckKey[10, 7].IsEnabled)
                            {
                            }
                            else ckKey[10, 7].IsChecked = false;

                            if (ckKey[10, 6].IsChecked == true && !ckKey[10, 6].IsEnabled)
                            {
                            }
                            else ckKey[10, 6].IsChecked = false;

                            if (ckKey[11, 5].IsChecked == true && !ckKey[11, 5].IsEnabled)
                            {
                            }
                            else ckKey[11, 5].IsChecked = false;

                            if (ckKey[11, 4].IsChecked == true && !ckKey[11, 4].IsEnabled)
                            {
                            }
                            else ckKey[11, 4].IsChecked = false;
                        }
                    }
                }
                #endregion

                // SelectedIndex is -1 when no effect entry is selected; the effect arrays are then
                // left as they were.
                if (lvEffect.SelectedIndex > -1)
                {
                    SetEffectArray();
                    SetMultiStaticColor();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, not rethrown, so any cells changed before the failure
                // keep their new state.
                OutputDebugString("[CybeLio][Customize_Effect][OnCheck] Exception: " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Clicking the list closes the add-effect menu and restores m_bDotSetEffect, undoing
        /// OnClick_Dots.
        /// </summary>
        void OnMouseLeftButtonDown_ListView(object sender, MouseButtonEventArgs e)
        {
            try
            {
                lvEffect.Visibility = Visibility.Visible;
                lvAddEffect.Visibility = Visibility.Hidden;
                m_bDotSetEffect = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnMouseLeftButtonDown_ListView] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles both pattern combo boxes. sender picks the wave or ripple branch, and the
        /// IsSelected item inside it picks the pattern index, image and brush. Neither branch
        /// catches exceptions.
        /// </summary>
        private void ColorPattern_OnSelectionChanged(Object sender, SelectionChangedEventArgs e)
        {

            if (sender == cbColorPattern_Wave)
            {
                BitmapImage bitmapImageColorPattern = null;
                // While m_bLoadWave is true, the existing pattern canvas children are kept instead
                // of being rebuilt from scratch.
                if (!m_bLoadWave) PatternWaveCanvas.Children.Clear();
                btnSave.IsEnabled = true;
                count = 0;
                // Pads the color-bar button list up to seven entries. For example, 4 entries gain
                // 3 new RadioButtons. A list already longer than seven is left unchanged, because
                // the loop starts at or past 7.
                if (rbbtnColorBar.Count != 7)
                {
                    for (int i = rbbtnColorBar.Count; i < 7; i++)
                    {
                        rbbtnColorBar.Add(new RadioButton());
                    }
                }

                // These are separate if statements rather than else-if, so each selected item is
                // tested in turn. Index n uses linearBrush[n] and rbSelected value n. Index 4
                // loads the point_patten_7 image instead of point_patten_5.
                if (cbColorPattern00_Wave.IsSelected)
                {
                    iSelectedCombobox = 0;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/point_patten/point_patten_1.png"));
                    ImgWaveComboboxitem.Source = bitmapImageColorPattern;
                    // rect is a shared field; it is pointed at the wave preview rectangle before
                    // filling, and the ripple branch later repoints it.
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[0];
                    // Convert.ToByte throws if a slider value falls outside 0–255. Because this
                    // handler has no try/catch, the exception leaves the handler.
                    ColorPatternSlide(rbSelected.rb0Selected, Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern01_Wave.IsSelected)
                {
                    iSelectedCombobox = 1;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/point_patten/point_patten_2.png"));
                    ImgWaveComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[1];
                    ColorPatternSlide(rbSelected.rb1Selected, Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern02_Wave.IsSelected)
                {
                    iSelectedCombobox = 2;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/point_patten/point_patten_3.png"));
                    ImgWaveComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[2];
                    ColorPatternSlide(rbSelected.rb2Selected, Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern03_Wave.IsSelected)
                {
                    iSelectedCombobox = 3;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/point_patten/point_patten_4.png"));
                    ImgWaveComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[3];
                    ColorPatternSlide(rbSelected.rb3Selected, Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern04_Wave.IsSelected)
                {
                    iSelectedCombobox = 4;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/point_patten/point_patten_7.png"));
                    ImgWaveComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[4];
                    ColorPatternSlide(rbSelected.rb4Selected, Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                // Only the wave branch calls LineBrushSlider; the ripple branch goes straight to
                // recording its canvas count.
                LineBrushSlider();
                // The wave canvas child count is stored after all pattern work has added its
                // elements.
                iPatternCanvasCount_Wave = PatternWaveCanvas.Children.Count;

            }
            if (sender == cbColorPattern_Ripple)
            {
                BitmapImage bitmapImageColorPattern = null;
                if (!m_bLoadRipple) PatternRippleCanvas.Children.Clear();
                btnSave.IsEnabled = true;
                count = 0;
                // Same seven-entry padding as the wave branch, applied to the ripple button list.
                if (rbbtnColorBar_Ripple.Count != 7)
                {
                    for (int i = rbbtnColorBar_Ripple.Count; i < 7; i++)
                    {
                        rbbtnColorBar_Ripple.Add(new RadioButton());
                    }
                }


                if (cbColorPattern00_Ripple.IsSelected)
                {
                    iSelectedCombobox_Ripple = 0;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/point_patten/point_patten_1.png"));
                    ImgRippleComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[0];
                    // The ripple branch also reads its RGB from the _Wave sliders, the same
                    // sources as the wave branch.
                    ColorPatternSlide_Ripple(rbSelected.rb0Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                if (cbColorPattern01_Ripple.IsSelected)
                {
                    iSelectedCombobox_Ripple = 1;
                    // Index 1 is the only ripple pattern with its own image; the other indices
                    // reuse the wave images.
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/point_patten/point_patten_2_Ripple.png"));
                    ImgRippleComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[1];
                    ColorPatternSlide_Ripple(rbSelected.rb1Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                if (cbColorPattern02_Ripple.IsSelected)
                {
                    iSelectedCombobox_Ripple = 2;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/point_patten/point_patten_3.png"));
                    ImgRippleComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[2];
                    ColorPatternSlide_Ripple(rbSelected.rb2Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                if (cbColorPattern03_Ripple.IsSelected)
                {
                    iSelectedCombobox_Ripple = 3;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/point_patten/point_patten_4.png"));
                    ImgRippleComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[3];
                    ColorPatternSlide_Ripple(rbSelected.rb3Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                if (cbColorPattern04_Ripple.IsSelected)
                {
                    iSelectedCombobox_Ripple = 4;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR SCOPE TKL/Resource_X801/ComboBox/point_patten/point_patten_7.png"));
                    ImgRippleComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[4];
                    ColorPatternSlide_Ripple(rbSelected.rb4Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                // The ripple canvas child count is stored for later comparison, mirroring
                // iPatternCanvasCount_Wave.
                iPatternCanvasCount_Ripple = PatternRippleCanvas.Children.Count;


            }
        }

        /// <summary>
        /// Rebuilds key-cell state from m_bCheckedKey[effect, col, row] for every effect entry.
        /// Cells stored for the selected entry become enabled and checked. Cells stored for any
        /// other entry become disabled. Cells stored for no entry are not touched, so nothing is
        /// unchecked here. When a cell is stored for both the selected entry and another, the
        /// larger effect index decides IsEnabled. For example, with selected 0 and entry 1 also
        /// holding the cell, it ends checked but disabled.
        /// </summary>
        private void ckKeyCheck()
        {
            for (int n = 0; n < EFFECT_SIZE; n++)
            {
                for (int i = 0; i < COL; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if (lvEffect.SelectedIndex == n)
                        {
                            if (m_bCheckedKey[n, i, j])
                            {
                                String EffectMode = lvEffect.SelectedValue.ToString();
                                ckKey[i, j].IsEnabled = true;
                                ckKey[i, j].IsChecked = true;
                            }
                        }
                        else
                        {
                            if (m_bCheckedKey[n, i, j])
                            {
                                ckKey[i, j].IsEnabled = false;
                            }
                        }

                    }

                }
            }
            // Preset boxes are re-evaluated only after all key cells have their final state.
            CheckGamingPreset();
        }

        /// <summary>
        /// For each preset box that is both checked and enabled, writes "0" to its GamingPresets
        /// entry. Boxes that are unchecked or disabled keep their stored value.
        /// </summary>
        void checkGamePresetDet(int Index)
        {
            if (ckAll.IsChecked == true && ckAll.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            if (ckWASD.IsChecked == true && ckWASD.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
            if (ckQWER.IsChecked == true && ckQWER.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
            if (ckNumbers.IsChecked == true && ckNumbers.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
            if (ckFnKeys.IsChecked == true && ckFnKeys.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
            if (ckArrowKeys.IsChecked == true && ckArrowKeys.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");

        }

        /// <summary>
        /// Wipes every stored effect assignment: the INI list-view indices, the XML per-key check
        /// flags, the in-memory effect numbers, the checkbox state and the preset entries.
        /// </summary>
        void deleteLvItems()
        {
            // The stored count is read first, because it is reset to "0" only at the end. Keys are
            // 1-based; for example, a count of 3 writes "-1" to Index1, Index2 and Index3.
            int iListViewCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            for (int j = 0; j < iListViewCount; j++)
            {
                IniHelper.getInstance().setCEProfile("List View", "Index" + (j + 1).ToString(), "-1");

            }

            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // The settings list is flattened column by column, 8 entries per column. For
                    // example, i = 2, j = 5 gives index 21. Only entries whose flag parses to 1
                    // are rewritten as "0".
                    int iscKeyCheck = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck);
                    if (iscKeyCheck == 1)
                    {
                        m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck = "0";
                    }
                }
            }

            // The cleared flags are written to the XML profile for the current profile index
            // before the in-memory and INI state is reset.
            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);

            // Zeroes 104 iEffect_Number entries, independent of COL.
            for (int i = 0; i < 104; i++)
            {
                iEffect_Number[i] = 0;
                iEffect_Number[i] = 0;
            }

            // Checkbox state is emptied before the preset entries are zeroed. The list count is
            // written last.
            EmptyCheckBoxState();
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");
            IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", "0");
        }

        /// <summary>
        /// Sends the current effect setup to the device in order. First comes a reset effect, then
        /// the key bindings for new or changed list entries, an optional multi-static command and
        /// the effect-group command. Finally the UI is released on the dispatcher.
        /// </summary>
        void TaskCEEvent()
        {
            EffectModeData[] effectModeData = null;
            // Five entries are allocated and passed to setEffect, but only entry 0 is filled in.
            // Entry 0 carries full brightness, black color and effect 0 as the reset command.
            effectModeData = new EffectModeData[5];
            for (int i = 0; i < 5; i++)
                effectModeData[i] = new EffectModeData();

            effectModeData[0].byteLightness = Brightness_100;
            effectModeData[0].byteSpeed = 255; /*focus for group segment not apply for this modle*/
            effectModeData[0].byteDirection = 255;/*focus for group segment not apply for this modle*/
            effectModeData[0].byteWidth = 255;/*focus for group segment not apply for this modle*/
            effectModeData[0].byteColorR = 0;
            effectModeData[0].byteColorG =0;
            effectModeData[0].byteColorB = 0;
            effectModeData[0].byteSelectedEffect = Convert.ToByte(0); // Reset Mode
            Interface.getInstance().setEffect(0, effectModeData);

            // Compares the number of list entries with the stored count. If they are equal, only
            // iSameIndex is rewritten. If the list is longer, each index from the stored count
            // upward is written; for example, stored 2 and 4 items writes indices 2 and 3. If the
            // list is shorter, neither call runs.
            int ikListViewCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            if (lvEffect.Items.Count == ikListViewCount)
            {
                inifunction_ckKey(ProtocolDefine.iProfile, iSameIndex);
            }
            while (lvEffect.Items.Count > ikListViewCount)
            {
                inifunction_ckKey(ProtocolDefine.iProfile, ikListViewCount);
                ikListViewCount = ikListViewCount + 1;
            }

            //check item if use static color
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                // A single effect id of 0 is enough to send the multi-static data once. The break
                // stops further sends.
                if (m_iEffectId[i] == 0)
                {
                    Interface.getInstance().setMultiStatic(m_protocolInfo);
                    break;
                }
            }

                // The effect group is sent every time, whether or not the multi-static data was
                // sent.
                Interface.getInstance().setEffectGroup(m_protocolInfo);


            // The UI reset is posted through the dispatcher, so it runs later on the UI thread. It
            // clears the save and preset flags, re-enables Back and hides the loading animation.
            System.Threading.ThreadPool.QueueUserWorkItem((o) =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    m_bMultiSaveflag = false;
                    m_bGamePresetflag = false;
                    btnBack.IsEnabled = true;
                   
                    loadingCEanimation.Visibility = Visibility.Hidden;
                }));
            });

        }
    }
}
