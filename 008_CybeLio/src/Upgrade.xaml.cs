/*
 * Runs a firmware update in a modal window and shows its progress. The constructor localizes the
 * labels, starts a worker thread and then blocks in ShowDialog until the Finish button sets
 * DialogResult. When m_bCheckUpdate is set, the worker resets the PROGRESS value in the INI file,
 * launches the external update tool and starts a polling thread. That thread reads the percentage
 * the tool writes and updates the UI through the Dispatcher. bSuccessful becomes true only once
 * the tool reports exactly 100.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using ElteVex;
using System.Diagnostics;
using System.Threading;


namespace CybeLio
{
    /// <summary>
    /// Upgrade.xaml 的互動邏輯
    /// </summary>
    public partial class Upgrade : Window
    {
       [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);


        private string UPGRADE_INI_PATH;
        private string PROGRESS_PATH;
        private string strCurrentFW = null;
        public bool bSuccessful = false;

        public bool m_bCheckUpdate = false;
        
        /// <summary>
        /// Written by the polling thread and read later inside queued UI callbacks, so a callback
        /// may show a newer value than the one current when it was queued.
        /// </summary>
        private int iPercent = 0;

        Process m_updateToolProc = null;

        /// <summary>
        /// Returns only after the dialog closes, because ShowDialog runs inside the constructor.
        /// </summary>
        public Upgrade(string iniPath, string excutePath, bool bCheckUpdate)
        {
            this.InitializeComponent();
            this.bSuccessful = false;
            
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "ELVAVEL Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Do not disconnect any ELVAVEL device or shut down your computer until the update is finished.");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Finished");

            UPGRADE_INI_PATH = iniPath;
            PROGRESS_PATH = excutePath;
            m_bCheckUpdate = bCheckUpdate;
			
            Thread thread_update = new Thread(new ThreadStart(UpgradeThreadProc));
            thread_update.Start();

            // The worker thread starts before the window is shown, so it runs while the dialog is
            // open.
            ShowDialog();
        }
        private void UpgradeThreadProc()
        {
            upgradefunction();
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        void OnClick(object sender, EventArgs e)
        {
            if (sender == this.btnFinish)
            {
                // Setting DialogResult closes the dialog and lets the constructor's ShowDialog
                // return.
                DialogResult = true;
            }
        }

        /// <summary>
        /// Sets the same fields as the constructor, so it only has an effect if called before
        /// upgradefunction reads them.
        /// </summary>
        public void iniPath(string iniPath, string excutePath, bool bCheckUpdate)
        {
            UPGRADE_INI_PATH = iniPath;
            PROGRESS_PATH = excutePath;
            m_bCheckUpdate = bCheckUpdate;
        }
        
        private void UpdateFwProgressThread()
        {
            // The counter takes the latest percentage after each pass, so the loop ends once
            // progress reaches 100 or, through the break below, on a value above 100.
            for (int iCount = 0; iCount < 100; iCount = iPercent)
            {
                StringBuilder retVal = new StringBuilder(512);
                GetPrivateProfileString("FWUPDATE", "PROGRESS", "0", retVal, 512, UPGRADE_INI_PATH);
                string strRetVal = retVal.ToString();

                int iParsed;
                // Text that does not parse leaves the previous percentage in place. The INI
                // default "0" is used when the key is missing.
                if (System.Int32.TryParse(strRetVal, out iParsed))
                    iPercent = iParsed;

                if (iPercent < 100)
                {
                    // UI controls belong to the dispatcher thread, so the update is queued with
                    // BeginInvoke rather than set directly from this polling thread.
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        Dispatcher.BeginInvoke(new Action(() => { //UI need invoke
                            this.pbPercentage.Value = iPercent;
                        }), null);
                    });
                }
                else if (iPercent == 100)
                {
                    this.bSuccessful = true;

                    // Reopens the HID handle after a completed update, and the result is not
                    // checked.
                    bool fRet = Protocol.getInstance().getHidHandle();

                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        Dispatcher.BeginInvoke(new Action(() => { //UI need invoke
                            this.pbPercentage.Value = iPercent;
                            this.tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Firmware update is completed!");
                            
                            this.btnFinish.Visibility = Visibility.Visible;
                        }), null);
                    });
                }
                else
                {
                    this.bSuccessful = false;
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.tbContent.Text = "Firmware update failed";
                            this.btnFinish.Visibility = Visibility.Visible;
                        }), null);
                    });
                    break;
                }
            }
        }

        public void upgradefunction()
        {
            // The progress thread is created on every call but started only when an update is
            // requested.
            Thread updateFWProgThread = new Thread(new ThreadStart(UpdateFwProgressThread));
           
            if (m_bCheckUpdate)
            {
                // clean ini INFO
                WritePrivateProfileString("FWUPDATE", "PROGRESS", "0", UPGRADE_INI_PATH);

                // Starts the tool at PROGRESS_PATH with fixed arguments and keeps the Process
                // object so this thread can wait on it.
                m_updateToolProc = Process.Start(PROGRESS_PATH, "-info -progress_log setLayout.ini -silent");

                // PROGRESS THREAD START
                updateFWProgThread.Start();

               
                // WAIT FOR FLARE EXIT
                m_updateToolProc.WaitForExit();
               
            }
            
        }

        public void upgradeKbPercentage(int iPercentage)
        {
        }
    }
}
