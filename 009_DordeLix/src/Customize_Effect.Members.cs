using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DordeLix
{
    // The rest of the custom-effect page that its piece (Customize_Effect.cs) uses: its instance, the checkboxes of
    // the 16 x 8 key matrix, the state of the effects in lvEffect and the key colours of a Multi Static effect.
    public partial class Customize_Effect : UserControl
    {
        private const int COL = 16;
        private const int ROW = 8;
        private const int EFFECT_SIZE = 104;

        private class Setting
        {
            public int[] iColor = { 255, 0, 0 };
        }

        private class BribetorKBKeyCheck
        {
            public int[] iEffect = new int[104];
        }

        private static Customize_Effect m_instance = null;

        public static Customize_Effect getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize_Effect();
            return m_instance;
        }

        private CheckBox[,] ckKey = new CheckBox[COL, ROW];
        private BribetorKBKeyCheck[,] CheckArrary = new BribetorKBKeyCheck[COL, ROW];
        private int iKeyCheckCount = 0;
        private int[] m_iEffectId = new int[EFFECT_SIZE];
        private bool[,,] m_bCheckedKey = new bool[EFFECT_SIZE, COL, ROW];
        private byte[,] m_byteSelectEffectArray = new byte[COL, ROW];
        private List<Setting> m_settings = new List<Setting>();
        private IxdaDex.MultiStatic m_multiColor = new IxdaDex.MultiStatic();

        public Customize_Effect()
        {
            m_instance = this;
            InitializeComponent();
            for (int x = 0; x < COL; x++)
                for (int y = 0; y < ROW; y++)
                {
                    ckKey[x, y] = new CheckBox { Visibility = Visibility.Hidden };
                    KeyCanvas.Children.Add(ckKey[x, y]);
                    CheckArrary[x, y] = new BribetorKBKeyCheck();
                }
        }

        // Entering the custom effect from the lighting page (Lighting.Choice). Empty, as in the sibling keyboards'
        // custom-effect pages.
        public void Customize_init()
        {
        }
    }
}
