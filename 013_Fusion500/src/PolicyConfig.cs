using System;
using System.Runtime.InteropServices;

namespace Fusion500
{
    // Roles of a default audio endpoint (Windows' ERole).
    public enum ERole
    {
        eConsole = 0,
        eMultimedia = 1,
        eCommunications = 2
    }

    // Windows' audio policy configuration (the IPolicyConfig COM interface of the audio service, which the SDK does not
    // declare): SSDeviceControl makes the dongle's endpoints visible and the default ones with it.
    public class PolicyConfig
    {
        [ComImport, Guid("870af99c-171d-4f9e-af0d-e63df40c2bc9")]
        private class CPolicyConfigClient
        {
        }

        // Slots in the interface's order; only the last two are called.
        [ComImport, Guid("f8679f50-850a-41cf-9c72-430f290290c8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IPolicyConfig
        {
            [PreserveSig] int GetMixFormat(string pszDeviceName, IntPtr ppFormat);
            [PreserveSig] int GetDeviceFormat(string pszDeviceName, bool bDefault, IntPtr ppFormat);
            [PreserveSig] int ResetDeviceFormat(string pszDeviceName);
            [PreserveSig] int SetDeviceFormat(string pszDeviceName, IntPtr pEndpointFormat, IntPtr pMixFormat);
            [PreserveSig] int GetProcessingPeriod(string pszDeviceName, bool bDefault, IntPtr pmftDefaultPeriod, IntPtr pmftMinimumPeriod);
            [PreserveSig] int SetProcessingPeriod(string pszDeviceName, IntPtr pmftPeriod);
            [PreserveSig] int GetShareMode(string pszDeviceName, IntPtr pMode);
            [PreserveSig] int SetShareMode(string pszDeviceName, IntPtr pMode);
            [PreserveSig] int GetPropertyValue(string pszDeviceName, bool bFxStore, IntPtr key, IntPtr pv);
            [PreserveSig] int SetPropertyValue(string pszDeviceName, bool bFxStore, IntPtr key, IntPtr pv);
            [PreserveSig] int SetDefaultEndpoint([MarshalAs(UnmanagedType.LPWStr)] string wszDeviceId, ERole eRole);
            [PreserveSig] int SetEndpointVisibility([MarshalAs(UnmanagedType.LPWStr)] string wszDeviceId, [MarshalAs(UnmanagedType.Bool)] bool bVisible);
        }

        private readonly IPolicyConfig m_policyConfig = (IPolicyConfig)new CPolicyConfigClient();

        public void SetDefaultEndpoint(string strDeviceId, ERole eRole)
        {
            Marshal.ThrowExceptionForHR(m_policyConfig.SetDefaultEndpoint(strDeviceId, eRole));
        }

        public void SetEndpointVisibility(string strDeviceId, bool bVisible)
        {
            Marshal.ThrowExceptionForHR(m_policyConfig.SetEndpointVisibility(strDeviceId, bVisible));
        }
    }
}
