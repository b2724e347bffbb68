/*
 * Choice maps an integer to a lighting action: 0 reloads the profile, while 1 and 2 set
 * m_bLoadProfile and initialize the Customize_Effect instance, with 1 also selecting effect 9
 * first. Other values do nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace DordeLix
{
    public partial class Lighting : UserControl
    {
        //他人直接使用此 function 來改變選擇
        public void Choice(int choose)
        {
            //0.沒變動
            if (choose == 0)
            {
                LoadProfile();
            }
            //1.用預設載入「載入燈效」
            else if (choose == 1)
            {
                // The flag is set before the effect selection is changed and before Customize_init
                // runs.
                m_bLoadProfile = true;
                cbEffect.SelectedIndex = 9;
                Customize_Effect.getInstance().Customize_init();
            }
            //2.用特定方式啟用「自訂燈效」
            else if (choose == 2)
            {
                m_bLoadProfile = true;
                Customize_Effect.getInstance().Customize_init();
            }
        }
    }
}
