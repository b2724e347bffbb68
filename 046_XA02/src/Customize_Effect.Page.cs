using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace XA02
{
    /// <summary>
    /// The effect numbers of the keyboard (byteSelectedEffect, as SetEffectGroupParameters and LoadSettings use them).
    /// </summary>
    public static class MainWindow
    {
        public enum LightEffect { eStatic, eBreathing, eColorCycle, eReactive, eWave, eRipple, eStarryNight, eQuicksand, eCurrent, eRainDrop }
    }

    /// <summary>
    /// The rest of the custom-effect editor, written from what its pieces use: the effects added to lvEffect (each with
    /// its settings, its colours and the keys checked for it), the panel of the selected effect kept in its settings as
    /// the user sets it, and Save, which builds each effect's group parameters and writes them to the keyboard.
    /// </summary>
    public partial class Customize_Effect
    {
        public const int COL = 16;
        public const int ROW = 8;
        private const int EFFECT_SIZE = 104;
        private const int Brightness_25 = 25;
        private const int Brightness_50 = 50;
        private const int Brightness_75 = 75;
        private const int Brightness_100 = 100;
        private const int CUSTOM_EFFECT = 9;   // Lighting's entry for the custom effect
        // The effects by number, as MultiLang and SetEffectGroupParameters name them, and their panels.
        private static readonly string[] EFFECT = { "Static", "Breathing", "Color Cycle", "Reactive", "Wave", "Ripple", "Starry Night", "Quicksand", "Current", "Rain Drop" };
        private static readonly string[] PANEL = { "Static", "Breathing", "ColorCycle", "Reactive", "Wave", "Ripple", "StarryNight", "Quicksand", "Current", "RainDrop" };

        class Setting
        {
            public int iSpeed = 1;
            public byte byteDirection = 0xff;
            public byte byteWidth = 0xff;
            public byte byteBrightness = 100;
            public int iType2_ColorOrRandom = 0;
            public int iPattern = 0;   // the colour pattern chosen for Wave and Ripple
            public int[] iColor = { 255, 0, 0 };
            public int[] BreathingColor_Single = { 0x00, 0x00, 0xff };
            public int[] BreathingColor_Double01 = { 0xff, 0x00, 0x00 };
            public int[] BreathingColor_Double02 = { 0xff, 0x00, 0xff };
            public int[] ReactiveColor_Single = { 0x00, 0x00, 0xff };
            public int[] ReactiveColor_Double01 = { 0xff, 0x00, 0x00 };
            public int[] ReactiveColor_Double02 = { 0xff, 0x00, 0xff };
            public int[] StarryNight_Sky = { 0xf4, 0x00, 0xc0 };
            public int[] StarryNight_Stars_Single = { 0xff, 0x00, 0x00 };
            public int[] StarryNight_Stars_Double01 = { 0xff, 0x00, 0x00 };
            public int[] StarryNight_Stars_Double02 = { 0xff, 0x00, 0xff };
            public int[] iQuicksandColor01 = { 0xff, 0x00, 0x10 };
            public int[] iQuicksandColor02 = { 0xE8, 0x00, 0xFF };
            public int[] iQuicksandColor03 = { 0x00, 0x02, 0xFF };
            public int[] iQuicksandColor04 = { 0x00, 0xff, 0xF9 };
            public int[] iQuicksandColor05 = { 0x00, 0xff, 0x08 };
            public int[] iQuicksandColor06 = { 0xE9, 0xff, 0x00 };
            public int[] Current_Sky = { 0xf4, 0x00, 0xc0 };
            public int[] Current_Stars_Single = { 0xff, 0x00, 0x00 };
            public int[] Current_Stars_Double01 = { 0xff, 0x00, 0x00 };
            public int[] Current_Stars_Double02 = { 0xff, 0x00, 0xff };
            public int[] RainDrop_Sky = { 0xf4, 0x00, 0xc0 };
            public int[] RainDrop_Stars_Single = { 0xff, 0x00, 0x00 };
            public int[] RainDrop_Stars_Double01 = { 0xff, 0x00, 0x00 };
            public int[] RainDrop_Stars_Double02 = { 0xff, 0x00, 0xff };
            public double[] SeparateLocation = new double[7];
            public double[,] SeparateColor = new double[7, 3];
            public double[] SeparateLocation_Ripple = new double[7];
            public double[,] SeparateColor_Ripple = new double[7, 3];
        }

        class BribetorKBKeyCheck
        {
            public int[] iEffect = new int[EFFECT_SIZE];
        }

        private static Customize_Effect m_instance = null;
        private bool m_bLoadProfile = false;
        private bool m_bShowing = false;   // the panel, colours or keys are being set from the settings: no write-back
        private ProtocolInfo m_protocolInfo = new ProtocolInfo();
        private IxdaDex.MultiStatic m_multiColor = new IxdaDex.MultiStatic();
        private List<Setting> m_settings = new List<Setting>();
        private List<NumericUpDown> m_colorR = new List<NumericUpDown>();
        private List<NumericUpDown> m_colorG = new List<NumericUpDown>();
        private List<NumericUpDown> m_colorB = new List<NumericUpDown>();
        private int[] m_iEffectId = new int[EFFECT_SIZE];
        private bool[,,] m_bCheckedKey = new bool[EFFECT_SIZE, COL, ROW];
        private byte[,] m_byteSelectEffectArray = new byte[COL, ROW];
        private BribetorKBKeyCheck[,] CheckArrary = new BribetorKBKeyCheck[COL, ROW];
        private int iKeyCheckCount = 0;
        private int[,] iCEColorLevel1 = new int[EFFECT_SIZE, 3];
        private int[,] iCEColorLevel2 = new int[EFFECT_SIZE, 3];
        private int[,] iCEBackgroundColor = new int[EFFECT_SIZE, 3];
        private LinearGradientBrush[] linearBrush_Ripple = new LinearGradientBrush[5];
        private Rectangle rect = new Rectangle();

        public static Customize_Effect getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize_Effect();
            return m_instance;
        }

        public Customize_Effect()
        {
            m_instance = this;
            InitializeComponent();
            ckKey = new CheckBox[COL, ROW];
            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                    CheckArrary[i, j] = new BribetorKBKeyCheck();
            m_protocolInfo.groupMap.effectModeData = new EffectModeData[EFFECT_SIZE];
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                m_protocolInfo.groupMap.effectModeData[i] = new EffectModeData();
                m_iEffectId[i] = -1;
            }

            MakeColorPattern_Ripple();
            ComboBoxItem[] waveItems = cbColorPattern_Wave.Items.OfType<ComboBoxItem>().ToArray();
            ComboBoxItem[] rippleItems = cbColorPattern_Ripple.Items.OfType<ComboBoxItem>().ToArray();
            for (int i = 0; i < linearBrush_Ripple.Length; i++)
                waveItems[i].Background = rippleItems[i].Background = linearBrush_Ripple[i];
            MakeKey();
            foreach (string strEffect in EFFECT)
                cbAddEffect.Items.Add(strEffect);
            cbAddEffect.SelectedIndex = 0;
            foreach (NumericUpDown color in new[] { ucColorR, ucColorG, ucColorB })
                color.TbColor.TextChanged += (sender, e) => SaveColor();
        }

        // Entering the editor: the key boxes placed for the keyboard's layout (104 or 105 keys, with the number pad).
        public void Customize_init()
        {
            foreach (CheckBox key in ckKey)
                key.Visibility = Visibility.Hidden;
            if (Interface.getInstance().getCybeLioLayout()[0] == (byte)ProtocolInfo.MainReport.ID_RGB_H)
            {
                SetKeyCoordinates_Row1_105(); SetKeyCoordinates_Row2_105(); SetKeyCoordinates_Row3_105();
                SetKeyCoordinates_Row4_105(); SetKeyCoordinates_Row5_105(); SetKeyCoordinates_Row6_105();
                ShowKeyPad_105();
            }
            else
            {
                SetKeyCoordinates_Row1(); SetKeyCoordinates_Row2(); SetKeyCoordinates_Row3();
                SetKeyCoordinates_Row4(); SetKeyCoordinates_Row5(); SetKeyCoordinates_Row6();
                ShowKeyPad();
            }
        }

        private string EffectName(int iEffectId)
        {
            return MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, EFFECT[iEffectId]);
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            int iSelected = lvEffect.SelectedIndex;
            if (sender == btnAdd && lvEffect.Items.Count < EFFECT_SIZE)
            {
                int i = lvEffect.Items.Count;
                m_iEffectId[i] = cbAddEffect.SelectedIndex;
                m_settings.Add(new Setting());
                m_colorR.Add(ucColorR);
                m_colorG.Add(ucColorG);
                m_colorB.Add(ucColorB);
                lvEffect.Items.Add(EffectName(m_iEffectId[i]));
                lvEffect.SelectedIndex = i;
                SaveSettings();   // the panel's present choices are the new effect's
            }
            else if (sender == btnDelete && iSelected >= 0)
            {
                for (int i = iSelected; i < lvEffect.Items.Count; i++)
                {
                    m_iEffectId[i] = i + 1 < EFFECT_SIZE ? m_iEffectId[i + 1] : -1;
                    for (int k = 0; k < 3; k++)
                    {
                        iCEColorLevel1[i, k] = i + 1 < EFFECT_SIZE ? iCEColorLevel1[i + 1, k] : 0;
                        iCEColorLevel2[i, k] = i + 1 < EFFECT_SIZE ? iCEColorLevel2[i + 1, k] : 0;
                        iCEBackgroundColor[i, k] = i + 1 < EFFECT_SIZE ? iCEBackgroundColor[i + 1, k] : 0;
                    }
                    for (int m = 0; m < COL; m++)
                        for (int n = 0; n < ROW; n++)
                            m_bCheckedKey[i, m, n] = i + 1 < EFFECT_SIZE && m_bCheckedKey[i + 1, m, n];
                }
                m_settings.RemoveAt(iSelected);
                m_colorR.RemoveAt(iSelected);
                m_colorG.RemoveAt(iSelected);
                m_colorB.RemoveAt(iSelected);
                m_bShowing = true;
                lvEffect.Items.RemoveAt(iSelected);
                m_bShowing = false;
                lvEffect.SelectedIndex = Math.Min(iSelected, lvEffect.Items.Count - 1);
                UpdateKeys();
            }
            else if (sender == btnSave && lvEffect.Items.Count > 0)
            {
                bool bStatic = false;
                // Entries left without a mode (no effect, or static: its keys go in the multi-static record) are not sent.
                for (int i = 0; i < EFFECT_SIZE; i++)
                    m_protocolInfo.groupMap.effectModeData[i] = new EffectModeData { byteSelectedEffect = 0 };
                for (int i = 0; i < lvEffect.Items.Count; i++)
                {
                    lvEffect.SelectedIndex = i;
                    m_protocolInfo = SetEffectGroupParameters();
                    bStatic |= m_iEffectId[i] == (int)MainWindow.LightEffect.eStatic;
                }
                lvEffect.SelectedIndex = iSelected;
                IniHelper.getInstance().setProfile("Lighting", "Effect", CUSTOM_EFFECT.ToString());
                ProtocolInfo info = m_protocolInfo;
                new Thread(() =>
                {
                    if (bStatic)
                        Interface.getInstance().setMultiStatic(info);
                    Interface.getInstance().setEffectGroup(info);
                }).Start();
            }
            else if (sender == btnBack)
                MainPage.getInstance().ShowCustomEffect(false);
        }

        private void lvEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_bShowing || lvEffect.SelectedIndex < 0)
                return;
            int iEffectId = m_iEffectId[lvEffect.SelectedIndex];
            m_bShowing = true;
            ShowEffect(iEffectId);
            ShowPattern(cbColorPattern_Wave, PatternWaveCanvas);
            ShowPattern(cbColorPattern_Ripple, PatternRippleCanvas);
            LoadSettings(iEffectId);
            m_bShowing = false;
            ShowColor();
            UpdateKeys();
        }

        // The selected effect's keys checked; keys of the other effects checked and locked.
        private void UpdateKeys()
        {
            m_bShowing = true;
            int iSelected = lvEffect.SelectedIndex;
            for (int m = 0; m < COL; m++)
                for (int n = 0; n < ROW; n++)
                {
                    int iOwner = -1;
                    for (int i = 0; i < lvEffect.Items.Count; i++)
                        if (m_bCheckedKey[i, m, n])
                            iOwner = i;
                    bool bOther = iOwner >= 0 && iOwner != iSelected;
                    ckKey[m, n].IsEnabled = !bOther && iSelected >= 0;
                    ckKey[m, n].IsChecked = iOwner >= 0 && (bOther || iOwner == iSelected);
                    m_byteSelectEffectArray[m, n] = iOwner >= 0 ? (byte)m_iEffectId[iOwner] : (byte)0xfe;
                }
            m_bShowing = false;
        }

        private void OnCheck(object sender, RoutedEventArgs e)
        {
            if (m_bShowing || lvEffect.SelectedIndex < 0)
                return;
            SetEffectArray();
            GetMultiStaticParameters();
        }

        private RadioButton Radio(string strName)
        {
            return FindName(strName) as RadioButton;
        }

        private bool IsChecked(string strName)
        {
            RadioButton radio = Radio(strName);
            return radio != null && radio.IsChecked == true;
        }

        // The value of the checked radio button among strFormat's names (strFormat with {0} = each of names).
        private int CheckedValue(string strFormat, string[] names, int[] values, int iDefault)
        {
            for (int i = 0; i < names.Length; i++)
                if (IsChecked(string.Format(strFormat, names[i])))
                    return values[i];
            return iDefault;
        }

        private static readonly string[] SPEED_3 = { "Slow", "Medium", "Fast" }, DURATION_3 = { "Short", "Medium", "Long" };
        private static readonly string[] DIRECTION = { "Left", "Dr", "Down", "Dl", "Right", "Ul", "Up", "Ur", "Split" };
        // Speeds as LoadSettings shows them, by effect number (radio order: Slow/Short, Medium, Fast/Long).
        private static readonly int[][] SPEED = { null, new[] { 4, 12, 20 }, new[] { 56, 25, 9 }, new[] { 26, 38, 50 }, new[] { 112, 72, 32 },
            new[] { 66, 56, 38 }, new[] { 6, 10, 14 }, new[] { 14, 12, 6 }, new[] { 5, 9, 15 }, new[] { 14, 20, 24 } };

        // The panel's radio buttons into the selected effect's settings (what LoadSettings shows back).
        private void SaveSettings()
        {
            int iSelected = lvEffect.SelectedIndex;
            if (iSelected < 0)
                return;
            Setting s = m_settings[iSelected];
            int iEffectId = m_iEffectId[iSelected];
            string strPanel = PANEL[iEffectId];
            s.byteBrightness = (byte)CheckedValue("RBtn" + strPanel + "Brightness_{0}", new[] { "0", "25", "50", "75", "100" },
                new[] { 0, Brightness_25, Brightness_50, Brightness_75, Brightness_100 }, s.byteBrightness);
            if (iEffectId == (int)MainWindow.LightEffect.eColorCycle)
                s.iSpeed = CheckedValue("rbSpeed_{0}_ColorCycle", new[] { "Slow", "Normal", "Fast" }, SPEED[iEffectId], s.iSpeed);
            else if (SPEED[iEffectId] != null)
                s.iSpeed = Math.Max(CheckedValue("RbtnSpeed{0}_" + strPanel, SPEED_3, SPEED[iEffectId], 0),
                                    CheckedValue("RbtnSpeed{0}_DURATION_" + strPanel, DURATION_3, SPEED[iEffectId], 0));
            s.byteWidth = (byte)CheckedValue("RbtnWidth{0}_" + strPanel, new[] { "Narrow", "Medium", "Width" }, new[] { 0, 1, 2 }, s.byteWidth);
            s.byteDirection = (byte)CheckedValue("RbtnDiraction{0}_" + strPanel, DIRECTION, Enumerable.Range(0, 9).ToArray(), s.byteDirection);
            if (iEffectId == (int)MainWindow.LightEffect.eQuicksand)
                s.iType2_ColorOrRandom = IsChecked("RbtnRandom_Quicksand") ? 1 : 0;
        }

        // The colour array the panel's colour choice names in the selected effect's settings, and the row of the
        // level arrays LoadSettings shows it from.
        private int[] ColorTarget(out int[,] iLevel)
        {
            Setting s = m_settings[lvEffect.SelectedIndex];
            iLevel = null;
            switch ((MainWindow.LightEffect)m_iEffectId[lvEffect.SelectedIndex])
            {
                case MainWindow.LightEffect.eBreathing:
                case MainWindow.LightEffect.eReactive:
                    bool bBreathing = m_iEffectId[lvEffect.SelectedIndex] == (int)MainWindow.LightEffect.eBreathing;
                    string strPanel = bBreathing ? "Breathing" : "Reactive";
                    iLevel = IsChecked("RbtnDouble_" + strPanel) && IsChecked("RbtnDoubleColor02_" + strPanel) ? iCEColorLevel2 : iCEColorLevel1;
                    if (!IsChecked("RbtnDouble_" + strPanel))
                        return bBreathing ? s.BreathingColor_Single : s.ReactiveColor_Single;
                    if (iLevel == iCEColorLevel2)
                        return bBreathing ? s.BreathingColor_Double02 : s.ReactiveColor_Double02;
                    return bBreathing ? s.BreathingColor_Double01 : s.ReactiveColor_Double01;
                case MainWindow.LightEffect.eStarryNight:
                    return StarsTarget("StarryNight", s.StarryNight_Sky, s.StarryNight_Stars_Single, s.StarryNight_Stars_Double01, s.StarryNight_Stars_Double02, out iLevel);
                case MainWindow.LightEffect.eCurrent:
                    return StarsTarget("Current", s.Current_Sky, s.Current_Stars_Single, s.Current_Stars_Double01, s.Current_Stars_Double02, out iLevel);
                case MainWindow.LightEffect.eRainDrop:
                    return StarsTarget("RainDrop", s.RainDrop_Sky, s.RainDrop_Stars_Single, s.RainDrop_Stars_Double01, s.RainDrop_Stars_Double02, out iLevel);
                case MainWindow.LightEffect.eQuicksand:
                    int[][] rows = { s.iQuicksandColor01, s.iQuicksandColor02, s.iQuicksandColor03, s.iQuicksandColor04, s.iQuicksandColor05, s.iQuicksandColor06 };
                    for (int i = 0; i < rows.Length; i++)
                        if (IsChecked("RbtnQuicksand_Color" + (i + 1)))
                            return rows[i];
                    return rows[0];
                default:
                    return s.iColor;
            }
        }

        private int[] StarsTarget(string strPanel, int[] sky, int[] single, int[] double01, int[] double02, out int[,] iLevel)
        {
            if (IsChecked("RbtnSingleColor_Stars" + strPanel + "_Sky"))
            {
                iLevel = iCEBackgroundColor;
                return sky;
            }
            bool bDouble = IsChecked("RbtnDouble_Stars" + strPanel);
            iLevel = bDouble && IsChecked("RbtnDoubleColor02_Stars" + strPanel) ? iCEColorLevel2 : iCEColorLevel1;
            return !bDouble ? single : iLevel == iCEColorLevel2 ? double02 : double01;
        }

        // The R/G/B boxes into the colour the panel names.
        private void SaveColor()
        {
            if (m_bShowing || lvEffect.SelectedIndex < 0)
                return;
            int[,] iLevel;
            int[] color = ColorTarget(out iLevel);
            int[] rgb = { ucColorR.getValue(), ucColorG.getValue(), ucColorB.getValue() };
            for (int k = 0; k < 3; k++)
            {
                color[k] = rgb[k];
                if (iLevel != null)
                    iLevel[lvEffect.SelectedIndex, k] = rgb[k];
            }
            if (m_iEffectId[lvEffect.SelectedIndex] == (int)MainWindow.LightEffect.eStatic)
                GetMultiStaticParameters();
        }

        private void ShowColor()
        {
            if (lvEffect.SelectedIndex < 0)
                return;
            int[,] iLevel;
            int[] color = ColorTarget(out iLevel);
            m_bShowing = true;
            ucColorR.setValue(color[0]);
            ucColorG.setValue(color[1]);
            ucColorB.setValue(color[2]);
            m_bShowing = false;
        }

        private void OnSetting(object sender, RoutedEventArgs e)
        {
            if (m_bShowing || lvEffect == null || lvEffect.SelectedIndex < 0)
                return;
            SaveSettings();
            ShowColor();
        }

        private void OnPattern(object sender, SelectionChangedEventArgs e)
        {
            if (m_bShowing || lvEffect.SelectedIndex < 0)
                return;
            m_settings[lvEffect.SelectedIndex].iPattern = ((ComboBox)sender).SelectedIndex;
            ShowPattern((ComboBox)sender, sender == cbColorPattern_Wave ? PatternWaveCanvas : PatternRippleCanvas);
        }

        // The selected effect's pattern: one square per colour of its gradient, at its place on the 140-pixel bar.
        private void ShowPattern(ComboBox cbPattern, Canvas canvas)
        {
            int iPattern = m_settings[lvEffect.SelectedIndex].iPattern;
            cbPattern.SelectedIndex = iPattern;
            canvas.Children.Clear();
            foreach (GradientStop stop in linearBrush_Ripple[iPattern].GradientStops)
            {
                Rectangle square = new Rectangle { Width = 14, Height = 14, Fill = new SolidColorBrush(stop.Color) };
                Canvas.SetLeft(square, stop.Offset * 140);
                canvas.Children.Add(square);
            }
        }

        // The pattern's colours as the effect's separate colours, with the places half-way between them in percent
        // of the bar, the last one 255.
        private void PatternData(Canvas canvas, double[] location, double[,] color)
        {
            List<Rectangle> squares = canvas.Children.OfType<Rectangle>().OrderBy(Canvas.GetLeft).ToList();
            for (int i = 0; i < location.Length; i++)
            {
                Color c = i < squares.Count ? ((SolidColorBrush)squares[i].Fill).Color : Colors.Black;
                color[i, 0] = c.R;
                color[i, 1] = c.G;
                color[i, 2] = c.B;
                location[i] = i < squares.Count - 1
                    ? Math.Round((Canvas.GetLeft(squares[i + 1]) - Canvas.GetLeft(squares[i])) * 0.5 + Canvas.GetLeft(squares[i])) * 100 / 140 : 255;
            }
        }

        void waveColorPatternData()
        {
            if (RbtnSingle_Wave.IsChecked == true)
                PatternData(PatternWaveCanvas, m_settings[lvEffect.SelectedIndex].SeparateLocation, m_settings[lvEffect.SelectedIndex].SeparateColor);
        }

        void RippleColorPatternData()
        {
            if (RbtnSingle_Ripple.IsChecked == true)
                PatternData(PatternRippleCanvas, m_settings[lvEffect.SelectedIndex].SeparateLocation_Ripple, m_settings[lvEffect.SelectedIndex].SeparateColor_Ripple);
        }

        // The static effect's keys: their brightness and colour in the multi-static record.
        private void SetMultiStaticColor()
        {
            for (int e = 0; e < lvEffect.Items.Count; e++)
            {
                if (m_iEffectId[e] != (int)MainWindow.LightEffect.eStatic)
                    continue;
                for (int m = 0; m < COL; m++)
                    for (int n = 0; n < ROW; n++)
                        if (m_bCheckedKey[e, m, n])
                        {
                            m_multiColor.byteLightness[m, n] = m_settings[e].byteBrightness;
                            for (int k = 0; k < 3; k++)
                                m_multiColor.byteColor[m, n, k] = Convert.ToByte(m_settings[e].iColor[k]);
                        }
            }
        }
    }
}
