/*
 * Lays out the keyboard's checkbox keys (ckKey, indexed [col, row]) on a Canvas, shows the
 * settings canvas for one lighting effect, and copies the keys' check states into per-effect
 * arrays. Layout works by absolute placement: each key gets Canvas left/top, sometimes a new Width
 * or Height, and a Visibility. The keypad has two position sets, the _105 variants and the plain
 * ones, each with a show and a hide method. SetEffectArray and GetMultiStaticParameters both read
 * the current check states and lvEffect.SelectedIndex, so they only give the intended result after
 * the key layout and the effect selection are already in place.
 */
namespace IxdaDex
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Places eleven keys on a single line at top 239 and makes them visible. Several left
        /// values are written as a base plus a small offset; the sum is the real coordinate, so
        /// 434+6 puts ckKey[4, 6] at 440, and with width 23 it ends at 463, leaving a 7-pixel gap
        /// before ckKey[4, 7] at 470.
        /// </summary>
        private void SetKeyCoordinates_Row6_105()
        {
            // Every key placed in this method uses this one top value, so they all sit on the same
            // line.
            int iTop = 239;

            ckKey[0, 5].Width = 25;
            Canvas.SetLeft(ckKey[0, 5], 409);
            Canvas.SetTop(ckKey[0, 5], iTop);
            ckKey[0, 5].Visibility = Visibility.Visible;

            ckKey[4, 6].Width = 23;
            Canvas.SetLeft(ckKey[4, 6], 434+6);
            Canvas.SetTop(ckKey[4, 6], iTop);
            ckKey[4, 6].Visibility = Visibility.Visible;


            ckKey[4, 7].Width = 23;
            Canvas.SetLeft(ckKey[4, 7], 464+6);
            Canvas.SetTop(ckKey[4, 7], iTop);
            ckKey[4, 7].Visibility = Visibility.Visible;

            // The widest key on the line: it starts at 499 and ends at 652, and the next key
            // starts at 658.
            ckKey[3, 5].Width = 153;
            Canvas.SetLeft(ckKey[3, 5], 492+7);
            Canvas.SetTop(ckKey[3, 5], iTop);
            ckKey[3, 5].Visibility = Visibility.Visible;

            ckKey[7, 5].Width = 26;
            Canvas.SetLeft(ckKey[7, 5], 652+6);
            Canvas.SetTop(ckKey[7, 5], iTop);
            ckKey[7, 5].Visibility = Visibility.Visible;

            ckKey[8, 5].Width = 25;
            Canvas.SetLeft(ckKey[8, 5], 684+7);
            Canvas.SetTop(ckKey[8, 5], iTop);
            ckKey[8, 5].Visibility = Visibility.Visible;

            ckKey[9, 5].Width = 24;
            Canvas.SetLeft(ckKey[9, 5], 713+8);
            Canvas.SetTop(ckKey[9, 5], iTop);
            ckKey[9, 5].Visibility = Visibility.Visible;

            ckKey[10, 5].Width = 24;
            Canvas.SetLeft(ckKey[10, 5], 742+10);
            Canvas.SetTop(ckKey[10, 5], iTop);
            ckKey[10, 5].Visibility = Visibility.Visible;

            // No Width is set for this key or the two after it, so they keep whatever width they
            // already had.
            Canvas.SetLeft(ckKey[10, 6], 784 + 8);
            Canvas.SetTop(ckKey[10, 6], iTop);
            ckKey[10, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 5], 817);
            Canvas.SetTop(ckKey[11, 5], iTop);
            ckKey[11, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 4], 842);
            Canvas.SetTop(ckKey[11, 4], iTop);
            ckKey[11, 4].Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Shows the keypad block as five lines of keys (tops 137, 161, 187, 212, 238) in four
        /// columns at left 870, 896, 921 and 946. Keys that are stretched over two slots leave the
        /// slots they cover empty. No width or height is assigned to the other keys, so their
        /// existing size is used.
        /// </summary>
        private void ShowKeyPad()
        {

            int iTop = 137;

            Canvas.SetLeft(ckKey[12, 4], 870);
            Canvas.SetTop(ckKey[12, 4], iTop);
            ckKey[12, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 4], 896);
            Canvas.SetTop(ckKey[13, 4], iTop);
            ckKey[13, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 4], 921);
            Canvas.SetTop(ckKey[14, 4], iTop);
            ckKey[14, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[15, 4], 946);
            Canvas.SetTop(ckKey[15, 4], iTop);
            ckKey[15, 4].Visibility = Visibility.Visible;

            // The second keypad line starts 24 pixels below the first; the lines after it are 26,
            // 25 and 26 pixels apart.
            iTop = 161;

            Canvas.SetLeft(ckKey[12, 0], 870);
            Canvas.SetTop(ckKey[12, 0], iTop);
            ckKey[12, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 0], 896);
            Canvas.SetTop(ckKey[13, 0], iTop);
            ckKey[13, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 0], 921);
            Canvas.SetTop(ckKey[14, 0], iTop);
            ckKey[14, 0].Visibility = Visibility.Visible;

            // Height 43 starting at 161 reaches 204, so this key covers both the 161 and 187
            // lines; that is why the 187 line places keys in only three columns.
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 946);
            Canvas.SetTop(ckKey[15, 0], iTop);
            ckKey[15, 0].Visibility = Visibility.Visible;

            iTop = 187;

            Canvas.SetLeft(ckKey[12, 1], 870);
            Canvas.SetTop(ckKey[12, 1], iTop);
            ckKey[12, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 1], 896);
            Canvas.SetTop(ckKey[13, 1], iTop);
            ckKey[13, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 1], 921);
            Canvas.SetTop(ckKey[14, 1], iTop);
            ckKey[14, 1].Visibility = Visibility.Visible;

            iTop = 212;

            Canvas.SetLeft(ckKey[12, 2], 870);
            Canvas.SetTop(ckKey[12, 2], iTop);
            ckKey[12, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 2], 896);
            Canvas.SetTop(ckKey[13, 2], iTop);
            ckKey[13, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 2], 921);
            Canvas.SetTop(ckKey[14, 2], iTop);
            ckKey[14, 2].Visibility = Visibility.Visible;

            // Height 45 starting at 212 reaches 257, covering the 212 and 238 lines in the fourth
            // column.
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 946);
            Canvas.SetTop(ckKey[15, 2], iTop);
            ckKey[15, 2].Visibility = Visibility.Visible;

            iTop = 238;

            // Width 42 from 870 reaches 912, covering the first two columns, so the last line
            // places its next key in the third column at 921.
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 870);
            Canvas.SetTop(ckKey[13, 3], iTop);
            ckKey[13, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 3], 921);
            Canvas.SetTop(ckKey[14, 3], iTop);
            ckKey[14, 3].Visibility = Visibility.Visible;


        }

        /// <summary>
        /// Hides the keypad keys shown by ShowKeyPad. The keys get the same tops and sizes but
        /// lefts 56 pixels further left (814, 840, 865, 890 for most), and their Visibility becomes
        /// Hidden. A hidden key keeps its IsChecked and IsEnabled values, and SetEffectArray tests
        /// only those, so hidden keypad keys are still read when the effect arrays are filled.
        /// </summary>
        private void HideKeyPad()
        {

            int iTop = 137;

            Canvas.SetLeft(ckKey[12, 4], 814);
            Canvas.SetTop(ckKey[12, 4], iTop);
            ckKey[12, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 4], 840);
            Canvas.SetTop(ckKey[13, 4], iTop);
            ckKey[13, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 4], 865);
            Canvas.SetTop(ckKey[14, 4], iTop);
            ckKey[14, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[15, 4], 890);
            Canvas.SetTop(ckKey[15, 4], iTop);
            ckKey[15, 4].Visibility = Visibility.Hidden;

            iTop = 161;

            Canvas.SetLeft(ckKey[12, 0], 814);
            Canvas.SetTop(ckKey[12, 0], iTop);
            ckKey[12, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 0], 840);
            Canvas.SetTop(ckKey[13, 0], iTop);
            ckKey[13, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 0], 865);
            Canvas.SetTop(ckKey[14, 0], iTop);
            ckKey[14, 0].Visibility = Visibility.Hidden;

            // The tall and wide sizes are set again here, so a key has the same size whether it is
            // shown or hidden.
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 890);
            Canvas.SetTop(ckKey[15, 0], iTop);
            ckKey[15, 0].Visibility = Visibility.Hidden;

            iTop = 187;

            Canvas.SetLeft(ckKey[12, 1], 814);
            Canvas.SetTop(ckKey[12, 1], iTop);
            ckKey[12, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 1], 840);
            Canvas.SetTop(ckKey[13, 1], iTop);
            ckKey[13, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 1], 864);
            Canvas.SetTop(ckKey[14, 1], iTop);
            ckKey[14, 1].Visibility = Visibility.Hidden;

            iTop = 212;

            Canvas.SetLeft(ckKey[12, 2], 814);
            Canvas.SetTop(ckKey[12, 2], iTop);
            ckKey[12, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 2], 839);
            Canvas.SetTop(ckKey[13, 2], iTop);
            ckKey[13, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 2], 865);
            Canvas.SetTop(ckKey[14, 2], iTop);
            ckKey[14, 2].Visibility = Visibility.Hidden;

            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 890);
            Canvas.SetTop(ckKey[15, 2], iTop);
            ckKey[15, 2].Visibility = Visibility.Hidden;

            iTop = 238;

            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 814);
            Canvas.SetTop(ckKey[13, 3], iTop);
            ckKey[13, 3].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 3], 865);
            Canvas.SetTop(ckKey[14, 3], iTop);
            ckKey[14, 3].Visibility = Visibility.Hidden;


        }

        /// <summary>
        /// Shows the keypad for the _105 layout, a few pixels lower and to the right of ShowKeyPad:
        /// tops 141, 165, 191, 214, 239 and lefts 871, 896, 922, 947. The last top, 239, is the
        /// same top that SetKeyCoordinates_Row6_105 uses for its line.
        /// </summary>
        private void ShowKeyPad_105()
        {

            int iTop = 141;

            Canvas.SetLeft(ckKey[12, 4], 871);
            Canvas.SetTop(ckKey[12, 4], iTop);
            ckKey[12, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 4], 896);
            Canvas.SetTop(ckKey[13, 4], iTop);
            ckKey[13, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 4], 922);
            Canvas.SetTop(ckKey[14, 4], iTop);
            ckKey[14, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[15, 4], 947);
            Canvas.SetTop(ckKey[15, 4], iTop);
            ckKey[15, 4].Visibility = Visibility.Visible;

            iTop = 165;

            Canvas.SetLeft(ckKey[12, 0], 871);
            Canvas.SetTop(ckKey[12, 0], iTop);
            ckKey[12, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 0], 896);
            Canvas.SetTop(ckKey[13, 0], iTop);
            ckKey[13, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 0], 922);
            Canvas.SetTop(ckKey[14, 0], iTop);
            ckKey[14, 0].Visibility = Visibility.Visible;

            // Height 43 from top 165 spans the 165 and 191 lines, so the 191 line places only
            // three keys.
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 947);
            Canvas.SetTop(ckKey[15, 0], iTop);
            ckKey[15, 0].Visibility = Visibility.Visible;

            iTop = 191;

            Canvas.SetLeft(ckKey[12, 1], 871);
            Canvas.SetTop(ckKey[12, 1], iTop);
            ckKey[12, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 1], 896);
            Canvas.SetTop(ckKey[13, 1], iTop);
            ckKey[13, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 1], 922);
            Canvas.SetTop(ckKey[14, 1], iTop);
            ckKey[14, 1].Visibility = Visibility.Visible;

            iTop = 214;

            Canvas.SetLeft(ckKey[12, 2], 871);
            Canvas.SetTop(ckKey[12, 2], iTop);
            ckKey[12, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 2], 896);
            Canvas.SetTop(ckKey[13, 2], iTop);
            ckKey[13, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 2], 922);
            Canvas.SetTop(ckKey[14, 2], iTop);
            ckKey[14, 2].Visibility = Visibility.Visible;

            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 947);
            Canvas.SetTop(ckKey[15, 2], iTop);
            ckKey[15, 2].Visibility = Visibility.Visible;


            iTop = 239;

            // Width 42 from 871 ends at 913, covering the first two columns; the next key on this
            // line is at 922.
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 871);
            Canvas.SetTop(ckKey[13, 3], iTop);
            ckKey[13, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 3], 922);
            Canvas.SetTop(ckKey[14, 3], iTop);
            ckKey[14, 3].Visibility = Visibility.Visible;

        }

        /// <summary>
        /// The _105 counterpart of HideKeyPad. It uses the same hidden lefts (814, 840, 865, 890)
        /// but tops based at 141, and it sets Visibility to Hidden for every keypad key.
        /// </summary>
        private void HideKeyPad_105()
        {

            int iTop = 141;

            Canvas.SetLeft(ckKey[12, 4], 814);
            Canvas.SetTop(ckKey[12, 4], iTop);
            ckKey[12, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 4], 840);
            Canvas.SetTop(ckKey[13, 4], iTop);
            ckKey[13, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 4], 865);
            Canvas.SetTop(ckKey[14, 4], iTop);
            ckKey[14, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[15, 4], 890);
            Canvas.SetTop(ckKey[15, 4], iTop);
            ckKey[15, 4].Visibility = Visibility.Hidden;

            iTop = 165;

            Canvas.SetLeft(ckKey[12, 0], 814);
            Canvas.SetTop(ckKey[12, 0], iTop);
            ckKey[12, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 0], 840);
            Canvas.SetTop(ckKey[13, 0], iTop);
            ckKey[13, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 0], 865);
            Canvas.SetTop(ckKey[14, 0], iTop);
            ckKey[14, 0].Visibility = Visibility.Hidden;

            // The heights and width are set again so each key keeps its spanning size while
            // hidden.
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 890);
            Canvas.SetTop(ckKey[15, 0], iTop);
            ckKey[15, 0].Visibility = Visibility.Hidden;

            iTop = 191;

            Canvas.SetLeft(ckKey[12, 1], 814);
            Canvas.SetTop(ckKey[12, 1], iTop);
            ckKey[12, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 1], 840);
            Canvas.SetTop(ckKey[13, 1], iTop);
            ckKey[13, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 1], 864);
            Canvas.SetTop(ckKey[14, 1], iTop);
            ckKey[14, 1].Visibility = Visibility.Hidden;

            iTop = 216;

            Canvas.SetLeft(ckKey[12, 2], 814);
            Canvas.SetTop(ckKey[12, 2], iTop);
            ckKey[12, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 2], 839);
            Canvas.SetTop(ckKey[13, 2], iTop);
            ckKey[13, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 2], 865);
            Canvas.SetTop(ckKey[14, 2], iTop);
            ckKey[14, 2].Visibility = Visibility.Hidden;

            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 890);
            Canvas.SetTop(ckKey[15, 2], iTop);
            ckKey[15, 2].Visibility = Visibility.Hidden;

            iTop = 241;

            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 814);
            Canvas.SetTop(ckKey[13, 3], iTop);
            ckKey[13, 3].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 3], 865);
            Canvas.SetTop(ckKey[14, 3], iTop);
            ckKey[14, 3].Visibility = Visibility.Hidden;


        }

        /// <summary>
        /// Shows exactly one effect settings canvas. All ten canvases are hidden first, so the
        /// canvas of an earlier effect never stays visible. An id outside 0 to 9 matches no case
        /// and leaves every canvas hidden.
        /// </summary>
        private void ShowEffect(int iEffectId)
        {

            Canvas_Static.Visibility = Visibility.Hidden;
            Canvas_Breathing.Visibility = Visibility.Hidden;
            Canvas_ColorCycle.Visibility = Visibility.Hidden;
            Canvas_Wave.Visibility = Visibility.Hidden;
            Canvas_Ripple.Visibility = Visibility.Hidden;
            Canvas_Reactive.Visibility = Visibility.Hidden;
            Canvas_StarryNight.Visibility = Visibility.Hidden;
            Canvas_Quicksand.Visibility = Visibility.Hidden;
            Canvas_Current.Visibility = Visibility.Hidden;
            Canvas_RainDrop.Visibility = Visibility.Hidden;

            // The cases are not in numeric order: 3 is Reactive and 4 is Wave. The same ids are
            // compared against m_iEffectId in SetEffectArray and GetMultiStaticParameters.
            switch (iEffectId)
            {
                case 0:             //Static
                    Canvas_Static.Visibility = Visibility.Visible;
                    break;
                case 1:             //Breathing
                    Canvas_Breathing.Visibility = Visibility.Visible;
                    break;
                case 2:             //Color Cycle
                    Canvas_ColorCycle.Visibility = Visibility.Visible;
                    break;
                case 4:             //Wave
                    Canvas_Wave.Visibility = Visibility.Visible;
                    break;
                case 5:             //Ripple
                    Canvas_Ripple.Visibility = Visibility.Visible;
                    break;
                case 3:             //Reactive
                    Canvas_Reactive.Visibility = Visibility.Visible;
                    break;
                case 6:             //Starry
                    Canvas_StarryNight.Visibility = Visibility.Visible;
                    break;
                case 7:             //Quick
                    Canvas_Quicksand.Visibility = Visibility.Visible;
                    break;
                case 8:             //Current
                    Canvas_Current.Visibility = Visibility.Visible;
                    break;
                case 9:             //Rain
                    Canvas_RainDrop.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Walks every key in a COL by 8 grid and writes the state of the effect selected in
        /// lvEffect into the shared arrays. ckKey must therefore have at least 8 rows.
        /// lvEffect.SelectedIndex is used directly as an index, so a selection must exist; with
        /// none selected it is -1.
        /// </summary>
        private void SetEffectArray()
        {
            for (int col = 0; col < COL; col++)
            {
                for (int row = 0; row < 8; row++)
                {
                    // IsChecked is a nullable bool: a null (indeterminate) key matches neither
                    // branch, and a checked key that is disabled matches neither branch either. In
                    // both cases the key's entries are left unchanged.
                    if (ckKey[col, row].IsChecked == true && ckKey[col, row].IsEnabled)
                    {
                        // The first index of m_bCheckedKey is the selected list entry, so check
                        // states are kept separately for each effect slot.
                        m_bCheckedKey[lvEffect.SelectedIndex, col, row] = true;

                        // Both branches store the effect id itself; for id 0 the result is the
                        // same as the conversion. Convert.ToByte throws an OverflowException for
                        // ids outside 0 to 255.
                        if (m_iEffectId[lvEffect.SelectedIndex] == 0)
                            m_byteSelectEffectArray[col, row] = 0;
                        else
                            m_byteSelectEffectArray[col, row] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);

                        // Only ids 1, 4, 5 and 7 (Breathing, Wave, Ripple and Quicksand in
                        // ShowEffect) are recorded in CheckArrary, at position iKeyCheckCount of
                        // the key's iEffect array. The value of iKeyCheckCount is set outside this
                        // method.
                        if (m_iEffectId[lvEffect.SelectedIndex] == 1 || m_iEffectId[lvEffect.SelectedIndex] == 4
                            || m_iEffectId[lvEffect.SelectedIndex] == 5 || m_iEffectId[lvEffect.SelectedIndex] == 7)
                        {
                            CheckArrary[col, row].iEffect[iKeyCheckCount] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);
                        }
                    }
                    else if (ckKey[col, row].IsChecked == false)
                    {
                        // Unlike the checked branch, this branch does not test IsEnabled, so an
                        // unchecked disabled key is also cleared and marked with 0xFE.
                        m_bCheckedKey[lvEffect.SelectedIndex, col, row] = false;
                        m_byteSelectEffectArray[col, row] = 0xFE;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the per-key colors for the Static effect (id 0) only; for any other selected
        /// effect, nothing is written. Checked, enabled keys get the three color components of the
        /// selected slot's settings. Unchecked, enabled keys are set to 0,0,0. Disabled or
        /// indeterminate keys keep their earlier color.
        /// </summary>
        private void GetMultiStaticParameters()
        {
            if (m_iEffectId[lvEffect.SelectedIndex] == 0)   // static type
            {
                for (int col = 0; col < COL; col++)
                {
                    for (int row = 0; row < 8; row++)
                    {
                        if (ckKey[col, row].IsChecked == true && ckKey[col, row].IsEnabled)
                        {
                            // Convert.ToByte throws an OverflowException if any iColor value is
                            // outside 0 to 255, which can leave a key with only some of its three
                            // components written.
                            m_multiColor.byteColor[col, row, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                            m_multiColor.byteColor[col, row, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                            m_multiColor.byteColor[col, row, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);
                        }
                        else if (ckKey[col, row].IsChecked == false && ckKey[col, row].IsEnabled)
                        {
                            // Zero is written into all three components, so an unchecked key ends
                            // up with a color of 0,0,0.
                            m_multiColor.byteColor[col, row, 0] = 0x0;
                            m_multiColor.byteColor[col, row, 1] = 0x0;
                            m_multiColor.byteColor[col, row, 2] = 0x0;
                        }
                    }
                }
            }

        }
    }
}
