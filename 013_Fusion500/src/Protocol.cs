using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Fusion500
{
    // The lighting state the Lighting page shows and sets: effect code (0 Off, 1 Static, 2 Breathing, 4 Color Cycle,
    // 6 Music) and colour.
    public class EffectInfo
    {
        public int iEffectIndex;
        public int iColorR;
        public int iColorG;
        public int iColorB;
    }

    // The headset's LED control (040_Theta's Protocol, the members this plug-in calls): the vendor's
    // <host>\Protocol\AudioLEDControl\AudioLEDCtrl.dll lights the headset, the LED service window plays Music mode,
    // and the effect is kept in the profile's config ini ("LED Effect", values stored + 1, 0 = not set).
    public class Protocol
    {
        public const string LED_SERVICE_CLASS_NAME = "54CB4A02-D42B-4B49-B18B-AD7C899E2B05";
        public const string LED_SERVICE_WINDOW_TITLE = "ledcontrolservice3";
        public const int WM_LED_MODE = 1124;

        private const int Effect_OFF = 0;
        private const int Effect_Static = 1;
        private const int Effect_Breathing = 2;
        private const int Effect_ColorCycle = 4;
        private const int Effect_Music = 6;
        private const int Service_Effect_Music = 16;

        // The number of this headset in AudioLEDCtrl.dll is not in the tree: the first LED device it finds is taken.
        private const int LED_DEVICE_COUNT = 16;

        private IntPtr m_hLEDControlDll = IntPtr.Zero;
        private GetLEDDeviceDelegate m_GetLEDDevice;
        private SetLEDEffectDelegate m_SetLEDEffect;
        private SetLEDColorDelegate m_SetLEDColor;
        private SetLEDOFFDelegate m_SetLEDOFF;
        private GetLEDFrameDelegate m_GetLEDFrame;
        private SetLEDFrameDelegate m_SetLEDFrame;
        private GetFwVersionUSBDelegate m_GetFwVer_USB;

        private int iDevice = -1;
        private int m_iFrame;
        private EffectInfo m_effectInfo = new EffectInfo();

        private static readonly Protocol m_instance = new Protocol();

        public static Protocol getInstance()
        {
            return m_instance;
        }

        private Protocol()
        {
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool GetLEDDeviceDelegate(int iDevice);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool SetLEDEffectDelegate(int iDevice, int iEffect);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool SetLEDColorDelegate(int iDevice, int R, int G, int B);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool SetLEDOFFDelegate(int iDevice);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool GetLEDFrameDelegate(int iDevice, ref int iFrame);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool SetLEDFrameDelegate(int iDevice, int iFrame);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int GetFwVersionUSBDelegate(int iDevice);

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

        public string GetMainFrameDir()
        {
            UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            string strDir = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            return Directory.GetParent(Directory.GetParent(strDir).FullName).FullName;
        }

        private T GetFunction<T>(string strName) where T : class
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(m_hLEDControlDll, strName);
            if (pAddressOfFunctionToCall == IntPtr.Zero)
                return null;
            return Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(T)) as T;
        }

        public void LoadDll()
        {
            if (m_hLEDControlDll != IntPtr.Zero)
                return;

            m_hLEDControlDll = LoadLibrary(GetMainFrameDir() + "\\Protocol\\AudioLEDControl\\AudioLEDCtrl.dll");
            if (m_hLEDControlDll == IntPtr.Zero)
            {
                OutputDebugString("[Fusion500][Protocol] LoadLibrary failed.");
                return;
            }

            m_GetLEDDevice = GetFunction<GetLEDDeviceDelegate>("GetLEDDevice");
            m_SetLEDEffect = GetFunction<SetLEDEffectDelegate>("SetLEDEffect");
            m_SetLEDColor = GetFunction<SetLEDColorDelegate>("SetLEDColor");
            m_SetLEDOFF = GetFunction<SetLEDOFFDelegate>("SetLEDOFF");
            m_GetLEDFrame = GetFunction<GetLEDFrameDelegate>("GetLEDFrame");
            m_SetLEDFrame = GetFunction<SetLEDFrameDelegate>("SetLEDFrame");
            m_GetFwVer_USB = GetFunction<GetFwVersionUSBDelegate>("GetFwVersion_USB");
        }

        public bool GetLEDDevice()
        {
            LoadDll();
            if (m_GetLEDDevice == null)
                return false;

            if (iDevice >= 0 && m_GetLEDDevice(iDevice))
                return true;

            for (iDevice = 0; iDevice < LED_DEVICE_COUNT; iDevice++)
            {
                if (m_GetLEDDevice(iDevice))
                    return true;
            }
            iDevice = -1;
            return false;
        }

        public string GetVersion()
        {
            if (GetLEDDevice() && m_GetFwVer_USB != null)
                return m_GetFwVer_USB(iDevice).ToString("D4");
            return "";
        }

        public int GetFrame()
        {
            if (GetLEDDevice() && m_GetLEDFrame != null)
                m_GetLEDFrame(iDevice, ref m_iFrame);
            return m_iFrame;
        }

        public bool SetFrame(int iFrame)
        {
            if (!GetLEDDevice() || m_SetLEDFrame == null)
                return false;
            return m_SetLEDFrame(iDevice, iFrame);
        }

        // The effect of the current profile, as SaveEffect kept it; unset values take the profile's defaults
        // (Lighting's Default: profile 1 color cycle, 2 magenta breathing, others blue static).
        public EffectInfo GetEffectInfo()
        {
            int indexProfile = IniHelper.getInstance().CurrentProfile();
            m_effectInfo.iEffectIndex = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "Effect Index")) - 1;
            m_effectInfo.iColorR = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "ColorR")) - 1;
            m_effectInfo.iColorG = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "ColorG")) - 1;
            m_effectInfo.iColorB = int.Parse(IniHelper.getInstance().getConfig("LED Effect", "ColorB")) - 1;

            if (m_effectInfo.iEffectIndex < 0)
            {
                if (indexProfile == 1)
                    m_effectInfo.iEffectIndex = Effect_ColorCycle;
                else if (indexProfile == 2)
                    m_effectInfo.iEffectIndex = Effect_Breathing;
                else
                    m_effectInfo.iEffectIndex = Effect_Static;
            }
            if (m_effectInfo.iColorR < 0)
                m_effectInfo.iColorR = (indexProfile == 1 || indexProfile == 2) ? 0xFF : 0;
            if (m_effectInfo.iColorG < 0)
                m_effectInfo.iColorG = 0;
            if (m_effectInfo.iColorB < 0)
                m_effectInfo.iColorB = (indexProfile == 1) ? 0 : 0xFF;

            return m_effectInfo;
        }

        public bool SetEffct(int iEffect, int iArea, int iBrightness, int iDirection, int iColorR, int iColorG, int iColorB, int iRandom)
        {
            m_effectInfo.iEffectIndex = iEffect;
            if (iEffect == Effect_Static || iEffect == Effect_Breathing)
            {
                m_effectInfo.iColorR = iColorR;
                m_effectInfo.iColorG = iColorG;
                m_effectInfo.iColorB = iColorB;
            }

            if (!GetLEDDevice())
                return false;

            bool bRetval = false;
            switch (iEffect)
            {
                case Effect_Static:
                case Effect_Breathing:
                    bRetval = m_SetLEDColor(iDevice, iColorR, iColorG, iColorB);
                    bRetval = m_SetLEDEffect(iDevice, iEffect);
                    break;
                case Effect_ColorCycle:
                    bRetval = m_SetLEDEffect(iDevice, iEffect);
                    break;
                case Effect_OFF:
                    bRetval = m_SetLEDOFF(iDevice);
                    break;
            }
            UpdateLEDCtrlService(iEffect == Effect_Music ? Service_Effect_Music : iEffect);

            return bRetval;
        }

        public void SaveEffect()
        {
            IniHelper.getInstance().setConfig("LED Effect", "Effect Index", (m_effectInfo.iEffectIndex + 1).ToString());
            IniHelper.getInstance().setConfig("LED Effect", "ColorR", (m_effectInfo.iColorR + 1).ToString());
            IniHelper.getInstance().setConfig("LED Effect", "ColorG", (m_effectInfo.iColorG + 1).ToString());
            IniHelper.getInstance().setConfig("LED Effect", "ColorB", (m_effectInfo.iColorB + 1).ToString());
        }

        private void UpdateLEDCtrlService(int iEffect)
        {
            IntPtr hWnd = FindWindow(LED_SERVICE_CLASS_NAME, LED_SERVICE_WINDOW_TITLE);
            if (hWnd != IntPtr.Zero)
                SendMessage(hWnd, WM_LED_MODE, iDevice, iEffect);
        }
    }
}
