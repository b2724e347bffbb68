/*
 * Handles the custom-effect panel's interaction with its per-key checkbox grid ckKey and its Wave
 * and Ripple color-pattern combo boxes. The preset checkboxes (all, WASD, QWER, numbers, function
 * keys, arrows) check or uncheck fixed grid cells and set their own flag pairs. When an effect row
 * is selected, OnCheck writes the grid back through SetEffectArray and SetMultiStaticColor.
 * ckKeyCheck rebuilds the grid from m_bCheckedKey and disables keys that belong to other effects;
 * the uncheck branches of OnCheck rely on that disabled state to leave those keys alone.
 * deleteLvItems resets the INI and XML profile data, and TaskCEEvent pushes protocol data through
 * Interface before re-enabling the UI on the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace ZALDENIX
{
	public partial class Customize_Effect : UserControl
	{
        /// <summary>
        /// Opens the add-effect popup lvAddEffect beside the effect row whose dots button was
        /// clicked. OnMouseLeftButtonDown_ListView undoes the two fields set here.
        /// </summary>
        private void OnClick_Dots(object sender, RoutedEventArgs e)
        {
            // The row is found from the button's templated parent ListViewItem.
            // ItemCollection.IndexOf gives -1 when that item is not in lvEffect.
            m_iSelectedDotIndex = lvEffect.Items.IndexOf((sender as Button).TemplatedParent as ListViewItem);
            m_bDotSetEffect = false;
            // The row index is capped at 2, so only the first three rows move the popup down, 30
            // units per row. Index 0 gives a top of 381.5, index 1 gives 411.5, and index 2 or any
            // later index such as 5 gives 441.5.
            double offset = (((m_iSelectedDotIndex > 2) ? 2 : m_iSelectedDotIndex) * 30);
            Canvas.SetLeft(lvAddEffect, 220d);
            Canvas.SetTop(lvAddEffect, (381.5 + offset));
            lvAddEffect.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Shared handler for the six preset checkboxes. Any change enables Save and sets
        /// m_bGamePresetflag. Checking a preset sets its Checked and flag fields and checks that
        /// preset's fixed grid cells. Unchecking clears them and unchecks those cells, except cells
        /// that are both checked and disabled, which ckKeyCheck leaves disabled for keys owned by
        /// another effect. Every exception is only logged through OutputDebugString.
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
                        ckWASD.IsChecked = true;
                        ckQWER.IsChecked = true;
                        ckNumbers.IsChecked = true;
                        ckFnKeys.IsChecked = true;
                        ckArrowKeys.IsChecked = true;
                        // Every grid cell in the COL by 8 layout is checked unless its KEY_CODE
                        // entry is zero; ckKey entries at zero-code positions are never touched
                        // here.
                        for (int i = 0; i < COL; i++)
                        {
                            for (int k = 0; k < 8; k++)
                            {
                                if (KeyTable.KEY_CODE[i, k] != 0)
                                {
                                    ckKey[i, k].IsChecked = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Unlike the other presets, ckAll clears its flags and the five sub-preset
                        // checkboxes even when m_bDeleteEffect is set. Only the key-cell loop
                        // below is skipped in that case.
                        m_bckAllChecked = false;
                        m_bckAllflag = false;
                        ckWASD.IsChecked = false;
                        ckQWER.IsChecked = false;
                        ckNumbers.IsChecked = false;
                        ckFnKeys.IsChecked = false;
                        ckArrowKeys.IsChecked = false;
                        if (!m_bDeleteEffect)
                        {
                            for (int i = 0; i < COL; i++)
                            {
                                for (int k = 0; k < 8; k++)
                                {
                                    if (KeyTable.KEY_CODE[i, k] != 0)
                                    {
                                        // The empty if statement keeps a cell that is checked and
                                        // disabled. Any other cell is unchecked: a checked and
                                        // enabled cell becomes unchecked, while a checked cell
                                        // locked by another effect stays checked.
                                        if ((ckKey[i, k].IsChecked == true) && (ckKey[i, k].IsEnabled == false));
                                        else
                                        {
                                            ckKey[i, k].IsChecked = false;
                                        }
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
                        // Fixed [column, row] positions in ckKey for this preset. They must match
                        // the grid layout built for ckKey.
                        ckKey[1, 7].IsChecked = true;
                        ckKey[2, 6].IsChecked = true;
                        ckKey[2, 7].IsChecked = true;
                        ckKey[1, 3].IsChecked = true;
                    }
                    else
                    {
                        // When m_bDeleteEffect is set, unchecking this preset leaves both its
                        // flags and its key cells unchanged, so a deletion can clear the box
                        // without altering key state. The QWER, numbers, function-key and arrow
                        // branches follow the same rule.
                        if (!m_bDeleteEffect)
                        {
                            m_bckWASDChecked = false;
                            m_bckWASDflag = false;
                            // Same keep-if-locked test as the ckAll loop, applied to each of the
                            // four cells one by one.
                            if ((ckKey[1, 7].IsChecked == true) && (ckKey[1, 7].IsEnabled == false));
                            else
                            {
                                ckKey[1, 7].IsChecked = false;
                            }
                            if ((ckKey[2, 6].IsChecked == true) && (ckKey[2, 6].IsEnabled == false));
                            else
                            {
                                ckKey[2, 6].IsChecked = false;
                            }
                            if ((ckKey[2, 7].IsChecked == true) && (ckKey[2, 7].IsEnabled == false));
                            else
                            {
                                ckKey[2, 7].IsChecked = false;
                            }
                            if ((ckKey[1, 3].IsChecked == true) && (ckKey[1, 3].IsEnabled == false));
                            else
                            {
                                ckKey[1, 3].IsChecked = false;
                            }
                        }
                    }
                }
                else if (sender == ckQWER)
                {
                    if (ckQWER.IsChecked == true)
                    {
                        m_bckQWERChecked = true;
                        m_bckQWERflag = true;
                        // Cell [1, 7] is shared with the WASD preset. Unchecking either preset
                        // unchecks that cell even if the other preset is still checked.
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
                            if ((ckKey[1, 6].IsChecked == true) && (ckKey[1, 6].IsEnabled == false));
                            else
                            {
                                ckKey[1, 6].IsChecked = false;
                            }
                            if ((ckKey[1, 7].IsChecked == true) && (ckKey[1, 7].IsEnabled == false));
                            else
                            {
                                ckKey[1, 7].IsChecked = false;
                            }
                            if ((ckKey[1, 2].IsChecked == true) && (ckKey[1, 2].IsEnabled == false));
                            else
                            {
                                ckKey[1, 2].IsChecked = false;
                            }
                            if ((ckKey[2, 2].IsChecked == true) && (ckKey[2, 2].IsEnabled == false));
                            else
                            {
                                ckKey[2, 2].IsChecked = false;
                            }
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
                        // Checks two cells in column 0 plus row 1 of columns 1 through 8, ten
                        // cells in all.
                        for (int i = 1; i <= 8; i++)
                        {
                            ckKey[i, 1].IsChecked = true;
                        }
                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckNumbersChecked = false;
                            m_bckNumbersflag = false;
                            if ((ckKey[0, 6].IsChecked == true) && (ckKey[0, 6].IsEnabled == false));
                            else
                            {
                                ckKey[0, 6].IsChecked = false;
                            }
                            if ((ckKey[0, 7].IsChecked == true) && (ckKey[0, 7].IsEnabled == false));
                            else
                            {
                                ckKey[0, 7].IsChecked = false;
                            }
                            // Mirrors the checking loop so that the same ten cells are released,
                            // each one subject to the locked-cell test.
                            for (int i = 1; i <= 8; i++)
                            {
                                if ((ckKey[i, 1].IsChecked == true) && (ckKey[i, 1].IsEnabled == false));
                                else
                                {
                                    ckKey[i, 1].IsChecked = false;
                                }
                            }
                        }
                    }
                }
                else if (sender == ckFnKeys)
                {
                    if (ckFnKeys.IsChecked == true)
                    {
                        m_bckFnKeysChecked = true;
                        m_bckFnKeysflag = true;
                        // Checks row 0 of columns 1 through 10 plus [5, 6] and [5, 7], twelve
                        // cells in all.
                        for (int i = 1; i <= 10; i++)
                        {
                            ckKey[i, 0].IsChecked = true;
                        }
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
                            {
                                if ((ckKey[i, 0].IsChecked == true) && (ckKey[i, 0].IsEnabled == false));
                                else
                                {
                                    ckKey[i, 0].IsChecked = false;
                                }
                            }
                            if ((ckKey[5, 6].IsChecked == true) && (ckKey[5, 6].IsEnabled == false));
                            else
                            {
                                ckKey[5, 6].IsChecked = false;
                            }
                            if ((ckKey[5, 7].IsChecked == true) && (ckKey[5, 7].IsEnabled == false));
                            else
                            {
                                ckKey[5, 7].IsChecked = false;
                            }
                        }
                    }
                }
                else if (sender == ckArrowKeys)
                {
                    if (ckArrowKeys.IsChecked == true)
                    {
                        m_bckArrowKeysChecked = true;
                        m_bckArrowKeysflag = true;
                        // This preset indexes column 11, so ckKey must have at least 12 columns
                        // for this branch not to throw.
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
                            if ((ckKey[10, 7].IsChecked == true) && (ckKey[10, 7].IsEnabled == false));
                            else
                            {
                                ckKey[10, 7].IsChecked = false;
                            }
                            if ((ckKey[10, 6].IsChecked == true) && (ckKey[10, 6].IsEnabled == false));
                            else
                            {
                                ckKey[10, 6].IsChecked = false;
                            }
                            if ((ckKey[11, 5].IsChecked == true) && (ckKey[11, 5].IsEnabled == false));
                            else
                            {
                                ckKey[11, 5].IsChecked = false;
                            }
                            if ((ckKey[11, 4].IsChecked == true) && (ckKey[11, 4].IsEnabled == false));
                            else
                            {
                                ckKey[11, 4].IsChecked = false;
                            }

                        }
                    }
                }

                // The grid is written back into effect data only while a row is selected in
                // lvEffect. With SelectedIndex at -1, the checkbox changes stay in the UI only.
                if (lvEffect.SelectedIndex > -1)
                {
                    SetEffectArray();
                    SetMultiStaticColor();
                }

            }
            catch (Exception exc)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnCheck] Exception: " + exc.Message.ToString());
            }
        }

        /// <summary>
        /// Returns the panel to plain list mode. It shows lvEffect, hides the add-effect popup,
        /// clears the selected dot index to -1 and sets m_bDotSetEffect back to true, undoing what
        /// OnClick_Dots set.
        /// </summary>
        private void OnMouseLeftButtonDown_ListView(object sender, MouseButtonEventArgs e)
        {
            try
            {
                lvEffect.Visibility = Visibility.Visible;
                lvAddEffect.Visibility = Visibility.Hidden;
                m_bDotSetEffect = true;
                m_iSelectedDotIndex = -1;
            }
            catch (Exception exc)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnMouseLeftButtonDown_ListView] Exception: " + exc.Message.ToString());
            }
        }

        /// <summary>
        /// Handles both the Wave and Ripple combo boxes with parallel steps. It clears the pattern
        /// canvas unless a load is in progress, resets count and makes sure seven color-bar radio
        /// buttons exist. For the selected item it then records the index, sets the preview image
        /// and brush, and calls the pattern-slide method with the matching rbSelected value, the
        /// RGB values and dSelectElement. Finally it redraws the brush slider, stores the canvas
        /// child count and enables Save.
        /// </summary>
        private void ColorPattern_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender == cbColorPattern_Wave)
            {
                BitmapImage bitmapImage = null;

                // When m_bLoadWave is true, the existing canvas children are kept instead of
                // cleared.
                if (!m_bLoadWave)
                {
                    PatternWaveCanvas.Children.Clear();
                }

                // count is a shared field that both the Wave and Ripple branches reset to zero
                // before the pattern is rebuilt.
                count = 0;

                // Adds only the missing entries: a Count of 3 adds four more buttons. A list
                // already longer than seven is left as it is.
                if (rbbtnColorBar.Count != 7)   //init create 7 
                {
                    for (int i = rbbtnColorBar.Count; i < 7; i++)
                    {
                        rbbtnColorBar.Add(new RadioButton());  
                    }
                }

                // Each item is tested with its own if rather than else-if. A ComboBox has a single
                // selection, so at most one branch runs; if no item is selected, only the trailing
                // redraw, count and Save steps run.
                if (cbColorPattern00_Wave.IsSelected)   //static
                {
                    iSelectedCombobox = 0;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_2_list_1n.png"));
                    ImgWaveComboboxitem.Source = bitmapImage;
                    // rect is a shared field. It is pointed at the preview rectangle before being
                    // filled, so it keeps referring to that rectangle after this handler returns.
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[0];

                    // Each color slider value must lie in 0 to 255 for Convert.ToByte to succeed.
                    // The item index 0 to 5 is paired with the rbSelected member of the same
                    // number.
                    ColorPatternSlide(rbSelected.rb0Selected,
                        Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()),
                        Convert.ToByte(ucColorB_Wave.getValue()),
                        dSelectElement
                        );
                }
                if (cbColorPattern01_Wave.IsSelected)   //breathing
                {
                    iSelectedCombobox = 1;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_3_list_2n.png"));
                    ImgWaveComboboxitem.Source = bitmapImage;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[1];

                    ColorPatternSlide(rbSelected.rb1Selected,
                        Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()),
                        Convert.ToByte(ucColorB_Wave.getValue()),
                        dSelectElement
                        );
                }
                if (cbColorPattern02_Wave.IsSelected)   //flashing
                {
                    iSelectedCombobox = 2;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_4_list_3n.png"));
                    ImgWaveComboboxitem.Source = bitmapImage;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[2];

                    ColorPatternSlide(rbSelected.rb2Selected,
                        Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()),
                        Convert.ToByte(ucColorB_Wave.getValue()),
                        dSelectElement
                        );
                }
                if (cbColorPattern03_Wave.IsSelected)   //meteor
                {
                    iSelectedCombobox = 3;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_5_list_4n.png"));
                    ImgWaveComboboxitem.Source = bitmapImage;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[3];

                    ColorPatternSlide(rbSelected.rb3Selected,
                            Convert.ToByte(ucColorR_Wave.getValue()),
                            Convert.ToByte(ucColorG_Wave.getValue()),
                            Convert.ToByte(ucColorB_Wave.getValue()),
                            dSelectElement
                            );
                }
                if (cbColorPattern04_Wave.IsSelected)   //tail
                {
                    iSelectedCombobox = 4;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_6_list_5n.png"));
                    ImgWaveComboboxitem.Source = bitmapImage;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[4];

                    ColorPatternSlide(rbSelected.rb4Selected,
                            Convert.ToByte(ucColorR_Wave.getValue()),
                            Convert.ToByte(ucColorG_Wave.getValue()),
                            Convert.ToByte(ucColorB_Wave.getValue()),
                            dSelectElement
                            );
                }
                // The sixth item shares its index pattern with the others but uses its own preview
                // image and brush slot 5.
                if (cbColorPattern05_Wave.IsSelected)
                {
                    iSelectedCombobox = 5;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_7_list_4n.png"));
                    ImgWaveComboboxitem.Source = bitmapImage;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[5];

                    ColorPatternSlide(rbSelected.rb5Selected,
                        Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()),
                        Convert.ToByte(ucColorB_Wave.getValue()),
                        dSelectElement
                        );
                }
                // Redraws the slider brush after the selected pattern has been applied, so it
                // reflects the new state.
                LineBrushSlider();
                // Records how many children the Wave canvas holds after the redraw.
                iPatternCanvasCount_Wave = PatternWaveCanvas.Children.Count;
                btnSave.IsEnabled = true;
            }
            // Same steps as the Wave branch, using the Ripple combo, canvas, radio-button list,
            // brushes and iSelectedCombobox_Ripple. The color values are read from the
            // ucColor*_Wave controls.
            if (sender == cbColorPattern_Ripple)
            {
                BitmapImage bitmapImage = null;

                // When m_bLoadRipple is true, the Ripple canvas keeps its children.
                if (!m_bLoadRipple)
                {
                    PatternRippleCanvas.Children.Clear();
                }

                count = 0;

                // The Ripple radio-button list is topped up to seven in the same way as the Wave
                // list.
                if (rbbtnColorBar_Ripple.Count != 7)   //init create 7 
                {
                    for (int i = rbbtnColorBar_Ripple.Count; i < 7; i++)
                    {
                        rbbtnColorBar_Ripple.Add(new RadioButton());
                    }
                }

                if (cbColorPattern00_Ripple.IsSelected)   //static
                {
                    iSelectedCombobox_Ripple = 0;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_2_list_1n.png"));
                    ImgRippleComboboxitem.Source = bitmapImage;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[0];

                    ColorPatternSlide_Ripple(rbSelected.rb0Selected,
                        Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()),
                        Convert.ToByte(ucColorB_Wave.getValue()),
                        dSelectElement
                        );
                }
                if (cbColorPattern01_Ripple.IsSelected)   //breathing
                {
                    iSelectedCombobox_Ripple = 1;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_3_list_2n.png"));
                    ImgRippleComboboxitem.Source = bitmapImage;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[1];

                    ColorPatternSlide_Ripple(rbSelected.rb1Selected,
                        Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()),
                        Convert.ToByte(ucColorB_Wave.getValue()),
                        dSelectElement
                        );
                }
                if (cbColorPattern02_Ripple.IsSelected)   //flashing
                {
                    iSelectedCombobox_Ripple = 2;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_4_list_3n.png"));
                    ImgRippleComboboxitem.Source = bitmapImage;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[2];

                    ColorPatternSlide_Ripple(rbSelected.rb2Selected,
                        Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()),
                        Convert.ToByte(ucColorB_Wave.getValue()),
                        dSelectElement
                        );
                }
                if (cbColorPattern03_Ripple.IsSelected)   //meteor
                {
                    iSelectedCombobox_Ripple = 3;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_5_list_4n.png"));
                    ImgRippleComboboxitem.Source = bitmapImage;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[3];

                    ColorPatternSlide_Ripple(rbSelected.rb3Selected,
                            Convert.ToByte(ucColorR_Wave.getValue()),
                            Convert.ToByte(ucColorG_Wave.getValue()),
                            Convert.ToByte(ucColorB_Wave.getValue()),
                            dSelectElement
                            );
                }
                if (cbColorPattern04_Ripple.IsSelected)   //tail
                {
                    iSelectedCombobox_Ripple = 4;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_6_list_5n.png"));
                    ImgRippleComboboxitem.Source = bitmapImage;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[4];

                    ColorPatternSlide_Ripple(rbSelected.rb4Selected,
                            Convert.ToByte(ucColorR_Wave.getValue()),
                            Convert.ToByte(ucColorG_Wave.getValue()),
                            Convert.ToByte(ucColorB_Wave.getValue()),
                            dSelectElement
                            );
                }
                if (cbColorPattern05_Ripple.IsSelected)
                {
                    iSelectedCombobox_Ripple = 5;
                    bitmapImage = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/ZALDENIX/Resource_ZALDENIX/ComboBox/point_patten/top_7_list_4n.png"));
                    ImgRippleComboboxitem.Source = bitmapImage;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[5];

                    ColorPatternSlide_Ripple(rbSelected.rb5Selected,
                        Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()),
                        Convert.ToByte(ucColorB_Wave.getValue()),
                        dSelectElement
                        );
                }
                // Redraws the Ripple slider brush and stores the Ripple canvas child count before
                // enabling Save.
                LineBrushSlider_Ripple();
                iPatternCanvasCount_Ripple = PatternRippleCanvas.Children.Count;
                btnSave.IsEnabled = true;
            }
        }
        /// <summary>
        /// Rebuilds the enabled and checked state of the key grid from m_bCheckedKey across every
        /// effect slot. Cells flagged for the selected effect are enabled and checked. Cells
        /// flagged for any other slot are disabled. Cells not flagged anywhere keep their current
        /// state. CheckGamingPreset runs only after the whole grid has been updated.
        /// </summary>
        private void ckKeyCheck()
        {
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                for (int col = 0; col < COL; col++)
                {
                    for (int row = 0; row < 8; row++)
                    {
                        // Slots are walked in ascending order, so for a cell flagged in two slots
                        // the later slot wins. With effect 0 selected and a cell flagged in slots
                        // 0 and 3, the cell is enabled at i=0 and then disabled at i=3. With
                        // effect 3 selected and the cell also flagged in slot 0, it ends up
                        // enabled.
                        if (lvEffect.SelectedIndex == i)
                        {
                            if (m_bCheckedKey[i, col, row] == true)
                            {
                                string strEffectNmber = lvEffect.SelectedValue.ToString();
                                ckKey[col, row].IsEnabled = true;
                                ckKey[col, row].IsChecked = true;
                            }
                        }
                        else
                        {
                            // A disabled and checked cell is what OnCheck treats as locked by
                            // another effect, so preset unchecks skip it.
                            if (m_bCheckedKey[i, col, row] == true)
                            {
                                ckKey[col, row].IsEnabled = false;
                            }
                        }
                    }
                }
            }
            CheckGamingPreset();
        }

        /// <summary>
        /// Writes "0" under the GamingPresets section for each of the six preset boxes that is both
        /// checked and enabled. Boxes that are unchecked or disabled leave their INI values
        /// unchanged.
        /// </summary>
        private void checkGamePresetDet(int Index)
        {
            if ((ckAll.IsChecked == true) && ckAll.IsEnabled == true)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            }
            if ((ckWASD.IsChecked == true) && ckWASD.IsEnabled == true)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
            }
            if ((ckQWER.IsChecked == true) && ckQWER.IsEnabled == true)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
            }
            if ((ckNumbers.IsChecked == true) && ckNumbers.IsEnabled == true)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
            }
            if ((ckFnKeys.IsChecked == true) && ckFnKeys.IsEnabled == true)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
            }
            if ((ckArrowKeys.IsChecked == true) && ckArrowKeys.IsEnabled == true)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");
            }
        }

        /// <summary>
        /// Clears all saved effect-list state. It marks each stored list index as -1, clears the
        /// per-key check flags in the XML profile, zeroes iEffect_Number, resets the checkbox
        /// state, and sets the six preset values and the list count to "0".
        /// </summary>
        private void deleteLvItems()
        {
            //Delete all listview items
            int iListViewCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));

            // INI keys are 1-based: a stored count of 3 resets Index1, Index2 and Index3. The
            // count is set to "0" only at the end, after this loop has read it.
            for (int i = 0; i < iListViewCount; i++)
            {
                IniHelper.getInstance().setCEProfile("List View", "Index" + (i + 1).ToString(), "-1");
            }

            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Grid cell [i, j] maps to the flat settings index 8*i+j; for example, [2, 5]
                    // maps to 21. The settings list therefore needs at least 8*COL entries. Only
                    // entries whose value is 1 are changed to "0"; other values stay as they are.
                    if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck) == 1)
                    {
                        m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck = "0";
                    }
                }
            }
            // The cleared flags are saved for the current profile index before the in-memory
            // effect numbers and checkbox state are reset.
            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);

            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                iEffect_Number[i] = 0;
            }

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
        /// Writes each list row's key state through inifunction_ckKey for the current profile. If
        /// any effect slot has id 0, it sends the multi-static data, then it always sends the
        /// effect group. After that it resets the save and preset flags, enables Back and hides the
        /// loading animation.
        /// </summary>
        private void TaskCEEvent()
        {
            for (int i = 0; i < lvEffect.Items.Count; i++)
            {
                inifunction_ckKey(ProtocolDefine.iProfile, i);
            }
            // The break makes setMultiStatic run at most once, however many slots have id 0. If no
            // slot is 0, it is not called.
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                if (m_iEffectId[i] == 0)
                {
                    Interface.getInstance().setMultiStatic(m_protocolInfo);
                    break;
                }
            }

            // Runs whether or not setMultiStatic was called, and after it when it was.
            Interface.getInstance().setEffectGroup(m_protocolInfo);

            // The thread-pool work item only posts back to the dispatcher. As a result, the flag
            // resets and UI updates run on the UI thread at some point after this method has
            // returned, not inline.
            ThreadPool.QueueUserWorkItem(o =>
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
