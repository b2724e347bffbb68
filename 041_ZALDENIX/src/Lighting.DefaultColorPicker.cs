/*
 * Resets the lighting page's per-effect controls to the default colour and options of the current
 * profile, while leaving one chosen effect as it is. LoadDefaultColorPicker first sets the wave
 * and ripple pattern fields to 5 and calls ProfileInitial. It then reads the profile index from
 * the MainPage singleton and picks one of three default colours: pure red for profile 1, magenta
 * for profile 2, and an orange of RGB 209, 80, 0 for profile 3. For each of the ten effects,
 * numbered 0 to 9, whose number differs from iSelectedEffect, it checks the default radio buttons
 * and writes the colour into the RGB and HSL inputs, the hue text box, the saturation and
 * brightness sliders and the colour wheel. For some effects it also writes the colour into the
 * m_setting colour arrays. Any exception stops the reset where it happened and is only logged.
 */
using System;
using System.Drawing;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace ZALDENIX
{
  /// <summary>
  /// Lighting.xaml 的互動邏輯
  /// </summary>
  public partial class Lighting : UserControl
  {
    /// <summary>
    /// iSelectedEffect is the number of the effect to keep. Going by the controls each block
    /// touches: 0 Static, 1 Breathing, 2 Color Cycle, 3 Wave, 4 Ripple, 5 Reactive, 6 Starry Night,
    /// 7 Quicksand, 8 Current, 9 Rain Drop. A value outside 0 to 9, such as -1, resets all ten
    /// effects. A profile index other than 1, 2 or 3 resets none of them.
    /// </summary>
    public void LoadDefaultColorPicker(int iSelectedEffect)
    {
      // The whole reset runs inside one try, so a failure in any control write or conversion is
      // logged by the catch at the end instead of reaching the caller.
      try
      {
        // Both pattern indexes are set to 5, matching the SelectedIndex of 5 that the Wave and
        // Ripple pattern combo boxes get below. These two fields are set for every call, even when
        // Wave or Ripple is the kept effect and even when the profile index matches no case.
        iWaveSelectedPattern = 5;
        iRippleSelectedPattern = 5;
        // ProfileInitial is called before the switch. Any control it sets that is also written
        // below therefore ends with the value written here, not the value ProfileInitial gave it.
        ProfileInitial();
        // The profile index is read once from the MainPage singleton. Only 1, 2 and 3 have cases
        // and there is no default branch, so any other value leaves the switch at once and no
        // effect control is changed.
        switch (MainPage.getInstance().iProfileIndex)
        {
          // Profile 1 default is pure red, RGB 255, 0, 0. In HSL that is hue 0, saturation 1.0 and
          // lightness (1 + 0) / 2 = 0.5, where 1 and 0 are the largest and smallest channels
          // divided by 255.
          case 1:
            // Only profile 1 sets m_bColorPicker here. Profiles 2 and 3 leave it at whatever value
            // it already held.
            this.m_bColorPicker = true;
            // Static block, skipped only when Static is the kept effect. Every block in each case
            // uses the same test against its own number, so when iSelectedEffect is in 0 to 9
            // exactly one effect keeps its settings.
            if (iSelectedEffect != 0)
            {
              // Setting IsChecked to true raises the button's Checked event when it was not
              // checked before. Any brightness handler therefore runs before the colour values
              // below are written.
              this.RBtnStaticBrightness_100.IsChecked = new bool?(true);
              // The flag is raised on the red input only and is lowered again after
              // GradientSlider. The green, blue and HSL inputs get no such flag here. Any new
              // colour write for this effect belongs between the raising and the lowering.
              this.ucColorR_Static.bDoNotTriggerTextChange = true;
              // The R, G and B inputs take 255, 0 and 0. The H, S and L inputs that follow hold
              // the same colour in HSL form, so the two sets must be changed together if the
              // default changes.
              this.ucColorR_Static.setValue(byte.MaxValue);
              this.ucColorG_Static.setValue((byte) 0);
              this.ucColorB_Static.setValue((byte) 0);
              // Hue is given in degrees, and saturation and lightness are fractions from 0 to 1,
              // as the later values 300 and 0.41 show.
              this.ucColorH_Static.setValue(0.0);
              this.ucColorS_Static.setValue(1.0);
              this.ucColorL_Static.setValue(0.5);
              // The hue text box shows the hue as a whole-number string, here "0". It is kept
              // equal to the H input and to the colour wheel value.
              this.TbStaticHue.Text = Convert.ToString(0);
              // slider_S and slider_B are the Static effect's saturation and brightness sliders,
              // and they take the same 1.0 and 0.5 as the S and L inputs. Setting a slider's Value
              // raises ValueChanged when the value changes.
              this.slider_S.Value = 1.0;
              this.slider_B.Value = 0.5;
              // The colour wheel slider takes the hue in degrees, the same number as the H input.
              // The circle fill on the next line shows the matching RGB colour.
              this.ucColorPicker_Static.ColorWheelSlider.Value = 0.0;
              // The circle gets a new SolidColorBrush of the default colour. Convert.ToByte((int)
              // byte.MaxValue) is simply 255, so the fill is 255, 0, 0.
              this.ucColorPicker_Static.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(0)));
              // GradientSlider is called only in the Static blocks of this method. It comes after
              // the saturation, brightness and wheel values are set, so it runs against the new
              // defaults.
              this.GradientSlider();
              // Lowered last, so the flag stays raised through every write in between, including
              // GradientSlider.
              this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Breathing block. Besides its controls, it writes the single breathing colour into
            // m_setting. The Static, Wave, Ripple and Quicksand blocks write no m_setting colour
            // of their own.
            if (iSelectedEffect != 1)
            {
              // For Breathing the defaults are single-colour mode, medium duration and full
              // brightness.
              this.RbtnSingle_Breathing.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_Breathing.IsChecked = new bool?(true);
              this.RBtnBreathingBrightness_100.IsChecked = new bool?(true);
              this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
              this.ucColorR_Breathing.setValue(byte.MaxValue);
              this.ucColorG_Breathing.setValue((byte) 0);
              this.ucColorB_Breathing.setValue((byte) 0);
              this.ucColorH_Breathing.setValue(0.0);
              this.ucColorS_Breathing.setValue(1.0);
              this.ucColorL_Breathing.setValue(0.5);
              this.TbBreathingHue.Text = Convert.ToString(0);
              // BreathingColor_Single holds red, green and blue at indexes 0, 1 and 2, mirroring
              // the R, G and B inputs, so here it becomes 255, 0, 0.
              this.m_setting.BreathingColor_Single[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.BreathingColor_Single[1] = (byte) 0;
              this.m_setting.BreathingColor_Single[2] = (byte) 0;
              // Breathing has its own saturation and brightness slider pair, set to the same 1.0
              // and 0.5 as its S and L inputs.
              this.slider_Saturation_Breathing.Value = 1.0;
              this.slider_Brighness_Breathing.Value = 0.5;
              // The wheel value of 0 and the red circle fill match the hue text "0" set above.
              this.ucColorPicker_Breathing.ColorWheelSlider.Value = 0.0;
              this.ucColorPicker_Breathing.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(0)));
              this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            // Color Cycle has no single colour to reset, so only its full-brightness and
            // medium-speed buttons are checked.
            if (iSelectedEffect != 2)
            {
              this.RBtnColorCycleBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_ColorCycle.IsChecked = new bool?(true);
            }
            // Wave block: pattern index 5, single colour, full brightness, medium width, medium
            // speed and rightward direction, followed by the default colour.
            if (iSelectedEffect != 3)
            {
              // Setting SelectedIndex raises the combo box's SelectionChanged event when the index
              // changes. The value 5 matches iWaveSelectedPattern set at the top of the method.
              this.cbColorPattern_Wave.SelectedIndex = 5;
              this.RbtnSingle_Wave.IsChecked = new bool?(true);
              this.RBtnWaveBrightness_100.IsChecked = new bool?(true);
              this.RbtnWidthMedium_Wave.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_Wave.IsChecked = new bool?(true);
              this.RbtnDiractionRight_Wave.IsChecked = new bool?(true);
              // Same flag bracketing as the Static block. It is lowered after the circle fill,
              // since Wave has no GradientSlider call.
              this.ucColorR_Wave.bDoNotTriggerTextChange = true;
              this.ucColorR_Wave.setValue(byte.MaxValue);
              this.ucColorG_Wave.setValue((byte) 0);
              this.ucColorB_Wave.setValue((byte) 0);
              this.ucColorH_Wave.setValue(0.0);
              this.ucColorS_Wave.setValue(1.0);
              this.ucColorL_Wave.setValue(0.5);
              this.TbWaveHue.Text = Convert.ToString(0);
              this.slider_Saturation_Wave.Value = 1.0;
              this.slider_Brighness_Wave.Value = 0.5;
              this.ucColorPicker_Wave.ColorWheelSlider.Value = 0.0;
              this.ucColorPicker_Wave.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(0)));
              this.ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            // Ripple block. It is laid out like Wave but has no direction button.
            if (iSelectedEffect != 4)
            {
              // Index 5 matches iRippleSelectedPattern set at the top of the method.
              this.cbColorPattern_Ripple.SelectedIndex = 5;
              this.RbtnSingle_Ripple.IsChecked = new bool?(true);
              this.RBtnRippleBrightness_100.IsChecked = new bool?(true);
              this.RbtnWidthMedium_Ripple.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_Ripple.IsChecked = new bool?(true);
              this.ucColorR_Ripple.bDoNotTriggerTextChange = true;
              this.ucColorR_Ripple.setValue(byte.MaxValue);
              this.ucColorG_Ripple.setValue((byte) 0);
              this.ucColorB_Ripple.setValue((byte) 0);
              this.ucColorH_Ripple.setValue(0.0);
              this.ucColorS_Ripple.setValue(1.0);
              this.ucColorL_Ripple.setValue(0.5);
              this.TbRippleHue.Text = Convert.ToString(0);
              this.slider_Saturation_Ripple.Value = 1.0;
              this.slider_Brighness_Ripple.Value = 0.5;
              this.ucColorPicker_Ripple.ColorWheelSlider.Value = 0.0;
              this.ucColorPicker_Ripple.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(0)));
              this.ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }
            // Reactive block. Like Breathing, it also writes its single colour into
            // m_setting.ReactiveColor_Single.
            if (iSelectedEffect != 5)
            {
              this.RbtnSingle_Reactive.IsChecked = new bool?(true);
              this.RBtnReactiveBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_Reactive.IsChecked = new bool?(true);
              this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
              this.ucColorR_Reactive.setValue(byte.MaxValue);
              this.ucColorG_Reactive.setValue((byte) 0);
              this.ucColorB_Reactive.setValue((byte) 0);
              this.ucColorH_Reactive.setValue(0.0);
              this.ucColorS_Reactive.setValue(1.0);
              this.ucColorL_Reactive.setValue(0.5);
              this.TbReactiveHue.Text = Convert.ToString(0);
              // Indexes 0, 1 and 2 are red, green and blue, giving 255, 0, 0 for profile 1.
              this.m_setting.ReactiveColor_Single[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.ReactiveColor_Single[1] = (byte) 0;
              this.m_setting.ReactiveColor_Single[2] = (byte) 0;
              this.slider_Saturation_Reactive.Value = 1.0;
              this.slider_Brighness_Reactive.Value = 0.5;
              this.ucColorPicker_Reactive.ColorWheelSlider.Value = 0.0;
              this.ucColorPicker_Reactive.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(0)));
              this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            // Starry Night block: sky option off, single star colour, full brightness and medium
            // duration, followed by the default colour.
            if (iSelectedEffect != 6)
            {
              this.RbtnOff_SkyStarryNight.IsChecked = new bool?(true);
              this.RbtnSingle_StarsStarryNight.IsChecked = new bool?(true);
              this.RBtnStarryNightBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_StarryNight.IsChecked = new bool?(true);
              this.ucColorR_StarryNight.bDoNotTriggerTextChange = true;
              this.ucColorR_StarryNight.setValue(byte.MaxValue);
              this.ucColorG_StarryNight.setValue((byte) 0);
              this.ucColorB_StarryNight.setValue((byte) 0);
              this.ucColorH_StarryNight.setValue(0.0);
              this.ucColorS_StarryNight.setValue(1.0);
              this.ucColorL_StarryNight.setValue(0.5);
              this.TbStarryNightHue.Text = Convert.ToString(0);
              // The sky button is set to off, yet the sky colour array still receives the default
              // colour. The single-stars array on the lines after also gets it, so both hold 255,
              // 0, 0 afterwards.
              this.m_setting.StarryNight_Sky[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.StarryNight_Sky[1] = (byte) 0;
              this.m_setting.StarryNight_Sky[2] = (byte) 0;
              this.m_setting.StarryNight_Stars_Single[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.StarryNight_Stars_Single[1] = (byte) 0;
              this.m_setting.StarryNight_Stars_Single[2] = (byte) 0;
              this.slider_Saturation_StarryNight.Value = 1.0;
              this.slider_Brighness_StarryNight.Value = 0.5;
              this.ucColorPicker_StarryNight.ColorWheelSlider.Value = 0.0;
              this.ucColorPicker_StarryNight.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(0)));
              this.ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }
            // Quicksand block: single colour, full brightness, medium speed and downward
            // direction, then the default colour. In this profile no m_setting array is written
            // for Quicksand.
            if (iSelectedEffect != 7)
            {
              this.RbtnSingle_Quicksand.IsChecked = new bool?(true);
              this.RBtnQuicksandBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_Quicksand.IsChecked = new bool?(true);
              this.RbtnDiractionDown_Quicksand.IsChecked = new bool?(true);
              this.ucColorR_Quicksand.bDoNotTriggerTextChange = true;
              this.ucColorR_Quicksand.setValue(byte.MaxValue);
              this.ucColorG_Quicksand.setValue((byte) 0);
              this.ucColorB_Quicksand.setValue((byte) 0);
              this.ucColorH_Quicksand.setValue(0.0);
              this.ucColorS_Quicksand.setValue(1.0);
              this.ucColorL_Quicksand.setValue(0.5);
              this.TbQuicksandHue.Text = Convert.ToString(0);
              this.slider_Saturation_Quicksand.Value = 1.0;
              this.slider_Brighness_Quicksand.Value = 0.5;
              this.ucColorPicker_Quicksand.ColorWheelSlider.Value = 0.0;
              this.ucColorPicker_Quicksand.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(0)));
              this.ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }
            // Current block, laid out like Starry Night: sky off and single stars, with both the
            // sky and the stars arrays set to the default colour.
            if (iSelectedEffect != 8)
            {
              this.RbtnOff_SkyCurrent.IsChecked = new bool?(true);
              this.RbtnSingle_StarsCurrent.IsChecked = new bool?(true);
              this.RBtnCurrentBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_Current.IsChecked = new bool?(true);
              this.ucColorR_Current.bDoNotTriggerTextChange = true;
              this.ucColorR_Current.setValue(byte.MaxValue);
              this.ucColorG_Current.setValue((byte) 0);
              this.ucColorB_Current.setValue((byte) 0);
              this.ucColorH_Current.setValue(0.0);
              this.ucColorS_Current.setValue(1.0);
              this.ucColorL_Current.setValue(0.5);
              this.TbCurrentHue.Text = Convert.ToString(0);
              // Current_Sky and Current_Stars_Single each take red, green and blue at indexes 0, 1
              // and 2, so both become 255, 0, 0.
              this.m_setting.Current_Sky[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.Current_Sky[1] = (byte) 0;
              this.m_setting.Current_Sky[2] = (byte) 0;
              this.m_setting.Current_Stars_Single[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.Current_Stars_Single[1] = (byte) 0;
              this.m_setting.Current_Stars_Single[2] = (byte) 0;
              this.slider_Saturation_Current.Value = 1.0;
              this.slider_Brighness_Current.Value = 0.5;
              this.ucColorPicker_Current.ColorWheelSlider.Value = 0.0;
              this.ucColorPicker_Current.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(0)));
              this.ucColorR_Current.bDoNotTriggerTextChange = false;
            }
            // Rain Drop block, the last effect. It is laid out like Starry Night, with the
            // RainDrop_Sky and RainDrop_Stars_Single arrays both set.
            if (iSelectedEffect != 9)
            {
              this.RbtnOff_SkyRainDrop.IsChecked = new bool?(true);
              this.RbtnSingle_StarsRainDrop.IsChecked = new bool?(true);
              this.RBtnRainDropBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_RainDrop.IsChecked = new bool?(true);
              this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
              this.ucColorR_RainDrop.setValue(byte.MaxValue);
              this.ucColorG_RainDrop.setValue((byte) 0);
              this.ucColorB_RainDrop.setValue((byte) 0);
              this.ucColorH_RainDrop.setValue(0.0);
              this.ucColorS_RainDrop.setValue(1.0);
              this.ucColorL_RainDrop.setValue(0.5);
              this.TbRainDropHue.Text = Convert.ToString(0);
              this.m_setting.RainDrop_Sky[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.RainDrop_Sky[1] = (byte) 0;
              this.m_setting.RainDrop_Sky[2] = (byte) 0;
              this.m_setting.RainDrop_Stars_Single[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.RainDrop_Stars_Single[1] = (byte) 0;
              this.m_setting.RainDrop_Stars_Single[2] = (byte) 0;
              this.slider_Saturation_RainDrop.Value = 1.0;
              this.slider_Brighness_RainDrop.Value = 0.5;
              this.ucColorPicker_RainDrop.ColorWheelSlider.Value = 0.0;
              this.ucColorPicker_RainDrop.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(0)));
              this.ucColorR_RainDrop.bDoNotTriggerTextChange = false;
              // This break leaves the switch once the Rain Drop block has run. The break after the
              // closing brace does the same when Rain Drop is the kept effect, so either way
              // nothing else in the method runs.
              break;
            }
            break;
          // Profile 2 default is magenta, RGB 255, 0, 255. Red and blue are both at the maximum
          // and green at 0, so the hue is 300 degrees, saturation is 1.0 and lightness is (1 + 0)
          // / 2 = 0.5.
          case 2:
            // Unlike profile 1, this case does not set m_bColorPicker before its blocks. The skip
            // rule against iSelectedEffect is the same.
            if (iSelectedEffect != 0)
            {
              this.RBtnStaticBrightness_100.IsChecked = new bool?(true);
              this.ucColorR_Static.bDoNotTriggerTextChange = true;
              this.ucColorR_Static.setValue(byte.MaxValue);
              this.ucColorG_Static.setValue((byte) 0);
              this.ucColorB_Static.setValue(byte.MaxValue);
              // 300 degrees lies midway between blue at 240 and red at 360, the hue where red and
              // blue are equal and green is zero.
              this.ucColorH_Static.setValue(300.0);
              this.ucColorS_Static.setValue(1.0);
              this.ucColorL_Static.setValue(0.5);
              // The hue text "300" is kept equal to the H input and to the wheel value below.
              this.TbStaticHue.Text = Convert.ToString(300);
              this.slider_S.Value = 1.0;
              this.slider_B.Value = 0.5;
              this.ucColorPicker_Static.ColorWheelSlider.Value = 300.0;
              // The circle fill of 255, 0, 255 matches the R, G and B inputs just set.
              // GradientSlider then runs with the Static sliders at 1.0 and 0.5.
              this.ucColorPicker_Static.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(byte.MaxValue)));
              this.GradientSlider();
              this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Breathing block for profile 2. The brightness and speed buttons are checked in the
            // opposite order from profile 1, which only changes the order in which their Checked
            // events fire.
            if (iSelectedEffect != 1)
            {
              this.RbtnSingle_Breathing.IsChecked = new bool?(true);
              this.RBtnBreathingBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_Breathing.IsChecked = new bool?(true);
              this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
              this.ucColorR_Breathing.setValue(byte.MaxValue);
              this.ucColorG_Breathing.setValue((byte) 0);
              this.ucColorB_Breathing.setValue(byte.MaxValue);
              this.ucColorH_Breathing.setValue(300.0);
              this.ucColorS_Breathing.setValue(1.0);
              this.ucColorL_Breathing.setValue(0.5);
              this.TbBreathingHue.Text = Convert.ToString(300);
              this.m_setting.BreathingColor_Single[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.BreathingColor_Single[1] = (byte) 0;
              // Index 2 is blue, which is 255 in this profile, so BreathingColor_Single becomes
              // 255, 0, 255.
              this.m_setting.BreathingColor_Single[2] = Convert.ToByte((int) byte.MaxValue);
              this.slider_Saturation_Breathing.Value = 1.0;
              this.slider_Brighness_Breathing.Value = 0.5;
              this.ucColorPicker_Breathing.ColorWheelSlider.Value = 300.0;
              this.ucColorPicker_Breathing.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(byte.MaxValue)));
              this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            // Color Cycle again only gets its brightness and speed buttons.
            if (iSelectedEffect != 2)
            {
              this.RBtnColorCycleBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_ColorCycle.IsChecked = new bool?(true);
            }
            // Wave block with the same options as profile 1: pattern 5, single colour, full
            // brightness, medium width and speed, and rightward direction. Only the colour is
            // magenta.
            if (iSelectedEffect != 3)
            {
              this.cbColorPattern_Wave.SelectedIndex = 5;
              this.RbtnSingle_Wave.IsChecked = new bool?(true);
              this.RBtnWaveBrightness_100.IsChecked = new bool?(true);
              this.RbtnWidthMedium_Wave.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_Wave.IsChecked = new bool?(true);
              this.RbtnDiractionRight_Wave.IsChecked = new bool?(true);
              this.ucColorR_Wave.bDoNotTriggerTextChange = true;
              this.ucColorR_Wave.setValue(byte.MaxValue);
              this.ucColorG_Wave.setValue((byte) 0);
              this.ucColorB_Wave.setValue(byte.MaxValue);
              this.ucColorH_Wave.setValue(300.0);
              this.ucColorS_Wave.setValue(1.0);
              this.ucColorL_Wave.setValue(0.5);
              this.TbWaveHue.Text = Convert.ToString(300);
              this.slider_Saturation_Wave.Value = 1.0;
              this.slider_Brighness_Wave.Value = 0.5;
              // Wheel value 300 and the magenta fill keep the Wave picker matched to its HSL
              // inputs.
              this.ucColorPicker_Wave.ColorWheelSlider.Value = 300.0;
              this.ucColorPicker_Wave.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(byte.MaxValue)));
              this.ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            // Ripple block. Here medium speed is checked before medium width, the reverse of
            // profile 1.
            if (iSelectedEffect != 4)
            {
              this.cbColorPattern_Ripple.SelectedIndex = 5;
              this.RbtnSingle_Ripple.IsChecked = new bool?(true);
              this.RBtnRippleBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_Ripple.IsChecked = new bool?(true);
              this.RbtnWidthMedium_Ripple.IsChecked = new bool?(true);
              this.ucColorR_Ripple.bDoNotTriggerTextChange = true;
              this.ucColorR_Ripple.setValue(byte.MaxValue);
              this.ucColorG_Ripple.setValue((byte) 0);
              this.ucColorB_Ripple.setValue(byte.MaxValue);
              this.ucColorH_Ripple.setValue(300.0);
              this.ucColorS_Ripple.setValue(1.0);
              this.ucColorL_Ripple.setValue(0.5);
              this.TbRippleHue.Text = Convert.ToString(300);
              this.slider_Saturation_Ripple.Value = 1.0;
              this.slider_Brighness_Ripple.Value = 0.5;
              this.ucColorPicker_Ripple.ColorWheelSlider.Value = 300.0;
              this.ucColorPicker_Ripple.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(byte.MaxValue)));
              this.ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }
            // Reactive block. ReactiveColor_Single is set to 255, 0, 255 along with the inputs.
            if (iSelectedEffect != 5)
            {
              this.RbtnSingle_Reactive.IsChecked = new bool?(true);
              this.RBtnReactiveBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_Reactive.IsChecked = new bool?(true);
              this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
              this.ucColorR_Reactive.setValue(byte.MaxValue);
              this.ucColorG_Reactive.setValue((byte) 0);
              this.ucColorB_Reactive.setValue(byte.MaxValue);
              this.ucColorH_Reactive.setValue(300.0);
              this.ucColorS_Reactive.setValue(1.0);
              this.ucColorL_Reactive.setValue(0.5);
              this.TbReactiveHue.Text = Convert.ToString(300);
              this.m_setting.ReactiveColor_Single[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.ReactiveColor_Single[1] = (byte) 0;
              this.m_setting.ReactiveColor_Single[2] = Convert.ToByte((int) byte.MaxValue);
              this.slider_Saturation_Reactive.Value = 1.0;
              this.slider_Brighness_Reactive.Value = 0.5;
              this.ucColorPicker_Reactive.ColorWheelSlider.Value = 300.0;
              this.ucColorPicker_Reactive.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(byte.MaxValue)));
              this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            // Starry Night block. Both the sky and the stars arrays are set to 255, 0, 255, while
            // the sky button is set to off.
            if (iSelectedEffect != 6)
            {
              this.RbtnOff_SkyStarryNight.IsChecked = new bool?(true);
              this.RbtnSingle_StarsStarryNight.IsChecked = new bool?(true);
              this.RBtnStarryNightBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_StarryNight.IsChecked = new bool?(true);
              this.ucColorR_StarryNight.bDoNotTriggerTextChange = true;
              this.ucColorR_StarryNight.setValue(byte.MaxValue);
              this.ucColorG_StarryNight.setValue((byte) 0);
              this.ucColorB_StarryNight.setValue(byte.MaxValue);
              this.ucColorH_StarryNight.setValue(300.0);
              this.ucColorS_StarryNight.setValue(1.0);
              this.ucColorL_StarryNight.setValue(0.5);
              this.TbStarryNightHue.Text = Convert.ToString(300);
              this.m_setting.StarryNight_Sky[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.StarryNight_Sky[1] = (byte) 0;
              this.m_setting.StarryNight_Sky[2] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.StarryNight_Stars_Single[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.StarryNight_Stars_Single[1] = (byte) 0;
              this.m_setting.StarryNight_Stars_Single[2] = Convert.ToByte((int) byte.MaxValue);
              this.slider_Saturation_StarryNight.Value = 1.0;
              this.slider_Brighness_StarryNight.Value = 0.5;
              this.ucColorPicker_StarryNight.ColorWheelSlider.Value = 300.0;
              this.ucColorPicker_StarryNight.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(byte.MaxValue)));
              this.ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }
            // The Quicksand block for profile 2 differs from those for profiles 1 and 3. Before
            // the colour reset, it also repaints the six Quicksand colour buttons from m_setting.
            if (iSelectedEffect != 7)
            {
              this.RbtnSingle_Quicksand.IsChecked = new bool?(true);
              this.RBtnQuicksandBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_Quicksand.IsChecked = new bool?(true);
              this.RbtnDiractionDown_Quicksand.IsChecked = new bool?(true);
              // Each of the six buttons takes its background from the matching iColorRow array,
              // with indexes 0, 1 and 2 as red, green and blue. Convert.ToByte on an int throws
              // OverflowException for a value below 0 or above 255. The catch at the end would log
              // that exception, and the remaining blocks would not run.
              this.RbtnQuicksand_Color1.Background = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) this.m_setting.iColorRow1[0]), Convert.ToByte((int) this.m_setting.iColorRow1[1]), Convert.ToByte((int) this.m_setting.iColorRow1[2])));
              this.RbtnQuicksand_Color2.Background = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) this.m_setting.iColorRow2[0]), Convert.ToByte((int) this.m_setting.iColorRow2[1]), Convert.ToByte((int) this.m_setting.iColorRow2[2])));
              this.RbtnQuicksand_Color3.Background = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) this.m_setting.iColorRow3[0]), Convert.ToByte((int) this.m_setting.iColorRow3[1]), Convert.ToByte((int) this.m_setting.iColorRow3[2])));
              this.RbtnQuicksand_Color4.Background = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) this.m_setting.iColorRow4[0]), Convert.ToByte((int) this.m_setting.iColorRow4[1]), Convert.ToByte((int) this.m_setting.iColorRow4[2])));
              this.RbtnQuicksand_Color5.Background = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) this.m_setting.iColorRow5[0]), Convert.ToByte((int) this.m_setting.iColorRow5[1]), Convert.ToByte((int) this.m_setting.iColorRow5[2])));
              this.RbtnQuicksand_Color6.Background = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) this.m_setting.iColorRow6[0]), Convert.ToByte((int) this.m_setting.iColorRow6[1]), Convert.ToByte((int) this.m_setting.iColorRow6[2])));
              // After the button repaint, the flag-bracketed colour write runs as in the other
              // profiles.
              this.ucColorR_Quicksand.bDoNotTriggerTextChange = true;
              this.ucColorR_Quicksand.setValue(byte.MaxValue);
              this.ucColorG_Quicksand.setValue((byte) 0);
              this.ucColorB_Quicksand.setValue(byte.MaxValue);
              this.ucColorH_Quicksand.setValue(300.0);
              this.ucColorS_Quicksand.setValue(1.0);
              this.ucColorL_Quicksand.setValue(0.5);
              this.TbQuicksandHue.Text = Convert.ToString(300);
              this.slider_Saturation_Quicksand.Value = 1.0;
              this.slider_Brighness_Quicksand.Value = 0.5;
              this.ucColorPicker_Quicksand.ColorWheelSlider.Value = 300.0;
              this.ucColorPicker_Quicksand.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(byte.MaxValue)));
              this.ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }
            // Current block. The sky and stars arrays both become 255, 0, 255.
            if (iSelectedEffect != 8)
            {
              this.RbtnOff_SkyCurrent.IsChecked = new bool?(true);
              this.RbtnSingle_StarsCurrent.IsChecked = new bool?(true);
              this.RBtnCurrentBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_Current.IsChecked = new bool?(true);
              this.ucColorR_Current.bDoNotTriggerTextChange = true;
              this.ucColorR_Current.setValue(byte.MaxValue);
              this.ucColorG_Current.setValue((byte) 0);
              this.ucColorB_Current.setValue(byte.MaxValue);
              this.ucColorH_Current.setValue(300.0);
              this.ucColorS_Current.setValue(1.0);
              this.ucColorL_Current.setValue(0.5);
              this.TbCurrentHue.Text = Convert.ToString(300);
              this.m_setting.Current_Sky[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.Current_Sky[1] = (byte) 0;
              this.m_setting.Current_Sky[2] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.Current_Stars_Single[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.Current_Stars_Single[1] = (byte) 0;
              this.m_setting.Current_Stars_Single[2] = Convert.ToByte((int) byte.MaxValue);
              this.slider_Saturation_Current.Value = 1.0;
              this.slider_Brighness_Current.Value = 0.5;
              this.ucColorPicker_Current.ColorWheelSlider.Value = 300.0;
              this.ucColorPicker_Current.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(byte.MaxValue)));
              this.ucColorR_Current.bDoNotTriggerTextChange = false;
            }
            // Rain Drop block, the last one for profile 2. It sets both the RainDrop_Sky and
            // RainDrop_Stars_Single arrays to magenta.
            if (iSelectedEffect != 9)
            {
              this.RbtnOff_SkyRainDrop.IsChecked = new bool?(true);
              this.RbtnSingle_StarsRainDrop.IsChecked = new bool?(true);
              this.RBtnRainDropBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_RainDrop.IsChecked = new bool?(true);
              this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
              this.ucColorR_RainDrop.setValue(byte.MaxValue);
              this.ucColorG_RainDrop.setValue((byte) 0);
              this.ucColorB_RainDrop.setValue(byte.MaxValue);
              this.ucColorH_RainDrop.setValue(300.0);
              this.ucColorS_RainDrop.setValue(1.0);
              this.ucColorL_RainDrop.setValue(0.5);
              this.TbRainDropHue.Text = Convert.ToString(300);
              this.m_setting.RainDrop_Sky[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.RainDrop_Sky[1] = (byte) 0;
              this.m_setting.RainDrop_Sky[2] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.RainDrop_Stars_Single[0] = Convert.ToByte((int) byte.MaxValue);
              this.m_setting.RainDrop_Stars_Single[1] = (byte) 0;
              this.m_setting.RainDrop_Stars_Single[2] = Convert.ToByte((int) byte.MaxValue);
              this.slider_Saturation_RainDrop.Value = 1.0;
              this.slider_Brighness_RainDrop.Value = 0.5;
              this.ucColorPicker_RainDrop.ColorWheelSlider.Value = 300.0;
              this.ucColorPicker_RainDrop.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) byte.MaxValue), Convert.ToByte(0), Convert.ToByte(byte.MaxValue)));
              this.ucColorR_RainDrop.bDoNotTriggerTextChange = false;
              // Leaves the switch after the Rain Drop block. The break below covers the case where
              // Rain Drop was the kept effect.
              break;
            }
            break;
          // Profile 3 default is orange, RGB 209, 80, 0. The largest channel is 209 / 255 ≈ 0.82
          // and the smallest is 0, so lightness is 0.41. Because lightness is under 0.5,
          // saturation is (max - min) / (max + min) = 1.0. Red is the largest channel, so hue is
          // 60 × (80 - 0) / 209 ≈ 22.97, rounded to 23.
          case 3:
            // As in profile 2, m_bColorPicker is left unchanged here.
            if (iSelectedEffect != 0)
            {
              this.RBtnStaticBrightness_100.IsChecked = new bool?(true);
              this.ucColorR_Static.bDoNotTriggerTextChange = true;
              // Red 209, green 80 and blue 0 are written separately from the H, S and L values,
              // the hue text, the sliders, the wheel value and the circle fill. Changing any
              // channel means recomputing all of those as well.
              this.ucColorR_Static.setValue(209);
              this.ucColorG_Static.setValue(80);
              this.ucColorB_Static.setValue(0);
              this.ucColorH_Static.setValue(23.0);
              this.ucColorS_Static.setValue(1.0);
              // 0.41 is rounded from about 0.4098, the mean of 209 / 255 and 0.
              this.ucColorL_Static.setValue(0.41);
              this.TbStaticHue.Text = Convert.ToString(23);
              this.slider_S.Value = 1.0;
              // The brightness slider takes the lightness of 0.41, not 1.0, even though the
              // brightness radio button is set to 100.
              this.slider_B.Value = 0.41;
              this.ucColorPicker_Static.ColorWheelSlider.Value = 23.0;
              // The (int)(byte) cast leaves 209 unchanged, so the fill is 209, 80, 0, matching the
              // inputs.
              this.ucColorPicker_Static.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) (byte) 209), Convert.ToByte(80), Convert.ToByte(0)));
              this.GradientSlider();
              this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Breathing block for profile 3. BreathingColor_Single becomes 209, 80, 0.
            if (iSelectedEffect != 1)
            {
              this.RbtnSingle_Breathing.IsChecked = new bool?(true);
              this.RBtnBreathingBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_Breathing.IsChecked = new bool?(true);
              this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
              this.ucColorR_Breathing.setValue(209);
              this.ucColorG_Breathing.setValue(80);
              this.ucColorB_Breathing.setValue(0);
              this.ucColorH_Breathing.setValue(23.0);
              this.ucColorS_Breathing.setValue(1.0);
              this.ucColorL_Breathing.setValue(0.41);
              this.TbBreathingHue.Text = Convert.ToString(23);
              // Here the array is filled with byte casts of the literals directly, not through
              // Convert.ToByte. The values are the same 209, 80 and 0 as the R, G and B inputs.
              this.m_setting.BreathingColor_Single[0] = (byte) 209;
              this.m_setting.BreathingColor_Single[1] = (byte) 80;
              this.m_setting.BreathingColor_Single[2] = (byte) 0;
              this.slider_Saturation_Breathing.Value = 1.0;
              this.slider_Brighness_Breathing.Value = 0.41;
              this.ucColorPicker_Breathing.ColorWheelSlider.Value = 23.0;
              this.ucColorPicker_Breathing.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) (byte) 209), Convert.ToByte(80), Convert.ToByte(0)));
              this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            // Color Cycle again only gets its brightness and speed buttons.
            if (iSelectedEffect != 2)
            {
              this.RBtnColorCycleBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_ColorCycle.IsChecked = new bool?(true);
            }
            // Wave block with the same options as the other profiles and the orange colour. The
            // wheel value is 23.
            if (iSelectedEffect != 3)
            {
              this.cbColorPattern_Wave.SelectedIndex = 5;
              this.RbtnSingle_Wave.IsChecked = new bool?(true);
              this.RBtnWaveBrightness_100.IsChecked = new bool?(true);
              this.RbtnWidthMedium_Wave.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_Wave.IsChecked = new bool?(true);
              this.RbtnDiractionRight_Wave.IsChecked = new bool?(true);
              this.ucColorR_Wave.bDoNotTriggerTextChange = true;
              this.ucColorR_Wave.setValue(209);
              this.ucColorG_Wave.setValue(80);
              this.ucColorB_Wave.setValue(0);
              this.ucColorH_Wave.setValue(23.0);
              this.ucColorS_Wave.setValue(1.0);
              this.ucColorL_Wave.setValue(0.41);
              this.TbWaveHue.Text = Convert.ToString(23);
              this.slider_Saturation_Wave.Value = 1.0;
              this.slider_Brighness_Wave.Value = 0.41;
              this.ucColorPicker_Wave.ColorWheelSlider.Value = 23.0;
              this.ucColorPicker_Wave.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) (byte) 209), Convert.ToByte(80), Convert.ToByte(0)));
              this.ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            // Ripple block, with medium speed checked before medium width as in profile 2.
            if (iSelectedEffect != 4)
            {
              this.cbColorPattern_Ripple.SelectedIndex = 5;
              this.RbtnSingle_Ripple.IsChecked = new bool?(true);
              this.RBtnRippleBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_Ripple.IsChecked = new bool?(true);
              this.RbtnWidthMedium_Ripple.IsChecked = new bool?(true);
              this.ucColorR_Ripple.bDoNotTriggerTextChange = true;
              this.ucColorR_Ripple.setValue(209);
              this.ucColorG_Ripple.setValue(80);
              this.ucColorB_Ripple.setValue(0);
              this.ucColorH_Ripple.setValue(23.0);
              this.ucColorS_Ripple.setValue(1.0);
              this.ucColorL_Ripple.setValue(0.41);
              this.TbRippleHue.Text = Convert.ToString(23);
              this.slider_Saturation_Ripple.Value = 1.0;
              this.slider_Brighness_Ripple.Value = 0.41;
              this.ucColorPicker_Ripple.ColorWheelSlider.Value = 23.0;
              this.ucColorPicker_Ripple.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) (byte) 209), Convert.ToByte(80), Convert.ToByte(0)));
              this.ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }
            // Reactive block. ReactiveColor_Single is set to 209, 80, 0.
            if (iSelectedEffect != 5)
            {
              this.RbtnSingle_Reactive.IsChecked = new bool?(true);
              this.RBtnReactiveBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_Reactive.IsChecked = new bool?(true);
              this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
              this.ucColorR_Reactive.setValue(209);
              this.ucColorG_Reactive.setValue(80);
              this.ucColorB_Reactive.setValue(0);
              this.ucColorH_Reactive.setValue(23.0);
              this.ucColorS_Reactive.setValue(1.0);
              this.ucColorL_Reactive.setValue(0.41);
              this.TbReactiveHue.Text = Convert.ToString(23);
              this.m_setting.ReactiveColor_Single[0] = (byte) 209;
              this.m_setting.ReactiveColor_Single[1] = (byte) 80;
              this.m_setting.ReactiveColor_Single[2] = (byte) 0;
              this.slider_Saturation_Reactive.Value = 1.0;
              this.slider_Brighness_Reactive.Value = 0.41;
              this.ucColorPicker_Reactive.ColorWheelSlider.Value = 23.0;
              this.ucColorPicker_Reactive.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) (byte) 209), Convert.ToByte(80), Convert.ToByte(0)));
              this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            // Starry Night block. The sky and stars arrays both receive 209, 80, 0 while the sky
            // button is off.
            if (iSelectedEffect != 6)
            {
              this.RbtnOff_SkyStarryNight.IsChecked = new bool?(true);
              this.RbtnSingle_StarsStarryNight.IsChecked = new bool?(true);
              this.RBtnStarryNightBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_StarryNight.IsChecked = new bool?(true);
              this.ucColorR_StarryNight.bDoNotTriggerTextChange = true;
              this.ucColorR_StarryNight.setValue(209);
              this.ucColorG_StarryNight.setValue(80);
              this.ucColorB_StarryNight.setValue(0);
              this.ucColorH_StarryNight.setValue(23.0);
              this.ucColorS_StarryNight.setValue(1.0);
              this.ucColorL_StarryNight.setValue(0.41);
              this.TbStarryNightHue.Text = Convert.ToString(23);
              this.m_setting.StarryNight_Sky[0] = (byte) 209;
              this.m_setting.StarryNight_Sky[1] = (byte) 80;
              this.m_setting.StarryNight_Sky[2] = (byte) 0;
              this.m_setting.StarryNight_Stars_Single[0] = (byte) 209;
              this.m_setting.StarryNight_Stars_Single[1] = (byte) 80;
              this.m_setting.StarryNight_Stars_Single[2] = (byte) 0;
              this.slider_Saturation_StarryNight.Value = 1.0;
              this.slider_Brighness_StarryNight.Value = 0.41;
              this.ucColorPicker_StarryNight.ColorWheelSlider.Value = 23.0;
              this.ucColorPicker_StarryNight.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) (byte) 209), Convert.ToByte(80), Convert.ToByte(0)));
              this.ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }
            // Quicksand block for profile 3, without the six-button repaint that profile 2 does.
            if (iSelectedEffect != 7)
            {
              this.RbtnSingle_Quicksand.IsChecked = new bool?(true);
              this.RBtnQuicksandBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_Quicksand.IsChecked = new bool?(true);
              this.RbtnDiractionDown_Quicksand.IsChecked = new bool?(true);
              this.ucColorR_Quicksand.bDoNotTriggerTextChange = true;
              this.ucColorR_Quicksand.setValue(209);
              this.ucColorG_Quicksand.setValue(80);
              this.ucColorB_Quicksand.setValue(0);
              this.ucColorH_Quicksand.setValue(23.0);
              this.ucColorS_Quicksand.setValue(1.0);
              this.ucColorL_Quicksand.setValue(0.41);
              this.TbQuicksandHue.Text = Convert.ToString(23);
              this.slider_Saturation_Quicksand.Value = 1.0;
              this.slider_Brighness_Quicksand.Value = 0.41;
              this.ucColorPicker_Quicksand.ColorWheelSlider.Value = 23.0;
              this.ucColorPicker_Quicksand.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) (byte) 209), Convert.ToByte(80), Convert.ToByte(0)));
              this.ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }
            // Current block. Current_Sky and Current_Stars_Single both become 209, 80, 0.
            if (iSelectedEffect != 8)
            {
              this.RbtnOff_SkyCurrent.IsChecked = new bool?(true);
              this.RbtnSingle_StarsCurrent.IsChecked = new bool?(true);
              this.RBtnCurrentBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_Current.IsChecked = new bool?(true);
              this.ucColorR_Current.bDoNotTriggerTextChange = true;
              this.ucColorR_Current.setValue(209);
              this.ucColorG_Current.setValue(80);
              this.ucColorB_Current.setValue(0);
              this.ucColorH_Current.setValue(23.0);
              this.ucColorS_Current.setValue(1.0);
              this.ucColorL_Current.setValue(0.41);
              this.TbCurrentHue.Text = Convert.ToString(23);
              this.m_setting.Current_Sky[0] = (byte) 209;
              this.m_setting.Current_Sky[1] = (byte) 80;
              this.m_setting.Current_Sky[2] = (byte) 0;
              this.m_setting.Current_Stars_Single[0] = (byte) 209;
              this.m_setting.Current_Stars_Single[1] = (byte) 80;
              this.m_setting.Current_Stars_Single[2] = (byte) 0;
              this.slider_Saturation_Current.Value = 1.0;
              this.slider_Brighness_Current.Value = 0.41;
              this.ucColorPicker_Current.ColorWheelSlider.Value = 23.0;
              this.ucColorPicker_Current.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) (byte) 209), Convert.ToByte(80), Convert.ToByte(0)));
              this.ucColorR_Current.bDoNotTriggerTextChange = false;
            }
            // Rain Drop block, the last one for profile 3, setting both Rain Drop arrays to the
            // orange default.
            if (iSelectedEffect != 9)
            {
              this.RbtnOff_SkyRainDrop.IsChecked = new bool?(true);
              this.RbtnSingle_StarsRainDrop.IsChecked = new bool?(true);
              this.RBtnRainDropBrightness_100.IsChecked = new bool?(true);
              this.RbtnSpeedMedium_DURATION_RainDrop.IsChecked = new bool?(true);
              this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
              this.ucColorR_RainDrop.setValue(209);
              this.ucColorG_RainDrop.setValue(80);
              this.ucColorB_RainDrop.setValue(0);
              this.ucColorH_RainDrop.setValue(23.0);
              this.ucColorS_RainDrop.setValue(1.0);
              this.ucColorL_RainDrop.setValue(0.41);
              this.TbRainDropHue.Text = Convert.ToString(23);
              this.m_setting.RainDrop_Sky[0] = (byte) 209;
              this.m_setting.RainDrop_Sky[1] = (byte) 80;
              this.m_setting.RainDrop_Sky[2] = (byte) 0;
              this.m_setting.RainDrop_Stars_Single[0] = (byte) 209;
              this.m_setting.RainDrop_Stars_Single[1] = (byte) 80;
              this.m_setting.RainDrop_Stars_Single[2] = (byte) 0;
              this.slider_Saturation_RainDrop.Value = 1.0;
              this.slider_Brighness_RainDrop.Value = 0.41;
              this.ucColorPicker_RainDrop.ColorWheelSlider.Value = 23.0;
              this.ucColorPicker_RainDrop.CircleRGB.Fill = (System.Windows.Media.Brush) new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte((int) (byte) 209), Convert.ToByte(80), Convert.ToByte(0)));
              this.ucColorR_RainDrop.bDoNotTriggerTextChange = false;
              // Leaves the switch once the Rain Drop block has run. The following break handles
              // the case where Rain Drop was the kept effect.
              break;
            }
            break;
        }
      }
      catch (Exception ex)
      {
        // Any exception from a control write or conversion lands here. The message is passed to
        // OutputDebugString with a fixed bracketed prefix, and the method returns normally.
        // Effects after the failing block keep their old values, and that block's lowering of the
        // red input's flag does not run.
        Lighting.OutputDebugString("[Bribetor][LoadDefaultColorPicker] Exception: " + ex.Message.ToString());
      }
    }
  }
}
