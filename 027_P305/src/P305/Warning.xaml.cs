using System.Windows;

namespace P305
{
    // A message with an OK button (Buttons.Button_Click: a mouse keeps one left-click button).
    public partial class Warning : Window
    {
        public Warning(string strContent)
        {
            InitializeComponent();
            TbContent.Text = strContent;
            BtnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
