/*
 * Confirmation dialog shown before a firmware update, with localized texts, OK and Cancel buttons
 * and a checkbox to skip future firmware checks. Toggling the checkbox writes the CheckFirmware
 * value under HKEY_CURRENT_USER\Software\BRIVERIA\CysaTo, creating the keys when absent. OK closes
 * with a true dialog result and Cancel with false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

namespace Evolve {
    public partial class Update_Warning : System.Windows.Window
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
            this.DragMove();
        }

        private void Skip_Checked(object sender, RoutedEventArgs e)
        {
            // Returns early while ckSkip is still null, so no registry write happens then.
            if (ckSkip==null)
                return;

            // Each Next call closes the key being left and moves to the next one, so opened keys
            // are released as the path is walked; the chain first ensures BRIVERIA exists, then
            // CysaTo under it, then reopens CysaTo writable.
            RegistryKey rk = Registry.CurrentUser;
            rk = Next(rk, rk.OpenSubKey("Software", true)); 
            rk = Next(rk, rk.CreateSubKey("BRIVERIA"));
            
            
            rk = Next(rk, Registry.CurrentUser);
            rk = Next(rk, rk.OpenSubKey("Software", true));
            rk = Next(rk, rk.OpenSubKey("BRIVERIA", true)); 
            rk = Next(rk, rk.CreateSubKey("CysaTo"));
            
            rk = Next(rk, Registry.CurrentUser); 
            rk = Next(rk, rk.OpenSubKey("Software", true));
            rk = Next(rk, rk.OpenSubKey("BRIVERIA", true));
            rk = Next(rk, rk.OpenSubKey("CysaTo", true));       
            
            rk = Next(rk, Registry.CurrentUser);      
            rk = Next(rk, rk.OpenSubKey("Software", true));
            rk = Next(rk, rk.OpenSubKey("BRIVERIA", true));
            rk = Next(rk, rk.OpenSubKey("CysaTo", true));
           
            // A checked box stores the string FALSE and an unchecked box TRUE; rk here is the
            // writable CysaTo key and is closed afterwards.
            if ( ckSkip.IsChecked.HasValue && ckSkip.IsChecked.Value==true)
                rk.SetValue("CheckFirmware", "FALSE");
            else
                rk.SetValue("CheckFirmware", "TRUE");
            rk.Close();
        }

        /// <summary>
        /// Never closes Registry.CurrentUser, the static root reused at each restart of the path,
        /// and returns child unchanged.
        /// </summary>
        private static RegistryKey Next(RegistryKey parent, RegistryKey child)
        {
            if (parent != Registry.CurrentUser)
                parent.Close();
            return child;
        }

        private void OnClick(object sender, EventArgs e)
        {
            // The cast throws if sender is not a Button; a button other than OK or Cancel leaves
            // the dialog open.
            if ((Button)sender == this.btnOk)
            {
                this.DialogResult = true;
            }
            else if ((Button)sender == this.btnCancel)
            {
                this.DialogResult = false;
            }
        }
    }
}
