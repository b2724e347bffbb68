#pragma warning disable 1591

namespace MousePad_DALLATEC {
    
    
    /// <summary>
    /// Lighting
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Lighting : global::System.Windows.Controls.UserControl, global::System.Windows.Markup.IComponentConnector {
        
        
        #line 27 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvLighting;
        
        #line default
        #line hidden
        
        
        #line 29 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.ComboBox cbEffect;
        
        #line default
        #line hidden
        
        
        #line 40 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvStatic;
        
        #line default
        #line hidden
        
        
        #line 53 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvLEDBrightness_Static;
        
        #line default
        #line hidden
        
        
        #line 60 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbBrightness_Static;
        
        #line default
        #line hidden
        
        
        #line 63 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_100_Static;
        
        #line default
        #line hidden
        
        
        #line 70 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_75_Static;
        
        #line default
        #line hidden
        
        
        #line 77 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_50_Static;
        
        #line default
        #line hidden
        
        
        #line 84 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_25_Static;
        
        #line default
        #line hidden
        
        
        #line 91 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_0_Static;
        
        #line default
        #line hidden
        
        
        #line 106 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvHue_Static;
        
        #line default
        #line hidden
        
        
        #line 121 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbColorLevel_Static;
        
        #line default
        #line hidden
        
        
        #line 148 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBox TbHue_Static;
        
        #line default
        #line hidden
        
        
        #line 161 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblHue_Static;
        
        #line default
        #line hidden
        
        
        #line 163 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvColorPicker_Static;
        
        #line default
        #line hidden
        
        
        #line 175 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.ColorPicker ucColorPicker_Static;
        
        #line default
        #line hidden
        
        
        #line 180 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnRed_Static;
        
        #line default
        #line hidden
        
        
        #line 185 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnGreen_Static;
        
        #line default
        #line hidden
        
        
        #line 190 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnBlue_Static;
        
        #line default
        #line hidden
        
        
        #line 202 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSaturation_Static;
        
        #line default
        #line hidden
        
        
        #line 207 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblSaturation_Static;
        
        #line default
        #line hidden
        
        
        #line 208 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_saturation_Static;
        
        #line default
        #line hidden
        
        
        #line 212 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Saturation_Static;
        
        #line default
        #line hidden
        
        
        #line 223 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvBrightness_Static;
        
        #line default
        #line hidden
        
        
        #line 228 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblBrightness_Static;
        
        #line default
        #line hidden
        
        
        #line 229 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_Brighness_Static;
        
        #line default
        #line hidden
        
        
        #line 233 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Brightness_Static;
        
        #line default
        #line hidden
        
        
        #line 245 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorR_Static;
        
        #line default
        #line hidden
        
        
        #line 246 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorG_Static;
        
        #line default
        #line hidden
        
        
        #line 247 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorB_Static;
        
        #line default
        #line hidden
        
        
        #line 248 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorH_Static;
        
        #line default
        #line hidden
        
        
        #line 249 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorS_Static;
        
        #line default
        #line hidden
        
        
        #line 250 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorL_Static;
        
        #line default
        #line hidden
        
        
        #line 258 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorR_Static;
        
        #line default
        #line hidden
        
        
        #line 262 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorG_Static;
        
        #line default
        #line hidden
        
        
        #line 266 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorB_Static;
        
        #line default
        #line hidden
        
        
        #line 274 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvBreathing;
        
        #line default
        #line hidden
        
        
        #line 287 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvLEDBrightness_Breathing;
        
        #line default
        #line hidden
        
        
        #line 294 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbBrightness_Breathing;
        
        #line default
        #line hidden
        
        
        #line 297 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_100_Breathing;
        
        #line default
        #line hidden
        
        
        #line 304 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_75_Breathing;
        
        #line default
        #line hidden
        
        
        #line 311 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_50_Breathing;
        
        #line default
        #line hidden
        
        
        #line 318 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_25_Breathing;
        
        #line default
        #line hidden
        
        
        #line 325 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_0_Breathing;
        
        #line default
        #line hidden
        
        
        #line 336 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvHue_Breathing;
        
        #line default
        #line hidden
        
        
        #line 351 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbColorLevel_Breathing;
        
        #line default
        #line hidden
        
        
        #line 361 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvColorStatic_Breathing;
        
        #line default
        #line hidden
        
        
        #line 364 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSingle_Breathing;
        
        #line default
        #line hidden
        
        
        #line 371 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnDouble_Breathing;
        
        #line default
        #line hidden
        
        
        #line 378 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnRandom_Breathing;
        
        #line default
        #line hidden
        
        
        #line 388 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSingleColor_Breathing;
        
        #line default
        #line hidden
        
        
        #line 395 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnDoubleColor01_Breathing;
        
        #line default
        #line hidden
        
        
        #line 402 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnDoubleColor02_Breathing;
        
        #line default
        #line hidden
        
        
        #line 434 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBox TbHue_Breathing;
        
        #line default
        #line hidden
        
        
        #line 447 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblHue_Breathing;
        
        #line default
        #line hidden
        
        
        #line 449 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvColorPicker_Breathing;
        
        #line default
        #line hidden
        
        
        #line 461 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.ColorPicker ucColorPicker_Breathing;
        
        #line default
        #line hidden
        
        
        #line 466 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnRed_Breathing;
        
        #line default
        #line hidden
        
        
        #line 471 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnGreen_Breathing;
        
        #line default
        #line hidden
        
        
        #line 476 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnBlue_Breathing;
        
        #line default
        #line hidden
        
        
        #line 488 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvBreathing_Saturation;
        
        #line default
        #line hidden
        
        
        #line 493 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblSaturation_Breathing;
        
        #line default
        #line hidden
        
        
        #line 494 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_saturation_Breathing;
        
        #line default
        #line hidden
        
        
        #line 498 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Saturation_Breathing;
        
        #line default
        #line hidden
        
        
        #line 509 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvBreathing_Brightness;
        
        #line default
        #line hidden
        
        
        #line 514 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblBrightness_Breathing;
        
        #line default
        #line hidden
        
        
        #line 515 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_Brighness_Breathing;
        
        #line default
        #line hidden
        
        
        #line 519 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Brightness_Breathing;
        
        #line default
        #line hidden
        
        
        #line 531 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorR_Breathing;
        
        #line default
        #line hidden
        
        
        #line 532 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorG_Breathing;
        
        #line default
        #line hidden
        
        
        #line 533 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorB_Breathing;
        
        #line default
        #line hidden
        
        
        #line 534 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorH_Breathing;
        
        #line default
        #line hidden
        
        
        #line 535 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorS_Breathing;
        
        #line default
        #line hidden
        
        
        #line 536 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorL_Breathing;
        
        #line default
        #line hidden
        
        
        #line 544 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorR_Breathing;
        
        #line default
        #line hidden
        
        
        #line 548 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorG_Breathing;
        
        #line default
        #line hidden
        
        
        #line 552 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorB_Breathing;
        
        #line default
        #line hidden
        
        
        #line 560 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSpeed_Breathing;
        
        #line default
        #line hidden
        
        
        #line 573 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbSpeed_Breathing;
        
        #line default
        #line hidden
        
        
        #line 576 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedSlow_Breathing;
        
        #line default
        #line hidden
        
        
        #line 583 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedMedium_Breathing;
        
        #line default
        #line hidden
        
        
        #line 590 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedFast_Breathing;
        
        #line default
        #line hidden
        
        
        #line 600 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvColorCycle;
        
        #line default
        #line hidden
        
        
        #line 613 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvLEDBrightness_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 620 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbBrightness_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 623 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_100_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 630 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_75_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 637 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_50_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 644 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_25_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 651 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_0_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 661 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSpeed_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 674 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbSpeed_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 677 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedSlow_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 684 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedMedium_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 691 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedFast_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 702 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvWave;
        
        #line default
        #line hidden
        
        
        #line 716 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvDirection_Wave;
        
        #line default
        #line hidden
        
        
        #line 729 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbDirection_Wave;
        
        #line default
        #line hidden
        
        
        #line 731 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.StackPanel SpDirction_Wave;
        
        #line default
        #line hidden
        
        
        #line 734 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnCounterclockwise_Wave;
        
        #line default
        #line hidden
        
        
        #line 741 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnClockwise_Wave;
        
        #line default
        #line hidden
        
        
        #line 749 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvLEDBrightness_Wave;
        
        #line default
        #line hidden
        
        
        #line 756 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbBrightness_Wave;
        
        #line default
        #line hidden
        
        
        #line 759 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_100_Wave;
        
        #line default
        #line hidden
        
        
        #line 766 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_75_Wave;
        
        #line default
        #line hidden
        
        
        #line 773 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_50_Wave;
        
        #line default
        #line hidden
        
        
        #line 780 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_25_Wave;
        
        #line default
        #line hidden
        
        
        #line 787 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_0_Wave;
        
        #line default
        #line hidden
        
        
        #line 797 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSpeed_Wave;
        
        #line default
        #line hidden
        
        
        #line 810 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbSpeed_Wave;
        
        #line default
        #line hidden
        
        
        #line 813 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedSlow_Wave;
        
        #line default
        #line hidden
        
        
        #line 820 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedMedium_Wave;
        
        #line default
        #line hidden
        
        
        #line 827 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedFast_Wave;
        
        #line default
        #line hidden
        
        
        #line 834 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvHue_Wave;
        
        #line default
        #line hidden
        
        
        #line 836 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbColorLevel_Wave;
        
        #line default
        #line hidden
        
        
        #line 860 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.ComboBox cbColorPattern_Wave;
        
        #line default
        #line hidden
        
        
        #line 864 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.ComboBoxItem cbColorPattern00_Wave;
        
        #line default
        #line hidden
        
        
        #line 883 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.ComboBoxItem cbColorPattern01_Wave;
        
        #line default
        #line hidden
        
        
        #line 900 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.ComboBoxItem cbColorPattern02_Wave;
        
        #line default
        #line hidden
        
        
        #line 904 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.ComboBoxItem cbColorPattern03_Wave;
        
        #line default
        #line hidden
        
        
        #line 925 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.ComboBoxItem cbColorPattern04_Wave;
        
        #line default
        #line hidden
        
        
        #line 942 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.ComboBoxItem cbColorPattern05_Wave;
        
        #line default
        #line hidden
        
        
        #line 944 "..\..\..\Lighting.xaml"
        public global::System.Windows.Shapes.Rectangle RectWaveComboboxitem;
        
        #line default
        #line hidden
        
        
        #line 948 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image ImgWaveComboboxitem;
        
        #line default
        #line hidden
        
        
        #line 953 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider sliderColorBar_Wave;
        
        #line default
        #line hidden
        
        
        #line 959 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas PatternWaveCanvas;
        
        #line default
        #line hidden
        
        
        #line 988 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBox TbHue_Wave;
        
        #line default
        #line hidden
        
        
        #line 1001 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblHue_Wave;
        
        #line default
        #line hidden
        
        
        #line 1003 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvColorPicker_Wave;
        
        #line default
        #line hidden
        
        
        #line 1015 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.ColorPicker ucColorPicker_Wave;
        
        #line default
        #line hidden
        
        
        #line 1020 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnRed_Wave;
        
        #line default
        #line hidden
        
        
        #line 1025 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnGreen_Wave;
        
        #line default
        #line hidden
        
        
        #line 1030 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnBlue_Wave;
        
        #line default
        #line hidden
        
        
        #line 1042 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSaturation_Wave;
        
        #line default
        #line hidden
        
        
        #line 1047 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblSaturation_Wave;
        
        #line default
        #line hidden
        
        
        #line 1048 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_saturation_Wave;
        
        #line default
        #line hidden
        
        
        #line 1052 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Saturation_Wave;
        
        #line default
        #line hidden
        
        
        #line 1063 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvBrightness_Wave;
        
        #line default
        #line hidden
        
        
        #line 1068 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblBrightness_Wave;
        
        #line default
        #line hidden
        
        
        #line 1069 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_Brighness_Wave;
        
        #line default
        #line hidden
        
        
        #line 1073 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Brightness_Wave;
        
        #line default
        #line hidden
        
        
        #line 1085 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorR_Wave;
        
        #line default
        #line hidden
        
        
        #line 1086 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorG_Wave;
        
        #line default
        #line hidden
        
        
        #line 1087 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorB_Wave;
        
        #line default
        #line hidden
        
        
        #line 1088 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorH_Wave;
        
        #line default
        #line hidden
        
        
        #line 1089 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorS_Wave;
        
        #line default
        #line hidden
        
        
        #line 1090 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorL_Wave;
        
        #line default
        #line hidden
        
        
        #line 1098 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorR_Wave;
        
        #line default
        #line hidden
        
        
        #line 1102 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorG_Wave;
        
        #line default
        #line hidden
        
        
        #line 1106 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorB_Wave;
        
        #line default
        #line hidden
        
        
        #line 1113 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Border mask_Wave;
        
        #line default
        #line hidden
        
        
        #line 1125 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvWavePlane;
        
        #line default
        #line hidden
        
        
        #line 1134 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvDirection_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1147 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbDirection_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1149 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.StackPanel SpDirction_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1152 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnUp_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1159 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnDown_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1166 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnLeft_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1173 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnRight_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1183 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvLEDBrightness_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1190 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbBrightness_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1193 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_100_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1200 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_75_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1207 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_50_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1214 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_25_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1221 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_0_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1232 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSpeed_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1245 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbSpeed_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1248 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedSlow_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1255 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedMedium_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1262 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedFast_WavePlane;
        
        #line default
        #line hidden
        
        
        #line 1273 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvComet;
        
        #line default
        #line hidden
        
        
        #line 1286 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvDirection_Comet;
        
        #line default
        #line hidden
        
        
        #line 1299 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbDirection_Comet;
        
        #line default
        #line hidden
        
        
        #line 1301 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.StackPanel SpDirction_Comet;
        
        #line default
        #line hidden
        
        
        #line 1304 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnCounterclockwise_Comet;
        
        #line default
        #line hidden
        
        
        #line 1311 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnClockwise_Comet;
        
        #line default
        #line hidden
        
        
        #line 1318 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBidirectional_Comet;
        
        #line default
        #line hidden
        
        
        #line 1328 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvLEDBrightness_Comet;
        
        #line default
        #line hidden
        
        
        #line 1335 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbBrightness_Comet;
        
        #line default
        #line hidden
        
        
        #line 1338 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_100_Comet;
        
        #line default
        #line hidden
        
        
        #line 1345 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_75_Comet;
        
        #line default
        #line hidden
        
        
        #line 1352 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_50_Comet;
        
        #line default
        #line hidden
        
        
        #line 1359 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_25_Comet;
        
        #line default
        #line hidden
        
        
        #line 1366 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_0_Comet;
        
        #line default
        #line hidden
        
        
        #line 1376 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSpeed_Comet;
        
        #line default
        #line hidden
        
        
        #line 1389 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbSpeed_Comet;
        
        #line default
        #line hidden
        
        
        #line 1392 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedSlow_Comet;
        
        #line default
        #line hidden
        
        
        #line 1399 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedMedium_Comet;
        
        #line default
        #line hidden
        
        
        #line 1406 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedFast_Comet;
        
        #line default
        #line hidden
        
        
        #line 1413 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvHue_Comet;
        
        #line default
        #line hidden
        
        
        #line 1415 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbColorLevel_Comet;
        
        #line default
        #line hidden
        
        
        #line 1430 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBox TbHue_Comet;
        
        #line default
        #line hidden
        
        
        #line 1443 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblHue_Comet;
        
        #line default
        #line hidden
        
        
        #line 1445 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvColorPicker_Comet;
        
        #line default
        #line hidden
        
        
        #line 1457 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.ColorPicker ucColorPicker_Comet;
        
        #line default
        #line hidden
        
        
        #line 1462 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnRed_Comet;
        
        #line default
        #line hidden
        
        
        #line 1467 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnGreen_Comet;
        
        #line default
        #line hidden
        
        
        #line 1472 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnBlue_Comet;
        
        #line default
        #line hidden
        
        
        #line 1484 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSaturation_Comet;
        
        #line default
        #line hidden
        
        
        #line 1489 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblSaturation_Comet;
        
        #line default
        #line hidden
        
        
        #line 1490 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_saturation_Comet;
        
        #line default
        #line hidden
        
        
        #line 1494 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Saturation_Comet;
        
        #line default
        #line hidden
        
        
        #line 1505 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvBrightness_Comet;
        
        #line default
        #line hidden
        
        
        #line 1510 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblBrightness_Comet;
        
        #line default
        #line hidden
        
        
        #line 1511 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_Brighness_Comet;
        
        #line default
        #line hidden
        
        
        #line 1515 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Brightness_Comet;
        
        #line default
        #line hidden
        
        
        #line 1527 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorR_Comet;
        
        #line default
        #line hidden
        
        
        #line 1528 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorG_Comet;
        
        #line default
        #line hidden
        
        
        #line 1529 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorB_Comet;
        
        #line default
        #line hidden
        
        
        #line 1530 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorH_Comet;
        
        #line default
        #line hidden
        
        
        #line 1531 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorS_Comet;
        
        #line default
        #line hidden
        
        
        #line 1532 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorL_Comet;
        
        #line default
        #line hidden
        
        
        #line 1540 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorR_Comet;
        
        #line default
        #line hidden
        
        
        #line 1544 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorG_Comet;
        
        #line default
        #line hidden
        
        
        #line 1548 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorB_Comet;
        
        #line default
        #line hidden
        
        
        #line 1555 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvGlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1568 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvDirection_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1581 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbDirection_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1583 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.StackPanel SpDirction_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1586 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnCounterclockwise_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1593 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnClockwise_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1601 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvLEDBrightness_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1608 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbBrightness_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1611 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_100_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1618 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_75_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1625 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_50_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1632 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_25_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1639 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_0_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1649 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSpeed_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1662 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbSpeed_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1665 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedSlow_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1672 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedMedium_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1679 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedFast_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1686 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvHue_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1688 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbColorLevel_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1698 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBox TbHue_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1711 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblHue_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1713 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvColorPicker_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1725 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.ColorPicker ucColorPicker_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1730 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnRed_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1735 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnGreen_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1740 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnBlue_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1752 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSaturation_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1757 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblSaturation_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1758 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_saturation_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1762 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Saturation_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1773 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvBrightness_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1778 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblBrightness_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1779 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_Brighness_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1783 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Brightness_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1795 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorR_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1796 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorG_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1797 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorB_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1798 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorH_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1799 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorS_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1800 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorL_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1808 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorR_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1812 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorG_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1816 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorB_GlowingYoyo;
        
        #line default
        #line hidden
        
        
        #line 1824 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvCross;
        
        #line default
        #line hidden
        
        
        #line 1837 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvLEDBrightness_Cross;
        
        #line default
        #line hidden
        
        
        #line 1844 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbBrightness_Cross;
        
        #line default
        #line hidden
        
        
        #line 1847 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_100_Cross;
        
        #line default
        #line hidden
        
        
        #line 1854 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_75_Cross;
        
        #line default
        #line hidden
        
        
        #line 1861 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_50_Cross;
        
        #line default
        #line hidden
        
        
        #line 1868 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_25_Cross;
        
        #line default
        #line hidden
        
        
        #line 1875 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_0_Cross;
        
        #line default
        #line hidden
        
        
        #line 1885 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSpeed_Cross;
        
        #line default
        #line hidden
        
        
        #line 1898 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbSpeed_Cross;
        
        #line default
        #line hidden
        
        
        #line 1901 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedSlow_Cross;
        
        #line default
        #line hidden
        
        
        #line 1908 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedMedium_Cross;
        
        #line default
        #line hidden
        
        
        #line 1915 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedFast_Cross;
        
        #line default
        #line hidden
        
        
        #line 1922 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvHue_Cross;
        
        #line default
        #line hidden
        
        
        #line 1924 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbColorLevel_Cross;
        
        #line default
        #line hidden
        
        
        #line 1932 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvColor_Cross;
        
        #line default
        #line hidden
        
        
        #line 1935 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RbtnColor01_Cross;
        
        #line default
        #line hidden
        
        
        #line 1942 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RbtnColor02_Cross;
        
        #line default
        #line hidden
        
        
        #line 1953 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBox TbHue_Cross;
        
        #line default
        #line hidden
        
        
        #line 1966 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblHue_Cross;
        
        #line default
        #line hidden
        
        
        #line 1968 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvColorPicker_Cross;
        
        #line default
        #line hidden
        
        
        #line 1980 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.ColorPicker ucColorPicker_Cross;
        
        #line default
        #line hidden
        
        
        #line 1985 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnRed_Cross;
        
        #line default
        #line hidden
        
        
        #line 1990 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnGreen_Cross;
        
        #line default
        #line hidden
        
        
        #line 1995 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnBlue_Cross;
        
        #line default
        #line hidden
        
        
        #line 2007 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSaturation_Cross;
        
        #line default
        #line hidden
        
        
        #line 2012 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblSaturation_Cross;
        
        #line default
        #line hidden
        
        
        #line 2013 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_saturation_Cross;
        
        #line default
        #line hidden
        
        
        #line 2017 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Saturation_Cross;
        
        #line default
        #line hidden
        
        
        #line 2028 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvBrightness_Cross;
        
        #line default
        #line hidden
        
        
        #line 2033 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblBrightness_Cross;
        
        #line default
        #line hidden
        
        
        #line 2034 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_Brighness_Cross;
        
        #line default
        #line hidden
        
        
        #line 2038 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Brightness_Cross;
        
        #line default
        #line hidden
        
        
        #line 2050 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorR_Cross;
        
        #line default
        #line hidden
        
        
        #line 2051 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorG_Cross;
        
        #line default
        #line hidden
        
        
        #line 2052 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorB_Cross;
        
        #line default
        #line hidden
        
        
        #line 2053 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorH_Cross;
        
        #line default
        #line hidden
        
        
        #line 2054 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorS_Cross;
        
        #line default
        #line hidden
        
        
        #line 2055 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorL_Cross;
        
        #line default
        #line hidden
        
        
        #line 2063 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorR_Cross;
        
        #line default
        #line hidden
        
        
        #line 2067 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorG_Cross;
        
        #line default
        #line hidden
        
        
        #line 2071 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorB_Cross;
        
        #line default
        #line hidden
        
        
        #line 2079 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvStarryNight;
        
        #line default
        #line hidden
        
        
        #line 2092 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvLEDBrightness_StaryNight;
        
        #line default
        #line hidden
        
        
        #line 2099 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbBrightness_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2102 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_100_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2109 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_75_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2116 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_50_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2123 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_25_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2130 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnBrightness_0_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2140 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvSpeed_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2153 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbSpeed_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2156 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedSlow_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2163 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedMedium_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2170 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RBtnSpeedFast_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2177 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvStarryNight_Hue;
        
        #line default
        #line hidden
        
        
        #line 2179 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbColorLevel_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2189 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvColorStatic_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2201 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbSky_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2204 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton Rbtn_Sky_Single_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2211 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton Rbtn_Sky_Off_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2220 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RbtnSingleColor_Sky_StarsStarryNight;
        
        #line default
        #line hidden
        
        
        #line 2223 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvStars_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2233 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBlock TbStars_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2236 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton Rbtn_Stars_Single_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2243 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton Rbtn_Stars_Random_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2252 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.RadioButton RbtnSingleColor_Stars_StarsStarryNight;
        
        #line default
        #line hidden
        
        
        #line 2286 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.TextBox TbHue_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2299 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblHue_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2301 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvColorPicker_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2313 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.ColorPicker ucColorPicker_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2318 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnRed_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2323 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnGreen_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2328 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnBlue_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2340 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvStarryNight_Saturation;
        
        #line default
        #line hidden
        
        
        #line 2345 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblSaturation_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2346 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_Saturation_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2350 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Saturation_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2361 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Canvas CvStarryNight_Brightness;
        
        #line default
        #line hidden
        
        
        #line 2366 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblBrightness_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2367 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Image imgSlider_Brighness_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2371 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Slider slider_Brightness_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2383 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorR_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2384 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorG_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2385 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorB_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2386 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorH_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2387 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorS_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2388 "..\..\..\Lighting.xaml"
        public MousePad_DALLATEC.NumericUpDown ucColorL_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2396 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorR_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2400 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorG_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2404 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Label LblColorB_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2411 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Border mask_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 2423 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnDefault;
        
        #line default
        #line hidden
        
        
        #line 2429 "..\..\..\Lighting.xaml"
        public global::System.Windows.Controls.Button BtnSave;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/MousePad_DALLATEC;component/lighting.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Lighting.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.CvLighting = ((System.Windows.Controls.Canvas)(target));
            return;
            case 2:
            this.cbEffect = ((System.Windows.Controls.ComboBox)(target));
            
            #line 29 "..\..\..\Lighting.xaml"
            this.cbEffect.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cbEffect_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 3:
            this.CvStatic = ((System.Windows.Controls.Canvas)(target));
            return;
            case 4:
            this.CvLEDBrightness_Static = ((System.Windows.Controls.Canvas)(target));
            return;
            case 5:
            this.TbBrightness_Static = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 6:
            this.RBtnBrightness_100_Static = ((System.Windows.Controls.RadioButton)(target));
            
            #line 63 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_100_Static.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 7:
            this.RBtnBrightness_75_Static = ((System.Windows.Controls.RadioButton)(target));
            
            #line 70 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_75_Static.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 8:
            this.RBtnBrightness_50_Static = ((System.Windows.Controls.RadioButton)(target));
            
            #line 77 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_50_Static.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 9:
            this.RBtnBrightness_25_Static = ((System.Windows.Controls.RadioButton)(target));
            
            #line 84 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_25_Static.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 10:
            this.RBtnBrightness_0_Static = ((System.Windows.Controls.RadioButton)(target));
            
            #line 91 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_0_Static.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 11:
            this.CvHue_Static = ((System.Windows.Controls.Canvas)(target));
            return;
            case 12:
            this.TbColorLevel_Static = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.TbHue_Static = ((System.Windows.Controls.TextBox)(target));
            return;
            case 14:
            this.LblHue_Static = ((System.Windows.Controls.Label)(target));
            return;
            case 15:
            this.CvColorPicker_Static = ((System.Windows.Controls.Canvas)(target));
            return;
            case 16:
            this.ucColorPicker_Static = ((MousePad_DALLATEC.ColorPicker)(target));
            return;
            case 17:
            this.BtnRed_Static = ((System.Windows.Controls.Button)(target));
            
            #line 180 "..\..\..\Lighting.xaml"
            this.BtnRed_Static.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 18:
            this.BtnGreen_Static = ((System.Windows.Controls.Button)(target));
            
            #line 185 "..\..\..\Lighting.xaml"
            this.BtnGreen_Static.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 19:
            this.BtnBlue_Static = ((System.Windows.Controls.Button)(target));
            
            #line 190 "..\..\..\Lighting.xaml"
            this.BtnBlue_Static.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 20:
            this.CvSaturation_Static = ((System.Windows.Controls.Canvas)(target));
            return;
            case 21:
            this.LblSaturation_Static = ((System.Windows.Controls.Label)(target));
            return;
            case 22:
            this.imgSlider_saturation_Static = ((System.Windows.Controls.Image)(target));
            return;
            case 23:
            this.slider_Saturation_Static = ((System.Windows.Controls.Slider)(target));
            
            #line 212 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Static.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 212 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Static.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 212 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Static.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_S_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 24:
            this.CvBrightness_Static = ((System.Windows.Controls.Canvas)(target));
            return;
            case 25:
            this.LblBrightness_Static = ((System.Windows.Controls.Label)(target));
            return;
            case 26:
            this.imgSlider_Brighness_Static = ((System.Windows.Controls.Image)(target));
            return;
            case 27:
            this.slider_Brightness_Static = ((System.Windows.Controls.Slider)(target));
            
            #line 233 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Static.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 233 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Static.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 233 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Static.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_B_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 28:
            this.ucColorR_Static = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 29:
            this.ucColorG_Static = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 30:
            this.ucColorB_Static = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 31:
            this.ucColorH_Static = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 32:
            this.ucColorS_Static = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 33:
            this.ucColorL_Static = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 34:
            this.LblColorR_Static = ((System.Windows.Controls.Label)(target));
            return;
            case 35:
            this.LblColorG_Static = ((System.Windows.Controls.Label)(target));
            return;
            case 36:
            this.LblColorB_Static = ((System.Windows.Controls.Label)(target));
            return;
            case 37:
            this.CvBreathing = ((System.Windows.Controls.Canvas)(target));
            return;
            case 38:
            this.CvLEDBrightness_Breathing = ((System.Windows.Controls.Canvas)(target));
            return;
            case 39:
            this.TbBrightness_Breathing = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 40:
            this.RBtnBrightness_100_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 297 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_100_Breathing.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 41:
            this.RBtnBrightness_75_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 304 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_75_Breathing.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 42:
            this.RBtnBrightness_50_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 311 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_50_Breathing.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 43:
            this.RBtnBrightness_25_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 318 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_25_Breathing.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 44:
            this.RBtnBrightness_0_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 325 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_0_Breathing.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 45:
            this.CvHue_Breathing = ((System.Windows.Controls.Canvas)(target));
            return;
            case 46:
            this.TbColorLevel_Breathing = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 47:
            this.CvColorStatic_Breathing = ((System.Windows.Controls.Canvas)(target));
            return;
            case 48:
            this.RBtnSingle_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 364 "..\..\..\Lighting.xaml"
            this.RBtnSingle_Breathing.Checked += new System.Windows.RoutedEventHandler(this.ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 49:
            this.RBtnDouble_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 371 "..\..\..\Lighting.xaml"
            this.RBtnDouble_Breathing.Checked += new System.Windows.RoutedEventHandler(this.ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 50:
            this.RBtnRandom_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 378 "..\..\..\Lighting.xaml"
            this.RBtnRandom_Breathing.Checked += new System.Windows.RoutedEventHandler(this.ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 51:
            this.RBtnSingleColor_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 395 "..\..\..\Lighting.xaml"
            this.RBtnSingleColor_Breathing.Checked += new System.Windows.RoutedEventHandler(this.Color_Checked);
            
            #line default
            #line hidden
            return;
            case 52:
            this.RBtnDoubleColor01_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 402 "..\..\..\Lighting.xaml"
            this.RBtnDoubleColor01_Breathing.Checked += new System.Windows.RoutedEventHandler(this.Color_Checked);
            
            #line default
            #line hidden
            return;
            case 53:
            this.RBtnDoubleColor02_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 409 "..\..\..\Lighting.xaml"
            this.RBtnDoubleColor02_Breathing.Checked += new System.Windows.RoutedEventHandler(this.Color_Checked);
            
            #line default
            #line hidden
            return;
            case 54:
            this.TbHue_Breathing = ((System.Windows.Controls.TextBox)(target));
            return;
            case 55:
            this.LblHue_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 56:
            this.CvColorPicker_Breathing = ((System.Windows.Controls.Canvas)(target));
            return;
            case 57:
            this.ucColorPicker_Breathing = ((MousePad_DALLATEC.ColorPicker)(target));
            return;
            case 58:
            this.BtnRed_Breathing = ((System.Windows.Controls.Button)(target));
            
            #line 466 "..\..\..\Lighting.xaml"
            this.BtnRed_Breathing.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 59:
            this.BtnGreen_Breathing = ((System.Windows.Controls.Button)(target));
            
            #line 471 "..\..\..\Lighting.xaml"
            this.BtnGreen_Breathing.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 60:
            this.BtnBlue_Breathing = ((System.Windows.Controls.Button)(target));
            
            #line 476 "..\..\..\Lighting.xaml"
            this.BtnBlue_Breathing.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 61:
            this.CvBreathing_Saturation = ((System.Windows.Controls.Canvas)(target));
            return;
            case 62:
            this.LblSaturation_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 63:
            this.imgSlider_saturation_Breathing = ((System.Windows.Controls.Image)(target));
            return;
            case 64:
            this.slider_Saturation_Breathing = ((System.Windows.Controls.Slider)(target));
            
            #line 498 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Breathing.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 498 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Breathing.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 498 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Breathing.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_S_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 65:
            this.CvBreathing_Brightness = ((System.Windows.Controls.Canvas)(target));
            return;
            case 66:
            this.LblBrightness_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 67:
            this.imgSlider_Brighness_Breathing = ((System.Windows.Controls.Image)(target));
            return;
            case 68:
            this.slider_Brightness_Breathing = ((System.Windows.Controls.Slider)(target));
            
            #line 519 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Breathing.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 519 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Breathing.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 519 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Breathing.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_B_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 69:
            this.ucColorR_Breathing = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 70:
            this.ucColorG_Breathing = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 71:
            this.ucColorB_Breathing = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 72:
            this.ucColorH_Breathing = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 73:
            this.ucColorS_Breathing = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 74:
            this.ucColorL_Breathing = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 75:
            this.LblColorR_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 76:
            this.LblColorG_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 77:
            this.LblColorB_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 78:
            this.CvSpeed_Breathing = ((System.Windows.Controls.Canvas)(target));
            return;
            case 79:
            this.TbSpeed_Breathing = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 80:
            this.RBtnSpeedSlow_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 576 "..\..\..\Lighting.xaml"
            this.RBtnSpeedSlow_Breathing.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 81:
            this.RBtnSpeedMedium_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 583 "..\..\..\Lighting.xaml"
            this.RBtnSpeedMedium_Breathing.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 82:
            this.RBtnSpeedFast_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 590 "..\..\..\Lighting.xaml"
            this.RBtnSpeedFast_Breathing.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 83:
            this.CvColorCycle = ((System.Windows.Controls.Canvas)(target));
            return;
            case 84:
            this.CvLEDBrightness_ColorCycle = ((System.Windows.Controls.Canvas)(target));
            return;
            case 85:
            this.TbBrightness_ColorCycle = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 86:
            this.RBtnBrightness_100_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            
            #line 623 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_100_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 87:
            this.RBtnBrightness_75_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            
            #line 630 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_75_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 88:
            this.RBtnBrightness_50_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            
            #line 637 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_50_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 89:
            this.RBtnBrightness_25_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            
            #line 644 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_25_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 90:
            this.RBtnBrightness_0_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            
            #line 651 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_0_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 91:
            this.CvSpeed_ColorCycle = ((System.Windows.Controls.Canvas)(target));
            return;
            case 92:
            this.TbSpeed_ColorCycle = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 93:
            this.RBtnSpeedSlow_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            
            #line 684 "..\..\..\Lighting.xaml"
            this.RBtnSpeedSlow_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 94:
            this.RBtnSpeedMedium_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            
            #line 691 "..\..\..\Lighting.xaml"
            this.RBtnSpeedMedium_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 95:
            this.RBtnSpeedFast_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            
            #line 698 "..\..\..\Lighting.xaml"
            this.RBtnSpeedFast_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 96:
            this.CvWave = ((System.Windows.Controls.Canvas)(target));
            return;
            case 97:
            this.CvDirection_Wave = ((System.Windows.Controls.Canvas)(target));
            return;
            case 98:
            this.TbDirection_Wave = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 99:
            this.SpDirction_Wave = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 100:
            this.RBtnCounterclockwise_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 741 "..\..\..\Lighting.xaml"
            this.RBtnCounterclockwise_Wave.Checked += new System.Windows.RoutedEventHandler(this.Direction_Checked);
            
            #line default
            #line hidden
            return;
            case 101:
            this.RBtnClockwise_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 748 "..\..\..\Lighting.xaml"
            this.RBtnClockwise_Wave.Checked += new System.Windows.RoutedEventHandler(this.Direction_Checked);
            
            #line default
            #line hidden
            return;
            case 102:
            this.CvLEDBrightness_Wave = ((System.Windows.Controls.Canvas)(target));
            return;
            case 103:
            this.TbBrightness_Wave = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 104:
            this.RBtnBrightness_100_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 766 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_100_Wave.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 105:
            this.RBtnBrightness_75_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 773 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_75_Wave.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 106:
            this.RBtnBrightness_50_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 780 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_50_Wave.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 107:
            this.RBtnBrightness_25_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 787 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_25_Wave.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 108:
            this.RBtnBrightness_0_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 794 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_0_Wave.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 109:
            this.CvSpeed_Wave = ((System.Windows.Controls.Canvas)(target));
            return;
            case 110:
            this.TbSpeed_Wave = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 111:
            this.RBtnSpeedSlow_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 820 "..\..\..\Lighting.xaml"
            this.RBtnSpeedSlow_Wave.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 112:
            this.RBtnSpeedMedium_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 827 "..\..\..\Lighting.xaml"
            this.RBtnSpeedMedium_Wave.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 113:
            this.RBtnSpeedFast_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 834 "..\..\..\Lighting.xaml"
            this.RBtnSpeedFast_Wave.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 114:
            this.CvHue_Wave = ((System.Windows.Controls.Canvas)(target));
            return;
            case 115:
            this.TbColorLevel_Wave = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 116:
            this.cbColorPattern_Wave = ((System.Windows.Controls.ComboBox)(target));
            
            #line 860 "..\..\..\Lighting.xaml"
            this.cbColorPattern_Wave.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cbEffect_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 117:
            this.cbColorPattern00_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 118:
            this.cbColorPattern01_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 119:
            this.cbColorPattern02_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 120:
            this.cbColorPattern03_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 121:
            this.cbColorPattern04_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 122:
            this.cbColorPattern05_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 123:
            this.RectWaveComboboxitem = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 124:
            this.ImgWaveComboboxitem = ((System.Windows.Controls.Image)(target));
            return;
            case 125:
            this.sliderColorBar_Wave = ((System.Windows.Controls.Slider)(target));
            return;
            case 126:
            this.PatternWaveCanvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 127:
            this.TbHue_Wave = ((System.Windows.Controls.TextBox)(target));
            return;
            case 128:
            this.LblHue_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 129:
            this.CvColorPicker_Wave = ((System.Windows.Controls.Canvas)(target));
            return;
            case 130:
            this.ucColorPicker_Wave = ((MousePad_DALLATEC.ColorPicker)(target));
            return;
            case 131:
            this.BtnRed_Wave = ((System.Windows.Controls.Button)(target));
            
            #line 1020 "..\..\..\Lighting.xaml"
            this.BtnRed_Wave.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 132:
            this.BtnGreen_Wave = ((System.Windows.Controls.Button)(target));
            
            #line 1025 "..\..\..\Lighting.xaml"
            this.BtnGreen_Wave.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 133:
            this.BtnBlue_Wave = ((System.Windows.Controls.Button)(target));
            
            #line 1030 "..\..\..\Lighting.xaml"
            this.BtnBlue_Wave.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 134:
            this.CvSaturation_Wave = ((System.Windows.Controls.Canvas)(target));
            return;
            case 135:
            this.LblSaturation_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 136:
            this.imgSlider_saturation_Wave = ((System.Windows.Controls.Image)(target));
            return;
            case 137:
            this.slider_Saturation_Wave = ((System.Windows.Controls.Slider)(target));
            
            #line 1052 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Wave.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 1052 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Wave.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 1052 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Wave.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_S_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 138:
            this.CvBrightness_Wave = ((System.Windows.Controls.Canvas)(target));
            return;
            case 139:
            this.LblBrightness_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 140:
            this.imgSlider_Brighness_Wave = ((System.Windows.Controls.Image)(target));
            return;
            case 141:
            this.slider_Brightness_Wave = ((System.Windows.Controls.Slider)(target));
            
            #line 1073 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Wave.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 1073 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Wave.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 1073 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Wave.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_B_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 142:
            this.ucColorR_Wave = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 143:
            this.ucColorG_Wave = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 144:
            this.ucColorB_Wave = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 145:
            this.ucColorH_Wave = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 146:
            this.ucColorS_Wave = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 147:
            this.ucColorL_Wave = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 148:
            this.LblColorR_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 149:
            this.LblColorG_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 150:
            this.LblColorB_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 151:
            this.mask_Wave = ((System.Windows.Controls.Border)(target));
            return;
            case 152:
            this.CvWavePlane = ((System.Windows.Controls.Canvas)(target));
            return;
            case 153:
            this.CvDirection_WavePlane = ((System.Windows.Controls.Canvas)(target));
            return;
            case 154:
            this.TbDirection_WavePlane = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 155:
            this.SpDirction_WavePlane = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 156:
            this.RBtnUp_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1152 "..\..\..\Lighting.xaml"
            this.RBtnUp_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.Direction_Checked);
            
            #line default
            #line hidden
            return;
            case 157:
            this.RBtnDown_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1159 "..\..\..\Lighting.xaml"
            this.RBtnDown_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.Direction_Checked);
            
            #line default
            #line hidden
            return;
            case 158:
            this.RBtnLeft_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1166 "..\..\..\Lighting.xaml"
            this.RBtnLeft_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.Direction_Checked);
            
            #line default
            #line hidden
            return;
            case 159:
            this.RBtnRight_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1173 "..\..\..\Lighting.xaml"
            this.RBtnRight_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.Direction_Checked);
            
            #line default
            #line hidden
            return;
            case 160:
            this.CvLEDBrightness_WavePlane = ((System.Windows.Controls.Canvas)(target));
            return;
            case 161:
            this.TbBrightness_WavePlane = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 162:
            this.RBtnBrightness_100_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1200 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_100_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 163:
            this.RBtnBrightness_75_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1207 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_75_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 164:
            this.RBtnBrightness_50_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1214 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_50_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 165:
            this.RBtnBrightness_25_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1221 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_25_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 166:
            this.RBtnBrightness_0_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1228 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_0_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 167:
            this.CvSpeed_WavePlane = ((System.Windows.Controls.Canvas)(target));
            return;
            case 168:
            this.TbSpeed_WavePlane = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 169:
            this.RBtnSpeedSlow_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1255 "..\..\..\Lighting.xaml"
            this.RBtnSpeedSlow_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 170:
            this.RBtnSpeedMedium_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1262 "..\..\..\Lighting.xaml"
            this.RBtnSpeedMedium_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 171:
            this.RBtnSpeedFast_WavePlane = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1269 "..\..\..\Lighting.xaml"
            this.RBtnSpeedFast_WavePlane.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 172:
            this.CvComet = ((System.Windows.Controls.Canvas)(target));
            return;
            case 173:
            this.CvDirection_Comet = ((System.Windows.Controls.Canvas)(target));
            return;
            case 174:
            this.TbDirection_Comet = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 175:
            this.SpDirction_Comet = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 176:
            this.RBtnCounterclockwise_Comet = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1311 "..\..\..\Lighting.xaml"
            this.RBtnCounterclockwise_Comet.Checked += new System.Windows.RoutedEventHandler(this.Direction_Checked);
            
            #line default
            #line hidden
            return;
            case 177:
            this.RBtnClockwise_Comet = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1318 "..\..\..\Lighting.xaml"
            this.RBtnClockwise_Comet.Checked += new System.Windows.RoutedEventHandler(this.Direction_Checked);
            
            #line default
            #line hidden
            return;
            case 178:
            this.RBtnBidirectional_Comet = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1325 "..\..\..\Lighting.xaml"
            this.RBtnBidirectional_Comet.Checked += new System.Windows.RoutedEventHandler(this.Direction_Checked);
            
            #line default
            #line hidden
            return;
            case 179:
            this.CvLEDBrightness_Comet = ((System.Windows.Controls.Canvas)(target));
            return;
            case 180:
            this.TbBrightness_Comet = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 181:
            this.RBtnBrightness_100_Comet = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1345 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_100_Comet.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 182:
            this.RBtnBrightness_75_Comet = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1352 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_75_Comet.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 183:
            this.RBtnBrightness_50_Comet = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1359 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_50_Comet.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 184:
            this.RBtnBrightness_25_Comet = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1366 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_25_Comet.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 185:
            this.RBtnBrightness_0_Comet = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1373 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_0_Comet.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 186:
            this.CvSpeed_Comet = ((System.Windows.Controls.Canvas)(target));
            return;
            case 187:
            this.TbSpeed_Comet = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 188:
            this.RBtnSpeedSlow_Comet = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1399 "..\..\..\Lighting.xaml"
            this.RBtnSpeedSlow_Comet.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 189:
            this.RBtnSpeedMedium_Comet = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1406 "..\..\..\Lighting.xaml"
            this.RBtnSpeedMedium_Comet.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 190:
            this.RBtnSpeedFast_Comet = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1413 "..\..\..\Lighting.xaml"
            this.RBtnSpeedFast_Comet.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 191:
            this.CvHue_Comet = ((System.Windows.Controls.Canvas)(target));
            return;
            case 192:
            this.TbColorLevel_Comet = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 193:
            this.TbHue_Comet = ((System.Windows.Controls.TextBox)(target));
            return;
            case 194:
            this.LblHue_Comet = ((System.Windows.Controls.Label)(target));
            return;
            case 195:
            this.CvColorPicker_Comet = ((System.Windows.Controls.Canvas)(target));
            return;
            case 196:
            this.ucColorPicker_Comet = ((MousePad_DALLATEC.ColorPicker)(target));
            return;
            case 197:
            this.BtnRed_Comet = ((System.Windows.Controls.Button)(target));
            
            #line 1467 "..\..\..\Lighting.xaml"
            this.BtnRed_Comet.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 198:
            this.BtnGreen_Comet = ((System.Windows.Controls.Button)(target));
            
            #line 1472 "..\..\..\Lighting.xaml"
            this.BtnGreen_Comet.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 199:
            this.BtnBlue_Comet = ((System.Windows.Controls.Button)(target));
            
            #line 1477 "..\..\..\Lighting.xaml"
            this.BtnBlue_Comet.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 200:
            this.CvSaturation_Comet = ((System.Windows.Controls.Canvas)(target));
            return;
            case 201:
            this.LblSaturation_Comet = ((System.Windows.Controls.Label)(target));
            return;
            case 202:
            this.imgSlider_saturation_Comet = ((System.Windows.Controls.Image)(target));
            return;
            case 203:
            this.slider_Saturation_Comet = ((System.Windows.Controls.Slider)(target));
            
            #line 1499 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Comet.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 1499 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Comet.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 1499 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Comet.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_S_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 204:
            this.CvBrightness_Comet = ((System.Windows.Controls.Canvas)(target));
            return;
            case 205:
            this.LblBrightness_Comet = ((System.Windows.Controls.Label)(target));
            return;
            case 206:
            this.imgSlider_Brighness_Comet = ((System.Windows.Controls.Image)(target));
            return;
            case 207:
            this.slider_Brightness_Comet = ((System.Windows.Controls.Slider)(target));
            
            #line 1520 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Comet.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 1520 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Comet.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 1520 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Comet.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_B_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 208:
            this.ucColorR_Comet = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 209:
            this.ucColorG_Comet = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 210:
            this.ucColorB_Comet = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 211:
            this.ucColorH_Comet = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 212:
            this.ucColorS_Comet = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 213:
            this.ucColorL_Comet = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 214:
            this.LblColorR_Comet = ((System.Windows.Controls.Label)(target));
            return;
            case 215:
            this.LblColorG_Comet = ((System.Windows.Controls.Label)(target));
            return;
            case 216:
            this.LblColorB_Comet = ((System.Windows.Controls.Label)(target));
            return;
            case 217:
            this.CvGlowingYoyo = ((System.Windows.Controls.Canvas)(target));
            return;
            case 218:
            this.CvDirection_GlowingYoyo = ((System.Windows.Controls.Canvas)(target));
            return;
            case 219:
            this.TbDirection_GlowingYoyo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 220:
            this.SpDirction_GlowingYoyo = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 221:
            this.RBtnCounterclockwise_GlowingYoyo = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1593 "..\..\..\Lighting.xaml"
            this.RBtnCounterclockwise_GlowingYoyo.Checked += new System.Windows.RoutedEventHandler(this.Direction_Checked);
            
            #line default
            #line hidden
            return;
            case 222:
            this.RBtnClockwise_GlowingYoyo = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1600 "..\..\..\Lighting.xaml"
            this.RBtnClockwise_GlowingYoyo.Checked += new System.Windows.RoutedEventHandler(this.Direction_Checked);
            
            #line default
            #line hidden
            return;
            case 223:
            this.CvLEDBrightness_GlowingYoyo = ((System.Windows.Controls.Canvas)(target));
            return;
            case 224:
            this.TbBrightness_GlowingYoyo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 225:
            this.RBtnBrightness_100_GlowingYoyo = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1618 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_100_GlowingYoyo.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 226:
            this.RBtnBrightness_75_GlowingYoyo = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1625 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_75_GlowingYoyo.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 227:
            this.RBtnBrightness_50_GlowingYoyo = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1632 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_50_GlowingYoyo.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 228:
            this.RBtnBrightness_25_GlowingYoyo = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1639 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_25_GlowingYoyo.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 229:
            this.RBtnBrightness_0_GlowingYoyo = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1646 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_0_GlowingYoyo.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 230:
            this.CvSpeed_GlowingYoyo = ((System.Windows.Controls.Canvas)(target));
            return;
            case 231:
            this.TbSpeed_GlowingYoyo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 232:
            this.RBtnSpeedSlow_GlowingYoyo = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1672 "..\..\..\Lighting.xaml"
            this.RBtnSpeedSlow_GlowingYoyo.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 233:
            this.RBtnSpeedMedium_GlowingYoyo = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1679 "..\..\..\Lighting.xaml"
            this.RBtnSpeedMedium_GlowingYoyo.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 234:
            this.RBtnSpeedFast_GlowingYoyo = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1686 "..\..\..\Lighting.xaml"
            this.RBtnSpeedFast_GlowingYoyo.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 235:
            this.CvHue_GlowingYoyo = ((System.Windows.Controls.Canvas)(target));
            return;
            case 236:
            this.TbColorLevel_GlowingYoyo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 237:
            this.TbHue_GlowingYoyo = ((System.Windows.Controls.TextBox)(target));
            return;
            case 238:
            this.LblHue_GlowingYoyo = ((System.Windows.Controls.Label)(target));
            return;
            case 239:
            this.CvColorPicker_GlowingYoyo = ((System.Windows.Controls.Canvas)(target));
            return;
            case 240:
            this.ucColorPicker_GlowingYoyo = ((MousePad_DALLATEC.ColorPicker)(target));
            return;
            case 241:
            this.BtnRed_GlowingYoyo = ((System.Windows.Controls.Button)(target));
            
            #line 1735 "..\..\..\Lighting.xaml"
            this.BtnRed_GlowingYoyo.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 242:
            this.BtnGreen_GlowingYoyo = ((System.Windows.Controls.Button)(target));
            
            #line 1740 "..\..\..\Lighting.xaml"
            this.BtnGreen_GlowingYoyo.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 243:
            this.BtnBlue_GlowingYoyo = ((System.Windows.Controls.Button)(target));
            
            #line 1745 "..\..\..\Lighting.xaml"
            this.BtnBlue_GlowingYoyo.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 244:
            this.CvSaturation_GlowingYoyo = ((System.Windows.Controls.Canvas)(target));
            return;
            case 245:
            this.LblSaturation_GlowingYoyo = ((System.Windows.Controls.Label)(target));
            return;
            case 246:
            this.imgSlider_saturation_GlowingYoyo = ((System.Windows.Controls.Image)(target));
            return;
            case 247:
            this.slider_Saturation_GlowingYoyo = ((System.Windows.Controls.Slider)(target));
            
            #line 1767 "..\..\..\Lighting.xaml"
            this.slider_Saturation_GlowingYoyo.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 1767 "..\..\..\Lighting.xaml"
            this.slider_Saturation_GlowingYoyo.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 1767 "..\..\..\Lighting.xaml"
            this.slider_Saturation_GlowingYoyo.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_S_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 248:
            this.CvBrightness_GlowingYoyo = ((System.Windows.Controls.Canvas)(target));
            return;
            case 249:
            this.LblBrightness_GlowingYoyo = ((System.Windows.Controls.Label)(target));
            return;
            case 250:
            this.imgSlider_Brighness_GlowingYoyo = ((System.Windows.Controls.Image)(target));
            return;
            case 251:
            this.slider_Brightness_GlowingYoyo = ((System.Windows.Controls.Slider)(target));
            
            #line 1788 "..\..\..\Lighting.xaml"
            this.slider_Brightness_GlowingYoyo.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 1788 "..\..\..\Lighting.xaml"
            this.slider_Brightness_GlowingYoyo.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 1788 "..\..\..\Lighting.xaml"
            this.slider_Brightness_GlowingYoyo.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_B_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 252:
            this.ucColorR_GlowingYoyo = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 253:
            this.ucColorG_GlowingYoyo = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 254:
            this.ucColorB_GlowingYoyo = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 255:
            this.ucColorH_GlowingYoyo = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 256:
            this.ucColorS_GlowingYoyo = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 257:
            this.ucColorL_GlowingYoyo = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 258:
            this.LblColorR_GlowingYoyo = ((System.Windows.Controls.Label)(target));
            return;
            case 259:
            this.LblColorG_GlowingYoyo = ((System.Windows.Controls.Label)(target));
            return;
            case 260:
            this.LblColorB_GlowingYoyo = ((System.Windows.Controls.Label)(target));
            return;
            case 261:
            this.CvCross = ((System.Windows.Controls.Canvas)(target));
            return;
            case 262:
            this.CvLEDBrightness_Cross = ((System.Windows.Controls.Canvas)(target));
            return;
            case 263:
            this.TbBrightness_Cross = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 264:
            this.RBtnBrightness_100_Cross = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1847 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_100_Cross.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 265:
            this.RBtnBrightness_75_Cross = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1854 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_75_Cross.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 266:
            this.RBtnBrightness_50_Cross = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1861 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_50_Cross.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 267:
            this.RBtnBrightness_25_Cross = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1868 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_25_Cross.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 268:
            this.RBtnBrightness_0_Cross = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1875 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_0_Cross.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 269:
            this.CvSpeed_Cross = ((System.Windows.Controls.Canvas)(target));
            return;
            case 270:
            this.TbSpeed_Cross = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 271:
            this.RBtnSpeedSlow_Cross = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1901 "..\..\..\Lighting.xaml"
            this.RBtnSpeedSlow_Cross.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 272:
            this.RBtnSpeedMedium_Cross = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1908 "..\..\..\Lighting.xaml"
            this.RBtnSpeedMedium_Cross.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 273:
            this.RBtnSpeedFast_Cross = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1915 "..\..\..\Lighting.xaml"
            this.RBtnSpeedFast_Cross.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 274:
            this.CvHue_Cross = ((System.Windows.Controls.Canvas)(target));
            return;
            case 275:
            this.TbColorLevel_Cross = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 276:
            this.CvColor_Cross = ((System.Windows.Controls.Canvas)(target));
            return;
            case 277:
            this.RbtnColor01_Cross = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1935 "..\..\..\Lighting.xaml"
            this.RbtnColor01_Cross.Checked += new System.Windows.RoutedEventHandler(this.Color_Checked);
            
            #line default
            #line hidden
            return;
            case 278:
            this.RbtnColor02_Cross = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1942 "..\..\..\Lighting.xaml"
            this.RbtnColor02_Cross.Checked += new System.Windows.RoutedEventHandler(this.Color_Checked);
            
            #line default
            #line hidden
            return;
            case 279:
            this.TbHue_Cross = ((System.Windows.Controls.TextBox)(target));
            return;
            case 280:
            this.LblHue_Cross = ((System.Windows.Controls.Label)(target));
            return;
            case 281:
            this.CvColorPicker_Cross = ((System.Windows.Controls.Canvas)(target));
            return;
            case 282:
            this.ucColorPicker_Cross = ((MousePad_DALLATEC.ColorPicker)(target));
            return;
            case 283:
            this.BtnRed_Cross = ((System.Windows.Controls.Button)(target));
            
            #line 1990 "..\..\..\Lighting.xaml"
            this.BtnRed_Cross.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 284:
            this.BtnGreen_Cross = ((System.Windows.Controls.Button)(target));
            
            #line 1995 "..\..\..\Lighting.xaml"
            this.BtnGreen_Cross.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 285:
            this.BtnBlue_Cross = ((System.Windows.Controls.Button)(target));
            
            #line 2000 "..\..\..\Lighting.xaml"
            this.BtnBlue_Cross.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 286:
            this.CvSaturation_Cross = ((System.Windows.Controls.Canvas)(target));
            return;
            case 287:
            this.LblSaturation_Cross = ((System.Windows.Controls.Label)(target));
            return;
            case 288:
            this.imgSlider_saturation_Cross = ((System.Windows.Controls.Image)(target));
            return;
            case 289:
            this.slider_Saturation_Cross = ((System.Windows.Controls.Slider)(target));
            
            #line 2022 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Cross.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 2022 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Cross.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 2022 "..\..\..\Lighting.xaml"
            this.slider_Saturation_Cross.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_S_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 290:
            this.CvBrightness_Cross = ((System.Windows.Controls.Canvas)(target));
            return;
            case 291:
            this.LblBrightness_Cross = ((System.Windows.Controls.Label)(target));
            return;
            case 292:
            this.imgSlider_Brighness_Cross = ((System.Windows.Controls.Image)(target));
            return;
            case 293:
            this.slider_Brightness_Cross = ((System.Windows.Controls.Slider)(target));
            
            #line 2043 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Cross.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 2043 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Cross.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 2043 "..\..\..\Lighting.xaml"
            this.slider_Brightness_Cross.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_B_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 294:
            this.ucColorR_Cross = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 295:
            this.ucColorG_Cross = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 296:
            this.ucColorB_Cross = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 297:
            this.ucColorH_Cross = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 298:
            this.ucColorS_Cross = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 299:
            this.ucColorL_Cross = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 300:
            this.LblColorR_Cross = ((System.Windows.Controls.Label)(target));
            return;
            case 301:
            this.LblColorG_Cross = ((System.Windows.Controls.Label)(target));
            return;
            case 302:
            this.LblColorB_Cross = ((System.Windows.Controls.Label)(target));
            return;
            case 303:
            this.CvStarryNight = ((System.Windows.Controls.Canvas)(target));
            return;
            case 304:
            this.CvLEDBrightness_StaryNight = ((System.Windows.Controls.Canvas)(target));
            return;
            case 305:
            this.TbBrightness_StarryNight = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 306:
            this.RBtnBrightness_100_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2109 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_100_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 307:
            this.RBtnBrightness_75_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2116 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_75_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 308:
            this.RBtnBrightness_50_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2123 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_50_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 309:
            this.RBtnBrightness_25_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2130 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_25_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 310:
            this.RBtnBrightness_0_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2137 "..\..\..\Lighting.xaml"
            this.RBtnBrightness_0_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.LEDBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 311:
            this.CvSpeed_StarryNight = ((System.Windows.Controls.Canvas)(target));
            return;
            case 312:
            this.TbSpeed_StarryNight = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 313:
            this.RBtnSpeedSlow_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2163 "..\..\..\Lighting.xaml"
            this.RBtnSpeedSlow_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 314:
            this.RBtnSpeedMedium_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2170 "..\..\..\Lighting.xaml"
            this.RBtnSpeedMedium_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 315:
            this.RBtnSpeedFast_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2177 "..\..\..\Lighting.xaml"
            this.RBtnSpeedFast_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.Duration_Checked);
            
            #line default
            #line hidden
            return;
            case 316:
            this.CvStarryNight_Hue = ((System.Windows.Controls.Canvas)(target));
            return;
            case 317:
            this.TbColorLevel_StarryNight = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 318:
            this.CvColorStatic_StarryNight = ((System.Windows.Controls.Canvas)(target));
            return;
            case 319:
            this.TbSky_StarryNight = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 320:
            this.Rbtn_Sky_Single_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2204 "..\..\..\Lighting.xaml"
            this.Rbtn_Sky_Single_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 321:
            this.Rbtn_Sky_Off_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2211 "..\..\..\Lighting.xaml"
            this.Rbtn_Sky_Off_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 322:
            this.RbtnSingleColor_Sky_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2220 "..\..\..\Lighting.xaml"
            this.RbtnSingleColor_Sky_StarsStarryNight.Checked += new System.Windows.RoutedEventHandler(this.Color_Checked);
            
            #line default
            #line hidden
            return;
            case 323:
            this.CvStars_StarryNight = ((System.Windows.Controls.Canvas)(target));
            return;
            case 324:
            this.TbStars_StarryNight = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 325:
            this.Rbtn_Stars_Single_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2243 "..\..\..\Lighting.xaml"
            this.Rbtn_Stars_Single_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 326:
            this.Rbtn_Stars_Random_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2250 "..\..\..\Lighting.xaml"
            this.Rbtn_Stars_Random_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 327:
            this.RbtnSingleColor_Stars_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2259 "..\..\..\Lighting.xaml"
            this.RbtnSingleColor_Stars_StarsStarryNight.Checked += new System.Windows.RoutedEventHandler(this.Color_Checked);
            
            #line default
            #line hidden
            return;
            case 328:
            this.TbHue_StarryNight = ((System.Windows.Controls.TextBox)(target));
            return;
            case 329:
            this.LblHue_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 330:
            this.CvColorPicker_StarryNight = ((System.Windows.Controls.Canvas)(target));
            return;
            case 331:
            this.ucColorPicker_StarryNight = ((MousePad_DALLATEC.ColorPicker)(target));
            return;
            case 332:
            this.BtnRed_StarryNight = ((System.Windows.Controls.Button)(target));
            
            #line 2318 "..\..\..\Lighting.xaml"
            this.BtnRed_StarryNight.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 333:
            this.BtnGreen_StarryNight = ((System.Windows.Controls.Button)(target));
            
            #line 2323 "..\..\..\Lighting.xaml"
            this.BtnGreen_StarryNight.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 334:
            this.BtnBlue_StarryNight = ((System.Windows.Controls.Button)(target));
            
            #line 2328 "..\..\..\Lighting.xaml"
            this.BtnBlue_StarryNight.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 335:
            this.CvStarryNight_Saturation = ((System.Windows.Controls.Canvas)(target));
            return;
            case 336:
            this.LblSaturation_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 337:
            this.imgSlider_Saturation_StarryNight = ((System.Windows.Controls.Image)(target));
            return;
            case 338:
            this.slider_Saturation_StarryNight = ((System.Windows.Controls.Slider)(target));
            
            #line 2350 "..\..\..\Lighting.xaml"
            this.slider_Saturation_StarryNight.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 2350 "..\..\..\Lighting.xaml"
            this.slider_Saturation_StarryNight.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 2350 "..\..\..\Lighting.xaml"
            this.slider_Saturation_StarryNight.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_S_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 339:
            this.CvStarryNight_Brightness = ((System.Windows.Controls.Canvas)(target));
            return;
            case 340:
            this.LblBrightness_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 341:
            this.imgSlider_Brighness_StarryNight = ((System.Windows.Controls.Image)(target));
            return;
            case 342:
            this.slider_Brightness_StarryNight = ((System.Windows.Controls.Slider)(target));
            
            #line 2371 "..\..\..\Lighting.xaml"
            this.slider_Brightness_StarryNight.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 2371 "..\..\..\Lighting.xaml"
            this.slider_Brightness_StarryNight.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 2371 "..\..\..\Lighting.xaml"
            this.slider_Brightness_StarryNight.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_B_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 343:
            this.ucColorR_StarryNight = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 344:
            this.ucColorG_StarryNight = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 345:
            this.ucColorB_StarryNight = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 346:
            this.ucColorH_StarryNight = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 347:
            this.ucColorS_StarryNight = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 348:
            this.ucColorL_StarryNight = ((MousePad_DALLATEC.NumericUpDown)(target));
            return;
            case 349:
            this.LblColorR_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 350:
            this.LblColorG_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 351:
            this.LblColorB_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 352:
            this.mask_StarryNight = ((System.Windows.Controls.Border)(target));
            return;
            case 353:
            this.BtnDefault = ((System.Windows.Controls.Button)(target));
            
            #line 2425 "..\..\..\Lighting.xaml"
            this.BtnDefault.Click += new System.Windows.RoutedEventHandler(this.Button_Click);
            
            #line default
            #line hidden
            return;
            case 354:
            this.BtnSave = ((System.Windows.Controls.Button)(target));
            
            #line 2430 "..\..\..\Lighting.xaml"
            this.BtnSave.Click += new System.Windows.RoutedEventHandler(this.Button_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
