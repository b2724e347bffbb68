using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Window = System.Windows.Window;

namespace ALROVAN
{
    public partial class Warning : Window
    {
        public Warning(string strContent, string strTitle)
        {
            InitializeComponent();
			this.LblTitle.Content = strTitle;
			this.TbContent.Text = strContent;
            this.BtnOk.Content =  MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }

        // ===========UI Action=============
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            this.DragMove();
        }
        private void OnClick(object sender, EventArgs e)
        {
            if (sender == BtnOk)
            {
                DialogResult = true;
            }
			else if (sender == BtnClose)
			{
				DialogResult = true;
			}
        }
    }
}
