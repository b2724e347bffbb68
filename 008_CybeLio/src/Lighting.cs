/*
 * Handles a numeric choice: 0 loads the profile, while 1 and 2 set m_bLoadProfile and re-run
 * Customize_init on the Customize_Effect instance, with 1 also selecting CUSTOM_EFFECT.
 */
using System.Windows;
using System.Windows.Controls;

namespace CybeLio
{
    public partial class Lighting : UserControl
    {
        public void Choice(int choose)
        {
            // Any value other than 0, 1 or 2 matches no branch and changes nothing.
            if (choose == 0)
            {
                LoadProfile();
            }
            else if (choose == 1)
            {
                m_bLoadProfile = true;
                cbEffect.SelectedIndex = CUSTOM_EFFECT;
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
