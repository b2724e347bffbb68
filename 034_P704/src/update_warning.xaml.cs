using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace P704
{
    /// <summary> 
    /// Interaction logic for update_warning.xaml  
    /// </summary> 
    public partial class Update_Warning : Window
    {
        #region Constructor...
        public Update_Warning()
        {
            InitializeComponent();
            lblTitle.Content          = (object)MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool");
            tbContent.Text            = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "We're going to update your firmware. To continue, press NEXT.");
            ckSkip.Content            = (object)MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Skip checking for firmware updates. You can enable this function in SETTINGS.");
            btnCancel.Content         = (object)MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
            btnOk.Content             = (object)MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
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

        #region Skip checked...
        /// <summary> 
        /// Skip checked... 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        private void Skip_Checked(object sender, RoutedEventArgs e)
        {
            if (this.ckSkip == null)
            {
                return;
            }
            using (Microsoft.Win32.RegistryKey oReg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIVERIA\\ELVAVEL Armoury"))
            {
                if (ckSkip.IsChecked == true)
                {
                    oReg.SetValue("CheckFirmware", "FALSE");
                }
                else
                {
                    oReg.SetValue("CheckFirmware", "TRUE");
                }
            }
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
            if ((Button)sender == this.btnOk)
            {
                this.DialogResult = true;                
            }
            else if ((Button)sender == this.btnCancel)
            {
                this.DialogResult = false;
            }
        }
        #endregion
    }
}
