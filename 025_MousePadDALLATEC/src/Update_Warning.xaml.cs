/*
 * Asks for confirmation before a firmware update and lets the user opt out of future update
 * checks. Ticking the skip box writes a CheckFirmware string of FALSE under a per-user registry
 * key, and any other state of the box writes TRUE; the key path is created first if it is missing.
 * OK closes the dialog with true and Cancel with false.
 */
using System;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Controls;

namespace MousePad_DALLATEC
{
    public partial class Update_Warning : Window
    {
        public Update_Warning()
        {
            InitializeComponent();

            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "We're going to update your firmware. To continue, press NEXT.");
            ckSkip.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Skip checking for firmware updates. You can enable this function in SETTINGS.");
            btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "CANCEL");
            btnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "OK");
        }

        public void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            DragMove();
        }

        void Skip_Checked(object sender, RoutedEventArgs e)
        {
            // Returns early while the checkbox field is still unassigned.
            if (ckSkip == null)
                return;

            RegistryKey regkey;

            // Each block restarts from HKEY_CURRENT_USER and walks down one more level. The first
            // block creates the first subkey under Software, the second creates the one below it,
            // and the later blocks open the full path for writing.
            regkey = Registry.CurrentUser;
            regkey = Swap(regkey, regkey.OpenSubKey("Software", true));
            regkey = Swap(regkey, regkey.CreateSubKey("BRIVERIA"));

            regkey = Swap(regkey, Registry.CurrentUser);
            regkey = Swap(regkey, regkey.OpenSubKey("Software", true));
            regkey = Swap(regkey, regkey.OpenSubKey("BRIVERIA", true));
            regkey = Swap(regkey, regkey.CreateSubKey("CysaTo"));

            regkey = Swap(regkey, Registry.CurrentUser);
            regkey = Swap(regkey, regkey.OpenSubKey("Software", true));
            regkey = Swap(regkey, regkey.OpenSubKey("BRIVERIA", true));
            regkey = Swap(regkey, regkey.OpenSubKey("CysaTo", true));

            regkey = Swap(regkey, Registry.CurrentUser);
            regkey = Swap(regkey, regkey.OpenSubKey("Software", true));
            regkey = Swap(regkey, regkey.OpenSubKey("BRIVERIA", true));
            regkey = Swap(regkey, regkey.OpenSubKey("CysaTo", true));

            if (ckSkip.IsChecked == true)
            {
                regkey.SetValue("CheckFirmware", "FALSE");
            }
            else
            {
                regkey.SetValue("CheckFirmware", "TRUE");
            }
            regkey.Close();
        }

        /// <summary>
        /// Closes the key being replaced and returns its successor, so each step of a chain frees
        /// the previous handle. Null is skipped, and the shared CurrentUser root is never closed
        /// because every chain restarts from it.
        /// </summary>
        private static RegistryKey Swap(RegistryKey old, RegistryKey next)
        {
            if (old != null && old != Registry.CurrentUser)
                old.Close();
            return next;
        }

        void OnClick(object sender, EventArgs e)
        {
            if ((Button)sender == btnOk)
                this.DialogResult = true;
            else if ((Button)sender == btnCancel)
                this.DialogResult = false;
        }
    }
}
