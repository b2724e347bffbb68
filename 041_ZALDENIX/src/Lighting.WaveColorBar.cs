/*
 * Handles a mouse press on one of the seven wave color-bar radio buttons and loads that button's
 * color into the wave editing controls. It first clears every bar button, then finds which of
 * rbbtnColorBar[0] to rbbtnColorBar[6] raised the event, and each branch does the same work for
 * its own slot. A branch records the 1-based slot in iSelectedRadiobtn and passes the button's
 * left position to slideLimit. It copies the button's RGB into the matching row of
 * m_setting.SeparateColor, then feeds those values to SetHSLParamsFromRGB and to the R, G and B
 * value controls. Finally it enables or disables the saturation slider and the color picker from
 * the result, while the shared flags m_bColorPicker and ucColorR_Wave.bDoNotTriggerTextChange stay
 * raised from before these updates until the end of the branch.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ZALDENIX
{
    /// <summary>
    /// Lighting.xaml の相互作用ロジック
    /// </summary>
   public partial class Lighting
    {

#region ライティング_ライト波の色選択
        /// <summary>
        /// 色バー選択指定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {

            // Clears the checked state of the bar buttons before the pressed one is handled. The
            // loop bound is the child count of PatternWaveCanvas, not the length of rbbtnColorBar,
            // so the array must hold at least that many entries or indexing throws
            // IndexOutOfRangeException. If sender matches none of the seven buttons tested below,
            // this loop is the handler's only effect and every button is left unchecked.
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                rbbtnColorBar[i].IsChecked = false;
            }

            //カラー
            Color[] select_color = new Color[7];

            #region RadioButton
            //とりま力技
            if ((System.Windows.Controls.RadioButton)sender == rbbtnColorBar[0])
            {
                // The slot number is 1-based: button index 0 is stored as 1. Each branch pairs
                // rbbtnColorBar[n] with the value n + 1 and with row n of SeparateColor, so adding
                // or reordering buttons means keeping all three in step. The cast in each test
                // throws InvalidCastException for a non-null sender that is not a RadioButton.
                iSelectedRadiobtn = 1;
                // slideLimit receives the button's Canvas.Left and the slot number; Canvas.GetLeft
                // returns NaN when no Left value is set on the button, and that NaN is passed on
                // unchanged.
                slideLimit(Canvas.GetLeft(rbbtnColorBar[0]), iSelectedRadiobtn);
                Brush fillBrush = rbbtnColorBar[0].Background;
                // Only a SolidColorBrush background is read. For a gradient or null background
                // this block is skipped, row 0 of SeparateColor keeps whatever it held before, and
                // every later step in the branch works from those earlier values.
                if (fillBrush is SolidColorBrush)
                {
                    // The color goes to text and back: for an sRGB color Color.ToString gives the
                    // #AARRGGBB form and ColorConverter parses it into an equal Color, so opaque
                    // red becomes "#FFFF0000" and returns as A=255, R=255, G=0, B=0.
                    String str_Color = ((SolidColorBrush)fillBrush).Color.ToString();
                    select_color[0] = (Color)ColorConverter.ConvertFromString(str_Color);
                    // Only R, G and B are stored in the row; alpha is dropped here.
                    m_setting.SeparateColor[0, 0] = Convert.ToByte(select_color[0].R);
                    m_setting.SeparateColor[0, 1] = Convert.ToByte(select_color[0].G);
                    m_setting.SeparateColor[0, 2] = Convert.ToByte(select_color[0].B);
                }
                // m_bColorPicker stays true from here until the end of this branch, so any code
                // that reads it while SetHSLParamsFromRGB or the value-control updates run sees
                // true; it is set back to false as one of the branch's last two steps.
                m_bColorPicker = true;
                // SetHSLParamsFromRGB takes the stored row as three ints in R, G, B order, after
                // the row has been refreshed from the button.
                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[0, 0]),
                                Convert.ToInt32(m_setting.SeparateColor[0, 1]),
                                Convert.ToInt32(m_setting.SeparateColor[0, 2]));
                // The button's background is replaced with a new opaque brush built from row 0. A
                // background of #80FF0000 (half-transparent red) is stored as 255, 0, 0 and comes
                // back as #FFFF0000, so a later press on the same button reads the opaque color.
                rbbtnColorBar[0].Background = new SolidColorBrush(
                    System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[0, 0]),
                    Convert.ToByte(m_setting.SeparateColor[0, 1]),
                    Convert.ToByte(m_setting.SeparateColor[0, 2])));
                // The R control's suppress flag is raised before the three setValue calls and
                // lowered only after the enable checks. Only ucColorR_Wave's flag is set here; the
                // G and B controls are loaded with their own flags as they are.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                // The three value controls are loaded from row 0. The checks below read the values
                // back with getValue rather than from the row, so they follow whatever the
                // controls hold after setValue.
                ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 0])); ;
                ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 1])); ;
                ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[0, 2])); ;

                // Pure white (255, 255, 255) or pure black (0, 0, 0) disables both the saturation
                // slider and the color picker and hides the picker's circle.
                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                    (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;

                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    // Any other color enables the saturation slider; whether the picker is enabled
                    // then depends on whether the three channels are equal.
                    slider_Saturation_Wave.IsEnabled = true;

                    // A gray with R = G = B, such as (128, 128, 128), keeps the slider enabled but
                    // disables the picker and hides its circle. A color such as (255, 0, 0) takes
                    // the else path and gets an enabled picker with a visible circle.
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                        ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                // Both flags are lowered here, after every control update. A return placed earlier
                // in the branch would skip these two lines and leave both flags raised for later
                // handlers.
                m_bColorPicker = false;
                ucColorR_Wave.bDoNotTriggerTextChange = false;

            }
            else
                if ((System.Windows.Controls.RadioButton)sender == rbbtnColorBar[1])
                {
                    // Second button: slot 2 and row 1 of SeparateColor, with the same steps as the
                    // first branch.
                    iSelectedRadiobtn = 2;
                    slideLimit(Canvas.GetLeft(rbbtnColorBar[1]), iSelectedRadiobtn);
                    Brush fillBrush = rbbtnColorBar[1].Background;
                    // If the second button's background is a gradient, row 1 is not refreshed, yet
                    // the brush built below from the old row 1 values still replaces that gradient
                    // with a solid color.
                    if (fillBrush is SolidColorBrush)
                    {
                        String str_Color = ((SolidColorBrush)fillBrush).Color.ToString();


                        select_color[1] = (Color)ColorConverter.ConvertFromString(str_Color);
                        m_setting.SeparateColor[1, 0] = Convert.ToByte(select_color[1].R);
                        m_setting.SeparateColor[1, 1] = Convert.ToByte(select_color[1].G);
                        m_setting.SeparateColor[1, 2] = Convert.ToByte(select_color[1].B);
                    }
                    m_bColorPicker = true;
                    // The HSL parameters come from row 1 whether or not it was refreshed just
                    // above.
                    SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[1, 0]),
                               Convert.ToInt32(m_setting.SeparateColor[1, 1]),
                               Convert.ToInt32(m_setting.SeparateColor[1, 2]));
                    // The rebuilt brush always has alpha 255, because Color.FromRgb takes only the
                    // three stored channels.
                    rbbtnColorBar[1].Background = new SolidColorBrush(
                        System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[1, 0]),
                        Convert.ToByte(m_setting.SeparateColor[1, 1]),
                        Convert.ToByte(m_setting.SeparateColor[1, 2])));

                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 0])); ;
                    ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 1])); ;
                    ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[1, 2])); ;
                    // Black such as (0, 0, 0) matches the second half of this test and turns both
                    // the slider and the picker off.
                    if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                    (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                    {
                        slider_Saturation_Wave.IsEnabled = false;
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Wave.IsEnabled = true;

                        // The equal-channel test needs all three values equal: (200, 200, 199)
                        // fails it and leaves the picker enabled.
                        if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                            ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                        {
                            ucColorPicker_Wave.IsEnabled = false;
                            ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Wave.IsEnabled = true;
                            ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    // Clearing both flags closes the second branch the same way as the first.
                    m_bColorPicker = false;
                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                }
                else
                    if ((System.Windows.Controls.RadioButton)sender == rbbtnColorBar[2])
                    {
                        // Third button: slot 3 and row 2 of SeparateColor.
                        iSelectedRadiobtn = 3;
                        slideLimit(Canvas.GetLeft(rbbtnColorBar[2]), iSelectedRadiobtn);
                        Brush fillBrush = rbbtnColorBar[2].Background;
                        // With a null background the type test is false, so row 2 keeps its
                        // earlier values here as well.
                        if (fillBrush is SolidColorBrush)
                        {
                            String str_Color = ((SolidColorBrush)fillBrush).Color.ToString();


                            select_color[2] = (Color)ColorConverter.ConvertFromString(str_Color);
                            m_setting.SeparateColor[2, 0] = Convert.ToByte(select_color[2].R);
                            m_setting.SeparateColor[2, 1] = Convert.ToByte(select_color[2].G);
                            m_setting.SeparateColor[2, 2] = Convert.ToByte(select_color[2].B);
                        }
                        m_bColorPicker = true;
                        SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[2, 0]),
                                    Convert.ToInt32(m_setting.SeparateColor[2, 1]),
                                    Convert.ToInt32(m_setting.SeparateColor[2, 2]));
                        // After this line the third button's background always matches row 2
                        // exactly, so the next press reads back the same R, G and B.
                        rbbtnColorBar[2].Background = new SolidColorBrush(
                    System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[2, 0]),
                    Convert.ToByte(m_setting.SeparateColor[2, 1]),
                    Convert.ToByte(m_setting.SeparateColor[2, 2])));
                        // The suppress flag is raised here after the new brush is set, and cleared
                        // after the enable checks.
                        ucColorR_Wave.bDoNotTriggerTextChange = true;
                        ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[2, 0])); ;
                        ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[2, 1])); ;
                        ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[2, 2])); ;
                        // Dark gray (10, 10, 10) is neither white nor black, so it skips this
                        // block; the equal-channel test below then disables the picker.
                        if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                            (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                        {
                            slider_Saturation_Wave.IsEnabled = false;
                            ucColorPicker_Wave.IsEnabled = false;
                            ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                        }
                        else
                        {
                            slider_Saturation_Wave.IsEnabled = true;

                            if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                                ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                            {
                                ucColorPicker_Wave.IsEnabled = false;
                                ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                ucColorPicker_Wave.IsEnabled = true;
                                ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                            }
                        }
                        // Both flags are cleared as the last two steps of the third branch.
                        m_bColorPicker = false;
                        ucColorR_Wave.bDoNotTriggerTextChange = false;
                    }
                    else
                        if ((System.Windows.Controls.RadioButton)sender == rbbtnColorBar[3])
                        {
                            // Fourth button: slot 4 and row 3 of SeparateColor.
                            iSelectedRadiobtn = 4;
                            // slideLimit gets the fourth button's left offset together with slot
                            // 4, before any color has been read.
                            slideLimit(Canvas.GetLeft(rbbtnColorBar[3]), iSelectedRadiobtn);
                            Brush fillBrush = rbbtnColorBar[3].Background;
                            if (fillBrush is SolidColorBrush)
                            {
                                String str_Color = ((SolidColorBrush)fillBrush).Color.ToString();


                                select_color[3] = (Color)ColorConverter.ConvertFromString(str_Color);
                                // The three channels fill columns 0, 1 and 2 of row 3 in R, G, B
                                // order; the rest of the branch reads them in that order.
                                m_setting.SeparateColor[3, 0] = Convert.ToByte(select_color[3].R);
                                m_setting.SeparateColor[3, 1] = Convert.ToByte(select_color[3].G);
                                m_setting.SeparateColor[3, 2] = Convert.ToByte(select_color[3].B);
                            }
                            m_bColorPicker = true;
                            SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[3, 0]),
                                        Convert.ToInt32(m_setting.SeparateColor[3, 1]),
                                        Convert.ToInt32(m_setting.SeparateColor[3, 2]));
                            // Replacing the background here gives the fourth button a
                            // SolidColorBrush, so its next press always takes the read path above.
                            rbbtnColorBar[3].Background = new SolidColorBrush(
                    System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[3, 0]),
                    Convert.ToByte(m_setting.SeparateColor[3, 1]),
                    Convert.ToByte(m_setting.SeparateColor[3, 2])));
                            ucColorR_Wave.bDoNotTriggerTextChange = true;
                            ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[3, 0])); ;
                            ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[3, 1])); ;
                            ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[3, 2])); ;
                            // Yellow (255, 255, 0) passes neither the white nor the black test,
                            // and its channels differ, so the slider and picker are both enabled
                            // and the circle is shown.
                            if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                            (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                            {
                                slider_Saturation_Wave.IsEnabled = false;
                                ucColorPicker_Wave.IsEnabled = false;
                                ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                slider_Saturation_Wave.IsEnabled = true;

                                if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                                    ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                                {
                                    ucColorPicker_Wave.IsEnabled = false;
                                    ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                                }
                                else
                                {
                                    ucColorPicker_Wave.IsEnabled = true;
                                    ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                                }
                            }
                            // The flags are cleared last, so the code that runs in between sees
                            // them raised.
                            m_bColorPicker = false;
                            ucColorR_Wave.bDoNotTriggerTextChange = false;
                        }
                        else
                            if ((System.Windows.Controls.RadioButton)sender == rbbtnColorBar[4])
                            {
                                // Fifth button: slot 5 and row 4 of SeparateColor.
                                iSelectedRadiobtn = 5;
                                slideLimit(Canvas.GetLeft(rbbtnColorBar[4]), iSelectedRadiobtn);
                                Brush fillBrush = rbbtnColorBar[4].Background;
                                if (fillBrush is SolidColorBrush)
                                {
                                    String str_Color = ((SolidColorBrush)fillBrush).Color.ToString();


                                    // Parsing the text back gives the same A, R, G and B as the
                                    // brush color it came from; only R, G and B are kept below.
                                    select_color[4] = (Color)ColorConverter.ConvertFromString(str_Color);
                                    m_setting.SeparateColor[4, 0] = Convert.ToByte(select_color[4].R);
                                    m_setting.SeparateColor[4, 1] = Convert.ToByte(select_color[4].G);
                                    m_setting.SeparateColor[4, 2] = Convert.ToByte(select_color[4].B);
                                }
                                m_bColorPicker = true;
                                // SetHSLParamsFromRGB runs while m_bColorPicker is true, before
                                // the value controls hold the new row 4 values.
                                SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[4, 0]),
                                    Convert.ToInt32(m_setting.SeparateColor[4, 1]),
                                    Convert.ToInt32(m_setting.SeparateColor[4, 2]));
                                rbbtnColorBar[4].Background = new SolidColorBrush(
                    System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[4, 0]),
                    Convert.ToByte(m_setting.SeparateColor[4, 1]),
                    Convert.ToByte(m_setting.SeparateColor[4, 2])));
                                // The three setValue calls below run while the R control's flag is
                                // raised.
                                ucColorR_Wave.bDoNotTriggerTextChange = true;
                                ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[4, 0])); ;
                                ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[4, 1])); ;
                                ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[4, 2])); ;
                                // The white test needs every channel at 255: (255, 255, 254) fails
                                // it, then the equal-channel test fails too, so both the slider
                                // and the picker end up enabled.
                                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                                (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                                {
                                    slider_Saturation_Wave.IsEnabled = false;
                                    ucColorPicker_Wave.IsEnabled = false;
                                    ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                                }
                                else
                                {
                                    slider_Saturation_Wave.IsEnabled = true;

                                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                                        ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                                    {
                                        ucColorPicker_Wave.IsEnabled = false;
                                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                                    }
                                    else
                                    {
                                        ucColorPicker_Wave.IsEnabled = true;
                                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                                    }
                                }
                                // Both flags are cleared at the end of the fifth branch.
                                m_bColorPicker = false;
                                ucColorR_Wave.bDoNotTriggerTextChange = false;
                            }
                            else
                                if ((System.Windows.Controls.RadioButton)sender == rbbtnColorBar[5])
                                {
                                    // Sixth button: slot 6 and row 5 of SeparateColor.
                                    iSelectedRadiobtn = 6;
                                    slideLimit(Canvas.GetLeft(rbbtnColorBar[5]), iSelectedRadiobtn);
                                    // The background is read before it is replaced below, so row 5
                                    // holds the color the button showed when it was pressed.
                                    Brush fillBrush = rbbtnColorBar[5].Background;
                                    if (fillBrush is SolidColorBrush)
                                    {
                                        String str_Color = ((SolidColorBrush)fillBrush).Color.ToString();


                                        select_color[5] = (Color)ColorConverter.ConvertFromString(str_Color);
                                        m_setting.SeparateColor[5, 0] = Convert.ToByte(select_color[5].R);
                                        m_setting.SeparateColor[5, 1] = Convert.ToByte(select_color[5].G);
                                        m_setting.SeparateColor[5, 2] = Convert.ToByte(select_color[5].B);
                                    }
                                    m_bColorPicker = true;
                                    // The HSL update uses row 5 after it has been refreshed from a
                                    // solid background.
                                    SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[5, 0]),
                                        Convert.ToInt32(m_setting.SeparateColor[5, 1]),
                                        Convert.ToInt32(m_setting.SeparateColor[5, 2]));
                                    rbbtnColorBar[5].Background = new SolidColorBrush(
                        System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[5, 0]),
                        Convert.ToByte(m_setting.SeparateColor[5, 1]),
                        Convert.ToByte(m_setting.SeparateColor[5, 2])));
                                    // The R control's flag is raised for the value-control updates
                                    // of row 5.
                                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                                    ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[5, 0])); ;
                                    ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[5, 1])); ;
                                    ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[5, 2])); ;
                                    // The enable logic reads the controls after they hold row 5,
                                    // so the slider and picker follow the sixth button's color.
                                    if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                                    (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                                    {
                                        slider_Saturation_Wave.IsEnabled = false;
                                        ucColorPicker_Wave.IsEnabled = false;
                                        ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                                    }
                                    else
                                    {
                                        slider_Saturation_Wave.IsEnabled = true;

                                        // Mid gray (128, 128, 128) lands here: the slider stays
                                        // enabled while the picker is disabled and its circle
                                        // hidden.
                                        if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                                            ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                                        {
                                            ucColorPicker_Wave.IsEnabled = false;
                                            ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                                        }
                                        else
                                        {
                                            ucColorPicker_Wave.IsEnabled = true;
                                            ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                                        }
                                    }

                                    // The flags are cleared only after every control on the panel
                                    // reflects row 5.
                                    m_bColorPicker = false;
                                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                                }
                                else
                                    if ((System.Windows.Controls.RadioButton)sender == rbbtnColorBar[6])
                                    {
                                        // Seventh and last button: slot 7 and row 6 of
                                        // SeparateColor. No else follows this test, so a sender
                                        // that matches none of the seven buttons gets no color,
                                        // slot or control update.
                                        iSelectedRadiobtn = 7;
                                        slideLimit(Canvas.GetLeft(rbbtnColorBar[6]), iSelectedRadiobtn);
                                        Brush fillBrush = rbbtnColorBar[6].Background;
                                        // A non-solid background on the seventh button leaves row
                                        // 6 as it was before the press.
                                        if (fillBrush is SolidColorBrush)
                                        {
                                            String str_Color = ((SolidColorBrush)fillBrush).Color.ToString();


                                            select_color[6] = (Color)ColorConverter.ConvertFromString(str_Color);
                                            m_setting.SeparateColor[6, 0] = Convert.ToByte(select_color[6].R);
                                            m_setting.SeparateColor[6, 1] = Convert.ToByte(select_color[6].G);
                                            m_setting.SeparateColor[6, 2] = Convert.ToByte(select_color[6].B);
                                        }
                                        m_bColorPicker = true;
                                        SetHSLParamsFromRGB(Convert.ToInt32(m_setting.SeparateColor[6, 0]),
                                            Convert.ToInt32(m_setting.SeparateColor[6, 1]),
                                            Convert.ToInt32(m_setting.SeparateColor[6, 2]));
                                        // The seventh button's background is rebuilt from row 6 as
                                        // an opaque solid brush.
                                        rbbtnColorBar[6].Background = new SolidColorBrush(
                            System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.SeparateColor[6, 0]),
                            Convert.ToByte(m_setting.SeparateColor[6, 1]),
                            Convert.ToByte(m_setting.SeparateColor[6, 2])));
                                        ucColorR_Wave.bDoNotTriggerTextChange = true;
                                        ucColorR_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[6, 0])); ;
                                        ucColorG_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[6, 1])); ;
                                        ucColorB_Wave.setValue(Convert.ToByte(m_setting.SeparateColor[6, 2])); ;
                                        // White or black on the seventh button disables the slider
                                        // and the picker and hides the circle, as in every other
                                        // branch.
                                        if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) ||
                                        (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                                        {
                                            slider_Saturation_Wave.IsEnabled = false;
                                            ucColorPicker_Wave.IsEnabled = false;
                                            ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                                        }
                                        else
                                        {
                                            slider_Saturation_Wave.IsEnabled = true;

                                            if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() &&
                                                ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                                            {
                                                ucColorPicker_Wave.IsEnabled = false;
                                                ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                                            }
                                            else
                                            {
                                                ucColorPicker_Wave.IsEnabled = true;
                                                ucColorPicker_Wave.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                                            }
                                        }
                                        // Both flags are cleared here, the last statements the
                                        // handler runs when the seventh button is pressed.
                                        m_bColorPicker = false;
                                        ucColorR_Wave.bDoNotTriggerTextChange = false;
                                    }

            #endregion


        }

#endregion
    }
}
