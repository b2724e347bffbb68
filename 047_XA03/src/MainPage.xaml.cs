using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using NAudio.CoreAudioApi;

namespace XA03
{
    /// <summary>
    /// The plug-in page the host shows: the keyboard's profile list (lvProfileOnKb, moved by the profile key through
    /// Protocol's interface-3 reader), the key-assignment page and the firmware update. It starts the agent
    /// (XA03Agent.exe beside the plug-in) and the message window its replies go to, and mutes the microphone
    /// for the mic-mute key.
    /// </summary>
    public partial class MainPage : UserControl
    {
        private static MainPage m_instance = null;

        public static MainPage getInstance()
        {
            if (m_instance == null)
                m_instance = new MainPage();
            return m_instance;
        }

        public int m_iLanguageCode = 1033;

        public MainPage()
        {
            m_instance = this;
            InitializeComponent();
            Grid.SetColumn(Customize.getInstance(), 1);
            MainGrid.Children.Add(Customize.getInstance());

            new Register().RegistFormMessage();
            if (SendDataToAgent.FindWindow(SendDataToAgent.XA03_AGENT_CLASS, SendDataToAgent.XA03_AGENT_NAME) == IntPtr.Zero)
                Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\XA03Agent.exe");
        }

        public void LoadMultiLanguages(int iLanguageCode)
        {
            m_iLanguageCode = iLanguageCode;
            btnUpgrade.Content = MultiLang.getInstance().getLanguageString(m_iLanguageCode, "Firmware Update");
        }

        // Toggles the mute of the default recording device.
        public void SetMute()
        {
            using (MMDevice mic = new MMDeviceEnumerator().GetDefaultAudioEndpoint(DataFlow.Capture, Role.Communications))
                mic.AudioEndpointVolume.Mute = !mic.AudioEndpointVolume.Mute;
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            if (sender == btnUpgrade)
                new Upgrade().ShowDialog();
        }
    }
}
