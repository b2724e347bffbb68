/*
 * The mouse's reports, in the form of the family's Protocol (015_MyFWUpdate, 036_ALROVAN): the device is opened
 * through <host>\Protocol\Interrupt\InterruptTransfer.dll; each request is a 64-byte report and its answer comes back
 * on the read thread (InterruptTransfer_Read_CBFunc), which fills the record asked for or sets the acknowledgement
 * flag the request waits on. 0x12 reads (0x00 device state, 0x01 buttons handed to the program, 0x02 click counts,
 * 0x03 lighting, 0x04 performance, 0x05 buttons), 0x51 writes (0x21 button, 0x28 lighting, 0x31 performance,
 * 0x36 key log), 0x50 0x02 change / 0x03 save profile, 0x60 0x00 / 0x01 get / set the sync frame.
 * This mouse has one lighting zone (the logo), two DPI stages and 8 buttons; SetPerformance's type is also the
 * place of the value in the performance report (DPI1, DPI2, polling rate, button response, angle snapping).
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using MacroConfig = ElteVex.Define.MacroConfig;

namespace EVSATEC
{
    public class Protocol
    {
        private const int TIME_OUT = 3000;
        private const int WAIT_TIME = 10;
        public const int VID = 0x0B05;
        // No file of the tree names this mouse's product ID: this value and module/config.ini's Pid_0 stand for it.
        public const int PID = 0x190E;

        public class Setstat_flag
        {
            public static bool bSetstat = false;
            public static bool bSetstat_1 = false;
        }

        public struct OVERLAPPED
        {
            public UInt32 Internal;
            public UInt32 InternalHigh;
            public UInt32 Offset;
            public UInt32 OffsetHigh;
            public IntPtr hEvent;
        }

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(String message);
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private delegate IntPtr GetHidHandleDelegate(int iVid, int iPid, int iUsage, int iUsagePage, ref Byte byteReportId);
        private delegate void CloseHidHandleDelegate(IntPtr hDevice, OVERLAPPED hRead);
        private delegate bool InterruptTransferDelegate_Write(IntPtr hDevice, Byte byteReportId, Byte[] byteOut);
        private delegate OVERLAPPED CreateReadEventDelegate();
        private delegate void InterruptTransferDelegate_Read_CBfunc(IntPtr pByteIn, Int32 nLength);
        private delegate void SetInterruptTransferReadEventDelegate(IntPtr hDevice, ref OVERLAPPED olRead, [MarshalAs(UnmanagedType.FunctionPtr)] InterruptTransferDelegate_Read_CBfunc CallBackFun);

        private GetHidHandleDelegate m_GetHidHandle;
        private CloseHidHandleDelegate m_CloseHidHandle;
        private InterruptTransferDelegate_Write m_InterruptTransfer_Write;
        private CreateReadEventDelegate m_CreateReadEvent;
        private SetInterruptTransferReadEventDelegate m_SetInterruptTransferReadEvent;
        private InterruptTransferDelegate_Read_CBfunc m_InterruptTransfer_Read_CBfunc;

        private IntPtr m_hDll = IntPtr.Zero;
        private IntPtr m_hDevice = IntPtr.Zero;
        private OVERLAPPED m_olRead = new OVERLAPPED();
        private Byte m_byteReportId = 0;
        private Thread m_tdInterruptInCBFunc = null;

        private DeviceState m_state = new DeviceState();
        private EffectInfo m_effectInfo = new EffectInfo();
        private PerformanceInfo m_performanceInfo = new PerformanceInfo();
        private KeyCode m_keyCode = new KeyCode();
        private KeyCount m_keyCount = new KeyCount();
        private EffectInfo m_syncSavedEffect = null;
        private MacroConfig[] m_macroConfig = new MacroConfig[8];
        private int m_iFrame = 0;

        private bool m_bDeviceState = false;
        private bool m_bEffectInfo = false;
        private bool m_bKeyInfo = false;
        private bool m_bPerformanceInfo = false;
        private bool m_bGetKeyCount = false;
        private bool m_bSaveProfile = false;
        private bool m_bChangeProfile = false;
        private bool m_bSetPerformance = false;
        private bool m_bSetEffct = false;
        private bool m_bChangeKey = false;
        private bool m_bSetKeyLog = false;
        private bool m_bGetFrame = false;
        private bool m_bSetFrame = false;

        public bool bUpdating = false;

        private static Protocol m_instance = null;
        public static Protocol getInstance()
        {
            if (m_instance == null) m_instance = new Protocol();
            return m_instance;
        }

        public Protocol()
        {
            m_instance = this;
        }

        // The plug-in lives in <host>\Mouse\<model>.
        public string GetMainFrameDir()
        {
            string strPluginDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return Directory.GetParent(strPluginDir).Parent.FullName;
        }

        public bool LoadDll()
        {
            if (m_hDevice != IntPtr.Zero)
            {
                m_CloseHidHandle(m_hDevice, m_olRead);
                m_hDevice = IntPtr.Zero;
            }

            if (m_hDll == IntPtr.Zero)
            {
                m_hDll = LoadLibrary(GetMainFrameDir() + "\\Protocol\\Interrupt\\InterruptTransfer.dll");
                if (m_hDll == IntPtr.Zero)
                    return false;

                m_GetHidHandle = (GetHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(GetProcAddress(m_hDll, "GetHidHandle"), typeof(GetHidHandleDelegate));
                m_InterruptTransfer_Write = (InterruptTransferDelegate_Write)Marshal.GetDelegateForFunctionPointer(GetProcAddress(m_hDll, "InterruptTransfer_Write"), typeof(InterruptTransferDelegate_Write));
                m_CreateReadEvent = (CreateReadEventDelegate)Marshal.GetDelegateForFunctionPointer(GetProcAddress(m_hDll, "CreateReadEvent"), typeof(CreateReadEventDelegate));
                m_CloseHidHandle = (CloseHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(GetProcAddress(m_hDll, "CloseHidHandle"), typeof(CloseHidHandleDelegate));
                m_SetInterruptTransferReadEvent = (SetInterruptTransferReadEventDelegate)Marshal.GetDelegateForFunctionPointer(GetProcAddress(m_hDll, "SetInterruptTransferReadEvent"), typeof(SetInterruptTransferReadEventDelegate));
                m_InterruptTransfer_Read_CBfunc = new InterruptTransferDelegate_Read_CBfunc(InterruptTransfer_Read_CBFunc);
            }

            m_hDevice = m_GetHidHandle(VID, PID, 1, 0xFF01, ref m_byteReportId);
            if (m_hDevice == IntPtr.Zero)
                return false;

            m_olRead = m_CreateReadEvent();
            m_tdInterruptInCBFunc = new Thread(() => m_SetInterruptTransferReadEvent(m_hDevice, ref m_olRead, m_InterruptTransfer_Read_CBfunc));
            m_tdInterruptInCBFunc.IsBackground = true;
            m_tdInterruptInCBFunc.Start();
            return true;
        }

        private void InterruptTransfer_Read_CBFunc(IntPtr pByteIn, Int32 nLength)
        {
            try
            {
                Byte[] byteIn = new Byte[nLength];
                Marshal.Copy(pByteIn, byteIn, 0, nLength);

                if (byteIn[0] == 0x12)
                {
                    switch (byteIn[1])
                    {
                        case 0x00:
                            m_state.strVersion = byteIn[6].ToString("x") + "." + byteIn[5].ToString("x2") + "." + byteIn[4].ToString("x2");
                            m_state.nProfileSize = byteIn[8];
                            m_state.nEffectModeSize = byteIn[9];
                            m_state.iCurrentProfileIndex = byteIn[10];
                            m_state.iCurrentDPIIndex = byteIn[11];
                            m_state.iCurrentDPI = (byteIn[12] + 1) * 100;
                            m_bDeviceState = true;
                            break;
                        case 0x01:
                            // Buttons 1-8 in the order of the Buttons page, set while pressed.
                            for (int i = 0; i < m_macroConfig.Length; i++)
                                if (byteIn[4 + i] == 0x01)
                                    TriggerButton(i + 1);
                            break;
                        case 0x02:
                            m_keyCount.iLeftButton = BitConverter.ToUInt16(byteIn, 4);
                            m_keyCount.iRightButton = BitConverter.ToUInt16(byteIn, 6);
                            m_keyCount.iDistance = BitConverter.ToInt32(byteIn, 8);
                            m_bGetKeyCount = true;
                            break;
                        case 0x03:
                            m_effectInfo.iLogoEffectIndex = byteIn[4];
                            m_effectInfo.iLogoBrightness = byteIn[5];
                            m_effectInfo.iLogoColorR = byteIn[6];
                            m_effectInfo.iLogoColorG = byteIn[7];
                            m_effectInfo.iLogoColorB = byteIn[8];
                            m_bEffectInfo = true;
                            break;
                        case 0x04:
                            m_performanceInfo.iDPI1 = BitConverter.ToUInt16(byteIn, 4);
                            m_performanceInfo.iDPI2 = BitConverter.ToUInt16(byteIn, 6);
                            m_performanceInfo.iPollingRate = BitConverter.ToUInt16(byteIn, 8);
                            m_performanceInfo.iButtonResponse = BitConverter.ToUInt16(byteIn, 10);
                            m_performanceInfo.iSnap = BitConverter.ToUInt16(byteIn, 12);
                            m_bPerformanceInfo = true;
                            break;
                        case 0x05:
                            m_keyCode.iLeftButton = BitConverter.ToUInt16(byteIn, 4);
                            m_keyCode.iRightButton = BitConverter.ToUInt16(byteIn, 6);
                            m_keyCode.iMiddleButton = BitConverter.ToUInt16(byteIn, 8);
                            m_keyCode.iButton4 = BitConverter.ToUInt16(byteIn, 10);
                            m_keyCode.iButton5 = BitConverter.ToUInt16(byteIn, 12);
                            m_keyCode.iDPI1 = BitConverter.ToUInt16(byteIn, 14);
                            m_keyCode.iScrollUp = BitConverter.ToUInt16(byteIn, 16);
                            m_keyCode.iScrollDown = BitConverter.ToUInt16(byteIn, 18);
                            m_bKeyInfo = true;
                            break;
                    }
                }
                else if (byteIn[0] == 0x50 && byteIn[1] == 0x02)
                    m_bChangeProfile = true;
                else if (byteIn[0] == 0x50 && byteIn[1] == 0x03)
                    m_bSaveProfile = true;
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x21)
                    m_bChangeKey = true;
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x28)
                    m_bSetEffct = true;
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x31)
                    m_bSetPerformance = true;
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x36)
                    m_bSetKeyLog = true;
                else if (byteIn[0] == 0x60 && byteIn[1] == 0x00)
                {
                    m_iFrame = byteIn[4];
                    m_bGetFrame = true;
                }
                else if (byteIn[0] == 0x60 && byteIn[1] == 0x01)
                    m_bSetFrame = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][Protocol][Read] Exception: " + ex.Message);
            }
        }

        // Writes a report and waits until the read thread sets the flag named by getFlag.
        private bool Request(Byte[] byteOut, Func<bool> getFlag)
        {
            if (m_InterruptTransfer_Write == null || !m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut))
                return false;
            for (int iTime = 0; !getFlag(); iTime += WAIT_TIME)
            {
                if (iTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
            }
            return true;
        }

        private static Byte[] Report(Byte byteCommand, Byte byteSubCommand, Byte byteParam = 0)
        {
            Byte[] byteOut = new Byte[64];
            byteOut[0] = byteCommand;
            byteOut[1] = byteSubCommand;
            byteOut[2] = byteParam;
            return byteOut;
        }

        public DeviceState GetDeviceInfo()
        {
            m_bDeviceState = false;
            return Request(Report(0x12, 0x00), () => m_bDeviceState) ? m_state : null;
        }

        public string GetVersion()
        {
            DeviceState state = GetDeviceInfo();
            return state == null ? null : state.strVersion;
        }

        public EffectInfo GetEffectInfo()
        {
            m_bEffectInfo = false;
            return Request(Report(0x12, 0x03), () => m_bEffectInfo) ? m_effectInfo : null;
        }

        public PerformanceInfo GetPerformanceInfo()
        {
            m_bPerformanceInfo = false;
            return Request(Report(0x12, 0x04), () => m_bPerformanceInfo) ? m_performanceInfo : null;
        }

        public KeyCode GetKeyInfo()
        {
            m_bKeyInfo = false;
            return Request(Report(0x12, 0x05), () => m_bKeyInfo) ? m_keyCode : null;
        }

        public bool SetPerformance(int iType, int nValue)
        {
            m_bSetPerformance = false;
            Byte[] byteOut = Report(0x51, 0x31, Convert.ToByte(iType));
            Array.Copy(BitConverter.GetBytes(nValue), 0, byteOut, 4, 2);
            return Request(byteOut, () => m_bSetPerformance);
        }

        // The logo zone: effect (Lighting.EFFECT order), brightness step 0-4 and colour.
        public bool SetEffct(int iEffect, int iBrightness, int iColorR, int iColorG, int iColorB)
        {
            m_bSetEffct = false;
            Byte[] byteOut = Report(0x51, 0x28);
            byteOut[4] = Convert.ToByte(iEffect);
            byteOut[5] = Convert.ToByte(iBrightness);
            byteOut[6] = Convert.ToByte(iColorR);
            byteOut[7] = Convert.ToByte(iColorG);
            byteOut[8] = Convert.ToByte(iColorB);
            return Request(byteOut, () => m_bSetEffct);
        }

        public bool ChangeKey(int iSourceKeyCode, int iTargetKeyCode)
        {
            m_bChangeKey = false;
            Byte[] byteOut = Report(0x51, 0x21);
            Array.Copy(BitConverter.GetBytes(iSourceKeyCode), 0, byteOut, 4, 2);
            Array.Copy(BitConverter.GetBytes(iTargetKeyCode), 0, byteOut, 6, 2);
            return Request(byteOut, () => m_bChangeKey);
        }

        public bool SaveProfile()
        {
            m_bSaveProfile = false;
            return Request(Report(0x50, 0x03), () => m_bSaveProfile);
        }

        public bool ChangeProfile(int iProfileIndex)
        {
            m_bChangeProfile = false;
            return Request(Report(0x50, 0x02, Convert.ToByte(iProfileIndex)), () => m_bChangeProfile);
        }

        // iType 1 is the host's stats mode, which turns the key log on or off; iType 0 (the page) keeps it as it is.
        public bool SetKeyLog(int iType, bool bState)
        {
            m_bSetKeyLog = false;
            Byte[] byteOut = Report(0x51, 0x36);
            byteOut[4] = 0x01;
            if (iType == 0x01 || (Setstat_flag.bSetstat == true && iType == 0x00))
            {
                Setstat_flag.bSetstat = bState;
                byteOut[5] = (Byte)(bState ? 0x01 : 0x00);
            }
            return Request(byteOut, () => m_bSetKeyLog);
        }

        public int GetFrame()
        {
            m_bGetFrame = false;
            return Request(Report(0x60, 0x00), () => m_bGetFrame) ? m_iFrame : 0;
        }

        public bool SetFrame(int iFrame)
        {
            m_bSetFrame = false;
            Byte[] byteOut = Report(0x60, 0x01);
            byteOut[4] = Convert.ToByte(iFrame);
            return Request(byteOut, () => m_bSetFrame);
        }

        // Left and right clicks, and the distance moved in centimetres (the count is in dots of the current DPI).
        public KeyCount GetKeyStats()
        {
            m_bGetKeyCount = false;
            if (!Request(Report(0x12, 0x02), () => m_bGetKeyCount))
                return null;
            DeviceState state = GetDeviceInfo();
            if (state != null && state.iCurrentDPI > 0)
                m_keyCount.iDistance = Convert.ToInt32(Convert.ToDouble(m_keyCount.iDistance) / state.iCurrentDPI * 2.54);
            return m_keyCount;
        }

        // The host's sync mode lights the mouse as it asks (Lighting.SetSyncEffect); the lighting the mouse had before
        // comes back when the sync ends.
        public void EnterSyncMode()
        {
            EffectInfo effect = GetEffectInfo();
            m_syncSavedEffect = effect == null ? null : new EffectInfo
            {
                iLogoEffectIndex = effect.iLogoEffectIndex, iLogoBrightness = effect.iLogoBrightness,
                iLogoColorR = effect.iLogoColorR, iLogoColorG = effect.iLogoColorG, iLogoColorB = effect.iLogoColorB
            };
        }

        public void LeaveSyncMode()
        {
            if (m_syncSavedEffect == null)
                return;
            SetEffct(m_syncSavedEffect.iLogoEffectIndex, m_syncSavedEffect.iLogoBrightness, m_syncSavedEffect.iLogoColorR, m_syncSavedEffect.iLogoColorG, m_syncSavedEffect.iLogoColorB);
            SaveProfile();
            m_syncSavedEffect = null;
        }

        // True when the firmware in Upgrade_EVSATEC (Version.ini [App] Version, "b.mm.nn" as the mouse reports it) is newer
        // than the mouse's.
        public bool CheckLocalFwVersion()
        {
            bUpdating = false;
            StringBuilder sb = new StringBuilder(512);
            GetPrivateProfileString("App", "Version", "0", sb, 512, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Upgrade_EVSATEC\\Version.ini");

            DeviceState state = GetDeviceInfo();
            if (state == null)
                return false;
            return VersionValue(sb.ToString()) > VersionValue(state.strVersion);
        }

        private static long VersionValue(string strVersion)
        {
            long lValue = 0;
            foreach (string strPart in strVersion.Split('.'))
            {
                int iPart = 0;
                try { iPart = Convert.ToInt32(strPart, 16); } catch (Exception) { }
                lValue = lValue * 256 + iPart;
            }
            return lValue;
        }

        // Sets up macro playback through the filter driver (MacroControl.dll) and reads each button's macro.
        public void LoadMacroSetting()
        {
            ElteVex.DeviceControl.getInstance().MODULE_DIR = GetMainFrameDir();
            ElteVex.DeviceControl.getInstance().LoadDll();

            string strKeyboardPath, strMousePath;
            ElteVex.DeviceControl.getInstance().GetSymbolicLink(0, VID, PID, out strKeyboardPath);
            ElteVex.DeviceControl.getInstance().GetSymbolicLink(1, VID, PID, out strMousePath);
            ElteVex.DeviceControl.getInstance().devicePath.strKeyboard = @"\\.\" + strKeyboardPath.Split('\\')[strKeyboardPath.Split('\\').Length - 1] + "_BriveriaFilter";
            ElteVex.DeviceControl.getInstance().devicePath.strMouse = @"\\.\" + strMousePath.Split('\\')[strMousePath.Split('\\').Length - 1] + "_BriveriaFilter";
            IniHelper.getInstance().setCommonConfig("Device Path", "Keyboard", ElteVex.DeviceControl.getInstance().devicePath.strKeyboard);
            IniHelper.getInstance().setCommonConfig("Device Path", "Mouse", ElteVex.DeviceControl.getInstance().devicePath.strMouse);

            for (int i = 0; i < m_macroConfig.Length; ++i)
            {
                m_macroConfig[i] = new MacroConfig();
                m_macroConfig[i].strMacroName = IniHelper.getInstance().getConfig("Button " + (i + 1), "Macro Name");
            }
        }

        // A button given to the program (511): plays its key combination, macro or Windows shortcut, as the Buttons page
        // saved it in the profile's [Button N].
        private void TriggerButton(int index)
        {
            string strSection = "Button " + index.ToString();
            int iFunctionIndex = Convert.ToInt32(IniHelper.getInstance().getConfig(strSection, "Function Index"));

            if (iFunctionIndex == 1)
            {
                int iKeyCount = Convert.ToInt32(IniHelper.getInstance().getConfig(strSection, "KeyboardKeyCount"));
                short[] keys = new short[iKeyCount];
                for (int i = 0; i < iKeyCount; ++i)
                    keys[i] = Convert.ToInt16(IniHelper.getInstance().getConfig(strSection, "KeyboardKeyCode_" + (i + 1)));
                if (iKeyCount > 1)
                    SendKeys(keys);
            }
            else if (iFunctionIndex == 2)
            {
                if (m_macroConfig[index - 1] != null && !m_macroConfig[index - 1].strMacroName.Equals(""))
                    ElteVex.DeviceControl.getInstance().SendMacroKey(ElteVex.Define.MACRO_DIR + "\\" + m_macroConfig[index - 1].strMacroName + ".GMAC", 0);
            }
            else if (iFunctionIndex == 3)
            {
                // In the order of Define.KeyTable.WINDOWS_SHORTCUTS: Alt+F4, Win+D, Ctrl+X, Ctrl+C, Ctrl+V, Ctrl+Z.
                short[][] shortcuts = { new short[] { 0x12, 0x73 }, new short[] { 0x5B, 0x44 }, new short[] { 0x11, 0x58 },
                                        new short[] { 0x11, 0x43 }, new short[] { 0x11, 0x56 }, new short[] { 0x11, 0x5A } };
                int iShortcut = Convert.ToInt32(IniHelper.getInstance().getConfig(strSection, "Windows shortcut Index"));
                if (iShortcut >= 0 && iShortcut < shortcuts.Length)
                    SendKeys(shortcuts[iShortcut]);
            }
        }

        // Presses the keys in order and releases them in reverse.
        private void SendKeys(short[] keys)
        {
            foreach (short key in keys)
                ALROVAN.VirtualKeys.getInstance().SendKbKeyDown(key);
            for (int i = keys.Length - 1; i >= 0; --i)
                ALROVAN.VirtualKeys.getInstance().SendKbKeyUp(keys[i]);
        }
    }
}
