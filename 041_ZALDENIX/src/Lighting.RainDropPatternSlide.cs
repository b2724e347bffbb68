/*
 * Handles the rain-drop color swatch radio buttons of the Lighting control and fills the gradient
 * bars of the wave and ripple color sliders. When a swatch is checked, its stored RGB triple is
 * read from m_setting, passed to SetHSLParamsFromRGB, painted as the swatch background and written
 * into the shared R/G/B editors. The result then decides whether the saturation slider and the
 * color wheel are usable. The pattern methods pick one of six fixed gradients by index, call the
 * matching radio-button builder, append the stops to that index's brush and assign the brush to
 * the slider template's "RectSlider" rectangle. Shared state includes m_bColorPicker,
 * m_bRainDropClick, the linearBrush arrays and the rect field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ZALDENIX
{
  /// <summary>
  /// Lighting.xaml 的互動邏輯
  /// </summary>
  public partial class Lighting : UserControl
  {
    /// <summary>
    /// Handler shared by four swatch radio buttons: Sky, Stars single, and Stars double 01 and 02.
    /// Each branch runs only if sender is that button and it is now checked, so an uncheck event
    /// only sets the flags and changes nothing else. At most one branch can match, because sender
    /// is a single object.
    /// </summary>
    private void StarsRainDropColor_Checked(object sender, RoutedEventArgs e)
    {
      // Set on every call, before any sender test, so it is true even when no branch matches.
      m_bColorPicker = true;

      // Save is enabled here only while m_bLoadProfile is true, unlike the brightness and speed
      // handlers below, which enable it unconditionally.
      if (m_bLoadProfile == true)
      {
        BtnSave.IsEnabled = true;
      }

      // Cleared on entry and again at the end, and set true only inside a matching branch. It is
      // therefore true only while that branch checks the mode button and rewrites the editors.
      m_bRainDropClick = false;
      // Sky swatch. Checking it also checks the Sky single-color mode button, so the mode
      // selection follows the swatch the user picked.
      if (sender == RbtnSingleColor_StarsRainDrop_Sky && RbtnSingleColor_StarsRainDrop_Sky.IsChecked == true)
      {
        RbtnSingle_SkyRainDrop.IsChecked = true;
        m_bRainDropClick = true;

        m_bColorPicker = true;
        // The stored Sky triple is handed to SetHSLParamsFromRGB before the swatch and editors are
        // updated, so that call sees the same values the editors will show.
        SetHSLParamsFromRGB(m_setting.RainDrop_Sky[0], m_setting.RainDrop_Sky[1], m_setting.RainDrop_Sky[2]);
        // Convert.ToByte throws an OverflowException if a stored component lies outside 0 to 255,
        // so the stored values must stay in byte range.
        RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.RainDrop_Sky[0]), Convert.ToByte(m_setting.RainDrop_Sky[1]), Convert.ToByte(m_setting.RainDrop_Sky[2])));

        // The flag is set on the R editor only, just before all three editors are written.
        ucColorR_RainDrop.bDoNotTriggerTextChange = true;
        ucColorR_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Sky[0]));
        ucColorG_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Sky[1]));
        ucColorB_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Sky[2]));

        // Pure white (255,255,255) or pure black (0,0,0) has no hue and no saturation to edit, so
        // the saturation slider and the wheel are both disabled and the wheel marker is hidden.
        if ((ucColorR_RainDrop.getValue() == 255 && ucColorG_RainDrop.getValue() == 255 && ucColorB_RainDrop.getValue() == 255)
            || (ucColorR_RainDrop.getValue() == 0 && ucColorG_RainDrop.getValue() == 0 && ucColorB_RainDrop.getValue() == 0))
        {
          slider_Saturation_RainDrop.IsEnabled = false;
          ucColorPicker_RainDrop.IsEnabled = false;
          ucColorPicker_RainDrop.CircleRGB.Visibility =Visibility.Hidden;
        }
        else
        {
          slider_Saturation_RainDrop.IsEnabled = true;

          // Any other gray, such as (128,128,128), keeps the saturation slider usable but still
          // has no hue, so the wheel stays disabled and its marker hidden. A color like
          // (200,10,10) fails this test and turns the wheel back on.
          if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
          {
            ucColorPicker_RainDrop.IsEnabled = false;
            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;

          }
          else
          {
            ucColorPicker_RainDrop.IsEnabled = true;
            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
          }

        }

      }

      // Stars single-color swatch. It follows the same steps as the Sky branch but reads
      // RainDrop_Stars_Single and checks the Stars single mode button.
      if (sender == RbtnSingleColor_StarsRainDrop_Stars && RbtnSingleColor_StarsRainDrop_Stars.IsChecked == true)
      {
        RbtnSingle_StarsRainDrop.IsChecked = true;
        m_bRainDropClick = true;

        m_bColorPicker = true;
        SetHSLParamsFromRGB(m_setting.RainDrop_Stars_Single[0], m_setting.RainDrop_Stars_Single[1], m_setting.RainDrop_Stars_Single[2]);
        RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.RainDrop_Stars_Single[0]), Convert.ToByte(m_setting.RainDrop_Stars_Single[1]), Convert.ToByte(m_setting.RainDrop_Stars_Single[2])));

        ucColorR_RainDrop.bDoNotTriggerTextChange = true;
        ucColorR_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Stars_Single[0]));
        ucColorG_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Stars_Single[1]));
        ucColorB_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Stars_Single[2]));

        // Same white/black and gray rules as the Sky branch, applied to the Stars single color
        // that now sits in the editors.
        if ((ucColorR_RainDrop.getValue() == 255 && ucColorG_RainDrop.getValue() == 255 && ucColorB_RainDrop.getValue() == 255)
          || (ucColorR_RainDrop.getValue() == 0 && ucColorG_RainDrop.getValue() == 0 && ucColorB_RainDrop.getValue() == 0))
        {
          slider_Saturation_RainDrop.IsEnabled = false;
          ucColorPicker_RainDrop.IsEnabled = false;
          ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;

        }
        else
        {
          slider_Saturation_RainDrop.IsEnabled = true;

          if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
          {
            ucColorPicker_RainDrop.IsEnabled = false;
            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;

          }
          else
          {
            ucColorPicker_RainDrop.IsEnabled = true;
            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
          }

        }

      }

      // First swatch of the Stars two-color mode. It selects the double mode button and loads
      // RainDrop_Stars_Double01 into the shared editors.
      if (sender == RbtnDoubleColor01_StarsRainDrop && RbtnDoubleColor01_StarsRainDrop.IsChecked == true)
      {
        // Both double-color swatches check this same mode button, so picking either one switches
        // the Stars rain drop into double-color mode.
        RbtnDouble_StarsRainDrop.IsChecked = true;
        m_bRainDropClick = true;

        m_bColorPicker = true;
        SetHSLParamsFromRGB(m_setting.RainDrop_Stars_Double01[0], m_setting.RainDrop_Stars_Double01[1], m_setting.RainDrop_Stars_Double01[2]);
        RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.RainDrop_Stars_Double01[0]), Convert.ToByte(m_setting.RainDrop_Stars_Double01[1]), Convert.ToByte(m_setting.RainDrop_Stars_Double01[2])));

        ucColorR_RainDrop.bDoNotTriggerTextChange = true;
        ucColorR_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Stars_Double01[0]));
        ucColorG_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Stars_Double01[1]));
        ucColorB_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Stars_Double01[2]));

        // The editors now hold the Double01 color, so the white/black and gray tests run on that
        // color.
        if ((ucColorR_RainDrop.getValue() == 255 && ucColorG_RainDrop.getValue() == 255 && ucColorB_RainDrop.getValue() == 255)
          || (ucColorR_RainDrop.getValue() == 0 && ucColorG_RainDrop.getValue() == 0 && ucColorB_RainDrop.getValue() == 0))
        {
          slider_Saturation_RainDrop.IsEnabled = false;
          ucColorPicker_RainDrop.IsEnabled = false;
          ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;

        }
        else
        {
          slider_Saturation_RainDrop.IsEnabled = true;

          if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
          {
            ucColorPicker_RainDrop.IsEnabled = false;
            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;

          }
          else
          {
            ucColorPicker_RainDrop.IsEnabled = true;
            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
          }

        }

      }

      // Second swatch of the Stars two-color mode. It loads RainDrop_Stars_Double02 into the same
      // editors that the first swatch uses.
      if (sender == RbtnDoubleColor02_StarsRainDrop && RbtnDoubleColor02_StarsRainDrop.IsChecked == true)
      {
        RbtnDouble_StarsRainDrop.IsChecked = true;
        m_bRainDropClick = true;

        m_bColorPicker = true;
        SetHSLParamsFromRGB(m_setting.RainDrop_Stars_Double02[0], m_setting.RainDrop_Stars_Double02[1], m_setting.RainDrop_Stars_Double02[2]);
        RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(m_setting.RainDrop_Stars_Double02[0]), Convert.ToByte(m_setting.RainDrop_Stars_Double02[1]), Convert.ToByte(m_setting.RainDrop_Stars_Double02[2])));

        ucColorR_RainDrop.bDoNotTriggerTextChange = true;
        ucColorR_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Stars_Double02[0]));
        ucColorG_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Stars_Double02[1]));
        ucColorB_RainDrop.setValue(Convert.ToByte(m_setting.RainDrop_Stars_Double02[2]));

        // Editor state is decided from the Double02 color alone. The other double color has no
        // effect on whether the slider and wheel are enabled.
        if ((ucColorR_RainDrop.getValue() == 255 && ucColorG_RainDrop.getValue() == 255 && ucColorB_RainDrop.getValue() == 255)
          || (ucColorR_RainDrop.getValue() == 0 && ucColorG_RainDrop.getValue() == 0 && ucColorB_RainDrop.getValue() == 0))
        {
          slider_Saturation_RainDrop.IsEnabled = false;
          ucColorPicker_RainDrop.IsEnabled = false;
          ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
        }
        else
        {
          slider_Saturation_RainDrop.IsEnabled = true;

          if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
          {
            ucColorPicker_RainDrop.IsEnabled = false;
            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
          }
          else
          {
            ucColorPicker_RainDrop.IsEnabled = true;
            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
          }

        }

      }
      // Restores the flag after the branches so it cannot stay true once the handler returns.
      m_bRainDropClick = false;
    }

    /// <summary>
    /// Any brightness radio change marks the settings as unsaved, whether or not a profile was
    /// loaded.
    /// </summary>
    private void RainDropBrightness_Checked(object sender, RoutedEventArgs e)
    {
      BtnSave.IsEnabled = true;

    }
    /// <summary>
    /// Builds the wave color bar for pattern index iSelected, from 0 to 5, and any other index does
    /// nothing. The incoming color goes only to CreateRadioBtn. Each case appends its stops to
    /// linearBrush[iSelected], and GradientStops.Add does not remove stops the brush already holds.
    /// </summary>
    private void ColorPatternSlide(int iSelected, Byte bColorR, Byte bColorG, Byte bColorB, double dpCavas)
    {
      switch (iSelected)
      {
        case 0:

          {
            // The radio buttons are created first, and only then are the gradient stops added to
            // the brush.
            CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);

            // With no stop below 0.5, WPF paints offsets 0 to 0.5 in the first stop's color. The
            // bar is therefore solid white on its left half and fades to dark gray from 0.5 to 1.
            linearBrush[0].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)255, (byte)255), 0.5));
            linearBrush[0].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)78, (byte)78, (byte)78), 1));

            // FindName searches the applied control template. If the template has not been
            // applied, it returns null and setting Fill throws a NullReferenceException, so this
            // method must run after the slider is loaded.
            rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
            rect.Fill = linearBrush[0];

            break;
          }
        case 1:
          {
            CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
            // Three stops at 0.32, 0.64 and 1. The region before 0.32 takes the first stop's
            // color.
            linearBrush[1].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)254, (byte)190, (byte)63), 0.32));
            linearBrush[1].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)254, (byte)63, (byte)125), 0.64));
            linearBrush[1].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)249, (byte)29, (byte)29), 1));

            rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
            rect.Fill = linearBrush[1];
            break;
          }
        case 2:
          {
            CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
            // The stops are mirrored, with the same color at 0.25 and 1 and the same color at 0.5
            // and 0.75. The bar goes out to the second color and returns, and it is flat between
            // 0.5 and 0.75.
            linearBrush[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)254, (byte)74, (byte)63), 0.25));
            linearBrush[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)0, (byte)220, (byte)255), 0.5));
            linearBrush[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)0, (byte)220, (byte)255), 0.75));
            linearBrush[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)254, (byte)74, (byte)63), 1));

            rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
            rect.Fill = linearBrush[2];
            break;
          }
        case 3:
          {
            CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
            // Two colors alternate every 0.2. The first color sits at 0.2, 0.6 and 1 and the
            // second at 0.4 and 0.8, giving a striped bar.
            linearBrush[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)241, (byte)255, (byte)0), 0.2));
            linearBrush[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)237), 0.4));
            linearBrush[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)241, (byte)255, (byte)0), 0.6));
            linearBrush[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)237), 0.8));
            linearBrush[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)241, (byte)255, (byte)0), 1));

            rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
            rect.Fill = linearBrush[3];
            break;
          }
        case 4:
          {
            CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
            // Six stops at roughly sixths (0.16 to 1) that mirror around the flat stretch between
            // 0.5 and 0.66, so both ends show the same color.
            linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)145), 0.16));
            linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)140, (byte)0, (byte)255), 0.33));
            linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)75, (byte)0, (byte)217), 0.5));
            linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)75, (byte)0, (byte)217), 0.66));
            linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)140, (byte)0, (byte)255), 0.83));
            linearBrush[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)145), 1));

            rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
            rect.Fill = linearBrush[4];
            break;
          }
        case 5:
          {
            CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
            // Seven stops at multiples of about one seventh (0.142 is close to 1/7). The first and
            // last stop share the same color, so the bar starts and ends on the same hue.
            linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)13), 0.142));
            linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)245, (byte)0, (byte)255), 0.286));
            linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)0, (byte)6, (byte)255), 0.429));
            linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)0, (byte)250, (byte)255), 0.571));
            linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)1, (byte)255, (byte)0), 0.714));
            linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)246, (byte)0), 0.857));
            linearBrush[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)13), 1));

            // The rect field is overwritten on every call. After the method returns, it points at
            // the wave slider's rectangle.
            rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
            rect.Fill = linearBrush[5];
            break;
          }
      }


    }
    /// <summary>
    /// Ripple version of the wave bar builder. It uses the same six gradient tables but writes into
    /// linearBrush_Ripple, calls CreateRadioBtn_Ripple and fills the rectangle inside
    /// sliderColorBar_Ripple's template. An index outside 0 to 5 again does nothing.
    /// </summary>
    private void ColorPatternSlide_Ripple(int iSelected, Byte bColorR, Byte bColorG, Byte bColorB, double dpCavas)
    {
      switch (iSelected)
      {
        case 0:
          {
            // The ripple radio buttons are built before any stop is added to the ripple brush.
            CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);

            // Same white-to-gray table as wave pattern 0. It is solid white up to 0.5, then fades
            // to dark gray at 1.
            linearBrush_Ripple[0].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)255, (byte)255), 0.5));
            linearBrush_Ripple[0].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)78, (byte)78, (byte)78), 1));

            // This has the same precondition as the wave version: the ripple slider's template
            // must be applied, or the cast yields null and Fill throws.
            rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
            rect.Fill = linearBrush_Ripple[0];
            // Only cases 0 and 1 call SaveColorSliderInfo. Each passes the shared count field, the
            // incoming RGB and a final argument of 0.
            SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0);

            break;
          }
        case 1:
          {
            // Pattern 1 for the ripple bar. The radio buttons are built, then the same three stops
            // as wave pattern 1 are added.
            CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
            linearBrush_Ripple[1].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)254, (byte)190, (byte)63), 0.32));
            linearBrush_Ripple[1].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)254, (byte)63, (byte)125), 0.64));
            linearBrush_Ripple[1].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)249, (byte)29, (byte)29), 1));

            rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
            // Here SaveColorSliderInfo runs before the Fill assignment, while case 0 calls it
            // after the Fill.
            SaveColorSliderInfo(count, bColorR, bColorG, bColorB, 0);

            rect.Fill = linearBrush_Ripple[1];
            break;
          }
        case 2:
          {
            // Pattern 2 for the ripple bar, using the same mirrored four-stop table as the wave
            // version.
            CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
            linearBrush_Ripple[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)254, (byte)74, (byte)63), 0.25));
            linearBrush_Ripple[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)0, (byte)220, (byte)255), 0.5));
            linearBrush_Ripple[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)0, (byte)220, (byte)255), 0.75));
            linearBrush_Ripple[2].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)254, (byte)74, (byte)63), 1));

            // Cases 2 to 5 only assign the brush and make no save call.
            rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
            rect.Fill = linearBrush_Ripple[2];
            break;
          }
        case 3:
          {
            // Pattern 3 for the ripple bar. The two colors alternate every 0.2, as in the wave
            // table.
            CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
            linearBrush_Ripple[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)241, (byte)255, (byte)0), 0.2));
            linearBrush_Ripple[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)237), 0.4));
            linearBrush_Ripple[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)241, (byte)255, (byte)0), 0.6));
            linearBrush_Ripple[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)237), 0.8));
            linearBrush_Ripple[3].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)241, (byte)255, (byte)0), 1));

            rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
            rect.Fill = linearBrush_Ripple[3];
            break;
          }
        case 4:
          {
            // Pattern 4 for the ripple bar. It uses the mirrored six-stop table with a flat middle
            // between 0.5 and 0.66.
            CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
            linearBrush_Ripple[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)145), 0.16));
            linearBrush_Ripple[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)140, (byte)0, (byte)255), 0.33));
            linearBrush_Ripple[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)75, (byte)0, (byte)217), 0.5));
            linearBrush_Ripple[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)75, (byte)0, (byte)217), 0.66));
            linearBrush_Ripple[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)140, (byte)0, (byte)255), 0.83));
            linearBrush_Ripple[4].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)145), 1));

            rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
            rect.Fill = linearBrush_Ripple[4];
            break;
          }
        case 5:
          {
            // Pattern 5 for the ripple bar. Seven stops about one seventh apart, with the same
            // color at both ends.
            CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
            linearBrush_Ripple[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)13), 0.142));
            linearBrush_Ripple[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)245, (byte)0, (byte)255), 0.286));
            linearBrush_Ripple[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)0, (byte)6, (byte)255), 0.429));
            linearBrush_Ripple[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)0, (byte)250, (byte)255), 0.571));
            linearBrush_Ripple[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)1, (byte)255, (byte)0), 0.714));
            linearBrush_Ripple[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)246, (byte)0), 0.857));
            linearBrush_Ripple[5].GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)13), 1));

            // This replaces whatever rect held before, so after a ripple call the field refers to
            // the ripple slider's rectangle.
            rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
            rect.Fill = linearBrush_Ripple[5];
            break;
          }
      }


    }

    /// <summary>
    /// Any speed radio change enables Save unconditionally, as the brightness handler does.
    /// </summary>
    private void RainDropSpeed_Checked(object sender, RoutedEventArgs e)
    {
      BtnSave.IsEnabled = true;

    }
  }
}
