/*
 * Converts the effect settings chosen in this control into the shared m_protocolInfo group map,
 * keeps the enabled state of the keyboard preset checkboxes in line with the key grid, and reloads
 * lighting defaults. SetEffectGroupParameters reads the selected entry of lvEffect, its radio
 * buttons and the fill colors of the color swatches, and writes speed, colors, direction, random
 * flags and an effect code into effectModeData at the selected index. It also writes back into
 * m_settings and iStarryswitch_Sky, which other code of the class shares. It needs a selection in
 * lvEffect and applied radio button templates before it runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using LedApp;
using System.Windows.Shell;

namespace Claymore
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        //Effect Group Parameter Set
        private ProtocolInfo SetEffectGroupParameters()
        {
            // The group-level fields are set first: the effect-select array, group index 1 and the
            // multi-color data, followed by SetMultiStaticColor. Per-effect data is then written
            // only into the element of effectModeData at lvEffect.SelectedIndex. The method
            // mutates the m_protocolInfo field and returns that same instance, so the caller and
            // any later call work on one shared object.
            m_protocolInfo.groupMap.byteSelectEffect = m_byteSelectEffectArray;
            m_protocolInfo.groupMap.iEffectGroupIndex = 1;
            m_protocolInfo.multiColor = m_multiColor;
            SetMultiStaticColor();

            // The body runs once per list item, but each pass reads the same controls and writes
            // the same selected entry, so two items give the same result as one. With an empty
            // list nothing per-effect is written. With items but no selection, SelectedValue is
            // null and ToString throws a NullReferenceException.
            for (int i = 0; i < lvEffect.Items.Count; i++)
            {
                // Effect names are matched by Contains against the translation of the English key
                // for the current m_iLanguageCode. Within each chain the first matching name wins.
                // This first chain fills in colors and, for two effects, speed. The second chain
                // below sets the effect code.
                if (lvEffect.SelectedValue.ToString().Contains(LedApp.MultiLang.getInstance().getLanguageString(LedApp.MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                {
                    // If none of the three speed radios is checked, byteSpeed keeps whatever value
                    // the entry already held.
                    if (rbSpeed_Slow_StarryNight.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = STARRY_NIGHT_SLOW;
                    }
                    else if (rbSpeed_Normal_StarryNight.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = STARRY_NIGHT_NORMAL;
                    }
                    else if (rbSpeed_Fast_StarryNight.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = STARRY_NIGHT_FAST;
                    }
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteExt1 = 130;

                    // Sky on stores 0 in iStarryswitch_Sky and copies the sky swatch color as the
                    // background. Sky off stores 1 and writes a black background of 0,0,0. With
                    // neither checked, both the switch and the background stay as they were.
                    if (rbSkyOn_StarryNight.IsChecked == true)
                    {
                        iStarryswitch_Sky = 0;
                        // FindName looks up the element named Rect inside the radio button's
                        // control template, so the template must already be applied. If it is not
                        // found, the as-cast yields null and reading Fill throws a
                        // NullReferenceException.
                        Brush bBackgroundColor = (rbSkyColor_StarryNight.Template.FindName("Rect", rbSkyColor_StarryNight) as System.Windows.Shapes.Rectangle).Fill;
                        // The color is read from the brush through the SolidColorBrush Color
                        // property. Each channel is already a byte from 0 to 255, so
                        // Convert.ToByte cannot overflow here.
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B);
                    }
                    else if (rbSkyOff_StarryNight.IsChecked == true)
                    {
                        iStarryswitch_Sky = 1;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundR = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundG = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteBackgroundB = 0;
                    }
                    // A fixed star color is stored twice: in m_settings, so later reads of the
                    // settings see the chosen color, and in the outgoing effect data. Random stars
                    // send color 0,0,0 instead. The matching random flag is set by the Starry
                    // Night branch of the second chain.
                    if (rbStarOn_StarryNight.IsChecked == true)
                    {
                        // The local variable keeps its background name but here holds the fill of
                        // the star color swatch, not the sky swatch.
                        Brush bBackgroundColor = (rbStarColor_StarryNight.Template.FindName("Rect", rbStarColor_StarryNight) as System.Windows.Shapes.Rectangle).Fill;
                        m_settings[lvEffect.SelectedIndex].iColor[0] = ((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R;
                        m_settings[lvEffect.SelectedIndex].iColor[1] = ((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G;
                        m_settings[lvEffect.SelectedIndex].iColor[2] = ((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B;

                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B);
                    }
                    else if (rbStarRandom_StarryNight.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG = 0;
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB = 0;
                    }
                }
                else if (lvEffect.SelectedValue.ToString().Contains(LedApp.MultiLang.getInstance().getLanguageString(LedApp.MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                {
                    if (rbSpeed_Slow_Quicksand.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = QUICKSAND_SLOW;
                    }
                    else if (rbSpeed_Normal_Quicksand.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = QUICKSAND_NORMAL;
                    }
                    else if (rbSpeed_Fast_Quicksand.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = QUICKSAND_FAST;
                    }

                    // Each row swatch is resolved the same way as the Starry Night swatches,
                    // through the Rect element in its template. One missing template element stops
                    // the whole method with an exception, partway through the rows.
                    Brush bBackgroundColor = (rbColorRow1_Quicksand.Template.FindName("Rect", rbColorRow1_Quicksand) as System.Windows.Shapes.Rectangle).Fill;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row1 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row1 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row1 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B);

                    bBackgroundColor = (rbColorRow2_Quicksand.Template.FindName("Rect", rbColorRow2_Quicksand) as System.Windows.Shapes.Rectangle).Fill;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row2 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row2 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row2 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B);

                    bBackgroundColor = (rbColorRow3_Quicksand.Template.FindName("Rect", rbColorRow3_Quicksand) as System.Windows.Shapes.Rectangle).Fill;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row3 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row3 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row3 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B);

                    bBackgroundColor = (rbColorRow4_Quicksand.Template.FindName("Rect", rbColorRow4_Quicksand) as System.Windows.Shapes.Rectangle).Fill;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row4 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row4 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row4 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B);

                    bBackgroundColor = (rbColorRow5_Quicksand.Template.FindName("Rect", rbColorRow5_Quicksand) as System.Windows.Shapes.Rectangle).Fill;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row5 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row5 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row5 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B);

                    bBackgroundColor = (rbColorRow6_Quicksand.Template.FindName("Rect", rbColorRow6_Quicksand) as System.Windows.Shapes.Rectangle).Fill;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR_Row6 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).R);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG_Row6 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).G);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB_Row6 = Convert.ToByte(((System.Windows.Media.Color)bBackgroundColor.GetValue(System.Windows.Media.SolidColorBrush.ColorProperty)).B);
                }
                else
                {
                    // Every effect other than Starry Night and Quicksand takes its single color
                    // from the m_settings entry at the selected index. Convert.ToByte throws an
                    // OverflowException if a stored channel value lies outside 0 to 255.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);
                }

                // The second chain picks the effect code: Breathing 1, Color Cycle 2, Reactive 3,
                // Wave 4 or 8, Ripple 5, Starry Night 6 and Quicksand 7. A name that matches none
                // of them leaves byteSelectedEffect unchanged. Because matching uses Contains in
                // this order, a translated name that contains the text of an earlier entry takes
                // that earlier branch.
                if (lvEffect.SelectedValue.ToString().Contains(LedApp.MultiLang.getInstance().getLanguageString(LedApp.MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(1);
                    if (rbSpeed_Slow_Breathing.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = BREATH_SLOW;
                    }
                    else if (rbSpeed_Normal_Breathing.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = BREATH_NORMAL;
                    }
                    else if (rbSpeed_Fast_Breathing.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = 5;
                    }
                }
                else if (lvEffect.SelectedValue.ToString().Contains(LedApp.MultiLang.getInstance().getLanguageString(LedApp.MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteLightness = RIPPLE_SLOW;
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(2);
                    if (rbSpeed_Slow_ColorCycle.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = COLOR_CYCLE_SLOW;
                    }
                    else if (rbSpeed_Normal_ColorCycle.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = COLOR_CYCLE_NORMAL;
                    }
                    else if (rbSpeed_Fast_ColorCycle.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = COLOR_CYCLE_FAST;
                    }

                }
                else if (lvEffect.SelectedValue.ToString().Contains(LedApp.MultiLang.getInstance().getLanguageString(LedApp.MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    // The color-pattern toggle chooses between code 8 and code 4. For example,
                    // with the toggle on and the second pattern checked, the entry gets code 8,
                    // byteExt1 32 and byteExt2 1. With the toggle off, it gets code 4 and
                    // strModeLightnessFade "1", and keeps the color taken from m_settings in the
                    // first chain.
                    if (rbColorPattern_Wave.IsChecked == true)
                    {
                        if (rbColorPattern0_Wave.IsChecked == true)
                        {
                            m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = 8; m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteExt1 = 32; m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteExt2 = 0x00;
                        }
                        else if (rbColorPattern1_Wave.IsChecked == true)
                        {
                            m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = 8; m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteExt1 = 32; m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteExt2 = 0x01;
                        }
                        else if (rbColorPattern2_Wave.IsChecked == true)
                        {
                            // The third pattern uses code 4 with both extension bytes at 255 and
                            // strModeLightnessFade "0".
                            m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(4); m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteExt1 = 255;
                            m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteExt2 = 255;
                            m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strModeLightnessFade = "0";
                            // This chain runs after the first, so the white 255,255,255 written
                            // here replaces the m_settings color already stored for this entry.
                            m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorR = 255;
                            m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorG = 255;
                            m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteColorB = 255;
                        }
                    }
                    else
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(4);
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strModeLightnessFade = "1";
                    }
                    // As in the other effects, an unchecked speed group leaves the previous
                    // byteSpeed in place.
                    if (rbSpeed_Slow_Wave.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = WAVE_SLOW;
                    }
                    else if (rbSpeed_Normal_Wave.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = WAVE_NORMAL;
                    }
                    else if (rbSpeed_Fast_Wave.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = WAVE_FAST;
                    }

                    // Only one direction string is written. If no direction radio is checked,
                    // strDirection keeps its earlier value.
                    if (rbDirection_Right_Wave.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strDirection = "00000"; //Right
                    }
                    else if (rbDirection_Left_Wave.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strDirection = "00100"; //Left
                    }
                    else if (rbDirection_Down_Wave.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strDirection = "00010"; //Down
                    }
                    else if (rbDirection_Up_Wave.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strDirection = "00110"; //Up
                    }

                }
                else if (lvEffect.SelectedValue.ToString().Contains(LedApp.MultiLang.getInstance().getLanguageString(LedApp.MainPage.getInstance().m_iLanguageCode, "Ripple")))
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(5);
                    // The random flag is sent as the string "1" or "0", not as a bool, and is
                    // written on every pass so it always reflects the radio state.
                    if (rbRandom_Ripple.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strRandColor = "1";
                    }
                    else
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strRandColor = "0";
                    }
                    if (rbSpeed_Slow_Ripple.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = RIPPLE_SLOW;
                    }
                    else if (rbSpeed_Normal_Ripple.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = RIPPLE_NORMAL;
                    }
                    else if (rbSpeed_Fast_Ripple.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = RIPPLE_FAST;
                    }
                }
                else if (lvEffect.SelectedValue.ToString().Contains(LedApp.MultiLang.getInstance().getLanguageString(LedApp.MainPage.getInstance().m_iLanguageCode, "Reactive")))
                {
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(3);
                    if (rbSpeed_Slow_Reactive.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = REACTIVE_SLOW;
                    }
                    else if (rbSpeed_Normal_Reactive.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = REACTIVE_NORMAL;
                    }
                    else if (rbSpeed_Fast_Reactive.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = REACTIVE_FAST;
                    }
                }
                else if (lvEffect.SelectedValue.ToString().Contains(LedApp.MultiLang.getInstance().getLanguageString(LedApp.MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                {
                    // For Starry Night, this random flag pairs with the first chain: random stars
                    // get strRandColor "1" and a black color, while fixed stars get "0" and the
                    // swatch color. The speed mapping repeats the one used in the first chain, so
                    // both give the same byteSpeed.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(6);
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteExt1 = 130;
                    if (rbStarRandom_StarryNight.IsChecked == true) 
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strRandColor = "1";
                    }
                    else
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strRandColor = "0";
                    }
                    if (rbSpeed_Slow_StarryNight.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = STARRY_NIGHT_SLOW;
                    }
                    else if (rbSpeed_Normal_StarryNight.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = STARRY_NIGHT_NORMAL;
                    }
                    else if (rbSpeed_Fast_StarryNight.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSpeed = STARRY_NIGHT_FAST;
                    }
                }
                else if (lvEffect.SelectedValue.ToString().Contains(LedApp.MultiLang.getInstance().getLanguageString(LedApp.MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                {
                    // Quicksand gets code 7 and a string random flag from rbRandom_Quicksand. Its
                    // speed and six row colors come from the first chain.
                    m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].byteSelectedEffect = Convert.ToByte(7);
                    if (rbRandom_Quicksand.IsChecked == true)
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strRandColor = "1";
                    }
                    else
                    {
                        m_protocolInfo.groupMap.effectModeData[lvEffect.SelectedIndex].strRandColor = "0";
                    }
                }
            }

            // The caller receives the shared field itself, not a copy, so later edits through
            // either reference are visible to both.
            return m_protocolInfo;
        }

        /// <summary>
        /// For each preset checkbox, one key checkbox in the ckKey grid decides its state: [0,0]
        /// for ckAll, [10,7] for ckArrowKeys, [5,7] for ckFnKeys, [0,6] for ckNumbers, [1,6] for
        /// ckQWER and [1,7] for ckWASD. A preset that is checked copies the enabled state of its
        /// key. An unchecked preset is never touched.
        /// </summary>
        private void CheckGamingPreset()
        {
            // The ckAll block sets all six presets at once, but only when ckAll itself is checked.
            // The blocks below run afterwards and can change single presets again.
            if (ckKey[0, 0].IsEnabled == false)
            {
                if (ckAll.IsChecked == true)
                {
                    ckAll.IsEnabled = false;
                    ckArrowKeys.IsEnabled = false;
                    ckFnKeys.IsEnabled = false;
                    ckNumbers.IsEnabled = false;
                    ckQWER.IsEnabled = false;
                    ckWASD.IsEnabled = false;
                }
            }
            else
            {
                if (ckAll.IsChecked == true)
                {
                    ckAll.IsEnabled = true;
                    ckArrowKeys.IsEnabled = true;
                    ckFnKeys.IsEnabled = true;
                    ckNumbers.IsEnabled = true;
                    ckQWER.IsEnabled = true;
                    ckWASD.IsEnabled = true;
                }
            }

            // Because this block runs after the ckAll block, it can undo that block's result. For
            // example, with ckKey[0,0] disabled, ckAll checked, ckArrowKeys checked and
            // ckKey[10,7] enabled, all six presets are first disabled, and then ckArrowKeys is
            // enabled again here.
            if (ckKey[10, 7].IsEnabled == false)
            {
                if (ckArrowKeys.IsChecked == true)
                {
                    ckArrowKeys.IsEnabled = false;
                }
            }
            else
            {
                if (ckArrowKeys.IsChecked == true)
                {
                    ckArrowKeys.IsEnabled = true;
                }
            }

            // The remaining blocks follow the same rule. The preset changes only while it is
            // checked, and its enabled state then equals that of its key.
            if (ckKey[5, 7].IsEnabled == false)
            {
                if (ckFnKeys.IsChecked == true)
                {
                    ckFnKeys.IsEnabled = false;
                }
            }
            else
            {
                if (ckFnKeys.IsChecked == true)
                {
                    ckFnKeys.IsEnabled = true;
                }
            }

            if (ckKey[0, 6].IsEnabled == false)
            {
                if (ckNumbers.IsChecked == true)
                {
                    ckNumbers.IsEnabled = false;
                }
            }
            else
            {
                if (ckNumbers.IsChecked == true)
                {
                    ckNumbers.IsEnabled = true;
                }
            }

            if (ckKey[1, 6].IsEnabled == false)
            {
                if (ckQWER.IsChecked == true)
                {
                    ckQWER.IsEnabled = false;
                }
            }
            else
            {
                if (ckQWER.IsChecked == true)
                {
                    ckQWER.IsEnabled = true;
                }
            }

            if (ckKey[1, 7].IsEnabled == false)
            {
                if (ckWASD.IsChecked == true)
                {
                    ckWASD.IsEnabled = false;
                }
            }
            else
            {
                if (ckWASD.IsChecked == true)
                {
                    ckWASD.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Delegates to the shared Lighting instance obtained through getInstance. Nothing in this
        /// control's own state is reset here.
        /// </summary>
        public void Customize_init()
        {
            LedApp.Lighting.getInstance().LoadDefault();
        }
    }
}
