using System;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;

namespace ZALDENIX
{
    public partial class Customize_Effect : UserControl
    {
        public void GradientSlider()
        {
            try
            {
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Static")))
                {
                    double num;
                    if (slider_S.Value >= 0.0 && slider_S.Value < 0.35)
                    {
                        num = 0.07;
                    }
                    else if (slider_S.Value >= 0.35 && slider_S.Value < 0.65)
                    {
                        num = 0.03;
                    }
                    else
                    {
                        num = 0.0;
                    }
                    double num2;
                    if (slider_B.Value >= 0.0 && slider_B.Value < 0.35)
                    {
                        num2 = 0.07;
                    }
                    else if (slider_B.Value >= 0.35 && slider_B.Value < 0.65)
                    {
                        num2 = 0.03;
                    }
                    else
                    {
                        num2 = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush2 = new LinearGradientBrush();
                    linearGradientBrush.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_S.Value + num));
                    linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_S.Value + num));
                    linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_S.Template.FindName("RectSlider", slider_S) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush;
                    linearGradientBrush2.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush2.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush2.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush2.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_B.Value + num2));
                    linearGradientBrush2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_B.Value + num2));
                    linearGradientBrush2.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_B.Template.FindName("RectSlider", slider_B) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush2;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
                {
                    double num3;
                    if (slider_Saturation_Breathing.Value >= 0.0 && slider_Saturation_Breathing.Value < 0.35)
                    {
                        num3 = 0.07;
                    }
                    else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                    {
                        num3 = 0.03;
                    }
                    else
                    {
                        num3 = 0.0;
                    }
                    double num4;
                    if (slider_Brighness_Breathing.Value >= 0.0 && slider_Brighness_Breathing.Value < 0.35)
                    {
                        num4 = 0.07;
                    }
                    else if (slider_Brighness_Breathing.Value >= 0.35 && slider_Brighness_Breathing.Value < 0.65)
                    {
                        num4 = 0.03;
                    }
                    else
                    {
                        num4 = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush3 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush4 = new LinearGradientBrush();
                    linearGradientBrush3.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush3.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush3.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    linearGradientBrush3.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + num3));
                    linearGradientBrush3.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + num3));
                    linearGradientBrush3.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush3;
                    linearGradientBrush4.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush4.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush4.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush4.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brighness_Breathing.Value + num4));
                    linearGradientBrush4.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Breathing.Value + num4));
                    linearGradientBrush4.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Breathing.Template.FindName("RectSlider", slider_Brighness_Breathing) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush4;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
                {
                    double num5;
                    if (slider_Saturation_Wave.Value >= 0.0 && slider_Saturation_Wave.Value < 0.35)
                    {
                        num5 = 0.07;
                    }
                    else if (slider_Saturation_Wave.Value >= 0.35 && slider_Saturation_Wave.Value < 0.65)
                    {
                        num5 = 0.03;
                    }
                    else
                    {
                        num5 = 0.0;
                    }
                    double num6;
                    if (slider_Brighness_Wave.Value >= 0.0 && slider_Brighness_Wave.Value < 0.35)
                    {
                        num6 = 0.07;
                    }
                    else if (slider_Brighness_Wave.Value >= 0.35 && slider_Brighness_Wave.Value < 0.65)
                    {
                        num6 = 0.03;
                    }
                    else
                    {
                        num6 = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush5 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush6 = new LinearGradientBrush();
                    linearGradientBrush5.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush5.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush5.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    linearGradientBrush5.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Saturation_Wave.Value + num5));
                    linearGradientBrush5.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Wave.Value + num5));
                    linearGradientBrush5.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_Wave.Template.FindName("RectSlider", slider_Saturation_Wave) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush5;
                    linearGradientBrush6.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush6.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush6.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush6.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Brighness_Wave.Value + num6));
                    linearGradientBrush6.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Wave.Value + num6));
                    linearGradientBrush6.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Wave.Template.FindName("RectSlider", slider_Brighness_Wave) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush6;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
                {
                    double num7;
                    if (slider_Saturation_Reactive.Value >= 0.0 && slider_Saturation_Reactive.Value < 0.35)
                    {
                        num7 = 0.07;
                    }
                    else if (slider_Saturation_Reactive.Value >= 0.35 && slider_Saturation_Reactive.Value < 0.65)
                    {
                        num7 = 0.03;
                    }
                    else
                    {
                        num7 = 0.0;
                    }
                    double num8;
                    if (slider_Brighness_Reactive.Value >= 0.0 && slider_Brighness_Reactive.Value < 0.35)
                    {
                        num8 = 0.07;
                    }
                    else if (slider_Brighness_Reactive.Value >= 0.35 && slider_Brighness_Reactive.Value < 0.65)
                    {
                        num8 = 0.03;
                    }
                    else
                    {
                        num8 = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush7 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush8 = new LinearGradientBrush();
                    linearGradientBrush7.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush7.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush7.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    linearGradientBrush7.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Saturation_Reactive.Value + num7));
                    linearGradientBrush7.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Reactive.Value + num7));
                    linearGradientBrush7.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_Reactive.Template.FindName("RectSlider", slider_Saturation_Reactive) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush7;
                    linearGradientBrush8.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush8.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush8.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush8.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Reactive.getValue()), Convert.ToByte(ucColorG_Reactive.getValue()), Convert.ToByte(ucColorB_Reactive.getValue())), slider_Brighness_Reactive.Value + num8));
                    linearGradientBrush8.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Reactive.Value + num8));
                    linearGradientBrush8.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Reactive.Template.FindName("RectSlider", slider_Brighness_Reactive) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush8;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
                {
                    double num9;
                    if (slider_Saturation_Ripple.Value >= 0.0 && slider_Saturation_Ripple.Value < 0.35)
                    {
                        num9 = 0.07;
                    }
                    else if (slider_Saturation_Ripple.Value >= 0.35 && slider_Saturation_Ripple.Value < 0.65)
                    {
                        num9 = 0.03;
                    }
                    else
                    {
                        num9 = 0.0;
                    }
                    double num10;
                    if (slider_Brighness_Ripple.Value >= 0.0 && slider_Brighness_Ripple.Value < 0.35)
                    {
                        num10 = 0.07;
                    }
                    else if (slider_Brighness_Ripple.Value >= 0.35 && slider_Brighness_Ripple.Value < 0.65)
                    {
                        num10 = 0.03;
                    }
                    else
                    {
                        num10 = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush9 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush10 = new LinearGradientBrush();
                    linearGradientBrush9.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush9.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush9.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    linearGradientBrush9.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), slider_Saturation_Ripple.Value + num9));
                    linearGradientBrush9.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Ripple.Value + num9));
                    linearGradientBrush9.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_Ripple.Template.FindName("RectSlider", slider_Saturation_Ripple) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush9;
                    linearGradientBrush10.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush10.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush10.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush10.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())), slider_Brighness_Ripple.Value + num10));
                    linearGradientBrush10.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Ripple.Value + num10));
                    linearGradientBrush10.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Ripple.Template.FindName("RectSlider", slider_Brighness_Ripple) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush10;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
                {
                    double num11;
                    if (slider_Saturation_StarryNight.Value >= 0.0 && slider_Saturation_StarryNight.Value < 0.35)
                    {
                        num11 = 0.07;
                    }
                    else if (slider_Saturation_StarryNight.Value >= 0.35 && slider_Saturation_StarryNight.Value < 0.65)
                    {
                        num11 = 0.03;
                    }
                    else
                    {
                        num11 = 0.0;
                    }
                    double num12;
                    if (slider_Brighness_StarryNight.Value >= 0.0 && slider_Brighness_StarryNight.Value < 0.35)
                    {
                        num12 = 0.07;
                    }
                    else if (slider_Brighness_StarryNight.Value >= 0.35 && slider_Brighness_StarryNight.Value < 0.65)
                    {
                        num12 = 0.03;
                    }
                    else
                    {
                        num12 = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush11 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush12 = new LinearGradientBrush();
                    linearGradientBrush11.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush11.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush11.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    linearGradientBrush11.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Saturation_StarryNight.Value + num11));
                    linearGradientBrush11.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_StarryNight.Value + num11));
                    linearGradientBrush11.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_StarryNight.Template.FindName("RectSlider", slider_Saturation_StarryNight) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush11;
                    linearGradientBrush12.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush12.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush12.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush12.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Brighness_StarryNight.Value + num12));
                    linearGradientBrush12.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_StarryNight.Value + num12));
                    linearGradientBrush12.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_StarryNight.Template.FindName("RectSlider", slider_Brighness_StarryNight) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush12;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
                {
                    double num13;
                    if (slider_Saturation_Quicksand.Value >= 0.0 && slider_Saturation_Quicksand.Value < 0.35)
                    {
                        num13 = 0.07;
                    }
                    else if (slider_Saturation_Quicksand.Value >= 0.35 && slider_Saturation_Quicksand.Value < 0.65)
                    {
                        num13 = 0.03;
                    }
                    else
                    {
                        num13 = 0.0;
                    }
                    double num14;
                    if (slider_Brighness_Quicksand.Value >= 0.0 && slider_Brighness_Quicksand.Value < 0.35)
                    {
                        num14 = 0.07;
                    }
                    else if (slider_Brighness_Quicksand.Value >= 0.35 && slider_Brighness_Quicksand.Value < 0.65)
                    {
                        num14 = 0.03;
                    }
                    else
                    {
                        num14 = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush13 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush14 = new LinearGradientBrush();
                    linearGradientBrush13.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush13.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush13.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    linearGradientBrush13.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), slider_Saturation_Quicksand.Value + num13));
                    linearGradientBrush13.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Quicksand.Value + num13));
                    linearGradientBrush13.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_Quicksand.Template.FindName("RectSlider", slider_Saturation_Quicksand) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush13;
                    linearGradientBrush14.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush14.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush14.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush14.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Quicksand.getValue()), Convert.ToByte(ucColorG_Quicksand.getValue()), Convert.ToByte(ucColorB_Quicksand.getValue())), slider_Brighness_Quicksand.Value + num14));
                    linearGradientBrush14.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Quicksand.Value + num14));
                    linearGradientBrush14.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Quicksand.Template.FindName("RectSlider", slider_Brighness_Quicksand) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush14;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
                {
                    double num15;
                    if (slider_Saturation_Current.Value >= 0.0 && slider_Saturation_Current.Value < 0.35)
                    {
                        num15 = 0.07;
                    }
                    else if (slider_Saturation_Current.Value >= 0.3 && slider_Saturation_Current.Value < 0.65)
                    {
                        num15 = 0.03;
                    }
                    else
                    {
                        num15 = 0.0;
                    }
                    double num16;
                    if (slider_Brighness_Current.Value >= 0.0 && slider_Brighness_Current.Value < 0.35)
                    {
                        num16 = 0.07;
                    }
                    else if (slider_Brighness_Current.Value >= 0.3 && slider_Brighness_Current.Value < 0.65)
                    {
                        num16 = 0.03;
                    }
                    else
                    {
                        num16 = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush15 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush16 = new LinearGradientBrush();
                    linearGradientBrush15.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush15.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush15.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    linearGradientBrush15.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), slider_Saturation_Current.Value + num15));
                    linearGradientBrush15.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_Current.Value + num15));
                    linearGradientBrush15.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_Current.Template.FindName("RectSlider", slider_Saturation_Current) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush15;
                    linearGradientBrush16.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush16.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush16.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush16.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_Current.getValue()), Convert.ToByte(ucColorG_Current.getValue()), Convert.ToByte(ucColorB_Current.getValue())), slider_Brighness_Current.Value + num16));
                    linearGradientBrush16.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_Current.Value + num16));
                    linearGradientBrush16.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_Current.Template.FindName("RectSlider", slider_Brighness_Current) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush16;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
                {
                    double num17;
                    if (slider_Saturation_RainDrop.Value >= 0.0 && slider_Saturation_RainDrop.Value < 0.35)
                    {
                        num17 = 0.07;
                    }
                    else if (slider_Saturation_RainDrop.Value >= 0.35 && slider_Saturation_RainDrop.Value < 0.65)
                    {
                        num17 = 0.03;
                    }
                    else
                    {
                        num17 = 0.0;
                    }
                    double num18;
                    if (slider_Brighness_RainDrop.Value >= 0.0 && slider_Brighness_RainDrop.Value < 0.35)
                    {
                        num18 = 0.07;
                    }
                    else if (slider_Brighness_RainDrop.Value >= 0.35 && slider_Brighness_RainDrop.Value < 0.65)
                    {
                        num18 = 0.03;
                    }
                    else
                    {
                        num18 = 0.0;
                    }
                    LinearGradientBrush linearGradientBrush17 = new LinearGradientBrush();
                    LinearGradientBrush linearGradientBrush18 = new LinearGradientBrush();
                    linearGradientBrush17.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush17.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush17.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                    linearGradientBrush17.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), slider_Saturation_RainDrop.Value + num17));
                    linearGradientBrush17.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Saturation_RainDrop.Value + num17));
                    linearGradientBrush17.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Saturation_RainDrop.Template.FindName("RectSlider", slider_Saturation_RainDrop) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush17;
                    linearGradientBrush18.StartPoint = new Point(0.0, 0.0);
                    linearGradientBrush18.EndPoint = new Point(1.0, 1.0);
                    linearGradientBrush18.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                    linearGradientBrush18.GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(ucColorR_RainDrop.getValue()), Convert.ToByte(ucColorG_RainDrop.getValue()), Convert.ToByte(ucColorB_RainDrop.getValue())), slider_Brighness_RainDrop.Value + num18));
                    linearGradientBrush18.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), slider_Brighness_RainDrop.Value + num18));
                    linearGradientBrush18.GradientStops.Add(new GradientStop(Color.FromRgb(60, 60, 60), 1.0));
                    rect = (slider_Brighness_RainDrop.Template.FindName("RectSlider", slider_Brighness_RainDrop) as System.Windows.Shapes.Rectangle);
                    rect.Fill = linearGradientBrush18;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][GradentSlider] Exception: " + ex.Message.ToString());
            }
        }
    }
}
