/*
 * A WPF dialog that warns the firmware is about to be updated and lets the user choose to skip
 * future firmware checks. The constructor fills its labels with translated text. Ticking or
 * clearing the checkbox writes CheckFirmware under HKCU\Software\BRIVERIA\CysaTo: "FALSE" when
 * ticked and "TRUE" otherwise. OK and Cancel set DialogResult, which closes the window when it is
 * shown with ShowDialog. Swap closes each intermediate registry key as the path is walked.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Management;
using Microsoft.Win32;
using CybeLio;

namespace DordeLix
{
    /// <summary>
    /// Upgrade_Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Upgrade_Warning : Window
    {

        public Upgrade_Warning()
        {
            this.InitializeComponent();
            // Each string is looked up by its English wording as the key, for the language code
            // held on MainPage's shared instance.
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "We're going to update your firmware. To continue, press NEXT.");
            ckSkip.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Skip checking for firmware updates. You can enable this function in SETTINGS.");
            btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "CANCEL");
            btnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "OK");
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            // WPF only allows DragMove during a left mouse button press and throws
            // InvalidOperationException otherwise.
            this.DragMove();
        }
        void Skip_Checked(object sender, RoutedEventArgs e)
        {
            // The Checked event can fire inside InitializeComponent before the ckSkip field is
            // assigned, so the handler returns early then.
            if (ckSkip == null)
                return;
            RegistryKey Key;
            Key = Registry.CurrentUser;
            // The argument OpenSubKey runs before Swap closes the old key, so each child is opened
            // from a parent that is still open. CreateSubKey opens the key if it exists or creates
            // it.
            Key = Swap(Key, Key.OpenSubKey("Software", true));
            Key = Swap(Key, Key.CreateSubKey("BRIVERIA"));
            Key = Swap(Key, Registry.CurrentUser);
            Key = Swap(Key, Key.OpenSubKey("Software", true));
            Key = Swap(Key, Key.OpenSubKey("BRIVERIA", true));
            Key = Swap(Key, Key.CreateSubKey("CysaTo"));

            Key = Swap(Key, Registry.CurrentUser);
            Key = Swap(Key, Key.OpenSubKey("Software", true));
            Key = Swap(Key, Key.OpenSubKey("BRIVERIA", true));
            Key = Swap(Key, Key.OpenSubKey("CysaTo", true));

            // This reopens the full path as writable from the hive root, so Key ends on CysaTo for
            // the SetValue calls.
            Key = Swap(Key, Registry.CurrentUser);
            Key = Swap(Key, Key.OpenSubKey("Software", true));
            Key = Swap(Key, Key.OpenSubKey("BRIVERIA", true));
            Key = Swap(Key, Key.OpenSubKey("CysaTo", true));
            // IsChecked is a bool?, so a null (indeterminate) state counts as unticked and writes
            // "TRUE".
            if (ckSkip.IsChecked == true)
            {

                Key.SetValue("CheckFirmware", "FALSE");
            }
            else
            {
                Key.SetValue("CheckFirmware", "TRUE");
            }
            // Closes the CysaTo key, the last one still held.
            Key.Close();

        }
        /// <summary>
        /// Closes oldKey unless it is null or the shared CurrentUser root, which later steps reopen
        /// from, and then returns newKey. For example, Swap(CurrentUser, Software) keeps the hive
        /// open, while Swap(Software, BRIVERIA) closes Software.
        /// </summary>
        private static RegistryKey Swap(RegistryKey oldKey, RegistryKey newKey)
        {
            if (oldKey != null && oldKey != Registry.CurrentUser)
                oldKey.Close();
            return newKey;
        }
        /// <summary>
        /// One handler serves both buttons. A sender that is not a Button makes the cast throw, and
        /// any other button leaves DialogResult unset.
        /// </summary>
        void OnClick(object sender, EventArgs e)
        {
            if ((Button)sender == btnOk)
            {
                DialogResult = true;
            }
            else if ((Button)sender == btnCancel)
            {
                DialogResult = false;
            }
        }

    }
}
