/*
 * Builds and runs the custom-effect page, where each zone of the pad can be given one of the
 * entries in an effect list, and each entry's settings are shown in that effect's own panel of
 * controls. The constructor loads the XAML view, wires its click and mouse handlers, fills one
 * default setting per list position and builds the list and colour editors, then starts a one-shot
 * timer. SetEffectArray records which list entry each zone plays from the zone check boxes.
 * EmptyEffectArray renumbers those records when an entry is removed. LoadSettings copies a stored
 * setting into the controls of its effect, and ShowEffect makes that effect's canvas the only
 * visible one. The zone arrays share one encoding: a list position per zone, with 0xfe meaning the
 * zone plays nothing.
 */
namespace MousePad_DALLATEC
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows.Controls.Primitives;
    using System.Windows.Threading;

    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Win32 OutputDebugString sends text to an attached debugger; each catch block in this
        /// page reports its exception message through it.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(String message);

        // Effect numbers (iWhichEffect) and light patterns that the device takes
        private static class LightingEffect
        {
            /// <summary>
            /// These numbers are the iWhichEffect values stored in each setting, and they match the
            /// cases in ShowEffect and the branches in LoadSettings.
            /// </summary>
            public const int Static = 0, Breathing_Light = 1, Wave = 3, Comet = 5, Cross = 7, StarryNight = 8;
        }
        /// <summary>
        /// Breathing and starry-night pattern numbers share the same field, iLightPattern, so which
        /// table applies depends on the setting's iWhichEffect.
        /// </summary>
        private static class LightingPattern
        {
            /// <summary>
            /// LoadSettings reads Breathing pattern 0 as Single and 1 as Double, and any other
            /// value, such as 0x02, as the Random choice.
            /// </summary>
            public const int Breathing_Single = 0x00, Breathing_Double_01 = 0x01, Breathing_Rainbow = 0x02;
            /// <summary>
            /// For starry night the high hex digit covers the sky (background) and the low one
            /// covers the stars. LoadSettings handles 0x00, 0x01 and 0x10 explicitly; 0x11 falls to
            /// its last branch and shows the same controls as 0x00.
            /// </summary>
            public const int STARRY_NIGHT_STARS_SINGLE = 0x00, STARRY_NIGHT_BOTH_RANDOM = 0x01,
                             STARRY_NIGHT_BOTH_SINGLE = 0x10, STARRY_NIGHT_BACKGROUND_SINGLE_STARS_RANDOM = 0x11;
        }

        /// <summary>
        /// Because the constructor is private, this is the only way to create the page. The first
        /// call builds it and every later call returns that same object.
        /// </summary>
        public static Customize_Effect getInstance()
        {
            if (m_instance == null) m_instance = new Customize_Effect();
            return m_instance;
        }

        private Customize_Effect()
        {
            // The instance is recorded at the start of construction as well as in getInstance, so
            // it is already stored while the rest of the constructor runs.
            m_instance = this;
            // The view is Customize_Effect.xaml, compiled without a class: ConnectElements finds its elements by name.
            FrameworkElement view = (FrameworkElement)Application.LoadComponent(new Uri("/MousePad_DALLATEC;component/src/customize_effect.xaml", UriKind.Relative));
            // Copying the loaded view's name scope onto this control lets names declared in the
            // XAML be resolved from this control, which ConnectElements relies on.
            NameScope.SetNameScope(this, NameScope.GetNameScope(view));
            // The view must become Content before ConnectElements and the later steps touch
            // MainCanvas and the other named elements.
            Content = view;
            ConnectElements();
            // The loading animation starts hidden at a fixed canvas position of (400, 250) and is
            // added on top of the page's other children.
            loadingCEanimation = new LoadingAnimation { Visibility = Visibility.Hidden };
            Canvas.SetLeft(loadingCEanimation, 400);
            Canvas.SetTop(loadingCEanimation, 250);
            MainCanvas.Children.Add(loadingCEanimation);
            // ButtonBase.ClickEvent bubbles up from any button inside the list's items, so one
            // handler on the list serves every row. Only a button named "btnLink" is forwarded to
            // OnClick_Dots; clicks from other buttons pass through unhandled here.
            lvEffect.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) =>
            {
                if ((e.OriginalSource as Button)?.Name == "btnLink") OnClick_Dots(e.OriginalSource, e);
            }));
            // A left click anywhere on the main canvas is routed to the list-view handler.
            MainCanvas.MouseLeftButtonDown += OnMouseLeftButtonDown_ListView;
            // One default setting is created per zone slot before anything else reads m_settings.
            // LoadSettings indexes this list by list position, so the effect list must not hold
            // more entries than CE_AREA_SIZE.
            for (int i = 0; i < Define.CE_AREA_SIZE; i++) m_settings.Add(new Define.SETTING_CE());
            MakeKey();
            CreateEffectList();
            CreateColorNumUpDown();
            MakeColorPattern_Wave();
            // Language strings are loaded after the list and editors exist, so there are controls
            // for them to relabel.
            LoadMultiLanguages();
            // The timer is attached and started last. OnTimer stops it on its first tick, so it
            // acts as a single one-second delay after construction.
            m_timer.Tick += OnTimer;
            m_timer.Start();
        }

        /// <summary>
        /// One effect setting per list position, holding iWhichEffect, brightness, speed, light
        /// pattern and a colour table whose rows are colours and whose columns are R, G and B.
        /// </summary>
        private List<Define.SETTING_CE> m_settings = new List<Define.SETTING_CE>();
        private DeviceInfo m_protocolInfo = new DeviceInfo();
        private FrameworkElement loadingCEanimation;
        /// <summary>
        /// One-second interval; the timer only ever ticks once, because OnTimer stops it.
        /// </summary>
        private DispatcherTimer m_timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };

        // Zones: the check boxes on the pad picture and in the list, the list entry each zone plays
        private CheckBox[] ckArea = new CheckBox[Define.CE_AREA_SIZE];
        /// <summary>
        /// The second set of zone check boxes, one per zone. SetEffectArray checks and enables it
        /// together with ckArea when a profile is loaded.
        /// </summary>
        private CheckBox[] ckAreaLeft = new CheckBox[Define.CE_AREA_SIZE];
        /// <summary>
        /// For each zone, the list position of the effect it plays, or 0xfe when the zone has none.
        /// EmptyEffectArray shifts these values down when a list entry is removed.
        /// </summary>
        private int[] m_iEffectId = new int[Define.CE_AREA_SIZE];
        /// <summary>
        /// Indexed by list position first and zone second. An entry is true when that zone was
        /// ticked while that list entry was selected.
        /// </summary>
        private bool[,] m_bAreaChecked = new bool[Define.CE_AREA_SIZE, Define.CE_AREA_SIZE];
        /// <summary>
        /// A byte copy of m_iEffectId, filled by SetEffectArray. Convert.ToByte there throws if a
        /// list position ever exceeds 255.
        /// </summary>
        private byte[] m_byteSelectEffectArray = new byte[Define.CE_AREA_SIZE];
        /// <summary>
        /// A second integer copy of each zone's effect. SetEffectArray writes it alongside
        /// m_iEffectId, with the same 0xfe marker for an empty zone.
        /// </summary>
        private int[] m_iAreaSelectedArray = new int[Define.CE_AREA_SIZE];
        private bool m_bDeleteEffect = false;
        /// <summary>
        /// While true, SetEffectArray only shows the stored zone assignments on the check boxes and
        /// does not record anything from them.
        /// </summary>
        private bool m_bLoadProfile = false;
        private bool m_bDotSetEffect = false;
        private bool m_bActionAll = false;
        private bool m_bAddFlag = false;

        // Wave colour bar and colour editing state, as on the Lighting page
        private List<RadioButton> rbbtnColorBar = new List<RadioButton>();
        /// <summary>
        /// Six gradient brushes, one for each of the six Wave colour-pattern items that
        /// MakeColorPattern_Wave prepares.
        /// </summary>
        private LinearGradientBrush[] linearBrush = new LinearGradientBrush[6];
        /// <summary>
        /// One brush entry per colour-pattern point, CP_POINT_MAX in all.
        /// </summary>
        private LineColorPatternBrush[] StructLineBrush = new LineColorPatternBrush[Define.CP_POINT_MAX];
        private System.Windows.Shapes.Rectangle rect;
        private int iSelectedCombobox = 0;
        private int iSelectedRadiobtn = 0;
        private int iLeftBorder = 0;
        private int iRightBorder = 0;
        private int count = 0;
        private int m_iLastColorR = 0;
        private int m_iLastColorG = 0;
        private int m_iLastColorB = 0;
        private bool m_bColorPicker = false;
        private bool m_sliderS_LMouseDown = false;
        private bool m_sliderB_LMouseDown = false;
        private bool m_bUsingPicker = false;

        private void OnTimer(object sender, EventArgs e)
        {
            // The work item does nothing but post back to the dispatcher, so all the button reads
            // and writes below run on the UI thread.
            ThreadPool.QueueUserWorkItem(delegate (object o) {
                this.Dispatcher.BeginInvoke(new Action(delegate {
                    // Reads the current Breathing speed choice: 0 if Slow is checked, 1 if Fast is
                    // checked, and 2 in every other case, including Medium or no choice at all.
                    int iSpeed = 0;
                    if (this.RBtnSpeedSlow_Breathing.IsChecked != null && ((bool)this.RBtnSpeedSlow_Breathing.IsChecked))
                    {
                        iSpeed = 0;
                    }
                    else if (this.RBtnSpeedFast_Breathing.IsChecked != null && ((bool)this.RBtnSpeedFast_Breathing.IsChecked))
                    {
                        iSpeed = 1;
                    }
                    else
                    {
                        iSpeed = 2;
                    }
                    // First, a button other than the final one is checked: Medium for readings 0
                    // and 1, and Fast for reading 2.
                    if (iSpeed < 2)
                    {
                        this.RBtnSpeedMedium_Breathing.IsChecked = true;
                    }
                    else
                    {
                        this.RBtnSpeedFast_Breathing.IsChecked = true;
                    }
                    // Then the button matching the original reading is checked again. The final
                    // state equals the starting choice, with Medium chosen when nothing was
                    // checked, but the checked button changes twice on the way.
                    if (iSpeed == 0)
                    {
                        this.RBtnSpeedSlow_Breathing.IsChecked = true;
                    }
                    else if (iSpeed == 1)
                    {
                        this.RBtnSpeedFast_Breathing.IsChecked = true;
                    }
                    else
                    {
                        this.RBtnSpeedMedium_Breathing.IsChecked = true;
                    }
                    // Stopping here makes this the only tick, so the refresh runs once after
                    // construction.
                    this.m_timer.Stop();
                }));
            });
        }

        /// <summary>
        /// 產生功能選項
        /// </summary>
        public void CreateEffectList()
        {
            try
            {
                // The first call adds one item per entry in CUSTOMIZE_EFFECTS. Later calls, for
                // example after a language change, only replace the text of the existing items, so
                // the items and the list's selection are kept.
                if (this.lvEffect.Items.Count <= 0)
                {
                    for (int i = 0; i < Define.CUSTOMIZE_EFFECTS.Length; i++)
                    {
                        this.lvEffect.Items.Add(new ListViewItem
                        {
                            Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, Define.CUSTOMIZE_EFFECTS[i])
                        });
                    }
                    // Items 4 and 5 are enabled explicitly. This needs at least six entries in
                    // CUSTOMIZE_EFFECTS; with fewer, the index throws and the exception is only
                    // logged.
                    ListViewItem item = this.lvEffect.Items[4] as ListViewItem;
                    item.IsEnabled = true;
                    item = this.lvEffect.Items[5] as ListViewItem;
                    item.IsEnabled = true;
                }
                else
                {
                    // On this path the list must still hold as many items as CUSTOMIZE_EFFECTS has
                    // entries; otherwise the index throws and the catch below logs it.
                    for (int i = 0; i < Define.CUSTOMIZE_EFFECTS.Length; i++)
                    {
                        ListViewItem item = this.lvEffect.Items[i] as ListViewItem;
                        item.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, Define.CUSTOMIZE_EFFECTS[i]);
                    }
                }
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL BALTEUS][CE_CreateEffectList] Exception: " + e.Message.ToString());
            }
        }

        private void CreateColorNumUpDown()
        {
            try
            {
                // Labels the R, G and B editors of the seven effects that take a colour. Colour
                // Cycle and Wave Plane have no editors here.
                this.ucColorR_Static.setColorName("R");
                this.ucColorG_Static.setColorName("G");
                this.ucColorB_Static.setColorName("B");
                this.ucColorR_Breathing.setColorName("R");
                this.ucColorG_Breathing.setColorName("G");
                this.ucColorB_Breathing.setColorName("B");
                this.ucColorR_Wave.setColorName("R");
                this.ucColorG_Wave.setColorName("G");
                this.ucColorB_Wave.setColorName("B");
                this.ucColorR_Comet.setColorName("R");
                this.ucColorG_Comet.setColorName("G");
                this.ucColorB_Comet.setColorName("B");
                this.ucColorR_GlowingYoyo.setColorName("R");
                this.ucColorG_GlowingYoyo.setColorName("G");
                this.ucColorB_GlowingYoyo.setColorName("B");
                this.ucColorR_Cross.setColorName("R");
                this.ucColorG_Cross.setColorName("G");
                this.ucColorB_Cross.setColorName("B");
                this.ucColorR_StarryNight.setColorName("R");
                this.ucColorG_StarryNight.setColorName("G");
                this.ucColorB_StarryNight.setColorName("B");
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL BALTEUS][CE_CreateColorNumUpDown] Exception: " + e.Message.ToString());
            }
        }

        private void MakeColorPattern_Wave()
        {
            // Gives the Wave pattern combo box a black border. ApplyTemplate then builds the
            // visual tree of each of its six pattern items now, instead of waiting until they are
            // first displayed.
            this.cbColorPattern_Wave.BorderBrush = new SolidColorBrush(Colors.Black);
            this.cbColorPattern00_Wave.ApplyTemplate();
            this.cbColorPattern01_Wave.ApplyTemplate();
            this.cbColorPattern02_Wave.ApplyTemplate();
            this.cbColorPattern03_Wave.ApplyTemplate();
            this.cbColorPattern04_Wave.ApplyTemplate();
            this.cbColorPattern05_Wave.ApplyTemplate();
            // One fresh brush is made per slot, so linearBrush has six usable entries matching the
            // six pattern items.
            for (int i = 0; i < this.linearBrush.Length; i++)
            {
                this.linearBrush[i] = new LinearGradientBrush();
            }
        }

        private void ShowEffect(int iEffectId)
        {
            // All nine effect canvases are hidden first, so at most one is visible afterwards.
            this.CvCus_Static.Visibility = Visibility.Hidden;
            this.CvCus_Breathing.Visibility = Visibility.Hidden;
            this.CvCus_ColorCycle.Visibility = Visibility.Hidden;
            this.CvCus_Wave.Visibility = Visibility.Hidden;
            this.CvCus_WavePlane.Visibility = Visibility.Hidden;
            this.CvCus_Comet.Visibility = Visibility.Hidden;
            this.CvCus_GlowingYoyo.Visibility = Visibility.Hidden;
            this.CvCus_Cross.Visibility = Visibility.Hidden;
            this.CvCus_StarryNight.Visibility = Visibility.Hidden;
            // The case numbers are the iWhichEffect values, which is how Static is 0, Wave is 3
            // and Starry Night is 8. An id outside 0 to 8 leaves every canvas hidden.
            switch (iEffectId)
            {
                case 0:
                    this.CvCus_Static.Visibility = Visibility.Visible;
                    return;
                case 1:
                    this.CvCus_Breathing.Visibility = Visibility.Visible;
                    return;
                case 2:
                    this.CvCus_ColorCycle.Visibility = Visibility.Visible;
                    return;
                case 3:
                    this.CvCus_Wave.Visibility = Visibility.Visible;
                    return;
                case 4:
                    this.CvCus_WavePlane.Visibility = Visibility.Visible;
                    return;
                case 5:
                    this.CvCus_Comet.Visibility = Visibility.Visible;
                    return;
                case 6:
                    this.CvCus_GlowingYoyo.Visibility = Visibility.Visible;
                    return;
                case 7:
                    this.CvCus_Cross.Visibility = Visibility.Visible;
                    return;
                case 8:
                    this.CvCus_StarryNight.Visibility = Visibility.Visible;
                    return;
            }
        }

        private void SetEffectArray()
        {
            // Walks 15 zones by a fixed count, so ckArea, ckAreaLeft and the zone arrays must each
            // hold at least 15 slots.
            for (int i = 0; i < 15; i++)
            {
                // When a profile is being loaded, only zones whose stored effect is the selected
                // list entry are ticked and enabled in both box sets. The other zones and the
                // stored arrays are left untouched.
                if (this.m_bLoadProfile)
                {
                    if ((this.m_iEffectId[i] != 0xfe) && (this.m_iEffectId[i] == this.lvEffect.SelectedIndex))
                    {
                        this.ckArea[i].IsChecked = true;
                        this.ckArea[i].IsEnabled = true;
                        this.ckAreaLeft[i].IsChecked = true;
                        this.ckAreaLeft[i].IsEnabled = true;
                    }
                }
                else if ((this.ckArea[i].IsChecked == true) && this.ckArea[i].IsEnabled)
                {
                    // A list selection is required: a SelectedIndex of -1 would make this array
                    // index throw.
                    this.m_bAreaChecked[this.lvEffect.SelectedIndex, i] = true;
                    this.m_iEffectId[i] = this.lvEffect.SelectedIndex;
                    this.m_byteSelectEffectArray[i] = Convert.ToByte(this.m_iEffectId[i]);
                    this.m_iAreaSelectedArray[i] = this.m_iEffectId[i];
                }
                else if (this.ckArea[i].IsChecked == false)
                {
                    this.m_bAreaChecked[this.lvEffect.SelectedIndex, i] = false;
                    this.m_byteSelectEffectArray[i] = 0xfe;
                    this.m_iAreaSelectedArray[i] = 0xfe;
                    this.m_iEffectId[i] = 0xfe;
                }
            }
        }

        private void EmptyEffectArray(int iSelectedIndex)
        {
            // Keeps zone ids consistent after the list entry at iSelectedIndex is removed. For
            // example, zone ids [2, 5, 0xfe] with entry 2 removed become [0xfe, 4, 0xfe].
            for (int i = 0; i < 15; i++)
            {
                // Zones that played the removed entry lose their effect. That entry's row of
                // m_bAreaChecked is cleared for all 15 zones.
                if (this.m_iEffectId[i] == iSelectedIndex)
                {
                    this.m_iEffectId[i] = 0xfe;
                    for (int j = 0; j < 15; j++)
                    {
                        this.m_bAreaChecked[iSelectedIndex, j] = false;
                    }
                }
                // Ids above the removed position move down by one, because the list entries after
                // it each move up one place. The 0xfe test keeps the empty marker from being
                // decremented.
                if ((this.m_iEffectId[i] > iSelectedIndex) && (this.m_iEffectId[i] != 0xfe))
                {
                    this.m_iEffectId[i]--;
                }
            }
            // The check boxes are refreshed only after all 15 zones have been renumbered.
            this.ckAreaCheck();
        }

        private void LoadSettings(int iLvEffectIndex)
        {
            // Dispatches on the stored iWhichEffect, not on the list position, so one list entry
            // can carry any of the nine effects. Within each branch, brightness 0 to 3 selects the
            // 0, 25, 50 and 75 buttons, and any other value, including 4, selects 100.
            if (this.m_settings[iLvEffectIndex].iWhichEffect == 0)
            {
                if (this.m_settings[iLvEffectIndex].iBrightness == 0)
                {
                    this.RBtnBrightness_0_Static.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 1)
                {
                    this.RBtnBrightness_25_Static.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 2)
                {
                    this.RBtnBrightness_50_Static.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 3)
                {
                    this.RBtnBrightness_75_Static.IsChecked = true;
                }
                else
                {
                    this.RBtnBrightness_100_Static.IsChecked = true;
                }
                // Row 0 of the colour table holds the Static colour. Components must be 0 to 255,
                // as the editors and the conversions below expect.
                this.ucColorR_Static.setValue(this.m_settings[iLvEffectIndex].Color[0, 0]);
                this.ucColorG_Static.setValue(this.m_settings[iLvEffectIndex].Color[0, 1]);
                this.ucColorB_Static.setValue(this.m_settings[iLvEffectIndex].Color[0, 2]);
                // Hue, saturation and lightness are derived from the values the editors now hold,
                // not read from the setting directly, and GradientSlider then redraws the sliders
                // from them.
                this.SetHSLParamsFromRGB(Convert.ToInt32(this.ucColorR_Static.getValue()), Convert.ToInt32(this.ucColorG_Static.getValue()), Convert.ToInt32(this.ucColorB_Static.getValue()));
                this.GradientSlider();
            }
            else if (this.m_settings[iLvEffectIndex].iWhichEffect == 1)
            {
                if (this.m_settings[iLvEffectIndex].iBrightness == 0)
                {
                    this.RBtnBrightness_0_Breathing.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 1)
                {
                    this.RBtnBrightness_25_Breathing.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 2)
                {
                    this.RBtnBrightness_50_Breathing.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 3)
                {
                    this.RBtnBrightness_75_Breathing.IsChecked = true;
                }
                else
                {
                    this.RBtnBrightness_100_Breathing.IsChecked = true;
                }
                // Speed is compared with this effect's row of Define.SPEED. A value at or above
                // column 2 reads as Slow, and one at or above column 1 as Medium, so larger stored
                // numbers mean slower. A value between the two thresholds reads as Medium, and
                // anything below column 1 reads as Fast.
                if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 2])
                {
                    this.RBtnSpeedSlow_Breathing.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 1])
                {
                    this.RBtnSpeedMedium_Breathing.IsChecked = true;
                }
                else
                {
                    this.RBtnSpeedFast_Breathing.IsChecked = true;
                }
                // The three Breathing swatches show colour rows 0, 1 and 2. Convert.ToByte throws
                // on a component above 255, and nothing in this method catches that.
                this.RBtnSingleColor_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.m_settings[iLvEffectIndex].Color[0, 0]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[0, 1]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[0, 2])));
                this.RBtnDoubleColor01_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.m_settings[iLvEffectIndex].Color[1, 0]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[1, 1]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[1, 2])));
                this.RBtnDoubleColor02_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.m_settings[iLvEffectIndex].Color[2, 0]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[2, 1]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[2, 2])));
                // In each pattern branch the last assignment decides which button stays checked.
                // When the two buttons share a group, the earlier assignment makes the final one a
                // real change rather than a no-op. Pattern 0 ends on Single and loads colour row 0
                // into the editors.
                if (this.m_settings[iLvEffectIndex].iLightPattern == 0)
                {
                    this.RBtnDouble_Breathing.IsChecked = true;
                    this.RBtnSingle_Breathing.IsChecked = true;
                    this.ucColorR_Breathing.setValue(this.m_settings[iLvEffectIndex].Color[0, 0]);
                    this.ucColorG_Breathing.setValue(this.m_settings[iLvEffectIndex].Color[0, 1]);
                    this.ucColorB_Breathing.setValue(this.m_settings[iLvEffectIndex].Color[0, 2]);
                }
                else if (this.m_settings[iLvEffectIndex].iLightPattern == 1)
                {
                    this.RBtnSingle_Breathing.IsChecked = true;
                    this.RBtnDouble_Breathing.IsChecked = true;
                    this.ucColorR_Breathing.setValue(this.m_settings[iLvEffectIndex].Color[1, 0]);
                    this.ucColorG_Breathing.setValue(this.m_settings[iLvEffectIndex].Color[1, 1]);
                    this.ucColorB_Breathing.setValue(this.m_settings[iLvEffectIndex].Color[1, 2]);
                }
                else
                {
                    this.RBtnSingle_Breathing.IsChecked = true;
                    this.RBtnRandom_Breathing.IsChecked = true;
                }
            }
            else if (this.m_settings[iLvEffectIndex].iWhichEffect == 2)
            {
                if (this.m_settings[iLvEffectIndex].iBrightness == 0)
                {
                    this.RBtnBrightness_0_ColorCycle.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 1)
                {
                    this.RBtnBrightness_25_ColorCycle.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 2)
                {
                    this.RBtnBrightness_50_ColorCycle.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 3)
                {
                    this.RBtnBrightness_75_ColorCycle.IsChecked = true;
                }
                else
                {
                    this.RBtnBrightness_100_ColorCycle.IsChecked = true;
                }
                // Colour Cycle has no colour controls, so only brightness and speed are restored.
                if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 2])
                {
                    this.RBtnSpeedSlow_ColorCycle.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 1])
                {
                    this.RBtnSpeedMedium_ColorCycle.IsChecked = true;
                }
                else
                {
                    this.RBtnSpeedFast_ColorCycle.IsChecked = true;
                }
            }
            else if (this.m_settings[iLvEffectIndex].iWhichEffect == 3)
            {
                if (this.m_settings[iLvEffectIndex].iBrightness == 0)
                {
                    this.RBtnBrightness_0_Wave.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 1)
                {
                    this.RBtnBrightness_25_Wave.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 2)
                {
                    this.RBtnBrightness_50_Wave.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 3)
                {
                    this.RBtnBrightness_75_Wave.IsChecked = true;
                }
                else
                {
                    this.RBtnBrightness_100_Wave.IsChecked = true;
                }
                if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 2])
                {
                    this.RBtnSpeedSlow_Wave.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 1])
                {
                    this.RBtnSpeedMedium_Wave.IsChecked = true;
                }
                else
                {
                    this.RBtnSpeedFast_Wave.IsChecked = true;
                }
                // Wave packs two values into iLightPattern: the low hex digit is the direction and
                // the rest is the colour-pattern index. For example, 0x21 gives direction 1, which
                // means Counterclockwise, and pattern 2. These reads use lvEffect.SelectedIndex,
                // not iLvEffectIndex, so the two must refer to the same entry.
                int iDirection = this.m_settings[this.lvEffect.SelectedIndex].iLightPattern % 0x10;
                if (iDirection == 0)
                {
                    this.RBtnClockwise_Wave.IsChecked = true;
                }
                else
                {
                    this.RBtnCounterclockwise_Wave.IsChecked = true;
                }
                // The colour-bar buttons are filled for the pattern before the editors and the
                // combo box are set, and ReflashUI runs last, once every Wave control holds the
                // loaded values.
                this.FillRadioBtnColor(this.m_settings[this.lvEffect.SelectedIndex].iLightPattern / 0x10);
                this.ucColorR_Wave.setValue(this.m_settings[iLvEffectIndex].Color[0, 0]);
                this.ucColorG_Wave.setValue(this.m_settings[iLvEffectIndex].Color[0, 1]);
                this.ucColorB_Wave.setValue(this.m_settings[iLvEffectIndex].Color[0, 2]);
                this.cbColorPattern_Wave.SelectedIndex = this.m_settings[this.lvEffect.SelectedIndex].iLightPattern / 0x10;
                this.ReflashUI();
            }
            else if (this.m_settings[iLvEffectIndex].iWhichEffect == 4)
            {
                if (this.m_settings[iLvEffectIndex].iBrightness == 0)
                {
                    this.RBtnBrightness_0_WavePlane.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 1)
                {
                    this.RBtnBrightness_25_WavePlane.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 2)
                {
                    this.RBtnBrightness_50_WavePlane.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 3)
                {
                    this.RBtnBrightness_75_WavePlane.IsChecked = true;
                }
                else
                {
                    this.RBtnBrightness_100_WavePlane.IsChecked = true;
                }
                if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 2])
                {
                    this.RBtnSpeedSlow_WavePlane.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 1])
                {
                    this.RBtnSpeedMedium_WavePlane.IsChecked = true;
                }
                else
                {
                    this.RBtnSpeedFast_WavePlane.IsChecked = true;
                }
                // The Wave Plane pattern gives a direction: 0 Up, 1 Down, 2 Left, and any other
                // value Right.
                if (this.m_settings[iLvEffectIndex].iLightPattern == 0)
                {
                    this.RBtnUp_WavePlane.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iLightPattern == 1)
                {
                    this.RBtnDown_WavePlane.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iLightPattern == 2)
                {
                    this.RBtnLeft_WavePlane.IsChecked = true;
                }
                else
                {
                    this.RBtnRight_WavePlane.IsChecked = true;
                }
            }
            else if (this.m_settings[iLvEffectIndex].iWhichEffect == 5)
            {
                if (this.m_settings[iLvEffectIndex].iBrightness == 0)
                {
                    this.RBtnBrightness_0_Comet.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 1)
                {
                    this.RBtnBrightness_25_Comet.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 2)
                {
                    this.RBtnBrightness_50_Comet.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 3)
                {
                    this.RBtnBrightness_75_Comet.IsChecked = true;
                }
                else
                {
                    this.RBtnBrightness_100_Comet.IsChecked = true;
                }
                if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 2])
                {
                    this.RBtnSpeedSlow_Comet.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 1])
                {
                    this.RBtnSpeedMedium_Comet.IsChecked = true;
                }
                else
                {
                    this.RBtnSpeedFast_Comet.IsChecked = true;
                }
                // Comet pattern 0 is Clockwise and 2 is Bidirectional. Any other value, including
                // 1, selects Counterclockwise.
                if (this.m_settings[iLvEffectIndex].iLightPattern == 0)
                {
                    this.RBtnClockwise_Comet.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iLightPattern == 2)
                {
                    this.RBtnBidirectional_Comet.IsChecked = true;
                }
                else
                {
                    this.RBtnCounterclockwise_Comet.IsChecked = true;
                }
                this.ucColorR_Comet.setValue(this.m_settings[iLvEffectIndex].Color[0, 0]);
                this.ucColorG_Comet.setValue(this.m_settings[iLvEffectIndex].Color[0, 1]);
                this.ucColorB_Comet.setValue(this.m_settings[iLvEffectIndex].Color[0, 2]);
                this.SetHSLParamsFromRGB(Convert.ToInt32(this.ucColorR_Comet.getValue()), Convert.ToInt32(this.ucColorG_Comet.getValue()), Convert.ToInt32(this.ucColorB_Comet.getValue()));
                this.GradientSlider();
            }
            else if (this.m_settings[iLvEffectIndex].iWhichEffect == 6)
            {
                if (this.m_settings[iLvEffectIndex].iBrightness == 0)
                {
                    this.RBtnBrightness_0_GlowingYoyo.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 1)
                {
                    this.RBtnBrightness_25_GlowingYoyo.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 2)
                {
                    this.RBtnBrightness_50_GlowingYoyo.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 3)
                {
                    this.RBtnBrightness_75_GlowingYoyo.IsChecked = true;
                }
                else
                {
                    this.RBtnBrightness_100_GlowingYoyo.IsChecked = true;
                }
                if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 2])
                {
                    this.RBtnSpeedSlow_GlowingYoyo.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 1])
                {
                    this.RBtnSpeedMedium_GlowingYoyo.IsChecked = true;
                }
                else
                {
                    this.RBtnSpeedFast_GlowingYoyo.IsChecked = true;
                }
                // Like Wave, this reads the pattern through lvEffect.SelectedIndex. Pattern 0 is
                // Clockwise and any other value is Counterclockwise.
                if (this.m_settings[this.lvEffect.SelectedIndex].iLightPattern == 0)
                {
                    this.RBtnClockwise_GlowingYoyo.IsChecked = true;
                }
                else
                {
                    this.RBtnCounterclockwise_GlowingYoyo.IsChecked = true;
                }
            }
            else if (this.m_settings[iLvEffectIndex].iWhichEffect == 7)
            {
                if (this.m_settings[iLvEffectIndex].iBrightness == 0)
                {
                    this.RBtnBrightness_0_Cross.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 1)
                {
                    this.RBtnBrightness_25_Cross.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 2)
                {
                    this.RBtnBrightness_50_Cross.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 3)
                {
                    this.RBtnBrightness_75_Cross.IsChecked = true;
                }
                else
                {
                    this.RBtnBrightness_100_Cross.IsChecked = true;
                }
                if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 2])
                {
                    this.RBtnSpeedSlow_Cross.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 1])
                {
                    this.RBtnSpeedMedium_Cross.IsChecked = true;
                }
                else
                {
                    this.RBtnSpeedFast_Cross.IsChecked = true;
                }
                // Cross uses two colours, rows 0 and 1. The first swatch is checked and its
                // colour, row 0, goes into the editors and the HSL sliders.
                this.RbtnColor01_Cross.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.m_settings[iLvEffectIndex].Color[0, 0]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[0, 1]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[0, 2])));
                this.RbtnColor02_Cross.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.m_settings[iLvEffectIndex].Color[1, 0]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[1, 1]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[1, 2])));
                this.RbtnColor01_Cross.IsChecked = true;
                this.ucColorR_Cross.setValue(this.m_settings[iLvEffectIndex].Color[0, 0]);
                this.ucColorG_Cross.setValue(this.m_settings[iLvEffectIndex].Color[0, 1]);
                this.ucColorB_Cross.setValue(this.m_settings[iLvEffectIndex].Color[0, 2]);
                this.SetHSLParamsFromRGB(Convert.ToInt32(this.ucColorR_Cross.getValue()), Convert.ToInt32(this.ucColorG_Cross.getValue()), Convert.ToInt32(this.ucColorB_Cross.getValue()));
                this.GradientSlider();
            }
            else if (this.m_settings[iLvEffectIndex].iWhichEffect == 8)
            {
                if (this.m_settings[iLvEffectIndex].iBrightness == 0)
                {
                    this.RBtnBrightness_0_StarryNight.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 1)
                {
                    this.RBtnBrightness_25_StarryNight.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 2)
                {
                    this.RBtnBrightness_50_StarryNight.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iBrightness == 3)
                {
                    this.RBtnBrightness_75_StarryNight.IsChecked = true;
                }
                else
                {
                    this.RBtnBrightness_100_StarryNight.IsChecked = true;
                }
                if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 2])
                {
                    this.RBtnSpeedSlow_StarryNight.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iSpeed >= Define.SPEED[this.m_settings[iLvEffectIndex].iWhichEffect, 1])
                {
                    this.RBtnSpeedMedium_StarryNight.IsChecked = true;
                }
                else
                {
                    this.RBtnSpeedFast_StarryNight.IsChecked = true;
                }
                // Each pattern value sets the sky and star choices and which colour swatch is
                // active. Pattern 0 turns the sky off with single-colour stars, and 1 turns the
                // sky off with random stars, clearing the star swatch.
                if (this.m_settings[iLvEffectIndex].iLightPattern == 0)
                {
                    this.Rbtn_Sky_Off_StarryNight.IsChecked = true;
                    this.Rbtn_Stars_Single_StarryNight.IsChecked = true;
                    this.RbtnSingleColor_Stars_StarsStarryNight.IsChecked = true;
                }
                else if (this.m_settings[iLvEffectIndex].iLightPattern == 1)
                {
                    this.Rbtn_Sky_Off_StarryNight.IsChecked = true;
                    this.Rbtn_Stars_Random_StarryNight.IsChecked = true;
                    this.RbtnSingleColor_Stars_StarsStarryNight.IsChecked = false;
                }
                else if (this.m_settings[iLvEffectIndex].iLightPattern == 0x10)
                {
                    this.Rbtn_Sky_Single_StarryNight.IsChecked = true;
                    this.Rbtn_Stars_Single_StarryNight.IsChecked = true;
                    this.RbtnSingleColor_Sky_StarsStarryNight.IsChecked = true;
                }
                else
                {
                    this.Rbtn_Sky_Off_StarryNight.IsChecked = true;
                    this.Rbtn_Stars_Single_StarryNight.IsChecked = true;
                    this.RbtnSingleColor_Stars_StarsStarryNight.IsChecked = true;
                }
                // Row 0 is the star colour and row 1 the sky colour. The editors and HSL sliders
                // always start from the star colour, whichever swatch is active.
                this.RbtnSingleColor_Stars_StarsStarryNight.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.m_settings[iLvEffectIndex].Color[0, 0]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[0, 1]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[0, 2])));
                this.RbtnSingleColor_Sky_StarsStarryNight.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(this.m_settings[iLvEffectIndex].Color[1, 0]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[1, 1]), Convert.ToByte(this.m_settings[iLvEffectIndex].Color[1, 2])));
                this.ucColorR_StarryNight.setValue(this.m_settings[iLvEffectIndex].Color[0, 0]);
                this.ucColorG_StarryNight.setValue(this.m_settings[iLvEffectIndex].Color[0, 1]);
                this.ucColorB_StarryNight.setValue(this.m_settings[iLvEffectIndex].Color[0, 2]);
                this.SetHSLParamsFromRGB(Convert.ToInt32(this.ucColorR_StarryNight.getValue()), Convert.ToInt32(this.ucColorG_StarryNight.getValue()), Convert.ToInt32(this.ucColorB_StarryNight.getValue()));
                this.GradientSlider();
            }
        }
    }
}
