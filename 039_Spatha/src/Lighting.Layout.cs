/*
 * Builds the Lighting control's whole visual tree in code: it creates every named element, hooks
 * up its event handlers, nests the elements into panels and finally sets the root Canvas as
 * Content. A combo box lists six effects. Each effect has its own Canvas of brightness radio
 * buttons and, for most effects, a color picker, numeric fields, red/green/blue buttons and
 * saturation and brightness sliders. All six effect Canvases sit together in one root Canvas.
 * Small static helpers create radio buttons, check boxes, buttons and sliders with their handlers
 * already attached, and CreateTemplate parses XAML strings into control templates. The fields stay
 * null until InitializeComponent runs, so nothing may touch them before that.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Media;
using System.Management;


namespace Spatha
{
    public partial class Lighting : System.Windows.Controls.UserControl
    {
       
        // Named elements

        internal Canvas CvLighting;
        /// <summary>
        /// CkSync is made by CreateCheckBox, so Sync_Checked runs both when it is checked and when
        /// it is unchecked.
        /// </summary>
        internal TextBlock TbSync;
        internal CheckBox CkSync;
        internal TextBlock TbBrightness;
        internal TextBlock TbBrightness_wireless;
        /// <summary>
        /// Items are added in the order Static, Breathing, ColorCycle, Random, Reactive, Power. So
        /// SelectedIndex 4 is ciReactive and 5 is ciPower. SelectionChanged is attached before the
        /// items, but plain Items.Add leaves the selection empty, so it does not fire during
        /// construction.
        /// </summary>
        internal ComboBox cbEffect;
        internal ComboBoxItem ciStatic;
        internal ComboBoxItem ciBreathing;
        internal ComboBoxItem ciColorCycle;
        internal ComboBoxItem ciRandom;
        internal ComboBoxItem ciReactive;
        internal ComboBoxItem ciPower;
        /// <summary>
        /// logolight holds aaa and rect_temp and is placed directly in CvLighting, not inside any
        /// effect Canvas.
        /// </summary>
        internal Canvas logolight;
        internal Image aaa;
        internal Rectangle rect_temp;

        /// <summary>
        /// Each effect Canvas has ten brightness radio buttons. The five Wire ones share one
        /// handler and the five Wireless ones share another, so within a set only the sender tells
        /// the levels apart.
        /// </summary>
        internal Canvas CvStatic;
        internal TextBlock color;
        internal RadioButton RBtnStaticBrightness_Wire_100;
        internal RadioButton RBtnStaticBrightness_Wire_75;
        internal RadioButton RBtnStaticBrightness_Wire_50;
        internal RadioButton RBtnStaticBrightness_Wire_25;
        internal RadioButton RBtnStaticBrightness_Wire_0;
        internal RadioButton RBtnStaticBrightness_Wireless_100;
        internal RadioButton RBtnStaticBrightness_Wireless_75;
        internal RadioButton RBtnStaticBrightness_Wireless_50;
        internal RadioButton RBtnStaticBrightness_Wireless_25;
        internal RadioButton RBtnStaticBrightness_Wireless_0;
        internal TextBox TbStaticHue;
        internal ColorPicker UcStaticColorPicker;
        /// <summary>
        /// A StackPanel shows its children in the order added: R, G, B, then H, S, L.
        /// </summary>
        internal StackPanel SpStaticColorNumUpDown_;
        internal NumericUpDown UcStaticColorR;
        internal NumericUpDown UcStaticColorG;
        internal NumericUpDown UcStaticColorB;
        internal NumericUpDown ucColorH_Static;
        internal NumericUpDown ucColorS_Static;
        internal NumericUpDown ucColorL_Static;
        internal Label S1_color;
        /// <summary>
        /// The red, green and blue buttons of the Static, Breathing, ColorCycle and Reactive panels
        /// all share ColorButton_Click. The clicked button arrives as sender.
        /// </summary>
        internal Button BtnStaticRed;
        internal Button BtnStaticGreen;
        internal Button BtnStaticBlue;
        internal Label LblSaturation_Static;
        internal Image imgSlider_saturation_Static;
        /// <summary>
        /// slider_S_Random and slider_B_Random are built with these same slider_S and slider_B
        /// handlers. Breathing and Reactive have their own handlers.
        /// </summary>
        internal Slider slider_S;
        internal Label LblBrightness_Static;
        internal Image imgSlider_Brighness_Static;
        internal Slider slider_B;

        /// <summary>
        /// RBtn_B1 and RBtn_B2 share Breathing_Select. They are created through CreateRadioButton,
        /// so it also runs on uncheck.
        /// </summary>
        internal Canvas CvBreathing;
        internal TextBlock color2;
        internal RadioButton RBtnBreathingBrightness_Wire_100;
        internal RadioButton RBtnBreathingBrightness_Wire_75;
        internal RadioButton RBtnBreathingBrightness_Wire_50;
        internal RadioButton RBtnBreathingBrightness_Wire_25;
        internal RadioButton RBtnBreathingBrightness_Wire_0;
        internal RadioButton RBtnBreathingBrightness_Wireless_100;
        internal RadioButton RBtnBreathingBrightness_Wireless_75;
        internal RadioButton RBtnBreathingBrightness_Wireless_50;
        internal RadioButton RBtnBreathingBrightness_Wireless_25;
        internal RadioButton RBtnBreathingBrightness_Wireless_0;
        internal TextBox TbBreathingHue;
        internal ColorPicker UcBreathingColorPicker;
        internal StackPanel SpBreathingColorNumUpDown;
        internal NumericUpDown UcBreathingColorR;
        internal NumericUpDown UcBreathingColorG;
        internal NumericUpDown UcBreathingColorB;
        internal NumericUpDown ucColorH_Breathing;
        internal NumericUpDown ucColorS_Breathing;
        internal NumericUpDown ucColorL_Breathing;
        internal TextBlock c1;
        internal RadioButton RBtn_B1;
        internal TextBlock c2;
        internal RadioButton RBtn_B2;
        internal Canvas B1;
        internal Canvas B2;
        internal Button BtnBreathingRed;
        internal Button BtnBreathingGreen;
        internal Button BtnBreathingBlue;
        internal Label LblSaturation_Breathing;
        internal Image imgSlider_saturation_Breathing;
        internal Slider slider_S_Breathing;
        internal Label LblBrightness_Breathing;
        internal Image imgSlider_Brighness_Breathing;
        internal Slider slider_B_Breathing;

        /// <summary>
        /// CustomMode is filled with its own children first and only then nested into CvColorCycle,
        /// after Sdcolor and color_Copy. Sdcolor is the one slider built without CreateSlider, so
        /// it keeps the default template and has only ValueChanged attached.
        /// </summary>
        internal Canvas CvColorCycle;
        internal TextBlock customize_color;
        internal RadioButton RBtnColorCycleBrightness_Wire_100;
        internal RadioButton RBtnColorCycleBrightness_Wire_75;
        internal RadioButton RBtnColorCycleBrightness_Wire_50;
        internal RadioButton RBtnColorCycleBrightness_Wire_25;
        internal RadioButton RBtnColorCycleBrightness_Wire_0;
        internal RadioButton RBtnColorCycleBrightness_Wireless_100;
        internal RadioButton RBtnColorCycleBrightness_Wireless_75;
        internal RadioButton RBtnColorCycleBrightness_Wireless_50;
        internal RadioButton RBtnColorCycleBrightness_Wireless_25;
        internal RadioButton RBtnColorCycleBrightness_Wireless_0;
        internal Slider Sdcolor;
        internal TextBlock color_Copy;
        internal Canvas CustomMode;
        internal ColorPicker UcColorCycleColorPicker;
        /// <summary>
        /// Unlike the other effects, the color-cycle number panel holds only R, G and B fields,
        /// with no H, S or L.
        /// </summary>
        internal StackPanel SpColorCycleColorNumUpDown;
        internal NumericUpDown UcColorCycleColorR;
        internal NumericUpDown UcColorCycleColorG;
        internal NumericUpDown UcColorCycleColorB;
        internal Button BtnColorCycleRed;
        internal Button BtnColorCycleGreen;
        internal Button BtnColorCycleBlue;
        /// <summary>
        /// All twelve C#_color radio buttons share ColorMode_Select. Each is placed in CustomMode
        /// ahead of the twelve C# canvases and rect.
        /// </summary>
        internal RadioButton C1_color;
        internal RadioButton C2_color;
        internal RadioButton C3_color;
        internal RadioButton C4_color;
        internal RadioButton C5_color;
        internal RadioButton C6_color;
        internal RadioButton C7_color;
        internal RadioButton C8_color;
        internal RadioButton C9_color;
        internal RadioButton C10_color;
        internal RadioButton C11_color;
        internal RadioButton C12_color;
        internal Canvas C1;
        internal Canvas C2;
        internal Canvas C3;
        internal Canvas C4;
        internal Canvas C5;
        internal Canvas C6;
        internal Canvas C7;
        internal Canvas C8;
        internal Canvas C9;
        internal Canvas C10;
        internal Canvas C11;
        internal Canvas C12;
        internal Rectangle rect;

        internal Canvas CvRandom;
        internal TextBlock color4;
        internal RadioButton RBtnRandomBrightness_Wire_100;
        internal RadioButton RBtnRandomBrightness_Wire_75;
        internal RadioButton RBtnRandomBrightness_Wire_50;
        internal RadioButton RBtnRandomBrightness_Wire_25;
        internal RadioButton RBtnRandomBrightness_Wire_0;
        internal RadioButton RBtnRandomBrightness_Wireless_100;
        internal RadioButton RBtnRandomBrightness_Wireless_75;
        internal RadioButton RBtnRandomBrightness_Wireless_50;
        internal RadioButton RBtnRandomBrightness_Wireless_25;
        internal RadioButton RBtnRandomBrightness_Wireless_0;
        internal TextBox TbRandomHue;
        internal ColorPicker UcRandomColorPicker;
        internal StackPanel SpRandomColorNumUpDown_;
        internal NumericUpDown UcRandomColorR;
        internal NumericUpDown UcRandomColorG;
        internal NumericUpDown UcRandomColorB;
        internal NumericUpDown ucColorH_Random;
        internal NumericUpDown ucColorS_Random;
        internal NumericUpDown ucColorL_Random;
        internal Button BtnRandomRed;
        internal Button BtnRandomGreen;
        internal Button BtnRandomBlue;
        internal Label LblSaturation_Random;
        internal Image imgSlider_saturation_Random;
        internal Slider slider_S_Random;
        internal Label LblBrightness_Random;
        internal Image imgSlider_Brighness_Random;
        internal Slider slider_B_Random;
        /// <summary>
        /// In CvLighting, mask_ColorCycle is added after CvRandom and before CvPower. With equal
        /// Panel.ZIndex, later Canvas children draw on top, so it covers the first four effect
        /// Canvases and lies beneath CvPower, CvReactive, the area check boxes and the two buttons.
        /// </summary>
        internal Border mask_ColorCycle;

        /// <summary>
        /// The Power panel holds only its title and the ten brightness radio buttons.
        /// </summary>
        internal Canvas CvPower;
        internal TextBlock power;
        internal RadioButton RBtnPowerBrightness_Wire_100;
        internal RadioButton RBtnPowerBrightness_Wire_75;
        internal RadioButton RBtnPowerBrightness_Wire_50;
        internal RadioButton RBtnPowerBrightness_Wire_25;
        internal RadioButton RBtnPowerBrightness_Wire_0;
        internal RadioButton RBtnPowerBrightness_Wireless_100;
        internal RadioButton RBtnPowerBrightness_Wireless_75;
        internal RadioButton RBtnPowerBrightness_Wireless_50;
        internal RadioButton RBtnPowerBrightness_Wireless_25;
        internal RadioButton RBtnPowerBrightness_Wireless_0;

        internal Canvas CvReactive;
        internal TextBlock color3;
        internal RadioButton RBtnReactiveBrightness_Wire_100;
        internal RadioButton RBtnReactiveBrightness_Wire_75;
        internal RadioButton RBtnReactiveBrightness_Wire_50;
        internal RadioButton RBtnReactiveBrightness_Wire_25;
        internal RadioButton RBtnReactiveBrightness_Wire_0;
        internal RadioButton RBtnReactiveBrightness_Wireless_100;
        internal RadioButton RBtnReactiveBrightness_Wireless_75;
        internal RadioButton RBtnReactiveBrightness_Wireless_50;
        internal RadioButton RBtnReactiveBrightness_Wireless_25;
        internal RadioButton RBtnReactiveBrightness_Wireless_0;
        internal TextBox TbReactiveHue;
        internal ColorPicker UcReactiveColorPicker;
        internal StackPanel SpReactiveColorNumUpDown;
        internal NumericUpDown UcReactiveColorR;
        internal NumericUpDown UcReactiveColorG;
        internal NumericUpDown UcReactiveColorB;
        internal NumericUpDown ucColorH_Reactive;
        internal NumericUpDown ucColorS_Reactive;
        internal NumericUpDown ucColorL_Reactive;
        internal Label R1_color;
        internal Button BtnReactiveRed;
        internal Button BtnReactiveGreen;
        internal Button BtnReactiveBlue;
        internal Label LblSaturation_Reactive;
        internal Image imgSlider_saturation_Reactive;
        internal Slider slider_S_Reactive;
        internal Label LblBrightness_Reactive;
        internal Image imgSlider_Brighness_Reactive;
        internal Slider slider_B_Reactive;

        /// <summary>
        /// Each area check box gets a template of a transparent StackPanel that holds an inner
        /// CheckBox and a named TextBlock. The inner CheckBox mirrors IsChecked through
        /// TemplateBinding and is not hit-testable, so clicks land on the StackPanel and toggle the
        /// outer check box, which fires AreaEffect_Checked.
        /// </summary>
        internal CheckBox CkLogoArea;
        internal CheckBox CkWheelArea;
        internal CheckBox CkBaseArea;
        /// <summary>
        /// BtnDefault and BtnSave share Button_Click, which receives the pressed button as sender.
        /// </summary>
        internal Button BtnDefault;
        internal Button BtnSave;

        // Layout

        private void InitializeComponent()
        {
            CvLighting = new Canvas();

            TbSync = new TextBlock();
            CkSync = CreateCheckBox(Sync_Checked);
            TbBrightness = new TextBlock();
            TbBrightness_wireless = new TextBlock();

            cbEffect = new ComboBox();
            cbEffect.SelectionChanged += cbEffect_SelectionChanged;
            ciStatic = new ComboBoxItem();
            ciBreathing = new ComboBoxItem();
            ciColorCycle = new ComboBoxItem();
            ciRandom = new ComboBoxItem();
            ciReactive = new ComboBoxItem();
            ciPower = new ComboBoxItem();
            cbEffect.Items.Add(ciStatic);
            cbEffect.Items.Add(ciBreathing);
            cbEffect.Items.Add(ciColorCycle);
            cbEffect.Items.Add(ciRandom);
            cbEffect.Items.Add(ciReactive);
            cbEffect.Items.Add(ciPower);

            logolight = new Canvas();
            aaa = new Image();
            rect_temp = new Rectangle();
            AddChildren(logolight, aaa, rect_temp);

            // Static
            CvStatic = new Canvas();
            color = new TextBlock();
            RBtnStaticBrightness_Wire_100 = CreateRadioButton(StaticBrightness_Wire_Checked);
            RBtnStaticBrightness_Wire_75 = CreateRadioButton(StaticBrightness_Wire_Checked);
            RBtnStaticBrightness_Wire_50 = CreateRadioButton(StaticBrightness_Wire_Checked);
            RBtnStaticBrightness_Wire_25 = CreateRadioButton(StaticBrightness_Wire_Checked);
            RBtnStaticBrightness_Wire_0 = CreateRadioButton(StaticBrightness_Wire_Checked);
            RBtnStaticBrightness_Wireless_100 = CreateRadioButton(StaticBrightness_Wireless_Checked);
            RBtnStaticBrightness_Wireless_75 = CreateRadioButton(StaticBrightness_Wireless_Checked);
            RBtnStaticBrightness_Wireless_50 = CreateRadioButton(StaticBrightness_Wireless_Checked);
            RBtnStaticBrightness_Wireless_25 = CreateRadioButton(StaticBrightness_Wireless_Checked);
            RBtnStaticBrightness_Wireless_0 = CreateRadioButton(StaticBrightness_Wireless_Checked);
            TbStaticHue = new TextBox();
            UcStaticColorPicker = new ColorPicker();
            SpStaticColorNumUpDown_ = new StackPanel();
            UcStaticColorR = new NumericUpDown();
            UcStaticColorG = new NumericUpDown();
            UcStaticColorB = new NumericUpDown();
            ucColorH_Static = new NumericUpDown();
            ucColorS_Static = new NumericUpDown();
            ucColorL_Static = new NumericUpDown();
            AddChildren(SpStaticColorNumUpDown_, UcStaticColorR, UcStaticColorG, UcStaticColorB, ucColorH_Static, ucColorS_Static, ucColorL_Static);
            S1_color = new Label();
            BtnStaticRed = CreateButton(ColorButton_Click);
            BtnStaticGreen = CreateButton(ColorButton_Click);
            BtnStaticBlue = CreateButton(ColorButton_Click);
            LblSaturation_Static = new Label();
            imgSlider_saturation_Static = new Image();
            slider_S = CreateSlider(slider_S_PreviewMouseLeftButtonDown, slider_S_PreviewMouseLeftButtonUp, slider_S_ValueChanged);
            LblBrightness_Static = new Label();
            imgSlider_Brighness_Static = new Image();
            slider_B = CreateSlider(slider_B_PreviewMouseLeftButtonDown, slider_B_PreviewMouseLeftButtonUp, slider_B_ValueChanged);
            AddChildren(CvStatic, color,
                RBtnStaticBrightness_Wire_100, RBtnStaticBrightness_Wire_75, RBtnStaticBrightness_Wire_50, RBtnStaticBrightness_Wire_25, RBtnStaticBrightness_Wire_0,
                RBtnStaticBrightness_Wireless_100, RBtnStaticBrightness_Wireless_75, RBtnStaticBrightness_Wireless_50, RBtnStaticBrightness_Wireless_25, RBtnStaticBrightness_Wireless_0,
                TbStaticHue, UcStaticColorPicker, SpStaticColorNumUpDown_, S1_color,
                BtnStaticRed, BtnStaticGreen, BtnStaticBlue,
                LblSaturation_Static, imgSlider_saturation_Static, slider_S,
                LblBrightness_Static, imgSlider_Brighness_Static, slider_B);

            // Breathing
            CvBreathing = new Canvas();
            color2 = new TextBlock();
            RBtnBreathingBrightness_Wire_100 = CreateRadioButton(BreathingBrightness_Wire_Checked);
            RBtnBreathingBrightness_Wire_75 = CreateRadioButton(BreathingBrightness_Wire_Checked);
            RBtnBreathingBrightness_Wire_50 = CreateRadioButton(BreathingBrightness_Wire_Checked);
            RBtnBreathingBrightness_Wire_25 = CreateRadioButton(BreathingBrightness_Wire_Checked);
            RBtnBreathingBrightness_Wire_0 = CreateRadioButton(BreathingBrightness_Wire_Checked);
            RBtnBreathingBrightness_Wireless_100 = CreateRadioButton(BreathingBrightness_Wireless_Checked);
            RBtnBreathingBrightness_Wireless_75 = CreateRadioButton(BreathingBrightness_Wireless_Checked);
            RBtnBreathingBrightness_Wireless_50 = CreateRadioButton(BreathingBrightness_Wireless_Checked);
            RBtnBreathingBrightness_Wireless_25 = CreateRadioButton(BreathingBrightness_Wireless_Checked);
            RBtnBreathingBrightness_Wireless_0 = CreateRadioButton(BreathingBrightness_Wireless_Checked);
            TbBreathingHue = new TextBox();
            UcBreathingColorPicker = new ColorPicker();
            SpBreathingColorNumUpDown = new StackPanel();
            UcBreathingColorR = new NumericUpDown();
            UcBreathingColorG = new NumericUpDown();
            UcBreathingColorB = new NumericUpDown();
            ucColorH_Breathing = new NumericUpDown();
            ucColorS_Breathing = new NumericUpDown();
            ucColorL_Breathing = new NumericUpDown();
            AddChildren(SpBreathingColorNumUpDown, UcBreathingColorR, UcBreathingColorG, UcBreathingColorB, ucColorH_Breathing, ucColorS_Breathing, ucColorL_Breathing);
            c1 = new TextBlock();
            RBtn_B1 = CreateRadioButton(Breathing_Select);
            c2 = new TextBlock();
            RBtn_B2 = CreateRadioButton(Breathing_Select);
            B1 = new Canvas();
            B2 = new Canvas();
            BtnBreathingRed = CreateButton(ColorButton_Click);
            BtnBreathingGreen = CreateButton(ColorButton_Click);
            BtnBreathingBlue = CreateButton(ColorButton_Click);
            LblSaturation_Breathing = new Label();
            imgSlider_saturation_Breathing = new Image();
            slider_S_Breathing = CreateSlider(slider_S_PreviewMouseLeftButtonDown_Breathing, slider_S_PreviewMouseLeftButtonUp_Breathing, slider_S_ValueChanged_Breathing);
            LblBrightness_Breathing = new Label();
            imgSlider_Brighness_Breathing = new Image();
            slider_B_Breathing = CreateSlider(slider_B_PreviewMouseLeftButtonDown_Breathing, slider_B_PreviewMouseLeftButtonUp_Breathing, slider_B_ValueChanged_Breathing);
            AddChildren(CvBreathing, color2,
                RBtnBreathingBrightness_Wire_100, RBtnBreathingBrightness_Wire_75, RBtnBreathingBrightness_Wire_50, RBtnBreathingBrightness_Wire_25, RBtnBreathingBrightness_Wire_0,
                RBtnBreathingBrightness_Wireless_100, RBtnBreathingBrightness_Wireless_75, RBtnBreathingBrightness_Wireless_50, RBtnBreathingBrightness_Wireless_25, RBtnBreathingBrightness_Wireless_0,
                TbBreathingHue, UcBreathingColorPicker, SpBreathingColorNumUpDown,
                c1, RBtn_B1, c2, RBtn_B2, B1, B2,
                BtnBreathingRed, BtnBreathingGreen, BtnBreathingBlue,
                LblSaturation_Breathing, imgSlider_saturation_Breathing, slider_S_Breathing,
                LblBrightness_Breathing, imgSlider_Brighness_Breathing, slider_B_Breathing);

            // Color cycle
            CvColorCycle = new Canvas();
            customize_color = new TextBlock();
            RBtnColorCycleBrightness_Wire_100 = CreateRadioButton(ColorCycleBrightness_Wire_Checked);
            RBtnColorCycleBrightness_Wire_75 = CreateRadioButton(ColorCycleBrightness_Wire_Checked);
            RBtnColorCycleBrightness_Wire_50 = CreateRadioButton(ColorCycleBrightness_Wire_Checked);
            RBtnColorCycleBrightness_Wire_25 = CreateRadioButton(ColorCycleBrightness_Wire_Checked);
            RBtnColorCycleBrightness_Wire_0 = CreateRadioButton(ColorCycleBrightness_Wire_Checked);
            RBtnColorCycleBrightness_Wireless_100 = CreateRadioButton(ColorCycleBrightness_Wireless_Checked);
            RBtnColorCycleBrightness_Wireless_75 = CreateRadioButton(ColorCycleBrightness_Wireless_Checked);
            RBtnColorCycleBrightness_Wireless_50 = CreateRadioButton(ColorCycleBrightness_Wireless_Checked);
            RBtnColorCycleBrightness_Wireless_25 = CreateRadioButton(ColorCycleBrightness_Wireless_Checked);
            RBtnColorCycleBrightness_Wireless_0 = CreateRadioButton(ColorCycleBrightness_Wireless_Checked);
            Sdcolor = new Slider();
            Sdcolor.ValueChanged += Sdcolor_ValueChanged;
            color_Copy = new TextBlock();
            CustomMode = new Canvas();
            UcColorCycleColorPicker = new ColorPicker();
            SpColorCycleColorNumUpDown = new StackPanel();
            UcColorCycleColorR = new NumericUpDown();
            UcColorCycleColorG = new NumericUpDown();
            UcColorCycleColorB = new NumericUpDown();
            AddChildren(SpColorCycleColorNumUpDown, UcColorCycleColorR, UcColorCycleColorG, UcColorCycleColorB);
            BtnColorCycleRed = CreateButton(ColorButton_Click);
            BtnColorCycleGreen = CreateButton(ColorButton_Click);
            BtnColorCycleBlue = CreateButton(ColorButton_Click);
            C1_color = CreateRadioButton(ColorMode_Select);
            C2_color = CreateRadioButton(ColorMode_Select);
            C3_color = CreateRadioButton(ColorMode_Select);
            C4_color = CreateRadioButton(ColorMode_Select);
            C5_color = CreateRadioButton(ColorMode_Select);
            C6_color = CreateRadioButton(ColorMode_Select);
            C7_color = CreateRadioButton(ColorMode_Select);
            C8_color = CreateRadioButton(ColorMode_Select);
            C9_color = CreateRadioButton(ColorMode_Select);
            C10_color = CreateRadioButton(ColorMode_Select);
            C11_color = CreateRadioButton(ColorMode_Select);
            C12_color = CreateRadioButton(ColorMode_Select);
            C1 = new Canvas();
            C2 = new Canvas();
            C3 = new Canvas();
            C4 = new Canvas();
            C5 = new Canvas();
            C6 = new Canvas();
            C7 = new Canvas();
            C8 = new Canvas();
            C9 = new Canvas();
            C10 = new Canvas();
            C11 = new Canvas();
            C12 = new Canvas();
            rect = new Rectangle();
            AddChildren(CustomMode, UcColorCycleColorPicker, SpColorCycleColorNumUpDown,
                BtnColorCycleRed, BtnColorCycleGreen, BtnColorCycleBlue,
                C1_color, C2_color, C3_color, C4_color, C5_color, C6_color,
                C7_color, C8_color, C9_color, C10_color, C11_color, C12_color,
                C1, C2, C3, C4, C5, C6, C7, C8, C9, C10, C11, C12,
                rect);
            AddChildren(CvColorCycle, customize_color,
                RBtnColorCycleBrightness_Wire_100, RBtnColorCycleBrightness_Wire_75, RBtnColorCycleBrightness_Wire_50, RBtnColorCycleBrightness_Wire_25, RBtnColorCycleBrightness_Wire_0,
                RBtnColorCycleBrightness_Wireless_100, RBtnColorCycleBrightness_Wireless_75, RBtnColorCycleBrightness_Wireless_50, RBtnColorCycleBrightness_Wireless_25, RBtnColorCycleBrightness_Wireless_0,
                Sdcolor, color_Copy, CustomMode);

            // Random
            CvRandom = new Canvas();
            color4 = new TextBlock();
            RBtnRandomBrightness_Wire_100 = CreateRadioButton(RandomBrightness_Wire_Checked);
            RBtnRandomBrightness_Wire_75 = CreateRadioButton(RandomBrightness_Wire_Checked);
            RBtnRandomBrightness_Wire_50 = CreateRadioButton(RandomBrightness_Wire_Checked);
            RBtnRandomBrightness_Wire_25 = CreateRadioButton(RandomBrightness_Wire_Checked);
            RBtnRandomBrightness_Wire_0 = CreateRadioButton(RandomBrightness_Wire_Checked);
            RBtnRandomBrightness_Wireless_100 = CreateRadioButton(RandomBrightness_Wireless_Checked);
            RBtnRandomBrightness_Wireless_75 = CreateRadioButton(RandomBrightness_Wireless_Checked);
            RBtnRandomBrightness_Wireless_50 = CreateRadioButton(RandomBrightness_Wireless_Checked);
            RBtnRandomBrightness_Wireless_25 = CreateRadioButton(RandomBrightness_Wireless_Checked);
            RBtnRandomBrightness_Wireless_0 = CreateRadioButton(RandomBrightness_Wireless_Checked);
            TbRandomHue = new TextBox();
            UcRandomColorPicker = new ColorPicker();
            SpRandomColorNumUpDown_ = new StackPanel();
            UcRandomColorR = new NumericUpDown();
            UcRandomColorG = new NumericUpDown();
            UcRandomColorB = new NumericUpDown();
            ucColorH_Random = new NumericUpDown();
            ucColorS_Random = new NumericUpDown();
            ucColorL_Random = new NumericUpDown();
            AddChildren(SpRandomColorNumUpDown_, UcRandomColorR, UcRandomColorG, UcRandomColorB, ucColorH_Random, ucColorS_Random, ucColorL_Random);
            BtnRandomRed = new Button();
            BtnRandomGreen = new Button();
            BtnRandomBlue = new Button();
            LblSaturation_Random = new Label();
            imgSlider_saturation_Random = new Image();
            slider_S_Random = CreateSlider(slider_S_PreviewMouseLeftButtonDown, slider_S_PreviewMouseLeftButtonUp, slider_S_ValueChanged);
            LblBrightness_Random = new Label();
            imgSlider_Brighness_Random = new Image();
            slider_B_Random = CreateSlider(slider_B_PreviewMouseLeftButtonDown, slider_B_PreviewMouseLeftButtonUp, slider_B_ValueChanged);
            AddChildren(CvRandom, color4,
                RBtnRandomBrightness_Wire_100, RBtnRandomBrightness_Wire_75, RBtnRandomBrightness_Wire_50, RBtnRandomBrightness_Wire_25, RBtnRandomBrightness_Wire_0,
                RBtnRandomBrightness_Wireless_100, RBtnRandomBrightness_Wireless_75, RBtnRandomBrightness_Wireless_50, RBtnRandomBrightness_Wireless_25, RBtnRandomBrightness_Wireless_0,
                TbRandomHue, UcRandomColorPicker, SpRandomColorNumUpDown_,
                BtnRandomRed, BtnRandomGreen, BtnRandomBlue,
                LblSaturation_Random, imgSlider_saturation_Random, slider_S_Random,
                LblBrightness_Random, imgSlider_Brighness_Random, slider_B_Random);

            mask_ColorCycle = new Border();

            // Power
            CvPower = new Canvas();
            power = new TextBlock();
            RBtnPowerBrightness_Wire_100 = CreateRadioButton(PowerBrightness_Wire_Checked);
            RBtnPowerBrightness_Wire_75 = CreateRadioButton(PowerBrightness_Wire_Checked);
            RBtnPowerBrightness_Wire_50 = CreateRadioButton(PowerBrightness_Wire_Checked);
            RBtnPowerBrightness_Wire_25 = CreateRadioButton(PowerBrightness_Wire_Checked);
            RBtnPowerBrightness_Wire_0 = CreateRadioButton(PowerBrightness_Wire_Checked);
            RBtnPowerBrightness_Wireless_100 = CreateRadioButton(PowerBrightness_Wireless_Checked);
            RBtnPowerBrightness_Wireless_75 = CreateRadioButton(PowerBrightness_Wireless_Checked);
            RBtnPowerBrightness_Wireless_50 = CreateRadioButton(PowerBrightness_Wireless_Checked);
            RBtnPowerBrightness_Wireless_25 = CreateRadioButton(PowerBrightness_Wireless_Checked);
            RBtnPowerBrightness_Wireless_0 = CreateRadioButton(PowerBrightness_Wireless_Checked);
            AddChildren(CvPower, power,
                RBtnPowerBrightness_Wire_100, RBtnPowerBrightness_Wire_75, RBtnPowerBrightness_Wire_50, RBtnPowerBrightness_Wire_25, RBtnPowerBrightness_Wire_0,
                RBtnPowerBrightness_Wireless_100, RBtnPowerBrightness_Wireless_75, RBtnPowerBrightness_Wireless_50, RBtnPowerBrightness_Wireless_25, RBtnPowerBrightness_Wireless_0);

            // Reactive
            CvReactive = new Canvas();
            color3 = new TextBlock();
            RBtnReactiveBrightness_Wire_100 = CreateRadioButton(ReactiveBrightness_Wire_Checked);
            RBtnReactiveBrightness_Wire_75 = CreateRadioButton(ReactiveBrightness_Wire_Checked);
            RBtnReactiveBrightness_Wire_50 = CreateRadioButton(ReactiveBrightness_Wire_Checked);
            RBtnReactiveBrightness_Wire_25 = CreateRadioButton(ReactiveBrightness_Wire_Checked);
            RBtnReactiveBrightness_Wire_0 = CreateRadioButton(ReactiveBrightness_Wire_Checked);
            RBtnReactiveBrightness_Wireless_100 = CreateRadioButton(ReactiveBrightness_Wireless_Checked);
            RBtnReactiveBrightness_Wireless_75 = CreateRadioButton(ReactiveBrightness_Wireless_Checked);
            RBtnReactiveBrightness_Wireless_50 = CreateRadioButton(ReactiveBrightness_Wireless_Checked);
            RBtnReactiveBrightness_Wireless_25 = CreateRadioButton(ReactiveBrightness_Wireless_Checked);
            RBtnReactiveBrightness_Wireless_0 = CreateRadioButton(ReactiveBrightness_Wireless_Checked);
            TbReactiveHue = new TextBox();
            UcReactiveColorPicker = new ColorPicker();
            SpReactiveColorNumUpDown = new StackPanel();
            UcReactiveColorR = new NumericUpDown();
            UcReactiveColorG = new NumericUpDown();
            UcReactiveColorB = new NumericUpDown();
            ucColorH_Reactive = new NumericUpDown();
            ucColorS_Reactive = new NumericUpDown();
            ucColorL_Reactive = new NumericUpDown();
            AddChildren(SpReactiveColorNumUpDown, UcReactiveColorR, UcReactiveColorG, UcReactiveColorB, ucColorH_Reactive, ucColorS_Reactive, ucColorL_Reactive);
            R1_color = new Label();
            BtnReactiveRed = CreateButton(ColorButton_Click);
            BtnReactiveGreen = CreateButton(ColorButton_Click);
            BtnReactiveBlue = CreateButton(ColorButton_Click);
            LblSaturation_Reactive = new Label();
            imgSlider_saturation_Reactive = new Image();
            slider_S_Reactive = CreateSlider(slider_S_PreviewMouseLeftButtonDown_Reactive, slider_S_PreviewMouseLeftButtonUp_Reactive, slider_S_ValueChanged_Reactive);
            LblBrightness_Reactive = new Label();
            imgSlider_Brighness_Reactive = new Image();
            slider_B_Reactive = CreateSlider(slider_B_PreviewMouseLeftButtonDown_Reactive, slider_B_PreviewMouseLeftButtonUp_Reactive, slider_B_ValueChanged_Reactive);
            AddChildren(CvReactive, color3,
                RBtnReactiveBrightness_Wire_100, RBtnReactiveBrightness_Wire_75, RBtnReactiveBrightness_Wire_50, RBtnReactiveBrightness_Wire_25, RBtnReactiveBrightness_Wire_0,
                RBtnReactiveBrightness_Wireless_100, RBtnReactiveBrightness_Wireless_75, RBtnReactiveBrightness_Wireless_50, RBtnReactiveBrightness_Wireless_25, RBtnReactiveBrightness_Wireless_0,
                TbReactiveHue, UcReactiveColorPicker, SpReactiveColorNumUpDown, R1_color,
                BtnReactiveRed, BtnReactiveGreen, BtnReactiveBlue,
                LblSaturation_Reactive, imgSlider_saturation_Reactive, slider_S_Reactive,
                LblBrightness_Reactive, imgSlider_Brighness_Reactive, slider_B_Reactive);

            // Areas and buttons
            CkLogoArea = CreateCheckBox(AreaEffect_Checked);
            CkWheelArea = CreateCheckBox(AreaEffect_Checked);
            CkBaseArea = CreateCheckBox(AreaEffect_Checked);
            CkLogoArea.Template = CreateTemplate("CheckBox", "<StackPanel Orientation='Horizontal' Background='Transparent'><CheckBox IsChecked='{TemplateBinding IsChecked}' IsHitTestVisible='False'/><TextBlock x:Name='TbAreaLogo'/></StackPanel>");
            CkWheelArea.Template = CreateTemplate("CheckBox", "<StackPanel Orientation='Horizontal' Background='Transparent'><CheckBox IsChecked='{TemplateBinding IsChecked}' IsHitTestVisible='False'/><TextBlock x:Name='TbAreaScroll'/></StackPanel>");
            CkBaseArea.Template = CreateTemplate("CheckBox", "<StackPanel Orientation='Horizontal' Background='Transparent'><CheckBox IsChecked='{TemplateBinding IsChecked}' IsHitTestVisible='False'/><TextBlock x:Name='TbAreaBase'/></StackPanel>");
            BtnDefault = CreateButton(Button_Click);
            BtnSave = CreateButton(Button_Click);

            AddChildren(CvLighting, TbSync, CkSync, TbBrightness, TbBrightness_wireless, cbEffect, logolight,
                CvStatic, CvBreathing, CvColorCycle, CvRandom, mask_ColorCycle, CvPower, CvReactive,
                CkLogoArea, CkWheelArea, CkBaseArea, BtnDefault, BtnSave);

            this.Content = CvLighting;
        }

        /// <summary>
        /// Adds the elements in argument order, which in a Canvas is also draw order. WPF throws if
        /// a child already has a parent, so each element here is added to exactly one panel. An
        /// empty argument list adds nothing.
        /// </summary>
        private static void AddChildren(Panel panel, params UIElement[] children)
        {
            foreach (UIElement child in children)
            {
                panel.Children.Add(child);
            }
        }

        /// <summary>
        /// Subscribing one handler to both Checked and Unchecked means it runs on both transitions.
        /// The sender's IsChecked tells which transition happened.
        /// </summary>
        private static RadioButton CreateRadioButton(RoutedEventHandler handler)
        {
            RadioButton radioButton = new RadioButton();
            radioButton.Checked += handler;
            radioButton.Unchecked += handler;
            return radioButton;
        }

        /// <summary>
        /// Same pattern as CreateRadioButton: the handler runs on both check and uncheck.
        /// </summary>
        private static CheckBox CreateCheckBox(RoutedEventHandler handler)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Checked += handler;
            checkBox.Unchecked += handler;
            return checkBox;
        }

        /// <summary>
        /// Only Click is wired; the button gets no template or content here.
        /// </summary>
        private static Button CreateButton(RoutedEventHandler click)
        {
            Button button = new Button();
            button.Click += click;
            return button;
        }

        private static Slider CreateSlider(MouseButtonEventHandler mouseDown, MouseButtonEventHandler mouseUp, RoutedPropertyChangedEventHandler<double> valueChanged)
        {
            Slider slider = new Slider();
            slider.PreviewMouseLeftButtonDown += mouseDown;
            slider.PreviewMouseLeftButtonUp += mouseUp;
            // ValueChanged fires for any change, whether from code or from a thumb drag. The
            // template set next swaps the default look for a Grid holding the 6-high RectSlider
            // rectangle beneath a Track named PART_Track with a 10-wide Thumb. PART_Track is the
            // part name Slider looks up to find its track.
            slider.ValueChanged += valueChanged;
            // GradientSlider paints the track rectangle RectSlider.
            slider.Template = CreateTemplate("Slider", "<Grid><Rectangle x:Name='RectSlider' Height='6'/><Track x:Name='PART_Track' Minimum='{TemplateBinding Minimum}' Maximum='{TemplateBinding Maximum}' Value='{TemplateBinding Value}'><Track.Thumb><Thumb Width='10'/></Track.Thumb></Track></Grid>");
            return slider;
        }

        // The template parts that the Lighting code looks up by name.
        private static ControlTemplate CreateTemplate(string strTargetType, string strContent)
        {
            // Wraps the markup in a ControlTemplate carrying both XAML namespaces so x:Name
            // resolves. For example, CreateTemplate("Slider", "<Grid/>") parses "<ControlTemplate
            // ... TargetType='Slider'><Grid/></ControlTemplate>". The content must be one root
            // element. Malformed markup makes XamlReader.Parse throw, which aborts
            // InitializeComponent. Each call parses a fresh template object.
            return (ControlTemplate)System.Windows.Markup.XamlReader.Parse("<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' TargetType='"
                + strTargetType + "'>" + strContent + "</ControlTemplate>");
        }
    }
}
