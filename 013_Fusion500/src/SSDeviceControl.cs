/*
 * Finds the render and capture endpoints whose controller device ID contains the hardware ID in
 * _HwId and keeps them in static fields behind a singleton. It exposes their volume, mute,
 * default-endpoint state, listen-to-device flag and playback format as properties. GetEnumerator
 * must run before GetDevices, RegisterNotification or any member that queries devices, because all
 * of them share _deviceEnumerator. Format reads parse the PKEY_AudioEngine_DeviceFormat blob
 * through WFETfromByteArray. Format writes go through SetPlaybackFormat and
 * SetPlaybackInternalFormat, which marshal a structure into unmanaged memory and commit it to the
 * property store. Volume notifications and IMMNotificationClient callbacks push refreshes to
 * SonicStudio and ChannelMixer, and a default-device change re-runs discovery for an endpoint that
 * was not found earlier.
 */
using System;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Controls;
using System.Windows;

using NAudio;
using NAudio.Wave;
using NAudio.CoreAudioApi;
using NAudio.CoreAudioApi.Interfaces;

namespace Fusion500
{
    /* DeviceControl
     * Designed for the ELVAVEL Bribetor HS BLE USB dongle
     * This class contains all the main functions to perform custom actions needed
     * for the HS BLE dongle
     * Such as:
     *  1. Get endpoint devices with exactly the same hardware ID
     *  2. Set both the render device and capture device as the default audio devices
     *  3. Capable of detecting internal notifications from the HS BLE dongle
     *  and update the UI according
     */

    /*
        From <mmreg.h>, not contained in NAudio shipped with .NET
    */
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class WAVEFORMATEXTENSIBLE
    {
        /// <summary>
        /// Fields follow the 18-byte WAVEFORMATEX header and then the extensible tail (2 + 4 + 16
        /// bytes). With sequential layout and Pack = 2, Marshal.SizeOf gives 40 bytes, which agrees
        /// with the cbSize of 0x16 (22) that SetPlaybackInternalFormat writes.
        /// </summary>
        public UInt16 wFormatTag;
        public UInt16 nChannels;
        public UInt32 nSamplesPerSec;
        public UInt32 nAvgBytesPerSec;
        public UInt16 nBlockAlign;
        public UInt16 wBitsPerSample;
        public UInt16 cbSize;
        public UInt16 wValidBitsPerSample;
        public UInt32 dwChannelMask;
        public Guid SubFormat;
    }

    /// <summary>
    /// Implements IMMNotificationClient so the shared enumerator can call back on endpoint changes.
    /// Implements IDisposable to release the found devices and the enumerator.
    /// </summary>
    public class SSDeviceControl : IMMNotificationClient, IDisposable
    {
        /// <summary>
        /// Reported by PlaybackEndpointState and RecordEndpointState. DEFAULT means the found
        /// endpoint is the console default, and ENABLED means it is active but not the default.
        /// DISABLED covers everything else, including no endpoint found or a query that threw.
        /// </summary>
        public enum SS_DEVICE_STATE
        {
            SS_DS_DEFAULT,
            SS_DS_ENABLED,
            SS_DS_DISABLED
        }

        /*
         * CUSTOMIZED PropertyKeys
         * The built-in PropertyKeys are not exactly what we need, so we overrided them
         */

        // PKEY_AudioEngine_ListenToDevice1
        // {24DBB0FC-9311-4B3D-9CF0-18FF155639D4}, 1
        public static readonly PropertyKey PKEY_AudioEngine_ListenToDevice1 = new PropertyKey(new Guid(0x24dbb0fc, 0x9311, 0x4b3d, 0x9c, 0xf0, 0x18, 0xff, 0x15, 0x56, 0x39, 0xd4), 1);

        // PKEY_InternalAudioFormat1
        // {E4870E26-3CC5-4CD2-BA46-CA0A9A70ED04], 0
        public static readonly PropertyKey PKEY_InternalAudioFormat1 = new PropertyKey(new Guid(0xe4870e26, 0x3cc5, 0x4cd2, 0xba, 0x46, 0xca, 0x0a, 0x9a, 0x70, 0xed, 0x04), 0);

        // PKEY_InternalAudioFormat2
        // {3D6E1656-2E50-4C4C-8D85-D0ACAE3C6C68], 2
        public static readonly PropertyKey PKEY_InternalAudioFormat2 = new PropertyKey(new Guid(0x3d6e1656, 0x2e50, 0x4c4c, 0x8d, 0x85, 0xd0, 0xac, 0xae, 0x3c, 0x6c, 0x68), 2);

        // PKEY_InternalAudioFormat3
        // {3D6E1656-2E50-4C4C-8D85-D0ACAE3C6C68], 3
        public static readonly PropertyKey PKEY_InternalAudioFormat3 = new PropertyKey(new Guid(0x3d6e1656, 0x2e50, 0x4c4c, 0x8d, 0x85, 0xd0, 0xac, 0xae, 0x3c, 0x6c, 0x68), 3);

        // PKEY_InternalAudioFormat4
        // {624F56DE-FD24-473E-814A-DE40AACAED16], 3
        public static readonly PropertyKey PKEY_InternalAudioFormat4 = new PropertyKey(new Guid(0x624f56de, 0xfd24, 0x473e, 0x81, 0x4a, 0xde, 0x40, 0xaa, 0xca, 0xed, 0x16), 3);

        /// <summary>
        /// GetRenderDevice and GetCaptureDevice select endpoints by this property: its value,
        /// converted to a string and upper-cased, must contain _HwId.
        /// </summary>
        public static readonly PropertyKey PKEY_Device_ControllerDeviceId = new PropertyKey(new Guid(0xb3f8fa53, 0x0004, 0x438e, 0x90, 0x03, 0x51, 0xa4, 0x6e, 0x13, 0x9b, 0xfc), 2);
        private const string _DeviceFriendlyName = "ELVAVEL Bribetor HS BLE";
        /// <summary>
        /// Matched as a substring of the upper-cased controller ID, so this text has to stay in
        /// upper case to match at all.
        /// </summary>
        private const string _HwId = "VID_0B05&PID_1858";
        /// <summary>
        /// The index properties map device formats to and from positions here: BitsPerSampleIdx 0
        /// is 16 bits and 1 is 24 bits.
        /// </summary>
        public static readonly int[] _BitsPerSample = { 16, 24 };
        /// <summary>
        /// SampleRateIdx 0 is 44100, 1 is 48000 and 2 is 96000; any other device rate reads as -1.
        /// </summary>
        public static readonly int[] _SampleRate = { 44100, 48000, 96000 };

        // BPS & SR which is now working on with the HS dongle
        static int _BitsPerSampleIdx = -1;
        /// <summary>
        /// -1 means unknown or not in the table. Both cached indexes must be in range before either
        /// setter writes a format.
        /// </summary>
        static int _SampleRateIdx = -1;
        // Whether the last playback format write did not complete
        static bool _playbackFormatFailed = false;

        // Device Enumerator - Share a single instance
        static MMDeviceEnumerator _deviceEnumerator = null;
        // Playback Device
        static MMDevice _playbackDevice = null;
        // Record Device
        static MMDevice _recordDevice = null;
        // Device ID of Playback Device
        public static string _playbackDeviceId;
        // Device ID of Record Device
        public static string _recordDeviceId;

        /// <summary>
        /// P/Invoke that sends a string to an attached debugger.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);
        
        /* Singleton
         * Offers more convenient ways to manage endpoint device
         */

        private static readonly SSDeviceControl m_instance = new SSDeviceControl();

        /// <summary>
        /// The instance is built during static initialization. The device fields are static in any
        /// case, so all callers share one set of endpoints.
        /// </summary>
        public static SSDeviceControl getInstance() { return m_instance; }

        /// <summary>
        /// Does no work, so the enumerator and both devices stay null until GetEnumerator and
        /// GetDevices run.
        /// </summary>
        private SSDeviceControl() { }

        /* Notification on Device Changes
         * Register this class on IMMNotificationClient to receive events when devices are changed
         */

        public void RegisterNotification()
        {
            // _deviceEnumerator starts null, so this throws NullReferenceException unless
            // GetEnumerator has been called first.
            _deviceEnumerator.RegisterEndpointNotificationCallback(this);
        }
        
        public void UnregisterNotification()
        {
            // Needs the enumerator, so it must run before Dispose, which clears _deviceEnumerator
            // without unregistering.
            _deviceEnumerator.UnregisterEndpointNotificationCallback(this);
        }

        /// <summary>
        /// Reads the channel count from the format of the system's console default render endpoint.
        /// That may be any device, not only the one GetRenderDevice found. Returns -1 when there is
        /// no default or its format property is null.
        /// </summary>
        public int DefaultPlaybackChannelCount
        {
            get
            {
                MMDevice play = null;
                try
                {
                    // Throws when no render endpoint is available. The empty catch leaves play
                    // null, so the getter falls through to -1.
                    play = _deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Console);
                }
                catch (Exception e)
                {
                }
                if (play != null)
                {
                    byte[] data = (byte[])play.Properties[PropertyKeys.PKEY_AudioEngine_DeviceFormat].Value;
                    if (data != null)
                    {
                        // The blob is parsed field by field; for stereo, bytes 2–3 hold 2, which
                        // becomes nChannels.
                        BinaryReader br = new BinaryReader(new MemoryStream(data));
                        WAVEFORMATEXTENSIBLE wfe = WFETfromByteArray(br);
                        return wfe.nChannels;
                    }
                }

                return -1;
            }
        }

        /* BPS / Sample Rate functions
         * Only available for playback device
         */

        public int BitsPerSampleIdx
        {
            // Reparses the live device format on each read and caches the result in
            // _BitsPerSampleIdx, so a read also resyncs the value the setters compare against. For
            // example, wBitsPerSample 24 yields 1, while 32 yields -1.
            get
            {
                int pos = -1;

                if (_playbackDevice != null)
                {
                    try
                    {
                        byte[] data = (byte[])_playbackDevice.Properties[PropertyKeys.PKEY_AudioEngine_DeviceFormat].Value;

                        if (data != null)
                        {
                            BinaryReader br = new BinaryReader(new MemoryStream(data));
                            WAVEFORMATEXTENSIBLE wfe = WFETfromByteArray(br);

                            for (int i = 0; i < SSDeviceControl._BitsPerSample.Length; i++)
                            {
                                if (SSDeviceControl._BitsPerSample[i] == wfe.wBitsPerSample)
                                {
                                    pos = i;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
                
                // Also stored when no match is found. A depth outside _BitsPerSample therefore
                // leaves the cache at -1, and the SampleRateIdx setter writes nothing until a
                // listed depth is set.
                _BitsPerSampleIdx = pos;

                return pos;
            }
            set
            {
                // Compares with the cached index, not the device. Read the getter first if the
                // format may have changed outside this class.
                if (_BitsPerSampleIdx == value)
                {
                    return;
                }

                // Values outside the table are ignored without any error.
                if (value >= 0 && value < SSDeviceControl._BitsPerSample.Length)
                {
                    _BitsPerSampleIdx = value;

					// Nothing is written until the sample-rate index is also known. The full
					// format is then rebuilt from both cached indexes, always as 2 channels.
					if (_SampleRateIdx >= 0 && _SampleRateIdx < SSDeviceControl._SampleRate.Length)
					{
						SetPlaybackFormat(SSDeviceControl._SampleRate[_SampleRateIdx],
											SSDeviceControl._BitsPerSample[_BitsPerSampleIdx],
											2);
						// Each internal format key gets the new sample rate.
						// SetPlaybackInternalFormat keeps the bit depth already stored in each
						// key, so only rate and channel count change there.
						SetPlaybackInternalFormat(PKEY_InternalAudioFormat3, SSDeviceControl._SampleRate[_SampleRateIdx], 0, 2);
						SetPlaybackInternalFormat(PKEY_InternalAudioFormat1, SSDeviceControl._SampleRate[_SampleRateIdx], 0, 2);
						SetPlaybackInternalFormat(PKEY_InternalAudioFormat4, SSDeviceControl._SampleRate[_SampleRateIdx], 0, 2);
						SetPlaybackInternalFormat(PKEY_InternalAudioFormat2, SSDeviceControl._SampleRate[_SampleRateIdx], 0, 2); // PKEY_InternalAudioFormat2
						// When SetPlaybackFormat reports failure, reading the getter reloads the
						// index from the device, so the cache reflects the format actually in
						// effect.
						if (_playbackFormatFailed) _BitsPerSampleIdx = BitsPerSampleIdx;
					}
                }
            }
        }

        public int SampleRateIdx
        {
            // Same scheme as BitsPerSampleIdx, applied to nSamplesPerSec: 44100 gives 0, 96000
            // gives 2 and 88200 gives -1.
            get
            {
                int pos = -1;

                if (_playbackDevice != null)
                {
                    try
                    {
                        byte[] data = (byte[])_playbackDevice.Properties[PropertyKeys.PKEY_AudioEngine_DeviceFormat].Value;

                        if (data != null)
                        {
                            BinaryReader br = new BinaryReader(new MemoryStream(data));
                            WAVEFORMATEXTENSIBLE wfe = WFETfromByteArray(br);

                            for (int i = 0; i < SSDeviceControl._SampleRate.Length; i++)
                            {
                                if (SSDeviceControl._SampleRate[i] == wfe.nSamplesPerSec)
                                {
                                    pos = i;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }

                _SampleRateIdx = pos;

                return pos;
            }
            set
            {
                // Compared against the cached value, so a stale cache can skip a needed write.
                if (_SampleRateIdx == value)
                {
                    return;
                }

                if (value >= 0 && value < SSDeviceControl._SampleRate.Length)
                {
                    _SampleRateIdx = value;

                    // Needs a known bit depth. With both indexes at 1, this writes 48000 Hz,
                    // 24-bit, 2 channels.
                    if (_BitsPerSampleIdx >= 0 && _BitsPerSampleIdx < SSDeviceControl._BitsPerSample.Length)
                    {
                        SetPlaybackFormat(SSDeviceControl._SampleRate[_SampleRateIdx],
                                            SSDeviceControl._BitsPerSample[_BitsPerSampleIdx],
                                            2);
						SetPlaybackInternalFormat(PKEY_InternalAudioFormat3, SSDeviceControl._SampleRate[_SampleRateIdx], 0, 2);
						SetPlaybackInternalFormat(PKEY_InternalAudioFormat1, SSDeviceControl._SampleRate[_SampleRateIdx], 0, 2);
						SetPlaybackInternalFormat(PKEY_InternalAudioFormat4, SSDeviceControl._SampleRate[_SampleRateIdx], 0, 2);
						SetPlaybackInternalFormat(PKEY_InternalAudioFormat2, SSDeviceControl._SampleRate[_SampleRateIdx], 0, 2); // PKEY_InternalAudioFormat2
						// Same recovery as the bit-depth setter: on failure the cache is reloaded
						// from the device's current format.
						if (_playbackFormatFailed) _SampleRateIdx = SampleRateIdx;
					}
                }
            }
        }


        /* Listen To Device
         * Only available for record device
         */

        public bool ListenToDevice
        {
            // Finds the key's position by scanning the record device's property store, then reads
            // the value at that position. Returns false when no record device exists, the key is
            // absent or any step throws.
            get
            {
                if (_recordDevice != null)
                {
                    try
                    {
                        // Get real-time property list from the MMDevice 
                        int pkcount = _recordDevice.Properties.Count;

                        int idx = -1;

                        // Check for the wanted property key
                        for (int i = 0; i < pkcount; i++)
                        {
                            // Get(i) returns the key at position i, which is compared with the
                            // listen key by value.
                            if (_recordDevice.Properties.Get(i).Equals(SSDeviceControl.PKEY_AudioEngine_ListenToDevice1))
                            {
                                idx = i;
                                break;
                            }
                        }
                        // When the key is absent, the device ID is passed to
                        // MyRegistry.SetKeyValue_ListenToDevice, and this read still returns
                        // false.
                        if (idx >= 0)
                        {
                            PropVariant val = _recordDevice.Properties.GetValue(idx);

                            // The cast throws if the stored value is not a boolean; the empty
                            // catch then leads to false.
                            return (bool)val.Value;
                        } else
                        {
                            // If the key isn't in this machine
                            MyRegistry.getInstance().SetKeyValue_ListenToDevice(_recordDevice.ID);
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }

                return false;
            }
            // Only updates a key that already exists. When the key is absent nothing happens,
            // unlike the getter, which calls into MyRegistry.
            set
            {
                if (_recordDevice != null)
                {
                    try
                    {
                        // Get real-time property list from the MMDevice 
                        int pkcount = _recordDevice.Properties.Count;

                        int idx = -1;

                        // Check for the wanted property key
                        for (int i = 0; i < pkcount; i++)
                        {
                            if (_recordDevice.Properties.Get(i).Equals(SSDeviceControl.PKEY_AudioEngine_ListenToDevice1))
                            {
                                idx = i;
                                break;
                            }
                        }
                        if (idx >= 0)
                        {
                            PropVariant val = _recordDevice.Properties.GetValue(idx);

                            // VARIANT_BOOL encoding: true is -1 (all bits set) and false is 0.
                            val.boolVal = value ? (short)-1 : (short)0;

                            _recordDevice.Properties.SetValue(SSDeviceControl.PKEY_AudioEngine_ListenToDevice1, val);
                            // Commit saves the change to the property store; SetValue alone does
                            // not save it.
                            _recordDevice.Properties.Commit();
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Per-channel volume controls of the found playback endpoint, or null until
        /// GetRenderDevice finds one.
        /// </summary>
        public AudioEndpointVolumeChannels PlaybackChannelMixer
        {
            get
            {
                if (_playbackDevice != null)
                {
                    return _playbackDevice.AudioEndpointVolume.Channels;
                }
                return null;
            }
        }
        
        public SS_DEVICE_STATE PlaybackEndpointState
        {
            // Compares IDs against the console default. An active non-default endpoint is ENABLED.
            // A disabled, unplugged or missing endpoint, or any exception such as having no
            // default render endpoint, reports DISABLED.
            get
            {
                if (_playbackDevice != null)
                {
                    try
                    {
                        MMDevice device = _deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Console);
                        if (device.ID == _playbackDevice.ID)
                            return SS_DEVICE_STATE.SS_DS_DEFAULT;
                        else if (_playbackDevice.State == DeviceState.Active)
                            return SS_DEVICE_STATE.SS_DS_ENABLED;
                    }
                    catch (Exception e)
                    {
                    }
                }
                
                return SS_DEVICE_STATE.SS_DS_DISABLED;
            }
            set
            {
                // Only DEFAULT is acted on; writing ENABLED or DISABLED changes nothing.
                if (value == SS_DEVICE_STATE.SS_DS_DEFAULT)
                {
                    if (_playbackDevice != null)
                    {
                        try
                        {
                            MMDevice device = _deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Console);
                            // Already the console default, so no policy calls are made.
                            if (device.ID == _playbackDevice.ID)
                                return;
                            
                            PolicyConfig policyConfig = new PolicyConfig();
                            
                            // A disabled endpoint is first turned back on through
                            // SetEndpointVisibility(true). Unplugged or active endpoints skip this
                            // step.
                            if (_playbackDevice.State == DeviceState.Disabled)
                            {
                                policyConfig.SetEndpointVisibility(_playbackDevice.ID, true);
                            }

                            // Set Default Endpoints
                            policyConfig.SetDefaultEndpoint(_playbackDevice.ID, ERole.eConsole);
                            // All three roles are assigned, although the getter checks only the
                            // console role.
                            policyConfig.SetDefaultEndpoint(_playbackDevice.ID, ERole.eMultimedia);
                            policyConfig.SetDefaultEndpoint(_playbackDevice.ID, ERole.eCommunications);
                        }
                        catch (Exception e)
                        {
                        }
                    }
                }
            }
        }

        public SS_DEVICE_STATE RecordEndpointState
        {
            // Same rules as PlaybackEndpointState, checked against the capture console default.
            get
            {
                if (_recordDevice != null)
                {
                    try
                    {
                        MMDevice device = _deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Capture, Role.Console);
                        if (device.ID == _recordDevice.ID)
                            return SS_DEVICE_STATE.SS_DS_DEFAULT;
                        else if (_recordDevice.State == DeviceState.Active)
                            return SS_DEVICE_STATE.SS_DS_ENABLED;
                    }
                    catch (Exception e)
                    {
                    }
                }

                return SS_DEVICE_STATE.SS_DS_DISABLED;
            }
            set
            {
                // As with playback, only DEFAULT triggers any change.
                if (value == SS_DEVICE_STATE.SS_DS_DEFAULT)
                {
                    if (_recordDevice != null)
                    {
                        try
                        {
                            MMDevice device = _deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Capture, Role.Console);
                            if (device.ID == _recordDevice.ID)
                                return;
                            
                            PolicyConfig policyConfig = new PolicyConfig();
                            
                            // Disabled capture endpoints are made visible again before the role
                            // assignments.
                            if (_recordDevice.State == DeviceState.Disabled)
                            {
                                policyConfig.SetEndpointVisibility(_recordDevice.ID, true);
                            }

                            
                            policyConfig.SetDefaultEndpoint(_recordDevice.ID, ERole.eConsole);
                            policyConfig.SetDefaultEndpoint(_recordDevice.ID, ERole.eMultimedia);
                            policyConfig.SetDefaultEndpoint(_recordDevice.ID, ERole.eCommunications);

                        }
                        catch (Exception e)
                        {
                        }
                    }
                }
            }
        }
        public int PlaybackEndpointVolume
        {
            // Scales the 0.0–1.0 scalar to 0–100 with rounding, so 0.456 gives 46; -1 means no
            // endpoint. The setter divides by 100, so 50 becomes 0.5, and the value is not clamped
            // here.
            get { if (_playbackDevice != null) return (int)Math.Round(_playbackDevice.AudioEndpointVolume.MasterVolumeLevelScalar * 100.0f); return -1; }
            set { if (_playbackDevice != null) _playbackDevice.AudioEndpointVolume.MasterVolumeLevelScalar = ((float)value / 100.0f); }
        }
        public int RecordEndpointVolume
        {
            // Same 0–100 mapping for the capture endpoint, with -1 when none was found.
            get { if (_recordDevice != null) return (int)Math.Round(_recordDevice.AudioEndpointVolume.MasterVolumeLevelScalar * 100.0f); return -1; }
            set { if (_recordDevice != null) _recordDevice.AudioEndpointVolume.MasterVolumeLevelScalar = ((float)value / 100.0f); }
        }
        public Nullable<bool> PlaybackEndpointMute
        {
            // null means no playback endpoint was found. Writing null changes nothing.
            get { if (_playbackDevice != null) return _playbackDevice.AudioEndpointVolume.Mute; return null; }
            set { if (_playbackDevice != null) if (value != null) _playbackDevice.AudioEndpointVolume.Mute = value.Value; }
        }
        public Nullable<bool> RecordEndpointMute
        {
            // Same null rules for the capture endpoint's mute state.
            get { if (_recordDevice != null) return _recordDevice.AudioEndpointVolume.Mute; return null; }
            set { if (_recordDevice != null) if (value != null) _recordDevice.AudioEndpointVolume.Mute = value.Value; }
        }
        

        public void GetEnumerator()
        {
            // Creates the shared enumerator only once, so repeated calls are harmless until
            // Dispose sets it back to null.
            if (_deviceEnumerator == null)
                _deviceEnumerator = new MMDeviceEnumerator();
        }

        /// <summary>
        /// Refreshes both endpoints; each call replaces the previously held device objects.
        /// </summary>
        public void GetDevices()
        {
            GetRenderDevice();
            GetCaptureDevice();
        }
        
        public bool CheckRenderDeviceExist()
        {
            return (_playbackDevice != null) ? true : false;
        }

        public bool CheckCaptureDeviceExist()
        {
            return (_recordDevice != null) ? true : false;
        }
        
        /// <summary>
        /// Disposes the previous device, then takes the first endpoint in enumeration order whose
        /// controller ID matches. Disabled and unplugged endpoints are included, so the dongle is
        /// found even when it is not active. If nothing matches, _playbackDevice stays null while
        /// _playbackDeviceId keeps its earlier value.
        /// </summary>
        public void GetRenderDevice()
        {
            if (_playbackDevice != null)
            {
                _playbackDevice.Dispose();
                _playbackDevice = null;
            }
            
            foreach (MMDevice md in _deviceEnumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active | DeviceState.Disabled | DeviceState.Unplugged))
            {
                // Contains guards the indexer, because not every endpoint exposes the controller
                // ID property. ToUpper lets lower-case text in the value still match.
                if (md.Properties.Contains(PKEY_Device_ControllerDeviceId) && Convert.ToString(md.Properties[PKEY_Device_ControllerDeviceId].Value).ToUpper().Contains(_HwId))
                {
                    _playbackDevice = md;
                    break;
                }
            }

            if (_playbackDevice != null)
            {
                _playbackDeviceId = _playbackDevice.ID;

                // Hardware volume or mute changes on this endpoint then reach
                // AudioEndpointVolume_OnVolumeNotification_Playback.
                _playbackDevice.AudioEndpointVolume.OnVolumeNotification += new AudioEndpointVolumeNotificationDelegate(AudioEndpointVolume_OnVolumeNotification_Playback);

                // Opens the property store read-write, which the format and listen setters need
                // for SetValue and Commit.
                _playbackDevice.GetPropertyInformation(StorageAccessMode.ReadWrite); // 0(STGM_READ) 1(STGM_WRITE) 2(STGM_READWRITE)
            }
        }

        /// <summary>
        /// Mirror of GetRenderDevice for capture endpoints. It fills _recordDevice and
        /// _recordDeviceId and attaches the record volume handler.
        /// </summary>
        public void GetCaptureDevice()
        {
            if (_recordDevice != null)
            {
                _recordDevice.Dispose();
                _recordDevice = null;
            }

            foreach (MMDevice md in _deviceEnumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active | DeviceState.Disabled | DeviceState.Unplugged))
            {
                if (md.Properties.Contains(PKEY_Device_ControllerDeviceId) && Convert.ToString(md.Properties[PKEY_Device_ControllerDeviceId].Value).ToUpper().Contains(_HwId))
                {
                    _recordDevice = md;
                    break;
                }
            }

            if (_recordDevice != null)
            {
                _recordDeviceId = _recordDevice.ID;
                
                _recordDevice.AudioEndpointVolume.OnVolumeNotification += new AudioEndpointVolumeNotificationDelegate(AudioEndpointVolume_OnVolumeNotification_Record);

                _recordDevice.GetPropertyInformation(StorageAccessMode.ReadWrite); // 0(STGM_READ) 1(STGM_WRITE) 2(STGM_READWRITE)

            }
        }


        /// <summary>
        /// Peak meter values of the console default render endpoint, which need not be the found
        /// device. Returns null when there is no default or the call throws.
        /// </summary>
        public AudioMeterInformationChannels GetChannelPeaks()
        {
            try
            {
                MMDevice play = _deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Console);

                return play.AudioMeterInformation.PeakValues;
            } catch (Exception e)
            {
            }

            return null;
        }

        /// <summary>
        /// Reads little-endian fields in struct order. The 18-byte header must be present; a read
        /// past the end throws to the caller. A plain WAVEFORMATEX blob with no extensible tail
        /// fails in the tail reads, and the catch turns those fields into zeros and Guid.Empty.
        /// </summary>
        private WAVEFORMATEXTENSIBLE WFETfromByteArray(BinaryReader br)
        {
            WAVEFORMATEXTENSIBLE wfe = new WAVEFORMATEXTENSIBLE();

            wfe.wFormatTag = br.ReadUInt16();
            wfe.nChannels = br.ReadUInt16();
            wfe.nSamplesPerSec = br.ReadUInt32();
            wfe.nAvgBytesPerSec = br.ReadUInt32();
            wfe.nBlockAlign = br.ReadUInt16();
            wfe.wBitsPerSample = br.ReadUInt16();
            wfe.cbSize = br.ReadUInt16();
            try
            {
                wfe.wValidBitsPerSample = br.ReadUInt16();
                wfe.dwChannelMask = br.ReadUInt32();
                // ReadBytes returns fewer than 16 bytes at the end of the stream, and the Guid
                // constructor then throws, which lands in the catch.
                wfe.SubFormat = new Guid(br.ReadBytes(16));
            }
            catch (Exception e)
            {
                wfe.wValidBitsPerSample = 0;
                wfe.dwChannelMask = 0;
                wfe.SubFormat = Guid.Empty;
            }

            return wfe;
        }

        /// <summary>
        /// Rewrites the WAVEFORMATEXTENSIBLE blob under key with a new sample rate and channel
        /// count. Bit depth, valid bits, channel mask and subformat are kept from the stored value,
        /// and block align and byte rate are recomputed. Does nothing without a playback device, an
        /// existing key or a non-null value, and swallows every exception.
        /// </summary>
        private void SetPlaybackInternalFormat(PropertyKey key, int sr, int bps, int ch)
        {
            if (_playbackDevice != null)
            {
                try
                {
                    // Get real-time property list from the MMDevice 
                    int pkcount = _playbackDevice.Properties.Count;

                    int idx = -1;

                    // Check for the wanted property key
                    for (int i = 0; i < pkcount; i++)
                    {
                        if (_playbackDevice.Properties.Get(i).Equals(key))
                        {
                            idx = i;
                            break;
                        }
                    }

                    if (idx >= 0)
                    {
                        byte[] data = (byte[])_playbackDevice.Properties[key].Value;

                        if (data != null)
                        {
                            BinaryReader br = new BinaryReader(new MemoryStream(data));
                            WAVEFORMATEXTENSIBLE wfe = WFETfromByteArray(br);

                            wfe.nChannels = (UInt16)ch;
                            wfe.nSamplesPerSec = (UInt32)sr;
                            int oldbps = wfe.wBitsPerSample;
                            int oldvbps = wfe.wValidBitsPerSample;

                            // For example, 2 channels at 24 bits give 2 * 24 / 8 = 6 bytes per
                            // frame.
                            int blockalign = wfe.nChannels * oldbps / 8;

                            WAVEFORMATEXTENSIBLE newwfe = new WAVEFORMATEXTENSIBLE();
                            // 0xFFFE is WAVE_FORMAT_EXTENSIBLE. cbSize 0x16 (22) counts the extra
                            // bytes after the 18-byte header.
                            newwfe.wFormatTag = 0xFFFE;
                            newwfe.nChannels = wfe.nChannels;
                            newwfe.nSamplesPerSec = wfe.nSamplesPerSec;
                            // Widened to Int64 before multiplying; at 48000 Hz and 6 bytes per
                            // frame, the byte rate is 288000.
                            newwfe.nAvgBytesPerSec = (UInt32)((Int64)wfe.nSamplesPerSec * blockalign);
                            newwfe.nBlockAlign = (UInt16)blockalign;
                            newwfe.wBitsPerSample = (UInt16)oldbps;
                            newwfe.cbSize = 0x16;
                            newwfe.wValidBitsPerSample = (UInt16)oldvbps;
                            newwfe.dwChannelMask = wfe.dwChannelMask;
                            newwfe.SubFormat = wfe.SubFormat;

                            int size = Marshal.SizeOf(newwfe);
                            // The structure is copied to unmanaged memory so the PropVariant blob
                            // can point at it. The buffer is freed in finally once SetValue and
                            // Commit return or fail.
                            IntPtr pWfe = Marshal.AllocHGlobal(size);
                            Marshal.StructureToPtr(newwfe, pWfe, false);

                            try
                            {
                                PropVariant val = _playbackDevice.Properties.GetValue(idx);
                                val.blobVal.Data = pWfe;
                                _playbackDevice.Properties.SetValue(key, val);
                                _playbackDevice.Properties.Commit();
                            }
                            catch (Exception e)
                            {
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(pWfe);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// Commits NAudio's WaveFormatExtensible for the requested rate, depth and channels as the
        /// endpoint's device format. _playbackFormatFailed is set true up front and cleared only
        /// after Commit returns. A missing device, an absent key or any exception therefore leaves
        /// it true for the index setters to check.
        /// </summary>
        private void SetPlaybackFormat(int sr, int bps, int ch)
        {
            _playbackFormatFailed = true;
            if (_playbackDevice != null)
            {
                try
                {
                    // Get real-time property list from the MMDevice 
                    int pkcount = _playbackDevice.Properties.Count;

                    int idx = -1;

                    // Check for the wanted property key
                    for (int i = 0; i < pkcount; i++)
                    {
                        if (_playbackDevice.Properties.Get(i).Equals(PropertyKeys.PKEY_AudioEngine_DeviceFormat))
                        {
                            idx = i;
                            break;
                        }
                    }

                    if (idx >= 0)
                    {
                        WaveFormatExtensible wf = new WaveFormatExtensible(sr, bps, ch);

                        int size = Marshal.SizeOf(wf);
                        IntPtr pWave = Marshal.AllocHGlobal(size);
                        // Same marshaling as SetPlaybackInternalFormat: the blob points at this
                        // buffer until finally frees it.
                        Marshal.StructureToPtr(wf, pWave, false);

                        try
                        {
                            PropVariant val = _playbackDevice.Properties.GetValue(idx);
                            val.blobVal.Data = pWave;
                            _playbackDevice.Properties.SetValue(PropertyKeys.PKEY_AudioEngine_DeviceFormat, val);
                            _playbackDevice.Properties.Commit();
                            _playbackFormatFailed = false;
                        }
                        catch (Exception e)
                        {
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(pWave);
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }
        
        /* Event Handling
         * Handle events when device volume is changed by the HS dongle
         */

        private void AudioEndpointVolume_OnVolumeNotification_Playback(AudioVolumeNotificationData data)
        {
            // Any hardware volume or mute change refreshes both the volume and mute displays and
            // the channel mixer, whichever value actually changed.
            SonicStudio.getInstance().UpdateUI_DeviceVolume(DataFlow.Render);
            SonicStudio.getInstance().UpdateUI_DeviceMute(DataFlow.Render);
            ChannelMixer.getInstance().UpdateUI_ChannelMixer();
        }

        private void AudioEndpointVolume_OnVolumeNotification_Record(AudioVolumeNotificationData data)
        {
            // The capture side refreshes volume and mute only; no mixer update is made for
            // recording.
            SonicStudio.getInstance().UpdateUI_DeviceVolume(DataFlow.Capture);
            SonicStudio.getInstance().UpdateUI_DeviceMute(DataFlow.Capture);
        }

        /* IMMNotificationClient Members
         * Implements methods from IMMNotificationClient interface
         */

        #region IMMNotificationClient Members

        public void OnDeviceStateChanged(string deviceId, DeviceState newState)
        {
            // Handled by OnDefaultDeviceChanged method already
        }

        public void OnDeviceAdded(string pwstrDeviceId)
        {
            // A device has been plugged in
        }

        public void OnDeviceRemoved(string deviceId)
        {
            // A device has been plugged out
        }

        /// <summary>
        /// A default-device change is the cue to retry discovery. When the render or capture
        /// endpoint is still null, the console-role event for that flow schedules GetRenderDevice
        /// or GetCaptureDevice plus a device UI refresh on the WPF dispatcher. Every other event,
        /// including other roles, only refreshes the device-state display for that flow.
        /// </summary>
        public void OnDefaultDeviceChanged(DataFlow flow, Role role, string defaultDeviceId)
        {
            if (_playbackDevice == null && flow == DataFlow.Render && role == Role.Console && _deviceEnumerator != null)
            {
                // The thread-pool hop lets the notification callback return at once. BeginInvoke
                // then queues discovery and the UI update on the UI thread without waiting.
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        GetRenderDevice();
                        SonicStudio.getInstance().UpdateUI_Device(DataFlow.Render);
                    }));
                });
            }
            else if (_recordDevice == null && flow == DataFlow.Capture && role == Role.Console && _deviceEnumerator != null)
            {
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        GetCaptureDevice();
                        SonicStudio.getInstance().UpdateUI_Device(DataFlow.Capture);
                    }));
                });
            } else
            {
                SonicStudio.getInstance().UpdateUI_DeviceState(flow);
            }
        }

        /// <summary>
        /// Matches against the cached IDs, so changes are ignored until discovery has set them. A
        /// listen-to-device change on the recorder refreshes that toggle, and a device-format
        /// change on the player refreshes the format list.
        /// </summary>
        public void OnPropertyValueChanged(string pwstrDeviceId, PropertyKey key)
        {
            // Listen to device - color invert change
            if (pwstrDeviceId == _recordDeviceId && key.Equals(SSDeviceControl.PKEY_AudioEngine_ListenToDevice1))
            {
                SonicStudio.getInstance().UpdateUI_ListenToDevice();
            } else if (pwstrDeviceId == _playbackDeviceId && key.Equals(PropertyKeys.PKEY_AudioEngine_DeviceFormat))
            {
                SonicStudio.getInstance().UpdateUI_FormatList();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases both devices and clears their IDs, then the enumerator. GetEnumerator and
        /// GetDevices must run again before further use, and UnregisterNotification must come
        /// before this call because it needs the enumerator.
        /// </summary>
        public void Dispose()
        {
            if (_playbackDevice != null)
            {
                _playbackDevice.Dispose();
                _playbackDevice = null;
                _playbackDeviceId = null;
            }

            if (_recordDevice != null)
            {
                _recordDevice.Dispose();
                _recordDevice = null;
                _recordDeviceId = null;
            }
            
            _deviceEnumerator.Dispose();
            _deviceEnumerator = null;
        }

        #endregion
    }
}
