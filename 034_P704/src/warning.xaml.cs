using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace P704
{
    /// <summary> 
    /// Interaction logic for warning.xaml  
    /// </summary> 
    public partial class Warning : Window
    {
        #region Constructor...
        public Warning(String strContent)
        {
            InitializeComponent();
            LblTitle.Content = (object)MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Warning");
            TbContent.Text = strContent;
            BtnOk.Content = (object)MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }
        #endregion

        #region DragWindow in order to move form...
        /// <summary> 
        /// DragWindow in order to move form... 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="args"></param> 
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }
        #endregion

        #region OnClick...
        /// <summary> 
        /// OnClick 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        private void OnClick(Object sender, System.EventArgs e)
        {
            if ((Button)sender == this.BtnOk)
            {
                this.DialogResult = true;
            }
            else if ((Button)sender == this.BtnClose)
            {
                this.DialogResult = true;
            }
        }
        #endregion
    }
}
