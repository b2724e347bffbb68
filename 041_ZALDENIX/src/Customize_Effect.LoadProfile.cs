using System;
using System.Windows.Controls;

namespace ZALDENIX
{
    public partial class Customize_Effect : UserControl
    {
        // Reads back what btnSave wrote: the groups from the CE ini ("List View"/IndexN = effect code, m_Effect's
        // Reactive 3, Wave 4, Ripple 5, which lvAddEffect lists as rows 5, 3, 4) and, from the custom-effect XML,
        // each key's effect code, group (strGroup_<effect>: its lvEffect row, 1-based for Static only) and colour.
        public void LoadProfile()
        {
            m_customEffectInfo = XmlHelper.getInstance().ReadCustomEffectProfile(MainPage.getInstance().iProfileIndex);
            int iListViewCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            for (int i = lvEffect.Items.Count; i > 0; i--)
                clearLvitems();
            for (int i = 0; i < iListViewCount; i++)
            {
                lvAddEffect.SelectedIndex = -1;
                lvAddEffect.SelectedIndex = CustomEffectLoad.EffectRow(Convert.ToInt32(IniHelper.getInstance().getCEProfile("List View", "Index" + (i + 1).ToString())));
            }
            if (m_customEffectInfo == null || m_customEffectInfo.customEffectSettings == null)
                return;
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    CustomEffectSettings key = m_customEffectInfo.customEffectSettings[8 * i + j];
                    if (key.strIscheck != "1" || ckKey[i, j] == null)
                        continue;
                    int iGroup = CustomEffectLoad.GroupRow(key);
                    if (iGroup < 0 || iGroup >= lvEffect.Items.Count)
                        continue;
                    if (key.strColorLevel1R != null && key.strColorLevel1R != "")
                    {
                        m_settings[iGroup].iColor[0] = Convert.ToInt32(key.strColorLevel1R);
                        m_settings[iGroup].iColor[1] = Convert.ToInt32(key.strColorLevel1G);
                        m_settings[iGroup].iColor[2] = Convert.ToInt32(key.strColorLevel1B);
                    }
                    lvEffect.SelectedIndex = iGroup;
                    ckKey[i, j].IsChecked = true;
                }
            }
            m_bLoadProfile_or_Not = true;
        }
    }

    // LoadProfile's decoding of the saved codes, outside the page (a UserControl) so that it loads without WPF.
    public static class CustomEffectLoad
    {
        // lvAddEffect's row of a saved effect code.
        public static int EffectRow(int iEffect)
        {
            return new[] { 0, 1, 2, 5, 3, 4, 6, 7, 8, 9 }[iEffect];
        }

        // A saved key's lvEffect row: strGroup_<effect> in code order, less 1 for Static; -1 if it has no effect.
        public static int GroupRow(CustomEffectSettings key)
        {
            string[] strGroups = { key.strGroup_Static, key.strGroup_Breath, key.strGroup_Colorcycle, key.strGroup_Reactive, key.strGroup_Wave,
                key.strGroup_Ripple, key.strGroup_Starrynight, key.strGroup_Quicksand, key.strGroup_Current, key.strGroup_RainDrop };
            int iEffect = Convert.ToInt32(key.strEffect);
            if (iEffect < 0 || iEffect >= strGroups.Length)
                return -1;
            return Convert.ToInt32(strGroups[iEffect]) - (iEffect == 0 ? 1 : 0);
        }
    }
}
