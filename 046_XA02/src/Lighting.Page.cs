using System;
using System.Windows;
using System.Windows.Controls;

namespace XA02
{
    /// <summary>
    /// The rest of the lighting page: its instance, the profile's lighting ([Lighting] Effect/ColorR/G/B, which
    /// SetSyncEffect writes) shown on load, and the user's choice applied through SetSyncEffect (Apply), or the
    /// custom-effect editor opened. m_bLoadProfile marks a selection made while loading, which is shown but not applied.
    /// </summary>
    public partial class Lighting
    {
        private const int CUSTOM_EFFECT = 9;
        private static Lighting m_instance = null;
        private bool m_bLoadProfile = false;

        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        public Lighting()
        {
            m_instance = this;
            InitializeComponent();
        }

        public void LoadProfile()
        {
            int iEffect, iR, iG, iB;
            int.TryParse(IniHelper.getInstance().getProfile("Lighting", "Effect"), out iEffect);
            int.TryParse(IniHelper.getInstance().getProfile("Lighting", "ColorR"), out iR);
            int.TryParse(IniHelper.getInstance().getProfile("Lighting", "ColorG"), out iG);
            int.TryParse(IniHelper.getInstance().getProfile("Lighting", "ColorB"), out iB);
            if (iEffect == CUSTOM_EFFECT)
            {
                Choice(1);
                return;
            }
            m_bLoadProfile = true;
            cbEffect.SelectedIndex = iEffect;
            m_bLoadProfile = false;
            NumericUpDown[] colors = iEffect == 2 ? new[] { ucColorR_Breathing, ucColorG_Breathing, ucColorB_Breathing }
                                                  : new[] { ucColorR_Static, ucColorG_Static, ucColorB_Static };
            colors[0].bDoNotTriggerTextChange = true;
            colors[0].setValue(iR);
            colors[1].setValue(iG);
            colors[2].setValue(iB);
            colors[0].bDoNotTriggerTextChange = false;
        }

        private void cbEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            panelStatic.Visibility = cbEffect.SelectedIndex == 1 ? Visibility.Visible : Visibility.Collapsed;
            panelBreathing.Visibility = cbEffect.SelectedIndex == 2 ? Visibility.Visible : Visibility.Collapsed;
            if (!m_bLoadProfile && cbEffect.SelectedIndex == CUSTOM_EFFECT)
                btnApply_Click(sender, e);
            m_bLoadProfile = false;
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            int iEffect = cbEffect.SelectedIndex;
            if (iEffect == CUSTOM_EFFECT)
            {
                MainPage.getInstance().ShowCustomEffect(true);
                Choice(2);
            }
            else if (iEffect == 2)
                SetSyncEffect(iEffect, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
            else if (iEffect == 1 || iEffect == 3)
                SetSyncEffect(iEffect, ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
        }
    }
}
