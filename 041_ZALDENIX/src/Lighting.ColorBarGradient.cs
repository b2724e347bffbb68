/*
 * Builds and maintains the gradient colour bars of the Lighting control for two patterns, Wave and
 * Ripple. Each colour stop is a draggable RadioButton handle on PatternWaveCanvas or
 * PatternRippleCanvas. A handle's Canvas.Left, plus a fixed pixel offset and divided by 169,
 * becomes a gradient offset, and the resulting LinearGradientBrush is painted onto the
 * "RectSlider" part of the matching slider's template. lineGradientBrush_Ripple adds one stop for
 * a newly coloured Ripple handle, and for the first handle it records preset and chosen colours in
 * StructLineBrush through SaveColorSliderInfo. While a handle is dragged, slideLimit and
 * slideLimit_Ripple find the nearest handle on each side and leave their indices in the shared
 * fields iLeftBorder and iRightBorder, and LineBrushSlider rebuilds the whole Wave brush from the
 * handles' current positions and colours. The shared fields iSelectedCombobox and
 * iSelectedRadiobtn choose which brush, preset and handle are affected.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ZALDENIX
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// iSelected is the 1-based handle number, so its handle is rbbtnColorBar_Ripple[iSelected
        /// - 1], and values outside 1 to 7 change nothing. The stop is appended to the stops
        /// already in linearBrush_Ripple[iSelectedCombobox] rather than replacing them, so calling
        /// twice for the same handle leaves two stops on the brush.
        /// </summary>
        private void lineGradientBrush_Ripple(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance) //按下ColorPicker確定後 增加漸層顏色
        {
            // Gradient offset for the new stop, taken from the handle's Canvas.Left plus a pixel
            // offset, divided by 169.
            double colorProportY = 0;

            if (iSelected == 1)
            {
                // The first two handles add 16 + 8 before dividing: Canvas.Left 60 gives (60 + 24)
                // / 169 ≈ 0.497, and Canvas.Left 145 gives exactly 1.0.
                colorProportY = (Canvas.GetLeft(rbbtnColorBar_Ripple[0]) + 16 + 8) / 169;
                linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), colorProportY));
                // RectSlider is looked up in the slider's control template on every call; the
                // template must already be applied, otherwise the as-cast yields null and setting
                // Fill throws.
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                // Only the first handle records its colour in StructLineBrush; the shared field
                // count picks the slot from which later entries are cleared and where this colour
                // is stored.
                SaveColorSliderInfo(count, bColorR, bColorG, bColorB, colorProportY);
            }
            if (iSelected == 2)
            {
                colorProportY = (Canvas.GetLeft(rbbtnColorBar_Ripple[1]) + 16 + 8) / 169;
                linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), colorProportY));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox];
            }
            if (iSelected == 3)
            {
                // Handles 3 to 7 add only 16: Canvas.Left 60 gives 76 / 169 ≈ 0.450, and
                // Canvas.Left 153 maps to 1.0. These branches do not call SaveColorSliderInfo.
                colorProportY = (Canvas.GetLeft(rbbtnColorBar_Ripple[2]) + 16) / 169;
                linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), colorProportY));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox];
            }
            if (iSelected == 4)
            {
                colorProportY = (Canvas.GetLeft(rbbtnColorBar_Ripple[3]) + 16) / 169;
                linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), colorProportY));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox];
            }
            if (iSelected == 5)
            {
                colorProportY = (Canvas.GetLeft(rbbtnColorBar_Ripple[4]) + 16) / 169;
                linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), colorProportY));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox];
            }
            if (iSelected == 6)
            {
                colorProportY = (Canvas.GetLeft(rbbtnColorBar_Ripple[5]) + 16) / 169;
                linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), colorProportY));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox];
            }
            if (iSelected == 7)
            {
                colorProportY = (Canvas.GetLeft(rbbtnColorBar_Ripple[6]) + 16) / 169;
                linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), colorProportY));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox];
            }
        }

        /// <summary>
        /// Finds, among the Wave handles, the nearest one right of dTarget and the nearest one left
        /// of it, and stores their list indices in iLeftBorder and iRightBorder. Each result is an
        /// index from 0 to 6, -99 when the scan ran but found nothing on that side, or -2 when the
        /// scan did not run because rbbtnColorBar is empty or iSelectedRadiobtn is 0.
        /// iRadioSelected is the 1-based number of the dragged handle.
        /// </summary>
        private void slideLimit(double dTarget, int iRadioSelected)
        {
            // Raised on every call before any checks; this method never clears it.
            m_bMoveFlag = true;
            // -99 marks a slot with no position on that side; the later tests reject it with > -1,
            // so a handle whose Canvas.Left is -1 or less is skipped the same way. Both arrays
            // have seven slots, one per handle.
            double[] iLeft = { -99, -99, -99, -99, -99, -99, -99 };
            double[] iRight = { -99, -99, -99, -99, -99, -99, -99 };
            // -2 means not yet decided; the first candidate that fails the test turns it into -99.
            iLeftBorder = -2;
            iRightBorder = -2;
            // Handles strictly right of dTarget go into iRight, and those at or left of it go into
            // iLeft. The loop bound is the canvas child count but positions come from
            // rbbtnColorBar, so the two must correspond one to one.
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                if (Canvas.GetLeft(rbbtnColorBar[i]) > dTarget)
                {
                    iRight[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                }
                else
                {
                    iLeft[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                }
            }

            // If the dragged handle lies at or left of dTarget it landed in iLeft; clearing its
            // slot stops it from being picked as its own left neighbour.
            if (iRadioSelected == 1)
            {
                iLeft[0] = -99;
            }
            if (iRadioSelected == 2)
            {
                iLeft[1] = -99;
            }
            if (iRadioSelected == 3)
            {
                iLeft[2] = -99;
            }
            if (iRadioSelected == 4)
            {
                iLeft[3] = -99;
            }
            if (iRadioSelected == 5)
            {
                iLeft[4] = -99;
            }
            if (iRadioSelected == 6)
            {
                iLeft[5] = -99;
            }
            if (iRadioSelected == 7)
            {
                iLeft[6] = -99;
            }

            // Starting best distance; a neighbour 169 or more pixels away is never chosen.
            double dRightMinDistance = 169;
            double dLeftMinDistance = 169;

            // Drops the entry at index 7 so the list fits the seven-slot arrays; only one entry is
            // removed per call.
            if (rbbtnColorBar.Count > 7)
            {
                rbbtnColorBar.RemoveAt(7);
            }

            // Example: handles at 0, 50 and 100, dTarget 50, iRadioSelected 2. The split gives
            // iLeft {0, 50, -99} and iRight {-99, -99, 100}, and clearing slot 1 leaves iLeft {0,
            // -99, -99}. Index 0 sets iLeftBorder to 0 at distance 50 and turns iRightBorder from
            // -2 to -99, and index 2 then sets iRightBorder to 2. Ties keep the lower index
            // because the comparison is strict.
            for (int i = 0; i < rbbtnColorBar.Count; i++)
            {
                // The gate reads the shared field iSelectedRadiobtn, not the iRadioSelected
                // parameter; while it is 0 both borders stay -2.
                if (iSelectedRadiobtn != 0)
                {
                    // Once a real index is stored, the else branch no longer touches it; until
                    // then the value goes from -2 to -99.
                    if (Math.Abs(iRight[i] - dTarget) < dRightMinDistance && iRight[i] > -1)
                    {
                        dRightMinDistance = Math.Abs(iRight[i] - dTarget);
                        iRightBorder = i;
                    }
                    else if (iRightBorder < -1)
                        iRightBorder = -99;

                    if (Math.Abs(iLeft[i] - dTarget) < dLeftMinDistance && iLeft[i] > -1)
                    {
                        dLeftMinDistance = Math.Abs(iLeft[i] - dTarget);
                        iLeftBorder = i;
                    }
                    else if (iLeftBorder < -1)
                        iLeftBorder = -99;
                }
            }
        }

        /// <summary>
        /// Runs the same nearest-neighbour search as slideLimit over the Ripple handles in
        /// PatternRippleCanvas and rbbtnColorBar_Ripple. It writes the same shared fields
        /// iLeftBorder, iRightBorder and m_bMoveFlag, so whichever of the two methods ran last
        /// decides their values.
        /// </summary>
        private void slideLimit_Ripple(double dTarget, int iRadioSelected)
        {
            m_bMoveFlag = true;
            double[] iLeft = { -99, -99, -99, -99, -99, -99, -99 };
            double[] iRight = { -99, -99, -99, -99, -99, -99, -99 };
            iLeftBorder = -2;
            iRightBorder = -2;
            // A handle goes to the right when it is strictly greater than dTarget, otherwise to
            // the left; positions come from rbbtnColorBar_Ripple by canvas child index.
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                if (Canvas.GetLeft(rbbtnColorBar_Ripple[i]) > dTarget)
                {
                    iRight[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                }
                else
                {
                    iLeft[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                }
            }

            // Clears the dragged handle's left slot so it cannot be its own neighbour.
            if (iRadioSelected == 1)
            {
                iLeft[0] = -99;
            }
            if (iRadioSelected == 2)
            {
                iLeft[1] = -99;
            }
            if (iRadioSelected == 3)
            {
                iLeft[2] = -99;
            }
            if (iRadioSelected == 4)
            {
                iLeft[3] = -99;
            }
            if (iRadioSelected == 5)
            {
                iLeft[4] = -99;
            }
            if (iRadioSelected == 6)
            {
                iLeft[5] = -99;
            }
            if (iRadioSelected == 7)
            {
                iLeft[6] = -99;
            }

            double dRightMinDistance = 169;
            double dLeftMinDistance = 169;

            // Removes the single entry at index 7, matching the seven-slot arrays.
            if (rbbtnColorBar_Ripple.Count > 7)
            {
                rbbtnColorBar_Ripple.RemoveAt(7);
            }

            for (int i = 0; i < rbbtnColorBar_Ripple.Count; i++)
            {
                // Also gated by the shared iSelectedRadiobtn. The nearest handle under 169 pixels
                // away wins, ties go to the lower index, and the result is -99 if no handle
                // qualifies.
                if (iSelectedRadiobtn != 0)
                {
                    if (Math.Abs(iRight[i] - dTarget) < dRightMinDistance && iRight[i] > -1)
                    {
                        dRightMinDistance = Math.Abs(iRight[i] - dTarget);
                        iRightBorder = i;
                    }
                    else if (iRightBorder < -1)
                        iRightBorder = -99;

                    if (Math.Abs(iLeft[i] - dTarget) < dLeftMinDistance && iLeft[i] > -1)
                    {
                        dLeftMinDistance = Math.Abs(iLeft[i] - dTarget);
                        iLeftBorder = i;
                    }
                    else if (iLeftBorder < -1)
                        iLeftBorder = -99;
                }
            }
        }

        /// <summary>
        /// Writes the fixed stops of the preset chosen by iSelectedCombobox into StructLineBrush,
        /// then stores the given colour and proportion in slot iIndex. Slots iIndex to 6 are first
        /// marked unused with dproporty -1, and preset stops written afterwards restore their own
        /// proportions, so a slot stays at -1 only if it is at or past iIndex and beyond the
        /// preset. Example: preset 2 with iIndex 1 clears slots 1-6, rewrites slots 0-2, then
        /// replaces slot 1, leaving slots 3-6 at -1.
        /// </summary>
        private void SaveColorSliderInfo(int iIndex, byte bColorR, byte bColorG, byte bColorB, double dColorproporty)
        {
            // With iIndex 7 or more this loop does nothing.
            for (int i = iIndex; i < 7; i++)
            {
                StructLineBrush[i].dproporty = -1;
            }

            // Preset 0 writes one stop in slot 0 and never stores the passed colour or proportion;
            // an iSelectedCombobox outside 0 to 4 only gets the -1 reset above.
            if (iSelectedCombobox == 0)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0;
            }
            // Presets 1 to 4 write their fixed stops and then overwrite slot iIndex: an iIndex
            // inside the preset replaces one of its stops, and one past it fills a slot after the
            // preset's stop at proportion 1.
            if (iSelectedCombobox == 1)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                // In this preset the first stop sits at 0.5 rather than 0.
                StructLineBrush[0].dproporty = 0.5;

                StructLineBrush[1].bColorR = 10;
                StructLineBrush[1].bColorG = 255;
                StructLineBrush[1].bColorB = 240;
                StructLineBrush[1].dproporty = 1;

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
                StructLineBrush[0].dproporty = 0;

                StructLineBrush[1].bColorR = 235;
                StructLineBrush[1].bColorG = 70;
                StructLineBrush[1].bColorB = 0;
                StructLineBrush[1].dproporty = 0.28;

                StructLineBrush[2].bColorR = 80;
                StructLineBrush[2].bColorG = 25;
                StructLineBrush[2].bColorB = 255;
                StructLineBrush[2].dproporty = 1;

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
                StructLineBrush[0].dproporty = 0;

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
                StructLineBrush[3].dproporty = 1;

                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
            // Preset 4 writes all seven slots, at 0, 0.17, 0.34, 0.51, 0.68, 0.85 and 1, which
            // undoes the -1 reset entirely, so only slot iIndex differs from the preset.
            if (iSelectedCombobox == 4)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0;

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
                StructLineBrush[6].dproporty = 1;

                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
        }

        /// <summary>
        /// Rebuilds the Wave gradient from scratch by reading each handle's position and colour and
        /// adding one stop per handle, in list order, at (Canvas.Left + 10) / 169. The finished
        /// brush is shown both on the Wave slider's RectSlider part and on RectWaveComboboxitem.
        /// With no handles the new brush stays empty and neither fill is reassigned.
        /// </summary>
        private void LineBrushSlider() //依照各顏色Copy自己加入的滑動式RadioButton位置，做出gradient顏色漸層
        {
            // Each pass assigns the entry at iSelectedCombobox, so the result is one fresh empty
            // brush for the selected preset, while the other entries keep their stops.
            for (int i = 0; i < linearBrush.Length; i++)
            {
                linearBrush[iSelectedCombobox] = new LinearGradientBrush();
            }

            // Seven slots, one per handle, indexed the same way as the canvas children.
            Color[] CopyControlColor = new Color[7];
            double[] CopyControlPosition = new double[7];

            // Canvas child i is read through rbbtnColorBar[i], so that list must hold at least as
            // many entries as the canvas has children.
            if (PatternWaveCanvas.Children.Count > 0) //若有滑動式RadioButton
            {
                for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
                {
                    //Get Position
                    CopyControlPosition[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    //Get Color
                    SolidColorBrush cb1 = rbbtnColorBar[i].Background as SolidColorBrush;
                    // A background that is not a SolidColorBrush leaves the slot at the default
                    // Color value, and the stop for that handle uses it.
                    if (cb1 != null)
                    {
                        // The colour goes to its string form and back through ColorConverter,
                        // which yields the same ARGB value.
                        string controlcolor = cb1.Color.ToString();
                        CopyControlColor[i] = (Color)System.Windows.Media.ColorConverter.ConvertFromString(controlcolor);
                    }
                }
                // Only counts 1 to 7 have a case; each case adds the first n stops for n handles.
                switch (PatternWaveCanvas.Children.Count)
                {
                    case 1:
                        // Example: a handle at Canvas.Left 50 gives offset 60 / 169 ≈ 0.355, and
                        // one at 159 gives exactly 1.0. Color.FromRgb keeps only R, G and B, so
                        // the stop is opaque whatever the handle's alpha.
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[0].R), Convert.ToByte(CopyControlColor[0].G), Convert.ToByte(CopyControlColor[0].B)), (CopyControlPosition[0] + 10) / 169)); //產生顏色
                        // The template lookup needs the slider's template to be applied; if the
                        // part is missing, rect is null and the Fill assignment throws.
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        // The same brush instance also fills RectWaveComboboxitem, so the combobox
                        // entry shows the same gradient as the slider.
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];

                        return;
                    case 2:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[0].R), Convert.ToByte(CopyControlColor[0].G), Convert.ToByte(CopyControlColor[0].B)), (CopyControlPosition[0] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[1].R), Convert.ToByte(CopyControlColor[1].G), Convert.ToByte(CopyControlColor[1].B)), (CopyControlPosition[1] + 10) / 169)); //產生顏色
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];

                        return;
                    case 3:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[0].R), Convert.ToByte(CopyControlColor[0].G), Convert.ToByte(CopyControlColor[0].B)), (CopyControlPosition[0] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[1].R), Convert.ToByte(CopyControlColor[1].G), Convert.ToByte(CopyControlColor[1].B)), (CopyControlPosition[1] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[2].R), Convert.ToByte(CopyControlColor[2].G), Convert.ToByte(CopyControlColor[2].B)), (CopyControlPosition[2] + 10) / 169)); //產生顏色
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];

                        return;
                    case 4:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[0].R), Convert.ToByte(CopyControlColor[0].G), Convert.ToByte(CopyControlColor[0].B)), (CopyControlPosition[0] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[1].R), Convert.ToByte(CopyControlColor[1].G), Convert.ToByte(CopyControlColor[1].B)), (CopyControlPosition[1] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[2].R), Convert.ToByte(CopyControlColor[2].G), Convert.ToByte(CopyControlColor[2].B)), (CopyControlPosition[2] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[3].R), Convert.ToByte(CopyControlColor[3].G), Convert.ToByte(CopyControlColor[3].B)), (CopyControlPosition[3] + 10) / 169)); //產生顏色
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];

                        return;
                    case 5:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[0].R), Convert.ToByte(CopyControlColor[0].G), Convert.ToByte(CopyControlColor[0].B)), (CopyControlPosition[0] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[1].R), Convert.ToByte(CopyControlColor[1].G), Convert.ToByte(CopyControlColor[1].B)), (CopyControlPosition[1] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[2].R), Convert.ToByte(CopyControlColor[2].G), Convert.ToByte(CopyControlColor[2].B)), (CopyControlPosition[2] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[3].R), Convert.ToByte(CopyControlColor[3].G), Convert.ToByte(CopyControlColor[3].B)), (CopyControlPosition[3] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[4].R), Convert.ToByte(CopyControlColor[4].G), Convert.ToByte(CopyControlColor[4].B)), (CopyControlPosition[4] + 10) / 169)); //產生顏色
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];

                        return;
                    case 6:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[0].R), Convert.ToByte(CopyControlColor[0].G), Convert.ToByte(CopyControlColor[0].B)), (CopyControlPosition[0] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[1].R), Convert.ToByte(CopyControlColor[1].G), Convert.ToByte(CopyControlColor[1].B)), (CopyControlPosition[1] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[2].R), Convert.ToByte(CopyControlColor[2].G), Convert.ToByte(CopyControlColor[2].B)), (CopyControlPosition[2] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[3].R), Convert.ToByte(CopyControlColor[3].G), Convert.ToByte(CopyControlColor[3].B)), (CopyControlPosition[3] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[4].R), Convert.ToByte(CopyControlColor[4].G), Convert.ToByte(CopyControlColor[4].B)), (CopyControlPosition[4] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[5].R), Convert.ToByte(CopyControlColor[5].G), Convert.ToByte(CopyControlColor[5].B)), (CopyControlPosition[5] + 10) / 169)); //產生顏色
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];

                        return;
                    case 7:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[0].R), Convert.ToByte(CopyControlColor[0].G), Convert.ToByte(CopyControlColor[0].B)), (CopyControlPosition[0] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[1].R), Convert.ToByte(CopyControlColor[1].G), Convert.ToByte(CopyControlColor[1].B)), (CopyControlPosition[1] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[2].R), Convert.ToByte(CopyControlColor[2].G), Convert.ToByte(CopyControlColor[2].B)), (CopyControlPosition[2] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[3].R), Convert.ToByte(CopyControlColor[3].G), Convert.ToByte(CopyControlColor[3].B)), (CopyControlPosition[3] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[4].R), Convert.ToByte(CopyControlColor[4].G), Convert.ToByte(CopyControlColor[4].B)), (CopyControlPosition[4] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[5].R), Convert.ToByte(CopyControlColor[5].G), Convert.ToByte(CopyControlColor[5].B)), (CopyControlPosition[5] + 10) / 169)); //產生顏色
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(
                                Convert.ToByte(CopyControlColor[6].R), Convert.ToByte(CopyControlColor[6].G), Convert.ToByte(CopyControlColor[6].B)), (CopyControlPosition[6] + 10) / 169)); //產生顏色
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];

                        // Seven is the most handles the copy arrays hold, so this is the largest
                        // case.
                        break;
                }
            }
        }
    }
}
