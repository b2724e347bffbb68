/*
 * Shows a single dialog that links one of six profiles to an executable path, and watches for that
 * program to start so the matching profile is selected. The dialog's profile name and index come
 * from SetProfile, which must run before the window is shown. The stored path lives in the "Link
 * Program" section of the common config, keyed by the one-based profile number. Pressing OK saves
 * the path and rebuilds the profile list. It then re-arms that profile's pair of WMI process
 * watchers through SetLinkProgram. Their creation events drive LinkProgramToProfile, which
 * switches MainPage's selected profile.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Reflection;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Shapes;

using System.Windows.Input.StylusPlugIns;
using System.Windows.Ink;
using System.Windows.Forms;

namespace Spatha
{
    public partial class LinkProgram : Window
    {
        bool _isDragging;
        Point _mouseLocationWithinMe;
        private static LinkProgram m_instance = null;
        /// <summary>
        /// The window is created on the first call and the same instance is returned afterwards.
        /// </summary>
        public static LinkProgram getInstance()
        {
            if (m_instance == null)
                m_instance = new LinkProgram();

            return m_instance;
        }

        private String m_strProfileName = String.Empty;
        private int m_iProfileIndex = -1;

        public LinkProgram()
        {
            InitializeComponent();
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(LinkProgram_IsVisibleChanged);
        }

        void LinkProgram_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                //처음 보여 질 떄 호출 됨
                lblProfileName.Content = m_strProfileName;
                // The key is the profile index plus one, so profile 0 reads key "1"; with the
                // default index of -1 it would read key "0".
                tbProgramLink.Text = IniHelper.getInstance().getCommonConfig("Link Program", (m_iProfileIndex + 1).ToString());

                LoadMultiLanguages();
            }
            else
            {
                //화면에서 사라지기 직전 호출 됨
            }
        }

        private void LoadMultiLanguages()
        {
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Link to program");
            tipLinkProgram.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Link to program");
            btnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
            btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Cancel");
        }

        // Drag window by mouse
        public void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            this.DragMove();
        }

        public void SetProfile(String strProfileName, int iProfileIndex)
        {
            m_strProfileName = strProfileName;
            m_iProfileIndex = iProfileIndex;
        }

        public void DestroyLinkProgramMonitoring()
        {
            // Each of the six slots is one profile, indices 0 to 5. This detaches and stops the
            // watchers but does not dispose or clear them.
            for (int i = 0; i < 6; i++)
            {  
                if(m_wLink[i] != null)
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

        private ManagementEventWatcher[] m_wLink = new ManagementEventWatcher[6];     // for starting a program 
        private ManagementEventWatcher[] m_wUnlink = new ManagementEventWatcher[6];   // for terminating a program
        /// <summary>
        /// Expects the process name without ".exe", because the query appends the extension. An
        /// empty name only stops that profile's existing watchers and returns, leaving the array
        /// entries in place.
        /// </summary>
        public void SetLinkProgram(int iProfileIndex, String strProcessName)
        {
            try
            {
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
                // literal; for example, O'Brien becomes O\'Brien.
                String strEscaped = strProcessName.Replace("\\", "\\\\").Replace("'", "\\'");
                // The one-second TimeSpan is the WMI polling interval, so a start or exit can be
                // seen up to about a second late.
                WqlEventQuery lq = new WqlEventQuery("__InstanceCreationEvent", new TimeSpan(0, 0, 1), "TargetInstance isa 'Win32_Process' AND TargetInstance.Name = '" + strEscaped + ".exe'");
                WqlEventQuery uq = new WqlEventQuery("__InstanceDeletionEvent", new TimeSpan(0, 0, 1), "TargetInstance isa 'Win32_Process' AND TargetInstance.Name = '" + strEscaped + ".exe'");

                // Any previous watcher for this profile is detached, stopped and disposed before
                // being replaced, so one profile never keeps two live watchers.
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
       
                m_wLink[iProfileIndex] = new ManagementEventWatcher(lq);
                m_wUnlink[iProfileIndex] = new ManagementEventWatcher(uq);
                m_wLink[iProfileIndex].EventArrived += new EventArrivedEventHandler(LinkProgramToProfile);                
                m_wUnlink[iProfileIndex].EventArrived += new EventArrivedEventHandler(UnlinkProgramToProfile);                
                m_wLink[iProfileIndex].Start();
                m_wUnlink[iProfileIndex].Start();
            }
            catch (Exception e)
            {

            }
        }

        private void LinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
            // While MainPage reports a sync in progress, process starts are ignored.
            if (MainPage.getInstance().bSync)
                return;

            ManagementBaseObject target = ((ManagementBaseObject)(e.NewEvent["TargetInstance"]));
            // Win32_Process.Name includes the extension, such as "notepad.exe". It is compared
            // case-insensitively with the file name of each stored full path, such as
            // "C:\Tools\notepad.exe", which gives "notepad.exe".
            String strFound = target.Properties["Name"].Value.ToString();

            for (int i = 0; i < 6; ++i)
            {
                String strLink = System.IO.Path.GetFileName(IniHelper.getInstance().getCommonConfig("Link Program", (i + 1).ToString()));
                if (strFound.Equals(strLink, StringComparison.OrdinalIgnoreCase))
                {
                    // The event arrives on a WMI thread, so the list selection is posted to this
                    // window's dispatcher.
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        this.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            MainPage.getInstance().LvProfile.SelectedIndex = i;
                        }));
                    });

                    // The lambda reads the loop variable i when it runs later, and breaking here
                    // keeps i at the matched profile's index.
                    break;
                }
            }
        }

        private void UnlinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (sender == btnClose || sender == btnCancel)
            {
                this.Visibility = Visibility.Hidden;
            }
            else if (sender == btnLinkProgram)
            {
                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                ofd.RestoreDirectory = true;
                // The file dialog opens in the folder of the running assembly and shows only .exe
                // files.
                ofd.InitialDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                ofd.Filter = "Exe Files (*.exe)|*.exe";

                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    tbProgramLink.Text = ofd.FileName;
            }
            else if (sender == btnOK)
            {
                // The full path is saved first; the watcher gets only the bare file name without
                // its extension, to match the query's added ".exe".
                IniHelper.getInstance().setCommonConfig("Link Program", (m_iProfileIndex + 1).ToString(), tbProgramLink.Text);
                String strLink = System.IO.Path.GetFileNameWithoutExtension(tbProgramLink.Text);

                MainPage.getInstance().m_bLink = true;
                MainPage.getInstance().CreateProfileList();
                SetLinkProgram(m_iProfileIndex, strLink);
                this.Visibility = Visibility.Hidden;
            }
        }
    }
}
