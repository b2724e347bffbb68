using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

namespace P508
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

        private static RegistryKey Swap(RegistryKey oldKey, RegistryKey newKey)
        {
            if (oldKey != null && oldKey != Registry.CurrentUser)
                oldKey.Dispose();
            return newKey;
        }

        private void Skip_Checked(object sender, RoutedEventArgs e)
        {
            if (ckSkip == null)
                return;

            RegistryKey HKCU_Key = Registry.CurrentUser;
            HKCU_Key = Swap(HKCU_Key, HKCU_Key.OpenSubKey("Software", true));
            HKCU_Key = Swap(HKCU_Key, HKCU_Key.CreateSubKey("BRIVERIA"));

            HKCU_Key = Swap(HKCU_Key, Registry.CurrentUser);
            HKCU_Key = Swap(HKCU_Key, HKCU_Key.OpenSubKey("Software", true));
            HKCU_Key = Swap(HKCU_Key, HKCU_Key.OpenSubKey("BRIVERIA", true));
            HKCU_Key = Swap(HKCU_Key, HKCU_Key.CreateSubKey("CysaTo"));

            HKCU_Key = Swap(HKCU_Key, Registry.CurrentUser);
            HKCU_Key = Swap(HKCU_Key, HKCU_Key.OpenSubKey("Software", true));
            HKCU_Key = Swap(HKCU_Key, HKCU_Key.OpenSubKey("BRIVERIA", true));
            HKCU_Key = Swap(HKCU_Key, HKCU_Key.OpenSubKey("CysaTo", true));

            HKCU_Key = Swap(HKCU_Key, Registry.CurrentUser);
            HKCU_Key = Swap(HKCU_Key, HKCU_Key.OpenSubKey("Software", true));
            HKCU_Key = Swap(HKCU_Key, HKCU_Key.OpenSubKey("BRIVERIA", true));
            HKCU_Key = Swap(HKCU_Key, HKCU_Key.OpenSubKey("CysaTo", true));

            if (ckSkip.IsChecked == true)
            {
                HKCU_Key.SetValue("CheckFirmware", "FALSE");
            }
            else
            {
                HKCU_Key.SetValue("CheckFirmware", "TRUE");
            }
            HKCU_Key.Dispose();
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (sender == btnOk)        {
                DialogResult = true;
            }
            else if (sender == btnCancel)   {
                DialogResult = false;
            }            
        }

    }
}
