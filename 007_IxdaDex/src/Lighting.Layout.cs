/*
 * Builds the whole Lighting control in code. Field initializers create every control, and
 * InitializeComponent merges Styles.xaml and puts a header into MainCanvas. It then adds one
 * Canvas per lighting effect (Static, Breathing, Color cycle, Wave, Ripple, Reactive, Starry
 * night, Quicksand, Current, Rain drop) and a custom-effect footer, and makes MainCanvas the
 * Content. Each Initialize…Section method first parents its controls and then subscribes the
 * class's handlers through the small static helpers at the end. Many handlers are shared by
 * several controls or sections, so they must tell callers apart by sender. Nothing here sets
 * positions, sizes or visibility, and drawing order follows insertion order.
 */
using System.Windows;
using System.Windows ;
using System.Windows.Controls ;
using System.Windows.Controls.Primitives;
using System.Windows.Input ;
using System.Windows.Shapes ;
using System.Media ;
using Microsoft.Win32 ;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;

namespace IxdaDex
{
	public partial class Lighting : UserControl
	{
		Point targetPoint;
		double dColorLenght;//色差長度
		double dSelectElement;//選取白色的位置
		/// <summary>
		/// 0.0f is a float literal that widens exactly to the double 0.0, as it does for dTarget
		/// below, so both start at zero.
		/// </summary>
		double dCurrent_pCanvas = 0.0f;//捲軸現在的位置
		double dTarget = 0.0f;
		int iLeftBorder;
		int iRightBorder;
		int iSelectedRadiobtn = 0;

		/// <summary>
		/// Declares the Win32 OutputDebugString export from kernel32, so code in this class can
		/// send a line to an attached debugger or debug-output viewer. The declaration is static
		/// and needs no instance. With no CharSet given, the string is marshaled with the default
		/// ANSI setting. With no listener attached, a call has no visible effect.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern void OutputDebugString(string message);

		// Values of Setting.iType3_SkyOnOrSkyOff, iTypeRandom and iSpeed (Customize_Effect.StarryNightHandlers.cs, .CurrentRainDropHandlers.cs)
		public enum Type3_SkyOnOrSkyOff { ON = 0, OFF = 1 }
		/// <summary>
		/// The numbering is the reverse of Type3_SkyOnOrSkyOff: there 0 means ON, and here 0 means
		/// OFF. A raw 0 read from settings therefore means opposite things depending on which enum
		/// it is cast to.
		/// </summary>
		public enum Type4_OnOrOff { OFF = 0, ON = 1 }
		/// <summary>
		/// Three steps numbered 0 to 2 in increasing order, so a stored 1 casts to MEDIUM. A value
		/// outside 0..2 still casts without error but matches no named member.
		/// </summary>
		public enum Type4_Speed { SHORT = 0, MEDIUM = 1, LONG = 2 }

		// General
		internal Canvas MainCanvas = new Canvas();
		/// <summary>
		/// This field and every control field below are built by their initializers before any
		/// constructor body runs, so InitializeComponent can parent and wire them without null
		/// checks. Being internal, they can be reached directly by other types in the same
		/// assembly.
		/// </summary>
		internal Label lblTitle = new Label();
		/// <summary>
		/// Its items are filled by LoadEffectList, and its SelectionChanged goes to
		/// cbEffect_SelectionChanged. The Wave and Ripple pattern combos are wired to that same
		/// handler.
		/// </summary>
		internal ComboBox cbEffect = new ComboBox();
		/// <summary>
		/// CheckBox derives from ToggleButton, so HookToggle can wire it, and OnCheck_CheckBox runs
		/// both when it is ticked and when it is cleared.
		/// </summary>
		internal CheckBox ckSync = new CheckBox();

		// Static
		internal Canvas Canvas_Static = new Canvas();
		/// <summary>
		/// Controls of the Static effect. They are parented only to Canvas_Static, in the order
		/// given in InitializeStaticSection, which is also their drawing order.
		/// </summary>
		internal Label lblColor_Static = new Label();
		internal TextBox TbStaticHue = new TextBox();
		internal NumericUpDown ucColorH_Static = new NumericUpDown();
		internal Label LblHue_Static = new Label();
		internal ColorPicker ucColorPicker_Static = new ColorPicker();
		/// <summary>
		/// A Canvas rather than a picker. It is added to Canvas_Static directly after
		/// ucColorPicker_Static, so with no ZIndex set it draws over the picker. It still sits
		/// under the controls added after it, such as CircleRGB.
		/// </summary>
		internal Canvas ucColorPicker_Static_Mask = new Canvas();
		internal Ellipse CircleRGB = new Ellipse();
		internal NumericUpDown ucColorR_Static = new NumericUpDown();
		internal NumericUpDown ucColorG_Static = new NumericUpDown();
		internal NumericUpDown ucColorB_Static = new NumericUpDown();
		/// <summary>
		/// The S and L boxes sit beside the R, G and B boxes and the H box above. This file gives
		/// none of them handlers; only the r/g/b buttons and the two sliders are wired here.
		/// </summary>
		internal NumericUpDown ucColorS_Static = new NumericUpDown();
		internal NumericUpDown ucColorL_Static = new NumericUpDown();
		internal Button BtnStaticImglight_r = new Button();
		internal Button BtnStaticImglight_g = new Button();
		internal Button BtnStaticImglight_b = new Button();
		internal Label LblSaturation_Static = new Label();
		internal Image imgSlider_saturation_Static = new Image();
		/// <summary>
		/// Wired in InitializeStaticSection to the slider_S_… handlers. These handlers carry no
		/// section suffix, unlike the per-effect slider handlers of the other sections.
		/// </summary>
		internal Slider slider_S = new Slider();
		internal Label LblBrightness_Static = new Label();
		internal Image imgSlider_Brighness_Static = new Image();
		internal Slider slider_B = new Slider();
		internal Label LblLed_Static = new Label();
		internal Image img_Brighness_Static = new Image();
		/// <summary>
		/// The five brightness steps 0, 25, 50, 75 and 100. They all report to
		/// StaticBrightness_Checked on both Checked and Unchecked.
		/// </summary>
		internal RadioButton RBtnStaticBrightness_0 = new RadioButton();
		internal RadioButton RBtnStaticBrightness_25 = new RadioButton();
		internal RadioButton RBtnStaticBrightness_50 = new RadioButton();
		internal RadioButton RBtnStaticBrightness_75 = new RadioButton();
		internal RadioButton RBtnStaticBrightness_100 = new RadioButton();

		// Breathing
		internal Canvas Canvas_Breathing = new Canvas();
		/// <summary>
		/// Controls of the Breathing effect. They follow the same colour block as Static, plus a
		/// colour-level trio, a colour-slot trio, a duration trio and a mask.
		/// </summary>
		internal Label lblColor_Breathing = new Label();
		/// <summary>
		/// Single, Double and Random share BreathingColorLevel_Checked.
		/// </summary>
		internal RadioButton RbtnSingle_Breathing = new RadioButton();
		internal RadioButton RbtnDouble_Breathing = new RadioButton();
		internal RadioButton RbtnRandom_Breathing = new RadioButton();
		/// <summary>
		/// SingleColor, DoubleColor01 and DoubleColor02 share BreathingColor_Checked, which is a
		/// different handler from the level trio above.
		/// </summary>
		internal RadioButton RbtnSingleColor_Breathing = new RadioButton();
		internal RadioButton RbtnDoubleColor01_Breathing = new RadioButton();
		internal RadioButton RbtnDoubleColor02_Breathing = new RadioButton();
		internal TextBox TbBreathingHue = new TextBox();
		internal NumericUpDown ucColorH_Breathing = new NumericUpDown();
		internal Label LblHue_Breathing = new Label();
		internal ColorPicker ucColorPicker_Breathing = new ColorPicker();
		internal NumericUpDown ucColorR_Breathing = new NumericUpDown();
		internal NumericUpDown ucColorG_Breathing = new NumericUpDown();
		internal NumericUpDown ucColorB_Breathing = new NumericUpDown();
		internal NumericUpDown ucColorS_Breathing = new NumericUpDown();
		internal NumericUpDown ucColorL_Breathing = new NumericUpDown();
		internal Button BtnBreathingImglight_r = new Button();
		internal Button BtnBreathingImglight_g = new Button();
		internal Button BtnBreathingImglight_b = new Button();
		internal Label LblSaturation_Breathing = new Label();
		internal Image imgSlider_saturation_Breathing = new Image();
		internal Slider slider_Saturation_Breathing = new Slider();
		internal Label LblBrighness_Breathing = new Label();
		internal Image imgSlider_Brighness_Breathing = new Image();
		internal Slider slider_Brighness_Breathing = new Slider();
		internal Label LblLed_Breathing = new Label();
		internal Image img_Brighness_Breathing = new Image();
		internal RadioButton RBtnBreathingBrightness_0 = new RadioButton();
		internal RadioButton RBtnBreathingBrightness_25 = new RadioButton();
		internal RadioButton RBtnBreathingBrightness_50 = new RadioButton();
		internal RadioButton RBtnBreathingBrightness_75 = new RadioButton();
		internal RadioButton RBtnBreathingBrightness_100 = new RadioButton();
		internal Label LblDuration_Breathing = new Label();
		internal Image img_Dir_Breathing_ = new Image();
		/// <summary>
		/// Short, Medium and Long share BreathingDuration_Checked.
		/// </summary>
		internal RadioButton RbtnSpeedShort_DURATION_Breathing = new RadioButton();
		internal RadioButton RbtnSpeedMedium_DURATION_Breathing = new RadioButton();
		internal RadioButton RbtnSpeedLong_DURATION_Breathing = new RadioButton();
		/// <summary>
		/// Added last to Canvas_Breathing, so with no ZIndex set it draws above every other
		/// Breathing control.
		/// </summary>
		internal Border mask_Breathing = new Border();

		// Color cycle
		internal Canvas Canvas_ColorCycle = new Canvas();
		/// <summary>
		/// The Color cycle section has only brightness and speed choices. It has no hue, RGB or
		/// slider controls, so no rgbButton_Click or slider hooks are made for it.
		/// </summary>
		internal Label LblLed_ColorCycle = new Label();
		internal Image img_Brighness_ColorCycle = new Image();
		internal RadioButton RBtnColorCycleBrightness_0 = new RadioButton();
		internal RadioButton RBtnColorCycleBrightness_25 = new RadioButton();
		internal RadioButton RBtnColorCycleBrightness_50 = new RadioButton();
		internal RadioButton RBtnColorCycleBrightness_75 = new RadioButton();
		internal RadioButton RBtnColorCycleBrightness_100 = new RadioButton();
		internal Label LblSpeed_ColorCycle = new Label();
		internal Image img_Dir_ColorCycle = new Image();
		/// <summary>
		/// Slow, Medium and Fast share ColorCycleSpeed_Checked.
		/// </summary>
		internal RadioButton RbtnSpeedSlow_ColorCycle = new RadioButton();
		internal RadioButton RbtnSpeedMedium_ColorCycle = new RadioButton();
		internal RadioButton RbtnSpeedFast_ColorCycle = new RadioButton();

		// Wave
		internal Canvas Canvas_Wave = new Canvas();
		/// <summary>
		/// Controls of the Wave effect. The colour block is extended with a pattern combo, a colour
		/// bar, a pattern canvas, nine direction choices, speed, width and add/delete buttons.
		/// </summary>
		internal Label LblColor_Wave = new Label();
		internal Label lblPatten_Wave = new Label();
		internal RadioButton RbtnSingle_Wave = new RadioButton();
		internal RadioButton RbtnRandom_Wave = new RadioButton();
		internal Label LblPattern_Wave = new Label();
		internal ComboBox cbColorPattern_Wave = new ComboBox();
		/// <summary>
		/// These five items are added to cbColorPattern_Wave in suffix order by AddItems, so
		/// cbColorPattern03_Wave ends up at index 3.
		/// </summary>
		internal ComboBoxItem cbColorPattern00_Wave = new ComboBoxItem();
		internal ComboBoxItem cbColorPattern01_Wave = new ComboBoxItem();
		internal ComboBoxItem cbColorPattern02_Wave = new ComboBoxItem();
		internal ComboBoxItem cbColorPattern03_Wave = new ComboBoxItem();
		internal ComboBoxItem cbColorPattern04_Wave = new ComboBoxItem();
		/// <summary>
		/// These two are children of Canvas_Wave placed right after the combo, not items inside it.
		/// </summary>
		internal Rectangle RectWaveComboboxitem = new Rectangle();
		internal Image ImgWaveComboboxitem = new Image();
		internal Slider sliderColorBar_Wave = new Slider();
		/// <summary>
		/// Receives PreviewMouseMove and PreviewMouseDown through canvas_MouseMove and
		/// canvas_MouseDown. PatternRippleCanvas is wired to the same two handlers.
		/// </summary>
		internal Canvas PatternWaveCanvas = new Canvas();
		internal TextBox TbWaveHue = new TextBox();
		internal NumericUpDown ucColorH_Wave = new NumericUpDown();
		internal Label LblHue_Wave = new Label();
		internal ColorPicker ucColorPicker_Wave = new ColorPicker();
		internal NumericUpDown ucColorR_Wave = new NumericUpDown();
		internal NumericUpDown ucColorG_Wave = new NumericUpDown();
		internal NumericUpDown ucColorB_Wave = new NumericUpDown();
		internal NumericUpDown ucColorS_Wave = new NumericUpDown();
		internal NumericUpDown ucColorL_Wave = new NumericUpDown();
		internal Button BtnWaveImglight_r = new Button();
		internal Button BtnWaveImglight_g = new Button();
		internal Button BtnWaveImglight_b = new Button();
		/// <summary>
		/// Added to Canvas_Wave after the r/g/b buttons, so it draws above them.
		/// </summary>
		internal Image imgLightingColorMask_Wave = new Image();
		internal Label LblSaturation_Wave = new Label();
		internal Image imgSlider_saturation_Wave = new Image();
		internal Slider slider_Saturation_Wave = new Slider();
		internal Label LblBrighness_Wave = new Label();
		internal Image imgSlider_Brighness_Wave = new Image();
		internal Slider slider_Brighness_Wave = new Slider();
		internal Label LblDirection_Wave = new Label();
		/// <summary>
		/// All nine direction buttons, including Split and the four diagonals, share
		/// WaveDiraction_Checked.
		/// </summary>
		internal RadioButton RbtnDiractionUp_Wave = new RadioButton();
		internal RadioButton RbtnDiractionDown_Wave = new RadioButton();
		internal RadioButton RbtnDiractionRight_Wave = new RadioButton();
		internal RadioButton RbtnDiractionLeft_Wave = new RadioButton();
		internal RadioButton RbtnDiractionSplit_Wave = new RadioButton();
		internal RadioButton RbtnDiractionDl_Wave = new RadioButton();
		internal RadioButton RbtnDiractionDr_Wave = new RadioButton();
		internal RadioButton RbtnDiractionUr_Wave = new RadioButton();
		internal RadioButton RbtnDiractionUl_Wave = new RadioButton();
		internal Label LblLed_Wave = new Label();
		internal Image img_Wave_Breathing = new Image();
		internal RadioButton RBtnWaveBrightness_0 = new RadioButton();
		internal RadioButton RBtnWaveBrightness_25 = new RadioButton();
		internal RadioButton RBtnWaveBrightness_50 = new RadioButton();
		internal RadioButton RBtnWaveBrightness_75 = new RadioButton();
		internal RadioButton RBtnWaveBrightness_100 = new RadioButton();
		internal Label LblSpeed_Wave = new Label();
		internal Image img_Dir_Wave = new Image();
		internal RadioButton RbtnSpeedSlow_Wave = new RadioButton();
		internal RadioButton RbtnSpeedMedium_Wave = new RadioButton();
		internal RadioButton RbtnSpeedFast_Wave = new RadioButton();
		internal Label LblWidth_Wave = new Label();
		internal Image img_Dir_Width = new Image();
		/// <summary>
		/// Narrow, Medium and Width share WaveWidth_Checked.
		/// </summary>
		internal RadioButton RbtnWidthNarrow_Wave = new RadioButton();
		internal RadioButton RbtnWidthMedium_Wave = new RadioButton();
		internal RadioButton RbtnWidthWidth_Wave = new RadioButton();
		/// <summary>
		/// BtnAdd_Wave and BtnDel_Wave go to the shared OnClick. Five other buttons use OnClick
		/// too, so OnClick must identify the sender.
		/// </summary>
		internal Button BtnAdd_Wave = new Button();
		internal Button BtnDel_Wave = new Button();
		/// <summary>
		/// Added last to Canvas_Wave, so with no ZIndex set it draws above all other Wave controls.
		/// </summary>
		internal Border mask_Wave = new Border();

		// Ripple
		internal Canvas Canvas_Ripple = new Canvas();
		/// <summary>
		/// Controls of the Ripple effect. The set mirrors Wave without the direction choices, and
		/// adds mask canvases beside the combo, colour bar and pattern canvas.
		/// </summary>
		internal Label LblColor_Ripple = new Label();
		internal RadioButton RbtnSingle_Ripple = new RadioButton();
		internal RadioButton RbtnRandom_Ripple = new RadioButton();
		internal Label LblPattern_Ripple = new Label();
		internal ComboBox cbColorPattern_Ripple = new ComboBox();
		/// <summary>
		/// Added to cbColorPattern_Ripple in suffix order, so the suffix equals the item index: 00
		/// is 0 and 04 is 4.
		/// </summary>
		internal ComboBoxItem cbColorPattern00_Ripple = new ComboBoxItem();
		internal ComboBoxItem cbColorPattern01_Ripple = new ComboBoxItem();
		internal ComboBoxItem cbColorPattern02_Ripple = new ComboBoxItem();
		internal ComboBoxItem cbColorPattern03_Ripple = new ComboBoxItem();
		internal ComboBoxItem cbColorPattern04_Ripple = new ComboBoxItem();
		internal Rectangle RectRippleComboboxitem = new Rectangle();
		internal Image ImgRippleComboboxitem = new Image();
		/// <summary>
		/// Each of the three Ripple _Mask canvases is added directly after the element it follows,
		/// so each draws over that element and under the controls added later.
		/// </summary>
		internal Canvas RectCombox_Mask = new Canvas();
		internal Slider sliderColorBar_Ripple = new Slider();
		internal Canvas sliderColorBar_Ripple_Mask = new Canvas();
		/// <summary>
		/// Shares canvas_MouseMove and canvas_MouseDown with PatternWaveCanvas.
		/// </summary>
		internal Canvas PatternRippleCanvas = new Canvas();
		internal Canvas PatternRippleCanvas_Mask = new Canvas();
		internal TextBox TbRippleHue = new TextBox();
		internal NumericUpDown ucColorH_Ripple = new NumericUpDown();
		internal Label LblHue_Ripple = new Label();
		internal ColorPicker ucColorPicker_Ripple = new ColorPicker();
		internal NumericUpDown ucColorR_Ripple = new NumericUpDown();
		internal NumericUpDown ucColorG_Ripple = new NumericUpDown();
		internal NumericUpDown ucColorB_Ripple = new NumericUpDown();
		internal NumericUpDown ucColorS_Ripple = new NumericUpDown();
		internal NumericUpDown ucColorL_Ripple = new NumericUpDown();
		/// <summary>
		/// Unlike Wave, this mask is added to Canvas_Ripple before the r/g/b buttons, so the
		/// buttons draw above it.
		/// </summary>
		internal Image imgLightingColorMask_Ripple = new Image();
		internal Button BtnRippleImglight_r = new Button();
		internal Button BtnRippleImglight_g = new Button();
		internal Button BtnRippleImglight_b = new Button();
		internal Label LblSaturation_Ripple = new Label();
		internal Image imgSlider_saturation_Ripple = new Image();
		internal Slider slider_Saturation_Ripple = new Slider();
		internal Label LblBrighness_Ripple = new Label();
		internal Image imgSlider_Brighness_Ripple = new Image();
		internal Slider slider_Brighness_Ripple = new Slider();
		internal Label LblLed_Ripple = new Label();
		internal Image img_Ripple_Breathing = new Image();
		internal RadioButton RBtnRippleBrightness_0 = new RadioButton();
		internal RadioButton RBtnRippleBrightness_25 = new RadioButton();
		internal RadioButton RBtnRippleBrightness_50 = new RadioButton();
		internal RadioButton RBtnRippleBrightness_75 = new RadioButton();
		internal RadioButton RBtnRippleBrightness_100 = new RadioButton();
		internal Label LblSpeed_Ripple = new Label();
		internal Image img_Dir_Ripple = new Image();
		internal RadioButton RbtnSpeedSlow_Ripple = new RadioButton();
		internal RadioButton RbtnSpeedMedium_Ripple = new RadioButton();
		internal RadioButton RbtnSpeedFast_Ripple = new RadioButton();
		internal Label LblWidth_Ripple = new Label();
		internal Image img_Dir_Width_Ripple = new Image();
		internal RadioButton RbtnWidthNarrow_Ripple = new RadioButton();
		internal RadioButton RbtnWidthMedium_Ripple = new RadioButton();
		internal RadioButton RbtnWidthWidth_Ripple = new RadioButton();
		internal Button BtnAdd_Ripple = new Button();
		internal Button BtnDel_Ripple = new Button();
		/// <summary>
		/// Added last to Canvas_Ripple, so it draws above the rest of the Ripple controls.
		/// </summary>
		internal Border mask_Ripple = new Border();

		// Reactive
		internal Canvas Canvas_Reactive = new Canvas();
		/// <summary>
		/// Controls of the Reactive effect, laid out like Breathing with an extra
		/// lblRandom_Reactive label.
		/// </summary>
		internal Label lblColor_Reactive = new Label();
		internal RadioButton RbtnSingle_Reactive = new RadioButton();
		internal RadioButton RbtnDouble_Reactive = new RadioButton();
		internal RadioButton RbtnRandom_Reactive = new RadioButton();
		internal RadioButton RbtnSingleColor_Reactive = new RadioButton();
		internal RadioButton RbtnDoubleColor01_Reactive = new RadioButton();
		internal RadioButton RbtnDoubleColor02_Reactive = new RadioButton();
		internal TextBox TbReactiveHue = new TextBox();
		internal NumericUpDown ucColorH_Reactive = new NumericUpDown();
		internal Label LblHue_Reactive = new Label();
		internal ColorPicker ucColorPicker_Reactive = new ColorPicker();
		internal NumericUpDown ucColorR_Reactive = new NumericUpDown();
		internal NumericUpDown ucColorG_Reactive = new NumericUpDown();
		internal NumericUpDown ucColorB_Reactive = new NumericUpDown();
		internal NumericUpDown ucColorS_Reactive = new NumericUpDown();
		internal NumericUpDown ucColorL_Reactive = new NumericUpDown();
		internal Button BtnReactiveImglight_r = new Button();
		internal Button BtnReactiveImglight_g = new Button();
		internal Button BtnReactiveImglight_b = new Button();
		internal Label LblSaturation_Reactive = new Label();
		internal Image imgSlider_saturation_Reactive = new Image();
		internal Slider slider_Saturation_Reactive = new Slider();
		internal Label LblBrighness_Reactive = new Label();
		internal Image imgSlider_Brighness_Reactive = new Image();
		internal Slider slider_Brighness_Reactive = new Slider();
		internal Label LblLed_Reactive = new Label();
		internal Image img_Brighness_Reactive = new Image();
		internal RadioButton RBtnReactiveBrightness_0 = new RadioButton();
		internal RadioButton RBtnReactiveBrightness_25 = new RadioButton();
		internal RadioButton RBtnReactiveBrightness_50 = new RadioButton();
		internal RadioButton RBtnReactiveBrightness_75 = new RadioButton();
		internal RadioButton RBtnReactiveBrightness_100 = new RadioButton();
		internal Label LblDuration_Reactive = new Label();
		internal Image img_Dir_Reactive = new Image();
		internal RadioButton RbtnSpeedShort_DURATION_Reactive = new RadioButton();
		internal RadioButton RbtnSpeedMedium_DURATION_Reactive = new RadioButton();
		internal RadioButton RbtnSpeedLong_DURATION_Reactive = new RadioButton();
		/// <summary>
		/// Added to Canvas_Reactive just before mask_Reactive, so it draws under the mask.
		/// </summary>
		internal Label lblRandom_Reactive = new Label();
		internal Border mask_Reactive = new Border();

		// Starry night
		internal Canvas Canvas_StarryNight = new Canvas();
		/// <summary>
		/// Controls of the Starry night effect. They include separate Sky and Stars rows and four
		/// colour-slot radios: two SingleColor for sky and stars, and DoubleColor01/02.
		/// </summary>
		internal Label LblColor_StarryNight = new Label();
		internal Label LblSky_StarryNight = new Label();
		internal Label LblStars_StarryNight = new Label();
		/// <summary>
		/// The Single and Off sky pair share StarryNightSky_ColorLevel_Checked.
		/// </summary>
		internal RadioButton RbtnSingle_SkyStarryNight = new RadioButton();
		internal RadioButton RbtnOff_SkyStarryNight = new RadioButton();
		/// <summary>
		/// Single, Double and Random stars share StarryNightStars_ColorLevel_Checked.
		/// </summary>
		internal RadioButton RbtnSingle_StarsStarryNight = new RadioButton();
		internal RadioButton RbtnDouble_StarsStarryNight = new RadioButton();
		internal RadioButton RbtnRandom_StarStarryNight = new RadioButton();
		/// <summary>
		/// All four colour-slot radios, for sky and stars alike, report to the one handler
		/// StarsStarryNightColor_Checked.
		/// </summary>
		internal RadioButton RbtnSingleColor_StarsStarryNight_Sky = new RadioButton();
		internal RadioButton RbtnSingleColor_StarsStarryNight_Stars = new RadioButton();
		internal RadioButton RbtnDoubleColor01_StarsStarryNight = new RadioButton();
		internal RadioButton RbtnDoubleColor02_StarsStarryNight = new RadioButton();
		internal TextBox TbStarryNightHue = new TextBox();
		internal NumericUpDown ucColorH_StarryNight = new NumericUpDown();
		internal ColorPicker ucColorPicker_StarryNight = new ColorPicker();
		internal NumericUpDown ucColorR_StarryNight = new NumericUpDown();
		internal NumericUpDown ucColorG_StarryNight = new NumericUpDown();
		internal NumericUpDown ucColorB_StarryNight = new NumericUpDown();
		internal NumericUpDown ucColorS_StarryNight = new NumericUpDown();
		internal NumericUpDown ucColorL_StarryNight = new NumericUpDown();
		internal Button BtnStarryNightImglight_r = new Button();
		internal Button BtnStarryNightImglight_g = new Button();
		internal Button BtnStarryNightImglight_b = new Button();
		internal Label LblSaturation_StarryNight = new Label();
		internal Image imgSlider_saturation_StarryNight = new Image();
		internal Slider slider_Saturation_StarryNight = new Slider();
		internal Label LblBrighness_StarryNight = new Label();
		internal Image imgSlider_Brighness_StarryNight = new Image();
		internal Slider slider_Brighness_StarryNight = new Slider();
		internal Label LblLed_StarryNight = new Label();
		internal Image img_StarryNight_Breathing = new Image();
		internal RadioButton RBtnStarryNightBrightness_0 = new RadioButton();
		internal RadioButton RBtnStarryNightBrightness_25 = new RadioButton();
		internal RadioButton RBtnStarryNightBrightness_50 = new RadioButton();
		internal RadioButton RBtnStarryNightBrightness_75 = new RadioButton();
		internal RadioButton RBtnStarryNightBrightness_100 = new RadioButton();
		internal Label LblSpeed_StarryNight = new Label();
		internal Image img_Dir_StarryNight = new Image();
		/// <summary>
		/// Short, Medium and Long go to StarryNightSpeed_Checked, even though the field names say
		/// DURATION.
		/// </summary>
		internal RadioButton RbtnSpeedShort_DURATION_StarryNight = new RadioButton();
		internal RadioButton RbtnSpeedMedium_DURATION_StarryNight = new RadioButton();
		internal RadioButton RbtnSpeedLong_DURATION_StarryNight = new RadioButton();
		internal Border mask_StarryNight = new Border();

		// Quicksand
		internal Canvas Canvas_Quicksand = new Canvas();
		/// <summary>
		/// Controls of the Quicksand effect. The colour block adds six preset colour radios and
		/// only an up/down direction pair.
		/// </summary>
		internal Label LblColor_Quicksand = new Label();
		internal RadioButton RbtnSingle_Quicksand = new RadioButton();
		internal RadioButton RbtnRandom_Quicksand = new RadioButton();
		internal TextBox TbQuicksandHue = new TextBox();
		internal NumericUpDown ucColorH_Quicksand = new NumericUpDown();
		internal Label LblHue_Quicksand = new Label();
		internal ColorPicker ucColorPicker_Quicksand = new ColorPicker();
		internal NumericUpDown ucColorR_Quicksand = new NumericUpDown();
		internal NumericUpDown ucColorG_Quicksand = new NumericUpDown();
		internal NumericUpDown ucColorB_Quicksand = new NumericUpDown();
		internal NumericUpDown ucColorS_Quicksand = new NumericUpDown();
		internal NumericUpDown ucColorL_Quicksand = new NumericUpDown();
		internal Button BtnQuicksandImglight_r = new Button();
		internal Button BtnQuicksandImglight_g = new Button();
		internal Button BtnQuicksandImglight_b = new Button();
		/// <summary>
		/// The six colour radios subscribe only to Checked, wired by hand rather than through
		/// HookToggle. They also reuse QuicksandColorLevel_Checked, the handler of the
		/// Single/Random pair.
		/// </summary>
		internal RadioButton RbtnQuicksand_Color1 = new RadioButton();
		internal RadioButton RbtnQuicksand_Color2 = new RadioButton();
		internal RadioButton RbtnQuicksand_Color3 = new RadioButton();
		internal RadioButton RbtnQuicksand_Color4 = new RadioButton();
		internal RadioButton RbtnQuicksand_Color5 = new RadioButton();
		internal RadioButton RbtnQuicksand_Color6 = new RadioButton();
		internal Label LblSaturation_Quicksand = new Label();
		internal Image imgSlider_saturation_Quicksand = new Image();
		internal Slider slider_Saturation_Quicksand = new Slider();
		internal Label LblBrighness_Quicksand = new Label();
		internal Image imgSlider_Brighness_Quicksand = new Image();
		internal Slider slider_Brighness_Quicksand = new Slider();
		internal Label LblDirection_Quicksand = new Label();
		/// <summary>
		/// Only two directions, both on QuicksandDiraction_Checked.
		/// </summary>
		internal RadioButton RbtnDiractionUp_Quicksand = new RadioButton();
		internal RadioButton RbtnDiractionDown_Quicksand = new RadioButton();
		internal Label LblLed_Quicksand = new Label();
		internal Image img_Ripple_Quicksand = new Image();
		internal RadioButton RBtnQuicksandBrightness_0 = new RadioButton();
		internal RadioButton RBtnQuicksandBrightness_25 = new RadioButton();
		internal RadioButton RBtnQuicksandBrightness_50 = new RadioButton();
		internal RadioButton RBtnQuicksandBrightness_75 = new RadioButton();
		internal RadioButton RBtnQuicksandBrightness_100 = new RadioButton();
		internal Label LblSpeed_Quicksand = new Label();
		internal Image img_Dir_Quicksand = new Image();
		internal RadioButton RbtnSpeedSlow_Quicksand = new RadioButton();
		internal RadioButton RbtnSpeedMedium_Quicksand = new RadioButton();
		internal RadioButton RbtnSpeedFast_Quicksand = new RadioButton();
		internal Border mask_Quicksand = new Border();

		// Current
		internal Canvas Canvas_Current = new Canvas();
		/// <summary>
		/// Controls of the Current effect, with the same sky/stars layout and handler pattern as
		/// Starry night under Current names.
		/// </summary>
		internal Label LblColor_Current = new Label();
		internal Label LblSky_Current = new Label();
		internal Label LblStars_Current = new Label();
		internal RadioButton RbtnSingle_SkyCurrent = new RadioButton();
		internal RadioButton RbtnOff_SkyCurrent = new RadioButton();
		internal RadioButton RbtnSingle_StarsCurrent = new RadioButton();
		internal RadioButton RbtnDouble_StarsCurrent = new RadioButton();
		internal RadioButton RbtnRandom_StarCurrent = new RadioButton();
		/// <summary>
		/// All four colour-slot radios share StarsCurrentColor_Checked.
		/// </summary>
		internal RadioButton RbtnSingleColor_StarsCurrent_Sky = new RadioButton();
		internal RadioButton RbtnSingleColor_StarsCurrent_Stars = new RadioButton();
		internal RadioButton RbtnDoubleColor01_StarsCurrent = new RadioButton();
		internal RadioButton RbtnDoubleColor02_StarsCurrent = new RadioButton();
		internal TextBox TbCurrentHue = new TextBox();
		internal NumericUpDown ucColorH_Current = new NumericUpDown();
		internal ColorPicker ucColorPicker_Current = new ColorPicker();
		internal NumericUpDown ucColorR_Current = new NumericUpDown();
		internal NumericUpDown ucColorG_Current = new NumericUpDown();
		internal NumericUpDown ucColorB_Current = new NumericUpDown();
		internal NumericUpDown ucColorS_Current = new NumericUpDown();
		internal NumericUpDown ucColorL_Current = new NumericUpDown();
		internal Button BtnCurrentImglight_r = new Button();
		internal Button BtnCurrentImglight_g = new Button();
		internal Button BtnCurrentImglight_b = new Button();
		internal Label LblSaturation_Current = new Label();
		internal Image imgSlider_saturation_Current = new Image();
		internal Slider slider_Saturation_Current = new Slider();
		internal Label LblBrighness_Current = new Label();
		internal Image imgSlider_Brighness_Current = new Image();
		internal Slider slider_Brighness_Current = new Slider();
		internal Label LblLed_Current = new Label();
		internal Image img_Current = new Image();
		internal RadioButton RBtnCurrentBrightness_0 = new RadioButton();
		internal RadioButton RBtnCurrentBrightness_25 = new RadioButton();
		internal RadioButton RBtnCurrentBrightness_50 = new RadioButton();
		internal RadioButton RBtnCurrentBrightness_75 = new RadioButton();
		internal RadioButton RBtnCurrentBrightness_100 = new RadioButton();
		internal Label LblSpeed_Current = new Label();
		internal Image img_Dir_Current = new Image();
		internal RadioButton RbtnSpeedShort_DURATION_Current = new RadioButton();
		internal RadioButton RbtnSpeedMedium_DURATION_Current = new RadioButton();
		internal RadioButton RbtnSpeedLong_DURATION_Current = new RadioButton();
		internal Border mask_Current = new Border();

		// Rain drop
		internal Canvas Canvas_RainDrop = new Canvas();
		/// <summary>
		/// Controls of the Rain drop effect, with the same sky/stars layout and handler pattern as
		/// Starry night under RainDrop names.
		/// </summary>
		internal Label LblColor_RainDrop = new Label();
		internal Label LblSky_RainDrop = new Label();
		internal Label LblStars_RainDrop = new Label();
		internal RadioButton RbtnSingle_SkyRainDrop = new RadioButton();
		internal RadioButton RbtnOff_SkyRainDrop = new RadioButton();
		internal RadioButton RbtnSingle_StarsRainDrop = new RadioButton();
		internal RadioButton RbtnDouble_StarsRainDrop = new RadioButton();
		internal RadioButton RbtnRandom_StarRainDrop = new RadioButton();
		/// <summary>
		/// All four colour-slot radios share StarsRainDropColor_Checked.
		/// </summary>
		internal RadioButton RbtnSingleColor_StarsRainDrop_Sky = new RadioButton();
		internal RadioButton RbtnSingleColor_StarsRainDrop_Stars = new RadioButton();
		internal RadioButton RbtnDoubleColor01_StarsRainDrop = new RadioButton();
		internal RadioButton RbtnDoubleColor02_StarsRainDrop = new RadioButton();
		internal TextBox TbRainDropHue = new TextBox();
		internal NumericUpDown ucColorH_RainDrop = new NumericUpDown();
		internal ColorPicker ucColorPicker_RainDrop = new ColorPicker();
		internal NumericUpDown ucColorR_RainDrop = new NumericUpDown();
		internal NumericUpDown ucColorG_RainDrop = new NumericUpDown();
		internal NumericUpDown ucColorB_RainDrop = new NumericUpDown();
		internal NumericUpDown ucColorS_RainDrop = new NumericUpDown();
		internal NumericUpDown ucColorL_RainDrop = new NumericUpDown();
		internal Button BtnRainDropImglight_r = new Button();
		internal Button BtnRainDropImglight_g = new Button();
		internal Button BtnRainDropImglight_b = new Button();
		internal Label LblSaturation_RainDrop = new Label();
		internal Image imgSlider_saturation_RainDrop = new Image();
		internal Slider slider_Saturation_RainDrop = new Slider();
		internal Label LblBrighness_RainDrop = new Label();
		internal Image imgSlider_Brighness_RainDrop = new Image();
		internal Slider slider_Brighness_RainDrop = new Slider();
		internal Label LblLed_RainDrop = new Label();
		internal Image img_RainDrop = new Image();
		internal RadioButton RBtnRainDropBrightness_0 = new RadioButton();
		internal RadioButton RBtnRainDropBrightness_25 = new RadioButton();
		internal RadioButton RBtnRainDropBrightness_50 = new RadioButton();
		internal RadioButton RBtnRainDropBrightness_75 = new RadioButton();
		internal RadioButton RBtnRainDropBrightness_100 = new RadioButton();
		internal Label LblSpeed_RainDrop = new Label();
		internal Image img_Dir_RainDrop = new Image();
		internal RadioButton RbtnSpeedShort_DURATION_RainDrop = new RadioButton();
		internal RadioButton RbtnSpeedMedium_DURATION_RainDrop = new RadioButton();
		internal RadioButton RbtnSpeedLong_DURATION_RainDrop = new RadioButton();
		internal Border mask_RainDrop = new Border();

		// Custom effect and footer
		internal Canvas Canvas_CustomEffect = new Canvas();
		/// <summary>
		/// This text block and btnCustomEffectSetting live in Canvas_CustomEffect. BtnDefault and
		/// BtnSave below are placed straight into MainCanvas.
		/// </summary>
		internal TextBlock lblCustomEffect_setting = new TextBlock();
		internal Button btnCustomEffectSetting = new Button();
		internal Button BtnDefault = new Button();
		internal Button BtnSave = new Button();
		/// <summary>
		/// Holds tbDefault. It is the last element added to MainCanvas, so with no ZIndex set it
		/// draws above every section and both footer buttons.
		/// </summary>
		internal Canvas defaultMaskCanvas = new Canvas();
		internal TextBlock tbDefault = new TextBlock();

		/// <summary>
		/// Order matters here. Styles.xaml is merged first, so resources the controls look up are
		/// present once they are parented. LoadEffectList runs before SelectionChanged is hooked,
		/// so filling cbEffect during construction never reaches cbEffect_SelectionChanged. The
		/// sections are added to MainCanvas in the listed order, which is also their back-to-front
		/// drawing order, with the custom-effect canvas and footer on top. Content is set last,
		/// after the tree is complete. A second call would try to parent the same elements again
		/// and throw.
		/// </summary>
		private void InitializeComponent() {
			Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new System.Uri("/IxdaDex;component/src/Styles.xaml", System.UriKind.Relative) });
			AddChildren(MainCanvas, lblTitle, cbEffect, ckSync);
			LoadEffectList();
			cbEffect.SelectionChanged += cbEffect_SelectionChanged;
			HookToggle(OnCheck_CheckBox, ckSync);

			InitializeStaticSection();
			InitializeBreathingSection();
			InitializeColorCycleSection();
			InitializeWaveSection();
			InitializeRippleSection();
			InitializeReactiveSection();
			InitializeStarryNightSection();
			InitializeQuicksandSection();
			InitializeCurrentSection();
			InitializeRainDropSection();
			InitializeCustomEffectSection();

			Content = MainCanvas;
		}

		/// <summary>
		/// Static is the first section added, so Canvas_Static draws beneath every later section
		/// canvas.
		/// </summary>
		private void InitializeStaticSection() {
			// Each section canvas is parented to MainCanvas before its own children are added. The
			// order of the two AddChildren calls does not change the final tree.
			AddChildren(MainCanvas, Canvas_Static);
			// Listing order is drawing order: with no ZIndex set, ucColorPicker_Static_Mask covers
			// the picker and CircleRGB covers both.
			AddChildren(Canvas_Static,
				lblColor_Static, TbStaticHue, ucColorH_Static, LblHue_Static, ucColorPicker_Static, ucColorPicker_Static_Mask, CircleRGB,
				ucColorR_Static, ucColorG_Static, ucColorB_Static, ucColorS_Static, ucColorL_Static,
				BtnStaticImglight_r, BtnStaticImglight_g, BtnStaticImglight_b,
				LblSaturation_Static, imgSlider_saturation_Static, slider_S,
				LblBrightness_Static, imgSlider_Brighness_Static, slider_B,
				LblLed_Static, img_Brighness_Static,
				RBtnStaticBrightness_0, RBtnStaticBrightness_25, RBtnStaticBrightness_50, RBtnStaticBrightness_75, RBtnStaticBrightness_100);

			// rgbButton_Click is shared by the r/g/b buttons of nine sections, 27 buttons in all,
			// so it can only tell them apart by sender.
			HookClick(rgbButton_Click, BtnStaticImglight_r, BtnStaticImglight_g, BtnStaticImglight_b);
			// Pairs a press/release handler couple with ValueChanged. The press and release
			// handlers bracket a drag, while ValueChanged fires for every value change, including
			// ones made in code.
			HookSlider(slider_S, slider_S_PreviewMouseLeftButtonDown, slider_S_PreviewMouseLeftButtonUp, slider_S_ValueChanged);
			HookSlider(slider_B, slider_B_PreviewMouseLeftButtonDown, slider_B_PreviewMouseLeftButtonUp, slider_B_ValueChanged);
			// Picking 50 while 25 is checked raises Unchecked on 25 and Checked on 50, so
			// StaticBrightness_Checked runs twice for one click.
			HookToggle(StaticBrightness_Checked, RBtnStaticBrightness_0, RBtnStaticBrightness_25, RBtnStaticBrightness_50, RBtnStaticBrightness_75, RBtnStaticBrightness_100);
		}

		/// <summary>
		/// Same shape as the Static section, plus two three-way choices and the duration trio.
		/// mask_Breathing is added last.
		/// </summary>
		private void InitializeBreathingSection() {
			AddChildren(MainCanvas, Canvas_Breathing);
			AddChildren(Canvas_Breathing,
				lblColor_Breathing, RbtnSingle_Breathing, RbtnDouble_Breathing, RbtnRandom_Breathing,
				RbtnSingleColor_Breathing, RbtnDoubleColor01_Breathing, RbtnDoubleColor02_Breathing,
				TbBreathingHue, ucColorH_Breathing, LblHue_Breathing, ucColorPicker_Breathing,
				ucColorR_Breathing, ucColorG_Breathing, ucColorB_Breathing, ucColorS_Breathing, ucColorL_Breathing,
				BtnBreathingImglight_r, BtnBreathingImglight_g, BtnBreathingImglight_b,
				LblSaturation_Breathing, imgSlider_saturation_Breathing, slider_Saturation_Breathing,
				LblBrighness_Breathing, imgSlider_Brighness_Breathing, slider_Brighness_Breathing,
				LblLed_Breathing, img_Brighness_Breathing,
				RBtnBreathingBrightness_0, RBtnBreathingBrightness_25, RBtnBreathingBrightness_50, RBtnBreathingBrightness_75, RBtnBreathingBrightness_100,
				LblDuration_Breathing, img_Dir_Breathing_,
				RbtnSpeedShort_DURATION_Breathing, RbtnSpeedMedium_DURATION_Breathing, RbtnSpeedLong_DURATION_Breathing,
				mask_Breathing);

			// The colour-level trio and the colour-slot trio get separate handlers. A click in
			// either trio still calls its handler twice, once for the button being cleared and
			// once for the one being checked.
			HookToggle(BreathingColorLevel_Checked, RbtnSingle_Breathing, RbtnDouble_Breathing, RbtnRandom_Breathing);
			HookToggle(BreathingColor_Checked, RbtnSingleColor_Breathing, RbtnDoubleColor01_Breathing, RbtnDoubleColor02_Breathing);
			HookClick(rgbButton_Click, BtnBreathingImglight_r, BtnBreathingImglight_g, BtnBreathingImglight_b);
			// The Breathing sliders use their own _Breathing press/release handlers and
			// ValueChanged handlers, not the unsuffixed Static ones.
			HookSlider(slider_Saturation_Breathing, slider_S_PreviewMouseLeftButtonDown_Breathing, slider_S_PreviewMouseLeftButtonUp_Breathing, slider_Saturation_Breathing_ValueChanged);
			HookSlider(slider_Brighness_Breathing, slider_B_PreviewMouseLeftButtonDown_Breathing, slider_B_PreviewMouseLeftButtonUp_Breathing, slider_Brighness_Breathing_ValueChanged);
			HookToggle(BreathingBrightness_Checked, RBtnBreathingBrightness_0, RBtnBreathingBrightness_25, RBtnBreathingBrightness_50, RBtnBreathingBrightness_75, RBtnBreathingBrightness_100);
			// Short, Medium and Long each report Checked and Unchecked to
			// BreathingDuration_Checked.
			HookToggle(BreathingDuration_Checked, RbtnSpeedShort_DURATION_Breathing, RbtnSpeedMedium_DURATION_Breathing, RbtnSpeedLong_DURATION_Breathing);
		}

		/// <summary>
		/// Color cycle has no colour picker, so this section only parents its controls and hooks
		/// two radio groups.
		/// </summary>
		private void InitializeColorCycleSection() {
			AddChildren(MainCanvas, Canvas_ColorCycle);
			AddChildren(Canvas_ColorCycle,
				LblLed_ColorCycle, img_Brighness_ColorCycle,
				RBtnColorCycleBrightness_0, RBtnColorCycleBrightness_25, RBtnColorCycleBrightness_50, RBtnColorCycleBrightness_75, RBtnColorCycleBrightness_100,
				LblSpeed_ColorCycle, img_Dir_ColorCycle,
				RbtnSpeedSlow_ColorCycle, RbtnSpeedMedium_ColorCycle, RbtnSpeedFast_ColorCycle);

			// The five brightness radios share ColorCycleBrightness_Checked.
			HookToggle(ColorCycleBrightness_Checked, RBtnColorCycleBrightness_0, RBtnColorCycleBrightness_25, RBtnColorCycleBrightness_50, RBtnColorCycleBrightness_75, RBtnColorCycleBrightness_100);
			// Slow, Medium and Fast share ColorCycleSpeed_Checked.
			HookToggle(ColorCycleSpeed_Checked, RbtnSpeedSlow_ColorCycle, RbtnSpeedMedium_ColorCycle, RbtnSpeedFast_ColorCycle);
		}

		/// <summary>
		/// The pattern items are put into the combo before the combo is parented, so it enters
		/// Canvas_Wave already filled.
		/// </summary>
		private void InitializeWaveSection() {
			AddChildren(MainCanvas, Canvas_Wave);
			// Item indices 0..4 follow the argument order here.
			AddItems(cbColorPattern_Wave, cbColorPattern00_Wave, cbColorPattern01_Wave, cbColorPattern02_Wave, cbColorPattern03_Wave, cbColorPattern04_Wave);
			// mask_Wave is listed last, so it draws over everything else in Canvas_Wave.
			AddChildren(Canvas_Wave,
				LblColor_Wave, lblPatten_Wave, RbtnSingle_Wave, RbtnRandom_Wave,
				LblPattern_Wave, cbColorPattern_Wave, RectWaveComboboxitem, ImgWaveComboboxitem,
				sliderColorBar_Wave, PatternWaveCanvas,
				TbWaveHue, ucColorH_Wave, LblHue_Wave, ucColorPicker_Wave,
				ucColorR_Wave, ucColorG_Wave, ucColorB_Wave, ucColorS_Wave, ucColorL_Wave,
				BtnWaveImglight_r, BtnWaveImglight_g, BtnWaveImglight_b, imgLightingColorMask_Wave,
				LblSaturation_Wave, imgSlider_saturation_Wave, slider_Saturation_Wave,
				LblBrighness_Wave, imgSlider_Brighness_Wave, slider_Brighness_Wave,
				LblDirection_Wave,
				RbtnDiractionUp_Wave, RbtnDiractionDown_Wave, RbtnDiractionRight_Wave, RbtnDiractionLeft_Wave, RbtnDiractionSplit_Wave,
				RbtnDiractionDl_Wave, RbtnDiractionDr_Wave, RbtnDiractionUr_Wave, RbtnDiractionUl_Wave,
				LblLed_Wave, img_Wave_Breathing,
				RBtnWaveBrightness_0, RBtnWaveBrightness_25, RBtnWaveBrightness_50, RBtnWaveBrightness_75, RBtnWaveBrightness_100,
				LblSpeed_Wave, img_Dir_Wave, RbtnSpeedSlow_Wave, RbtnSpeedMedium_Wave, RbtnSpeedFast_Wave,
				LblWidth_Wave, img_Dir_Width, RbtnWidthNarrow_Wave, RbtnWidthMedium_Wave, RbtnWidthWidth_Wave,
				BtnAdd_Wave, BtnDel_Wave, mask_Wave);

			// Single and Random share WaveColorLevel_Checked.
			HookToggle(WaveColorLevel_Checked, RbtnSingle_Wave, RbtnRandom_Wave);
			// The pattern combo reuses the main effect handler, so cbEffect_SelectionChanged
			// receives events from cbEffect, cbColorPattern_Wave and cbColorPattern_Ripple.
			cbColorPattern_Wave.SelectionChanged += cbEffect_SelectionChanged;
			// The Preview events tunnel from the root down, so the canvas sees mouse moves and
			// presses before any child element can handle them.
			PatternWaveCanvas.PreviewMouseMove += canvas_MouseMove;
			PatternWaveCanvas.PreviewMouseDown += canvas_MouseDown;
			HookClick(rgbButton_Click, BtnWaveImglight_r, BtnWaveImglight_g, BtnWaveImglight_b);
			// Saturation and brightness each get a _Wave press/release pair and their own
			// ValueChanged handler.
			HookSlider(slider_Saturation_Wave, slider_S_PreviewMouseLeftButtonDown_Wave, slider_S_PreviewMouseLeftButtonUp_Wave, slider_Saturation_Wave_ValueChanged);
			HookSlider(slider_Brighness_Wave, slider_B_PreviewMouseLeftButtonDown_Wave, slider_B_PreviewMouseLeftButtonUp_Wave, slider_Brighness_Wave_ValueChanged);
			// All nine direction radios report both Checked and Unchecked to one handler, so a
			// change of direction runs it twice.
			HookToggle(WaveDiraction_Checked,
				RbtnDiractionUp_Wave, RbtnDiractionDown_Wave, RbtnDiractionRight_Wave, RbtnDiractionLeft_Wave, RbtnDiractionSplit_Wave,
				RbtnDiractionDl_Wave, RbtnDiractionDr_Wave, RbtnDiractionUr_Wave, RbtnDiractionUl_Wave);
			HookToggle(WaveBrightness_Checked, RBtnWaveBrightness_0, RBtnWaveBrightness_25, RBtnWaveBrightness_50, RBtnWaveBrightness_75, RBtnWaveBrightness_100);
			HookToggle(WaveSpeed_Checked, RbtnSpeedSlow_Wave, RbtnSpeedMedium_Wave, RbtnSpeedFast_Wave);
			HookToggle(WaveWidth_Checked, RbtnWidthNarrow_Wave, RbtnWidthMedium_Wave, RbtnWidthWidth_Wave);
			// Add and Delete share OnClick with the Ripple pair and the three footer buttons.
			HookClick(OnClick, BtnAdd_Wave, BtnDel_Wave);
		}

		/// <summary>
		/// Same as the Wave section without the direction group, plus the three _Mask canvases.
		/// </summary>
		private void InitializeRippleSection() {
			AddChildren(MainCanvas, Canvas_Ripple);
			// Fills the Ripple combo before it is parented, with item index equal to argument
			// position.
			AddItems(cbColorPattern_Ripple, cbColorPattern00_Ripple, cbColorPattern01_Ripple, cbColorPattern02_Ripple, cbColorPattern03_Ripple, cbColorPattern04_Ripple);
			// Each _Mask canvas is listed right after its partner, so it draws over that partner
			// but under later controls.
			AddChildren(Canvas_Ripple,
				LblColor_Ripple, RbtnSingle_Ripple, RbtnRandom_Ripple,
				LblPattern_Ripple, cbColorPattern_Ripple, RectRippleComboboxitem, ImgRippleComboboxitem, RectCombox_Mask,
				sliderColorBar_Ripple, sliderColorBar_Ripple_Mask, PatternRippleCanvas, PatternRippleCanvas_Mask,
				TbRippleHue, ucColorH_Ripple, LblHue_Ripple, ucColorPicker_Ripple,
				ucColorR_Ripple, ucColorG_Ripple, ucColorB_Ripple, ucColorS_Ripple, ucColorL_Ripple,
				imgLightingColorMask_Ripple, BtnRippleImglight_r, BtnRippleImglight_g, BtnRippleImglight_b,
				LblSaturation_Ripple, imgSlider_saturation_Ripple, slider_Saturation_Ripple,
				LblBrighness_Ripple, imgSlider_Brighness_Ripple, slider_Brighness_Ripple,
				LblLed_Ripple, img_Ripple_Breathing,
				RBtnRippleBrightness_0, RBtnRippleBrightness_25, RBtnRippleBrightness_50, RBtnRippleBrightness_75, RBtnRippleBrightness_100,
				LblSpeed_Ripple, img_Dir_Ripple, RbtnSpeedSlow_Ripple, RbtnSpeedMedium_Ripple, RbtnSpeedFast_Ripple,
				LblWidth_Ripple, img_Dir_Width_Ripple, RbtnWidthNarrow_Ripple, RbtnWidthMedium_Ripple, RbtnWidthWidth_Ripple,
				BtnAdd_Ripple, BtnDel_Ripple, mask_Ripple);

			// Single and Random share RippleColorLevel_Checked.
			HookToggle(RippleColorLevel_Checked, RbtnSingle_Ripple, RbtnRandom_Ripple);
			// Shared with cbEffect and the Wave combo, so the handler must check which combo
			// raised the event.
			cbColorPattern_Ripple.SelectionChanged += cbEffect_SelectionChanged;
			// Same handlers as PatternWaveCanvas; they can tell the two canvases apart by sender.
			PatternRippleCanvas.PreviewMouseMove += canvas_MouseMove;
			PatternRippleCanvas.PreviewMouseDown += canvas_MouseDown;
			HookClick(rgbButton_Click, BtnRippleImglight_r, BtnRippleImglight_g, BtnRippleImglight_b);
			// The Ripple sliders use their own _Ripple press/release handlers and ValueChanged
			// handlers.
			HookSlider(slider_Saturation_Ripple, slider_S_PreviewMouseLeftButtonDown_Ripple, slider_S_PreviewMouseLeftButtonUp_Ripple, slider_Saturation_Ripple_ValueChanged);
			HookSlider(slider_Brighness_Ripple, slider_B_PreviewMouseLeftButtonDown_Ripple, slider_B_PreviewMouseLeftButtonUp_Ripple, slider_Brighness_Ripple_ValueChanged);
			HookToggle(RippleBrightness_Checked, RBtnRippleBrightness_0, RBtnRippleBrightness_25, RBtnRippleBrightness_50, RBtnRippleBrightness_75, RBtnRippleBrightness_100);
			HookToggle(RippleSpeed_Checked, RbtnSpeedSlow_Ripple, RbtnSpeedMedium_Ripple, RbtnSpeedFast_Ripple);
			HookToggle(RippleWidth_Checked, RbtnWidthNarrow_Ripple, RbtnWidthMedium_Ripple, RbtnWidthWidth_Ripple);
			// Add and Delete go to OnClick, like the Wave pair.
			HookClick(OnClick, BtnAdd_Ripple, BtnDel_Ripple);
		}

		/// <summary>
		/// Mirrors the Breathing section under Reactive names, with lblRandom_Reactive and then
		/// mask_Reactive last.
		/// </summary>
		private void InitializeReactiveSection() {
			AddChildren(MainCanvas, Canvas_Reactive);
			AddChildren(Canvas_Reactive,
				lblColor_Reactive, RbtnSingle_Reactive, RbtnDouble_Reactive, RbtnRandom_Reactive,
				RbtnSingleColor_Reactive, RbtnDoubleColor01_Reactive, RbtnDoubleColor02_Reactive,
				TbReactiveHue, ucColorH_Reactive, LblHue_Reactive, ucColorPicker_Reactive,
				ucColorR_Reactive, ucColorG_Reactive, ucColorB_Reactive, ucColorS_Reactive, ucColorL_Reactive,
				BtnReactiveImglight_r, BtnReactiveImglight_g, BtnReactiveImglight_b,
				LblSaturation_Reactive, imgSlider_saturation_Reactive, slider_Saturation_Reactive,
				LblBrighness_Reactive, imgSlider_Brighness_Reactive, slider_Brighness_Reactive,
				LblLed_Reactive, img_Brighness_Reactive,
				RBtnReactiveBrightness_0, RBtnReactiveBrightness_25, RBtnReactiveBrightness_50, RBtnReactiveBrightness_75, RBtnReactiveBrightness_100,
				LblDuration_Reactive, img_Dir_Reactive,
				RbtnSpeedShort_DURATION_Reactive, RbtnSpeedMedium_DURATION_Reactive, RbtnSpeedLong_DURATION_Reactive,
				lblRandom_Reactive, mask_Reactive);

			// The level trio and the colour-slot trio use separate handlers.
			HookToggle(ReactiveColorLevel_Checked, RbtnSingle_Reactive, RbtnDouble_Reactive, RbtnRandom_Reactive);
			HookToggle(ReactiveColor_Checked, RbtnSingleColor_Reactive, RbtnDoubleColor01_Reactive, RbtnDoubleColor02_Reactive);
			HookClick(rgbButton_Click, BtnReactiveImglight_r, BtnReactiveImglight_g, BtnReactiveImglight_b);
			HookSlider(slider_Saturation_Reactive, slider_S_PreviewMouseLeftButtonDown_Reactive, slider_S_PreviewMouseLeftButtonUp_Reactive, slider_Saturation_Reactive_ValueChanged);
			HookSlider(slider_Brighness_Reactive, slider_B_PreviewMouseLeftButtonDown_Reactive, slider_B_PreviewMouseLeftButtonUp_Reactive, slider_Brighness_Reactive_ValueChanged);
			HookToggle(ReactiveBrightness_Checked, RBtnReactiveBrightness_0, RBtnReactiveBrightness_25, RBtnReactiveBrightness_50, RBtnReactiveBrightness_75, RBtnReactiveBrightness_100);
			// Short, Medium and Long report to ReactiveDuration_Checked.
			HookToggle(ReactiveDuration_Checked, RbtnSpeedShort_DURATION_Reactive, RbtnSpeedMedium_DURATION_Reactive, RbtnSpeedLong_DURATION_Reactive);
		}

		/// <summary>
		/// Three label rows, then the sky pair, stars trio and four colour-slot radios, with
		/// mask_StarryNight drawn last.
		/// </summary>
		private void InitializeStarryNightSection() {
			AddChildren(MainCanvas, Canvas_StarryNight);
			AddChildren(Canvas_StarryNight,
				LblColor_StarryNight, LblSky_StarryNight, LblStars_StarryNight,
				RbtnSingle_SkyStarryNight, RbtnOff_SkyStarryNight,
				RbtnSingle_StarsStarryNight, RbtnDouble_StarsStarryNight, RbtnRandom_StarStarryNight,
				RbtnSingleColor_StarsStarryNight_Sky, RbtnSingleColor_StarsStarryNight_Stars, RbtnDoubleColor01_StarsStarryNight, RbtnDoubleColor02_StarsStarryNight,
				TbStarryNightHue, ucColorH_StarryNight, ucColorPicker_StarryNight,
				ucColorR_StarryNight, ucColorG_StarryNight, ucColorB_StarryNight, ucColorS_StarryNight, ucColorL_StarryNight,
				BtnStarryNightImglight_r, BtnStarryNightImglight_g, BtnStarryNightImglight_b,
				LblSaturation_StarryNight, imgSlider_saturation_StarryNight, slider_Saturation_StarryNight,
				LblBrighness_StarryNight, imgSlider_Brighness_StarryNight, slider_Brighness_StarryNight,
				LblLed_StarryNight, img_StarryNight_Breathing,
				RBtnStarryNightBrightness_0, RBtnStarryNightBrightness_25, RBtnStarryNightBrightness_50, RBtnStarryNightBrightness_75, RBtnStarryNightBrightness_100,
				LblSpeed_StarryNight, img_Dir_StarryNight,
				RbtnSpeedShort_DURATION_StarryNight, RbtnSpeedMedium_DURATION_StarryNight, RbtnSpeedLong_DURATION_StarryNight,
				mask_StarryNight);

			// The sky and stars choices are hooked as separate groups with separate handlers. A
			// change in one does not call the other's handler.
			HookToggle(StarryNightSky_ColorLevel_Checked, RbtnSingle_SkyStarryNight, RbtnOff_SkyStarryNight);
			HookToggle(StarryNightStars_ColorLevel_Checked, RbtnSingle_StarsStarryNight, RbtnDouble_StarsStarryNight, RbtnRandom_StarStarryNight);
			// The four colour-slot radios share one handler.
			HookToggle(StarsStarryNightColor_Checked, RbtnSingleColor_StarsStarryNight_Sky, RbtnSingleColor_StarsStarryNight_Stars, RbtnDoubleColor01_StarsStarryNight, RbtnDoubleColor02_StarsStarryNight);
			HookClick(rgbButton_Click, BtnStarryNightImglight_r, BtnStarryNightImglight_g, BtnStarryNightImglight_b);
			HookSlider(slider_Saturation_StarryNight, slider_S_PreviewMouseLeftButtonDown_StarryNight, slider_S_PreviewMouseLeftButtonUp_StarryNight, slider_Saturation_StarryNight_ValueChanged);
			// The brightness slider has its own _StarryNight press/release handlers and
			// ValueChanged handler.
			HookSlider(slider_Brighness_StarryNight, slider_B_PreviewMouseLeftButtonDown_StarryNight, slider_B_PreviewMouseLeftButtonUp_StarryNight, slider_Brighness_StarryNight_ValueChanged);
			HookToggle(StarryNightBrightness_Checked, RBtnStarryNightBrightness_0, RBtnStarryNightBrightness_25, RBtnStarryNightBrightness_50, RBtnStarryNightBrightness_75, RBtnStarryNightBrightness_100);
			// The speed radios report both directions of change to StarryNightSpeed_Checked.
			HookToggle(StarryNightSpeed_Checked, RbtnSpeedShort_DURATION_StarryNight, RbtnSpeedMedium_DURATION_StarryNight, RbtnSpeedLong_DURATION_StarryNight);
		}

		/// <summary>
		/// Colour block, six preset colours, a two-way direction, brightness and speed, with
		/// mask_Quicksand last.
		/// </summary>
		private void InitializeQuicksandSection() {
			AddChildren(MainCanvas, Canvas_Quicksand);
			AddChildren(Canvas_Quicksand,
				LblColor_Quicksand, RbtnSingle_Quicksand, RbtnRandom_Quicksand,
				TbQuicksandHue, ucColorH_Quicksand, LblHue_Quicksand, ucColorPicker_Quicksand,
				ucColorR_Quicksand, ucColorG_Quicksand, ucColorB_Quicksand, ucColorS_Quicksand, ucColorL_Quicksand,
				BtnQuicksandImglight_r, BtnQuicksandImglight_g, BtnQuicksandImglight_b,
				RbtnQuicksand_Color1, RbtnQuicksand_Color2, RbtnQuicksand_Color3, RbtnQuicksand_Color4, RbtnQuicksand_Color5, RbtnQuicksand_Color6,
				LblSaturation_Quicksand, imgSlider_saturation_Quicksand, slider_Saturation_Quicksand,
				LblBrighness_Quicksand, imgSlider_Brighness_Quicksand, slider_Brighness_Quicksand,
				LblDirection_Quicksand, RbtnDiractionUp_Quicksand, RbtnDiractionDown_Quicksand,
				LblLed_Quicksand, img_Ripple_Quicksand,
				RBtnQuicksandBrightness_0, RBtnQuicksandBrightness_25, RBtnQuicksandBrightness_50, RBtnQuicksandBrightness_75, RBtnQuicksandBrightness_100,
				LblSpeed_Quicksand, img_Dir_Quicksand,
				RbtnSpeedSlow_Quicksand, RbtnSpeedMedium_Quicksand, RbtnSpeedFast_Quicksand,
				mask_Quicksand);

			// Single and Random are hooked for both Checked and Unchecked.
			HookToggle(QuicksandColorLevel_Checked, RbtnSingle_Quicksand, RbtnRandom_Quicksand);
			HookClick(rgbButton_Click, BtnQuicksandImglight_r, BtnQuicksandImglight_g, BtnQuicksandImglight_b);
			// The six colour radios are subscribed for Checked only. QuicksandColorLevel_Checked
			// therefore hears a preset being chosen but not a preset being cleared, unlike the
			// Single/Random pair above.
			foreach (RadioButton colorButton in new[] { RbtnQuicksand_Color1, RbtnQuicksand_Color2, RbtnQuicksand_Color3, RbtnQuicksand_Color4, RbtnQuicksand_Color5, RbtnQuicksand_Color6 })
				colorButton.Checked += QuicksandColorLevel_Checked;
			// The Quicksand sliders use their own _Quicksand press/release handlers and
			// ValueChanged handlers.
			HookSlider(slider_Saturation_Quicksand, slider_S_PreviewMouseLeftButtonDown_Quicksand, slider_S_PreviewMouseLeftButtonUp_Quicksand, slider_Saturation_Quicksand_ValueChanged);
			HookSlider(slider_Brighness_Quicksand, slider_B_PreviewMouseLeftButtonDown_Quicksand, slider_B_PreviewMouseLeftButtonUp_Quicksand, slider_Brighness_Quicksand_ValueChanged);
			// Up and Down share QuicksandDiraction_Checked.
			HookToggle(QuicksandDiraction_Checked, RbtnDiractionUp_Quicksand, RbtnDiractionDown_Quicksand);
			HookToggle(QuicksandBrightness_Checked, RBtnQuicksandBrightness_0, RBtnQuicksandBrightness_25, RBtnQuicksandBrightness_50, RBtnQuicksandBrightness_75, RBtnQuicksandBrightness_100);
			// Slow, Medium and Fast share QuicksandSpeed_Checked.
			HookToggle(QuicksandSpeed_Checked, RbtnSpeedSlow_Quicksand, RbtnSpeedMedium_Quicksand, RbtnSpeedFast_Quicksand);
		}

		/// <summary>
		/// Same structure as the Starry night section, with Current controls and handlers.
		/// </summary>
		private void InitializeCurrentSection() {
			AddChildren(MainCanvas, Canvas_Current);
			AddChildren(Canvas_Current,
				LblColor_Current, LblSky_Current, LblStars_Current,
				RbtnSingle_SkyCurrent, RbtnOff_SkyCurrent,
				RbtnSingle_StarsCurrent, RbtnDouble_StarsCurrent, RbtnRandom_StarCurrent,
				RbtnSingleColor_StarsCurrent_Sky, RbtnSingleColor_StarsCurrent_Stars, RbtnDoubleColor01_StarsCurrent, RbtnDoubleColor02_StarsCurrent,
				TbCurrentHue, ucColorH_Current, ucColorPicker_Current,
				ucColorR_Current, ucColorG_Current, ucColorB_Current, ucColorS_Current, ucColorL_Current,
				BtnCurrentImglight_r, BtnCurrentImglight_g, BtnCurrentImglight_b,
				LblSaturation_Current, imgSlider_saturation_Current, slider_Saturation_Current,
				LblBrighness_Current, imgSlider_Brighness_Current, slider_Brighness_Current,
				LblLed_Current, img_Current,
				RBtnCurrentBrightness_0, RBtnCurrentBrightness_25, RBtnCurrentBrightness_50, RBtnCurrentBrightness_75, RBtnCurrentBrightness_100,
				LblSpeed_Current, img_Dir_Current,
				RbtnSpeedShort_DURATION_Current, RbtnSpeedMedium_DURATION_Current, RbtnSpeedLong_DURATION_Current,
				mask_Current);

			// The sky pair and the stars trio are hooked separately, each with its own handler.
			HookToggle(CurrentSky_ColorLevel_Checked, RbtnSingle_SkyCurrent, RbtnOff_SkyCurrent);
			HookToggle(CurrentStars_ColorLevel_Checked, RbtnSingle_StarsCurrent, RbtnDouble_StarsCurrent, RbtnRandom_StarCurrent);
			// The four colour-slot radios share StarsCurrentColor_Checked.
			HookToggle(StarsCurrentColor_Checked, RbtnSingleColor_StarsCurrent_Sky, RbtnSingleColor_StarsCurrent_Stars, RbtnDoubleColor01_StarsCurrent, RbtnDoubleColor02_StarsCurrent);
			HookClick(rgbButton_Click, BtnCurrentImglight_r, BtnCurrentImglight_g, BtnCurrentImglight_b);
			HookSlider(slider_Saturation_Current, slider_S_PreviewMouseLeftButtonDown_Current, slider_S_PreviewMouseLeftButtonUp_Current, slider_Saturation_Current_ValueChanged);
			// The brightness slider uses the _Current press/release handlers and its own
			// ValueChanged handler.
			HookSlider(slider_Brighness_Current, slider_B_PreviewMouseLeftButtonDown_Current, slider_B_PreviewMouseLeftButtonUp_Current, slider_Brighness_Current_ValueChanged);
			HookToggle(CurrentBrightness_Checked, RBtnCurrentBrightness_0, RBtnCurrentBrightness_25, RBtnCurrentBrightness_50, RBtnCurrentBrightness_75, RBtnCurrentBrightness_100);
			// The speed radios report both directions of change to CurrentSpeed_Checked.
			HookToggle(CurrentSpeed_Checked, RbtnSpeedShort_DURATION_Current, RbtnSpeedMedium_DURATION_Current, RbtnSpeedLong_DURATION_Current);
		}

		/// <summary>
		/// Same structure as the Starry night section, with RainDrop controls and handlers.
		/// </summary>
		private void InitializeRainDropSection() {
			AddChildren(MainCanvas, Canvas_RainDrop);
			AddChildren(Canvas_RainDrop,
				LblColor_RainDrop, LblSky_RainDrop, LblStars_RainDrop,
				RbtnSingle_SkyRainDrop, RbtnOff_SkyRainDrop,
				RbtnSingle_StarsRainDrop, RbtnDouble_StarsRainDrop, RbtnRandom_StarRainDrop,
				RbtnSingleColor_StarsRainDrop_Sky, RbtnSingleColor_StarsRainDrop_Stars, RbtnDoubleColor01_StarsRainDrop, RbtnDoubleColor02_StarsRainDrop,
				TbRainDropHue, ucColorH_RainDrop, ucColorPicker_RainDrop,
				ucColorR_RainDrop, ucColorG_RainDrop, ucColorB_RainDrop, ucColorS_RainDrop, ucColorL_RainDrop,
				BtnRainDropImglight_r, BtnRainDropImglight_g, BtnRainDropImglight_b,
				LblSaturation_RainDrop, imgSlider_saturation_RainDrop, slider_Saturation_RainDrop,
				LblBrighness_RainDrop, imgSlider_Brighness_RainDrop, slider_Brighness_RainDrop,
				LblLed_RainDrop, img_RainDrop,
				RBtnRainDropBrightness_0, RBtnRainDropBrightness_25, RBtnRainDropBrightness_50, RBtnRainDropBrightness_75, RBtnRainDropBrightness_100,
				LblSpeed_RainDrop, img_Dir_RainDrop,
				RbtnSpeedShort_DURATION_RainDrop, RbtnSpeedMedium_DURATION_RainDrop, RbtnSpeedLong_DURATION_RainDrop,
				mask_RainDrop);

			// The sky pair and the stars trio are hooked separately, each with its own handler.
			HookToggle(RainDropSky_ColorLevel_Checked, RbtnSingle_SkyRainDrop, RbtnOff_SkyRainDrop);
			HookToggle(RainDropStars_ColorLevel_Checked, RbtnSingle_StarsRainDrop, RbtnDouble_StarsRainDrop, RbtnRandom_StarRainDrop);
			// The four colour-slot radios share StarsRainDropColor_Checked.
			HookToggle(StarsRainDropColor_Checked, RbtnSingleColor_StarsRainDrop_Sky, RbtnSingleColor_StarsRainDrop_Stars, RbtnDoubleColor01_StarsRainDrop, RbtnDoubleColor02_StarsRainDrop);
			HookClick(rgbButton_Click, BtnRainDropImglight_r, BtnRainDropImglight_g, BtnRainDropImglight_b);
			HookSlider(slider_Saturation_RainDrop, slider_S_PreviewMouseLeftButtonDown_RainDrop, slider_S_PreviewMouseLeftButtonUp_RainDrop, slider_Saturation_RainDrop_ValueChanged);
			// The brightness slider uses the _RainDrop press/release handlers and its own
			// ValueChanged handler.
			HookSlider(slider_Brighness_RainDrop, slider_B_PreviewMouseLeftButtonDown_RainDrop, slider_B_PreviewMouseLeftButtonUp_RainDrop, slider_Brighness_RainDrop_ValueChanged);
			HookToggle(RainDropBrightness_Checked, RBtnRainDropBrightness_0, RBtnRainDropBrightness_25, RBtnRainDropBrightness_50, RBtnRainDropBrightness_75, RBtnRainDropBrightness_100);
			// The speed radios report both directions of change to RainDropSpeed_Checked.
			HookToggle(RainDropSpeed_Checked, RbtnSpeedShort_DURATION_RainDrop, RbtnSpeedMedium_DURATION_RainDrop, RbtnSpeedLong_DURATION_RainDrop);
		}

		/// <summary>
		/// Runs last, so everything it adds to MainCanvas draws above all ten effect canvases.
		/// </summary>
		private void InitializeCustomEffectSection() {
			AddChildren(MainCanvas, Canvas_CustomEffect);
			// The setting label and its button live inside Canvas_CustomEffect.
			AddChildren(Canvas_CustomEffect, lblCustomEffect_setting, btnCustomEffectSetting);
			// tbDefault is parented to defaultMaskCanvas before that canvas joins MainCanvas;
			// either order gives the same tree.
			AddChildren(defaultMaskCanvas, tbDefault);
			// BtnDefault and BtnSave go straight into MainCanvas, outside every section canvas.
			// defaultMaskCanvas comes after them, so it draws over both buttons.
			AddChildren(MainCanvas, BtnDefault, BtnSave, defaultMaskCanvas);

			// These three share OnClick with the Wave and Ripple add/delete buttons, seven buttons
			// in total.
			HookClick(OnClick, btnCustomEffectSetting, BtnDefault, BtnSave);
		}

		// cbEffect's entries in the current language (SaveEffect tells the effects apart by these texts).
		public void LoadEffectList() {
			// Remembers the selected position before Clear drops the selection. It is -1 when
			// nothing is selected, as during the first call from InitializeComponent.
			int iSelected = cbEffect.SelectedIndex;
			cbEffect.Items.Clear();
			// Each EFFECT key is translated with the current language code, and entries keep the
			// order of EFFECT. Restoring by index therefore reselects the same effect when the
			// language changes.
			foreach (string strEffect in EFFECT)
				cbEffect.Items.Add(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, strEffect));
			// Reselects by position, not by text. On a later call, when the handler is already
			// hooked, the earlier Clear and this assignment can each raise
			// cbEffect_SelectionChanged.
			cbEffect.SelectedIndex = iSelected;
		}

		/// <summary>
		/// Appends each child to parent.Children in argument order, which is the parent's drawing
		/// order when no ZIndex is set. An element that already has a parent cannot be added again;
		/// Panel.Children.Add throws in that case.
		/// </summary>
		private static void AddChildren(Panel parent, params UIElement[] children) {
			foreach (UIElement child in children)
				parent.Children.Add(child);
		}

		/// <summary>
		/// Appends items in argument order, so the first argument becomes index 0. ComboBoxItem is
		/// an element, so each item can belong to only one ComboBox.
		/// </summary>
		private static void AddItems(ComboBox comboBox, params ComboBoxItem[] items) {
			foreach (ComboBoxItem item in items)
				comboBox.Items.Add(item);
		}

		/// <summary>
		/// ToggleButton is the base of both RadioButton and CheckBox, so one helper wires radio
		/// groups and ckSync alike.
		/// </summary>
		private static void HookToggle(RoutedEventHandler handler, params ToggleButton[] buttons) {
			foreach (ToggleButton button in buttons)
			{
				// Checked and Unchecked go to the same handler, so the handler must read the
				// sender's IsChecked to know which change occurred. When a radio group switches,
				// the handler runs once for each of the two buttons involved.
				button.Checked += handler;
				button.Unchecked += handler;
			}
		}

		/// <summary>
		/// ButtonBase covers Button as well as ToggleButton subclasses. Click fires after the
		/// release completes a press, and also when the button is activated from the keyboard.
		/// </summary>
		private static void HookClick(RoutedEventHandler handler, params ButtonBase[] buttons) {
			foreach (ButtonBase button in buttons)
				button.Click += handler;
		}

		/// <summary>
		/// Subscribes the press handler before the release handler and the value handler. Each
		/// subscription adds to the slider's existing ones, so calling this twice for one slider
		/// would run every handler twice.
		/// </summary>
		private static void HookSlider(Slider slider, MouseButtonEventHandler down, MouseButtonEventHandler up, RoutedPropertyChangedEventHandler<double> changed) {
			// The tunneling Preview event is used because the slider's parts can mark the bubbling
			// MouseLeftButtonDown as handled. The Preview event reaches this subscriber before
			// that happens.
			slider.PreviewMouseLeftButtonDown += down;
			slider.PreviewMouseLeftButtonUp += up;
			// ValueChanged gives the old and new values as doubles. It fires for every change,
			// including changes made during a drag and changes set in code.
			slider.ValueChanged += changed;
		}
	}
}
