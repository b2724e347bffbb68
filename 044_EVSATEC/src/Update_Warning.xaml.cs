// Asks before the firmware update (MainPage.CheckFW); its check box turns the host's firmware check off (036_ALROVAN's).
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Input;

using Window = System.Windows.Window;

namespace EVSATEC
{
    public partial class Update_Warning : Window
    {
        public Update_Warning()
        {
            InitializeComponent();
            this.lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool");
            this.tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "We're going to update your firmware. To continue, press NEXT.");
            this.ckSkip.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Skip checking for firmware updates. You can enable this function in SETTINGS.");
            this.btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
            this.btnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }
        // ===========UI Action=============
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            this.DragMove();
        }
        private void Skip_Checked(object sender, RoutedEventArgs e)
        {
            if (this.ckSkip == null)
                return;

            //create key
            using (Microsoft.Win32.RegistryKey key32 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIVERIA\\ELVAVEL Armoury"))
            {
                if (this.ckSkip.IsChecked == true)
                {
                    key32.SetValue("CheckFirmware", "FALSE");
                }
                else
                {
                    key32.SetValue("CheckFirmware", "TRUE");
                }
            }
        }
        private void OnClick(object sender, EventArgs e)
        {
            if (sender == btnOk)
            {
                DialogResult = true;
            }
            else if (sender == btnCancel)
            {
                DialogResult = false;
            }
        }
    }
}
