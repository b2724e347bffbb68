/*
 * Keeps one shared instance of this configuration user control, reachable only through the static
 * accessor because the constructor is private.
 */
using System;
using System.Windows.Controls;

namespace Fusion500
{
    public partial class Configuration : UserControl
    {
        private static Configuration m_instance = null;
        public static Configuration getInstance()
        {
            // The first call builds the control, and every later call returns that same instance.
            if (m_instance == null)
                m_instance = new Configuration();
            return m_instance;
        }

        private Configuration()
        {
            this.InitializeComponent();
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // Tells the buttons apart by comparing the sender with each named control.
            if (sender == BtnDefault)
            {
            }
            else if (sender == BtnSave)
            {
            }
        }
    }
}
