using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace CybeLio
{
    /// <summary>
    /// The custom-effect editor, written from its callers (Lighting.Choice, Receive): a box per key (ckKey[col,row]),
    /// set up for the keyboard's layout on entry (Customize_init), and Save, which gives the ticked keys the chosen
    /// static colour on the keyboard (the multi-static record) and keeps the custom effect as the profile's lighting.
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        public const int COL = 16;
        public const int ROW = 8;
        private const int CUSTOM_EFFECT = 9;   // Lighting's entry for the custom effect
        private const int BRIGHTNESS = 100;    // the editor holds no brightness of its own: full

        public CheckBox[,] ckKey = new CheckBox[COL, ROW];
        private static Customize_Effect m_instance = null;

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
            for (int j = 0; j < ROW; j++)
                for (int i = 0; i < COL; i++)
                {
                    ckKey[i, j] = new CheckBox();
                    gridKeys.Children.Add(ckKey[i, j]);
                }
        }

        // Entering the editor: every key of the matrix named as the keyboard's layout names it, none ticked.
        public void Customize_init()
        {
            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                {
                    ckKey[i, j].Content = Customize.getInstance().ConvertKeyName(i, j);
                    ckKey[i, j].IsEnabled = KeyTable.KEY_CODE[i, j] != 0;
                    ckKey[i, j].IsChecked = false;
                }
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            if (sender == btnSave)
            {
                ProtocolInfo info = new ProtocolInfo();
                for (int i = 0; i < COL; i++)
                    for (int j = 0; j < ROW; j++)
                        if (ckKey[i, j].IsChecked == true)
                        {
                            info.multiColor.byteLightness[i, j] = BRIGHTNESS;
                            info.multiColor.byteColor[i, j, 0] = (byte)ucColorR.getValue();
                            info.multiColor.byteColor[i, j, 1] = (byte)ucColorG.getValue();
                            info.multiColor.byteColor[i, j, 2] = (byte)ucColorB.getValue();
                        }
                IniHelper.getInstance().setProfile("Lighting", "Effect", CUSTOM_EFFECT.ToString());
                new Thread(() =>
                {
                    // the mode 045's editor selects before its per-key colours (effect 0 at full brightness)
                    EffectModeData[] ae = new EffectModeData[5];
                    for (int i = 0; i < ae.Length; i++)
                        ae[i] = new EffectModeData();
                    ae[0].byteSelectedEffect = 0;
                    ae[0].byteLightness = BRIGHTNESS;
                    Interface.getInstance().setEffect(0, ae);
                    Interface.getInstance().setMultiStatic(info);
                }).Start();
            }
            else if (sender == btnBack)
                MainPage.getInstance().ShowCustomEffect(false);
        }
    }
}
