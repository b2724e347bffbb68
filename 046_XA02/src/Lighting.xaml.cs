/*
 * Routes a choice code to loading a profile, or to flagging the profile as loaded and
 * reinitialising custom effects.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
namespace XA02
{
    public partial class Lighting : UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Values other than 0, 1 or 2 do nothing.
        /// </summary>
        public void Choice(int choose)
        {
            if (choose == 0)
            {
                LoadProfile();
            }
            else if (choose == 1)
            {
                // The flag is set before SelectedIndex changes, so code reacting to that change
                // already sees it set.
                this.m_bLoadProfile = true;
                this.cbEffect.SelectedIndex = 9;
                Customize_Effect.getInstance().Customize_init();
            }
            else if (choose == 2)
            {
                this.m_bLoadProfile = true;
                Customize_Effect.getInstance().Customize_init();
            }
        }
    }
}
