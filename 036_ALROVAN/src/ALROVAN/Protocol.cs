using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

using Microsoft.Win32;
using System.Windows.Forms;
using System.Management;

using MacroConfig = ElteVex.Define.MacroConfig;

namespace ALROVAN
{
    public class Protocol
    {
        private const int TIME_OUT = 3000;
        private const int WAIT_TIME = 10; 
        // Values of the lighting report (0x51 0x28): byte 2 zone, byte 5 brightness, byte 9 direction.
        public enum ZONE { LOGO = 0, WHEEL = 1, BASE = 2, MAX = 3 }
        public enum BRIGHTNESS { LEVEL0 = 0, LEVEL25 = 1, LEVEL50 = 2, LEVEL75 = 3, LEVEL100 = 4 }
        public enum DIRECTION { HL = 0, LH = 1 }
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

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(String section, String key, String val, String filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(String section, String key, String def, StringBuilder retVal, int size, String filePath);

        private IntPtr m_hReadEvent = IntPtr.Zero;
        private IntPtr m_hDll = IntPtr.Zero;
        private IntPtr m_hMacroControlDll = IntPtr.Zero;
        private IntPtr m_hDevice = IntPtr.Zero;
        private string m_strDllPath = string.Empty;
        private Thread m_tdInterruptInCBFunc = null;
        private Thread m_tdInterruptInCBFuncRFMode = null;

        private DeviceState m_state = new DeviceState();
        private EffectInfo m_effectInfo = new EffectInfo();
        private PerformanceInfo m_performanceInfo = new PerformanceInfo();
        private CalibrationInfo m_calibrationInfo = new CalibrationInfo();
        private Power_WirelessInfo m_power_wirelessInfo = new Power_WirelessInfo();
        private KeyCode m_keyCode = new KeyCode();
        private KeyCount m_keyCount = new KeyCount();

        private int m_iFrame = 0;

        private Byte m_byteReportId = 0;

        private bool m_bDeviceState = false;
        private bool m_bEffectInfo = false;
        private bool m_bKeyInfo = false;
        private bool m_bPerformanceInfo = false;
        private bool m_bCalibrationInfo = false;
        private bool m_bpower_wirelessInfo = false;

        private bool m_bSaveProfile = false;
        private bool m_bChangeProfile = false;
        private bool m_bSetPerformance = false;
        private bool m_bSetPower = false;
        private bool m_bEnableBootloaderMode = false;
        private bool m_bSetEffct = false;
        private bool m_bChangeKey = false;
        private bool m_bSetKeyLog = false;
        private bool m_bGetFrame = false;
        private bool m_bSetFrame = false;
        private bool m_bGetKeyCount = false;
        private bool m_bSetCalibration = false;

        public bool bUpdating = false;
        public bool bDeviceIsAlive = true;

        private MacroConfig[] m_macroConfig = new MacroConfig[9];

        private Byte[] m_byteLastTrigger = new Byte[64];

        public static Protocol getInstance()
        {
            if (m_instance == null)m_instance = new Protocol();
            return m_instance;
        }

       #region Protocol for RF mode

        private IntPtr m_hDeviceRFMode = IntPtr.Zero;
        private OVERLAPPED m_olReadRFMode = new OVERLAPPED();
        private IntPtr m_hReadEventRFMode = IntPtr.Zero;
        private IntPtr m_hDllRFMode = IntPtr.Zero;
        private string m_strDllPathRFMode = string.Empty;

        private static Protocol m_instance = null;


        public Protocol()
        {
            m_instance = this;
        }

        public string GetMainFrameDir()
        {
            string strSoftwareDir = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            UriBuilder uri = new UriBuilder(strSoftwareDir);
            string path = Uri.UnescapeDataString(uri.Path);
            string strArmouryDir = System.IO.Path.GetDirectoryName(path);
            string strParentDir = System.IO.Directory.GetParent(strArmouryDir).FullName;
            string strMainFrameDir = System.IO.Directory.GetParent(strParentDir).FullName;
            return strMainFrameDir;
        }

        public bool LoadDll()
        {
            bool bRet = false;
            DeviceInfo.getInstance().bWirelessMode = false;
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
                if (m_hDll != IntPtr.Zero)
                {
                    FreeLibrary(m_hDll);
                    m_hDll = IntPtr.Zero;
                }
            }

            string strMainFrameDir = GetMainFrameDir();
            m_hDll = LoadLibrary(strMainFrameDir + "\\Protocol\\Interrupt\\InterruptTransfer.dll");

            IntPtr handle = GetProcAddress(m_hDll, "GetHidHandle");
            m_GetHidHandle = (GetHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(
                                handle, typeof(GetHidHandleDelegate));

            IntPtr handle_InterruptTransfer_Write = GetProcAddress(m_hDll, "InterruptTransfer_Write");
            m_InterruptTransfer_Write = (InterruptTransferDelegate_Write)Marshal.GetDelegateForFunctionPointer(
                                handle_InterruptTransfer_Write, typeof(InterruptTransferDelegate_Write));

            IntPtr handle_CreateReadEvent = GetProcAddress(m_hDll, "CreateReadEvent");
            m_CreateReadEvent = (CreateReadEventDelegate)Marshal.GetDelegateForFunctionPointer(
                                handle_CreateReadEvent, typeof(CreateReadEventDelegate));            

            IntPtr handle_CloseHidHabdle = GetProcAddress(m_hDll, "CloseHidHandle");
            m_CloseHidHandle = (CloseHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(
                                handle_CloseHidHabdle, typeof(CloseHidHandleDelegate));

            IntPtr handle_SetInterruptTransferReadEvent = GetProcAddress(m_hDll, "SetInterruptTransferReadEvent");
            m_SetInterruptTransferReadEvent = (SetInterruptTransferReadEventDelegate)Marshal.GetDelegateForFunctionPointer(
                                handle_SetInterruptTransferReadEvent, typeof(SetInterruptTransferReadEventDelegate));            
                       
            m_InterruptTransfer_Read_CBfunc = new InterruptTransferDelegate_Read_CBfunc(InterruptTransfer_Read_CBFunc);

            m_hDevice = m_GetHidHandle(2821, 6406, 1, 65281, ref m_byteReportId);            

            if (m_hDevice == IntPtr.Zero)
            {
                m_hDevice = m_GetHidHandle(2821, 6408, 1, 65281, ref m_byteReportId);
                if (m_hDevice != IntPtr.Zero)
                    DeviceInfo.getInstance().bWirelessMode = true;
            }

            if (m_hDevice == IntPtr.Zero)
                return false;
            else
            {
                m_olRead = m_CreateReadEvent();

                m_tdInterruptInCBFunc = new Thread(InterruptInCBFuncThread);
                m_tdInterruptInCBFunc.Start();
            }
            return true;
        }       

        #endregion



        #region Protocol for RF mode

        public bool LoadDll_RF()
        {
            bool bRet = false;
            if (m_hDeviceRFMode != IntPtr.Zero)
            {
                m_CloseHidHandleRFMode(m_hDeviceRFMode, m_olReadRFMode);
                m_hDeviceRFMode = IntPtr.Zero;

                if (m_tdInterruptInCBFuncRFMode != null)
                {
                    m_tdInterruptInCBFuncRFMode.Abort();
                    m_tdInterruptInCBFuncRFMode.Join();
                    m_tdInterruptInCBFuncRFMode = null;
                }
                if (m_hDllRFMode != IntPtr.Zero)
                {
                    FreeLibrary(m_hDllRFMode);
                    m_hDllRFMode = IntPtr.Zero;
                }
            }

            string strMainFrameDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            m_hDllRFMode = LoadLibrary(strMainFrameDir + "\\Protocol\\Interrupt\\InterruptTransfer.dll");            

            IntPtr handle = GetProcAddress(m_hDllRFMode, "GetHidHandle");
            m_GetHidHandleRFMode = (GetHidHandleDelegateRFMode)Marshal.GetDelegateForFunctionPointer(
                                handle, typeof(GetHidHandleDelegateRFMode));

            IntPtr handle_InterruptTransfer_Write = GetProcAddress(m_hDllRFMode, "InterruptTransfer_Write");
            m_InterruptTransfer_WriteRFMode = (InterruptTransferDelegate_WriteRFMode)Marshal.GetDelegateForFunctionPointer(
                                handle_InterruptTransfer_Write, typeof(InterruptTransferDelegate_WriteRFMode));

            IntPtr handle_CreateReadEvent = GetProcAddress(m_hDllRFMode, "CreateReadEvent");
            m_CreateReadEventRFMode = (CreateReadEventDelegateRFMode)Marshal.GetDelegateForFunctionPointer(
                                handle_CreateReadEvent, typeof(CreateReadEventDelegateRFMode));

            IntPtr handle_CloseHidHabdle = GetProcAddress(m_hDllRFMode, "CloseHidHandle");
            m_CloseHidHandleRFMode = (CloseHidHandleDelegateRFMode)Marshal.GetDelegateForFunctionPointer(
                                handle_CloseHidHabdle, typeof(CloseHidHandleDelegateRFMode));

            IntPtr handle_SetInterruptTransferReadEvent = GetProcAddress(m_hDllRFMode, "SetInterruptTransferReadEvent");
            m_SetInterruptTransferReadEventRFMode = (SetInterruptTransferReadEventDelegateRFMode)Marshal.GetDelegateForFunctionPointer(
                                handle_SetInterruptTransferReadEvent, typeof(SetInterruptTransferReadEventDelegateRFMode));

            m_InterruptTransfer_Read_CBfuncRFMode = new InterruptTransferDelegate_Read_CBfuncRFMode(InterruptTransfer_Read_CBFuncRFMode);

            m_hDeviceRFMode = m_GetHidHandleRFMode(2821, 6408, 1, 65281, ref m_byteReportId);            

            if (m_hDeviceRFMode == IntPtr.Zero)
                return false;
            else
            {
                m_olReadRFMode = m_CreateReadEventRFMode();

                m_tdInterruptInCBFuncRFMode = new Thread(InterruptInCBFuncThreadRFMode);
                m_tdInterruptInCBFuncRFMode.Start();
            }
            return true;
        }

        #endregion



        public bool GetHandle(int iVid, int iPid, int iUsage, int iUsagePage)
        {
            if (m_GetHidHandle == null)     // LoadSetting (DeviceInfo.Query) may come before MainPage, whose constructor runs LoadDll
                LoadDll();
            if (m_hDevice != IntPtr.Zero)
            {
                m_CloseHidHandle(m_hDevice ,m_olRead);
                m_hDevice = IntPtr.Zero;

                if (m_tdInterruptInCBFunc != null)
                {
                    m_tdInterruptInCBFunc.Abort();
                    m_tdInterruptInCBFunc.Join();
                    m_tdInterruptInCBFunc = null;
                }
            }

            m_hDevice = m_GetHidHandle(iVid, iPid, iUsage, iUsagePage, ref m_byteReportId);

            if (m_hDevice == IntPtr.Zero)
                return false;
            else
            {
                m_olRead = m_CreateReadEvent();

                m_tdInterruptInCBFunc = new Thread(InterruptInCBFuncThread);
                m_tdInterruptInCBFunc.Start();
            }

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
                 {
                    if (byteIn[4] == 0x1) TriggerButton(1);
                    else if (byteIn[5] == 0x1) TriggerButton(2);
                    else if (byteIn[6] == 0x1) TriggerButton(3);
                    else if (byteIn[7] == 0x1) TriggerButton(6);
                    else if (byteIn[8] == 0x1) TriggerButton(7);
                    else if (byteIn[9] == 0x1) TriggerButton(0);
                    else if (byteIn[10] == 0x1) TriggerButton(4);
                    else if (byteIn[10] == 0x2) TriggerButton(5);
                    else if (byteIn[11] == 0x1) TriggerButton(8);
                    else if (byteIn[12] == 0x1) TriggerButton(9);

                    if (byteIn[7] == 0x1 && byteIn[9] == 0x1)
						MainPage.getInstance().ChangeProfile(0) ;
					else if (byteIn[8] == 0x1 && byteIn[9] == 0x1)
						MainPage.getInstance().ChangeProfile(1);
					else if (byteIn[9] == 0x1 && byteIn[6] == 0x1)
						MainPage.getInstance().ChangeProfile(2);
                }
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x00 && byteIn[2] == 0x004)
                {
                    if (byteIn[4] == 0x19)
                        MainPage.getInstance().ShowWarningDialog(0);
                    else if (byteIn[4] == 0x64)
                        MainPage.getInstance().ShowWarningDialog(1);
                }
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x00)
                {
                    GetDeviceInfo_CBFunc(byteIn);
                }
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x03)
                {
                    GetEffectInfo_CBFunc(byteIn);
                }
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x04)
                {
                    GetPerformanceInfo_CBFunc(byteIn);
                }
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x05)
                {
                    GetKeyInfo_CBFunc(byteIn);
                }
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x06)
                {
                    GetCalibrationInfo_CBFunc(byteIn);
                }
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x07)
                {
                    GetPower_WirelessInfo_CBFunc(byteIn);
                }
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x08)
                {
                    if (byteIn[4] == 0x00)
                        Performance.getInstance().ChangeDPILed(1);
                    else if (byteIn[4] == 0x01)
                        Performance.getInstance().ChangeDPILed(2);
                    else if (byteIn[4] == 0x02)
                        Performance.getInstance().ChangeDPILed(3);
                    else if (byteIn[4] == 0x03)
                        Performance.getInstance().ChangeDPILed(4);
                }
                else if (byteIn[0] == 0x50 && byteIn[1] == 0x03)
                {
                    m_bSaveProfile = true;
                }
                else if (byteIn[0] == 0x50 && byteIn[1] == 0x02)
                {
                    m_bChangeProfile = true;
                }
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x31)
                {
                    m_bSetPerformance = true;
                }
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x00)
                {
                    m_bEnableBootloaderMode = true;
                }
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x28)
                {
                    m_bSetEffct = true;
                }
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x21)
                {
                    m_bChangeKey = true;
                }
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x36)
                {
                    m_bSetKeyLog = true;
                }
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x35)
                {
                    m_bSetCalibration = true;
                }
                else if (byteIn[0] == 0x51 && byteIn[1] == 0x37)
                {
                    m_bSetPower = true;
                }
                else if (byteIn[0] == 0x60)
                {
                    if (byteIn[1] == 0x00)
                    {
                        m_bGetFrame = true;
                        m_iFrame = Convert.ToInt32(byteIn[4]);
                    }
                    else if (byteIn[1] == 0x01)
                    {
                        m_bSetFrame = true;
                    }
                }
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x02)
                {
                    m_bGetKeyCount = true;
                    GetKeyCount_CBFunc(byteIn);
                }
            }
            catch
            {
            }
        }

        private void InterruptInCBFuncThreadRFMode()
        {
            m_SetInterruptTransferReadEventRFMode(m_hDeviceRFMode, ref m_olReadRFMode, m_InterruptTransfer_Read_CBfuncRFMode);
        }

        private void InterruptTransfer_Read_CBFuncRFMode(IntPtr pByteIn, Int32 nLength)
        {
            try
            {
                Byte[] byteIn = new Byte[nLength];
                Marshal.Copy(pByteIn, byteIn, 0, nLength);

                if (byteIn[0] == 0x12 && byteIn[1] == 0x00 && (byteIn[2] == 0x02 || byteIn[2] == 0x01))
                {
                    GetDeviceInfo_CBFunc(byteIn);
                }
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x00 && byteIn[2] == 0x03)
                {
                    if (byteIn[4] == 0x01 && DeviceInfo.getInstance().bWirelessMode)
                    {
                        DeviceInfo.getInstance().bNoDevice = false;
                        DeviceInfo.getInstance().bMouseIsAlive = true;
                        MainPage.getInstance().Show();

						if(MainPage.getInstance() != null) 
							MainPage.getInstance().NotifyMainFrame();
                    }
                    else if (DeviceInfo.getInstance().bWirelessMode)
                    {
                        DeviceInfo.getInstance().bNoDevice = true;
                        DeviceInfo.getInstance().bMouseIsAlive = false;
                        if (MainPage.getInstance() != null)
                            MainPage.getInstance().Hide();
                    }
                }
            }
            catch
            {
            }
        }

       

        public void LoadMacroSetting()
        {
            ElteVex.DeviceControl.getInstance().MODULE_DIR = GetMainFrameDir();
            ElteVex.DeviceControl.getInstance().LoadDll();

            string strPath = string.Empty;
            if (DeviceInfo.getInstance().bWirelessMode)
                ElteVex.DeviceControl.getInstance().GetSymbolicLink(0, 2821, 6408, out strPath);
            else
                ElteVex.DeviceControl.getInstance().GetSymbolicLink(0, 2821, 6406, out strPath);
            string strInputStr = strPath.ToString();
            string[] strArray = strInputStr.Split('\\');
            string strDevicePathHead = strArray[strArray.Length - 1];
            string strPath1 = string.Empty;
            if (DeviceInfo.getInstance().bWirelessMode)
                ElteVex.DeviceControl.getInstance().GetSymbolicLink(1, 2821, 6408, out strPath1);
            else
                ElteVex.DeviceControl.getInstance().GetSymbolicLink(1, 2821, 6406, out strPath1);
            string strInputStr1 = strPath1.ToString();
            string[] strArray1 = strInputStr1.Split('\\');
            string strDevicePathHead1 = strArray1[strArray1.Length - 1];

            ElteVex.DeviceControl.getInstance().devicePath.strKeyboard = @"\\.\" + strDevicePathHead + "_BriveriaFilter";
            ElteVex.DeviceControl.getInstance().devicePath.strMouse = @"\\.\" + strDevicePathHead1 + "_BriveriaFilter";

            WritePrivateProfileString("Device Path", "Keyboard", ElteVex.DeviceControl.getInstance().devicePath.strKeyboard, GetMainFrameDir() + @"\Mouse\ELVAVEL PUGIO II\Config_Pugio_II\config.ini");
            WritePrivateProfileString("Device Path", "Mouse", ElteVex.DeviceControl.getInstance().devicePath.strMouse, GetMainFrameDir() + @"\Mouse\ELVAVEL PUGIO II\Config_Pugio_II\config.ini");

            SetKeyLog(0, true);

            DeviceState state = GetDeviceInfo();

            for (int i = 0; i < 9; ++i)
            {
                StringBuilder strbuilder1 = new StringBuilder(512);
                StringBuilder strbuilder2 = new StringBuilder(512);
                GetPrivateProfileString("Button " + Convert.ToString(i + 1), "Macro Name", "", strbuilder1, 512, GetMainFrameDir() + @"\Mouse\ELVAVEL PUGIO II\Config_Pugio_II\config" + Convert.ToString(state.iCurrentProfileIndex + 1) + ".ini");
                GetPrivateProfileString("Button " + Convert.ToString(i + 1), "Macro Index", "", strbuilder2, 512, GetMainFrameDir() + @"\Mouse\ELVAVEL PUGIO II\Config_Pugio_II\config" + Convert.ToString(state.iCurrentProfileIndex + 1) + ".ini");

                m_macroConfig[i] = new MacroConfig();
                m_macroConfig[i].strMacroName = strbuilder1.ToString();
                m_macroConfig[i].strMacroIndex = strbuilder2.ToString();
            }
        }

        private string VersionConverter(Byte[] byteIn, int iLenghth)
        {
            string strRespond = "00";
            string strRespond1 = "00";
            string strRespond2 = "00";
            string strRespond3 = "00";

            if (iLenghth == 2)
            {
                strRespond1 = Convert.ToString(byteIn[1], 16);
                strRespond = Convert.ToString(byteIn[0], 16);
                if (Convert.ToInt32(byteIn[0]) < 16)
                    strRespond = "0" + strRespond;
                return strRespond1 + "." + strRespond;
            }
            else
            {
                strRespond2 = Convert.ToString(byteIn[2], 16);
                strRespond1 = Convert.ToString(byteIn[1], 16);
                strRespond = Convert.ToString(byteIn[0], 16);
                if (Convert.ToInt32(byteIn[1]) < 16)
                    strRespond1 = "0" + strRespond1;
                if (Convert.ToInt32(byteIn[0]) < 16)
                    strRespond = "0" + strRespond;
                return strRespond2 + "." + strRespond1 + "." + strRespond;
            }
        }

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
            else if (iFuntionIndex == 2)
            {
               if(! m_macroConfig[index-1].strMacroName.Equals(""))
                    ElteVex.DeviceControl.getInstance().SendMacroKey(ElteVex.Define.MACRO_DIR + "\\" + m_macroConfig[index -1].strMacroName + ".GMAC", 0);
            }
            else if (iFuntionIndex == 3)//Windows shortcut
            {
                int iShortCut = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + index.ToString(), "Windows shortcut index"));
                if (iShortCut == 0)//ALT + F4
                {
                    VirtualKeys.getInstance().SendKbKeyDown(0x12);
                    VirtualKeys.getInstance().SendKbKeyDown(0x73);
                    VirtualKeys.getInstance().SendKbKeyUp(0x73);
                    VirtualKeys.getInstance().SendKbKeyUp(0x12);
                }
                else if (iShortCut == 1)
                {
                    VirtualKeys.getInstance().SendKbKeyDown(0x5b);
                    VirtualKeys.getInstance().SendKbKeyDown(0x44);
                    VirtualKeys.getInstance().SendKbKeyUp(0x44);
                    VirtualKeys.getInstance().SendKbKeyUp(0x5b);
                }
                else if (iShortCut == 2)
                {
                    VirtualKeys.getInstance().SendKbKeyDown(0x11);
                    VirtualKeys.getInstance().SendKbKeyDown(0x58);
                    VirtualKeys.getInstance().SendKbKeyUp(0x58);
                    VirtualKeys.getInstance().SendKbKeyUp(0x11);
                }
                else if (iShortCut == 3)
                {
                    VirtualKeys.getInstance().SendKbKeyDown(0x11);
                    VirtualKeys.getInstance().SendKbKeyDown(0x43);
                    VirtualKeys.getInstance().SendKbKeyUp(0x43);
                    VirtualKeys.getInstance().SendKbKeyUp(0x11);
                }
                else if (iShortCut == 4)
                {
                    VirtualKeys.getInstance().SendKbKeyDown(0x11);
                    VirtualKeys.getInstance().SendKbKeyDown(0x56);
                    VirtualKeys.getInstance().SendKbKeyUp(0x56);
                    VirtualKeys.getInstance().SendKbKeyUp(0x11);
                }
                else if (iShortCut == 5)
                {
                    VirtualKeys.getInstance().SendKbKeyDown(0x11);
                    VirtualKeys.getInstance().SendKbKeyDown(0x5A);
                    VirtualKeys.getInstance().SendKbKeyUp(0x5A);
                    VirtualKeys.getInstance().SendKbKeyUp(0x11);
                }
            }
        }

        private void GetDeviceInfo_CBFunc(Byte[] byteIn)
        {
            Byte[] byteVersion = new Byte[4];
            Byte[] byteRFVersion = new Byte[4];
            Byte[] byteUSBVersion = new Byte[4];

            if (byteIn[2] == 0x00)
            {
                if (DeviceInfo.getInstance().bWirelessMode)
                {
                    Array.Copy(byteIn, 4, byteRFVersion, 0, 4);
                    Array.Copy(byteIn, 13, byteVersion, 0, 4);
                }
                else
                {
                    Array.Copy(byteIn, 4, byteVersion, 0, 4);
                }

                m_state.strVersion = VersionConverter(byteVersion, byteVersion.Length);
                if (m_state.strVersion != "00.00.00.00")
                {
                    m_state.nProfileSize = byteIn[8];
                    m_state.nEffectModeSize = byteIn[9];
                    m_state.iCurrentProfileIndex = byteIn[10];
                    m_state.iCurrentDPIIndex = byteIn[11];
                    m_state.iCurrentDPI = (byteIn[12] + 1) * 100;
                }
                m_bDeviceState = true;
            }
            else if (byteIn[2] == 0x01)
            {
                Array.Copy(byteIn, 4, byteRFVersion, 0, 4);
                Array.Copy(byteIn, 8, byteUSBVersion, 0, 4);
                m_state.strDongleRFVersion = VersionConverter(byteRFVersion, byteRFVersion.Length);
                m_state.strDongleUSBVersion = VersionConverter(byteUSBVersion, byteUSBVersion.Length);
                m_bDeviceState = true;
            }
            else if (byteIn[2] == 0x02)
            {
                if (byteIn[4] == 0x01)
                {
                    DeviceInfo.getInstance().bNoDevice = false;
                    DeviceInfo.getInstance().bMouseIsAlive = true;
                }
                else
                {
                    DeviceInfo.getInstance().bNoDevice = true;
                    DeviceInfo.getInstance().bMouseIsAlive = false;
                }
                m_bDeviceState = true;
            }
        }

        private void GetEffectInfo_CBFunc(Byte[] byteIn)
        {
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
            m_effectInfo.iBaseEffectEffectIndex = byteIn[14];
            m_effectInfo.iBaseBrightness = byteIn[15];
            m_effectInfo.iBaseColorR = byteIn[16];
            m_effectInfo.iBaseColorG = byteIn[17];
            m_effectInfo.iBaseColorB = byteIn[18];
            m_effectInfo.iDirection = byteIn[20];
            if (byteIn[21] == 0x01)
                m_effectInfo.bRandom = true;
            else
                m_effectInfo.bRandom = false;

            m_bEffectInfo = true;
        }

        private void GetPower_WirelessInfo_CBFunc(Byte[] byteIn)
        {
            m_power_wirelessInfo.iBattery = byteIn[4];
            m_power_wirelessInfo.iSleepMode = byteIn[5];
            m_power_wirelessInfo.iDonglePair = byteIn[6];
            m_power_wirelessInfo.iLowPower = byteIn[7];

            m_bpower_wirelessInfo = true;
        }

        private void GetKeyInfo_CBFunc(Byte[] byteIn)
        {
            Byte[] tempByte = new Byte[4];

            if (byteIn[2] == 0x01)
            {
                Array.Copy(byteIn, 4, tempByte, 0, 2);
                m_keyCode.iButton6 = BitConverter.ToInt32(tempByte, 0);
                Array.Copy(byteIn, 6, tempByte, 0, 2);
                m_keyCode.iButton7 = BitConverter.ToInt32(tempByte, 0);
            }
            else
            {
                Array.Copy(byteIn, 4, tempByte, 0, 2);
                m_keyCode.iLeftButton = BitConverter.ToInt32(tempByte, 0);
                Array.Copy(byteIn, 6, tempByte, 0, 2);
                m_keyCode.iRightButton = BitConverter.ToInt32(tempByte, 0);
                Array.Copy(byteIn, 8, tempByte, 0, 2);
                m_keyCode.iMiddleButton = BitConverter.ToInt32(tempByte, 0);
                Array.Copy(byteIn, 10, tempByte, 0, 2);
                m_keyCode.iButton4 = BitConverter.ToInt32(tempByte, 0);
                Array.Copy(byteIn, 12, tempByte, 0, 2);
                m_keyCode.iButton5 = BitConverter.ToInt32(tempByte, 0);
                Array.Copy(byteIn, 14, tempByte, 0, 2);
                m_keyCode.iDPI1 = BitConverter.ToInt32(tempByte, 0);
                Array.Copy(byteIn, 16, tempByte, 0, 2);
                m_keyCode.iScrollUp = BitConverter.ToInt32(tempByte, 0);
                Array.Copy(byteIn, 18, tempByte, 0, 2);
                m_keyCode.iScrollDown = BitConverter.ToInt32(tempByte, 0);
            }

            m_bKeyInfo = true;
        }

        private void GetPerformanceInfo_CBFunc(Byte[] byteIn)
        {
            Byte[] tempByte = new Byte[4];

            Array.Copy(byteIn, 4, tempByte, 0, 2);
            m_performanceInfo.iDPI1 = BitConverter.ToInt32(tempByte, 0);
            Array.Copy(byteIn, 6, tempByte, 0, 2);
            m_performanceInfo.iDPI2 = BitConverter.ToInt32(tempByte, 0);
            Array.Copy(byteIn, 8, tempByte, 0, 2);
            m_performanceInfo.iDPI3 = BitConverter.ToInt32(tempByte, 0);
            Array.Copy(byteIn, 10, tempByte, 0, 2);
            m_performanceInfo.iDPI4 = BitConverter.ToInt32(tempByte, 0);
            Array.Copy(byteIn, 12, tempByte, 0, 2);
            m_performanceInfo.iPollingRate = BitConverter.ToInt32(tempByte, 0);
            Array.Copy(byteIn, 14, tempByte, 0, 2);
            m_performanceInfo.iButtonResponse = BitConverter.ToInt32(tempByte, 0);
            Array.Copy(byteIn, 16, tempByte, 0, 2);
            m_performanceInfo.iSnap = BitConverter.ToInt32(tempByte, 0);
            Array.Copy(byteIn, 18, tempByte, 0, 2);
            m_performanceInfo.iAcceleration = BitConverter.ToInt32(tempByte, 0);
            Array.Copy(byteIn, 20, tempByte, 0, 2);
            m_performanceInfo.iDeceleration = BitConverter.ToInt32(tempByte, 0);

            m_bPerformanceInfo = true;
        }

        private void GetCalibrationInfo_CBFunc(Byte[] byteIn)
        {
            m_calibrationInfo.iDistance = byteIn[4];
            m_bCalibrationInfo = true;
        }

        private void GetKeyCount_CBFunc(Byte[] byteIn)
        {
            Byte[] byteLeft = new Byte[4];
            Array.Copy(byteIn, 4, byteLeft, 0, 2);
            m_keyCount.iLeftButton = BitConverter.ToInt32(byteLeft, 0);

            Byte[] byteRight = new Byte[4];
            Array.Copy(byteIn, 6, byteRight, 0, 2);
            m_keyCount.iRightButton = BitConverter.ToInt32(byteRight, 0);

            Byte[] byteDistance = new Byte[4];
            Array.Copy(byteIn, 8, byteDistance, 0, 4);
            m_keyCount.iDistance = BitConverter.ToInt32(byteDistance, 0);
        }

        #region send/read usb

        private CloseHidHandleDelegate m_CloseHidHandle;
        private InterruptTransferDelegate_Write m_InterruptTransfer_Write;
        private CreateReadEventDelegate m_CreateReadEvent;

        private CloseHidHandleDelegateRFMode m_CloseHidHandleRFMode;
        private InterruptTransferDelegate_WriteRFMode m_InterruptTransfer_WriteRFMode;        
        private CreateReadEventDelegateRFMode m_CreateReadEventRFMode;

        private delegate IntPtr GetHidHandleDelegate(int iVid, int iPid, int iUsage, int iUsagePage, ref Byte byteReportId);
        private delegate void CloseHidHandleDelegate(IntPtr hDevice, OVERLAPPED hRead);
        private delegate bool InterruptTransferDelegate_Write(IntPtr hDevice, Byte byteReportId, Byte[] byteOut);
        private delegate void InterruptTransferDelegate_Read(IntPtr hDevice, Byte[] byteIn);        
        private delegate OVERLAPPED CreateReadEventDelegate();
        private SetInterruptTransferReadEventDelegate m_SetInterruptTransferReadEvent;
        private delegate void SetInterruptTransferReadEventDelegate(IntPtr hDevice, ref OVERLAPPED olRead, [MarshalAs(UnmanagedType.FunctionPtr)] InterruptTransferDelegate_Read_CBfunc CallBackFun);
        
        private InterruptTransferDelegate_Read_CBfunc m_InterruptTransfer_Read_CBfunc;
        private delegate void InterruptTransferDelegate_Read_CBfunc(IntPtr pByteIn, Int32 nLength);

        private GetHidHandleDelegate m_GetHidHandle;

        private delegate IntPtr GetHidHandleDelegateRFMode(int iVid, int iPid, int iUsage, int iUsagePage, ref Byte byteReportId);
        private delegate void CloseHidHandleDelegateRFMode(IntPtr hDevice, OVERLAPPED hRead);
        private delegate bool InterruptTransferDelegate_WriteRFMode(IntPtr hDevice, Byte byteReportId, Byte[] byteOut);
        private delegate void InterruptTransferDelegate_ReadRFMode(IntPtr hDevice, Byte[] byteIn);
        private delegate OVERLAPPED CreateReadEventDelegateRFMode();
        private SetInterruptTransferReadEventDelegateRFMode m_SetInterruptTransferReadEventRFMode;
        private delegate void SetInterruptTransferReadEventDelegateRFMode(IntPtr hDevice, ref OVERLAPPED olRead, [MarshalAs(UnmanagedType.FunctionPtr)] InterruptTransferDelegate_Read_CBfuncRFMode CallBackFun);

        private InterruptTransferDelegate_Read_CBfuncRFMode m_InterruptTransfer_Read_CBfuncRFMode;
        private delegate void InterruptTransferDelegate_Read_CBfuncRFMode(IntPtr pByteIn, Int32 nLength);

        private GetHidHandleDelegateRFMode m_GetHidHandleRFMode;
        #endregion

        #region Device Command
        public bool SetFrame(int iFrame)
        {
            m_bSetFrame = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x60;
            byteOut[1] = 0x01;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            byteOut[4] = Convert.ToByte(iFrame);

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

            int iTime = 0;
            while (m_bSetFrame == false)
            {
                if (iTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return true;
        }

        public int GetFrame()
        {
            m_bGetFrame = false;
            m_iFrame = 0;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x60;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

            int iTime = 0;
            while (m_bGetFrame == false)
            {
                if (iTime >= TIME_OUT)
                    return 0;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return m_iFrame;
        }

        public string GetVersion()
        {
            m_bDeviceState = false;
            bDeviceIsAlive = true;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x12;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

            int iTime = 0;
            while (m_bDeviceState == false)
            {
                if (iTime >= TIME_OUT)
                {
                    return null;
                }
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME; 
            }
            return m_state.strVersion;            
        }

        public string GetRFVersion()
        {
            m_bDeviceState = false;
            bDeviceIsAlive = true;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x12;
            byteOut[1] = 0x00;
            byteOut[2] = 1;
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_WriteRFMode(m_hDeviceRFMode, m_byteReportId, byteOut);

            int iTime = 0;
            while (m_bDeviceState == false)
            {
                if (iTime >= 1500)
                {

                    return null;
                }
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return m_state.strDongleRFVersion;            
        }

        public string GetUSBVersion()
        {
            m_bDeviceState = false;
            bDeviceIsAlive = true;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x12;
            byteOut[1] = 0x00;
            byteOut[2] = 0x1;
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_WriteRFMode(m_hDeviceRFMode, m_byteReportId, byteOut);

            int iTime = 0;
            while (m_bDeviceState == false)
            {
                if (iTime >= 1500)
                {

                    return null;
                }
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return m_state.strDongleUSBVersion;
        }

        public bool MouseIsAlive()
        {
            Thread.Sleep(1200);
            m_bDeviceState = false;
            bDeviceIsAlive = true;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x12;
            byteOut[1] = 0x00;
            byteOut[2] = 2;
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_WriteRFMode(m_hDeviceRFMode, m_byteReportId, byteOut);

            int iTime = 0;
            while (m_bDeviceState == false)
            {
                if (iTime >= 1500)
                {
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return DeviceInfo.getInstance().bMouseIsAlive;
        }
        public int GetDPIIndex()
        {
            m_bDeviceState = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];          

            byteOut[0] = 0x12;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

            int iTime = 0;
            while (m_bDeviceState == false)
            {
                if (iTime >= TIME_OUT)
                {                    
                    return 0;
                }
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return m_state.iCurrentDPIIndex;
        }
        public DeviceState GetDeviceInfo()
        {
            m_bDeviceState = false;
            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x12;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

           
            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bDeviceState == false)
            {
                if (iTime >= TIME_OUT)
                    return null;
                if (DeviceInfo.getInstance().bWirelessMode)
                    isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return m_state;
        }

        public EffectInfo GetEffectInfo()
        {
            m_bEffectInfo = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x12;
            byteOut[1] = 0x03;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
           
            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bEffectInfo == false)
            {
                if (iTime >= TIME_OUT)
                    return null;
                if (DeviceInfo.getInstance().bWirelessMode)                
                    isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return m_effectInfo;
        }

        public KeyCode GetKeyInfo()
        {
            m_bKeyInfo = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x12;
            byteOut[1] = 0x05;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            for (int i = 0; i < 2; ++i)
            {
                m_bKeyInfo = false;
                byteOut[2] = (byte)i;

                isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                int iTime = 0;
                while (m_bKeyInfo == false)
                {
                    if (iTime >= TIME_OUT)
                        return null;
                    if (DeviceInfo.getInstance().bWirelessMode)                    
                        isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                    Thread.Sleep(WAIT_TIME);
                    iTime += WAIT_TIME;
                }
            }
            return m_keyCode;
        }

        public PerformanceInfo GetPerformanceInfo()
        {
            m_bPerformanceInfo = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x12;
            byteOut[1] = 0x04;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bPerformanceInfo == false)
            {
                if (iTime >= TIME_OUT)
                    return null;
                if (DeviceInfo.getInstance().bWirelessMode)                
                    isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return m_performanceInfo;
        }

        public CalibrationInfo GetCalibrationInfo()
        {
            m_bCalibrationInfo = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x12;
            byteOut[1] = 0x06;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bCalibrationInfo == false)
            {
                if (iTime >= TIME_OUT)
                    return null;
                if (DeviceInfo.getInstance().bWirelessMode)                
                    isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return m_calibrationInfo;
        }

        public Power_WirelessInfo GetPower_WirelessInfo()
        {
            m_bpower_wirelessInfo = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x12;
            byteOut[1] = 0x07;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bpower_wirelessInfo == false)
            {
                if (iTime >= TIME_OUT)
                    return null;
                if (DeviceInfo.getInstance().bWirelessMode)                
                    isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }
            return m_power_wirelessInfo;
        }

        public bool SetPower(Power.PowerSetting powerSetting)
        {
            m_bSetPower = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x51;
            byteOut[1] = 0x37;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            byteOut[4] = Convert.ToByte(powerSetting.Sleep_Mode);
            byteOut[5] = Convert.ToByte(powerSetting.Power_Saving);
            byteOut[6] = Convert.ToByte(powerSetting.Blinking_Lighting);

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;

            while (m_bSetPower == false)
            {
                if (iTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }

            return isWriting;
        }

        public bool SetPerformance(int iType, int nValue)
        {
            m_bSetPerformance = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x51;
            byteOut[1] = 0x31;
            byteOut[2] = Convert.ToByte(iType);
            byteOut[3] = 0x00;
            Byte[] tempByte = BitConverter.GetBytes(nValue);
            Array.Copy(tempByte, 0, byteOut, 4, 2);

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bSetPerformance == false)
            {
                if (iTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }

            return isWriting;
        }

        public bool EnableBootloaderMode()
        {
            m_bEnableBootloaderMode = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x51;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
           
            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bEnableBootloaderMode == false)
            {
                if (iTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }

            return isWriting;
        }

        public bool CheckLocalFwVersion()
        {
            bUpdating = false;

            string strConfigDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Upgrade_Pugio_II";

            StringBuilder sb1 = new StringBuilder(512);
            GetPrivateProfileString("App", "Version", "0", sb1, 512, strConfigDir + "\\Version.ini");

            DeviceState state = GetDeviceInfo();
            int nLocalFw = 0;
            int nDeviceFw = 0;
            Int32.TryParse(sb1.ToString(), out nLocalFw);
            Int32.TryParse(state.strVersion, out nDeviceFw);

            if (nLocalFw > nDeviceFw)
                return true;
            else
                return false;
        }

        public bool CheckLiveUpdate(string strWebVersion)
        {
            bUpdating = false;

            int nWebFw = Convert.ToInt32(strWebVersion);

            DeviceState state = GetDeviceInfo();            
            
            int nDeviceFw = 0;            
            Int32.TryParse(state.strVersion, out nDeviceFw);

            if (nWebFw > nDeviceFw)
                return true;
            else
                return false;
        }

        public void UpdateFw(string strFileDir)
        {
            bUpdating = true;
            Update updte = new Update(strFileDir);
            updte.ShowDialog();

        }

        public bool SetEffct(int iEffect, int iArea, int iBrightness, int iDirection, int iSpeed, int iColorR, int iColorG, int iColorB, bool bRandom = false)
        {
            m_bSetEffct = false;
            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x51;
            byteOut[1] = 0x28;
            byteOut[2] = Convert.ToByte(iArea);
            byteOut[3] = 0x00;
            byteOut[4] = Convert.ToByte(iEffect);
            byteOut[5] = Convert.ToByte(iBrightness);
            byteOut[6] = Convert.ToByte(iColorR);
            byteOut[7] = Convert.ToByte(iColorG);
            byteOut[8] = Convert.ToByte(iColorB);
            byteOut[9] = Convert.ToByte(iDirection);
            byteOut[11] = Convert.ToByte(iSpeed);
            if (bRandom == false)
                byteOut[10] = 0x0; // 0 = off, 1 = on;
            else
                byteOut[10] = 0x1; // 0 = off, 1 = on;

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bSetEffct == false)
            {
                if (iTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;                
            }

            return isWriting;
        }

        public bool SaveProfile()
        {
            m_bSaveProfile = false;
            bool isWriting;
            DeviceState tempState = new DeviceState();
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x50;
            byteOut[1] = 0x03;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bSaveProfile == false)
            {
                if (iTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;             
            }
            return isWriting;
        }

        public bool ChangeProfile(int iProfileIndex)
        {
            m_bChangeProfile = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x50;
            byteOut[1] = 0x02;
            byteOut[2] = Convert.ToByte(iProfileIndex);
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bChangeProfile == false)
            {
                if (iTime >= TIME_OUT)
                    return false;
                if (DeviceInfo.getInstance().bWirelessMode)
                    isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME; 
            }

            return isWriting;
        }

        public bool ChangeKey(int iSourceKeyCode, int iTargetKeyCode)
        {
            m_bChangeKey = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x51;
            byteOut[1] = 0x21;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            Byte[] tempByte1 = BitConverter.GetBytes(iSourceKeyCode);
            Byte[] tempByte2 = BitConverter.GetBytes(iTargetKeyCode);
            Array.Copy(tempByte1, 0, byteOut, 4, 2);
            Array.Copy(tempByte2, 0, byteOut, 6, 2);
            
           
            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bChangeKey == false)
            {
                if (iTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }

            return isWriting;
        }

        public bool SetKeyLog(int iType, bool bState)
        {            
            m_bSetKeyLog = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x51;
            byteOut[1] = 0x36;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            byteOut[4] = 0x01;           

            if (iType == 1 || (Setstat_flag.bSetstat  == true && iType == 0 )  )
            {
                if (bState == true)
                {
                    Setstat_flag.bSetstat = true;
                    byteOut[5] = 0x01;
                }
                else
                {
                    Setstat_flag.bSetstat = false;
                    byteOut[5] = 0x00;
                }
            }
            
            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bSetKeyLog == false)
            {
                if (iTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }

            return isWriting;
        }

        public bool SetCalibration(int iDistance)
        {
            m_bSetCalibration = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x51;
            byteOut[1] = 0x35;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            byteOut[4] = Convert.ToByte(iDistance);

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bSetCalibration == false)
            {
                if (iTime >= 20000)
                    return false;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }

            return isWriting;
        }

        public KeyCount GetKeyCount()
        {
            m_bGetKeyCount = false;

            bool isWriting;
            Byte[] byteOut = new Byte[64];
            Byte[] byteIn = new Byte[64];

            byteOut[0] = 0x12;
            byteOut[1] = 0x02;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            isWriting = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int iTime = 0;
            while (m_bGetKeyCount == false)
            {
                if (iTime >= TIME_OUT)
                    return null;
                Thread.Sleep(WAIT_TIME);
                iTime += WAIT_TIME;
            }

            return m_keyCount;
        }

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
