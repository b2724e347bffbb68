/*
 * Switches the lighting panel between its seven logo effects when the effect drop-down changes. On
 * each change, cbEffect_SelectionChanged resets the panel to a neutral state and calls
 * LoadEffectSettings_Default. That method restores the saved brightness, speed and direction radio
 * buttons and the per-effect RGB boxes from m_effectInfo, falling back to colours chosen by the
 * selected profile on MainPage. The handler then shows the canvas for the chosen effect and
 * converts its RGB text into HSL picker state and slider gradients. Both methods swallow
 * exceptions and write them to OutputDebugString, so a failure never leaves the handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Management;

namespace ALROVAN
{
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        ///////////////////////////////////////////////////////
        /////                event function               /////
        ///////////////////////////////////////////////////////
        #region event function

        /// <summary>
        /// logo光效切换
        /// </summary>
        private void cbEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // One try covers the whole handler. Any exception, such as a failed cast or unparsable
            // colour text, skips every remaining step, so the panel can be left with all canvases
            // hidden.
            try
            {
            // If sender is not a ComboBox, the cast throws InvalidCastException, which the catch
            // below logs. For any other ComboBox the whole block is skipped and only the final
            // GradientSlider call runs.
            if ((ComboBox)sender == this.cbEffect)
            {
                // Battery mode (index 6) greys out CkSync, so it is re-enabled here on every
                // change; otherwise it would stay disabled after the user leaves that mode.
                this.CkSync.IsEnabled = true;
                this.CkSync.Opacity = 1;

                // All seven effect canvases are hidden first so that only the branch for the new
                // index shows one. A SelectedIndex of -1 or above 6 matches no branch and leaves
                // every canvas hidden.
                CvStatic           .Visibility = Visibility.Hidden;
                CvBreathing        .Visibility = Visibility.Hidden;
                CvColorCycle       .Visibility = Visibility.Hidden;
                CvWave             .Visibility = Visibility.Hidden;
                CvReactive         .Visibility = Visibility.Hidden;
                CvComet            .Visibility = Visibility.Hidden;
                CvBattery_Mode     .Visibility = Visibility.Hidden;
                // Restored here because battery mode hides both labels, and nothing else in this
                // file shows them again.
                this.LblSaturation.Visibility  = Visibility.Visible;
                this.LblBrightness.Visibility  = Visibility.Visible;

                // Save is enabled on every selection change, whichever effect was chosen.
                this.BtnSave.IsEnabled = true;

                // Must run before the branches below, because they read the colour text boxes this
                // call fills with saved or default values.
                LoadEffectSettings_Default();

                // Static: Convert.ToInt32 parses each text box, so empty or non-numeric text
                // throws FormatException and jumps to the catch. The picker is then fed the boxes'
                // getValue results, not the parsed text.
                if (cbEffect.SelectedIndex == 0) { CvStatic.Visibility = Visibility.Visible;
                    TbBrightness.Visibility = Visibility.Visible;
                    SetHSLParamsFromRGB(System.Convert.ToInt32(this.ucColorR_Static.TbColor.Text), System.Convert.ToInt32(this.ucColorG_Static.TbColor.Text), System.Convert.ToInt32(this.ucColorB_Static.TbColor.Text));
                    ucColorPicker_Static.RGBtoHSL(this.ucColorR_Static.getValue(), this.ucColorG_Static.getValue(), this.ucColorB_Static.getValue());
                    // Called after the HSL parameters are set so the slider gradients are drawn
                    // from the newly loaded colour.
                    GradientSlider();
                }
                else if (cbEffect.SelectedIndex == 1)   // 呼吸
                {
                    // Breathing follows the same read, convert and refresh sequence as static,
                    // using the breathing colour boxes and picker.
                    CvBreathing.Visibility = Visibility.Visible;
                    TbBrightness.Visibility = Visibility.Visible;
                    SetHSLParamsFromRGB(System.Convert.ToInt32(this.ucColorR_Breathing.TbColor.Text), System.Convert.ToInt32(this.ucColorG_Breathing.TbColor.Text), System.Convert.ToInt32(this.ucColorB_Breathing.TbColor.Text));
                    ucColorPicker_Breathing.RGBtoHSL(this.ucColorR_Breathing.getValue(), this.ucColorG_Breathing.getValue(), this.ucColorB_Breathing.getValue());
                    GradientSlider();
                }
                else if (cbEffect.SelectedIndex == 2)   // 闪烁
                {
                    // Colour cycle reads no colour. It disables and dims to 0.3 the picker, both
                    // sliders and the three preset buttons, and nothing in this handler re-enables
                    // them when another effect is chosen later.
                    TbBrightness.Visibility = Visibility.Visible;

                    // 这个色盘自动旋转所以不能手动调节颜色与饱和度
                    this.ucColorPicker_ColorCycle.IsEnabled = false;
                    this.ucColorPicker_ColorCycle.CircleRGB.Opacity = 0.3;
                    this.slider_Saturation_ColorCycle.IsEnabled = false;
                    this.slider_Brighness_ColorCycle.IsEnabled = false;

                    // 禁用预设颜色调节按键
                    this.BtnColorCycleRed.IsEnabled = false;
                    this.BtnColorCycleRed.Opacity = 0.3;
                    this.BtnColorCycleGreen.IsEnabled = false;
                    this.BtnColorCycleGreen.Opacity = 0.3;
                    this.BtnColorCycleBlue.IsEnabled = false;
                    this.BtnColorCycleBlue.Opacity = 0.3;

                    // 显示闪烁组件控制
                    CvColorCycle.Visibility = Visibility.Visible;
                }
                else if (cbEffect.SelectedIndex == 3)   // 反应
                {
                    // Reactive shows the brightness box and uses its own colour boxes and picker
                    // in the same way as static and breathing.
                    TbBrightness.Visibility = Visibility.Visible;
                    CvReactive.Visibility = Visibility.Visible;
                    SetHSLParamsFromRGB(System.Convert.ToInt32(this.ucColorR_Reactive.TbColor.Text), System.Convert.ToInt32(this.ucColorG_Reactive.TbColor.Text), System.Convert.ToInt32(this.ucColorB_Reactive.TbColor.Text));
                    ucColorPicker_Reactive.RGBtoHSL(this.ucColorR_Reactive.getValue(), this.ucColorG_Reactive.getValue(), this.ucColorB_Reactive.getValue());
                    GradientSlider();
                }
                else if (cbEffect.SelectedIndex == 4)   // 波浪
                {
                    // Wave hides TbBrightness, unlike indices 0 to 3, and loads no colour before
                    // disabling its picker controls.
                    CvWave.Visibility = Visibility.Visible;
                    TbBrightness.Visibility = Visibility.Hidden;

                    // 这个色盘不能手动调节颜色与饱和度
                    this.ucColorPicker_Wave.IsEnabled = false;
                    // Only the picker's CircleRGB is dimmed, while the whole picker is disabled
                    // one line earlier.
                    this.ucColorPicker_Wave.CircleRGB.Opacity = 0.3;
                    this.slider_Saturation_Wave.IsEnabled = false;
                    this.slider_Brighness_Wave.IsEnabled = false;

                    // 禁用预设颜色调节按键
                    this.BtnWaveRed.IsEnabled = false;
                    this.BtnWaveRed.Opacity = 0.3;
                    this.BtnWaveGreen.IsEnabled = false;
                    this.BtnWaveGreen.Opacity = 0.3;
                    this.BtnWaveBlue.IsEnabled = false;
                    this.BtnWaveBlue.Opacity = 0.3;


                }
                else if (cbEffect.SelectedIndex == 5)   // 彗星
                {
                    // Comet hides TbBrightness like wave but, unlike wave, still loads its colour
                    // into the picker and gradient.
                    TbBrightness.Visibility = Visibility.Hidden;
                    CvComet.Visibility = Visibility.Visible;
                    SetHSLParamsFromRGB(System.Convert.ToInt32(this.ucColorR_Comet.TbColor.Text), System.Convert.ToInt32(this.ucColorG_Comet.TbColor.Text), System.Convert.ToInt32(this.ucColorB_Comet.TbColor.Text));
                    ucColorPicker_Comet.RGBtoHSL(this.ucColorR_Comet.getValue(), this.ucColorG_Comet.getValue(), this.ucColorB_Comet.getValue());
                    GradientSlider();
                }
                else if (cbEffect.SelectedIndex == 6)   // 电池模式
                {
                    // 同步键变灰不可选
                    this.CkSync.IsEnabled = false;
                    // Battery mode loads no colour, so for this index the slider gradient is
                    // refreshed only by the GradientSlider call after the if block.
                    this.CkSync.Opacity = 0.3;

                    // 隐藏饱和度与亮度标签
                    this.LblSaturation.Visibility = Visibility.Hidden;
                    this.LblBrightness.Visibility = Visibility.Hidden;

                    // 这个模式不需要调颜色和饱和度
                    CvBattery_Mode.Visibility = Visibility.Visible;  
                }
            }
            // Sits outside the sender check, so it runs even for another ComboBox, and it runs a
            // second time for the branches that already called it.
            GradientSlider();   // 刷新渐变滑块颜色
            }
            catch (Exception ex)
            {
                // Only the message is logged; the stack trace is dropped and nothing is rethrown,
                // so the UI keeps running.
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][cbEffect_SelectionChanged] Exception: " + ex.Message.ToString());
            }
        }

        // 重新加载上一次的特效设置
        private void LoadEffectSettings_Default()
        {
            // Restores only the controls of the effect stored in m_effectInfo, then fills the RGB
            // boxes of the four coloured effects either from the saved colour or from a
            // per-profile default.
            try
            {
                // Set before the null check, so static brightness 100 is the default even when
                // there is no saved info. It also stays selected when the saved static brightness
                // falls outside 0 to 4.
                RBtnStaticBrightness_100.IsChecked = true;

                // With no saved info, no radio button other than the one above and no colour box
                // is changed, and the caller's branch reads whatever the boxes already hold.
                if (m_effectInfo == null)
                    return;

                // The switch uses the saved effect index rather than cbEffect.SelectedIndex, so it
                // restores the radio group of the saved effect whatever the user just picked.
                // Every other group keeps its current state.
                switch (m_effectInfo.iLogoEffectIndex)
                {
                    case 0:
                        // Brightness levels 0 to 4 map to the 0, 25, 50, 75 and 100 buttons, so a
                        // saved 2 checks the _50 button. Any other value leaves the group's
                        // previous choice.
                        if (m_effectInfo.iLogoBrightness == 0)          RBtnStaticBrightness_0  .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)     RBtnStaticBrightness_25 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)     RBtnStaticBrightness_50 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)     RBtnStaticBrightness_75 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)     RBtnStaticBrightness_100.IsChecked = true;
                        break;
                    // The same five-level brightness mapping repeats for each effect group below.
                    case 1:
                        if (m_effectInfo.iLogoBrightness == 0)          RBtnBreathingBrightness_0  .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)     RBtnBreathingBrightness_25 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)     RBtnBreathingBrightness_50 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)     RBtnBreathingBrightness_75 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)     RBtnBreathingBrightness_100.IsChecked = true;
                        break;
                    case 2:
                        if (m_effectInfo.iLogoBrightness == 0)          RBtnColorCycleBrightness_0  .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)     RBtnColorCycleBrightness_25 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)     RBtnColorCycleBrightness_50 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)     RBtnColorCycleBrightness_75 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)     RBtnColorCycleBrightness_100.IsChecked = true;
                        break;
                    case 4:
                        if (m_effectInfo.iLogoBrightness == 0)          RBtnReactiveBrightness_0  .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)     RBtnReactiveBrightness_25 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)     RBtnReactiveBrightness_50 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)     RBtnReactiveBrightness_75 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)     RBtnReactiveBrightness_100.IsChecked = true;
                        break;
                    case 3:
                        if (m_effectInfo.iLogoBrightness == 0)          RBtnWaveBrightness_0  .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)     RBtnWaveBrightness_25 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)     RBtnWaveBrightness_50 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)     RBtnWaveBrightness_75 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)     RBtnWaveBrightness_100.IsChecked = true;
                        // Speed codes 9, 7 and 5 select low, medium and fast. Any other code, for
                        // example 6, leaves the speed group unchanged.
                        if (m_effectInfo.iSpeed == 9)                   RBtnWaveSpeed_Low     .IsChecked = true;
                        else if (m_effectInfo.iSpeed == 7)              RBtnWaveSpeed_Medium  .IsChecked = true;
                        else if (m_effectInfo.iSpeed == 5)              RBtnWaveSpeed_Fast    .IsChecked = true;
                        // Direction 0 means clockwise and any non-zero value means
                        // counterclockwise, so one of the two buttons is always checked.
                        if (m_effectInfo.iDirection == 0)               RBtnWaveClockwise.IsChecked = true;
                        else                                            RBtnWaveCounterclockwise.IsChecked = true;
                        break;
                    case 5:
                        if (m_effectInfo.iLogoBrightness == 0)          RBtnCometBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)     RBtnCometBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)     RBtnCometBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)     RBtnCometBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)     RBtnCometBrightness_100.IsChecked = true;
                        // Comet restores direction with the same 0-or-other rule, but it has no
                        // speed group.
                        if (m_effectInfo.iDirection == 0)               RBtnCometClockwise.IsChecked = true;
                        else                                            RBtnCometCounterclockwise.IsChecked = true;
                        break;
                    // Battery mode restores brightness only, and its colour is never touched by
                    // the block below.
                    case 6:
                        if (m_effectInfo.iLogoBrightness == 0)          RBtnBattery_ModeBrightness_0  .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 1)     RBtnBattery_ModeBrightness_25 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 2)     RBtnBattery_ModeBrightness_50 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 3)     RBtnBattery_ModeBrightness_75 .IsChecked = true;
                        else if (m_effectInfo.iLogoBrightness == 4)     RBtnBattery_ModeBrightness_100.IsChecked = true;
                        break;
                }


                // 对配置里的logo颜色进行修改，每种特效的颜色都进行修改，这种同步改颜色的方式就没有把颜色填入预设颜色计划里的方法了
                // 这里可以分别设定每种logo特效的颜色
                // 静态特效logo时，如果没有读取到颜色设置信息化则使用默认信息
                if (m_effectInfo.iLogoColorR != 0 || m_effectInfo.iLogoColorG != 0 || m_effectInfo.iLogoColorB != 0)
                {
                    // Reached when any channel is non-zero, so a saved (0,0,1) is used as is,
                    // while (0,0,0) counts as no saved colour and takes the else branch.
                    // bDoNotTriggerTextChange is raised on the R box only, around the three
                    // setValue calls.
                    this.ucColorR_Static.bDoNotTriggerTextChange = true;

                    // The single saved logo colour is copied to the static, breathing, reactive
                    // and comet boxes in turn. Colour cycle, wave and battery mode receive no
                    // colour.
                    this.ucColorR_Static.setValue(m_effectInfo.iLogoColorR);
                    this.ucColorG_Static.setValue(m_effectInfo.iLogoColorG);
                    this.ucColorB_Static.setValue(m_effectInfo.iLogoColorB);
                    // The HSL parameters are computed from the text the boxes now show, parsed
                    // with Convert.ToInt32, rather than from the saved integers directly.
                    SetHSLParamsFromRGB(System.Convert.ToInt32(this.ucColorR_Static.TbColor.Text), System.Convert.ToInt32(this.ucColorG_Static.TbColor.Text), System.Convert.ToInt32(this.ucColorB_Static.TbColor.Text));
                    ucColorPicker_Static.RGBtoHSL(this.ucColorR_Static.getValue(), this.ucColorG_Static.getValue(), this.ucColorB_Static.getValue());
                    GradientSlider();

                    // The flag is cleared on one box and immediately raised on the next, so at
                    // most one R box is flagged at any time during the copy.
                    this.ucColorR_Static.bDoNotTriggerTextChange = false;
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = true;

                    // 呼吸特效logo的颜色
                    this.ucColorR_Breathing.setValue(m_effectInfo.iLogoColorR);
                    this.ucColorG_Breathing.setValue(m_effectInfo.iLogoColorG);
                    this.ucColorB_Breathing.setValue(m_effectInfo.iLogoColorB);
                    SetHSLParamsFromRGB(System.Convert.ToInt32(this.ucColorR_Breathing.TbColor.Text), System.Convert.ToInt32(this.ucColorG_Breathing.TbColor.Text), System.Convert.ToInt32(this.ucColorB_Breathing.TbColor.Text));
                    ucColorPicker_Breathing.RGBtoHSL(this.ucColorR_Breathing.getValue(), this.ucColorG_Breathing.getValue(), this.ucColorB_Breathing.getValue());
                    GradientSlider();

                    this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = true;

                    // 反应特效logo的颜色 
                    this.ucColorR_Reactive.setValue(m_effectInfo.iLogoColorR);
                    this.ucColorG_Reactive.setValue(m_effectInfo.iLogoColorG);
                    this.ucColorB_Reactive.setValue(m_effectInfo.iLogoColorB);
                    // Each effect's picker and gradient are refreshed right after its boxes are
                    // set. As a result, GradientSlider runs four times in this branch.
                    SetHSLParamsFromRGB(System.Convert.ToInt32(this.ucColorR_Reactive.TbColor.Text), System.Convert.ToInt32(this.ucColorG_Reactive.TbColor.Text), System.Convert.ToInt32(this.ucColorB_Reactive.TbColor.Text));
                    ucColorPicker_Reactive.RGBtoHSL(this.ucColorR_Reactive.getValue(), this.ucColorG_Reactive.getValue(), this.ucColorB_Reactive.getValue());
                    GradientSlider();

                    this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                    this.ucColorR_Comet.bDoNotTriggerTextChange = true;

                    // 彗星特效logo的颜色
                    this.ucColorR_Comet.setValue(m_effectInfo.iLogoColorR);
                    this.ucColorG_Comet.setValue(m_effectInfo.iLogoColorG);
                    this.ucColorB_Comet.setValue(m_effectInfo.iLogoColorB);
                    SetHSLParamsFromRGB(System.Convert.ToInt32(this.ucColorR_Comet.TbColor.Text), System.Convert.ToInt32(this.ucColorG_Comet.TbColor.Text), System.Convert.ToInt32(this.ucColorB_Comet.TbColor.Text));
                    ucColorPicker_Comet.RGBtoHSL(this.ucColorR_Comet.getValue(), this.ucColorG_Comet.getValue(), this.ucColorB_Comet.getValue());
                    GradientSlider();
                    // The comet flag is cleared last; after this no R box is left flagged when the
                    // branch completes normally.
                    this.ucColorR_Comet.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // The fallback colour depends on the profile selected in MainPage's LvProfile:
                    // 0 gives (255,0,0), 1 gives (255,0,255) and 2 gives (0,0,255). Any other
                    // index, including -1, leaves all colour boxes as they were.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        case 0:
                        // This branch calls neither SetHSLParamsFromRGB, RGBtoHSL nor
                        // GradientSlider. For the effect being shown, cbEffect_SelectionChanged
                        // performs those steps after this method returns.
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        this.ucColorR_Static.setValue(255);
                        this.ucColorG_Static.setValue(0);
                        this.ucColorB_Static.setValue(0);
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;

                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        this.ucColorR_Breathing.setValue(255);
                        this.ucColorG_Breathing.setValue(0);
                        this.ucColorB_Breathing.setValue(0);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        this.ucColorR_Reactive.setValue(255);
                        this.ucColorG_Reactive.setValue(0);
                        this.ucColorB_Reactive.setValue(0);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;

                        this.ucColorR_Comet.bDoNotTriggerTextChange = true;
                        this.ucColorR_Comet.setValue(255);
                        this.ucColorG_Comet.setValue(0);
                        this.ucColorB_Comet.setValue(0);
                        this.ucColorR_Comet.bDoNotTriggerTextChange = false;
                            break;

                        // Profile 1 writes (255,0,255) into the same four effects, with the same
                        // flag handling on each R box.
                        case 1:
                        this.ucColorR_Static.bDoNotTriggerTextChange = true;
                        this.ucColorR_Static.setValue(255);
                        this.ucColorG_Static.setValue(0);
                        this.ucColorB_Static.setValue(255);
                        this.ucColorR_Static.bDoNotTriggerTextChange = false;

                        this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        this.ucColorR_Breathing.setValue(255);
                        this.ucColorG_Breathing.setValue(0);
                        this.ucColorB_Breathing.setValue(255);
                        this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        this.ucColorR_Reactive.setValue(255);
                        this.ucColorG_Reactive.setValue(0);
                        this.ucColorB_Reactive.setValue(255);
                        this.ucColorR_Reactive.bDoNotTriggerTextChange = false;

                        this.ucColorR_Comet.bDoNotTriggerTextChange = true;
                        this.ucColorR_Comet.setValue(255);
                        this.ucColorG_Comet.setValue(0);
                        this.ucColorB_Comet.setValue(255);
                        this.ucColorR_Comet.bDoNotTriggerTextChange = false;
                            break;

                        // Profile 2 writes (0,0,255) into the same four effects.
                        case 2:
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(0);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(255);
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;

                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(0);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(255);
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                            this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            this.ucColorR_Reactive.setValue(0);
                            this.ucColorG_Reactive.setValue(0);
                            this.ucColorB_Reactive.setValue(255);
                            this.ucColorR_Reactive.bDoNotTriggerTextChange = false;

                            this.ucColorR_Comet.bDoNotTriggerTextChange = true;
                            this.ucColorR_Comet.setValue(0);
                            this.ucColorG_Comet.setValue(0);
                            this.ucColorB_Comet.setValue(255);
                            this.ucColorR_Comet.bDoNotTriggerTextChange = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not propagated, so the caller continues into its
                // per-effect branch with whatever values were loaded before the failure.
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][LoadEffectSettings_Logo] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

    }
}
