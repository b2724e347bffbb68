/*
 * Keeps each lighting effect's speed and direction settings in step with its radio buttons. It
 * also repaints the saturation and brightness slider tracks so each one shows the current color up
 * to the thumb. The two handlers work on the same entry of m_settings, the one at
 * lvEffect.SelectedIndex, so the list and m_settings must stay in the same order. Each handler
 * enables BtnSave on every call. GradientSlider finds the effect from the selected item's name
 * through EffectNameToID, builds two fresh brushes and writes them into the rectangle named
 * RectSlider inside each slider's template, reusing the rect member. It paints only the state it
 * reads at that moment, so the tracks stay current only if it is called again after each color or
 * slider change.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Forms;




namespace MousePad_DALLATEC
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {

        #region 速度 - 靜態色

        //分派速度
        private void Duration_Checked(object sender, RoutedEventArgs e)
        {
            // This runs before the selection check, so the save button turns on even when no
            // effect is selected and nothing is written.
            BtnSave.IsEnabled = true;

            // SelectedIndex is -1 when the list has no selection, and indexing m_settings with it
            // would throw, so the handler stops here.
            if (lvEffect.SelectedIndex == -1) return;
            //呼吸燈效果
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.BREATHING)
            {
                // The same pattern repeats for every effect below. That effect's own speed buttons
                // pick a column of Define.SPEED: slow takes column 2, medium column 1 and anything
                // else column 0, while the row is the stored effect ID. IsChecked is a nullable
                // bool, so "== true" treats a null state as unchecked, and that case falls to
                // column 0. The sender is never read, so any button of the group gives the same
                // result from the group's current state.
                if (RBtnSpeedSlow_Breathing.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 2];
                else if (RBtnSpeedMedium_Breathing.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 1];
                else
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 0];
                // Returning after a match means at most one effect block writes iSpeed per call.
                return;
            }
            //色彩循環效果
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.COLOR_CYCLE)
            {
                // Color cycle reads only its own three buttons; buttons on the other effects'
                // panels have no influence here, whatever their state.
                if (RBtnSpeedSlow_ColorCycle.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 2];
                else if (RBtnSpeedMedium_ColorCycle.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 1];
                else
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 0];
                return;
            }
            //波浪效果
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.WAVE)
            {
                // Wave speed is stored in iSpeed, apart from the direction bit that
                // Direction_Checked packs into iLightPattern.
                if (RBtnSpeedSlow_Wave.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 2];
                else if (RBtnSpeedMedium_Wave.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 1];
                else
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 0];
                return;
            }
            //水波效果
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.WAVE_PLANE)
            {
                // Wave plane gets a speed here but has no branch in GradientSlider, so its sliders
                // are never repainted by that method.
                if (RBtnSpeedSlow_WavePlane.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 2];
                else if (RBtnSpeedMedium_WavePlane.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 1];
                else
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 0];
                return;
            }
            //流星效果
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.COMET)
            {
                // Comet follows the same three-way choice; its direction code lives separately in
                // iLightPattern.
                if (RBtnSpeedSlow_Comet.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 2];
                else if (RBtnSpeedMedium_Comet.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 1];
                else
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 0];
                return;
            }
            //荧光悠悠效果
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.GLOWING_YOYO)
            {
                // Glowing yoyo uses the same slow, medium, otherwise mapping against its own row
                // of Define.SPEED.
                if (RBtnSpeedSlow_GlowingYoyo.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 2];
                else if (RBtnSpeedMedium_GlowingYoyo.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 1];
                else
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 0];
                return;
            }
            //十字交叉效果
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.CROSS)
            {
                // Cross has speed buttons but no block in Direction_Checked, so these handlers
                // only ever set its iSpeed.
                if (RBtnSpeedSlow_Cross.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 2];
                else if (RBtnSpeedMedium_Cross.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 1];
                else
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 0];
                return;
            }
            //星夜
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.STARRYNIGHT)
            {
                // Starry night is the last case. Any effect not listed in this method, such as
                // STATIC, leaves iSpeed as it was, although BtnSave has already been enabled.
                if (RBtnSpeedSlow_StarryNight.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 2];
                else if (RBtnSpeedMedium_StarryNight.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 1];
                else
                    m_settings[lvEffect.SelectedIndex].iSpeed = Define.SPEED[m_settings[lvEffect.SelectedIndex].iWhichEffect, 0];
                return;
            }
        }
        
        /// <summary>
        /// Paints the saturation and brightness slider tracks of the selected effect. Each gradient
        /// ends in a hard edge just past the slider's value: the saturation track runs from white
        /// to the effect's RGB color, the brightness track from black to that color, and past the
        /// edge both are flat dark grey. Effects without a branch here, COLOR_CYCLE and WAVE_PLANE
        /// among them, get nothing repainted.
        /// </summary>
        public void GradientSlider()
        {

            // The effect is found from the selected item's text, not from m_settings. ToString is
            // called on SelectedValue directly, so a selection must exist before this runs.
            int iWhichEffect = EffectNameToID(lvEffect.SelectedValue.ToString());
            // Both steps are assigned in every branch below before they are read.
            double step_Saturation, step_Brightness;

            // New brushes on every call mean gradient stops never pile up from earlier calls, and
            // each brush replaces whatever Fill its rectangle held.
            LinearGradientBrush brush_Saturation = new LinearGradientBrush();
            LinearGradientBrush brush_Brightness = new LinearGradientBrush();
            // With the default relative mapping, (0,0) to (1,1) runs the gradient corner to corner
            // across the rectangle's bounding box, and stop offsets are fractions of that span.
            brush_Saturation.StartPoint = new System.Windows.Point(0, 0);
            brush_Saturation.EndPoint = new System.Windows.Point(1, 1);
            brush_Brightness.StartPoint = new System.Windows.Point(0, 0);
            brush_Brightness.EndPoint = new System.Windows.Point(1, 1);

            #region 靜態色
            // Each branch below repeats this code with that effect's own sliders and R, G, B
            // inputs, so keeping the seven blocks alike means editing all of them together.
            if (iWhichEffect == (int)Define.EFFECT_TYPES.STATIC)
            {
                //亮度修正
                if (slider_Saturation_Static.Value >= 0 && slider_Saturation_Static.Value < 0.35)
                    step_Saturation = 0.07;
                else if (slider_Saturation_Static.Value >= 0.35 && slider_Saturation_Static.Value < 0.65)
                    step_Saturation = 0.03;
                else
                    step_Saturation = 0;

                // The step pushes the color edge right of the slider value, and more so for low
                // values. For example, 0.2 lies in [0, 0.35) and gets 0.07, so the edge sits at
                // 0.27; 0.5 gets 0.03 and sits at 0.53; 0.8 gets 0 and stays at 0.8. Values below
                // 0 fail both tests and get 0, and the saturation step above uses the same bands.
                if (slider_Brightness_Static.Value >= 0 && slider_Brightness_Static.Value < 0.35)
                    step_Brightness = 0.07;
                else if (slider_Brightness_Static.Value >= 0.35 && slider_Brightness_Static.Value < 0.65)
                    step_Brightness = 0.03;
                else
                    step_Brightness = 0;

                // The white stop at the left end makes the saturation track fade from white at
                // offset 0 to the full color at the edge.
                brush_Saturation.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
                // Convert.ToByte throws OverflowException when a channel value is outside 0 to
                // 255, which stops the method before this track's Fill is set.
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_Saturation_Static.Value + step_Saturation));
                // This grey stop has the same offset as the color stop, so the gradient jumps
                // straight from the color to grey instead of blending, marking the slider's
                // position.
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Static.Value + step_Saturation));
                // Grey again at offset 1 keeps everything right of the edge flat grey; when the
                // edge offset reaches 1 or more, the grey part shrinks to nothing.
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                // FindName searches the slider's applied template for the element named
                // RectSlider. If the template is not applied yet, or the element is not a
                // Rectangle, rect is null and the next line throws.
                rect = slider_Saturation_Static.Template.FindName("RectSlider", slider_Saturation_Static) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Saturation;

                // The brightness track uses black at 0 in place of white, so it fades from dark to
                // the color; the rest mirrors the saturation track.
                brush_Brightness.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Static.getValue()), Convert.ToByte(ucColorG_Static.getValue()), Convert.ToByte(ucColorB_Static.getValue())), slider_Brightness_Static.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_Static.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brightness_Static.Template.FindName("RectSlider", slider_Brightness_Static) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Brightness;
            }
            #region 呼吸燈效果
            else if (iWhichEffect == (int)Define.EFFECT_TYPES.BREATHING)
            {
                //亮度修正
                if (slider_Saturation_Breathing.Value >= 0 && slider_Saturation_Breathing.Value < 0.35)
                    step_Saturation = 0.07;
                else if (slider_Saturation_Breathing.Value >= 0.35 && slider_Saturation_Breathing.Value < 0.65)
                    step_Saturation = 0.03;
                else
                    step_Saturation = 0;

                // Breathing brightness uses the same bands: a value of 0.1 gets 0.07, so its color
                // edge lands at 0.17.
                if (slider_Brightness_Breathing.Value >= 0 && slider_Brightness_Breathing.Value < 0.35)
                    step_Brightness = 0.07;
                else if (slider_Brightness_Breathing.Value >= 0.35 && slider_Brightness_Breathing.Value < 0.65)
                    step_Brightness = 0.03;
                else
                    step_Brightness = 0;

                // Breathing builds its own white-to-color saturation track from the breathing
                // color inputs, independent of the static ones.
                brush_Saturation.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Saturation_Breathing.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Breathing.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Breathing.Template.FindName("RectSlider", slider_Saturation_Breathing) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Saturation;

                brush_Brightness.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Breathing.getValue()), Convert.ToByte(ucColorG_Breathing.getValue()), Convert.ToByte(ucColorB_Breathing.getValue())), slider_Brightness_Breathing.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_Breathing.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                // rect is overwritten for every track, so when a branch runs it ends up referring
                // to that effect's brightness track.
                rect = slider_Brightness_Breathing.Template.FindName("RectSlider", slider_Brightness_Breathing) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Brightness;
            }
            else if (iWhichEffect == (int)Define.EFFECT_TYPES.WAVE)
            {
                //亮度修正
                if (slider_Saturation_Wave.Value >= 0 && slider_Saturation_Wave.Value < 0.35)
                    step_Saturation = 0.07;
                else if (slider_Saturation_Wave.Value >= 0.35 && slider_Saturation_Wave.Value < 0.65)
                    step_Saturation = 0.03;
                else
                    step_Saturation = 0;

                // At the band edges, exactly 0.35 falls in the middle band and gets 0.03, while
                // exactly 0.65 falls to the last band and gets 0.
                if (slider_Brightness_Wave.Value >= 0 && slider_Brightness_Wave.Value < 0.35)
                    step_Brightness = 0.07;
                else if (slider_Brightness_Wave.Value >= 0.35 && slider_Brightness_Wave.Value < 0.65)
                    step_Brightness = 0.03;
                else
                    step_Brightness = 0;

                // The wave tracks take their color from the wave R, G, B inputs; direction plays
                // no part in the gradient.
                brush_Saturation.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Saturation_Wave.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Wave.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Wave.Template.FindName("RectSlider", slider_Saturation_Wave) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Saturation;

                brush_Brightness.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())), slider_Brightness_Wave.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_Wave.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brightness_Wave.Template.FindName("RectSlider", slider_Brightness_Wave) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Brightness;
            }
            else if (iWhichEffect == (int)Define.EFFECT_TYPES.GLOWING_YOYO)
            {
                //亮度修正
                if (slider_Saturation_GlowingYoyo.Value >= 0 && slider_Saturation_GlowingYoyo.Value < 0.35)
                    step_Saturation = 0.07;
                else if (slider_Saturation_GlowingYoyo.Value >= 0.35 && slider_Saturation_GlowingYoyo.Value < 0.65)
                    step_Saturation = 0.03;
                else
                    step_Saturation = 0;

                // Here GLOWING_YOYO is tested before COMET, unlike the order in Duration_Checked;
                // in either chain only the first matching branch runs.
                if (slider_Brightness_GlowingYoyo.Value >= 0 && slider_Brightness_GlowingYoyo.Value < 0.35)
                    step_Brightness = 0.07;
                else if (slider_Brightness_GlowingYoyo.Value >= 0.35 && slider_Brightness_GlowingYoyo.Value < 0.65)
                    step_Brightness = 0.03;
                else
                    step_Brightness = 0;

                brush_Saturation.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_GlowingYoyo.getValue()), Convert.ToByte(ucColorG_GlowingYoyo.getValue()), Convert.ToByte(ucColorB_GlowingYoyo.getValue())), slider_Saturation_GlowingYoyo.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_GlowingYoyo.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_GlowingYoyo.Template.FindName("RectSlider", slider_Saturation_GlowingYoyo) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Saturation;

                brush_Brightness.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_GlowingYoyo.getValue()), Convert.ToByte(ucColorG_GlowingYoyo.getValue()), Convert.ToByte(ucColorB_GlowingYoyo.getValue())), slider_Brightness_GlowingYoyo.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_GlowingYoyo.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brightness_GlowingYoyo.Template.FindName("RectSlider", slider_Brightness_GlowingYoyo) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Brightness;
            }
            else if (iWhichEffect == (int)Define.EFFECT_TYPES.COMET)
            {
                //亮度修正
                if (slider_Saturation_Comet.Value >= 0 && slider_Saturation_Comet.Value < 0.35)
                    step_Saturation = 0.07;
                else if (slider_Saturation_Comet.Value >= 0.35 && slider_Saturation_Comet.Value < 0.65)
                    step_Saturation = 0.03;
                else
                    step_Saturation = 0;

                // Comet brightness bands follow the same three thresholds as every other effect.
                if (slider_Brightness_Comet.Value >= 0 && slider_Brightness_Comet.Value < 0.35)
                    step_Brightness = 0.07;
                else if (slider_Brightness_Comet.Value >= 0.35 && slider_Brightness_Comet.Value < 0.65)
                    step_Brightness = 0.03;
                else
                    step_Brightness = 0;

                // The comet saturation track uses the comet color inputs, with the same hard edge
                // at value plus step.
                brush_Saturation.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Saturation_Comet.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Comet.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Comet.Template.FindName("RectSlider", slider_Saturation_Comet) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Saturation;

                brush_Brightness.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Comet.getValue()), Convert.ToByte(ucColorG_Comet.getValue()), Convert.ToByte(ucColorB_Comet.getValue())), slider_Brightness_Comet.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_Comet.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brightness_Comet.Template.FindName("RectSlider", slider_Brightness_Comet) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Brightness;
            }
            else if (iWhichEffect == (int)Define.EFFECT_TYPES.CROSS)
            {
                //亮度修正
                if (slider_Saturation_Cross.Value >= 0 && slider_Saturation_Cross.Value < 0.35)
                    step_Saturation = 0.07;
                else if (slider_Saturation_Cross.Value >= 0.35 && slider_Saturation_Cross.Value < 0.65)
                    step_Saturation = 0.03;
                else
                    step_Saturation = 0;

                // The cross branch picks its steps from the cross sliders only.
                if (slider_Brightness_Cross.Value >= 0 && slider_Brightness_Cross.Value < 0.35)
                    step_Brightness = 0.07;
                else if (slider_Brightness_Cross.Value >= 0.35 && slider_Brightness_Cross.Value < 0.65)
                    step_Brightness = 0.03;
                else
                    step_Brightness = 0;

                // The cross saturation track follows the same white, color, grey, grey layout of
                // four stops.
                brush_Saturation.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Cross.getValue()), Convert.ToByte(ucColorG_Cross.getValue()), Convert.ToByte(ucColorB_Cross.getValue())), slider_Saturation_Cross.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_Cross.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_Cross.Template.FindName("RectSlider", slider_Saturation_Cross) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Saturation;

                brush_Brightness.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_Cross.getValue()), Convert.ToByte(ucColorG_Cross.getValue()), Convert.ToByte(ucColorB_Cross.getValue())), slider_Brightness_Cross.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_Cross.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brightness_Cross.Template.FindName("RectSlider", slider_Brightness_Cross) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Brightness;
            }
            else if (iWhichEffect == (int)Define.EFFECT_TYPES.STARRYNIGHT)
            {
                //亮度修正
                if (slider_Saturation_StarryNight.Value >= 0 && slider_Saturation_StarryNight.Value < 0.35)
                    step_Saturation = 0.07;
                else if (slider_Saturation_StarryNight.Value >= 0.35 && slider_Saturation_StarryNight.Value < 0.65)
                    step_Saturation = 0.03;
                else
                    step_Saturation = 0;

                // Starry night is the last branch; if the effect ID matches none of the seven, the
                // method ends without repainting.
                if (slider_Brightness_StarryNight.Value >= 0 && slider_Brightness_StarryNight.Value < 0.35)
                    step_Brightness = 0.07;
                else if (slider_Brightness_StarryNight.Value >= 0.35 && slider_Brightness_StarryNight.Value < 0.65)
                    step_Brightness = 0.03;
                else
                    step_Brightness = 0;

                // The starry night color comes from its own R, G, B inputs, converted to bytes
                // with the same 0 to 255 limit.
                brush_Saturation.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.White, 0.0));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Saturation_StarryNight.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Saturation_StarryNight.Value + step_Saturation));
                brush_Saturation.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Saturation_StarryNight.Template.FindName("RectSlider", slider_Saturation_StarryNight) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Saturation;

                brush_Brightness.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 0.0));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(Convert.ToByte(ucColorR_StarryNight.getValue()), Convert.ToByte(ucColorG_StarryNight.getValue()), Convert.ToByte(ucColorB_StarryNight.getValue())), slider_Brightness_StarryNight.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), slider_Brightness_StarryNight.Value + step_Brightness));
                brush_Brightness.GradientStops.Add(new GradientStop(global::System.Windows.Media.Color.FromRgb(60, 60, 60), 1));
                rect = slider_Brightness_StarryNight.Template.FindName("RectSlider", slider_Brightness_StarryNight) as global::System.Windows.Shapes.Rectangle;
                rect.Fill = brush_Brightness;
            }
            #endregion
            #endregion
        }
        #endregion

        #region 光圈方向 - 波浪色/流星色/水波色/繽紛傳遞色
        //分派方向
        private void Direction_Checked(object sender, RoutedEventArgs e)
        {
            // Like the speed handler, this marks the settings as changed even when the current
            // effect has no direction.
            BtnSave.IsEnabled = true;

            // The same guard against a missing selection keeps m_settings from being indexed with
            // -1.
            if (lvEffect.SelectedIndex == -1) return;
            //波浪效果
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.WAVE)
            {
                // Integer division keeps the part of iLightPattern above the low four bits, and
                // only 0 or 1 is put back below them. For example, 35 / 16 = 2, so clockwise
                // stores 32 and the other choice stores 33, and the 3 that sat in the low bits is
                // dropped.
                int iSpeed = m_settings[lvEffect.SelectedIndex].iLightPattern / 16;
                if (RBtnClockwise_Wave.IsChecked == true)  //右L左R
                    m_settings[lvEffect.SelectedIndex].iLightPattern = iSpeed * 16;
                else
                    m_settings[lvEffect.SelectedIndex].iLightPattern = iSpeed * 16 + 1;
                return;
            }
            //水波效果
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.WAVE_PLANE)
            {
                // Wave plane overwrites the whole iLightPattern with a code: 1 for down, 2 for
                // left, 3 for right, and 0 when none of those three is checked.
                if (RBtnDown_WavePlane.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iLightPattern = 1;
                else if (RBtnLeft_WavePlane.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iLightPattern = 2;
                else if (RBtnRight_WavePlane.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iLightPattern = 3;
                else
                    m_settings[lvEffect.SelectedIndex].iLightPattern = 0;
                return;
            }
            //流星效果
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.COMET)
            {
                // Comet stores 0 for clockwise and 2 for bidirectional; any other state stores 1,
                // so its fallback is 1 rather than 0.
                if (RBtnClockwise_Comet.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iLightPattern = 0;
                else if (RBtnBidirectional_Comet.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iLightPattern = 2;
                else
                    m_settings[lvEffect.SelectedIndex].iLightPattern = 1;
                return;
            }
            //荧光悠悠效果
            if (m_settings[lvEffect.SelectedIndex].iWhichEffect == (int)Define.EFFECT_TYPES.GLOWING_YOYO)
            {
                // Glowing yoyo has two states: 0 when clockwise is checked, otherwise 1.
                if (RBtnClockwise_GlowingYoyo.IsChecked == true)
                    m_settings[lvEffect.SelectedIndex].iLightPattern = 0;
                else
                    m_settings[lvEffect.SelectedIndex].iLightPattern = 1;
                // Any other effect, for example BREATHING, CROSS or STARRYNIGHT, reaches the final
                // return and leaves iLightPattern unchanged.
                return;
            }
            else
                return;
        }
        #endregion
    }
}
