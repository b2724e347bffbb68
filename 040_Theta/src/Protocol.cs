using System;
using System.Text;
using System.IO;
using System.Windows;
using System.Runtime.InteropServices;

#if FUSION300
namespace Fusion300
#elif FUSIONWIRELESS
namespace FusionWireless
#elif GHS60
namespace GHS60
#elif DELTA
namespace Delta
#else
namespace Theta
#endif
{
    public class Protocol
    {
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ENE_VERSION
        {
            public UInt32 leftVersion;
            public UInt32 rightVersion;
        }

        public const string LED_SERVICE_CLASS_NAME = "54CB4A02-D42B-4B49-B18B-AD7C899E2B05";
        public const string LED_SERVICE_WINDOW_TITLE = "ledcontrolservice3";

        public const int WM_USER = 0x0400;
        public const int WM_LED_MODE = 1124;

        private const int CP_GET_ENE_FW_VERSION = 256;
        private const int CP_GET_MIC_FW_VERSION = 257;
        private const int CP_GET_IGMIC_STATUS = 259;
        private const int CP_SET_IGMIC_ONOFF = 260;

        public static readonly int LED_HeadsetAH73_2 = 4;
        public static readonly int LED_HeadsetAH73_71 = 5;

        private const int Effect_OFF = 0;
        private const int Effect_Static = 1;
        private const int Effect_Breathing = 2;
        private const int Effect_Strobing = 3;
        private const int Effect_ColorCycle = 4;
        private const int Effect_Rainbow = 5;
        private const int Effect_Music = 16;

        private IntPtr m_hWnd = System.IntPtr.Zero;
        private IntPtr m_hLEDControlDll = System.IntPtr.Zero;
        private GetLEDDeviceDelegate m_GetLEDDevice;
        private DisconnectLEDDeviceDelegate m_DisconnectLEDDevice;
        private SetLEDEffectDelegate m_SetLEDEffect;
        private GetLEDEffectDelegate m_GetLEDEffect;
        private SetLEDColorDelegate m_SetLEDColor;
        private GetLEDColorDelegate m_GetLEDColor;
        private SetLEDOFFDelegate m_SetLEDOFF;
        private LEDEffectResetDelegate m_LEDEffectReset;
        private GetLEDFrameDelegate m_GetLEDFrame;
        private SetLEDFrameDelegate m_SetLEDFrame;
        private SetLEDColorSaveDelegate m_SetLEDColorSave;
        private isLEDSwitchOnDelegate m_isLEDSwitchOn;
        private GetFwVersionUSBDelegate m_GetFwVer_USB;
        private GetLEDPreviousEffectDelegate m_GetLEDPreviousEffect;
        private LEDEffectResetForceDelegate m_LEDEffectResetForce;
        private CommandProcessDelegate m_CommandProcess;

        private int iDevice = LED_HeadsetAH73_71;
        private DeviceState m_state = new DeviceState();
        private EffectInfo m_effectInfo = new EffectInfo();
        private int m_iFrame;
        private bool m_bIsDeviceConnected = false;
        private bool m_bSetProfile = false;
        private bool m_bChangeProfile = false;

        public bool bUpdating = false;
        private Protocol()
        {
        }

        private static readonly Protocol m_instance = new Protocol();

        public static Protocol getInstance()
        {
            return m_instance;
        }

        public string GetMainFrameDir()
        {
            UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            string strDir = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            return Directory.GetParent(Directory.GetParent(strDir).FullName).FullName;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool GetLEDDeviceDelegate(int iDevice);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool DisconnectLEDDeviceDelegate(int iDevice);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool SetLEDEffectDelegate(int iDevice, int iEffect);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool GetLEDEffectDelegate(int iDevice, ref int iEffect);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool SetLEDColorDelegate(int iDevice, int R, int G, int B);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool GetLEDColorDelegate(int iDevice, ref int R, ref int G, ref int B);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool SetLEDOFFDelegate(int iDevice);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool LEDEffectResetDelegate(int iDevice);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool GetLEDFrameDelegate(int iDevice, ref int iFrame);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool SetLEDFrameDelegate(int iDevice, int iFrame);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool SetLEDColorSaveDelegate(int iDevice, int R, int G, int B);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool isLEDSwitchOnDelegate(int iDevice);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int GetFwVersionUSBDelegate(int iDevice);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool GetLEDPreviousEffectDelegate(int iDevice, ref int iEffect);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool LEDEffectResetForceDelegate(int iDevice, int cmd);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int CommandProcessDelegate(int nCmd, int data1, int data2, IntPtr pData1, IntPtr pData2);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public void LoadDll()
        {
            if (m_hLEDControlDll != System.IntPtr.Zero)
            {
                if (m_DisconnectLEDDevice != null)
                {
                    m_DisconnectLEDDevice(iDevice);
                }

                m_GetLEDDevice = null;
                m_DisconnectLEDDevice = null;
                m_SetLEDEffect = null;
                m_GetLEDEffect = null;
                m_SetLEDColor = null;
                m_GetLEDColor = null;
                m_SetLEDOFF = null;
                m_LEDEffectReset = null;
                m_GetLEDFrame = null;
                m_SetLEDFrame = null;
                m_SetLEDColorSave = null;
                m_isLEDSwitchOn = null;
                m_GetFwVer_USB = null;
                m_GetLEDPreviousEffect = null;
                m_LEDEffectResetForce = null;
                m_CommandProcess = null;

                FreeLibrary(m_hLEDControlDll);
                m_hLEDControlDll = System.IntPtr.Zero;
                m_bIsDeviceConnected = false;
            }

            string strDir = GetMainFrameDir();
            m_hLEDControlDll = LoadLibrary(strDir + "\\Protocol\\AudioLEDControl\\AudioLEDCtrl.dll");
            if (m_hLEDControlDll != IntPtr.Zero)
            {
                IntPtr pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "GetLEDDevice");
                m_GetLEDDevice = (GetLEDDeviceDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(GetLEDDeviceDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "DisconnectLEDDevice");
                m_DisconnectLEDDevice = (DisconnectLEDDeviceDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(DisconnectLEDDeviceDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "SetLEDEffect");
                m_SetLEDEffect = (SetLEDEffectDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(SetLEDEffectDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "GetLEDEffect");
                m_GetLEDEffect = (GetLEDEffectDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(GetLEDEffectDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "SetLEDColor");
                m_SetLEDColor = (SetLEDColorDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(SetLEDColorDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "GetLEDColor");
                m_GetLEDColor = (GetLEDColorDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(GetLEDColorDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "SetLEDOFF");
                m_SetLEDOFF = (SetLEDOFFDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(SetLEDOFFDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "LEDEffectReset");
                m_LEDEffectReset = (LEDEffectResetDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(LEDEffectResetDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "SetLEDFrame");
                m_SetLEDFrame = (SetLEDFrameDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(SetLEDFrameDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "GetLEDFrame");
                m_GetLEDFrame = (GetLEDFrameDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(GetLEDFrameDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "SetLEDColorSave");
                m_SetLEDColorSave = (SetLEDColorSaveDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(SetLEDColorSaveDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "isLEDSwitchOn");
                m_isLEDSwitchOn = (isLEDSwitchOnDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(isLEDSwitchOnDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "GetFwVersion_USB");
                m_GetFwVer_USB = (GetFwVersionUSBDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(GetFwVersionUSBDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "GetLEDPreviousEffect");
                m_GetLEDPreviousEffect = (GetLEDPreviousEffectDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(GetLEDPreviousEffectDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "LEDEffectResetForce");
                m_LEDEffectResetForce = (LEDEffectResetForceDelegate)Marshal.GetDelegateForFunctionPointer(
        pAddressOfFunctionToCall, typeof(LEDEffectResetForceDelegate));

                pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, "CommandProcess");
                if (pAddressOfFunctionToCall != System.IntPtr.Zero)
                    m_CommandProcess = (CommandProcessDelegate)Marshal.GetDelegateForFunctionPointer(
            pAddressOfFunctionToCall, typeof(CommandProcessDelegate));
            }
            else
            {
                System.Windows.MessageBox.Show("[Theta] LoadLibrary failed.");
            }
        }

        public void GetLEDDevice_Theta()
        {
            m_bIsDeviceConnected = false;
            if (m_GetLEDDevice != null)
            {
                if (m_GetLEDDevice(LED_HeadsetAH73_71))
                {
                    iDevice = LED_HeadsetAH73_71;
                    m_bIsDeviceConnected = true;
                }
                else if (m_GetLEDDevice(LED_HeadsetAH73_2))
                {
                    iDevice = LED_HeadsetAH73_2;
                    m_bIsDeviceConnected = true;
                }
            }
        }

        public bool SetFrame(int iFrame)
        {
            if (!m_bIsDeviceConnected)
            {
                GetLEDDevice_Theta();
            }

            if (!m_bIsDeviceConnected) return false;

            if (m_SetLEDFrame != null)
            {
                m_SetLEDFrame(iDevice, iFrame);
            }
            return true;
        }

        public int GetFrame()
        {
            if (!m_bIsDeviceConnected)
            {
                GetLEDDevice_Theta();
            }

            if (!m_bIsDeviceConnected) return 0;

            if (m_GetLEDFrame != null)
            {
                m_GetLEDFrame(iDevice, ref m_iFrame);
            }
            return m_iFrame;
        }

        public string GetVersion()
        {
            string strVer = "";
            if (m_GetFwVer_USB == null) LoadDll();
            GetLEDDevice_Theta(); //this is essential to get iDevice info.
            if (m_GetFwVer_USB != null)
            {
                strVer = m_GetFwVer_USB(iDevice).ToString("D4");
            }
            return strVer;
        }

        public int GetVersionInternal(int devid)
        {
            int iVer = 0;
            if (m_GetFwVer_USB == null) LoadDll();
            if (m_GetFwVer_USB != null)
            {
                iVer = m_GetFwVer_USB(devid);
            }
            return iVer;
        }

        public string GetLEDFWVersion()
        {
            string strVer = "";
            if (m_CommandProcess != null) 
            {
                ENE_VERSION ver = new ENE_VERSION();
                ver.leftVersion = 0;
                ver.rightVersion = 0;
                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(ver));
                Marshal.StructureToPtr(ver, ptr, false);
                int nResult = m_CommandProcess(CP_GET_ENE_FW_VERSION, iDevice, 0, ptr, System.IntPtr.Zero);
                if (nResult >= 0)
                {
                    ver = (Protocol.ENE_VERSION)Marshal.PtrToStructure((IntPtr)ptr, typeof(Protocol.ENE_VERSION));
                    strVer = ver.leftVersion.ToString("D2") + ver.rightVersion.ToString("D2");
                }
                Marshal.FreeHGlobal(ptr);
            }
            return strVer;
        }

        public string GetMICFWVersion()
        {
            string strVer = "";
            if (m_CommandProcess != null)
            {
                IntPtr ptr = Marshal.AllocHGlobal(sizeof(Int32));
                int nResult = m_CommandProcess(CP_GET_MIC_FW_VERSION, iDevice, 0, ptr, System.IntPtr.Zero);
                if (nResult >= 0)
                {
                    strVer = Marshal.ReadInt32(ptr).ToString("X8");
                }
                Marshal.FreeHGlobal(ptr);
            }
            return strVer;
        }

        public int GetIGMICStatus()
        {
            int nStatus = -1;
            if (m_CommandProcess != null)
            {
                IntPtr ptr = Marshal.AllocHGlobal(sizeof(Int32));
                nStatus = m_CommandProcess(CP_GET_IGMIC_STATUS, iDevice, 0, ptr, System.IntPtr.Zero);
                if (nStatus >= 0)
                {
                    nStatus = Marshal.ReadInt32(ptr);
                }
                Marshal.FreeHGlobal(ptr);
            }
            return nStatus;
        }

        public void SetIGMICOnOff(int onoff)
        {
            if (m_CommandProcess != null)
            {
                m_CommandProcess(CP_SET_IGMIC_ONOFF, iDevice, onoff, System.IntPtr.Zero, System.IntPtr.Zero);
            }
        }

        public DeviceState GetDeviceInfo()
        {
            return m_state;
        }

        public bool isLEDSwitchOn()
        {
            return m_isLEDSwitchOn(iDevice);
        }

        public EffectInfo GetEffectInfo()
        {
            if (Lighting.getInstance().m_bGetEffectInfoInit)
            {
                string strChangedIndex = IniHelper.getInstance().getCommonConfig("Profile", "SelectedIndex");
                if (strChangedIndex != "")
                {
                    int index = int.Parse(strChangedIndex);
                    index -= 1;
                    if (index >= 0)
                    {
                        MainPage.getInstance().LvProfile.SelectedIndex = index;
                        Lighting.getInstance().m_bGetEffectInfoInit = false;
                        return m_effectInfo;
                    }
                }

                m_GetLEDEffect(iDevice, ref m_effectInfo.iEffectIndex);
                m_GetLEDColor(iDevice, ref m_effectInfo.iColorR, ref m_effectInfo.iColorG, ref m_effectInfo.iColorB);
                m_GetLEDPreviousEffect(iDevice, ref m_effectInfo.iPrevEffectIndex);

                int iEffect;
                int iColorR;
                int iColorG;
                int iColorB;
                int i;
                for (i = 0; i < 3; ++i)
                {
                    IniHelper.getInstance().ChangeConfigIndex(i);
                    iEffect = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "Effect Index")) - 1;
                    iColorR = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "ColorR")) - 1;
                    iColorG = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "ColorG")) - 1;
                    iColorB = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "ColorB")) - 1;

                    if (m_effectInfo.iEffectIndex == iEffect)
                    {
                        if (iEffect == Effect_ColorCycle || iEffect == Effect_Rainbow)
                        {
                            MainPage.getInstance().LvProfile.SelectedIndex = i;
                            Lighting.getInstance().m_bGetEffectInfoInit = false;
                            return m_effectInfo;
                        }
                        else if (m_effectInfo.iColorR == iColorR && m_effectInfo.iColorG == iColorG && m_effectInfo.iColorB == iColorB)
                        {
                            MainPage.getInstance().LvProfile.SelectedIndex = i;
                            Lighting.getInstance().m_bGetEffectInfoInit = false;
                            return m_effectInfo;
                        }
                    }
                }
                MainPage.getInstance().LvProfile.SelectedIndex = -1;
            }
            else
            {
                int indexProfile = IniHelper.getInstance().CurrentProfile();
                m_effectInfo.iEffectIndex = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "Effect Index")) - 1;
                if (m_effectInfo.iEffectIndex < 0)
                {
                    if (indexProfile == 1)
                        m_effectInfo.iEffectIndex = Effect_Rainbow;
                    else if (indexProfile == 2)
                        m_effectInfo.iEffectIndex = Effect_Breathing;
                    else
                        m_effectInfo.iEffectIndex = Effect_ColorCycle;
                }
                m_effectInfo.iColorR = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "ColorR")) - 1;
                if (m_effectInfo.iColorR < 0)
                {
                    if (indexProfile == Effect_Strobing)
                        m_effectInfo.iColorR = 0;
                    else
                        m_effectInfo.iColorR = 0xFF;
                }
                m_effectInfo.iColorG = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "ColorG")) - 1;
                if (m_effectInfo.iColorG < 0)
                {
                    m_effectInfo.iColorG = 0;
                }
                m_effectInfo.iColorB = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "ColorB")) - 1;
                if (m_effectInfo.iColorB < 0)
                {
                    if (indexProfile == 1)
                        m_effectInfo.iColorB = 0;
                    else
                        m_effectInfo.iColorB = 0xFF;
                }
            }

            if(Lighting.getInstance().m_bGetEffectInfoInit)
            {
                Lighting.getInstance().m_bGetEffectInfoInit = false;
            }

            return m_effectInfo;
        }

        public bool CheckLocalFwVersion()
        {
            return false;
        }

        public bool CheckLiveUpdate(string strWebVersion)
        {
            return false;
        }

        public void UpdateFw(String strFileDir)
        {
            bUpdating = true;
            Update update = new Update(strFileDir);
            update.ShowDialog();
        }

        public bool SetEffct(int iEffect, int iArea, int iBrightness, int iDirection, int iColorR, int iColorG, int iColorB, int iRandom)
        {
            bool bRetval = false;
            if (!m_bIsDeviceConnected)
            {
                GetLEDDevice_Theta();
            }

            if (!m_bIsDeviceConnected) return false;

            if (iEffect != 6)
                UpdateLEDCtrlService(iEffect);

            switch (iEffect)
            {
                case Effect_Static:
                case Effect_Breathing:
                case Effect_Strobing:
                    {
                        bRetval = m_SetLEDColor(iDevice, iColorR, iColorG, iColorB);
                        bRetval = m_SetLEDEffect(iDevice, iEffect);

                        m_effectInfo.iColorR = iColorR;
                        m_effectInfo.iColorG = iColorG;
                        m_effectInfo.iColorB = iColorB;
                    }
                    break;
                case Effect_ColorCycle:
                    {
                        bRetval = m_SetLEDEffect(iDevice, iEffect);
                    }
                    break;
                case Effect_Rainbow:
                    {
                        if (Lighting.getInstance().m_bDefaultButtonClicked)
                        {
                            bRetval = m_LEDEffectReset(iDevice);
                            bRetval = m_SetLEDColorSave(iDevice, iColorR, iColorG, iColorB);
                            Lighting.getInstance().m_bDefaultButtonClicked = false;
                        }
                        else
                        {
                            bRetval = m_SetLEDEffect(iDevice, iEffect);
                        }
                    }
                    break;
                case Effect_OFF:
                    break;
            }
            if(iEffect == 6)
                UpdateLEDCtrlService(Effect_Music);
            m_effectInfo.iEffectIndex = iEffect;

            return bRetval;
        }

        public void SaveEffect()
        {
            IniHelper.getInstance().setConfig("LED Effect", "Effect Index", (m_effectInfo.iEffectIndex + 1).ToString());
            IniHelper.getInstance().setConfig("LED Effect", "ColorR", (m_effectInfo.iColorR + 1).ToString());
            IniHelper.getInstance().setConfig("LED Effect", "ColorG", (m_effectInfo.iColorG + 1).ToString());
            IniHelper.getInstance().setConfig("LED Effect", "ColorB", (m_effectInfo.iColorB + 1).ToString());
            if (m_effectInfo.iEffectIndex == 6)
            {
                IniHelper.getInstance().setCommonConfig("Profile", "SelectedIndex", IniHelper.getInstance().CurrentProfile().ToString());
            }
            else
            {
                IniHelper.getInstance().setCommonConfig("Profile", "SelectedIndex", "0");
            }
        }

        public bool SetProfile(int iType, int iProfileIndex = 0)
        {
            m_bSetProfile = false;
            bool bRetval = false;
            DeviceState m_state = new DeviceState();

            return bRetval;
        }

        public bool ChangeProfile(int iProfileIndex)
        {
            SetEffct(m_effectInfo.iEffectIndex, 0, 0, 0, m_effectInfo.iColorR, m_effectInfo.iColorG, m_effectInfo.iColorB, 0);
            if (m_effectInfo.iEffectIndex == 6)
            {                
                IniHelper.getInstance().setCommonConfig("Profile", "SelectedIndex", IniHelper.getInstance().CurrentProfile().ToString());
            }
            else
            {
                IniHelper.getInstance().setCommonConfig("Profile", "SelectedIndex", "0");
            }
            SaveEffect();
            return true;
        }

        private void UpdateLEDCtrlService(int iEffect)
        {
            m_hWnd = FindWindow(LED_SERVICE_CLASS_NAME, LED_SERVICE_WINDOW_TITLE);
            if (m_hWnd != IntPtr.Zero)
            {
                SendMessage(m_hWnd, WM_LED_MODE, iDevice, iEffect);
            }
        }

        public string getHWID()
        {
            string strID = "";
            if (iDevice == LED_HeadsetAH73_2)
            {
                strID = "VID_0B05&PID_18AC";
            }
            else if (iDevice == LED_HeadsetAH73_71)
            {
                strID = "VID_0B05&PID_18A9";
            }
            return strID;
        }

        public int getDeviceID()
        {
            return iDevice;
        }

        public void ResetEffectForce()
        {
            m_LEDEffectResetForce(iDevice, 0);
        }
    }
}
