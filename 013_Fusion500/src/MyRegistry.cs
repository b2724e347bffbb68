using System;
using Microsoft.Win32;

namespace Fusion500
{
    // "Listen to this device" where the capture endpoint lacks the property: SSDeviceControl.ListenToDevice has it
    // written (off) into the endpoint's property store in the registry, so that it can be read and set from then on.
    public class MyRegistry
    {
        private const string CAPTURE_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\MMDevices\\Audio\\Capture\\";
        // PKEY_AudioEngine_ListenToDevice1, as the property store names its values
        private const string LISTEN_TO_DEVICE_VALUE = "{24dbb0fc-9311-4b3d-9cf0-18ff155639d4},1";
        // VT_BOOL, FALSE
        private static readonly byte[] LISTEN_OFF = { 0x0b, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        private static MyRegistry m_instance = null;

        public static MyRegistry getInstance()
        {
            if (m_instance == null)
                m_instance = new MyRegistry();

            return m_instance;
        }

        // strEndpointId: "{0.0.1.00000000}.{endpoint guid}"
        public void SetKeyValue_ListenToDevice(string strEndpointId)
        {
            string strGuid = strEndpointId.Substring(strEndpointId.LastIndexOf('.') + 1);
            using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Default))
            using (RegistryKey key = hklm.CreateSubKey(CAPTURE_KEY + strGuid + "\\Properties"))
            {
                if (key.GetValue(LISTEN_TO_DEVICE_VALUE) == null)
                    key.SetValue(LISTEN_TO_DEVICE_VALUE, LISTEN_OFF, RegistryValueKind.Binary);
            }
        }
    }
}
