/*
 * Builds the row of color swatch radio buttons for one lighting pattern, for either the Wave or
 * the Ripple effect. The two methods work the same way: a pattern index picks how many prebuilt
 * buttons to use (1, 2 or 3, 3, 4 or 7) and which fixed RGB colors they get. Each button is
 * styled, sized, placed on a canvas, given a group name and wired to shared event handlers. Both
 * methods write the shared count field, so after a call it holds the number of swatches of
 * whichever method ran last. Any exception is logged with OutputDebugString and not rethrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace X801
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        //  [Wave]  建立並設定第i個長條色塊內容
        private void CreateRadioBtn(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            // Every step below sits inside this try, so a failure partway through is only logged.
            // Buttons already added before the failure stay on the canvas, and count keeps the
            // number finished up to that point.
            try
            {

                // Reset first so that an iNum outside 0 to 4, which matches no case, leaves count
                // at 0 and adds nothing to the canvas.
                count = 0;
                // iNum picks the pattern, and each case fixes both the number of swatches and
                // their colors: 1, 3, 3, 4 and 7 buttons for cases 0 to 4. rbbtnColorBar must hold
                // at least that many non-null buttons, or the indexing throws and the catch logs
                // it.
                switch (iNum)   //5種燈色，所以設定5種情況
                {
                    case 0:     //紅色 Pattern1
                        rbbtnColorBar[0].Visibility = Visibility.Visible;
                        // FindResource searches up the element tree and then the application
                        // resources, and throws if the key is not found there. The "as" cast gives
                        // null if the resource exists but is not a Style.
                        rbbtnColorBar[0].Style = FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[0].Height = 20;
                        rbbtnColorBar[0].Width = 15;
                        // Radio buttons that share a GroupName are mutually exclusive, so checking
                        // one swatch unchecks the others. The Wave group name differs from the
                        // Ripple one, so picking a swatch in one effect does not clear the other.
                        rbbtnColorBar[0].GroupName = "WavePattern_Checkbox";
                        // Only the horizontal position is set here. The single swatch of pattern 1
                        // sits at x = 40.
                        Canvas.SetLeft(rbbtnColorBar[0], 40);
                        rbbtnColorBar[0].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 0, 0));
                        // The Checked and mouse-down handlers are attached on every call, so the
                        // same handler methods serve every swatch. Each handler has to tell the
                        // buttons apart from its sender.
                        rbbtnColorBar[0].Checked += OnChecked;
                        rbbtnColorBar[0].PreviewMouseDown += PreviewMouseDown;
                        // A UIElement can have only one parent. If this button is already a child
                        // of a panel, Children.Add throws and the catch below logs the message.
                        PatternWaveCanvas.Children.Add(rbbtnColorBar[0]);

                        // Pattern 1 uses a single swatch.
                        count = 1;  //Patter1有一個顏色值
                        break;
                    case 1:     //3色 Pattern2
                        // Pattern 2 uses buttons 0 to 2. The loop index selects both the position
                        // and the color.
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // Spacing is 55 units from x = 10, so the three swatches sit at x =
                            // 10, 65 and 120.
                            Canvas.SetLeft(rbbtnColorBar[i], 10 + i * 55);
                            // The color for each index is fixed here, so the swatch colors do not
                            // depend on any stored setting.
                            if (i == 0)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 0, 0));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 255, 0));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(3, 94, 22));
                            // The handlers are attached inside the loop, so every button in the
                            // pattern gets them.
                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            // Each button is added to the Wave canvas before count is updated for
                            // it.
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);

                            // count is written after Add, so it always equals the number of
                            // swatches fully set up. After the loop it is 3.
                            count = i + 1;  //Patter2需要3個顏色值
                        }
                        break;
                    // Same layout as pattern 2 (x = 10, 65, 120) with a different set of three
                    // colors.
                    case 2:      //3色 Pattern3
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // Same 55-unit spacing as pattern 2.
                            Canvas.SetLeft(rbbtnColorBar[i], 10 + i * 55);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(13, 0, 175));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 4, 0));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 248, 0));
                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);

                            // Ends at 3 when all three buttons succeed.
                            count = i + 1;   //Patter3需要3個顏色值
                        }
                        break;
                    case 3:      //4色 Pattern4
                        // Pattern 4 uses buttons 0 to 3.
                        for (int i = 0; i < 4; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // Spacing is 41 units from x = 0, giving x = 0, 41, 82 and 123.
                            Canvas.SetLeft(rbbtnColorBar[i], 0 + 41 * i);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(249, 230, 0));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(112, 25, 107));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(251, 124, 1));
                            else if (i == 3)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(0, 40, 116));
                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);

                            // Ends at 4 when all four buttons succeed.
                            count = i + 1;   //Patter4需要4個顏色值
                        }
                        break;
                    case 4:     //7色 Pattern5
                        // Pattern 5 is the largest case, so the button array needs at least 7
                        // entries for it.
                        for (int i = 0; i < 7; i++)
                        {
                            rbbtnColorBar[i].Visibility = Visibility.Visible;
                            rbbtnColorBar[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar[i].Height = 20;
                            rbbtnColorBar[i].Width = 15;
                            rbbtnColorBar[i].GroupName = "WavePattern_Checkbox";
                            // Spacing is 21.8 units, so the seven swatches sit at x = 0, 21.8,
                            // 43.6, 65.4, 87.2, 109 and 130.8. The last one ends at 145.8 with its
                            // width of 15.
                            Canvas.SetLeft(rbbtnColorBar[i], 0 + 21.8 * i);
                            if (i == 0)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 0, 16));
                            else if (i == 1)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(232, 0, 255));
                            else if (i == 2)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(0, 2, 255));
                            else if (i == 3)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(0, 255, 249));
                            else if (i == 4)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(0, 255, 8));
                            else if (i == 5)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(233, 255, 0));
                            else if (i == 6)
                                rbbtnColorBar[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 20, 0));
                            rbbtnColorBar[i].Checked += OnChecked;
                            rbbtnColorBar[i].PreviewMouseDown += PreviewMouseDown;
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[i]);

                            // Ends at 7 when all seven buttons succeed.
                            count = i + 1;   //Patter5需要7個顏色值
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                //  提取例外資訊
                OutputDebugString("[Bribetor][Lighting][CreaterbBtn] Exception: " + ex.Message.ToString());
            }
        }

        //  [Ripple]  建立並設定第i個長條色塊內容
        private void CreateRadioBtn_Ripple(int iNum, byte bColorR, byte bColorG, byte bColorB)
        {
            // Same structure as the Wave method, but with the Ripple button array, group name,
            // canvas and mouse-down handler. Failures are again only logged, and the swatches
            // added before the failure remain.
            try
            {

                // An iNum outside 0 to 4 leaves count at 0 and the Ripple canvas untouched. This
                // overwrites whatever value the Wave method left in count.
                count = 0;
                // Swatch counts here are 1, 2, 3, 4 and 7 for cases 0 to 4. Pattern 2 has two
                // swatches here, unlike the Wave version.
                switch (iNum)   //5種燈色，所以設定5種情況
                {
                    case 0:     //紅色 Pattern1
                        rbbtnColorBar_Ripple[0].Visibility = Visibility.Visible;
                        // The same style resource as the Wave swatches is used, so both rows look
                        // alike apart from color and position.
                        rbbtnColorBar_Ripple[0].Style = FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[0].Height = 20;
                        rbbtnColorBar_Ripple[0].Width = 15;
                        // A separate group keeps Ripple swatch selection independent of the Wave
                        // group.
                        rbbtnColorBar_Ripple[0].GroupName = "RipplePattern_Checkbox";
                        Canvas.SetLeft(rbbtnColorBar_Ripple[0], 40);
                        rbbtnColorBar_Ripple[0].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 0, 0));
                        // Checked goes to the same OnChecked handler as the Wave swatches. Only
                        // the mouse-down handler differs between the two effects.
                        rbbtnColorBar_Ripple[0].Checked += OnChecked;
                        rbbtnColorBar_Ripple[0].PreviewMouseDown += PreviewMouseDown_Ripple;
                        // The button is added to the Ripple canvas. A button that already has a
                        // parent makes this throw, and the catch logs it.
                        PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[0]);

                        // One swatch for pattern 1.
                        count = 1;  //Patter1有一個顏色值
                        break;
                    case 1:     //2色 Pattern2
                        // Pattern 2 uses only buttons 0 and 1.
                        for (int i = 0; i < 2; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";
                            // Spacing is 80 units from x = 20, giving x = 20 and 100.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], 20 + i * 80);
                            if (i == 0)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 0, 0));
                            else if (i == 1)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(3, 94, 22));
                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);

                            // Ends at 2 when both buttons succeed.
                            count = i + 1;  //Patter2需要2個顏色值
                        }
                        break;
                    // Pattern 3 has the same layout and colors as Wave pattern 3.
                    case 2:      //3色 Pattern3
                        for (int i = 0; i < 3; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";
                            // Gives x = 10, 65 and 120.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], 10 + i * 55);
                            if (i == 0)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(13, 0, 175));
                            else if (i == 1)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 4, 0));
                            else if (i == 2)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 248, 0));
                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);

                            // Ends at 3 when all three buttons succeed.
                            count = i + 1;   //Patter3需要3個顏色值
                        }
                        break;
                    // Pattern 4 has the same four colors and positions as Wave pattern 4.
                    case 3:      //4色 Pattern4
                        for (int i = 0; i < 4; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";
                            // Gives x = 0, 41, 82 and 123.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], 0 + 41 * i);
                            if (i == 0)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(249, 230, 0));
                            else if (i == 1)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(112, 25, 107));
                            else if (i == 2)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(251, 124, 1));
                            else if (i == 3)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(0, 40, 116));
                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);

                            // Ends at 4 when all four buttons succeed.
                            count = i + 1;   //Patter4需要4個顏色值
                        }
                        break;
                    // Pattern 5 needs rbbtnColorBar_Ripple to hold at least 7 buttons.
                    case 4:     //7色 Pattern5
                        for (int i = 0; i < 7; i++)
                        {
                            rbbtnColorBar_Ripple[i].Visibility = Visibility.Visible;
                            rbbtnColorBar_Ripple[i].Style = FindResource("rbbtnColorBar") as Style;
                            rbbtnColorBar_Ripple[i].Height = 20;
                            rbbtnColorBar_Ripple[i].Width = 15;
                            rbbtnColorBar_Ripple[i].GroupName = "RipplePattern_Checkbox";
                            // Same 21.8-unit spacing as the Wave version, from x = 0 to x = 130.8.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[i], 0 + 21.8 * i);
                            if (i == 0)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 0, 16));
                            else if (i == 1)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(232, 0, 255));
                            else if (i == 2)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(0, 2, 255));
                            else if (i == 3)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(0, 255, 249));
                            else if (i == 4)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(0, 255, 8));
                            else if (i == 5)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(233, 255, 0));
                            else if (i == 6)
                                rbbtnColorBar_Ripple[i].Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(255, 20, 0));
                            rbbtnColorBar_Ripple[i].Checked += OnChecked;
                            rbbtnColorBar_Ripple[i].PreviewMouseDown += PreviewMouseDown_Ripple;
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[i]);

                            // Ends at 7 when all seven buttons succeed.
                            count = i + 1;   //Patter5需要7個顏色值
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                //  提取例外資訊
                OutputDebugString("[Bribetor][Lighting][CreaterbBtn_Ripple] Exception: " + ex.Message.ToString());
            }
        }
    }
}
