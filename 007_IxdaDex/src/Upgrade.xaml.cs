/*
 * Shows a modal progress dialog while an external firmware update tool runs, and reports its
 * outcome. The constructor starts a worker that launches the tool and a second thread that polls
 * the PROGRESS key of the FWUPDATE section in the INI file at iniPath. It then blocks in
 * ShowDialog until the user presses Finished. Progress, success and failure reach the window
 * through its Dispatcher, and bSuccessful holds the result for the caller once the dialog has
 * closed.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ElteVex;

namespace IxdaDex
{
    /// <summary>
    /// Upgrade.xaml 的互動邏輯
    /// </summary>
    public partial class Upgrade : Window
    {
        private string UPGRADE_INI_PATH;
        private string PROGRESS_PATH;
        private string strCurrentFW;
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        public bool bSuccessful = false;
        public bool m_bCheckUpdate = false;

        private int iPercent = 0;

        private System.Diagnostics.Process m_updateToolProc = null;
        

        /// <summary>
        /// ShowDialog is called last and blocks, so the constructor returns only after the dialog
        /// closes; the worker thread has to be started before that call.
        /// </summary>
        public Upgrade(string iniPath ,string excutePath , bool bCheckUpdate )
        {
            InitializeComponent();
            ////////change language/////////////////////
            bSuccessful = false;
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Finished");
            UPGRADE_INI_PATH = iniPath;
            PROGRESS_PATH = excutePath;
            m_bCheckUpdate = bCheckUpdate;
            Thread t1 = new Thread(task1);
            t1.Start();
            this.ShowDialog(); 
            
        }
        /// <summary>
        /// Runs on its own thread so that waiting for the tool does not block the dialog's UI
        /// thread.
        /// </summary>
        void task1()
        {
            upgradefunction();
        }
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();    
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (sender as Button == btnFinish)
            {
                // Setting DialogResult closes the modal dialog and lets the constructor's
                // ShowDialog return.
                this.DialogResult = true;
                
            }
        }

        public void iniPath(string iniPath,string excutePath , bool bCheckUpdate)
        {
            UPGRADE_INI_PATH = iniPath;
            PROGRESS_PATH = excutePath;
            m_bCheckUpdate = bCheckUpdate;
        }

        /// <summary>
        /// The loop variable takes iPercent after each pass, so polling continues without pause
        /// until a read value reaches 100 or more. A value that fails to parse keeps the previous
        /// percent. Exactly 100 counts as success; anything above 100 is treated as failure.
        /// </summary>
        private void UpdateFwProgressThread()
        {
            for (int i = 0; i < 100; i=iPercent)
            {
                StringBuilder temp = new StringBuilder(512);
                GetPrivateProfileString("FWUPDATE", "PROGRESS", "0", temp,
                                        512, UPGRADE_INI_PATH);
                string str = temp.ToString();
                int iParsed;
                if (int.TryParse(str, out iParsed))
                    iPercent = iParsed;

                if (iPercent < 100) // Updating...
                {
                    // Controls belong to the UI thread, so each update is posted through the
                    // window's Dispatcher.
                    System.Threading.ThreadPool.QueueUserWorkItem(o =>
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            pbPercentage.Value = iPercent;
                        }));
                    });
                }
                else if (iPercent == 100)	// Success
                {
                    bSuccessful = true;
                    // Re-acquires the device's HID handle through Protocol once the tool reports
                    // 100.
                    bool result = Protocol.getInstance().getHidHandle();

                    System.Threading.ThreadPool.QueueUserWorkItem(o =>
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            pbPercentage.Value = iPercent;
                            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Firmware update is completed!");
                            btnFinish.Visibility = System.Windows.Visibility.Visible;
                        }));
                    });
                }
                else
                {
                    bSuccessful = false;
                    System.Threading.ThreadPool.QueueUserWorkItem(o =>
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            tbContent.Text = "Firmware update failed";
                            btnFinish.Visibility = System.Windows.Visibility.Visible;
                            
                        }));
                    });
                }
            }
        }

        public void upgradefunction()    
        {  
            Thread t = new Thread(UpdateFwProgressThread);
            // When m_bCheckUpdate is false, no tool starts and the dialog keeps its initial state.
            if (m_bCheckUpdate)
            {
                // Resets the progress key first, so a 100 left by an earlier run does not end
                // polling at once.
                WritePrivateProfileString("FWUPDATE", "PROGRESS", "0", UPGRADE_INI_PATH); 
                m_updateToolProc = System.Diagnostics.Process.Start(PROGRESS_PATH, string.Format("-info -progress_log setLayout.ini -silent"));
                t.Start();
                // Keeps this worker alive until the tool process exits, while the polling thread
                // runs independently of it.
                m_updateToolProc.WaitForExit();
            }
        }

        public void upgradeKbPercentage(int iPercentage)
        {
        }
    }
}
