/*
 * Edits the wave colour pattern of the Lighting control: up to seven radio buttons on
 * PatternWaveCanvas act as colour stops, each defined by its canvas left position and its solid
 * background colour. Recolouring the checked button feeds LineBrushSlider, which rebuilds the
 * LinearGradientBrush stored at linearBrush[iSelectedCombobox] and paints it on the slider
 * template's rectangle and on the combobox item. waveColorPatternData copies the same buttons'
 * colours, sorted left to right, into m_settings for the effect selected in cbEffect. slideLimit
 * looks up the nearest neighbour on each side of a drag position into iLeftBorder and
 * iRightBorder, and SaveColorSliderInfo loads fixed presets into StructLineBrush. All of them
 * index rbbtnColorBar by canvas child index, so that list must stay in step with
 * PatternWaveCanvas.Children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Media.Animation;


namespace MousePad_DALLATEC
{
    /// <summary>
    /// Lighting.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// One preset colour stop: RGB channels held as ints plus a position along the gradient.
        /// </summary>
        struct LineColorPatternBrush
        {
            public int bColorR;             //slider Color
            public int bColorG;
            public int bColorB;
            /// <summary>
            /// Position from 0 to 1 in the presets, in steps of 0.17; SaveColorSliderInfo sets it
            /// to -1 to mark an entry the current preset does not use.
            /// </summary>
            public double dproporty;
        }

        //Slider struct
        private void slideLimit(double dTarget,int iRadioSelected)         //radio button이 다른 radio button을 넘어가지 못하게 막는 함수
        {
            // Finds the nearest other button on each side of dTarget and stores its index in
            // iLeftBorder or iRightBorder. Buttons strictly right of dTarget go into arrCanvas2
            // and the rest into arrCanvas1; every other slot keeps -99, which the later "> -1"
            // checks skip. Both arrays have seven slots and rbbtnColorBar is read by canvas child
            // index, so the canvas must hold at most seven children that line up with the list.
            double[] arrCanvas1 = new double[7] { -99, -99, -99, -99, -99, -99, -99 };
            double[] arrCanvas2 = new double[7] { -99, -99, -99, -99, -99, -99, -99 };

            // -2 survives only when the search loop below never runs or iSelectedRadiobtn is 0.
            // Otherwise the first pass without a candidate turns it into -99, and a found index is
            // kept from then on.
            iLeftBorder = -2;
            iRightBorder = -2;      //양 끝(값이 없다)을 의미 기본 값을 양 끝 좌표를 설정

            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)     //치일드의 갯수만큼 조사해서
            {
                if (Canvas.GetLeft(rbbtnColorBar[i]) > dTarget)       //만약 Number에 입력한 Target 보다 width값 이상의 Radiobutton 좌표를 가질 경우 
                {
                    arrCanvas2[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                }
                else
                {

                    arrCanvas1[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                }
            }

            // iRadioSelected is 1-based, so 1 clears slot 0. Only the left array is cleared, so
            // the dragged button drops out of the search only when its position is at or left of
            // dTarget, which keeps it from becoming its own left neighbour.
            if (iRadioSelected == 1)
            {
                arrCanvas1[0] = -99;
            }
            if (iRadioSelected == 2)
            {
                arrCanvas1[1] = -99;
            }
            if (iRadioSelected == 3)
            {
                arrCanvas1[2] = -99;
            }
            if (iRadioSelected == 4)
            {
                arrCanvas1[3] = -99;
            }
            if (iRadioSelected == 5)
            {
                arrCanvas1[4] = -99;
            }
            if (iRadioSelected == 6)
            {
                arrCanvas1[5] = -99;
            }
            if (iRadioSelected == 7)
            {
                arrCanvas1[6] = -99;
            }


            // Search radius: a button counts only when it is strictly closer than 140, so one
            // exactly 140 away is ignored. This is the same 140 that LineBrushSlider divides
            // positions by.
            double dSub1 = 140;
            double dSub2 = 140;

            //인덱스 범위초과 에러
            if (rbbtnColorBar.Count > 7)
            {
                // Removes a single entry at index 7, so one call trims the list by one item at
                // most.
                rbbtnColorBar.RemoveAt(7);
            }

            for (int i = 0; i < rbbtnColorBar.Count; i++)
            {
                {

                    // With iSelectedRadiobtn at 0 nothing in this loop runs, and both borders stay
                    // -2.
                    if (iSelectedRadiobtn != 0)                 //iSelectedRadiobtn : true
                    {
                        // Example: dTarget 50, buttons at 20, 50 (the dragged one, iRadioSelected
                        // 2) and 90. The 90 lands in arrCanvas2 with distance 40 < 140, so
                        // iRightBorder becomes 2. Later, nearer candidates replace it because
                        // dSub1 shrinks.
                        if (Math.Abs(arrCanvas2[i] - dTarget) < dSub1 && arrCanvas2[i] > -1)
                        {
                            dSub1 = Math.Abs(arrCanvas2[i] - dTarget);   //다른 라디오버튼과 마우스가 가까우면
                            iRightBorder = i;             //변수에 라디오버튼의 인덱스를 저장
                        }
                        else if (iRightBorder < -1)
                        {
                            // -99 means no button on the right within range; once a real index has
                            // been found, the "< -1" test stops this branch from overwriting it.
                            iRightBorder = -99;
                        }

                        // Mirrors the right side. In the example above, 20 gives distance 30, so
                        // iLeftBorder becomes 0, while the cleared 50 is skipped.
                        if (Math.Abs(arrCanvas1[i] - dTarget) < dSub2 && arrCanvas1[i] > -1)     //위 참조
                        {
                            dSub2 = Math.Abs(arrCanvas1[i] - dTarget);   //다른 라디오버튼과 마우스가 가까우면
                            iLeftBorder = i;              //변수에 라디오버튼의 인덱스를 저장
                        }
                        else if (iLeftBorder < -1)
                        {
                            iLeftBorder = -99;
                        }
                    }

                }
            }
        }
        //Slider struct

        private void SaveColorSliderInfo()           //Data Upload
        {
            //Struct
            //초기화해주지않으면 1이 저장됨
            for (int i = 0; i < 7; i++)
            {
                // Colours of entries a preset does not write are left as they were, so this -1 is
                // the only sign that an entry is unused. An iSelectedCombobox outside 0 to 5
                // matches no branch below and leaves all seven entries at -1.
                StructLineBrush[i].dproporty = -1;
            }
            //Struct


            if (iSelectedCombobox == 0)
            {
                // Preset n fills n + 2 stops starting at 0, spaced 0.17 apart. Only preset 5 uses
                // all seven and ends exactly at 1.
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 255;
                StructLineBrush[0].bColorB = 255;
                StructLineBrush[0].dproporty = 0;
                StructLineBrush[1].bColorR = 78;
                StructLineBrush[1].bColorG = 78;
                StructLineBrush[1].bColorB = 78;
                StructLineBrush[1].dproporty = 0.17;
            }
            else if (iSelectedCombobox == 1)
            {
                StructLineBrush[0].bColorR = 254;
                StructLineBrush[0].bColorG = 190;
                StructLineBrush[0].bColorB = 63;
                StructLineBrush[0].dproporty = 0;
                StructLineBrush[1].bColorR = 254;
                StructLineBrush[1].bColorG = 63;
                StructLineBrush[1].bColorB = 125;
                StructLineBrush[1].dproporty = 0.17;
                StructLineBrush[2].bColorR = 254;
                StructLineBrush[2].bColorG = 63;
                StructLineBrush[2].bColorB = 125;
                StructLineBrush[2].dproporty = 0.34;
            }
            else if (iSelectedCombobox == 2)
            {
                StructLineBrush[0].bColorR = 209;
                StructLineBrush[0].bColorG = 254;
                StructLineBrush[0].bColorB = 63;
                StructLineBrush[0].dproporty = 0;
                StructLineBrush[1].bColorR = 0;
                StructLineBrush[1].bColorG = 220;
                StructLineBrush[1].bColorB = 255;
                StructLineBrush[1].dproporty = 0.17;
                StructLineBrush[2].bColorR = 0;
                StructLineBrush[2].bColorG = 220;
                StructLineBrush[2].bColorB = 255;
                StructLineBrush[2].dproporty = 0.34;
                StructLineBrush[3].bColorR = 209;
                StructLineBrush[3].bColorG = 254;
                StructLineBrush[3].bColorB = 63;
                StructLineBrush[3].dproporty = 0.51;
            }
            else if (iSelectedCombobox == 3)
            {
                StructLineBrush[0].bColorR = 241;
                StructLineBrush[0].bColorG = 255;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0;
                StructLineBrush[1].bColorR = 255;
                StructLineBrush[1].bColorG = 181;
                StructLineBrush[1].bColorB = 0;
                StructLineBrush[1].dproporty = 0.17;
                StructLineBrush[2].bColorR = 241;
                StructLineBrush[2].bColorG = 255;
                StructLineBrush[2].bColorB = 0;
                StructLineBrush[2].dproporty = 0.34;
                StructLineBrush[3].bColorR = 255;
                StructLineBrush[3].bColorG = 181;
                StructLineBrush[3].bColorB = 0;
                StructLineBrush[3].dproporty = 0.51;
                StructLineBrush[4].bColorR = 241;
                StructLineBrush[4].bColorG = 255;
                StructLineBrush[4].bColorB = 0;
                StructLineBrush[4].dproporty = 0.68;
            }
            else if (iSelectedCombobox == 4)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 145;
                StructLineBrush[0].dproporty = 0;
                StructLineBrush[1].bColorR = 140;
                StructLineBrush[1].bColorG = 0;
                StructLineBrush[1].bColorB = 255;
                StructLineBrush[1].dproporty = 0.17;
                StructLineBrush[2].bColorR = 75;
                StructLineBrush[2].bColorG = 0;
                StructLineBrush[2].bColorB = 217;
                StructLineBrush[2].dproporty = 0.34;
                StructLineBrush[3].bColorR = 75;
                StructLineBrush[3].bColorG = 0;
                StructLineBrush[3].bColorB = 217;
                StructLineBrush[3].dproporty = 0.51;
                StructLineBrush[4].bColorR = 140;
                StructLineBrush[4].bColorG = 0;
                StructLineBrush[4].bColorB = 255;
                StructLineBrush[4].dproporty = 0.68;
                StructLineBrush[5].bColorR = 255;
                StructLineBrush[5].bColorG = 0;
                StructLineBrush[5].bColorB = 145;
                StructLineBrush[5].dproporty = 0.85;
            }
            else if (iSelectedCombobox == 5)
            {
                // The seventh stop of this preset repeats the first stop's colour at position 1,
                // so the gradient begins and ends on the same colour.
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 13;
                StructLineBrush[0].dproporty = 0;
                StructLineBrush[1].bColorR = 254;
                StructLineBrush[1].bColorG = 0;
                StructLineBrush[1].bColorB = 255;
                StructLineBrush[1].dproporty = 0.17;
                StructLineBrush[2].bColorR = 0;
                StructLineBrush[2].bColorG = 6;
                StructLineBrush[2].bColorB = 255;
                StructLineBrush[2].dproporty = 0.34;
                StructLineBrush[3].bColorR = 0;
                StructLineBrush[3].bColorG = 250;
                StructLineBrush[3].bColorB = 255;
                StructLineBrush[3].dproporty = 0.51;
                StructLineBrush[4].bColorR = 1;
                StructLineBrush[4].bColorG = 255;
                StructLineBrush[4].bColorB = 0;
                StructLineBrush[4].dproporty = 0.68;
                StructLineBrush[5].bColorR = 255;
                StructLineBrush[5].bColorG = 246;
                StructLineBrush[5].bColorB = 0;
                StructLineBrush[5].dproporty = 0.85;
                StructLineBrush[6].bColorR = 255;
                StructLineBrush[6].bColorG = 0;
                StructLineBrush[6].bColorB = 13;
                StructLineBrush[6].dproporty = 1;
            }
        }

        /// <summary>
        /// Rebuilds the gradient for the current combobox entry from the live buttons. Each
        /// button's background colour becomes a stop at an offset taken from its canvas left
        /// position, and the finished brush is assigned to the slider's template rectangle and to
        /// RectWaveComboboxitem.
        /// </summary>
        private void LineBrushSlider()//slider
        {
            // Every pass assigns the same slot. The net effect is one fresh, empty brush at
            // linearBrush[iSelectedCombobox], so stops from earlier calls do not pile up.
            // iSelectedCombobox must be a valid index into linearBrush.
            for (int i = 0; i < linearBrush.Length; i++)
            {
                linearBrush[iSelectedCombobox] = new LinearGradientBrush();
            }
            Color[] Brushcolor = new Color[7];
            double[] posArr = new double[7];

            // With no children, the slot is still reset to an empty brush, but neither shape is
            // given it.
            if (PatternWaveCanvas.Children.Count > 0)          //자식이 있을 경우 : 갯수 비교
            {
                for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
                {
                    // Reads rbbtnColorBar by canvas child index and writes into seven-slot arrays,
                    // so more than seven children would run past posArr.
                    posArr[i] = Canvas.GetLeft(rbbtnColorBar[i]);            //Radiobutton의 컨테이너 포지션을 배열에 담기

                    Brush brush = rbbtnColorBar[i].Background;

                    // A background that is not a SolidColorBrush leaves Brushcolor[i] at
                    // default(Color), all channels 0. The string round trip gives back the same
                    // colour.
                    if (brush is SolidColorBrush solidColorBrush)        //ColorSetting을 위한 debugging
                    {
                        var color = solidColorBrush.Color.ToString();
                        Brushcolor[i] = (Color)ColorConverter.ConvertFromString(color);
                    }
                }


                // Stops are added in button index order, not position order. A count of 0 or above
                // 7 matches no case and leaves the new empty brush unassigned.
                switch (PatternWaveCanvas.Children.Count)
                {
                    case 1:
                        // Offset is (left + 10) / 140: left 60 gives 70 / 140 = 0.5, and left -10
                        // gives 0.
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[0].R), Convert.ToByte(Brushcolor[0].G), Convert.ToByte(Brushcolor[0].B)), (posArr[0] + 10) / 140));
                        // FindName finds RectSlider only once the slider's template has been
                        // applied. Otherwise the "as" cast yields null and the next line throws
                        // NullReferenceException.
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox]; //RectSlider
                        // Both shapes are given the same brush object, so the slider and the
                        // combobox preview show identical stops.
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 2:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[0].R), Convert.ToByte(Brushcolor[0].G), Convert.ToByte(Brushcolor[0].B)), (posArr[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[1].R), Convert.ToByte(Brushcolor[1].G), Convert.ToByte(Brushcolor[1].B)), (posArr[1] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox]; //RectSlider
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 3:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[0].R), Convert.ToByte(Brushcolor[0].G), Convert.ToByte(Brushcolor[0].B)), (posArr[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[1].R), Convert.ToByte(Brushcolor[1].G), Convert.ToByte(Brushcolor[1].B)), (posArr[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[2].R), Convert.ToByte(Brushcolor[2].G), Convert.ToByte(Brushcolor[2].B)), (posArr[2] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox]; //RectSlider
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 4:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[0].R), Convert.ToByte(Brushcolor[0].G), Convert.ToByte(Brushcolor[0].B)), (posArr[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[1].R), Convert.ToByte(Brushcolor[1].G), Convert.ToByte(Brushcolor[1].B)), (posArr[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[2].R), Convert.ToByte(Brushcolor[2].G), Convert.ToByte(Brushcolor[2].B)), (posArr[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[3].R), Convert.ToByte(Brushcolor[3].G), Convert.ToByte(Brushcolor[3].B)), (posArr[3] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox]; //RectSlider
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 5:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[0].R), Convert.ToByte(Brushcolor[0].G), Convert.ToByte(Brushcolor[0].B)), (posArr[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[1].R), Convert.ToByte(Brushcolor[1].G), Convert.ToByte(Brushcolor[1].B)), (posArr[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[2].R), Convert.ToByte(Brushcolor[2].G), Convert.ToByte(Brushcolor[2].B)), (posArr[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[3].R), Convert.ToByte(Brushcolor[3].G), Convert.ToByte(Brushcolor[3].B)), (posArr[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[4].R), Convert.ToByte(Brushcolor[4].G), Convert.ToByte(Brushcolor[4].B)), (posArr[4] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox]; //RectSlider
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 6:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[0].R), Convert.ToByte(Brushcolor[0].G), Convert.ToByte(Brushcolor[0].B)), (posArr[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[1].R), Convert.ToByte(Brushcolor[1].G), Convert.ToByte(Brushcolor[1].B)), (posArr[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[2].R), Convert.ToByte(Brushcolor[2].G), Convert.ToByte(Brushcolor[2].B)), (posArr[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[3].R), Convert.ToByte(Brushcolor[3].G), Convert.ToByte(Brushcolor[3].B)), (posArr[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[4].R), Convert.ToByte(Brushcolor[4].G), Convert.ToByte(Brushcolor[4].B)), (posArr[4] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[5].R), Convert.ToByte(Brushcolor[5].G), Convert.ToByte(Brushcolor[5].B)), (posArr[5] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox]; //RectSlider
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 7:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[0].R), Convert.ToByte(Brushcolor[0].G), Convert.ToByte(Brushcolor[0].B)), (posArr[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[1].R), Convert.ToByte(Brushcolor[1].G), Convert.ToByte(Brushcolor[1].B)), (posArr[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[2].R), Convert.ToByte(Brushcolor[2].G), Convert.ToByte(Brushcolor[2].B)), (posArr[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[3].R), Convert.ToByte(Brushcolor[3].G), Convert.ToByte(Brushcolor[3].B)), (posArr[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[4].R), Convert.ToByte(Brushcolor[4].G), Convert.ToByte(Brushcolor[4].B)), (posArr[4] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[5].R), Convert.ToByte(Brushcolor[5].G), Convert.ToByte(Brushcolor[5].B)), (posArr[5] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(Brushcolor[6].R), Convert.ToByte(Brushcolor[6].G), Convert.ToByte(Brushcolor[6].B)), (posArr[6] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox]; //RectSlider
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the colours of the wave stops into the settings of the effect selected in
        /// cbEffect. The colours are ordered by button position from left to right, not by button
        /// index, and all seven colour slots are always written, with unused ones set to 0.
        /// </summary>
        private void waveColorPatternData()     //데이터 seeting
        {
            //위치에 따라야한다.
            //변경한 위치에 맞추는 것이 아니라 radiobutton = 생성된 라벨이 있을 때 라벨 우선(연동 가능 포인트) 이 때 모드가 바뀌면 컬러셋팅 초기화는 당연함
            //현재 radio누른 상황을 저장하도록 하자 증가는 증가대로 generate로 보면 됨

            //Change Color pattern std.        
            Color[] BrushColor = new Color[7];

            Brush solid;
            double[] posArr = new double[7];
            List<double> list = new List<double>();

            // Reads rbbtnColorBar by canvas child index, so the list and the canvas children must
            // line up, with at most seven of them for posArr.
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                posArr[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                list.Add(posArr[i]);
            }

            // Pairs each position with its button index and sorts by position. OrderBy is stable,
            // so buttons at equal positions keep index order. Example: button 0 at 80, button 1 at
            // 10, button 2 at 45 sorts to (10,1), (45,2), (80,0).
            var result = from x in list.Select((x, i) => new KeyValuePair<double, double>(x, i))
                         orderby x.Key ascending
                         select x;

            // result is a deferred query: each ToList reruns the same sort on the same list, so
            // listX and listIndex match rank for rank. In the example, listIndex is [1, 2, 0].
            List<double> listX = result.Select(x => x.Key).ToList();
            List<double> listIndex = result.Select(x => x.Value).ToList();

            for (int ii = 0; ii < 7; ii++)
            {
                // With a single button, listIndex[0] is 0, so reading button 0 directly gives the
                // same colour the sorted path would.
                if (PatternWaveCanvas.Children.Count == 1 && ii == 0)
                {
                    solid = rbbtnColorBar[0].Background;       //case 1
                    if (solid is SolidColorBrush Item0)    //background : solid 상태
                    {
                        Color Convert0 = Item0.Color;
                        var Item = Convert0.ToString();
                        BrushColor[0] = (Color)ColorConverter.ConvertFromString(Item);

                        m_settings[cbEffect.SelectedIndex].Color[0, 0] = Convert.ToByte(BrushColor[0].R);
                        m_settings[cbEffect.SelectedIndex].Color[0, 1] = Convert.ToByte(BrushColor[0].G);
                        m_settings[cbEffect.SelectedIndex].Color[0, 2] = Convert.ToByte(BrushColor[0].B);
                    }
                }
                else if (PatternWaveCanvas.Children.Count <= ii)      //radiobutton이 없음 (case 빈칸)
                {
                    // Slots beyond the number of buttons are set to black, so colours from an
                    // earlier, longer pattern do not stay in the settings.
                    m_settings[cbEffect.SelectedIndex].Color[ii, 0] = 0;
                    m_settings[cbEffect.SelectedIndex].Color[ii, 1] = 0;
                    m_settings[cbEffect.SelectedIndex].Color[ii, 2] = 0;
                }
                else if (PatternWaveCanvas.Children.Count > ii)
                {
                    // Slot ii takes the button ranked ii from the left. This differs from
                    // LineBrushSlider, which adds stops in index order.
                    solid = rbbtnColorBar[(Convert.ToInt32(listIndex[ii]))].Background;
                    // A background that is not a SolidColorBrush leaves this slot's previous bytes
                    // unchanged.
                    if (solid is SolidColorBrush Item)     //Default to index : default of listIndex[ii] is SolidColorBrush[ii]
                    {
                        var ColorText = Item.Color.ToString();
                        BrushColor[ii] = (Color)ColorConverter.ConvertFromString(ColorText);

                        m_settings[cbEffect.SelectedIndex].Color[ii, 0] = Convert.ToByte(BrushColor[ii].R);
                        m_settings[cbEffect.SelectedIndex].Color[ii, 1] = Convert.ToByte(BrushColor[ii].G);
                        m_settings[cbEffect.SelectedIndex].Color[ii, 2] = Convert.ToByte(BrushColor[ii].B);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the colour from the three wave RGB controls to the first checked button and
        /// redraws the gradient through LineBrushSlider. The early returns mean only that first
        /// checked button changes. If getValue yields a number outside 0 to 255, Convert.ToByte
        /// throws OverflowException before anything is assigned.
        /// </summary>
        private void waveColorPatternRBtnColor()   //ColorSet function
        {
            //색상 변경, 반드시 색상 스택에 있는지 체크하고 추가해야함 미체크시 셀렉트하지 않았다거나 기타이슈 발생한다.
            {
                // Buttons are checked from index 0 upward, so reaching a later test reads every
                // earlier entry. rbbtnColorBar therefore needs seven entries unless an earlier
                // button is checked.
                if (rbbtnColorBar[0].IsChecked == true)
                {
                    rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                    LineBrushSlider();
                    return;
                }
                if (rbbtnColorBar[1].IsChecked == true)
                {
                    rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                    LineBrushSlider();
                    return;
                }
                if (rbbtnColorBar[2].IsChecked == true)
                {
                    rbbtnColorBar[2].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                    LineBrushSlider();
                    return;
                }
                if (rbbtnColorBar[3].IsChecked == true)
                {
                    rbbtnColorBar[3].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                    LineBrushSlider();
                    return;
                }
                if (rbbtnColorBar[4].IsChecked == true)
                {
                    rbbtnColorBar[4].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                    LineBrushSlider();
                    return;
                }
                if (rbbtnColorBar[5].IsChecked == true)
                {
                    rbbtnColorBar[5].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                    LineBrushSlider();
                    return;
                }
                // If no button is checked, no colour changes and LineBrushSlider is not called, so
                // the gradient keeps its last state.
                if (rbbtnColorBar[6].IsChecked == true)
                {
                    rbbtnColorBar[6].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                    LineBrushSlider();
                }
            }
        }

        /// <summary>
        /// SyncLed Effect 0 : flow, 1 : DNA, 2 : Wave Index : 0, 1, 2
        /// </summary>
        public void SyncEffectStart(int iEffect, int iR, int iG, int iB)
        {
            // Incoming codes 1, 2 and 3 shift down by one to 0, 1 and 2. Any other value passes
            // through unchanged, so both 0 and 1 reach SetSyncEffect as 0.
            if (iEffect == 1)           //Flow
            {
                iEffect = 0;
            }
            else if (iEffect == 2)           //DNA
            {
                iEffect = 1;
            }
            else if (iEffect == 3)               //Wave
            {
                iEffect = 2;
            }
            // The colour channels are passed on as given; no range check happens here.
            SetSyncEffect(iEffect, iR, iG, iB);
        }
    }
}
