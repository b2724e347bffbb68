/*
 * Shows a localized notice window about the mouse's charging or battery state, with the text
 * chosen by the mode given to the constructor. All strings come from MultiLang for
 * MainPage.LANGUAGE_CODE, and the window closes on OK.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using P704;

namespace P704
{
    /// <summary>
    /// Charging_Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Charging_Warning : Window
    {
        public Charging_Warning(int iMode) {
            InitializeComponent();
            // The slow-charging title is the default. Modes 3 and 4 overwrite it below, and any
            // mode other than 2, 3 or 4 keeps the body text from the markup.
            this.LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Slow charging");
            this.BtnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");

            if (iMode == 2) {
                this.TbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "To ensure optimal charging efficiency, please use the original ELVAVEL Chakram USB charging cable.");
            }
            else if (iMode == 3) {
                this.LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mouse battery below 25%");
                this.TbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Your mouse's battery is below 25%. Charge it soon.");
            }
            else if (iMode == 4) {
                this.LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mouse battery fully charged");
                this.TbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Your mouse's battery is fully charged.");
            }
        }

        /// <summary>
        /// DragMove lets the user move the window by dragging it, and WPF requires the left mouse
        /// button to be down when it is called.
        /// </summary>
        public void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs args) {
            DragMove();
        }

        /// <summary>
        /// Closes the notice without setting a dialog result.
        /// </summary>
        private void OnClick(object sender, RoutedEventArgs e) {
            Close();
        }
    }
}
