using System;
using System.Runtime.InteropServices;
using System.Threading;

using MacroConfig = ElteVex.Define.MacroConfig;

namespace P508
{
    /// <summary>
    /// The mouse's commands through its RF dongle, over the host's InterruptTransfer.dll: each command writes a
    /// 64-byte report and waits until the read callback has taken the reply. The reports are those of the
    /// family's other mice (036_ALROVAN, 015_MyFWUpdate): 0x12 reads (00 state and versions, 01 buttons pressed,
    /// 02 click counts, 04 performance, 05 buttons, 06 calibration, 07 power), 0x50 profiles, 0x51 settings.
    /// </summary>
    public class Protocol
    {
        private const int TIME_OUT = 3000;
        private const int WAIT_TIME = 10;

        public class Setstat_flag
        {
            public static bool bSetstat = false;
            public static bool bSetstat_1 = false;
        }

        [StructLayout(LayoutKind.Explicit, Size = 20)]
        public struct OVERLAPPED
        {
            [FieldOffset(0)]
            public UInt32 Internal;
            [FieldOffset(4)]
            public UInt32 InternalHigh;
            [FieldOffset(8)]
            public UInt32 Offset;
            [FieldOffset(12)]
            public UInt32 OffsetHigh;
            [FieldOffset(8)]
            public IntPtr Pointer; // Union on Offset and Pointer
            [FieldOffset(16)]
            public IntPtr hEvent;
        }
        private OVERLAPPED m_olRead;

        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(String message);
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        private IntPtr m_hDll = IntPtr.Zero;
        private IntPtr m_hDevice = IntPtr.Zero;
        private Thread m_tdInterruptInCBFunc = null;
        private Byte m_byteReportId = 0;

        private DeviceState m_state = new DeviceState();
        private PerformanceInfo m_performanceInfo = new PerformanceInfo();
        private CalibrationInfo m_calibrationInfo = new CalibrationInfo();
        private Power_WirelessInfo m_power_wirelessInfo = new Power_WirelessInfo();
        private KeyCode m_keyCode = new KeyCode();
        private KeyCount m_keyCount = new KeyCount();
        private string m_strDongleVersion = string.Empty;

        private bool m_bDeviceState = false;
        private bool m_bKeyInfo = false;
        private bool m_bPerformanceInfo = false;
        private bool m_bCalibrationInfo = false;
        private bool m_bPower_WirelessInfo = false;
        private bool m_bGetKeyCount = false;

        private bool m_bSaveProfile = false;
        private bool m_bChangeProfile = false;
        private bool m_bSetPerformance = false;
        private bool m_bSetPower = false;
        private bool m_bChangeKey = false;
        private bool m_bSetKeyLog = false;
        private bool m_bSetCalibration = false;

        public bool bUpdating = false;

        private MacroConfig[] m_macroConfig = new MacroConfig[8];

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

        // The host's folder: the grandparent of Mouse\<Model Name>\ that holds this plug-in.
        public string GetMainFrameDir()
        {
            UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            string strPluginDir = System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            return System.IO.Directory.GetParent(System.IO.Directory.GetParent(strPluginDir).FullName).FullName;
        }

        public bool LoadDll()
        {
            if (m_hDll != IntPtr.Zero)
            {
                CloseHandle();
                FreeLibrary(m_hDll);
                m_hDll = IntPtr.Zero;
            }

            m_hDll = LoadLibrary(GetMainFrameDir() + "\\Protocol\\Interrupt\\InterruptTransfer.dll");
            if (m_hDll == IntPtr.Zero)
                return false;

            m_GetHidHandle = (GetHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(
                                GetProcAddress(m_hDll, "GetHidHandle"), typeof(GetHidHandleDelegate));
            m_InterruptTransfer_Write = (InterruptTransferDelegate_Write)Marshal.GetDelegateForFunctionPointer(
                                GetProcAddress(m_hDll, "InterruptTransfer_Write"), typeof(InterruptTransferDelegate_Write));
            m_CreateReadEvent = (CreateReadEventDelegate)Marshal.GetDelegateForFunctionPointer(
                                GetProcAddress(m_hDll, "CreateReadEvent"), typeof(CreateReadEventDelegate));
            m_CloseHidHandle = (CloseHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(
                                GetProcAddress(m_hDll, "CloseHidHandle"), typeof(CloseHidHandleDelegate));
            m_SetInterruptTransferReadEvent = (SetInterruptTransferReadEventDelegate)Marshal.GetDelegateForFunctionPointer(
                                GetProcAddress(m_hDll, "SetInterruptTransferReadEvent"), typeof(SetInterruptTransferReadEventDelegate));
            m_InterruptTransfer_Read_CBfunc = new InterruptTransferDelegate_Read_CBfunc(InterruptTransfer_Read_CBFunc);

            return GetHandle(DeviceInfo.VID, DeviceInfo.PID, DeviceInfo.USAGE, DeviceInfo.USAGE_PAGE);
        }

        private void CloseHandle()
        {
            if (m_hDevice != IntPtr.Zero)
            {
                m_CloseHidHandle(m_hDevice, m_olRead);
                m_hDevice = IntPtr.Zero;

                if (m_tdInterruptInCBFunc != null)
                {
                    m_tdInterruptInCBFunc.Abort();
                    m_tdInterruptInCBFunc.Join();
                    m_tdInterruptInCBFunc = null;
                }
            }
        }

        public bool GetHandle(int iVid, int iPid, int iUsage, int iUsagePage)
        {
            CloseHandle();

            m_hDevice = m_GetHidHandle(iVid, iPid, iUsage, iUsagePage, ref m_byteReportId);
            if (m_hDevice == IntPtr.Zero)
                return false;

            m_olRead = m_CreateReadEvent();
            m_tdInterruptInCBFunc = new Thread(InterruptInCBFuncThread);
            m_tdInterruptInCBFunc.Start();
            return true;
        }

        private void InterruptInCBFuncThread()
        {
            m_SetInterruptTransferReadEvent(m_hDevice, ref m_olRead, m_InterruptTransfer_Read_CBfunc);
        }

        private void InterruptTransfer_Read_CBFunc(IntPtr pByteIn, Int32 nLength)
        {
            try
            {
                Byte[] byteIn = new Byte[nLength];
                Marshal.Copy(pByteIn, byteIn, 0, nLength);

                if (byteIn[0] == 0x12 && byteIn[1] == 0x01)
                    ButtonPressed_CBFunc(byteIn);
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x00 && byteIn[2] == 0x03)
                    MouseConnection_CBFunc(byteIn);
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x00)
                    GetDeviceInfo_CBFunc(byteIn);
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x02)
                    GetKeyCount_CBFunc(byteIn);
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x04)
                    GetPerformanceInfo_CBFunc(byteIn);
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x05)
                    GetKeyInfo_CBFunc(byteIn);
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x06)
                    GetCalibrationInfo_CBFunc(byteIn);
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x07)
                {
                    GetPower_WirelessInfo_CBFunc(byteIn);
                    UpdatePowerLevelUI();
                }
                else if (byteIn[0] == 0x50 && byteIn[1] == 0x03)
                    m_bSaveProfile = true;
                else if (byteIn[0] == 0x50 && byteIn[1] == 0x02)
                    m_bChangeProfile = true;
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x31)
                    m_bSetPerformance = true;
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x21)
                    m_bChangeKey = true;
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x36)
                    m_bSetKeyLog = true;
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x35)
                    m_bSetCalibration = true;
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x37)
                    m_bSetPower = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][InterruptTransfer_Read_CBFunc] Exception: " + ex.Message);
            }
        }

        // The pages are named only in the methods below, which run when their reports come.
        private void UpdatePowerLevelUI()
        {
            Power.getInstance().UpdatePowerLevelUI(m_power_wirelessInfo.iBattery);
        }

        // A button pressed: bytes 4-9 are buttons 1, 2, 3, 7, 8 and 6 (DPI), byte 10 the wheel (1 up, 2 down).
        // DPI with button 7, 8 or 3 selects profile 1, 2 or 3 (MainPage's hot keys).
        private void ButtonPressed_CBFunc(Byte[] byteIn)
        {
            if (byteIn[4] == 0x1) TriggerButton(1);
            else if (byteIn[5] == 0x1) TriggerButton(2);
            else if (byteIn[6] == 0x1) TriggerButton(3);
            else if (byteIn[7] == 0x1) TriggerButton(7);
            else if (byteIn[8] == 0x1) TriggerButton(8);
            else if (byteIn[9] == 0x1) TriggerButton(6);
            else if (byteIn[10] == 0x1) TriggerButton(4);
            else if (byteIn[10] == 0x2) TriggerButton(5);

            if (byteIn[7] == 0x1 && byteIn[9] == 0x1)
                MainPage.getInstance().ChangeProfile(0);
            else if (byteIn[8] == 0x1 && byteIn[9] == 0x1)
                MainPage.getInstance().ChangeProfile(1);
            else if (byteIn[9] == 0x1 && byteIn[6] == 0x1)
                MainPage.getInstance().ChangeProfile(2);
        }

        // The mouse woke up or went to sleep (or out of range): the page shows it and the host is told.
        private void MouseConnection_CBFunc(Byte[] byteIn)
        {
            SetMouseAlive(byteIn[4] == 0x01);
            if (MainPage.getInstance() == null)
                return;

            if (DeviceInfo.getInstance().bMouseIsAlive)
            {
                MainPage.getInstance().Show();
                MainPage.getInstance().NotifyMainFrame();
            }
            else
                MainPage.getInstance().Hide();
        }

        private void SetMouseAlive(bool bAlive)
        {
            DeviceInfo.getInstance().bNoDevice = !bAlive;
            DeviceInfo.getInstance().bMouseIsAlive = bAlive;
        }

        // Plays the function the program keeps for a button (the device sends it as 0x1FF): a key combination,
        // a macro or a Windows shortcut, as the Buttons page saved it in the profile's "Button N" section.
        private void TriggerButton(int index)
        {
            int iFuntionIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + index.ToString(), "Function index"));

            if (iFuntionIndex == 1)//Keyboard key
            {
                int iKeyboardKeyCount = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + index.ToString(), "KeyboardKeyCount"));
                if (iKeyboardKeyCount > 1)
                {
                    for (int i = 1; i <= iKeyboardKeyCount; ++i)
                    {
                        int iKeyCode = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + index.ToString(), "KeyboardKeyCode_" + i.ToString()));
                        VirtualKeys.getInstance().SendKbKeyDown(Convert.ToByte(iKeyCode));
                    }
                    for (int i = iKeyboardKeyCount; i > 0; --i)
                    {
                        int iKeyCode = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + index.ToString(), "KeyboardKeyCode_" + i.ToString()));
                        VirtualKeys.getInstance().SendKbKeyUp(Convert.ToByte(iKeyCode));
                    }
                }
            }
            else if (iFuntionIndex == 2)//Macro
            {
                if (m_macroConfig[index - 1] != null && !m_macroConfig[index - 1].strMacroName.Equals(""))
                    ElteVex.DeviceControl.getInstance().SendMacroKey(ElteVex.Define.MACRO_DIR + "\\" + m_macroConfig[index - 1].strMacroName + ".GMAC", 0);
            }
            else if (iFuntionIndex == 3)//Windows shortcut, in the order of Define.KeyTable.WINDOWS_SHORTCUTS
            {
                int iShortCut = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + index.ToString(), "Windows shortcut index"));
                byte[,] SHORTCUT = { { 0x12, 0x73 }, { 0x5B, 0x44 }, { 0x11, 0x58 }, { 0x11, 0x43 }, { 0x11, 0x56 }, { 0x11, 0x5A } };
                if (iShortCut >= 0 && iShortCut < SHORTCUT.GetLength(0))
                {
                    VirtualKeys.getInstance().SendKbKeyDown(SHORTCUT[iShortCut, 0]);
                    VirtualKeys.getInstance().SendKbKeyDown(SHORTCUT[iShortCut, 1]);
                    VirtualKeys.getInstance().SendKbKeyUp(SHORTCUT[iShortCut, 1]);
                    VirtualKeys.getInstance().SendKbKeyUp(SHORTCUT[iShortCut, 0]);
                }
            }
        }

        public void LoadMacroSetting()
        {
            try
            {
                for (int i = 0; i < m_macroConfig.Length; ++i)
                {
                    m_macroConfig[i] = new MacroConfig();
                    m_macroConfig[i].strMacroName = IniHelper.getInstance().getConfig("Button " + Convert.ToString(i + 1), "Macro Name");
                    m_macroConfig[i].strMacroIndex = IniHelper.getInstance().getConfig("Button " + Convert.ToString(i + 1), "Macro Index");
                }

                ElteVex.DeviceControl.getInstance().MODULE_DIR = GetMainFrameDir();
                ElteVex.DeviceControl.getInstance().LoadDll();

                string strKeyboardPath, strMousePath;
                ElteVex.DeviceControl.getInstance().GetSymbolicLink(0, DeviceInfo.VID, DeviceInfo.PID, out strKeyboardPath);
                ElteVex.DeviceControl.getInstance().GetSymbolicLink(1, DeviceInfo.VID, DeviceInfo.PID, out strMousePath);
                string[] strKeyboard = strKeyboardPath.Split('\\');
                string[] strMouse = strMousePath.Split('\\');
                ElteVex.DeviceControl.getInstance().devicePath.strKeyboard = @"\\.\" + strKeyboard[strKeyboard.Length - 1] + "_BriveriaFilter";
                ElteVex.DeviceControl.getInstance().devicePath.strMouse = @"\\.\" + strMouse[strMouse.Length - 1] + "_BriveriaFilter";
                IniHelper.getInstance().setCommonConfig("Device Path", "Keyboard", ElteVex.DeviceControl.getInstance().devicePath.strKeyboard);
                IniHelper.getInstance().setCommonConfig("Device Path", "Mouse", ElteVex.DeviceControl.getInstance().devicePath.strMouse);

                SetKeyLog(0, true);
            }
            catch (Exception ex)
            {
                OutputDebugString("[P508][LoadMacroSetting] Exception: " + ex.Message);
            }
        }

        private string VersionConverter(Byte[] byteIn)
        {
            string strRespond2 = Convert.ToString(byteIn[2], 16);
            string strRespond1 = Convert.ToString(byteIn[1], 16);
            string strRespond = Convert.ToString(byteIn[0], 16);
            if (Convert.ToInt32(byteIn[1]) < 16)
                strRespond1 = "0" + strRespond1;
            if (Convert.ToInt32(byteIn[0]) < 16)
                strRespond = "0" + strRespond;
            return strRespond2 + "." + strRespond1 + "." + strRespond;
        }

        // 12 00: 00 the mouse (version, profiles, current profile and DPI), 01 the dongle's version,
        // 02 whether the mouse answers the dongle.
        private void GetDeviceInfo_CBFunc(Byte[] byteIn)
        {
            Byte[] byteVersion = new Byte[4];
            Array.Copy(byteIn, 4, byteVersion, 0, 4);

            if (byteIn[2] == 0x00)
            {
                m_state.strVersion = VersionConverter(byteVersion);
                m_state.nProfileSize = byteIn[8];
                m_state.nEffectModeSize = byteIn[9];
                m_state.iCurrentProfileIndex = byteIn[10];
                m_state.iCurrentDPIIndex = byteIn[11];
                m_state.iCurrentDPI = (byteIn[12] + 1) * 100;
            }
            else if (byteIn[2] == 0x01)
                m_strDongleVersion = VersionConverter(byteVersion);
            else if (byteIn[2] == 0x02)
                SetMouseAlive(byteIn[4] == 0x01);
            m_bDeviceState = true;
        }

        // Battery level 0-4 (0 to 100 % in quarters) and the sleep time (Power.PowerSetting.Sleep_Mode).
        private void GetPower_WirelessInfo_CBFunc(Byte[] byteIn)
        {
            m_power_wirelessInfo.iBattery = byteIn[4];
            m_power_wirelessInfo.iSleepMode = byteIn[5];
            m_bPower_WirelessInfo = true;
        }

        // Two bytes per button: 1, 2, 3, 7 (back), 8 (front), 6 (DPI), 4 (wheel up), 5 (wheel down).
        private void GetKeyInfo_CBFunc(Byte[] byteIn)
        {
            m_keyCode.iLeftButton = BitConverter.ToUInt16(byteIn, 4);
            m_keyCode.iRightButton = BitConverter.ToUInt16(byteIn, 6);
            m_keyCode.iMiddleButton = BitConverter.ToUInt16(byteIn, 8);
            m_keyCode.iLeftBack = BitConverter.ToUInt16(byteIn, 10);
            m_keyCode.iLeftFront = BitConverter.ToUInt16(byteIn, 12);
            m_keyCode.iDPI = BitConverter.ToUInt16(byteIn, 14);
            m_keyCode.iScrollUp = BitConverter.ToUInt16(byteIn, 16);
            m_keyCode.iScrollDown = BitConverter.ToUInt16(byteIn, 18);
            m_bKeyInfo = true;
        }

        // Two bytes per setting, in the order of SetPerformance's types 0-6.
        private void GetPerformanceInfo_CBFunc(Byte[] byteIn)
        {
            m_performanceInfo.iDPI1 = BitConverter.ToUInt16(byteIn, 4);
            m_performanceInfo.iDPI2 = BitConverter.ToUInt16(byteIn, 6);
            m_performanceInfo.iPollingRate = BitConverter.ToUInt16(byteIn, 8);
            m_performanceInfo.iButtonResponse = BitConverter.ToUInt16(byteIn, 10);
            m_performanceInfo.iSnap = BitConverter.ToUInt16(byteIn, 12);
            m_performanceInfo.iAcceleration = BitConverter.ToUInt16(byteIn, 14);
            m_performanceInfo.iDeceleration = BitConverter.ToUInt16(byteIn, 16);
            m_bPerformanceInfo = true;
        }

        private void GetCalibrationInfo_CBFunc(Byte[] byteIn)
        {
            m_calibrationInfo.bEnable = byteIn[4] != 0x00;
            m_calibrationInfo.iType = byteIn[5];
            m_calibrationInfo.iSurface = byteIn[6];
            m_calibrationInfo.iDistance = byteIn[7];
            m_bCalibrationInfo = true;
        }

        private void GetKeyCount_CBFunc(Byte[] byteIn)
        {
            m_keyCount.iLeftButton = BitConverter.ToUInt16(byteIn, 4);
            m_keyCount.iRightButton = BitConverter.ToUInt16(byteIn, 6);
            m_keyCount.iDistance = BitConverter.ToInt32(byteIn, 8);
            m_bGetKeyCount = true;
        }

        #region send/read usb
        private delegate IntPtr GetHidHandleDelegate(int iVid, int iPid, int iUsage, int iUsagePage, ref Byte byteReportId);
        private delegate void CloseHidHandleDelegate(IntPtr hDevice, OVERLAPPED hRead);
        private delegate bool InterruptTransferDelegate_Write(IntPtr hDevice, Byte byteReportId, Byte[] byteOut);
        private delegate OVERLAPPED CreateReadEventDelegate();
        private delegate void SetInterruptTransferReadEventDelegate(IntPtr hDevice, ref OVERLAPPED olRead, [MarshalAs(UnmanagedType.FunctionPtr)] InterruptTransferDelegate_Read_CBfunc CallBackFun);
        private delegate void InterruptTransferDelegate_Read_CBfunc(IntPtr pByteIn, Int32 nLength);

        private GetHidHandleDelegate m_GetHidHandle;
        private CloseHidHandleDelegate m_CloseHidHandle;
        private InterruptTransferDelegate_Write m_InterruptTransfer_Write;
        private CreateReadEventDelegate m_CreateReadEvent;
        private SetInterruptTransferReadEventDelegate m_SetInterruptTransferReadEvent;
        private InterruptTransferDelegate_Read_CBfunc m_InterruptTransfer_Read_CBfunc;

        // Writes a report and waits until the read callback has set the flag of its reply (bReadReply reads
        // which one); false after iTimeOut ms.
        private bool WriteAndWait(Byte[] byteOut, Func<bool> bReadReply, int iTimeOut = TIME_OUT)
        {
            bool isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (!bReadReply())
            {
                if (iTime >= iTimeOut)
                    return false;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return isWriting;
        }

        private static Byte[] Report(int iCommand, int iSubCommand, int iIndex = 0)
        {
            Byte[] byteOut = new Byte[64];
            byteOut[0] = Convert.ToByte(iCommand);
            byteOut[1] = Convert.ToByte(iSubCommand);
            byteOut[2] = Convert.ToByte(iIndex);
            return byteOut;
        }
        #endregion

        #region Device Command
        public bool MouseIsAlive()
        {
            Thread.Sleep(1200);
            m_bDeviceState = false;
            if (!WriteAndWait(Report(0x12, 0x00, 0x02), () => m_bDeviceState, 1500))
                return false;
            return DeviceInfo.getInstance().bMouseIsAlive;
        }

        public string GetMouseVersion()
        {
            return GetDeviceInfo() == null ? null : m_state.strVersion;
        }

        public string GetDongleVersion()
        {
            m_bDeviceState = false;
            if (!WriteAndWait(Report(0x12, 0x00, 0x01), () => m_bDeviceState))
                return null;
            return m_strDongleVersion;
        }

        public DeviceState GetDeviceInfo()
        {
            m_bDeviceState = false;
            if (!WriteAndWait(Report(0x12, 0x00), () => m_bDeviceState))
                return null;
            return m_state;
        }

        public KeyCode GetKeyInfo()
        {
            m_bKeyInfo = false;
            if (!WriteAndWait(Report(0x12, 0x05), () => m_bKeyInfo))
                return null;
            return m_keyCode;
        }

        public PerformanceInfo GetPerformanceInfo()
        {
            m_bPerformanceInfo = false;
            if (!WriteAndWait(Report(0x12, 0x04), () => m_bPerformanceInfo))
                return null;
            return m_performanceInfo;
        }

        public CalibrationInfo GetCalibrationInfo()
        {
            m_bCalibrationInfo = false;
            if (!WriteAndWait(Report(0x12, 0x06), () => m_bCalibrationInfo))
                return null;
            return m_calibrationInfo;
        }

        public Power_WirelessInfo GetPower_WirelessInfo()
        {
            m_bPower_WirelessInfo = false;
            if (!WriteAndWait(Report(0x12, 0x07), () => m_bPower_WirelessInfo))
                return null;
            return m_power_wirelessInfo;
        }

        public bool SetPower(Power.PowerSetting powerSetting)
        {
            m_bSetPower = false;
            Byte[] byteOut = Report(0x51, 0x37);
            byteOut[4] = Convert.ToByte(powerSetting.Sleep_Mode);
            return WriteAndWait(byteOut, () => m_bSetPower);
        }

        // iType 0 DPI 1, 1 DPI 2, 2 polling rate, 3 button response, 4 angle snapping, 5 acceleration,
        // 6 deceleration (Performance page); the value takes two bytes.
        public bool SetPerformance(int iType, int nValue)
        {
            m_bSetPerformance = false;
            Byte[] byteOut = Report(0x51, 0x31, iType);
            Array.Copy(BitConverter.GetBytes(nValue), 0, byteOut, 4, 2);
            return WriteAndWait(byteOut, () => m_bSetPerformance);
        }

        public bool SaveProfile()
        {
            m_bSaveProfile = false;
            return WriteAndWait(Report(0x50, 0x03), () => m_bSaveProfile);
        }

        public bool ChangeProfile(int iProfileIndex)
        {
            m_bChangeProfile = false;
            return WriteAndWait(Report(0x50, 0x02, iProfileIndex), () => m_bChangeProfile);
        }

        // The button's own code (Define.KeyTable.MOUSE_KEY_CODE) and the code it sends from now on.
        public bool ChangeKey(int iSourceKeyCode, int iTargetKeyCode)
        {
            m_bChangeKey = false;
            Byte[] byteOut = Report(0x51, 0x21);
            Array.Copy(BitConverter.GetBytes(iSourceKeyCode), 0, byteOut, 4, 2);
            Array.Copy(BitConverter.GetBytes(iTargetKeyCode), 0, byteOut, 6, 2);
            return WriteAndWait(byteOut, () => m_bChangeKey);
        }

        // iType 1: the host's statistics on (bState) or off; iType 0: the button reports the program plays,
        // which keep the statistics as they are.
        public bool SetKeyLog(int iType, bool bState)
        {
            m_bSetKeyLog = false;
            Byte[] byteOut = Report(0x51, 0x36);
            byteOut[4] = 0x01;

            if (iType == 1 || (Setstat_flag.bSetstat == true && iType == 0))
            {
                Setstat_flag.bSetstat = bState;
                byteOut[5] = Convert.ToByte(bState);
            }
            return WriteAndWait(byteOut, () => m_bSetKeyLog);
        }

        // iType 0 a preset surface, 1 manual calibration, 0xFF off; iPresetSurface the surface's code (0xFF
        // none); iDistance the lift-off distance 0-2. The mouse answers when the calibration is done.
        public bool SetCalibration(int iType, int iPresetSurface, int iDistance)
        {
            m_bSetCalibration = false;
            Byte[] byteOut = Report(0x51, 0x35, iType);
            byteOut[4] = Convert.ToByte(iPresetSurface);
            byteOut[5] = Convert.ToByte(iDistance);
            return WriteAndWait(byteOut, () => m_bSetCalibration, 20000);
        }

        public KeyCount GetKeyCount()
        {
            m_bGetKeyCount = false;
            if (!WriteAndWait(Report(0x12, 0x02), () => m_bGetKeyCount))
                return null;
            return m_keyCount;
        }

        // Left and right clicks, and the distance moved in centimetres at the current DPI.
        public KeyCount GetKeyStats()
        {
            KeyCount stats = GetKeyCount();
            DeviceState state = GetDeviceInfo();
            double iInch = Convert.ToDouble(stats.iDistance) / Convert.ToDouble(state.iCurrentDPI) * 2.54;
            stats.iDistance = Convert.ToInt32(iInch);
            return stats;
        }
        #endregion
    }
}
