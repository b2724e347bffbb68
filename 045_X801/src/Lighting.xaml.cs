namespace X801
{
    using Enumeration;
    using System.Management;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using X801.Function;

    public partial class Lighting : UserControl, IComponentConnector
    {
        public void Choice(int choose)
        {
            if (choose == 0)
            {
                LoadProfile();

            }
            else if (choose == 1)
            {
                m_bLoadProfile = true;
                cbEffect.SelectedIndex = 9;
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
