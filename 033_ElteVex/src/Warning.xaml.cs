/*
 * Shows a modal-style warning window whose texts are looked up in MultiLang for the language code
 * stored in config.ini. One constructor fills a title and one message. The other also fills a
 * labelled hyperlink line. The OK button sets DialogResult, the link opens its URI through the
 * shell, and dragging the window calls DragMove.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;
using System.Windows.Navigation;

namespace ElteVex
{
    /// <summary>
    /// Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Warning : Window
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string strSection, string strKey, string strValue, string strFilePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDefault, StringBuilder strValue, int iSize, string strFilePath);

        public Warning(string strContent)
        {
            InitializeComponent();

            StringBuilder strLanguage = new StringBuilder(512);
            int iLanguage = 0;
           
            // The default "1033" covers a missing key or file. The empty-string check below covers
            // a key that is present but blank. A non-numeric value makes Convert.ToInt32 throw out
            // of the constructor.
            GetPrivateProfileString("ELVAVEL Armoury", "Language", "1033", strLanguage, 512, Define.MODULE_DIR + "\\config.ini");
            if (strLanguage.ToString() == "")
            {
                iLanguage = 1033;
            }
            else
            {
                iLanguage = Convert.ToInt32(strLanguage.ToString());
            }
            // The constructor argument is used as a lookup key rather than as display text; the
            // title and button use the fixed keys "Warning" and "OK".
            TbTitle.Text = MultiLang.getInstance().GetLanguageString(iLanguage, "Warning");
            TbContent1.Text = MultiLang.getInstance().GetLanguageString(iLanguage, strContent);
            BtnOk.Content = MultiLang.getInstance().GetLanguageString(iLanguage, "OK");
        }

        public Warning(string strTitle, string strContent1, string strContent2, string strContent3)
        {
            InitializeComponent();

            StringBuilder strLanguage = new StringBuilder(512);
            int iLanguage = 0;

            GetPrivateProfileString("ELVAVEL Armoury", "Language", "1033", strLanguage, 512, Define.MODULE_DIR + "\\config.ini");
            if (strLanguage.ToString() == "")
            {
                iLanguage = 1033;
            }
            else
            {
                iLanguage = Convert.ToInt32(strLanguage.ToString());
            }
            TbTitle.Text = MultiLang.getInstance().GetLanguageString(iLanguage, strTitle);
            TbContent1.Text = MultiLang.getInstance().GetLanguageString(iLanguage, strContent1);
            // A colon is appended so this line reads as a label in front of the hyperlink text set
            // below.
            TbContent2.Text = MultiLang.getInstance().GetLanguageString(iLanguage, strContent2) + ":";
            ((TbContent3.FindName("Hyper") as Hyperlink).FindName("Run") as Run).Text = MultiLang.getInstance().GetLanguageString(iLanguage, strContent3);
            BtnOk.Content = MultiLang.getInstance().GetLanguageString(iLanguage, "OK");
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starts the link's absolute URI as a process, which hands it to the shell's default
            // handler.
            ProcessStartInfo info = new ProcessStartInfo(e.Uri.AbsoluteUri);
            Process.Start(info);
            // Marking the event handled stops WPF from also trying to navigate the window to the
            // URI.
            e.Handled = true;
        }


        public void DragWindow(Object sender, MouseButtonEventArgs args)
        {
            // DragMove only works while the left mouse button is down, so this must be wired to a
            // left-button-down event.
            DragMove();
        }

        private void OnClick(Object sender, EventArgs e)
        {
            if ((Button)sender == BtnOk)
            {
                // Setting DialogResult closes a window opened with ShowDialog and returns true to
                // the caller; this is only valid for a modal window.
                this.DialogResult = true;
            }
        }
    }
}
