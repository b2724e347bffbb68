/*
 * Builds and tracks the colour gradients shown on two slider bars, a Wave one and a Ripple one,
 * whose colour stops are buttons placed on a canvas. Each button's Canvas.Left is turned into a
 * gradient offset by adding a fixed amount and dividing by 169, and the button's colour becomes
 * the stop colour. The resulting LinearGradientBrush is painted into the "RectSlider" rectangle
 * found in the slider's template. While a button is dragged, the slide-limit methods find the
 * nearest neighbouring buttons on each side and store their indexes in the shared iLeftBorder and
 * iRightBorder fields. SaveColorSliderInfo keeps a parallel StructLineBrush table of colours and
 * proportions, seeded from the preset chosen by iSelectedCombobox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Runtime.CompilerServices;
using System.Management;
using Microsoft.Win32;

namespace ZALDENIX
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary> 濾鏡顏色
        /// 
        /// </summary>
        /// <param name="iSelected"></param>
        /// <param name="dAddPosition"></param>
        /// <param name="bColorR"></param>
        /// <param name="bColorG"></param>
        /// <param name="bColorB"></param>
        /// <param name="dCanvasDistance"></param>
        private void lineGradientBrush_Ripple(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            double dPosition = 0; //顏色所在位置
            double dLeftPosition; //left被改變後的位置

            // iSelected is 1-based and picks button iSelected-1; a value outside 1 to 7 matches no
            // branch, and the method then changes nothing. Stops are appended, never replaced, so
            // repeated calls pile up stops on the brush at iSelectedCombobox_Ripple.
            if (iSelected == 1)
            {
                dLeftPosition = Canvas.GetLeft(rbbtnColorBar_Ripple[0]);
                // Buttons 1 and 2 add 24 (16 + 8) before dividing by 169, while the other buttons
                // add 16. For example, a left of 50 gives 74/169 ≈ 0.438 here but 66/169 ≈ 0.391
                // for button 3. The offset is not clamped, so a left above 145 here gives an
                // offset above 1.
                dPosition = (dLeftPosition + 16 + 8) / 169;
                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));

                // FindName returns null when the template has not been applied or has no element
                // named RectSlider, and the next line would then throw, so this must run after the
                // slider's template is loaded.
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];

                // Only the first button also records its colour in StructLineBrush, at the slot
                // given by the count field. SaveColorSliderInfo picks its preset by
                // iSelectedCombobox, not by iSelectedCombobox_Ripple.
                this.SaveColorSliderInfo(count, bColorR, bColorG, bColorB, dPosition);
            }
            if (iSelected == 2)
            {
                dLeftPosition = Canvas.GetLeft(rbbtnColorBar_Ripple[1]);
                dPosition = (dLeftPosition + 16 + 8) /169;
                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));

                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }
            // Branches 3 to 7 differ from branches 1 and 2 only in the offset formula and in not
            // calling SaveColorSliderInfo.
            if (iSelected == 3)
            {
                dLeftPosition = Canvas.GetLeft(rbbtnColorBar_Ripple[2]);
                dPosition = (dLeftPosition + 16) /169;
                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));

                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }
            if (iSelected == 4)
            {
                dLeftPosition = Canvas.GetLeft(rbbtnColorBar_Ripple[3]);
                dPosition = (dLeftPosition + 16) / 169;
                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));

                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }
            if (iSelected == 5)
            {
                dLeftPosition = Canvas.GetLeft(rbbtnColorBar_Ripple[4]);
                dPosition = (dLeftPosition + 16) / 169;
                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));

                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }
            if (iSelected == 6)
            {
                dLeftPosition = Canvas.GetLeft(rbbtnColorBar_Ripple[5]);
                dPosition = (dLeftPosition + 16) / 169;
                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));

                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }
            if (iSelected == 7)
            {
                dLeftPosition = Canvas.GetLeft(rbbtnColorBar_Ripple[6]);
                dPosition = (dLeftPosition + 16) / 169;
                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dPosition));

                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }
        }

        /// <summary>
        /// Among the Wave colour buttons, finds the nearest one strictly right of dTarget and the
        /// nearest one at or left of it, and stores their indexes in iRightBorder and iLeftBorder;
        /// -99 means no button on that side. The button given by the 1-based iRadioSelected is
        /// excluded from the left side. Example: buttons at 20, 50, 90 and 130, dTarget 60,
        /// iRadioSelected 2. The left candidate is 20, because 50 is removed; the right candidates
        /// are 90 and 130. The result is iLeftBorder 0 and iRightBorder 2.
        /// </summary>
        private void slideLimit(double dTarget, int iRadioSelected)
        {
            m_bMoveFlag = true;

            // -99 marks an empty slot. The search below skips any value not above -1, so a button
            // whose left is -1 or less is never picked as a border either.
            double[] dPosition_FirstBig = new double[7] { -99, -99, -99, -99,-99, -99, -99 };
            double[] dPosition_FirstSmall = new double[7] { -99, -99, -99, -99,-99, -99, -99 };

            // -2 means "not searched yet". The search turns it into -99 when an index fails to
            // beat the best so far, and a later hit overwrites it with that index.
            this.iLeftBorder = -2;
            this.iRightBorder = -2;

            double dCompareLeft_Right , dCompareLeft_Left;

            // The loop runs over the canvas child count but reads rbbtnColorBar by the same index.
            // The list must therefore have at least as many entries as the canvas has children,
            // and no more than seven children fit the arrays. A button exactly at dTarget counts
            // as a left one.
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                if (Canvas.GetLeft(rbbtnColorBar[i]) > dTarget) 
                {
                    dPosition_FirstBig[i]= Canvas.GetLeft(rbbtnColorBar[i]);//右
                }
                else 
                {
                    dPosition_FirstSmall[i] = Canvas.GetLeft(rbbtnColorBar[i]);//左
                }
            }
            
            // The dragged button is dropped from the left-hand candidates only. If it lies right
            // of dTarget, it stays in dPosition_FirstBig and can be chosen as the right border.
            if (iRadioSelected == 1)
                dPosition_FirstSmall[0] =-99;

            if (iRadioSelected == 2)
                dPosition_FirstSmall[1] = -99;
                
            if (iRadioSelected == 3)
                dPosition_FirstSmall[2] = -99;

            if (iRadioSelected == 4)
                dPosition_FirstSmall[3] = -99;
                
            if (iRadioSelected == 5)
                dPosition_FirstSmall[4]=-99;

            if (iRadioSelected == 6)
                dPosition_FirstSmall[5] = -99;
                
            if (iRadioSelected == 7)
                dPosition_FirstSmall[6] = -99;

            // The starting best distance is 169, so only buttons closer than 169 to dTarget can
            // become a border.
            dCompareLeft_Right = 169;
            dCompareLeft_Left = 169;

            // Only the entry at index 7 is removed, and only once. The loop below reads both
            // arrays by index up to the list count.
            if (rbbtnColorBar.Count>7)
                rbbtnColorBar.RemoveAt(7);

            for (int j = 0; j < rbbtnColorBar.Count; j++) 
            {
                // The strict < keeps the lower index when two buttons are at the same distance.
                if (Math.Abs(dPosition_FirstBig[j] - dTarget) < dCompareLeft_Right && dPosition_FirstBig[j]>-1)
                { 
                    dCompareLeft_Right = Math.Abs(dPosition_FirstBig[j] - dTarget); 
                    iRightBorder = j; 
                }
                else if (iRightBorder < -1) 
                {
                    iRightBorder = -99; 
                }
                    
                // Left candidates include a button sitting exactly on dTarget, at distance 0, so
                // such a button always wins the left side unless it is the excluded one.
                if (Math.Abs(dPosition_FirstSmall[j] - dTarget) < dCompareLeft_Left &&dPosition_FirstSmall[j] >-1)
                { 
                    dCompareLeft_Left= Math.Abs(dPosition_FirstSmall[j] - dTarget); 
                    iLeftBorder = j; 
                }
                else if (iLeftBorder < -1) 
                {
                    iLeftBorder = -99; 
                }             
            }
        }

        /// <summary>
        /// Runs the same search as slideLimit, but over PatternRippleCanvas and
        /// rbbtnColorBar_Ripple. It writes the same iLeftBorder, iRightBorder and m_bMoveFlag
        /// fields, so those hold the result of whichever of the two ran last.
        /// </summary>
        private void slideLimit_Ripple(double dTarget, int iRadioSelected)
        {
            m_bMoveFlag = true;

            double[] dPosition_FirstBig = new double[7] { -99, -99, -99, -99, -99, -99, -99 };
            double[] dPosition_FirstSmall = new double[7] { -99, -99, -99, -99, -99, -99, -99 };

            this.iLeftBorder = -2;
            this.iRightBorder = -2;

            double dCompareLeft_Right, dCompareLeft_Left;

            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                if (Canvas.GetLeft(rbbtnColorBar_Ripple[i]) > dTarget)
                {
                    dPosition_FirstBig[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);//右
                }
                else
                {
                    dPosition_FirstSmall[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);//左
                }
            }

            if (iRadioSelected == 1)
                dPosition_FirstSmall[0] = -99;

            if (iRadioSelected == 2)
                dPosition_FirstSmall[1] = -99;

            if (iRadioSelected == 3)
                dPosition_FirstSmall[2] = -99;

            if (iRadioSelected == 4)
                dPosition_FirstSmall[3] = -99;

            if (iRadioSelected == 5)
                dPosition_FirstSmall[4] = -99;

            if (iRadioSelected == 6)
                dPosition_FirstSmall[5] = -99;

            if (iRadioSelected == 7)
                dPosition_FirstSmall[6] = -99;

            dCompareLeft_Right = 169;
            dCompareLeft_Left = 169;

            if (rbbtnColorBar_Ripple.Count > 7)
                rbbtnColorBar_Ripple.RemoveAt(7);

            for (int j = 0; j < rbbtnColorBar_Ripple.Count; j++)
            {
                if (Math.Abs(dPosition_FirstBig[j] - dTarget) < dCompareLeft_Right && dPosition_FirstBig[j] > -1)
                {
                    dCompareLeft_Right = Math.Abs(dPosition_FirstBig[j] - dTarget);
                    iRightBorder = j;
                }
                else if (iRightBorder < -1)
                {
                    iRightBorder = -99;
                }

                if (Math.Abs(dPosition_FirstSmall[j] - dTarget) < dCompareLeft_Left && dPosition_FirstSmall[j] > -1)
                {
                    dCompareLeft_Left = Math.Abs(dPosition_FirstSmall[j] - dTarget);
                    iLeftBorder = j;
                }
                else if (iLeftBorder < -1)
                {
                    iLeftBorder = -99;
                }
            }
        }

        /// <summary>
        /// Resets the proportion of entries iIndex to 6 to -1, writes the preset stops for the
        /// current iSelectedCombobox (0 to 4), then overwrites entry iIndex with the given colour
        /// and proportion. Entries below iIndex that the preset does not cover keep their earlier
        /// values. Example: with preset 2 and iIndex 1, entries 1 to 6 become -1 and entries 0 to 2
        /// get the preset, so entry 2 is back at proportion 1. Entry 1 then takes the new colour,
        /// and entries 3 to 6 stay at -1.
        /// </summary>
        private void SaveColorSliderInfo(int iIndex,byte bColorR,byte bColorG,byte bColorB,double dColorproporty)
        { 
            for(int i = iIndex;i<7;i++)
            {
                StructLineBrush[i].dproporty = -1;
            }
            
            // Preset 0 writes only entry 0 and ignores the passed colour and proportion. With
            // iIndex 0, entry 0 ends as red at proportion 0; with a higher iIndex, that entry
            // stays at -1. A selection outside 0 to 4 leaves only the reset.
            if (iSelectedCombobox == 0)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0;
            }      
            // Presets 1 to 3 write two, three and four entries; each then lets the caller's colour
            // replace entry iIndex, even when iIndex points at a preset stop.
            if (iSelectedCombobox == 1)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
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
            // Preset 4 fills all seven entries, so the earlier reset has no lasting effect here,
            // and afterwards only entry iIndex differs from the preset.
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
        /// Rebuilds the Wave gradient from the current Wave buttons. It reads each button's left
        /// and solid background colour, adds one stop per button at (left + 10) / 169, and assigns
        /// the brush to the slider's RectSlider and to RectWaveComboboxitem. For example, a button
        /// at left 30 gives the offset 40/169 ≈ 0.237.
        /// </summary>
        private void LineBrushSlider()
        {
            // Every pass assigns the same slot, linearBrush[iSelectedCombobox], so after the loop
            // that slot holds one new empty brush and the other slots are unchanged.
            for (int k = 0; k < linearBrush.Length; k++) 
            {
                this.linearBrush[iSelectedCombobox] = new LinearGradientBrush();
            }

            // Both arrays hold seven slots, one per possible colour button, and are filled by
            // canvas child index.
            Color[] cColor = new Color[7];
            double[] dPosition = new double[7]; 
            
            Color c;
            
            // With no children, the new brush stays empty and is assigned to neither rectangle, so
            // both keep their previous fill.
            if (PatternWaveCanvas.Children.Count >0)
            {
                // More than seven children would overrun the seven-slot arrays. The positions are
                // read from rbbtnColorBar by child index, so that list must be at least as long as
                // the child count.
                for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
                {
                    dPosition[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    var b = rbbtnColorBar[i].Background;
                    // A button with a non-solid background leaves its slot at default(Color), with
                    // all channels zero. That gives a black stop, because FromRgb below sets full
                    // alpha.
                    if (b is SolidColorBrush)
                    {
                        // The colour is round-tripped through its "#AARRGGBB" text and
                        // ColorConverter. Only R, G and B are used below, so the stop is opaque
                        // whatever alpha the background had.
                        var cs = @"" + ((SolidColorBrush)b).Color.ToString() + "";
                        cColor[i] = (Color)ColorConverter.ConvertFromString(cs);
                    }
                }
                // Each case adds stops for buttons 0 to count-1 in index order; the cases differ
                // only in how many stops they add. A count above seven reaches default and adds
                // nothing.
                switch(PatternWaveCanvas.Children.Count)
                {
                    case 1:
                        // Convert.ToByte returns each byte channel unchanged. The Wave offset adds
                        // 10 before dividing by 169, unlike the 16 or 24 used for Ripple stops.
                        c =Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[0]+10)/169));
                        // As on the Ripple side, FindName needs the slider template applied, or
                        // rect is null and the next line throws.
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        // The same brush instance fills both shapes, so any later change to its
                        // stops shows in the slider and in the combo box item alike.
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 2:
                        c = Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[0] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[1].R), Convert.ToByte(cColor[1].G), Convert.ToByte(cColor[1].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[1] + 10) / 169));
      
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 3:
                        c = Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[0] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[1].R), Convert.ToByte(cColor[1].G), Convert.ToByte(cColor[1].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[1] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[2].R), Convert.ToByte(cColor[2].G), Convert.ToByte(cColor[2].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[2] + 10) / 169));


                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 4:
                        c = Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[0] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[1].R), Convert.ToByte(cColor[1].G), Convert.ToByte(cColor[1].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[1] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[2].R), Convert.ToByte(cColor[2].G), Convert.ToByte(cColor[2].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[2] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[3].R), Convert.ToByte(cColor[3].G), Convert.ToByte(cColor[3].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[3] + 10) / 169));
      
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 5:
                        c = Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[0] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[1].R), Convert.ToByte(cColor[1].G), Convert.ToByte(cColor[1].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[1] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[2].R), Convert.ToByte(cColor[2].G), Convert.ToByte(cColor[2].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[2] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[3].R), Convert.ToByte(cColor[3].G), Convert.ToByte(cColor[3].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[3] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[4].R), Convert.ToByte(cColor[4].G), Convert.ToByte(cColor[4].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[4] + 10) / 169));

                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                         break;
                    case 6:
                        c = Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[0] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[1].R), Convert.ToByte(cColor[1].G), Convert.ToByte(cColor[1].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[1] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[2].R), Convert.ToByte(cColor[2].G), Convert.ToByte(cColor[2].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[2] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[3].R), Convert.ToByte(cColor[3].G), Convert.ToByte(cColor[3].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[3] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[4].R), Convert.ToByte(cColor[4].G), Convert.ToByte(cColor[4].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[4] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[5].R), Convert.ToByte(cColor[5].G), Convert.ToByte(cColor[5].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[5] + 10) / 169));
        
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 7:
                        c = Color.FromRgb(Convert.ToByte(cColor[0].R), Convert.ToByte(cColor[0].G), Convert.ToByte(cColor[0].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[0] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[1].R), Convert.ToByte(cColor[1].G), Convert.ToByte(cColor[1].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[1] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[2].R), Convert.ToByte(cColor[2].G), Convert.ToByte(cColor[2].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[2] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[3].R), Convert.ToByte(cColor[3].G), Convert.ToByte(cColor[3].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[3] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[4].R), Convert.ToByte(cColor[4].G), Convert.ToByte(cColor[4].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[4] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[5].R), Convert.ToByte(cColor[5].G), Convert.ToByte(cColor[5].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[5] + 10) / 169));
                        c = Color.FromRgb(Convert.ToByte(cColor[6].R), Convert.ToByte(cColor[6].G), Convert.ToByte(cColor[6].B));
                        this.linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(c, (dPosition[6] + 10) / 169));
       
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    default:
                        break;
                }
            }

        }

    }
}
