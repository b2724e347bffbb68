/*
 * Builds this WPF user control's whole visual tree in code rather than markup. A main canvas holds
 * the shared controls: key-group check boxes, add and delete buttons, two list views, and back and
 * save buttons. Under it sits one sub-canvas per effect, each with its own labels, color picker,
 * R/G/B up-downs and radio groups. Small factory helpers add each element to its parent panel and
 * attach the class's event handlers in the same step. InitializeComponent has to run before any of
 * the internal fields are read, since they stay null until it assigns them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace Claymore
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Eight effect names, listed in the same order as the effect sub-canvases that
        /// InitializeComponent creates.
        /// </summary>
        public static string[] EFFECT = new string[] { "Static", "Breathing", "Color Cycle", "Wave", "Ripple", "Reactive", "Starry Night", "Quicksand" };
        /// <summary>
        /// Starts as null. Because it is static, one value is shared by every Customize_Effect.
        /// </summary>
        private static Customize_Effect m_instance = null;
        /// <summary>
        /// Per-effect values. Each color is a three-element int array that defaults to 255, 0, 0.
        /// Every int field defaults to 0 except iSpeed and iType3_SkyOnOrSkyOff, which default to
        /// 1.
        /// </summary>
        private class Setting
        {
            public int[] iColor = new int[3] { 255, 0, 0 };
            public int[] iBackground = new int[3] { 255, 0, 0 };
            public int iSpeed = 1;
            public bool bRandom = false;
            public int iDirection = 0;
            public int iType1_ColorOrPattern = 0;
            public int iType2_ColorOrRandom = 0;
            public int iType3_SkyOnOrSkyOff = 1;
            public int iType4_StarOnOrRandom = 0;
            public int[] iColorRow1 = new int[3] { 255, 0, 0 };
            public int[] iColorRow2 = new int[3] { 255, 0, 0 };
            public int[] iColorRow3 = new int[3] { 255, 0, 0 };
            public int[] iColorRow4 = new int[3] { 255, 0, 0 };
            public int[] iColorRow5 = new int[3] { 255, 0, 0 };
            public int[] iColorRow6 = new int[3] { 255, 0, 0 };
        }

        internal Canvas MainCanvas;
        internal Image Imgline_02, imgClaymore100p, imgClaymore80p, imgClaymore100p_105;
        internal Label lblCustomEffectSettings, lblGamingPresets, lblEffect;
        internal CheckBox ckAll, ckWASD, ckQWER, ckNumbers, ckFnKeys, ckArrowKeys;
        internal Button btnAdd, btnDelete, btnBack, btnSave;
        internal ListView lvAddEffect, lvEffect;

        internal Canvas Canvas_Static;
        internal Label lblColor_Static;
        internal ColorPicker ucColorPicker_Static;
        /// <summary>
        /// Stacks the R, G and B up-downs in the order they are added, so R is on top.
        /// </summary>
        internal StackPanel ucColorUpDown_Static;
        internal NumericUpDown ucColorR_Static, ucColorG_Static, ucColorB_Static;

        internal Canvas Canvas_Breathing;
        internal Label lblColor_Breathing, lblSpeed_Breathing;
        internal ColorPicker ucColorPicker_Breathing;
        internal StackPanel ucColorUpDown_Breathing;
        internal NumericUpDown ucColorR_Breathing, ucColorG_Breathing, ucColorB_Breathing;
        internal Image imgSpeed_Breathing;
        internal RadioButton rbSpeed_Slow_Breathing, rbSpeed_Normal_Breathing, rbSpeed_Fast_Breathing;

        internal Canvas Canvas_ColorCycle;
        internal ColorPicker ucColorPicker_ColorCycle;
        internal StackPanel ucColorUpDown_ColorCycle;
        internal NumericUpDown ucColorR_ColorCycle, ucColorG_ColorCycle, ucColorB_ColorCycle;
        internal Image imgColorCycle, imgSpeed_ColorCycle;
        internal Label lblSpeed_ColorCycle;
        internal RadioButton rbSpeed_Slow_ColorCycle, rbSpeed_Normal_ColorCycle, rbSpeed_Fast_ColorCycle;

        internal Canvas Canvas_Wave;
        internal RadioButton rbColor_Wave, rbColorPattern_Wave;
        internal Label lblColor_Wave, lblColorPattern_Wave, lblSpeed_Wave, lblDirection_Wave;
        internal ColorPicker ucColorPicker_Wave;
        internal StackPanel ucColorUpDown_Wave;
        internal NumericUpDown ucColorR_Wave, ucColorG_Wave, ucColorB_Wave;
        /// <summary>
        /// The ellipse and the three canvases after it are added to Canvas_Wave after the color
        /// controls. At equal ZIndex they therefore render above those controls.
        /// </summary>
        internal Ellipse ucColorUpDown_Wave_MaSK;
        internal Canvas ucColorR_Wave_Mask, ucColorG_Wave_Mask, ucColorB_Wave_Mask;
        internal RadioButton rbColorPattern0_Wave, rbColorPattern1_Wave, rbColorPattern2_Wave;
        internal Canvas rbColorPattern0_Wave_Mask, rbColorPattern1_Wave_Mask, rbColorPattern2_Wave_Mask;
        internal Image imgSpeed_Wave, imgDirection_Wave;
        internal RadioButton rbSpeed_Slow_Wave, rbSpeed_Normal_Wave, rbSpeed_Fast_Wave;
        internal RadioButton rbDirection_Right_Wave, rbDirection_Left_Wave, rbDirection_Down_Wave, rbDirection_Up_Wave;

        internal Canvas Canvas_Ripple;
        internal RadioButton rbColor_Ripple, rbRandom_Ripple;
        internal Label lblColor_Ripple, lblRandom_Ripple, lblSpeed_Ripple;
        internal ColorPicker ucColorPicker_Ripple;
        internal StackPanel ucColorUpDown_Ripple;
        internal NumericUpDown ucColorR_Ripple, ucColorG_Ripple, ucColorB_Ripple;
        internal Ellipse ucColorUpDown_Ripple_MaSK;
        internal Canvas ucColorR_Ripple_Mask, ucColorG_Ripple_Mask, ucColorB_Ripple_Mask;
        internal Image imgSpeed_Ripple;
        internal RadioButton rbSpeed_Slow_Ripple, rbSpeed_Normal_Ripple, rbSpeed_Fast_Ripple;

        internal Canvas Canvas_Reactive;
        internal Label lblColor_Reactive, lblSpeed_Reactive;
        internal ColorPicker ucColorPicker_Reactive;
        internal StackPanel ucColorUpDown_Reactive;
        internal NumericUpDown ucColorR_Reactive, ucColorG_Reactive, ucColorB_Reactive;
        internal Image imgSpeed_Reactive;
        internal RadioButton rbSpeed_Slow_Reactive, rbSpeed_Normal_Reactive, rbSpeed_Fast_Reactive;

        internal Canvas Canvas_StarryNight;
        internal Label lblColor_StarryNight, lblSky_StarryNight, lblStar_StarryNight, lblSpeed_StarryNight;
        internal RadioButton rbSkyOn_StarryNight, rbSkyColor_StarryNight, rbSkyOff_StarryNight;
        internal RadioButton rbStarOn_StarryNight, rbStarColor_StarryNight, rbStarRandom_StarryNight;
        internal ColorPicker ucColorPicker_StarryNight;
        internal StackPanel ucColorUpDown_StarryNight;
        internal NumericUpDown ucColorR_StarryNight, ucColorG_StarryNight, ucColorB_StarryNight;
        internal Image imgSpeed_StarryNight;
        internal RadioButton rbSpeed_Slow_StarryNight, rbSpeed_Normal_StarryNight, rbSpeed_Fast_StarryNight;

        internal Canvas Canvas_Quicksand;
        internal RadioButton rbColor_Quicksand, rbRandom_Quicksand;
        internal Label lblColor_Quicksand, lblRandom_Quicksand, lblSpeed_Quicksand;
        internal RadioButton rbColorRow1_Quicksand, rbColorRow2_Quicksand, rbColorRow3_Quicksand, rbColorRow4_Quicksand, rbColorRow5_Quicksand, rbColorRow6_Quicksand;
        internal Canvas rbColorRow1_Quicksand_Mask, rbColorRow2_Quicksand_Mask, rbColorRow3_Quicksand_Mask, rbColorRow4_Quicksand_Mask, rbColorRow5_Quicksand_Mask, rbColorRow6_Quicksand_Mask;
        internal ColorPicker ucColorPicker_Quicksand;
        internal StackPanel ucColorUpDown_Quicksand;
        internal NumericUpDown ucColorR_Quicksand, ucColorG_Quicksand, ucColorB_Quicksand;
        internal Ellipse ucColorPicker_Quicksand_MaSK;
        internal Canvas ucColorR_Quicksand_Mask, ucColorG_Quicksand_Mask, ucColorB_Quicksand_Mask;
        internal Image custom_quicksand_color_mask, imgSpeed_Quicksand;
        internal RadioButton rbSpeed_Slow_Quicksand, rbSpeed_Normal_Quicksand, rbSpeed_Fast_Quicksand;

        /// <summary>
        /// Adds the element to the parent's Children and returns it with its concrete type, so
        /// creating, parenting and assigning a field fit in one expression. WPF throws if the
        /// element already has a logical parent.
        /// </summary>
        private static T Add<T>(Panel parent, T element) where T : UIElement
        {
            parent.Children.Add(element);
            return element;
        }

        private RadioButton NewRadio(Panel parent, string group, RoutedEventHandler handler)
        {
            // Radio buttons are mutually exclusive by GroupName, not by position. For example,
            // rbColor_Quicksand and rbRandom_Quicksand share "Type_Quicksand" even though many
            // other controls are added between them.
            RadioButton rb = Add(parent, new RadioButton { GroupName = group });
            // One handler receives both Checked and Unchecked. Moving a selection within a group
            // therefore raises it once for the button being cleared and once for the one being
            // set, so the handler has to read IsChecked to know the current state.
            rb.Checked += handler;
            rb.Unchecked += handler;
            return rb;
        }

        private CheckBox NewCheckBox(Panel parent)
        {
            CheckBox ck = Add(parent, new CheckBox());
            // All six key-group check boxes share OnCheck for both states, so the handler can only
            // tell them apart through the sender.
            ck.Checked += OnCheck;
            ck.Unchecked += OnCheck;
            return ck;
        }

        private Button NewButton(Panel parent)
        {
            Button btn = Add(parent, new Button());
            // Add, Delete, Back and Save all raise the same OnClick.
            btn.Click += OnClick;
            return btn;
        }

        private ListView NewListView(Panel parent)
        {
            ListView lv = Add(parent, new ListView());
            // Both list views report through one OnSelectionChanged.
            lv.SelectionChanged += OnSelectionChanged;
            return lv;
        }

        /// <summary>
        /// Replaces the control's Content with MainCanvas and fills it in order. Within a Canvas,
        /// later children draw over earlier ones at equal ZIndex, which is why the mask elements
        /// follow their controls and Back and Save come last. Nothing here sets position, size,
        /// text or visibility.
        /// </summary>
        private void InitializeComponent()
        {
            MainCanvas = new Canvas();
            Content = MainCanvas;

            Imgline_02 = Add(MainCanvas, new Image());
            imgClaymore100p = Add(MainCanvas, new Image());
            imgClaymore80p = Add(MainCanvas, new Image());
            imgClaymore100p_105 = Add(MainCanvas, new Image());
            lblCustomEffectSettings = Add(MainCanvas, new Label());
            lblGamingPresets = Add(MainCanvas, new Label());
            ckAll = NewCheckBox(MainCanvas);
            ckWASD = NewCheckBox(MainCanvas);
            ckQWER = NewCheckBox(MainCanvas);
            ckNumbers = NewCheckBox(MainCanvas);
            ckFnKeys = NewCheckBox(MainCanvas);
            ckArrowKeys = NewCheckBox(MainCanvas);
            lblEffect = Add(MainCanvas, new Label());
            btnAdd = NewButton(MainCanvas);
            btnDelete = NewButton(MainCanvas);
            lvAddEffect = NewListView(MainCanvas);
            lvEffect = NewListView(MainCanvas);

            // Static
            Canvas_Static = Add(MainCanvas, new Canvas());
            lblColor_Static = Add(Canvas_Static, new Label());
            ucColorPicker_Static = Add(Canvas_Static, new ColorPicker());
            ucColorUpDown_Static = Add(Canvas_Static, new StackPanel());
            ucColorR_Static = Add(ucColorUpDown_Static, new NumericUpDown());
            ucColorG_Static = Add(ucColorUpDown_Static, new NumericUpDown());
            ucColorB_Static = Add(ucColorUpDown_Static, new NumericUpDown());

            // Breathing
            Canvas_Breathing = Add(MainCanvas, new Canvas());
            lblColor_Breathing = Add(Canvas_Breathing, new Label());
            ucColorPicker_Breathing = Add(Canvas_Breathing, new ColorPicker());
            ucColorUpDown_Breathing = Add(Canvas_Breathing, new StackPanel());
            ucColorR_Breathing = Add(ucColorUpDown_Breathing, new NumericUpDown());
            ucColorG_Breathing = Add(ucColorUpDown_Breathing, new NumericUpDown());
            ucColorB_Breathing = Add(ucColorUpDown_Breathing, new NumericUpDown());
            lblSpeed_Breathing = Add(Canvas_Breathing, new Label());
            imgSpeed_Breathing = Add(Canvas_Breathing, new Image());
            rbSpeed_Slow_Breathing = NewRadio(Canvas_Breathing, "Speed_Breathing", OnCheck_RadioButton_Breathing);
            rbSpeed_Normal_Breathing = NewRadio(Canvas_Breathing, "Speed_Breathing", OnCheck_RadioButton_Breathing);
            rbSpeed_Fast_Breathing = NewRadio(Canvas_Breathing, "Speed_Breathing", OnCheck_RadioButton_Breathing);

            // Color Cycle
            Canvas_ColorCycle = Add(MainCanvas, new Canvas());
            ucColorPicker_ColorCycle = Add(Canvas_ColorCycle, new ColorPicker());
            ucColorUpDown_ColorCycle = Add(Canvas_ColorCycle, new StackPanel());
            ucColorR_ColorCycle = Add(ucColorUpDown_ColorCycle, new NumericUpDown());
            ucColorG_ColorCycle = Add(ucColorUpDown_ColorCycle, new NumericUpDown());
            ucColorB_ColorCycle = Add(ucColorUpDown_ColorCycle, new NumericUpDown());
            imgColorCycle = Add(Canvas_ColorCycle, new Image());
            lblSpeed_ColorCycle = Add(Canvas_ColorCycle, new Label());
            imgSpeed_ColorCycle = Add(Canvas_ColorCycle, new Image());
            rbSpeed_Slow_ColorCycle = NewRadio(Canvas_ColorCycle, "Speed_ColorCycle", OnCheck_RadioButton_ColorCycle);
            rbSpeed_Normal_ColorCycle = NewRadio(Canvas_ColorCycle, "Speed_ColorCycle", OnCheck_RadioButton_ColorCycle);
            rbSpeed_Fast_ColorCycle = NewRadio(Canvas_ColorCycle, "Speed_ColorCycle", OnCheck_RadioButton_ColorCycle);

            // Wave
            Canvas_Wave = Add(MainCanvas, new Canvas());
            rbColor_Wave = NewRadio(Canvas_Wave, "Type_Wave", OnCheck_RadioButton_Wave);
            lblColor_Wave = Add(Canvas_Wave, new Label());
            ucColorPicker_Wave = Add(Canvas_Wave, new ColorPicker());
            ucColorUpDown_Wave = Add(Canvas_Wave, new StackPanel());
            ucColorR_Wave = Add(ucColorUpDown_Wave, new NumericUpDown());
            ucColorG_Wave = Add(ucColorUpDown_Wave, new NumericUpDown());
            ucColorB_Wave = Add(ucColorUpDown_Wave, new NumericUpDown());
            ucColorUpDown_Wave_MaSK = Add(Canvas_Wave, new Ellipse());
            ucColorR_Wave_Mask = Add(Canvas_Wave, new Canvas());
            ucColorG_Wave_Mask = Add(Canvas_Wave, new Canvas());
            ucColorB_Wave_Mask = Add(Canvas_Wave, new Canvas());
            rbColorPattern_Wave = NewRadio(Canvas_Wave, "Type_Wave", OnCheck_RadioButton_Wave);
            lblColorPattern_Wave = Add(Canvas_Wave, new Label());
            rbColorPattern0_Wave = NewRadio(Canvas_Wave, "Pattern_Wave", OnCheck_RadioButton_Wave);
            rbColorPattern1_Wave = NewRadio(Canvas_Wave, "Pattern_Wave", OnCheck_RadioButton_Wave);
            rbColorPattern2_Wave = NewRadio(Canvas_Wave, "Pattern_Wave", OnCheck_RadioButton_Wave);
            rbColorPattern0_Wave_Mask = Add(Canvas_Wave, new Canvas());
            rbColorPattern1_Wave_Mask = Add(Canvas_Wave, new Canvas());
            rbColorPattern2_Wave_Mask = Add(Canvas_Wave, new Canvas());
            lblSpeed_Wave = Add(Canvas_Wave, new Label());
            imgSpeed_Wave = Add(Canvas_Wave, new Image());
            rbSpeed_Slow_Wave = NewRadio(Canvas_Wave, "Speed_Wave", OnCheck_RadioButton_Wave);
            rbSpeed_Normal_Wave = NewRadio(Canvas_Wave, "Speed_Wave", OnCheck_RadioButton_Wave);
            rbSpeed_Fast_Wave = NewRadio(Canvas_Wave, "Speed_Wave", OnCheck_RadioButton_Wave);
            lblDirection_Wave = Add(Canvas_Wave, new Label());
            imgDirection_Wave = Add(Canvas_Wave, new Image());
            rbDirection_Right_Wave = NewRadio(Canvas_Wave, "Direction_Wave", OnCheck_RadioButton_Wave);
            rbDirection_Left_Wave = NewRadio(Canvas_Wave, "Direction_Wave", OnCheck_RadioButton_Wave);
            rbDirection_Down_Wave = NewRadio(Canvas_Wave, "Direction_Wave", OnCheck_RadioButton_Wave);
            rbDirection_Up_Wave = NewRadio(Canvas_Wave, "Direction_Wave", OnCheck_RadioButton_Wave);

            // Ripple
            Canvas_Ripple = Add(MainCanvas, new Canvas());
            rbColor_Ripple = NewRadio(Canvas_Ripple, "Type_Ripple", OnCheck_RadioButton_Ripple);
            lblColor_Ripple = Add(Canvas_Ripple, new Label());
            ucColorPicker_Ripple = Add(Canvas_Ripple, new ColorPicker());
            ucColorUpDown_Ripple = Add(Canvas_Ripple, new StackPanel());
            ucColorR_Ripple = Add(ucColorUpDown_Ripple, new NumericUpDown());
            ucColorG_Ripple = Add(ucColorUpDown_Ripple, new NumericUpDown());
            ucColorB_Ripple = Add(ucColorUpDown_Ripple, new NumericUpDown());
            ucColorUpDown_Ripple_MaSK = Add(Canvas_Ripple, new Ellipse());
            ucColorR_Ripple_Mask = Add(Canvas_Ripple, new Canvas());
            ucColorG_Ripple_Mask = Add(Canvas_Ripple, new Canvas());
            ucColorB_Ripple_Mask = Add(Canvas_Ripple, new Canvas());
            rbRandom_Ripple = NewRadio(Canvas_Ripple, "Type_Ripple", OnCheck_RadioButton_Ripple);
            lblRandom_Ripple = Add(Canvas_Ripple, new Label());
            lblSpeed_Ripple = Add(Canvas_Ripple, new Label());
            imgSpeed_Ripple = Add(Canvas_Ripple, new Image());
            rbSpeed_Slow_Ripple = NewRadio(Canvas_Ripple, "Speed_Ripple", OnCheck_RadioButton_Ripple);
            rbSpeed_Normal_Ripple = NewRadio(Canvas_Ripple, "Speed_Ripple", OnCheck_RadioButton_Ripple);
            rbSpeed_Fast_Ripple = NewRadio(Canvas_Ripple, "Speed_Ripple", OnCheck_RadioButton_Ripple);

            // Reactive
            Canvas_Reactive = Add(MainCanvas, new Canvas());
            lblColor_Reactive = Add(Canvas_Reactive, new Label());
            ucColorPicker_Reactive = Add(Canvas_Reactive, new ColorPicker());
            ucColorUpDown_Reactive = Add(Canvas_Reactive, new StackPanel());
            ucColorR_Reactive = Add(ucColorUpDown_Reactive, new NumericUpDown());
            ucColorG_Reactive = Add(ucColorUpDown_Reactive, new NumericUpDown());
            ucColorB_Reactive = Add(ucColorUpDown_Reactive, new NumericUpDown());
            lblSpeed_Reactive = Add(Canvas_Reactive, new Label());
            imgSpeed_Reactive = Add(Canvas_Reactive, new Image());
            rbSpeed_Slow_Reactive = NewRadio(Canvas_Reactive, "Speed_Reactive", OnCheck_RadioButton_Reactive);
            rbSpeed_Normal_Reactive = NewRadio(Canvas_Reactive, "Speed_Reactive", OnCheck_RadioButton_Reactive);
            rbSpeed_Fast_Reactive = NewRadio(Canvas_Reactive, "Speed_Reactive", OnCheck_RadioButton_Reactive);

            // Starry Night
            Canvas_StarryNight = Add(MainCanvas, new Canvas());
            lblColor_StarryNight = Add(Canvas_StarryNight, new Label());
            lblSky_StarryNight = Add(Canvas_StarryNight, new Label());
            rbSkyOn_StarryNight = NewRadio(Canvas_StarryNight, "Sky_StarryNight", OnCheck_RadioButton_StarryNight);
            rbSkyColor_StarryNight = NewRadio(Canvas_StarryNight, "Sky_StarryNight", OnCheck_RadioButton_StarryNight);
            rbSkyOff_StarryNight = NewRadio(Canvas_StarryNight, "Sky_StarryNight", OnCheck_RadioButton_StarryNight);
            lblStar_StarryNight = Add(Canvas_StarryNight, new Label());
            rbStarOn_StarryNight = NewRadio(Canvas_StarryNight, "Star_StarryNight", OnCheck_RadioButton_StarryNight);
            rbStarColor_StarryNight = NewRadio(Canvas_StarryNight, "Star_StarryNight", OnCheck_RadioButton_StarryNight);
            rbStarRandom_StarryNight = NewRadio(Canvas_StarryNight, "Star_StarryNight", OnCheck_RadioButton_StarryNight);
            ucColorPicker_StarryNight = Add(Canvas_StarryNight, new ColorPicker());
            ucColorUpDown_StarryNight = Add(Canvas_StarryNight, new StackPanel());
            ucColorR_StarryNight = Add(ucColorUpDown_StarryNight, new NumericUpDown());
            ucColorG_StarryNight = Add(ucColorUpDown_StarryNight, new NumericUpDown());
            ucColorB_StarryNight = Add(ucColorUpDown_StarryNight, new NumericUpDown());
            lblSpeed_StarryNight = Add(Canvas_StarryNight, new Label());
            imgSpeed_StarryNight = Add(Canvas_StarryNight, new Image());
            rbSpeed_Slow_StarryNight = NewRadio(Canvas_StarryNight, "Speed_StarryNight", OnCheck_RadioButton_StarryNight);
            rbSpeed_Normal_StarryNight = NewRadio(Canvas_StarryNight, "Speed_StarryNight", OnCheck_RadioButton_StarryNight);
            rbSpeed_Fast_StarryNight = NewRadio(Canvas_StarryNight, "Speed_StarryNight", OnCheck_RadioButton_StarryNight);

            // Quicksand
            Canvas_Quicksand = Add(MainCanvas, new Canvas());
            rbColor_Quicksand = NewRadio(Canvas_Quicksand, "Type_Quicksand", OnCheck_RadioButton_Quicksand);
            lblColor_Quicksand = Add(Canvas_Quicksand, new Label());
            rbColorRow1_Quicksand = NewRadio(Canvas_Quicksand, "Row_Quicksand", OnCheck_RadioButton_Quicksand);
            rbColorRow2_Quicksand = NewRadio(Canvas_Quicksand, "Row_Quicksand", OnCheck_RadioButton_Quicksand);
            rbColorRow3_Quicksand = NewRadio(Canvas_Quicksand, "Row_Quicksand", OnCheck_RadioButton_Quicksand);
            rbColorRow4_Quicksand = NewRadio(Canvas_Quicksand, "Row_Quicksand", OnCheck_RadioButton_Quicksand);
            rbColorRow5_Quicksand = NewRadio(Canvas_Quicksand, "Row_Quicksand", OnCheck_RadioButton_Quicksand);
            rbColorRow6_Quicksand = NewRadio(Canvas_Quicksand, "Row_Quicksand", OnCheck_RadioButton_Quicksand);
            rbColorRow1_Quicksand_Mask = Add(Canvas_Quicksand, new Canvas());
            rbColorRow2_Quicksand_Mask = Add(Canvas_Quicksand, new Canvas());
            rbColorRow3_Quicksand_Mask = Add(Canvas_Quicksand, new Canvas());
            rbColorRow4_Quicksand_Mask = Add(Canvas_Quicksand, new Canvas());
            rbColorRow5_Quicksand_Mask = Add(Canvas_Quicksand, new Canvas());
            rbColorRow6_Quicksand_Mask = Add(Canvas_Quicksand, new Canvas());
            ucColorPicker_Quicksand = Add(Canvas_Quicksand, new ColorPicker());
            ucColorUpDown_Quicksand = Add(Canvas_Quicksand, new StackPanel());
            ucColorR_Quicksand = Add(ucColorUpDown_Quicksand, new NumericUpDown());
            ucColorG_Quicksand = Add(ucColorUpDown_Quicksand, new NumericUpDown());
            ucColorB_Quicksand = Add(ucColorUpDown_Quicksand, new NumericUpDown());
            ucColorPicker_Quicksand_MaSK = Add(Canvas_Quicksand, new Ellipse());
            ucColorR_Quicksand_Mask = Add(Canvas_Quicksand, new Canvas());
            ucColorG_Quicksand_Mask = Add(Canvas_Quicksand, new Canvas());
            ucColorB_Quicksand_Mask = Add(Canvas_Quicksand, new Canvas());
            custom_quicksand_color_mask = Add(Canvas_Quicksand, new Image());
            rbRandom_Quicksand = NewRadio(Canvas_Quicksand, "Type_Quicksand", OnCheck_RadioButton_Quicksand);
            lblRandom_Quicksand = Add(Canvas_Quicksand, new Label());
            lblSpeed_Quicksand = Add(Canvas_Quicksand, new Label());
            imgSpeed_Quicksand = Add(Canvas_Quicksand, new Image());
            rbSpeed_Slow_Quicksand = NewRadio(Canvas_Quicksand, "Speed_Quicksand", OnCheck_RadioButton_Quicksand);
            rbSpeed_Normal_Quicksand = NewRadio(Canvas_Quicksand, "Speed_Quicksand", OnCheck_RadioButton_Quicksand);
            rbSpeed_Fast_Quicksand = NewRadio(Canvas_Quicksand, "Speed_Quicksand", OnCheck_RadioButton_Quicksand);

            btnBack = NewButton(MainCanvas);
            btnSave = NewButton(MainCanvas);
        }
    }
}
