/*
 * Keeps the RGB and HSL number fields of the lighting panel in step for whichever effect cbEffect
 * has selected, and enables saving when option buttons are checked. SetHSLParamsFromRGB converts
 * an RGB triple through that effect's color picker and writes the resulting H, S and L to the
 * numeric controls, the saturation and brightness sliders, the hue text box and the color wheel
 * slider. SetRGBParamsFromHSL goes the other way, writing R, G, B and the HSL fields plus the hue
 * text, but not the sliders or wheel. Each effect owns a separate set of controls, so both methods
 * dispatch on the same selected indices (0, 1, 3, 5, 6, 7, 8). Exceptions in either method go to
 * the debug output instead of propagating.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;








using Microsoft.Win32;





namespace MousePad_DALLATEC
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        #region SetHSLParamsFromRGB
        /// <summary>
        /// Converts an RGB color into HSL for the effect selected in cbEffect and pushes the result
        /// into that effect's controls. The R control's bDoNotTriggerTextChange flag is set to true
        /// before any other control in the branch is written.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try 
            { 
                // dH, dS and dL are filled by RGBtoHSL through ref parameters. They start at zero
                // because C# requires ref arguments to be definitely assigned before the call.
                double dH=0, dS=0, dL=0;
                int nTemp = 0;

                // Every branch repeats the same steps against a different effect's controls.
                // Indices 2 and 4, any index above 8, and -1 when nothing is selected match no
                // branch, so such a call changes nothing.
                if (cbEffect.SelectedIndex == 0)
                {
                    ucColorR_Static.bDoNotTriggerTextChange = true;
 
                    // The conversion uses the selected effect's own color picker instance, so the
                    // result follows that picker's RGBtoHSL scale. The same dH, dS and dL are then
                    // written unchanged to the numeric fields and sliders.
                    ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);

                    ucColorH_Static.setValue(dH);
                    ucColorS_Static.setValue(dS);
                    ucColorL_Static.setValue(dL);

                    // The sliders receive the unrounded doubles, while the hue below is rounded.
                    // In WPF, assigning Slider.Value raises ValueChanged only when the value
                    // actually differs.
                    slider_Saturation_Static.Value = dS;
                    slider_Brightness_Static.Value = dL;

                    // Convert.ToInt32 rounds to the nearest integer with ties going to the even
                    // number. So a hue of 120.4 becomes 120, 120.5 becomes 120 and 121.5 becomes
                    // 122, and both the hue text and the wheel get that rounded value.
                    nTemp = Convert.ToInt32(dH);

                    //不要觸發ColorPicker的ColorWheelSlider參數改變事件處理函數
                    TbHue_Static.Text = Convert.ToString(nTemp);
                    // The wheel slider is written last, after the numeric fields, sliders and hue
                    // text box already hold the new color.
                    ucColorPicker_Static.ColorWheelSlider.Value = nTemp;
                }
                else if (cbEffect.SelectedIndex == 1)
                {
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;

                    ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL); 

                    ucColorH_Breathing.setValue(dH);
                    ucColorS_Breathing.setValue(dS);
                    ucColorL_Breathing.setValue(dL);

                    slider_Saturation_Breathing.Value = dS;
                    slider_Brightness_Breathing.Value = dL;

                    nTemp = Convert.ToInt32(dH);

                    //不要觸發ColorPicker的ColorWheelSlider參數改變事件處理函數
                    TbHue_Breathing.Text = Convert.ToString(nTemp);
                    ucColorPicker_Breathing.ColorWheelSlider.Value = nTemp;
                }
                else if (cbEffect.SelectedIndex == 3)
                {
                    ucColorR_Wave.bDoNotTriggerTextChange = true;

                    ucColorPicker_Wave.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL); 

                    ucColorH_Wave.setValue(dH);
                    ucColorS_Wave.setValue(dS);
                    ucColorL_Wave.setValue(dL);

                    slider_Saturation_Wave.Value = dS;
                    slider_Brightness_Wave.Value = dL;

                    nTemp = Convert.ToInt32(dH);

                    //不要觸發ColorPicker的ColorWheelSlider參數改變事件處理函數
                    TbHue_Wave.Text = Convert.ToString(nTemp);
                    ucColorPicker_Wave.ColorWheelSlider.Value = nTemp;
                }
                else if (cbEffect.SelectedIndex == 5)
                {
                    ucColorR_Comet.bDoNotTriggerTextChange = true;

                    ucColorPicker_Comet.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL); 

                    ucColorH_Comet.setValue(dH);
                    ucColorS_Comet.setValue(dS);
                    ucColorL_Comet.setValue(dL);

                    slider_Saturation_Comet.Value = dS;
                    slider_Brightness_Comet.Value = dL;

                    nTemp = Convert.ToInt32(dH);

                    //不要觸發ColorPicker的ColorWheelSlider參數改變事件處理函數
                    TbHue_Comet.Text = Convert.ToString(nTemp);
                    ucColorPicker_Comet.ColorWheelSlider.Value = nTemp;
                }
                else if (cbEffect.SelectedIndex == 6)
                {
                    ucColorR_GlowingYoyo.bDoNotTriggerTextChange = true;

                    ucColorPicker_GlowingYoyo.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL); 

                    ucColorH_GlowingYoyo.setValue(dH);
                    ucColorS_GlowingYoyo.setValue(dS);
                    ucColorL_GlowingYoyo.setValue(dL);

                    slider_Saturation_GlowingYoyo.Value = dS;
                    slider_Brightness_GlowingYoyo.Value = dL;

                    nTemp = Convert.ToInt32(dH);

                    //不要觸發ColorPicker的ColorWheelSlider參數改變事件處理函數
                    TbHue_GlowingYoyo.Text = Convert.ToString(nTemp);
                    ucColorPicker_GlowingYoyo.ColorWheelSlider.Value = nTemp;
                }
                else if (cbEffect.SelectedIndex == 7)
                {
                    ucColorR_Cross.bDoNotTriggerTextChange = true;

                    ucColorPicker_Cross.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL); 

                    ucColorH_Cross.setValue(dH);
                    ucColorS_Cross.setValue(dS);
                    ucColorL_Cross.setValue(dL);

                    slider_Saturation_Cross.Value = dS;
                    slider_Brightness_Cross.Value = dL;

                    nTemp = Convert.ToInt32(dH);

                    //不要觸發ColorPicker的ColorWheelSlider參數改變事件處理函數
                    TbHue_Cross.Text = Convert.ToString(nTemp);
                    ucColorPicker_Cross.ColorWheelSlider.Value = nTemp;
                }
                else if (cbEffect.SelectedIndex == 8)//Starry night
                {
                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    // Same sequence as the other branches, applied to the StarryNight set of
                    // controls.
                    ucColorPicker_StarryNight.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);

                    ucColorH_StarryNight.setValue(dH);
                    ucColorS_StarryNight.setValue(dS);
                    ucColorL_StarryNight.setValue(dL);

                    slider_Saturation_StarryNight.Value = dS;
                    slider_Brightness_StarryNight.Value = dL;

                    nTemp = Convert.ToInt32(dH);

                    //不要觸發ColorPicker的ColorWheelSlider參數改變事件處理函數
                    TbHue_StarryNight.Text = Convert.ToString(nTemp);
                    ucColorPicker_StarryNight.ColorWheelSlider.Value = nTemp;
                }
            }
            catch (Exception e)
            {
                // An exception from any step, such as a conversion or a control setter, is logged
                // with the method name as a tag and then swallowed. The caller continues, and
                // controls written before the failure keep their new values.
                OutputDebugString("[LUMA PAD][SetHSLParamsFromRGB] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Inverse of SetHSLParamsFromRGB: turns H, S and L into RGB with the selected effect's
        /// color picker and writes both triples back to that effect's numeric controls and hue text
        /// box. The saturation and brightness sliders and the color wheel are not written here, so
        /// they keep their previous values. Indices outside 0, 1, 3, 5, 6, 7 and 8 leave everything
        /// unchanged.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                // nHue is the hue rounded by Convert.ToInt32 (ties to even) and is used only for
                // the hue text box. The H field itself receives the unrounded dH.
                int nHue = 0;
                if (cbEffect.SelectedIndex == 0)
                {
                    ColorElements elment;

                    // HSLtoRGB runs before the flag is raised, so if the conversion throws, no
                    // control changes and the flag keeps its earlier state.
                    elment = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);

                    // The flag on the R control stays raised across all seven writes below and is
                    // lowered at the end of the branch. If a setter throws partway, execution
                    // jumps to the catch and the lowering step is skipped.
                    ucColorR_Static.bDoNotTriggerTextChange = true;

                    // R, G and B each pass through Convert.ToInt32 before setValue. H, S and L
                    // below are passed as the doubles received.
                    ucColorR_Static.setValue(Convert.ToInt32(elment.R));
                    ucColorG_Static.setValue(Convert.ToInt32(elment.G));
                    ucColorB_Static.setValue(Convert.ToInt32(elment.B));

                    ucColorH_Static.setValue(dH);
                    ucColorS_Static.setValue(dS);
                    ucColorL_Static.setValue(dL);

                    nHue = Convert.ToInt32(dH);
                    TbHue_Static.Text = Convert.ToString(nHue);

                    // Lowering the flag here limits its span to this method's own writes.
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                }
                else if (cbEffect.SelectedIndex == 1)
                {
                    ColorElements elment;

                    elment = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;

                    ucColorR_Breathing.setValue(Convert.ToInt32(elment.R));
                    ucColorG_Breathing.setValue(Convert.ToInt32(elment.G));
                    ucColorB_Breathing.setValue(Convert.ToInt32(elment.B));

                    ucColorH_Breathing.setValue(dH);
                    ucColorS_Breathing.setValue(dS);
                    ucColorL_Breathing.setValue(dL);

                    nHue = Convert.ToInt32(dH);
                    TbHue_Breathing.Text = Convert.ToString(nHue);

                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }
                else if (cbEffect.SelectedIndex == 3)
                {
                    ColorElements elment;

                    elment = ucColorPicker_Wave.HSLtoRGB(dH, dS, dL);

                    ucColorR_Wave.bDoNotTriggerTextChange = true;

                    ucColorR_Wave.setValue(Convert.ToInt32(elment.R));
                    ucColorG_Wave.setValue(Convert.ToInt32(elment.G));
                    ucColorB_Wave.setValue(Convert.ToInt32(elment.B));

                    ucColorH_Wave.setValue(dH);
                    ucColorS_Wave.setValue(dS);
                    ucColorL_Wave.setValue(dL);

                    nHue = Convert.ToInt32(dH);
                    TbHue_Wave.Text = Convert.ToString(nHue);

                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                }
                else if (cbEffect.SelectedIndex == 5)
                {
                    ColorElements elment;

                    elment = ucColorPicker_Comet.HSLtoRGB(dH, dS, dL);

                    ucColorR_Comet.bDoNotTriggerTextChange = true;

                    ucColorR_Comet.setValue(Convert.ToInt32(elment.R));
                    ucColorG_Comet.setValue(Convert.ToInt32(elment.G));
                    ucColorB_Comet.setValue(Convert.ToInt32(elment.B));

                    ucColorH_Comet.setValue(dH);
                    ucColorS_Comet.setValue(dS);
                    ucColorL_Comet.setValue(dL);

                    nHue = Convert.ToInt32(dH);
                    TbHue_Comet.Text = Convert.ToString(nHue);

                    ucColorR_Comet.bDoNotTriggerTextChange = false;
                }
                else if (cbEffect.SelectedIndex == 6)
                {
                    ColorElements elment;

                    elment = ucColorPicker_GlowingYoyo.HSLtoRGB(dH, dS, dL);

                    ucColorR_GlowingYoyo.bDoNotTriggerTextChange = true;

                    ucColorR_GlowingYoyo.setValue(Convert.ToInt32(elment.R));
                    ucColorG_GlowingYoyo.setValue(Convert.ToInt32(elment.G));
                    ucColorB_GlowingYoyo.setValue(Convert.ToInt32(elment.B));

                    ucColorH_GlowingYoyo.setValue(dH);
                    ucColorS_GlowingYoyo.setValue(dS);
                    ucColorL_GlowingYoyo.setValue(dL);

                    nHue = Convert.ToInt32(dH);
                    TbHue_GlowingYoyo.Text = Convert.ToString(nHue);

                    ucColorR_GlowingYoyo.bDoNotTriggerTextChange = false;
                }
                else if (cbEffect.SelectedIndex == 7)
                {
                    ColorElements elment;

                    elment = ucColorPicker_Cross.HSLtoRGB(dH, dS, dL);

                    ucColorR_Cross.bDoNotTriggerTextChange = true;

                    ucColorR_Cross.setValue(Convert.ToInt32(elment.R));
                    ucColorG_Cross.setValue(Convert.ToInt32(elment.G));
                    ucColorB_Cross.setValue(Convert.ToInt32(elment.B));

                    ucColorH_Cross.setValue(dH);
                    ucColorS_Cross.setValue(dS);
                    ucColorL_Cross.setValue(dL);

                    nHue = Convert.ToInt32(dH);
                    TbHue_Cross.Text = Convert.ToString(nHue);

                    ucColorR_Cross.bDoNotTriggerTextChange = false;
                }
                else if (cbEffect.SelectedIndex == 8)//Starry night
                {
                    ColorElements elment;

                    // Same steps as the other branches, applied to the StarryNight controls.
                    elment = ucColorPicker_StarryNight.HSLtoRGB(dH, dS, dL);

                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;

                    ucColorR_StarryNight.setValue(Convert.ToInt32(elment.R));
                    ucColorG_StarryNight.setValue(Convert.ToInt32(elment.G));
                    ucColorB_StarryNight.setValue(Convert.ToInt32(elment.B));

                    ucColorH_StarryNight.setValue(dH);
                    ucColorS_StarryNight.setValue(dS);
                    ucColorL_StarryNight.setValue(dL);

                    nHue = Convert.ToInt32(dH);
                    TbHue_StarryNight.Text = Convert.ToString(nHue);

                    ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                }
            }
            catch (Exception e)
            {
                OutputDebugString("[LUMA PAD][SetRGBParamsFromHSL] Exception: " + e.Message.ToString());
            }
        }
        #endregion //SetHSLParamsFromRGB
        #region Event Handling
        /// <summary>
        /// Checking an LED brightness option only enables BtnSave. The chosen value is neither read
        /// nor stored here.
        /// </summary>
        private void LEDBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Like the brightness handler, checking a duration option only enables BtnSave.
        /// </summary>
        private void Duration_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// Checking a direction option likewise only enables BtnSave, leaving the selection to be
        /// read when saving.
        /// </summary>
        private void Direction_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }
        #endregion
    }
}
