/*
 * Drives an audio-settings panel: it shows and changes playback and record device state, volume,
 * mute and format through SSDeviceControl, passes profile and effect choices to SonicStudioHelper,
 * and plays test sounds with NAudio. One instance is built at class load and handed out by
 * getInstance. Becoming visible sets up device enumeration and notifications, refreshes the
 * controls and starts a 100 ms timer that draws channel peak meters; becoming hidden tears these
 * down. Slider handlers act only between a slider's mouse-down and mouse-up, and save the profile
 * on release. The speaker tests and the general test sound share one static output and reader, and
 * each new sound stops the one playing.
 */
namespace Fusion500
{

	using NAudio.CoreAudioApi;
	using NAudio.Wave;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Threading;

	public partial class SonicStudio : UserControl
	{
		/// <summary>
		/// Sends text to an attached debugger; every catch block in this class logs its exception
		/// message through it and then carries on.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern void OutputDebugString(string message);

		/// <summary>
		/// Ticks on the UI thread once the panel is visible, updating the eight peak meters; it is
		/// stopped again when the panel hides.
		/// </summary>
		private DispatcherTimer _timer = new DispatcherTimer();

		/// <summary>
		/// Untranslated profile names from SonicStudioHelper. CbProfile shows their translations in
		/// the same order, so an index into one is an index into the other.
		/// </summary>
		private static readonly List<string> ProfilesList = new List<string>();
		private MediaPlayer m_SurroundPlayer = new MediaPlayer();
		/// <summary>
		/// Built by the static initializer when the class is first used, so the private constructor
		/// runs then, and getInstance always returns this one object.
		/// </summary>
		private static SonicStudio m_instance = new SonicStudio();

		/// <summary>
		/// Current test-sound output and its file reader, shared by BtnPlay_Click and VR_SPK_Click;
		/// each new sound replaces both after stopping and disposing any that is still playing.
		/// </summary>
		private static WasapiOut m_WasApiOut;
		private static WaveFileReader m_WaveFileReader;

		/// <summary>
		/// Each flag is true only while the left button is held on that slider, from its
		/// PreviewMouseLeftButtonDown to its PreviewMouseLeftButtonUp. The ValueChanged handlers
		/// act only then, so values set from code, as UpdateUI_DeviceVolume does, neither move the
		/// value label nor write back to the device.
		/// </summary>
		private bool m_b_SbPlayVol_MouseLeftButtonDown = false;
		private bool m_b_SbRecVol_MouseLeftButtonDown = false;

		private bool m_b_SbReverb_MouseLeftButtonDown = false;
		private bool m_b_SbEQ1_MouseLeftButtonDown = false;
		private bool m_b_SbEQ2_MouseLeftButtonDown = false;
		private bool m_b_SbEQ3_MouseLeftButtonDown = false;
		private bool m_b_SbEQ4_MouseLeftButtonDown = false;
		private bool m_b_SbEQ5_MouseLeftButtonDown = false;
		private bool m_b_SbEQ6_MouseLeftButtonDown = false;
		private bool m_b_SbEQ7_MouseLeftButtonDown = false;
		private bool m_b_SbEQ8_MouseLeftButtonDown = false;
		private bool m_b_SbEQ9_MouseLeftButtonDown = false;
		private bool m_b_SbEQ10_MouseLeftButtonDown = false;
		private bool m_b_SbBassBoost_MouseLeftButtonDown = false;
		private bool m_b_SbCompressor_MouseLeftButtonDown = false;
		private bool m_b_SbVoiceClarity_MouseLeftButtonDown = false;
		private bool m_b_SbNoiseGate_MouseLeftButtonDown = false;
		private bool m_b_SbPerfectVoice_MouseLeftButtonDown = false;

		public static SonicStudio getInstance()
		{
			return m_instance;
		}

		/// <summary>
		/// Sounds folder two levels above the folder of the running assembly; test files are read
		/// from its subfolders 71 and 20 and from the folder itself.
		/// </summary>
		private static String VR_WAV_PATH = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\..\\..\\Sounds\\";
		/// <summary>
		/// Adds the channel-mixer and save-profile panels to the canvas, binds the view to the
		/// SonicStudioHelper instance and fills the EQ, reverb and format lists. The timer is only
		/// configured here; it starts when the panel becomes visible. Any exception is logged and
		/// leaves the panel partly built.
		/// </summary>
		private SonicStudio()
		{
			try
			{
				this.InitializeComponent();

				// Both panels stay on the canvas for the panel's lifetime; BtnMixer_Click and the
				// Save button show them by setting their Visibility.
				CvSonicStudio.Children.Add(ChannelMixer.getInstance());
				CvSonicStudio.Children.Add(SSProfile.getInstance());

				IsVisibleChanged += new DependencyPropertyChangedEventHandler(SonicStudio_IsVisibleChanged);
				this.DataContext = SonicStudioHelper.getInstance();

				CreateEQProfilesList();
				LoadReverbProfilesList();
				CreateFormatList();

				// 100 ms gives ten meter refreshes per second.
				_timer.Interval = TimeSpan.FromMilliseconds(100);
				_timer.Tick += new EventHandler(_timer_Tick);
			}
			catch(Exception e)
			{
				OutputDebugString("[Fusion500][SonicStudio] Exception: " + e.Message.ToString());
			}
		}

		/// <summary>
		/// NewValue is true when the panel appears and false when it hides. On show, the device
		/// control gets its enumerator, registers for device notifications and loads devices before
		/// the render and capture controls are refreshed, because those refreshes read from it.
		/// </summary>
		private void SonicStudio_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				if((bool)e.NewValue)
				{
					CreateAudioProfilesList(null);
					LoadReverbProfilesList();
					SSDeviceControl.getInstance().GetEnumerator();
					SSDeviceControl.getInstance().RegisterNotification();
					SSDeviceControl.getInstance().GetDevices();

					UpdateUI_Device(DataFlow.Render);
					UpdateUI_Device(DataFlow.Capture);

					// Meters start at zero so levels from the last time the panel was shown don't
					// linger until the first tick.
					PbFL.Value = PbFR.Value = PbSL.Value = PbSR.Value = PbRL.Value = PbRR.Value = PbCenter.Value = PbSub.Value = 0;

					_timer.Start();
				}
				else
				{
					// Stopping the timer before Dispose means no later tick asks the disposed
					// device control for peaks; ticks run on this same UI thread, so none can run
					// between these lines.
					SSDeviceControl.getInstance().UnregisterNotification();
					_timer.Stop();
					SSDeviceControl.getInstance().Dispose();
				}
			}
			catch(Exception ex)
			{
				OutputDebugString("[Fusion500][SonicStudio_IsVisibleChanged] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Reloads every label and tooltip for MainPage.LANGUAGE_CODE, then rebuilds the profile
		/// and reverb lists with translated names and passes the call on to the two child panels.
		/// </summary>
		public void LoadMultiLanguages()
		{
			LbPlayDev.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "PLAYBACK DEVICE");
			LbRecDev.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "RECORD DEVICE");
			LbSoundOpt.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SOUND OPTIMIZATION");
			LbMic.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "MICROPHONE");

			BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Default"); ;
			BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Save");

			CheckDevHP.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Click to set this device as the default playback device");
			CheckHPMute.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mute/Unmute this device");
			BtnHPMixer.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Open the Channel Mixer panel");
			CbPlayBitRate.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Select the output device's bit depth");
			CbPlaySampleRate.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Select the output device's sampling frequency");

			CheckDevMIC.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Click to set this device as the default capture device");
			CheckMicMute.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mute/Unmute this device");
			CheckMicMonitor.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Start/Stop listening to this device");

			CbProfile.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Select audio profile");
			BtnDelete.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Delete audio profile");
			BtnExport.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Export audio profile");
			BtnImport.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Import audio profile");

			CheckVR.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enable/Disable the Virtual Surround effect");
			BtnPlay.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Play a general test sound to test Virtual Surround");
			CheckFL.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Play a test sound to test Front Left speaker");
			CheckFR.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Play a test sound to test Front Right speaker");
			CheckSL.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Play a test sound to test Side Left speaker");
			CheckSR.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Play a test sound to test Side Right speaker");
			CheckRL.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Play a test sound to test Rear Left speaker");
			CheckRR.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Play a test sound to test Rear Right speaker");
			CheckCenter.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Play a test sound to test Front Center speaker");

			CheckReverb.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enable/Disable the Reverb effect");
			CbReverb.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Select your prefered Reverb preset");

			CheckEQ.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enable/Disable the Equalizer effect");
			CbEQ.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Select your prefered Equalizer preset");

			CheckBassBoost.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enable/Disable the Bass Boost effect");
			CheckCompressor.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enable/Disable the Compressor effect");
			CheckVoiceClarity.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enable/Disable the Voice Clarity effect");
			CheckNoiseGate.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enable/Disable the Noise Gate effect");
			CheckPerfectVoice.ToolTip = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enable/Disable the Perfect Voice effect");

			LbBassBoost.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Bass boost");
			// The bass boost label gets leading spaces that depend on the language code: five for
			// 1040, none for 1036 and ten for any other code.
			if (MainPage.LANGUAGE_CODE == 1040)
				LbBassBoost.Content = LbBassBoost.Content.ToString().Insert(0, "     ");
			else if(MainPage.LANGUAGE_CODE != 1036)
				LbBassBoost.Content = LbBassBoost.Content.ToString().Insert(0, "          ");
			LbCompressor.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Compressor");
			LbVoiceClarity.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Voice clarity");
			LbNoiseGate.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Noise gate");
			LbPerfectVoice.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Perfect voice");

			// Passing null reselects the entry at SonicStudioHelper's ProfileIndex rather than
			// matching a name.
			UpdateAudioProfilesListLanguage(null);
			LoadReverbProfilesList();

			ChannelMixer.getInstance().LoadMultiLanguages();
			SSProfile.getInstance().LoadMultiLanguages();
		}

		/// <summary>
		/// Meter values are peaks times 100, cast to int, so a peak of 0.456 shows as 45. Index
		/// order is front left, front right, center, sub, rear left, rear right, side left, side
		/// right.
		/// </summary>
		private void _timer_Tick(object sender, EventArgs e)
		{
			AudioMeterInformationChannels channelPeaks = SSDeviceControl.getInstance().GetChannelPeaks();
			// A null result leaves every meter at its last value.
			if (channelPeaks == null)
				return;
			try
			{
				// Each meter is set only if the device reports that many channels, so a
				// two-channel device moves just FL and FR and the other six keep their values.
				if (channelPeaks.Count > 0) PbFL.Value = (int)(channelPeaks[0] * 100);
				if (channelPeaks.Count > 1) PbFR.Value = (int)(channelPeaks[1] * 100);
				if (channelPeaks.Count > 2) PbCenter.Value = (int)(channelPeaks[2] * 100);
				if (channelPeaks.Count > 3) PbSub.Value = (int)(channelPeaks[3] * 100);
				if (channelPeaks.Count > 4) PbRL.Value = (int)(channelPeaks[4] * 100);
				if (channelPeaks.Count > 5) PbRR.Value = (int)(channelPeaks[5] * 100);
				if (channelPeaks.Count > 6) PbSL.Value = (int)(channelPeaks[6] * 100);
				if (channelPeaks.Count > 7) PbSR.Value = (int)(channelPeaks[7] * 100);
			}
			catch(Exception ex)
			{
				OutputDebugString("[Fusion500][SonicStudio] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Builds the bit-depth and sample-rate choices from SSDeviceControl's arrays in their
		/// order, so a combo box index is also the array index that BitsPerSampleIdx and
		/// SampleRateIdx use; a value of 24 would show as "24 Bits".
		/// </summary>
		void CreateFormatList()
		{
			List<string> bitsPerSampleList = new List<string>();
			for (int i = 0; i < SSDeviceControl._BitsPerSample.Length; i++)
			{
				bitsPerSampleList.Add(SSDeviceControl._BitsPerSample[i].ToString() + " Bits");
			}
			CbPlayBitRate.ItemsSource = bitsPerSampleList;

			List<string> sampleRatetList = new List<string>();
			for (int i = 0; i < SSDeviceControl._SampleRate.Length; i++)
			{
				sampleRatetList.Add(SSDeviceControl._SampleRate[i].ToString() + " Hz");
			}
			CbPlaySampleRate.ItemsSource = sampleRatetList;

		}

		/// <summary>
		/// DataFlow.All refreshes both sides; render also refreshes the format list and capture the
		/// listen-to-device box. Each call only queues its work, so the controls change after this
		/// method returns.
		/// </summary>
		public void UpdateUI_Device(DataFlow data_flow)
		{
			if (data_flow == DataFlow.Render || data_flow == DataFlow.All)
			{
				UpdateUI_DeviceState(DataFlow.Render);
				UpdateUI_DeviceVolume(DataFlow.Render);
				UpdateUI_DeviceMute(DataFlow.Render);
				UpdateUI_FormatList();
			}
			if (data_flow == DataFlow.Capture || data_flow == DataFlow.All)
			{
				UpdateUI_DeviceState(DataFlow.Capture);
				UpdateUI_DeviceVolume(DataFlow.Capture);
				UpdateUI_DeviceMute(DataFlow.Capture);
				UpdateUI_ListenToDevice();
			}
		}

		public void UpdateUI_DeviceState(DataFlow data_flow)
		{
			// The pool thread only posts the real work back to the dispatcher, so the device state
			// is read and the check box set on the UI thread, later than this call.
			System.Threading.ThreadPool.QueueUserWorkItem((object o) =>
			{
				Dispatcher.BeginInvoke((Action)(() =>
				{
					if (data_flow == DataFlow.Render)
					{
						SSDeviceControl.SS_DEVICE_STATE state = SSDeviceControl.getInstance().PlaybackEndpointState;
						// Default maps to checked, enabled to unchecked and any other state to the
						// indeterminate null. The playback side also copies the default flag into
						// SonicStudioHelper, but leaves that flag unchanged for other states.
						if (state == SSDeviceControl.SS_DEVICE_STATE.SS_DS_DEFAULT)
						{
							CheckDevHP.IsChecked = true;
							SonicStudioHelper.getInstance().IsDefaultDevice = true;
						}
						else if (state == SSDeviceControl.SS_DEVICE_STATE.SS_DS_ENABLED)
						{
							CheckDevHP.IsChecked = false;
							SonicStudioHelper.getInstance().IsDefaultDevice = false;
						}
						else
							CheckDevHP.IsChecked = null;
					}
					else
					{
						// The record side sets only its check box and touches nothing in
						// SonicStudioHelper.
						SSDeviceControl.SS_DEVICE_STATE state = SSDeviceControl.getInstance().RecordEndpointState;
						if (state == SSDeviceControl.SS_DEVICE_STATE.SS_DS_DEFAULT)
							CheckDevMIC.IsChecked = true;
						else if (state == SSDeviceControl.SS_DEVICE_STATE.SS_DS_ENABLED)
							CheckDevMIC.IsChecked = false;
						else
							CheckDevMIC.IsChecked = null;
					}
				}));
			});
		}

		public void UpdateUI_DeviceVolume(DataFlow data_flow)
		{
			System.Threading.ThreadPool.QueueUserWorkItem((object o) =>
			{
				Dispatcher.BeginInvoke((Action)(() =>
				{
					if (data_flow == DataFlow.Render)
					{
						int volume = SSDeviceControl.getInstance().PlaybackEndpointVolume;
						// A negative volume means it couldn't be read: the slider is set to 0 and
						// disabled until a later refresh returns a valid value.
						if (volume < 0)
						{
							SbPlayVol.Value = 0;
							SbPlayVol.IsEnabled = false;
						}
						else
						{
							SbPlayVol.Value = volume;
							SbPlayVol.IsEnabled = true;
						}
					}
					else
					{
						int volume = SSDeviceControl.getInstance().RecordEndpointVolume;
						if (volume < 0)
						{
							SbRecVol.Value = 0;
							SbRecVol.IsEnabled = false;
						}
						else
						{
							SbRecVol.Value = volume;
							SbRecVol.IsEnabled = true;
						}
					}
				}));
			});
		}

		public void UpdateUI_DeviceMute(DataFlow data_flow)
		{
			System.Threading.ThreadPool.QueueUserWorkItem((object o) =>
			{
				Dispatcher.BeginInvoke((Action)(() =>
				{
					if (data_flow == DataFlow.Render)
					{
						bool? mute = SSDeviceControl.getInstance().PlaybackEndpointMute;
						// A null mute state disables the box but keeps whatever IsChecked it last
						// had.
						if (mute == null)
						{
							CheckHPMute.IsEnabled = false;
						}
						else
						{
							CheckHPMute.IsChecked = mute;
							CheckHPMute.IsEnabled = true;
						}
					}
					else
					{
						bool? mute = SSDeviceControl.getInstance().RecordEndpointMute;
						if (mute == null)
						{
							CheckMicMute.IsEnabled = false;
						}
						else
						{
							CheckMicMute.IsChecked = mute;
							CheckMicMute.IsEnabled = true;
						}
					}
				}));
			});
		}

		public void UpdateUI_FormatList()
		{
			System.Threading.ThreadPool.QueueUserWorkItem((object o) =>
			{
				Dispatcher.BeginInvoke((Action)(() =>
				{
					// Setting these indices raises the SelectionChanged handlers below, which
					// write the same indices back to SSDeviceControl.
					CbPlayBitRate.SelectedIndex = SSDeviceControl.getInstance().BitsPerSampleIdx;
					CbPlaySampleRate.SelectedIndex = SSDeviceControl.getInstance().SampleRateIdx;
				}));
			});
		}

		public void UpdateUI_ListenToDevice()
		{
			System.Threading.ThreadPool.QueueUserWorkItem((object o) =>
			{
				Dispatcher.BeginInvoke((Action)(() =>
				{
					CheckMicMonitor.IsChecked = SSDeviceControl.getInstance().ListenToDevice;
				}));
			});
		}

		/// <summary>
		/// Writes the chosen combo box index straight to the device control; this also runs when
		/// UpdateUI_FormatList sets the index from code.
		/// </summary>
		private void PlayBitRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			SSDeviceControl.getInstance().BitsPerSampleIdx = CbPlayBitRate.SelectedIndex;
		}

		private void PlaySampleRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			SSDeviceControl.getInstance().SampleRateIdx = CbPlaySampleRate.SelectedIndex;
		}

		private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
		}

		private void Reverb_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// A change that removes no item, such as the first selection made on an empty box,
			// isn't saved; a change from one preset to another saves the profile.
			if (e.RemovedItems.Count == 0)
				return;
			SonicStudioHelper.getInstance().SaveAudioProfile();
		}
		private void EQ_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.RemovedItems.Count == 0)
				return;
			SonicStudioHelper.getInstance().SaveAudioProfile();
		}

		private void CheckMute_Click(object sender, RoutedEventArgs e)
		{
			// The same handler serves both mute boxes; the bool? from IsChecked is passed as it
			// is, including null.
			if (sender == CheckHPMute)
			{
				SSDeviceControl.getInstance().PlaybackEndpointMute = CheckHPMute.IsChecked;
			}
			else if (sender == CheckMicMute)
			{
				SSDeviceControl.getInstance().RecordEndpointMute = CheckMicMute.IsChecked;
			}
		}

		private void CheckMonitor_Click(object sender, RoutedEventArgs e)
		{
			// An indeterminate check box counts as off.
			if (CheckMicMonitor.IsChecked == true)
			{
				SSDeviceControl.getInstance().ListenToDevice = true;
			}
			else
			{
				SSDeviceControl.getInstance().ListenToDevice = false;
			}
		}

		/// <summary>
		/// Clicking a device box makes that endpoint the default. If the device control has no
		/// device for that flow it fetches one first. The refresh is queued before the state is
		/// set, and because the dispatcher runs it only after this handler returns, it reads the
		/// new state.
		/// </summary>
		private void CheckDev_Click(object sender, RoutedEventArgs e)
		{
			if (sender == CheckDevHP)
			{
				if (!SSDeviceControl.getInstance().CheckRenderDeviceExist())
				{
					SSDeviceControl.getInstance().GetRenderDevice();
				}
				UpdateUI_DeviceState(DataFlow.Render);
				SSDeviceControl.getInstance().PlaybackEndpointState = SSDeviceControl.SS_DEVICE_STATE.SS_DS_DEFAULT;
			}
			else if (sender == CheckDevMIC)
			{
				if (!SSDeviceControl.getInstance().CheckCaptureDeviceExist())
				{
					SSDeviceControl.getInstance().GetCaptureDevice();
				}
				UpdateUI_DeviceState(DataFlow.Capture);
				SSDeviceControl.getInstance().RecordEndpointState = SSDeviceControl.SS_DEVICE_STATE.SS_DS_DEFAULT;
			}
		}

		/// <summary>
		/// Plays a test sound for one speaker. Speaker check boxes act as buttons: the click's
		/// toggle is undone right away, any sound already playing is stopped and disposed, and a
		/// new WasapiOut is built for the sender. A negative channel count from the device control
		/// ends the handler before the new output is created.
		/// </summary>
		private void VR_SPK_Click(object sender, RoutedEventArgs e)
        {
			CheckBox checkBox = (CheckBox)sender;
			checkBox.IsChecked = !((CheckBox)sender).IsChecked;

			if (m_WasApiOut != null && m_WasApiOut.PlaybackState == PlaybackState.Playing)
			{
				// The stopped handler is removed before Stop so OnPlaybackStopped doesn't also
				// dispose the reader and output that are disposed right here.
				m_WasApiOut.PlaybackStopped -= OnPlaybackStopped;
				m_WasApiOut.Stop();
				m_WaveFileReader.Dispose();
				m_WasApiOut.Dispose();
			}

			int nChannel = SSDeviceControl.getInstance().DefaultPlaybackChannelCount;
            if (nChannel < 0)
            {
                return;
            }
            // The count read above only decides whether to go on; from here the output is built
            // for two channels.
            nChannel = 2;

            WasapiOut wasapiOut = new WasapiOut();
            // Front speakers: with Virtual Surround on, the file from 71 is narrowed to two
            // channels, input 0 to output 0 and input 1 to output 1; with it off, the file from 20
            // is played as it is.
            if (sender == CheckFL)
			{
                if (CheckVR.IsChecked == true)
                {
                    WaveFileReader reader = new WaveFileReader(VR_WAV_PATH + "71\\test_front_left.wav");
                    MultiplexingWaveProvider multiplexingProvider = new MultiplexingWaveProvider(new IWaveProvider[] { reader }, nChannel);
                    multiplexingProvider.ConnectInputToOutput(0, 0);
                    multiplexingProvider.ConnectInputToOutput(1, 1);
                    wasapiOut.Init(multiplexingProvider);
                    m_WaveFileReader = reader;
                }
                else
                {
                    WaveFileReader reader = new WaveFileReader(VR_WAV_PATH + "20\\test_front_left.wav");
                    wasapiOut.Init(reader);
                    m_WaveFileReader = reader;
                }
                m_WasApiOut = wasapiOut;
            }
            else if (sender == CheckFR)
			{
                if (CheckVR.IsChecked == true)
                {
                    WaveFileReader reader = new WaveFileReader(VR_WAV_PATH + "71\\test_front_right.wav");
                    MultiplexingWaveProvider multiplexingProvider = new MultiplexingWaveProvider(new IWaveProvider[] { reader }, nChannel);
                    multiplexingProvider.ConnectInputToOutput(0, 0);
                    multiplexingProvider.ConnectInputToOutput(1, 1);
                    wasapiOut.Init(multiplexingProvider);
                    m_WaveFileReader = reader;
                }
                else
                {
                    WaveFileReader reader = new WaveFileReader(VR_WAV_PATH + "20\\test_front_right.wav");
                    wasapiOut.Init(reader);
                    m_WaveFileReader = reader;
                }
                m_WasApiOut = wasapiOut;
            }
            else if (sender == CheckSL)
			{
                // Side speakers map file channels 6 and 7 onto outputs 0 and 1, rear speakers map
                // 4 and 5, and the center sends channel 2 to both outputs. The reader is played
                // unmapped only when nChannel is at least 8 here, 6 for the rear speakers and 3
                // for the center.
                WaveFileReader reader = new WaveFileReader(VR_WAV_PATH + "71\\test_side_left.wav");
                if (nChannel < 8)
                {
                    MultiplexingWaveProvider multiplexingProvider = new MultiplexingWaveProvider(new IWaveProvider[] { reader }, nChannel);
                    multiplexingProvider.ConnectInputToOutput(6, 0);
                    multiplexingProvider.ConnectInputToOutput(7, 1);
                    wasapiOut.Init(multiplexingProvider);
                }
                else
                {
                    wasapiOut.Init(reader);
                }
                m_WasApiOut = wasapiOut;
                m_WaveFileReader = reader;
            }
            else if (sender == CheckSR)
			{
                WaveFileReader reader = new WaveFileReader(VR_WAV_PATH + "71\\test_side_right.wav");
                if (nChannel < 8)
                {
                    MultiplexingWaveProvider multiplexingProvider = new MultiplexingWaveProvider(new IWaveProvider[] { reader }, nChannel);
                    multiplexingProvider.ConnectInputToOutput(6, 0);
                    multiplexingProvider.ConnectInputToOutput(7, 1);
                    wasapiOut.Init(multiplexingProvider);
                }
                else
                {
                    wasapiOut.Init(reader);
                }
                m_WasApiOut = wasapiOut;
                m_WaveFileReader = reader;
            }
            else if (sender == CheckRL)
			{
                WaveFileReader reader = new WaveFileReader(VR_WAV_PATH + "71\\test_rear_left.wav");
                if (nChannel < 6)
                {
                    MultiplexingWaveProvider multiplexingProvider = new MultiplexingWaveProvider(new IWaveProvider[] { reader }, nChannel);
                    multiplexingProvider.ConnectInputToOutput(4, 0);
                    multiplexingProvider.ConnectInputToOutput(5, 1);
                    wasapiOut.Init(multiplexingProvider);
                }
                else
                {
                    wasapiOut.Init(reader);
                }
                m_WasApiOut = wasapiOut;
                m_WaveFileReader = reader;
            }
            else if (sender == CheckRR)
			{
                WaveFileReader reader = new WaveFileReader(VR_WAV_PATH + "71\\test_rear_right.wav");
                if (nChannel < 6)
                {
                    MultiplexingWaveProvider multiplexingProvider = new MultiplexingWaveProvider(new IWaveProvider[] { reader }, nChannel);
                    multiplexingProvider.ConnectInputToOutput(4, 0);
                    multiplexingProvider.ConnectInputToOutput(5, 1);
                    wasapiOut.Init(multiplexingProvider);
                }
                else
                {
                    wasapiOut.Init(reader);
                }
                m_WasApiOut = wasapiOut;
                m_WaveFileReader = reader;
            }
            else if (sender == CheckCenter)
			{
                WaveFileReader reader = new WaveFileReader(VR_WAV_PATH + "71\\test_front_center.wav");
                if (nChannel < 3)
                {
                    MultiplexingWaveProvider multiplexingProvider = new MultiplexingWaveProvider(new IWaveProvider[] { reader }, nChannel);
                    multiplexingProvider.ConnectInputToOutput(2, 0);
                    multiplexingProvider.ConnectInputToOutput(2, 1);
                    wasapiOut.Init(multiplexingProvider);
                }
                else
                {
                    wasapiOut.Init(reader);
                }
                m_WasApiOut = wasapiOut;
                m_WaveFileReader = reader;
            }

            // The new output is kept in m_WasApiOut, so the next speaker click or the test-sound
            // button can find and stop it.
            wasapiOut.PlaybackStopped += OnPlaybackStopped;
            wasapiOut.Play();
        }

		/// <summary>
		/// Runs when a sound ends or fails; it disposes the output that raised the event and
		/// whatever reader m_WaveFileReader holds at that moment.
		/// </summary>
		private void OnPlaybackStopped(object sender, StoppedEventArgs e)
		{
			var wasapiOut = sender as WasapiOut;
			m_WaveFileReader.Dispose();
			wasapiOut.Dispose();
		}

		/// <summary>
		/// This and the effect check-box handlers below send nothing to the device themselves; each
		/// asks SonicStudioHelper to save the audio profile after the click.
		/// </summary>
		private void CheckVR_Click(object sender, RoutedEventArgs e)
		{
			SonicStudioHelper.getInstance().SaveAudioProfile();
		}

		private void CheckReverb_Click(object sender, RoutedEventArgs e)
		{
			SonicStudioHelper.getInstance().SaveAudioProfile();
		}

		private void CheckEQ_Click(object sender, RoutedEventArgs e)
		{
			SonicStudioHelper.getInstance().SaveAudioProfile();
		}

		private void CheckBassBoost_Click(object sender, RoutedEventArgs e)
		{
			SonicStudioHelper.getInstance().SaveAudioProfile();
		}

		private void CheckCompressor_Click(object sender, RoutedEventArgs e)
		{
			SonicStudioHelper.getInstance().SaveAudioProfile();
		}

		private void CheckVoiceClarity_Click(object sender, RoutedEventArgs e)
		{
			SonicStudioHelper.getInstance().SaveAudioProfile();
		}

		private void CheckNoiseGate_Click(object sender, RoutedEventArgs e)
		{
			SonicStudioHelper.getInstance().SaveAudioProfile();
		}

		private void CheckPerfectVoice_Click(object sender, RoutedEventArgs e)
		{
			SonicStudioHelper.getInstance().SaveAudioProfile();
		}

		/// <summary>
		/// Shows the channel-mixer panel the constructor placed on the canvas.
		/// </summary>
		private void BtnMixer_Click(object sender, EventArgs e)
		{
			ChannelMixer.getInstance().Visibility = Visibility.Visible;
		}

		/// <summary>
		/// Delete, export and import all go through SonicStudioHelper; an exception is logged and
		/// the list keeps whatever state the failing step reached.
		/// </summary>
		private void ProfileBtn_Click(object sender, EventArgs e)
		{
			try
			{
				if (sender == BtnDelete)
				{
					// The index is read before DeleteProfile and removed from ProfilesList only if
					// the helper reports success; because the combo box lists ProfilesList in
					// order, it names the deleted entry. ItemsSource is cleared first, and the
					// rebuild selects by the helper's ProfileIndex.
					int index = CbProfile.SelectedIndex;
					if (SonicStudioHelper.getInstance().DeleteProfile())
					{
						CbProfile.ItemsSource = null;
						ProfilesList.RemoveAt(index);
						UpdateAudioProfilesListLanguage(null);
					}
				}
				else if (sender == BtnExport)
				{
					SonicStudioHelper.getInstance().ExportProfile();
				}
				else if (sender == BtnImport)
				{
					string strCurrAudioProfile = SonicStudioHelper.getInstance().ImportProfile();
					// An empty name means nothing was imported; otherwise the names are reloaded
					// from the helper and the imported profile is selected by name.
					if(strCurrAudioProfile != "")
					{
						CreateAudioProfilesList(strCurrAudioProfile);
					}
				}
			}
			catch (Exception ex)
			{
				OutputDebugString("[Fusion500][SonicStudio][ProfileBtn_Click] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Toggles the general test sound: a sound still playing, whether from this button or a
		/// speaker test, is stopped and disposed; otherwise the demo file in the Sounds folder
		/// starts. A sound that ended on its own is no longer Playing, so the next click starts it
		/// again.
		/// </summary>
		private void BtnPlay_Click(object sender, EventArgs e)
		{
            if (m_WasApiOut != null && m_WasApiOut.PlaybackState == PlaybackState.Playing)
            {
                m_WasApiOut.PlaybackStopped -= OnPlaybackStopped;
                m_WasApiOut.Stop();
                m_WaveFileReader.Dispose();
                m_WasApiOut.Dispose();
            }
            else
            {
                WasapiOut wasapiOut = new WasapiOut();
                WaveFileReader reader = new WaveFileReader(VR_WAV_PATH + "smdemo.wav");

                m_WasApiOut = wasapiOut;
                m_WaveFileReader = reader;

                wasapiOut.Init(reader);
                wasapiOut.PlaybackStopped += OnPlaybackStopped;
                wasapiOut.Play();
            }
        }

		/// <summary>
		/// Default resets the profile through SonicStudioHelper; Save only opens the SSProfile
		/// panel.
		/// </summary>
		private void Button_Click(object sender, EventArgs e)
		{
			try
			{
				if (sender == BtnDefault)
				{
					SonicStudioHelper.getInstance().ResetProfile();
				}
				else if (sender == BtnSave)
				{
					SSProfile.getInstance().Visibility = Visibility.Visible;
				}
			}
			catch(Exception ex)
			{
				OutputDebugString("[Fusion500][SonicStudio][Button_Click] Exception: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// While dragging, the value label follows the thumb: left = 20 + 200 × value / 100, so 50
		/// puts it at 120 and 100 at 220. The volume goes to the device cast to int, so 37.6
		/// becomes 37.
		/// </summary>
		private void SbPlayVol_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbPlayVol_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
				double h = (20) + (200) * ((Slider)sender).Value / 100;
				Canvas.SetLeft(LbSliderValue, h);
				LbSliderValue.Visibility = Visibility.Visible;
				SSDeviceControl.getInstance().PlaybackEndpointVolume = (int)((Slider)sender).Value;
			}
		}

		private void SbRecVol_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbRecVol_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
				double h = (20) + (200) * ((Slider)sender).Value / 100;
				Canvas.SetLeft(LbSliderValue, h);
				LbSliderValue.Visibility = Visibility.Visible;
				SSDeviceControl.getInstance().RecordEndpointVolume = (int)((Slider)sender).Value;
			}
		}

		/// <summary>
		/// The reverb label uses the same scheme starting at 596 over 160, so 50 puts it at 676.
		/// Nothing is sent to the device while dragging; the profile is saved on release.
		/// </summary>
		private void SbReverb_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if(m_b_SbReverb_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
				double h = (596) + (160) * ((Slider)sender).Value / 100;
				Canvas.SetLeft(LbSliderValue, h);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Vertical sliders move the label's top instead: top = 373 − 120 × value / 100, so 0 is at
		/// 373, 50 at 313 and 100 at 253. EQ labels round the shown value to a whole number with
		/// F0.
		/// </summary>
		private void SbEQ1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if(m_b_SbEQ1_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString("F0") + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}

		private void SbEQ2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbEQ2_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString("F0") + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}


		private void SbEQ3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbEQ3_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString("F0") + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}


		private void SbEQ4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbEQ4_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString("F0") + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}


		private void SbEQ5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbEQ5_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString("F0") + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}


		private void SbEQ6_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbEQ6_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString("F0") + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}


		private void SbEQ7_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbEQ7_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString("F0") + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}


		private void SbEQ8_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbEQ8_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString("F0") + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}


		private void SbEQ9_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbEQ9_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString("F0") + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}


		private void SbEQ10_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbEQ10_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString("F0") + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}


		/// <summary>
		/// Bass boost, compressor, voice clarity and Perfect Voice use the EQ formula but show the
		/// value without F0, so a fractional value shows its decimals.
		/// </summary>
		private void SbBassBoost_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbBassBoost_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}

		private void SbCompressor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbCompressor_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}

		private void SbVoiceClarity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbVoiceClarity_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}

		private void SbNoiseGate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbNoiseGate_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
				// Noise gate starts from 160 instead of 373, so 50 puts the label at 100.
				double v = (160) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}

		private void SbPerfectVoice_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (m_b_SbPerfectVoice_MouseLeftButtonDown)
			{
				LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
				double v = (373) - (120) * ((Slider)sender).Value / 100;
				Canvas.SetTop(LbSliderValue, v);
				LbSliderValue.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Marks the pressed slider as dragging and fixes the label's other axis: horizontal
		/// sliders get a fixed top and vertical ones a fixed left, each matched to that slider's
		/// place on the canvas. Noise gate and Perfect Voice share a left of 903.
		/// </summary>
		private void Slider_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			double h = 0, v = 0;
			if (sender == SbPlayVol)
			{
				m_b_SbPlayVol_MouseLeftButtonDown = true;
				v = (230);
			}
			else if (sender == SbRecVol)
			{
				m_b_SbRecVol_MouseLeftButtonDown = true;
				v = (431);
			}
			else if (sender == SbReverb)
			{
				m_b_SbReverb_MouseLeftButtonDown = true;
				v = (173);
			}
			else if (sender == SbEQ1)
			{
				m_b_SbEQ1_MouseLeftButtonDown = true;
				h = (294);
			}
			else if (sender == SbEQ2)
			{
				m_b_SbEQ2_MouseLeftButtonDown = true;
				h = (315);
			}
			else if (sender == SbEQ3)
			{
				m_b_SbEQ3_MouseLeftButtonDown = true;
				h = (336);
			}
			else if (sender == SbEQ4)
			{
				m_b_SbEQ4_MouseLeftButtonDown = true;
				h = (357);
			}
			else if (sender == SbEQ5)
			{
				m_b_SbEQ5_MouseLeftButtonDown = true;
				h = (378);
			}
			else if (sender == SbEQ6)
			{
				m_b_SbEQ6_MouseLeftButtonDown = true;
				h = (399);
			}
			else if (sender == SbEQ7)
			{
				m_b_SbEQ7_MouseLeftButtonDown = true;
				h = (420);
			}
			else if (sender == SbEQ8)
			{
				m_b_SbEQ8_MouseLeftButtonDown = true;
				h = (441);
			}
			else if (sender == SbEQ9)
			{
				m_b_SbEQ9_MouseLeftButtonDown = true;
				h = (462);
			}
			else if (sender == SbEQ10)
			{
				m_b_SbEQ10_MouseLeftButtonDown = true;
				h = (483);
			}
			else if (sender == SbBassBoost)
			{
				m_b_SbBassBoost_MouseLeftButtonDown = true;
				h = (586);
			}
			else if (sender == SbCompressor)
			{
				m_b_SbCompressor_MouseLeftButtonDown = true;
				h = (670);
			}
			else if (sender == SbVoiceClarity)
			{
				m_b_SbVoiceClarity_MouseLeftButtonDown = true;
				h = (759);
			}
			else if (sender == SbNoiseGate)
			{
				m_b_SbNoiseGate_MouseLeftButtonDown = true;
				h = (903);
			}
			else if (sender == SbPerfectVoice)
			{
				m_b_SbPerfectVoice_MouseLeftButtonDown = true;
				h = (903);
			}

			// Zero means "not set", so only the axis assigned above moves; the other follows the
			// thumb in the ValueChanged handler.
			if (h > 0) Canvas.SetLeft(LbSliderValue, h);
			if (v > 0) Canvas.SetTop(LbSliderValue, v);
		}

		/// <summary>
		/// Every slider release hides the label and saves the profile, including the two volume
		/// sliders, whose values already went to the device while dragging.
		/// </summary>
		private void Slider_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			LbSliderValue.Visibility = Visibility.Hidden;
			SonicStudioHelper.getInstance().SaveAudioProfile();

			if (sender == SbPlayVol)
			{
				m_b_SbPlayVol_MouseLeftButtonDown = false;
			}
			else if (sender == SbRecVol)
			{
				m_b_SbRecVol_MouseLeftButtonDown = false;
			}
			else if (sender == SbReverb)
			{
				m_b_SbReverb_MouseLeftButtonDown = false;
			}
			else if (sender == SbEQ1)
			{
				m_b_SbEQ1_MouseLeftButtonDown = false;
			}
			else if (sender == SbEQ2)
			{
				m_b_SbEQ2_MouseLeftButtonDown = false;
			}
			else if (sender == SbEQ3)
			{
				m_b_SbEQ3_MouseLeftButtonDown = false;
			}
			else if (sender == SbEQ4)
			{
				m_b_SbEQ4_MouseLeftButtonDown = false;
			}
			else if (sender == SbEQ5)
			{
				m_b_SbEQ5_MouseLeftButtonDown = false;
			}
			else if (sender == SbEQ6)
			{
				m_b_SbEQ6_MouseLeftButtonDown = false;
			}
			else if (sender == SbEQ7)
			{
				m_b_SbEQ7_MouseLeftButtonDown = false;
			}
			else if (sender == SbEQ8)
			{
				m_b_SbEQ8_MouseLeftButtonDown = false;
			}
			else if (sender == SbEQ9)
			{
				m_b_SbEQ9_MouseLeftButtonDown = false;
			}
			else if (sender == SbEQ10)
			{
				m_b_SbEQ10_MouseLeftButtonDown = false;
			}
			else if (sender == SbBassBoost)
			{
				m_b_SbBassBoost_MouseLeftButtonDown = false;
			}
			else if (sender == SbCompressor)
			{
				m_b_SbCompressor_MouseLeftButtonDown = false;
			}
			else if (sender == SbVoiceClarity)
			{
				m_b_SbVoiceClarity_MouseLeftButtonDown = false;
			}
			else if (sender == SbNoiseGate)
			{
				m_b_SbNoiseGate_MouseLeftButtonDown = false;
			}
			else if (sender == SbPerfectVoice)
			{
				m_b_SbPerfectVoice_MouseLeftButtonDown = false;
			}
		}

		/// <summary>
		/// Reloads the untranslated names from SonicStudioHelper, then shows them translated; a
		/// null name selects by ProfileIndex, a given name selects the translated entry equal to
		/// it.
		/// </summary>
		public void CreateAudioProfilesList(string strProfile)
		{
			ProfilesList.Clear();
			ProfilesList.AddRange(SonicStudioHelper.getInstance().GetSupportAudioProfiles());
			UpdateAudioProfilesListLanguage(strProfile);
		}

		private void UpdateAudioProfilesListLanguage(string strProfile)
		{
			List<string> str = new List<string>();
			// The selected index is read before ItemsSource is cleared, which drops the selection.
			int index = CbProfile.SelectedIndex;

			CbProfile.ItemsSource = null;
			foreach (var pro in ProfilesList)
			{
				str.Add(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, pro));
			}
			CbProfile.ItemsSource = str;

			// ProfileIndex must be a valid position in the rebuilt list. When a name is given and
			// no translated entry equals it, Find returns null and the box ends with no selection.
			if (strProfile == null)
				CbProfile.SelectedItem = str[SonicStudioHelper.getInstance().ProfileIndex];
			else
				CbProfile.SelectedItem = str.Find(s => s.Equals(strProfile));
		}


		/// <summary>
		/// Reverb names are translated for the current language, and ReverbFilterIndex picks the
		/// selection, so it must be a valid position in ReverbPofiles.
		/// </summary>
		private void LoadReverbProfilesList()
		{
			List<string> str = new List<string>();
			foreach (var pro in SonicStudioHelper.ReverbPofiles)
			{
				str.Add(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, pro));
			}
			CbReverb.ItemsSource = str;
			CbReverb.SelectedItem = str[SonicStudioHelper.getInstance().ReverbFilterIndex];
		}

		/// <summary>
		/// EQ preset names are shown as they are, without translation, and EqualizerIndex picks the
		/// selected one.
		/// </summary>
		private void CreateEQProfilesList()
		{
			List<string> str = new List<string>();
			foreach (var pro in SonicStudioHelper.EQProfiles)
			{
				str.Add(pro);
			}
			CbEQ.ItemsSource = str;
			CbEQ.SelectedItem = str[SonicStudioHelper.getInstance().EqualizerIndex];
		}
	}
}
