/*
 * Turns the positions and colors of up to seven draggable color thumbs into gradient stops on a
 * LinearGradientBrush, for two editors: a Wave bar laid out on PatternWaveCanvas and a Ripple bar
 * laid out on PatternRippleCanvas. Each thumb's Canvas left is divided by 140 to give a 0 to 1
 * offset, and the finished brush fills the "RectSlider" rectangle in the slider's template.
 * slideLimit and slideLimit_Ripple find the nearest thumb on each side of a drag target and store
 * their indexes in the shared fields iLeftBorder and iRightBorder. SaveColorSliderInfo writes
 * preset stops into StructLineBrush for the selected gradient, indexed by iSelectedCombobox, and
 * then stores the caller's color and offset at one index.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Xml.Serialization; 

namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        #region Color Slider Brush
        /// <summary>
        /// Adds one gradient stop to the Ripple brush of the selected gradient, for the thumb
        /// numbered iSelected (1 to 7, mapped to rbbtnColorBar_Ripple index iSelected - 1). Any
        /// other iSelected value adds nothing. Each call adds a stop and does not clear the brush,
        /// so repeated calls build up stops.
        /// </summary>
        void lineGradientBrush_Ripple(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            double dTemp = 0;             
            // Thumbs 1 and 2 add 24 to their left position before dividing, and thumbs 3 to 7 add
            // only 16. The same left position therefore gives a larger offset for the first two
            // thumbs.
            if (iSelected == 1)
            {
                // Example: a left of 46 gives (46 + 16 + 8) / 140 = 70 / 140 = 0.5.
                dTemp = ((Canvas.GetLeft(rbbtnColorBar_Ripple[0])) + 16 + 8) / 140;
                linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                // FindName only finds the rectangle after sliderColorBar_Ripple's template has
                // been applied. Otherwise the as-cast yields null and setting Fill on the next
                // line throws. The result is kept in the shared rect field.
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox];
                // Only the first thumb writes its color into StructLineBrush, using the current
                // value of the count field as the target index.
                SaveColorSliderInfo(count, bColorR, bColorG, bColorB, dTemp);
            }
             if (iSelected == 2)
            {
                dTemp = ((Canvas.GetLeft(rbbtnColorBar_Ripple[1])) + 16 + 8) / 140;
                linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox];
            }
             if (iSelected == 3)
            {
                // Example for thumbs 3 to 7: a left of 54 gives (54 + 16) / 140 = 0.5.
                dTemp = ((Canvas.GetLeft(rbbtnColorBar_Ripple[2])) + 16) / 140;
                linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox];                  
            }
             if (iSelected == 4)
             {
                 dTemp = ((Canvas.GetLeft(rbbtnColorBar_Ripple[3])) + 16) / 140;
                 linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                 rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                 rect.Fill = linearBrush_Ripple[iSelectedCombobox];                      
             }
             if (iSelected == 5)
             {
                 dTemp = ((Canvas.GetLeft(rbbtnColorBar_Ripple[4])) + 16) / 140;
                 linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                 rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                 rect.Fill = linearBrush_Ripple[iSelectedCombobox];
             }
             if (iSelected == 6)
             {
                 dTemp = ((Canvas.GetLeft(rbbtnColorBar_Ripple[5])) + 16) / 140;
                 linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                 rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                 rect.Fill = linearBrush_Ripple[iSelectedCombobox];                    
             }
             if (iSelected == 7)
             {
                 dTemp = ((Canvas.GetLeft(rbbtnColorBar_Ripple[6])) + 16) /140;
                 linearBrush_Ripple[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dTemp));
                 rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                 rect.Fill = linearBrush_Ripple[iSelectedCombobox];                     
             }
        }
           
        /// <summary>
        /// For a drag toward dTarget on the Wave bar, finds the nearest thumb strictly to the right
        /// and the nearest thumb at or left of the target. Their rbbtnColorBar indexes go into
        /// iRightBorder and iLeftBorder. A side with no candidate gets -99. A side stays -2 when
        /// the loop never runs, which happens when rbbtnColorBar is empty or iSelectedRadiobtn is
        /// 0.
        /// </summary>
        void slideLimit(double dTarget, int iRadioSelected)
        {
            m_bMoveFlag = true;
            // Both arrays have seven slots and -99 marks "no thumb on this side".
            // PatternWaveCanvas must therefore hold at most seven children, and rbbtnColorBar must
            // have at least that many entries.
            double[] XPositionLeft = new double[7] { -99, -99, -99, -99, -99, -99, -99 };
            double[] XPositionRight = new double[7] { -99, -99, -99, -99, -99, -99, -99 };
            double dtempLeft, dtempRight;
            // -2 means "not yet decided". The loop below turns it into -99 on the first index that
            // is not a candidate.
            iLeftBorder = -2;
            iRightBorder = -2;
            
            // Distribute the left/right border
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            { 
                // A thumb exactly at dTarget counts as left, so the thumb being dragged, which
                // usually sits at the target, lands on the left side.
                if (Canvas.GetLeft(rbbtnColorBar[i]) > dTarget)
                    XPositionRight[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                else
                    XPositionLeft[i] = Canvas.GetLeft(rbbtnColorBar[i]);
            }
            // The dragged thumb (iRadioSelected is 1-based) is removed from the left candidates
            // only. If it lies right of the target, it can still be chosen as iRightBorder.
            if (iRadioSelected == 1) XPositionLeft[0] = -99;
            if (iRadioSelected == 2) XPositionLeft[1] = -99;
            if (iRadioSelected == 3) XPositionLeft[2] = -99;
            if (iRadioSelected == 4) XPositionLeft[3] = -99;
            if (iRadioSelected == 5) XPositionLeft[4] = -99;
            if (iRadioSelected == 6) XPositionLeft[5] = -99;
            if (iRadioSelected == 7) XPositionLeft[6] = -99;
                
            // Only thumbs closer than 140 units to the target are accepted. Of equally close
            // thumbs, the strict less-than keeps the lowest index.
            dtempRight = 140;
            dtempLeft = (140);
            // Drops at most one extra entry, at index 7, so the loop below stays within the
            // seven-slot arrays when the list has eight entries.
            if (rbbtnColorBar.Count > 7) 
                rbbtnColorBar.RemoveAt(7);
              
            for (int i = 0; i < rbbtnColorBar.Count; i++)
            {
                // This tests the field iSelectedRadiobtn, not the iRadioSelected parameter. When
                // that field is 0, both borders stay -2.
                if (iSelectedRadiobtn != 0)
                {
                    // Example: thumbs at 10, 60 and 100, dTarget 60, thumb 2 dragged. The left
                    // candidates are 10 and 60, and 60 is removed. The right candidate is 100. The
                    // result is iLeftBorder 0 (distance 50) and iRightBorder 2 (distance 40). The
                    // > -1 test skips the -99 sentinels and any negative position.
                    if (Math.Abs(XPositionRight[i] - dTarget) < dtempRight && XPositionRight[i] > -1)
                    {
                        dtempRight = Math.Abs(XPositionRight[i] - dTarget);
                        iRightBorder = i;
                    }
                    else
                        if (iRightBorder < -1)
                            iRightBorder = -99;
                    // A border already set to an index (0 or more) is kept when later thumbs fail
                    // the test. Only -2 or -99 is rewritten as -99.
                    if (Math.Abs(XPositionLeft[i] - dTarget) < dtempLeft && XPositionLeft[i] > -1)
                    {
                        dtempLeft = Math.Abs(XPositionLeft[i] - dTarget);
                        iLeftBorder = i;
                    }
                    else 
                        if (iLeftBorder < -1)
                            iLeftBorder = -99;
                }
            }
        }

        /// <summary>
        /// Same nearest-neighbour search as slideLimit, but over PatternRippleCanvas and
        /// rbbtnColorBar_Ripple. It writes the same shared fields, iLeftBorder and iRightBorder, so
        /// the last of the two methods called decides their values.
        /// </summary>
        void slideLimit_Ripple(double dTarget, int iRadioSelected)
        {
            m_bMoveFlag = true;
            double[] XPositionLeft = new double[7] { -99, -99, -99, -99, -99, -99, -99 };
            double[] XPositionRight = new double[7] { -99, -99, -99, -99, -99, -99, -99 };
            double dtempLeft, dtempRight;
            iLeftBorder = -2;
            iRightBorder = -2;

            // Distribute the left/right border
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                // The same seven-slot limit applies: PatternRippleCanvas may hold at most seven
                // children.
                if (Canvas.GetLeft(rbbtnColorBar_Ripple[i]) > dTarget)
                    XPositionRight[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                else
                    XPositionLeft[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
            }
            if (iRadioSelected == 1) XPositionLeft[0] = -99;
            if (iRadioSelected == 2) XPositionLeft[1] = -99;
            if (iRadioSelected == 3) XPositionLeft[2] = -99;
            if (iRadioSelected == 4) XPositionLeft[3] = -99;
            if (iRadioSelected == 5) XPositionLeft[4] = -99;
            if (iRadioSelected == 6) XPositionLeft[5] = -99;
            if (iRadioSelected == 7) XPositionLeft[6] = -99;

            dtempRight = 140;
            dtempLeft = (140);
            if (rbbtnColorBar_Ripple.Count > 7)
                rbbtnColorBar_Ripple.RemoveAt(7);

            for (int i = 0; i < rbbtnColorBar_Ripple.Count; i++)
            {
                if (iSelectedRadiobtn != 0)
                {
                    if (Math.Abs(XPositionRight[i] - dTarget) < dtempRight && XPositionRight[i] > -1)
                    {
                        dtempRight = Math.Abs(XPositionRight[i] - dTarget);
                        iRightBorder = i;
                    }
                    else
                        if (iRightBorder < -1)
                            iRightBorder = -99;
                    if (Math.Abs(XPositionLeft[i] - dTarget) < dtempLeft && XPositionLeft[i] > -1)
                    {
                        dtempLeft = Math.Abs(XPositionLeft[i] - dTarget);
                        iLeftBorder = i;
                    }
                    else
                        if (iLeftBorder < -1)
                            iLeftBorder = -99;
                }
            }
        }
        /// <summary>
        /// Records the stops of the selected gradient in StructLineBrush. It first loads that
        /// gradient's preset stops, then overwrites entry iIndex with the given color and offset.
        /// iIndex is expected to be 0 to 6, matching the seven-entry reset loop.
        /// </summary>
        void  SaveColorSliderInfo(int iIndex,byte bColorR,byte bColorG,byte bColorB,double dColorproporty)
        {          
           
            // Marks the offsets of entries iIndex to 6 as -1. A preset below can then restore some
            // of them, because the presets are written after this reset.
            for (int i = iIndex; i < 7; i++)
                StructLineBrush[i].dproporty = -1;  
            
            // Gradient 0 has a single preset stop at offset 0, and the caller's color is not
            // stored for it.
            if (iSelectedCombobox == 0)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0;
            }
            // Example with iIndex 1: entries 0 and 1 are set to their presets (offsets 0.5 and 1),
            // entries 2 to 6 keep offset -1, and entry 1 is then replaced by the caller's color
            // and offset.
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

                // The caller's values are written last, so they override the preset at iIndex
                // whatever its value.
                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
            if (iSelectedCombobox == 2)
            {
                // Gradient 2 has three preset stops, at offsets 0, 0.28 and 1.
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
                // Gradient 3 has four preset stops, at offsets 0, 0.26, 0.48 and 1.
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
            // Gradient 4 writes all seven entries, from 0 to 1 in steps of 0.17. This overwrites
            // every -1 from the reset before entry iIndex is replaced.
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
        /// Rebuilds the Wave brush of the selected gradient from the thumbs on PatternWaveCanvas,
        /// in index order. It then shows that brush on both the Wave slider's template rectangle
        /// and RectWaveComboboxitem.
        /// </summary>
        void LineBrushSlider()
        {
            // Every pass assigns to the same index, iSelectedCombobox. The net effect is one new,
            // empty brush for the selected gradient, and the other entries of linearBrush are left
            // unchanged.
            for (int i = 0; i < linearBrush.Length; i++)      
              linearBrush[iSelectedCombobox] = new LinearGradientBrush();
            // Seven slots match the thumb limit. More than seven children on PatternWaveCanvas
            // would index past these arrays.
            Color[] sliderColor = new Color[7];
            double[] sliderPoint = new double[7];
            // With no children, the fresh brush stays empty and is not assigned to either
            // rectangle, so both keep their previous fill.
            if ( PatternWaveCanvas.Children.Count > 0)
            {
                for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
                {
                    sliderPoint[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    Brush brush = rbbtnColorBar[i].Background;
                    // A thumb whose background is not a SolidColorBrush leaves its slot as the
                    // default Color. Color.FromRgb below then turns it into an opaque black stop.
                    if (brush is SolidColorBrush)
                    {
                        string sColor;
                        sColor = ((SolidColorBrush)brush).Color.ToString();
                        // The color goes to a string and is parsed back. The alpha is kept here,
                        // but it is dropped later because Color.FromRgb uses only R, G and B.
                        sliderColor[i] = (Color)ColorConverter.ConvertFromString(sColor);
                    }
                }

                // One case per thumb count from 1 to 7. Each case adds that many stops in index
                // order, and a count above 7 matches no case.
                switch (PatternWaveCanvas.Children.Count)
                {
                    case 1:
                        // The offset is (left + 10) / 140. Example: a thumb at left 60 gives 70 /
                        // 140 = 0.5.
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        // The same brush instance also fills the combobox item, so later changes
                        // to its stops show in both places.
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 2:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 3:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 4:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 5:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[4].R), Convert.ToByte(sliderColor[4].G), Convert.ToByte(sliderColor[4].B)), (sliderPoint[4] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 6:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[4].R), Convert.ToByte(sliderColor[4].G), Convert.ToByte(sliderColor[4].B)), (sliderPoint[4] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[5].R), Convert.ToByte(sliderColor[5].G), Convert.ToByte(sliderColor[5].B)), (sliderPoint[5] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 7:
                        // Seven thumbs add stops for all of sliderColor 0 to 6, filling both
                        // arrays completely.
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[0].R), Convert.ToByte(sliderColor[0].G), Convert.ToByte(sliderColor[0].B)), (sliderPoint[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[1].R), Convert.ToByte(sliderColor[1].G), Convert.ToByte(sliderColor[1].B)), (sliderPoint[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[2].R), Convert.ToByte(sliderColor[2].G), Convert.ToByte(sliderColor[2].B)), (sliderPoint[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[3].R), Convert.ToByte(sliderColor[3].G), Convert.ToByte(sliderColor[3].B)), (sliderPoint[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[4].R), Convert.ToByte(sliderColor[4].G), Convert.ToByte(sliderColor[4].B)), (sliderPoint[4] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[5].R), Convert.ToByte(sliderColor[5].G), Convert.ToByte(sliderColor[5].B)), (sliderPoint[5] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(sliderColor[6].R), Convert.ToByte(sliderColor[6].G), Convert.ToByte(sliderColor[6].B)), (sliderPoint[6] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                }
            }
        }
        #endregion 
    }
}
