/*
 * Builds the lighting settings panel entirely in code. The UserControl's content is one Canvas,
 * CvLighting, which holds the shared controls, seven per-effect canvases and the area, default and
 * save controls. InitializeComponent creates the shared controls and calls one Build method per
 * effect, each of which assigns its fields and fills that effect's canvas. It then adds everything
 * to CvLighting, so every Build method must have run before that final AddChildren reads the
 * fields. The factories NewToggle, NewButton and NewSlider attach handlers defined in other parts
 * of the class, and no element gets a size, position or text here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Shapes;

namespace ALROVAN
{
    public partial class Lighting : UserControl
    {
        #region 共用控制項
        /// <summary>
        /// Root canvas; InitializeComponent assigns it as the UserControl's Content, so every other
        /// element on this panel is reachable only as one of its descendants.
        /// </summary>
        internal Canvas CvLighting;
        /// <summary>
        /// Effect selector; the only handler attached to it here is cbEffect_SelectionChanged,
        /// subscribed to SelectionChanged.
        /// </summary>
        internal ComboBox cbEffect;
        internal TextBlock TbBrightness;
        internal TextBlock TbSync;
        /// <summary>
        /// Created through NewToggle, so Sync_Checked runs both when it is checked and when it is
        /// unchecked, and has to read IsChecked to tell the two apart.
        /// </summary>
        internal CheckBox CkSync;
        internal Label LblSaturation;
        internal Label LblBrightness;
        #endregion

        #region Static
        /// <summary>
        /// Static effect page: every field from here down to RBtnStaticBrightness_0 is assigned in
        /// BuildStatic and added to this canvas, and each stays null until InitializeComponent has
        /// run.
        /// </summary>
        internal Canvas CvStatic;
        internal TextBox TbStaticHue;
        /// <summary>
        /// Hue, red, green, blue, saturation and lightness each get their own NumericUpDown; this
        /// file attaches no handlers to any of them.
        /// </summary>
        internal NumericUpDown ucColorH_Static;
        internal Label LblHue_Static;
        /// <summary>
        /// The only element on this page with its own mouse handlers, attached in BuildStatic: a
        /// left-button press and a preview mouse move.
        /// </summary>
        internal ColorPicker ucColorPicker_Static;
        internal Label LblStaticColorR;
        internal Label LblStaticColorG;
        internal Label LblStaticColorB;
        internal NumericUpDown ucColorR_Static;
        internal NumericUpDown ucColorG_Static;
        internal NumericUpDown ucColorB_Static;
        internal NumericUpDown ucColorS_Static;
        internal NumericUpDown ucColorL_Static;
        internal Label LblSaturation_Static;
        internal Image imgSlider_saturation_Static;
        /// <summary>
        /// Sits with the saturation label and image; its press, release and value-change handlers
        /// are the slider_S_* methods wired through NewSlider.
        /// </summary>
        internal Slider slider_S;
        internal Label LblBrightness_Static;
        internal Image imgSlider_Brighness_Static;
        /// <summary>
        /// Sits with the brightness label and image; its handlers are the slider_B_* methods, wired
        /// the same way as slider_S.
        /// </summary>
        internal Slider slider_B;
        /// <summary>
        /// The red, green and blue buttons on every effect page share one ColorButton_Click
        /// handler, so that handler has to tell them apart by sender.
        /// </summary>
        internal Button BtnStaticRed;
        internal Button BtnStaticGreen;
        internal Button BtnStaticBlue;
        /// <summary>
        /// Five levels sharing StaticBrightness_Checked. As the only radio buttons directly inside
        /// CvStatic, they form one exclusive group when no GroupName is set. A switch raises
        /// Unchecked on the old button and Checked on the new one, so the handler runs twice per
        /// change.
        /// </summary>
        internal RadioButton RBtnStaticBrightness_100;
        internal RadioButton RBtnStaticBrightness_75;
        internal RadioButton RBtnStaticBrightness_50;
        internal RadioButton RBtnStaticBrightness_25;
        internal RadioButton RBtnStaticBrightness_0;
        #endregion

        #region Breathing
        /// <summary>
        /// Breathing page: the same set of colour controls as the Static page, plus a
        /// TbBrightness_Breathing caption, all assigned in BuildBreathing.
        /// </summary>
        internal Canvas CvBreathing;
        internal TextBox TbBreathingHue;
        internal NumericUpDown ucColorH_Breathing;
        internal Label LblHue_Breathing;
        internal ColorPicker ucColorPicker_Breathing;
        internal Label LblBreathingColorR;
        internal Label LblBreathingColorG;
        internal Label LblBreathingColorB;
        internal NumericUpDown ucColorR_Breathing;
        internal NumericUpDown ucColorG_Breathing;
        internal NumericUpDown ucColorB_Breathing;
        internal NumericUpDown ucColorS_Breathing;
        internal NumericUpDown ucColorL_Breathing;
        internal Label LblSaturation_Breathing;
        internal Image imgSlider_saturation_Breathing;
        internal Slider slider_Saturation_Breathing;
        internal Label LblBrightness_Breathing;
        internal Image imgSlider_Brighness_Breathing;
        internal Slider slider_Brighness_Breathing;
        internal Button BtnBreathingRed;
        internal Button BtnBreathingGreen;
        internal Button BtnBreathingBlue;
        /// <summary>
        /// Placed in CvBreathing between the colour buttons and the brightness radio buttons.
        /// </summary>
        internal TextBlock TbBrightness_Breathing;
        /// <summary>
        /// The only radio buttons directly inside CvBreathing, all sharing
        /// BreathingBrightness_Checked, which fires on both check and uncheck.
        /// </summary>
        internal RadioButton RBtnBreathingBrightness_100;
        internal RadioButton RBtnBreathingBrightness_75;
        internal RadioButton RBtnBreathingBrightness_50;
        internal RadioButton RBtnBreathingBrightness_25;
        internal RadioButton RBtnBreathingBrightness_0;
        #endregion

        #region ColorCycle
        /// <summary>
        /// ColorCycle page, filled by BuildColorCycle with the common colour controls and a
        /// brightness group.
        /// </summary>
        internal Canvas CvColorCycle;
        internal TextBox TbColorCycleHue;
        internal NumericUpDown ucColorH_ColorCycle;
        internal Label LblHue_ColorCycle;
        internal ColorPicker ucColorPicker_ColorCycle;
        internal Label LblColorCycleColorR;
        internal Label LblColorCycleColorG;
        internal Label LblColorCycleColorB;
        internal NumericUpDown ucColorR_ColorCycle;
        internal NumericUpDown ucColorG_ColorCycle;
        internal NumericUpDown ucColorB_ColorCycle;
        internal NumericUpDown ucColorS_ColorCycle;
        internal NumericUpDown ucColorL_ColorCycle;
        internal Label LblSaturation_ColorCycle;
        internal Image imgSlider_saturation_ColorCycle;
        internal Slider slider_Saturation_ColorCycle;
        internal Label LblBrightness_ColorCycle;
        internal Image imgSlider_Brighness_ColorCycle;
        internal Slider slider_Brighness_ColorCycle;
        internal Button BtnColorCycleRed;
        internal Button BtnColorCycleGreen;
        internal Button BtnColorCycleBlue;
        internal TextBlock TbBrightness_ColorCycle;
        /// <summary>
        /// The only radio buttons directly inside CvColorCycle; all of them share
        /// ColorCycleBrightness_Checked.
        /// </summary>
        internal RadioButton RBtnColorCycleBrightness_100;
        internal RadioButton RBtnColorCycleBrightness_75;
        internal RadioButton RBtnColorCycleBrightness_50;
        internal RadioButton RBtnColorCycleBrightness_25;
        internal RadioButton RBtnColorCycleBrightness_0;
        #endregion

        #region Reactive
        /// <summary>
        /// Reactive page, filled by BuildReactive; its picker and sliders have Reactive-specific
        /// handlers.
        /// </summary>
        internal Canvas CvReactive;
        internal TextBox TbReactiveHue;
        internal NumericUpDown ucColorH_Reactive;
        internal Label LblHue_Reactive;
        internal ColorPicker ucColorPicker_Reactive;
        internal Label LblReactiveColorR;
        internal Label LblReactiveColorG;
        internal Label LblReactiveColorB;
        internal NumericUpDown ucColorR_Reactive;
        internal NumericUpDown ucColorG_Reactive;
        internal NumericUpDown ucColorB_Reactive;
        internal NumericUpDown ucColorS_Reactive;
        internal NumericUpDown ucColorL_Reactive;
        internal Label LblSaturation_Reactive;
        internal Image imgSlider_saturation_Reactive;
        internal Slider slider_Saturation_Reactive;
        internal Label LblBrightness_Reactive;
        /// <summary>
        /// Referenced under exactly this spelling in BuildReactive, so renaming it means changing
        /// every use.
        /// </summary>
        internal Image imgSlider_Brighness_Reactivet;
        internal Slider slider_Brighness_Reactive;
        internal Button BtnReactiveRed;
        internal Button BtnReactiveGreen;
        internal Button BtnReactiveBlue;
        internal TextBlock TbBrightness_Reactive;
        /// <summary>
        /// The only radio buttons directly inside CvReactive; all of them share
        /// ReactiveBrightness_Checked.
        /// </summary>
        internal RadioButton RBtnReactiveBrightness_100;
        internal RadioButton RBtnReactiveBrightness_75;
        internal RadioButton RBtnReactiveBrightness_50;
        internal RadioButton RBtnReactiveBrightness_25;
        internal RadioButton RBtnReactiveBrightness_0;
        #endregion

        #region Wave
        /// <summary>
        /// Wave page: the common colour controls plus a direction choice and a speed choice,
        /// assigned in BuildWave.
        /// </summary>
        internal Canvas CvWave;
        internal TextBox TbWaveHue;
        internal NumericUpDown ucColorH_Wave;
        internal Label LblHue_Wave;
        internal ColorPicker ucColorPicker_Wave;
        internal Label LblColorWaveR;
        internal Label LblColorWaveG;
        internal Label LblColorWaveB;
        internal NumericUpDown ucColorR_Wave;
        internal NumericUpDown ucColorG_Wave;
        internal NumericUpDown ucColorB_Wave;
        internal NumericUpDown ucColorS_Wave;
        internal NumericUpDown ucColorL_Wave;
        internal Label LblSaturation_Wave;
        internal Image imgSlider_saturation_Wave;
        internal Slider slider_Saturation_Wave;
        internal Label LblBrightness_Wave;
        internal Image imgSlider_Brighness_Wave;
        internal Slider slider_Brighness_Wave;
        internal Button BtnWaveRed;
        internal Button BtnWaveGreen;
        internal Button BtnWaveBlue;
        internal TextBlock TbDirection_Wave;
        /// <summary>
        /// Holds only the two direction radio buttons, which gives them a parent other than CvWave.
        /// </summary>
        internal StackPanel SpWaveDirction;
        /// <summary>
        /// Both direction buttons share WaveDirection_Checked, which also runs on uncheck because
        /// they are built by NewToggle.
        /// </summary>
        internal RadioButton RBtnWaveCounterclockwise;
        internal RadioButton RBtnWaveClockwise;
        internal TextBlock TbBrightness_Wave;
        internal RadioButton RBtnWaveBrightness_100;
        internal RadioButton RBtnWaveBrightness_75;
        internal RadioButton RBtnWaveBrightness_50;
        internal RadioButton RBtnWaveBrightness_25;
        internal RadioButton RBtnWaveBrightness_0;
        internal TextBlock TbSpeed_Wave;
        internal RadioButton RBtnWaveSpeed_Fast;
        internal RadioButton RBtnWaveSpeed_Medium;
        internal RadioButton RBtnWaveSpeed_Low;
        #endregion

        #region Comet
        /// <summary>
        /// Comet page: the common colour controls plus a direction choice, with no speed choice;
        /// assigned in BuildComet.
        /// </summary>
        internal Canvas CvComet;
        internal TextBox TbCometHue;
        internal NumericUpDown ucColorH_Comet;
        internal Label LblHue_Comet;
        internal ColorPicker ucColorPicker_Comet;
        internal Label LblCometColorR;
        internal Label LblCometColorG;
        internal Label LblCometColorB;
        internal NumericUpDown ucColorR_Comet;
        internal NumericUpDown ucColorG_Comet;
        internal NumericUpDown ucColorB_Comet;
        internal NumericUpDown ucColorS_Comet;
        internal NumericUpDown ucColorL_Comet;
        internal Label LblSaturation_Comet;
        internal Image imgSlider_saturation_Comet;
        internal Slider slider_Saturation_Comet;
        internal Label LblBrightness_Comet;
        internal Image imgSlider_Brighness_Comet;
        internal Slider slider_Brighness_Comet;
        internal Button BtnCometRed;
        internal Button BtnCometGreen;
        internal Button BtnCometBlue;
        internal TextBlock TbDirection_Comet;
        /// <summary>
        /// Parent of the two Comet direction buttons only, the same arrangement as SpWaveDirction.
        /// </summary>
        internal StackPanel SpCometDirction;
        internal RadioButton RBtnCometCounterclockwise;
        internal RadioButton RBtnCometClockwise;
        internal TextBlock TbBrightness_Comet;
        /// <summary>
        /// The only radio buttons directly inside CvComet, because the direction buttons sit in
        /// SpCometDirction; all of them share CometBrightness_Checked.
        /// </summary>
        internal RadioButton RBtnCometBrightness_100;
        internal RadioButton RBtnCometBrightness_75;
        internal RadioButton RBtnCometBrightness_50;
        internal RadioButton RBtnCometBrightness_25;
        internal RadioButton RBtnCometBrightness_0;
        #endregion

        #region 電池模式
        /// <summary>
        /// Battery mode page: it has no colour controls, only a brightness group, three labels and
        /// a StackPanel.
        /// </summary>
        internal Canvas CvBattery_Mode;
        internal TextBlock TbBrightness_Battery_Mode;
        /// <summary>
        /// The only radio buttons directly inside CvBattery_Mode; all of them share
        /// Battery_ModeBrightness_Checked.
        /// </summary>
        internal RadioButton RBtnBattery_ModeBrightness_100;
        internal RadioButton RBtnBattery_ModeBrightness_75;
        internal RadioButton RBtnBattery_ModeBrightness_50;
        internal RadioButton RBtnBattery_ModeBrightness_25;
        internal RadioButton RBtnBattery_ModeBrightness_0;
        internal Label LblBatteryMode_100;
        internal Label LblBatteryMode_Charging;
        internal Label LblBatteryMode_25;
        internal StackPanel SpBatteryMode;
        #endregion

        #region 區域效果、預設與儲存
        /// <summary>
        /// The three area check boxes are each restyled by AreaStyle with their own part name, and
        /// all of them share AreaEffect_Checked.
        /// </summary>
        internal CheckBox CkLogoArea;
        /// <summary>
        /// The two lines sit between the area check boxes in CvLighting's child order.
        /// </summary>
        internal Line LineArea1;
        internal CheckBox CkWheelArea;
        internal Line LineArea2;
        internal CheckBox CkBaseArea;
        /// <summary>
        /// Default and save share Button_Click, which has to tell them apart by sender.
        /// </summary>
        internal Button BtnDefault;
        internal Button BtnSave;
        #endregion

        #region 建立畫面
        /// <summary> 建立畫面上所有控制項並連結事件 </summary>
        private void InitializeComponent()
        {
            CvLighting = new Canvas();
            Content = CvLighting;

            cbEffect = new ComboBox();
            cbEffect.SelectionChanged += new SelectionChangedEventHandler(cbEffect_SelectionChanged);
            TbBrightness = new TextBlock();
            TbSync = new TextBlock();
            CkSync = NewToggle<CheckBox>(Sync_Checked);
            LblSaturation = new Label();
            LblBrightness = new Label();

            BuildStatic();
            BuildBreathing();
            BuildColorCycle();
            BuildReactive();
            BuildWave();
            BuildComet();
            BuildBatteryMode();

            CkLogoArea = NewToggle<CheckBox>(AreaEffect_Checked);
            CkLogoArea.Style = AreaStyle("TbAreaLogo");
            LineArea1 = new Line();
            CkWheelArea = NewToggle<CheckBox>(AreaEffect_Checked);
            CkWheelArea.Style = AreaStyle("TbAreaScroll");
            LineArea2 = new Line();
            CkBaseArea = NewToggle<CheckBox>(AreaEffect_Checked);
            CkBaseArea.Style = AreaStyle("TbAreaBase");
            BtnDefault = NewButton(Button_Click);
            BtnSave = NewButton(Button_Click);

            AddChildren(CvLighting,
                cbEffect, TbBrightness, TbSync, CkSync, LblSaturation, LblBrightness,
                CvStatic, CvBreathing, CvColorCycle, CvReactive, CvWave, CvComet, CvBattery_Mode,
                CkLogoArea, LineArea1, CkWheelArea, LineArea2, CkBaseArea,
                BtnDefault, BtnSave);
        }

        /// <summary>
        /// Fills CvStatic; it must finish before InitializeComponent's final AddChildren reads
        /// CvStatic.
        /// </summary>
        void BuildStatic()
        {
            // The canvas is created first but filled last, once every field it lists has been
            // assigned, because adding a field that is still null makes Children.Add throw.
            CvStatic = new Canvas();
            TbStaticHue = new TextBox();
            ucColorH_Static = new NumericUpDown();
            LblHue_Static = new Label();
            ucColorPicker_Static = new ColorPicker();
            // The move handler is on the tunnelling preview event, so it sees moves over the
            // picker before any of the picker's own child elements do.
            ucColorPicker_Static.MouseLeftButtonDown += StaticColorPicker_MouseLeftButtonDown;
            ucColorPicker_Static.PreviewMouseMove += StaticColorPicker_PreviewMouseMove;
            LblStaticColorR = new Label();
            LblStaticColorG = new Label();
            LblStaticColorB = new Label();
            ucColorR_Static = new NumericUpDown();
            ucColorG_Static = new NumericUpDown();
            ucColorB_Static = new NumericUpDown();
            ucColorS_Static = new NumericUpDown();
            ucColorL_Static = new NumericUpDown();
            LblSaturation_Static = new Label();
            imgSlider_saturation_Static = new Image();
            // NewSlider takes the press, release and value-change handlers in that order; swapping
            // the first two would attach the down handler to the up event.
            slider_S = NewSlider(slider_S_PreviewMouseLeftButtonDown, slider_S_PreviewMouseLeftButtonUp, slider_S_ValueChanged);
            LblBrightness_Static = new Label();
            imgSlider_Brighness_Static = new Image();
            slider_B = NewSlider(slider_B_PreviewMouseLeftButtonDown, slider_B_PreviewMouseLeftButtonUp, slider_B_ValueChanged);
            BtnStaticRed = NewButton(ColorButton_Click);
            BtnStaticGreen = NewButton(ColorButton_Click);
            BtnStaticBlue = NewButton(ColorButton_Click);
            // Every radio button in this group is wired to the same handler through NewToggle, so
            // each click that changes the choice reaches StaticBrightness_Checked once for the new
            // button and once for the old.
            RBtnStaticBrightness_100 = NewToggle<RadioButton>(StaticBrightness_Checked);
            RBtnStaticBrightness_75 = NewToggle<RadioButton>(StaticBrightness_Checked);
            RBtnStaticBrightness_50 = NewToggle<RadioButton>(StaticBrightness_Checked);
            RBtnStaticBrightness_25 = NewToggle<RadioButton>(StaticBrightness_Checked);
            RBtnStaticBrightness_0 = NewToggle<RadioButton>(StaticBrightness_Checked);

            // Children are added in this order, which is also their drawing order on the canvas
            // when no ZIndex is set: later children paint over earlier ones.
            AddChildren(CvStatic,
                TbStaticHue, ucColorH_Static, LblHue_Static, ucColorPicker_Static,
                LblStaticColorR, LblStaticColorG, LblStaticColorB,
                ucColorR_Static, ucColorG_Static, ucColorB_Static, ucColorS_Static, ucColorL_Static,
                LblSaturation_Static, imgSlider_saturation_Static, slider_S,
                LblBrightness_Static, imgSlider_Brighness_Static, slider_B,
                BtnStaticRed, BtnStaticGreen, BtnStaticBlue,
                RBtnStaticBrightness_100, RBtnStaticBrightness_75, RBtnStaticBrightness_50, RBtnStaticBrightness_25, RBtnStaticBrightness_0);
        }

        /// <summary>
        /// Builds the same structure as BuildStatic, but uses Breathing-specific handlers for the
        /// picker and both sliders.
        /// </summary>
        void BuildBreathing()
        {
            CvBreathing = new Canvas();
            TbBreathingHue = new TextBox();
            ucColorH_Breathing = new NumericUpDown();
            LblHue_Breathing = new Label();
            ucColorPicker_Breathing = new ColorPicker();
            // Handlers are attached before the picker joins the canvas, so no mouse event on it
            // can be missed once it is shown.
            ucColorPicker_Breathing.MouseLeftButtonDown += BreathingColorPicker_MouseLeftButtonDown;
            ucColorPicker_Breathing.PreviewMouseMove += BreathingColorPicker_PreviewMouseMove;
            LblBreathingColorR = new Label();
            LblBreathingColorG = new Label();
            LblBreathingColorB = new Label();
            ucColorR_Breathing = new NumericUpDown();
            ucColorG_Breathing = new NumericUpDown();
            ucColorB_Breathing = new NumericUpDown();
            ucColorS_Breathing = new NumericUpDown();
            ucColorL_Breathing = new NumericUpDown();
            LblSaturation_Breathing = new Label();
            imgSlider_saturation_Breathing = new Image();
            // The Breathing sliders use their own *_Breathing press and release handlers and their
            // own ValueChanged methods, which keeps them apart from the Static sliders.
            slider_Saturation_Breathing = NewSlider(slider_S_PreviewMouseLeftButtonDown_Breathing, slider_S_PreviewMouseLeftButtonUp_Breathing, slider_Saturation_Breathing_ValueChanged);
            LblBrightness_Breathing = new Label();
            imgSlider_Brighness_Breathing = new Image();
            slider_Brighness_Breathing = NewSlider(slider_B_PreviewMouseLeftButtonDown_Breathing, slider_B_PreviewMouseLeftButtonUp_Breathing, slider_Brighness_Breathing_ValueChanged);
            BtnBreathingRed = NewButton(ColorButton_Click);
            BtnBreathingGreen = NewButton(ColorButton_Click);
            BtnBreathingBlue = NewButton(ColorButton_Click);
            TbBrightness_Breathing = new TextBlock();
            RBtnBreathingBrightness_100 = NewToggle<RadioButton>(BreathingBrightness_Checked);
            RBtnBreathingBrightness_75 = NewToggle<RadioButton>(BreathingBrightness_Checked);
            RBtnBreathingBrightness_50 = NewToggle<RadioButton>(BreathingBrightness_Checked);
            RBtnBreathingBrightness_25 = NewToggle<RadioButton>(BreathingBrightness_Checked);
            RBtnBreathingBrightness_0 = NewToggle<RadioButton>(BreathingBrightness_Checked);

            // TbBrightness_Breathing is listed just before the radio buttons, so it draws after
            // the colour buttons and before the brightness group.
            AddChildren(CvBreathing,
                TbBreathingHue, ucColorH_Breathing, LblHue_Breathing, ucColorPicker_Breathing,
                LblBreathingColorR, LblBreathingColorG, LblBreathingColorB,
                ucColorR_Breathing, ucColorG_Breathing, ucColorB_Breathing, ucColorS_Breathing, ucColorL_Breathing,
                LblSaturation_Breathing, imgSlider_saturation_Breathing, slider_Saturation_Breathing,
                LblBrightness_Breathing, imgSlider_Brighness_Breathing, slider_Brighness_Breathing,
                BtnBreathingRed, BtnBreathingGreen, BtnBreathingBlue,
                TbBrightness_Breathing,
                RBtnBreathingBrightness_100, RBtnBreathingBrightness_75, RBtnBreathingBrightness_50, RBtnBreathingBrightness_25, RBtnBreathingBrightness_0);
        }

        /// <summary>
        /// Fills CvColorCycle with the common colour set and the ColorCycleBrightness_Checked
        /// group.
        /// </summary>
        void BuildColorCycle()
        {
            CvColorCycle = new Canvas();
            TbColorCycleHue = new TextBox();
            ucColorH_ColorCycle = new NumericUpDown();
            LblHue_ColorCycle = new Label();
            ucColorPicker_ColorCycle = new ColorPicker();
            LblColorCycleColorR = new Label();
            LblColorCycleColorG = new Label();
            LblColorCycleColorB = new Label();
            ucColorR_ColorCycle = new NumericUpDown();
            ucColorG_ColorCycle = new NumericUpDown();
            ucColorB_ColorCycle = new NumericUpDown();
            ucColorS_ColorCycle = new NumericUpDown();
            ucColorL_ColorCycle = new NumericUpDown();
            LblSaturation_ColorCycle = new Label();
            imgSlider_saturation_ColorCycle = new Image();
            slider_Saturation_ColorCycle = new Slider();
            LblBrightness_ColorCycle = new Label();
            imgSlider_Brighness_ColorCycle = new Image();
            slider_Brighness_ColorCycle = new Slider();
            BtnColorCycleRed = NewButton(ColorButton_Click);
            BtnColorCycleGreen = NewButton(ColorButton_Click);
            BtnColorCycleBlue = NewButton(ColorButton_Click);
            TbBrightness_ColorCycle = new TextBlock();
            // Created through NewToggle, so each radio button raises ColorCycleBrightness_Checked
            // on both check and uncheck.
            RBtnColorCycleBrightness_100 = NewToggle<RadioButton>(ColorCycleBrightness_Checked);
            RBtnColorCycleBrightness_75 = NewToggle<RadioButton>(ColorCycleBrightness_Checked);
            RBtnColorCycleBrightness_50 = NewToggle<RadioButton>(ColorCycleBrightness_Checked);
            RBtnColorCycleBrightness_25 = NewToggle<RadioButton>(ColorCycleBrightness_Checked);
            RBtnColorCycleBrightness_0 = NewToggle<RadioButton>(ColorCycleBrightness_Checked);

            // Uses the same child order as the other colour pages, so drawing order is consistent
            // across effects.
            AddChildren(CvColorCycle,
                TbColorCycleHue, ucColorH_ColorCycle, LblHue_ColorCycle, ucColorPicker_ColorCycle,
                LblColorCycleColorR, LblColorCycleColorG, LblColorCycleColorB,
                ucColorR_ColorCycle, ucColorG_ColorCycle, ucColorB_ColorCycle, ucColorS_ColorCycle, ucColorL_ColorCycle,
                LblSaturation_ColorCycle, imgSlider_saturation_ColorCycle, slider_Saturation_ColorCycle,
                LblBrightness_ColorCycle, imgSlider_Brighness_ColorCycle, slider_Brighness_ColorCycle,
                BtnColorCycleRed, BtnColorCycleGreen, BtnColorCycleBlue,
                TbBrightness_ColorCycle,
                RBtnColorCycleBrightness_100, RBtnColorCycleBrightness_75, RBtnColorCycleBrightness_50, RBtnColorCycleBrightness_25, RBtnColorCycleBrightness_0);
        }

        /// <summary>
        /// Builds the same structure as BuildStatic, with Reactive-specific handlers for the picker
        /// and both sliders.
        /// </summary>
        void BuildReactive()
        {
            CvReactive = new Canvas();
            TbReactiveHue = new TextBox();
            ucColorH_Reactive = new NumericUpDown();
            LblHue_Reactive = new Label();
            ucColorPicker_Reactive = new ColorPicker();
            ucColorPicker_Reactive.MouseLeftButtonDown += ReactiveColorPicker_MouseLeftButtonDown;
            ucColorPicker_Reactive.PreviewMouseMove += ReactiveColorPicker_PreviewMouseMove;
            LblReactiveColorR = new Label();
            LblReactiveColorG = new Label();
            LblReactiveColorB = new Label();
            ucColorR_Reactive = new NumericUpDown();
            ucColorG_Reactive = new NumericUpDown();
            ucColorB_Reactive = new NumericUpDown();
            ucColorS_Reactive = new NumericUpDown();
            ucColorL_Reactive = new NumericUpDown();
            LblSaturation_Reactive = new Label();
            imgSlider_saturation_Reactive = new Image();
            // Wired through NewSlider with the *_Reactive handlers, in press, release,
            // value-change order.
            slider_Saturation_Reactive = NewSlider(slider_S_PreviewMouseLeftButtonDown_Reactive, slider_S_PreviewMouseLeftButtonUp_Reactive, slider_Saturation_Reactive_ValueChanged);
            LblBrightness_Reactive = new Label();
            // The image field keeps this exact spelling, and the same spelling is used again in
            // AddChildren below.
            imgSlider_Brighness_Reactivet = new Image();
            slider_Brighness_Reactive = NewSlider(slider_B_PreviewMouseLeftButtonDown_Reactive, slider_B_PreviewMouseLeftButtonUp_Reactive, slider_Brighness_Reactive_ValueChanged);
            BtnReactiveRed = NewButton(ColorButton_Click);
            BtnReactiveGreen = NewButton(ColorButton_Click);
            BtnReactiveBlue = NewButton(ColorButton_Click);
            TbBrightness_Reactive = new TextBlock();
            RBtnReactiveBrightness_100 = NewToggle<RadioButton>(ReactiveBrightness_Checked);
            RBtnReactiveBrightness_75 = NewToggle<RadioButton>(ReactiveBrightness_Checked);
            RBtnReactiveBrightness_50 = NewToggle<RadioButton>(ReactiveBrightness_Checked);
            RBtnReactiveBrightness_25 = NewToggle<RadioButton>(ReactiveBrightness_Checked);
            RBtnReactiveBrightness_0 = NewToggle<RadioButton>(ReactiveBrightness_Checked);

            // Every field listed here must already be assigned above; a name left unassigned would
            // pass null to Children.Add and throw.
            AddChildren(CvReactive,
                TbReactiveHue, ucColorH_Reactive, LblHue_Reactive, ucColorPicker_Reactive,
                LblReactiveColorR, LblReactiveColorG, LblReactiveColorB,
                ucColorR_Reactive, ucColorG_Reactive, ucColorB_Reactive, ucColorS_Reactive, ucColorL_Reactive,
                LblSaturation_Reactive, imgSlider_saturation_Reactive, slider_Saturation_Reactive,
                LblBrightness_Reactive, imgSlider_Brighness_Reactivet, slider_Brighness_Reactive,
                BtnReactiveRed, BtnReactiveGreen, BtnReactiveBlue,
                TbBrightness_Reactive,
                RBtnReactiveBrightness_100, RBtnReactiveBrightness_75, RBtnReactiveBrightness_50, RBtnReactiveBrightness_25, RBtnReactiveBrightness_0);
        }

        /// <summary>
        /// Fills CvWave with the common colour set, then adds the direction, brightness and speed
        /// groups with their captions.
        /// </summary>
        void BuildWave()
        {
            CvWave = new Canvas();
            TbWaveHue = new TextBox();
            ucColorH_Wave = new NumericUpDown();
            LblHue_Wave = new Label();
            ucColorPicker_Wave = new ColorPicker();
            LblColorWaveR = new Label();
            LblColorWaveG = new Label();
            LblColorWaveB = new Label();
            ucColorR_Wave = new NumericUpDown();
            ucColorG_Wave = new NumericUpDown();
            ucColorB_Wave = new NumericUpDown();
            ucColorS_Wave = new NumericUpDown();
            ucColorL_Wave = new NumericUpDown();
            LblSaturation_Wave = new Label();
            imgSlider_saturation_Wave = new Image();
            slider_Saturation_Wave = new Slider();
            LblBrightness_Wave = new Label();
            imgSlider_Brighness_Wave = new Image();
            slider_Brighness_Wave = new Slider();
            BtnWaveRed = NewButton(ColorButton_Click);
            BtnWaveGreen = NewButton(ColorButton_Click);
            BtnWaveBlue = NewButton(ColorButton_Click);
            TbDirection_Wave = new TextBlock();
            // The direction buttons go into their own StackPanel. WPF groups radio buttons that
            // have no GroupName by parent, so these two exclude each other but not the radio
            // buttons placed directly on CvWave.
            SpWaveDirction = new StackPanel();
            RBtnWaveCounterclockwise = NewToggle<RadioButton>(WaveDirection_Checked);
            RBtnWaveClockwise = NewToggle<RadioButton>(WaveDirection_Checked);
            // Each direction button gets SpWaveDirction as its only parent here.
            AddChildren(SpWaveDirction, RBtnWaveCounterclockwise, RBtnWaveClockwise);
            TbBrightness_Wave = new TextBlock();
            RBtnWaveBrightness_100 = NewToggle<RadioButton>(WaveBrightness_Checked);
            RBtnWaveBrightness_75 = NewToggle<RadioButton>(WaveBrightness_Checked);
            RBtnWaveBrightness_50 = NewToggle<RadioButton>(WaveBrightness_Checked);
            RBtnWaveBrightness_25 = NewToggle<RadioButton>(WaveBrightness_Checked);
            RBtnWaveBrightness_0 = NewToggle<RadioButton>(WaveBrightness_Checked);
            TbSpeed_Wave = new TextBlock();
            RBtnWaveSpeed_Fast = NewToggle<RadioButton>(WaveBrightness_Checked);
            RBtnWaveSpeed_Medium = NewToggle<RadioButton>(WaveBrightness_Checked);
            RBtnWaveSpeed_Low = NewToggle<RadioButton>(WaveBrightness_Checked);

            // Only SpWaveDirction is added here, not its two radio buttons, which already have it
            // as their parent; adding them again would throw, because a WPF element can have only
            // one parent.
            AddChildren(CvWave,
                TbWaveHue, ucColorH_Wave, LblHue_Wave, ucColorPicker_Wave,
                LblColorWaveR, LblColorWaveG, LblColorWaveB,
                ucColorR_Wave, ucColorG_Wave, ucColorB_Wave, ucColorS_Wave, ucColorL_Wave,
                LblSaturation_Wave, imgSlider_saturation_Wave, slider_Saturation_Wave,
                LblBrightness_Wave, imgSlider_Brighness_Wave, slider_Brighness_Wave,
                BtnWaveRed, BtnWaveGreen, BtnWaveBlue,
                TbDirection_Wave, SpWaveDirction,
                TbBrightness_Wave,
                RBtnWaveBrightness_100, RBtnWaveBrightness_75, RBtnWaveBrightness_50, RBtnWaveBrightness_25, RBtnWaveBrightness_0,
                TbSpeed_Wave,
                RBtnWaveSpeed_Fast, RBtnWaveSpeed_Medium, RBtnWaveSpeed_Low);
        }

        /// <summary>
        /// Builds the same structure as BuildStatic with Comet-specific handlers, plus a direction
        /// group laid out like the Wave one.
        /// </summary>
        void BuildComet()
        {
            CvComet = new Canvas();
            TbCometHue = new TextBox();
            ucColorH_Comet = new NumericUpDown();
            LblHue_Comet = new Label();
            ucColorPicker_Comet = new ColorPicker();
            ucColorPicker_Comet.MouseLeftButtonDown += CometColorPicker_MouseLeftButtonDown;
            ucColorPicker_Comet.PreviewMouseMove += CometColorPicker_PreviewMouseMove;
            LblCometColorR = new Label();
            LblCometColorG = new Label();
            LblCometColorB = new Label();
            ucColorR_Comet = new NumericUpDown();
            ucColorG_Comet = new NumericUpDown();
            ucColorB_Comet = new NumericUpDown();
            ucColorS_Comet = new NumericUpDown();
            ucColorL_Comet = new NumericUpDown();
            LblSaturation_Comet = new Label();
            imgSlider_saturation_Comet = new Image();
            slider_Saturation_Comet = NewSlider(slider_S_PreviewMouseLeftButtonDown_Comet, slider_S_PreviewMouseLeftButtonUp_Comet, slider_Saturation_Comet_ValueChanged);
            LblBrightness_Comet = new Label();
            imgSlider_Brighness_Comet = new Image();
            slider_Brighness_Comet = NewSlider(slider_B_PreviewMouseLeftButtonDown_Comet, slider_B_PreviewMouseLeftButtonUp_Comet, slider_Brighness_Comet_ValueChanged);
            BtnCometRed = NewButton(ColorButton_Click);
            BtnCometGreen = NewButton(ColorButton_Click);
            BtnCometBlue = NewButton(ColorButton_Click);
            TbDirection_Comet = new TextBlock();
            // As with Wave, the two direction buttons get their own StackPanel parent, which
            // separates their group from the brightness buttons placed directly on CvComet.
            SpCometDirction = new StackPanel();
            RBtnCometCounterclockwise = NewToggle<RadioButton>(CometDirection_Checked);
            RBtnCometClockwise = NewToggle<RadioButton>(CometDirection_Checked);
            // The radio buttons are added to the StackPanel, and only the StackPanel goes into
            // CvComet below.
            AddChildren(SpCometDirction, RBtnCometCounterclockwise, RBtnCometClockwise);
            TbBrightness_Comet = new TextBlock();
            RBtnCometBrightness_100 = NewToggle<RadioButton>(CometBrightness_Checked);
            RBtnCometBrightness_75 = NewToggle<RadioButton>(CometBrightness_Checked);
            RBtnCometBrightness_50 = NewToggle<RadioButton>(CometBrightness_Checked);
            RBtnCometBrightness_25 = NewToggle<RadioButton>(CometBrightness_Checked);
            RBtnCometBrightness_0 = NewToggle<RadioButton>(CometBrightness_Checked);

            // The StackPanel, not its radio buttons, appears in this list, which keeps each
            // element to a single parent.
            AddChildren(CvComet,
                TbCometHue, ucColorH_Comet, LblHue_Comet, ucColorPicker_Comet,
                LblCometColorR, LblCometColorG, LblCometColorB,
                ucColorR_Comet, ucColorG_Comet, ucColorB_Comet, ucColorS_Comet, ucColorL_Comet,
                LblSaturation_Comet, imgSlider_saturation_Comet, slider_Saturation_Comet,
                LblBrightness_Comet, imgSlider_Brighness_Comet, slider_Brighness_Comet,
                BtnCometRed, BtnCometGreen, BtnCometBlue,
                TbDirection_Comet, SpCometDirction,
                TbBrightness_Comet,
                RBtnCometBrightness_100, RBtnCometBrightness_75, RBtnCometBrightness_50, RBtnCometBrightness_25, RBtnCometBrightness_0);
        }

        /// <summary>
        /// Fills CvBattery_Mode with a brightness caption, five brightness radio buttons, three
        /// labels and a StackPanel; it wires no colour or slider handlers.
        /// </summary>
        void BuildBatteryMode()
        {
            CvBattery_Mode = new Canvas();
            TbBrightness_Battery_Mode = new TextBlock();
            // All five share Battery_ModeBrightness_Checked through NewToggle.
            RBtnBattery_ModeBrightness_100 = NewToggle<RadioButton>(Battery_ModeBrightness_Checked);
            RBtnBattery_ModeBrightness_75 = NewToggle<RadioButton>(Battery_ModeBrightness_Checked);
            RBtnBattery_ModeBrightness_50 = NewToggle<RadioButton>(Battery_ModeBrightness_Checked);
            RBtnBattery_ModeBrightness_25 = NewToggle<RadioButton>(Battery_ModeBrightness_Checked);
            RBtnBattery_ModeBrightness_0 = NewToggle<RadioButton>(Battery_ModeBrightness_Checked);
            LblBatteryMode_100 = new Label();
            LblBatteryMode_Charging = new Label();
            LblBatteryMode_25 = new Label();
            SpBatteryMode = new StackPanel();

            // Added in caption, radio buttons, labels, StackPanel order, which is also their
            // drawing order on the canvas.
            AddChildren(CvBattery_Mode,
                TbBrightness_Battery_Mode,
                RBtnBattery_ModeBrightness_100, RBtnBattery_ModeBrightness_75, RBtnBattery_ModeBrightness_50, RBtnBattery_ModeBrightness_25, RBtnBattery_ModeBrightness_0,
                LblBatteryMode_100, LblBatteryMode_Charging, LblBatteryMode_25,
                SpBatteryMode);
        }
        #endregion

        #region 建立控制項的共用方法
        /// <summary> 建立勾選與取消勾選都觸發同一事件的按鈕 </summary>
        static T NewToggle<T>(RoutedEventHandler handler) where T : ToggleButton, new()
        {
            // The new() constraint allows creating T directly, and the ToggleButton bound provides
            // the Checked and Unchecked events.
            T toggle = new T();
            // Subscribing to both events means the handler runs whenever IsChecked becomes true or
            // false; a change to null on a three-state toggle raises Indeterminate instead and
            // does not reach it.
            toggle.Checked += handler;
            toggle.Unchecked += handler;
            return toggle;
        }

        /// <summary>
        /// Creates a Button and subscribes one Click handler, so callers can pass the same handler
        /// to many buttons.
        /// </summary>
        static Button NewButton(RoutedEventHandler click)
        {
            Button button = new Button();
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Creates a Slider and subscribes the three given handlers; ColorCycle and Wave create
        /// theirs with new Slider() instead.
        /// </summary>
        static Slider NewSlider(MouseButtonEventHandler down, MouseButtonEventHandler up, RoutedPropertyChangedEventHandler<double> changed)
        {
            Slider slider = new Slider();
            // The preview events tunnel from the root down, so these handlers see a press or
            // release on the slider before its thumb and track handle the ordinary mouse events.
            slider.PreviewMouseLeftButtonDown += down;
            slider.PreviewMouseLeftButtonUp += up;
            // ValueChanged fires for every change of Value, whether from dragging, clicking the
            // track or code assigning Value, so the handler cannot assume the change came from the
            // user.
            slider.ValueChanged += changed;
            return slider;
        }

        /// <summary> 區域勾選框的樣式：範本只有一個具名的 TextBlock（CreateAreaEffect 以名稱找它並填入文字），勾選時變粗體 </summary>
        static Style AreaStyle(string partName)
        {
            // The template replaces the CheckBox's whole look with one TextBlock, so no check
            // glyph is drawn. Toggling comes from the CheckBox class itself, not from its
            // template.
            ControlTemplate template = new ControlTemplate(typeof(CheckBox));
            // The second argument names the TextBlock; the trigger's setter targets it by the same
            // string, which is why partName feeds both.
            template.VisualTree = new FrameworkElementFactory(typeof(TextBlock), partName);
            // The trigger applies only while IsChecked is true, so unchecking restores the
            // TextBlock's normal weight without any extra setter.
            Trigger isChecked = new Trigger { Property = ToggleButton.IsCheckedProperty, Value = true };
            // The third Setter argument is the target name, so the bold weight goes onto the named
            // TextBlock rather than onto the CheckBox.
            isChecked.Setters.Add(new Setter(TextBlock.FontWeightProperty, FontWeights.Bold, partName));
            template.Triggers.Add(isChecked);
            // Each call builds a new Style and template, so each area check box gets its own part
            // name; for example, "TbAreaLogo" for CkLogoArea.
            Style style = new Style(typeof(CheckBox));
            style.Setters.Add(new Setter(Control.TemplateProperty, template));
            return style;
        }

        /// <summary>
        /// Adds children in argument order. If an entry is null or already has a parent,
        /// Children.Add throws, and the children before it stay added.
        /// </summary>
        static void AddChildren(Panel parent, params UIElement[] children)
        {
            foreach (UIElement child in children)
                parent.Children.Add(child);
        }
        #endregion
    }
}
