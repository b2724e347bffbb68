/*
 * Builds and edits the colour gradients behind two slider bars, one for waves and one for ripples.
 * It does this from the positions and colours of draggable colour buttons kept in rbbtnColorBar
 * and rbbtnColorBar_Ripple. A button's left offset is divided by 140 to become a gradient stop
 * offset, and the resulting LinearGradientBrush is painted onto the "RectSlider" rectangle inside
 * the slider's template. slideLimit and slideLimit_Ripple find the nearest buttons on each side of
 * a drag target and leave their indices in the shared fields iLeftBorder and iRightBorder, setting
 * m_bMoveFlag on the way. SaveColorSliderInfo keeps a separate record of stops in StructLineBrush,
 * seeded from a fixed preset chosen by iSelectedCombobox.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;

namespace IxdaDex
{
    /// <summary>
    /// Colors and The Waves
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        #region Color Gradient

        /// <summary>
        /// Adds one gradient stop for the colour button numbered iSelected (1 to 7, which maps to
        /// rbbtnColorBar_Ripple[iSelected - 1]) to the ripple brush of the current ripple preset,
        /// then repaints the slider's RectSlider with that brush. Values outside 1 to 7 match no
        /// branch and change nothing. Stops are appended, so each call adds to whatever stops the
        /// brush already holds.
        /// </summary>
        private void lineGradientBrush_Ripple(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            // Offset of the new stop along the gradient: 0 is the left edge and 1 the right, since
            // the bar is taken as 140 units wide.
            double dColorproporty = 0;

            // Buttons 1 and 2 add 24 to their left edge before scaling, so a left of 46 gives (46
            // + 16 + 8) / 140 = 0.5.
            if (iSelected == 1)
            {
                dColorproporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[0]) + 16 + 8) / 140;
                // The brush is held by reference in linearBrush_Ripple and is assigned as the
                // rectangle's fill below, so the added stop shows on the bar.
                this.linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), dColorproporty));
                // FindName looks the element up inside the slider's applied template. If the
                // template is not applied, or holds no Rectangle of that name, rect is null and
                // the next line throws.
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = this.linearBrush_Ripple[iSelectedCombobox_Ripple];
                // Only the first button records its stop in StructLineBrush, at slot count.
                SaveColorSliderInfo(count, bColorR, bColorG, bColorB, dColorproporty);
            }

            if (iSelected == 2)
            {
                dColorproporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[1]) + 16 + 8) / 140;
                this.linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), dColorproporty));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = this.linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            // Buttons 3 to 7 add only 16, so a left of 54 gives (54 + 16) / 140 = 0.5.
            if (iSelected == 3)
            {
                dColorproporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[2]) + 16) / 140;
                this.linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), dColorproporty));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = this.linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            if (iSelected == 4)
            {
                dColorproporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[3]) + 16) / 140;
                this.linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), dColorproporty));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = this.linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            if (iSelected == 5)
            {
                dColorproporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[4]) + 16) / 140;
                this.linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), dColorproporty));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = this.linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            if (iSelected == 6)
            {
                dColorproporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[5]) + 16) / 140;
                this.linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), dColorproporty));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = this.linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            if (iSelected == 7)
            {
                dColorproporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[6]) + 16) / 140;
                this.linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(bColorR, bColorG, bColorB), dColorproporty));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = this.linearBrush_Ripple[iSelectedCombobox_Ripple];
            }
        }

        /// <summary>
        /// Finds, among the wave colour buttons, the one nearest to the right of dTarget and the
        /// one nearest at or left of it, and stores their indices in iRightBorder and iLeftBorder.
        /// A value of -99 means that side has no neighbour closer than 140 units. The dragged
        /// button, iRadioSelected (1 to 7), is left out of the left-hand candidates. Example:
        /// buttons at 10, 50 and 90, dTarget 60 and iRadioSelected 2. The right list holds 90 and
        /// the left list holds 10 and 50; 50 is then dropped, so iRightBorder is 2 and iLeftBorder
        /// is 0.
        /// </summary>
        private void slideLimit(double dTarget, int iRadioSelected)
        {
            // Seven slots, one per possible button. -99 marks a slot with no candidate, and the
            // search below ignores any entry that is not above -1.
            double[] der21 = new double[] { -99, -99, -99, -99, -99, -99, -99 };
            double[] ace12 = new double[] { -99, -99, -99, -99, -99, -99, -99 };
            double distance12, distance21;

            // -2 is a start marker that the search turns into either a button index or -99.
            m_bMoveFlag = true;
            iLeftBorder = -2;
            iRightBorder = -2;

            // Indexes rbbtnColorBar by the canvas child count, so the list must hold at least as
            // many buttons as the canvas has children, and only seven fit the arrays. A button
            // exactly at dTarget counts as a left-hand candidate.
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                if (Canvas.GetLeft(rbbtnColorBar[i]) > dTarget)
                {
                    ace12[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                }
                else
                {
                    der21[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                }
            }

            // Only the dragged button's left-hand entry is cleared; if that button lies right of
            // dTarget, it stays a right-hand candidate.
            if (iRadioSelected == 1)
                der21[0] = -99;
            if (iRadioSelected == 2)
                der21[1] = -99;
            if (iRadioSelected == 3)
                der21[2] = -99;
            if (iRadioSelected == 4)
                der21[3] = -99;
            if (iRadioSelected == 5)
                der21[4] = -99;
            if (iRadioSelected == 6)
                der21[5] = -99;
            if (iRadioSelected == 7)
                der21[6] = -99;


            // Starting limits: a neighbour must be strictly less than 140 units away to be picked.
            distance12 = 140;
            distance21 = 140;

            // Drops the entry at index 7 so the list again fits the seven-slot arrays; each call
            // removes at most one entry.
            if (rbbtnColorBar.Count > 7)
            {
                rbbtnColorBar.RemoveAt(7);
            }


            // Keeps the closest candidate on each side. On a tie the lower index wins, because the
            // comparison is strict.
            for (int i = 0; i < rbbtnColorBar.Count; i++)
            {
                if (Math.Abs(ace12[i] - dTarget) < distance12 && ace12[i] > -1)
                {
                    distance12 = Math.Abs(ace12[i] - dTarget);
                    iRightBorder = i;
                }
                else if (iRightBorder < -1)
                {
                    // Once a neighbour is found its index is kept, since -99 is written only while
                    // no match exists yet. So -99 after the loop means no neighbour on that side,
                    // and an empty list leaves both fields at -2.
                    iRightBorder = -99;
                }

                // The left-hand search mirrors the right-hand one, measuring from candidates at or
                // below dTarget.
                if (Math.Abs(der21[i] - dTarget) < distance21 && der21[i] > -1)
                {
                    distance21 = Math.Abs(der21[i] - dTarget);
                    iLeftBorder = i;
                }
                else if (iLeftBorder < -1)
                {
                    iLeftBorder = -99;
                }
            }
        }

        // ripple 
        private void slideLimit_Ripple(double dTarget, int iRadioSelected)
        {
            // Runs the same nearest-neighbour search as slideLimit over rbbtnColorBar_Ripple and
            // PatternRippleCanvas. It writes the same iLeftBorder, iRightBorder and m_bMoveFlag
            // fields, so a caller must read the results before either search runs again.
            double[] der21 = new double[] { -99, -99, -99, -99, -99, -99, -99 };
            double[] ace12 = new double[] { -99, -99, -99, -99, -99, -99, -99 };
            double distance12, distance21;

            m_bMoveFlag = true;
            iLeftBorder = -2;
            iRightBorder = -2;

            // As in the wave search, rbbtnColorBar_Ripple needs at least as many entries as the
            // ripple canvas has children, up to seven.
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                if (Canvas.GetLeft(rbbtnColorBar_Ripple[i]) > dTarget)
                {
                    ace12[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                }
                else
                {
                    der21[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                }
            }

            if (iRadioSelected == 1)
                der21[0] = -99;
            if (iRadioSelected == 2)
                der21[1] = -99;
            if (iRadioSelected == 3)
                der21[2] = -99;
            if (iRadioSelected == 4)
                der21[3] = -99;
            if (iRadioSelected == 5)
                der21[4] = -99;
            if (iRadioSelected == 6)
                der21[5] = -99;
            if (iRadioSelected == 7)
                der21[6] = -99;

            distance12 = 140;
            distance21 = 140;

            if (rbbtnColorBar_Ripple.Count > 7)
            {
                rbbtnColorBar_Ripple.RemoveAt(7);
            }


            for (int i = 0; i < rbbtnColorBar_Ripple.Count; i++)
            {
                if (Math.Abs(ace12[i] - dTarget) < distance12 && ace12[i] > -1)
                {
                    distance12 = Math.Abs(ace12[i] - dTarget);
                    iRightBorder = i;
                }
                else if (iRightBorder < -1)
                {
                    iRightBorder = -99;
                }

                if (Math.Abs(der21[i] - dTarget) < distance21 && der21[i] > -1)
                {
                    distance21 = Math.Abs(der21[i] - dTarget);
                    iLeftBorder = i;
                }
                else if (iLeftBorder < -1)
                {
                    iLeftBorder = -99;
                }
            }
        }


        /// <summary>
        /// sets brush information in struct array
        /// </summary>
        /// <param name="iIndex"></param>
        /// <param name="bColorR"></param>
        /// <param name="bColorG"></param>
        /// <param name="bColorB"></param>
        /// <param name="dColorproporty"></param>
        private void SaveColorSliderInfo(int iIndex, byte bColorR, byte bColorG, byte bColorB, double dColorproporty)
        {
            // Sets the position of slot iIndex and every later slot up to 6 to -1; an iIndex of 7
            // or more skips the loop. The preset writes below run afterwards, so any slot a preset
            // defines is rewritten even if it was cleared here.
            for (int i = iIndex; i < 7; i++)
            {
                StructLineBrush[i].dproporty = -1;
            }
            // Picks the preset stops by iSelectedCombobox (0 to 4); any other value leaves only
            // the cleared positions. Preset 0 sets slot 0 alone and does not store the passed
            // colour or position.
            if (iSelectedCombobox == 0)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0.00;
            }
            // Each of presets 1 to 4 writes its own stops and then overwrites slot iIndex with the
            // passed colour and position. Example: preset 2 with iIndex 1 clears slots 1 to 6,
            // writes slots 0 to 2, then replaces slot 1, leaving slots 3 to 6 at -1.
            if (iSelectedCombobox == 1)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0.50;
                StructLineBrush[1].bColorR = 10;
                StructLineBrush[1].bColorG = 255;
                StructLineBrush[1].bColorB = 240;
                StructLineBrush[1].dproporty = 1.00;
                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
            if (iSelectedCombobox == 2)
            {
                StructLineBrush[0].bColorR = 100;
                StructLineBrush[0].bColorG = 25;
                StructLineBrush[0].bColorB = 255;
                StructLineBrush[0].dproporty = 0.00;
                StructLineBrush[1].bColorR = 235;
                StructLineBrush[1].bColorG = 70;
                StructLineBrush[1].bColorB = 0;
                StructLineBrush[1].dproporty = 0.28;
                StructLineBrush[2].bColorR = 80;
                StructLineBrush[2].bColorG = 25;
                StructLineBrush[2].bColorB = 255;
                StructLineBrush[2].dproporty = 1.00;
                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }

            if (iSelectedCombobox == 3)
            {
                StructLineBrush[0].bColorR = 10;
                StructLineBrush[0].bColorG = 10;
                StructLineBrush[0].bColorB = 240;
                StructLineBrush[0].dproporty = 0.00;
                StructLineBrush[1].bColorR = 235;
                StructLineBrush[1].bColorG = 10;
                StructLineBrush[1].bColorB = 210;
                StructLineBrush[1].dproporty = 0.26;
                StructLineBrush[2].bColorR = 235;
                StructLineBrush[2].bColorG = 200;
                StructLineBrush[2].bColorB = 100;
                StructLineBrush[2].dproporty = 0.48;
                StructLineBrush[3].bColorR = 70;
                StructLineBrush[3].bColorG = 25;
                StructLineBrush[3].bColorB = 255;
                StructLineBrush[3].dproporty = 1.00;
                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }

            // Seven stops spaced 0.17 apart from 0.00 to 0.85, with the last at 1.00. The first
            // and last stops share one colour, so both ends of the bar match.
            if (iSelectedCombobox == 4)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0.00;
                StructLineBrush[1].bColorR = 255;
                StructLineBrush[1].bColorG = 0;
                StructLineBrush[1].bColorB = 255;
                StructLineBrush[1].dproporty = 0.17;
                StructLineBrush[2].bColorR = 0;
                StructLineBrush[2].bColorG = 0;
                StructLineBrush[2].bColorB = 255;
                StructLineBrush[2].dproporty = 0.34;
                StructLineBrush[3].bColorR = 0;
                StructLineBrush[3].bColorG = 255;
                StructLineBrush[3].bColorB = 255;
                StructLineBrush[3].dproporty = 0.51;
                StructLineBrush[4].bColorR = 0;
                StructLineBrush[4].bColorG = 255;
                StructLineBrush[4].bColorB = 0;
                StructLineBrush[4].dproporty = 0.68;
                StructLineBrush[5].bColorR = 255;
                StructLineBrush[5].bColorG = 255;
                StructLineBrush[5].bColorB = 0;
                StructLineBrush[5].dproporty = 0.85;
                StructLineBrush[6].bColorR = 255;
                StructLineBrush[6].bColorG = 0;
                StructLineBrush[6].bColorB = 0;
                StructLineBrush[6].dproporty = 1.00;

                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
        }

        /// <summary>
        /// Rebuilds the wave gradient of the current preset from the wave colour buttons. Each
        /// button's left edge becomes a stop offset of (left + 10) / 140, and its solid background
        /// becomes the stop colour. The result fills both the slider's RectSlider and
        /// RectWaveComboboxitem, and because both share one brush object, later changes to its
        /// stops show in both places.
        /// </summary>
        private void LineBrushSlider()
        {
            // Every pass assigns a new empty brush to the one slot for iSelectedCombobox, so that
            // slot starts empty and its old stops are dropped, while other slots are untouched. If
            // the linearBrush array is empty, the slot is not replaced.
            for (int i = 0; i < this.linearBrush.Length; i++)
            {
                this.linearBrush[iSelectedCombobox] = new LinearGradientBrush();
            }

            // Seven slots, so the wave canvas can hold at most seven buttons before these arrays
            // overrun. When the canvas is empty, nothing below runs: the slot keeps its fresh
            // empty brush and both fills keep their old one.
            System.Windows.Media.Color[] sliderColor = new System.Windows.Media.Color[7];
            double[] sliderPoint = new double[7];

            // Wave Slider
            if (PatternWaveCanvas.Children.Count > 0)
            {
                // Reads button j of rbbtnColorBar for canvas child j, so the list order must match
                // the canvas children.
                for (int j = 0; j < PatternWaveCanvas.Children.Count; j++)
                {
                    sliderPoint[j] = Canvas.GetLeft(rbbtnColorBar[j]);
                    Brush brush = rbbtnColorBar[j].Background;
                    // A background that is not a SolidColorBrush leaves the default Color, whose
                    // R, G and B are 0, so that stop is drawn opaque black by FromRgb.
                    if (brush is System.Windows.Media.SolidColorBrush)
                    {
                        // The colour's text form converts back to the same Color; the alpha
                        // channel is dropped later, because the stop is built with FromRgb.
                        string st = ((SolidColorBrush)brush).Color.ToString();
                        sliderColor[j] = (System.Windows.Media.Color)ColorConverter.ConvertFromString(st);
                    }
                }

                // One case per count from 1 to 7, each adding stops for the first n buttons in
                // list order.
                switch (PatternWaveCanvas.Children.Count)
                {
                    // A single stop gives the whole bar that one colour, since there is nothing to
                    // blend it with.
                    case 1:
                        // Example: a button with a left of 60 gives a stop at (60 + 10) / 140 =
                        // 0.5, and a left of 130 reaches 1.0.
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        // As in the ripple method, rect is null if the template is not applied or
                        // lacks a Rectangle named RectSlider, and the fill assignment then throws.
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = this.linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = this.linearBrush[iSelectedCombobox];
                        break;
                    case 2:
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = this.linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = this.linearBrush[iSelectedCombobox];
                        break;
                    case 3:
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = this.linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = this.linearBrush[iSelectedCombobox];
                        break;
                    case 4:
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = this.linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = this.linearBrush[iSelectedCombobox];
                        break;
                    case 5:
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[4].R), Convert.ToByte(sliderColor[4].G), Convert.ToByte(sliderColor[4].B)), (sliderPoint[4] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = this.linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = this.linearBrush[iSelectedCombobox];
                        break;
                    case 6:
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[4].R), Convert.ToByte(sliderColor[4].G), Convert.ToByte(sliderColor[4].B)), (sliderPoint[4] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[5].R), Convert.ToByte(sliderColor[5].G), Convert.ToByte(sliderColor[5].B)), (sliderPoint[5] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = this.linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = this.linearBrush[iSelectedCombobox];
                        break;
                    case 7:
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[4].R), Convert.ToByte(sliderColor[4].G), Convert.ToByte(sliderColor[4].B)), (sliderPoint[4] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[5].R), Convert.ToByte(sliderColor[5].G), Convert.ToByte(sliderColor[5].B)), (sliderPoint[5] + 10) / 140));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(sliderColor[6].R), Convert.ToByte(sliderColor[6].G), Convert.ToByte(sliderColor[6].B)), (sliderPoint[6] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = this.linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = this.linearBrush[iSelectedCombobox];
                        break;
                }
            }
        }
        #endregion
    }
}
