using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ZALDENIX
{
    // The custom-effect page's view: BuildLayout (Customize_Effect.BuildLayout.cs) makes its elements and attaches
    // their handlers; PlaceLayout puts them on the page in their plainest arrangement, with the styles of Styles.xaml.
    public partial class Customize_Effect : UserControl
    {
        void PlaceLayout()
        {
            Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("/ZALDENIX;component/src/styles.xaml", UriKind.Relative) });
            Width = 1010;
            Height = 640;
            At(lblCustomEffectSettings, 20, 10, "Custom Effect Settings");
            At(lblGamingPresets, 20, 40, "Gaming Presets");
            At(ckAll, 20, 70, "All");
            At(ckWASD, 80, 70, "WASD");
            At(ckQWER, 150, 70, "QWER");
            At(ckNumbers, 220, 70, "Numbers");
            At(ckFnKeys, 300, 70, "Fn Keys");
            At(ckArrowKeys, 20, 95, "Arrow Keys");
            At(Imgline_02, 0, 320, null);
            At(Img_Layout_Default_104, 400, 110, null);
            At(Img_Layout_Default_105, 400, 110, null);
            At(lblEffect, 20, 330, "Effect");
            At(btnAdd, 100, 333, "+");
            At(btnDelete, 130, 333, "-");
            At(lvEffect, 25, 364, null);
            At(lvAddEffect, 25, 364, null);
            At(btnBack, 820, 600, "Back");
            At(btnSave, 900, 600, "Save");
            lvEffect.Width = lvAddEffect.Width = 180;
            lvEffect.Height = 200;
            lvAddEffect.Visibility = Visibility.Hidden;   // btnAdd and a row's "..." button show it
            lvEffect.ItemContainerStyle = (Style)FindResource("lvEffectItem");
            lvEffect.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((sender, e) => OnClick_Dots(e.OriginalSource, e)));
            Place(Canvas_Static, lblColor_Static, "Color", LblLed_Static, "LED", img_Brighness_Static,
                Radios(RBtnStaticBrightness_0, "0%", RBtnStaticBrightness_25, "25%", RBtnStaticBrightness_50, "50%", RBtnStaticBrightness_75, "75%", RBtnStaticBrightness_100, "100%"),
                LblSaturation_Static, "Saturation", imgSlider_saturation_Static, slider_S,
                LblBrightness_Static, "Brightness", imgSlider_Brighness_Static, slider_B, TbStaticHue, ucColorH_Static,
                LblHue_Static, "Hue", ucColorS_Static, ucColorL_Static, ucColorPicker_Static, ucColorUpDown_Static,
                ucColorR_Static, ucColorG_Static, ucColorB_Static, BtnStaticImglight_r, "R", BtnStaticImglight_b, "B",
                BtnStaticImglight_g, "G");
            Place(Canvas_Breathing, lblColor_Breathing, "Color",
                Radios(RbtnSingle_Breathing, "Single", RbtnDouble_Breathing, "Double", RbtnRandom_Breathing, "Random"),
                Swatches(RbtnSingleColor_Breathing, RbtnDoubleColor01_Breathing, RbtnDoubleColor02_Breathing),
                TbBreathingHue, ucColorH_Breathing, LblHue_Breathing, "Hue", ucColorPicker_Breathing,
                ucColorR_Breathing, ucColorG_Breathing, ucColorB_Breathing, ucColorS_Breathing, ucColorL_Breathing,
                BtnBreathingImglight_r, "R", BtnBreathingImglight_b, "B", BtnBreathingImglight_g, "G",
                LblSaturation_Breathing, "Saturation", imgSlider_saturation_Breathing, slider_Saturation_Breathing,
                LblBrighness_Breathing, "Brighness", imgSlider_Brighness_Breathing, slider_Brighness_Breathing,
                LblLed_Breathing, "LED", img_Brighness_Breathing,
                Radios(RBtnBreathingBrightness_0, "0%", RBtnBreathingBrightness_25, "25%", RBtnBreathingBrightness_50, "50%", RBtnBreathingBrightness_75, "75%", RBtnBreathingBrightness_100, "100%"),
                LblDuration_Breathing, "Duration", img_Dir_Breathing_,
                Radios(RbtnSpeedShort_DURATION_Breathing, "Short", RbtnSpeedMedium_DURATION_Breathing, "Medium", RbtnSpeedLong_DURATION_Breathing, "Long"));
            Mask(Canvas_Breathing, mask_Breathing);
            Place(Canvas_ColorCycle, ucColorPicker_ColorCycle, ucColorUpDown_ColorCycle, ucColorR_ColorCycle,
                ucColorG_ColorCycle, ucColorB_ColorCycle, LblLed_ColorCycle, "LED", img_Brighness_ColorCycle,
                Radios(RBtnColorCycleBrightness_0, "0%", RBtnColorCycleBrightness_25, "25%", RBtnColorCycleBrightness_50, "50%", RBtnColorCycleBrightness_75, "75%", RBtnColorCycleBrightness_100, "100%"),
                lblSpeed_ColorCycle, "Speed", img_Dir_ColorCycle,
                Radios(rbSpeed_Slow_ColorCycle, "Slow", rbSpeed_Normal_ColorCycle, "Normal", rbSpeed_Fast_ColorCycle, "Fast"));
            Place(Canvas_Wave, LblColor_Wave, "Color", Radios(RbtnSingle_Wave, "Single", RbtnRandom_Wave, "Random"),
                LblPattern_Wave, "Pattern",
                Items(cbColorPattern_Wave, cbColorPattern00_Wave, cbColorPattern01_Wave, cbColorPattern02_Wave, cbColorPattern03_Wave, cbColorPattern04_Wave, cbColorPattern05_Wave),
                RectWaveComboboxitem, ImgWaveComboboxitem, sliderColorBar_Wave, PatternWaveCanvas, TbWaveHue,
                ucColorH_Wave, LblHue_Wave, "Hue", ucColorPicker_Wave, ucColorR_Wave, ucColorG_Wave, ucColorB_Wave,
                ucColorS_Wave, ucColorL_Wave, imgLightingColorMask_Wave, BtnWaveImglight_r, "R",
                BtnWaveImglight_b, "B", BtnWaveImglight_g, "G", lblSaturation_Wave, "Saturation",
                imgSlider_saturation_Wave, slider_Saturation_Wave, lblBrightness_Wave, "Brightness",
                imgSlider_Brighness_Wave, slider_Brighness_Wave, lblDirection_Wave, "Direction",
                Radios(RbtnDiractionUp_Wave, "Up", RbtnDiractionDown_Wave, "Down", RbtnDiractionLeft_Wave, "Left", RbtnDiractionRight_Wave, "Right", RbtnDiractionSplit_Wave, "Split", RbtnDiractionDl_Wave, "Dl", RbtnDiractionDr_Wave, "Dr", RbtnDiractionUr_Wave, "Ur", RbtnDiractionUl_Wave, "Ul"),
                lblLed_Wave, "LED", img_Wave_Breathing,
                Radios(RBtnWaveBrightness_0, "0%", RBtnWaveBrightness_25, "25%", RBtnWaveBrightness_50, "50%", RBtnWaveBrightness_75, "75%", RBtnWaveBrightness_100, "100%"),
                lblSpeed_Wave, "Speed", img_Dir_Wave,
                Radios(RbtnSpeedSlow_Wave, "Slow", RbtnSpeedMedium_Wave, "Medium", RbtnSpeedFast_Wave, "Fast"),
                lblWidth_Wave, "Width", img_Dir_Width,
                Radios(RbtnWidthNarrow_Wave, "Narrow", RbtnWidthMedium_Wave, "Medium", RbtnWidthWidth_Wave, "Width"),
                BtnAdd_Wave, "Add", BtnDel_Wave, "Del");
            Mask(Canvas_Wave, mask_Wave);
            Place(Canvas_Ripple, LblColor_Ripple, "Color",
                Radios(RbtnSingle_Ripple, "Single", RbtnRandom_Ripple, "Random"), LblPattern_Ripple, "Pattern",
                Items(cbColorPattern_Ripple, cbColorPattern00_Ripple, cbColorPattern01_Ripple, cbColorPattern02_Ripple, cbColorPattern03_Ripple, cbColorPattern04_Ripple, cbColorPattern05_Ripple),
                RectRippleComboboxitem, ImgRippleComboboxitem, RectCombox_Mask, BtnAdd_Ripple, "Add",
                BtnDel_Ripple, "Del", sliderColorBar_Ripple, sliderColorBar_Ripple_Mask, PatternRippleCanvas,
                PatternRippleCanvas_Mask, TbRippleHue, ucColorH_Ripple, LblHue_Ripple, "Hue", ucColorPicker_Ripple,
                ucColorR_Ripple, ucColorG_Ripple, ucColorB_Ripple, ucColorS_Ripple, ucColorL_Ripple,
                imgLightingColorMask_Ripple, BtnRippleImglight_r, "R", BtnRippleImglight_b, "B",
                BtnRippleImglight_g, "G", lblSaturation_Ripple, "Saturation", imgSlider_saturation_Ripple,
                slider_Saturation_Ripple, LblBrightness_Ripple, "Brightness", imgSlider_Brighness_Ripple,
                slider_Brighness_Ripple, LblLed_Ripple, "LED", img_Ripple_Breathing,
                Radios(RBtnRippleBrightness_0, "0%", RBtnRippleBrightness_25, "25%", RBtnRippleBrightness_50, "50%", RBtnRippleBrightness_75, "75%", RBtnRippleBrightness_100, "100%"),
                lblSpeed_Ripple, "Speed", img_Dir_Ripple,
                Radios(RbtnSpeedSlow_Ripple, "Slow", RbtnSpeedMedium_Ripple, "Medium", RbtnSpeedFast_Ripple, "Fast"),
                lblWidth_Ripple, "Width", img_Dir_Width_Ripple,
                Radios(RbtnWidthNarrow_Ripple, "Narrow", RbtnWidthMedium_Ripple, "Medium", RbtnWidthWidth_Ripple, "Width"));
            Mask(Canvas_Ripple, mask_Ripple);
            Place(Canvas_Reactive, lblColor_Reactive, "Color",
                Radios(RbtnSingle_Reactive, "Single", RbtnDouble_Reactive, "Double", RbtnRandom_Reactive, "Random"),
                Swatches(RbtnSingleColor_Reactive, RbtnDoubleColor01_Reactive, RbtnDoubleColor02_Reactive),
                TbReactiveHue, ucColorH_Reactive, LblHue_Reactive, "Hue", ucColorPicker_Reactive, ucColorR_Reactive,
                ucColorG_Reactive, ucColorB_Reactive, ucColorS_Reactive, ucColorL_Reactive, BtnReactiveImglight_r, "R",
                BtnReactiveImglight_b, "B", BtnReactiveImglight_g, "G", LblSaturation_Reactive, "Saturation",
                imgSlider_saturation_Reactive, slider_Saturation_Reactive, LblBrighness_Reactive, "Brighness",
                imgSlider_Brighness_Reactive, slider_Brighness_Reactive, LblLed_Reactive, "LED",
                img_Brighness_Reactive,
                Radios(RBtnReactiveBrightness_0, "0%", RBtnReactiveBrightness_25, "25%", RBtnReactiveBrightness_50, "50%", RBtnReactiveBrightness_75, "75%", RBtnReactiveBrightness_100, "100%"),
                LblDuration_Reactive, "Duration", img_Dir_Reactive,
                Radios(RbtnSpeedShort_DURATION_Reactive, "Short", RbtnSpeedMedium_DURATION_Reactive, "Medium", RbtnSpeedLong_DURATION_Reactive, "Long"));
            Mask(Canvas_Reactive, mask_Reactive);
            Place(Canvas_StarryNight, LblColor_StarryNight, "Color", LblSky_StarryNight, "Sky",
                LblStars_StarryNight, "Stars",
                Radios(RbtnSingle_SkyStarryNight, "Single Sky", RbtnOff_SkyStarryNight, "Off Sky"),
                Radios(RbtnSingle_StarsStarryNight, "Single Stars", RbtnDouble_StarsStarryNight, "Double Stars", RbtnRandom_StarStarryNight, "Random Star"),
                Swatches(RbtnSingleColor_StarsStarryNight_Sky, RbtnSingleColor_StarsStarryNight_Stars, RbtnDoubleColor01_StarsStarryNight, RbtnDoubleColor02_StarsStarryNight),
                TbStarryNightHue, ucColorH_StarryNight, ucColorPicker_StarryNight, ucColorR_StarryNight,
                ucColorG_StarryNight, ucColorB_StarryNight, ucColorS_StarryNight, ucColorL_StarryNight,
                BtnStarryNightImglight_r, "R", BtnStarryNightImglight_b, "B", BtnStarryNightImglight_g, "G",
                LblSaturation_StarryNight, "Saturation", imgSlider_saturation_StarryNight,
                slider_Saturation_StarryNight, LblBrighness_StarryNight, "Brighness", imgSlider_Brighness_StarryNight,
                slider_Brighness_StarryNight, LblLed_StarryNight, "LED", img_StarryNight_Breathing,
                Radios(RBtnStarryNightBrightness_0, "0%", RBtnStarryNightBrightness_25, "25%", RBtnStarryNightBrightness_50, "50%", RBtnStarryNightBrightness_75, "75%", RBtnStarryNightBrightness_100, "100%"),
                LblSpeed_StarryNight, "Speed", img_Dir_StarryNight,
                Radios(RbtnSpeedShort_DURATION_StarryNight, "Short", RbtnSpeedMedium_DURATION_StarryNight, "Medium", RbtnSpeedLong_DURATION_StarryNight, "Long"));
            Mask(Canvas_StarryNight, mask_StarryNight);
            Place(Canvas_Quicksand, LblColor_Quicksand, "Color",
                Radios(RbtnSingle_Quicksand, "Single", RbtnRandom_Quicksand, "Random"), TbQuicksandHue,
                ucColorH_Quicksand, ucColorPicker_Quicksand, ucColorR_Quicksand, ucColorG_Quicksand,
                ucColorB_Quicksand, ucColorS_Quicksand, ucColorL_Quicksand, BtnQuicksandImglight_r, "R",
                BtnQuicksandImglight_b, "B", BtnQuicksandImglight_g, "G",
                Swatches(RbtnQuicksand_Color1, RbtnQuicksand_Color2, RbtnQuicksand_Color3, RbtnQuicksand_Color4, RbtnQuicksand_Color5, RbtnQuicksand_Color6),
                LblSaturation_Quicksand, "Saturation", imgSlider_saturation_Quicksand, slider_Saturation_Quicksand,
                LblBrighness_Quicksand, "Brighness", imgSlider_Brighness_Quicksand, slider_Brighness_Quicksand,
                LblDirection_Quicksand, "Direction",
                Radios(RbtnDiractionUp_Quicksand, "Up", RbtnDiractionDown_Quicksand, "Down"), LblLed_Quicksand, "LED",
                img_Ripple_Quicksand,
                Radios(RBtnQuicksandBrightness_0, "0%", RBtnQuicksandBrightness_25, "25%", RBtnQuicksandBrightness_50, "50%", RBtnQuicksandBrightness_75, "75%", RBtnQuicksandBrightness_100, "100%"),
                LblSpeed_Quicksand, "Speed", img_Dir_Quicksand,
                Radios(RbtnSpeedSlow_Quicksand, "Slow", RbtnSpeedMedium_Quicksand, "Medium", RbtnSpeedFast_Quicksand, "Fast"));
            Mask(Canvas_Quicksand, mask_Quicksand);
            Place(Canvas_Current, LblColor_Current, "Color", LblSky_Current, "Sky", LblStars_Current, "Stars",
                Radios(RbtnSingle_SkyCurrent, "Single Sky", RbtnOff_SkyCurrent, "Off Sky"),
                Radios(RbtnSingle_StarsCurrent, "Single Stars", RbtnDouble_StarsCurrent, "Double Stars", RbtnRandom_StarCurrent, "Random Star"),
                Swatches(RbtnSingleColor_StarsCurrent_Sky, RbtnSingleColor_StarsCurrent_Stars, RbtnDoubleColor01_StarsCurrent, RbtnDoubleColor02_StarsCurrent),
                TbCurrentHue, ucColorH_Current, ucColorPicker_Current, ucColorR_Current, ucColorG_Current,
                ucColorB_Current, ucColorS_Current, ucColorL_Current, BtnCurrentImglight_r, "R",
                BtnCurrentImglight_b, "B", BtnCurrentImglight_g, "G", LblSaturation_Current, "Saturation",
                imgSlider_saturation_Current, slider_Saturation_Current, LblBrighness_Current, "Brighness",
                imgSlider_Brighness_Current, slider_Brighness_Current, LblLed_Current, "LED", img_Current,
                Radios(RBtnCurrentBrightness_0, "0%", RBtnCurrentBrightness_25, "25%", RBtnCurrentBrightness_50, "50%", RBtnCurrentBrightness_75, "75%", RBtnCurrentBrightness_100, "100%"),
                LblSpeed_Current, "Speed", img_Dir_Current,
                Radios(RbtnSpeedShort_DURATION_Current, "Short", RbtnSpeedMedium_DURATION_Current, "Medium", RbtnSpeedLong_DURATION_Current, "Long"));
            Mask(Canvas_Current, mask_Current);
            Place(Canvas_RainDrop, LblColor_RainDrop, "Color", LblSky_RainDrop, "Sky", LblStars_RainDrop, "Stars",
                Radios(RbtnSingle_SkyRainDrop, "Single Sky", RbtnOff_SkyRainDrop, "Off Sky"),
                Radios(RbtnSingle_StarsRainDrop, "Single Stars", RbtnDouble_StarsRainDrop, "Double Stars", RbtnRandom_StarRainDrop, "Random Star"),
                Swatches(RbtnSingleColor_StarsRainDrop_Sky, RbtnSingleColor_StarsRainDrop_Stars, RbtnDoubleColor01_StarsRainDrop, RbtnDoubleColor02_StarsRainDrop),
                TbRainDropHue, ucColorH_RainDrop, ucColorPicker_RainDrop, ucColorR_RainDrop, ucColorG_RainDrop,
                ucColorB_RainDrop, ucColorS_RainDrop, ucColorL_RainDrop, BtnRainDropImglight_r, "R",
                BtnRainDropImglight_b, "B", BtnRainDropImglight_g, "G", LblSaturation_RainDrop, "Saturation",
                imgSlider_saturation_RainDrop, slider_Saturation_RainDrop, LblBrighness_RainDrop, "Brighness",
                imgSlider_Brighness_RainDrop, slider_Brighness_RainDrop, LblLed_RainDrop, "LED", img_RainDrop,
                Radios(RBtnRainDropBrightness_0, "0%", RBtnRainDropBrightness_25, "25%", RBtnRainDropBrightness_50, "50%", RBtnRainDropBrightness_75, "75%", RBtnRainDropBrightness_100, "100%"),
                LblSpeed_RainDrop, "Speed", img_Dir_RainDrop,
                Radios(RbtnSpeedShort_DURATION_RainDrop, "Short", RbtnSpeedMedium_DURATION_RainDrop, "Medium", RbtnSpeedLong_DURATION_RainDrop, "Long"));
            Mask(Canvas_RainDrop, mask_RainDrop);
        }

        void At(FrameworkElement element, double dLeft, double dTop, string strText)
        {
            if (strText != null)
                ((ContentControl)element).Content = strText;
            Canvas.SetLeft(element, dLeft);
            Canvas.SetTop(element, dTop);
            MainCanvas.Children.Add(element);
        }

        // An effect's controls in rows on its canvas, which ShowEffect shows; a string after a label, button or
        // check box is its text.
        void Place(Canvas canvas, params object[] elements)
        {
            WrapPanel panel = new WrapPanel { Width = 560 };
            foreach (object element in elements)
            {
                if (element is string)
                {
                    ((ContentControl)panel.Children[panel.Children.Count - 1]).Content = element;
                    continue;
                }
                if (element is Canvas)   // a gradient bar's colour stops, or a mask over part of it
                {
                    ((Canvas)element).Width = 169;
                    ((Canvas)element).Height = 20;
                }
                if (element is Slider)
                {
                    ((Slider)element).Style = (Style)FindResource("SliderRect");
                    ((Slider)element).Maximum = 1;
                }
                panel.Children.Add((UIElement)element);
            }
            canvas.Children.Add(panel);
            canvas.Visibility = Visibility.Hidden;
            At(canvas, 220, 330, null);
        }

        // Options of which one is checked at a time (they share a parent), each followed by its text.
        StackPanel Radios(params object[] options)
        {
            StackPanel group = new StackPanel { Orientation = Orientation.Horizontal };
            for (int i = 0; i < options.Length; i += 2)
            {
                ((RadioButton)options[i]).Content = options[i + 1];
                group.Children.Add((RadioButton)options[i]);
            }
            return group;
        }

        // Colour swatches: options painted with their colour (template part Rect).
        StackPanel Swatches(params RadioButton[] swatches)
        {
            StackPanel group = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (RadioButton swatch in swatches)
            {
                swatch.Style = (Style)FindResource("rbbtnColorBar");
                swatch.Width = swatch.Height = 20;
                group.Children.Add(swatch);
            }
            return group;
        }

        ComboBox Items(ComboBox comboBox, params ComboBoxItem[] items)
        {
            comboBox.Width = 120;
            for (int i = 0; i < items.Length; i++)
            {
                items[i].Content = "Pattern " + (i + 1).ToString();
                comboBox.Items.Add(items[i]);
            }
            return comboBox;
        }

        // Covers an effect's controls while they do not apply (the code shows it).
        void Mask(Canvas canvas, Border mask)
        {
            mask.Width = 560;
            mask.Height = 250;
            mask.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0x80, 0, 0, 0));
            mask.Visibility = Visibility.Hidden;
            canvas.Children.Add(mask);
        }
    }
}
