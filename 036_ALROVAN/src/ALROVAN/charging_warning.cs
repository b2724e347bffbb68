/*
 * Shows a localized slow-charging notice window that the user can drag and dismiss with OK; the
 * body text is replaced only when the mode is 2.
 */
using System.Windows;
using System.Windows.Input;

namespace ALROVAN
{
    public partial class Charging_Warning : Window
    {
        public Charging_Warning(int iMode)
        {
            this.InitializeComponent();
            LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Slow charging");
            BtnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
            // For any other mode, the body keeps whatever text the markup gave it.
            if (iMode == 2) TbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "To ensure optimal charging efficiency, please use the original ELVAVEL PUGIO II USB charging cable.");
            else return;
        }
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            // DragMove requires the left mouse button to be held, so this should handle a
            // left-button-down event.
            DragMove();
        }
        private void OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
