/*
 * A draggable warning dialog whose title and body text come from the language table for
 * MainPage.LANGUAGE_CODE; clicking its button closes it with a true dialog result, which a
 * ShowDialog caller receives.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Evolve
{
    public partial class Left_Warning : System.Windows.Window
    {
        public Left_Warning()
        {
            InitializeComponent();
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Warning");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Must have left-click button");

        }
        private void DragWindow(object sender, MouseButtonEventArgs args)
        {
            this.DragMove();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;

        }
    }
}
