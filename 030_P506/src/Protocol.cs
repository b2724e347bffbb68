/*
 * The mouse's reports (the report set of 036_ALROVAN's and 027_P305's Protocol, one wired device with three lighting
 * zones): the device is opened through <host>\Protocol\Interrupt\InterruptTransfer.dll; each request is a 64-byte
 * report and its answer comes back on the read thread (InterruptTransfer_Read_CBFunc), which fills the record asked
 * for or sets the acknowledgement flag the request waits on. 0x12 reads (0x00 device state, 0x01 button pressed,
 * 0x03 lighting, 0x04 performance, 0x05 buttons, 0x08 DPI stage), 0x51 writes (0x21 button, 0x28 lighting,
 * 0x31 performance, 0x36 key log), 0x50 0x02 change / 0x03 save profile.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

using MacroConfig = ElteVex.Define.MacroConfig;
using VirtualKeys = ALROVAN.VirtualKeys;

namespace P506
{
    public class Protocol
    {
        private const int TIME_OUT = 3000;
        private const int WAIT_TIME = 10;
        public const int VID = 0x0B05;
        public const int PID = 0x18E1;

        // Whether the key log is on for the host's statistics (SetKeyLog type 1); MainPage turns it back on after a power-on.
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
        private MacroConfig[] m_macroConfig = new MacroConfig[7];

        private volatile bool m_bDeviceState = false;
        private volatile bool m_bEffectInfo = false;
        private volatile bool m_bKeyInfo = false;
        private volatile bool m_bPerformanceInfo = false;
        private volatile bool m_bSaveProfile = false;
        private volatile bool m_bChangeProfile = false;
        private volatile bool m_bSetPerformance = false;
        private volatile bool m_bSetEffct = false;
        private volatile bool m_bChangeKey = false;
        private volatile bool m_bSetKeyLog = false;

        public bool bUpdating = false;

        private static Protocol m_instance = null;
        public static Protocol getInstance()
        {
            if (m_instance == null)
                m_instance = new Protocol();
            return m_instance;
        }

        public Protocol()
        {
            m_instance = this;
        }

        // The host's folder (its entry assembly's), which holds Protocol\Interrupt and Macro.
        public string GetMainFrameDir()
        {
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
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
                ReadReport(byteIn);
            }
            catch (Exception ex)
            {
                OutputDebugString("[P506][Protocol][Read] Exception: " + ex.Message);
            }
        }

        private void ReadReport(Byte[] byteIn)
        {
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
                        ButtonPressed(byteIn);
                        break;
                    case 0x03:
                        // Logo, scroll wheel and front (base), five bytes each: effect, brightness, red, green, blue.
                        m_effectInfo.iLogoEffectIndex = byteIn[4];
                        m_effectInfo.iLogoBrightness = byteIn[5];
                        m_effectInfo.iLogoColorR = byteIn[6];
                        m_effectInfo.iLogoColorG = byteIn[7];
                        m_effectInfo.iLogoColorB = byteIn[8];
                        m_effectInfo.iMouseWheelEffectIndex = byteIn[9];
                        m_effectInfo.iMouseWheelBrightness = byteIn[10];
                        m_effectInfo.iMouseWheelColorR = byteIn[11];
                        m_effectInfo.iMouseWheelColorG = byteIn[12];
                        m_effectInfo.iMouseWheelColorB = byteIn[13];
                        m_effectInfo.iBaseEffectIndex = byteIn[14];
                        m_effectInfo.iBaseBrightness = byteIn[15];
                        m_effectInfo.iBaseColorR = byteIn[16];
                        m_effectInfo.iBaseColorG = byteIn[17];
                        m_effectInfo.iBaseColorB = byteIn[18];
                        m_effectInfo.iDirection = byteIn[20];
                        m_effectInfo.bRandom = byteIn[21] == 0x01;
                        m_bEffectInfo = true;
                        break;
                    case 0x04:
                        // SetPerformance's types 0-8 in order, two bytes each.
                        m_performanceInfo.iDPI1 = BitConverter.ToUInt16(byteIn, 4);
                        m_performanceInfo.iDPI2 = BitConverter.ToUInt16(byteIn, 6);
                        m_performanceInfo.iDPI3 = BitConverter.ToUInt16(byteIn, 8);
                        m_performanceInfo.iDPI4 = BitConverter.ToUInt16(byteIn, 10);
                        m_performanceInfo.iPollingRate = BitConverter.ToUInt16(byteIn, 12);
                        m_performanceInfo.iButtonResponse = BitConverter.ToUInt16(byteIn, 14);
                        m_performanceInfo.iSnap = BitConverter.ToUInt16(byteIn, 16);
                        m_performanceInfo.iAcceleration = BitConverter.ToUInt16(byteIn, 18);
                        m_performanceInfo.iDeceleration = BitConverter.ToUInt16(byteIn, 20);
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
                    case 0x08:
                        DPIChanged(byteIn[4] + 1);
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
        }

        // The pressed button, in the Buttons page's numbering (4 and 5 the wheel, 6 and 7 the side buttons), and the
        // profile hot keys (DPI + Btn6, DPI + Btn7, DPI + Btn3) that MainPage shows.
        private void ButtonPressed(Byte[] byteIn)
        {
            if (byteIn[4] == 0x1) TriggerButton(1);
            else if (byteIn[5] == 0x1) TriggerButton(2);
            else if (byteIn[6] == 0x1) TriggerButton(3);
            else if (byteIn[7] == 0x1) TriggerButton(6);
            else if (byteIn[8] == 0x1) TriggerButton(7);
            else if (byteIn[10] == 0x1) TriggerButton(4);
            else if (byteIn[10] == 0x2) TriggerButton(5);

            if (byteIn[9] == 0x1 && byteIn[7] == 0x1)
                MainPage.getInstance().ChangeProfile(0);
            else if (byteIn[9] == 0x1 && byteIn[8] == 0x1)
                MainPage.getInstance().ChangeProfile(1);
            else if (byteIn[9] == 0x1 && byteIn[6] == 0x1)
                MainPage.getInstance().ChangeProfile(2);
        }

        private void DPIChanged(int iStage)
        {
            Performance.getInstance().ChangeDPILed(iStage);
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

        // The DPI stage 1-4 the mouse is on (0 when it does not answer).
        public int GetDPIIndex()
        {
            DeviceState state = GetDeviceInfo();
            return state == null ? 0 : state.iCurrentDPIIndex + 1;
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

        // iType: 0-3 DPI 1-4, 4 polling rate, 5 button response, 6 angle snapping, 7 acceleration, 8 deceleration.
        public bool SetPerformance(int iType, int nValue)
        {
            m_bSetPerformance = false;
            Byte[] byteOut = Report(0x51, 0x31, Convert.ToByte(iType));
            Array.Copy(BitConverter.GetBytes(nValue), 0, byteOut, 4, 2);
            return Request(byteOut, () => m_bSetPerformance);
        }

        // iArea: 0 logo, 1 scroll wheel, 2 front, 3 all; iBrightness 0-4 (0 % to 100 %).
        public bool SetEffct(int iEffect, int iArea, int iBrightness, int iDirection, int iSpeed, int iColorR, int iColorG, int iColorB, bool bRandom = false)
        {
            m_bSetEffct = false;
            Byte[] byteOut = Report(0x51, 0x28, Convert.ToByte(iArea));
            byteOut[4] = Convert.ToByte(iEffect);
            byteOut[5] = Convert.ToByte(iBrightness);
            byteOut[6] = Convert.ToByte(iColorR);
            byteOut[7] = Convert.ToByte(iColorG);
            byteOut[8] = Convert.ToByte(iColorB);
            byteOut[9] = Convert.ToByte(iDirection);
            byteOut[10] = (Byte)(bRandom ? 1 : 0);
            byteOut[11] = Convert.ToByte(iSpeed);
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

        // The key log (which the mouse keeps while the host's statistics run): type 1 switches it with bState, type 0
        // sends it again as the statistics left it (off when they do not run).
        public bool SetKeyLog(int iType, bool bState)
        {
            m_bSetKeyLog = false;
            Byte[] byteOut = Report(0x51, 0x36);
            byteOut[4] = 0x01;
            if (iType == 1 || (Setstat_flag.bSetstat && iType == 0))
            {
                Setstat_flag.bSetstat = bState;
                byteOut[5] = (Byte)(bState ? 1 : 0);
            }
            return Request(byteOut, () => m_bSetKeyLog);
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

        // A button given to the program (Buttons.SaveChanged: code 511): plays its key combination, macro or Windows shortcut.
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
                // Alt+F4, Win+D, Ctrl+X, Ctrl+C, Ctrl+V, Ctrl+Z: the order of KeyAssignment.CbWindowsShortcuts.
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
                VirtualKeys.getInstance().SendKbKeyDown(key);
            for (int i = keys.Length - 1; i >= 0; --i)
                VirtualKeys.getInstance().SendKbKeyUp(keys[i]);
        }
    }
}
