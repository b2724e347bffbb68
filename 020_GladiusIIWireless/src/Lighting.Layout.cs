/*
 * Builds the lighting settings control in code rather than from markup. It creates a root canvas
 * with an effect selector, a sync checkbox and one child canvas per effect, each holding
 * brightness buttons, hue, saturation and brightness inputs and color buttons, plus area
 * checkboxes and two bottom buttons. InitializeComponent creates every element, adds it to its
 * parent panel and attaches handlers through small helper methods. The constructor calls it first,
 * then registers the visibility handler, stores the instance, fills the color inputs and effect
 * list, and checks the default options.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Interop;
using System.Windows.Input;

namespace Gladius_II_Wireless
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Root canvas. InitializeComponent makes it the control's Content, and every effect canvas
        /// and shared control is added to it.
        /// </summary>
        internal Canvas CvLighting;
        internal ComboBox cbEffect;
        internal TextBlock TbSync;
        internal TextBlock TbBrightness;
        internal Label LblSaturation;
        internal Label LblBrightness;
        /// <summary>
        /// Checked and Unchecked both go to Sync_Checked, so that handler has to read IsChecked to
        /// learn the new state.
        /// </summary>
        internal CheckBox CkSync;

        /// <summary>
        /// Each effect canvas below holds its own copy of the brightness, hue, saturation and
        /// RGB/SL controls, so a change to one effect's layout must be repeated in the others.
        /// </summary>
        internal Canvas CvStatic;
        internal RadioButton RBtnStaticBrightness_100;
        internal RadioButton RBtnStaticBrightness_75;
        internal RadioButton RBtnStaticBrightness_50;
        internal RadioButton RBtnStaticBrightness_25;
        internal RadioButton RBtnStaticBrightness_0;
        internal TextBox TbStaticHue;
        internal NumericUpDown ucColorH_Static;
        internal Label LblHue_Static;
        internal ColorPicker ucColorPicker_Static;
        internal Label LblSaturation_Static;
        internal Image imgSlider_saturation_Static;
        /// <summary>
        /// The static panel's saturation slider. Its short name is used by its handlers,
        /// slider_S_PreviewMouseLeftButtonDown and related methods.
        /// </summary>
        internal Slider slider_S;
        internal Label LblBrightness_Static;
        internal Image imgSlider_Brighness_Static;
        internal Slider slider_B;
        internal NumericUpDown ucColorR_Static;
        internal NumericUpDown ucColorG_Static;
        internal NumericUpDown ucColorB_Static;
        internal NumericUpDown ucColorS_Static;
        internal NumericUpDown ucColorL_Static;
        internal Label LblStaticColorR;
        internal Label LblStaticColorG;
        internal Label LblStaticColorB;
        internal Button BtnStaticRed;
        internal Button BtnStaticGreen;
        internal Button BtnStaticBlue;

        internal Canvas CvBreathing;
        internal TextBlock TbBrightness_Breathing;
        internal RadioButton RBtnBreathingBrightness_100;
        internal RadioButton RBtnBreathingBrightness_75;
        internal RadioButton RBtnBreathingBrightness_50;
        internal RadioButton RBtnBreathingBrightness_25;
        internal RadioButton RBtnBreathingBrightness_0;
        internal TextBox TbBreathingHue;
        internal NumericUpDown ucColorH_Breathing;
        internal Label LblHue_Breathing;
        internal ColorPicker ucColorPicker_Breathing;
        internal Label LblSaturation_Breathing;
        internal Image imgSlider_saturation_Breathing;
        internal Slider slider_Saturation_Breathing;
        internal Label LblBrightness_Breathing;
        internal Image imgSlider_Brighness_Breathing;
        internal Slider slider_Brighness_Breathing;
        internal NumericUpDown ucColorR_Breathing;
        internal NumericUpDown ucColorG_Breathing;
        internal NumericUpDown ucColorB_Breathing;
        internal NumericUpDown ucColorS_Breathing;
        internal NumericUpDown ucColorL_Breathing;
        internal Label LblBreathingColorR;
        internal Label LblBreathingColorG;
        internal Label LblBreathingColorB;
        internal Button BtnBreathingRed;
        internal Button BtnBreathingGreen;
        internal Button BtnBreathingBlue;

        internal Canvas CvColorCycle;
        internal TextBlock TbBrightness_ColorCycle;
        internal RadioButton RBtnColorCycleBrightness_100;
        internal RadioButton RBtnColorCycleBrightness_75;
        internal RadioButton RBtnColorCycleBrightness_50;
        internal RadioButton RBtnColorCycleBrightness_25;
        internal RadioButton RBtnColorCycleBrightness_0;
        internal TextBox TbColorCycleHue;
        internal NumericUpDown ucColorH_ColorCycle;
        internal Label LblHue_ColorCycle;
        internal ColorPicker ucColorPicker_ColorCycle;
        internal Label LblSaturation_ColorCycle;
        internal Image imgSlider_saturation_ColorCycle;
        internal Slider slider_Saturation_ColorCycle;
        internal Label LblBrightness_ColorCycle;
        internal Image imgSlider_Brighness_ColorCycle;
        internal Slider slider_Brighness_ColorCycle;
        internal NumericUpDown ucColorR_ColorCycle;
        internal NumericUpDown ucColorG_ColorCycle;
        internal NumericUpDown ucColorB_ColorCycle;
        internal NumericUpDown ucColorS_ColorCycle;
        internal NumericUpDown ucColorL_ColorCycle;
        internal Label LblColorCycleColorR;
        internal Label LblColorCycleColorG;
        internal Label LblColorCycleColorB;
        internal Button BtnColorCycleRed;
        internal Button BtnColorCycleGreen;
        internal Button BtnColorCycleBlue;

        internal Canvas CvWave;
        internal TextBlock TbBrightness_Wave;
        internal RadioButton RBtnWaveBrightness_100;
        internal RadioButton RBtnWaveBrightness_75;
        internal RadioButton RBtnWaveBrightness_50;
        internal RadioButton RBtnWaveBrightness_25;
        internal RadioButton RBtnWaveBrightness_0;
        /// <summary>
        /// Speed buttons use their own group, WaveSpeed, so choosing a speed does not clear the
        /// chosen wave brightness.
        /// </summary>
        internal TextBlock TbSpeed_Wave;
        internal RadioButton RBtnWaveSpeed_Fast;
        internal RadioButton RBtnWaveSpeed_Medium;
        internal RadioButton RBtnWaveSpeed_Low;
        internal TextBox TbWaveHue;
        internal NumericUpDown ucColorH_Wave;
        internal Label LblHue_Wave;
        internal ColorPicker ucColorPicker_Wave;
        internal Label LblSaturation_Wave;
        internal Image imgSlider_saturation_Wave;
        internal Slider slider_Saturation_Wave;
        internal Label LblBrightness_Wave;
        internal Image imgSlider_Brighness_Wave;
        internal Slider slider_Brighness_Wave;
        internal NumericUpDown ucColorR_Wave;
        internal NumericUpDown ucColorG_Wave;
        internal NumericUpDown ucColorB_Wave;
        internal NumericUpDown ucColorS_Wave;
        internal NumericUpDown ucColorL_Wave;
        internal Label LblColorWaveR;
        internal Label LblColorWaveG;
        internal Label LblColorWaveB;
        internal Button BtnWaveRed;
        internal Button BtnWaveGreen;
        internal Button BtnWaveBlue;
        internal TextBlock TbDirection_Wave;
        /// <summary>
        /// The direction radio buttons are children of this StackPanel, not of the wave canvas, so
        /// the panel arranges them and they move with it.
        /// </summary>
        internal StackPanel SpWaveDirction;
        internal RadioButton RBtnWaveCounterclockwise;
        internal RadioButton RBtnWaveClockwise;

        internal Canvas CvComet;
        internal TextBlock TbBrightness_Comet;
        internal RadioButton RBtnCometBrightness_100;
        internal RadioButton RBtnCometBrightness_75;
        internal RadioButton RBtnCometBrightness_50;
        internal RadioButton RBtnCometBrightness_25;
        internal RadioButton RBtnCometBrightness_0;
        internal TextBox TbCometHue;
        internal NumericUpDown ucColorH_Comet;
        internal Label LblHue_Comet;
        internal ColorPicker ucColorPicker_Comet;
        internal Label LblSaturation_Comet;
        internal Image imgSlider_saturation_Comet;
        internal Slider slider_Saturation_Comet;
        internal Label LblBrightness_Comet;
        internal Image imgSlider_Brighness_Comet;
        internal Slider slider_Brighness_Comet;
        internal NumericUpDown ucColorR_Comet;
        internal NumericUpDown ucColorG_Comet;
        internal NumericUpDown ucColorB_Comet;
        internal NumericUpDown ucColorS_Comet;
        internal NumericUpDown ucColorL_Comet;
        internal Label LblCometColorR;
        internal Label LblCometColorG;
        internal Label LblCometColorB;
        internal Button BtnCometRed;
        internal Button BtnCometGreen;
        internal Button BtnCometBlue;
        internal Image ImgCometMask;
        internal TextBlock TbDirection_Comet;
        /// <summary>
        /// Holds the comet direction buttons in the same way that SpWaveDirction holds the wave
        /// ones.
        /// </summary>
        internal StackPanel SpCometDirction;
        internal RadioButton RBtnCometCounterclockwise;
        internal RadioButton RBtnCometClockwise;

        internal Canvas CvReactive;
        internal TextBlock TbBrightness_Reactive;
        internal RadioButton RBtnReactiveBrightness_100;
        internal RadioButton RBtnReactiveBrightness_75;
        internal RadioButton RBtnReactiveBrightness_50;
        internal RadioButton RBtnReactiveBrightness_25;
        internal RadioButton RBtnReactiveBrightness_0;
        internal TextBox TbReactiveHue;
        internal NumericUpDown ucColorH_Reactive;
        internal Label LblHue_Reactive;
        internal ColorPicker ucColorPicker_Reactive;
        internal Label LblSaturation_Reactive;
        internal Image imgSlider_saturation_Reactive;
        internal Slider slider_Saturation_Reactive;
        internal Label LblBrightness_Reactive;
        internal Image imgSlider_Brighness_Reactivet;
        internal Slider slider_Brighness_Reactive;
        internal NumericUpDown ucColorR_Reactive;
        internal NumericUpDown ucColorG_Reactive;
        internal NumericUpDown ucColorB_Reactive;
        internal NumericUpDown ucColorS_Reactive;
        internal NumericUpDown ucColorL_Reactive;
        internal Label LblReactiveColorR;
        internal Label LblReactiveColorG;
        internal Label LblReactiveColorB;
        internal Button BtnReactiveRed;
        internal Button BtnReactiveGreen;
        internal Button BtnReactiveBlue;

        internal Canvas CvBattery_Mode;
        internal TextBlock TbBrightness_Battery_Mode;
        internal RadioButton RBtnBattery_ModeBrightness_100;
        internal RadioButton RBtnBattery_ModeBrightness_75;
        internal RadioButton RBtnBattery_ModeBrightness_50;
        internal RadioButton RBtnBattery_ModeBrightness_25;
        internal RadioButton RBtnBattery_ModeBrightness_0;
        internal Label LblBatteryMode_100;
        internal Label LblBatteryMode_Charging;
        internal Label LblBatteryMode_25;
        internal StackPanel SpBatteryMode;

        /// <summary>
        /// The three area checkboxes share AreaEffect_Checked through AddAreaCheckBox, so the
        /// handler has to tell them apart by sender.
        /// </summary>
        internal CheckBox CkLogoArea;
        internal Line LineArea1;
        internal CheckBox CkWheelArea;
        internal Line LineArea2;
        internal CheckBox CkBaseArea;
        internal Button BtnDefault;
        internal Button BtnSave;

        /// <summary>
        /// Creates the visual tree and then sets default selections. Because the handlers are
        /// attached before the defaults are set, checking those defaults raises the handlers during
        /// construction.
        /// </summary>
        public Lighting()
        {
            // Any exception here is only written to the debug output, so a failed step leaves a
            // partly built control instead of failing its creation.
            try
            {
                // This must run first, because every field used below is assigned only inside it.
                InitializeComponent();

                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                // Stores this control in m_instance once setup has started. The store happens even
                // if a later step throws.
                m_instance = this;

                CreateColorNumUpDown();
                CreateEffectList();

                // Setting IsChecked raises Checked on an already wired checkbox, so
                // AreaEffect_Checked runs here with the logo area as sender.
                CkLogoArea.IsChecked = true;
                // Each brightness group starts at 100. Since nothing in a group is checked yet,
                // this raises Checked only, with no matching Unchecked.
                RBtnStaticBrightness_100.IsChecked = true;
                RBtnBreathingBrightness_100.IsChecked = true;
                RBtnColorCycleBrightness_100.IsChecked = true;
                RBtnReactiveBrightness_100.IsChecked = true;
                RBtnWaveBrightness_100.IsChecked = true;
                RBtnCometBrightness_100.IsChecked = true;
                RBtnBattery_ModeBrightness_100.IsChecked = true;
                // Both direction groups start clockwise, and the wave speed starts at medium.
                RBtnWaveClockwise.IsChecked = true;
                RBtnCometClockwise.IsChecked = true;
                RBtnWaveSpeed_Medium.IsChecked = true;
                // Set last, so Sync_Checked runs after every other default is already in place.
                CkSync.IsChecked = true;
            }
            catch (System.Exception el)
            {
                // Only the exception message is logged, with a fixed prefix; the stack trace is
                // dropped.
                OutputDebugString("[GladiusII Wireless][Lighting] Exception: " + el.Message.ToString());
            }
        }

        /// <summary>
        /// Children are added in order, and a Panel draws later children over earlier ones. Moving
        /// a line here therefore changes which overlapping element sits on top. The color cycle and
        /// wave pickers and sliders are added through AddElement, so this method attaches no
        /// handlers to them.
        /// </summary>
        private void InitializeComponent()
        {
            CvLighting = new Canvas();
            Content = CvLighting;

            cbEffect = AddElement(CvLighting, new ComboBox());
            cbEffect.SelectionChanged += cbEffect_SelectionChanged;
            TbSync = AddElement(CvLighting, new TextBlock());
            TbBrightness = AddElement(CvLighting, new TextBlock());
            LblSaturation = AddElement(CvLighting, new Label());
            LblBrightness = AddElement(CvLighting, new Label());
            CkSync = AddElement(CvLighting, new CheckBox());
            CkSync.Checked += Sync_Checked;
            CkSync.Unchecked += Sync_Checked;

            CvStatic = AddElement(CvLighting, new Canvas());
            RBtnStaticBrightness_100 = AddRadioButton(CvStatic, "StaticBrightness", StaticBrightness_Checked);
            RBtnStaticBrightness_75 = AddRadioButton(CvStatic, "StaticBrightness", StaticBrightness_Checked);
            RBtnStaticBrightness_50 = AddRadioButton(CvStatic, "StaticBrightness", StaticBrightness_Checked);
            RBtnStaticBrightness_25 = AddRadioButton(CvStatic, "StaticBrightness", StaticBrightness_Checked);
            RBtnStaticBrightness_0 = AddRadioButton(CvStatic, "StaticBrightness", StaticBrightness_Checked);
            TbStaticHue = AddElement(CvStatic, new TextBox());
            ucColorH_Static = AddElement(CvStatic, new NumericUpDown());
            LblHue_Static = AddElement(CvStatic, new Label());
            ucColorPicker_Static = AddColorPicker(CvStatic, StaticColorPicker_MouseLeftButtonDown, StaticColorPicker_PreviewMouseMove);
            LblSaturation_Static = AddElement(CvStatic, new Label());
            imgSlider_saturation_Static = AddElement(CvStatic, new Image());
            slider_S = AddSlider(CvStatic, slider_S_PreviewMouseLeftButtonDown, slider_S_PreviewMouseLeftButtonUp, slider_S_ValueChanged);
            LblBrightness_Static = AddElement(CvStatic, new Label());
            imgSlider_Brighness_Static = AddElement(CvStatic, new Image());
            slider_B = AddSlider(CvStatic, slider_B_PreviewMouseLeftButtonDown, slider_B_PreviewMouseLeftButtonUp, slider_B_ValueChanged);
            ucColorR_Static = AddElement(CvStatic, new NumericUpDown());
            ucColorG_Static = AddElement(CvStatic, new NumericUpDown());
            ucColorB_Static = AddElement(CvStatic, new NumericUpDown());
            ucColorS_Static = AddElement(CvStatic, new NumericUpDown());
            ucColorL_Static = AddElement(CvStatic, new NumericUpDown());
            LblStaticColorR = AddElement(CvStatic, new Label());
            LblStaticColorG = AddElement(CvStatic, new Label());
            LblStaticColorB = AddElement(CvStatic, new Label());
            BtnStaticRed = AddButton(CvStatic, ColorButton_Click);
            BtnStaticGreen = AddButton(CvStatic, ColorButton_Click);
            BtnStaticBlue = AddButton(CvStatic, ColorButton_Click);

            CvBreathing = AddElement(CvLighting, new Canvas());
            TbBrightness_Breathing = AddElement(CvBreathing, new TextBlock());
            RBtnBreathingBrightness_100 = AddRadioButton(CvBreathing, "BreathingBrightness", BreathingBrightness_Checked);
            RBtnBreathingBrightness_75 = AddRadioButton(CvBreathing, "BreathingBrightness", BreathingBrightness_Checked);
            RBtnBreathingBrightness_50 = AddRadioButton(CvBreathing, "BreathingBrightness", BreathingBrightness_Checked);
            RBtnBreathingBrightness_25 = AddRadioButton(CvBreathing, "BreathingBrightness", BreathingBrightness_Checked);
            RBtnBreathingBrightness_0 = AddRadioButton(CvBreathing, "BreathingBrightness", BreathingBrightness_Checked);
            TbBreathingHue = AddElement(CvBreathing, new TextBox());
            ucColorH_Breathing = AddElement(CvBreathing, new NumericUpDown());
            LblHue_Breathing = AddElement(CvBreathing, new Label());
            ucColorPicker_Breathing = AddColorPicker(CvBreathing, BreathingColorPicker_MouseLeftButtonDown, BreathingColorPicker_PreviewMouseMove);
            LblSaturation_Breathing = AddElement(CvBreathing, new Label());
            imgSlider_saturation_Breathing = AddElement(CvBreathing, new Image());
            slider_Saturation_Breathing = AddSlider(CvBreathing, slider_S_PreviewMouseLeftButtonDown_Breathing, slider_S_PreviewMouseLeftButtonUp_Breathing, slider_Saturation_Breathing_ValueChanged);
            LblBrightness_Breathing = AddElement(CvBreathing, new Label());
            imgSlider_Brighness_Breathing = AddElement(CvBreathing, new Image());
            slider_Brighness_Breathing = AddSlider(CvBreathing, slider_B_PreviewMouseLeftButtonDown_Breathing, slider_B_PreviewMouseLeftButtonUp_Breathing, slider_Brighness_Breathing_ValueChanged);
            ucColorR_Breathing = AddElement(CvBreathing, new NumericUpDown());
            ucColorG_Breathing = AddElement(CvBreathing, new NumericUpDown());
            ucColorB_Breathing = AddElement(CvBreathing, new NumericUpDown());
            ucColorS_Breathing = AddElement(CvBreathing, new NumericUpDown());
            ucColorL_Breathing = AddElement(CvBreathing, new NumericUpDown());
            LblBreathingColorR = AddElement(CvBreathing, new Label());
            LblBreathingColorG = AddElement(CvBreathing, new Label());
            LblBreathingColorB = AddElement(CvBreathing, new Label());
            BtnBreathingRed = AddButton(CvBreathing, ColorButton_Click);
            BtnBreathingGreen = AddButton(CvBreathing, ColorButton_Click);
            BtnBreathingBlue = AddButton(CvBreathing, ColorButton_Click);

            CvColorCycle = AddElement(CvLighting, new Canvas());
            TbBrightness_ColorCycle = AddElement(CvColorCycle, new TextBlock());
            RBtnColorCycleBrightness_100 = AddRadioButton(CvColorCycle, "ColorCycleBrightness", ColorCycleBrightness_Checked);
            RBtnColorCycleBrightness_75 = AddRadioButton(CvColorCycle, "ColorCycleBrightness", ColorCycleBrightness_Checked);
            RBtnColorCycleBrightness_50 = AddRadioButton(CvColorCycle, "ColorCycleBrightness", ColorCycleBrightness_Checked);
            RBtnColorCycleBrightness_25 = AddRadioButton(CvColorCycle, "ColorCycleBrightness", ColorCycleBrightness_Checked);
            RBtnColorCycleBrightness_0 = AddRadioButton(CvColorCycle, "ColorCycleBrightness", ColorCycleBrightness_Checked);
            TbColorCycleHue = AddElement(CvColorCycle, new TextBox());
            ucColorH_ColorCycle = AddElement(CvColorCycle, new NumericUpDown());
            LblHue_ColorCycle = AddElement(CvColorCycle, new Label());
            ucColorPicker_ColorCycle = AddElement(CvColorCycle, new ColorPicker());
            LblSaturation_ColorCycle = AddElement(CvColorCycle, new Label());
            imgSlider_saturation_ColorCycle = AddElement(CvColorCycle, new Image());
            slider_Saturation_ColorCycle = AddElement(CvColorCycle, new Slider());
            LblBrightness_ColorCycle = AddElement(CvColorCycle, new Label());
            imgSlider_Brighness_ColorCycle = AddElement(CvColorCycle, new Image());
            slider_Brighness_ColorCycle = AddElement(CvColorCycle, new Slider());
            ucColorR_ColorCycle = AddElement(CvColorCycle, new NumericUpDown());
            ucColorG_ColorCycle = AddElement(CvColorCycle, new NumericUpDown());
            ucColorB_ColorCycle = AddElement(CvColorCycle, new NumericUpDown());
            ucColorS_ColorCycle = AddElement(CvColorCycle, new NumericUpDown());
            ucColorL_ColorCycle = AddElement(CvColorCycle, new NumericUpDown());
            LblColorCycleColorR = AddElement(CvColorCycle, new Label());
            LblColorCycleColorG = AddElement(CvColorCycle, new Label());
            LblColorCycleColorB = AddElement(CvColorCycle, new Label());
            BtnColorCycleRed = AddButton(CvColorCycle, ColorButton_Click);
            BtnColorCycleGreen = AddButton(CvColorCycle, ColorButton_Click);
            BtnColorCycleBlue = AddButton(CvColorCycle, ColorButton_Click);

            CvWave = AddElement(CvLighting, new Canvas());
            TbBrightness_Wave = AddElement(CvWave, new TextBlock());
            RBtnWaveBrightness_100 = AddRadioButton(CvWave, "WaveBrightness", WaveBrightness_Checked);
            RBtnWaveBrightness_75 = AddRadioButton(CvWave, "WaveBrightness", WaveBrightness_Checked);
            RBtnWaveBrightness_50 = AddRadioButton(CvWave, "WaveBrightness", WaveBrightness_Checked);
            RBtnWaveBrightness_25 = AddRadioButton(CvWave, "WaveBrightness", WaveBrightness_Checked);
            RBtnWaveBrightness_0 = AddRadioButton(CvWave, "WaveBrightness", WaveBrightness_Checked);
            TbSpeed_Wave = AddElement(CvWave, new TextBlock());
            RBtnWaveSpeed_Fast = AddRadioButton(CvWave, "WaveSpeed", WaveBrightness_Checked);
            RBtnWaveSpeed_Medium = AddRadioButton(CvWave, "WaveSpeed", WaveBrightness_Checked);
            RBtnWaveSpeed_Low = AddRadioButton(CvWave, "WaveSpeed", WaveBrightness_Checked);
            TbWaveHue = AddElement(CvWave, new TextBox());
            ucColorH_Wave = AddElement(CvWave, new NumericUpDown());
            LblHue_Wave = AddElement(CvWave, new Label());
            ucColorPicker_Wave = AddElement(CvWave, new ColorPicker());
            LblSaturation_Wave = AddElement(CvWave, new Label());
            imgSlider_saturation_Wave = AddElement(CvWave, new Image());
            slider_Saturation_Wave = AddElement(CvWave, new Slider());
            LblBrightness_Wave = AddElement(CvWave, new Label());
            imgSlider_Brighness_Wave = AddElement(CvWave, new Image());
            slider_Brighness_Wave = AddElement(CvWave, new Slider());
            ucColorR_Wave = AddElement(CvWave, new NumericUpDown());
            ucColorG_Wave = AddElement(CvWave, new NumericUpDown());
            ucColorB_Wave = AddElement(CvWave, new NumericUpDown());
            ucColorS_Wave = AddElement(CvWave, new NumericUpDown());
            ucColorL_Wave = AddElement(CvWave, new NumericUpDown());
            LblColorWaveR = AddElement(CvWave, new Label());
            LblColorWaveG = AddElement(CvWave, new Label());
            LblColorWaveB = AddElement(CvWave, new Label());
            BtnWaveRed = AddButton(CvWave, ColorButton_Click);
            BtnWaveGreen = AddButton(CvWave, ColorButton_Click);
            BtnWaveBlue = AddButton(CvWave, ColorButton_Click);
            TbDirection_Wave = AddElement(CvWave, new TextBlock());
            SpWaveDirction = AddElement(CvWave, new StackPanel());
            RBtnWaveCounterclockwise = AddRadioButton(SpWaveDirction, "WaveDirection", WaveDirection_Checked);
            RBtnWaveClockwise = AddRadioButton(SpWaveDirction, "WaveDirection", WaveDirection_Checked);

            CvComet = AddElement(CvLighting, new Canvas());
            TbBrightness_Comet = AddElement(CvComet, new TextBlock());
            RBtnCometBrightness_100 = AddRadioButton(CvComet, "CometBrightness", CometBrightness_Checked);
            RBtnCometBrightness_75 = AddRadioButton(CvComet, "CometBrightness", CometBrightness_Checked);
            RBtnCometBrightness_50 = AddRadioButton(CvComet, "CometBrightness", CometBrightness_Checked);
            RBtnCometBrightness_25 = AddRadioButton(CvComet, "CometBrightness", CometBrightness_Checked);
            RBtnCometBrightness_0 = AddRadioButton(CvComet, "CometBrightness", CometBrightness_Checked);
            TbCometHue = AddElement(CvComet, new TextBox());
            ucColorH_Comet = AddElement(CvComet, new NumericUpDown());
            LblHue_Comet = AddElement(CvComet, new Label());
            ucColorPicker_Comet = AddColorPicker(CvComet, CometColorPicker_MouseLeftButtonDown, CometColorPicker_PreviewMouseMove);
            LblSaturation_Comet = AddElement(CvComet, new Label());
            imgSlider_saturation_Comet = AddElement(CvComet, new Image());
            slider_Saturation_Comet = AddSlider(CvComet, slider_S_PreviewMouseLeftButtonDown_Comet, slider_S_PreviewMouseLeftButtonUp_Comet, slider_Saturation_Comet_ValueChanged);
            LblBrightness_Comet = AddElement(CvComet, new Label());
            imgSlider_Brighness_Comet = AddElement(CvComet, new Image());
            slider_Brighness_Comet = AddSlider(CvComet, slider_B_PreviewMouseLeftButtonDown_Comet, slider_B_PreviewMouseLeftButtonUp_Comet, slider_Brighness_Comet_ValueChanged);
            ucColorR_Comet = AddElement(CvComet, new NumericUpDown());
            ucColorG_Comet = AddElement(CvComet, new NumericUpDown());
            ucColorB_Comet = AddElement(CvComet, new NumericUpDown());
            ucColorS_Comet = AddElement(CvComet, new NumericUpDown());
            ucColorL_Comet = AddElement(CvComet, new NumericUpDown());
            LblCometColorR = AddElement(CvComet, new Label());
            LblCometColorG = AddElement(CvComet, new Label());
            LblCometColorB = AddElement(CvComet, new Label());
            BtnCometRed = AddButton(CvComet, ColorButton_Click);
            BtnCometGreen = AddButton(CvComet, ColorButton_Click);
            BtnCometBlue = AddButton(CvComet, ColorButton_Click);
            ImgCometMask = AddElement(CvComet, new Image());
            TbDirection_Comet = AddElement(CvComet, new TextBlock());
            SpCometDirction = AddElement(CvComet, new StackPanel());
            RBtnCometCounterclockwise = AddRadioButton(SpCometDirction, "CometDirection", CometDirection_Checked);
            RBtnCometClockwise = AddRadioButton(SpCometDirction, "CometDirection", CometDirection_Checked);

            CvReactive = AddElement(CvLighting, new Canvas());
            TbBrightness_Reactive = AddElement(CvReactive, new TextBlock());
            RBtnReactiveBrightness_100 = AddRadioButton(CvReactive, "ReactiveBrightness", ReactiveBrightness_Checked);
            RBtnReactiveBrightness_75 = AddRadioButton(CvReactive, "ReactiveBrightness", ReactiveBrightness_Checked);
            RBtnReactiveBrightness_50 = AddRadioButton(CvReactive, "ReactiveBrightness", ReactiveBrightness_Checked);
            RBtnReactiveBrightness_25 = AddRadioButton(CvReactive, "ReactiveBrightness", ReactiveBrightness_Checked);
            RBtnReactiveBrightness_0 = AddRadioButton(CvReactive, "ReactiveBrightness", ReactiveBrightness_Checked);
            TbReactiveHue = AddElement(CvReactive, new TextBox());
            ucColorH_Reactive = AddElement(CvReactive, new NumericUpDown());
            LblHue_Reactive = AddElement(CvReactive, new Label());
            ucColorPicker_Reactive = AddColorPicker(CvReactive, ReactiveColorPicker_MouseLeftButtonDown, ReactiveColorPicker_PreviewMouseMove);
            LblSaturation_Reactive = AddElement(CvReactive, new Label());
            imgSlider_saturation_Reactive = AddElement(CvReactive, new Image());
            slider_Saturation_Reactive = AddSlider(CvReactive, slider_S_PreviewMouseLeftButtonDown_Reactive, slider_S_PreviewMouseLeftButtonUp_Reactive, slider_Saturation_Reactive_ValueChanged);
            LblBrightness_Reactive = AddElement(CvReactive, new Label());
            imgSlider_Brighness_Reactivet = AddElement(CvReactive, new Image());
            slider_Brighness_Reactive = AddSlider(CvReactive, slider_B_PreviewMouseLeftButtonDown_Reactive, slider_B_PreviewMouseLeftButtonUp_Reactive, slider_Brighness_Reactive_ValueChanged);
            ucColorR_Reactive = AddElement(CvReactive, new NumericUpDown());
            ucColorG_Reactive = AddElement(CvReactive, new NumericUpDown());
            ucColorB_Reactive = AddElement(CvReactive, new NumericUpDown());
            ucColorS_Reactive = AddElement(CvReactive, new NumericUpDown());
            ucColorL_Reactive = AddElement(CvReactive, new NumericUpDown());
            LblReactiveColorR = AddElement(CvReactive, new Label());
            LblReactiveColorG = AddElement(CvReactive, new Label());
            LblReactiveColorB = AddElement(CvReactive, new Label());
            BtnReactiveRed = AddButton(CvReactive, ColorButton_Click);
            BtnReactiveGreen = AddButton(CvReactive, ColorButton_Click);
            BtnReactiveBlue = AddButton(CvReactive, ColorButton_Click);

            CvBattery_Mode = AddElement(CvLighting, new Canvas());
            TbBrightness_Battery_Mode = AddElement(CvBattery_Mode, new TextBlock());
            RBtnBattery_ModeBrightness_100 = AddRadioButton(CvBattery_Mode, "BatteryModeBrightness", Battery_ModeBrightness_Checked);
            RBtnBattery_ModeBrightness_75 = AddRadioButton(CvBattery_Mode, "BatteryModeBrightness", Battery_ModeBrightness_Checked);
            RBtnBattery_ModeBrightness_50 = AddRadioButton(CvBattery_Mode, "BatteryModeBrightness", Battery_ModeBrightness_Checked);
            RBtnBattery_ModeBrightness_25 = AddRadioButton(CvBattery_Mode, "BatteryModeBrightness", Battery_ModeBrightness_Checked);
            RBtnBattery_ModeBrightness_0 = AddRadioButton(CvBattery_Mode, "BatteryModeBrightness", Battery_ModeBrightness_Checked);
            LblBatteryMode_100 = AddElement(CvBattery_Mode, new Label());
            LblBatteryMode_Charging = AddElement(CvBattery_Mode, new Label());
            LblBatteryMode_25 = AddElement(CvBattery_Mode, new Label());
            SpBatteryMode = AddElement(CvBattery_Mode, new StackPanel());

            CkLogoArea = AddAreaCheckBox(CvLighting);
            LineArea1 = AddElement(CvLighting, new Line());
            CkWheelArea = AddAreaCheckBox(CvLighting);
            LineArea2 = AddElement(CvLighting, new Line());
            CkBaseArea = AddAreaCheckBox(CvLighting);
            BtnDefault = AddButton(CvLighting, Button_Click);
            BtnSave = AddButton(CvLighting, Button_Click);
        }

        /// <summary>
        /// Adds the element to the parent and returns it with its own type T, so a call can create,
        /// attach and assign a field in one expression.
        /// </summary>
        private static T AddElement<T>(Panel parent, T element) where T : UIElement
        {
            parent.Children.Add(element);
            return element;
        }

        /// <summary>
        /// Builds a radio button in a named group. WPF keeps buttons with the same GroupName under
        /// one root mutually exclusive. Because Unchecked and Checked share one handler, switching
        /// choices runs it twice: once for the old button and once for the new.
        /// </summary>
        private static RadioButton AddRadioButton(Panel parent, string groupName, RoutedEventHandler handler)
        {
            var button = new RadioButton { GroupName = groupName };
            button.Checked += handler;
            button.Unchecked += handler;
            parent.Children.Add(button);
            return button;
        }

        // The gradient track that GradientSlider fills (src/GradientSliderStyle.xaml).
        private static readonly Style GradientSliderStyle = (Style)((ResourceDictionary)Application.LoadComponent(
            new System.Uri("/Gladius_II_Wireless;component/src/GradientSliderStyle.xaml", System.UriKind.Relative)))["GradientSliderStyle"];

        /// <summary>
        /// Creates a slider with the shared gradient style and attaches the preview mouse handlers
        /// and the value handler.
        /// </summary>
        private static Slider AddSlider(Panel parent, MouseButtonEventHandler mouseDown, MouseButtonEventHandler mouseUp, RoutedPropertyChangedEventHandler<double> valueChanged)
        {
            var slider = new Slider { Style = GradientSliderStyle };
            // Applies the template right away, so the styled template parts exist before the
            // slider is shown.
            slider.ApplyTemplate();
            // Preview events tunnel, so these handlers run before the slider's own thumb and track
            // handling sees the press or release.
            slider.PreviewMouseLeftButtonDown += mouseDown;
            slider.PreviewMouseLeftButtonUp += mouseUp;
            slider.ValueChanged += valueChanged;
            parent.Children.Add(slider);
            return slider;
        }

        /// <summary>
        /// Attaches a bubbling press handler and a tunneling move handler. The move handler sees
        /// motion before any child of the picker does.
        /// </summary>
        private static ColorPicker AddColorPicker(Panel parent, MouseButtonEventHandler mouseDown, MouseEventHandler mouseMove)
        {
            var picker = new ColorPicker();
            picker.MouseLeftButtonDown += mouseDown;
            picker.PreviewMouseMove += mouseMove;
            parent.Children.Add(picker);
            return picker;
        }

        /// <summary>
        /// Several buttons share the click handler passed here, such as ColorButton_Click for every
        /// color button on every panel, so the handler has to identify the button from sender.
        /// </summary>
        private static Button AddButton(Panel parent, RoutedEventHandler click)
        {
            var button = new Button();
            button.Click += click;
            parent.Children.Add(button);
            return button;
        }

        /// <summary>
        /// Unlike the other helpers this one is an instance method, because it attaches the
        /// instance handler AreaEffect_Checked to both Checked and Unchecked.
        /// </summary>
        private CheckBox AddAreaCheckBox(Panel parent)
        {
            var checkBox = new CheckBox();
            checkBox.Checked += AreaEffect_Checked;
            checkBox.Unchecked += AreaEffect_Checked;
            parent.Children.Add(checkBox);
            return checkBox;
        }
    }
}
