using System;
using System.Windows;
using System.Windows.Controls;

namespace CybeLio
{
    /// <summary>
    /// The rest of the lighting page, written from its callers: its instance, the profile's lighting ([Lighting]
    /// Effect/ColorR/G/B) shown on load, the host's sync effect (SetSyncEffect: 1 Static, 2 Breathing, 3 Color Cycle,
    /// the device's preset effects 0-2) written to the keyboard and the profile, and the user's choice applied the same
    /// way, or the custom-effect editor opened. m_bLoadProfile marks a selection made while loading, which is shown
    /// but not applied.
    /// </summary>
    public partial class Lighting : UserControl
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
            ShowColor(iR, iG, iB);
        }

        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            IniHelper ini = IniHelper.getInstance();
            ini.setProfile("Lighting", "Effect", iEffectIndex.ToString());
            ini.setProfile("Lighting", "ColorR", iColorR.ToString());
            ini.setProfile("Lighting", "ColorG", iColorG.ToString());
            ini.setProfile("Lighting", "ColorB", iColorB.ToString());
            m_bLoadProfile = true;
            cbEffect.SelectedIndex = iEffectIndex;
            m_bLoadProfile = false;
            ShowColor(iColorR, iColorG, iColorB);
            if (iEffectIndex < 1 || iEffectIndex > 3)
                return;

            EffectModeData[] ae = new EffectModeData[5];
            for (int i = 0; i < ae.Length; i++)
                ae[i] = new EffectModeData();
            ae[0].byteSelectedEffect = (byte)(iEffectIndex - 1);
            ae[0].byteColorR = Convert.ToByte(iColorR);
            ae[0].byteColorG = Convert.ToByte(iColorG);
            ae[0].byteColorB = Convert.ToByte(iColorB);
            ae[0].byteLightness = 100;
            ae[0].iSpeed = iEffectIndex == 2 ? 12 : 25;
            Interface.getInstance().setEffect(iEffectIndex - 1, ae);
        }

        private void ShowColor(int iR, int iG, int iB)
        {
            ucColorR.bDoNotTriggerTextChange = true;
            ucColorR.setValue(iR);
            ucColorG.setValue(iG);
            ucColorB.setValue(iB);
            ucColorR.bDoNotTriggerTextChange = false;
        }

        private void cbEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            panelColor.Visibility = cbEffect.SelectedIndex == 1 || cbEffect.SelectedIndex == 2 ? Visibility.Visible : Visibility.Collapsed;
            if (!m_bLoadProfile && cbEffect.SelectedIndex == CUSTOM_EFFECT)
                btnApply_Click(sender, e);
            m_bLoadProfile = false;
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            if (cbEffect.SelectedIndex == CUSTOM_EFFECT)
            {
                MainPage.getInstance().ShowCustomEffect(true);
                Choice(2);
            }
            else
                SetSyncEffect(cbEffect.SelectedIndex, ucColorR.getValue(), ucColorG.getValue(), ucColorB.getValue());
        }
    }
}
