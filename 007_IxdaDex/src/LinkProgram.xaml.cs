/*
 * A dialog that links an executable to one profile and watches WMI for that program's process
 * starting and exiting. SetProfile must be called before the window is shown, because showing it
 * reads the stored link path for that profile. The read temporarily switches IniHelper's shared
 * profile index and then restores it. OK saves the path, refreshes MainPage and calls
 * SetLinkProgram, which replaces that profile's pair of watchers. When a matching process starts,
 * LinkProgramToProfile moves to the UI thread, finds the first profile whose linked file name
 * matches, and selects it in MainPage's list.
 */
using System;
using System.Runtime.InteropServices; 
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Management;
using System.Threading;
using System.IO;
using System.Reflection;

namespace IxdaDex
{
    public partial class LinkProgram : Window
    {
        #region Variable Declaration

        /// <summary>
        /// Sends text to an attached debugger; SetLinkProgram uses it to report exceptions.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        /// <summary>
        /// Filled by getInstance on its first call; later calls return the same window.
        /// </summary>
        private static LinkProgram m_instance = null;
        bool _isDragging = false;
        private Point _mouseLocationWithinMe;
        private string m_strProfileName = string.Empty;
        /// <summary>
        /// Stays -1 until SetProfile. This is the 1-based index given to IniHelper.setProfileIndex,
        /// while the watcher arrays are 0-based; profile 3 uses ini index 3 and watcher slot 2.
        /// </summary>
        private int m_iProfileIndex = -1;
        /// <summary>
        /// One slot per profile, sized by MainPage.PROFILE.Length; each slot stays null until
        /// SetLinkProgram fills it.
        /// </summary>
        private ManagementEventWatcher[] m_wLink = new ManagementEventWatcher[MainPage.PROFILE.Length];
        private ManagementEventWatcher[] m_wUnlink = new ManagementEventWatcher[MainPage.PROFILE.Length];
        #endregion

        public static LinkProgram getInstance()
        {
            if(m_instance == null) m_instance = new LinkProgram();
            return m_instance;
        }

        public LinkProgram()
        {
            InitializeComponent();
            IsVisibleChanged += _IsVisibleChanged;
        }

        /// <summary>
        /// Only the transition to visible does anything. The current IniHelper index is saved and
        /// restored so other code sees its own profile again after the read.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                lblProfileName.Content = m_strProfileName;
                // Get the profile's LinkProgram's path
                int index = IniHelper.getInstance().getProfileIndex();
                IniHelper.getInstance().setProfileIndex(m_iProfileIndex);
                tbProgramLink.Text = IniHelper.getInstance().getProfile("Profile", "Link");
                IniHelper.getInstance().setProfileIndex(index); 
            }
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        public void SetProfile(string strProfileName, int iProfileIndex)
        {
            m_strProfileName = strProfileName;
            m_iProfileIndex = iProfileIndex;
        }

        /// <summary>
        /// Detaches the handlers and stops every watcher but leaves them in the arrays;
        /// SetLinkProgram disposes a watcher when it replaces it.
        /// </summary>
        public void DestroyLinkProgramMonitoring()
        {
            for (int i = 0; i < MainPage.PROFILE.Length; i++)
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

        /// <summary>
        /// Takes a 0-based profile index. An empty name stops and unhooks that profile's watchers
        /// and returns without disposing them or creating new ones.
        /// </summary>
        public void SetLinkProgram(int iProfileIndex, string strProcessName)
        {
            try
            {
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
                // Backslashes are doubled and single quotes escaped so the name can sit inside a
                // quoted WQL string; my'app becomes my\'app.
                string strEscapedName = strProcessName.Replace("\\", "\\\\").Replace("'", "\\'");
                // Polls within one second. ".exe" is appended because Win32_Process.Name includes
                // the extension.
                WqlEventQuery q = new WqlEventQuery("__InstanceCreationEvent",
                    new TimeSpan(0, 0, 1),
                        "TargetInstance isa 'Win32_Process' AND " +
                            "TargetInstance.Name = '" + strEscapedName + ".exe'");
                WqlEventQuery q2 = new WqlEventQuery("__InstanceDeletionEvent",
                    new TimeSpan(0, 0, 1),
                        "TargetInstance isa 'Win32_Process' AND " +
                            "TargetInstance.Name = '" + strEscapedName + ".exe'");

                // The old watchers are unhooked and stopped before disposal, so a replaced watcher
                // cannot call the handlers again.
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
                m_wLink[iProfileIndex] = new ManagementEventWatcher(q);
                m_wUnlink[iProfileIndex] = new ManagementEventWatcher(q2);
                // Handlers are attached before Start, so the first event after starting is not
                // lost.
                m_wLink[iProfileIndex].EventArrived += LinkProgramToProfile;
                m_wUnlink[iProfileIndex].EventArrived += UnlinkProgramToProfile;
                m_wLink[iProfileIndex].Start();
                m_wUnlink[iProfileIndex].Start();

            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed; the watcher slots keep whatever state the
                // steps had reached.
                OutputDebugString("[Claymore][SetLinkProgram] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs on a WMI thread, not the UI thread. Events are ignored while MainPage.bSync is
        /// true.
        /// </summary>
        private void LinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
            if (MainPage.getInstance().bSync) return;
            // TargetInstance is the created Win32_Process, and its Name is the file name with
            // ".exe".
            var baseObject = (ManagementBaseObject)e.NewEvent.Properties["TargetInstance"].Value;
            string processName = baseObject.Properties["Name"].Value.ToString();
            // IniHelper and the profile list are touched only inside this dispatched action on the
            // UI thread.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                int index = IniHelper.getInstance().getProfileIndex();
                int iMatch = -1;
                for (int i = 0; i < MainPage.PROFILE.Length; i++)
                {
                    // i + 1 converts the 0-based loop to IniHelper's 1-based profile index.
                    IniHelper.getInstance().setProfileIndex(i + 1);
                    // Get each profile's LinkProgram's FileName only 
                    string strLinkProgramFileName = Path.GetFileName(IniHelper.getInstance().getProfile("Profile", "Link"));
                    if (processName.Equals(strLinkProgramFileName, StringComparison.OrdinalIgnoreCase))
                    {
                        iMatch = i;
                        break;
                    }
                }
                // Restored before acting on the result so IniHelper's shared index is unchanged.
                IniHelper.getInstance().setProfileIndex(index);
                // With no match, the current selection is left as it is.
                if (iMatch >= 0)
                {
                    MainPage.getInstance().lvProfileOnKb.SelectedIndex = iMatch;
                }
            }));
        }

        private void UnlinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
        }

        /// <summary>
        /// Dispatches on which button raised the event; the sender is cast to Button.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            if ((Button)sender == btnClose || (Button)sender == btnCancel)
            {
                Visibility = Visibility.Collapsed;
                MainPage.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
            }
            else if ((Button)sender == btnLinkProgram)
            {
                // A WinForms dialog, limited to .exe files and starting in the running assembly's
                // folder. Cancel leaves the text box unchanged.
                System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
                dlg.RestoreDirectory = true;
                dlg.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); 
                dlg.Filter = "Exe Files (*.exe)|*.exe";
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    tbProgramLink.Text = dlg.FileName; 
            }
            else if ((Button)sender == btnOK)
            {
                // Writes the path under this dialog's profile and then restores IniHelper's index.
                int index = IniHelper.getInstance().getProfileIndex();
                IniHelper.getInstance().setProfileIndex(m_iProfileIndex);
                IniHelper.getInstance().setProfile("Profile", "Link", tbProgramLink.Text);
                IniHelper.getInstance().setProfileIndex(index);
                // Strips the folder and extension because SetLinkProgram adds ".exe" back. An
                // empty text box gives an empty name, which makes SetLinkProgram stop this
                // profile's watchers.
                string strProcessName = Path.GetFileNameWithoutExtension(tbProgramLink.Text);
                MainPage.getInstance().m_bLink = true;
                MainPage.getInstance().InitProfileOnKb();
                // Subtracting 1 turns the 1-based profile index into the 0-based watcher slot.
                SetLinkProgram(m_iProfileIndex - 1, strProcessName);
                Visibility = Visibility.Collapsed;
                MainPage.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
            }
        }
    }
}
