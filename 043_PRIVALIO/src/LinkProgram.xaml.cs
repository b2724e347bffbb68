/*
 * Lets the user link an executable to a keyboard profile, and uses WMI process watchers to select
 * that profile when the program starts. SetProfile stores a profile name and its 1-based index
 * before the window is shown. On becoming visible the window reads the saved path, and OK writes
 * the path back and calls SetLinkProgram with the zero-based slot. SetLinkProgram keeps one
 * creation watcher and one deletion watcher per profile slot. Each IniHelper access switches the
 * helper's shared current profile index and then restores the previous one. LinkProgramToProfile
 * moves to the UI thread and scans every profile's saved link for a file-name match.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Management;
using System.IO;
using System.Reflection;
using System.Threading;

namespace PRIVALIO
{
    /// <summary>
    /// LinkProgram.xaml 的互動邏輯
    /// </summary>
    public partial class LinkProgram : Window
    {
        #region Debug Log
        /// <summary>
        /// The attribute binds the extern declaration below it to the Win32 debug-output function,
        /// which the catch in SetLinkProgram uses for logging.
        /// </summary>
        [DllImport("kernel32.dll")]

        public static extern void OutputDebugString(string message);
        #endregion // Debug Log
        #region Stupid pattern-breaking singleton stuff
        /// <summary>
        /// Lazily creates one shared window. The constructor is public and does not set m_instance,
        /// so windows created with new are not the one returned here.
        /// </summary>
        public static LinkProgram getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new LinkProgram();
            }
            return m_instance;
        }
        private static LinkProgram m_instance = null;
        #endregion // Stupid pattern-breaking singleton stuff

        #region private member variables
        private string m_strProfileName = string.Empty;
        /// <summary>
        /// Stays -1 until SetProfile runs. IniHelper uses it as a 1-based index, and the watcher
        /// arrays use it minus one, so profile 1 maps to watcher slot 0.
        /// </summary>
        private int m_iProfileIndex = -1;

        /// <summary>
        /// Sized once from MainPage.PROFILE.Length. Slot i holds the watcher for the profile whose
        /// IniHelper index is i + 1.
        /// </summary>
        private ManagementEventWatcher[] m_wLink = new ManagementEventWatcher[MainPage.PROFILE.Length];
        private ManagementEventWatcher[] m_wUnlink = new ManagementEventWatcher[MainPage.PROFILE.Length];
        #endregion

        #region public member methods
        public LinkProgram()
        {
            InitializeComponent();
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
        }

        /// <summary>
        /// On show, reads the Link entry of the stored profile. It switches IniHelper to that index
        /// and then restores the previous one, so the app's current profile is unchanged.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
            {
                lblProfileName.Content = m_strProfileName;
                int piProfileIndex = IniHelper.getInstance().getProfileIndex();
                IniHelper.getInstance().setProfileIndex(m_iProfileIndex);
                tbProgramLink.Text = IniHelper.getInstance().getProfile("Profile", "Link");
                IniHelper.getInstance().setProfileIndex(piProfileIndex);
            }
            else
            {

            }
        }

        #region frame cotrol method
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        bool _isDragging;
        Point _mouseLocationWithinMe;
        /// <summary>
        /// While _isDragging is set, positions the element on its parent Canvas, offset by
        /// _mouseLocationWithinMe so the grabbed point stays under the cursor.
        /// </summary>
        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging)
            {
                Point p = e.GetPosition(this.Parent as UIElement);
                Canvas.SetLeft(this, p.X - _mouseLocationWithinMe.X);
                Canvas.SetTop(this, p.Y - _mouseLocationWithinMe.Y);
            }
        }
        #endregion // frame cotrol method

        /// <summary>
        /// Must be called before the window is shown, because both the visibility handler and the
        /// OK button read these values.
        /// </summary>
        public void SetProfile(string strProfileName, int iProfileIndex)
        {
            m_strProfileName = strProfileName;
            m_iProfileIndex = iProfileIndex;
        }

        /// <summary>
        /// Unhooks and stops every existing watcher but neither disposes nor clears them. A later
        /// SetLinkProgram still finds and disposes them before creating new ones.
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

        /// <summary>
        /// iProfileIndex is a zero-based watcher slot. An empty name stops that slot's watchers and
        /// returns. A null name or an out-of-range index throws, and the catch below handles it.
        /// </summary>
        public void SetLinkProgram(int iProfileIndex, string strProcessName)
        {
            try
            {
                // Get the string from textbox.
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

                // Escapes backslashes and single quotes so the name stays inside the quoted WQL
                // string literal. For example, a ' in the name becomes \'.
                string strEscapedName = strProcessName.Replace("\\", "\\\\").Replace("'", "\\'");

                // WMI is polled within a 1-second interval. The query appends ".exe", so the name
                // "game" matches only a process named game.exe.
                WqlEventQuery wLink = new WqlEventQuery(
                    "__InstanceCreationEvent",
                    new TimeSpan(0, 0, 1),
                    "TargetInstance isa 'Win32_Process' " + "AND TargetInstance.Name = '" + strEscapedName + ".exe'");

                WqlEventQuery wUnlink = new WqlEventQuery(
                    "__InstanceDeletionEvent",
                    new TimeSpan(0, 0, 1),
                    "TargetInstance isa 'Win32_Process' " + "AND TargetInstance.Name = '" + strEscapedName + ".exe'");

                // Old watchers are unhooked and stopped before being disposed and replaced.
                // Without this, a relink would leave the previous query still raising events.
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

                m_wLink[iProfileIndex] = new ManagementEventWatcher(wLink);
                m_wUnlink[iProfileIndex] = new ManagementEventWatcher(wUnlink);
                // Attach the event handler to the event watcher.
                m_wLink[iProfileIndex].EventArrived += new EventArrivedEventHandler(LinkProgramToProfile);
                m_wUnlink[iProfileIndex].EventArrived += new EventArrivedEventHandler(UnlinkProgramToProfile);
                // Activate the subscription
                m_wLink[iProfileIndex].Start();
                m_wUnlink[iProfileIndex].Start();

            }
            catch (Exception e)
            {
                // Any failure, such as a bad slot or a WMI error, is only written to debugger
                // output. The slot may then be left without working watchers.
                OutputDebugString("[Claymore][SetLinkProgram] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Runs on a WMI thread and does nothing while MainPage.bSync is true. The process name is
        /// read here, before the handler switches to the UI thread.
        /// </summary>
        private void LinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
            if (MainPage.getInstance().bSync == true)
            {
                return;
            }

            ManagementBaseObject targetInstance = (ManagementBaseObject)e.NewEvent.Properties["TargetInstance"].Value;
            
            string svalue = targetInstance.Properties["Name"].Value.ToString();
            // Queued to the UI thread because the IniHelper index switching and the profile list
            // box are used there.
            this.Dispatcher.BeginInvoke((System.Action)(() =>
            {
                int piProfileIndex_Back = IniHelper.getInstance().getProfileIndex();
                int iMatch = -1;
                for (int i = 0; i < MainPage.PROFILE.Length; i++)
                {
                    // IniHelper profiles are 1-based, so slot i reads profile i + 1. The saved
                    // link is reduced to its file name and compared to the process name, ignoring
                    // case. For example, "C:\Games\Foo.exe" matches the process "foo.exe". The
                    // first match wins.
                    IniHelper.getInstance().setProfileIndex(i + 1);
                    string strProfileName = Path.GetFileName(IniHelper.getInstance().getProfile("Profile", "Link"));
                    if (svalue.Equals(strProfileName, StringComparison.OrdinalIgnoreCase))
                    {
                        iMatch = i;
                        break;
                    }
                }
                IniHelper.getInstance().setProfileIndex(piProfileIndex_Back);
                // With no match, the selection stays as it is. Otherwise list index i is selected,
                // which matches watcher slot i.
                if (iMatch >= 0)
                {
                    MainPage.getInstance().lvProfileOnKb.SelectedIndex = iMatch;
                }
            }));
        }

        private void UnlinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
        }
        #endregion // public member methods

        #region EVENT
        /// <summary>
        /// The sender is cast to Button, so any other sender throws InvalidCastException. Close and
        /// Cancel hide the window and its mask without saving.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            if ((Button)sender == btnClose || (Button)sender == btnCancel)
            {
                this.Visibility = System.Windows.Visibility.Hidden;
                MainPage.getInstance().ImPopup_mask.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if ((Button)sender == btnLinkProgram)
            {
                // Starts in the executable's own folder and lists only .exe files. The text box
                // changes only when the dialog returns OK.
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.RestoreDirectory = true;
                openFileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                openFileDialog.Filter = "Exe Files (*.exe)|*.exe";
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    tbProgramLink.Text = openFileDialog.FileName;
            }
            else if ((Button)sender == btnOK)
            {
                // Saves the path under the stored profile index, then restores IniHelper's
                // previous index.
                int piProfileIndex_Back = IniHelper.getInstance().getProfileIndex();
                IniHelper.getInstance().setProfileIndex(m_iProfileIndex);
                IniHelper.getInstance().setProfile("Profile", "Link", tbProgramLink.Text);
                IniHelper.getInstance().setProfileIndex(piProfileIndex_Back);

                // An empty text box gives an empty process name, which makes SetLinkProgram stop
                // that slot's watchers. m_iProfileIndex - 1 converts the 1-based profile to its
                // zero-based watcher slot.
                string strProcessName = Path.GetFileNameWithoutExtension(tbProgramLink.Text);
                SetLinkProgram(m_iProfileIndex - 1, strProcessName);

                MainPage.getInstance().m_bLink = true;
                MainPage.getInstance().InitProfileOnKb();

                this.Visibility = System.Windows.Visibility.Hidden;
                MainPage.getInstance().ImPopup_mask.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        #endregion // EVENT
    }
}
