/*
 * Lets the user tie a profile to an executable and switches the keyboard profile when that program
 * starts. SetProfile records which profile the dialog edits; showing the dialog reads that
 * profile's stored Link path, and OK writes it back and calls SetLinkProgram. SetLinkProgram keeps
 * one pair of WMI event watchers per profile slot, polling for creation and deletion of a process
 * with the linked name. When a creation event arrives, LinkProgramToProfile rescans every
 * profile's Link on the UI thread and selects the first match in the main page's profile list.
 * Each IniHelper access for another profile switches IniHelper's current index and then restores
 * it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Management;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;

namespace X801
{
    /// <summary>
    /// LinkProgram.xaml 的互動邏輯
    /// </summary>
    public partial class LinkProgram : System.Windows.Window
    {
        #region property
        private bool _isDragging;
        private System.Windows.Point _mouseLocationWithinMe;
        #endregion

        #region public
        /// <summary>
        /// Sends text to the attached debugger's output through kernel32; used to log caught
        /// exceptions.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Creates the window on the first call and returns that same instance afterwards.
        /// </summary>
        public static LinkProgram getInstance()
        {
            if (m_instance == null)
                m_instance = new LinkProgram();
            return m_instance;
        }
        #endregion
        #region singleton
        static LinkProgram m_instance = null;
        #endregion

        #region variable
        private string m_strProfileName = string.Empty;
        /// <summary>
        /// Profile index in IniHelper's numbering, -1 until SetProfile runs; watcher slots use this
        /// value minus one, so profile 3 maps to m_wLink[2].
        /// </summary>
        private int m_iProfileIndex = -1;

        // 設定檔綁連程式
        private ManagementEventWatcher[] m_wLink = new ManagementEventWatcher[MainPage.PROFILE.Length]; // Linking Event
        /// <summary>
        /// m_wLink and m_wUnlink hold one watcher each per profile slot, sized by
        /// MainPage.PROFILE.Length; entries stay null until SetLinkProgram gives that slot a
        /// program name.
        /// </summary>
        private ManagementEventWatcher[] m_wUnlink = new ManagementEventWatcher[MainPage.PROFILE.Length]; // Unlinking Event
        #endregion

        public LinkProgram()
        {
            InitializeComponent();
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only on becoming visible. It reads the edited profile's Link by switching
            // IniHelper to m_iProfileIndex and then restoring the previous index, so the rest of
            // the program still sees its own current profile.
            if ((bool)e.NewValue)
            {
                lblProfileName.Content = m_strProfileName;
                int iCurrentIndex = IniHelper.getInstance().getProfileIndex();
                IniHelper.getInstance().setProfileIndex(m_iProfileIndex);
                tbProgramLink.Text = IniHelper.getInstance().getProfile("Profile", "Link");
                IniHelper.getInstance().setProfileIndex(iCurrentIndex);
            }
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            // DragMove moves the window while the left mouse button is held down.
            DragMove();
        }

        public void SetProfile(string strProfileName, int iProfileIndex)
        {
            m_strProfileName = strProfileName;
            m_iProfileIndex = iProfileIndex;
        }

        /// <summary>
        /// Unsubscribes and stops every slot's watchers but keeps the objects, so a later
        /// SetLinkProgram disposes and replaces them. Removing a freshly built delegate works
        /// because delegate equality compares target and method.
        /// </summary>
        public void DestroyLinkProgramMonitoring()
        {
            for (int i = 0; i < MainPage.PROFILE.Length; i++)
            {
                if (m_wLink[i] != null)
                {
                    m_wLink[i].EventArrived -= new EventArrivedEventHandler(LinkProgramToProfile);
                    m_wLink[i].Stop();
                }
                if (m_wUnlink[i] != null)
                {
                    m_wUnlink[i].EventArrived -= new EventArrivedEventHandler(UnlinkProgramToProfile);
                    m_wUnlink[i].Stop();
                }
            }
        }

        public void SetLinkProgram(int iProfileIndex, string strProcessName)
        {
            try
            {
                // An empty name turns monitoring off for this slot only: the watchers are
                // unsubscribed and stopped but stay allocated. A null name throws here and lands
                // in the catch below.
                if (strProcessName.Equals(""))
                {
                    if (m_wLink[iProfileIndex] != null)
                    {
                        m_wLink[iProfileIndex].EventArrived -= new EventArrivedEventHandler(LinkProgramToProfile);
                        m_wLink[iProfileIndex].Stop();
                    }
                    if (m_wUnlink[iProfileIndex] != null)
                    {
                        m_wUnlink[iProfileIndex].EventArrived -= new EventArrivedEventHandler(UnlinkProgramToProfile);
                        m_wUnlink[iProfileIndex].Stop();
                    }
                    return;
                }

                // Doubles backslashes and escapes single quotes so the name can sit inside a
                // quoted WQL string; for example a'b becomes a\'b. The name arrives without an
                // extension, so .exe is appended in the query, and the one-second interval sets
                // how often WMI polls for started or ended processes.
                string strEscapedName = strProcessName.Replace("\\", "\\\\").Replace("'", "\\'");
                WqlEventQuery queryLink = new WqlEventQuery("__InstanceCreationEvent", new TimeSpan(0, 0, 1), "TargetInstance isa 'Win32_Process' AND TargetInstance.Name = '" + strEscapedName + ".exe'");
                WqlEventQuery queryUnlink = new WqlEventQuery("__InstanceDeletionEvent", new TimeSpan(0, 0, 1), "TargetInstance isa 'Win32_Process' AND TargetInstance.Name = '" + strEscapedName + ".exe'");

                // The old pair is unsubscribed and stopped, then disposed and replaced; the new
                // pair is subscribed before Start.
                if (m_wLink[iProfileIndex] != null)
                {
                    m_wLink[iProfileIndex].EventArrived -= new EventArrivedEventHandler(LinkProgramToProfile);
                    m_wLink[iProfileIndex].Stop();
                }
                if (m_wUnlink[iProfileIndex] != null)
                {
                    m_wUnlink[iProfileIndex].EventArrived -= new EventArrivedEventHandler(UnlinkProgramToProfile);
                    m_wUnlink[iProfileIndex].Stop();
                }

                if (m_wLink[iProfileIndex] != null) m_wLink[iProfileIndex].Dispose();
                if (m_wUnlink[iProfileIndex] != null) m_wUnlink[iProfileIndex].Dispose();
                m_wLink[iProfileIndex] = new ManagementEventWatcher(queryLink);
                m_wUnlink[iProfileIndex] = new ManagementEventWatcher(queryUnlink);
                m_wLink[iProfileIndex].EventArrived += new EventArrivedEventHandler(LinkProgramToProfile);
                m_wUnlink[iProfileIndex].EventArrived += new EventArrivedEventHandler(UnlinkProgramToProfile);
                m_wLink[iProfileIndex].Start();
                m_wUnlink[iProfileIndex].Start();
            }
            catch (Exception ex)
            {
                // Any failure, such as an index outside the watcher arrays or a WMI error, is only
                // logged and not rethrown.
                OutputDebugString("[Claymore][SetLinkProgram] Exception: " + ex.Message.ToString());
            }
        }

        private void LinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
            // Runs on a WMI thread; while MainPage.bSync is set, program starts are ignored.
            if (MainPage.getInstance().bSync)
                return;

            // The Name of a Win32_Process includes its extension, for example foo.exe, which
            // matches how GetFileName reduces the stored path below.
            ManagementBaseObject targetInstance = (ManagementBaseObject)e.NewEvent.Properties["TargetInstance"].Value;
            string strProcessName = targetInstance.Properties["Name"].Value.ToString();

            // IniHelper's current index and lvProfileOnKb are shared with the UI, so the lookup is
            // marshalled onto the UI thread through the dispatcher.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                int iCurrentIndex = IniHelper.getInstance().getProfileIndex();
                int iSelected = -1;
                // Rescans all profiles rather than using the slot whose watcher fired. The
                // comparison ignores case, so a Link of C:\Games\FOO.EXE matches foo.exe, and if
                // several profiles link the same program the lowest index wins. IniHelper indexes
                // start at 1, hence i + 1.
                for (int i = 0; i < MainPage.PROFILE.Length; i++)
                {
                    IniHelper.getInstance().setProfileIndex(i + 1);
                    string strLinkName = System.IO.Path.GetFileName(IniHelper.getInstance().getProfile("Profile", "Link"));
                    if (strProcessName.Equals(strLinkName, StringComparison.OrdinalIgnoreCase))
                    {
                        iSelected = i;
                        break;
                    }
                }
                IniHelper.getInstance().setProfileIndex(iCurrentIndex);
                // i is the 0-based list position, one less than the matching IniHelper index.
                if (iSelected >= 0)
                    MainPage.getInstance().lvProfileOnKb.SelectedIndex = iSelected;
            }));
        }

        private void UnlinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (sender == btnClose || sender == btnCancel)
            {
                this.Visibility = Visibility.Collapsed;
                MainPage.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
            }
            else if (sender == btnLinkProgram)
            {
                // Only fills the text box; nothing is saved until OK. The dialog opens in the
                // folder of the running executable and lists .exe files.
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.RestoreDirectory = true;
                openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                openFileDialog.Filter = "Exe Files (*.exe)|*.exe";
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    tbProgramLink.Text = openFileDialog.FileName;
                MainPage.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
            }
            else if (sender == btnOK)
            {
                // Saves the Link path to the edited profile with the same switch-and-restore of
                // IniHelper's index.
                int iCurrentIndex = IniHelper.getInstance().getProfileIndex();
                IniHelper.getInstance().setProfileIndex(m_iProfileIndex);
                IniHelper.getInstance().setProfile("Profile", "Link", tbProgramLink.Text);
                IniHelper.getInstance().setProfileIndex(iCurrentIndex);

                // An empty text box yields an empty name, so SetLinkProgram stops that slot's
                // watchers instead of arming new ones. The slot is m_iProfileIndex - 1 because
                // IniHelper profile indexes are one higher.
                string strProcessName = System.IO.Path.GetFileNameWithoutExtension(tbProgramLink.Text);
                MainPage.getInstance().m_bLink = true;
                MainPage.getInstance().InitProfileOnKb();
                SetLinkProgram(m_iProfileIndex - 1, strProcessName);

                this.Visibility = Visibility.Collapsed;
                MainPage.getInstance().ImPopup_mask.Visibility = Visibility.Hidden;
            }
        }
    }
}
