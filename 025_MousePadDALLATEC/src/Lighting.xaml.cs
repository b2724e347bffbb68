/*
 * Hosts the lighting page of a settings app as a single shared user control where the user picks
 * an LED effect, edits its colours, brightness and speed, and then saves. The constructor sets up
 * the colour channel controls, the wave pattern brushes and the localised effect combo box. Each
 * time the control becomes visible it reloads the speed and effect settings, redraws the gradients
 * of nine effects and disables Save. Choosing an effect shows only that effect's canvas, and
 * choosing a wave pattern resets the colour stop selection and loads the pattern image. Default
 * and Save share the m_bDefaultClick flag, so a Save that follows Default first writes the
 * defaults and then the current effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.InteropServices; // DllImport

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;


namespace MousePad_DALLATEC
{
    /// <summary>
    /// Lighting.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Sends text to an attached debugger's output through kernel32. Every catch block in this
        /// control logs here and carries on, so failures never reach the user.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(String message);

        // cbEffect's items, in Define.EFFECTS order
        public enum iEFFECTS { STATIC, BREATHING, COLOR_CYCLE, WAVE, WAVE_PLANE, COMET, GLOWING_YOYO, CROSS, STARRYNIGHT, LIQUID }

        /// <summary>
        /// Holds the one shared instance. getInstance sets it on first use, and the constructor
        /// sets it too.
        /// </summary>
        private static Lighting m_instance = null;

        /// <summary>
        /// Returns the shared control and builds it on the first call. The constructor is private,
        /// so this is the only way other code gets a Lighting.
        /// </summary>
        public static Lighting getInstance()
        {
            if (m_instance == null) m_instance = new Lighting();
            return m_instance;
        }

        /// <summary>
        /// Setup order matters here. m_instance is assigned before InitializeComponent, so any
        /// getInstance call made while the XAML is still loading gets this object instead of
        /// recursing into a second constructor. The three Make/Create calls come after
        /// InitializeComponent because they use named XAML elements, which are null until it has
        /// run.
        /// </summary>
        private Lighting()
        {
            m_instance = this;
            InitializeComponent();
            MakeListView();
            MakeColorPattern_Wave();
            // cbEffect has no items yet at this point, so CreateEffectList takes its add branch
            // and builds one item per effect.
            CreateEffectList();
        }

        // The settings of the nine basic effects, and the effect last read from or written to the device
        private List<Define.SETTING_CE> m_settings = new List<Define.SETTING_CE>();
        private EffectInfo m_effectInfo = new EffectInfo();

        // Wave colour bar: its stop radios, the brushes of the pattern items and the stops' colours
        private List<RadioButton> rbbtnColorBar = new List<RadioButton>();
        /// <summary>
        /// One brush per wave pattern item, which is why there are six, matching
        /// cbColorPattern00_Wave to cbColorPattern05_Wave. MakeColorPattern_Wave creates them
        /// empty.
        /// </summary>
        private LinearGradientBrush[] linearBrush = new LinearGradientBrush[6];
        /// <summary>
        /// Sized by Define.CP_POINT_MAX. The array starts with every slot null and is not filled in
        /// the code here.
        /// </summary>
        private LineColorPatternBrush[] StructLineBrush = new LineColorPatternBrush[Define.CP_POINT_MAX];
        public System.Windows.Shapes.Rectangle rect;
        /// <summary>
        /// Index 0 to 5 of the wave pattern item selected last. It is passed to ColorPatternSlide
        /// and keeps its old value if no pattern item is selected.
        /// </summary>
        private int iSelectedCombobox = 0;
        /// <summary>
        /// Index of the checked colour stop radio on the wave bar. It is reset to 0 whenever the
        /// pattern changes.
        /// </summary>
        private int iSelectedRadiobtn = 0;
        private int iLeftBorder = 0;
        private int iRightBorder = 0;
        /// <summary>
        /// Reset to 0 together with the pattern canvas each time a new wave pattern is chosen.
        /// </summary>
        private int count = 0;

        // Colour editing state
        private int m_iLastColorR = 0;
        private int m_iLastColorG = 0;
        private int m_iLastColorB = 0;
        public bool m_bColorPicker = false;
        private bool m_sliderS_LMouseDown = false;
        private bool m_sliderB_LMouseDown = false;
        private bool m_bUsingPicker = false;
        /// <summary>
        /// Set by Default and read by Save. The visibility handler also clears it, so a Default
        /// press counts only until the panel is hidden.
        /// </summary>
        private bool m_bDefaultClick = false;
        /// <summary>
        /// Tracks IsVisible. Selecting the LIQUID effect starts the custom effect only while this
        /// is true.
        /// </summary>
        private bool m_Lighting_Show = false;

        #region Settings Data

        /// <summary>
        /// init List<m_settings[i]> size is 9, Set Default data
        /// </summary>
        private void SettingBufferInitalize()
        {
            // Set Data : Default setting
            m_settings.Clear();

            // Builds exactly nine entries, indexed 0 to 8 as STATIC through STARRYNIGHT. LIQUID
            // (9) gets no entry. Every entry starts with pattern 0, brightness 4 and speed 6.
            for (int i = 0; i < 9; i++)
            {
                // The list was just cleared and gains exactly one item per pass, so m_settings[i]
                // below is always the item added here.
                Define.SETTING_CE setting_ce_item = new Define.SETTING_CE();
                m_settings.Add(setting_ce_item);
                m_settings[i].iWhichEffect = i;
                m_settings[i].iLightPattern = 0;
                m_settings[i].iBrightness = 4;
                m_settings[i].iSpeed = 6;
                // Only STATIC, COMET, BREATHING, WAVE, CROSS and STARRYNIGHT get colours.
                // COLOR_CYCLE, WAVE_PLANE and GLOWING_YOYO hit default and keep whatever Color a
                // new SETTING_CE starts with.
                switch (i)
                {
                    // STATIC and COMET share one block, so their defaults always match.
                    case (int)iEFFECTS.STATIC:
                    case (int)iEFFECTS.COMET:
                        // The first colour depends on the selected profile. Index 1 gives
                        // (255,0,255), index 2 gives (0,0,255), and anything else, including 0 or
                        // no selection (-1), gives (255,0,0). This reads MainPage's shared
                        // instance, so MainPage must be available whenever this runs.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                        {
                            m_settings[i].Color[0, 0] = 255;
                            m_settings[i].Color[0, 1] = 0;
                            m_settings[i].Color[0, 2] = 255;

                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                        {
                            m_settings[i].Color[0, 0] = 0;
                            m_settings[i].Color[0, 1] = 0;
                            m_settings[i].Color[0, 2] = 255;
                        }
                        else
                        {
                            m_settings[i].Color[0, 0] = 255; // Color R
                            m_settings[i].Color[0, 1] = 0; // Color G
                            m_settings[i].Color[0, 2] = 0; // Color B
                        }
                        // Zeroes colour rows 1 to 6, so only row 0 carries a colour for these
                        // single-colour effects.
                        SettingColorBufferInitalize(i, 1);
                        break;

                    case (int)iEFFECTS.BREATHING:
                        // Only BREATHING's first colour follows the profile, using the same three
                        // cases as STATIC.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                        {
                            m_settings[i].Color[0, 0] = 255; // Color R
                            m_settings[i].Color[0, 1] = 0; // Color G
                            m_settings[i].Color[0, 2] = 255; // Color B

                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                        {
                            m_settings[i].Color[0, 0] = 0; // Color R
                            m_settings[i].Color[0, 1] = 0; // Color G
                            m_settings[i].Color[0, 2] = 255; // Color B
                        }
                        else
                        {
                            m_settings[i].Color[0, 0] = 255; // Color R
                            m_settings[i].Color[0, 1] = 0; // Color G
                            m_settings[i].Color[0, 2] = 0; // Color B
                        }
                        // Rows 1 and 2 are fixed at (255,0,0) and (255,0,255) whatever the
                        // profile, so a non-default profile's first colour differs from the other
                        // two.
                        m_settings[i].Color[1, 0] = 255; // Color R
                        m_settings[i].Color[1, 1] = 0; // Color G
                        m_settings[i].Color[1, 2] = 0; // Color B
                        m_settings[i].Color[2, 0] = 255; // Color R
                        m_settings[i].Color[2, 1] = 0; // Color G
                        m_settings[i].Color[2, 2] = 255; // Color B

                        // Start index 3 keeps the three colours just set and zeroes rows 3 to 6.
                        SettingColorBufferInitalize(i, 3);
                        break;

                    // WAVE fills all seven rows, so no clearing call follows. Row 6 equals row 0
                    // (255,0,13), so the colour bar ends on the colour it starts with.
                    case (int)iEFFECTS.WAVE:
                        // Motive pattern
                        m_settings[i].Color[0, 0] = 255; // Color R
                        m_settings[i].Color[0, 1] = 0; // Color G
                        m_settings[i].Color[0, 2] = 13; // Color B

                        m_settings[i].Color[1, 0] = 254; // Color R
                        m_settings[i].Color[1, 1] = 0; // Color G
                        m_settings[i].Color[1, 2] = 255; // Color B
                        

                        m_settings[i].Color[2, 0] = 0; // Color R
                        m_settings[i].Color[2, 1] = 6; // Color G
                        m_settings[i].Color[2, 2] = 255; // Color B

                        m_settings[i].Color[3, 0] = 0; // Color R
                        m_settings[i].Color[3, 1] = 250; // Color G
                        m_settings[i].Color[3, 2] = 255; // Color B

                        m_settings[i].Color[4, 0] = 1; // Color R
                        m_settings[i].Color[4, 1] = 255; // Color G
                        m_settings[i].Color[4, 2] = 0; // Color B

                        m_settings[i].Color[5, 0] = 255; // Color R
                        m_settings[i].Color[5, 1] = 246; // Color G
                        m_settings[i].Color[5, 2] = 0; // Color B

                        m_settings[i].Color[6, 0] = 255; // Color R
                        m_settings[i].Color[6, 1] = 0; // Color G
                        m_settings[i].Color[6, 2] = 13; // Color B
                        break;

                    // CROSS has two fixed colours, (255,0,0) and (255,0,255), and does not depend
                    // on the profile.
                    case (int)iEFFECTS.CROSS:

                        m_settings[i].Color[0, 0] = 255; // Color R
                        m_settings[i].Color[0, 1] = 0; // Color G
                        m_settings[i].Color[0, 2] = 0; // Color B

                        m_settings[i].Color[1, 0] = 255; // Color R
                        m_settings[i].Color[1, 1] = 0; // Color G
                        m_settings[i].Color[1, 2] = 255; // Color B

                        SettingColorBufferInitalize(i, 2);
                        break;

                    case (int)iEFFECTS.STARRYNIGHT:
                        // STARRYNIGHT puts the same profile colour in both rows: magenta for
                        // profile 1, blue for profile 2, red otherwise.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                        {
                            m_settings[i].Color[0, 0] = 255; // Color R
                            m_settings[i].Color[0, 1] = 0; // Color G
                            m_settings[i].Color[0, 2] = 255; // Color B

                            m_settings[i].Color[1, 0] = 255; // Color R
                            m_settings[i].Color[1, 1] = 0; // Color G
                            m_settings[i].Color[1, 2] = 255; // Color B
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                        {
                            m_settings[i].Color[0, 0] = 0; // Color R
                            m_settings[i].Color[0, 1] = 0; // Color G
                            m_settings[i].Color[0, 2] = 255; // Color B

                            m_settings[i].Color[1, 0] = 0; // Color R
                            m_settings[i].Color[1, 1] = 0; // Color G
                            m_settings[i].Color[1, 2] = 255; // Color B
                        }
                        else
                        {
                            m_settings[i].Color[0, 0] = 255; // Color R
                            m_settings[i].Color[0, 1] = 0; // Color G
                            m_settings[i].Color[0, 2] = 0; // Color B

                            m_settings[i].Color[1, 0] = 255; // Color R
                            m_settings[i].Color[1, 1] = 0; // Color G
                            m_settings[i].Color[1, 2] = 0; // Color B
                        }

                        // Clears rows 2 to 6 after the two colours set above.
                        SettingColorBufferInitalize(i, 2);

                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Sets rows start through 6 of one effect's Color to black. For example, start = 2 clears
        /// five rows (2 to 6), and start 7 or more clears nothing. It assumes Color has at least
        /// seven rows and that idx is already in m_settings.
        /// </summary>
        private void SettingColorBufferInitalize(int idx, int start)
        {
            // The upper bound 7 matches the seven colour rows that WAVE fills.
            for (int j = start; j < 7; j++)
            {
                m_settings[idx].Color[j, 0] = 0; // Color R
                m_settings[idx].Color[j, 1] = 0; // Color G
                m_settings[idx].Color[j, 2] = 0; // Color B
            }
        }

        #endregion

        /// <summary>
        /// Labels each colour channel control with its letter. Only Static also gets H, S and L.
        /// Color Cycle and Wave Plane have no channel controls here.
        /// </summary>
        private void MakeListView()
        {
            //static
            ucColorR_Static.setColorName("R");      // R
            ucColorG_Static.setColorName("G");      // G
            ucColorB_Static.setColorName("B");      // B
            ucColorH_Static.setColorName("H");      // H
            ucColorS_Static.setColorName("S");      // S
            ucColorL_Static.setColorName("L");      // L
            //breathing
            ucColorR_Breathing.setColorName("R");      // R
            ucColorG_Breathing.setColorName("G");      // G
            ucColorB_Breathing.setColorName("B");      // B
            //wave
            ucColorR_Wave.setColorName("R");      // R
            ucColorG_Wave.setColorName("G");      // G
            ucColorB_Wave.setColorName("B");      // B
            //comet
            ucColorR_Comet.setColorName("R");      // R
            ucColorG_Comet.setColorName("G");      // G
            ucColorB_Comet.setColorName("B");      // B
            //glowing yoyo
            ucColorR_GlowingYoyo.setColorName("R");      // R
            ucColorG_GlowingYoyo.setColorName("G");      // G
            ucColorB_GlowingYoyo.setColorName("B");      // B
            //Cross
            ucColorR_Cross.setColorName("R");      // R
            ucColorG_Cross.setColorName("G");      // G
            ucColorB_Cross.setColorName("B");      // B
            //StarryNight
            ucColorR_StarryNight.setColorName("R");      // R
            ucColorG_StarryNight.setColorName("G");      // G
            ucColorB_StarryNight.setColorName("B");      // B
        }

        /// <summary>
        /// Sets the wave pattern combo box's black border and prepares its items.
        /// </summary>
        private void MakeColorPattern_Wave()
        {
            cbColorPattern_Wave.BorderBrush = new SolidColorBrush(Colors.Black);                                //combobox border color :: black

            // ApplyTemplate builds each item's template visual tree now rather than when the
            // drop-down first opens, so its templated parts exist before code reaches them.
            cbColorPattern00_Wave.ApplyTemplate();
            cbColorPattern01_Wave.ApplyTemplate();
            cbColorPattern02_Wave.ApplyTemplate();
            cbColorPattern03_Wave.ApplyTemplate();
            cbColorPattern04_Wave.ApplyTemplate();
            cbColorPattern05_Wave.ApplyTemplate();
            // Creates all six pattern brushes with no gradient stops.
            for (int i = 0; i < linearBrush.Length; i++)
            {
                linearBrush[i] = new LinearGradientBrush();
            }
        }
        /// <summary>
        /// Effect 별로 ComboBoxItem을 만들거나 언어에 맞게 갱신한다.
        /// </summary>
        public void CreateEffectList()
        {
            try
            {
                // The first call (from the constructor) adds one item per Define.EFFECTS entry, in
                // that order, which is what lets iEFFECTS values index cbEffect. Later calls, from
                // LoadMultiLanguages, only replace each item's Content, so the selection is kept.
                if (cbEffect.Items.Count <= 0)
                {
                    for (int i = 0; i < Define.EFFECTS.Length; i++)
                    {
                        cbEffect.Items.Add(new ComboBoxItem()
                        {
                            Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, Define.EFFECTS[i])
                        });
                    }
                    // combobox enable false가 적용되지 않아 수동 설정
                    ComboBoxItem cbiBurstMode = cbEffect.Items[(int)iEFFECTS.WAVE_PLANE] as ComboBoxItem;
                    // The items were just added as ComboBoxItem, so the as casts here do not give
                    // null. Both the WAVE_PLANE and COMET items are left enabled.
                    cbiBurstMode.IsEnabled = true;
                    cbiBurstMode = cbEffect.Items[(int)iEFFECTS.COMET] as ComboBoxItem;
                    cbiBurstMode.IsEnabled = true;
                }
                else
                {
                    // Assumes cbEffect already holds at least Define.EFFECTS.Length items. If it
                    // holds fewer, indexing throws and the catch below logs it, leaving the later
                    // items untranslated.
                    for (int i = 0; i < Define.EFFECTS.Length; i++)
                    {
                        ComboBoxItem target = cbEffect.Items[i] as ComboBoxItem;
                        target.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, Define.EFFECTS[i]);
                    }
                }
            }
            catch (Exception e)
            {
                // Logged and swallowed. If the add branch fails partway, the combo box is left
                // with only some items.
                OutputDebugString("[ELVAVEL TELVOTIA][Lighting][CreateEffectList] Exception: " + e.Message.ToString());
            }
        }
        /// <summary>
        /// Check & setup multi language data
        /// </summary>
        public void LoadMultiLanguages()
        {
            /* Static */
            TbBrightness_Static.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
            // Every text is looked up by its English key for MainPage.m_iLanguageCode. Calling
            // this again after a language change refreshes every label.
            TbColorLevel_Static.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
            LblHue_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Hue : ");
            LblColorR_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "R: ");
            LblColorG_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "G: ");
            LblColorB_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "B: ");
            LblSaturation_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
            LblBrightness_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
            
            /* Breathing */
            TbBrightness_Breathing.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
            // Breathing labels its speed as DURATION with Long and Short, unlike the Slow and Fast
            // used by most effects. Starry Night does the same below.
            TbSpeed_Breathing.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DURATION");
            RBtnSpeedSlow_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Long"); 
            RBtnSpeedMedium_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
            RBtnSpeedFast_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Short");
            TbColorLevel_Breathing.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
            RBtnSingle_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Single"); 
            RBtnDouble_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Double");
            RBtnRandom_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Random"); 
            LblHue_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Hue : ");
            LblColorR_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "R: ");
            LblColorG_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "G: ");
            LblColorB_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "B: ");
            LblSaturation_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
            LblBrightness_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
            
            /* Color Cycle */
            TbBrightness_ColorCycle.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
            TbSpeed_ColorCycle.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
            RBtnSpeedSlow_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
            RBtnSpeedMedium_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
            RBtnSpeedFast_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");

            /* Wave */
            TbBrightness_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
            TbSpeed_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
            RBtnSpeedSlow_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
            RBtnSpeedMedium_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
            RBtnSpeedFast_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");
            TbDirection_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DIRECTION");
            TbColorLevel_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
            // The Wave labels use keys without the trailing space ("Hue :", "R:"), so they are
            // different keys from the other effects' labels in the language table.
            LblHue_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Hue :");
            LblColorR_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "R:");
            LblColorG_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "G:");
            LblColorB_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "B:");
            LblSaturation_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
            LblBrightness_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
            
            /* Wave Plane */
            TbDirection_WavePlane.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DIRECTION");
            TbBrightness_WavePlane.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
            TbSpeed_WavePlane.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
            RBtnSpeedSlow_WavePlane.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
            RBtnSpeedMedium_WavePlane.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
            RBtnSpeedFast_WavePlane.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");
            
            /* Comet */
            TbDirection_Comet.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DIRECTION");
            TbBrightness_Comet.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
            TbSpeed_Comet.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
            RBtnSpeedSlow_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
            RBtnSpeedMedium_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
            RBtnSpeedFast_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");
            TbColorLevel_Comet.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
            LblHue_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Hue : ");
            LblColorR_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "R: ");
            LblColorG_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "G: ");
            LblColorB_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "B: ");
            LblSaturation_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
            LblBrightness_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
            
            /* Glowing Yoyo */
            TbDirection_GlowingYoyo.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DIRECTION");
            TbBrightness_GlowingYoyo.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
            TbSpeed_GlowingYoyo.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
            RBtnSpeedSlow_GlowingYoyo.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
            RBtnSpeedMedium_GlowingYoyo.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
            RBtnSpeedFast_GlowingYoyo.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");
            
            /* Cross */
            TbBrightness_Cross.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
            TbSpeed_Cross.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
            RBtnSpeedSlow_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
            RBtnSpeedMedium_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
            RBtnSpeedFast_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");
            TbColorLevel_Cross.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
            LblHue_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Hue : ");
            LblColorR_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "R: ");
            LblColorG_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "G: ");
            LblColorB_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "B: ");
            LblSaturation_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
            LblBrightness_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
            
            /* Starry Night */
            TbBrightness_StarryNight.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
            TbSpeed_StarryNight.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DURATION");
            RBtnSpeedSlow_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Long");
            RBtnSpeedMedium_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
            RBtnSpeedFast_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Short");
            TbColorLevel_StarryNight.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
            LblHue_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Hue : ");
            LblColorR_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "R: ");
            LblColorG_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "G: ");
            LblColorB_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "B: ");
            LblSaturation_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
            LblBrightness_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
            // Starry Night alone has separate SKY and STARS option groups, with Single/Off and
            // Single/Random radios.
            TbSky_StarryNight.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SKY");
            TbStars_StarryNight.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "STARS");
            Rbtn_Sky_Single_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Single");
            Rbtn_Sky_Off_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Off");
            Rbtn_Stars_Single_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Single");
            Rbtn_Stars_Random_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Random");

            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SAVE");
            // Runs last. The items already exist by now, so this takes CreateEffectList's rename
            // branch.
            CreateEffectList();
        }

        /// <summary>
        /// Runs on every IsVisible change. Showing the panel reloads state, and hiding it drops any
        /// pending Default.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue  ) // IsVisible = True
                {
                    m_Lighting_Show = true;
                    // The speed values are loaded through MainPage before LoadEffectSettings runs.
                    MainPage.getInstance().LoadSpeedFromIni();
                    LoadEffectSettings();

                    // Redraws the gradient for effect indices 0 to 8, the nine effects that have
                    // settings entries. LIQUID is left out.
                    for (int i = 0; i < 9; i++)
                    {
                        GradientSliderALL(i);
                    }

                    // Save is disabled last, after loading, so the newly shown panel starts with
                    // nothing to save.
                    BtnSave.IsEnabled = false;
                }
                else
                {
                    m_Lighting_Show = false;
                    // Because this flag is cleared, a Default press that was not followed by Save
                    // before the panel was hidden will not make a later Save write defaults.
                    m_bDefaultClick = false;            // 기본 버튼을 아쉽게 누르고 말았던 흔적.
                }
                
            }
            catch (Exception ex)
            {
                // The exception is only logged. If loading fails, Save keeps its previous enabled
                // state.
                OutputDebugString("[ELVAVEL TELVOTIA][Lighting_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Button Click (Default, Save)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, EventArgs e)
        {
            // One handler serves both Default and Save and tells them apart by comparing the
            // sender with each button.
            try
            {
                if (sender == BtnDefault)
                {
                    lock (new object())
                    {
                        // The flag is set only after LoadDefault succeeds. If LoadDefault throws,
                        // the catch runs, the flag stays false and Save is not enabled.
                        LoadDefault();
                        m_bDefaultClick = true;     // 기본 버튼을 아쉽게 누르고 말았던 흔적.
                    }

                    // This enables Save, and only Save can turn the pending defaults into a device
                    // write.
                    BtnSave.IsEnabled = true;       // Default 버튼이 눌렸으니 Save 버튼을 활성화 한다.
                }
                else if(sender == BtnSave)
                {
                    lock (new object())
                    {
                        // After Default, Save runs SetEffctDefault and then SetEffect, in that
                        // order. Clearing the flag means a later Save runs only SetEffect.
                        if(m_bDefaultClick)         // Default 버튼을 누르고 돌아오는 Save 버튼인 경우.
                        {
                            SetEffctDefault();
                            m_bDefaultClick = false;
                        }
                            
                        SetEffect();
                    }
                    
                    // Save stays disabled until Default, a new effect or a wave pattern change
                    // enables it again.
                    BtnSave.IsEnabled = false;
                }

            }
            catch (Exception ex)
            {
                // Logged and swallowed. If SetEffect throws, Save stays enabled, so the user can
                // try again.
                OutputDebugString("[ELVAVEL TELVOTIA][Lighting][Button_Click] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// comboBox cbEffect SelectionChanged && cbColorPattern_Wave SelectionChanged Events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // One handler serves two combo boxes. The cbEffect branch returns early and skips
            // GradientSlider. The pattern branch, and any other sender, fall through to
            // GradientSlider at the end.
            if (sender == cbEffect)
            {
                // All nine canvases are hidden first, so at most one is shown afterwards. No
                // selection (-1) or LIQUID leaves all of them hidden.
                CvStatic.Visibility = Visibility.Hidden;
                CvBreathing.Visibility = Visibility.Hidden;
                CvColorCycle.Visibility = Visibility.Hidden;
                CvWave.Visibility = Visibility.Hidden;
                CvWavePlane.Visibility = Visibility.Hidden;
                CvComet.Visibility = Visibility.Hidden;
                CvGlowingYoyo.Visibility = Visibility.Hidden;
                CvCross.Visibility = Visibility.Hidden;
                CvStarryNight.Visibility = Visibility.Hidden;
                // Any change of effect, including one made from code, enables Save.
                BtnSave.IsEnabled = true;

                switch (cbEffect.SelectedIndex)
                {
                    default:
                        break;
                    case (int)iEFFECTS.STATIC:
                        CvStatic.Visibility = Visibility.Visible;
                        break;
                    case (int)iEFFECTS.BREATHING:
                        CvBreathing.Visibility = Visibility.Visible;
                        break;
                    case (int)iEFFECTS.COLOR_CYCLE:
                        CvColorCycle.Visibility = Visibility.Visible;
                        break;
                    case (int)iEFFECTS.WAVE:
                        CvWave.Visibility = Visibility.Visible;
                        break;
                    case (int)iEFFECTS.WAVE_PLANE:
                        CvWavePlane.Visibility = Visibility.Visible;
                        break;
                    case (int)iEFFECTS.COMET:
                        CvComet.Visibility = Visibility.Visible;
                        break;
                    case (int)iEFFECTS.GLOWING_YOYO:
                        CvGlowingYoyo.Visibility = Visibility.Visible;
                        break;
                    case (int)iEFFECTS.CROSS:
                        CvCross.Visibility = Visibility.Visible;
                        break;
                    case (int)iEFFECTS.STARRYNIGHT:
                        CvStarryNight.Visibility = Visibility.Visible;
                        break;
                    case (int)iEFFECTS.LIQUID:
                        // LIQUID has no canvas. It starts MainPage's custom effect, but only while
                        // the panel is visible.
                        if(m_Lighting_Show)
                            MainPage.getInstance().StartCustomEffect();
                        break;
                }
                return;
            }
            else if (sender == cbColorPattern_Wave)
            {
                // Stays null if no pattern item is selected. The image below is then cleared, and
                // iSelectedCombobox keeps its old value.
                ImageSource ImgWaveColorPattern = null;
                BtnSave.IsEnabled = true;
                // Clearing the canvas and the counter lets the new pattern be drawn from an empty
                // state.
                PatternWaveCanvas.Children.Clear();
                count = 0;

                #region Radiobtn
                // Tops the list up to seven radios, one per colour row. A list that already holds
                // more than seven is not shrunk. The radios are made here but not placed into any
                // panel in this code.
                if (rbbtnColorBar.Count != 7)
                {
                    for (int i = rbbtnColorBar.Count; i < 7; i++)
                    {
                        rbbtnColorBar.Add(new RadioButton());
                    }
                }
                // Every new pattern starts editing at colour stop 0, so exactly one radio, the
                // first, is checked.
                iSelectedRadiobtn = 0;
                for (int i = 0; i < 7; i++)
                {
                    rbbtnColorBar[i].IsChecked = false;
                }
                rbbtnColorBar[0].IsChecked = true;          // 처음 시작은 0으로 세팅
                #endregion

                #region Wave Custom Pattern Select
                // A siteoforigin pack URI resolves against the folder the app was launched from,
                // so these PNGs must sit on disk there rather than be compiled into the assembly.
                string fullPath = "pack://siteoforigin:,,,/Accessory/ELVAVEL BALTEUS/Resource/ComboBox/point_patten/";
                // Pattern items 0 to 4 load point_patten_1 to point_patten_5, and item 5 loads
                // point_patten_7.
                if (cbColorPattern00_Wave.IsSelected)
                {
                    iSelectedCombobox = 0;
                    ImgWaveColorPattern = new BitmapImage(new Uri(fullPath + "point_patten_1.png"));
                }
                else if (cbColorPattern01_Wave.IsSelected)
                {
                    iSelectedCombobox = 1;
                    ImgWaveColorPattern = new BitmapImage(new Uri(fullPath + "point_patten_2.png"));
                }
                else if (cbColorPattern02_Wave.IsSelected)
                {
                    iSelectedCombobox = 2;
                    ImgWaveColorPattern = new BitmapImage(new Uri(fullPath + "point_patten_3.png"));
                    ImgWaveComboboxitem.Source = ImgWaveColorPattern;
                }
                else if (cbColorPattern03_Wave.IsSelected)
                {
                    iSelectedCombobox = 3;
                    ImgWaveColorPattern = new BitmapImage(new Uri(fullPath + "point_patten_4.png"));
                }
                else if (cbColorPattern04_Wave.IsSelected)
                {
                    iSelectedCombobox = 4;
                    ImgWaveColorPattern = new BitmapImage(new Uri(fullPath + "point_patten_5.png"));
                }
                else if (cbColorPattern05_Wave.IsSelected)
                {
                    iSelectedCombobox = 5;
                    ImgWaveColorPattern = new BitmapImage(new Uri(fullPath + "point_patten_7.png"));
                }
                ImgWaveComboboxitem.Source = ImgWaveColorPattern;
                #endregion

                // Passes the selected pattern index and the current Wave R, G and B values,
                // converted to bytes, to ColorPatternSlide, then runs LineBrushSlider. This
                // handler has no try block, so a failure here reaches the WPF dispatcher.
                ColorPatternSlide(iSelectedCombobox, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()));
                LineBrushSlider();
            }

            // Reached from the wave pattern branch (and any other sender), but never from
            // cbEffect, which returned above.
            GradientSlider();
        }

    }
}
