using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Input;
using ALROVAN;

using Window = System.Windows.Window;

namespace ALROVAN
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
            Microsoft.Win32.RegistryKey key32 = Microsoft.Win32.Registry.CurrentUser;
            key32 = Next(key32, key32.OpenSubKey("Software", true));
            key32 = Next(key32, key32.CreateSubKey("BRIVERIA"));

            key32 = Next(key32, Microsoft.Win32.Registry.CurrentUser);
            key32 = Next(key32, key32.OpenSubKey("Software", true));
            key32 = Next(key32, key32.OpenSubKey("BRIVERIA", true));
            key32 = Next(key32, key32.CreateSubKey("ELVAVEL Armoury"));

            key32 = Next(key32, Microsoft.Win32.Registry.CurrentUser);
            key32 = Next(key32, key32.OpenSubKey("Software", true));
            key32 = Next(key32, key32.OpenSubKey("BRIVERIA", true));
            key32 = Next(key32, key32.OpenSubKey("ELVAVEL Armoury", true));

            key32 = Next(key32, Microsoft.Win32.Registry.CurrentUser);
            key32 = Next(key32, key32.OpenSubKey("Software", true));
            key32 = Next(key32, key32.OpenSubKey("BRIVERIA", true));
            key32 = Next(key32, key32.OpenSubKey("ELVAVEL Armoury", true));

            if (this.ckSkip.IsChecked == true)
            {
                key32.SetValue("CheckFirmware", "FALSE");
            }
            else
            {
                key32.SetValue("CheckFirmware", "TRUE");
            }
            key32.Close();
        }
        private static Microsoft.Win32.RegistryKey Next(Microsoft.Win32.RegistryKey parent, Microsoft.Win32.RegistryKey child)
        {
            if (parent != Microsoft.Win32.Registry.CurrentUser)
                parent.Close();
            return child;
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
