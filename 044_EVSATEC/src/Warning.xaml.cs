using System.Windows;
using System.Windows.Input;

namespace EVSATEC
{
    // A message the user confirms with OK (the Buttons page: "Must have left-click button").
    public partial class Warning : Window
    {
        public Warning(string strContent)
        {
            InitializeComponent();
            TbContent.Text = strContent;
            BtnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
