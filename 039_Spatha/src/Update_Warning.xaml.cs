/*
 * A confirmation dialog shown before a firmware update, with localized texts. OK returns
 * DialogResult true and Cancel returns false. The skip checkbox writes CheckFirmware as "FALSE" or
 * "TRUE" under the current user's registry key.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;

namespace Spatha
{
    public partial class Update_Warning : Window
    {
        public Update_Warning()
        {
            InitializeComponent();
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "We're going to update your firmware. To continue, press NEXT.");
            ckSkip.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Skip checking for firmware updates. You can enable this function in SETTINGS.");
            btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
            btnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void Skip_Checked(object sender, RoutedEventArgs e)
        {
            // ckSkip can still be null if the event fires while InitializeComponent is building
            // the window.
            if (ckSkip == null)
                return;

            // CreateSubKey opens the key or creates it. The value is stored as a string, not as a
            // boolean.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\BRIVERIA\\CysaTo"))
                if (ckSkip.IsChecked == true)
                    key.SetValue("CheckFirmware", "FALSE");
                else
                    key.SetValue("CheckFirmware", "TRUE");
        }

        /// <summary>
        /// Setting DialogResult closes a window opened with ShowDialog and returns that value.
        /// </summary>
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
