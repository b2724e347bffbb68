#define _DEBUG_FLAG_
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;


namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        public void GradientSlider()
        {
            try
            {
                #region Static
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                {
                    double A_ratio, B_ratio;

                    if (this.slider_S.Value >= 0.00 && this.slider_S.Value < 0.35)
                        A_ratio = 0.07;
                    else if (this.slider_S.Value >= 0.35 && this.slider_S.Value < 0.65)
                        A_ratio = 0.03;
                    else
                        A_ratio = 0.00;

                    if (this.slider_B.Value >= 0.00 && this.slider_B.Value < 0.35)
                        B_ratio = 0.07;
                    else if (this.slider_B.Value >= 0.35 && this.slider_B.Value < 0.65)
                        B_ratio = 0.03;
                    else
                        B_ratio = 0.00;

                    //White slider
                    LinearGradientBrush sliderSaturation = new LinearGradientBrush();
                    LinearGradientBrush sliderBrig = new LinearGradientBrush();
                    sliderSaturation.StartPoint = new System.Windows.Point(0, 0);
                    sliderSaturation.EndPoint = new System.Windows.Point(1, 1);
                    sliderSaturation.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    sliderSaturation.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Static.getValue()), Convert.ToByte(this.ucColorG_Static.getValue()), Convert.ToByte(this.ucColorB_Static.getValue())), this.slider_S.Value + A_ratio));
                    sliderSaturation.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_S.Value + A_ratio));

                    sliderSaturation.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_S.Template.FindName("RectSlider", this.slider_S) as Rectangle;
                    rect.Fill = sliderSaturation;

                    //Black slider
                    sliderBrig.StartPoint = new System.Windows.Point(0, 0);
                    sliderBrig.EndPoint = new System.Windows.Point(1, 1);
                    sliderBrig.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    sliderBrig.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Static.getValue()), Convert.ToByte(this.ucColorG_Static.getValue()), Convert.ToByte(this.ucColorB_Static.getValue())), this.slider_B.Value + B_ratio));
                    sliderBrig.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_B.Value + B_ratio));

                    sliderBrig.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_B.Template.FindName("RectSlider", this.slider_B) as Rectangle;
                    rect.Fill = sliderBrig;

                }
                #endregion

                #region Breathing
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    //Variables
                    double SaturationR_ratio, BrighnessR_ratio;

                    //Check slider ratio
                    if (this.slider_Saturation_Breathing.Value >= 0.0 && this.slider_Saturation_Breathing.Value < 0.35)
                        SaturationR_ratio = 0.07;
                    else if (this.slider_Saturation_Breathing.Value >= 0.35 && this.slider_Saturation_Breathing.Value < 0.65)
                        SaturationR_ratio = 0.03;
                    else
                        SaturationR_ratio = 0.00;

                    if (this.slider_Brighness_Breathing.Value >= 0.0 && this.slider_Brighness_Breathing.Value < 0.35)
                        BrighnessR_ratio = 0.07;
                    else if (this.slider_Brighness_Breathing.Value >= 0.35 && this.slider_Brighness_Breathing.Value < 0.65)
                        BrighnessR_ratio = 0.03;
                    else
                        BrighnessR_ratio = 0.00;

                    //White slider
                    LinearGradientBrush sliderSaturationR = new LinearGradientBrush();
                    LinearGradientBrush sliderBrigR = new LinearGradientBrush();
                    sliderSaturationR.StartPoint = new System.Windows.Point(0, 0);
                    sliderSaturationR.EndPoint = new System.Windows.Point(1, 1);
                    sliderSaturationR.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Breathing.getValue()), Convert.ToByte(this.ucColorG_Breathing.getValue()), Convert.ToByte(this.ucColorB_Breathing.getValue())), this.slider_Saturation_Breathing.Value + SaturationR_ratio));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Saturation_Breathing.Value + SaturationR_ratio));

                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Saturation_Breathing.Template.FindName("RectSlider", this.slider_Saturation_Breathing) as Rectangle;
                    rect.Fill = sliderSaturationR;

                    //Black slider
                    sliderBrigR.StartPoint = new System.Windows.Point(0, 0);
                    sliderBrigR.EndPoint = new System.Windows.Point(1, 1);
                    sliderBrigR.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Breathing.getValue()), Convert.ToByte(this.ucColorG_Breathing.getValue()), Convert.ToByte(this.ucColorB_Breathing.getValue())), this.slider_Brighness_Breathing.Value + BrighnessR_ratio));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Brighness_Breathing.Value + BrighnessR_ratio));

                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Brighness_Breathing.Template.FindName("RectSlider", this.slider_Brighness_Breathing) as Rectangle;
                    rect.Fill = sliderBrigR;

                }
                #endregion

                #region Wave
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    //Variables
                    double SaturationR_ratio, BrighnessR_ratio;

                    //Check slider ratio
                    if (this.slider_Saturation_Wave.Value >= 0.0 && this.slider_Saturation_Wave.Value < 0.35)
                        SaturationR_ratio = 0.07;
                    else if (this.slider_Saturation_Wave.Value >= 0.35 && this.slider_Saturation_Wave.Value < 0.65)
                        SaturationR_ratio = 0.03;
                    else
                        SaturationR_ratio = 0.00;

                    if (this.slider_Brighness_Wave.Value >= 0.0 && this.slider_Brighness_Wave.Value < 0.35)
                        BrighnessR_ratio = 0.07;
                    else if (this.slider_Brighness_Wave.Value >= 0.35 && this.slider_Brighness_Wave.Value < 0.65)
                        BrighnessR_ratio = 0.03;
                    else
                        BrighnessR_ratio = 0.00;

                    //White slider
                    LinearGradientBrush sliderSaturationR = new LinearGradientBrush();
                    LinearGradientBrush sliderBrigR = new LinearGradientBrush();
                    sliderSaturationR.StartPoint = new System.Windows.Point(0, 0);
                    sliderSaturationR.EndPoint = new System.Windows.Point(1, 1);
                    sliderSaturationR.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Wave.getValue()), Convert.ToByte(this.ucColorG_Wave.getValue()), Convert.ToByte(this.ucColorB_Wave.getValue())), this.slider_Saturation_Wave.Value + SaturationR_ratio));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Saturation_Wave.Value + SaturationR_ratio));

                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Saturation_Wave.Template.FindName("RectSlider", this.slider_Saturation_Wave) as Rectangle;
                    rect.Fill = sliderSaturationR;

                    //Black slider
                    sliderBrigR.StartPoint = new System.Windows.Point(0, 0);
                    sliderBrigR.EndPoint = new System.Windows.Point(1, 1);
                    sliderBrigR.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Wave.getValue()), Convert.ToByte(this.ucColorG_Wave.getValue()), Convert.ToByte(this.ucColorB_Wave.getValue())), this.slider_Brighness_Wave.Value + BrighnessR_ratio));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Brighness_Wave.Value + BrighnessR_ratio));

                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Brighness_Wave.Template.FindName("RectSlider", this.slider_Brighness_Wave) as Rectangle;
                    rect.Fill = sliderBrigR;
                }
                #endregion

                #region Reactive
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
                {
                    //Variables
                    double SaturationR_ratio, BrighnessR_ratio;

                    //Check slider ratio
                    if (this.slider_Saturation_Reactive.Value >= 0.0 && this.slider_Saturation_Reactive.Value < 0.35)
                        SaturationR_ratio = 0.07;
                    else if (this.slider_Saturation_Reactive.Value >= 0.35 && this.slider_Saturation_Reactive.Value < 0.65)
                        SaturationR_ratio = 0.03;
                    else
                        SaturationR_ratio = 0.00;

                    if (this.slider_Brighness_Reactive.Value >= 0.0 && this.slider_Brighness_Reactive.Value < 0.35)
                        BrighnessR_ratio = 0.07;
                    else if (this.slider_Brighness_Reactive.Value >= 0.35 && this.slider_Brighness_Reactive.Value < 0.65)
                        BrighnessR_ratio = 0.03;
                    else
                        BrighnessR_ratio = 0.00;


                    //White slider
                    LinearGradientBrush sliderSaturationR = new LinearGradientBrush();
                    LinearGradientBrush sliderBrigR = new LinearGradientBrush();
                    sliderSaturationR.StartPoint = new System.Windows.Point(0, 0);
                    sliderSaturationR.EndPoint = new System.Windows.Point(1, 1);
                    sliderSaturationR.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Reactive.getValue()), Convert.ToByte(this.ucColorG_Reactive.getValue()), Convert.ToByte(this.ucColorB_Reactive.getValue())), this.slider_Saturation_Reactive.Value + SaturationR_ratio));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Saturation_Reactive.Value + SaturationR_ratio));

                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Saturation_Reactive.Template.FindName("RectSlider", this.slider_Saturation_Reactive) as Rectangle;
                    rect.Fill = sliderSaturationR;

                    //Black slider
                    sliderBrigR.StartPoint = new System.Windows.Point(0, 0);
                    sliderBrigR.EndPoint = new System.Windows.Point(1, 1);
                    sliderBrigR.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Reactive.getValue()), Convert.ToByte(this.ucColorG_Reactive.getValue()), Convert.ToByte(this.ucColorB_Reactive.getValue())), this.slider_Brighness_Reactive.Value + BrighnessR_ratio));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Brighness_Reactive.Value + BrighnessR_ratio));

                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Brighness_Reactive.Template.FindName("RectSlider", this.slider_Brighness_Reactive) as Rectangle;
                    rect.Fill = sliderBrigR;
                }
                #endregion

                #region Ripple
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
                {
                    //Variables
                    double SaturationR_ratio, BrighnessR_ratio;

                    //Check slider ratio
                    if (this.slider_Saturation_Ripple.Value >= 0.0 && this.slider_Saturation_Ripple.Value < 0.35)
                        SaturationR_ratio = 0.07;
                    else if (this.slider_Saturation_Ripple.Value >= 0.35 && this.slider_Saturation_Ripple.Value < 0.65)
                        SaturationR_ratio = 0.03;
                    else
                        SaturationR_ratio = 0.00;

                    if (this.slider_Brighness_Ripple.Value >= 0.0 && this.slider_Brighness_Ripple.Value < 0.35)
                        BrighnessR_ratio = 0.07;
                    else if (this.slider_Brighness_Ripple.Value >= 0.35 && this.slider_Brighness_Ripple.Value < 0.65)
                        BrighnessR_ratio = 0.03;
                    else
                        BrighnessR_ratio = 0.00;


                    //White slider
                    LinearGradientBrush sliderSaturationR = new LinearGradientBrush();
                    LinearGradientBrush sliderBrigR = new LinearGradientBrush();
                    sliderSaturationR.StartPoint = new System.Windows.Point(0, 0);
                    sliderSaturationR.EndPoint = new System.Windows.Point(1, 1);
                    sliderSaturationR.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Ripple.getValue()), Convert.ToByte(this.ucColorG_Ripple.getValue()), Convert.ToByte(this.ucColorB_Ripple.getValue())), this.slider_Saturation_Ripple.Value + SaturationR_ratio));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Saturation_Ripple.Value + SaturationR_ratio));

                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Saturation_Ripple.Template.FindName("RectSlider", this.slider_Saturation_Ripple) as Rectangle;
                    rect.Fill = sliderSaturationR;

                    //Black slider
                    sliderBrigR.StartPoint = new System.Windows.Point(0, 0);
                    sliderBrigR.EndPoint = new System.Windows.Point(1, 1);
                    sliderBrigR.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Ripple.getValue()), Convert.ToByte(this.ucColorG_Ripple.getValue()), Convert.ToByte(this.ucColorB_Ripple.getValue())), this.slider_Brighness_Ripple.Value + BrighnessR_ratio));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Brighness_Ripple.Value + BrighnessR_ratio));

                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Brighness_Ripple.Template.FindName("RectSlider", this.slider_Brighness_Ripple) as Rectangle;
                    rect.Fill = sliderBrigR;

                }
                #endregion

                #region Starry Night
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                {
                    //Variables
                    double SaturationR_ratio, BrighnessR_ratio;

                    //Check slider ratio
                    if (this.slider_Saturation_StarryNight.Value >= 0.0 && this.slider_Saturation_StarryNight.Value < 0.35)
                        SaturationR_ratio = 0.07;
                    else if (this.slider_Saturation_StarryNight.Value >= 0.35 && this.slider_Saturation_StarryNight.Value < 0.65)
                        SaturationR_ratio = 0.03;
                    else
                        SaturationR_ratio = 0.00;

                    if (this.slider_Brighness_StarryNight.Value >= 0.0 && this.slider_Brighness_StarryNight.Value < 0.35)
                        BrighnessR_ratio = 0.07;
                    else if (this.slider_Brighness_StarryNight.Value >= 0.35 && this.slider_Brighness_StarryNight.Value < 0.65)
                        BrighnessR_ratio = 0.03;
                    else
                        BrighnessR_ratio = 0.00;


                    //White slider
                    LinearGradientBrush sliderSaturationR = new LinearGradientBrush();
                    LinearGradientBrush sliderBrigR = new LinearGradientBrush();
                    sliderSaturationR.StartPoint = new System.Windows.Point(0, 0);
                    sliderSaturationR.EndPoint = new System.Windows.Point(1, 1);
                    sliderSaturationR.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_StarryNight.getValue()), Convert.ToByte(this.ucColorG_StarryNight.getValue()), Convert.ToByte(this.ucColorB_StarryNight.getValue())), this.slider_Saturation_StarryNight.Value + SaturationR_ratio));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Saturation_StarryNight.Value + SaturationR_ratio));

                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Saturation_StarryNight.Template.FindName("RectSlider", this.slider_Saturation_StarryNight) as Rectangle;
                    rect.Fill = sliderSaturationR;

                    //Black slider
                    sliderBrigR.StartPoint = new System.Windows.Point(0, 0);
                    sliderBrigR.EndPoint = new System.Windows.Point(1, 1);
                    sliderBrigR.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_StarryNight.getValue()), Convert.ToByte(this.ucColorG_StarryNight.getValue()), Convert.ToByte(this.ucColorB_StarryNight.getValue())), this.slider_Brighness_StarryNight.Value + BrighnessR_ratio));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Brighness_StarryNight.Value + BrighnessR_ratio));

                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Brighness_StarryNight.Template.FindName("RectSlider", this.slider_Brighness_StarryNight) as Rectangle;
                    rect.Fill = sliderBrigR;
                }
                #endregion

                #region Quicksand
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                {
                    //Variables
                    double SaturationR_ratio, BrighnessR_ratio;

                    //Check slider ratio
                    if (this.slider_Saturation_Quicksand.Value >= 0.0 && this.slider_Saturation_Quicksand.Value < 0.35)
                        SaturationR_ratio = 0.07;
                    else if (this.slider_Saturation_Quicksand.Value >= 0.35 && this.slider_Saturation_Quicksand.Value < 0.65)
                        SaturationR_ratio = 0.03;
                    else
                        SaturationR_ratio = 0.00;

                    if (this.slider_Brighness_Quicksand.Value >= 0.0 && this.slider_Brighness_Quicksand.Value < 0.35)
                        BrighnessR_ratio = 0.07;
                    else if (this.slider_Brighness_Quicksand.Value >= 0.35 && this.slider_Brighness_Quicksand.Value < 0.65)
                        BrighnessR_ratio = 0.03;
                    else
                        BrighnessR_ratio = 0.00;

                    //White slider
                    LinearGradientBrush sliderSaturationR = new LinearGradientBrush();
                    LinearGradientBrush sliderBrigR = new LinearGradientBrush();
                    sliderSaturationR.StartPoint = new System.Windows.Point(0, 0);
                    sliderSaturationR.EndPoint = new System.Windows.Point(1, 1);
                    sliderSaturationR.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Quicksand.getValue()), Convert.ToByte(this.ucColorG_Quicksand.getValue()), Convert.ToByte(this.ucColorB_Quicksand.getValue())), this.slider_Saturation_Quicksand.Value + SaturationR_ratio));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Saturation_Quicksand.Value + SaturationR_ratio));

                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Saturation_Quicksand.Template.FindName("RectSlider", this.slider_Saturation_Quicksand) as Rectangle;
                    rect.Fill = sliderSaturationR;

                    //Black slider
                    sliderBrigR.StartPoint = new System.Windows.Point(0, 0);
                    sliderBrigR.EndPoint = new System.Windows.Point(1, 1);
                    sliderBrigR.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Quicksand.getValue()), Convert.ToByte(this.ucColorG_Quicksand.getValue()), Convert.ToByte(this.ucColorB_Quicksand.getValue())), this.slider_Brighness_Quicksand.Value + BrighnessR_ratio));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Brighness_Quicksand.Value + BrighnessR_ratio));

                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Brighness_Quicksand.Template.FindName("RectSlider", this.slider_Brighness_Quicksand) as Rectangle;
                    rect.Fill = sliderBrigR;
                }
                #endregion

                #region Current
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current")))
                {
                    //Variables
                    double SaturationR_ratio, BrighnessR_ratio;

                    //Check slider ratio
                    if (this.slider_Saturation_Current.Value >= 0.0 && this.slider_Saturation_Current.Value < 0.35)
                        SaturationR_ratio = 0.07;
                    else if (this.slider_Saturation_Current.Value >= 0.35 && this.slider_Saturation_Current.Value < 0.65)
                        SaturationR_ratio = 0.03;
                    else
                        SaturationR_ratio = 0.00;

                    if (this.slider_Brighness_Current.Value >= 0.0 && this.slider_Brighness_Current.Value < 0.35)
                        BrighnessR_ratio = 0.07;
                    else if (this.slider_Brighness_Current.Value >= 0.35 && this.slider_Brighness_Current.Value < 0.65)
                        BrighnessR_ratio = 0.03;
                    else
                        BrighnessR_ratio = 0.00;


                    //White slider
                    LinearGradientBrush sliderSaturationR = new LinearGradientBrush();
                    LinearGradientBrush sliderBrigR = new LinearGradientBrush();
                    sliderSaturationR.StartPoint = new System.Windows.Point(0, 0);
                    sliderSaturationR.EndPoint = new System.Windows.Point(1, 1);
                    sliderSaturationR.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Current.getValue()), Convert.ToByte(this.ucColorG_Current.getValue()), Convert.ToByte(this.ucColorB_Current.getValue())), this.slider_Saturation_Current.Value + SaturationR_ratio));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Saturation_Current.Value + SaturationR_ratio));

                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Saturation_Current.Template.FindName("RectSlider", this.slider_Saturation_Current) as Rectangle;
                    rect.Fill = sliderSaturationR;

                    //Black slider
                    sliderBrigR.StartPoint = new System.Windows.Point(0, 0);
                    sliderBrigR.EndPoint = new System.Windows.Point(1, 1);
                    sliderBrigR.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_Current.getValue()), Convert.ToByte(this.ucColorG_Current.getValue()), Convert.ToByte(this.ucColorB_Current.getValue())), this.slider_Brighness_Current.Value + BrighnessR_ratio));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Brighness_Current.Value + BrighnessR_ratio));

                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Brighness_Current.Template.FindName("RectSlider", this.slider_Brighness_Current) as Rectangle;
                    rect.Fill = sliderBrigR;
                }
                #endregion

                #region Rain Drop
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop")))
                {
                    //Variables
                    double SaturationR_ratio, BrighnessR_ratio;

                    //Check slider ratio
                    if (this.slider_Saturation_RainDrop.Value >= 0.0 && this.slider_Saturation_RainDrop.Value < 0.35)
                        SaturationR_ratio = 0.07;
                    else if (this.slider_Saturation_RainDrop.Value >= 0.35 && this.slider_Saturation_RainDrop.Value < 0.65)
                        SaturationR_ratio = 0.03;
                    else
                        SaturationR_ratio = 0.00;

                    if (this.slider_Brighness_RainDrop.Value >= 0.0 && this.slider_Brighness_RainDrop.Value < 0.35)
                        BrighnessR_ratio = 0.07;
                    else if (this.slider_Brighness_RainDrop.Value >= 0.35 && this.slider_Brighness_RainDrop.Value < 0.65)
                        BrighnessR_ratio = 0.03;
                    else
                        BrighnessR_ratio = 0.00;


                    //White slider
                    LinearGradientBrush sliderSaturationR = new LinearGradientBrush();
                    LinearGradientBrush sliderBrigR = new LinearGradientBrush();
                    sliderSaturationR.StartPoint = new System.Windows.Point(0, 0);
                    sliderSaturationR.EndPoint = new System.Windows.Point(1, 1);
                    sliderSaturationR.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_RainDrop.getValue()), Convert.ToByte(this.ucColorG_RainDrop.getValue()), Convert.ToByte(this.ucColorB_RainDrop.getValue())), this.slider_Saturation_RainDrop.Value + SaturationR_ratio));
                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Saturation_RainDrop.Value + SaturationR_ratio));

                    sliderSaturationR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Saturation_RainDrop.Template.FindName("RectSlider", this.slider_Saturation_RainDrop) as Rectangle;
                    rect.Fill = sliderSaturationR;

                    //Black slider
                    sliderBrigR.StartPoint = new System.Windows.Point(0, 0);
                    sliderBrigR.EndPoint = new System.Windows.Point(1, 1);
                    sliderBrigR.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(this.ucColorR_RainDrop.getValue()), Convert.ToByte(this.ucColorG_RainDrop.getValue()), Convert.ToByte(this.ucColorB_RainDrop.getValue())), this.slider_Brighness_RainDrop.Value + BrighnessR_ratio));
                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), this.slider_Brighness_RainDrop.Value + BrighnessR_ratio));

                    sliderBrigR.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1));
                    rect = this.slider_Brighness_RainDrop.Template.FindName("RectSlider", this.slider_Brighness_RainDrop) as Rectangle;
                    rect.Fill = sliderBrigR;
                }
                #endregion
            }
            catch (Exception Ex)
            {
#if _DEBUG_FLAG_
                OutputDebugString("[CybeLio][Customize_Effect][GradentSlider] Exception: " + Ex.Message.ToString());
#endif
            }
        }

    }

}
