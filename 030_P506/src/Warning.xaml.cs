using System;
using System.Windows;
using System.Windows.Input;

namespace P506
{
    // A message with an OK button (Buttons: "Must have left-click button").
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

        private void OnClick(object sender, EventArgs e)
        {
            DialogResult = true;
        }
    }
}
