/*
 * Dispatches a numeric choice on the Lighting control: 0 calls LoadProfile, while 1 and 2 both set
 * m_bLoadProfile, select effect index 10 and run Customize_init on the shared Customize_Effect
 * instance.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALDENIX
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        public void Choice(int choose) {
            switch (choose) {
                case 0:
                    LoadProfile();
                    break;
                case 1:
                    m_bLoadProfile = true;
                    cbEffect.SelectedIndex = 10;
                    Customize_Effect.getInstance().Customize_init();
                    break;
                case 2:
                    m_bLoadProfile = true;
                    cbEffect.SelectedIndex = 10;
                    Customize_Effect.getInstance().Customize_init();
                    break;
                // Any other value, negative included, changes nothing.
                default:
                    break;
            }
        }
    }
}
