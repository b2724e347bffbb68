/*
 * Creates the element objects of this user control in code and attaches their event handlers. The
 * fields hold the shared screen parts (six key-group checkboxes, two list views, and add, delete,
 * back and save buttons) and one set of controls for each of ten effect panels. BuildLayout
 * assigns a new element to each field, mostly through four small factory methods that subscribe
 * handlers as they construct. Many elements share one handler: OnClick serves eight buttons and
 * rgbButton_Click serves twenty-seven, so handlers must tell their sources apart by sender. Most
 * radio buttons subscribe the same method to both Checked and Unchecked, so one change of
 * selection can reach it twice. BuildLayout sets no size, position, content or parent, so each
 * element is detached until it is placed into a visual tree.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

namespace ZALDENIX
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        #region Layout
        /// <summary>
        /// Fields for the parts shared by every panel. All of them are internal, so other code in
        /// the assembly can reach them. All of them stay null until BuildLayout assigns them, so
        /// reading one before that call yields null.
        /// </summary>
        internal Canvas MainCanvas;
        /// <summary>
        /// These three images are only constructed in BuildLayout; no Source, size or position is
        /// set there.
        /// </summary>
        internal Image Imgline_02, Img_Layout_Default_104, Img_Layout_Default_105;
        internal Label lblCustomEffectSettings, lblGamingPresets, lblEffect;
        /// <summary>
        /// BuildLayout wires all six checkboxes to OnCheck for both Checked and Unchecked, so that
        /// handler runs on every toggle in either direction. It has to use the sender and its
        /// IsChecked value to learn which key group changed and in which direction. Example:
        /// ticking and then unticking ckWASD calls OnCheck twice, first with IsChecked true and
        /// then with false.
        /// </summary>
        internal CheckBox ckAll, ckWASD, ckQWER, ckNumbers, ckFnKeys, ckArrowKeys;
        /// <summary>
        /// All four of these buttons report to the same OnClick handler. That handler also serves
        /// the add and delete buttons of the Wave and Ripple panels, eight buttons in all, and only
        /// the sender tells them apart.
        /// </summary>
        internal Button btnAdd, btnDelete, btnBack, btnSave;
        /// <summary>
        /// Both lists raise SelectionChanged into the one OnSelectionChanged handler. A change in
        /// either list lands in the same method, and the two cases are distinguished only by
        /// sender.
        /// </summary>
        internal ListView lvAddEffect, lvEffect;

        /// <summary>
        /// Controls of the Static panel. Its two sliders carry the short names slider_S and
        /// slider_B, and their handlers have no panel suffix. Every other panel's sliders are named
        /// slider_Saturation_ or slider_Brighness_ followed by the panel name.
        /// </summary>
        internal Canvas Canvas_Static;
        /// <summary>
        /// Labels are constructed empty; BuildLayout gives them no Content.
        /// </summary>
        internal Label lblColor_Static, LblLed_Static, LblSaturation_Static, LblBrightness_Static, LblHue_Static;
        internal Image img_Brighness_Static, imgSlider_saturation_Static, imgSlider_Brighness_Static;
        /// <summary>
        /// Five brightness choices. Each one reports to StaticBrightness_Checked on both Checked
        /// and Unchecked.
        /// </summary>
        internal RadioButton RBtnStaticBrightness_0, RBtnStaticBrightness_25, RBtnStaticBrightness_50, RBtnStaticBrightness_75, RBtnStaticBrightness_100;
        /// <summary>
        /// Both sliders are built by NewSlider, so each has a press handler, a release handler and
        /// a value handler.
        /// </summary>
        internal Slider slider_S, slider_B;
        internal TextBox TbStaticHue;
        /// <summary>
        /// Six numeric inputs, H, S and L beside R, G and B. None of them has a handler attached in
        /// BuildLayout.
        /// </summary>
        internal NumericUpDown ucColorH_Static, ucColorS_Static, ucColorL_Static, ucColorR_Static, ucColorG_Static, ucColorB_Static;
        internal ColorPicker ucColorPicker_Static;
        /// <summary>
        /// Static and ColorCycle are the only panels with a StackPanel field of this kind.
        /// BuildLayout creates it with no children.
        /// </summary>
        internal StackPanel ucColorUpDown_Static;
        /// <summary>
        /// The r, b and g buttons of this panel and of eight other panels, twenty-seven buttons in
        /// all, share rgbButton_Click. That handler has to work out both the panel and the channel
        /// from the sender.
        /// </summary>
        internal Button BtnStaticImglight_r, BtnStaticImglight_b, BtnStaticImglight_g;

        /// <summary>
        /// Breathing panel controls. Its radio buttons form four handler groups: color level
        /// (single, double, random), the single and double color buttons, brightness, and duration.
        /// Each group has its own handler, subscribed to both Checked and Unchecked.
        /// </summary>
        internal Canvas Canvas_Breathing;
        internal Label lblColor_Breathing, LblHue_Breathing, LblSaturation_Breathing, LblBrighness_Breathing, LblLed_Breathing, LblDuration_Breathing;
        internal RadioButton RbtnSingle_Breathing, RbtnDouble_Breathing, RbtnRandom_Breathing;
        /// <summary>
        /// These three buttons report to BreathingDoubleColor_Checked, not to the color-level
        /// handler used by RbtnSingle_Breathing and its neighbours.
        /// </summary>
        internal RadioButton RbtnSingleColor_Breathing, RbtnDoubleColor01_Breathing, RbtnDoubleColor02_Breathing;
        internal RadioButton RBtnBreathingBrightness_0, RBtnBreathingBrightness_25, RBtnBreathingBrightness_50, RBtnBreathingBrightness_75, RBtnBreathingBrightness_100;
        /// <summary>
        /// The duration group has three buttons on BreathingDuration_Checked.
        /// </summary>
        internal RadioButton RbtnSpeedShort_DURATION_Breathing, RbtnSpeedMedium_DURATION_Breathing, RbtnSpeedLong_DURATION_Breathing;
        internal TextBox TbBreathingHue;
        /// <summary>
        /// Unlike Static, the Breathing panel has no StackPanel holding its R, G and B inputs.
        /// </summary>
        internal NumericUpDown ucColorH_Breathing, ucColorR_Breathing, ucColorG_Breathing, ucColorB_Breathing, ucColorS_Breathing, ucColorL_Breathing;
        internal ColorPicker ucColorPicker_Breathing;
        internal Button BtnBreathingImglight_r, BtnBreathingImglight_b, BtnBreathingImglight_g;
        internal Image imgSlider_saturation_Breathing, imgSlider_Brighness_Breathing, img_Brighness_Breathing, img_Dir_Breathing_;
        /// <summary>
        /// These sliders use handlers with a _Breathing suffix. Each slider has its own press,
        /// release and value handlers.
        /// </summary>
        internal Slider slider_Saturation_Breathing, slider_Brighness_Breathing;
        /// <summary>
        /// A plain Border with no child, no properties and no handlers set in BuildLayout.
        /// </summary>
        internal Border mask_Breathing;

        /// <summary>
        /// ColorCycle panel controls, the smallest panel. It has R, G and B inputs but no H, S or L
        /// inputs, no hue box, no sliders and no r, b or g buttons.
        /// </summary>
        internal Canvas Canvas_ColorCycle;
        internal ColorPicker ucColorPicker_ColorCycle;
        internal StackPanel ucColorUpDown_ColorCycle;
        internal NumericUpDown ucColorR_ColorCycle, ucColorG_ColorCycle, ucColorB_ColorCycle;
        internal Label LblLed_ColorCycle, lblSpeed_ColorCycle;
        internal Image img_Brighness_ColorCycle, img_Dir_ColorCycle;
        /// <summary>
        /// All five brightness buttons and all three speed buttons report to
        /// OnCheck_RadioButton_ColorCycle on both Checked and Unchecked. That one handler therefore
        /// sees eight buttons across two groups and must sort them by sender. Example: switching
        /// speed from slow to fast calls it for rbSpeed_Slow_ColorCycle as it unchecks and for
        /// rbSpeed_Fast_ColorCycle as it checks.
        /// </summary>
        internal RadioButton RBtnColorCycleBrightness_0, RBtnColorCycleBrightness_25, RBtnColorCycleBrightness_50, RBtnColorCycleBrightness_75, RBtnColorCycleBrightness_100;
        internal RadioButton rbSpeed_Slow_ColorCycle, rbSpeed_Normal_ColorCycle, rbSpeed_Fast_ColorCycle;

        /// <summary>
        /// Wave panel controls. PatternWaveCanvas is the only Canvas in this group with mouse
        /// handlers; Canvas_Wave gets none.
        /// </summary>
        internal Canvas Canvas_Wave, PatternWaveCanvas;
        internal Label LblColor_Wave, LblPattern_Wave, LblHue_Wave, lblSaturation_Wave, lblBrightness_Wave, lblDirection_Wave, lblLed_Wave, lblSpeed_Wave, lblWidth_Wave;
        /// <summary>
        /// Only two color-level choices here, single and random, both on WaveColorLevel_Checked.
        /// </summary>
        internal RadioButton RbtnSingle_Wave, RbtnRandom_Wave;
        /// <summary>
        /// Nine direction choices sharing WaveDiraction_Checked.
        /// </summary>
        internal RadioButton RbtnDiractionUp_Wave, RbtnDiractionDown_Wave, RbtnDiractionLeft_Wave, RbtnDiractionRight_Wave, RbtnDiractionSplit_Wave,
            RbtnDiractionDl_Wave, RbtnDiractionDr_Wave, RbtnDiractionUr_Wave, RbtnDiractionUl_Wave;
        internal RadioButton RBtnWaveBrightness_0, RBtnWaveBrightness_25, RBtnWaveBrightness_50, RBtnWaveBrightness_75, RBtnWaveBrightness_100;
        internal RadioButton RbtnSpeedSlow_Wave, RbtnSpeedMedium_Wave, RbtnSpeedFast_Wave;
        /// <summary>
        /// The width group has three buttons on WaveWidth_Checked, separate from the speed group's
        /// WaveSpeed_Checked.
        /// </summary>
        internal RadioButton RbtnWidthNarrow_Wave, RbtnWidthMedium_Wave, RbtnWidthWidth_Wave;
        /// <summary>
        /// cbColorPattern_Wave raises SelectionChanged into ColorPattern_OnSelectionChanged, the
        /// same handler used by cbColorPattern_Ripple.
        /// </summary>
        internal ComboBox cbColorPattern_Wave;
        /// <summary>
        /// Six items for the pattern combo box. BuildLayout constructs them but adds none of them
        /// to cbColorPattern_Wave.Items, so the box holds no items right after that call.
        /// </summary>
        internal ComboBoxItem cbColorPattern00_Wave, cbColorPattern01_Wave, cbColorPattern02_Wave, cbColorPattern03_Wave, cbColorPattern04_Wave, cbColorPattern05_Wave;
        internal Rectangle RectWaveComboboxitem;
        internal Image ImgWaveComboboxitem, imgLightingColorMask_Wave, imgSlider_saturation_Wave, imgSlider_Brighness_Wave, img_Wave_Breathing, img_Dir_Wave, img_Dir_Width;
        /// <summary>
        /// sliderColorBar_Wave is a plain Slider with no handler attached, unlike the saturation
        /// and brightness sliders declared with it.
        /// </summary>
        internal Slider sliderColorBar_Wave, slider_Saturation_Wave, slider_Brighness_Wave;
        internal TextBox TbWaveHue;
        internal NumericUpDown ucColorH_Wave, ucColorR_Wave, ucColorG_Wave, ucColorB_Wave, ucColorS_Wave, ucColorL_Wave;
        internal ColorPicker ucColorPicker_Wave;
        /// <summary>
        /// BtnAdd_Wave and BtnDel_Wave report to OnClick rather than to rgbButton_Click, although
        /// they are declared together with the r, b and g buttons.
        /// </summary>
        internal Button BtnWaveImglight_r, BtnWaveImglight_b, BtnWaveImglight_g, BtnAdd_Wave, BtnDel_Wave;
        internal Border mask_Wave;

        /// <summary>
        /// Ripple panel controls. Besides its main canvas the panel has four more Canvas fields.
        /// Only PatternRippleCanvas gets mouse handlers; the three Mask canvases get none.
        /// </summary>
        internal Canvas Canvas_Ripple, RectCombox_Mask, sliderColorBar_Ripple_Mask, PatternRippleCanvas, PatternRippleCanvas_Mask;
        internal Label LblColor_Ripple, LblPattern_Ripple, LblHue_Ripple, lblSaturation_Ripple, LblBrightness_Ripple, LblLed_Ripple, lblSpeed_Ripple, lblWidth_Ripple;
        internal RadioButton RbtnSingle_Ripple, RbtnRandom_Ripple;
        internal RadioButton RBtnRippleBrightness_0, RBtnRippleBrightness_25, RBtnRippleBrightness_50, RBtnRippleBrightness_75, RBtnRippleBrightness_100;
        internal RadioButton RbtnSpeedSlow_Ripple, RbtnSpeedMedium_Ripple, RbtnSpeedFast_Ripple;
        internal RadioButton RbtnWidthNarrow_Ripple, RbtnWidthMedium_Ripple, RbtnWidthWidth_Ripple;
        internal ComboBox cbColorPattern_Ripple;
        /// <summary>
        /// Same six-item arrangement as the Wave combo box. The items are constructed but not added
        /// to cbColorPattern_Ripple.
        /// </summary>
        internal ComboBoxItem cbColorPattern00_Ripple, cbColorPattern01_Ripple, cbColorPattern02_Ripple, cbColorPattern03_Ripple, cbColorPattern04_Ripple, cbColorPattern05_Ripple;
        internal Rectangle RectRippleComboboxitem;
        internal Image ImgRippleComboboxitem, imgLightingColorMask_Ripple, imgSlider_saturation_Ripple, imgSlider_Brighness_Ripple, img_Ripple_Breathing, img_Dir_Ripple, img_Dir_Width_Ripple;
        /// <summary>
        /// sliderColorBar_Ripple, like its Wave counterpart, has no handlers. The other two sliders
        /// are built by NewSlider.
        /// </summary>
        internal Slider sliderColorBar_Ripple, slider_Saturation_Ripple, slider_Brighness_Ripple;
        internal TextBox TbRippleHue;
        internal NumericUpDown ucColorH_Ripple, ucColorR_Ripple, ucColorG_Ripple, ucColorB_Ripple, ucColorS_Ripple, ucColorL_Ripple;
        internal ColorPicker ucColorPicker_Ripple;
        /// <summary>
        /// BtnAdd_Ripple and BtnDel_Ripple go to OnClick; the three color buttons go to
        /// rgbButton_Click.
        /// </summary>
        internal Button BtnAdd_Ripple, BtnDel_Ripple, BtnRippleImglight_r, BtnRippleImglight_b, BtnRippleImglight_g;
        internal Border mask_Ripple;

        /// <summary>
        /// Reactive panel controls, laid out in the same groups as Breathing: color level, single
        /// and double color, brightness and duration. Each group has its own handler.
        /// </summary>
        internal Canvas Canvas_Reactive;
        internal Label lblColor_Reactive, LblHue_Reactive, LblSaturation_Reactive, LblBrighness_Reactive, LblLed_Reactive, LblDuration_Reactive;
        internal RadioButton RbtnSingle_Reactive, RbtnDouble_Reactive, RbtnRandom_Reactive;
        internal RadioButton RbtnSingleColor_Reactive, RbtnDoubleColor01_Reactive, RbtnDoubleColor02_Reactive;
        internal RadioButton RBtnReactiveBrightness_0, RBtnReactiveBrightness_25, RBtnReactiveBrightness_50, RBtnReactiveBrightness_75, RBtnReactiveBrightness_100;
        internal RadioButton RbtnSpeedShort_DURATION_Reactive, RbtnSpeedMedium_DURATION_Reactive, RbtnSpeedLong_DURATION_Reactive;
        internal TextBox TbReactiveHue;
        internal NumericUpDown ucColorH_Reactive, ucColorR_Reactive, ucColorG_Reactive, ucColorB_Reactive, ucColorS_Reactive, ucColorL_Reactive;
        internal ColorPicker ucColorPicker_Reactive;
        internal Button BtnReactiveImglight_r, BtnReactiveImglight_b, BtnReactiveImglight_g;
        internal Image imgSlider_saturation_Reactive, imgSlider_Brighness_Reactive, img_Brighness_Reactive, img_Dir_Reactive;
        internal Slider slider_Saturation_Reactive, slider_Brighness_Reactive;
        internal Border mask_Reactive;

        /// <summary>
        /// StarryNight panel controls. The color choice is split into a sky group (single or off)
        /// and a stars group (single, double, random), each with its own handler. A group of four
        /// single and double color buttons shares StarsStarryNightDoubleColor_Checked.
        /// </summary>
        internal Canvas Canvas_StarryNight;
        internal Label LblColor_StarryNight, LblSky_StarryNight, LblStars_StarryNight, LblSaturation_StarryNight, LblBrighness_StarryNight, LblLed_StarryNight, LblSpeed_StarryNight;
        internal RadioButton RbtnSingle_SkyStarryNight, RbtnOff_SkyStarryNight;
        internal RadioButton RbtnSingle_StarsStarryNight, RbtnDouble_StarsStarryNight, RbtnRandom_StarStarryNight;
        /// <summary>
        /// Four buttons on one handler, two of them single-color buttons for sky and stars and two
        /// of them double-color buttons, so the handler must read the sender to know which is
        /// meant.
        /// </summary>
        internal RadioButton RbtnSingleColor_StarsStarryNight_Sky, RbtnSingleColor_StarsStarryNight_Stars, RbtnDoubleColor01_StarsStarryNight, RbtnDoubleColor02_StarsStarryNight;
        internal RadioButton RBtnStarryNightBrightness_0, RBtnStarryNightBrightness_25, RBtnStarryNightBrightness_50, RBtnStarryNightBrightness_75, RBtnStarryNightBrightness_100;
        internal RadioButton RbtnSpeedShort_DURATION_StarryNight, RbtnSpeedMedium_DURATION_StarryNight, RbtnSpeedLong_DURATION_StarryNight;
        internal TextBox TbStarryNightHue;
        internal NumericUpDown ucColorH_StarryNight, ucColorR_StarryNight, ucColorG_StarryNight, ucColorB_StarryNight, ucColorS_StarryNight, ucColorL_StarryNight;
        internal ColorPicker ucColorPicker_StarryNight;
        internal Button BtnStarryNightImglight_r, BtnStarryNightImglight_b, BtnStarryNightImglight_g;
        internal Image imgSlider_saturation_StarryNight, imgSlider_Brighness_StarryNight, img_StarryNight_Breathing, img_Dir_StarryNight;
        internal Slider slider_Saturation_StarryNight, slider_Brighness_StarryNight;
        internal Border mask_StarryNight;

        /// <summary>
        /// Quicksand panel controls. Its six Color buttons share QuicksandColorLevel_Checked with
        /// the single and random buttons, but they subscribe to Checked only.
        /// </summary>
        internal Canvas Canvas_Quicksand;
        internal Label LblColor_Quicksand, LblSaturation_Quicksand, LblBrighness_Quicksand, LblDirection_Quicksand, LblLed_Quicksand, LblSpeed_Quicksand;
        internal RadioButton RbtnSingle_Quicksand, RbtnRandom_Quicksand;
        internal RadioButton RbtnQuicksand_Color1, RbtnQuicksand_Color2, RbtnQuicksand_Color3, RbtnQuicksand_Color4, RbtnQuicksand_Color5, RbtnQuicksand_Color6;
        /// <summary>
        /// Only two directions, up and down, compared with the nine of the Wave panel.
        /// </summary>
        internal RadioButton RbtnDiractionUp_Quicksand, RbtnDiractionDown_Quicksand;
        internal RadioButton RBtnQuicksandBrightness_0, RBtnQuicksandBrightness_25, RBtnQuicksandBrightness_50, RBtnQuicksandBrightness_75, RBtnQuicksandBrightness_100;
        internal RadioButton RbtnSpeedSlow_Quicksand, RbtnSpeedMedium_Quicksand, RbtnSpeedFast_Quicksand;
        internal TextBox TbQuicksandHue;
        internal NumericUpDown ucColorH_Quicksand, ucColorR_Quicksand, ucColorG_Quicksand, ucColorB_Quicksand, ucColorS_Quicksand, ucColorL_Quicksand;
        internal ColorPicker ucColorPicker_Quicksand;
        internal Button BtnQuicksandImglight_r, BtnQuicksandImglight_b, BtnQuicksandImglight_g;
        internal Image imgSlider_saturation_Quicksand, imgSlider_Brighness_Quicksand, img_Ripple_Quicksand, img_Dir_Quicksand;
        internal Slider slider_Saturation_Quicksand, slider_Brighness_Quicksand;
        internal Border mask_Quicksand;

        /// <summary>
        /// Current panel controls, field for field the same shape as StarryNight, with Current in
        /// place of StarryNight in every name and handler.
        /// </summary>
        internal Canvas Canvas_Current;
        internal Label LblColor_Current, LblSky_Current, LblStars_Current, LblSaturation_Current, LblBrighness_Current, LblLed_Current, LblSpeed_Current;
        internal RadioButton RbtnSingle_SkyCurrent, RbtnOff_SkyCurrent;
        internal RadioButton RbtnSingle_StarsCurrent, RbtnDouble_StarsCurrent, RbtnRandom_StarCurrent;
        internal RadioButton RbtnSingleColor_StarsCurrent_Sky, RbtnSingleColor_StarsCurrent_Stars, RbtnDoubleColor01_StarsCurrent, RbtnDoubleColor02_StarsCurrent;
        internal RadioButton RBtnCurrentBrightness_0, RBtnCurrentBrightness_25, RBtnCurrentBrightness_50, RBtnCurrentBrightness_75, RBtnCurrentBrightness_100;
        internal RadioButton RbtnSpeedShort_DURATION_Current, RbtnSpeedMedium_DURATION_Current, RbtnSpeedLong_DURATION_Current;
        internal TextBox TbCurrentHue;
        internal NumericUpDown ucColorH_Current, ucColorR_Current, ucColorG_Current, ucColorB_Current, ucColorS_Current, ucColorL_Current;
        internal ColorPicker ucColorPicker_Current;
        internal Button BtnCurrentImglight_r, BtnCurrentImglight_b, BtnCurrentImglight_g;
        internal Image imgSlider_saturation_Current, imgSlider_Brighness_Current, img_Current, img_Dir_Current;
        internal Slider slider_Saturation_Current, slider_Brighness_Current;
        internal Border mask_Current;

        /// <summary>
        /// RainDrop panel controls, again the same shape as StarryNight and Current, with their own
        /// set of RainDrop handlers.
        /// </summary>
        internal Canvas Canvas_RainDrop;
        internal Label LblColor_RainDrop, LblSky_RainDrop, LblStars_RainDrop, LblSaturation_RainDrop, LblBrighness_RainDrop, LblLed_RainDrop, LblSpeed_RainDrop;
        internal RadioButton RbtnSingle_SkyRainDrop, RbtnOff_SkyRainDrop;
        internal RadioButton RbtnSingle_StarsRainDrop, RbtnDouble_StarsRainDrop, RbtnRandom_StarRainDrop;
        internal RadioButton RbtnSingleColor_StarsRainDrop_Sky, RbtnSingleColor_StarsRainDrop_Stars, RbtnDoubleColor01_StarsRainDrop, RbtnDoubleColor02_StarsRainDrop;
        internal RadioButton RBtnRainDropBrightness_0, RBtnRainDropBrightness_25, RBtnRainDropBrightness_50, RBtnRainDropBrightness_75, RBtnRainDropBrightness_100;
        internal RadioButton RbtnSpeedShort_DURATION_RainDrop, RbtnSpeedMedium_DURATION_RainDrop, RbtnSpeedLong_DURATION_RainDrop;
        internal TextBox TbRainDropHue;
        internal NumericUpDown ucColorH_RainDrop, ucColorR_RainDrop, ucColorG_RainDrop, ucColorB_RainDrop, ucColorS_RainDrop, ucColorL_RainDrop;
        internal ColorPicker ucColorPicker_RainDrop;
        internal Button BtnRainDropImglight_r, BtnRainDropImglight_b, BtnRainDropImglight_g;
        internal Image imgSlider_saturation_RainDrop, imgSlider_Brighness_RainDrop, img_RainDrop, img_Dir_RainDrop;
        internal Slider slider_Saturation_RainDrop, slider_Brighness_RainDrop;
        internal Border mask_RainDrop;
        #endregion Layout

        #region Layout Builders
        /// <summary>
        /// Creates a RadioButton and subscribes onChecked to Checked. It subscribes onUnchecked to
        /// Unchecked only when onUnchecked is not null. Every caller passes a method for onChecked;
        /// only the Quicksand Color buttons pass null for onUnchecked, so they report selection but
        /// not deselection. The handlers are attached before the button is returned, so any later
        /// assignment of IsChecked in code, such as setting a default, already raises them.
        /// </summary>
        static RadioButton NewRadioButton(RoutedEventHandler onChecked, RoutedEventHandler onUnchecked)
        {
            RadioButton radioButton = new RadioButton();
            radioButton.Checked += onChecked;
            if (onUnchecked != null)
                radioButton.Unchecked += onUnchecked;
            return radioButton;
        }

        /// <summary>
        /// Creates a CheckBox that calls the same handler on Checked and on Unchecked, so the
        /// handler fires on each toggle and must read IsChecked to learn the new state. Setting
        /// IsChecked to null raises Indeterminate instead, which is not subscribed here.
        /// </summary>
        static CheckBox NewCheckBox(RoutedEventHandler handler)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Checked += handler;
            checkBox.Unchecked += handler;
            return checkBox;
        }

        /// <summary>
        /// Creates a Button with one Click handler. Every button in BuildLayout comes from this
        /// method and is given either OnClick or rgbButton_Click.
        /// </summary>
        static Button NewButton(RoutedEventHandler click)
        {
            Button button = new Button();
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Creates a Slider with three handlers. PreviewMouseLeftButtonDown and
        /// PreviewMouseLeftButtonUp are tunnelling events, raised on the slider before its thumb or
        /// track handles the press, so they still arrive when the thumb marks the bubbling event
        /// handled. ValueChanged fires on every change of Value, whether it comes from the mouse,
        /// the keyboard or code. The press and release events are the ones here that mark when the
        /// left button is held down on the slider.
        /// </summary>
        static Slider NewSlider(MouseButtonEventHandler mouseDown, MouseButtonEventHandler mouseUp, RoutedPropertyChangedEventHandler<double> valueChanged)
        {
            Slider slider = new Slider();
            slider.PreviewMouseLeftButtonDown += mouseDown;
            slider.PreviewMouseLeftButtonUp += mouseUp;
            slider.ValueChanged += valueChanged;
            return slider;
        }

        /// <summary>
        /// Creates a Canvas that reports mouse moves and presses through tunnelling preview events,
        /// so a child element cannot hide them by handling the bubbling events. PreviewMouseDown is
        /// raised for any mouse button, not only the left one. While the Canvas Background is null,
        /// as it is after construction, the canvas receives mouse input only where a child element
        /// lies.
        /// </summary>
        static Canvas NewPatternCanvas(MouseEventHandler mouseMove, MouseButtonEventHandler mouseDown)
        {
            Canvas canvas = new Canvas();
            canvas.PreviewMouseMove += mouseMove;
            canvas.PreviewMouseDown += mouseDown;
            return canvas;
        }

        /// <summary>
        /// Assigns a new element to each field, panel by panel, and attaches handlers through the
        /// factory methods. No element here refers to another, so reordering the lines within a
        /// panel does not change any wiring. The method must run before any code reads these
        /// fields. Handlers are live from here on, so later code that sets IsChecked, Value or
        /// SelectedIndex fires them. A second call would replace every element with a fresh one and
        /// leave the old ones, with their handlers, wherever they had been placed.
        /// </summary>
        void BuildLayout()
        {
            // Main-screen elements first. None of them gets a parent here, so MainCanvas starts
            // with no children.
            MainCanvas = new Canvas();
            Imgline_02 = new Image();
            Img_Layout_Default_104 = new Image();
            Img_Layout_Default_105 = new Image();
            lblCustomEffectSettings = new Label();
            lblGamingPresets = new Label();
            ckAll = NewCheckBox(OnCheck);
            ckWASD = NewCheckBox(OnCheck);
            ckQWER = NewCheckBox(OnCheck);
            ckNumbers = NewCheckBox(OnCheck);
            ckFnKeys = NewCheckBox(OnCheck);
            ckArrowKeys = NewCheckBox(OnCheck);
            lblEffect = new Label();
            btnAdd = NewButton(OnClick);
            btnDelete = NewButton(OnClick);
            // ListView has no factory, so SelectionChanged is attached by hand. Both lists use the
            // same handler.
            lvAddEffect = new ListView();
            lvAddEffect.SelectionChanged += OnSelectionChanged;
            lvEffect = new ListView();
            lvEffect.SelectionChanged += OnSelectionChanged;

            #region Static
            Canvas_Static = new Canvas();
            lblColor_Static = new Label();
            LblLed_Static = new Label();
            img_Brighness_Static = new Image();
            // Passing StaticBrightness_Checked for both events means that a move from 25 to 75
            // calls it twice. It runs once with RBtnStaticBrightness_25 as sender as that button
            // unchecks, and once with RBtnStaticBrightness_75 as it checks, provided the five
            // buttons end up in one radio group.
            RBtnStaticBrightness_0 = NewRadioButton(StaticBrightness_Checked, StaticBrightness_Checked);
            RBtnStaticBrightness_25 = NewRadioButton(StaticBrightness_Checked, StaticBrightness_Checked);
            RBtnStaticBrightness_50 = NewRadioButton(StaticBrightness_Checked, StaticBrightness_Checked);
            RBtnStaticBrightness_75 = NewRadioButton(StaticBrightness_Checked, StaticBrightness_Checked);
            RBtnStaticBrightness_100 = NewRadioButton(StaticBrightness_Checked, StaticBrightness_Checked);
            LblSaturation_Static = new Label();
            imgSlider_saturation_Static = new Image();
            // The Static sliders take the unsuffixed handler names; the later panels pass handlers
            // named after their panel.
            slider_S = NewSlider(slider_S_PreviewMouseLeftButtonDown, slider_S_PreviewMouseLeftButtonUp, slider_S_ValueChanged);
            LblBrightness_Static = new Label();
            imgSlider_Brighness_Static = new Image();
            slider_B = NewSlider(slider_B_PreviewMouseLeftButtonDown, slider_B_PreviewMouseLeftButtonUp, slider_B_ValueChanged);
            TbStaticHue = new TextBox();
            ucColorH_Static = new NumericUpDown();
            LblHue_Static = new Label();
            ucColorS_Static = new NumericUpDown();
            ucColorL_Static = new NumericUpDown();
            ucColorPicker_Static = new ColorPicker();
            ucColorUpDown_Static = new StackPanel();
            ucColorR_Static = new NumericUpDown();
            ucColorG_Static = new NumericUpDown();
            ucColorB_Static = new NumericUpDown();
            // Created in r, b, g order, all on rgbButton_Click.
            BtnStaticImglight_r = NewButton(rgbButton_Click);
            BtnStaticImglight_b = NewButton(rgbButton_Click);
            BtnStaticImglight_g = NewButton(rgbButton_Click);
            #endregion Static

            #region Breathing
            Canvas_Breathing = new Canvas();
            lblColor_Breathing = new Label();
            // The color-level buttons (single, double, random) share one handler for check and
            // uncheck.
            RbtnSingle_Breathing = NewRadioButton(BreathingColorLevel_Checked, BreathingColorLevel_Checked);
            RbtnDouble_Breathing = NewRadioButton(BreathingColorLevel_Checked, BreathingColorLevel_Checked);
            RbtnRandom_Breathing = NewRadioButton(BreathingColorLevel_Checked, BreathingColorLevel_Checked);
            // The single and double color buttons get a separate handler, so selecting among them
            // does not call BreathingColorLevel_Checked.
            RbtnSingleColor_Breathing = NewRadioButton(BreathingDoubleColor_Checked, BreathingDoubleColor_Checked);
            RbtnDoubleColor01_Breathing = NewRadioButton(BreathingDoubleColor_Checked, BreathingDoubleColor_Checked);
            RbtnDoubleColor02_Breathing = NewRadioButton(BreathingDoubleColor_Checked, BreathingDoubleColor_Checked);
            TbBreathingHue = new TextBox();
            ucColorH_Breathing = new NumericUpDown();
            LblHue_Breathing = new Label();
            ucColorPicker_Breathing = new ColorPicker();
            ucColorR_Breathing = new NumericUpDown();
            ucColorG_Breathing = new NumericUpDown();
            ucColorB_Breathing = new NumericUpDown();
            ucColorS_Breathing = new NumericUpDown();
            ucColorL_Breathing = new NumericUpDown();
            BtnBreathingImglight_r = NewButton(rgbButton_Click);
            BtnBreathingImglight_b = NewButton(rgbButton_Click);
            BtnBreathingImglight_g = NewButton(rgbButton_Click);
            LblSaturation_Breathing = new Label();
            imgSlider_saturation_Breathing = new Image();
            // Saturation slider: press and release hooks plus its own value handler, each with a
            // _Breathing suffix.
            slider_Saturation_Breathing = NewSlider(slider_S_PreviewMouseLeftButtonDown_Breathing, slider_S_PreviewMouseLeftButtonUp_Breathing, slider_Saturation_Breathing_ValueChanged);
            LblBrighness_Breathing = new Label();
            imgSlider_Brighness_Breathing = new Image();
            slider_Brighness_Breathing = NewSlider(slider_B_PreviewMouseLeftButtonDown_Breathing, slider_B_PreviewMouseLeftButtonUp_Breathing, slider_Brighness_Breathing_ValueChanged);
            LblLed_Breathing = new Label();
            img_Brighness_Breathing = new Image();
            RBtnBreathingBrightness_0 = NewRadioButton(BreathingBrightness_Checked, BreathingBrightness_Checked);
            RBtnBreathingBrightness_25 = NewRadioButton(BreathingBrightness_Checked, BreathingBrightness_Checked);
            RBtnBreathingBrightness_50 = NewRadioButton(BreathingBrightness_Checked, BreathingBrightness_Checked);
            RBtnBreathingBrightness_75 = NewRadioButton(BreathingBrightness_Checked, BreathingBrightness_Checked);
            RBtnBreathingBrightness_100 = NewRadioButton(BreathingBrightness_Checked, BreathingBrightness_Checked);
            LblDuration_Breathing = new Label();
            img_Dir_Breathing_ = new Image();
            // The duration group has three buttons, all on BreathingDuration_Checked.
            RbtnSpeedShort_DURATION_Breathing = NewRadioButton(BreathingDuration_Checked, BreathingDuration_Checked);
            RbtnSpeedMedium_DURATION_Breathing = NewRadioButton(BreathingDuration_Checked, BreathingDuration_Checked);
            RbtnSpeedLong_DURATION_Breathing = NewRadioButton(BreathingDuration_Checked, BreathingDuration_Checked);
            // mask_Breathing is created as an empty Border with no handlers.
            mask_Breathing = new Border();
            #endregion Breathing

            #region ColorCycle
            Canvas_ColorCycle = new Canvas();
            ucColorPicker_ColorCycle = new ColorPicker();
            ucColorUpDown_ColorCycle = new StackPanel();
            ucColorR_ColorCycle = new NumericUpDown();
            ucColorG_ColorCycle = new NumericUpDown();
            ucColorB_ColorCycle = new NumericUpDown();
            LblLed_ColorCycle = new Label();
            img_Brighness_ColorCycle = new Image();
            // Brightness buttons take the same handler as the speed buttons below. The other
            // panels give brightness a handler of its own.
            RBtnColorCycleBrightness_0 = NewRadioButton(OnCheck_RadioButton_ColorCycle, OnCheck_RadioButton_ColorCycle);
            RBtnColorCycleBrightness_25 = NewRadioButton(OnCheck_RadioButton_ColorCycle, OnCheck_RadioButton_ColorCycle);
            RBtnColorCycleBrightness_50 = NewRadioButton(OnCheck_RadioButton_ColorCycle, OnCheck_RadioButton_ColorCycle);
            RBtnColorCycleBrightness_75 = NewRadioButton(OnCheck_RadioButton_ColorCycle, OnCheck_RadioButton_ColorCycle);
            RBtnColorCycleBrightness_100 = NewRadioButton(OnCheck_RadioButton_ColorCycle, OnCheck_RadioButton_ColorCycle);
            lblSpeed_ColorCycle = new Label();
            img_Dir_ColorCycle = new Image();
            // The speed group reuses OnCheck_RadioButton_ColorCycle, so this handler also receives
            // the speed changes.
            rbSpeed_Slow_ColorCycle = NewRadioButton(OnCheck_RadioButton_ColorCycle, OnCheck_RadioButton_ColorCycle);
            rbSpeed_Normal_ColorCycle = NewRadioButton(OnCheck_RadioButton_ColorCycle, OnCheck_RadioButton_ColorCycle);
            rbSpeed_Fast_ColorCycle = NewRadioButton(OnCheck_RadioButton_ColorCycle, OnCheck_RadioButton_ColorCycle);
            #endregion ColorCycle

            #region Wave
            Canvas_Wave = new Canvas();
            LblColor_Wave = new Label();
            // Wave color level, single or random, on one handler for both events.
            RbtnSingle_Wave = NewRadioButton(WaveColorLevel_Checked, WaveColorLevel_Checked);
            RbtnRandom_Wave = NewRadioButton(WaveColorLevel_Checked, WaveColorLevel_Checked);
            LblPattern_Wave = new Label();
            // The only Wave control wired by hand rather than through a factory. Its handler is
            // shared with cbColorPattern_Ripple, so the sender tells which panel's pattern
            // changed.
            cbColorPattern_Wave = new ComboBox();
            cbColorPattern_Wave.SelectionChanged += ColorPattern_OnSelectionChanged;
            // The six items are only constructed here; none of them is added to
            // cbColorPattern_Wave.
            cbColorPattern00_Wave = new ComboBoxItem();
            cbColorPattern01_Wave = new ComboBoxItem();
            cbColorPattern02_Wave = new ComboBoxItem();
            cbColorPattern03_Wave = new ComboBoxItem();
            cbColorPattern04_Wave = new ComboBoxItem();
            cbColorPattern05_Wave = new ComboBoxItem();
            RectWaveComboboxitem = new Rectangle();
            ImgWaveComboboxitem = new Image();
            // A plain Slider with no press, release or value handler, unlike
            // slider_Saturation_Wave and slider_Brighness_Wave.
            sliderColorBar_Wave = new Slider();
            // PatternWaveCanvas and PatternRippleCanvas both send moves and presses to
            // canvas_MouseMove and canvas_MouseDown, so those handlers receive events from both
            // panels.
            PatternWaveCanvas = NewPatternCanvas(canvas_MouseMove, canvas_MouseDown);
            TbWaveHue = new TextBox();
            ucColorH_Wave = new NumericUpDown();
            LblHue_Wave = new Label();
            ucColorPicker_Wave = new ColorPicker();
            ucColorR_Wave = new NumericUpDown();
            ucColorG_Wave = new NumericUpDown();
            ucColorB_Wave = new NumericUpDown();
            ucColorS_Wave = new NumericUpDown();
            ucColorL_Wave = new NumericUpDown();
            imgLightingColorMask_Wave = new Image();
            BtnWaveImglight_r = NewButton(rgbButton_Click);
            BtnWaveImglight_b = NewButton(rgbButton_Click);
            BtnWaveImglight_g = NewButton(rgbButton_Click);
            lblSaturation_Wave = new Label();
            imgSlider_saturation_Wave = new Image();
            // The Wave saturation and brightness sliders each get their own _Wave press, release
            // and value handlers.
            slider_Saturation_Wave = NewSlider(slider_S_PreviewMouseLeftButtonDown_Wave, slider_S_PreviewMouseLeftButtonUp_Wave, slider_Saturation_Wave_ValueChanged);
            lblBrightness_Wave = new Label();
            imgSlider_Brighness_Wave = new Image();
            slider_Brighness_Wave = NewSlider(slider_B_PreviewMouseLeftButtonDown_Wave, slider_B_PreviewMouseLeftButtonUp_Wave, slider_Brighness_Wave_ValueChanged);
            lblDirection_Wave = new Label();
            // Nine direction buttons, all on WaveDiraction_Checked for both events. Switching from
            // Up to Dl gives two calls, one per button, if they share a group.
            RbtnDiractionUp_Wave = NewRadioButton(WaveDiraction_Checked, WaveDiraction_Checked);
            RbtnDiractionDown_Wave = NewRadioButton(WaveDiraction_Checked, WaveDiraction_Checked);
            RbtnDiractionLeft_Wave = NewRadioButton(WaveDiraction_Checked, WaveDiraction_Checked);
            RbtnDiractionRight_Wave = NewRadioButton(WaveDiraction_Checked, WaveDiraction_Checked);
            RbtnDiractionSplit_Wave = NewRadioButton(WaveDiraction_Checked, WaveDiraction_Checked);
            RbtnDiractionDl_Wave = NewRadioButton(WaveDiraction_Checked, WaveDiraction_Checked);
            RbtnDiractionDr_Wave = NewRadioButton(WaveDiraction_Checked, WaveDiraction_Checked);
            RbtnDiractionUr_Wave = NewRadioButton(WaveDiraction_Checked, WaveDiraction_Checked);
            RbtnDiractionUl_Wave = NewRadioButton(WaveDiraction_Checked, WaveDiraction_Checked);
            lblLed_Wave = new Label();
            img_Wave_Breathing = new Image();
            RBtnWaveBrightness_0 = NewRadioButton(WaveBrightness_Checked, WaveBrightness_Checked);
            RBtnWaveBrightness_25 = NewRadioButton(WaveBrightness_Checked, WaveBrightness_Checked);
            RBtnWaveBrightness_50 = NewRadioButton(WaveBrightness_Checked, WaveBrightness_Checked);
            RBtnWaveBrightness_75 = NewRadioButton(WaveBrightness_Checked, WaveBrightness_Checked);
            RBtnWaveBrightness_100 = NewRadioButton(WaveBrightness_Checked, WaveBrightness_Checked);
            lblSpeed_Wave = new Label();
            img_Dir_Wave = new Image();
            RbtnSpeedSlow_Wave = NewRadioButton(WaveSpeed_Checked, WaveSpeed_Checked);
            RbtnSpeedMedium_Wave = NewRadioButton(WaveSpeed_Checked, WaveSpeed_Checked);
            RbtnSpeedFast_Wave = NewRadioButton(WaveSpeed_Checked, WaveSpeed_Checked);
            lblWidth_Wave = new Label();
            img_Dir_Width = new Image();
            // The width group has three buttons on WaveWidth_Checked.
            RbtnWidthNarrow_Wave = NewRadioButton(WaveWidth_Checked, WaveWidth_Checked);
            RbtnWidthMedium_Wave = NewRadioButton(WaveWidth_Checked, WaveWidth_Checked);
            RbtnWidthWidth_Wave = NewRadioButton(WaveWidth_Checked, WaveWidth_Checked);
            // BtnAdd_Wave and BtnDel_Wave share OnClick with the main add, delete, back and save
            // buttons.
            BtnAdd_Wave = NewButton(OnClick);
            BtnDel_Wave = NewButton(OnClick);
            mask_Wave = new Border();
            #endregion Wave

            #region Ripple
            Canvas_Ripple = new Canvas();
            LblColor_Ripple = new Label();
            // Ripple color level, single or random, on RippleColorLevel_Checked for both events.
            RbtnSingle_Ripple = NewRadioButton(RippleColorLevel_Checked, RippleColorLevel_Checked);
            RbtnRandom_Ripple = NewRadioButton(RippleColorLevel_Checked, RippleColorLevel_Checked);
            LblPattern_Ripple = new Label();
            cbColorPattern_Ripple = new ComboBox();
            // Same handler as the Wave combo box.
            cbColorPattern_Ripple.SelectionChanged += ColorPattern_OnSelectionChanged;
            cbColorPattern00_Ripple = new ComboBoxItem();
            cbColorPattern01_Ripple = new ComboBoxItem();
            cbColorPattern02_Ripple = new ComboBoxItem();
            cbColorPattern03_Ripple = new ComboBoxItem();
            cbColorPattern04_Ripple = new ComboBoxItem();
            cbColorPattern05_Ripple = new ComboBoxItem();
            RectRippleComboboxitem = new Rectangle();
            ImgRippleComboboxitem = new Image();
            // RectCombox_Mask, sliderColorBar_Ripple_Mask and PatternRippleCanvas_Mask are bare
            // Canvases with no handlers.
            RectCombox_Mask = new Canvas();
            BtnAdd_Ripple = NewButton(OnClick);
            BtnDel_Ripple = NewButton(OnClick);
            // Plain Slider with no handlers, like sliderColorBar_Wave.
            sliderColorBar_Ripple = new Slider();
            sliderColorBar_Ripple_Mask = new Canvas();
            // Shares canvas_MouseMove and canvas_MouseDown with PatternWaveCanvas.
            PatternRippleCanvas = NewPatternCanvas(canvas_MouseMove, canvas_MouseDown);
            PatternRippleCanvas_Mask = new Canvas();
            TbRippleHue = new TextBox();
            ucColorH_Ripple = new NumericUpDown();
            LblHue_Ripple = new Label();
            ucColorPicker_Ripple = new ColorPicker();
            ucColorR_Ripple = new NumericUpDown();
            ucColorG_Ripple = new NumericUpDown();
            ucColorB_Ripple = new NumericUpDown();
            ucColorS_Ripple = new NumericUpDown();
            ucColorL_Ripple = new NumericUpDown();
            imgLightingColorMask_Ripple = new Image();
            BtnRippleImglight_r = NewButton(rgbButton_Click);
            BtnRippleImglight_b = NewButton(rgbButton_Click);
            BtnRippleImglight_g = NewButton(rgbButton_Click);
            lblSaturation_Ripple = new Label();
            imgSlider_saturation_Ripple = new Image();
            // The Ripple sliders use their own _Ripple press, release and value handlers.
            slider_Saturation_Ripple = NewSlider(slider_S_PreviewMouseLeftButtonDown_Ripple, slider_S_PreviewMouseLeftButtonUp_Ripple, slider_Saturation_Ripple_ValueChanged);
            LblBrightness_Ripple = new Label();
            imgSlider_Brighness_Ripple = new Image();
            slider_Brighness_Ripple = NewSlider(slider_B_PreviewMouseLeftButtonDown_Ripple, slider_B_PreviewMouseLeftButtonUp_Ripple, slider_Brighness_Ripple_ValueChanged);
            LblLed_Ripple = new Label();
            img_Ripple_Breathing = new Image();
            RBtnRippleBrightness_0 = NewRadioButton(RippleBrightness_Checked, RippleBrightness_Checked);
            RBtnRippleBrightness_25 = NewRadioButton(RippleBrightness_Checked, RippleBrightness_Checked);
            RBtnRippleBrightness_50 = NewRadioButton(RippleBrightness_Checked, RippleBrightness_Checked);
            RBtnRippleBrightness_75 = NewRadioButton(RippleBrightness_Checked, RippleBrightness_Checked);
            RBtnRippleBrightness_100 = NewRadioButton(RippleBrightness_Checked, RippleBrightness_Checked);
            lblSpeed_Ripple = new Label();
            img_Dir_Ripple = new Image();
            RbtnSpeedSlow_Ripple = NewRadioButton(RippleSpeed_Checked, RippleSpeed_Checked);
            RbtnSpeedMedium_Ripple = NewRadioButton(RippleSpeed_Checked, RippleSpeed_Checked);
            RbtnSpeedFast_Ripple = NewRadioButton(RippleSpeed_Checked, RippleSpeed_Checked);
            lblWidth_Ripple = new Label();
            img_Dir_Width_Ripple = new Image();
            RbtnWidthNarrow_Ripple = NewRadioButton(RippleWidth_Checked, RippleWidth_Checked);
            RbtnWidthMedium_Ripple = NewRadioButton(RippleWidth_Checked, RippleWidth_Checked);
            RbtnWidthWidth_Ripple = NewRadioButton(RippleWidth_Checked, RippleWidth_Checked);
            mask_Ripple = new Border();
            #endregion Ripple

            #region Reactive
            Canvas_Reactive = new Canvas();
            lblColor_Reactive = new Label();
            // Reactive color level has three buttons on ReactiveColorLevel_Checked.
            RbtnSingle_Reactive = NewRadioButton(ReactiveColorLevel_Checked, ReactiveColorLevel_Checked);
            RbtnDouble_Reactive = NewRadioButton(ReactiveColorLevel_Checked, ReactiveColorLevel_Checked);
            RbtnRandom_Reactive = NewRadioButton(ReactiveColorLevel_Checked, ReactiveColorLevel_Checked);
            // The single and double color buttons have their own handler, separate from the color
            // level.
            RbtnSingleColor_Reactive = NewRadioButton(ReactiveDoubleColor_Checked, ReactiveDoubleColor_Checked);
            RbtnDoubleColor01_Reactive = NewRadioButton(ReactiveDoubleColor_Checked, ReactiveDoubleColor_Checked);
            RbtnDoubleColor02_Reactive = NewRadioButton(ReactiveDoubleColor_Checked, ReactiveDoubleColor_Checked);
            TbReactiveHue = new TextBox();
            ucColorH_Reactive = new NumericUpDown();
            LblHue_Reactive = new Label();
            ucColorPicker_Reactive = new ColorPicker();
            ucColorR_Reactive = new NumericUpDown();
            ucColorG_Reactive = new NumericUpDown();
            ucColorB_Reactive = new NumericUpDown();
            ucColorS_Reactive = new NumericUpDown();
            ucColorL_Reactive = new NumericUpDown();
            BtnReactiveImglight_r = NewButton(rgbButton_Click);
            BtnReactiveImglight_b = NewButton(rgbButton_Click);
            BtnReactiveImglight_g = NewButton(rgbButton_Click);
            LblSaturation_Reactive = new Label();
            imgSlider_saturation_Reactive = new Image();
            slider_Saturation_Reactive = NewSlider(slider_S_PreviewMouseLeftButtonDown_Reactive, slider_S_PreviewMouseLeftButtonUp_Reactive, slider_Saturation_Reactive_ValueChanged);
            LblBrighness_Reactive = new Label();
            imgSlider_Brighness_Reactive = new Image();
            slider_Brighness_Reactive = NewSlider(slider_B_PreviewMouseLeftButtonDown_Reactive, slider_B_PreviewMouseLeftButtonUp_Reactive, slider_Brighness_Reactive_ValueChanged);
            LblLed_Reactive = new Label();
            img_Brighness_Reactive = new Image();
            RBtnReactiveBrightness_0 = NewRadioButton(ReactiveBrightness_Checked, ReactiveBrightness_Checked);
            RBtnReactiveBrightness_25 = NewRadioButton(ReactiveBrightness_Checked, ReactiveBrightness_Checked);
            RBtnReactiveBrightness_50 = NewRadioButton(ReactiveBrightness_Checked, ReactiveBrightness_Checked);
            RBtnReactiveBrightness_75 = NewRadioButton(ReactiveBrightness_Checked, ReactiveBrightness_Checked);
            RBtnReactiveBrightness_100 = NewRadioButton(ReactiveBrightness_Checked, ReactiveBrightness_Checked);
            LblDuration_Reactive = new Label();
            img_Dir_Reactive = new Image();
            RbtnSpeedShort_DURATION_Reactive = NewRadioButton(ReactiveDuration_Checked, ReactiveDuration_Checked);
            RbtnSpeedMedium_DURATION_Reactive = NewRadioButton(ReactiveDuration_Checked, ReactiveDuration_Checked);
            RbtnSpeedLong_DURATION_Reactive = NewRadioButton(ReactiveDuration_Checked, ReactiveDuration_Checked);
            mask_Reactive = new Border();
            #endregion Reactive

            #region StarryNight
            Canvas_StarryNight = new Canvas();
            LblColor_StarryNight = new Label();
            LblSky_StarryNight = new Label();
            LblStars_StarryNight = new Label();
            // StarryNight sky group: single or off, on StarryNightSky_ColorLevel_Checked.
            RbtnSingle_SkyStarryNight = NewRadioButton(StarryNightSky_ColorLevel_Checked, StarryNightSky_ColorLevel_Checked);
            RbtnOff_SkyStarryNight = NewRadioButton(StarryNightSky_ColorLevel_Checked, StarryNightSky_ColorLevel_Checked);
            // Stars group: single, double or random, on a separate handler from the sky group.
            RbtnSingle_StarsStarryNight = NewRadioButton(StarryNightStars_ColorLevel_Checked, StarryNightStars_ColorLevel_Checked);
            RbtnDouble_StarsStarryNight = NewRadioButton(StarryNightStars_ColorLevel_Checked, StarryNightStars_ColorLevel_Checked);
            RbtnRandom_StarStarryNight = NewRadioButton(StarryNightStars_ColorLevel_Checked, StarryNightStars_ColorLevel_Checked);
            // The four single and double color buttons share StarsStarryNightDoubleColor_Checked
            // for both events.
            RbtnSingleColor_StarsStarryNight_Sky = NewRadioButton(StarsStarryNightDoubleColor_Checked, StarsStarryNightDoubleColor_Checked);
            RbtnSingleColor_StarsStarryNight_Stars = NewRadioButton(StarsStarryNightDoubleColor_Checked, StarsStarryNightDoubleColor_Checked);
            RbtnDoubleColor01_StarsStarryNight = NewRadioButton(StarsStarryNightDoubleColor_Checked, StarsStarryNightDoubleColor_Checked);
            RbtnDoubleColor02_StarsStarryNight = NewRadioButton(StarsStarryNightDoubleColor_Checked, StarsStarryNightDoubleColor_Checked);
            TbStarryNightHue = new TextBox();
            ucColorH_StarryNight = new NumericUpDown();
            ucColorPicker_StarryNight = new ColorPicker();
            ucColorR_StarryNight = new NumericUpDown();
            ucColorG_StarryNight = new NumericUpDown();
            ucColorB_StarryNight = new NumericUpDown();
            ucColorS_StarryNight = new NumericUpDown();
            ucColorL_StarryNight = new NumericUpDown();
            BtnStarryNightImglight_r = NewButton(rgbButton_Click);
            BtnStarryNightImglight_b = NewButton(rgbButton_Click);
            BtnStarryNightImglight_g = NewButton(rgbButton_Click);
            LblSaturation_StarryNight = new Label();
            imgSlider_saturation_StarryNight = new Image();
            slider_Saturation_StarryNight = NewSlider(slider_S_PreviewMouseLeftButtonDown_StarryNight, slider_S_PreviewMouseLeftButtonUp_StarryNight, slider_Saturation_StarryNight_ValueChanged);
            LblBrighness_StarryNight = new Label();
            imgSlider_Brighness_StarryNight = new Image();
            slider_Brighness_StarryNight = NewSlider(slider_B_PreviewMouseLeftButtonDown_StarryNight, slider_B_PreviewMouseLeftButtonUp_StarryNight, slider_Brighness_StarryNight_ValueChanged);
            LblLed_StarryNight = new Label();
            img_StarryNight_Breathing = new Image();
            RBtnStarryNightBrightness_0 = NewRadioButton(StarryNightBrightness_Checked, StarryNightBrightness_Checked);
            RBtnStarryNightBrightness_25 = NewRadioButton(StarryNightBrightness_Checked, StarryNightBrightness_Checked);
            RBtnStarryNightBrightness_50 = NewRadioButton(StarryNightBrightness_Checked, StarryNightBrightness_Checked);
            RBtnStarryNightBrightness_75 = NewRadioButton(StarryNightBrightness_Checked, StarryNightBrightness_Checked);
            RBtnStarryNightBrightness_100 = NewRadioButton(StarryNightBrightness_Checked, StarryNightBrightness_Checked);
            LblSpeed_StarryNight = new Label();
            img_Dir_StarryNight = new Image();
            RbtnSpeedShort_DURATION_StarryNight = NewRadioButton(StarryNightSpeed_Checked, StarryNightSpeed_Checked);
            RbtnSpeedMedium_DURATION_StarryNight = NewRadioButton(StarryNightSpeed_Checked, StarryNightSpeed_Checked);
            RbtnSpeedLong_DURATION_StarryNight = NewRadioButton(StarryNightSpeed_Checked, StarryNightSpeed_Checked);
            mask_StarryNight = new Border();
            #endregion StarryNight

            #region Quicksand
            Canvas_Quicksand = new Canvas();
            LblColor_Quicksand = new Label();
            // Single and Random subscribe QuicksandColorLevel_Checked to both Checked and
            // Unchecked.
            RbtnSingle_Quicksand = NewRadioButton(QuicksandColorLevel_Checked, QuicksandColorLevel_Checked);
            RbtnRandom_Quicksand = NewRadioButton(QuicksandColorLevel_Checked, QuicksandColorLevel_Checked);
            TbQuicksandHue = new TextBox();
            ucColorH_Quicksand = new NumericUpDown();
            ucColorPicker_Quicksand = new ColorPicker();
            ucColorR_Quicksand = new NumericUpDown();
            ucColorG_Quicksand = new NumericUpDown();
            ucColorB_Quicksand = new NumericUpDown();
            ucColorS_Quicksand = new NumericUpDown();
            ucColorL_Quicksand = new NumericUpDown();
            BtnQuicksandImglight_r = NewButton(rgbButton_Click);
            BtnQuicksandImglight_b = NewButton(rgbButton_Click);
            BtnQuicksandImglight_g = NewButton(rgbButton_Click);
            // The six Color buttons pass null for onUnchecked, so QuicksandColorLevel_Checked
            // hears when one of them is selected but not when one loses selection. Example: moving
            // from Color2 to Color5 calls it once, for Color5, whereas moving from Single to
            // Random calls it twice if the two share a group.
            RbtnQuicksand_Color1 = NewRadioButton(QuicksandColorLevel_Checked, null);
            RbtnQuicksand_Color2 = NewRadioButton(QuicksandColorLevel_Checked, null);
            RbtnQuicksand_Color3 = NewRadioButton(QuicksandColorLevel_Checked, null);
            RbtnQuicksand_Color4 = NewRadioButton(QuicksandColorLevel_Checked, null);
            RbtnQuicksand_Color5 = NewRadioButton(QuicksandColorLevel_Checked, null);
            RbtnQuicksand_Color6 = NewRadioButton(QuicksandColorLevel_Checked, null);
            LblSaturation_Quicksand = new Label();
            imgSlider_saturation_Quicksand = new Image();
            slider_Saturation_Quicksand = NewSlider(slider_S_PreviewMouseLeftButtonDown_Quicksand, slider_S_PreviewMouseLeftButtonUp_Quicksand, slider_Saturation_Quicksand_ValueChanged);
            LblBrighness_Quicksand = new Label();
            imgSlider_Brighness_Quicksand = new Image();
            slider_Brighness_Quicksand = NewSlider(slider_B_PreviewMouseLeftButtonDown_Quicksand, slider_B_PreviewMouseLeftButtonUp_Quicksand, slider_Brighness_Quicksand_ValueChanged);
            LblDirection_Quicksand = new Label();
            // Quicksand has two direction buttons, both on QuicksandDiraction_Checked.
            RbtnDiractionUp_Quicksand = NewRadioButton(QuicksandDiraction_Checked, QuicksandDiraction_Checked);
            RbtnDiractionDown_Quicksand = NewRadioButton(QuicksandDiraction_Checked, QuicksandDiraction_Checked);
            LblLed_Quicksand = new Label();
            img_Ripple_Quicksand = new Image();
            RBtnQuicksandBrightness_0 = NewRadioButton(QuicksandBrightness_Checked, QuicksandBrightness_Checked);
            RBtnQuicksandBrightness_25 = NewRadioButton(QuicksandBrightness_Checked, QuicksandBrightness_Checked);
            RBtnQuicksandBrightness_50 = NewRadioButton(QuicksandBrightness_Checked, QuicksandBrightness_Checked);
            RBtnQuicksandBrightness_75 = NewRadioButton(QuicksandBrightness_Checked, QuicksandBrightness_Checked);
            RBtnQuicksandBrightness_100 = NewRadioButton(QuicksandBrightness_Checked, QuicksandBrightness_Checked);
            LblSpeed_Quicksand = new Label();
            img_Dir_Quicksand = new Image();
            RbtnSpeedSlow_Quicksand = NewRadioButton(QuicksandSpeed_Checked, QuicksandSpeed_Checked);
            RbtnSpeedMedium_Quicksand = NewRadioButton(QuicksandSpeed_Checked, QuicksandSpeed_Checked);
            RbtnSpeedFast_Quicksand = NewRadioButton(QuicksandSpeed_Checked, QuicksandSpeed_Checked);
            mask_Quicksand = new Border();
            #endregion Quicksand

            #region Current
            Canvas_Current = new Canvas();
            LblColor_Current = new Label();
            LblSky_Current = new Label();
            LblStars_Current = new Label();
            // Current sky group, single or off, with its own handler.
            RbtnSingle_SkyCurrent = NewRadioButton(CurrentSky_ColorLevel_Checked, CurrentSky_ColorLevel_Checked);
            RbtnOff_SkyCurrent = NewRadioButton(CurrentSky_ColorLevel_Checked, CurrentSky_ColorLevel_Checked);
            RbtnSingle_StarsCurrent = NewRadioButton(CurrentStars_ColorLevel_Checked, CurrentStars_ColorLevel_Checked);
            RbtnDouble_StarsCurrent = NewRadioButton(CurrentStars_ColorLevel_Checked, CurrentStars_ColorLevel_Checked);
            RbtnRandom_StarCurrent = NewRadioButton(CurrentStars_ColorLevel_Checked, CurrentStars_ColorLevel_Checked);
            // Four single and double color buttons on StarsCurrentDoubleColor_Checked.
            RbtnSingleColor_StarsCurrent_Sky = NewRadioButton(StarsCurrentDoubleColor_Checked, StarsCurrentDoubleColor_Checked);
            RbtnSingleColor_StarsCurrent_Stars = NewRadioButton(StarsCurrentDoubleColor_Checked, StarsCurrentDoubleColor_Checked);
            RbtnDoubleColor01_StarsCurrent = NewRadioButton(StarsCurrentDoubleColor_Checked, StarsCurrentDoubleColor_Checked);
            RbtnDoubleColor02_StarsCurrent = NewRadioButton(StarsCurrentDoubleColor_Checked, StarsCurrentDoubleColor_Checked);
            TbCurrentHue = new TextBox();
            ucColorH_Current = new NumericUpDown();
            ucColorPicker_Current = new ColorPicker();
            ucColorR_Current = new NumericUpDown();
            ucColorG_Current = new NumericUpDown();
            ucColorB_Current = new NumericUpDown();
            ucColorS_Current = new NumericUpDown();
            ucColorL_Current = new NumericUpDown();
            BtnCurrentImglight_r = NewButton(rgbButton_Click);
            BtnCurrentImglight_b = NewButton(rgbButton_Click);
            BtnCurrentImglight_g = NewButton(rgbButton_Click);
            LblSaturation_Current = new Label();
            imgSlider_saturation_Current = new Image();
            slider_Saturation_Current = NewSlider(slider_S_PreviewMouseLeftButtonDown_Current, slider_S_PreviewMouseLeftButtonUp_Current, slider_Saturation_Current_ValueChanged);
            LblBrighness_Current = new Label();
            imgSlider_Brighness_Current = new Image();
            slider_Brighness_Current = NewSlider(slider_B_PreviewMouseLeftButtonDown_Current, slider_B_PreviewMouseLeftButtonUp_Current, slider_Brighness_Current_ValueChanged);
            LblLed_Current = new Label();
            img_Current = new Image();
            RBtnCurrentBrightness_0 = NewRadioButton(CurrentBrightness_Checked, CurrentBrightness_Checked);
            RBtnCurrentBrightness_25 = NewRadioButton(CurrentBrightness_Checked, CurrentBrightness_Checked);
            RBtnCurrentBrightness_50 = NewRadioButton(CurrentBrightness_Checked, CurrentBrightness_Checked);
            RBtnCurrentBrightness_75 = NewRadioButton(CurrentBrightness_Checked, CurrentBrightness_Checked);
            RBtnCurrentBrightness_100 = NewRadioButton(CurrentBrightness_Checked, CurrentBrightness_Checked);
            LblSpeed_Current = new Label();
            img_Dir_Current = new Image();
            RbtnSpeedShort_DURATION_Current = NewRadioButton(CurrentSpeed_Checked, CurrentSpeed_Checked);
            RbtnSpeedMedium_DURATION_Current = NewRadioButton(CurrentSpeed_Checked, CurrentSpeed_Checked);
            RbtnSpeedLong_DURATION_Current = NewRadioButton(CurrentSpeed_Checked, CurrentSpeed_Checked);
            mask_Current = new Border();
            #endregion Current

            #region RainDrop
            Canvas_RainDrop = new Canvas();
            LblColor_RainDrop = new Label();
            LblSky_RainDrop = new Label();
            LblStars_RainDrop = new Label();
            // RainDrop sky group, single or off, on RainDropSky_ColorLevel_Checked.
            RbtnSingle_SkyRainDrop = NewRadioButton(RainDropSky_ColorLevel_Checked, RainDropSky_ColorLevel_Checked);
            RbtnOff_SkyRainDrop = NewRadioButton(RainDropSky_ColorLevel_Checked, RainDropSky_ColorLevel_Checked);
            RbtnSingle_StarsRainDrop = NewRadioButton(RainDropStars_ColorLevel_Checked, RainDropStars_ColorLevel_Checked);
            RbtnDouble_StarsRainDrop = NewRadioButton(RainDropStars_ColorLevel_Checked, RainDropStars_ColorLevel_Checked);
            RbtnRandom_StarRainDrop = NewRadioButton(RainDropStars_ColorLevel_Checked, RainDropStars_ColorLevel_Checked);
            // Four single and double color buttons on StarsRainDropDoubleColor_Checked.
            RbtnSingleColor_StarsRainDrop_Sky = NewRadioButton(StarsRainDropDoubleColor_Checked, StarsRainDropDoubleColor_Checked);
            RbtnSingleColor_StarsRainDrop_Stars = NewRadioButton(StarsRainDropDoubleColor_Checked, StarsRainDropDoubleColor_Checked);
            RbtnDoubleColor01_StarsRainDrop = NewRadioButton(StarsRainDropDoubleColor_Checked, StarsRainDropDoubleColor_Checked);
            RbtnDoubleColor02_StarsRainDrop = NewRadioButton(StarsRainDropDoubleColor_Checked, StarsRainDropDoubleColor_Checked);
            TbRainDropHue = new TextBox();
            ucColorH_RainDrop = new NumericUpDown();
            ucColorPicker_RainDrop = new ColorPicker();
            ucColorR_RainDrop = new NumericUpDown();
            ucColorG_RainDrop = new NumericUpDown();
            ucColorB_RainDrop = new NumericUpDown();
            ucColorS_RainDrop = new NumericUpDown();
            ucColorL_RainDrop = new NumericUpDown();
            BtnRainDropImglight_r = NewButton(rgbButton_Click);
            BtnRainDropImglight_b = NewButton(rgbButton_Click);
            BtnRainDropImglight_g = NewButton(rgbButton_Click);
            LblSaturation_RainDrop = new Label();
            imgSlider_saturation_RainDrop = new Image();
            slider_Saturation_RainDrop = NewSlider(slider_S_PreviewMouseLeftButtonDown_RainDrop, slider_S_PreviewMouseLeftButtonUp_RainDrop, slider_Saturation_RainDrop_ValueChanged);
            LblBrighness_RainDrop = new Label();
            imgSlider_Brighness_RainDrop = new Image();
            slider_Brighness_RainDrop = NewSlider(slider_B_PreviewMouseLeftButtonDown_RainDrop, slider_B_PreviewMouseLeftButtonUp_RainDrop, slider_Brighness_RainDrop_ValueChanged);
            LblLed_RainDrop = new Label();
            img_RainDrop = new Image();
            RBtnRainDropBrightness_0 = NewRadioButton(RainDropBrightness_Checked, RainDropBrightness_Checked);
            RBtnRainDropBrightness_25 = NewRadioButton(RainDropBrightness_Checked, RainDropBrightness_Checked);
            RBtnRainDropBrightness_50 = NewRadioButton(RainDropBrightness_Checked, RainDropBrightness_Checked);
            RBtnRainDropBrightness_75 = NewRadioButton(RainDropBrightness_Checked, RainDropBrightness_Checked);
            RBtnRainDropBrightness_100 = NewRadioButton(RainDropBrightness_Checked, RainDropBrightness_Checked);
            LblSpeed_RainDrop = new Label();
            img_Dir_RainDrop = new Image();
            RbtnSpeedShort_DURATION_RainDrop = NewRadioButton(RainDropSpeed_Checked, RainDropSpeed_Checked);
            RbtnSpeedMedium_DURATION_RainDrop = NewRadioButton(RainDropSpeed_Checked, RainDropSpeed_Checked);
            RbtnSpeedLong_DURATION_RainDrop = NewRadioButton(RainDropSpeed_Checked, RainDropSpeed_Checked);
            mask_RainDrop = new Border();
            #endregion RainDrop

            // Back and save are created last, after all panels, and share OnClick with the six add
            // and delete buttons.
            btnBack = NewButton(OnClick);
            btnSave = NewButton(OnClick);
        }
        #endregion Layout Builders
    }
}
