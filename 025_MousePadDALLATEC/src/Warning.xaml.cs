/*
 * Shows a caller-supplied warning under a localized title. The OK and close buttons both end the
 * dialog with DialogResult true, so the caller cannot tell which one was pressed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MousePad_DALLATEC
{
    public partial class Warning : Window
    {
        public Warning( string strContent )
        {
            InitializeComponent();

            LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Warning");
            TbContent.Text = strContent;
            BtnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "OK");
        }

        public void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            DragMove();
        }

        void OnClick(object sender, EventArgs e)
        {
            if ( (Button)sender == BtnOk )
                this.DialogResult = true;
            else if ((Button)sender == BtnClose)
                this.DialogResult = true;
        }
    }
}
