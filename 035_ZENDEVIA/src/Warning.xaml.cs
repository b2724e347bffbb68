using System;

using System.Windows.Input;

namespace ZENDEVIA
{
    public partial class Warning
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
            //try to catch left button down event to do about dragging
            DragMove();
        }

        private void OnClick(Object sender, EventArgs e)
        {
            //Check Button
            if (sender as System.Windows.Controls.Button == BtnOk)
            {
                DialogResult = true;
            }
            else if (sender as System.Windows.Controls.Button == BtnClose)
            {
                //close
                DialogResult = true;
            }
        }
    }
}
