/*
 * A WPF dialog lets the user pick an executable to link to a profile. It saves the path in the
 * common INI config under "Link Program", with the profile index plus one as the key. It then
 * starts WMI watchers for that program's process creation and deletion. When a matching process
 * starts, the creation handler selects that profile in the main page's list on the UI thread,
 * unless the main page reports a sync. The window is a lazily created singleton, and SetProfile
 * should run before it is shown so the visibility handler loads the right profile.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Input;
using System.IO;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Management;
using System.Threading;

namespace P305
{
    /// <summary>
    /// LinkProgram.xaml 的互動邏輯
    /// </summary>
    public partial class LinkProgram : Window
    {
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Created on the first getInstance call and reused after that; OnClick only collapses the
        /// window and never closes it, so this instance stays usable.
        /// </summary>
        private static LinkProgram m_instance = null;
        public static LinkProgram getInstance()
        {
            if (m_instance == null)
                m_instance = new LinkProgram();
            return m_instance;
        }
        /// <summary>
        /// Set by SetProfile; while the index is still -1, the INI key read and written is "0".
        /// </summary>
        string m_strProfileName = string.Empty;
        int m_iProfileIndex = -1;

        /// <summary>
        /// One slot per profile index; the link array watches process creation and the unlink array
        /// watches process deletion.
        /// </summary>
        ManagementEventWatcher[] m_wLink = new ManagementEventWatcher[1];
        ManagementEventWatcher[] m_wUnlink = new ManagementEventWatcher[1];

        public LinkProgram()
        {
            InitializeComponent();
            this.IsVisibleChanged += _IsVisibleChanged;
        }

        void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Reacts only when the window becomes visible, reloading the label and path from
            // config, so edits that were never saved are dropped on reopen.
            if ((bool)e.NewValue == true)
            {
                lblProfileName.Content = m_strProfileName;
                // The INI key is 1-based, e.g. profile index 0 reads key "1".
                tbProgramLink.Text = IniHelper.getInstance().getCommonConfig("Link Program", (m_iProfileIndex + 1).ToString());
                LoadMultiLanguages();
            }
        }

        private void LoadMultiLanguages()
        {
            this.lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Link to program");
            this.tipLinkProgram.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Link to program");
            this.btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
            this.btnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }

        #region Mouse Down Event
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            this.DragMove();
        }
        #endregion

        #region Public Function
        public void SetProfile(string strProfileName, int iProfileIndex)
        {
            m_strProfileName = strProfileName;
            m_iProfileIndex = iProfileIndex;
        }
        /// <summary>
        /// Unhooks and stops the watchers but leaves them in the arrays undisposed; SetLinkProgram
        /// disposes them when it replaces them.
        /// </summary>
        public void DestroyLinkProgramMonitoring()
        {
            for (int i = 0; i < 1; i++)
            {
                if (m_wLink[i] != null)
                {
                    m_wLink[i].EventArrived -= LinkProgramToProfile;
                    m_wLink[i].Stop();
                }
                if (m_wUnlink[i] != null)
                {
                    m_wUnlink[i].EventArrived -= UnlinkProgramToProfile;
                    m_wUnlink[i].Stop();
                }
            }
        }
        public void SetLinkProgram(int iProfileIndex, string strProcessName)
        {
            try
            {
                // An empty name means unlink: the existing watchers are stopped and detached, and
                // the method returns without creating new ones.
                if (strProcessName.Equals(""))
                {
                    if (m_wLink[iProfileIndex] != null)
                    {
                        m_wLink[iProfileIndex].EventArrived -= LinkProgramToProfile;
                        m_wLink[iProfileIndex].Stop();
                    }
                    if (m_wUnlink[iProfileIndex] != null)
                    {
                        m_wUnlink[iProfileIndex].EventArrived -= UnlinkProgramToProfile;
                        m_wUnlink[iProfileIndex].Stop();
                    }
                    return;
                }

                // The name arrives without an extension and ".exe" is appended in the query, so a
                // name like "game" matches process "game.exe".
                string strEscapedName = EscapeWqlString(strProcessName);

                // The one-second TimeSpan is the WITHIN polling interval WMI uses to check for new
                // Win32_Process instances.
                WqlEventQuery query_link = new WqlEventQuery("__InstanceCreationEvent",
                                            new TimeSpan(0, 0, 1),
                                            "TargetInstance isa 'Win32_Process' AND TargetInstance.Name = '" + strEscapedName + ".exe'");

                WqlEventQuery query_unlink = new WqlEventQuery("__InstanceDeletionEvent",
                                            new TimeSpan(0, 0, 1),
                                            "TargetInstance isa 'Win32_Process' AND "
                                            + "TargetInstance.Name = '" + strEscapedName + ".exe'");

                // Old watchers are detached and stopped before being disposed and replaced, so no
                // old handler is left firing alongside the new ones.
                if (m_wLink[iProfileIndex] != null)
                {
                    m_wLink[iProfileIndex].EventArrived -= LinkProgramToProfile;
                    m_wLink[iProfileIndex].Stop();
                }
                if (m_wUnlink[iProfileIndex] != null)
                {
                    m_wUnlink[iProfileIndex].EventArrived -= UnlinkProgramToProfile;
                    m_wUnlink[iProfileIndex].Stop();
                }

                if (m_wLink[iProfileIndex] != null) m_wLink[iProfileIndex].Dispose();
                if (m_wUnlink[iProfileIndex] != null) m_wUnlink[iProfileIndex].Dispose();
                m_wLink[iProfileIndex] = new ManagementEventWatcher(query_link);
                m_wUnlink[iProfileIndex] = new ManagementEventWatcher(query_unlink);
                m_wLink[iProfileIndex].EventArrived += LinkProgramToProfile;
                m_wUnlink[iProfileIndex].EventArrived += UnlinkProgramToProfile;
                m_wLink[iProfileIndex].Start();
                m_wUnlink[iProfileIndex].Start();
            }
            catch (Exception ex)
            {
                OutputDebugString("[P305][SetLinkProgram] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Backslashes are doubled first so the backslashes added before quotes are not doubled
        /// again, e.g. O'Brien becomes O\'Brien.
        /// </summary>
        private static string EscapeWqlString(string strValue)
        {
            return strValue.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        #region WMI Part
        void LinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
            // Process starts are ignored while the main page reports a sync in progress.
            if (MainPage.getInstance().bSync)
                return;

            // TargetInstance is the new Win32_Process, whose Name includes the extension, e.g.
            // "game.exe".
            ManagementBaseObject o =  (ManagementBaseObject)e.NewEvent.Properties["TargetInstance"].Value;
            string strBinaryName = o.Properties["Name"].Value.ToString();

            for (int i = 0; i < 1; i++)
            {
                // Compares case-insensitively with the file-name part of the stored path; the loop
                // reads only key "1", which belongs to profile index 0.
                string strLinkProgram = System.IO.Path.GetFileName(IniHelper.getInstance().getCommonConfig("Link Program", (i + 1).ToString()));
                if (strBinaryName.Equals(strLinkProgram, StringComparison.OrdinalIgnoreCase))
                {
                    // WMI raises this event off the UI thread, so the selection is marshalled to
                    // the window's dispatcher; break keeps the captured i at the matching index.
                    ThreadPool.QueueUserWorkItem((o1) =>
                    {                    
                        this.Dispatcher.BeginInvoke(new System.Action(() =>
                        {
                            MainPage.getInstance().LvProfile.SelectedIndex = i;
                        }));
                    });
                    break;
                }
            }
        }
        /// <summary>
        /// Deletion events arrive here, but nothing is done with them, so the selection stays as it
        /// was when the program exits.
        /// </summary>
        void UnlinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
            
        }
        #endregion

        #region Event Handler
        private void OnClick(object sender, EventArgs e)
        {
            // Close and Cancel hide the window without saving anything.
            if (sender as Button == btnClose || sender as Button == btnCancel)
            {
                this.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (sender as Button == btnLinkProgram)
            {
                // Browsing only fills the text box; nothing is saved until OK is pressed.
                System.Windows.Forms.OpenFileDialog OpenFile = new System.Windows.Forms.OpenFileDialog();
                OpenFile.RestoreDirectory = true;
                OpenFile.InitialDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                OpenFile.Filter = "Exe Files (*.exe)|*.exe";
                if (OpenFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    tbProgramLink.Text = OpenFile.FileName;
            }
            else if (sender as Button == btnOK)
            {
                // Saves the path, sets the main page link flag, rebuilds the profile list,
                // restarts the watchers and then reapplies the current profile; an empty path
                // leads SetLinkProgram to stop the watchers.
                IniHelper.getInstance().setCommonConfig("Link Program", (m_iProfileIndex + 1).ToString(), tbProgramLink.Text);
                // E.g. "C:\Tools\game.exe" gives "game", since SetLinkProgram appends ".exe"
                // itself.
                string strBinaryName = System.IO.Path.GetFileNameWithoutExtension(tbProgramLink.Text);

                MainPage.getInstance().m_bLink = true;
                MainPage.getInstance().CreateProfileList();
                SetLinkProgram(m_iProfileIndex, strBinaryName);
                MainPage.getInstance().ChangeProfile(MainPage.getInstance().deviceState.iCurrentProfileIndex);
                this.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        #endregion
    }
}
