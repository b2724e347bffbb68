using System;
using System.Windows;
using System.Windows.Input;

namespace SICA
{
    // The message box of the Buttons page (Button_Click: a mouse must keep a left-click button).
    public partial class Warning : Window
    {
        public Warning(string strContent)
        {
            InitializeComponent();

            LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Warning");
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
