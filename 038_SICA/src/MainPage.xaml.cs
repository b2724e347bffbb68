using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace SICA
{
    // The plug-in's page in the host: the Buttons and Performance tabs, or a mask while the mouse is not connected.
    public partial class MainPage : UserControl
    {
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        public static int LANGUAGE_CODE = 0;

        private static MainPage m_instance = null;
        public static MainPage getInstance()
        {
            if (m_instance == null)
                m_instance = new MainPage();
            return m_instance;
        }

        public MainPage()
        {
            try
            {
                InitializeComponent();
                m_instance = this;

                Buttons.getInstance().Visibility = Visibility.Collapsed;
                Performance.getInstance().Visibility = Visibility.Collapsed;
                CvFunction.Children.Add(Buttons.getInstance());
                CvFunction.Children.Add(Performance.getInstance());

                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
            }
            catch (Exception ex)
            {
                OutputDebugString("[SICA][MainPage] Exception: " + ex.Message.ToString());
            }
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    LoadMultiLanguages(LANGUAGE_CODE);
                    if (!Protocol.getInstance().Query())
                    {
                        Hide();
                        return;
                    }
                    Show();
                    if (RBtnButtons.IsChecked == false && RBtnPerformance.IsChecked == false)
                        RBtnButtons.IsChecked = true;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[SICA][MainPage_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        public void Show()
        {
            Dispatcher.BeginInvoke(new Action(delegate
            {
                CvMain.Visibility = Visibility.Visible;
                CvDeviceMask.Visibility = Visibility.Collapsed;
            }));
        }

        public void Hide()
        {
            Dispatcher.BeginInvoke(new Action(delegate
            {
                CvMain.Visibility = Visibility.Collapsed;
                CvDeviceMask.Visibility = Visibility.Visible;
            }));
        }

        private void FunctionTab_Checked(object sender, RoutedEventArgs e)
        {
            Buttons.getInstance().Visibility = RBtnButtons.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
            Performance.getInstance().Visibility = RBtnPerformance.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        }

        public void SetLanguage(int iLanguageCode)
        {
            LANGUAGE_CODE = iLanguageCode;
        }

        public void LoadMultiLanguages(int iLanguageCode)
        {
            try
            {
                SetLanguage(iLanguageCode);
                RBtnButtons.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Buttons");
                RBtnPerformance.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Performance");
                TbDeviceInfo.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Unable to detect device! Ensure that your device is connected.");
                Buttons.getInstance().LoadMultiLanguages();
                Performance.getInstance().LoadMultiLanguages();
            }
            catch (Exception ex)
            {
                OutputDebugString("[SICA][MainPage_LoadMultiLanguages] Exception: " + ex.Message.ToString());
            }
        }
    }
}
