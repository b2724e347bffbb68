/*
 * Keeps the colour previews and the stored wave colour pattern of the effect editor in step with
 * the user's choices. GradientSlider repaints the track of each saturation and brightness slider
 * for the effect whose localized name is selected, using that effect's current colour.
 * ColorPattern_LoadProfile rebuilds the wave canvas from the stored SeparateColor entries.
 * waveColorPatternRBtnColor recolours the checked bar from the wave RGB controls.
 * waveColorPatternData reads the bars back in left-to-right order into m_settings and the
 * "Lighting" INI section, so it depends on the canvas holding rbbtnColorBar[0..n-1] as LoadProfile
 * adds them.
 */
using System;
using System.Management;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Shapes;

namespace PRIVALIO
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        #region Effect模式中的可變滑桿
        /// <summary>
        /// 當使用者調整Saturation、Brightness或某Effect模式，SliderControl顏色也會跟著改變
        /// </summary>
        public void GradientSlider()
        {
            // Any exception in the three branches is only logged by the catch at the end, so the
            // sliders keep their previous fills and callers never see the failure.
            try
            {
                // Each branch sets these offsets before it uses them, because only one effect's
                // sliders are repainted per pass.
                double iSaturation, iBrightness;
                LinearGradientBrush myLinearGradientBrush_handle_Satu, myLinearGradientBrush_handle_Bri;
                // The three checks are independent ifs, not else-ifs, so an effect name containing
                // more than one of the localized words would repaint more than one slider pair.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")) == true)
                {
                    // Stepped nudge for the colour stop: values in [0, 0.35) add 0.07, values in
                    // [0.35, 0.65) add 0.03, and anything else adds nothing, including negatives.
                    // For example, a value of 0.2 puts the colour stop at 0.27, and 0.5 puts it at
                    // 0.53.
                    if (slider_S.Value >= 0 && slider_S.Value < 0.35)
                        iSaturation = 0.07;
                    else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                        iSaturation = 0.03;
                    else
                        iSaturation = 0;

                    // Same three bands as saturation, applied to the brightness slider's value.
                    if (slider_B.Value >= 0 && slider_B.Value < 0.35)
                        iBrightness = 0.07;
                    else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                        iBrightness = 0.03;
                    else
                        iBrightness = 0;

                    // New brushes are built on every call rather than edited in place, so the
                    // previous fill is simply replaced.
                    myLinearGradientBrush_handle_Satu = new LinearGradientBrush();
                    myLinearGradientBrush_handle_Bri = new LinearGradientBrush();

                    // (0,0) to (1,1) runs the gradient diagonally across the track's bounding box.
                    myLinearGradientBrush_handle_Satu.StartPoint = new System.Windows.Point(0, 0);
                    myLinearGradientBrush_handle_Satu.EndPoint = new System.Windows.Point(1, 1);
                    // The saturation track fades from white at the start to the effect colour at
                    // the thumb's offset.
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    // The Static branch takes its colour from the stored iColor of the selected
                    // m_settings entry instead of from live RGB controls. A component outside
                    // 0–255 makes Convert.ToByte throw, which lands in the catch.
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Color.FromRgb(
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]),
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]),
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2])),
                        slider_S.Value + iSaturation));
                    // This gray stop sits at the same offset as the colour stop, so the fill
                    // switches hard from colour to gray there and does not blend. Everything past
                    // the thumb stays a flat 0x3c gray up to 1.0.
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), slider_S.Value + iSaturation));
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), 1.0));
                    // rect is a class field reused by every branch. The lookup needs the slider's
                    // template to be applied and to contain an element named "RectSlider". A
                    // missing element leaves rect null, and the Fill assignment then throws into
                    // the catch.
                    rect = slider_S.Template.FindName("RectSlider", slider_S) as Rectangle;
                    rect.Fill = myLinearGradientBrush_handle_Satu;

                    myLinearGradientBrush_handle_Bri.StartPoint = new System.Windows.Point(0, 0);
                    myLinearGradientBrush_handle_Bri.EndPoint = new System.Windows.Point(1, 1);
                    // The brightness track starts from black instead of white. The rest of the
                    // brush follows the same pattern as the saturation track.
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Color.FromRgb(
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]),
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]),
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2])),
                        slider_B.Value + iBrightness));
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), slider_B.Value + iBrightness));
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), 1.0));
                    rect = slider_B.Template.FindName("RectSlider", slider_B) as Rectangle;
                    rect.Fill = myLinearGradientBrush_handle_Bri;
                }

                // Breathing uses its own slider pair, with the same bands and brush layout as
                // Static.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")) == true)
                {
                    // The banding must match the Static branch so that every effect's sliders look
                    // alike.
                    if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                        iSaturation = 0.07;
                    else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                        iSaturation = 0.03;
                    else
                        iSaturation = 0;

                    if (slider_Brighness_Breathing.Value >= 0 && slider_Brighness_Breathing.Value < 0.35)
                        iBrightness = 0.07;
                    else if (slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                        iBrightness = 0.03;
                    else
                        iBrightness = 0;

                    myLinearGradientBrush_handle_Satu = new LinearGradientBrush();
                    myLinearGradientBrush_handle_Bri = new LinearGradientBrush();

                    myLinearGradientBrush_handle_Satu.StartPoint = new System.Windows.Point(0, 0);
                    myLinearGradientBrush_handle_Satu.EndPoint = new System.Windows.Point(1, 1);
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    // Breathing reads the live values of its R, G and B controls, so the preview
                    // follows edits before they are saved into m_settings.
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Color.FromRgb(
                        Convert.ToByte(ucColorR_Breathing.getValue()),
                        Convert.ToByte(ucColorG_Breathing.getValue()),
                        Convert.ToByte(ucColorB_Breathing.getValue())),
                        slider_Saturation_Breathing.Value + iSaturation));
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), slider_Saturation_Breathing.Value + iSaturation));
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), 1.0));
                    rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as Rectangle;
                    rect.Fill = myLinearGradientBrush_handle_Satu;

                    myLinearGradientBrush_handle_Bri.StartPoint = new System.Windows.Point(0, 0);
                    myLinearGradientBrush_handle_Bri.EndPoint = new System.Windows.Point(1, 1);
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Color.FromRgb(
                        Convert.ToByte(ucColorR_Breathing.getValue()),
                        Convert.ToByte(ucColorG_Breathing.getValue()),
                        Convert.ToByte(ucColorB_Breathing.getValue())),
                        slider_Brighness_Breathing.Value + iBrightness));
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), slider_Brighness_Breathing.Value + iBrightness));
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), 1.0));
                    rect = slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as Rectangle;
                    rect.Fill = myLinearGradientBrush_handle_Bri;

                }

                // The Wave branch mirrors Breathing but reads its sliders and RGB controls from
                // the Wave set.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")) == true)
                {
                    if (slider_Saturation_Wave.Value >= 0 && slider_Saturation_Wave.Value < 0.35)
                        iSaturation = 0.07;
                    else if (slider_Saturation_Wave.Value >= 0.35 && slider_Saturation_Wave.Value < 0.65)
                        iSaturation = 0.03;
                    else
                        iSaturation = 0;

                    if (slider_Brighness_Wave.Value >= 0 && slider_Brighness_Wave.Value < 0.35)
                        iBrightness = 0.07;
                    else if (slider_Brighness_Wave.Value >= 0.35 && slider_Brighness_Wave.Value < 0.65)
                        iBrightness = 0.03;
                    else
                        iBrightness = 0;

                    myLinearGradientBrush_handle_Satu = new LinearGradientBrush();
                    myLinearGradientBrush_handle_Bri = new LinearGradientBrush();

                    myLinearGradientBrush_handle_Satu.StartPoint = new System.Windows.Point(0, 0);
                    myLinearGradientBrush_handle_Satu.EndPoint = new System.Windows.Point(1, 1);
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    // As with Breathing, the colour comes from the Wave RGB controls, not from
                    // m_settings.
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Color.FromRgb(
                        Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()),
                        Convert.ToByte(ucColorB_Wave.getValue())),
                        slider_Saturation_Wave.Value + iSaturation));
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), slider_Saturation_Wave.Value + iSaturation));
                    myLinearGradientBrush_handle_Satu.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), 1.0));
                    rect = slider_Saturation_Wave.Template.FindName("RectSlider", slider_Saturation_Wave) as Rectangle;
                    rect.Fill = myLinearGradientBrush_handle_Satu;

                    myLinearGradientBrush_handle_Bri.StartPoint = new System.Windows.Point(0, 0);
                    myLinearGradientBrush_handle_Bri.EndPoint = new System.Windows.Point(1, 1);
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Color.FromRgb(
                        Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()),
                        Convert.ToByte(ucColorB_Wave.getValue())),
                        slider_Brighness_Wave.Value + iBrightness));
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), slider_Brighness_Wave.Value + iBrightness));
                    myLinearGradientBrush_handle_Bri.GradientStops.Add(new GradientStop(Color.FromRgb(0x3c, 0x3c, 0x3c), 1.0));
                    rect = slider_Brighness_Wave.Template.FindName("RectSlider", slider_Brighness_Wave) as Rectangle;
                    rect.Fill = myLinearGradientBrush_handle_Bri;
                }
            }
            catch (Exception ex)
            {
                // The exception is only written to the debug output. Nothing is rethrown, so a
                // partly built brush may leave one slider updated and the other not.
                OutputDebugString("[PRIVALIO][Customize_Effect][GradentSlider] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        #region 自定義Color Pattern，在INI檔案中存取自定義其顏色與座標的資料
        /// <summary>
        /// Stores the wave pattern only in single mode. Bar colours are copied, ordered by
        /// horizontal position, into SeparateColor of the selected setting. SeparateLocation gets a
        /// fixed code set chosen only by how many bars exist.
        /// </summary>
        private void waveColorPatternData()
        {
            // In any other mode the method returns without touching m_settings or the INI file.
            if (RbtnSingle_Wave.IsChecked == true)
            {
                // iTypeRandom is forced to 0 whenever single mode is stored.
                m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                // Five slots match the five rbbtnColorBar entries that the index loops below can
                // address.
                Color[] myColorSeparate = new Color[5];//創建colorbar顏色的array
                double[] iLocationX = new double[5]; //創建colorbar座標的array

                List<double> LocationList = new List<double>();//為了抓位置X點的List
                // The loop assumes canvas child i is rbbtnColorBar[i], which holds after
                // ColorPattern_LoadProfile adds bars 0..n-1 in order. A sixth child would run past
                // both arrays.
                for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
                {
                    iLocationX[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                    LocationList.Add(iLocationX[i]);
                }

                #region 依照位置由低到高的順序排列
                // Pairs each Left value with its bar index and sorts by position. OrderBy is
                // stable, so bars at the same Left keep their index order. For example, lefts [0,
                // 125, 62.5] sort to indices [0, 2, 1].
                var second = LocationList
                         .Select((x, i) => new KeyValuePair<double, double>(x, i))
                         .OrderBy(x => x.Key)
                         .ToList();
                // SecondLocationList holds the sorted positions but is not read later in this
                // method.
                List<double> SecondLocationList = second.Select(x => x.Key).ToList();
                // LocationListElementAt maps slot k to the bar that sits k-th from the left. In
                // the example above, slot 1 takes bar 2's colour.
                List<double> LocationListElementAt = second.Select(x => x.Value).ToList();
                #endregion

                // Count is a class field and sets how many slots are written. Every slot at or
                // beyond the bar count is reset.
                for (int count = 0; count < Count; count++)
                {
                    // With a single bar there is nothing to sort, so slot 0 reads bar 0 directly
                    // and gets location 255.
                    if (PatternWaveCanvas.Children.Count == 1 && count == 0)
                    {
                        // A single bar never reaches the fixed location tables below, so 255 is
                        // the only location it receives.
                        m_settings[lvEffect.SelectedIndex].SeparateLocation[0] = (byte)255;
                        var brush = rbbtnColorBar[0].Background;
                        if (brush is SolidColorBrush) // if it is a solid colored brush...
                        {
                            // Turning the colour into a string and parsing it back gives the same
                            // ARGB colour, so R, G and B equal the brush colour. Non-solid
                            // backgrounds are skipped and leave the slot's previous values.
                            string converttobrush = ((SolidColorBrush)brush).Color.ToString();//將Brush變成String
                            myColorSeparate[0] = (Color)ColorConverter.ConvertFromString(converttobrush);//再將String轉轉為Color

                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 0] = Convert.ToByte(myColorSeparate[0].R);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 1] = Convert.ToByte(myColorSeparate[0].G);
                            m_settings[lvEffect.SelectedIndex].SeparateColor[0, 2] = Convert.ToByte(myColorSeparate[0].B);
                            // The INI keys are overwritten on every filled slot, so after the loop
                            // they hold the colour of the rightmost bar. With one bar, that is bar
                            // 0.
                            IniHelper.getInstance().setProfile("Lighting", "ColorR", myColorSeparate[0].R.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorG", myColorSeparate[0].G.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "ColorB", myColorSeparate[0].B.ToString());

                        }
                    }
                    else
                    {
                        // Unused slots are cleared to location 255 and black, so stale colours
                        // from an earlier, longer pattern are not kept.
                        if (PatternWaveCanvas.Children.Count <= count)
                        {
                            m_settings[lvEffect.SelectedIndex].SeparateLocation[count] = 255;
                            m_settings[lvEffect.SelectedIndex].SeparateColor[count, 0] = 0;
                            m_settings[lvEffect.SelectedIndex].SeparateColor[count, 1] = 0;
                            m_settings[lvEffect.SelectedIndex].SeparateColor[count, 2] = 0;

                            // The INI colour is reset to black only when the canvas is empty.
                            // Otherwise it keeps the last filled slot's colour.
                            if (PatternWaveCanvas.Children.Count == 0)
                            {
                                IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                                IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                                IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());
                            }
                        }
                        else if (PatternWaveCanvas.Children.Count > count)
                        {
                            // Slot count takes the colour of the bar at that rank from the left.
                            // The stored order therefore follows what the user sees, not the bar
                            // indices.
                            var brush = rbbtnColorBar[Convert.ToInt32(LocationListElementAt[count])].Background;

                            if (brush is SolidColorBrush) // if it is a solid colored brush...
                            {
                                string converttobrush = ((SolidColorBrush)brush).Color.ToString();//將Brush變成String
                                myColorSeparate[count] = (Color)ColorConverter.ConvertFromString(converttobrush);//再將String轉轉為Color

                                m_settings[lvEffect.SelectedIndex].SeparateColor[count, 0] = Convert.ToByte(myColorSeparate[count].R);
                                m_settings[lvEffect.SelectedIndex].SeparateColor[count, 1] = Convert.ToByte(myColorSeparate[count].G);
                                m_settings[lvEffect.SelectedIndex].SeparateColor[count, 2] = Convert.ToByte(myColorSeparate[count].B);
                                // Same overwrite as the single-bar path: the last filled slot
                                // decides the INI colour.
                                IniHelper.getInstance().setProfile("Lighting", "ColorR", myColorSeparate[count].R.ToString());
                                IniHelper.getInstance().setProfile("Lighting", "ColorG", myColorSeparate[count].G.ToString());
                                IniHelper.getInstance().setProfile("Lighting", "ColorB", myColorSeparate[count].B.ToString());

                            }
                        }
                    }
                }

                // The location codes depend only on the bar count and ignore where the bars were
                // dragged. Unused trailing entries are 255, for example 2 bars give {2, 5, 255,
                // 255, 255}.
                if (PatternWaveCanvas.Children.Count == 2)
                {
                    // These assignments run after the slot loop and overwrite the 255s it wrote
                    // for the used slots.
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[0] = Convert.ToByte(2);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[1] = Convert.ToByte(5);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[2] = (byte)255;
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[3] = (byte)255;
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[4] = (byte)255;
                }

                if (PatternWaveCanvas.Children.Count == 3)
                {
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[0] = Convert.ToByte(2);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[1] = Convert.ToByte(3);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[2] = Convert.ToByte(5);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[3] = (byte)255;
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[4] = (byte)255;
                }

                // 4 bars give {1, 2, 3, 5, 255}.
                if (PatternWaveCanvas.Children.Count == 4)
                {
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[0] = Convert.ToByte(1);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[1] = Convert.ToByte(2);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[2] = Convert.ToByte(3);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[3] = Convert.ToByte(5);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[4] = (byte)255;
                }

                // 5 bars fill all entries as {1, 2, 3, 4, 5}. Counts outside 2–5 keep whatever the
                // slot loop wrote.
                if (PatternWaveCanvas.Children.Count == 5)
                {
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[0] = Convert.ToByte(1);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[1] = Convert.ToByte(2);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[2] = Convert.ToByte(3);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[3] = Convert.ToByte(4);
                    m_settings[lvEffect.SelectedIndex].SeparateLocation[4] = Convert.ToByte(5);
                }
            }
        }

        /// <summary>
        /// 每一個圓圈會隨著使用者調整顏色與Effect所改變
        /// </summary>
        private void waveColorPatternRBtnColor()
        {

            // Only the first checked bar among indices 0–4 is recoloured, because of the else-if
            // chain. With none checked, nothing changes and LineBrushSlider is not called.
            if (rbbtnColorBar[0].IsChecked == true)
            {
                // The bar takes the current Wave RGB control values. A component outside 0–255
                // throws from Convert.ToByte, and nothing here catches it.
                rbbtnColorBar[0].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                // LineBrushSlider runs after the background change so that it sees the new bar
                // colour.
                LineBrushSlider();
            }

            else if (rbbtnColorBar[1].IsChecked == true)
            {
                rbbtnColorBar[1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }

            else if (rbbtnColorBar[2].IsChecked == true)
            {
                rbbtnColorBar[2].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }

            else if (rbbtnColorBar[3].IsChecked == true)
            {
                rbbtnColorBar[3].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }

            else if (rbbtnColorBar[4].IsChecked == true)
            {
                rbbtnColorBar[4].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                LineBrushSlider();
            }

        }

        /// <summary>
        /// Rebuilds the wave canvas from stored settings. PATTERN_COUNT sets how many bars are
        /// shown, and PATTERN_CB_INDEX sets the combo selection. The method does nothing unless the
        /// selected effect is Wave.
        /// </summary>
        private void ColorPattern_LoadProfile(int PATTERN_COUNT, int PATTERN_CB_INDEX)
        {
            // The match is against the localized name, so it follows m_iLanguageCode just as
            // GradientSlider does.
            if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")) == true)
            {
                // The combo index is set before the canvas is rebuilt.
                cbColorPattern_Wave.SelectedIndex = PATTERN_CB_INDEX;
                // Clearing first lets the same rbbtnColorBar instances be re-added without
                // duplicating children.
                PatternWaveCanvas.Children.Clear();

                // Children are added as rbbtnColorBar[0..PATTERN_COUNT-1] in order, which is the
                // child-to-index match that waveColorPatternData relies on.
                for (int i = 0; i < PATTERN_COUNT; i++)
                {
                    // Bar i is the i-th child.
                    PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);
                    //依照PATTERN COUNT的數量決定起始位置
                    if (PATTERN_COUNT == 2) Canvas.SetLeft(rbbtnColorBar[i], i * 125);
                    // Each count spreads the bars evenly from 0 to about 125: 3 bars go to 0, 62.5
                    // and 125.
                    if (PATTERN_COUNT == 3) Canvas.SetLeft(rbbtnColorBar[i], 0 + i * 62.5);
                    // With 4 bars the step 41.6 places them at 0, 41.6, 83.2 and 124.8.
                    if (PATTERN_COUNT == 4) Canvas.SetLeft(rbbtnColorBar[i], 0 + i * 41.6);
                    // With 5 bars the lefts are 0, 31.25, 62.5, 93.75 and 125. A count of 1 sets
                    // no position, so that bar keeps whatever Left it already had.
                    if (PATTERN_COUNT == 5) Canvas.SetLeft(rbbtnColorBar[i], 0 + i * 31.25);
                    // The handlers are attached with += on each load, to the same bar objects.
                    rbbtnColorBar[i].Checked += new RoutedEventHandler(OnChecked);
                    rbbtnColorBar[i].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                    // FindResource searches the resource hierarchy for the "rbbtnColorBar" style.
                    // If the key is absent it throws, and the result is not checked here.
                    rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;

                    //相對應寫到INI檔案內的顏色會依序顯示於圓圈內(第一個圓圈對應到第一個顏色，第二個圓圈對應到第二個顏色...以此做推演處理)
                    rbbtnColorBar[i].Background = new SolidColorBrush(Color.FromRgb(
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0]),
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1]),
                        Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2])));
                    // lineGradientBrush receives the selected-button value, the bar's new Left and
                    // the same stored colour used for the background, plus a fixed final argument
                    // of 0.
                    lineGradientBrush(iSelectedRadiobtn, Canvas.GetLeft(rbbtnColorBar[i]),
                                                         Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 0]),
                                                         Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 1]),
                                                         Convert.ToByte(m_settings[lvEffect.SelectedIndex].SeparateColor[i, 2]),
                                                         0
                                                         );

                    // count is a class field that rises once per bar added here.
                    count++;
                }
                // LineBrushSlider is called once after all bars are placed and coloured.
                LineBrushSlider();

            }
        }
        #endregion
    }
}
