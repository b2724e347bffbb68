using System;


using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZENDEVIA
{
    public partial class Update_Warning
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
            //try to catch left button down event to do about dragging
            DragMove();
        }

        private void Skip_Checked(Object sender, EventArgs e)
        {
            if (ckSkip == null) return;

            //Create
            using (RegistryKey rootRGB = Registry.CurrentUser.CreateSubKey("Software\\BRIVERIA\\CysaTo"))
            {
                if (ckSkip.IsChecked == true)
                {
                    rootRGB.SetValue("CheckFirmware", "FALSE");
                }
                else
                {
                    rootRGB.SetValue("CheckFirmware", "TRUE");
                }
            }
        }

        private void OnClick(Object sender, EventArgs e)
        {
            //Check Button
            if (sender as Button == btnOk)
            {
                DialogResult = true;
            }
            else if (sender as Button == btnCancel)
            {
                //close
                DialogResult = false;
            }
        }

    }

}
