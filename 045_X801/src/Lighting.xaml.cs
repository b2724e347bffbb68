/*
 * Drives the lighting page for preset keyboard effects. The page lists the effects in the current
 * language, shows one settings panel per effect, and turns an RGB colour into hue, saturation and
 * lightness on that effect's panel. LoadProfile reads the saved profile through IniHelper and
 * finds each radio button by a name built from PANEL, SPEED and DIRECTION, so those tables must
 * match the control names and the values SaveEffect writes. Choice picks what the page does when
 * it is shown: load the profile, or hand over to Customize_Effect. m_bLoadProfile is false while a
 * profile is being applied and true once the page is ready.
 */
namespace X801
{
    using System;
    using System.Collections.Generic;
    using System.Management;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;

    public partial class Lighting : UserControl, IComponentConnector
    {
        /// <summary>
        /// Win32 call that writes a message to an attached debugger; the catch block of
        /// SetHSLParamsFromRGB uses it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        // The effect list of cbEffect, in the order its index is saved under ("Lighting"/"Effect") and read back.
        public static string[] EFFECT = { "Static", "Breathing", "Color Cycle", "Wave", "Reactive", "Ripple", "Starry Night", "QuickSand", "Current", "Rain Drop", "Off" };
        /// <summary>
        /// Set by each constructor call, so getInstance returns the last Lighting built, not only
        /// one it made itself.
        /// </summary>
        private static Lighting m_instance = null;

        // The colours of each preset effect as SaveEffect sends and saves them.
        class setting
        {
            /// <summary>
            /// Not read or written by the code shown here.
            /// </summary>
            public int iTypeRandom = 0;
            /// <summary>
            /// Each colour is an {R, G, B} array. LoadProfile overwrites the entries in place with
            /// loadColor, so these initial values hold only until a profile is loaded; a missing
            /// key loads as 0.
            /// </summary>
            public int[] BreathingColor_Single = { 0, 0, 255 };
            public int[] BreathingColor_Double01 = { 255, 0, 0 };
            public int[] BreathingColor_Double02 = { 255, 0, 255 };
            public int[] ReactiveColor_Single = { 0, 0, 255 };
            public int[] ReactiveColor_Double01 = { 255, 0, 0 };
            public int[] ReactiveColor_Double02 = { 255, 0, 255 };
            public int[] StarryNight_Sky = { 244, 0, 192 };
            public int[] StarryNight_Stars_Single = { 244, 0, 192 };
            public int[] StarryNight_Stars_Double01 = { 255, 0, 0 };
            public int[] StarryNight_Stars_Double02 = { 255, 0, 255 };
            public int[] QuicksandColor01 = { 255, 0, 16 };
            public int[] QuicksandColor02 = { 232, 0, 255 };
            public int[] QuicksandColor03 = { 0, 2, 255 };
            public int[] QuicksandColor04 = { 0, 255, 249 };
            public int[] QuicksandColor05 = { 0, 255, 8 };
            public int[] QuicksandColor06 = { 233, 255, 0 };
            public int[] Current_Sky = { 244, 0, 192 };
            public int[] Current_Stars_Single = { 244, 0, 192 };
            public int[] Current_Stars_Double01 = { 255, 0, 0 };
            public int[] Current_Stars_Double02 = { 255, 0, 255 };
            public int[] RainDrop_Sky = { 244, 0, 192 };
            public int[] RainDrop_Stars_Single = { 244, 0, 192 };
            public int[] RainDrop_Stars_Double01 = { 255, 0, 0 };
            public int[] RainDrop_Stars_Double02 = { 255, 0, 255 };
            /// <summary>
            /// Seven pattern stops for Wave and Ripple. LoadProfile fills these from the
            /// "SeparateLocation" and "Wave&amp;Ripple" sections, reading whole numbers into the
            /// double arrays.
            /// </summary>
            public double[] SeparateLocation = new double[7];
            /// <summary>
            /// Row i holds the R, G and B of stop i, matching SeparateLocation[i].
            /// </summary>
            public double[,] SeparateColor = new double[7, 3];
            /// <summary>
            /// The Ripple copies of the stop arrays; LoadProfile does not fill these, because it
            /// loads the shared values into the two arrays above.
            /// </summary>
            public double[] SeparateLocation_Ripple = new double[7];
            public double[,] SeparateColor_Ripple = new double[7, 3];
        }

        setting m_setting = new setting();
        /// <summary>
        /// Fixed at seven slots, the same count as the pattern stops.
        /// </summary>
        Customize_Effect.LineColorPatternBrush[] StructLineBrush = new Customize_Effect.LineColorPatternBrush[7];
        /// <summary>
        /// Five gradient brushes per effect; the constructor creates every brush.
        /// </summary>
        LinearGradientBrush[] linearBrush = new LinearGradientBrush[5];
        LinearGradientBrush[] linearBrush_Ripple = new LinearGradientBrush[5];
        Rectangle rect = new Rectangle();
        /// <summary>
        /// The constructor adds seven RadioButtons to each list before any pattern code can index
        /// into them.
        /// </summary>
        List<RadioButton> rbbtnColorBar = new List<RadioButton>();
        List<RadioButton> rbbtnColorBar_Ripple = new List<RadioButton>();
        /// <summary>
        /// False while LoadProfile is applying saved values. It becomes true at the end of
        /// LoadProfile, or at once in Choice for the customise modes.
        /// </summary>
        bool m_bLoadProfile = false;
        public bool m_bColorPicker = false;
        int count = 0;
        /// <summary>
        /// Pattern index shared by Wave and Ripple. It defaults to 4, and LoadProfile sets it back
        /// to 4 when the saved value falls outside 0..4.
        /// </summary>
        int iSelectedCombobox = 4;
        int iSelectedCombobox_Ripple = 4;
        int iSelectedRadiobtn = 0;
        int iLeftBorder, iRightBorder;
        bool m_bMoveFlag = false;

        /// <summary>
        /// Builds the control, records it as the shared instance, allocates the per-stop radio
        /// buttons and the brushes, then fills cbEffect. LoadEffectList needs MultiLang and
        /// MainPage to be available at this point.
        /// </summary>
        public Lighting()
        {
            InitializeComponent();
            m_instance = this;
            for (int i = 0; i < 7; i++)
            {
                rbbtnColorBar.Add(new RadioButton());
                rbbtnColorBar_Ripple.Add(new RadioButton());
            }
            for (int i = 0; i < 5; i++)
            {
                linearBrush[i] = new LinearGradientBrush();
                linearBrush_Ripple[i] = new LinearGradientBrush();
            }
            LoadEffectList();
        }

        // cbEffect's entries in the current language (SaveEffect tells the effects apart by these texts).
        public void LoadEffectList()
        {
            // The selection is kept so the list can be rebuilt in a new language without losing
            // the chosen effect. Clearing the list resets SelectedIndex to -1, and the panels
            // collapse until the index is restored.
            int iSelected = cbEffect.SelectedIndex;
            cbEffect.Items.Clear();
            foreach (string strEffect in EFFECT)
                cbEffect.Items.Add(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, strEffect));
            cbEffect.SelectedIndex = iSelected;
        }

        /// <summary>
        /// Converts an RGB colour to HSL with the picker of the selected effect, then pushes H, S
        /// and L into that effect's value boxes, sliders and hue text. The effect is found by
        /// checking whether the selected entry contains the localized effect name. The branches are
        /// separate ifs, so every name that matches runs its branch; Color Cycle and Off have no
        /// branch.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dH = 0, dS = 0, dL = 0;
                int intH;
                if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                {
                    // Set before the value boxes change, so they can tell these updates come from
                    // code rather than from typing.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Static.setValue(dH);
                    ucColorS_Static.setValue(dS);
                    ucColorL_Static.setValue(dL);
                    slider_S.Value = dS;
                    slider_B.Value = dL;
                    // Convert.ToInt32 on a double rounds to the nearest integer, with ties to
                    // even: 200.5 gives 200 and 201.5 gives 202.
                    intH = Convert.ToInt32(dH);
                    TbStaticHue.Text = Convert.ToString(intH);
                }
                if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Breathing.setValue(dH);
                    ucColorS_Breathing.setValue(dS);
                    ucColorL_Breathing.setValue(dL);
                    slider_Saturation_Breathing.Value = dS;
                    slider_Brighness_Breathing.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbBreathingHue.Text = Convert.ToString(intH);
                }
                if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
                {
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorPicker_Reactive.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Reactive.setValue(dH);
                    ucColorS_Reactive.setValue(dS);
                    ucColorL_Reactive.setValue(dL);
                    slider_Saturation_Reactive.Value = dS;
                    slider_Brighness_Reactive.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbReactiveHue.Text = Convert.ToString(intH);
                }
                if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorPicker_Wave.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Wave.setValue(dH);
                    ucColorS_Wave.setValue(dS);
                    ucColorL_Wave.setValue(dL);
                    slider_Saturation_Wave.Value = dS;
                    slider_Brighness_Wave.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbWaveHue.Text = Convert.ToString(intH);
                }
                if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
                {
                    ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    ucColorPicker_Ripple.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Ripple.setValue(dH);
                    ucColorS_Ripple.setValue(dS);
                    ucColorL_Ripple.setValue(dL);
                    slider_Saturation_Ripple.Value = dS;
                    slider_Brighness_Ripple.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbRippleHue.Text = Convert.ToString(intH);
                }
                if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                {
                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorPicker_StarryNight.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_StarryNight.setValue(dH);
                    ucColorS_StarryNight.setValue(dS);
                    ucColorL_StarryNight.setValue(dL);
                    slider_Saturation_StarryNight.Value = dS;
                    slider_Brighness_StarryNight.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbStarryNightHue.Text = Convert.ToString(intH);
                    // This branch clears the flag again after its updates.
                    ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                }
                if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                {
                    ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorPicker_Quicksand.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Quicksand.setValue(dH);
                    ucColorS_Quicksand.setValue(dS);
                    ucColorL_Quicksand.setValue(dL);
                    slider_Saturation_Quicksand.Value = dS;
                    slider_Brighness_Quicksand.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbQuicksandHue.Text = Convert.ToString(intH);
                }
                if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current")))
                {
                    ucColorR_Current.bDoNotTriggerTextChange = true;
                    ucColorPicker_Current.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Current.setValue(dH);
                    ucColorS_Current.setValue(dS);
                    ucColorL_Current.setValue(dL);
                    slider_Saturation_Current.Value = dS;
                    slider_Brighness_Current.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbCurrentHue.Text = Convert.ToString(intH);
                }
                if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop")))
                {
                    ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorPicker_RainDrop.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_RainDrop.setValue(dH);
                    ucColorS_RainDrop.setValue(dS);
                    ucColorL_RainDrop.setValue(dL);
                    slider_Saturation_RainDrop.Value = dS;
                    slider_Brighness_RainDrop.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbRainDropHue.Text = Convert.ToString(intH);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a null SelectedValue when nothing is selected, is
                // logged here and the remaining updates are skipped.
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }

        // Shows the panel of the selected effect (gridEffects holds one per entry of EFFECT; "Off" has none).
        private void cbEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Panel i of gridEffects matches entry i of EFFECT. When SelectedIndex is -1, or
            // points to "Off" with no panel at that position, every panel collapses.
            for (int i = 0; i < gridEffects.Children.Count; i++)
                gridEffects.Children[i].Visibility = (i == cbEffect.SelectedIndex) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Hands off to SaveEffect, which writes the values LoadProfile reads back.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveEffect();
        }

        // The panel names of EFFECT's entries in the control names, and the speeds SaveEffect sends for each
        // speed button (slow/short, medium, fast/long as the buttons are named).
        static readonly string[] PANEL = { "Static", "Breathing", "ColorCycle", "Wave", "Reactive", "Ripple", "StarryNight", "Quicksand", "Current", "RainDrop" };
        /// <summary>
        /// The index matches EFFECT and PANEL; Static has no speed, so its entry is null.
        /// LoadProfile finds the saved speed in the row, and its position picks the button. For
        /// example, Breathing with Speed 30 gives position 1, which checks
        /// RbtnSpeedMedium_Breathing and RbtnSpeedMedium_DURATION_Breathing. A value not in the row
        /// checks nothing.
        /// </summary>
        static readonly int[][] SPEED = { null, new[] { 15, 30, 42 }, new[] { 62, 31, 18 }, new[] { 85, 62, 35 }, new[] { 8, 15, 22 },
            new[] { 120, 100, 80 }, new[] { 10, 15, 25 }, new[] { 20, 15, 12 }, new[] { 7, 10, 12 }, new[] { 14, 20, 27 } };
        // Wave directions as SaveEffect numbers them (0..8).
        static readonly string[] DIRECTION = { "Left", "Dr", "Down", "Dl", "Right", "Ul", "Up", "Ur", "Split" };

        /// <summary>
        /// A missing or non-numeric entry reads as 0. That is a valid value for many keys: effect
        /// 0, direction 0, and "Off" 0, which selects the sky button.
        /// </summary>
        private int getProfileInt(string strSection, string strKey)
        {
            int iValue;
            return int.TryParse(IniHelper.getInstance().getProfile(strSection, strKey), out iValue) ? iValue : 0;
        }

        /// <summary>
        /// Does nothing when no element has that name or the element is not a RadioButton. This
        /// lets LoadProfile try names that a panel may not have.
        /// </summary>
        private void check(string strName)
        {
            RadioButton rb = FindName(strName) as RadioButton;
            if (rb != null) rb.IsChecked = true;
        }

        /// <summary>
        /// Keys are the prefix followed by R, G or B, for example "Color_Double01_" becomes
        /// "Color_Double01_R". Each channel defaults to 0 when absent.
        /// </summary>
        private void loadColor(int[] color, string strSection, string strKey)
        {
            color[0] = getProfileInt(strSection, strKey + "R");
            color[1] = getProfileInt(strSection, strKey + "G");
            color[2] = getProfileInt(strSection, strKey + "B");
        }

        /// <summary>
        /// Shows the current profile's preset effect as SaveEffect saved it (section "Lighting" and the effect's own
        /// section): the effect, its brightness, speed, direction, width, colour mode, colours and colour pattern.
        /// </summary>
        public void LoadProfile()
        {
            // Cleared first so handlers that check the flag can tell these control changes come
            // from loading.
            m_bLoadProfile = false;
            int iEffect = getProfileInt("Lighting", "Effect");
            // An out-of-range index falls back to Static. Setting SelectedIndex raises
            // cbEffect_SelectionChanged, which shows the matching panel.
            if (iEffect < 0 || iEffect >= cbEffect.Items.Count) iEffect = 0;
            cbEffect.SelectedIndex = iEffect;
            // "Off" sits past the end of PANEL, so beyond the selection there is nothing to load
            // for it.
            if (iEffect < PANEL.Length)
            {
                string strPanel = PANEL[iEffect];
                int iSpeed = getProfileInt("Lighting", "Speed");
                bool bRandom = getProfileInt("Lighting", "RandColor") == 1;
                // The brightness button name includes the saved level, for example level 2 on Wave
                // checks "RBtnWaveBrightness_2".
                check("RBtn" + strPanel + "Brightness_" + getProfileInt("Lighting", "Lightness"));
                if (SPEED[iEffect] != null)
                {
                    int iIndex = Array.IndexOf(SPEED[iEffect], iSpeed);
                    if (iIndex >= 0)
                    {
                        check("RbtnSpeed" + new[] { "Slow", "Medium", "Fast" }[iIndex] + "_" + strPanel);
                        check("RbtnSpeed" + new[] { "Short", "Medium", "Long" }[iIndex] + "_DURATION_" + strPanel);
                    }
                }
                int iDirection = getProfileInt("Lighting", "Direction");
                if (iDirection >= 0 && iDirection < DIRECTION.Length)
                    check("RbtnDiraction" + DIRECTION[iDirection] + "_" + strPanel);
                int iWidth = getProfileInt("Lighting", "Width");
                if (iWidth >= 0 && iWidth < 3)
                    check("RbtnWidth" + new[] { "Narrow", "Medium", "Width" }[iWidth] + "_" + strPanel);

                // Only used as a marker: non-null means the panel goes through the
                // Single/Double/Random and sky checks after the switch.
                string strSection = strPanel == "Static" || strPanel == "Quicksand" || strPanel == "ColorCycle" ? null : strPanel;
                int iSingle = getProfileInt(strPanel, "Single");
                switch (strPanel)
                {
                    case "Static":
                        // R, G and B are set from the profile's "Static" section with the R box's
                        // flag raised, and the flag is cleared afterwards.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(getProfileInt("Static", "ColorR"));
                        ucColorG_Static.setValue(getProfileInt("Static", "ColorG"));
                        ucColorB_Static.setValue(getProfileInt("Static", "ColorB"));
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;
                    case "Breathing":
                        loadColor(m_setting.BreathingColor_Single, strPanel, "color");
                        loadColor(m_setting.BreathingColor_Double01, strPanel, "Color_Double01_");
                        loadColor(m_setting.BreathingColor_Double02, strPanel, "Color_Double02_");
                        break;
                    case "Reactive":
                        loadColor(m_setting.ReactiveColor_Single, strPanel, "color");
                        loadColor(m_setting.ReactiveColor_Double01, strPanel, "Color_Double01_");
                        loadColor(m_setting.ReactiveColor_Double02, strPanel, "Color_Double02_");
                        break;
                    case "StarryNight":
                        loadColor(m_setting.StarryNight_Stars_Single, strPanel, "Color");
                        loadColor(m_setting.StarryNight_Stars_Double01, strPanel, "Color_Double01_");
                        loadColor(m_setting.StarryNight_Stars_Double02, strPanel, "Color_Double02_");
                        break;
                    case "Current":
                        loadColor(m_setting.Current_Stars_Single, strPanel, "Color");
                        loadColor(m_setting.Current_Stars_Double01, strPanel, "Color_Double01_");
                        loadColor(m_setting.Current_Stars_Double02, strPanel, "Color_Double02_");
                        break;
                    case "RainDrop":
                        loadColor(m_setting.RainDrop_Stars_Single, strPanel, "Color");
                        loadColor(m_setting.RainDrop_Stars_Double01, strPanel, "Color_Double01_");
                        loadColor(m_setting.RainDrop_Stars_Double02, strPanel, "Color_Double02_");
                        break;
                    case "Quicksand":
                        int[][] quicksand = { m_setting.QuicksandColor01, m_setting.QuicksandColor02, m_setting.QuicksandColor03,
                                              m_setting.QuicksandColor04, m_setting.QuicksandColor05, m_setting.QuicksandColor06 };
                        for (int i = 0; i < 6; i++)
                            loadColor(quicksand[i], "Quicksand", (i == 0 ? "iQuicksandColor0" : "QuicksandColor0") + (i + 1) + "_");
                        check(bRandom ? "RbtnRandom_Quicksand" : "RbtnSingle_Quicksand");
                        break;
                    case "Wave":
                    case "Ripple":
                        // Wave and Ripple share the same saved stops, count and pattern index, so
                        // both combo indices get one value.
                        int iCount = getProfileInt("SeparateLocation", "SeparateCount");
                        iSelectedCombobox = getProfileInt("SeparateLocation", "PatternIndex");
                        if (iSelectedCombobox < 0 || iSelectedCombobox > 4) iSelectedCombobox = 4;
                        iSelectedCombobox_Ripple = iSelectedCombobox;
                        for (int i = 0; i < 7; i++)
                        {
                            m_setting.SeparateLocation[i] = getProfileInt("SeparateLocation", "SeparateLocation" + (i + 1));
                            for (int c = 0; c < 3; c++)
                                m_setting.SeparateColor[i, c] = getProfileInt("Wave&Ripple", "Color0" + (i + 1) + "_" + "RGB"[c]);
                        }
                        check((bRandom ? "RbtnRandom_" : "RbtnSingle_") + strPanel);
                        // A count of 1..7 restores the saved pattern. Otherwise the effect's
                        // canvas is cleared and CreateRadioBtn rebuilds it for the pattern index
                        // with zero arguments.
                        if (iCount > 0 && iCount <= 7)
                            ColorPattern_LoadProfile(iEffect, iCount, iSelectedCombobox);
                        else if (strPanel == "Wave")
                        {
                            PatternWaveCanvas.Children.Clear();
                            CreateRadioBtn(iSelectedCombobox, 0, 0, 0);
                        }
                        else
                        {
                            PatternRippleCanvas.Children.Clear();
                            CreateRadioBtn_Ripple(iSelectedCombobox, 0, 0, 0);
                        }
                        break;
                }
                // Reached by Breathing, Reactive, StarryNight, Current and RainDrop. Both the
                // plain and the "Stars" button names are tried, and check ignores names with no
                // matching button. Random takes priority; otherwise Single = 1 picks Single and
                // any other value picks Double.
                if (strSection != null && strPanel != "Wave" && strPanel != "Ripple")
                {
                    if (bRandom)
                        check("RbtnRandom_" + strPanel);
                    else
                        check((iSingle == 1 ? "RbtnSingle_" : "RbtnDouble_") + strPanel);
                    if (bRandom)
                        check("RbtnRandom_Star" + strPanel);
                    else
                        check((iSingle == 1 ? "RbtnSingle_Stars" : "RbtnDouble_Stars") + strPanel);
                    // An "Off" value of 0, or no value at all, checks the single sky colour
                    // button.
                    if (getProfileInt(strPanel, "Off") == 0)
                        check("RbtnSingle_Sky" + strPanel);
                }
            }
            // Set only after every control has been updated.
            m_bLoadProfile = true;
        }

        /// <summary>
        /// Creates the control on first use if no instance has been constructed yet.
        /// </summary>
        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        /// <summary>
        /// Choice 0 loads the saved profile. Choice 1 selects entry 9 of EFFECT ("Rain Drop") and
        /// starts Customize_Effect. Choice 2 starts Customize_Effect without changing the
        /// selection. Any other value does nothing.
        /// </summary>
        public void Choice(int choose)
        {
            if (choose == 0)
            {
                LoadProfile();

            }
            else if (choose == 1)
            {
                // The flag is raised before the selection changes, so the SelectionChanged
                // handling does not see the page as still loading.
                m_bLoadProfile = true;
                cbEffect.SelectedIndex = 9;
                Customize_Effect.getInstance().Customize_init();
            }
            else if (choose == 2)
            { 
                m_bLoadProfile = true;
                Customize_Effect.getInstance().Customize_init();
            }


        }


    }
}
