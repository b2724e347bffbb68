#pragma warning disable 1591

namespace ZALDENIX {
    
    
    /// <summary>
    /// Lighting
    /// </summary>
    public partial class Lighting : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 28 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas MainCanvas;
        
        #line default
        #line hidden
        
        
        #line 29 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label lblTitle;
        
        #line default
        #line hidden
        
        
        #line 30 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBox cbEffect;
        
        #line default
        #line hidden
        
        
        #line 37 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas Canvas_Static;
        
        #line default
        #line hidden
        
        
        #line 38 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label lblColor_Static;
        
        #line default
        #line hidden
        
        
        #line 40 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.TextBox TbStaticHue;
        
        #line default
        #line hidden
        
        
        #line 42 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorH_Static;
        
        #line default
        #line hidden
        
        
        #line 44 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblHue_Static;
        
        #line default
        #line hidden
        
        
        #line 46 "..\..\..\V2\Lighting.xaml"
        internal ColorPicker ucColorPicker_Static;
        
        #line default
        #line hidden
        
        
        #line 47 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas ucColorPicker_Static_Mask;
        
        #line default
        #line hidden
        
        
        #line 48 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Shapes.Ellipse CircleRGB;
        
        #line default
        #line hidden
        
        
        #line 49 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorR_Static;
        
        #line default
        #line hidden
        
        
        #line 50 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorG_Static;
        
        #line default
        #line hidden
        
        
        #line 51 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorB_Static;
        
        #line default
        #line hidden
        
        
        #line 52 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorS_Static;
        
        #line default
        #line hidden
        
        
        #line 53 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorL_Static;
        
        #line default
        #line hidden
        
        
        #line 54 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnStaticImglight_r;
        
        #line default
        #line hidden
        
        
        #line 55 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnStaticImglight_g;
        
        #line default
        #line hidden
        
        
        #line 56 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnStaticImglight_b;
        
        #line default
        #line hidden
        
        
        #line 58 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSaturation_Static;
        
        #line default
        #line hidden
        
        
        #line 60 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_saturation_Static;
        
        #line default
        #line hidden
        
        
        #line 62 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_S;
        
        #line default
        #line hidden
        
        
        #line 63 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblBrightness_Static;
        
        #line default
        #line hidden
        
        
        #line 65 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_Brighness_Static;
        
        #line default
        #line hidden
        
        
        #line 67 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_B;
        
        #line default
        #line hidden
        
        
        #line 68 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblLed_Static;
        
        #line default
        #line hidden
        
        
        #line 70 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Brighness_Static;
        
        #line default
        #line hidden
        
        
        #line 71 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnStaticBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 72 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnStaticBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 73 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnStaticBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 74 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnStaticBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 75 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnStaticBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 79 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas Canvas_Breathing;
        
        #line default
        #line hidden
        
        
        #line 80 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label lblColor_Breathing;
        
        #line default
        #line hidden
        
        
        #line 81 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_Breathing;
        
        #line default
        #line hidden
        
        
        #line 82 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDouble_Breathing;
        
        #line default
        #line hidden
        
        
        #line 83 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_Breathing;
        
        #line default
        #line hidden
        
        
        #line 84 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingleColor_Breathing;
        
        #line default
        #line hidden
        
        
        #line 85 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDoubleColor01_Breathing;
        
        #line default
        #line hidden
        
        
        #line 86 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDoubleColor02_Breathing;
        
        #line default
        #line hidden
        
        
        #line 88 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.TextBox TbBreathingHue;
        
        #line default
        #line hidden
        
        
        #line 90 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorH_Breathing;
        
        #line default
        #line hidden
        
        
        #line 92 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblHue_Breathing;
        
        #line default
        #line hidden
        
        
        #line 94 "..\..\..\V2\Lighting.xaml"
        internal ColorPicker ucColorPicker_Breathing;
        
        #line default
        #line hidden
        
        
        #line 95 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorR_Breathing;
        
        #line default
        #line hidden
        
        
        #line 96 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorG_Breathing;
        
        #line default
        #line hidden
        
        
        #line 97 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorB_Breathing;
        
        #line default
        #line hidden
        
        
        #line 98 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorS_Breathing;
        
        #line default
        #line hidden
        
        
        #line 99 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorL_Breathing;
        
        #line default
        #line hidden
        
        
        #line 100 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnBreathingImglight_r;
        
        #line default
        #line hidden
        
        
        #line 101 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnBreathingImglight_g;
        
        #line default
        #line hidden
        
        
        #line 102 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnBreathingImglight_b;
        
        #line default
        #line hidden
        
        
        #line 104 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSaturation_Breathing;
        
        #line default
        #line hidden
        
        
        #line 106 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_saturation_Breathing;
        
        #line default
        #line hidden
        
        
        #line 108 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Saturation_Breathing;
        
        #line default
        #line hidden
        
        
        #line 109 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblBrighness_Breathing;
        
        #line default
        #line hidden
        
        
        #line 111 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_Brighness_Breathing;
        
        #line default
        #line hidden
        
        
        #line 113 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Brighness_Breathing;
        
        #line default
        #line hidden
        
        
        #line 114 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblLed_Breathing;
        
        #line default
        #line hidden
        
        
        #line 116 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Brighness_Breathing;
        
        #line default
        #line hidden
        
        
        #line 117 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnBreathingBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 118 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnBreathingBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 119 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnBreathingBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 120 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnBreathingBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 121 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnBreathingBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 122 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblDuration_Breathing;
        
        #line default
        #line hidden
        
        
        #line 124 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Dir_Breathing_;
        
        #line default
        #line hidden
        
        
        #line 125 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedShort_DURATION_Breathing;
        
        #line default
        #line hidden
        
        
        #line 126 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_DURATION_Breathing;
        
        #line default
        #line hidden
        
        
        #line 127 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedLong_DURATION_Breathing;
        
        #line default
        #line hidden
        
        
        #line 128 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Border mask_Breathing;
        
        #line default
        #line hidden
        
        
        #line 132 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas Canvas_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 133 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblLed_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 134 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Brighness_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 135 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnColorCycleBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 136 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnColorCycleBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 137 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnColorCycleBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 138 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnColorCycleBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 139 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnColorCycleBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 140 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSpeed_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 142 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Dir_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 143 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedSlow_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 144 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 145 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedFast_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 149 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas Canvas_Wave;
        
        #line default
        #line hidden
        
        
        #line 150 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblColor_Wave;
        
        #line default
        #line hidden
        
        
        #line 151 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_Wave;
        
        #line default
        #line hidden
        
        
        #line 152 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_Wave;
        
        #line default
        #line hidden
        
        
        #line 153 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblPattern_Wave;
        
        #line default
        #line hidden
        
        
        #line 155 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBox cbColorPattern_Wave;
        
        #line default
        #line hidden
        
        
        #line 156 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern00_Wave;
        
        #line default
        #line hidden
        
        
        #line 157 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern01_Wave;
        
        #line default
        #line hidden
        
        
        #line 158 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern02_Wave;
        
        #line default
        #line hidden
        
        
        #line 159 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern03_Wave;
        
        #line default
        #line hidden
        
        
        #line 160 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern04_Wave;
        
        #line default
        #line hidden
        
        
        #line 161 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern05_Wave;
        
        #line default
        #line hidden
        
        
        #line 162 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Shapes.Rectangle RectWaveComboboxitem;
        
        #line default
        #line hidden
        
        
        #line 163 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image ImgWaveComboboxitem;
        
        #line default
        #line hidden
        
        
        #line 164 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnAdd_Wave;
        
        #line default
        #line hidden
        
        
        #line 165 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnDel_Wave;
        
        #line default
        #line hidden
        
        
        #line 166 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider sliderColorBar_Wave;
        
        #line default
        #line hidden
        
        
        #line 167 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas PatternWaveCanvas;
        
        #line default
        #line hidden
        
        
        #line 177 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.TextBox TbWaveHue;
        
        #line default
        #line hidden
        
        
        #line 179 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorH_Wave;
        
        #line default
        #line hidden
        
        
        #line 181 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblHue_Wave;
        
        #line default
        #line hidden
        
        
        #line 183 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnWaveImglight_r;
        
        #line default
        #line hidden
        
        
        #line 184 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnWaveImglight_b;
        
        #line default
        #line hidden
        
        
        #line 185 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnWaveImglight_g;
        
        #line default
        #line hidden
        
        
        #line 187 "..\..\..\V2\Lighting.xaml"
        internal ColorPicker ucColorPicker_Wave;
        
        #line default
        #line hidden
        
        
        #line 188 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorR_Wave;
        
        #line default
        #line hidden
        
        
        #line 189 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorG_Wave;
        
        #line default
        #line hidden
        
        
        #line 190 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorB_Wave;
        
        #line default
        #line hidden
        
        
        #line 191 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorS_Wave;
        
        #line default
        #line hidden
        
        
        #line 192 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorL_Wave;
        
        #line default
        #line hidden
        
        
        #line 193 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgLightingColorMask_Wave;
        
        #line default
        #line hidden
        
        
        #line 195 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSaturation_Wave;
        
        #line default
        #line hidden
        
        
        #line 196 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_saturation_Wave;
        
        #line default
        #line hidden
        
        
        #line 198 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Saturation_Wave;
        
        #line default
        #line hidden
        
        
        #line 199 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblBrighness_Wave;
        
        #line default
        #line hidden
        
        
        #line 200 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_Brighness_Wave;
        
        #line default
        #line hidden
        
        
        #line 201 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Brighness_Wave;
        
        #line default
        #line hidden
        
        
        #line 202 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblDirection_Wave;
        
        #line default
        #line hidden
        
        
        #line 203 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionUp_Wave;
        
        #line default
        #line hidden
        
        
        #line 204 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionDown_Wave;
        
        #line default
        #line hidden
        
        
        #line 205 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionLeft_Wave;
        
        #line default
        #line hidden
        
        
        #line 206 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionRight_Wave;
        
        #line default
        #line hidden
        
        
        #line 207 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionSplit_Wave;
        
        #line default
        #line hidden
        
        
        #line 208 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionDl_Wave;
        
        #line default
        #line hidden
        
        
        #line 209 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionDr_Wave;
        
        #line default
        #line hidden
        
        
        #line 210 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionUr_Wave;
        
        #line default
        #line hidden
        
        
        #line 211 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionUl_Wave;
        
        #line default
        #line hidden
        
        
        #line 212 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblLed_Wave;
        
        #line default
        #line hidden
        
        
        #line 214 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Wave_Breathing;
        
        #line default
        #line hidden
        
        
        #line 215 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnWaveBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 216 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnWaveBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 217 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnWaveBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 218 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnWaveBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 219 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnWaveBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 220 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSpeed_Wave;
        
        #line default
        #line hidden
        
        
        #line 222 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Dir_Wave;
        
        #line default
        #line hidden
        
        
        #line 223 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedSlow_Wave;
        
        #line default
        #line hidden
        
        
        #line 224 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_Wave;
        
        #line default
        #line hidden
        
        
        #line 225 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedFast_Wave;
        
        #line default
        #line hidden
        
        
        #line 226 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblWidth_Wave;
        
        #line default
        #line hidden
        
        
        #line 228 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Dir_Width;
        
        #line default
        #line hidden
        
        
        #line 229 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthNarrow_Wave;
        
        #line default
        #line hidden
        
        
        #line 230 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthMedium_Wave;
        
        #line default
        #line hidden
        
        
        #line 231 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthWidth_Wave;
        
        #line default
        #line hidden
        
        
        #line 232 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Border mask_Wave;
        
        #line default
        #line hidden
        
        
        #line 236 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas Canvas_Ripple;
        
        #line default
        #line hidden
        
        
        #line 237 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblColor_Ripple;
        
        #line default
        #line hidden
        
        
        #line 238 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_Ripple;
        
        #line default
        #line hidden
        
        
        #line 239 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_Ripple;
        
        #line default
        #line hidden
        
        
        #line 240 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblPattern_Ripple;
        
        #line default
        #line hidden
        
        
        #line 242 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBox cbColorPattern_Ripple;
        
        #line default
        #line hidden
        
        
        #line 243 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern00_Ripple;
        
        #line default
        #line hidden
        
        
        #line 244 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern01_Ripple;
        
        #line default
        #line hidden
        
        
        #line 245 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern02_Ripple;
        
        #line default
        #line hidden
        
        
        #line 246 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern03_Ripple;
        
        #line default
        #line hidden
        
        
        #line 247 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern04_Ripple;
        
        #line default
        #line hidden
        
        
        #line 248 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.ComboBoxItem cbColorPattern05_Ripple;
        
        #line default
        #line hidden
        
        
        #line 249 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Shapes.Rectangle RectRippleComboboxitem;
        
        #line default
        #line hidden
        
        
        #line 250 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image ImgRippleComboboxitem;
        
        #line default
        #line hidden
        
        
        #line 251 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas RectCombox_Mask;
        
        #line default
        #line hidden
        
        
        #line 254 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnAdd_Ripple;
        
        #line default
        #line hidden
        
        
        #line 255 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnDel_Ripple;
        
        #line default
        #line hidden
        
        
        #line 256 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider sliderColorBar_Ripple;
        
        #line default
        #line hidden
        
        
        #line 257 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas sliderColorBar_Ripple_Mask;
        
        #line default
        #line hidden
        
        
        #line 261 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas PatternRippleCanvas;
        
        #line default
        #line hidden
        
        
        #line 262 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas PatternRippleCanvas_Mask;
        
        #line default
        #line hidden
        
        
        #line 270 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.TextBox TbRippleHue;
        
        #line default
        #line hidden
        
        
        #line 272 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorH_Ripple;
        
        #line default
        #line hidden
        
        
        #line 273 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblHue_Ripple;
        
        #line default
        #line hidden
        
        
        #line 275 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnRippleImglight_r;
        
        #line default
        #line hidden
        
        
        #line 276 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnRippleImglight_b;
        
        #line default
        #line hidden
        
        
        #line 277 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnRippleImglight_g;
        
        #line default
        #line hidden
        
        
        #line 279 "..\..\..\V2\Lighting.xaml"
        internal ColorPicker ucColorPicker_Ripple;
        
        #line default
        #line hidden
        
        
        #line 280 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorR_Ripple;
        
        #line default
        #line hidden
        
        
        #line 281 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorG_Ripple;
        
        #line default
        #line hidden
        
        
        #line 282 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorB_Ripple;
        
        #line default
        #line hidden
        
        
        #line 283 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorS_Ripple;
        
        #line default
        #line hidden
        
        
        #line 284 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorL_Ripple;
        
        #line default
        #line hidden
        
        
        #line 285 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgLightingColorMask_Ripple;
        
        #line default
        #line hidden
        
        
        #line 287 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSaturation_Ripple;
        
        #line default
        #line hidden
        
        
        #line 288 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_saturation_Ripple;
        
        #line default
        #line hidden
        
        
        #line 290 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Saturation_Ripple;
        
        #line default
        #line hidden
        
        
        #line 291 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblBrighness_Ripple;
        
        #line default
        #line hidden
        
        
        #line 293 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_Brighness_Ripple;
        
        #line default
        #line hidden
        
        
        #line 295 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Brighness_Ripple;
        
        #line default
        #line hidden
        
        
        #line 296 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblLed_Ripple;
        
        #line default
        #line hidden
        
        
        #line 298 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Ripple_Breathing;
        
        #line default
        #line hidden
        
        
        #line 299 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnRippleBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 300 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnRippleBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 301 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnRippleBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 302 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnRippleBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 303 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnRippleBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 304 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSpeed_Ripple;
        
        #line default
        #line hidden
        
        
        #line 306 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Dir_Ripple;
        
        #line default
        #line hidden
        
        
        #line 307 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedSlow_Ripple;
        
        #line default
        #line hidden
        
        
        #line 308 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_Ripple;
        
        #line default
        #line hidden
        
        
        #line 309 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedFast_Ripple;
        
        #line default
        #line hidden
        
        
        #line 310 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblWidth_Ripple;
        
        #line default
        #line hidden
        
        
        #line 312 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Dir_Width_Ripple;
        
        #line default
        #line hidden
        
        
        #line 313 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthNarrow_Ripple;
        
        #line default
        #line hidden
        
        
        #line 314 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthMedium_Ripple;
        
        #line default
        #line hidden
        
        
        #line 315 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthWidth_Ripple;
        
        #line default
        #line hidden
        
        
        #line 316 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Border mask_Ripple;
        
        #line default
        #line hidden
        
        
        #line 321 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas Canvas_Reactive;
        
        #line default
        #line hidden
        
        
        #line 322 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label lblColor_Reactive;
        
        #line default
        #line hidden
        
        
        #line 323 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_Reactive;
        
        #line default
        #line hidden
        
        
        #line 324 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDouble_Reactive;
        
        #line default
        #line hidden
        
        
        #line 325 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_Reactive;
        
        #line default
        #line hidden
        
        
        #line 326 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingleColor_Reactive;
        
        #line default
        #line hidden
        
        
        #line 327 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDoubleColor01_Reactive;
        
        #line default
        #line hidden
        
        
        #line 328 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDoubleColor02_Reactive;
        
        #line default
        #line hidden
        
        
        #line 330 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.TextBox TbReactiveHue;
        
        #line default
        #line hidden
        
        
        #line 332 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorH_Reactive;
        
        #line default
        #line hidden
        
        
        #line 333 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblHue_Reactive;
        
        #line default
        #line hidden
        
        
        #line 335 "..\..\..\V2\Lighting.xaml"
        internal ColorPicker ucColorPicker_Reactive;
        
        #line default
        #line hidden
        
        
        #line 336 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorR_Reactive;
        
        #line default
        #line hidden
        
        
        #line 337 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorG_Reactive;
        
        #line default
        #line hidden
        
        
        #line 338 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorB_Reactive;
        
        #line default
        #line hidden
        
        
        #line 339 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorS_Reactive;
        
        #line default
        #line hidden
        
        
        #line 340 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorL_Reactive;
        
        #line default
        #line hidden
        
        
        #line 341 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnReactiveImglight_r;
        
        #line default
        #line hidden
        
        
        #line 342 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnReactiveImglight_g;
        
        #line default
        #line hidden
        
        
        #line 343 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnReactiveImglight_b;
        
        #line default
        #line hidden
        
        
        #line 345 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSaturation_Reactive;
        
        #line default
        #line hidden
        
        
        #line 347 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_saturation_Reactive;
        
        #line default
        #line hidden
        
        
        #line 349 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Saturation_Reactive;
        
        #line default
        #line hidden
        
        
        #line 350 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblBrighness_Reactive;
        
        #line default
        #line hidden
        
        
        #line 352 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_Brighness_Reactive;
        
        #line default
        #line hidden
        
        
        #line 354 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Brighness_Reactive;
        
        #line default
        #line hidden
        
        
        #line 355 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblLed_Reactive;
        
        #line default
        #line hidden
        
        
        #line 357 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Brighness_Reactive;
        
        #line default
        #line hidden
        
        
        #line 358 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnReactiveBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 359 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnReactiveBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 360 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnReactiveBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 361 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnReactiveBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 362 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnReactiveBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 363 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblDuration_Reactive;
        
        #line default
        #line hidden
        
        
        #line 365 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Dir_Reactive;
        
        #line default
        #line hidden
        
        
        #line 366 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedShort_DURATION_Reactive;
        
        #line default
        #line hidden
        
        
        #line 367 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_DURATION_Reactive;
        
        #line default
        #line hidden
        
        
        #line 368 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedLong_DURATION_Reactive;
        
        #line default
        #line hidden
        
        
        #line 369 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label lblRandom_Reactive;
        
        #line default
        #line hidden
        
        
        #line 371 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Border mask_Reactive;
        
        #line default
        #line hidden
        
        
        #line 375 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas Canvas_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 376 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblColor_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 377 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSky_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 378 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblStars_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 379 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_SkyStarryNight;
        
        #line default
        #line hidden
        
        
        #line 380 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnOff_SkyStarryNight;
        
        #line default
        #line hidden
        
        
        #line 381 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_StarsStarryNight;
        
        #line default
        #line hidden
        
        
        #line 382 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDouble_StarsStarryNight;
        
        #line default
        #line hidden
        
        
        #line 383 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_StarStarryNight;
        
        #line default
        #line hidden
        
        
        #line 384 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingleColor_StarsStarryNight_Sky;
        
        #line default
        #line hidden
        
        
        #line 385 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingleColor_StarsStarryNight_Stars;
        
        #line default
        #line hidden
        
        
        #line 386 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDoubleColor01_StarsStarryNight;
        
        #line default
        #line hidden
        
        
        #line 387 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDoubleColor02_StarsStarryNight;
        
        #line default
        #line hidden
        
        
        #line 391 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.TextBox TbStarryNightHue;
        
        #line default
        #line hidden
        
        
        #line 393 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorH_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 395 "..\..\..\V2\Lighting.xaml"
        internal ColorPicker ucColorPicker_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 396 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnStarryNightImglight_r;
        
        #line default
        #line hidden
        
        
        #line 397 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnStarryNightImglight_b;
        
        #line default
        #line hidden
        
        
        #line 398 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnStarryNightImglight_g;
        
        #line default
        #line hidden
        
        
        #line 399 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorR_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 400 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorG_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 401 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorB_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 402 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorS_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 403 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorL_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 405 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSaturation_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 407 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_saturation_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 409 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Saturation_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 410 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblBrighness_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 412 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_Brighness_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 414 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Brighness_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 415 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblLed_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 417 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_StarryNight_Breathing;
        
        #line default
        #line hidden
        
        
        #line 418 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnStarryNightBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 419 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnStarryNightBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 420 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnStarryNightBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 421 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnStarryNightBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 422 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnStarryNightBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 423 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSpeed_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 425 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Dir_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 426 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedShort_DURATION_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 427 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_DURATION_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 428 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedLong_DURATION_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 429 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Border mask_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 433 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas Canvas_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 434 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblColor_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 435 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 436 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 438 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.TextBox TbQuicksandHue;
        
        #line default
        #line hidden
        
        
        #line 440 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorH_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 442 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblHue_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 444 "..\..\..\V2\Lighting.xaml"
        internal ColorPicker ucColorPicker_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 445 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorR_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 446 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorG_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 447 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorB_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 448 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorS_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 449 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorL_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 450 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnQuicksandImglight_r;
        
        #line default
        #line hidden
        
        
        #line 451 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnQuicksandImglight_b;
        
        #line default
        #line hidden
        
        
        #line 452 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnQuicksandImglight_g;
        
        #line default
        #line hidden
        
        
        #line 453 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnQuicksand_Color1;
        
        #line default
        #line hidden
        
        
        #line 454 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnQuicksand_Color2;
        
        #line default
        #line hidden
        
        
        #line 455 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnQuicksand_Color3;
        
        #line default
        #line hidden
        
        
        #line 456 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnQuicksand_Color4;
        
        #line default
        #line hidden
        
        
        #line 457 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnQuicksand_Color5;
        
        #line default
        #line hidden
        
        
        #line 458 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnQuicksand_Color6;
        
        #line default
        #line hidden
        
        
        #line 460 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSaturation_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 462 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_saturation_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 464 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Saturation_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 465 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblBrighness_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 467 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_Brighness_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 469 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Brighness_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 470 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblDirection_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 471 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionUp_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 472 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionDown_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 474 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblLed_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 476 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Ripple_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 477 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnQuicksandBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 478 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnQuicksandBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 479 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnQuicksandBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 480 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnQuicksandBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 481 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnQuicksandBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 482 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSpeed_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 484 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Dir_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 485 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedSlow_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 486 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 487 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedFast_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 489 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Border mask_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 493 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas Canvas_Current;
        
        #line default
        #line hidden
        
        
        #line 494 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblColor_Current;
        
        #line default
        #line hidden
        
        
        #line 495 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSky_Current;
        
        #line default
        #line hidden
        
        
        #line 496 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblStars_Current;
        
        #line default
        #line hidden
        
        
        #line 497 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_SkyCurrent;
        
        #line default
        #line hidden
        
        
        #line 498 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnOff_SkyCurrent;
        
        #line default
        #line hidden
        
        
        #line 499 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_StarsCurrent;
        
        #line default
        #line hidden
        
        
        #line 500 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDouble_StarsCurrent;
        
        #line default
        #line hidden
        
        
        #line 501 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_StarCurrent;
        
        #line default
        #line hidden
        
        
        #line 502 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingleColor_StarsCurrent_Sky;
        
        #line default
        #line hidden
        
        
        #line 503 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingleColor_StarsCurrent_Stars;
        
        #line default
        #line hidden
        
        
        #line 504 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDoubleColor01_StarsCurrent;
        
        #line default
        #line hidden
        
        
        #line 505 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDoubleColor02_StarsCurrent;
        
        #line default
        #line hidden
        
        
        #line 507 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.TextBox TbCurrentHue;
        
        #line default
        #line hidden
        
        
        #line 509 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorH_Current;
        
        #line default
        #line hidden
        
        
        #line 511 "..\..\..\V2\Lighting.xaml"
        internal ColorPicker ucColorPicker_Current;
        
        #line default
        #line hidden
        
        
        #line 512 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnCurrentImglight_r;
        
        #line default
        #line hidden
        
        
        #line 513 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnCurrentImglight_b;
        
        #line default
        #line hidden
        
        
        #line 514 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnCurrentImglight_g;
        
        #line default
        #line hidden
        
        
        #line 515 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorR_Current;
        
        #line default
        #line hidden
        
        
        #line 516 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorG_Current;
        
        #line default
        #line hidden
        
        
        #line 517 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorB_Current;
        
        #line default
        #line hidden
        
        
        #line 518 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorS_Current;
        
        #line default
        #line hidden
        
        
        #line 519 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorL_Current;
        
        #line default
        #line hidden
        
        
        #line 521 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSaturation_Current;
        
        #line default
        #line hidden
        
        
        #line 523 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_saturation_Current;
        
        #line default
        #line hidden
        
        
        #line 525 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Saturation_Current;
        
        #line default
        #line hidden
        
        
        #line 526 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblBrighness_Current;
        
        #line default
        #line hidden
        
        
        #line 528 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_Brighness_Current;
        
        #line default
        #line hidden
        
        
        #line 530 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Brighness_Current;
        
        #line default
        #line hidden
        
        
        #line 531 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblLed_Current;
        
        #line default
        #line hidden
        
        
        #line 533 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Current;
        
        #line default
        #line hidden
        
        
        #line 534 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnCurrentBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 535 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnCurrentBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 536 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnCurrentBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 537 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnCurrentBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 538 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnCurrentBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 539 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSpeed_Current;
        
        #line default
        #line hidden
        
        
        #line 541 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Dir_Current;
        
        #line default
        #line hidden
        
        
        #line 542 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedShort_DURATION_Current;
        
        #line default
        #line hidden
        
        
        #line 543 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_DURATION_Current;
        
        #line default
        #line hidden
        
        
        #line 544 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedLong_DURATION_Current;
        
        #line default
        #line hidden
        
        
        #line 545 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Border mask_Current;
        
        #line default
        #line hidden
        
        
        #line 549 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas Canvas_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 550 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblColor_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 551 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSky_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 552 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblStars_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 553 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_SkyRainDrop;
        
        #line default
        #line hidden
        
        
        #line 554 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnOff_SkyRainDrop;
        
        #line default
        #line hidden
        
        
        #line 555 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_StarsRainDrop;
        
        #line default
        #line hidden
        
        
        #line 556 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDouble_StarsRainDrop;
        
        #line default
        #line hidden
        
        
        #line 557 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_StarRainDrop;
        
        #line default
        #line hidden
        
        
        #line 558 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingleColor_StarsRainDrop_Sky;
        
        #line default
        #line hidden
        
        
        #line 559 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingleColor_StarsRainDrop_Stars;
        
        #line default
        #line hidden
        
        
        #line 560 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDoubleColor01_StarsRainDrop;
        
        #line default
        #line hidden
        
        
        #line 561 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnDoubleColor02_StarsRainDrop;
        
        #line default
        #line hidden
        
        
        #line 563 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.TextBox TbRainDropHue;
        
        #line default
        #line hidden
        
        
        #line 565 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorH_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 567 "..\..\..\V2\Lighting.xaml"
        internal ColorPicker ucColorPicker_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 568 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnRainDropImglight_r;
        
        #line default
        #line hidden
        
        
        #line 569 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnRainDropImglight_b;
        
        #line default
        #line hidden
        
        
        #line 570 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnRainDropImglight_g;
        
        #line default
        #line hidden
        
        
        #line 571 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorR_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 572 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorG_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 573 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorB_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 574 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorS_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 575 "..\..\..\V2\Lighting.xaml"
        internal NumericUpDown ucColorL_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 577 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSaturation_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 579 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_saturation_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 581 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Saturation_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 582 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblBrighness_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 584 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image imgSlider_Brighness_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 586 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Slider slider_Brighness_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 587 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblLed_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 589 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 590 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnRainDropBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 591 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnRainDropBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 592 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnRainDropBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 593 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnRainDropBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 594 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RBtnRainDropBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 595 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Label LblSpeed_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 597 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Image img_Dir_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 598 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedShort_DURATION_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 599 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_DURATION_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 600 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedLong_DURATION_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 601 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Border mask_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 605 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnDefault;
        
        #line default
        #line hidden
        
        
        #line 606 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Button BtnSave;
        
        #line default
        #line hidden
        
        
        #line 607 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.Canvas defaultMaskCanvas;
        
        #line default
        #line hidden
        
        
        #line 608 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.TextBlock tbDefault;
        
        #line default
        #line hidden
        
        
        #line 610 "..\..\..\V2\Lighting.xaml"
        internal System.Windows.Controls.TextBox AdjustSpeed;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/ZALDENIX;component/v2/lighting.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\V2\Lighting.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.MainCanvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 2:
            this.lblTitle = ((System.Windows.Controls.Label)(target));
            return;
            case 3:
            this.cbEffect = ((System.Windows.Controls.ComboBox)(target));
            
            #line 30 "..\..\..\V2\Lighting.xaml"
            this.cbEffect.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cbEffect_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 4:
            this.Canvas_Static = ((System.Windows.Controls.Canvas)(target));
            return;
            case 5:
            this.lblColor_Static = ((System.Windows.Controls.Label)(target));
            return;
            case 6:
            this.TbStaticHue = ((System.Windows.Controls.TextBox)(target));
            return;
            case 7:
            this.ucColorH_Static = ((NumericUpDown)(target));
            return;
            case 8:
            this.LblHue_Static = ((System.Windows.Controls.Label)(target));
            return;
            case 9:
            this.ucColorPicker_Static = ((ColorPicker)(target));
            return;
            case 10:
            this.ucColorPicker_Static_Mask = ((System.Windows.Controls.Canvas)(target));
            return;
            case 11:
            this.CircleRGB = ((System.Windows.Shapes.Ellipse)(target));
            return;
            case 12:
            this.ucColorR_Static = ((NumericUpDown)(target));
            return;
            case 13:
            this.ucColorG_Static = ((NumericUpDown)(target));
            return;
            case 14:
            this.ucColorB_Static = ((NumericUpDown)(target));
            return;
            case 15:
            this.ucColorS_Static = ((NumericUpDown)(target));
            return;
            case 16:
            this.ucColorL_Static = ((NumericUpDown)(target));
            return;
            case 17:
            this.BtnStaticImglight_r = ((System.Windows.Controls.Button)(target));
            
            #line 54 "..\..\..\V2\Lighting.xaml"
            this.BtnStaticImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 18:
            this.BtnStaticImglight_g = ((System.Windows.Controls.Button)(target));
            
            #line 55 "..\..\..\V2\Lighting.xaml"
            this.BtnStaticImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 19:
            this.BtnStaticImglight_b = ((System.Windows.Controls.Button)(target));
            
            #line 56 "..\..\..\V2\Lighting.xaml"
            this.BtnStaticImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 20:
            this.LblSaturation_Static = ((System.Windows.Controls.Label)(target));
            return;
            case 21:
            this.imgSlider_saturation_Static = ((System.Windows.Controls.Image)(target));
            return;
            case 22:
            this.slider_S = ((System.Windows.Controls.Slider)(target));
            
            #line 62 "..\..\..\V2\Lighting.xaml"
            this.slider_S.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 62 "..\..\..\V2\Lighting.xaml"
            this.slider_S.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 62 "..\..\..\V2\Lighting.xaml"
            this.slider_S.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_S_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 23:
            this.LblBrightness_Static = ((System.Windows.Controls.Label)(target));
            return;
            case 24:
            this.imgSlider_Brighness_Static = ((System.Windows.Controls.Image)(target));
            return;
            case 25:
            this.slider_B = ((System.Windows.Controls.Slider)(target));
            
            #line 67 "..\..\..\V2\Lighting.xaml"
            this.slider_B.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 67 "..\..\..\V2\Lighting.xaml"
            this.slider_B.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 67 "..\..\..\V2\Lighting.xaml"
            this.slider_B.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_B_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 26:
            this.LblLed_Static = ((System.Windows.Controls.Label)(target));
            return;
            case 27:
            this.img_Brighness_Static = ((System.Windows.Controls.Image)(target));
            return;
            case 28:
            this.RBtnStaticBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 71 "..\..\..\V2\Lighting.xaml"
            this.RBtnStaticBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 71 "..\..\..\V2\Lighting.xaml"
            this.RBtnStaticBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 29:
            this.RBtnStaticBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 72 "..\..\..\V2\Lighting.xaml"
            this.RBtnStaticBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 72 "..\..\..\V2\Lighting.xaml"
            this.RBtnStaticBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 30:
            this.RBtnStaticBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 73 "..\..\..\V2\Lighting.xaml"
            this.RBtnStaticBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 73 "..\..\..\V2\Lighting.xaml"
            this.RBtnStaticBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 31:
            this.RBtnStaticBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 74 "..\..\..\V2\Lighting.xaml"
            this.RBtnStaticBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 74 "..\..\..\V2\Lighting.xaml"
            this.RBtnStaticBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 32:
            this.RBtnStaticBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 75 "..\..\..\V2\Lighting.xaml"
            this.RBtnStaticBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 75 "..\..\..\V2\Lighting.xaml"
            this.RBtnStaticBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 33:
            this.Canvas_Breathing = ((System.Windows.Controls.Canvas)(target));
            return;
            case 34:
            this.lblColor_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 35:
            this.RbtnSingle_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 81 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 81 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 36:
            this.RbtnDouble_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 82 "..\..\..\V2\Lighting.xaml"
            this.RbtnDouble_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 82 "..\..\..\V2\Lighting.xaml"
            this.RbtnDouble_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 37:
            this.RbtnRandom_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 83 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 83 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 38:
            this.RbtnSingleColor_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 84 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingColor_Checked);
            
            #line default
            #line hidden
            
            #line 84 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingColor_Checked);
            
            #line default
            #line hidden
            return;
            case 39:
            this.RbtnDoubleColor01_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 85 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor01_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingColor_Checked);
            
            #line default
            #line hidden
            
            #line 85 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor01_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingColor_Checked);
            
            #line default
            #line hidden
            return;
            case 40:
            this.RbtnDoubleColor02_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 86 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor02_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingColor_Checked);
            
            #line default
            #line hidden
            
            #line 86 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor02_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingColor_Checked);
            
            #line default
            #line hidden
            return;
            case 41:
            this.TbBreathingHue = ((System.Windows.Controls.TextBox)(target));
            return;
            case 42:
            this.ucColorH_Breathing = ((NumericUpDown)(target));
            return;
            case 43:
            this.LblHue_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 44:
            this.ucColorPicker_Breathing = ((ColorPicker)(target));
            return;
            case 45:
            this.ucColorR_Breathing = ((NumericUpDown)(target));
            return;
            case 46:
            this.ucColorG_Breathing = ((NumericUpDown)(target));
            return;
            case 47:
            this.ucColorB_Breathing = ((NumericUpDown)(target));
            return;
            case 48:
            this.ucColorS_Breathing = ((NumericUpDown)(target));
            return;
            case 49:
            this.ucColorL_Breathing = ((NumericUpDown)(target));
            return;
            case 50:
            this.BtnBreathingImglight_r = ((System.Windows.Controls.Button)(target));
            
            #line 100 "..\..\..\V2\Lighting.xaml"
            this.BtnBreathingImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 51:
            this.BtnBreathingImglight_g = ((System.Windows.Controls.Button)(target));
            
            #line 101 "..\..\..\V2\Lighting.xaml"
            this.BtnBreathingImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 52:
            this.BtnBreathingImglight_b = ((System.Windows.Controls.Button)(target));
            
            #line 102 "..\..\..\V2\Lighting.xaml"
            this.BtnBreathingImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 53:
            this.LblSaturation_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 54:
            this.imgSlider_saturation_Breathing = ((System.Windows.Controls.Image)(target));
            return;
            case 55:
            this.slider_Saturation_Breathing = ((System.Windows.Controls.Slider)(target));
            
            #line 108 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Breathing.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Breathing);
            
            #line default
            #line hidden
            
            #line 108 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Breathing.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Breathing);
            
            #line default
            #line hidden
            
            #line 108 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Breathing.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Breathing_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 56:
            this.LblBrighness_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 57:
            this.imgSlider_Brighness_Breathing = ((System.Windows.Controls.Image)(target));
            return;
            case 58:
            this.slider_Brighness_Breathing = ((System.Windows.Controls.Slider)(target));
            
            #line 113 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Breathing.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Breathing);
            
            #line default
            #line hidden
            
            #line 113 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Breathing.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Breathing);
            
            #line default
            #line hidden
            
            #line 113 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Breathing.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Breathing_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 59:
            this.LblLed_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 60:
            this.img_Brighness_Breathing = ((System.Windows.Controls.Image)(target));
            return;
            case 61:
            this.RBtnBreathingBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 117 "..\..\..\V2\Lighting.xaml"
            this.RBtnBreathingBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 117 "..\..\..\V2\Lighting.xaml"
            this.RBtnBreathingBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 62:
            this.RBtnBreathingBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 118 "..\..\..\V2\Lighting.xaml"
            this.RBtnBreathingBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 118 "..\..\..\V2\Lighting.xaml"
            this.RBtnBreathingBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 63:
            this.RBtnBreathingBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 119 "..\..\..\V2\Lighting.xaml"
            this.RBtnBreathingBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 119 "..\..\..\V2\Lighting.xaml"
            this.RBtnBreathingBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 64:
            this.RBtnBreathingBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 120 "..\..\..\V2\Lighting.xaml"
            this.RBtnBreathingBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 120 "..\..\..\V2\Lighting.xaml"
            this.RBtnBreathingBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 65:
            this.RBtnBreathingBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 121 "..\..\..\V2\Lighting.xaml"
            this.RBtnBreathingBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 121 "..\..\..\V2\Lighting.xaml"
            this.RBtnBreathingBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 66:
            this.LblDuration_Breathing = ((System.Windows.Controls.Label)(target));
            return;
            case 67:
            this.img_Dir_Breathing_ = ((System.Windows.Controls.Image)(target));
            return;
            case 68:
            this.RbtnSpeedShort_DURATION_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 125 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedShort_DURATION_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
            
            #line default
            #line hidden
            
            #line 125 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedShort_DURATION_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
            
            #line default
            #line hidden
            return;
            case 69:
            this.RbtnSpeedMedium_DURATION_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 126 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_DURATION_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
            
            #line default
            #line hidden
            
            #line 126 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_DURATION_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
            
            #line default
            #line hidden
            return;
            case 70:
            this.RbtnSpeedLong_DURATION_Breathing = ((System.Windows.Controls.RadioButton)(target));
            
            #line 127 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedLong_DURATION_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
            
            #line default
            #line hidden
            
            #line 127 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedLong_DURATION_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
            
            #line default
            #line hidden
            return;
            case 71:
            this.mask_Breathing = ((System.Windows.Controls.Border)(target));
            return;
            case 72:
            this.Canvas_ColorCycle = ((System.Windows.Controls.Canvas)(target));
            return;
            case 73:
            this.LblLed_ColorCycle = ((System.Windows.Controls.Label)(target));
            return;
            case 74:
            this.img_Brighness_ColorCycle = ((System.Windows.Controls.Image)(target));
            return;
            case 75:
            this.RBtnColorCycleBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 135 "..\..\..\V2\Lighting.xaml"
            this.RBtnColorCycleBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.ColorCycleBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 135 "..\..\..\V2\Lighting.xaml"
            this.RBtnColorCycleBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.ColorCycleBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 76:
            this.RBtnColorCycleBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 136 "..\..\..\V2\Lighting.xaml"
            this.RBtnColorCycleBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.ColorCycleBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 136 "..\..\..\V2\Lighting.xaml"
            this.RBtnColorCycleBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.ColorCycleBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 77:
            this.RBtnColorCycleBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 137 "..\..\..\V2\Lighting.xaml"
            this.RBtnColorCycleBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.ColorCycleBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 137 "..\..\..\V2\Lighting.xaml"
            this.RBtnColorCycleBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.ColorCycleBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 78:
            this.RBtnColorCycleBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 138 "..\..\..\V2\Lighting.xaml"
            this.RBtnColorCycleBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.ColorCycleBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 138 "..\..\..\V2\Lighting.xaml"
            this.RBtnColorCycleBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.ColorCycleBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 79:
            this.RBtnColorCycleBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 139 "..\..\..\V2\Lighting.xaml"
            this.RBtnColorCycleBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.ColorCycleBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 139 "..\..\..\V2\Lighting.xaml"
            this.RBtnColorCycleBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.ColorCycleBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 80:
            this.LblSpeed_ColorCycle = ((System.Windows.Controls.Label)(target));
            return;
            case 81:
            this.img_Dir_ColorCycle = ((System.Windows.Controls.Image)(target));
            return;
            case 82:
            this.RbtnSpeedSlow_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            
            #line 143 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedSlow_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.ColorCycleSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 143 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedSlow_ColorCycle.Unchecked += new System.Windows.RoutedEventHandler(this.ColorCycleSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 83:
            this.RbtnSpeedMedium_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            
            #line 144 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.ColorCycleSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 144 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_ColorCycle.Unchecked += new System.Windows.RoutedEventHandler(this.ColorCycleSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 84:
            this.RbtnSpeedFast_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            
            #line 145 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedFast_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.ColorCycleSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 145 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedFast_ColorCycle.Unchecked += new System.Windows.RoutedEventHandler(this.ColorCycleSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 85:
            this.Canvas_Wave = ((System.Windows.Controls.Canvas)(target));
            return;
            case 86:
            this.LblColor_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 87:
            this.RbtnSingle_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 151 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 151 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 88:
            this.RbtnRandom_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 152 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 152 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 89:
            this.LblPattern_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 90:
            this.cbColorPattern_Wave = ((System.Windows.Controls.ComboBox)(target));
            
            #line 155 "..\..\..\V2\Lighting.xaml"
            this.cbColorPattern_Wave.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cbEffect_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 91:
            this.cbColorPattern00_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 92:
            this.cbColorPattern01_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 93:
            this.cbColorPattern02_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 94:
            this.cbColorPattern03_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 95:
            this.cbColorPattern04_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 96:
            this.cbColorPattern05_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 97:
            this.RectWaveComboboxitem = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 98:
            this.ImgWaveComboboxitem = ((System.Windows.Controls.Image)(target));
            return;
            case 99:
            this.BtnAdd_Wave = ((System.Windows.Controls.Button)(target));
            
            #line 164 "..\..\..\V2\Lighting.xaml"
            this.BtnAdd_Wave.Click += new System.Windows.RoutedEventHandler(this.OnClick);
            
            #line default
            #line hidden
            return;
            case 100:
            this.BtnDel_Wave = ((System.Windows.Controls.Button)(target));
            
            #line 165 "..\..\..\V2\Lighting.xaml"
            this.BtnDel_Wave.Click += new System.Windows.RoutedEventHandler(this.OnClick);
            
            #line default
            #line hidden
            return;
            case 101:
            this.sliderColorBar_Wave = ((System.Windows.Controls.Slider)(target));
            return;
            case 102:
            this.PatternWaveCanvas = ((System.Windows.Controls.Canvas)(target));
            
            #line 167 "..\..\..\V2\Lighting.xaml"
            this.PatternWaveCanvas.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(this.canvas_MouseMove);
            
            #line default
            #line hidden
            
            #line 167 "..\..\..\V2\Lighting.xaml"
            this.PatternWaveCanvas.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.canvas_MouseDown);
            
            #line default
            #line hidden
            return;
            case 103:
            this.TbWaveHue = ((System.Windows.Controls.TextBox)(target));
            return;
            case 104:
            this.ucColorH_Wave = ((NumericUpDown)(target));
            return;
            case 105:
            this.LblHue_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 106:
            this.BtnWaveImglight_r = ((System.Windows.Controls.Button)(target));
            
            #line 183 "..\..\..\V2\Lighting.xaml"
            this.BtnWaveImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 107:
            this.BtnWaveImglight_b = ((System.Windows.Controls.Button)(target));
            
            #line 184 "..\..\..\V2\Lighting.xaml"
            this.BtnWaveImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 108:
            this.BtnWaveImglight_g = ((System.Windows.Controls.Button)(target));
            
            #line 185 "..\..\..\V2\Lighting.xaml"
            this.BtnWaveImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 109:
            this.ucColorPicker_Wave = ((ColorPicker)(target));
            return;
            case 110:
            this.ucColorR_Wave = ((NumericUpDown)(target));
            return;
            case 111:
            this.ucColorG_Wave = ((NumericUpDown)(target));
            return;
            case 112:
            this.ucColorB_Wave = ((NumericUpDown)(target));
            return;
            case 113:
            this.ucColorS_Wave = ((NumericUpDown)(target));
            return;
            case 114:
            this.ucColorL_Wave = ((NumericUpDown)(target));
            return;
            case 115:
            this.imgLightingColorMask_Wave = ((System.Windows.Controls.Image)(target));
            return;
            case 116:
            this.LblSaturation_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 117:
            this.imgSlider_saturation_Wave = ((System.Windows.Controls.Image)(target));
            return;
            case 118:
            this.slider_Saturation_Wave = ((System.Windows.Controls.Slider)(target));
            
            #line 198 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Wave.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Wave);
            
            #line default
            #line hidden
            
            #line 198 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Wave.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Wave);
            
            #line default
            #line hidden
            
            #line 198 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Wave.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Wave_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 119:
            this.LblBrighness_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 120:
            this.imgSlider_Brighness_Wave = ((System.Windows.Controls.Image)(target));
            return;
            case 121:
            this.slider_Brighness_Wave = ((System.Windows.Controls.Slider)(target));
            
            #line 201 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Wave.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Wave);
            
            #line default
            #line hidden
            
            #line 201 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Wave.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Wave);
            
            #line default
            #line hidden
            
            #line 201 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Wave.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Wave_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 122:
            this.LblDirection_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 123:
            this.RbtnDiractionUp_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 205 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionUp_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            
            #line 205 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionUp_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            return;
            case 124:
            this.RbtnDiractionDown_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 206 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionDown_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            
            #line 206 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionDown_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            return;
            case 125:
            this.RbtnDiractionLeft_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 207 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionLeft_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            
            #line 207 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionLeft_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            return;
            case 126:
            this.RbtnDiractionRight_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 208 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionRight_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            
            #line 208 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionRight_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            return;
            case 127:
            this.RbtnDiractionSplit_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 209 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionSplit_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            
            #line 209 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionSplit_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            return;
            case 128:
            this.RbtnDiractionDl_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 210 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionDl_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            
            #line 210 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionDl_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            return;
            case 129:
            this.RbtnDiractionDr_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 211 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionDr_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            
            #line 211 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionDr_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            return;
            case 130:
            this.RbtnDiractionUr_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 212 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionUr_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            
            #line 212 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionUr_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            return;
            case 131:
            this.RbtnDiractionUl_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 213 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionUl_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            
            #line 213 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionUl_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
            
            #line default
            #line hidden
            return;
            case 132:
            this.LblLed_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 133:
            this.img_Wave_Breathing = ((System.Windows.Controls.Image)(target));
            return;
            case 134:
            this.RBtnWaveBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 215 "..\..\..\V2\Lighting.xaml"
            this.RBtnWaveBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 215 "..\..\..\V2\Lighting.xaml"
            this.RBtnWaveBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 135:
            this.RBtnWaveBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 216 "..\..\..\V2\Lighting.xaml"
            this.RBtnWaveBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 216 "..\..\..\V2\Lighting.xaml"
            this.RBtnWaveBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 136:
            this.RBtnWaveBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 217 "..\..\..\V2\Lighting.xaml"
            this.RBtnWaveBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 217 "..\..\..\V2\Lighting.xaml"
            this.RBtnWaveBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 137:
            this.RBtnWaveBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 218 "..\..\..\V2\Lighting.xaml"
            this.RBtnWaveBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 218 "..\..\..\V2\Lighting.xaml"
            this.RBtnWaveBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 138:
            this.RBtnWaveBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 219 "..\..\..\V2\Lighting.xaml"
            this.RBtnWaveBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 219 "..\..\..\V2\Lighting.xaml"
            this.RBtnWaveBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 139:
            this.LblSpeed_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 140:
            this.img_Dir_Wave = ((System.Windows.Controls.Image)(target));
            return;
            case 141:
            this.RbtnSpeedSlow_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 223 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedSlow_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 223 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedSlow_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 142:
            this.RbtnSpeedMedium_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 224 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 224 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 143:
            this.RbtnSpeedFast_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 225 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedFast_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 225 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedFast_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 144:
            this.LblWidth_Wave = ((System.Windows.Controls.Label)(target));
            return;
            case 145:
            this.img_Dir_Width = ((System.Windows.Controls.Image)(target));
            return;
            case 146:
            this.RbtnWidthNarrow_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 229 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthNarrow_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
            
            #line default
            #line hidden
            
            #line 229 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthNarrow_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
            
            #line default
            #line hidden
            return;
            case 147:
            this.RbtnWidthMedium_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 230 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthMedium_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
            
            #line default
            #line hidden
            
            #line 230 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthMedium_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
            
            #line default
            #line hidden
            return;
            case 148:
            this.RbtnWidthWidth_Wave = ((System.Windows.Controls.RadioButton)(target));
            
            #line 231 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthWidth_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
            
            #line default
            #line hidden
            
            #line 231 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthWidth_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
            
            #line default
            #line hidden
            return;
            case 149:
            this.mask_Wave = ((System.Windows.Controls.Border)(target));
            return;
            case 150:
            this.Canvas_Ripple = ((System.Windows.Controls.Canvas)(target));
            return;
            case 151:
            this.LblColor_Ripple = ((System.Windows.Controls.Label)(target));
            return;
            case 152:
            this.RbtnSingle_Ripple = ((System.Windows.Controls.RadioButton)(target));
            
            #line 238 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 238 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 153:
            this.RbtnRandom_Ripple = ((System.Windows.Controls.RadioButton)(target));
            
            #line 239 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 239 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 154:
            this.LblPattern_Ripple = ((System.Windows.Controls.Label)(target));
            return;
            case 155:
            this.cbColorPattern_Ripple = ((System.Windows.Controls.ComboBox)(target));
            
            #line 242 "..\..\..\V2\Lighting.xaml"
            this.cbColorPattern_Ripple.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cbEffect_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 156:
            this.cbColorPattern00_Ripple = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 157:
            this.cbColorPattern01_Ripple = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 158:
            this.cbColorPattern02_Ripple = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 159:
            this.cbColorPattern03_Ripple = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 160:
            this.cbColorPattern04_Ripple = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 161:
            this.cbColorPattern05_Ripple = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 162:
            this.RectRippleComboboxitem = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 163:
            this.ImgRippleComboboxitem = ((System.Windows.Controls.Image)(target));
            return;
            case 164:
            this.RectCombox_Mask = ((System.Windows.Controls.Canvas)(target));
            return;
            case 165:
            this.BtnAdd_Ripple = ((System.Windows.Controls.Button)(target));
            
            #line 254 "..\..\..\V2\Lighting.xaml"
            this.BtnAdd_Ripple.Click += new System.Windows.RoutedEventHandler(this.OnClick);
            
            #line default
            #line hidden
            return;
            case 166:
            this.BtnDel_Ripple = ((System.Windows.Controls.Button)(target));
            
            #line 255 "..\..\..\V2\Lighting.xaml"
            this.BtnDel_Ripple.Click += new System.Windows.RoutedEventHandler(this.OnClick);
            
            #line default
            #line hidden
            return;
            case 167:
            this.sliderColorBar_Ripple = ((System.Windows.Controls.Slider)(target));
            return;
            case 168:
            this.sliderColorBar_Ripple_Mask = ((System.Windows.Controls.Canvas)(target));
            return;
            case 169:
            this.PatternRippleCanvas = ((System.Windows.Controls.Canvas)(target));
            
            #line 261 "..\..\..\V2\Lighting.xaml"
            this.PatternRippleCanvas.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(this.canvas_MouseMove);
            
            #line default
            #line hidden
            
            #line 261 "..\..\..\V2\Lighting.xaml"
            this.PatternRippleCanvas.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.canvas_MouseDown);
            
            #line default
            #line hidden
            return;
            case 170:
            this.PatternRippleCanvas_Mask = ((System.Windows.Controls.Canvas)(target));
            return;
            case 171:
            this.TbRippleHue = ((System.Windows.Controls.TextBox)(target));
            return;
            case 172:
            this.ucColorH_Ripple = ((NumericUpDown)(target));
            return;
            case 173:
            this.LblHue_Ripple = ((System.Windows.Controls.Label)(target));
            return;
            case 174:
            this.BtnRippleImglight_r = ((System.Windows.Controls.Button)(target));
            
            #line 275 "..\..\..\V2\Lighting.xaml"
            this.BtnRippleImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 175:
            this.BtnRippleImglight_b = ((System.Windows.Controls.Button)(target));
            
            #line 276 "..\..\..\V2\Lighting.xaml"
            this.BtnRippleImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 176:
            this.BtnRippleImglight_g = ((System.Windows.Controls.Button)(target));
            
            #line 277 "..\..\..\V2\Lighting.xaml"
            this.BtnRippleImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 177:
            this.ucColorPicker_Ripple = ((ColorPicker)(target));
            return;
            case 178:
            this.ucColorR_Ripple = ((NumericUpDown)(target));
            return;
            case 179:
            this.ucColorG_Ripple = ((NumericUpDown)(target));
            return;
            case 180:
            this.ucColorB_Ripple = ((NumericUpDown)(target));
            return;
            case 181:
            this.ucColorS_Ripple = ((NumericUpDown)(target));
            return;
            case 182:
            this.ucColorL_Ripple = ((NumericUpDown)(target));
            return;
            case 183:
            this.imgLightingColorMask_Ripple = ((System.Windows.Controls.Image)(target));
            return;
            case 184:
            this.LblSaturation_Ripple = ((System.Windows.Controls.Label)(target));
            return;
            case 185:
            this.imgSlider_saturation_Ripple = ((System.Windows.Controls.Image)(target));
            return;
            case 186:
            this.slider_Saturation_Ripple = ((System.Windows.Controls.Slider)(target));
            
            #line 290 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Ripple.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Ripple);
            
            #line default
            #line hidden
            
            #line 290 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Ripple.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Ripple);
            
            #line default
            #line hidden
            
            #line 290 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Ripple.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Ripple_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 187:
            this.LblBrighness_Ripple = ((System.Windows.Controls.Label)(target));
            return;
            case 188:
            this.imgSlider_Brighness_Ripple = ((System.Windows.Controls.Image)(target));
            return;
            case 189:
            this.slider_Brighness_Ripple = ((System.Windows.Controls.Slider)(target));
            
            #line 295 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Ripple.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Ripple);
            
            #line default
            #line hidden
            
            #line 295 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Ripple.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Ripple);
            
            #line default
            #line hidden
            
            #line 295 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Ripple.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Ripple_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 190:
            this.LblLed_Ripple = ((System.Windows.Controls.Label)(target));
            return;
            case 191:
            this.img_Ripple_Breathing = ((System.Windows.Controls.Image)(target));
            return;
            case 192:
            this.RBtnRippleBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 299 "..\..\..\V2\Lighting.xaml"
            this.RBtnRippleBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 299 "..\..\..\V2\Lighting.xaml"
            this.RBtnRippleBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 193:
            this.RBtnRippleBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 300 "..\..\..\V2\Lighting.xaml"
            this.RBtnRippleBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 300 "..\..\..\V2\Lighting.xaml"
            this.RBtnRippleBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 194:
            this.RBtnRippleBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 301 "..\..\..\V2\Lighting.xaml"
            this.RBtnRippleBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 301 "..\..\..\V2\Lighting.xaml"
            this.RBtnRippleBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 195:
            this.RBtnRippleBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 302 "..\..\..\V2\Lighting.xaml"
            this.RBtnRippleBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 302 "..\..\..\V2\Lighting.xaml"
            this.RBtnRippleBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 196:
            this.RBtnRippleBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 303 "..\..\..\V2\Lighting.xaml"
            this.RBtnRippleBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 303 "..\..\..\V2\Lighting.xaml"
            this.RBtnRippleBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 197:
            this.LblSpeed_Ripple = ((System.Windows.Controls.Label)(target));
            return;
            case 198:
            this.img_Dir_Ripple = ((System.Windows.Controls.Image)(target));
            return;
            case 199:
            this.RbtnSpeedSlow_Ripple = ((System.Windows.Controls.RadioButton)(target));
            
            #line 307 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedSlow_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 307 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedSlow_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 200:
            this.RbtnSpeedMedium_Ripple = ((System.Windows.Controls.RadioButton)(target));
            
            #line 308 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 308 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 201:
            this.RbtnSpeedFast_Ripple = ((System.Windows.Controls.RadioButton)(target));
            
            #line 309 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedFast_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 309 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedFast_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 202:
            this.LblWidth_Ripple = ((System.Windows.Controls.Label)(target));
            return;
            case 203:
            this.img_Dir_Width_Ripple = ((System.Windows.Controls.Image)(target));
            return;
            case 204:
            this.RbtnWidthNarrow_Ripple = ((System.Windows.Controls.RadioButton)(target));
            
            #line 313 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthNarrow_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
            
            #line default
            #line hidden
            
            #line 313 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthNarrow_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
            
            #line default
            #line hidden
            return;
            case 205:
            this.RbtnWidthMedium_Ripple = ((System.Windows.Controls.RadioButton)(target));
            
            #line 314 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthMedium_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
            
            #line default
            #line hidden
            
            #line 314 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthMedium_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
            
            #line default
            #line hidden
            return;
            case 206:
            this.RbtnWidthWidth_Ripple = ((System.Windows.Controls.RadioButton)(target));
            
            #line 315 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthWidth_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
            
            #line default
            #line hidden
            
            #line 315 "..\..\..\V2\Lighting.xaml"
            this.RbtnWidthWidth_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
            
            #line default
            #line hidden
            return;
            case 207:
            this.mask_Ripple = ((System.Windows.Controls.Border)(target));
            return;
            case 208:
            this.Canvas_Reactive = ((System.Windows.Controls.Canvas)(target));
            return;
            case 209:
            this.lblColor_Reactive = ((System.Windows.Controls.Label)(target));
            return;
            case 210:
            this.RbtnSingle_Reactive = ((System.Windows.Controls.RadioButton)(target));
            
            #line 325 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 325 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 211:
            this.RbtnDouble_Reactive = ((System.Windows.Controls.RadioButton)(target));
            
            #line 326 "..\..\..\V2\Lighting.xaml"
            this.RbtnDouble_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 326 "..\..\..\V2\Lighting.xaml"
            this.RbtnDouble_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 212:
            this.RbtnRandom_Reactive = ((System.Windows.Controls.RadioButton)(target));
            
            #line 327 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 327 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 213:
            this.RbtnSingleColor_Reactive = ((System.Windows.Controls.RadioButton)(target));
            
            #line 328 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveColor_Checked);
            
            #line default
            #line hidden
            
            #line 328 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveColor_Checked);
            
            #line default
            #line hidden
            return;
            case 214:
            this.RbtnDoubleColor01_Reactive = ((System.Windows.Controls.RadioButton)(target));
            
            #line 329 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor01_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveColor_Checked);
            
            #line default
            #line hidden
            
            #line 329 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor01_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveColor_Checked);
            
            #line default
            #line hidden
            return;
            case 215:
            this.RbtnDoubleColor02_Reactive = ((System.Windows.Controls.RadioButton)(target));
            
            #line 330 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor02_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveColor_Checked);
            
            #line default
            #line hidden
            
            #line 330 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor02_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveColor_Checked);
            
            #line default
            #line hidden
            return;
            case 216:
            this.TbReactiveHue = ((System.Windows.Controls.TextBox)(target));
            return;
            case 217:
            this.ucColorH_Reactive = ((NumericUpDown)(target));
            return;
            case 218:
            this.LblHue_Reactive = ((System.Windows.Controls.Label)(target));
            return;
            case 219:
            this.ucColorPicker_Reactive = ((ColorPicker)(target));
            return;
            case 220:
            this.ucColorR_Reactive = ((NumericUpDown)(target));
            return;
            case 221:
            this.ucColorG_Reactive = ((NumericUpDown)(target));
            return;
            case 222:
            this.ucColorB_Reactive = ((NumericUpDown)(target));
            return;
            case 223:
            this.ucColorS_Reactive = ((NumericUpDown)(target));
            return;
            case 224:
            this.ucColorL_Reactive = ((NumericUpDown)(target));
            return;
            case 225:
            this.BtnReactiveImglight_r = ((System.Windows.Controls.Button)(target));
            
            #line 343 "..\..\..\V2\Lighting.xaml"
            this.BtnReactiveImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 226:
            this.BtnReactiveImglight_g = ((System.Windows.Controls.Button)(target));
            
            #line 344 "..\..\..\V2\Lighting.xaml"
            this.BtnReactiveImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 227:
            this.BtnReactiveImglight_b = ((System.Windows.Controls.Button)(target));
            
            #line 345 "..\..\..\V2\Lighting.xaml"
            this.BtnReactiveImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 228:
            this.LblSaturation_Reactive = ((System.Windows.Controls.Label)(target));
            return;
            case 229:
            this.imgSlider_saturation_Reactive = ((System.Windows.Controls.Image)(target));
            return;
            case 230:
            this.slider_Saturation_Reactive = ((System.Windows.Controls.Slider)(target));
            
            #line 349 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Reactive.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Reactive);
            
            #line default
            #line hidden
            
            #line 349 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Reactive.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Reactive);
            
            #line default
            #line hidden
            
            #line 349 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Reactive.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Reactive_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 231:
            this.LblBrighness_Reactive = ((System.Windows.Controls.Label)(target));
            return;
            case 232:
            this.imgSlider_Brighness_Reactive = ((System.Windows.Controls.Image)(target));
            return;
            case 233:
            this.slider_Brighness_Reactive = ((System.Windows.Controls.Slider)(target));
            
            #line 354 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Reactive.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Reactive);
            
            #line default
            #line hidden
            
            #line 354 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Reactive.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Reactive);
            
            #line default
            #line hidden
            
            #line 354 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Reactive.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Reactive_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 234:
            this.LblLed_Reactive = ((System.Windows.Controls.Label)(target));
            return;
            case 235:
            this.img_Brighness_Reactive = ((System.Windows.Controls.Image)(target));
            return;
            case 236:
            this.RBtnReactiveBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 358 "..\..\..\V2\Lighting.xaml"
            this.RBtnReactiveBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 358 "..\..\..\V2\Lighting.xaml"
            this.RBtnReactiveBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 237:
            this.RBtnReactiveBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 359 "..\..\..\V2\Lighting.xaml"
            this.RBtnReactiveBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 359 "..\..\..\V2\Lighting.xaml"
            this.RBtnReactiveBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 238:
            this.RBtnReactiveBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 360 "..\..\..\V2\Lighting.xaml"
            this.RBtnReactiveBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 360 "..\..\..\V2\Lighting.xaml"
            this.RBtnReactiveBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 239:
            this.RBtnReactiveBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 361 "..\..\..\V2\Lighting.xaml"
            this.RBtnReactiveBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 361 "..\..\..\V2\Lighting.xaml"
            this.RBtnReactiveBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 240:
            this.RBtnReactiveBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 362 "..\..\..\V2\Lighting.xaml"
            this.RBtnReactiveBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 362 "..\..\..\V2\Lighting.xaml"
            this.RBtnReactiveBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 241:
            this.LblDuration_Reactive = ((System.Windows.Controls.Label)(target));
            return;
            case 242:
            this.img_Dir_Reactive = ((System.Windows.Controls.Image)(target));
            return;
            case 243:
            this.RbtnSpeedShort_DURATION_Reactive = ((System.Windows.Controls.RadioButton)(target));
            
            #line 366 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedShort_DURATION_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
            
            #line default
            #line hidden
            
            #line 366 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedShort_DURATION_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
            
            #line default
            #line hidden
            return;
            case 244:
            this.RbtnSpeedMedium_DURATION_Reactive = ((System.Windows.Controls.RadioButton)(target));
            
            #line 367 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_DURATION_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
            
            #line default
            #line hidden
            
            #line 367 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_DURATION_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
            
            #line default
            #line hidden
            return;
            case 245:
            this.RbtnSpeedLong_DURATION_Reactive = ((System.Windows.Controls.RadioButton)(target));
            
            #line 368 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedLong_DURATION_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
            
            #line default
            #line hidden
            
            #line 368 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedLong_DURATION_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
            
            #line default
            #line hidden
            return;
            case 246:
            this.lblRandom_Reactive = ((System.Windows.Controls.Label)(target));
            return;
            case 247:
            this.mask_Reactive = ((System.Windows.Controls.Border)(target));
            return;
            case 248:
            this.Canvas_StarryNight = ((System.Windows.Controls.Canvas)(target));
            return;
            case 249:
            this.LblColor_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 250:
            this.LblSky_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 251:
            this.LblStars_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 252:
            this.RbtnSingle_SkyStarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 379 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_SkyStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 379 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_SkyStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 253:
            this.RbtnOff_SkyStarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 380 "..\..\..\V2\Lighting.xaml"
            this.RbtnOff_SkyStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 380 "..\..\..\V2\Lighting.xaml"
            this.RbtnOff_SkyStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 254:
            this.RbtnSingle_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 381 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_StarsStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 381 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_StarsStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 255:
            this.RbtnDouble_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 382 "..\..\..\V2\Lighting.xaml"
            this.RbtnDouble_StarsStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 382 "..\..\..\V2\Lighting.xaml"
            this.RbtnDouble_StarsStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 256:
            this.RbtnRandom_StarStarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 383 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_StarStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 383 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_StarStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 257:
            this.RbtnSingleColor_StarsStarryNight_Sky = ((System.Windows.Controls.RadioButton)(target));
            
            #line 384 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsStarryNight_Sky.Checked += new System.Windows.RoutedEventHandler(this.StarsStarryNightColor_Checked);
            
            #line default
            #line hidden
            
            #line 384 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsStarryNight_Sky.Unchecked += new System.Windows.RoutedEventHandler(this.StarsStarryNightColor_Checked);
            
            #line default
            #line hidden
            return;
            case 258:
            this.RbtnSingleColor_StarsStarryNight_Stars = ((System.Windows.Controls.RadioButton)(target));
            
            #line 385 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsStarryNight_Stars.Checked += new System.Windows.RoutedEventHandler(this.StarsStarryNightColor_Checked);
            
            #line default
            #line hidden
            
            #line 385 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsStarryNight_Stars.Unchecked += new System.Windows.RoutedEventHandler(this.StarsStarryNightColor_Checked);
            
            #line default
            #line hidden
            return;
            case 259:
            this.RbtnDoubleColor01_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 386 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor01_StarsStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarsStarryNightColor_Checked);
            
            #line default
            #line hidden
            
            #line 386 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor01_StarsStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarsStarryNightColor_Checked);
            
            #line default
            #line hidden
            return;
            case 260:
            this.RbtnDoubleColor02_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 387 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor02_StarsStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarsStarryNightColor_Checked);
            
            #line default
            #line hidden
            
            #line 387 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor02_StarsStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarsStarryNightColor_Checked);
            
            #line default
            #line hidden
            return;
            case 261:
            this.TbStarryNightHue = ((System.Windows.Controls.TextBox)(target));
            return;
            case 262:
            this.ucColorH_StarryNight = ((NumericUpDown)(target));
            return;
            case 263:
            this.ucColorPicker_StarryNight = ((ColorPicker)(target));
            return;
            case 264:
            this.BtnStarryNightImglight_r = ((System.Windows.Controls.Button)(target));
            
            #line 396 "..\..\..\V2\Lighting.xaml"
            this.BtnStarryNightImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 265:
            this.BtnStarryNightImglight_b = ((System.Windows.Controls.Button)(target));
            
            #line 397 "..\..\..\V2\Lighting.xaml"
            this.BtnStarryNightImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 266:
            this.BtnStarryNightImglight_g = ((System.Windows.Controls.Button)(target));
            
            #line 398 "..\..\..\V2\Lighting.xaml"
            this.BtnStarryNightImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 267:
            this.ucColorR_StarryNight = ((NumericUpDown)(target));
            return;
            case 268:
            this.ucColorG_StarryNight = ((NumericUpDown)(target));
            return;
            case 269:
            this.ucColorB_StarryNight = ((NumericUpDown)(target));
            return;
            case 270:
            this.ucColorS_StarryNight = ((NumericUpDown)(target));
            return;
            case 271:
            this.ucColorL_StarryNight = ((NumericUpDown)(target));
            return;
            case 272:
            this.LblSaturation_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 273:
            this.imgSlider_saturation_StarryNight = ((System.Windows.Controls.Image)(target));
            return;
            case 274:
            this.slider_Saturation_StarryNight = ((System.Windows.Controls.Slider)(target));
            
            #line 409 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_StarryNight.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_StarryNight);
            
            #line default
            #line hidden
            
            #line 409 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_StarryNight.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_StarryNight);
            
            #line default
            #line hidden
            
            #line 409 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_StarryNight.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_StarryNight_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 275:
            this.LblBrighness_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 276:
            this.imgSlider_Brighness_StarryNight = ((System.Windows.Controls.Image)(target));
            return;
            case 277:
            this.slider_Brighness_StarryNight = ((System.Windows.Controls.Slider)(target));
            
            #line 414 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_StarryNight.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_StarryNight);
            
            #line default
            #line hidden
            
            #line 414 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_StarryNight.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_StarryNight);
            
            #line default
            #line hidden
            
            #line 414 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_StarryNight.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_StarryNight_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 278:
            this.LblLed_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 279:
            this.img_StarryNight_Breathing = ((System.Windows.Controls.Image)(target));
            return;
            case 280:
            this.RBtnStarryNightBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 418 "..\..\..\V2\Lighting.xaml"
            this.RBtnStarryNightBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 418 "..\..\..\V2\Lighting.xaml"
            this.RBtnStarryNightBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 281:
            this.RBtnStarryNightBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 419 "..\..\..\V2\Lighting.xaml"
            this.RBtnStarryNightBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 419 "..\..\..\V2\Lighting.xaml"
            this.RBtnStarryNightBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 282:
            this.RBtnStarryNightBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 420 "..\..\..\V2\Lighting.xaml"
            this.RBtnStarryNightBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 420 "..\..\..\V2\Lighting.xaml"
            this.RBtnStarryNightBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 283:
            this.RBtnStarryNightBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 421 "..\..\..\V2\Lighting.xaml"
            this.RBtnStarryNightBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 421 "..\..\..\V2\Lighting.xaml"
            this.RBtnStarryNightBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 284:
            this.RBtnStarryNightBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 422 "..\..\..\V2\Lighting.xaml"
            this.RBtnStarryNightBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 422 "..\..\..\V2\Lighting.xaml"
            this.RBtnStarryNightBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 285:
            this.LblSpeed_StarryNight = ((System.Windows.Controls.Label)(target));
            return;
            case 286:
            this.img_Dir_StarryNight = ((System.Windows.Controls.Image)(target));
            return;
            case 287:
            this.RbtnSpeedShort_DURATION_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 426 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedShort_DURATION_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 426 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedShort_DURATION_StarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 288:
            this.RbtnSpeedMedium_DURATION_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 427 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_DURATION_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 427 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_DURATION_StarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 289:
            this.RbtnSpeedLong_DURATION_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            
            #line 428 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedLong_DURATION_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 428 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedLong_DURATION_StarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 290:
            this.mask_StarryNight = ((System.Windows.Controls.Border)(target));
            return;
            case 291:
            this.Canvas_Quicksand = ((System.Windows.Controls.Canvas)(target));
            return;
            case 292:
            this.LblColor_Quicksand = ((System.Windows.Controls.Label)(target));
            return;
            case 293:
            this.RbtnSingle_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            
            #line 435 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 435 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 294:
            this.RbtnRandom_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            
            #line 436 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 436 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 295:
            this.TbQuicksandHue = ((System.Windows.Controls.TextBox)(target));
            return;
            case 296:
            this.ucColorH_Quicksand = ((NumericUpDown)(target));
            return;
            case 297:
            this.LblHue_Quicksand = ((System.Windows.Controls.Label)(target));
            return;
            case 298:
            this.ucColorPicker_Quicksand = ((ColorPicker)(target));
            return;
            case 299:
            this.ucColorR_Quicksand = ((NumericUpDown)(target));
            return;
            case 300:
            this.ucColorG_Quicksand = ((NumericUpDown)(target));
            return;
            case 301:
            this.ucColorB_Quicksand = ((NumericUpDown)(target));
            return;
            case 302:
            this.ucColorS_Quicksand = ((NumericUpDown)(target));
            return;
            case 303:
            this.ucColorL_Quicksand = ((NumericUpDown)(target));
            return;
            case 304:
            this.BtnQuicksandImglight_r = ((System.Windows.Controls.Button)(target));
            
            #line 450 "..\..\..\V2\Lighting.xaml"
            this.BtnQuicksandImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 305:
            this.BtnQuicksandImglight_b = ((System.Windows.Controls.Button)(target));
            
            #line 451 "..\..\..\V2\Lighting.xaml"
            this.BtnQuicksandImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 306:
            this.BtnQuicksandImglight_g = ((System.Windows.Controls.Button)(target));
            
            #line 452 "..\..\..\V2\Lighting.xaml"
            this.BtnQuicksandImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 307:
            this.RbtnQuicksand_Color1 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 453 "..\..\..\V2\Lighting.xaml"
            this.RbtnQuicksand_Color1.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 308:
            this.RbtnQuicksand_Color2 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 454 "..\..\..\V2\Lighting.xaml"
            this.RbtnQuicksand_Color2.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 309:
            this.RbtnQuicksand_Color3 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 455 "..\..\..\V2\Lighting.xaml"
            this.RbtnQuicksand_Color3.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 310:
            this.RbtnQuicksand_Color4 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 456 "..\..\..\V2\Lighting.xaml"
            this.RbtnQuicksand_Color4.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 311:
            this.RbtnQuicksand_Color5 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 457 "..\..\..\V2\Lighting.xaml"
            this.RbtnQuicksand_Color5.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 312:
            this.RbtnQuicksand_Color6 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 458 "..\..\..\V2\Lighting.xaml"
            this.RbtnQuicksand_Color6.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 313:
            this.LblSaturation_Quicksand = ((System.Windows.Controls.Label)(target));
            return;
            case 314:
            this.imgSlider_saturation_Quicksand = ((System.Windows.Controls.Image)(target));
            return;
            case 315:
            this.slider_Saturation_Quicksand = ((System.Windows.Controls.Slider)(target));
            
            #line 464 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Quicksand.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Quicksand);
            
            #line default
            #line hidden
            
            #line 464 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Quicksand.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Quicksand);
            
            #line default
            #line hidden
            
            #line 464 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Quicksand.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Quicksand_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 316:
            this.LblBrighness_Quicksand = ((System.Windows.Controls.Label)(target));
            return;
            case 317:
            this.imgSlider_Brighness_Quicksand = ((System.Windows.Controls.Image)(target));
            return;
            case 318:
            this.slider_Brighness_Quicksand = ((System.Windows.Controls.Slider)(target));
            
            #line 469 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Quicksand.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Quicksand);
            
            #line default
            #line hidden
            
            #line 469 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Quicksand.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Quicksand);
            
            #line default
            #line hidden
            
            #line 469 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Quicksand.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Quicksand_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 319:
            this.LblDirection_Quicksand = ((System.Windows.Controls.Label)(target));
            return;
            case 320:
            this.RbtnDiractionUp_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            
            #line 471 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionUp_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandDiraction_Checked);
            
            #line default
            #line hidden
            
            #line 471 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionUp_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandDiraction_Checked);
            
            #line default
            #line hidden
            return;
            case 321:
            this.RbtnDiractionDown_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            
            #line 472 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionDown_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandDiraction_Checked);
            
            #line default
            #line hidden
            
            #line 472 "..\..\..\V2\Lighting.xaml"
            this.RbtnDiractionDown_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandDiraction_Checked);
            
            #line default
            #line hidden
            return;
            case 322:
            this.LblLed_Quicksand = ((System.Windows.Controls.Label)(target));
            return;
            case 323:
            this.img_Ripple_Quicksand = ((System.Windows.Controls.Image)(target));
            return;
            case 324:
            this.RBtnQuicksandBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 477 "..\..\..\V2\Lighting.xaml"
            this.RBtnQuicksandBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 477 "..\..\..\V2\Lighting.xaml"
            this.RBtnQuicksandBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 325:
            this.RBtnQuicksandBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 478 "..\..\..\V2\Lighting.xaml"
            this.RBtnQuicksandBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 478 "..\..\..\V2\Lighting.xaml"
            this.RBtnQuicksandBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 326:
            this.RBtnQuicksandBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 479 "..\..\..\V2\Lighting.xaml"
            this.RBtnQuicksandBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 479 "..\..\..\V2\Lighting.xaml"
            this.RBtnQuicksandBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 327:
            this.RBtnQuicksandBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 480 "..\..\..\V2\Lighting.xaml"
            this.RBtnQuicksandBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 480 "..\..\..\V2\Lighting.xaml"
            this.RBtnQuicksandBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 328:
            this.RBtnQuicksandBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 481 "..\..\..\V2\Lighting.xaml"
            this.RBtnQuicksandBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 481 "..\..\..\V2\Lighting.xaml"
            this.RBtnQuicksandBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 329:
            this.LblSpeed_Quicksand = ((System.Windows.Controls.Label)(target));
            return;
            case 330:
            this.img_Dir_Quicksand = ((System.Windows.Controls.Image)(target));
            return;
            case 331:
            this.RbtnSpeedSlow_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            
            #line 485 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedSlow_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 485 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedSlow_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 332:
            this.RbtnSpeedMedium_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            
            #line 486 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 486 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 333:
            this.RbtnSpeedFast_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            
            #line 487 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedFast_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 487 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedFast_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 334:
            this.mask_Quicksand = ((System.Windows.Controls.Border)(target));
            return;
            case 335:
            this.Canvas_Current = ((System.Windows.Controls.Canvas)(target));
            return;
            case 336:
            this.LblColor_Current = ((System.Windows.Controls.Label)(target));
            return;
            case 337:
            this.LblSky_Current = ((System.Windows.Controls.Label)(target));
            return;
            case 338:
            this.LblStars_Current = ((System.Windows.Controls.Label)(target));
            return;
            case 339:
            this.RbtnSingle_SkyCurrent = ((System.Windows.Controls.RadioButton)(target));
            
            #line 497 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_SkyCurrent.Checked += new System.Windows.RoutedEventHandler(this.CurrentSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 497 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_SkyCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 340:
            this.RbtnOff_SkyCurrent = ((System.Windows.Controls.RadioButton)(target));
            
            #line 498 "..\..\..\V2\Lighting.xaml"
            this.RbtnOff_SkyCurrent.Checked += new System.Windows.RoutedEventHandler(this.CurrentSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 498 "..\..\..\V2\Lighting.xaml"
            this.RbtnOff_SkyCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 341:
            this.RbtnSingle_StarsCurrent = ((System.Windows.Controls.RadioButton)(target));
            
            #line 499 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_StarsCurrent.Checked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 499 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_StarsCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 342:
            this.RbtnDouble_StarsCurrent = ((System.Windows.Controls.RadioButton)(target));
            
            #line 500 "..\..\..\V2\Lighting.xaml"
            this.RbtnDouble_StarsCurrent.Checked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 500 "..\..\..\V2\Lighting.xaml"
            this.RbtnDouble_StarsCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 343:
            this.RbtnRandom_StarCurrent = ((System.Windows.Controls.RadioButton)(target));
            
            #line 501 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_StarCurrent.Checked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 501 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_StarCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 344:
            this.RbtnSingleColor_StarsCurrent_Sky = ((System.Windows.Controls.RadioButton)(target));
            
            #line 502 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsCurrent_Sky.Checked += new System.Windows.RoutedEventHandler(this.StarsCurrentColor_Checked);
            
            #line default
            #line hidden
            
            #line 502 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsCurrent_Sky.Unchecked += new System.Windows.RoutedEventHandler(this.StarsCurrentColor_Checked);
            
            #line default
            #line hidden
            return;
            case 345:
            this.RbtnSingleColor_StarsCurrent_Stars = ((System.Windows.Controls.RadioButton)(target));
            
            #line 503 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsCurrent_Stars.Checked += new System.Windows.RoutedEventHandler(this.StarsCurrentColor_Checked);
            
            #line default
            #line hidden
            
            #line 503 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsCurrent_Stars.Unchecked += new System.Windows.RoutedEventHandler(this.StarsCurrentColor_Checked);
            
            #line default
            #line hidden
            return;
            case 346:
            this.RbtnDoubleColor01_StarsCurrent = ((System.Windows.Controls.RadioButton)(target));
            
            #line 504 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor01_StarsCurrent.Checked += new System.Windows.RoutedEventHandler(this.StarsCurrentColor_Checked);
            
            #line default
            #line hidden
            
            #line 504 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor01_StarsCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.StarsCurrentColor_Checked);
            
            #line default
            #line hidden
            return;
            case 347:
            this.RbtnDoubleColor02_StarsCurrent = ((System.Windows.Controls.RadioButton)(target));
            
            #line 505 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor02_StarsCurrent.Checked += new System.Windows.RoutedEventHandler(this.StarsCurrentColor_Checked);
            
            #line default
            #line hidden
            
            #line 505 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor02_StarsCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.StarsCurrentColor_Checked);
            
            #line default
            #line hidden
            return;
            case 348:
            this.TbCurrentHue = ((System.Windows.Controls.TextBox)(target));
            return;
            case 349:
            this.ucColorH_Current = ((NumericUpDown)(target));
            return;
            case 350:
            this.ucColorPicker_Current = ((ColorPicker)(target));
            return;
            case 351:
            this.BtnCurrentImglight_r = ((System.Windows.Controls.Button)(target));
            
            #line 512 "..\..\..\V2\Lighting.xaml"
            this.BtnCurrentImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 352:
            this.BtnCurrentImglight_b = ((System.Windows.Controls.Button)(target));
            
            #line 513 "..\..\..\V2\Lighting.xaml"
            this.BtnCurrentImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 353:
            this.BtnCurrentImglight_g = ((System.Windows.Controls.Button)(target));
            
            #line 514 "..\..\..\V2\Lighting.xaml"
            this.BtnCurrentImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 354:
            this.ucColorR_Current = ((NumericUpDown)(target));
            return;
            case 355:
            this.ucColorG_Current = ((NumericUpDown)(target));
            return;
            case 356:
            this.ucColorB_Current = ((NumericUpDown)(target));
            return;
            case 357:
            this.ucColorS_Current = ((NumericUpDown)(target));
            return;
            case 358:
            this.ucColorL_Current = ((NumericUpDown)(target));
            return;
            case 359:
            this.LblSaturation_Current = ((System.Windows.Controls.Label)(target));
            return;
            case 360:
            this.imgSlider_saturation_Current = ((System.Windows.Controls.Image)(target));
            return;
            case 361:
            this.slider_Saturation_Current = ((System.Windows.Controls.Slider)(target));
            
            #line 525 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Current.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Current);
            
            #line default
            #line hidden
            
            #line 525 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Current.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Current);
            
            #line default
            #line hidden
            
            #line 525 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_Current.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Current_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 362:
            this.LblBrighness_Current = ((System.Windows.Controls.Label)(target));
            return;
            case 363:
            this.imgSlider_Brighness_Current = ((System.Windows.Controls.Image)(target));
            return;
            case 364:
            this.slider_Brighness_Current = ((System.Windows.Controls.Slider)(target));
            
            #line 530 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Current.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Current);
            
            #line default
            #line hidden
            
            #line 530 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Current.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Current);
            
            #line default
            #line hidden
            
            #line 530 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_Current.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Current_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 365:
            this.LblLed_Current = ((System.Windows.Controls.Label)(target));
            return;
            case 366:
            this.img_Current = ((System.Windows.Controls.Image)(target));
            return;
            case 367:
            this.RBtnCurrentBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 534 "..\..\..\V2\Lighting.xaml"
            this.RBtnCurrentBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 534 "..\..\..\V2\Lighting.xaml"
            this.RBtnCurrentBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 368:
            this.RBtnCurrentBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 535 "..\..\..\V2\Lighting.xaml"
            this.RBtnCurrentBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 535 "..\..\..\V2\Lighting.xaml"
            this.RBtnCurrentBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 369:
            this.RBtnCurrentBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 536 "..\..\..\V2\Lighting.xaml"
            this.RBtnCurrentBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 536 "..\..\..\V2\Lighting.xaml"
            this.RBtnCurrentBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 370:
            this.RBtnCurrentBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 537 "..\..\..\V2\Lighting.xaml"
            this.RBtnCurrentBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 537 "..\..\..\V2\Lighting.xaml"
            this.RBtnCurrentBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 371:
            this.RBtnCurrentBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 538 "..\..\..\V2\Lighting.xaml"
            this.RBtnCurrentBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 538 "..\..\..\V2\Lighting.xaml"
            this.RBtnCurrentBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 372:
            this.LblSpeed_Current = ((System.Windows.Controls.Label)(target));
            return;
            case 373:
            this.img_Dir_Current = ((System.Windows.Controls.Image)(target));
            return;
            case 374:
            this.RbtnSpeedShort_DURATION_Current = ((System.Windows.Controls.RadioButton)(target));
            
            #line 542 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedShort_DURATION_Current.Checked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 542 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedShort_DURATION_Current.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 375:
            this.RbtnSpeedMedium_DURATION_Current = ((System.Windows.Controls.RadioButton)(target));
            
            #line 543 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_DURATION_Current.Checked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 543 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_DURATION_Current.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 376:
            this.RbtnSpeedLong_DURATION_Current = ((System.Windows.Controls.RadioButton)(target));
            
            #line 544 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedLong_DURATION_Current.Checked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 544 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedLong_DURATION_Current.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 377:
            this.mask_Current = ((System.Windows.Controls.Border)(target));
            return;
            case 378:
            this.Canvas_RainDrop = ((System.Windows.Controls.Canvas)(target));
            return;
            case 379:
            this.LblColor_RainDrop = ((System.Windows.Controls.Label)(target));
            return;
            case 380:
            this.LblSky_RainDrop = ((System.Windows.Controls.Label)(target));
            return;
            case 381:
            this.LblStars_RainDrop = ((System.Windows.Controls.Label)(target));
            return;
            case 382:
            this.RbtnSingle_SkyRainDrop = ((System.Windows.Controls.RadioButton)(target));
            
            #line 554 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_SkyRainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 554 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_SkyRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 383:
            this.RbtnOff_SkyRainDrop = ((System.Windows.Controls.RadioButton)(target));
            
            #line 555 "..\..\..\V2\Lighting.xaml"
            this.RbtnOff_SkyRainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 555 "..\..\..\V2\Lighting.xaml"
            this.RbtnOff_SkyRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropSky_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 384:
            this.RbtnSingle_StarsRainDrop = ((System.Windows.Controls.RadioButton)(target));
            
            #line 556 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_StarsRainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 556 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingle_StarsRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 385:
            this.RbtnDouble_StarsRainDrop = ((System.Windows.Controls.RadioButton)(target));
            
            #line 557 "..\..\..\V2\Lighting.xaml"
            this.RbtnDouble_StarsRainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 557 "..\..\..\V2\Lighting.xaml"
            this.RbtnDouble_StarsRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 386:
            this.RbtnRandom_StarRainDrop = ((System.Windows.Controls.RadioButton)(target));
            
            #line 558 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_StarRainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            
            #line 558 "..\..\..\V2\Lighting.xaml"
            this.RbtnRandom_StarRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
            
            #line default
            #line hidden
            return;
            case 387:
            this.RbtnSingleColor_StarsRainDrop_Sky = ((System.Windows.Controls.RadioButton)(target));
            
            #line 559 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsRainDrop_Sky.Checked += new System.Windows.RoutedEventHandler(this.StarsRainDropColor_Checked);
            
            #line default
            #line hidden
            
            #line 559 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsRainDrop_Sky.Unchecked += new System.Windows.RoutedEventHandler(this.StarsRainDropColor_Checked);
            
            #line default
            #line hidden
            return;
            case 388:
            this.RbtnSingleColor_StarsRainDrop_Stars = ((System.Windows.Controls.RadioButton)(target));
            
            #line 560 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsRainDrop_Stars.Checked += new System.Windows.RoutedEventHandler(this.StarsRainDropColor_Checked);
            
            #line default
            #line hidden
            
            #line 560 "..\..\..\V2\Lighting.xaml"
            this.RbtnSingleColor_StarsRainDrop_Stars.Unchecked += new System.Windows.RoutedEventHandler(this.StarsRainDropColor_Checked);
            
            #line default
            #line hidden
            return;
            case 389:
            this.RbtnDoubleColor01_StarsRainDrop = ((System.Windows.Controls.RadioButton)(target));
            
            #line 561 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor01_StarsRainDrop.Checked += new System.Windows.RoutedEventHandler(this.StarsRainDropColor_Checked);
            
            #line default
            #line hidden
            
            #line 561 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor01_StarsRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.StarsRainDropColor_Checked);
            
            #line default
            #line hidden
            return;
            case 390:
            this.RbtnDoubleColor02_StarsRainDrop = ((System.Windows.Controls.RadioButton)(target));
            
            #line 562 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor02_StarsRainDrop.Checked += new System.Windows.RoutedEventHandler(this.StarsRainDropColor_Checked);
            
            #line default
            #line hidden
            
            #line 562 "..\..\..\V2\Lighting.xaml"
            this.RbtnDoubleColor02_StarsRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.StarsRainDropColor_Checked);
            
            #line default
            #line hidden
            return;
            case 391:
            this.TbRainDropHue = ((System.Windows.Controls.TextBox)(target));
            return;
            case 392:
            this.ucColorH_RainDrop = ((NumericUpDown)(target));
            return;
            case 393:
            this.ucColorPicker_RainDrop = ((ColorPicker)(target));
            return;
            case 394:
            this.BtnRainDropImglight_r = ((System.Windows.Controls.Button)(target));
            
            #line 569 "..\..\..\V2\Lighting.xaml"
            this.BtnRainDropImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 395:
            this.BtnRainDropImglight_b = ((System.Windows.Controls.Button)(target));
            
            #line 570 "..\..\..\V2\Lighting.xaml"
            this.BtnRainDropImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 396:
            this.BtnRainDropImglight_g = ((System.Windows.Controls.Button)(target));
            
            #line 571 "..\..\..\V2\Lighting.xaml"
            this.BtnRainDropImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
            
            #line default
            #line hidden
            return;
            case 397:
            this.ucColorR_RainDrop = ((NumericUpDown)(target));
            return;
            case 398:
            this.ucColorG_RainDrop = ((NumericUpDown)(target));
            return;
            case 399:
            this.ucColorB_RainDrop = ((NumericUpDown)(target));
            return;
            case 400:
            this.ucColorS_RainDrop = ((NumericUpDown)(target));
            return;
            case 401:
            this.ucColorL_RainDrop = ((NumericUpDown)(target));
            return;
            case 402:
            this.LblSaturation_RainDrop = ((System.Windows.Controls.Label)(target));
            return;
            case 403:
            this.imgSlider_saturation_RainDrop = ((System.Windows.Controls.Image)(target));
            return;
            case 404:
            this.slider_Saturation_RainDrop = ((System.Windows.Controls.Slider)(target));
            
            #line 581 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_RainDrop.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_RainDrop);
            
            #line default
            #line hidden
            
            #line 581 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_RainDrop.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_RainDrop);
            
            #line default
            #line hidden
            
            #line 581 "..\..\..\V2\Lighting.xaml"
            this.slider_Saturation_RainDrop.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_RainDrop_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 405:
            this.LblBrighness_RainDrop = ((System.Windows.Controls.Label)(target));
            return;
            case 406:
            this.imgSlider_Brighness_RainDrop = ((System.Windows.Controls.Image)(target));
            return;
            case 407:
            this.slider_Brighness_RainDrop = ((System.Windows.Controls.Slider)(target));
            
            #line 586 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_RainDrop.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_RainDrop);
            
            #line default
            #line hidden
            
            #line 586 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_RainDrop.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_RainDrop);
            
            #line default
            #line hidden
            
            #line 586 "..\..\..\V2\Lighting.xaml"
            this.slider_Brighness_RainDrop.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_RainDrop_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 408:
            this.LblLed_RainDrop = ((System.Windows.Controls.Label)(target));
            return;
            case 409:
            this.img_RainDrop = ((System.Windows.Controls.Image)(target));
            return;
            case 410:
            this.RBtnRainDropBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 590 "..\..\..\V2\Lighting.xaml"
            this.RBtnRainDropBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 590 "..\..\..\V2\Lighting.xaml"
            this.RBtnRainDropBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 411:
            this.RBtnRainDropBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 591 "..\..\..\V2\Lighting.xaml"
            this.RBtnRainDropBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 591 "..\..\..\V2\Lighting.xaml"
            this.RBtnRainDropBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 412:
            this.RBtnRainDropBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 592 "..\..\..\V2\Lighting.xaml"
            this.RBtnRainDropBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 592 "..\..\..\V2\Lighting.xaml"
            this.RBtnRainDropBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 413:
            this.RBtnRainDropBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 593 "..\..\..\V2\Lighting.xaml"
            this.RBtnRainDropBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 593 "..\..\..\V2\Lighting.xaml"
            this.RBtnRainDropBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 414:
            this.RBtnRainDropBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            
            #line 594 "..\..\..\V2\Lighting.xaml"
            this.RBtnRainDropBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
            
            #line default
            #line hidden
            
            #line 594 "..\..\..\V2\Lighting.xaml"
            this.RBtnRainDropBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
            
            #line default
            #line hidden
            return;
            case 415:
            this.LblSpeed_RainDrop = ((System.Windows.Controls.Label)(target));
            return;
            case 416:
            this.img_Dir_RainDrop = ((System.Windows.Controls.Image)(target));
            return;
            case 417:
            this.RbtnSpeedShort_DURATION_RainDrop = ((System.Windows.Controls.RadioButton)(target));
            
            #line 598 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedShort_DURATION_RainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 598 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedShort_DURATION_RainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 418:
            this.RbtnSpeedMedium_DURATION_RainDrop = ((System.Windows.Controls.RadioButton)(target));
            
            #line 599 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_DURATION_RainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 599 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedMedium_DURATION_RainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 419:
            this.RbtnSpeedLong_DURATION_RainDrop = ((System.Windows.Controls.RadioButton)(target));
            
            #line 600 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedLong_DURATION_RainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
            
            #line default
            #line hidden
            
            #line 600 "..\..\..\V2\Lighting.xaml"
            this.RbtnSpeedLong_DURATION_RainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
            
            #line default
            #line hidden
            return;
            case 420:
            this.mask_RainDrop = ((System.Windows.Controls.Border)(target));
            return;
            case 421:
            this.BtnDefault = ((System.Windows.Controls.Button)(target));
            
            #line 605 "..\..\..\V2\Lighting.xaml"
            this.BtnDefault.Click += new System.Windows.RoutedEventHandler(this.OnClick);
            
            #line default
            #line hidden
            return;
            case 422:
            this.BtnSave = ((System.Windows.Controls.Button)(target));
            
            #line 606 "..\..\..\V2\Lighting.xaml"
            this.BtnSave.Click += new System.Windows.RoutedEventHandler(this.OnClick);
            
            #line default
            #line hidden
            return;
            case 423:
            this.defaultMaskCanvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 424:
            this.tbDefault = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 425:
            this.AdjustSpeed = ((System.Windows.Controls.TextBox)(target));
            
            #line 610 "..\..\..\V2\Lighting.xaml"
            this.AdjustSpeed.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.OnTextChanged_AdjustSpeed);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
