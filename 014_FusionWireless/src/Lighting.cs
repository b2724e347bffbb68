/*
 * Runs the lighting-settings panel, where a combo box picks one of five effects and shows that
 * effect's canvas. The Static and Breathing canvases let the user edit a colour through a colour
 * picker, saturation and brightness sliders, preset buttons and R/G/B number boxes, all kept in
 * step with H/S/L readouts. Colour state lives in the controls, while m_effectInfo holds the last
 * values read from or written to the device through Protocol. Showing the panel reloads the stored
 * settings, Default fills in profile-based values, and Save sends the selected effect, calls
 * SaveEffect and reads the result back. SetHSLParamsFromRGB, SetRGBParamsFromHSL and
 * GradientSlider act on whichever panel cbEffect.SelectedIndex names, so the selection must be set
 * before they run, and flags (slider mouse-down, picker-in-use, bDoNotTriggerTextChange) keep
 * updates made in code from being treated as user edits.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace FusionWireless
{ 
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Win32 OutputDebugString sends the text to an attached debugger or debug viewer; every
        /// catch block in this class logs through it with a bracketed tag prefix instead of showing
        /// an error to the user.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Scratch reference used by GradientSlider: it is pointed at each slider template's
        /// RectSlider element in turn just before that element's Fill is set, so the Rectangle
        /// created here is replaced on first use.
        /// </summary>
        private Rectangle rect = new Rectangle();

        /// <summary>
        /// Effect names in combo-box order; CreateEffectList passes each one to MultiLang as a
        /// lookup key, so position i here must match the _lv_Effect_Index constants below (Off = 0
        /// through Music = 4).
        /// </summary>
        public static string[] EFFECT = { "Off", "Static", "Breathing", "Color Cycle" , "Music" };

        /// <summary>
        /// These four flags are set on left-button press and cleared on release of the matching
        /// slider. The ValueChanged handlers recompute RGB only while their flag is true, so Value
        /// assignments made in code, as in SetHSLParamsFromRGB or the preset buttons, do not loop
        /// back into the colour boxes.
        /// </summary>
        private bool m_sliderS_LMouseDown_Static = false;
        private bool m_sliderB_LMouseDown_Static = false;
        private bool m_sliderS_LMouseDown_Breathing = false;
        private bool m_sliderB_LMouseDown_Breathing = false;
        /// <summary>
        /// True only while a picker mouse handler is writing RGB values; the matching TextChanged
        /// handler then returns right after redrawing the gradients and skips its negative-value
        /// and range checks for values the picker itself produced.
        /// </summary>
        private bool m_bUsingStaticColorPicker = false;
        private bool m_bUsingBreathingColorPicker = false;
        /// <summary>
        /// Last Static RGB that passed the range check in StaticColorNumUpDown_TextChanged; a
        /// negative or out-of-range entry is replaced by these. Until a value has been accepted
        /// they are 0, 0, 0, so a first rejected entry reverts to black.
        /// </summary>
        private int m_iLastStaticColorR = 0;
        private int m_iLastStaticColorG = 0;
        private int m_iLastStaticColorB = 0;
        /// <summary>
        /// Breathing counterpart of the last accepted Static colour, kept by
        /// BreathingColorNumUpDown_TextChanged in the same way.
        /// </summary>
        private int m_iLastBreathingColorR = 0;
        private int m_iLastBreathingColorG = 0;
        private int m_iLastBreathingColorB = 0;
     
        /// <summary>
        /// Effect and colour last fetched from Protocol.GetEffectInfo, or overwritten by
        /// LoadDefaultUI. Effect_SelectionChanged copies its iColorR/G/B into the Static or
        /// Breathing boxes, so it must be up to date before cbEffect.SelectedIndex changes.
        /// </summary>
        private EffectInfo m_effectInfo = new EffectInfo();
        /// <summary>
        /// Public flag set to true by the preset colour buttons and set back to false whenever a
        /// Static or Breathing slider value changes.
        /// </summary>
        public bool m_bColorPicker = false;
        
        /// <summary>
        /// Combo-box positions of the effects, matching EFFECT. They equal the Protocol effect code
        /// only for Off, Static and Breathing; Color Cycle (3) and Music (4) are sent and read back
        /// as 4 and 6, as SetEffect and LoadEffectSettings show.
        /// </summary>
        private const int _lv_Effect_Index_Off        = 0;
        private const int _lv_Effect_Index_Static     = 1;
        private const int _lv_Effect_Index_Breathing  = 2;
        private const int _lv_Effect_Index_ColorCycle = 3;
        private const int _lv_Effect_Index_Music = 4;

        /// <summary>
        /// Single shared instance, built when the type is first used; the constructor is private,
        /// so every caller reaches the panel through getInstance and works on the same controls and
        /// state.
        /// </summary>
        private static Lighting m_instance = new Lighting();

        public static Lighting getInstance()
        {
            return m_instance;
        }

        /// <summary>
        /// Because this runs from the static field initialiser, any exception is caught and logged
        /// here, which leaves a partly set up control instead of a failed type initialisation.
        /// </summary>
        private Lighting()
        {
            try
            {
                // InitializeComponent creates the named controls, so it must come before the
                // handler wiring and CreateColorNumUpDown, which touch those controls.
                InitializeComponent();

                // The visibility handler rereads the device each time the panel is shown.
                this.IsVisibleChanged += Lighting_IsVisibleChanged;

                // Hooks the R/G/B boxes of both colour panels to their validation handlers.
                CreateColorNumUpDown();

                // Save starts disabled; it is enabled by any edit (selection change, colour box
                // text change, picker use, Default) and disabled again after a successful save or
                // a reload.
                BtnSave.IsEnabled= false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[FusionWireless][Lighting] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Raised on both show and hide; only the change to visible (NewValue true) rereads the
        /// device, so reopening the panel drops unsaved edits from the previous visit and shows the
        /// stored settings.
        /// </summary>
        private void Lighting_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((System.Boolean)e.NewValue == true)
                {
                    LoadEffectSettings();

                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[FusionWireless][Lighting_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Relabels the five Brightness labels and the Default and Save buttons in the language
        /// MainPage.LANGUAGE_CODE names; the effect names are rebuilt separately by
        /// CreateEffectList.
        /// </summary>
        public void LoadMultiLanguages()
        {
            this.LblBrightness_Off.Content              = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            this.LblBrightness_Static.Content           = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            this.LblBrightness_Breathing.Content        = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            this.LblBrightness_ColorCycle.Content       = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            this.LblBrightness_Music.Content            = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");

            this.BtnDefault.Content                     = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Default");
            this.BtnSave.Content                        = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Save");
        }
       
        /// <summary>
        /// Builds translated combo items for the given language code in EFFECT order, so item i
        /// keeps matching the _lv_Effect_Index constants whatever the language.
        /// </summary>
        public void CreateEffectList(int iMultiLangCode)
        {
            //Create LV display
            List<string> mylist = new List<string>();

            for (int i = 0; i < Lighting.EFFECT.Length; i++)
            {
                mylist.Add(MultiLang.getInstance().getLanguageString(iMultiLangCode, EFFECT[i]));
            }

            // A new list is assigned as ItemsSource so the combo shows the new strings.
            this.cbEffect.ItemsSource = mylist;
        }

        /// <summary>
        /// Labels the three R/G/B boxes of each panel and hooks one shared TextChanged handler per
        /// panel, so a change in any channel box reruns that panel's gradient redraw and
        /// validation.
        /// </summary>
        private void CreateColorNumUpDown()
        {
            this.ucColorR_Static.setColorName("R");
            this.ucColorG_Static.setColorName("G");
            this.ucColorB_Static.setColorName("B");

            this.ucColorR_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;
            this.ucColorG_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;
            this.ucColorB_Static.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;

            this.ucColorR_Breathing.setColorName("R");
            this.ucColorG_Breathing.setColorName("G");
            this.ucColorB_Breathing.setColorName("B");

            this.ucColorR_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
            this.ucColorG_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
            this.ucColorB_Breathing.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
        }

        /// <summary>
        /// Handles Default and Save. Default only fills in the controls and enables Save, so
        /// nothing reaches the device until the user saves. If SetEffect throws, it rethrows to
        /// here, the exception is logged, and the line that disables Save is skipped, so Save stays
        /// enabled for another try.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == this.BtnDefault)
                {
                    lock (new object())
                    {
                        LoadDefaultUI();
                    }

                    // The defaults differ from what is stored, so they count as an unsaved change.
                    BtnSave.IsEnabled = true;
                }
                else if (sender == this.BtnSave)
                {
                    lock (new object())
                    {
                       SetEffect();
                    }

                    // Reached only when SetEffect returned normally.
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[FusionWireless][Lighting][Button_Click] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Preset handler for the Red, Green and Blue buttons of the Static and Breathing panels.
        /// Each branch writes the pure colour into R/G/B, hue 0, 120 or 240 with saturation 1 and
        /// lightness 0.5 into H/S/L, moves both sliders, refreshes the HSL readouts, redraws the
        /// gradients and then sets the picker and saturation slider state. Example for Red: 255,0,0
        /// is neither white nor black and its channels differ, so the saturation slider, picker and
        /// picker circle all end up enabled.
        /// </summary>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            this.m_bColorPicker = true;

            if (sender == this.BtnStaticRed)
            {
                // The R box flag is raised while the channels are written one by one, so
                // StaticColorNumUpDown_TextChanged does not revert an intermediate mix such as
                // 255,255,0 (after the R write when switching from green) that falls outside its
                // accepted region.
                this.ucColorR_Static.bDoNotTriggerTextChange = true;

                this.ucColorR_Static.setValue(255);
                this.ucColorG_Static.setValue(0);
                this.ucColorB_Static.setValue(0);

                this.ucColorH_Static.setValue(0);
                this.ucColorS_Static.setValue(1);
                this.ucColorL_Static.setValue(0.5);

                // These assignments happen with the slider mouse-down flags false, so the
                // ValueChanged handlers do not recompute RGB from them.
                this.slider_S_Static.Value = 1;
                this.slider_B_Static.Value = 0.5;

                // The converted colour feeds SetHSLParamsFromRGB, which updates the H/S/L
                // readouts, sliders, hue text and colour wheel of whichever panel cbEffect
                // currently selects.
                ColorElements colorElements = this.ucColorPicker_Static.HSLtoRGB(1, 0.5);

                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                // Any redraw triggered by the R/G/B writes ran before the sliders moved, so the
                // tracks are painted again with the final slider positions.
                this.GradientSlider();

                // White (all 255) and black (all 0) leave no saturation to adjust, so the
                // saturation slider and picker are disabled and the circle hidden; otherwise a
                // grey (all channels equal) still disables the picker and hides its circle but
                // keeps saturation adjustable.
                if ((this.ucColorR_Static.getValue() == 255 && this.ucColorG_Static.getValue() == 255 && this.ucColorB_Static.getValue() == 255) || (this.ucColorR_Static.getValue() == 0 && this.ucColorG_Static.getValue() == 0 && this.ucColorB_Static.getValue() == 0))
                {
                    this.slider_S_Static.IsEnabled = false;

                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.slider_S_Static.IsEnabled = true;

                    if (this.ucColorR_Static.getValue() == this.ucColorG_Static.getValue() && this.ucColorG_Static.getValue() == this.ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                // Lowered only after every write, so later text changes are range-checked again.
                this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (sender == this.BtnStaticGreen)
            {
                // Same sequence as the Red branch, with 0,255,0 and hue 120.
                this.ucColorR_Static.bDoNotTriggerTextChange = true;

                this.ucColorR_Static.setValue(0);
                this.ucColorG_Static.setValue(255);
                this.ucColorB_Static.setValue(0);

                this.ucColorH_Static.setValue(120);
                this.ucColorS_Static.setValue(1);
                this.ucColorL_Static.setValue(0.5);

                this.slider_S_Static.Value = 1;
                this.slider_B_Static.Value = 0.5;

                ColorElements colorElements = this.ucColorPicker_Static.HSLtoRGB(1, 0.5);

                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                this.GradientSlider();

                if ((this.ucColorR_Static.getValue() == 255 && this.ucColorG_Static.getValue() == 255 && this.ucColorB_Static.getValue() == 255) || (this.ucColorR_Static.getValue() == 0 && this.ucColorG_Static.getValue() == 0 && this.ucColorB_Static.getValue() == 0))
                {
                    this.slider_S_Static.IsEnabled = false;

                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.slider_S_Static.IsEnabled = true;

                    if (this.ucColorR_Static.getValue() == this.ucColorG_Static.getValue() && this.ucColorG_Static.getValue() == this.ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (sender == this.BtnStaticBlue)
            {
                // Same sequence as the Red branch, with 0,0,255 and hue 240.
                this.ucColorR_Static.bDoNotTriggerTextChange = true;

                this.ucColorR_Static.setValue(0);
                this.ucColorG_Static.setValue(0);
                this.ucColorB_Static.setValue(255);

                this.ucColorH_Static.setValue(240);
                this.ucColorS_Static.setValue(1);
                this.ucColorL_Static.setValue(0.5);

                this.slider_S_Static.Value = 1;
                this.slider_B_Static.Value = 0.5;

                ColorElements colorElements = this.ucColorPicker_Static.HSLtoRGB(1, 0.5);

                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                this.GradientSlider();

                if ((this.ucColorR_Static.getValue() == 255 && this.ucColorG_Static.getValue() == 255 && this.ucColorB_Static.getValue() == 255) || (this.ucColorR_Static.getValue() == 0 && this.ucColorG_Static.getValue() == 0 && this.ucColorB_Static.getValue() == 0))
                {
                    this.slider_S_Static.IsEnabled = false;

                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.slider_S_Static.IsEnabled = true;

                    if (this.ucColorR_Static.getValue() == this.ucColorG_Static.getValue() && this.ucColorG_Static.getValue() == this.ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            else if (sender == this.BtnBreathingRed)
            {
                // Same steps as the Static presets, applied to the Breathing panel's boxes,
                // sliders, picker and R box flag; see the Static Red branch for the reason behind
                // each step.
                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;

                this.ucColorR_Breathing.setValue(255);
                this.ucColorG_Breathing.setValue(0);
                this.ucColorB_Breathing.setValue(0);

                this.ucColorH_Breathing.setValue(0);
                this.ucColorS_Breathing.setValue(1);
                this.ucColorL_Breathing.setValue(0.5);

                this.slider_S_Breathing.Value = 1;
                this.slider_B_Breathing.Value = 0.5;

                ColorElements colorElements = this.ucColorPicker_Breathing.HSLtoRGB(1, 0.5);

                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                this.GradientSlider();

                if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255) || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_S_Breathing.IsEnabled = false;

                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.slider_S_Breathing.IsEnabled = true;

                    if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if (sender == this.BtnBreathingGreen)
            {
                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;

                this.ucColorR_Breathing.setValue(0);
                this.ucColorG_Breathing.setValue(255);
                this.ucColorB_Breathing.setValue(0);

                this.ucColorH_Breathing.setValue(120);
                this.ucColorS_Breathing.setValue(1);
                this.ucColorL_Breathing.setValue(0.5);

                this.slider_S_Breathing.Value = 1;
                this.slider_B_Breathing.Value = 0.5;

                ColorElements colorElements = this.ucColorPicker_Breathing.HSLtoRGB(1, 0.5);

                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                this.GradientSlider();

                if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255) || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_S_Breathing.IsEnabled = false;

                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.slider_S_Breathing.IsEnabled = true;

                    if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            else if (sender == this.BtnBreathingBlue)
            {
                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;

                this.ucColorR_Breathing.setValue(0);
                this.ucColorG_Breathing.setValue(0);
                this.ucColorB_Breathing.setValue(255);

                this.ucColorH_Breathing.setValue(240);
                this.ucColorS_Breathing.setValue(1);
                this.ucColorL_Breathing.setValue(0.5);

                this.slider_S_Breathing.Value = 1;
                this.slider_B_Breathing.Value = 0.5;

                ColorElements colorElements = this.ucColorPicker_Breathing.HSLtoRGB(1, 0.5);

                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                this.GradientSlider();

                if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255) || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_S_Breathing.IsEnabled = false;

                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.slider_S_Breathing.IsEnabled = true;

                    if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
        }

        /// <summary>
        /// Shows only the canvas for the chosen effect. Off, Color Cycle and Music get their
        /// picker, sliders and preset buttons disabled and dimmed to 0.3 opacity, since those
        /// effects take no colour here; Static and Breathing load m_effectInfo's colour into their
        /// controls. LoadDefaultUI also calls this directly with null arguments, which works
        /// because neither parameter is read.
        /// </summary>
        private void Effect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any selection change, including one made by LoadEffectSettings or SetSyncEffect,
            // enables Save; LoadEffectSettings disables it again afterwards.
            BtnSave.IsEnabled = true;

            // All five canvases are hidden first so exactly one is visible after the branch below.
            this.CvOff.Visibility = System.Windows.Visibility.Collapsed;
            this.CvStatic.Visibility = System.Windows.Visibility.Collapsed;
            this.CvBreathing.Visibility = System.Windows.Visibility.Collapsed;
            this.CvColorCycle.Visibility = System.Windows.Visibility.Collapsed;
            this.CvMusic.Visibility = System.Windows.Visibility.Collapsed;
            
            // The dimmed controls are rebuilt on every selection, so they stay disabled even if
            // something enabled them earlier.
            if (this.cbEffect.SelectedIndex == 0)
            {
                this.ucColorPicker_Off.IsEnabled = false;
                this.ucColorPicker_Off.CircleRGB.Opacity = 0.3;

                this.slider_S_Off.IsEnabled = false;
                this.slider_B_Off.IsEnabled = false;

                this.BtnOffRed.IsEnabled = false;
                this.BtnOffRed.Opacity = 0.3;

                this.BtnOffGreen.IsEnabled = false;
                this.BtnOffGreen.Opacity = 0.3;

                this.BtnOffBlue.IsEnabled = false;
                this.BtnOffBlue.Opacity = 0.3;

                this.CvOff.Visibility = System.Windows.Visibility.Visible;
            }
            else if (this.cbEffect.SelectedIndex == 1)
            {
                // SelectedIndex is already 1 here, so SetHSLParamsFromRGB updates the Static
                // panel's HSL readouts, sliders and hue wheel before the RGB boxes are filled.
                this.SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                // The R box flag keeps the range check from reverting the stored colour while it
                // is only partly written.
                this.ucColorR_Static.bDoNotTriggerTextChange = true;
                this.ucColorR_Static.setValue(m_effectInfo.iColorR);
                this.ucColorG_Static.setValue(m_effectInfo.iColorG);
                this.ucColorB_Static.setValue(m_effectInfo.iColorB);
                this.ucColorR_Static.bDoNotTriggerTextChange = false;

                this.CvStatic.Visibility = System.Windows.Visibility.Visible;
            }
            else if (this.cbEffect.SelectedIndex == 2)
            {
                // SelectedIndex is 2 here, so the Breathing panel receives the HSL values,
                // followed by the stored RGB under the Breathing R box flag.
                this.SetHSLParamsFromRGB(m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB);

                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                this.ucColorR_Breathing.setValue(m_effectInfo.iColorR);
                this.ucColorG_Breathing.setValue(m_effectInfo.iColorG);
                this.ucColorB_Breathing.setValue(m_effectInfo.iColorB);
                this.ucColorR_Breathing.bDoNotTriggerTextChange = false;

                this.CvBreathing.Visibility = System.Windows.Visibility.Visible;
            }
            else if (this.cbEffect.SelectedIndex == 3)
            {
                // Color Cycle takes no colour from this panel, so its colour controls are shown
                // greyed and inactive.
                this.ucColorPicker_ColorCycle.IsEnabled = false;
                this.ucColorPicker_ColorCycle.CircleRGB.Opacity = 0.3;

                this.slider_S_ColorCycle.IsEnabled = false;
                this.slider_B_ColorCycle.IsEnabled = false;

                this.BtnColorCycleRed.IsEnabled = false;
                this.BtnColorCycleRed.Opacity = 0.3;

                this.BtnColorCycleGreen.IsEnabled = false;
                this.BtnColorCycleGreen.Opacity = 0.3;

                this.BtnColorCycleBlue.IsEnabled = false;
                this.BtnColorCycleBlue.Opacity = 0.3;

                this.CvColorCycle.Visibility = System.Windows.Visibility.Visible;
            }
            else if (this.cbEffect.SelectedIndex == 4)
            {
                // Music is shown with the same greyed, inactive colour controls.
                this.ucColorPicker_Music.IsEnabled = false;
                this.ucColorPicker_Music.CircleRGB.Opacity = 0.3;

                this.slider_S_Music.IsEnabled = false;
                this.slider_B_Music.IsEnabled = false;

                this.BtnMusicRed.IsEnabled = false;
                this.BtnMusicRed.Opacity = 0.3;

                this.BtnMusicGreen.IsEnabled = false;
                this.BtnMusicGreen.Opacity = 0.3;

                this.BtnMusicBlue.IsEnabled = false;
                this.BtnMusicBlue.Opacity = 0.3;

                this.CvMusic.Visibility = System.Windows.Visibility.Visible;
            }

            // Redraws the slider tracks for the newly shown panel; it does nothing when Off, Color
            // Cycle or Music is selected.
            GradientSlider();
        }

        /// <summary>
        /// Reads the stored effect from the device and mirrors it into the combo and colour
        /// controls, ending with Save disabled.
        /// </summary>
        public void LoadEffectSettings()
        {
            // Assigned first because the SelectionChanged handler that a new selection triggers
            // reads this object's colour.
            this.m_effectInfo = Protocol.getInstance().GetEffectInfo();

            // The previous selection is kept to detect below whether SelectionChanged actually
            // fired.
            int iTmpEffectIndex = this.cbEffect.SelectedIndex;

            // Device codes 0, 1 and 2 map to the same combo positions, 4 maps to Color Cycle (3)
            // and 6 to Music (4); any other code leaves the current selection unchanged. Example:
            // a stored code of 4 selects item 3.
            if (this.m_effectInfo.iEffectIndex == Lighting._lv_Effect_Index_Off)
            {
                this.cbEffect.SelectedIndex = Lighting._lv_Effect_Index_Off;
            }
            else if (this.m_effectInfo.iEffectIndex == Lighting._lv_Effect_Index_Static)
            {
                this.cbEffect.SelectedIndex = Lighting._lv_Effect_Index_Static;
            }
            else if (this.m_effectInfo.iEffectIndex == Lighting._lv_Effect_Index_Breathing)
            {
                this.cbEffect.SelectedIndex = Lighting._lv_Effect_Index_Breathing;
            }
            else if(this.m_effectInfo.iEffectIndex == 4)
            {
                this.cbEffect.SelectedIndex = Lighting._lv_Effect_Index_ColorCycle;
            }
            else if(this.m_effectInfo.iEffectIndex == 6)
            {
                this.cbEffect.SelectedIndex = Lighting._lv_Effect_Index_Music;
            }
            
            // WPF raises SelectionChanged only when the index actually changes, so when the stored
            // effect matches what was already selected the Static or Breathing colour controls are
            // refreshed here instead; without this, a reopened panel would show the colour from
            // its last visit.
            if(iTmpEffectIndex == this.cbEffect.SelectedIndex)
            {
                if (this.cbEffect.SelectedIndex == 1)
                {
                    this.SetHSLParamsFromRGB(this.m_effectInfo.iColorR, this.m_effectInfo.iColorG, this.m_effectInfo.iColorB);

                    this.ucColorR_Static.bDoNotTriggerTextChange = true;
                    this.ucColorR_Static.setValue(this.m_effectInfo.iColorR);
                    this.ucColorG_Static.setValue(this.m_effectInfo.iColorG);
                    this.ucColorB_Static.setValue(this.m_effectInfo.iColorB);
                    this.ucColorR_Static.bDoNotTriggerTextChange = false;
                }
                else if (this.cbEffect.SelectedIndex == 2)
                {
                    this.SetHSLParamsFromRGB(this.m_effectInfo.iColorR, this.m_effectInfo.iColorG, this.m_effectInfo.iColorB);

                    this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    this.ucColorR_Breathing.setValue(this.m_effectInfo.iColorR);
                    this.ucColorG_Breathing.setValue(this.m_effectInfo.iColorG);
                    this.ucColorB_Breathing.setValue(this.m_effectInfo.iColorB);
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }
            }

            // Effect_SelectionChanged and the box writes above enable Save; the freshly loaded
            // state counts as unchanged, so it is disabled again.
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// Fills the controls with profile defaults without sending anything. Profile 1 selects
        /// Color Cycle and stores 255,0,0; profile 2 selects Breathing with 255,0,255; any other
        /// profile number selects Static with 0,0,255. Colours go into m_effectInfo before the
        /// selection changes so that Effect_SelectionChanged copies them into the boxes.
        /// </summary>
        private void LoadDefaultUI()
        {
            // Profile number as IniHelper reports it; only 1 and 2 get their own branches.
            int iCurrentProfile = IniHelper.getInstance().CurrentProfile();

            if (iCurrentProfile == 1)
            {
                this.cbEffect.SelectedIndex = Lighting._lv_Effect_Index_ColorCycle;

                // Stored but not shown, since the Color Cycle canvas has no active colour
                // controls.
                this.m_effectInfo.iColorR = 255;
                this.m_effectInfo.iColorG = 0;
                this.m_effectInfo.iColorB = 0;
            }
            else if (iCurrentProfile == 2)
            {
                this.m_effectInfo.iColorR = 255;
                this.m_effectInfo.iColorG = 0;
                this.m_effectInfo.iColorB = 255;

                // If Breathing is already selected, setting the same index raises no
                // SelectionChanged, so the handler is called directly to push the new default
                // colour into the boxes.
                if (this.cbEffect.SelectedIndex == 2)
                {
                    Effect_SelectionChanged(null, null);
                }
                else
                {
                    this.cbEffect.SelectedIndex = Lighting._lv_Effect_Index_Breathing;
                }
            }
            else
            {
                this.m_effectInfo.iColorR = 0;
                this.m_effectInfo.iColorG = 0;
                this.m_effectInfo.iColorB = 255;

                // Same reasoning for Static: the handler is called directly when Static is already
                // selected.
                if (this.cbEffect.SelectedIndex == 1)
                {
                    Effect_SelectionChanged(null, null);
                }
                else
                {
                    this.cbEffect.SelectedIndex = Lighting._lv_Effect_Index_Static;
                }
            }
        }
      
        /// <summary>
        /// Applies an effect chosen elsewhere. Indices 1, 2 and 3 select Static, Breathing or Color
        /// Cycle in the combo and send that effect with the given colour, Color Cycle going out as
        /// code 4. Any other index sends nothing but still reaches SaveEffect, and failures are
        /// only logged, not rethrown.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                if (iEffectIndex == 1)//static
                {
                    this.cbEffect.SelectedIndex = Lighting._lv_Effect_Index_Static;
                    // Every SetEffct call in this class passes zeros in the three slots after the
                    // effect code and in the last slot; only the effect code and the three colour
                    // arguments vary.
                    Protocol.getInstance().SetEffct(Lighting._lv_Effect_Index_Static, 0, 0, 0, iColorR, iColorG, iColorB, 0);
                }
                else if (iEffectIndex == 2)//breathing
                {
                    this.cbEffect.SelectedIndex = Lighting._lv_Effect_Index_Breathing;
                    Protocol.getInstance().SetEffct(Lighting._lv_Effect_Index_Breathing, 0, 0, 0, iColorR, iColorG, iColorB, 0);
                }
                else if (iEffectIndex == 3)//Color cycle
                {
                    this.cbEffect.SelectedIndex = Lighting._lv_Effect_Index_ColorCycle;
                    // The combo position for Color Cycle is 3, but the device code sent is 4,
                    // matching the mapping LoadEffectSettings reads back.
                    Protocol.getInstance().SetEffct(4, 0, 0, 0, iColorR, iColorG, iColorB, 0);
                }

                // SaveEffect follows SetEffct, and GetEffectInfo is read afterwards, so
                // m_effectInfo reflects what the device reports rather than what was sent.
                Protocol.getInstance().SaveEffect();
                this.m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[FusionWireless][Lighting][SetSyncEffect] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the effect the combo currently selects. Static and Breathing send the RGB boxes of
        /// their own panel, Off sends all zeros, and Color Cycle and Music send codes 4 and 6 with
        /// zero colour. Exceptions are logged and rethrown so Button_Click can leave Save enabled.
        /// </summary>
        private void SetEffect()
        {
            try
            {
                // A selection outside 0 to 4 (such as -1 with nothing selected) sends nothing, but
                // SaveEffect and the read-back below still run.
                if (this.cbEffect.SelectedIndex == Lighting._lv_Effect_Index_Off)
                {
                    Protocol.getInstance().SetEffct(Lighting._lv_Effect_Index_Off, 0, 0, 0, 0, 0, 0, 0);
                }
                else if (this.cbEffect.SelectedIndex == Lighting._lv_Effect_Index_Static)
                {
                    Protocol.getInstance().SetEffct(Lighting._lv_Effect_Index_Static, 0, 0, 0, this.ucColorR_Static.getValue(), this.ucColorG_Static.getValue(), this.ucColorB_Static.getValue(), 0);
                }
                else if (this.cbEffect.SelectedIndex == Lighting._lv_Effect_Index_Breathing)
                {
                    Protocol.getInstance().SetEffct(Lighting._lv_Effect_Index_Breathing, 0, 0, 0, this.ucColorR_Breathing.getValue(), this.ucColorG_Breathing.getValue(), this.ucColorB_Breathing.getValue(), 0);
                }
                else if (this.cbEffect.SelectedIndex == Lighting._lv_Effect_Index_ColorCycle)
                {
                    Protocol.getInstance().SetEffct(4, 0, 0, 0, 0, 0, 0, 0);
                }
                else if (this.cbEffect.SelectedIndex == Lighting._lv_Effect_Index_Music)
                {
                    Protocol.getInstance().SetEffct(6, 0, 0, 0, 0, 0, 0, 0);
                }
               
                // Same save-then-read-back order as SetSyncEffect, refreshing m_effectInfo for the
                // next selection change.
                Protocol.getInstance().SaveEffect();
                this.m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[FusionWireless][Lighting][SetEffect] Exception: " + ex.Message.ToString());
                // Rethrowing lets Button_Click skip disabling Save after a failed send.
                throw;
            }
        }

        /// <summary>
        /// Converts an RGB triple to hue, saturation and lightness with the picker of the panel
        /// cbEffect selects, then pushes the results into that panel's H/S/L boxes, saturation and
        /// brightness sliders, hue text and colour wheel. Nothing happens for Off, Color Cycle or
        /// Music. The slider assignments do not recompute RGB, because the ValueChanged handlers
        /// act only while the mouse is held on a slider.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dCovertH = 0;
                double dCovertS = 0;
                double dCovertL = 0;

                // The selected effect, not the caller, decides which panel is updated, so callers
                // must set cbEffect.SelectedIndex first.
                switch (this.cbEffect.SelectedIndex)
                {
                    case 1:
                        {
                            // This overload returns the three components through out parameters;
                            // the point-returning overload is used by the TextChanged range
                            // checks.
                            this.ucColorPicker_Static.RGBtoHSL(nR, nG, nB, out dCovertH, out dCovertS, out dCovertL);

                            this.ucColorH_Static.setValue(dCovertH);
                            this.ucColorS_Static.setValue(dCovertS);
                            this.ucColorL_Static.setValue(dCovertL);

                            // Saturation and lightness map straight onto the slider values, the
                            // same units the picker handlers pass back into HSLtoRGB.
                            this.slider_S_Static.Value = dCovertS;
                            this.slider_B_Static.Value = dCovertL;

                            // Convert.ToInt32 rounds to the nearest integer with halves going to
                            // the even neighbour: 239.6 becomes 240 and 120.5 becomes 120. The hue
                            // text and wheel show this rounded value while the H box keeps the
                            // unrounded one.
                            int covertH = Convert.ToInt32(dCovertH);
                            this.TbStaticHue.Text = Convert.ToString(covertH);
                            this.ucColorPicker_Static.ColorWheelSlider.Value = covertH;
                        }
                        break;
                    case 2:
                        {
                            // Breathing counterpart of the Static case, using the Breathing
                            // picker, boxes, sliders, hue text and wheel.
                            this.ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, out dCovertH, out dCovertS, out dCovertL);

                            this.ucColorH_Breathing.setValue(dCovertH);
                            this.ucColorS_Breathing.setValue(dCovertS);
                            this.ucColorL_Breathing.setValue(dCovertL);

                            this.slider_S_Breathing.Value = dCovertS;
                            this.slider_B_Breathing.Value = dCovertL;

                            int covertH = Convert.ToInt32(dCovertH);
                            this.TbBreathingHue.Text = Convert.ToString(covertH);
                            this.ucColorPicker_Breathing.ColorWheelSlider.Value = covertH;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reverse of SetHSLParamsFromRGB for the selected panel: computes RGB from hue, saturation
        /// and lightness, writes it to the R/G/B boxes under the R box flag, and echoes the inputs
        /// to the H/S/L boxes and the rounded hue text. Sliders and colour wheel are left alone
        /// because the callers already take saturation and lightness from the sliders.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                switch (this.cbEffect.SelectedIndex)
                {
                    case 1:
                        {
                            ColorElements mColorElements = this.ucColorPicker_Static.HSLtoRGB(dH, dS, dL);

                            // The flag stops the range check from reverting the colour while its
                            // channels are written one at a time.
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;

                            this.ucColorR_Static.setValue(Convert.ToInt32(mColorElements.R));
                            this.ucColorG_Static.setValue(Convert.ToInt32(mColorElements.G));
                            this.ucColorB_Static.setValue(Convert.ToInt32(mColorElements.B));

                            this.ucColorH_Static.setValue(dH);
                            this.ucColorS_Static.setValue(dS);
                            this.ucColorL_Static.setValue(dL);

                            // Same rounding as in SetHSLParamsFromRGB, so a hue of 120.5 shows as
                            // 120.
                            int covertH = Convert.ToInt32(dH);
                            this.TbStaticHue.Text = Convert.ToString(covertH);

                            this.ucColorR_Static.bDoNotTriggerTextChange = false;
                        }
                        break;
                    case 2:
                        {
                            ColorElements mColorElements = this.ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);

                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;

                            this.ucColorR_Breathing.setValue(Convert.ToInt32(mColorElements.R));
                            this.ucColorG_Breathing.setValue(Convert.ToInt32(mColorElements.G));
                            this.ucColorB_Breathing.setValue(Convert.ToInt32(mColorElements.B));

                            this.ucColorH_Breathing.setValue(dH);
                            this.ucColorS_Breathing.setValue(dS);
                            this.ucColorL_Breathing.setValue(dL);

                            int covertH = Convert.ToInt32(dH);
                            this.TbBreathingHue.Text = Convert.ToString(covertH);

                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        } 
       
        /// <summary>
        /// Paints each slider's RectSlider template element for the selected panel (Static or
        /// Breathing only). The saturation track runs from white to the current colour and the
        /// brightness track from black to it; both then switch to dark grey 60,60,60 at the thumb
        /// position and stay grey to the end. Called after RGB text changes, selection changes and
        /// presets, so the tracks follow the colour.
        /// </summary>
        public void GradientSlider()
        {
            if (this.cbEffect.SelectedIndex == 1)
            {
                double dSatLessOne;
              
                // The colour stop is pushed right by an offset chosen by range: values from 0 up
                // to 0.35 add 0.07, from 0.35 up to 0.65 add 0.03, and 0.65 or more add nothing.
                // Example: saturation 0.2 puts the colour/grey boundary at 0.27, 0.5 puts it at
                // 0.53, and 0.9 leaves it at 0.9.
                if (this.slider_S_Static.Value >= 0 && this.slider_S_Static.Value < 0.35)
                {
                    dSatLessOne = 0.07;
                }
                else if (this.slider_S_Static.Value >= 0.35 && this.slider_S_Static.Value < 0.65)
                {
                    dSatLessOne = 0.03;
                }
                else
                {
                    dSatLessOne = 0;
                }
                
                double dBriLessOne;

                // Same offset rule for the brightness slider, computed on its own value.
                if (this.slider_B_Static.Value >= 0 && this.slider_B_Static.Value < 0.35)
                {
                    dBriLessOne = 0.07;
                }
                else if (this.slider_B_Static.Value >= 0.35 && this.slider_B_Static.Value < 0.65)
                {
                    dBriLessOne = 0.03;
                }
                else
                {
                    dBriLessOne = 0;
                }

                // New brushes are built on each call, so no state from the previous colour
                // survives.
                LinearGradientBrush myLinearS = new LinearGradientBrush();
                LinearGradientBrush myLinearB = new LinearGradientBrush();

                // Diagonal from top-left to bottom-right in relative coordinates; each gradient
                // offset is a fraction along that line.
                myLinearS.StartPoint = new Point(0, 0);
                myLinearS.EndPoint = new Point(1, 1);

                myLinearS.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                // Convert.ToByte throws OverflowException for values outside 0 to 255, so the
                // R/G/B boxes must hold byte-range values whenever this runs.
                myLinearS.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Static.getValue()), Convert.ToByte(this.ucColorG_Static.getValue()), Convert.ToByte(this.ucColorB_Static.getValue())), this.slider_S_Static.Value + dSatLessOne ));
                // Two stops at the same offset make a hard edge: colour up to the boundary, flat
                // grey after it.
                myLinearS.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_S_Static.Value + dSatLessOne));
                myLinearS.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));

                // FindName searches the slider's applied control template, so the template must
                // already be applied when this runs.
                this.rect = this.slider_S_Static.Template.FindName("RectSlider", slider_S_Static) as Rectangle;

                this.rect.Fill = myLinearS;

                myLinearB.StartPoint = new Point(0, 0);
                myLinearB.EndPoint = new Point(1, 1);
                
                // The brightness track starts from black instead of white; the colour and grey
                // stops follow the same pattern as the saturation track.
                myLinearB.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                myLinearB.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Static.getValue()), Convert.ToByte(this.ucColorG_Static.getValue()), Convert.ToByte(this.ucColorB_Static.getValue())), this.slider_B_Static.Value + dBriLessOne));
                myLinearB.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_B_Static.Value + dBriLessOne));
                myLinearB.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));

                this.rect = this.slider_B_Static.Template.FindName("RectSlider", slider_B_Static) as Rectangle;

                this.rect.Fill = myLinearB;
            }

            // Same construction for the Breathing panel's sliders and colour boxes.
            if (this.cbEffect.SelectedIndex == 2)
            {
                double dSatLessOne;

                if (this.slider_S_Breathing.Value >= 0 && this.slider_S_Breathing.Value < 0.35)
                {
                    dSatLessOne = 0.07;
                }
                else if (this.slider_S_Breathing.Value >= 0.35 && this.slider_S_Breathing.Value < 0.65)
                {
                    dSatLessOne = 0.03;
                }
                else
                {
                    dSatLessOne = 0;
                }

                double dBriLessOne;

                if (this.slider_B_Breathing.Value >= 0 && this.slider_B_Breathing.Value < 0.35)
                {
                    dBriLessOne = 0.07;
                }
                else if (this.slider_B_Breathing.Value >= 0.35 && this.slider_B_Breathing.Value < 0.65)
                {
                    dBriLessOne = 0.03;
                }
                else
                {
                    dBriLessOne = 0;
                }

                LinearGradientBrush myLinearS = new LinearGradientBrush();
                LinearGradientBrush myLinearB = new LinearGradientBrush();

                myLinearS.StartPoint = new Point(0, 0);
                myLinearS.EndPoint = new Point(1, 1);

                myLinearS.GradientStops.Add(new GradientStop(Colors.White, 0.0));
                myLinearS.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Breathing.getValue()), Convert.ToByte(this.ucColorG_Breathing.getValue()), Convert.ToByte(this.ucColorB_Breathing.getValue())), this.slider_S_Breathing.Value + dSatLessOne));
                myLinearS.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_S_Breathing.Value + dSatLessOne));
                myLinearS.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));

                this.rect = this.slider_S_Breathing.Template.FindName("RectSlider", slider_S_Breathing) as Rectangle;

                this.rect.Fill = myLinearS;

                myLinearB.StartPoint = new Point(0, 0);
                myLinearB.EndPoint = new Point(1, 1);

                myLinearB.GradientStops.Add(new GradientStop(Colors.Black, 0.0));
                myLinearB.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.ucColorR_Breathing.getValue()), Convert.ToByte(this.ucColorG_Breathing.getValue()), Convert.ToByte(this.ucColorB_Breathing.getValue())), this.slider_B_Breathing.Value + dBriLessOne));
                myLinearB.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), this.slider_B_Breathing.Value + dBriLessOne));
                myLinearB.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(60, 60, 60), 1.0));

                this.rect = this.slider_B_Breathing.Template.FindName("RectSlider", slider_B_Breathing) as Rectangle;

                this.rect.Fill = myLinearB;
            }
        }
    
        //Static
        private void StaticColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Picker press: gets RGB from the picker for the current saturation and brightness
            // slider values, writes it to the R/G/B boxes, then refreshes the H/S/L readouts and
            // colour wheel. The using-picker flag is held around the writes so the TextChanged
            // handler does not range-check or revert the picker's own output.
            try
            {
                // A press on the picker counts as an edit even if the colour ends up unchanged.
                BtnSave.IsEnabled = true;

                m_bUsingStaticColorPicker = true;

                ColorElements mColorElements = this.ucColorPicker_Static.HSLtoRGB(this.slider_S_Static.Value, this.slider_B_Static.Value);

                this.ucColorR_Static.setValue(Convert.ToInt32(mColorElements.R));
                this.ucColorG_Static.setValue(Convert.ToInt32(mColorElements.G));
                this.ucColorB_Static.setValue(Convert.ToInt32(mColorElements.B));

                // The HSL refresh runs after the boxes hold the new colour, so readouts, sliders
                // and wheel all describe the same value.
                this.SetHSLParamsFromRGB(Convert.ToInt32(mColorElements.R), Convert.ToInt32(mColorElements.G), Convert.ToInt32(mColorElements.B));

                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[FusionWireless][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same update as the press handler, repeated for every mouse move while the left button is
        /// held, so dragging across the picker changes the colour continuously.
        /// </summary>
        private void StaticColorPicker_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Plain hovering with the button up changes nothing and leaves Save as it was.
                if(e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                {
                    return;
                }

                BtnSave.IsEnabled = true;

                m_bUsingStaticColorPicker = true;

                ColorElements mColorElements = this.ucColorPicker_Static.HSLtoRGB(this.slider_S_Static.Value, this.slider_B_Static.Value);

                this.ucColorR_Static.setValue(Convert.ToInt32(mColorElements.R));
                this.ucColorG_Static.setValue(Convert.ToInt32(mColorElements.G));
                this.ucColorB_Static.setValue(Convert.ToInt32(mColorElements.B));

                this.SetHSLParamsFromRGB(Convert.ToInt32(mColorElements.R), Convert.ToInt32(mColorElements.G), Convert.ToInt32(mColorElements.B));

                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[FusionWireless][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Preview events tunnel and arrive before the slider's own handling of the press, so the
        /// flag is already set when the first ValueChanged of a drag or track click fires.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Static = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Static(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Static = false;
        }

        /// <summary>
        /// User-driven saturation change: takes hue from the H box text and lightness from the
        /// brightness slider, rebuilds RGB through SetRGBParamsFromHSL, and hides the picker circle
        /// when the result is grey. Value changes made in code only clear m_bColorPicker here.
        /// </summary>
        private void slider_S_Static_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;

            if (this.m_sliderS_LMouseDown_Static)
            {
                double dH = Convert.ToDouble(this.ucColorH_Static.TbColor.Text);

                // The new saturation comes straight from this slider while lightness is read from
                // the other one, so both sliders stay the single source for S and L.
                this.SetRGBParamsFromHSL(dH, this.slider_S_Static.Value, this.slider_B_Static.Value);

                int covertH = Convert.ToInt32(dH);

                this.TbStaticHue.Text = Convert.ToString(covertH);

                // Equal channels mean a grey, which has no hue to mark, so the picker is disabled
                // and its circle hidden until the channels differ again.
                if (this.ucColorR_Static.getValue() == this.ucColorG_Static.getValue() && this.ucColorG_Static.getValue() == this.ucColorB_Static.getValue())
                {
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.ucColorPicker_Static.IsEnabled = true;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Brightness counterpart of the saturation press flag, set before the slider handles the
        /// press.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Static = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Static(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Static = false;
        }

        /// <summary>
        /// User-driven brightness change: same recomputation as the saturation handler, plus a
        /// white/black check, because when the result is pure white or pure black the saturation
        /// slider is disabled as well as the picker.
        /// </summary>
        private void slider_B_Static_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;

            if (this.m_sliderB_LMouseDown_Static)
            {
                double dH = Convert.ToDouble(this.ucColorH_Static.TbColor.Text);

                this.SetRGBParamsFromHSL(dH, this.slider_S_Static.Value, this.slider_B_Static.Value);

                int covertH = Convert.ToInt32(dH);

                this.TbStaticHue.Text = Convert.ToString(covertH);

                // Example: dragging brightness to the top end that yields 255,255,255 disables the
                // saturation slider; moving back to a value with differing channels enables it and
                // the picker again.
                if ((this.ucColorR_Static.getValue() == 255 && this.ucColorG_Static.getValue() == 255 && this.ucColorB_Static.getValue() == 255) || (this.ucColorR_Static.getValue() == 0 && this.ucColorG_Static.getValue() == 0 && this.ucColorB_Static.getValue() == 0))
                {
                    this.slider_S_Static.IsEnabled = false;

                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.slider_S_Static.IsEnabled = true;

                    if (this.ucColorR_Static.getValue() == this.ucColorG_Static.getValue() && this.ucColorG_Static.getValue() == this.ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs on each text change of any Static R/G/B box. It always enables Save and redraws the
        /// gradients; unless the picker is driving the change, it then validates: negative channels
        /// are restored from the last accepted colour, and the colour's picker position must fall
        /// inside the accepted region to become the new last accepted colour, otherwise the boxes
        /// are reset to that colour.
        /// </summary>
        private void StaticColorNumUpDown_TextChanged(Object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // The redraw comes before the early return, so picker drags still update the
                // slider tracks.
                this.GradientSlider();

                // Picker output skips validation, which also means it does not update the last
                // accepted colour.
                if(m_bUsingStaticColorPicker == true)
                {
                    return;
                }

                // A negative reading from any channel box restores all three from the last
                // accepted colour before the range check runs.
                if (this.ucColorR_Static.getValue() < 0 || this.ucColorG_Static.getValue() < 0 || this.ucColorB_Static.getValue() < 0)
                {
                    this.ucColorR_Static.setValue(m_iLastStaticColorR);
                    this.ucColorG_Static.setValue(m_iLastStaticColorG);
                    this.ucColorB_Static.setValue(m_iLastStaticColorB);
                }

                Point mPoint = new Point();
                // This RGBtoHSL overload returns a point whose X and Y are tested below, unlike
                // the out-parameter overload used in SetHSLParamsFromRGB.
                mPoint = this.ucColorPicker_Static.RGBtoHSL(this.ucColorR_Static.getValue(), this.ucColorG_Static.getValue(), this.ucColorB_Static.getValue());

                // Accepted region: Y between 0 and TriangleGrid.Height, and X between round((81.4
                // − Y) / 1.732) and round((Y + 81.404) / 1.732). Worked: at Y = 0 both bounds are
                // 47, so only X = 47 passes; at Y = 40 the bounds are 24 and 70, so the allowed X
                // span widens as Y grows.
                if (mPoint.X >= Math.Round((81.4 - mPoint.Y) / 1.732) && mPoint.X <= Math.Round((mPoint.Y + 81.404) / 1.732) && mPoint.Y >= 0 && mPoint.Y <= this.ucColorPicker_Static.TriangleGrid.Height)
                {
                    // Only colours that pass the test become the fallback for later rejected
                    // entries.
                    m_iLastStaticColorR = this.ucColorR_Static.getValue();
                    m_iLastStaticColorG = this.ucColorG_Static.getValue();
                    m_iLastStaticColorB = this.ucColorB_Static.getValue();
                }
                else
                {
                    // When the change comes from code that raised the R box flag, an out-of-range
                    // colour is kept rather than reverted, so writes of several channels are not
                    // undone halfway.
                    if (this.ucColorR_Static.bDoNotTriggerTextChange == true)
                        return;

                    this.ucColorR_Static.setValue(m_iLastStaticColorR);
                    this.ucColorG_Static.setValue(m_iLastStaticColorG);
                    this.ucColorB_Static.setValue(m_iLastStaticColorB);
                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[FusionWireless][Lighting][StaticColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
      
        //Breathing
        private void BreathingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Breathing counterpart of the Static picker press handler, using the Breathing
            // picker, sliders, boxes and m_bUsingBreathingColorPicker.
            try
            {
                BtnSave.IsEnabled = true;
               
                m_bUsingBreathingColorPicker = true;

                ColorElements mColorElements = this.ucColorPicker_Breathing.HSLtoRGB(this.slider_S_Breathing.Value, this.slider_B_Breathing.Value);

                this.ucColorR_Breathing.setValue(Convert.ToInt32(mColorElements.R));
                this.ucColorG_Breathing.setValue(Convert.ToInt32(mColorElements.G));
                this.ucColorB_Breathing.setValue(Convert.ToInt32(mColorElements.B));

                this.SetHSLParamsFromRGB(Convert.ToInt32(mColorElements.R), Convert.ToInt32(mColorElements.G), Convert.ToInt32(mColorElements.B));

                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[FusionWireless][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Breathing counterpart of the Static drag handler; it acts only while the left button is
        /// held.
        /// </summary>
        private void BreathingColorPicker_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                {
                    return;
                }

                BtnSave.IsEnabled = true;

                m_bUsingBreathingColorPicker = true;

                ColorElements mColorElements = this.ucColorPicker_Breathing.HSLtoRGB(this.slider_S_Breathing.Value, this.slider_B_Breathing.Value);

                this.ucColorR_Breathing.setValue(Convert.ToInt32(mColorElements.R));
                this.ucColorG_Breathing.setValue(Convert.ToInt32(mColorElements.G));
                this.ucColorB_Breathing.setValue(Convert.ToInt32(mColorElements.B));

                this.SetHSLParamsFromRGB(Convert.ToInt32(mColorElements.R), Convert.ToInt32(mColorElements.G), Convert.ToInt32(mColorElements.B));

                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[FusionWireless][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sets the Breathing saturation flag before the slider handles the press, as on the Static
        /// panel.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Breathing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing counterpart of the Static saturation handler: hue from the Breathing H box,
        /// lightness from the Breathing brightness slider, and the picker hidden for greys.
        /// </summary>
        private void slider_S_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;

            if (this.m_sliderS_LMouseDown_Breathing)
            {
                double dH = Convert.ToDouble(this.ucColorH_Breathing.TbColor.Text);

                this.SetRGBParamsFromHSL(dH, this.slider_S_Breathing.Value, this.slider_B_Breathing.Value);

                int covertH = Convert.ToInt32(dH);

                this.TbBreathingHue.Text = Convert.ToString(covertH);

                if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
                {
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.ucColorPicker_Breathing.IsEnabled = true;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Sets the Breathing brightness flag before the slider handles the press.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Breathing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Breathing = false;
        }

        /// <summary>
        /// Breathing counterpart of the Static brightness handler, including the white/black check
        /// that also disables the saturation slider.
        /// </summary>
        private void slider_B_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.m_bColorPicker = false;

            if (this.m_sliderB_LMouseDown_Breathing)
            {
                double dH = Convert.ToDouble(this.ucColorH_Breathing.TbColor.Text);

                this.SetRGBParamsFromHSL(dH, this.slider_S_Breathing.Value, this.slider_B_Breathing.Value);

                int covertH = Convert.ToInt32(dH);

                this.TbBreathingHue.Text = Convert.ToString(covertH);

                if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255) || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_S_Breathing.IsEnabled = false;

                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.slider_S_Breathing.IsEnabled = true;

                    if (this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue() && this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }
        
        /// <summary>
        /// Breathing counterpart of StaticColorNumUpDown_TextChanged, with its own last accepted
        /// colour and picker-in-use flag.
        /// </summary>
        private void BreathingColorNumUpDown_TextChanged(Object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                this.GradientSlider();

                // Picker output skips validation here too and leaves the last accepted Breathing
                // colour unchanged.
                if (m_bUsingBreathingColorPicker == true)
                {
                    return;
                }

                if (this.ucColorR_Breathing.getValue() < 0 || this.ucColorG_Breathing.getValue() < 0 || this.ucColorB_Breathing.getValue() < 0)
                {
                    this.ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    this.ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    this.ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }

                Point mPoint = new Point();
                mPoint = this.ucColorPicker_Breathing.RGBtoHSL(this.ucColorR_Breathing.getValue(), this.ucColorG_Breathing.getValue(), this.ucColorB_Breathing.getValue());

                // Same region test as the Static handler, measured against the Breathing picker's
                // TriangleGrid height.
                if (mPoint.X >= Math.Round((81.4 - mPoint.Y) / 1.732) && mPoint.X <= Math.Round((mPoint.Y + 81.404) / 1.732) && mPoint.Y >= 0 && mPoint.Y <= this.ucColorPicker_Breathing.TriangleGrid.Height)
                {
                    m_iLastBreathingColorR = this.ucColorR_Breathing.getValue();
                    m_iLastBreathingColorG = this.ucColorG_Breathing.getValue();
                    m_iLastBreathingColorB = this.ucColorB_Breathing.getValue();
                }
                else
                {
                    // Values written in code under the Breathing R box flag are kept even when
                    // they fall outside the region.
                    if (this.ucColorR_Breathing.bDoNotTriggerTextChange == true)
                        return;

                    this.ucColorR_Breathing.setValue(m_iLastBreathingColorR);
                    this.ucColorG_Breathing.setValue(m_iLastBreathingColorG);
                    this.ucColorB_Breathing.setValue(m_iLastBreathingColorB);
                }
            }
            catch (Exception ex)
            {
                Lighting.OutputDebugString("[FusionWireless][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }
    }
}
