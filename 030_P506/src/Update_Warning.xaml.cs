using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;

namespace P506
{
    // Asks before the firmware update (MainPage.CheckFW); "skip" writes the CheckFirmware value that CheckFW reads.
    public partial class Update_Warning : Window
    {
        public Update_Warning()
        {
            InitializeComponent();
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "We're going to update your firmware. To continue, press NEXT.");
            ckSkip.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Skip checking for firmware updates. You can enable this function in SETTINGS.");
            btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
            btnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "NEXT");
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void Skip_Checked(object sender, RoutedEventArgs e)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\BRIVERIA\CysaTo"))
                key.SetValue("CheckFirmware", ckSkip.IsChecked == true ? "FALSE" : "TRUE");
        }

        private void OnClick(object sender, EventArgs e)
        {
            DialogResult = sender == btnOk;
        }
    }
}
