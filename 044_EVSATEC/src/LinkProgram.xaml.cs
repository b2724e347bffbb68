using Microsoft.Win32;
using System;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using Application = System.Windows.Application;
using DataFormats = System.Windows.Forms.DataFormats;

namespace EVSATEC
{
    /// <summary>
    /// LinkProgram.xaml 的互動邏輯
    /// </summary>
    public partial class LinkProgram : Window
    {
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        public static LinkProgram getInstance()
        {
            if (m_instance == null)
                m_instance = new LinkProgram();

            return m_instance;
        }

        private bool _isDragging = false;
        private Point _mouseLocationWithinMe;

        private string m_strProfileName = string.Empty;
        private int m_iProfileIndex = -1;

        private ManagementEventWatcher[] m_wLink = new ManagementEventWatcher[3];
        private ManagementEventWatcher[] m_wUnlink = new ManagementEventWatcher[3];

        public LinkProgram()
        {
            InitializeComponent();
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {
            }
            else
            {
                lblProfileName.Content = m_strProfileName;
                tbProgramLink.Text = IniHelper.getInstance().getCommonConfig("Link Program", (m_iProfileIndex + 1).ToString());

                LoadMultiLanguages();
            }
        }

        private void LoadMultiLanguages()
        {
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, @"Link to program");
            tipLinkProgram.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, @"Link to program");
            btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, @"CANCEL");
            btnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, @"OK");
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

        public void DestroyLinkProgramMonitoring()
        {
            for (int iProfile = 0; iProfile < 3; iProfile++)
            {
                if (m_wLink[iProfile] != null)
                {
                    m_wLink[iProfile].EventArrived -= LinkProgramToProfile;
                    m_wLink[iProfile].Stop();
                }
                if (m_wUnlink[iProfile] != null)
                {
                    m_wUnlink[iProfile].EventArrived -= UnlinkProgramToProfile;
                    m_wUnlink[iProfile].Stop();
                }
            }
        }

        public void SetLinkProgram(int iProfileIndex, string strProcessName)
        {
            try
            {
                // 處理空字串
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

                // 跳脫 WQL 特殊字元
                string strQueryName = strProcessName.Replace("\\", "\\\\").Replace("'", "\\'");

                // 增加事件偵測：新增Instance
                WqlEventQuery wqlEvent_Link = new WqlEventQuery("__InstanceCreationEvent",
                    new TimeSpan(0, 0, 1), "TargetInstance isa 'Win32_Process' AND TargetInstance.Name = '" + strQueryName + ".exe'");
                WqlEventQuery wqlEvent_Unlink = new WqlEventQuery("__InstanceDeletionEvent",
                    new TimeSpan(0, 0, 1), "TargetInstance isa 'Win32_Process' AND TargetInstance.Name = '" + strQueryName + ".exe'");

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

                m_wLink[iProfileIndex] = new ManagementEventWatcher(wqlEvent_Link);
                m_wUnlink[iProfileIndex] = new ManagementEventWatcher(wqlEvent_Unlink);

                m_wLink[iProfileIndex].EventArrived += new EventArrivedEventHandler(LinkProgramToProfile);
                m_wUnlink[iProfileIndex].EventArrived += new EventArrivedEventHandler(UnlinkProgramToProfile);

                m_wLink[iProfileIndex].Start();
                m_wUnlink[iProfileIndex].Start();
            }
            catch (System.Exception ex)
            {
                OutputDebugString("[EVSATEC][SetLinkProgram] Exception: " + ex.Message.ToString());
            }
        }

        private void LinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
            if (MainPage.getInstance().bSync != false) return;

            ManagementBaseObject mbo = e.NewEvent.Properties["TargetInstance"].Value as ManagementBaseObject;
            string strProcessName = mbo.Properties["Name"].Value.ToString();

            string strProfileProcessName = string.Empty;
            for (int i = 0; i < 3; i++)
            {
                strProfileProcessName = System.IO.Path.GetFileName(IniHelper.getInstance().getCommonConfig("Link Program", (i + 1).ToString()));
                if (strProcessName.Equals(strProfileProcessName, StringComparison.OrdinalIgnoreCase))
                {
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            MainPage.getInstance().LvProfile.SelectedIndex = i;
                        }));
                    });
                    return;
                }
            }
        }

        private void UnlinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
        }

        private void OnClick(object sender, EventArgs e)
        {

            if ((Button)sender == btnClose || (Button)sender == btnCancel)
            {
                this.Visibility = Visibility.Hidden;
            }
            else if ((Button)sender == btnLinkProgram)
            {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();

                openFileDialog.RestoreDirectory = true;

                openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                openFileDialog.Filter = "Exe Files (*.exe)|*.exe";
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    this.tbProgramLink.Text = openFileDialog.FileName;
            }
            else if ((Button)sender == btnOK)
            {
                IniHelper.getInstance().setCommonConfig("Link Program", (m_iProfileIndex + 1).ToString(), tbProgramLink.Text);

                string strProcessName = System.IO.Path.GetFileNameWithoutExtension(tbProgramLink.Text);
                
                MainPage.getInstance().m_bLink = true;
                MainPage.getInstance().CreateProfileList();
                SetLinkProgram(m_iProfileIndex, strProcessName);
                MainPage.getInstance().ChangeProfile(MainPage.getInstance().deviceState.iCurrentProfileIndex, 0);

                this.Visibility = Visibility.Hidden;
            }
        }

        private static LinkProgram m_instance = null;
    }
}
