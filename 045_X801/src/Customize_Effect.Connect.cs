namespace X801
{
    public partial class Customize_Effect:System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 2:
                    this.MainCanvas = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 3:
                    this.Imgline_02 = ((System.Windows.Controls.Image)(target));
                    return;
                case 4:
                    this.imgClaymore100p = ((System.Windows.Controls.Image)(target));
                    return;
                case 5:
                    this.imgClaymore80p = ((System.Windows.Controls.Image)(target));
                    return;
                case 6:
                    this.imgClaymore100p_105 = ((System.Windows.Controls.Image)(target));
                    return;
                case 7:
                    this.imgBribetorKB_small = ((System.Windows.Controls.Image)(target));
                    return;
                case 8:
                    this.imgBribetorKB100p_105 = ((System.Windows.Controls.Image)(target));
                    return;
                case 9:
                    this.imgBribetorKB100p_JP = ((System.Windows.Controls.Image)(target));
                    return;
                case 10:
                    this.lblCustomEffectSettings = ((System.Windows.Controls.Label)(target));
                    return;
                case 11:
                    this.lblGamingPresets = ((System.Windows.Controls.Label)(target));
                    return;
                case 12:
                    this.ckAll = ((System.Windows.Controls.CheckBox)(target));
                    this.ckAll.Checked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    this.ckAll.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    return;
                case 13:
                    this.ckWASD = ((System.Windows.Controls.CheckBox)(target));
                    this.ckWASD.Checked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    this.ckWASD.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    return;
                case 14:
                    this.ckQWER = ((System.Windows.Controls.CheckBox)(target));
                    this.ckQWER.Checked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    this.ckQWER.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    return;
                case 15:
                    this.ckNumbers = ((System.Windows.Controls.CheckBox)(target));
                    this.ckNumbers.Checked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    this.ckNumbers.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    return;
                case 16:
                    this.ckFnKeys = ((System.Windows.Controls.CheckBox)(target));
                    this.ckFnKeys.Checked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    this.ckFnKeys.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    return;
                case 17:
                    this.ckArrowKeys = ((System.Windows.Controls.CheckBox)(target));
                    this.ckArrowKeys.Checked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    this.ckArrowKeys.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck);
                    return;
                case 18:
                    this.lblEffect = ((System.Windows.Controls.Label)(target));
                    return;
                case 19:
                    this.btnAdd = ((System.Windows.Controls.Button)(target));
                    this.btnAdd.Click += new System.Windows.RoutedEventHandler(this.OnClick);
                    return;
                case 20:
                    this.btnDelete = ((System.Windows.Controls.Button)(target));
                    this.btnDelete.Click += new System.Windows.RoutedEventHandler(this.OnClick);
                    return;
                case 21:
                    this.lvAddEffect = ((System.Windows.Controls.ListView)(target));
                    this.lvAddEffect.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnSelectionChanged);
                    return;
                case 22:
                    this.lvEffect = ((System.Windows.Controls.ListView)(target));
                    this.lvEffect.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnSelectionChanged);
                    return;
                case 23:
                    this.Canvas_Static = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 24:
                    this.lblColor_Static = ((System.Windows.Controls.Label)(target));
                    return;
                case 25:
                    this.LblLed_Static = ((System.Windows.Controls.Label)(target));
                    return;
                case 26:
                    this.img_Brighness_Static = ((System.Windows.Controls.Image)(target));
                    return;
                case 27:
                    this.RBtnStaticBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnStaticBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
                    this.RBtnStaticBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
                    return;
                case 28:
                    this.RBtnStaticBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnStaticBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
                    this.RBtnStaticBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
                    return;
                case 29:
                    this.RBtnStaticBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnStaticBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
                    this.RBtnStaticBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
                    return;
                case 30:
                    this.RBtnStaticBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnStaticBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
                    this.RBtnStaticBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
                    return;
                case 31:
                    this.RBtnStaticBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnStaticBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
                    this.RBtnStaticBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.StaticBrightness_Checked);
                    return;
                case 32:
                    this.LblSaturation_Static = ((System.Windows.Controls.Label)(target));
                    return;
                case 33:
                    this.imgSlider_saturation_Static = ((System.Windows.Controls.Image)(target));
                    return;
                case 34:
                    this.slider_S = ((System.Windows.Controls.Slider)(target));
                    this.slider_S.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown);
                    this.slider_S.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp);
                    this.slider_S.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_S_ValueChanged);
                    return;
                case 35:
                    this.LblBrightness_Static = ((System.Windows.Controls.Label)(target));
                    return;
                case 36:
                    this.imgSlider_Brighness_Static = ((System.Windows.Controls.Image)(target));
                    return;
                case 37:
                    this.slider_B = ((System.Windows.Controls.Slider)(target));
                    this.slider_B.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown);
                    this.slider_B.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp);
                    this.slider_B.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_B_ValueChanged);
                    return;
                case 38:
                    this.TbStaticHue = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 39:
                    this.ucColorH_Static = ((NumericUpDown)(target));
                    return;
                case 40:
                    this.LblHue_Static = ((System.Windows.Controls.Label)(target));
                    return;
                case 41:
                    this.ucColorS_Static = ((NumericUpDown)(target));
                    return;
                case 42:
                    this.ucColorL_Static = ((NumericUpDown)(target));
                    return;
                case 43:
                    this.ucColorPicker_Static = ((ColorPicker)(target));
                    return;
                case 44:
                    this.ucColorUpDown_Static = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 45:
                    this.ucColorR_Static = ((NumericUpDown)(target));
                    return;
                case 46:
                    this.ucColorG_Static = ((NumericUpDown)(target));
                    return;
                case 47:
                    this.ucColorB_Static = ((NumericUpDown)(target));
                    return;
                case 48:
                    this.BtnStaticImglight_r = ((System.Windows.Controls.Button)(target));
                    this.BtnStaticImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 49:
                    this.BtnStaticImglight_g = ((System.Windows.Controls.Button)(target));
                    this.BtnStaticImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 50:
                    this.BtnStaticImglight_b = ((System.Windows.Controls.Button)(target));
                    this.BtnStaticImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 51:
                    this.Canvas_Breathing = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 52:
                    this.lblColor_Breathing = ((System.Windows.Controls.Label)(target));
                    return;
                case 53:
                    this.RbtnSingle_Breathing = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingle_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
                    this.RbtnSingle_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
                    return;
                case 54:
                    this.RbtnDouble_Breathing = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDouble_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
                    this.RbtnDouble_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
                    return;
                case 55:
                    this.RbtnRandom_Breathing = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnRandom_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
                    this.RbtnRandom_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingColorLevel_Checked);
                    return;
                case 56:
                    this.RbtnSingleColor_Breathing = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingleColor_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingDoubleColor_Checked);
                    this.RbtnSingleColor_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingDoubleColor_Checked);
                    return;
                case 57:
                    this.RbtnDoubleColor01_Breathing = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDoubleColor01_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingDoubleColor_Checked);
                    this.RbtnDoubleColor01_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingDoubleColor_Checked);
                    return;
                case 58:
                    this.RbtnDoubleColor02_Breathing = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDoubleColor02_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingDoubleColor_Checked);
                    this.RbtnDoubleColor02_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingDoubleColor_Checked);
                    return;
                case 59:
                    this.TbBreathingHue = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 60:
                    this.ucColorH_Breathing = ((NumericUpDown)(target));
                    return;
                case 61:
                    this.LblHue_Breathing = ((System.Windows.Controls.Label)(target));
                    return;
                case 62:
                    this.ucColorPicker_Breathing = ((ColorPicker)(target));
                    return;
                case 63:
                    this.ucColorR_Breathing = ((NumericUpDown)(target));
                    return;
                case 64:
                    this.ucColorG_Breathing = ((NumericUpDown)(target));
                    return;
                case 65:
                    this.ucColorB_Breathing = ((NumericUpDown)(target));
                    return;
                case 66:
                    this.ucColorS_Breathing = ((NumericUpDown)(target));
                    return;
                case 67:
                    this.ucColorL_Breathing = ((NumericUpDown)(target));
                    return;
                case 68:
                    this.BtnBreathingImglight_r = ((System.Windows.Controls.Button)(target));
                    this.BtnBreathingImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 69:
                    this.BtnBreathingImglight_g = ((System.Windows.Controls.Button)(target));
                    this.BtnBreathingImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 70:
                    this.BtnBreathingImglight_b = ((System.Windows.Controls.Button)(target));
                    this.BtnBreathingImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 71:
                    this.LblSaturation_Breathing = ((System.Windows.Controls.Label)(target));
                    return;
                case 72:
                    this.imgSlider_saturation_Breathing = ((System.Windows.Controls.Image)(target));
                    return;
                case 73:
                    this.slider_Saturation_Breathing = ((System.Windows.Controls.Slider)(target));
                    this.slider_Saturation_Breathing.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Breathing);
                    this.slider_Saturation_Breathing.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Breathing);
                    this.slider_Saturation_Breathing.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Breathing_ValueChanged);
                    return;
                case 74:
                    this.LblBrighness_Breathing = ((System.Windows.Controls.Label)(target));
                    return;
                case 75:
                    this.imgSlider_Brighness_Breathing = ((System.Windows.Controls.Image)(target));
                    return;
                case 76:
                    this.slider_Brighness_Breathing = ((System.Windows.Controls.Slider)(target));
                    this.slider_Brighness_Breathing.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Breathing);
                    this.slider_Brighness_Breathing.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Breathing);
                    this.slider_Brighness_Breathing.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Breathing_ValueChanged);
                    return;
                case 77:
                    this.LblLed_Breathing = ((System.Windows.Controls.Label)(target));
                    return;
                case 78:
                    this.img_Brighness_Breathing = ((System.Windows.Controls.Image)(target));
                    return;
                case 79:
                    this.RBtnBreathingBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnBreathingBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
                    this.RBtnBreathingBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
                    return;
                case 80:
                    this.RBtnBreathingBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnBreathingBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
                    this.RBtnBreathingBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
                    return;
                case 81:
                    this.RBtnBreathingBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnBreathingBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
                    this.RBtnBreathingBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
                    return;
                case 82:
                    this.RBtnBreathingBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnBreathingBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
                    this.RBtnBreathingBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
                    return;
                case 83:
                    this.RBtnBreathingBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnBreathingBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
                    this.RBtnBreathingBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingBrightness_Checked);
                    return;
                case 84:
                    this.LblDuration_Breathing = ((System.Windows.Controls.Label)(target));
                    return;
                case 85:
                    this.img_Dir_Breathing_ = ((System.Windows.Controls.Image)(target));
                    return;
                case 86:
                    this.RbtnSpeedShort_DURATION_Breathing = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedShort_DURATION_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
                    this.RbtnSpeedShort_DURATION_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
                    return;
                case 87:
                    this.RbtnSpeedMedium_DURATION_Breathing = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedMedium_DURATION_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
                    this.RbtnSpeedMedium_DURATION_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
                    return;
                case 88:
                    this.RbtnSpeedLong_DURATION_Breathing = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedLong_DURATION_Breathing.Checked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
                    this.RbtnSpeedLong_DURATION_Breathing.Unchecked += new System.Windows.RoutedEventHandler(this.BreathingDuration_Checked);
                    return;
                case 89:
                    this.mask_Breathing = ((System.Windows.Controls.Border)(target));
                    return;
                case 90:
                    this.Canvas_ColorCycle = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 91:
                    this.ucColorPicker_ColorCycle = ((ColorPicker)(target));
                    return;
                case 92:
                    this.ucColorUpDown_ColorCycle = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 93:
                    this.ucColorR_ColorCycle = ((NumericUpDown)(target));
                    return;
                case 94:
                    this.ucColorG_ColorCycle = ((NumericUpDown)(target));
                    return;
                case 95:
                    this.ucColorB_ColorCycle = ((NumericUpDown)(target));
                    return;
                case 96:
                    this.imgColorCycle = ((System.Windows.Controls.Image)(target));
                    return;
                case 97:
                    this.LblLed_ColorCycle = ((System.Windows.Controls.Label)(target));
                    return;
                case 98:
                    this.img_Brighness_ColorCycle = ((System.Windows.Controls.Image)(target));
                    return;
                case 99:
                    this.RBtnColorCycleBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnColorCycleBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    this.RBtnColorCycleBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    return;
                case 100:
                    this.RBtnColorCycleBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnColorCycleBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    this.RBtnColorCycleBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    return;
                case 101:
                    this.RBtnColorCycleBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnColorCycleBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    this.RBtnColorCycleBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    return;
                case 102:
                    this.RBtnColorCycleBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnColorCycleBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    this.RBtnColorCycleBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    return;
                case 103:
                    this.RBtnColorCycleBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnColorCycleBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    this.RBtnColorCycleBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    return;
                case 104:
                    this.lblSpeed_ColorCycle = ((System.Windows.Controls.Label)(target));
                    return;
                case 105:
                    this.img_Dir_ColorCycle = ((System.Windows.Controls.Image)(target));
                    return;
                case 106:
                    this.rbSpeed_Slow_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
                    this.rbSpeed_Slow_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    this.rbSpeed_Slow_ColorCycle.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    return;
                case 107:
                    this.rbSpeed_Normal_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
                    this.rbSpeed_Normal_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    this.rbSpeed_Normal_ColorCycle.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    return;
                case 108:
                    this.rbSpeed_Fast_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
                    this.rbSpeed_Fast_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    this.rbSpeed_Fast_ColorCycle.Unchecked += new System.Windows.RoutedEventHandler(this.OnCheck_RadioButton_ColorCycle);
                    return;
                case 109:
                    this.Canvas_Wave = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 110:
                    this.LblColor_Wave = ((System.Windows.Controls.Label)(target));
                    return;
                case 111:
                    this.RbtnSingle_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingle_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveColorLevel_Checked);
                    this.RbtnSingle_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveColorLevel_Checked);
                    return;
                case 112:
                    this.RbtnRandom_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnRandom_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveColorLevel_Checked);
                    this.RbtnRandom_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveColorLevel_Checked);
                    return;
                case 113:
                    this.LblPattern_Wave = ((System.Windows.Controls.Label)(target));
                    return;
                case 114:
                    this.cbColorPattern_Wave = ((System.Windows.Controls.ComboBox)(target));
                    this.cbColorPattern_Wave.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ColorPattern_OnSelectionChanged);
                    return;
                case 115:
                    this.cbColorPattern00_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
                    return;
                case 116:
                    this.cbColorPattern01_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
                    return;
                case 117:
                    this.cbColorPattern02_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
                    return;
                case 118:
                    this.cbColorPattern03_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
                    return;
                case 119:
                    this.cbColorPattern04_Wave = ((System.Windows.Controls.ComboBoxItem)(target));
                    return;
                case 120:
                    this.RectWaveComboboxitem = ((System.Windows.Shapes.Rectangle)(target));
                    return;
                case 121:
                    this.ImgWaveComboboxitem = ((System.Windows.Controls.Image)(target));
                    return;
                case 122:
                    this.sliderColorBar_Wave = ((System.Windows.Controls.Slider)(target));
                    return;
                case 123:
                    this.PatternWaveCanvas = ((System.Windows.Controls.Canvas)(target));
                    this.PatternWaveCanvas.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(this.canvas_MouseMove);
                    this.PatternWaveCanvas.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.canvas_MouseDown);
                    return;
                case 124:
                    this.TbWaveHue = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 125:
                    this.ucColorH_Wave = ((NumericUpDown)(target));
                    return;
                case 126:
                    this.LblHue_Wave = ((System.Windows.Controls.Label)(target));
                    return;
                case 127:
                    this.ucColorPicker_Wave = ((ColorPicker)(target));
                    return;
                case 128:
                    this.ucColorR_Wave = ((NumericUpDown)(target));
                    return;
                case 129:
                    this.ucColorG_Wave = ((NumericUpDown)(target));
                    return;
                case 130:
                    this.ucColorB_Wave = ((NumericUpDown)(target));
                    return;
                case 131:
                    this.ucColorS_Wave = ((NumericUpDown)(target));
                    return;
                case 132:
                    this.ucColorL_Wave = ((NumericUpDown)(target));
                    return;
                case 133:
                    this.imgLightingColorMask_Wave = ((System.Windows.Controls.Image)(target));
                    return;
                case 134:
                    this.BtnWaveImglight_r = ((System.Windows.Controls.Button)(target));
                    this.BtnWaveImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 135:
                    this.BtnWaveImglight_g = ((System.Windows.Controls.Button)(target));
                    this.BtnWaveImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 136:
                    this.BtnWaveImglight_b = ((System.Windows.Controls.Button)(target));
                    this.BtnWaveImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 137:
                    this.lblSaturation_Wave = ((System.Windows.Controls.Label)(target));
                    return;
                case 138:
                    this.imgSlider_saturation_Wave = ((System.Windows.Controls.Image)(target));
                    return;
                case 139:
                    this.slider_Saturation_Wave = ((System.Windows.Controls.Slider)(target));
                    this.slider_Saturation_Wave.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Wave);
                    this.slider_Saturation_Wave.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Wave);
                    this.slider_Saturation_Wave.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Wave_ValueChanged);
                    return;
                case 140:
                    this.lblBrightness_Wave = ((System.Windows.Controls.Label)(target));
                    return;
                case 141:
                    this.imgSlider_Brighness_Wave = ((System.Windows.Controls.Image)(target));
                    return;
                case 142:
                    this.slider_Brighness_Wave = ((System.Windows.Controls.Slider)(target));
                    this.slider_Brighness_Wave.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Wave);
                    this.slider_Brighness_Wave.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Wave);
                    this.slider_Brighness_Wave.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Wave_ValueChanged);
                    return;
                case 143:
                    this.lblDirection_Wave = ((System.Windows.Controls.Label)(target));
                    return;
                case 144:
                    this.RbtnDiractionUp_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDiractionUp_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    this.RbtnDiractionUp_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    return;
                case 145:
                    this.RbtnDiractionDown_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDiractionDown_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    this.RbtnDiractionDown_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    return;
                case 146:
                    this.RbtnDiractionLeft_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDiractionLeft_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    this.RbtnDiractionLeft_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    return;
                case 147:
                    this.RbtnDiractionRight_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDiractionRight_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    this.RbtnDiractionRight_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    return;
                case 148:
                    this.RbtnDiractionSplit_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDiractionSplit_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    this.RbtnDiractionSplit_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    return;
                case 149:
                    this.RbtnDiractionDl_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDiractionDl_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    this.RbtnDiractionDl_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    return;
                case 150:
                    this.RbtnDiractionDr_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDiractionDr_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    this.RbtnDiractionDr_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    return;
                case 151:
                    this.RbtnDiractionUr_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDiractionUr_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    this.RbtnDiractionUr_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    return;
                case 152:
                    this.RbtnDiractionUl_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDiractionUl_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    this.RbtnDiractionUl_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveDiraction_Checked);
                    return;
                case 153:
                    this.lblLed_Wave = ((System.Windows.Controls.Label)(target));
                    return;
                case 154:
                    this.img_Wave_Breathing = ((System.Windows.Controls.Image)(target));
                    return;
                case 155:
                    this.RBtnWaveBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnWaveBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
                    this.RBtnWaveBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
                    return;
                case 156:
                    this.RBtnWaveBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnWaveBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
                    this.RBtnWaveBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
                    return;
                case 157:
                    this.RBtnWaveBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnWaveBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
                    this.RBtnWaveBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
                    return;
                case 158:
                    this.RBtnWaveBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnWaveBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
                    this.RBtnWaveBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
                    return;
                case 159:
                    this.RBtnWaveBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnWaveBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
                    this.RBtnWaveBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.WaveBrightness_Checked);
                    return;
                case 160:
                    this.lblSpeed_Wave = ((System.Windows.Controls.Label)(target));
                    return;
                case 161:
                    this.img_Dir_Wave = ((System.Windows.Controls.Image)(target));
                    return;
                case 162:
                    this.RbtnSpeedSlow_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedSlow_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
                    this.RbtnSpeedSlow_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
                    return;
                case 163:
                    this.RbtnSpeedMedium_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedMedium_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
                    this.RbtnSpeedMedium_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
                    return;
                case 164:
                    this.RbtnSpeedFast_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedFast_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
                    this.RbtnSpeedFast_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveSpeed_Checked);
                    return;
                case 165:
                    this.lblWidth_Wave = ((System.Windows.Controls.Label)(target));
                    return;
                case 166:
                    this.img_Dir_Width = ((System.Windows.Controls.Image)(target));
                    return;
                case 167:
                    this.RbtnWidthNarrow_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnWidthNarrow_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
                    this.RbtnWidthNarrow_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
                    return;
                case 168:
                    this.RbtnWidthMedium_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnWidthMedium_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
                    this.RbtnWidthMedium_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
                    return;
                case 169:
                    this.RbtnWidthWidth_Wave = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnWidthWidth_Wave.Checked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
                    this.RbtnWidthWidth_Wave.Unchecked += new System.Windows.RoutedEventHandler(this.WaveWidth_Checked);
                    return;
                case 170:
                    this.BtnAdd_Wave = ((System.Windows.Controls.Button)(target));
                    this.BtnAdd_Wave.Click += new System.Windows.RoutedEventHandler(this.OnClick);
                    return;
                case 171:
                    this.BtnDel_Wave = ((System.Windows.Controls.Button)(target));
                    this.BtnDel_Wave.Click += new System.Windows.RoutedEventHandler(this.OnClick);
                    return;
                case 172:
                    this.mask_Wave = ((System.Windows.Controls.Border)(target));
                    return;
                case 173:
                    this.Canvas_Ripple = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 174:
                    this.LblColor_Ripple = ((System.Windows.Controls.Label)(target));
                    return;
                case 175:
                    this.RbtnSingle_Ripple = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingle_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleColorLevel_Checked);
                    this.RbtnSingle_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleColorLevel_Checked);
                    return;
                case 176:
                    this.RbtnRandom_Ripple = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnRandom_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleColorLevel_Checked);
                    this.RbtnRandom_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleColorLevel_Checked);
                    return;
                case 177:
                    this.LblPattern_Ripple = ((System.Windows.Controls.Label)(target));
                    return;
                case 178:
                    this.cbColorPattern_Ripple = ((System.Windows.Controls.ComboBox)(target));
                    this.cbColorPattern_Ripple.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ColorPattern_OnSelectionChanged);
                    return;
                case 179:
                    this.cbColorPattern00_Ripple = ((System.Windows.Controls.ComboBoxItem)(target));
                    return;
                case 180:
                    this.cbColorPattern01_Ripple = ((System.Windows.Controls.ComboBoxItem)(target));
                    return;
                case 181:
                    this.cbColorPattern02_Ripple = ((System.Windows.Controls.ComboBoxItem)(target));
                    return;
                case 182:
                    this.cbColorPattern03_Ripple = ((System.Windows.Controls.ComboBoxItem)(target));
                    return;
                case 183:
                    this.cbColorPattern04_Ripple = ((System.Windows.Controls.ComboBoxItem)(target));
                    return;
                case 184:
                    this.RectRippleComboboxitem = ((System.Windows.Shapes.Rectangle)(target));
                    return;
                case 185:
                    this.ImgRippleComboboxitem = ((System.Windows.Controls.Image)(target));
                    return;
                case 186:
                    this.RectCombox_Mask = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 187:
                    this.sliderColorBar_Ripple = ((System.Windows.Controls.Slider)(target));
                    return;
                case 188:
                    this.sliderColorBar_Ripple_Mask = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 189:
                    this.PatternRippleCanvas = ((System.Windows.Controls.Canvas)(target));
                    this.PatternRippleCanvas.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(this.canvas_MouseMove);
                    this.PatternRippleCanvas.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.canvas_MouseDown);
                    return;
                case 190:
                    this.PatternRippleCanvas_Mask = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 191:
                    this.TbRippleHue = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 192:
                    this.ucColorH_Ripple = ((NumericUpDown)(target));
                    return;
                case 193:
                    this.LblHue_Ripple = ((System.Windows.Controls.Label)(target));
                    return;
                case 194:
                    this.ucColorPicker_Ripple = ((ColorPicker)(target));
                    return;
                case 195:
                    this.ucColorR_Ripple = ((NumericUpDown)(target));
                    return;
                case 196:
                    this.ucColorG_Ripple = ((NumericUpDown)(target));
                    return;
                case 197:
                    this.ucColorB_Ripple = ((NumericUpDown)(target));
                    return;
                case 198:
                    this.ucColorS_Ripple = ((NumericUpDown)(target));
                    return;
                case 199:
                    this.ucColorL_Ripple = ((NumericUpDown)(target));
                    return;
                case 200:
                    this.imgLightingColorMask_Ripple = ((System.Windows.Controls.Image)(target));
                    return;
                case 201:
                    this.BtnRippleImglight_r = ((System.Windows.Controls.Button)(target));
                    this.BtnRippleImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 202:
                    this.BtnRippleImglight_g = ((System.Windows.Controls.Button)(target));
                    this.BtnRippleImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 203:
                    this.BtnRippleImglight_b = ((System.Windows.Controls.Button)(target));
                    this.BtnRippleImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 204:
                    this.lblSaturation_Ripple = ((System.Windows.Controls.Label)(target));
                    return;
                case 205:
                    this.imgSlider_saturation_Ripple = ((System.Windows.Controls.Image)(target));
                    return;
                case 206:
                    this.slider_Saturation_Ripple = ((System.Windows.Controls.Slider)(target));
                    this.slider_Saturation_Ripple.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Ripple);
                    this.slider_Saturation_Ripple.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Ripple);
                    this.slider_Saturation_Ripple.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Ripple_ValueChanged);
                    return;
                case 207:
                    this.LblBrightness_Ripple = ((System.Windows.Controls.Label)(target));
                    return;
                case 208:
                    this.imgSlider_Brighness_Ripple = ((System.Windows.Controls.Image)(target));
                    return;
                case 209:
                    this.slider_Brighness_Ripple = ((System.Windows.Controls.Slider)(target));
                    this.slider_Brighness_Ripple.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Ripple);
                    this.slider_Brighness_Ripple.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Ripple);
                    this.slider_Brighness_Ripple.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Ripple_ValueChanged);
                    return;
                case 210:
                    this.LblLed_Ripple = ((System.Windows.Controls.Label)(target));
                    return;
                case 211:
                    this.img_Ripple_Breathing = ((System.Windows.Controls.Image)(target));
                    return;
                case 212:
                    this.RBtnRippleBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnRippleBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
                    this.RBtnRippleBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
                    return;
                case 213:
                    this.RBtnRippleBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnRippleBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
                    this.RBtnRippleBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
                    return;
                case 214:
                    this.RBtnRippleBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnRippleBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
                    this.RBtnRippleBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
                    return;
                case 215:
                    this.RBtnRippleBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnRippleBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
                    this.RBtnRippleBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
                    return;
                case 216:
                    this.RBtnRippleBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnRippleBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
                    this.RBtnRippleBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.RippleBrightness_Checked);
                    return;
                case 217:
                    this.lblSpeed_Ripple = ((System.Windows.Controls.Label)(target));
                    return;
                case 218:
                    this.img_Dir_Ripple = ((System.Windows.Controls.Image)(target));
                    return;
                case 219:
                    this.RbtnSpeedSlow_Ripple = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedSlow_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
                    this.RbtnSpeedSlow_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
                    return;
                case 220:
                    this.RbtnSpeedMedium_Ripple = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedMedium_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
                    this.RbtnSpeedMedium_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
                    return;
                case 221:
                    this.RbtnSpeedFast_Ripple = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedFast_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
                    this.RbtnSpeedFast_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleSpeed_Checked);
                    return;
                case 222:
                    this.lblWidth_Ripple = ((System.Windows.Controls.Label)(target));
                    return;
                case 223:
                    this.img_Dir_Width_Ripple = ((System.Windows.Controls.Image)(target));
                    return;
                case 224:
                    this.RbtnWidthNarrow_Ripple = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnWidthNarrow_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
                    this.RbtnWidthNarrow_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
                    return;
                case 225:
                    this.RbtnWidthMedium_Ripple = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnWidthMedium_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
                    this.RbtnWidthMedium_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
                    return;
                case 226:
                    this.RbtnWidthWidth_Ripple = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnWidthWidth_Ripple.Checked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
                    this.RbtnWidthWidth_Ripple.Unchecked += new System.Windows.RoutedEventHandler(this.RippleWidth_Checked);
                    return;
                case 227:
                    this.BtnAdd_Ripple = ((System.Windows.Controls.Button)(target));
                    this.BtnAdd_Ripple.Click += new System.Windows.RoutedEventHandler(this.OnClick);
                    return;
                case 228:
                    this.BtnDel_Ripple = ((System.Windows.Controls.Button)(target));
                    this.BtnDel_Ripple.Click += new System.Windows.RoutedEventHandler(this.OnClick);
                    return;
                case 229:
                    this.mask_Ripple = ((System.Windows.Controls.Border)(target));
                    return;
                case 230:
                    this.Canvas_Reactive = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 231:
                    this.lblColor_Reactive = ((System.Windows.Controls.Label)(target));
                    return;
                case 232:
                    this.RbtnSingle_Reactive = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingle_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
                    this.RbtnSingle_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
                    return;
                case 233:
                    this.RbtnDouble_Reactive = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDouble_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
                    this.RbtnDouble_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
                    return;
                case 234:
                    this.RbtnRandom_Reactive = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnRandom_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
                    this.RbtnRandom_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveColorLevel_Checked);
                    return;
                case 235:
                    this.RbtnSingleColor_Reactive = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingleColor_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveDoubleColor_Checked);
                    this.RbtnSingleColor_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveDoubleColor_Checked);
                    return;
                case 236:
                    this.RbtnDoubleColor01_Reactive = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDoubleColor01_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveDoubleColor_Checked);
                    this.RbtnDoubleColor01_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveDoubleColor_Checked);
                    return;
                case 237:
                    this.RbtnDoubleColor02_Reactive = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDoubleColor02_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveDoubleColor_Checked);
                    this.RbtnDoubleColor02_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveDoubleColor_Checked);
                    return;
                case 238:
                    this.TbReactiveHue = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 239:
                    this.ucColorH_Reactive = ((NumericUpDown)(target));
                    return;
                case 240:
                    this.LblHue_Reactive = ((System.Windows.Controls.Label)(target));
                    return;
                case 241:
                    this.ucColorPicker_Reactive = ((ColorPicker)(target));
                    return;
                case 242:
                    this.ucColorR_Reactive = ((NumericUpDown)(target));
                    return;
                case 243:
                    this.ucColorG_Reactive = ((NumericUpDown)(target));
                    return;
                case 244:
                    this.ucColorB_Reactive = ((NumericUpDown)(target));
                    return;
                case 245:
                    this.ucColorS_Reactive = ((NumericUpDown)(target));
                    return;
                case 246:
                    this.ucColorL_Reactive = ((NumericUpDown)(target));
                    return;
                case 247:
                    this.BtnReactiveImglight_r = ((System.Windows.Controls.Button)(target));
                    this.BtnReactiveImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 248:
                    this.BtnReactiveImglight_g = ((System.Windows.Controls.Button)(target));
                    this.BtnReactiveImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 249:
                    this.BtnReactiveImglight_b = ((System.Windows.Controls.Button)(target));
                    this.BtnReactiveImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 250:
                    this.LblSaturation_Reactive = ((System.Windows.Controls.Label)(target));
                    return;
                case 251:
                    this.imgSlider_saturation_Reactive = ((System.Windows.Controls.Image)(target));
                    return;
                case 252:
                    this.slider_Saturation_Reactive = ((System.Windows.Controls.Slider)(target));
                    this.slider_Saturation_Reactive.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Reactive);
                    this.slider_Saturation_Reactive.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Reactive);
                    this.slider_Saturation_Reactive.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Reactive_ValueChanged);
                    return;
                case 253:
                    this.LblBrighness_Reactive = ((System.Windows.Controls.Label)(target));
                    return;
                case 254:
                    this.imgSlider_Brighness_Reactive = ((System.Windows.Controls.Image)(target));
                    return;
                case 255:
                    this.slider_Brighness_Reactive = ((System.Windows.Controls.Slider)(target));
                    this.slider_Brighness_Reactive.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Reactive);
                    this.slider_Brighness_Reactive.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Reactive);
                    this.slider_Brighness_Reactive.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Reactive_ValueChanged);
                    return;
                case 256:
                    this.LblLed_Reactive = ((System.Windows.Controls.Label)(target));
                    return;
                case 257:
                    this.img_Brighness_Reactive = ((System.Windows.Controls.Image)(target));
                    return;
                case 258:
                    this.RBtnReactiveBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnReactiveBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
                    this.RBtnReactiveBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
                    return;
                case 259:
                    this.RBtnReactiveBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnReactiveBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
                    this.RBtnReactiveBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
                    return;
                case 260:
                    this.RBtnReactiveBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnReactiveBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
                    this.RBtnReactiveBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
                    return;
                case 261:
                    this.RBtnReactiveBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnReactiveBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
                    this.RBtnReactiveBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
                    return;
                case 262:
                    this.RBtnReactiveBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnReactiveBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
                    this.RBtnReactiveBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveBrightness_Checked);
                    return;
                case 263:
                    this.LblDuration_Reactive = ((System.Windows.Controls.Label)(target));
                    return;
                case 264:
                    this.img_Dir_Reactive = ((System.Windows.Controls.Image)(target));
                    return;
                case 265:
                    this.RbtnSpeedShort_DURATION_Reactive = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedShort_DURATION_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
                    this.RbtnSpeedShort_DURATION_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
                    return;
                case 266:
                    this.RbtnSpeedMedium_DURATION_Reactive = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedMedium_DURATION_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
                    this.RbtnSpeedMedium_DURATION_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
                    return;
                case 267:
                    this.RbtnSpeedLong_DURATION_Reactive = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedLong_DURATION_Reactive.Checked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
                    this.RbtnSpeedLong_DURATION_Reactive.Unchecked += new System.Windows.RoutedEventHandler(this.ReactiveDuration_Checked);
                    return;
                case 268:
                    this.mask_Reactive = ((System.Windows.Controls.Border)(target));
                    return;
                case 269:
                    this.Canvas_StarryNight = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 270:
                    this.LblColor_StarryNight = ((System.Windows.Controls.Label)(target));
                    return;
                case 271:
                    this.LblSky_StarryNight = ((System.Windows.Controls.Label)(target));
                    return;
                case 272:
                    this.LblStars_StarryNight = ((System.Windows.Controls.Label)(target));
                    return;
                case 273:
                    this.RbtnSingle_SkyStarryNight = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingle_SkyStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightSky_ColorLevel_Checked);
                    this.RbtnSingle_SkyStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightSky_ColorLevel_Checked);
                    return;
                case 274:
                    this.RbtnOff_SkyStarryNight = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnOff_SkyStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightSky_ColorLevel_Checked);
                    this.RbtnOff_SkyStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightSky_ColorLevel_Checked);
                    return;
                case 275:
                    this.RbtnSingle_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingle_StarsStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
                    this.RbtnSingle_StarsStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
                    return;
                case 276:
                    this.RbtnDouble_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDouble_StarsStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
                    this.RbtnDouble_StarsStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
                    return;
                case 277:
                    this.RbtnRandom_StarStarryNight = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnRandom_StarStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
                    this.RbtnRandom_StarStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightStars_ColorLevel_Checked);
                    return;
                case 278:
                    this.RbtnSingleColor_StarsStarryNight_Sky = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingleColor_StarsStarryNight_Sky.Checked += new System.Windows.RoutedEventHandler(this.StarsStarryNightDoubleColor_Checked);
                    this.RbtnSingleColor_StarsStarryNight_Sky.Unchecked += new System.Windows.RoutedEventHandler(this.StarsStarryNightDoubleColor_Checked);
                    return;
                case 279:
                    this.RbtnSingleColor_StarsStarryNight_Stars = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingleColor_StarsStarryNight_Stars.Checked += new System.Windows.RoutedEventHandler(this.StarsStarryNightDoubleColor_Checked);
                    this.RbtnSingleColor_StarsStarryNight_Stars.Unchecked += new System.Windows.RoutedEventHandler(this.StarsStarryNightDoubleColor_Checked);
                    return;
                case 280:
                    this.RbtnDoubleColor01_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDoubleColor01_StarsStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarsStarryNightDoubleColor_Checked);
                    this.RbtnDoubleColor01_StarsStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarsStarryNightDoubleColor_Checked);
                    return;
                case 281:
                    this.RbtnDoubleColor02_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDoubleColor02_StarsStarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarsStarryNightDoubleColor_Checked);
                    this.RbtnDoubleColor02_StarsStarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarsStarryNightDoubleColor_Checked);
                    return;
                case 282:
                    this.TbStarryNightHue = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 283:
                    this.ucColorH_StarryNight = ((NumericUpDown)(target));
                    return;
                case 284:
                    this.ucColorPicker_StarryNight = ((ColorPicker)(target));
                    return;
                case 285:
                    this.ucColorR_StarryNight = ((NumericUpDown)(target));
                    return;
                case 286:
                    this.ucColorG_StarryNight = ((NumericUpDown)(target));
                    return;
                case 287:
                    this.ucColorB_StarryNight = ((NumericUpDown)(target));
                    return;
                case 288:
                    this.ucColorS_StarryNight = ((NumericUpDown)(target));
                    return;
                case 289:
                    this.ucColorL_StarryNight = ((NumericUpDown)(target));
                    return;
                case 290:
                    this.BtnStarryNightImglight_r = ((System.Windows.Controls.Button)(target));
                    this.BtnStarryNightImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 291:
                    this.BtnStarryNightImglight_g = ((System.Windows.Controls.Button)(target));
                    this.BtnStarryNightImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 292:
                    this.BtnStarryNightImglight_b = ((System.Windows.Controls.Button)(target));
                    this.BtnStarryNightImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 293:
                    this.LblSaturation_StarryNight = ((System.Windows.Controls.Label)(target));
                    return;
                case 294:
                    this.imgSlider_saturation_StarryNight = ((System.Windows.Controls.Image)(target));
                    return;
                case 295:
                    this.slider_Saturation_StarryNight = ((System.Windows.Controls.Slider)(target));
                    this.slider_Saturation_StarryNight.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_StarryNight);
                    this.slider_Saturation_StarryNight.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_StarryNight);
                    this.slider_Saturation_StarryNight.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_StarryNight_ValueChanged);
                    return;
                case 296:
                    this.LblBrighness_StarryNight = ((System.Windows.Controls.Label)(target));
                    return;
                case 297:
                    this.imgSlider_Brighness_StarryNight = ((System.Windows.Controls.Image)(target));
                    return;
                case 298:
                    this.slider_Brighness_StarryNight = ((System.Windows.Controls.Slider)(target));
                    this.slider_Brighness_StarryNight.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_StarryNight);
                    this.slider_Brighness_StarryNight.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_StarryNight);
                    this.slider_Brighness_StarryNight.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_StarryNight_ValueChanged);
                    return;
                case 299:
                    this.LblLed_StarryNight = ((System.Windows.Controls.Label)(target));
                    return;
                case 300:
                    this.img_StarryNight_Breathing = ((System.Windows.Controls.Image)(target));
                    return;
                case 301:
                    this.RBtnStarryNightBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnStarryNightBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
                    this.RBtnStarryNightBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
                    return;
                case 302:
                    this.RBtnStarryNightBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnStarryNightBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
                    this.RBtnStarryNightBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
                    return;
                case 303:
                    this.RBtnStarryNightBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnStarryNightBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
                    this.RBtnStarryNightBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
                    return;
                case 304:
                    this.RBtnStarryNightBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnStarryNightBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
                    this.RBtnStarryNightBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
                    return;
                case 305:
                    this.RBtnStarryNightBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnStarryNightBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
                    this.RBtnStarryNightBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightBrightness_Checked);
                    return;
                case 306:
                    this.LblSpeed_StarryNight = ((System.Windows.Controls.Label)(target));
                    return;
                case 307:
                    this.img_Dir_StarryNight = ((System.Windows.Controls.Image)(target));
                    return;
                case 308:
                    this.RbtnSpeedShort_DURATION_StarryNight = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedShort_DURATION_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightSpeed_Checked);
                    this.RbtnSpeedShort_DURATION_StarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightSpeed_Checked);
                    return;
                case 309:
                    this.RbtnSpeedMedium_DURATION_StarryNight = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedMedium_DURATION_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightSpeed_Checked);
                    this.RbtnSpeedMedium_DURATION_StarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightSpeed_Checked);
                    return;
                case 310:
                    this.RbtnSpeedLong_DURATION_StarryNight = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedLong_DURATION_StarryNight.Checked += new System.Windows.RoutedEventHandler(this.StarryNightSpeed_Checked);
                    this.RbtnSpeedLong_DURATION_StarryNight.Unchecked += new System.Windows.RoutedEventHandler(this.StarryNightSpeed_Checked);
                    return;
                case 311:
                    this.mask_StarryNight = ((System.Windows.Controls.Border)(target));
                    return;
                case 312:
                    this.Canvas_Quicksand = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 313:
                    this.LblColor_Quicksand = ((System.Windows.Controls.Label)(target));
                    return;
                case 314:
                    this.RbtnSingle_Quicksand = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingle_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
                    this.RbtnSingle_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
                    return;
                case 315:
                    this.RbtnRandom_Quicksand = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnRandom_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
                    this.RbtnRandom_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
                    return;
                case 316:
                    this.TbQuicksandHue = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 317:
                    this.ucColorH_Quicksand = ((NumericUpDown)(target));
                    return;
                case 318:
                    this.ucColorPicker_Quicksand = ((ColorPicker)(target));
                    return;
                case 319:
                    this.ucColorR_Quicksand = ((NumericUpDown)(target));
                    return;
                case 320:
                    this.ucColorG_Quicksand = ((NumericUpDown)(target));
                    return;
                case 321:
                    this.ucColorB_Quicksand = ((NumericUpDown)(target));
                    return;
                case 322:
                    this.ucColorS_Quicksand = ((NumericUpDown)(target));
                    return;
                case 323:
                    this.ucColorL_Quicksand = ((NumericUpDown)(target));
                    return;
                case 324:
                    this.BtnQuicksandImglight_r = ((System.Windows.Controls.Button)(target));
                    this.BtnQuicksandImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 325:
                    this.BtnQuicksandImglight_g = ((System.Windows.Controls.Button)(target));
                    this.BtnQuicksandImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 326:
                    this.BtnQuicksandImglight_b = ((System.Windows.Controls.Button)(target));
                    this.BtnQuicksandImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 327:
                    this.RbtnQuicksand_Color1 = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnQuicksand_Color1.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
                    return;
                case 328:
                    this.RbtnQuicksand_Color2 = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnQuicksand_Color2.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
                    return;
                case 329:
                    this.RbtnQuicksand_Color3 = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnQuicksand_Color3.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
                    return;
                case 330:
                    this.RbtnQuicksand_Color4 = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnQuicksand_Color4.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
                    return;
                case 331:
                    this.RbtnQuicksand_Color5 = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnQuicksand_Color5.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
                    return;
                case 332:
                    this.RbtnQuicksand_Color6 = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnQuicksand_Color6.Checked += new System.Windows.RoutedEventHandler(this.QuicksandColorLevel_Checked);
                    return;
                case 333:
                    this.LblSaturation_Quicksand = ((System.Windows.Controls.Label)(target));
                    return;
                case 334:
                    this.imgSlider_saturation_Quicksand = ((System.Windows.Controls.Image)(target));
                    return;
                case 335:
                    this.slider_Saturation_Quicksand = ((System.Windows.Controls.Slider)(target));
                    this.slider_Saturation_Quicksand.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Quicksand);
                    this.slider_Saturation_Quicksand.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Quicksand);
                    this.slider_Saturation_Quicksand.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Quicksand_ValueChanged);
                    return;
                case 336:
                    this.LblBrighness_Quicksand = ((System.Windows.Controls.Label)(target));
                    return;
                case 337:
                    this.imgSlider_Brighness_Quicksand = ((System.Windows.Controls.Image)(target));
                    return;
                case 338:
                    this.slider_Brighness_Quicksand = ((System.Windows.Controls.Slider)(target));
                    this.slider_Brighness_Quicksand.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Quicksand);
                    this.slider_Brighness_Quicksand.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Quicksand);
                    this.slider_Brighness_Quicksand.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Quicksand_ValueChanged);
                    return;
                case 339:
                    this.LblDirection_Quicksand = ((System.Windows.Controls.Label)(target));
                    return;
                case 340:
                    this.RbtnDiractionUp_Quicksand = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDiractionUp_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandDiraction_Checked);
                    this.RbtnDiractionUp_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandDiraction_Checked);
                    return;
                case 341:
                    this.RbtnDiractionDown_Quicksand = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDiractionDown_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandDiraction_Checked);
                    this.RbtnDiractionDown_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandDiraction_Checked);
                    return;
                case 342:
                    this.LblLed_Quicksand = ((System.Windows.Controls.Label)(target));
                    return;
                case 343:
                    this.img_Ripple_Quicksand = ((System.Windows.Controls.Image)(target));
                    return;
                case 344:
                    this.RBtnQuicksandBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnQuicksandBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
                    this.RBtnQuicksandBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
                    return;
                case 345:
                    this.RBtnQuicksandBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnQuicksandBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
                    this.RBtnQuicksandBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
                    return;
                case 346:
                    this.RBtnQuicksandBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnQuicksandBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
                    this.RBtnQuicksandBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
                    return;
                case 347:
                    this.RBtnQuicksandBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnQuicksandBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
                    this.RBtnQuicksandBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
                    return;
                case 348:
                    this.RBtnQuicksandBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnQuicksandBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
                    this.RBtnQuicksandBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandBrightness_Checked);
                    return;
                case 349:
                    this.LblSpeed_Quicksand = ((System.Windows.Controls.Label)(target));
                    return;
                case 350:
                    this.img_Dir_Quicksand = ((System.Windows.Controls.Image)(target));
                    return;
                case 351:
                    this.RbtnSpeedSlow_Quicksand = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedSlow_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
                    this.RbtnSpeedSlow_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
                    return;
                case 352:
                    this.RbtnSpeedMedium_Quicksand = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedMedium_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
                    this.RbtnSpeedMedium_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
                    return;
                case 353:
                    this.RbtnSpeedFast_Quicksand = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedFast_Quicksand.Checked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
                    this.RbtnSpeedFast_Quicksand.Unchecked += new System.Windows.RoutedEventHandler(this.QuicksandSpeed_Checked);
                    return;
                case 354:
                    this.mask_Quicksand = ((System.Windows.Controls.Border)(target));
                    return;
                case 355:
                    this.Canvas_Current = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 356:
                    this.LblColor_Current = ((System.Windows.Controls.Label)(target));
                    return;
                case 357:
                    this.LblSky_Current = ((System.Windows.Controls.Label)(target));
                    return;
                case 358:
                    this.LblStars_Current = ((System.Windows.Controls.Label)(target));
                    return;
                case 359:
                    this.RbtnSingle_SkyCurrent = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingle_SkyCurrent.Checked += new System.Windows.RoutedEventHandler(this.CurrentSky_ColorLevel_Checked);
                    this.RbtnSingle_SkyCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentSky_ColorLevel_Checked);
                    return;
                case 360:
                    this.RbtnOff_SkyCurrent = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnOff_SkyCurrent.Checked += new System.Windows.RoutedEventHandler(this.CurrentSky_ColorLevel_Checked);
                    this.RbtnOff_SkyCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentSky_ColorLevel_Checked);
                    return;
                case 361:
                    this.RbtnSingle_StarsCurrent = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingle_StarsCurrent.Checked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
                    this.RbtnSingle_StarsCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
                    return;
                case 362:
                    this.RbtnDouble_StarsCurrent = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDouble_StarsCurrent.Checked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
                    this.RbtnDouble_StarsCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
                    return;
                case 363:
                    this.RbtnRandom_StarCurrent = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnRandom_StarCurrent.Checked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
                    this.RbtnRandom_StarCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentStars_ColorLevel_Checked);
                    return;
                case 364:
                    this.RbtnSingleColor_StarsCurrent_Sky = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingleColor_StarsCurrent_Sky.Checked += new System.Windows.RoutedEventHandler(this.StarsCurrentDoubleColor_Checked);
                    this.RbtnSingleColor_StarsCurrent_Sky.Unchecked += new System.Windows.RoutedEventHandler(this.StarsCurrentDoubleColor_Checked);
                    return;
                case 365:
                    this.RbtnSingleColor_StarsCurrent_Stars = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingleColor_StarsCurrent_Stars.Checked += new System.Windows.RoutedEventHandler(this.StarsCurrentDoubleColor_Checked);
                    this.RbtnSingleColor_StarsCurrent_Stars.Unchecked += new System.Windows.RoutedEventHandler(this.StarsCurrentDoubleColor_Checked);
                    return;
                case 366:
                    this.RbtnDoubleColor01_StarsCurrent = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDoubleColor01_StarsCurrent.Checked += new System.Windows.RoutedEventHandler(this.StarsCurrentDoubleColor_Checked);
                    this.RbtnDoubleColor01_StarsCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.StarsCurrentDoubleColor_Checked);
                    return;
                case 367:
                    this.RbtnDoubleColor02_StarsCurrent = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDoubleColor02_StarsCurrent.Checked += new System.Windows.RoutedEventHandler(this.StarsCurrentDoubleColor_Checked);
                    this.RbtnDoubleColor02_StarsCurrent.Unchecked += new System.Windows.RoutedEventHandler(this.StarsCurrentDoubleColor_Checked);
                    return;
                case 368:
                    this.TbCurrentHue = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 369:
                    this.ucColorH_Current = ((NumericUpDown)(target));
                    return;
                case 370:
                    this.ucColorPicker_Current = ((ColorPicker)(target));
                    return;
                case 371:
                    this.ucColorR_Current = ((NumericUpDown)(target));
                    return;
                case 372:
                    this.ucColorG_Current = ((NumericUpDown)(target));
                    return;
                case 373:
                    this.ucColorB_Current = ((NumericUpDown)(target));
                    return;
                case 374:
                    this.ucColorS_Current = ((NumericUpDown)(target));
                    return;
                case 375:
                    this.ucColorL_Current = ((NumericUpDown)(target));
                    return;
                case 376:
                    this.BtnCurrentImglight_r = ((System.Windows.Controls.Button)(target));
                    this.BtnCurrentImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 377:
                    this.BtnCurrentImglight_g = ((System.Windows.Controls.Button)(target));
                    this.BtnCurrentImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 378:
                    this.BtnCurrentImglight_b = ((System.Windows.Controls.Button)(target));
                    this.BtnCurrentImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 379:
                    this.LblSaturation_Current = ((System.Windows.Controls.Label)(target));
                    return;
                case 380:
                    this.imgSlider_saturation_Current = ((System.Windows.Controls.Image)(target));
                    return;
                case 381:
                    this.slider_Saturation_Current = ((System.Windows.Controls.Slider)(target));
                    this.slider_Saturation_Current.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_Current);
                    this.slider_Saturation_Current.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_Current);
                    this.slider_Saturation_Current.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_Current_ValueChanged);
                    return;
                case 382:
                    this.LblBrighness_Current = ((System.Windows.Controls.Label)(target));
                    return;
                case 383:
                    this.imgSlider_Brighness_Current = ((System.Windows.Controls.Image)(target));
                    return;
                case 384:
                    this.slider_Brighness_Current = ((System.Windows.Controls.Slider)(target));
                    this.slider_Brighness_Current.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_Current);
                    this.slider_Brighness_Current.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_Current);
                    this.slider_Brighness_Current.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_Current_ValueChanged);
                    return;
                case 385:
                    this.LblLed_Current = ((System.Windows.Controls.Label)(target));
                    return;
                case 386:
                    this.img_Current = ((System.Windows.Controls.Image)(target));
                    return;
                case 387:
                    this.RBtnCurrentBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnCurrentBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
                    this.RBtnCurrentBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
                    return;
                case 388:
                    this.RBtnCurrentBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnCurrentBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
                    this.RBtnCurrentBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
                    return;
                case 389:
                    this.RBtnCurrentBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnCurrentBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
                    this.RBtnCurrentBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
                    return;
                case 390:
                    this.RBtnCurrentBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnCurrentBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
                    this.RBtnCurrentBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
                    return;
                case 391:
                    this.RBtnCurrentBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnCurrentBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
                    this.RBtnCurrentBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentBrightness_Checked);
                    return;
                case 392:
                    this.LblSpeed_Current = ((System.Windows.Controls.Label)(target));
                    return;
                case 393:
                    this.img_Dir_Current = ((System.Windows.Controls.Image)(target));
                    return;
                case 394:
                    this.RbtnSpeedShort_DURATION_Current = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedShort_DURATION_Current.Checked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
                    this.RbtnSpeedShort_DURATION_Current.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
                    return;
                case 395:
                    this.RbtnSpeedMedium_DURATION_Current = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedMedium_DURATION_Current.Checked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
                    this.RbtnSpeedMedium_DURATION_Current.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
                    return;
                case 396:
                    this.RbtnSpeedLong_DURATION_Current = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedLong_DURATION_Current.Checked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
                    this.RbtnSpeedLong_DURATION_Current.Unchecked += new System.Windows.RoutedEventHandler(this.CurrentSpeed_Checked);
                    return;
                case 397:
                    this.mask_Current = ((System.Windows.Controls.Border)(target));
                    return;
                case 398:
                    this.Canvas_RainDrop = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 399:
                    this.LblColor_RainDrop = ((System.Windows.Controls.Label)(target));
                    return;
                case 400:
                    this.LblSky_RainDrop = ((System.Windows.Controls.Label)(target));
                    return;
                case 401:
                    this.LblStars_RainDrop = ((System.Windows.Controls.Label)(target));
                    return;
                case 402:
                    this.RbtnSingle_SkyRainDrop = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingle_SkyRainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropSky_ColorLevel_Checked);
                    this.RbtnSingle_SkyRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropSky_ColorLevel_Checked);
                    return;
                case 403:
                    this.RbtnOff_SkyRainDrop = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnOff_SkyRainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropSky_ColorLevel_Checked);
                    this.RbtnOff_SkyRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropSky_ColorLevel_Checked);
                    return;
                case 404:
                    this.RbtnSingle_StarsRainDrop = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingle_StarsRainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
                    this.RbtnSingle_StarsRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
                    return;
                case 405:
                    this.RbtnDouble_StarsRainDrop = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDouble_StarsRainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
                    this.RbtnDouble_StarsRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
                    return;
                case 406:
                    this.RbtnRandom_StarRainDrop = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnRandom_StarRainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
                    this.RbtnRandom_StarRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropStars_ColorLevel_Checked);
                    return;
                case 407:
                    this.RbtnSingleColor_StarsRainDrop_Sky = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingleColor_StarsRainDrop_Sky.Checked += new System.Windows.RoutedEventHandler(this.StarsRainDropDoubleColor_Checked);
                    this.RbtnSingleColor_StarsRainDrop_Sky.Unchecked += new System.Windows.RoutedEventHandler(this.StarsRainDropDoubleColor_Checked);
                    return;
                case 408:
                    this.RbtnSingleColor_StarsRainDrop_Stars = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSingleColor_StarsRainDrop_Stars.Checked += new System.Windows.RoutedEventHandler(this.StarsRainDropDoubleColor_Checked);
                    this.RbtnSingleColor_StarsRainDrop_Stars.Unchecked += new System.Windows.RoutedEventHandler(this.StarsRainDropDoubleColor_Checked);
                    return;
                case 409:
                    this.RbtnDoubleColor01_StarsRainDrop = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDoubleColor01_StarsRainDrop.Checked += new System.Windows.RoutedEventHandler(this.StarsRainDropDoubleColor_Checked);
                    this.RbtnDoubleColor01_StarsRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.StarsRainDropDoubleColor_Checked);
                    return;
                case 410:
                    this.RbtnDoubleColor02_StarsRainDrop = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnDoubleColor02_StarsRainDrop.Checked += new System.Windows.RoutedEventHandler(this.StarsRainDropDoubleColor_Checked);
                    this.RbtnDoubleColor02_StarsRainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.StarsRainDropDoubleColor_Checked);
                    return;
                case 411:
                    this.TbRainDropHue = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 412:
                    this.ucColorH_RainDrop = ((NumericUpDown)(target));
                    return;
                case 413:
                    this.ucColorPicker_RainDrop = ((ColorPicker)(target));
                    return;
                case 414:
                    this.ucColorR_RainDrop = ((NumericUpDown)(target));
                    return;
                case 415:
                    this.ucColorG_RainDrop = ((NumericUpDown)(target));
                    return;
                case 416:
                    this.ucColorB_RainDrop = ((NumericUpDown)(target));
                    return;
                case 417:
                    this.ucColorS_RainDrop = ((NumericUpDown)(target));
                    return;
                case 418:
                    this.ucColorL_RainDrop = ((NumericUpDown)(target));
                    return;
                case 419:
                    this.BtnRainDropImglight_r = ((System.Windows.Controls.Button)(target));
                    this.BtnRainDropImglight_r.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 420:
                    this.BtnRainDropImglight_g = ((System.Windows.Controls.Button)(target));
                    this.BtnRainDropImglight_g.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 421:
                    this.BtnRainDropImglight_b = ((System.Windows.Controls.Button)(target));
                    this.BtnRainDropImglight_b.Click += new System.Windows.RoutedEventHandler(this.rgbButton_Click);
                    return;
                case 422:
                    this.LblSaturation_RainDrop = ((System.Windows.Controls.Label)(target));
                    return;
                case 423:
                    this.imgSlider_saturation_RainDrop = ((System.Windows.Controls.Image)(target));
                    return;
                case 424:
                    this.slider_Saturation_RainDrop = ((System.Windows.Controls.Slider)(target));
                    this.slider_Saturation_RainDrop.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonDown_RainDrop);
                    this.slider_Saturation_RainDrop.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_S_PreviewMouseLeftButtonUp_RainDrop);
                    this.slider_Saturation_RainDrop.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Saturation_RainDrop_ValueChanged);
                    return;
                case 425:
                    this.LblBrighness_RainDrop = ((System.Windows.Controls.Label)(target));
                    return;
                case 426:
                    this.imgSlider_Brighness_RainDrop = ((System.Windows.Controls.Image)(target));
                    return;
                case 427:
                    this.slider_Brighness_RainDrop = ((System.Windows.Controls.Slider)(target));
                    this.slider_Brighness_RainDrop.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonDown_RainDrop);
                    this.slider_Brighness_RainDrop.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.slider_B_PreviewMouseLeftButtonUp_RainDrop);
                    this.slider_Brighness_RainDrop.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Brighness_RainDrop_ValueChanged);
                    return;
                case 428:
                    this.LblLed_RainDrop = ((System.Windows.Controls.Label)(target));
                    return;
                case 429:
                    this.img_RainDrop = ((System.Windows.Controls.Image)(target));
                    return;
                case 430:
                    this.RBtnRainDropBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnRainDropBrightness_0.Checked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
                    this.RBtnRainDropBrightness_0.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
                    return;
                case 431:
                    this.RBtnRainDropBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnRainDropBrightness_25.Checked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
                    this.RBtnRainDropBrightness_25.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
                    return;
                case 432:
                    this.RBtnRainDropBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnRainDropBrightness_50.Checked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
                    this.RBtnRainDropBrightness_50.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
                    return;
                case 433:
                    this.RBtnRainDropBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnRainDropBrightness_75.Checked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
                    this.RBtnRainDropBrightness_75.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
                    return;
                case 434:
                    this.RBtnRainDropBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
                    this.RBtnRainDropBrightness_100.Checked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
                    this.RBtnRainDropBrightness_100.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropBrightness_Checked);
                    return;
                case 435:
                    this.LblSpeed_RainDrop = ((System.Windows.Controls.Label)(target));
                    return;
                case 436:
                    this.img_Dir_RainDrop = ((System.Windows.Controls.Image)(target));
                    return;
                case 437:
                    this.RbtnSpeedShort_DURATION_RainDrop = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedShort_DURATION_RainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
                    this.RbtnSpeedShort_DURATION_RainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
                    return;
                case 438:
                    this.RbtnSpeedMedium_DURATION_RainDrop = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedMedium_DURATION_RainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
                    this.RbtnSpeedMedium_DURATION_RainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
                    return;
                case 439:
                    this.RbtnSpeedLong_DURATION_RainDrop = ((System.Windows.Controls.RadioButton)(target));
                    this.RbtnSpeedLong_DURATION_RainDrop.Checked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
                    this.RbtnSpeedLong_DURATION_RainDrop.Unchecked += new System.Windows.RoutedEventHandler(this.RainDropSpeed_Checked);
                    return;
                case 440:
                    this.mask_RainDrop = ((System.Windows.Controls.Border)(target));
                    return;
                case 441:
                    this.btnBack = ((System.Windows.Controls.Button)(target));
                    this.btnBack.Click += new System.Windows.RoutedEventHandler(this.OnClick);
                    return;
                case 442:
                    this.btnSave = ((System.Windows.Controls.Button)(target));
                    this.btnSave.Click += new System.Windows.RoutedEventHandler(this.OnClick);
                    return;
                default:
                    this._contentLoaded = true;
                    return;
            }
        }
    }
}
