/*
 * Builds the whole element tree of the Customize_Effect user control in code and wires its
 * interactive elements to their event handlers. InitializeComponent merges a style dictionary,
 * makes MainCanvas the control's content, then calls one Build method per area. Each Build method
 * creates a section canvas under MainCanvas, fills it through Add and AddItem, and stores every
 * element in the internal field of the same name. HookToggle and HookSlider attach one handler to
 * many elements, so most handlers are shared and must tell senders apart. Child order sets drawing
 * order, so the call sequence also decides what draws on top.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace IxdaDex
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        // General
        internal Canvas MainCanvas;
        /// <summary>
        /// Each field stays null until its Build method assigns it, so any code that reads one
        /// before InitializeComponent has run throws NullReferenceException. The six images get no
        /// Source here, so they show nothing until a Source is assigned to them.
        /// </summary>
        internal Image Imgline_02, imgClaymore100p, imgClaymore80p, imgClaymore100p_105, imgBribetorKB_small, imgBribetorKB100p_105;
        /// <summary>
        /// Labels are created without Content; their text has to come from a style or from code
        /// that runs after the build.
        /// </summary>
        internal Label lblCustomEffectSettings, lblGamingPresets, lblEffect;
        /// <summary>
        /// The six check boxes share OnCheck for both Checked and Unchecked. That handler therefore
        /// runs on every tick and every untick of any of them, and only the sender tells it which
        /// box changed.
        /// </summary>
        internal CheckBox ckAll, ckWASD, ckQWER, ckNumbers, ckFnKeys, ckArrowKeys;
        /// <summary>
        /// These four buttons, plus BtnAdd_Wave, BtnDel_Wave, BtnAdd_Ripple and BtnDel_Ripple, all
        /// raise OnClick. Eight buttons share one click handler, which can only tell them apart by
        /// sender.
        /// </summary>
        internal Button btnAdd, btnDelete, btnBack, btnSave;
        /// <summary>
        /// lvAddEffect is filled from EFFECT during the build, while lvEffect starts with no items.
        /// Both raise OnSelectionChanged, so that handler receives selection changes from either
        /// list.
        /// </summary>
        internal ListView lvAddEffect, lvEffect;

        // Static
        internal Canvas Canvas_Static;
        internal Label lblColor_Static, LblLed_Static, LblSaturation_Static, LblBrightness_Static, LblHue_Static;
        internal Image img_Brighness_Static, imgSlider_saturation_Static, imgSlider_Brighness_Static;
        /// <summary>
        /// The number in each name is only part of the name: no value, Tag or Content is attached
        /// to these buttons here. All five report both Checked and Unchecked to
        /// StaticBrightness_Checked.
        /// </summary>
        internal RadioButton RBtnStaticBrightness_0, RBtnStaticBrightness_25, RBtnStaticBrightness_50, RBtnStaticBrightness_75, RBtnStaticBrightness_100;
        /// <summary>
        /// These are the only sliders with short names. Their handlers are the unsuffixed slider_S_
        /// and slider_B_ methods, while every other area's sliders use handler names that end in
        /// the area's name.
        /// </summary>
        internal Slider slider_S, slider_B;
        internal TextBox TbStaticHue;
        /// <summary>
        /// NumericUpDown, like ColorPicker, is built through Add&lt;T&gt;. Its constraints require
        /// it to derive from FrameworkElement and to have a public parameterless constructor.
        /// </summary>
        internal NumericUpDown ucColorH_Static, ucColorS_Static, ucColorL_Static, ucColorR_Static, ucColorG_Static, ucColorB_Static;
        internal ColorPicker ucColorPicker_Static;
        /// <summary>
        /// ucColorUpDown_Static holds the R, G and B inputs as its children. A StackPanel with its
        /// default vertical orientation stacks them top to bottom, and moving the panel moves all
        /// three together.
        /// </summary>
        internal StackPanel ucColorUpDown_Static;
        /// <summary>
        /// The r, g and b buttons of every area that has them share rgbButton_Click. Nine areas
        /// have them, so 27 buttons feed one handler, which has to tell from the sender both the
        /// area and the channel.
        /// </summary>
        internal Button BtnStaticImglight_r, BtnStaticImglight_g, BtnStaticImglight_b;

        // Breathing
        internal Canvas Canvas_Breathing;
        internal Label lblColor_Breathing, LblHue_Breathing, LblSaturation_Breathing, LblBrighness_Breathing, LblLed_Breathing, LblDuration_Breathing;
        /// <summary>
        /// This trio reports to BreathingColorLevel_Checked. The trio on the next line reports to
        /// BreathingDoubleColor_Checked, so each handler hears only its own three buttons.
        /// </summary>
        internal RadioButton RbtnSingle_Breathing, RbtnDouble_Breathing, RbtnRandom_Breathing;
        internal RadioButton RbtnSingleColor_Breathing, RbtnDoubleColor01_Breathing, RbtnDoubleColor02_Breathing;
        internal TextBox TbBreathingHue;
        internal NumericUpDown ucColorH_Breathing, ucColorR_Breathing, ucColorG_Breathing, ucColorB_Breathing, ucColorS_Breathing, ucColorL_Breathing;
        internal ColorPicker ucColorPicker_Breathing;
        internal Button BtnBreathingImglight_r, BtnBreathingImglight_g, BtnBreathingImglight_b;
        internal Image imgSlider_saturation_Breathing, imgSlider_Brighness_Breathing, img_Brighness_Breathing, img_Dir_Breathing_;
        internal Slider slider_Saturation_Breathing, slider_Brighness_Breathing;
        /// <summary>
        /// All five brightness buttons report both transitions to BreathingBrightness_Checked. When
        /// the choice moves from one button to another, that handler is entered twice.
        /// </summary>
        internal RadioButton RBtnBreathingBrightness_0, RBtnBreathingBrightness_25, RBtnBreathingBrightness_50, RBtnBreathingBrightness_75, RBtnBreathingBrightness_100;
        /// <summary>
        /// These duration buttons report to BreathingDuration_Checked, a handler separate from the
        /// brightness one.
        /// </summary>
        internal RadioButton RbtnSpeedShort_DURATION_Breathing, RbtnSpeedMedium_DURATION_Breathing, RbtnSpeedLong_DURATION_Breathing;
        /// <summary>
        /// mask_Breathing is the last child added to Canvas_Breathing. When ZIndex values are
        /// equal, it draws over every other element of the area.
        /// </summary>
        internal Border mask_Breathing;

        // Color cycle
        internal Canvas Canvas_ColorCycle;
        internal ColorPicker ucColorPicker_ColorCycle;
        internal StackPanel ucColorUpDown_ColorCycle;
        /// <summary>
        /// These three inputs live inside ucColorUpDown_ColorCycle rather than directly on
        /// Canvas_ColorCycle, matching the Static area's layout.
        /// </summary>
        internal NumericUpDown ucColorR_ColorCycle, ucColorG_ColorCycle, ucColorB_ColorCycle;
        internal Image imgColorCycle, img_Brighness_ColorCycle, img_Dir_ColorCycle;
        internal Label LblLed_ColorCycle, lblSpeed_ColorCycle;
        /// <summary>
        /// The brightness and speed groups of this area all report to one handler,
        /// OnCheck_RadioButton_ColorCycle. The handler has to use the sender to decide whether a
        /// brightness button or a speed button changed.
        /// </summary>
        internal RadioButton RBtnColorCycleBrightness_0, RBtnColorCycleBrightness_25, RBtnColorCycleBrightness_50, RBtnColorCycleBrightness_75, RBtnColorCycleBrightness_100;
        internal RadioButton rbSpeed_Slow_ColorCycle, rbSpeed_Normal_ColorCycle, rbSpeed_Fast_ColorCycle;

        // Wave
        internal Canvas Canvas_Wave, PatternWaveCanvas;
        internal Label LblColor_Wave, LblPattern_Wave, LblHue_Wave, lblSaturation_Wave, lblBrightness_Wave, lblDirection_Wave, lblLed_Wave, lblSpeed_Wave, lblWidth_Wave;
        internal RadioButton RbtnSingle_Wave, RbtnRandom_Wave;
        internal ComboBox cbColorPattern_Wave;
        /// <summary>
        /// The items are added in name order, so the two digits in each name equal its index in
        /// cbColorPattern_Wave.Items. For example, cbColorPattern03_Wave is at index 3.
        /// </summary>
        internal ComboBoxItem cbColorPattern00_Wave, cbColorPattern01_Wave, cbColorPattern02_Wave, cbColorPattern03_Wave, cbColorPattern04_Wave;
        internal Rectangle RectWaveComboboxitem;
        internal Image ImgWaveComboboxitem, imgLightingColorMask_Wave, imgSlider_saturation_Wave, imgSlider_Brighness_Wave, img_Wave_Breathing, img_Dir_Wave, img_Dir_Width;
        /// <summary>
        /// Two of these sliders are wired through HookSlider. sliderColorBar_Wave gets no handler
        /// in the build.
        /// </summary>
        internal Slider sliderColorBar_Wave, slider_Saturation_Wave, slider_Brighness_Wave;
        internal TextBox TbWaveHue;
        internal NumericUpDown ucColorH_Wave, ucColorR_Wave, ucColorG_Wave, ucColorB_Wave, ucColorS_Wave, ucColorL_Wave;
        internal ColorPicker ucColorPicker_Wave;
        internal Button BtnWaveImglight_r, BtnWaveImglight_g, BtnWaveImglight_b, BtnAdd_Wave, BtnDel_Wave;
        /// <summary>
        /// The nine direction buttons across these two lines all report to WaveDiraction_Checked.
        /// </summary>
        internal RadioButton RbtnDiractionUp_Wave, RbtnDiractionDown_Wave, RbtnDiractionRight_Wave, RbtnDiractionLeft_Wave, RbtnDiractionSplit_Wave;
        internal RadioButton RbtnDiractionDl_Wave, RbtnDiractionDr_Wave, RbtnDiractionUr_Wave, RbtnDiractionUl_Wave;
        /// <summary>
        /// Five brightness buttons report to WaveBrightness_Checked. The speed trio and the width
        /// trio below each have their own handler.
        /// </summary>
        internal RadioButton RBtnWaveBrightness_0, RBtnWaveBrightness_25, RBtnWaveBrightness_50, RBtnWaveBrightness_75, RBtnWaveBrightness_100;
        internal RadioButton RbtnSpeedSlow_Wave, RbtnSpeedMedium_Wave, RbtnSpeedFast_Wave;
        internal RadioButton RbtnWidthNarrow_Wave, RbtnWidthMedium_Wave, RbtnWidthWidth_Wave;
        /// <summary>
        /// mask_Wave is added after every other Wave element, including the Add and Del buttons, so
        /// with equal ZIndex it draws above them all.
        /// </summary>
        internal Border mask_Wave;

        // Ripple
        internal Canvas Canvas_Ripple, RectCombox_Mask, sliderColorBar_Ripple_Mask, PatternRippleCanvas, PatternRippleCanvas_Mask;
        internal Label LblColor_Ripple, LblPattern_Ripple, LblHue_Ripple, lblSaturation_Ripple, LblBrightness_Ripple, LblLed_Ripple, lblSpeed_Ripple, lblWidth_Ripple;
        internal RadioButton RbtnSingle_Ripple, RbtnRandom_Ripple;
        internal ComboBox cbColorPattern_Ripple;
        /// <summary>
        /// As with Wave, the digits in each item name equal its index in
        /// cbColorPattern_Ripple.Items, from 0 to 4.
        /// </summary>
        internal ComboBoxItem cbColorPattern00_Ripple, cbColorPattern01_Ripple, cbColorPattern02_Ripple, cbColorPattern03_Ripple, cbColorPattern04_Ripple;
        internal Rectangle RectRippleComboboxitem;
        internal Image ImgRippleComboboxitem, imgLightingColorMask_Ripple, imgSlider_saturation_Ripple, imgSlider_Brighness_Ripple, img_Ripple_Breathing, img_Dir_Ripple, img_Dir_Width_Ripple;
        /// <summary>
        /// sliderColorBar_Ripple gets no handler in the build. The saturation and brightness
        /// sliders are wired through HookSlider with Ripple-suffixed handlers.
        /// </summary>
        internal Slider sliderColorBar_Ripple, slider_Saturation_Ripple, slider_Brighness_Ripple;
        internal TextBox TbRippleHue;
        internal NumericUpDown ucColorH_Ripple, ucColorR_Ripple, ucColorG_Ripple, ucColorB_Ripple, ucColorS_Ripple, ucColorL_Ripple;
        internal ColorPicker ucColorPicker_Ripple;
        /// <summary>
        /// BtnAdd_Ripple and BtnDel_Ripple go to the shared OnClick together with the general and
        /// Wave buttons.
        /// </summary>
        internal Button BtnRippleImglight_r, BtnRippleImglight_g, BtnRippleImglight_b, BtnAdd_Ripple, BtnDel_Ripple;
        internal RadioButton RBtnRippleBrightness_0, RBtnRippleBrightness_25, RBtnRippleBrightness_50, RBtnRippleBrightness_75, RBtnRippleBrightness_100;
        internal RadioButton RbtnSpeedSlow_Ripple, RbtnSpeedMedium_Ripple, RbtnSpeedFast_Ripple;
        internal RadioButton RbtnWidthNarrow_Ripple, RbtnWidthMedium_Ripple, RbtnWidthWidth_Ripple;
        /// <summary>
        /// mask_Ripple is the last child of Canvas_Ripple, added after the three mask canvases too.
        /// </summary>
        internal Border mask_Ripple;

        // Reactive
        internal Canvas Canvas_Reactive;
        internal Label lblColor_Reactive, LblHue_Reactive, LblSaturation_Reactive, LblBrighness_Reactive, LblLed_Reactive, LblDuration_Reactive;
        /// <summary>
        /// This area mirrors Breathing's layout. This trio reports to ReactiveColorLevel_Checked
        /// and the next trio to ReactiveDoubleColor_Checked.
        /// </summary>
        internal RadioButton RbtnSingle_Reactive, RbtnDouble_Reactive, RbtnRandom_Reactive;
        internal RadioButton RbtnSingleColor_Reactive, RbtnDoubleColor01_Reactive, RbtnDoubleColor02_Reactive;
        internal TextBox TbReactiveHue;
        internal NumericUpDown ucColorH_Reactive, ucColorR_Reactive, ucColorG_Reactive, ucColorB_Reactive, ucColorS_Reactive, ucColorL_Reactive;
        internal ColorPicker ucColorPicker_Reactive;
        internal Button BtnReactiveImglight_r, BtnReactiveImglight_g, BtnReactiveImglight_b;
        internal Image imgSlider_saturation_Reactive, imgSlider_Brighness_Reactive, img_Brighness_Reactive, img_Dir_Reactive;
        internal Slider slider_Saturation_Reactive, slider_Brighness_Reactive;
        internal RadioButton RBtnReactiveBrightness_0, RBtnReactiveBrightness_25, RBtnReactiveBrightness_50, RBtnReactiveBrightness_75, RBtnReactiveBrightness_100;
        /// <summary>
        /// The duration trio reports to ReactiveDuration_Checked, apart from the brightness
        /// handler.
        /// </summary>
        internal RadioButton RbtnSpeedShort_DURATION_Reactive, RbtnSpeedMedium_DURATION_Reactive, RbtnSpeedLong_DURATION_Reactive;
        internal Border mask_Reactive;

        // Starry night
        internal Canvas Canvas_StarryNight;
        internal Label LblColor_StarryNight, LblSky_StarryNight, LblStars_StarryNight, LblSaturation_StarryNight, LblBrighness_StarryNight, LblLed_StarryNight, LblSpeed_StarryNight;
        /// <summary>
        /// The sky pair, the stars trio and the four color-slot buttons on the next lines each
        /// report to their own handler: StarryNightSky_ColorLevel_Checked,
        /// StarryNightStars_ColorLevel_Checked and StarsStarryNightDoubleColor_Checked.
        /// </summary>
        internal RadioButton RbtnSingle_SkyStarryNight, RbtnOff_SkyStarryNight;
        internal RadioButton RbtnSingle_StarsStarryNight, RbtnDouble_StarsStarryNight, RbtnRandom_StarStarryNight;
        internal RadioButton RbtnSingleColor_StarsStarryNight_Sky, RbtnSingleColor_StarsStarryNight_Stars, RbtnDoubleColor01_StarsStarryNight, RbtnDoubleColor02_StarsStarryNight;
        internal TextBox TbStarryNightHue;
        internal NumericUpDown ucColorH_StarryNight, ucColorR_StarryNight, ucColorG_StarryNight, ucColorB_StarryNight, ucColorS_StarryNight, ucColorL_StarryNight;
        internal ColorPicker ucColorPicker_StarryNight;
        internal Button BtnStarryNightImglight_r, BtnStarryNightImglight_g, BtnStarryNightImglight_b;
        internal Image imgSlider_saturation_StarryNight, imgSlider_Brighness_StarryNight, img_StarryNight_Breathing, img_Dir_StarryNight;
        internal Slider slider_Saturation_StarryNight, slider_Brighness_StarryNight;
        internal RadioButton RBtnStarryNightBrightness_0, RBtnStarryNightBrightness_25, RBtnStarryNightBrightness_50, RBtnStarryNightBrightness_75, RBtnStarryNightBrightness_100;
        /// <summary>
        /// The speed trio is wired with direct Checked and Unchecked subscriptions instead of
        /// HookToggle. Both routes attach the same handler to both events, so
        /// StarryNightSpeed_Checked is entered on both transitions.
        /// </summary>
        internal RadioButton RbtnSpeedShort_DURATION_StarryNight, RbtnSpeedMedium_DURATION_StarryNight, RbtnSpeedLong_DURATION_StarryNight;
        internal Border mask_StarryNight;

        // Quicksand
        internal Canvas Canvas_Quicksand;
        internal Label LblColor_Quicksand, LblSaturation_Quicksand, LblBrighness_Quicksand, LblDirection_Quicksand, LblLed_Quicksand, LblSpeed_Quicksand;
        internal RadioButton RbtnSingle_Quicksand, RbtnRandom_Quicksand;
        internal TextBox TbQuicksandHue;
        internal NumericUpDown ucColorH_Quicksand, ucColorR_Quicksand, ucColorG_Quicksand, ucColorB_Quicksand, ucColorS_Quicksand, ucColorL_Quicksand;
        internal ColorPicker ucColorPicker_Quicksand;
        internal Button BtnQuicksandImglight_r, BtnQuicksandImglight_g, BtnQuicksandImglight_b;
        /// <summary>
        /// The six color buttons subscribe only Checked, to the same QuicksandColorLevel_Checked
        /// used by RbtnSingle_Quicksand and RbtnRandom_Quicksand. Clearing one of the six never
        /// enters the handler.
        /// </summary>
        internal RadioButton RbtnQuicksand_Color1, RbtnQuicksand_Color2, RbtnQuicksand_Color3, RbtnQuicksand_Color4, RbtnQuicksand_Color5, RbtnQuicksand_Color6;
        internal Image imgSlider_saturation_Quicksand, imgSlider_Brighness_Quicksand, img_Ripple_Quicksand, img_Dir_Quicksand;
        internal Slider slider_Saturation_Quicksand, slider_Brighness_Quicksand;
        /// <summary>
        /// Only two direction buttons, both reporting to QuicksandDiraction_Checked.
        /// </summary>
        internal RadioButton RbtnDiractionUp_Quicksand, RbtnDiractionDown_Quicksand;
        internal RadioButton RBtnQuicksandBrightness_0, RBtnQuicksandBrightness_25, RBtnQuicksandBrightness_50, RBtnQuicksandBrightness_75, RBtnQuicksandBrightness_100;
        internal RadioButton RbtnSpeedSlow_Quicksand, RbtnSpeedMedium_Quicksand, RbtnSpeedFast_Quicksand;
        internal Border mask_Quicksand;

        // Current
        internal Canvas Canvas_Current;
        internal Label LblColor_Current, LblSky_Current, LblStars_Current, LblSaturation_Current, LblBrighness_Current, LblLed_Current, LblSpeed_Current;
        /// <summary>
        /// Current uses the same sky, stars and color-slot field set as StarryNight and RainDrop,
        /// with the handler names changed to match.
        /// </summary>
        internal RadioButton RbtnSingle_SkyCurrent, RbtnOff_SkyCurrent;
        internal RadioButton RbtnSingle_StarsCurrent, RbtnDouble_StarsCurrent, RbtnRandom_StarCurrent;
        internal RadioButton RbtnSingleColor_StarsCurrent_Sky, RbtnSingleColor_StarsCurrent_Stars, RbtnDoubleColor01_StarsCurrent, RbtnDoubleColor02_StarsCurrent;
        internal TextBox TbCurrentHue;
        internal NumericUpDown ucColorH_Current, ucColorR_Current, ucColorG_Current, ucColorB_Current, ucColorS_Current, ucColorL_Current;
        internal ColorPicker ucColorPicker_Current;
        internal Button BtnCurrentImglight_r, BtnCurrentImglight_g, BtnCurrentImglight_b;
        internal Image imgSlider_saturation_Current, imgSlider_Brighness_Current, img_Current, img_Dir_Current;
        internal Slider slider_Saturation_Current, slider_Brighness_Current;
        internal RadioButton RBtnCurrentBrightness_0, RBtnCurrentBrightness_25, RBtnCurrentBrightness_50, RBtnCurrentBrightness_75, RBtnCurrentBrightness_100;
        /// <summary>
        /// The duration-named trio reports to CurrentSpeed_Checked.
        /// </summary>
        internal RadioButton RbtnSpeedShort_DURATION_Current, RbtnSpeedMedium_DURATION_Current, RbtnSpeedLong_DURATION_Current;
        internal Border mask_Current;

        // Rain drop
        internal Canvas Canvas_RainDrop;
        internal Label LblColor_RainDrop, LblSky_RainDrop, LblStars_RainDrop, LblSaturation_RainDrop, LblBrighness_RainDrop, LblLed_RainDrop, LblSpeed_RainDrop;
        /// <summary>
        /// The sky pair reports to RainDropSky_ColorLevel_Checked and the stars trio to
        /// RainDropStars_ColorLevel_Checked.
        /// </summary>
        internal RadioButton RbtnSingle_SkyRainDrop, RbtnOff_SkyRainDrop;
        internal RadioButton RbtnSingle_StarsRainDrop, RbtnDouble_StarsRainDrop, RbtnRandom_StarRainDrop;
        internal RadioButton RbtnSingleColor_StarsRainDrop_Sky, RbtnSingleColor_StarsRainDrop_Stars, RbtnDoubleColor01_StarsRainDrop, RbtnDoubleColor02_StarsRainDrop;
        internal TextBox TbRainDropHue;
        internal NumericUpDown ucColorH_RainDrop, ucColorR_RainDrop, ucColorG_RainDrop, ucColorB_RainDrop, ucColorS_RainDrop, ucColorL_RainDrop;
        internal ColorPicker ucColorPicker_RainDrop;
        internal Button BtnRainDropImglight_r, BtnRainDropImglight_g, BtnRainDropImglight_b;
        internal Image imgSlider_saturation_RainDrop, imgSlider_Brighness_RainDrop, img_RainDrop, img_Dir_RainDrop;
        internal Slider slider_Saturation_RainDrop, slider_Brighness_RainDrop;
        internal RadioButton RBtnRainDropBrightness_0, RBtnRainDropBrightness_25, RBtnRainDropBrightness_50, RBtnRainDropBrightness_75, RBtnRainDropBrightness_100;
        /// <summary>
        /// The duration-named trio reports to RainDropSpeed_Checked.
        /// </summary>
        internal RadioButton RbtnSpeedShort_DURATION_RainDrop, RbtnSpeedMedium_DURATION_RainDrop, RbtnSpeedLong_DURATION_RainDrop;
        internal Border mask_RainDrop;

        /// <summary>
        /// Creates an element of type T, names it, appends it to parent.Children and returns it, so
        /// that one call both places the element and hands it back for a field. Every element of
        /// the control except the combo-box items is made here.
        /// </summary>
        private T Add<T>(Panel parent, string name) where T : FrameworkElement, new()
        {
            // The new() constraint is what allows the parameterless construction. The
            // FrameworkElement constraint is what makes Name available on the next line.
            T element = new T();
            // Only the Name property is set. Nothing here registers the element in a name scope.
            element.Name = name;
            // Children.Add appends, so the sequence of Add calls is the child sequence. A Canvas
            // draws later children over earlier ones when ZIndex values are equal. With no
            // Canvas.Left or Top set, it places the child at its top-left corner. A fresh instance
            // is passed each time, so the element never already has a parent.
            parent.Children.Add(element);
            // Returning the element lets a caller assign the field and attach handlers straight
            // after placement, before any other element is added.
            return element;
        }

        /// <summary>
        /// A ComboBox is an ItemsControl, not a Panel, so Add&lt;T&gt; cannot be used for it. Its
        /// entries go into Items instead of Children.
        /// </summary>
        private ComboBoxItem AddItem(ComboBox parent, string name)
        {
            // A ComboBoxItem placed in Items acts as its own container, so the box does not wrap
            // it in a generated item.
            ComboBoxItem item = new ComboBoxItem();
            item.Name = name;
            // Items.Add appends, so the n-th AddItem call on one box gives index n−1. For example,
            // the fifth call, for cbColorPattern04_Ripple, lands at index 4.
            parent.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Attaches one handler to both Checked and Unchecked of any ToggleButton, covering both
        /// CheckBox and RadioButton. When a radio choice moves from one button to another, the
        /// handler is entered twice: once with the cleared button as sender and once with the newly
        /// set one. It must read IsChecked to tell the two calls apart.
        /// </summary>
        private static void HookToggle(ToggleButton button, RoutedEventHandler handler)
        {
            // Checked also fires when IsChecked is set to true in code, not only on a click.
            button.Checked += handler;
            button.Unchecked += handler;
        }

        /// <summary>
        /// Wires a slider's left-button press, left-button release and value changes in one call.
        /// The press and release handlers can bracket a drag, and ValueChanged reports each step in
        /// between.
        /// </summary>
        private static void HookSlider(Slider slider, MouseButtonEventHandler down, MouseButtonEventHandler up, RoutedPropertyChangedEventHandler<double> changed)
        {
            // Preview events tunnel, so press and release reach these handlers before the slider's
            // thumb or track handles them and marks them handled.
            slider.PreviewMouseLeftButtonDown += down;
            slider.PreviewMouseLeftButtonUp += up;
            // ValueChanged passes OldValue and NewValue. It also fires when Value is set in code,
            // not only during a drag.
            slider.ValueChanged += changed;
        }

        /// <summary>
        /// Must run before any other member reads the fields, since they stay null until their
        /// Build method assigns them. The style dictionary is merged first, and MainCanvas becomes
        /// Content before any Build call, so every element joins a tree that already carries those
        /// resources. The Build calls run in a fixed order, and each section canvas joins
        /// MainCanvas in that order, so later sections draw over earlier ones when ZIndex values
        /// are equal. btnBack and btnSave come last and sit above all sections. A second call would
        /// build a new tree and merge the dictionary again.
        /// </summary>
        private void InitializeComponent()
        {
            Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new System.Uri("/IxdaDex;component/src/Styles.xaml", System.UriKind.Relative) });
            MainCanvas = new Canvas();
            MainCanvas.Name = "MainCanvas";
            Content = MainCanvas;

            BuildGeneralLayout();
            BuildStaticLayout();
            BuildBreathingLayout();
            BuildColorCycleLayout();
            BuildWaveLayout();
            BuildRippleLayout();
            BuildReactiveLayout();
            BuildStarryNightLayout();
            BuildQuicksandLayout();
            BuildCurrentLayout();
            BuildRainDropLayout();

            btnBack = Add<Button>(MainCanvas, "btnBack");
            btnBack.Click += OnClick;
            btnSave = Add<Button>(MainCanvas, "btnSave");
            btnSave.Click += OnClick;
        }

        /// <summary>
        /// Places the shared top-level elements directly on MainCanvas, before any section canvas
        /// exists. Those section canvases therefore draw over these elements wherever they overlap,
        /// unless ZIndex says otherwise.
        /// </summary>
        private void BuildGeneralLayout()
        {
            // The six images are created in a fixed sequence that also sets their drawing order:
            // each one draws over the ones before it.
            Imgline_02 = Add<Image>(MainCanvas, "Imgline_02");
            imgClaymore100p = Add<Image>(MainCanvas, "imgClaymore100p");
            imgClaymore80p = Add<Image>(MainCanvas, "imgClaymore80p");
            imgClaymore100p_105 = Add<Image>(MainCanvas, "imgClaymore100p_105");
            imgBribetorKB_small = Add<Image>(MainCanvas, "imgBribetorKB_small");
            imgBribetorKB100p_105 = Add<Image>(MainCanvas, "imgBribetorKB100p_105");
            lblCustomEffectSettings = Add<Label>(MainCanvas, "lblCustomEffectSettings");
            lblGamingPresets = Add<Label>(MainCanvas, "lblGamingPresets");

            // Each check box is hooked right after creation. Every one of the six sends both ticks
            // and unticks to OnCheck.
            ckAll = Add<CheckBox>(MainCanvas, "ckAll");
            HookToggle(ckAll, OnCheck);
            ckWASD = Add<CheckBox>(MainCanvas, "ckWASD");
            HookToggle(ckWASD, OnCheck);
            ckQWER = Add<CheckBox>(MainCanvas, "ckQWER");
            HookToggle(ckQWER, OnCheck);
            ckNumbers = Add<CheckBox>(MainCanvas, "ckNumbers");
            HookToggle(ckNumbers, OnCheck);
            ckFnKeys = Add<CheckBox>(MainCanvas, "ckFnKeys");
            HookToggle(ckFnKeys, OnCheck);
            ckArrowKeys = Add<CheckBox>(MainCanvas, "ckArrowKeys");
            HookToggle(ckArrowKeys, OnCheck);

            // lblEffect and the Add and Delete buttons come after the check boxes and before the
            // two lists, which fixes their relative drawing order.
            lblEffect = Add<Label>(MainCanvas, "lblEffect");
            btnAdd = Add<Button>(MainCanvas, "btnAdd");
            // btnAdd and btnDelete join the shared OnClick, the same handler as btnBack and
            // btnSave.
            btnAdd.Click += OnClick;
            btnDelete = Add<Button>(MainCanvas, "btnDelete");
            btnDelete.Click += OnClick;
            // The list gets one ListViewItem per entry of EFFECT, in enumeration order, so item
            // index i shows EFFECT's i-th entry. An empty EFFECT leaves the list empty.
            lvAddEffect = Add<ListView>(MainCanvas, "lvAddEffect");
            // The explicit string loop variable casts each element. An entry that is not a string
            // throws InvalidCastException during the build.
            foreach (string strEffect in EFFECT)
                lvAddEffect.Items.Add(new ListViewItem { Content = strEffect });
            // The subscription comes after the fill, so filling the list can never enter
            // OnSelectionChanged.
            lvAddEffect.SelectionChanged += OnSelectionChanged;
            // lvEffect starts empty and shares OnSelectionChanged with lvAddEffect.
            lvEffect = Add<ListView>(MainCanvas, "lvEffect");
            lvEffect.SelectionChanged += OnSelectionChanged;
        }

        /// <summary>
        /// Builds the Static area: a brightness group, saturation and brightness sliders, separate
        /// inputs, a color picker and r/g/b buttons, all inside Canvas_Static. It is the first
        /// section added to MainCanvas, so every later section draws over it when ZIndex values are
        /// equal.
        /// </summary>
        private void BuildStaticLayout()
        {
            // Canvas_Static is a child of MainCanvas, added after all of the general elements.
            Canvas_Static = Add<Canvas>(MainCanvas, "Canvas_Static");
            lblColor_Static = Add<Label>(Canvas_Static, "lblColor_Static");
            LblLed_Static = Add<Label>(Canvas_Static, "LblLed_Static");
            img_Brighness_Static = Add<Image>(Canvas_Static, "img_Brighness_Static");

            // The five brightness buttons share StaticBrightness_Checked for both transitions.
            // Moving from the 25 button to the 75 button enters the handler twice.
            RBtnStaticBrightness_0 = Add<RadioButton>(Canvas_Static, "RBtnStaticBrightness_0");
            HookToggle(RBtnStaticBrightness_0, StaticBrightness_Checked);
            RBtnStaticBrightness_25 = Add<RadioButton>(Canvas_Static, "RBtnStaticBrightness_25");
            HookToggle(RBtnStaticBrightness_25, StaticBrightness_Checked);
            RBtnStaticBrightness_50 = Add<RadioButton>(Canvas_Static, "RBtnStaticBrightness_50");
            HookToggle(RBtnStaticBrightness_50, StaticBrightness_Checked);
            RBtnStaticBrightness_75 = Add<RadioButton>(Canvas_Static, "RBtnStaticBrightness_75");
            HookToggle(RBtnStaticBrightness_75, StaticBrightness_Checked);
            RBtnStaticBrightness_100 = Add<RadioButton>(Canvas_Static, "RBtnStaticBrightness_100");
            HookToggle(RBtnStaticBrightness_100, StaticBrightness_Checked);

            LblSaturation_Static = Add<Label>(Canvas_Static, "LblSaturation_Static");
            imgSlider_saturation_Static = Add<Image>(Canvas_Static, "imgSlider_saturation_Static");
            // slider_S is hooked to its press, release and change handlers in one HookSlider call,
            // before slider_B is created.
            slider_S = Add<Slider>(Canvas_Static, "slider_S");
            HookSlider(slider_S, slider_S_PreviewMouseLeftButtonDown, slider_S_PreviewMouseLeftButtonUp, slider_S_ValueChanged);
            LblBrightness_Static = Add<Label>(Canvas_Static, "LblBrightness_Static");
            imgSlider_Brighness_Static = Add<Image>(Canvas_Static, "imgSlider_Brighness_Static");
            // Nothing here sets a Minimum, Maximum or Value on slider_B, so it keeps WPF's default
            // range of 0 to 10 unless a style changes it.
            slider_B = Add<Slider>(Canvas_Static, "slider_B");
            HookSlider(slider_B, slider_B_PreviewMouseLeftButtonDown, slider_B_PreviewMouseLeftButtonUp, slider_B_ValueChanged);

            // TbStaticHue gets no handler here, so edits to it reach other code only if that code
            // reads or subscribes to it.
            TbStaticHue = Add<TextBox>(Canvas_Static, "TbStaticHue");
            // ucColorH_Static, ucColorS_Static and ucColorL_Static sit directly on Canvas_Static,
            // while R, G and B go into the StackPanel below.
            ucColorH_Static = Add<NumericUpDown>(Canvas_Static, "ucColorH_Static");
            LblHue_Static = Add<Label>(Canvas_Static, "LblHue_Static");
            ucColorS_Static = Add<NumericUpDown>(Canvas_Static, "ucColorS_Static");
            ucColorL_Static = Add<NumericUpDown>(Canvas_Static, "ucColorL_Static");
            ucColorPicker_Static = Add<ColorPicker>(Canvas_Static, "ucColorPicker_Static");
            // The panel is added to the canvas before its three children, so the R, G and B inputs
            // are created already inside a placed parent.
            ucColorUpDown_Static = Add<StackPanel>(Canvas_Static, "ucColorUpDown_Static");
            ucColorR_Static = Add<NumericUpDown>(ucColorUpDown_Static, "ucColorR_Static");
            ucColorG_Static = Add<NumericUpDown>(ucColorUpDown_Static, "ucColorG_Static");
            ucColorB_Static = Add<NumericUpDown>(ucColorUpDown_Static, "ucColorB_Static");

            // The three channel buttons are the last elements of Canvas_Static and draw over
            // earlier siblings when ZIndex values are equal.
            BtnStaticImglight_r = Add<Button>(Canvas_Static, "BtnStaticImglight_r");
            BtnStaticImglight_r.Click += rgbButton_Click;
            BtnStaticImglight_g = Add<Button>(Canvas_Static, "BtnStaticImglight_g");
            BtnStaticImglight_g.Click += rgbButton_Click;
            BtnStaticImglight_b = Add<Button>(Canvas_Static, "BtnStaticImglight_b");
            BtnStaticImglight_b.Click += rgbButton_Click;
        }

        /// <summary>
        /// Builds the Breathing area inside Canvas_Breathing: color-mode and color-slot groups,
        /// inputs, r/g/b buttons, saturation and brightness sliders, a brightness group and a
        /// duration group. A Border mask is added last.
        /// </summary>
        private void BuildBreathingLayout()
        {
            // Canvas_Breathing is added to MainCanvas after Canvas_Static, so it draws over
            // Canvas_Static where they overlap.
            Canvas_Breathing = Add<Canvas>(MainCanvas, "Canvas_Breathing");
            lblColor_Breathing = Add<Label>(Canvas_Breathing, "lblColor_Breathing");

            // The first trio, hooked to BreathingColorLevel_Checked.
            RbtnSingle_Breathing = Add<RadioButton>(Canvas_Breathing, "RbtnSingle_Breathing");
            HookToggle(RbtnSingle_Breathing, BreathingColorLevel_Checked);
            RbtnDouble_Breathing = Add<RadioButton>(Canvas_Breathing, "RbtnDouble_Breathing");
            HookToggle(RbtnDouble_Breathing, BreathingColorLevel_Checked);
            RbtnRandom_Breathing = Add<RadioButton>(Canvas_Breathing, "RbtnRandom_Breathing");
            HookToggle(RbtnRandom_Breathing, BreathingColorLevel_Checked);

            // The color-slot trio uses a different handler, BreathingDoubleColor_Checked, so a
            // change here is not reported to the color-mode handler.
            RbtnSingleColor_Breathing = Add<RadioButton>(Canvas_Breathing, "RbtnSingleColor_Breathing");
            HookToggle(RbtnSingleColor_Breathing, BreathingDoubleColor_Checked);
            RbtnDoubleColor01_Breathing = Add<RadioButton>(Canvas_Breathing, "RbtnDoubleColor01_Breathing");
            HookToggle(RbtnDoubleColor01_Breathing, BreathingDoubleColor_Checked);
            RbtnDoubleColor02_Breathing = Add<RadioButton>(Canvas_Breathing, "RbtnDoubleColor02_Breathing");
            HookToggle(RbtnDoubleColor02_Breathing, BreathingDoubleColor_Checked);

            // Unlike Static, all of this area's numeric inputs, R, G and B included, sit directly
            // on the canvas.
            TbBreathingHue = Add<TextBox>(Canvas_Breathing, "TbBreathingHue");
            ucColorH_Breathing = Add<NumericUpDown>(Canvas_Breathing, "ucColorH_Breathing");
            LblHue_Breathing = Add<Label>(Canvas_Breathing, "LblHue_Breathing");
            ucColorPicker_Breathing = Add<ColorPicker>(Canvas_Breathing, "ucColorPicker_Breathing");
            ucColorR_Breathing = Add<NumericUpDown>(Canvas_Breathing, "ucColorR_Breathing");
            ucColorG_Breathing = Add<NumericUpDown>(Canvas_Breathing, "ucColorG_Breathing");
            ucColorB_Breathing = Add<NumericUpDown>(Canvas_Breathing, "ucColorB_Breathing");
            ucColorS_Breathing = Add<NumericUpDown>(Canvas_Breathing, "ucColorS_Breathing");
            ucColorL_Breathing = Add<NumericUpDown>(Canvas_Breathing, "ucColorL_Breathing");

            // The r/g/b buttons join the shared rgbButton_Click used by every area's channel
            // buttons.
            BtnBreathingImglight_r = Add<Button>(Canvas_Breathing, "BtnBreathingImglight_r");
            BtnBreathingImglight_r.Click += rgbButton_Click;
            BtnBreathingImglight_g = Add<Button>(Canvas_Breathing, "BtnBreathingImglight_g");
            BtnBreathingImglight_g.Click += rgbButton_Click;
            BtnBreathingImglight_b = Add<Button>(Canvas_Breathing, "BtnBreathingImglight_b");
            BtnBreathingImglight_b.Click += rgbButton_Click;

            LblSaturation_Breathing = Add<Label>(Canvas_Breathing, "LblSaturation_Breathing");
            imgSlider_saturation_Breathing = Add<Image>(Canvas_Breathing, "imgSlider_saturation_Breathing");
            // This saturation slider uses its own Breathing-suffixed handlers, not those of
            // slider_S.
            slider_Saturation_Breathing = Add<Slider>(Canvas_Breathing, "slider_Saturation_Breathing");
            HookSlider(slider_Saturation_Breathing, slider_S_PreviewMouseLeftButtonDown_Breathing, slider_S_PreviewMouseLeftButtonUp_Breathing, slider_Saturation_Breathing_ValueChanged);
            LblBrighness_Breathing = Add<Label>(Canvas_Breathing, "LblBrighness_Breathing");
            imgSlider_Brighness_Breathing = Add<Image>(Canvas_Breathing, "imgSlider_Brighness_Breathing");
            slider_Brighness_Breathing = Add<Slider>(Canvas_Breathing, "slider_Brighness_Breathing");
            HookSlider(slider_Brighness_Breathing, slider_B_PreviewMouseLeftButtonDown_Breathing, slider_B_PreviewMouseLeftButtonUp_Breathing, slider_Brighness_Breathing_ValueChanged);

            LblLed_Breathing = Add<Label>(Canvas_Breathing, "LblLed_Breathing");
            img_Brighness_Breathing = Add<Image>(Canvas_Breathing, "img_Brighness_Breathing");
            // The five brightness buttons feed BreathingBrightness_Checked.
            RBtnBreathingBrightness_0 = Add<RadioButton>(Canvas_Breathing, "RBtnBreathingBrightness_0");
            HookToggle(RBtnBreathingBrightness_0, BreathingBrightness_Checked);
            RBtnBreathingBrightness_25 = Add<RadioButton>(Canvas_Breathing, "RBtnBreathingBrightness_25");
            HookToggle(RBtnBreathingBrightness_25, BreathingBrightness_Checked);
            RBtnBreathingBrightness_50 = Add<RadioButton>(Canvas_Breathing, "RBtnBreathingBrightness_50");
            HookToggle(RBtnBreathingBrightness_50, BreathingBrightness_Checked);
            RBtnBreathingBrightness_75 = Add<RadioButton>(Canvas_Breathing, "RBtnBreathingBrightness_75");
            HookToggle(RBtnBreathingBrightness_75, BreathingBrightness_Checked);
            RBtnBreathingBrightness_100 = Add<RadioButton>(Canvas_Breathing, "RBtnBreathingBrightness_100");
            HookToggle(RBtnBreathingBrightness_100, BreathingBrightness_Checked);

            LblDuration_Breathing = Add<Label>(Canvas_Breathing, "LblDuration_Breathing");
            img_Dir_Breathing_ = Add<Image>(Canvas_Breathing, "img_Dir_Breathing_");
            // The three duration buttons feed BreathingDuration_Checked.
            RbtnSpeedShort_DURATION_Breathing = Add<RadioButton>(Canvas_Breathing, "RbtnSpeedShort_DURATION_Breathing");
            HookToggle(RbtnSpeedShort_DURATION_Breathing, BreathingDuration_Checked);
            RbtnSpeedMedium_DURATION_Breathing = Add<RadioButton>(Canvas_Breathing, "RbtnSpeedMedium_DURATION_Breathing");
            HookToggle(RbtnSpeedMedium_DURATION_Breathing, BreathingDuration_Checked);
            RbtnSpeedLong_DURATION_Breathing = Add<RadioButton>(Canvas_Breathing, "RbtnSpeedLong_DURATION_Breathing");
            HookToggle(RbtnSpeedLong_DURATION_Breathing, BreathingDuration_Checked);

            // A Border takes mouse input only where it paints something. Until a Background or
            // BorderBrush is given, this mask neither shows nor blocks clicks on the elements
            // beneath it.
            mask_Breathing = Add<Border>(Canvas_Breathing, "mask_Breathing");
        }

        /// <summary>
        /// Builds the ColorCycle area: a color picker, R/G/B inputs in a StackPanel, an image, and
        /// two radio groups that share one handler. It is the only section besides Static that ends
        /// without a Border mask.
        /// </summary>
        private void BuildColorCycleLayout()
        {
            Canvas_ColorCycle = Add<Canvas>(MainCanvas, "Canvas_ColorCycle");
            // The picker and the StackPanel are added before imgColorCycle, so that image draws
            // over both when ZIndex values are equal.
            ucColorPicker_ColorCycle = Add<ColorPicker>(Canvas_ColorCycle, "ucColorPicker_ColorCycle");
            ucColorUpDown_ColorCycle = Add<StackPanel>(Canvas_ColorCycle, "ucColorUpDown_ColorCycle");
            // The inputs are added to ucColorUpDown_ColorCycle, not to the section canvas, so they
            // are laid out by the StackPanel.
            ucColorR_ColorCycle = Add<NumericUpDown>(ucColorUpDown_ColorCycle, "ucColorR_ColorCycle");
            ucColorG_ColorCycle = Add<NumericUpDown>(ucColorUpDown_ColorCycle, "ucColorG_ColorCycle");
            ucColorB_ColorCycle = Add<NumericUpDown>(ucColorUpDown_ColorCycle, "ucColorB_ColorCycle");
            imgColorCycle = Add<Image>(Canvas_ColorCycle, "imgColorCycle");

            LblLed_ColorCycle = Add<Label>(Canvas_ColorCycle, "LblLed_ColorCycle");
            img_Brighness_ColorCycle = Add<Image>(Canvas_ColorCycle, "img_Brighness_ColorCycle");
            // Brightness buttons go to OnCheck_RadioButton_ColorCycle. The speed buttons below use
            // the same handler, eight buttons in all.
            RBtnColorCycleBrightness_0 = Add<RadioButton>(Canvas_ColorCycle, "RBtnColorCycleBrightness_0");
            HookToggle(RBtnColorCycleBrightness_0, OnCheck_RadioButton_ColorCycle);
            RBtnColorCycleBrightness_25 = Add<RadioButton>(Canvas_ColorCycle, "RBtnColorCycleBrightness_25");
            HookToggle(RBtnColorCycleBrightness_25, OnCheck_RadioButton_ColorCycle);
            RBtnColorCycleBrightness_50 = Add<RadioButton>(Canvas_ColorCycle, "RBtnColorCycleBrightness_50");
            HookToggle(RBtnColorCycleBrightness_50, OnCheck_RadioButton_ColorCycle);
            RBtnColorCycleBrightness_75 = Add<RadioButton>(Canvas_ColorCycle, "RBtnColorCycleBrightness_75");
            HookToggle(RBtnColorCycleBrightness_75, OnCheck_RadioButton_ColorCycle);
            RBtnColorCycleBrightness_100 = Add<RadioButton>(Canvas_ColorCycle, "RBtnColorCycleBrightness_100");
            HookToggle(RBtnColorCycleBrightness_100, OnCheck_RadioButton_ColorCycle);

            lblSpeed_ColorCycle = Add<Label>(Canvas_ColorCycle, "lblSpeed_ColorCycle");
            img_Dir_ColorCycle = Add<Image>(Canvas_ColorCycle, "img_Dir_ColorCycle");
            // The speed trio feeds the same handler as the brightness group, and each change
            // enters it twice: once for the cleared button and once for the newly set one.
            rbSpeed_Slow_ColorCycle = Add<RadioButton>(Canvas_ColorCycle, "rbSpeed_Slow_ColorCycle");
            HookToggle(rbSpeed_Slow_ColorCycle, OnCheck_RadioButton_ColorCycle);
            rbSpeed_Normal_ColorCycle = Add<RadioButton>(Canvas_ColorCycle, "rbSpeed_Normal_ColorCycle");
            HookToggle(rbSpeed_Normal_ColorCycle, OnCheck_RadioButton_ColorCycle);
            rbSpeed_Fast_ColorCycle = Add<RadioButton>(Canvas_ColorCycle, "rbSpeed_Fast_ColorCycle");
            HookToggle(rbSpeed_Fast_ColorCycle, OnCheck_RadioButton_ColorCycle);
        }

        /// <summary>
        /// Builds the Wave area: a color-mode pair, a pattern combo box with its five items, a
        /// pattern canvas that takes mouse input, inputs, r/g/b buttons, two sliders, and
        /// direction, brightness, speed and width groups. Add and Del buttons and a Border mask
        /// follow.
        /// </summary>
        private void BuildWaveLayout()
        {
            Canvas_Wave = Add<Canvas>(MainCanvas, "Canvas_Wave");
            LblColor_Wave = Add<Label>(Canvas_Wave, "LblColor_Wave");
            // The color-mode pair reports to WaveColorLevel_Checked.
            RbtnSingle_Wave = Add<RadioButton>(Canvas_Wave, "RbtnSingle_Wave");
            HookToggle(RbtnSingle_Wave, WaveColorLevel_Checked);
            RbtnRandom_Wave = Add<RadioButton>(Canvas_Wave, "RbtnRandom_Wave");
            HookToggle(RbtnRandom_Wave, WaveColorLevel_Checked);

            LblPattern_Wave = Add<Label>(Canvas_Wave, "LblPattern_Wave");
            // The SelectionChanged handler is shared with cbColorPattern_Ripple. It is attached
            // before the items are added.
            cbColorPattern_Wave = Add<ComboBox>(Canvas_Wave, "cbColorPattern_Wave");
            cbColorPattern_Wave.SelectionChanged += ColorPattern_OnSelectionChanged;
            // The five items go in at indexes 0 to 4, in the order written.
            cbColorPattern00_Wave = AddItem(cbColorPattern_Wave, "cbColorPattern00_Wave");
            cbColorPattern01_Wave = AddItem(cbColorPattern_Wave, "cbColorPattern01_Wave");
            cbColorPattern02_Wave = AddItem(cbColorPattern_Wave, "cbColorPattern02_Wave");
            cbColorPattern03_Wave = AddItem(cbColorPattern_Wave, "cbColorPattern03_Wave");
            cbColorPattern04_Wave = AddItem(cbColorPattern_Wave, "cbColorPattern04_Wave");
            // RectWaveComboboxitem and ImgWaveComboboxitem are added after the combo box, so they
            // draw over it where they overlap.
            RectWaveComboboxitem = Add<Rectangle>(Canvas_Wave, "RectWaveComboboxitem");
            ImgWaveComboboxitem = Add<Image>(Canvas_Wave, "ImgWaveComboboxitem");
            // sliderColorBar_Wave gets no handler here, unlike the saturation and brightness
            // sliders of this area.
            sliderColorBar_Wave = Add<Slider>(Canvas_Wave, "sliderColorBar_Wave");
            PatternWaveCanvas = Add<Canvas>(Canvas_Wave, "PatternWaveCanvas");
            // Both pattern canvases share canvas_MouseMove and canvas_MouseDown. PreviewMouseDown
            // fires for any mouse button, not only the left one.
            PatternWaveCanvas.PreviewMouseMove += canvas_MouseMove;
            // Tunneling means these handlers see presses on any child of PatternWaveCanvas before
            // that child handles them.
            PatternWaveCanvas.PreviewMouseDown += canvas_MouseDown;

            // The hue text box and the numeric inputs get no handlers here.
            TbWaveHue = Add<TextBox>(Canvas_Wave, "TbWaveHue");
            ucColorH_Wave = Add<NumericUpDown>(Canvas_Wave, "ucColorH_Wave");
            LblHue_Wave = Add<Label>(Canvas_Wave, "LblHue_Wave");
            ucColorPicker_Wave = Add<ColorPicker>(Canvas_Wave, "ucColorPicker_Wave");
            ucColorR_Wave = Add<NumericUpDown>(Canvas_Wave, "ucColorR_Wave");
            ucColorG_Wave = Add<NumericUpDown>(Canvas_Wave, "ucColorG_Wave");
            ucColorB_Wave = Add<NumericUpDown>(Canvas_Wave, "ucColorB_Wave");
            ucColorS_Wave = Add<NumericUpDown>(Canvas_Wave, "ucColorS_Wave");
            ucColorL_Wave = Add<NumericUpDown>(Canvas_Wave, "ucColorL_Wave");
            // imgLightingColorMask_Wave is added after the picker and the numeric inputs, so it
            // draws over them wherever they overlap.
            imgLightingColorMask_Wave = Add<Image>(Canvas_Wave, "imgLightingColorMask_Wave");

            // The channel buttons report to the shared rgbButton_Click.
            BtnWaveImglight_r = Add<Button>(Canvas_Wave, "BtnWaveImglight_r");
            BtnWaveImglight_r.Click += rgbButton_Click;
            BtnWaveImglight_g = Add<Button>(Canvas_Wave, "BtnWaveImglight_g");
            BtnWaveImglight_g.Click += rgbButton_Click;
            BtnWaveImglight_b = Add<Button>(Canvas_Wave, "BtnWaveImglight_b");
            BtnWaveImglight_b.Click += rgbButton_Click;

            lblSaturation_Wave = Add<Label>(Canvas_Wave, "lblSaturation_Wave");
            imgSlider_saturation_Wave = Add<Image>(Canvas_Wave, "imgSlider_saturation_Wave");
            slider_Saturation_Wave = Add<Slider>(Canvas_Wave, "slider_Saturation_Wave");
            // The saturation slider's press, release and change go to Wave-suffixed handlers.
            HookSlider(slider_Saturation_Wave, slider_S_PreviewMouseLeftButtonDown_Wave, slider_S_PreviewMouseLeftButtonUp_Wave, slider_Saturation_Wave_ValueChanged);
            lblBrightness_Wave = Add<Label>(Canvas_Wave, "lblBrightness_Wave");
            imgSlider_Brighness_Wave = Add<Image>(Canvas_Wave, "imgSlider_Brighness_Wave");
            slider_Brighness_Wave = Add<Slider>(Canvas_Wave, "slider_Brighness_Wave");
            HookSlider(slider_Brighness_Wave, slider_B_PreviewMouseLeftButtonDown_Wave, slider_B_PreviewMouseLeftButtonUp_Wave, slider_Brighness_Wave_ValueChanged);

            lblDirection_Wave = Add<Label>(Canvas_Wave, "lblDirection_Wave");
            // Nine direction buttons are built here, all feeding WaveDiraction_Checked, so each
            // move of the choice enters it twice.
            RbtnDiractionUp_Wave = Add<RadioButton>(Canvas_Wave, "RbtnDiractionUp_Wave");
            HookToggle(RbtnDiractionUp_Wave, WaveDiraction_Checked);
            RbtnDiractionDown_Wave = Add<RadioButton>(Canvas_Wave, "RbtnDiractionDown_Wave");
            HookToggle(RbtnDiractionDown_Wave, WaveDiraction_Checked);
            RbtnDiractionRight_Wave = Add<RadioButton>(Canvas_Wave, "RbtnDiractionRight_Wave");
            HookToggle(RbtnDiractionRight_Wave, WaveDiraction_Checked);
            RbtnDiractionLeft_Wave = Add<RadioButton>(Canvas_Wave, "RbtnDiractionLeft_Wave");
            HookToggle(RbtnDiractionLeft_Wave, WaveDiraction_Checked);
            RbtnDiractionSplit_Wave = Add<RadioButton>(Canvas_Wave, "RbtnDiractionSplit_Wave");
            HookToggle(RbtnDiractionSplit_Wave, WaveDiraction_Checked);
            RbtnDiractionDl_Wave = Add<RadioButton>(Canvas_Wave, "RbtnDiractionDl_Wave");
            HookToggle(RbtnDiractionDl_Wave, WaveDiraction_Checked);
            RbtnDiractionDr_Wave = Add<RadioButton>(Canvas_Wave, "RbtnDiractionDr_Wave");
            HookToggle(RbtnDiractionDr_Wave, WaveDiraction_Checked);
            RbtnDiractionUr_Wave = Add<RadioButton>(Canvas_Wave, "RbtnDiractionUr_Wave");
            HookToggle(RbtnDiractionUr_Wave, WaveDiraction_Checked);
            RbtnDiractionUl_Wave = Add<RadioButton>(Canvas_Wave, "RbtnDiractionUl_Wave");
            HookToggle(RbtnDiractionUl_Wave, WaveDiraction_Checked);

            lblLed_Wave = Add<Label>(Canvas_Wave, "lblLed_Wave");
            img_Wave_Breathing = Add<Image>(Canvas_Wave, "img_Wave_Breathing");
            // The five brightness buttons feed WaveBrightness_Checked.
            RBtnWaveBrightness_0 = Add<RadioButton>(Canvas_Wave, "RBtnWaveBrightness_0");
            HookToggle(RBtnWaveBrightness_0, WaveBrightness_Checked);
            RBtnWaveBrightness_25 = Add<RadioButton>(Canvas_Wave, "RBtnWaveBrightness_25");
            HookToggle(RBtnWaveBrightness_25, WaveBrightness_Checked);
            RBtnWaveBrightness_50 = Add<RadioButton>(Canvas_Wave, "RBtnWaveBrightness_50");
            HookToggle(RBtnWaveBrightness_50, WaveBrightness_Checked);
            RBtnWaveBrightness_75 = Add<RadioButton>(Canvas_Wave, "RBtnWaveBrightness_75");
            HookToggle(RBtnWaveBrightness_75, WaveBrightness_Checked);
            RBtnWaveBrightness_100 = Add<RadioButton>(Canvas_Wave, "RBtnWaveBrightness_100");
            HookToggle(RBtnWaveBrightness_100, WaveBrightness_Checked);

            lblSpeed_Wave = Add<Label>(Canvas_Wave, "lblSpeed_Wave");
            img_Dir_Wave = Add<Image>(Canvas_Wave, "img_Dir_Wave");
            // The three speed buttons feed WaveSpeed_Checked.
            RbtnSpeedSlow_Wave = Add<RadioButton>(Canvas_Wave, "RbtnSpeedSlow_Wave");
            HookToggle(RbtnSpeedSlow_Wave, WaveSpeed_Checked);
            RbtnSpeedMedium_Wave = Add<RadioButton>(Canvas_Wave, "RbtnSpeedMedium_Wave");
            HookToggle(RbtnSpeedMedium_Wave, WaveSpeed_Checked);
            RbtnSpeedFast_Wave = Add<RadioButton>(Canvas_Wave, "RbtnSpeedFast_Wave");
            HookToggle(RbtnSpeedFast_Wave, WaveSpeed_Checked);

            lblWidth_Wave = Add<Label>(Canvas_Wave, "lblWidth_Wave");
            img_Dir_Width = Add<Image>(Canvas_Wave, "img_Dir_Width");
            // The three width buttons feed WaveWidth_Checked. The last one is named
            // RbtnWidthWidth_Wave.
            RbtnWidthNarrow_Wave = Add<RadioButton>(Canvas_Wave, "RbtnWidthNarrow_Wave");
            HookToggle(RbtnWidthNarrow_Wave, WaveWidth_Checked);
            RbtnWidthMedium_Wave = Add<RadioButton>(Canvas_Wave, "RbtnWidthMedium_Wave");
            HookToggle(RbtnWidthMedium_Wave, WaveWidth_Checked);
            RbtnWidthWidth_Wave = Add<RadioButton>(Canvas_Wave, "RbtnWidthWidth_Wave");
            HookToggle(RbtnWidthWidth_Wave, WaveWidth_Checked);

            // BtnAdd_Wave and BtnDel_Wave share OnClick with the general buttons.
            BtnAdd_Wave = Add<Button>(Canvas_Wave, "BtnAdd_Wave");
            BtnAdd_Wave.Click += OnClick;
            BtnDel_Wave = Add<Button>(Canvas_Wave, "BtnDel_Wave");
            BtnDel_Wave.Click += OnClick;
            // mask_Wave follows every other element of Canvas_Wave, PatternWaveCanvas included, so
            // it can cover the pattern canvas.
            mask_Wave = Add<Border>(Canvas_Wave, "mask_Wave");
        }

        /// <summary>
        /// Builds the Ripple area with the same groups as Wave except direction. Three extra mask
        /// canvases are each placed right after the element they follow, and a Border mask comes
        /// last.
        /// </summary>
        private void BuildRippleLayout()
        {
            Canvas_Ripple = Add<Canvas>(MainCanvas, "Canvas_Ripple");
            LblColor_Ripple = Add<Label>(Canvas_Ripple, "LblColor_Ripple");
            // The color-mode pair reports to RippleColorLevel_Checked.
            RbtnSingle_Ripple = Add<RadioButton>(Canvas_Ripple, "RbtnSingle_Ripple");
            HookToggle(RbtnSingle_Ripple, RippleColorLevel_Checked);
            RbtnRandom_Ripple = Add<RadioButton>(Canvas_Ripple, "RbtnRandom_Ripple");
            HookToggle(RbtnRandom_Ripple, RippleColorLevel_Checked);

            LblPattern_Ripple = Add<Label>(Canvas_Ripple, "LblPattern_Ripple");
            cbColorPattern_Ripple = Add<ComboBox>(Canvas_Ripple, "cbColorPattern_Ripple");
            // This handler is the same ColorPattern_OnSelectionChanged used by the Wave box, so
            // the sender decides which area's pattern changed.
            cbColorPattern_Ripple.SelectionChanged += ColorPattern_OnSelectionChanged;
            cbColorPattern00_Ripple = AddItem(cbColorPattern_Ripple, "cbColorPattern00_Ripple");
            cbColorPattern01_Ripple = AddItem(cbColorPattern_Ripple, "cbColorPattern01_Ripple");
            cbColorPattern02_Ripple = AddItem(cbColorPattern_Ripple, "cbColorPattern02_Ripple");
            cbColorPattern03_Ripple = AddItem(cbColorPattern_Ripple, "cbColorPattern03_Ripple");
            cbColorPattern04_Ripple = AddItem(cbColorPattern_Ripple, "cbColorPattern04_Ripple");
            RectRippleComboboxitem = Add<Rectangle>(Canvas_Ripple, "RectRippleComboboxitem");
            ImgRippleComboboxitem = Add<Image>(Canvas_Ripple, "ImgRippleComboboxitem");
            // RectCombox_Mask comes after the combo box and its rectangle and image, so it draws
            // over all three when ZIndex values are equal.
            RectCombox_Mask = Add<Canvas>(Canvas_Ripple, "RectCombox_Mask");
            sliderColorBar_Ripple = Add<Slider>(Canvas_Ripple, "sliderColorBar_Ripple");
            // sliderColorBar_Ripple_Mask is added right after sliderColorBar_Ripple, so it draws
            // over that slider when ZIndex values are equal.
            sliderColorBar_Ripple_Mask = Add<Canvas>(Canvas_Ripple, "sliderColorBar_Ripple_Mask");
            PatternRippleCanvas = Add<Canvas>(Canvas_Ripple, "PatternRippleCanvas");
            // PatternRippleCanvas shares the Wave pattern canvas's mouse handlers, so those
            // handlers receive input from both canvases.
            PatternRippleCanvas.PreviewMouseMove += canvas_MouseMove;
            PatternRippleCanvas.PreviewMouseDown += canvas_MouseDown;
            // PatternRippleCanvas_Mask is a later sibling, not a parent. Where it draws over
            // PatternRippleCanvas and is hit-testable, mouse input goes to it, and the handlers
            // above never fire.
            PatternRippleCanvas_Mask = Add<Canvas>(Canvas_Ripple, "PatternRippleCanvas_Mask");

            // The hue text box and numeric inputs carry no handlers.
            TbRippleHue = Add<TextBox>(Canvas_Ripple, "TbRippleHue");
            ucColorH_Ripple = Add<NumericUpDown>(Canvas_Ripple, "ucColorH_Ripple");
            LblHue_Ripple = Add<Label>(Canvas_Ripple, "LblHue_Ripple");
            ucColorPicker_Ripple = Add<ColorPicker>(Canvas_Ripple, "ucColorPicker_Ripple");
            ucColorR_Ripple = Add<NumericUpDown>(Canvas_Ripple, "ucColorR_Ripple");
            ucColorG_Ripple = Add<NumericUpDown>(Canvas_Ripple, "ucColorG_Ripple");
            ucColorB_Ripple = Add<NumericUpDown>(Canvas_Ripple, "ucColorB_Ripple");
            ucColorS_Ripple = Add<NumericUpDown>(Canvas_Ripple, "ucColorS_Ripple");
            ucColorL_Ripple = Add<NumericUpDown>(Canvas_Ripple, "ucColorL_Ripple");
            // imgLightingColorMask_Ripple follows the numeric inputs and draws over them where
            // they overlap.
            imgLightingColorMask_Ripple = Add<Image>(Canvas_Ripple, "imgLightingColorMask_Ripple");

            // The channel buttons go to the shared rgbButton_Click.
            BtnRippleImglight_r = Add<Button>(Canvas_Ripple, "BtnRippleImglight_r");
            BtnRippleImglight_r.Click += rgbButton_Click;
            BtnRippleImglight_g = Add<Button>(Canvas_Ripple, "BtnRippleImglight_g");
            BtnRippleImglight_g.Click += rgbButton_Click;
            BtnRippleImglight_b = Add<Button>(Canvas_Ripple, "BtnRippleImglight_b");
            BtnRippleImglight_b.Click += rgbButton_Click;

            lblSaturation_Ripple = Add<Label>(Canvas_Ripple, "lblSaturation_Ripple");
            imgSlider_saturation_Ripple = Add<Image>(Canvas_Ripple, "imgSlider_saturation_Ripple");
            slider_Saturation_Ripple = Add<Slider>(Canvas_Ripple, "slider_Saturation_Ripple");
            // The saturation slider uses Ripple-suffixed handlers.
            HookSlider(slider_Saturation_Ripple, slider_S_PreviewMouseLeftButtonDown_Ripple, slider_S_PreviewMouseLeftButtonUp_Ripple, slider_Saturation_Ripple_ValueChanged);
            LblBrightness_Ripple = Add<Label>(Canvas_Ripple, "LblBrightness_Ripple");
            imgSlider_Brighness_Ripple = Add<Image>(Canvas_Ripple, "imgSlider_Brighness_Ripple");
            slider_Brighness_Ripple = Add<Slider>(Canvas_Ripple, "slider_Brighness_Ripple");
            HookSlider(slider_Brighness_Ripple, slider_B_PreviewMouseLeftButtonDown_Ripple, slider_B_PreviewMouseLeftButtonUp_Ripple, slider_Brighness_Ripple_ValueChanged);

            LblLed_Ripple = Add<Label>(Canvas_Ripple, "LblLed_Ripple");
            img_Ripple_Breathing = Add<Image>(Canvas_Ripple, "img_Ripple_Breathing");
            // The five brightness buttons feed RippleBrightness_Checked.
            RBtnRippleBrightness_0 = Add<RadioButton>(Canvas_Ripple, "RBtnRippleBrightness_0");
            HookToggle(RBtnRippleBrightness_0, RippleBrightness_Checked);
            RBtnRippleBrightness_25 = Add<RadioButton>(Canvas_Ripple, "RBtnRippleBrightness_25");
            HookToggle(RBtnRippleBrightness_25, RippleBrightness_Checked);
            RBtnRippleBrightness_50 = Add<RadioButton>(Canvas_Ripple, "RBtnRippleBrightness_50");
            HookToggle(RBtnRippleBrightness_50, RippleBrightness_Checked);
            RBtnRippleBrightness_75 = Add<RadioButton>(Canvas_Ripple, "RBtnRippleBrightness_75");
            HookToggle(RBtnRippleBrightness_75, RippleBrightness_Checked);
            RBtnRippleBrightness_100 = Add<RadioButton>(Canvas_Ripple, "RBtnRippleBrightness_100");
            HookToggle(RBtnRippleBrightness_100, RippleBrightness_Checked);

            lblSpeed_Ripple = Add<Label>(Canvas_Ripple, "lblSpeed_Ripple");
            img_Dir_Ripple = Add<Image>(Canvas_Ripple, "img_Dir_Ripple");
            // The three speed buttons feed RippleSpeed_Checked.
            RbtnSpeedSlow_Ripple = Add<RadioButton>(Canvas_Ripple, "RbtnSpeedSlow_Ripple");
            HookToggle(RbtnSpeedSlow_Ripple, RippleSpeed_Checked);
            RbtnSpeedMedium_Ripple = Add<RadioButton>(Canvas_Ripple, "RbtnSpeedMedium_Ripple");
            HookToggle(RbtnSpeedMedium_Ripple, RippleSpeed_Checked);
            RbtnSpeedFast_Ripple = Add<RadioButton>(Canvas_Ripple, "RbtnSpeedFast_Ripple");
            HookToggle(RbtnSpeedFast_Ripple, RippleSpeed_Checked);

            lblWidth_Ripple = Add<Label>(Canvas_Ripple, "lblWidth_Ripple");
            img_Dir_Width_Ripple = Add<Image>(Canvas_Ripple, "img_Dir_Width_Ripple");
            // The three width buttons feed RippleWidth_Checked.
            RbtnWidthNarrow_Ripple = Add<RadioButton>(Canvas_Ripple, "RbtnWidthNarrow_Ripple");
            HookToggle(RbtnWidthNarrow_Ripple, RippleWidth_Checked);
            RbtnWidthMedium_Ripple = Add<RadioButton>(Canvas_Ripple, "RbtnWidthMedium_Ripple");
            HookToggle(RbtnWidthMedium_Ripple, RippleWidth_Checked);
            RbtnWidthWidth_Ripple = Add<RadioButton>(Canvas_Ripple, "RbtnWidthWidth_Ripple");
            HookToggle(RbtnWidthWidth_Ripple, RippleWidth_Checked);

            // BtnAdd_Ripple and BtnDel_Ripple join the shared OnClick.
            BtnAdd_Ripple = Add<Button>(Canvas_Ripple, "BtnAdd_Ripple");
            BtnAdd_Ripple.Click += OnClick;
            BtnDel_Ripple = Add<Button>(Canvas_Ripple, "BtnDel_Ripple");
            BtnDel_Ripple.Click += OnClick;
            // mask_Ripple is the last Ripple child and draws over the three mask canvases as well.
            mask_Ripple = Add<Border>(Canvas_Ripple, "mask_Ripple");
        }

        /// <summary>
        /// Builds the Reactive area with the same element set and ordering as Breathing, each
        /// handler carrying a Reactive name.
        /// </summary>
        private void BuildReactiveLayout()
        {
            // Canvas_Reactive is the sixth section canvas on MainCanvas.
            Canvas_Reactive = Add<Canvas>(MainCanvas, "Canvas_Reactive");
            lblColor_Reactive = Add<Label>(Canvas_Reactive, "lblColor_Reactive");

            // The color-mode trio feeds ReactiveColorLevel_Checked.
            RbtnSingle_Reactive = Add<RadioButton>(Canvas_Reactive, "RbtnSingle_Reactive");
            HookToggle(RbtnSingle_Reactive, ReactiveColorLevel_Checked);
            RbtnDouble_Reactive = Add<RadioButton>(Canvas_Reactive, "RbtnDouble_Reactive");
            HookToggle(RbtnDouble_Reactive, ReactiveColorLevel_Checked);
            RbtnRandom_Reactive = Add<RadioButton>(Canvas_Reactive, "RbtnRandom_Reactive");
            HookToggle(RbtnRandom_Reactive, ReactiveColorLevel_Checked);

            // The color-slot trio feeds ReactiveDoubleColor_Checked.
            RbtnSingleColor_Reactive = Add<RadioButton>(Canvas_Reactive, "RbtnSingleColor_Reactive");
            HookToggle(RbtnSingleColor_Reactive, ReactiveDoubleColor_Checked);
            RbtnDoubleColor01_Reactive = Add<RadioButton>(Canvas_Reactive, "RbtnDoubleColor01_Reactive");
            HookToggle(RbtnDoubleColor01_Reactive, ReactiveDoubleColor_Checked);
            RbtnDoubleColor02_Reactive = Add<RadioButton>(Canvas_Reactive, "RbtnDoubleColor02_Reactive");
            HookToggle(RbtnDoubleColor02_Reactive, ReactiveDoubleColor_Checked);

            // The text box and numeric inputs sit directly on the canvas, with no handlers.
            TbReactiveHue = Add<TextBox>(Canvas_Reactive, "TbReactiveHue");
            ucColorH_Reactive = Add<NumericUpDown>(Canvas_Reactive, "ucColorH_Reactive");
            LblHue_Reactive = Add<Label>(Canvas_Reactive, "LblHue_Reactive");
            ucColorPicker_Reactive = Add<ColorPicker>(Canvas_Reactive, "ucColorPicker_Reactive");
            ucColorR_Reactive = Add<NumericUpDown>(Canvas_Reactive, "ucColorR_Reactive");
            ucColorG_Reactive = Add<NumericUpDown>(Canvas_Reactive, "ucColorG_Reactive");
            ucColorB_Reactive = Add<NumericUpDown>(Canvas_Reactive, "ucColorB_Reactive");
            ucColorS_Reactive = Add<NumericUpDown>(Canvas_Reactive, "ucColorS_Reactive");
            ucColorL_Reactive = Add<NumericUpDown>(Canvas_Reactive, "ucColorL_Reactive");

            // The channel buttons go to the shared rgbButton_Click.
            BtnReactiveImglight_r = Add<Button>(Canvas_Reactive, "BtnReactiveImglight_r");
            BtnReactiveImglight_r.Click += rgbButton_Click;
            BtnReactiveImglight_g = Add<Button>(Canvas_Reactive, "BtnReactiveImglight_g");
            BtnReactiveImglight_g.Click += rgbButton_Click;
            BtnReactiveImglight_b = Add<Button>(Canvas_Reactive, "BtnReactiveImglight_b");
            BtnReactiveImglight_b.Click += rgbButton_Click;

            LblSaturation_Reactive = Add<Label>(Canvas_Reactive, "LblSaturation_Reactive");
            imgSlider_saturation_Reactive = Add<Image>(Canvas_Reactive, "imgSlider_saturation_Reactive");
            slider_Saturation_Reactive = Add<Slider>(Canvas_Reactive, "slider_Saturation_Reactive");
            // The saturation slider uses Reactive-suffixed handlers.
            HookSlider(slider_Saturation_Reactive, slider_S_PreviewMouseLeftButtonDown_Reactive, slider_S_PreviewMouseLeftButtonUp_Reactive, slider_Saturation_Reactive_ValueChanged);
            LblBrighness_Reactive = Add<Label>(Canvas_Reactive, "LblBrighness_Reactive");
            imgSlider_Brighness_Reactive = Add<Image>(Canvas_Reactive, "imgSlider_Brighness_Reactive");
            slider_Brighness_Reactive = Add<Slider>(Canvas_Reactive, "slider_Brighness_Reactive");
            HookSlider(slider_Brighness_Reactive, slider_B_PreviewMouseLeftButtonDown_Reactive, slider_B_PreviewMouseLeftButtonUp_Reactive, slider_Brighness_Reactive_ValueChanged);

            LblLed_Reactive = Add<Label>(Canvas_Reactive, "LblLed_Reactive");
            img_Brighness_Reactive = Add<Image>(Canvas_Reactive, "img_Brighness_Reactive");
            // The five brightness buttons feed ReactiveBrightness_Checked.
            RBtnReactiveBrightness_0 = Add<RadioButton>(Canvas_Reactive, "RBtnReactiveBrightness_0");
            HookToggle(RBtnReactiveBrightness_0, ReactiveBrightness_Checked);
            RBtnReactiveBrightness_25 = Add<RadioButton>(Canvas_Reactive, "RBtnReactiveBrightness_25");
            HookToggle(RBtnReactiveBrightness_25, ReactiveBrightness_Checked);
            RBtnReactiveBrightness_50 = Add<RadioButton>(Canvas_Reactive, "RBtnReactiveBrightness_50");
            HookToggle(RBtnReactiveBrightness_50, ReactiveBrightness_Checked);
            RBtnReactiveBrightness_75 = Add<RadioButton>(Canvas_Reactive, "RBtnReactiveBrightness_75");
            HookToggle(RBtnReactiveBrightness_75, ReactiveBrightness_Checked);
            RBtnReactiveBrightness_100 = Add<RadioButton>(Canvas_Reactive, "RBtnReactiveBrightness_100");
            HookToggle(RBtnReactiveBrightness_100, ReactiveBrightness_Checked);

            LblDuration_Reactive = Add<Label>(Canvas_Reactive, "LblDuration_Reactive");
            img_Dir_Reactive = Add<Image>(Canvas_Reactive, "img_Dir_Reactive");
            // The duration trio feeds ReactiveDuration_Checked.
            RbtnSpeedShort_DURATION_Reactive = Add<RadioButton>(Canvas_Reactive, "RbtnSpeedShort_DURATION_Reactive");
            HookToggle(RbtnSpeedShort_DURATION_Reactive, ReactiveDuration_Checked);
            RbtnSpeedMedium_DURATION_Reactive = Add<RadioButton>(Canvas_Reactive, "RbtnSpeedMedium_DURATION_Reactive");
            HookToggle(RbtnSpeedMedium_DURATION_Reactive, ReactiveDuration_Checked);
            RbtnSpeedLong_DURATION_Reactive = Add<RadioButton>(Canvas_Reactive, "RbtnSpeedLong_DURATION_Reactive");
            HookToggle(RbtnSpeedLong_DURATION_Reactive, ReactiveDuration_Checked);

            // mask_Reactive is added last in Canvas_Reactive.
            mask_Reactive = Add<Border>(Canvas_Reactive, "mask_Reactive");
        }

        /// <summary>
        /// Builds the StarryNight area: separate sky and stars color groups, four color-slot
        /// buttons, inputs, r/g/b buttons, two sliders, and brightness and speed groups, then a
        /// Border mask.
        /// </summary>
        private void BuildStarryNightLayout()
        {
            Canvas_StarryNight = Add<Canvas>(MainCanvas, "Canvas_StarryNight");
            // Three labels head the area before any radio button is created.
            LblColor_StarryNight = Add<Label>(Canvas_StarryNight, "LblColor_StarryNight");
            LblSky_StarryNight = Add<Label>(Canvas_StarryNight, "LblSky_StarryNight");
            LblStars_StarryNight = Add<Label>(Canvas_StarryNight, "LblStars_StarryNight");

            // The sky pair feeds StarryNightSky_ColorLevel_Checked.
            RbtnSingle_SkyStarryNight = Add<RadioButton>(Canvas_StarryNight, "RbtnSingle_SkyStarryNight");
            HookToggle(RbtnSingle_SkyStarryNight, StarryNightSky_ColorLevel_Checked);
            RbtnOff_SkyStarryNight = Add<RadioButton>(Canvas_StarryNight, "RbtnOff_SkyStarryNight");
            HookToggle(RbtnOff_SkyStarryNight, StarryNightSky_ColorLevel_Checked);

            // The stars trio feeds StarryNightStars_ColorLevel_Checked.
            RbtnSingle_StarsStarryNight = Add<RadioButton>(Canvas_StarryNight, "RbtnSingle_StarsStarryNight");
            HookToggle(RbtnSingle_StarsStarryNight, StarryNightStars_ColorLevel_Checked);
            RbtnDouble_StarsStarryNight = Add<RadioButton>(Canvas_StarryNight, "RbtnDouble_StarsStarryNight");
            HookToggle(RbtnDouble_StarsStarryNight, StarryNightStars_ColorLevel_Checked);
            RbtnRandom_StarStarryNight = Add<RadioButton>(Canvas_StarryNight, "RbtnRandom_StarStarryNight");
            HookToggle(RbtnRandom_StarStarryNight, StarryNightStars_ColorLevel_Checked);

            // Four color-slot buttons, one sky slot and three stars slots, all feed
            // StarsStarryNightDoubleColor_Checked.
            RbtnSingleColor_StarsStarryNight_Sky = Add<RadioButton>(Canvas_StarryNight, "RbtnSingleColor_StarsStarryNight_Sky");
            HookToggle(RbtnSingleColor_StarsStarryNight_Sky, StarsStarryNightDoubleColor_Checked);
            RbtnSingleColor_StarsStarryNight_Stars = Add<RadioButton>(Canvas_StarryNight, "RbtnSingleColor_StarsStarryNight_Stars");
            HookToggle(RbtnSingleColor_StarsStarryNight_Stars, StarsStarryNightDoubleColor_Checked);
            RbtnDoubleColor01_StarsStarryNight = Add<RadioButton>(Canvas_StarryNight, "RbtnDoubleColor01_StarsStarryNight");
            HookToggle(RbtnDoubleColor01_StarsStarryNight, StarsStarryNightDoubleColor_Checked);
            RbtnDoubleColor02_StarsStarryNight = Add<RadioButton>(Canvas_StarryNight, "RbtnDoubleColor02_StarsStarryNight");
            HookToggle(RbtnDoubleColor02_StarsStarryNight, StarsStarryNightDoubleColor_Checked);

            // The text box and numeric inputs have no handlers.
            TbStarryNightHue = Add<TextBox>(Canvas_StarryNight, "TbStarryNightHue");
            ucColorH_StarryNight = Add<NumericUpDown>(Canvas_StarryNight, "ucColorH_StarryNight");
            ucColorPicker_StarryNight = Add<ColorPicker>(Canvas_StarryNight, "ucColorPicker_StarryNight");
            ucColorR_StarryNight = Add<NumericUpDown>(Canvas_StarryNight, "ucColorR_StarryNight");
            ucColorG_StarryNight = Add<NumericUpDown>(Canvas_StarryNight, "ucColorG_StarryNight");
            ucColorB_StarryNight = Add<NumericUpDown>(Canvas_StarryNight, "ucColorB_StarryNight");
            ucColorS_StarryNight = Add<NumericUpDown>(Canvas_StarryNight, "ucColorS_StarryNight");
            ucColorL_StarryNight = Add<NumericUpDown>(Canvas_StarryNight, "ucColorL_StarryNight");

            // The channel buttons go to the shared rgbButton_Click.
            BtnStarryNightImglight_r = Add<Button>(Canvas_StarryNight, "BtnStarryNightImglight_r");
            BtnStarryNightImglight_r.Click += rgbButton_Click;
            BtnStarryNightImglight_g = Add<Button>(Canvas_StarryNight, "BtnStarryNightImglight_g");
            BtnStarryNightImglight_g.Click += rgbButton_Click;
            BtnStarryNightImglight_b = Add<Button>(Canvas_StarryNight, "BtnStarryNightImglight_b");
            BtnStarryNightImglight_b.Click += rgbButton_Click;

            LblSaturation_StarryNight = Add<Label>(Canvas_StarryNight, "LblSaturation_StarryNight");
            imgSlider_saturation_StarryNight = Add<Image>(Canvas_StarryNight, "imgSlider_saturation_StarryNight");
            slider_Saturation_StarryNight = Add<Slider>(Canvas_StarryNight, "slider_Saturation_StarryNight");
            // The saturation slider uses StarryNight-suffixed handlers.
            HookSlider(slider_Saturation_StarryNight, slider_S_PreviewMouseLeftButtonDown_StarryNight, slider_S_PreviewMouseLeftButtonUp_StarryNight, slider_Saturation_StarryNight_ValueChanged);
            LblBrighness_StarryNight = Add<Label>(Canvas_StarryNight, "LblBrighness_StarryNight");
            imgSlider_Brighness_StarryNight = Add<Image>(Canvas_StarryNight, "imgSlider_Brighness_StarryNight");
            slider_Brighness_StarryNight = Add<Slider>(Canvas_StarryNight, "slider_Brighness_StarryNight");
            HookSlider(slider_Brighness_StarryNight, slider_B_PreviewMouseLeftButtonDown_StarryNight, slider_B_PreviewMouseLeftButtonUp_StarryNight, slider_Brighness_StarryNight_ValueChanged);

            LblLed_StarryNight = Add<Label>(Canvas_StarryNight, "LblLed_StarryNight");
            img_StarryNight_Breathing = Add<Image>(Canvas_StarryNight, "img_StarryNight_Breathing");
            // The five brightness buttons feed StarryNightBrightness_Checked.
            RBtnStarryNightBrightness_0 = Add<RadioButton>(Canvas_StarryNight, "RBtnStarryNightBrightness_0");
            HookToggle(RBtnStarryNightBrightness_0, StarryNightBrightness_Checked);
            RBtnStarryNightBrightness_25 = Add<RadioButton>(Canvas_StarryNight, "RBtnStarryNightBrightness_25");
            HookToggle(RBtnStarryNightBrightness_25, StarryNightBrightness_Checked);
            RBtnStarryNightBrightness_50 = Add<RadioButton>(Canvas_StarryNight, "RBtnStarryNightBrightness_50");
            HookToggle(RBtnStarryNightBrightness_50, StarryNightBrightness_Checked);
            RBtnStarryNightBrightness_75 = Add<RadioButton>(Canvas_StarryNight, "RBtnStarryNightBrightness_75");
            HookToggle(RBtnStarryNightBrightness_75, StarryNightBrightness_Checked);
            RBtnStarryNightBrightness_100 = Add<RadioButton>(Canvas_StarryNight, "RBtnStarryNightBrightness_100");
            HookToggle(RBtnStarryNightBrightness_100, StarryNightBrightness_Checked);

            LblSpeed_StarryNight = Add<Label>(Canvas_StarryNight, "LblSpeed_StarryNight");
            img_Dir_StarryNight = Add<Image>(Canvas_StarryNight, "img_Dir_StarryNight");
            RbtnSpeedShort_DURATION_StarryNight = Add<RadioButton>(Canvas_StarryNight, "RbtnSpeedShort_DURATION_StarryNight");
            // These two direct subscriptions do the same as HookToggle: StarryNightSpeed_Checked
            // is entered on both Checked and Unchecked.
            RbtnSpeedShort_DURATION_StarryNight.Checked += StarryNightSpeed_Checked;
            RbtnSpeedShort_DURATION_StarryNight.Unchecked += StarryNightSpeed_Checked;
            RbtnSpeedMedium_DURATION_StarryNight = Add<RadioButton>(Canvas_StarryNight, "RbtnSpeedMedium_DURATION_StarryNight");
            // The same pair of subscriptions for the medium button.
            RbtnSpeedMedium_DURATION_StarryNight.Checked += StarryNightSpeed_Checked;
            RbtnSpeedMedium_DURATION_StarryNight.Unchecked += StarryNightSpeed_Checked;
            RbtnSpeedLong_DURATION_StarryNight = Add<RadioButton>(Canvas_StarryNight, "RbtnSpeedLong_DURATION_StarryNight");
            // The same pair of subscriptions for the long button, so all three speed buttons
            // behave alike.
            RbtnSpeedLong_DURATION_StarryNight.Checked += StarryNightSpeed_Checked;
            RbtnSpeedLong_DURATION_StarryNight.Unchecked += StarryNightSpeed_Checked;

            // mask_StarryNight is added last.
            mask_StarryNight = Add<Border>(Canvas_StarryNight, "mask_StarryNight");
        }

        /// <summary>
        /// Builds the Quicksand area: a color-mode pair, inputs, r/g/b buttons, six color buttons,
        /// two sliders, and direction, brightness and speed groups, then a Border mask.
        /// </summary>
        private void BuildQuicksandLayout()
        {
            Canvas_Quicksand = Add<Canvas>(MainCanvas, "Canvas_Quicksand");
            LblColor_Quicksand = Add<Label>(Canvas_Quicksand, "LblColor_Quicksand");
            // The color-mode pair feeds QuicksandColorLevel_Checked on both transitions.
            RbtnSingle_Quicksand = Add<RadioButton>(Canvas_Quicksand, "RbtnSingle_Quicksand");
            HookToggle(RbtnSingle_Quicksand, QuicksandColorLevel_Checked);
            RbtnRandom_Quicksand = Add<RadioButton>(Canvas_Quicksand, "RbtnRandom_Quicksand");
            HookToggle(RbtnRandom_Quicksand, QuicksandColorLevel_Checked);

            // The text box and numeric inputs have no handlers.
            TbQuicksandHue = Add<TextBox>(Canvas_Quicksand, "TbQuicksandHue");
            ucColorH_Quicksand = Add<NumericUpDown>(Canvas_Quicksand, "ucColorH_Quicksand");
            ucColorPicker_Quicksand = Add<ColorPicker>(Canvas_Quicksand, "ucColorPicker_Quicksand");
            ucColorR_Quicksand = Add<NumericUpDown>(Canvas_Quicksand, "ucColorR_Quicksand");
            ucColorG_Quicksand = Add<NumericUpDown>(Canvas_Quicksand, "ucColorG_Quicksand");
            ucColorB_Quicksand = Add<NumericUpDown>(Canvas_Quicksand, "ucColorB_Quicksand");
            ucColorS_Quicksand = Add<NumericUpDown>(Canvas_Quicksand, "ucColorS_Quicksand");
            ucColorL_Quicksand = Add<NumericUpDown>(Canvas_Quicksand, "ucColorL_Quicksand");

            // The channel buttons go to the shared rgbButton_Click.
            BtnQuicksandImglight_r = Add<Button>(Canvas_Quicksand, "BtnQuicksandImglight_r");
            BtnQuicksandImglight_r.Click += rgbButton_Click;
            BtnQuicksandImglight_g = Add<Button>(Canvas_Quicksand, "BtnQuicksandImglight_g");
            BtnQuicksandImglight_g.Click += rgbButton_Click;
            BtnQuicksandImglight_b = Add<Button>(Canvas_Quicksand, "BtnQuicksandImglight_b");
            BtnQuicksandImglight_b.Click += rgbButton_Click;

            RbtnQuicksand_Color1 = Add<RadioButton>(Canvas_Quicksand, "RbtnQuicksand_Color1");
            // Only Checked is subscribed for the six color buttons. QuicksandColorLevel_Checked is
            // entered once per selection among them, with the newly set button as sender, and
            // never on clearing.
            RbtnQuicksand_Color1.Checked += QuicksandColorLevel_Checked;
            RbtnQuicksand_Color2 = Add<RadioButton>(Canvas_Quicksand, "RbtnQuicksand_Color2");
            RbtnQuicksand_Color2.Checked += QuicksandColorLevel_Checked;
            RbtnQuicksand_Color3 = Add<RadioButton>(Canvas_Quicksand, "RbtnQuicksand_Color3");
            RbtnQuicksand_Color3.Checked += QuicksandColorLevel_Checked;
            RbtnQuicksand_Color4 = Add<RadioButton>(Canvas_Quicksand, "RbtnQuicksand_Color4");
            RbtnQuicksand_Color4.Checked += QuicksandColorLevel_Checked;
            RbtnQuicksand_Color5 = Add<RadioButton>(Canvas_Quicksand, "RbtnQuicksand_Color5");
            RbtnQuicksand_Color5.Checked += QuicksandColorLevel_Checked;
            RbtnQuicksand_Color6 = Add<RadioButton>(Canvas_Quicksand, "RbtnQuicksand_Color6");
            // The sixth color button follows the same Checked-only pattern.
            RbtnQuicksand_Color6.Checked += QuicksandColorLevel_Checked;

            LblSaturation_Quicksand = Add<Label>(Canvas_Quicksand, "LblSaturation_Quicksand");
            imgSlider_saturation_Quicksand = Add<Image>(Canvas_Quicksand, "imgSlider_saturation_Quicksand");
            slider_Saturation_Quicksand = Add<Slider>(Canvas_Quicksand, "slider_Saturation_Quicksand");
            // The saturation slider uses Quicksand-suffixed handlers.
            HookSlider(slider_Saturation_Quicksand, slider_S_PreviewMouseLeftButtonDown_Quicksand, slider_S_PreviewMouseLeftButtonUp_Quicksand, slider_Saturation_Quicksand_ValueChanged);
            LblBrighness_Quicksand = Add<Label>(Canvas_Quicksand, "LblBrighness_Quicksand");
            imgSlider_Brighness_Quicksand = Add<Image>(Canvas_Quicksand, "imgSlider_Brighness_Quicksand");
            slider_Brighness_Quicksand = Add<Slider>(Canvas_Quicksand, "slider_Brighness_Quicksand");
            HookSlider(slider_Brighness_Quicksand, slider_B_PreviewMouseLeftButtonDown_Quicksand, slider_B_PreviewMouseLeftButtonUp_Quicksand, slider_Brighness_Quicksand_ValueChanged);

            LblDirection_Quicksand = Add<Label>(Canvas_Quicksand, "LblDirection_Quicksand");
            // The two direction buttons feed QuicksandDiraction_Checked.
            RbtnDiractionUp_Quicksand = Add<RadioButton>(Canvas_Quicksand, "RbtnDiractionUp_Quicksand");
            HookToggle(RbtnDiractionUp_Quicksand, QuicksandDiraction_Checked);
            RbtnDiractionDown_Quicksand = Add<RadioButton>(Canvas_Quicksand, "RbtnDiractionDown_Quicksand");
            HookToggle(RbtnDiractionDown_Quicksand, QuicksandDiraction_Checked);

            LblLed_Quicksand = Add<Label>(Canvas_Quicksand, "LblLed_Quicksand");
            img_Ripple_Quicksand = Add<Image>(Canvas_Quicksand, "img_Ripple_Quicksand");
            // The five brightness buttons feed QuicksandBrightness_Checked.
            RBtnQuicksandBrightness_0 = Add<RadioButton>(Canvas_Quicksand, "RBtnQuicksandBrightness_0");
            HookToggle(RBtnQuicksandBrightness_0, QuicksandBrightness_Checked);
            RBtnQuicksandBrightness_25 = Add<RadioButton>(Canvas_Quicksand, "RBtnQuicksandBrightness_25");
            HookToggle(RBtnQuicksandBrightness_25, QuicksandBrightness_Checked);
            RBtnQuicksandBrightness_50 = Add<RadioButton>(Canvas_Quicksand, "RBtnQuicksandBrightness_50");
            HookToggle(RBtnQuicksandBrightness_50, QuicksandBrightness_Checked);
            RBtnQuicksandBrightness_75 = Add<RadioButton>(Canvas_Quicksand, "RBtnQuicksandBrightness_75");
            HookToggle(RBtnQuicksandBrightness_75, QuicksandBrightness_Checked);
            RBtnQuicksandBrightness_100 = Add<RadioButton>(Canvas_Quicksand, "RBtnQuicksandBrightness_100");
            HookToggle(RBtnQuicksandBrightness_100, QuicksandBrightness_Checked);

            LblSpeed_Quicksand = Add<Label>(Canvas_Quicksand, "LblSpeed_Quicksand");
            img_Dir_Quicksand = Add<Image>(Canvas_Quicksand, "img_Dir_Quicksand");
            // The three speed buttons feed QuicksandSpeed_Checked.
            RbtnSpeedSlow_Quicksand = Add<RadioButton>(Canvas_Quicksand, "RbtnSpeedSlow_Quicksand");
            HookToggle(RbtnSpeedSlow_Quicksand, QuicksandSpeed_Checked);
            RbtnSpeedMedium_Quicksand = Add<RadioButton>(Canvas_Quicksand, "RbtnSpeedMedium_Quicksand");
            HookToggle(RbtnSpeedMedium_Quicksand, QuicksandSpeed_Checked);
            RbtnSpeedFast_Quicksand = Add<RadioButton>(Canvas_Quicksand, "RbtnSpeedFast_Quicksand");
            HookToggle(RbtnSpeedFast_Quicksand, QuicksandSpeed_Checked);

            // mask_Quicksand is added last.
            mask_Quicksand = Add<Border>(Canvas_Quicksand, "mask_Quicksand");
        }

        /// <summary>
        /// Builds the Current area with the same element set and ordering as StarryNight, each
        /// handler carrying a Current name.
        /// </summary>
        private void BuildCurrentLayout()
        {
            Canvas_Current = Add<Canvas>(MainCanvas, "Canvas_Current");
            LblColor_Current = Add<Label>(Canvas_Current, "LblColor_Current");
            LblSky_Current = Add<Label>(Canvas_Current, "LblSky_Current");
            LblStars_Current = Add<Label>(Canvas_Current, "LblStars_Current");

            // The sky pair feeds CurrentSky_ColorLevel_Checked.
            RbtnSingle_SkyCurrent = Add<RadioButton>(Canvas_Current, "RbtnSingle_SkyCurrent");
            HookToggle(RbtnSingle_SkyCurrent, CurrentSky_ColorLevel_Checked);
            RbtnOff_SkyCurrent = Add<RadioButton>(Canvas_Current, "RbtnOff_SkyCurrent");
            HookToggle(RbtnOff_SkyCurrent, CurrentSky_ColorLevel_Checked);

            // The stars trio feeds CurrentStars_ColorLevel_Checked.
            RbtnSingle_StarsCurrent = Add<RadioButton>(Canvas_Current, "RbtnSingle_StarsCurrent");
            HookToggle(RbtnSingle_StarsCurrent, CurrentStars_ColorLevel_Checked);
            RbtnDouble_StarsCurrent = Add<RadioButton>(Canvas_Current, "RbtnDouble_StarsCurrent");
            HookToggle(RbtnDouble_StarsCurrent, CurrentStars_ColorLevel_Checked);
            RbtnRandom_StarCurrent = Add<RadioButton>(Canvas_Current, "RbtnRandom_StarCurrent");
            HookToggle(RbtnRandom_StarCurrent, CurrentStars_ColorLevel_Checked);

            // The four color-slot buttons feed StarsCurrentDoubleColor_Checked.
            RbtnSingleColor_StarsCurrent_Sky = Add<RadioButton>(Canvas_Current, "RbtnSingleColor_StarsCurrent_Sky");
            HookToggle(RbtnSingleColor_StarsCurrent_Sky, StarsCurrentDoubleColor_Checked);
            RbtnSingleColor_StarsCurrent_Stars = Add<RadioButton>(Canvas_Current, "RbtnSingleColor_StarsCurrent_Stars");
            HookToggle(RbtnSingleColor_StarsCurrent_Stars, StarsCurrentDoubleColor_Checked);
            RbtnDoubleColor01_StarsCurrent = Add<RadioButton>(Canvas_Current, "RbtnDoubleColor01_StarsCurrent");
            HookToggle(RbtnDoubleColor01_StarsCurrent, StarsCurrentDoubleColor_Checked);
            RbtnDoubleColor02_StarsCurrent = Add<RadioButton>(Canvas_Current, "RbtnDoubleColor02_StarsCurrent");
            HookToggle(RbtnDoubleColor02_StarsCurrent, StarsCurrentDoubleColor_Checked);

            // The text box and numeric inputs have no handlers.
            TbCurrentHue = Add<TextBox>(Canvas_Current, "TbCurrentHue");
            ucColorH_Current = Add<NumericUpDown>(Canvas_Current, "ucColorH_Current");
            ucColorPicker_Current = Add<ColorPicker>(Canvas_Current, "ucColorPicker_Current");
            ucColorR_Current = Add<NumericUpDown>(Canvas_Current, "ucColorR_Current");
            ucColorG_Current = Add<NumericUpDown>(Canvas_Current, "ucColorG_Current");
            ucColorB_Current = Add<NumericUpDown>(Canvas_Current, "ucColorB_Current");
            ucColorS_Current = Add<NumericUpDown>(Canvas_Current, "ucColorS_Current");
            ucColorL_Current = Add<NumericUpDown>(Canvas_Current, "ucColorL_Current");

            // The channel buttons go to the shared rgbButton_Click.
            BtnCurrentImglight_r = Add<Button>(Canvas_Current, "BtnCurrentImglight_r");
            BtnCurrentImglight_r.Click += rgbButton_Click;
            BtnCurrentImglight_g = Add<Button>(Canvas_Current, "BtnCurrentImglight_g");
            BtnCurrentImglight_g.Click += rgbButton_Click;
            BtnCurrentImglight_b = Add<Button>(Canvas_Current, "BtnCurrentImglight_b");
            BtnCurrentImglight_b.Click += rgbButton_Click;

            LblSaturation_Current = Add<Label>(Canvas_Current, "LblSaturation_Current");
            imgSlider_saturation_Current = Add<Image>(Canvas_Current, "imgSlider_saturation_Current");
            slider_Saturation_Current = Add<Slider>(Canvas_Current, "slider_Saturation_Current");
            // The saturation slider uses Current-suffixed handlers.
            HookSlider(slider_Saturation_Current, slider_S_PreviewMouseLeftButtonDown_Current, slider_S_PreviewMouseLeftButtonUp_Current, slider_Saturation_Current_ValueChanged);
            LblBrighness_Current = Add<Label>(Canvas_Current, "LblBrighness_Current");
            imgSlider_Brighness_Current = Add<Image>(Canvas_Current, "imgSlider_Brighness_Current");
            slider_Brighness_Current = Add<Slider>(Canvas_Current, "slider_Brighness_Current");
            HookSlider(slider_Brighness_Current, slider_B_PreviewMouseLeftButtonDown_Current, slider_B_PreviewMouseLeftButtonUp_Current, slider_Brighness_Current_ValueChanged);

            LblLed_Current = Add<Label>(Canvas_Current, "LblLed_Current");
            img_Current = Add<Image>(Canvas_Current, "img_Current");
            RBtnCurrentBrightness_0 = Add<RadioButton>(Canvas_Current, "RBtnCurrentBrightness_0");
            // The five brightness buttons feed CurrentBrightness_Checked.
            HookToggle(RBtnCurrentBrightness_0, CurrentBrightness_Checked);
            RBtnCurrentBrightness_25 = Add<RadioButton>(Canvas_Current, "RBtnCurrentBrightness_25");
            HookToggle(RBtnCurrentBrightness_25, CurrentBrightness_Checked);
            RBtnCurrentBrightness_50 = Add<RadioButton>(Canvas_Current, "RBtnCurrentBrightness_50");
            HookToggle(RBtnCurrentBrightness_50, CurrentBrightness_Checked);
            RBtnCurrentBrightness_75 = Add<RadioButton>(Canvas_Current, "RBtnCurrentBrightness_75");
            HookToggle(RBtnCurrentBrightness_75, CurrentBrightness_Checked);
            RBtnCurrentBrightness_100 = Add<RadioButton>(Canvas_Current, "RBtnCurrentBrightness_100");
            HookToggle(RBtnCurrentBrightness_100, CurrentBrightness_Checked);

            LblSpeed_Current = Add<Label>(Canvas_Current, "LblSpeed_Current");
            img_Dir_Current = Add<Image>(Canvas_Current, "img_Dir_Current");
            RbtnSpeedShort_DURATION_Current = Add<RadioButton>(Canvas_Current, "RbtnSpeedShort_DURATION_Current");
            // The duration-named trio feeds CurrentSpeed_Checked through HookToggle.
            HookToggle(RbtnSpeedShort_DURATION_Current, CurrentSpeed_Checked);
            RbtnSpeedMedium_DURATION_Current = Add<RadioButton>(Canvas_Current, "RbtnSpeedMedium_DURATION_Current");
            HookToggle(RbtnSpeedMedium_DURATION_Current, CurrentSpeed_Checked);
            RbtnSpeedLong_DURATION_Current = Add<RadioButton>(Canvas_Current, "RbtnSpeedLong_DURATION_Current");
            HookToggle(RbtnSpeedLong_DURATION_Current, CurrentSpeed_Checked);

            // mask_Current is added last.
            mask_Current = Add<Border>(Canvas_Current, "mask_Current");
        }

        /// <summary>
        /// Builds the RainDrop area, the last section added to MainCanvas, with the same element
        /// set and ordering as StarryNight and Current. Only btnBack and btnSave are added after
        /// it.
        /// </summary>
        private void BuildRainDropLayout()
        {
            Canvas_RainDrop = Add<Canvas>(MainCanvas, "Canvas_RainDrop");
            LblColor_RainDrop = Add<Label>(Canvas_RainDrop, "LblColor_RainDrop");
            LblSky_RainDrop = Add<Label>(Canvas_RainDrop, "LblSky_RainDrop");
            LblStars_RainDrop = Add<Label>(Canvas_RainDrop, "LblStars_RainDrop");

            RbtnSingle_SkyRainDrop = Add<RadioButton>(Canvas_RainDrop, "RbtnSingle_SkyRainDrop");
            // The sky pair feeds RainDropSky_ColorLevel_Checked.
            HookToggle(RbtnSingle_SkyRainDrop, RainDropSky_ColorLevel_Checked);
            RbtnOff_SkyRainDrop = Add<RadioButton>(Canvas_RainDrop, "RbtnOff_SkyRainDrop");
            HookToggle(RbtnOff_SkyRainDrop, RainDropSky_ColorLevel_Checked);

            RbtnSingle_StarsRainDrop = Add<RadioButton>(Canvas_RainDrop, "RbtnSingle_StarsRainDrop");
            // The stars trio feeds RainDropStars_ColorLevel_Checked.
            HookToggle(RbtnSingle_StarsRainDrop, RainDropStars_ColorLevel_Checked);
            RbtnDouble_StarsRainDrop = Add<RadioButton>(Canvas_RainDrop, "RbtnDouble_StarsRainDrop");
            HookToggle(RbtnDouble_StarsRainDrop, RainDropStars_ColorLevel_Checked);
            RbtnRandom_StarRainDrop = Add<RadioButton>(Canvas_RainDrop, "RbtnRandom_StarRainDrop");
            HookToggle(RbtnRandom_StarRainDrop, RainDropStars_ColorLevel_Checked);

            RbtnSingleColor_StarsRainDrop_Sky = Add<RadioButton>(Canvas_RainDrop, "RbtnSingleColor_StarsRainDrop_Sky");
            // The four color-slot buttons feed StarsRainDropDoubleColor_Checked.
            HookToggle(RbtnSingleColor_StarsRainDrop_Sky, StarsRainDropDoubleColor_Checked);
            RbtnSingleColor_StarsRainDrop_Stars = Add<RadioButton>(Canvas_RainDrop, "RbtnSingleColor_StarsRainDrop_Stars");
            HookToggle(RbtnSingleColor_StarsRainDrop_Stars, StarsRainDropDoubleColor_Checked);
            RbtnDoubleColor01_StarsRainDrop = Add<RadioButton>(Canvas_RainDrop, "RbtnDoubleColor01_StarsRainDrop");
            HookToggle(RbtnDoubleColor01_StarsRainDrop, StarsRainDropDoubleColor_Checked);
            RbtnDoubleColor02_StarsRainDrop = Add<RadioButton>(Canvas_RainDrop, "RbtnDoubleColor02_StarsRainDrop");
            HookToggle(RbtnDoubleColor02_StarsRainDrop, StarsRainDropDoubleColor_Checked);

            // The text box and numeric inputs have no handlers.
            TbRainDropHue = Add<TextBox>(Canvas_RainDrop, "TbRainDropHue");
            ucColorH_RainDrop = Add<NumericUpDown>(Canvas_RainDrop, "ucColorH_RainDrop");
            ucColorPicker_RainDrop = Add<ColorPicker>(Canvas_RainDrop, "ucColorPicker_RainDrop");
            ucColorR_RainDrop = Add<NumericUpDown>(Canvas_RainDrop, "ucColorR_RainDrop");
            ucColorG_RainDrop = Add<NumericUpDown>(Canvas_RainDrop, "ucColorG_RainDrop");
            ucColorB_RainDrop = Add<NumericUpDown>(Canvas_RainDrop, "ucColorB_RainDrop");
            ucColorS_RainDrop = Add<NumericUpDown>(Canvas_RainDrop, "ucColorS_RainDrop");
            ucColorL_RainDrop = Add<NumericUpDown>(Canvas_RainDrop, "ucColorL_RainDrop");

            // The channel buttons go to the shared rgbButton_Click.
            BtnRainDropImglight_r = Add<Button>(Canvas_RainDrop, "BtnRainDropImglight_r");
            BtnRainDropImglight_r.Click += rgbButton_Click;
            BtnRainDropImglight_g = Add<Button>(Canvas_RainDrop, "BtnRainDropImglight_g");
            BtnRainDropImglight_g.Click += rgbButton_Click;
            BtnRainDropImglight_b = Add<Button>(Canvas_RainDrop, "BtnRainDropImglight_b");
            BtnRainDropImglight_b.Click += rgbButton_Click;

            LblSaturation_RainDrop = Add<Label>(Canvas_RainDrop, "LblSaturation_RainDrop");
            imgSlider_saturation_RainDrop = Add<Image>(Canvas_RainDrop, "imgSlider_saturation_RainDrop");
            slider_Saturation_RainDrop = Add<Slider>(Canvas_RainDrop, "slider_Saturation_RainDrop");
            // The saturation slider uses RainDrop-suffixed handlers.
            HookSlider(slider_Saturation_RainDrop, slider_S_PreviewMouseLeftButtonDown_RainDrop, slider_S_PreviewMouseLeftButtonUp_RainDrop, slider_Saturation_RainDrop_ValueChanged);
            LblBrighness_RainDrop = Add<Label>(Canvas_RainDrop, "LblBrighness_RainDrop");
            imgSlider_Brighness_RainDrop = Add<Image>(Canvas_RainDrop, "imgSlider_Brighness_RainDrop");
            slider_Brighness_RainDrop = Add<Slider>(Canvas_RainDrop, "slider_Brighness_RainDrop");
            HookSlider(slider_Brighness_RainDrop, slider_B_PreviewMouseLeftButtonDown_RainDrop, slider_B_PreviewMouseLeftButtonUp_RainDrop, slider_Brighness_RainDrop_ValueChanged);

            LblLed_RainDrop = Add<Label>(Canvas_RainDrop, "LblLed_RainDrop");
            img_RainDrop = Add<Image>(Canvas_RainDrop, "img_RainDrop");
            RBtnRainDropBrightness_0 = Add<RadioButton>(Canvas_RainDrop, "RBtnRainDropBrightness_0");
            // The five brightness buttons feed RainDropBrightness_Checked.
            HookToggle(RBtnRainDropBrightness_0, RainDropBrightness_Checked);
            RBtnRainDropBrightness_25 = Add<RadioButton>(Canvas_RainDrop, "RBtnRainDropBrightness_25");
            HookToggle(RBtnRainDropBrightness_25, RainDropBrightness_Checked);
            RBtnRainDropBrightness_50 = Add<RadioButton>(Canvas_RainDrop, "RBtnRainDropBrightness_50");
            HookToggle(RBtnRainDropBrightness_50, RainDropBrightness_Checked);
            RBtnRainDropBrightness_75 = Add<RadioButton>(Canvas_RainDrop, "RBtnRainDropBrightness_75");
            HookToggle(RBtnRainDropBrightness_75, RainDropBrightness_Checked);
            RBtnRainDropBrightness_100 = Add<RadioButton>(Canvas_RainDrop, "RBtnRainDropBrightness_100");
            HookToggle(RBtnRainDropBrightness_100, RainDropBrightness_Checked);

            LblSpeed_RainDrop = Add<Label>(Canvas_RainDrop, "LblSpeed_RainDrop");
            img_Dir_RainDrop = Add<Image>(Canvas_RainDrop, "img_Dir_RainDrop");
            RbtnSpeedShort_DURATION_RainDrop = Add<RadioButton>(Canvas_RainDrop, "RbtnSpeedShort_DURATION_RainDrop");
            // The duration-named trio feeds RainDropSpeed_Checked.
            HookToggle(RbtnSpeedShort_DURATION_RainDrop, RainDropSpeed_Checked);
            RbtnSpeedMedium_DURATION_RainDrop = Add<RadioButton>(Canvas_RainDrop, "RbtnSpeedMedium_DURATION_RainDrop");
            HookToggle(RbtnSpeedMedium_DURATION_RainDrop, RainDropSpeed_Checked);
            RbtnSpeedLong_DURATION_RainDrop = Add<RadioButton>(Canvas_RainDrop, "RbtnSpeedLong_DURATION_RainDrop");
            HookToggle(RbtnSpeedLong_DURATION_RainDrop, RainDropSpeed_Checked);

            // mask_RainDrop is the last child of Canvas_RainDrop, the last section canvas.
            mask_RainDrop = Add<Border>(Canvas_RainDrop, "mask_RainDrop");
        }
    }
}
