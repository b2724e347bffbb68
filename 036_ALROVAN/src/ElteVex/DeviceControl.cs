using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Management;

namespace ElteVex
{
    public class DeviceControl
    {
        #region DLL Export From MacroControl.dll
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        delegate IntPtr GetFilterHandleDelegate([MarshalAs(UnmanagedType.LPWStr)]string strDevicePath);
        delegate bool SendKeyboardKeyDelegate(IntPtr hDevice, ushort usMakeCode, ushort usFlags);
        delegate bool SendMouseKeyDelegate(IntPtr hDevice, ushort usButtonData, ushort usButtonFlags);
        delegate void CloseFilterHandleDelegate(IntPtr hDevice);
        delegate void GetSymbolicLinkDelegate(int iType, int iVid, int iPid, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder strDevicePath);

        GetSymbolicLinkDelegate m_GetSymbolicLink;

        #endregion

        private GetFilterHandleDelegate m_GetFilterHandle = null;
        private SendKeyboardKeyDelegate m_SendKeyboardKey = null;
        private SendMouseKeyDelegate m_SendMouseKey = null;
        private CloseFilterHandleDelegate m_CloseFilterHandle = null;

        private IntPtr m_hMacroControlDll = IntPtr.Zero;
        private int KEY_DOWN = 1;
        private int KEY_UP = 0;

        public string MODULE_DIR = Define.MODULE_DIR;

        private Thread m_tdMacro = null;
        private int m_iMacroType = 0;
        private string[] m_strMacroData = null;

        public Define.DevicePath devicePath = new Define.DevicePath();
        static DeviceControl m_instance = null;

        public DeviceControl()
        {
            m_instance = this;
        }

        public static DeviceControl getInstance()
        {
            if (m_instance == null)
                m_instance = new DeviceControl();
            return m_instance;
        }

        public void LoadDll()
        {
            if (m_hMacroControlDll != IntPtr.Zero)
            {
                FreeLibrary(m_hMacroControlDll);
                m_hMacroControlDll = IntPtr.Zero;
            }

            m_hMacroControlDll = LoadLibrary(MODULE_DIR + "\\Macro\\MacroControl.dll");
            IntPtr ipGetFilterHandle = GetProcAddress(m_hMacroControlDll, "GetFilterHandle");
            m_GetFilterHandle = (GetFilterHandleDelegate)Marshal.GetDelegateForFunctionPointer(
                ipGetFilterHandle, typeof(GetFilterHandleDelegate));

            IntPtr ipSendKeyboardKey = GetProcAddress(m_hMacroControlDll, "SendKeyboardKey");
            m_SendKeyboardKey = (SendKeyboardKeyDelegate)Marshal.GetDelegateForFunctionPointer(
                ipSendKeyboardKey, typeof(SendKeyboardKeyDelegate));

            IntPtr ipSendMouseKey = GetProcAddress(m_hMacroControlDll, "SendMouseKey");
            m_SendMouseKey = (SendMouseKeyDelegate)Marshal.GetDelegateForFunctionPointer(
                ipSendMouseKey, typeof(SendMouseKeyDelegate));

            IntPtr ipCloseFilterHandle = GetProcAddress(m_hMacroControlDll, "CloseFilterHandle");
            m_CloseFilterHandle = (CloseFilterHandleDelegate)Marshal.GetDelegateForFunctionPointer(
                ipCloseFilterHandle, typeof(CloseFilterHandleDelegate));

            IntPtr ipGetSymbolicLink = GetProcAddress(m_hMacroControlDll, "GetSymbolicLink");
            m_GetSymbolicLink = (GetSymbolicLinkDelegate)Marshal.GetDelegateForFunctionPointer(
                ipGetSymbolicLink, typeof(GetSymbolicLinkDelegate));
        }

        public void GetSymbolicLink(int iDeviceType, int iVid, int iPid, out string strDevicePath)
        {
            StringBuilder sb = new StringBuilder(512);
            m_GetSymbolicLink(iDeviceType, iVid, iPid, sb);
            strDevicePath = sb.ToString();
        }

        uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return ((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | (Method);
        }

        public int ConvertVirtualKeyCode(int iCol, int iRow)
        {
            System.Windows.Forms.InputLanguage il = InputLanguage.CurrentInputLanguage;
            int keyboardLayoutId = il.Culture.KeyboardLayoutId;
            switch (keyboardLayoutId)
            {
                case 1031:
                    return KeyTable.VIRTUAL_KEY_CODE_DE[iCol, iRow];
                case 1036:
                    return KeyTable.VIRTUAL_KEY_CODE_FR[iCol, iRow];
                case 1038:
                    return KeyTable.VIRTUAL_KEY_CODE_HU[iCol, iRow];
                case 1040:
                    return KeyTable.VIRTUAL_KEY_CODE_IT[iCol, iRow];
                case 1053:
                    return KeyTable.VIRTUAL_KEY_CODE_NO[iCol, iRow];
                case 1055:
                    return KeyTable.VIRTUAL_KEY_CODE_TR[iCol, iRow];
                case 2057:
                    return KeyTable.VIRTUAL_KEY_CODE_UK[iCol, iRow];
                case 2070:
                    return KeyTable.VIRTUAL_KEY_CODE_PT[iCol, iRow];
                case 3082:
                    return KeyTable.VIRTUAL_KEY_CODE_ES[iCol, iRow];
                default:
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
            }
        }

        private int GetKeyEvent(string strMacroData)
        {
            if (strMacroData.IndexOf("Press", 0) > -1)
                return KEY_DOWN;
            else if (strMacroData.IndexOf("Release", 0) > -1)
                return KEY_UP;
            else
                return 2;
        }

        private bool IsSpecialKey(int iVirtualKeyCode)
        {
            for (int i = 0; i < KeyTable.SPECIAL_KEY_1.Length; i++)
            {
                if (KeyTable.SPECIAL_KEY_1[i] == iVirtualKeyCode)
                    return true;
            }
            return false;
        }

        public void SendMacroKey(string strMacroFilePath, int iKeyIndex)
        {
            OutputDebugString("[MacroAgent][SendMacroKey] MacroFilePath: " + strMacroFilePath);

            if (!File.Exists(strMacroFilePath))
                return;
            m_strMacroData = File.ReadAllText(strMacroFilePath).Replace('\r', ' ').Trim().Split('\n');
            m_iMacroType = Convert.ToInt32(m_strMacroData[m_strMacroData.Length - 1].Trim());

            int iPairs = 0;
            for (int i = 0; i < m_strMacroData.Length; i++)
            {
                if (m_strMacroData[i].IndexOf("Delay", 0) > -1)
                    iPairs++;
            }

            if (m_tdMacro != null)
            {
                if (m_iMacroType == 0)
                {
                    if (m_tdMacro.IsAlive)
                    {
                        try
                        {
                            m_tdMacro.Abort();
                            m_tdMacro.Join();
                        }
                        catch (ThreadAbortException)
                        { }
                        return;
                    }
                }
            }

            m_tdMacro = new Thread(new ParameterizedThreadStart(MacroThread));
            m_tdMacro.Start(iKeyIndex);
        }

        private void MacroThread(object obj)
        {
            try
            {
                int iKeyIndex = (int)obj;

                int iLoopCount = 0;
                while (true)
                {
                    if (m_iMacroType > 0)
                    {
                        if (m_iMacroType == iLoopCount)
                            return;
                    }

                    int iKeyPairs = 0;
                    for (int i = 0; i < m_strMacroData.Length - 1; i++)
                    {
                        m_strMacroData[i] = m_strMacroData[i].Trim();
                        SendKey(devicePath.strKeyboard, devicePath.strMouse, m_strMacroData[i]);
                        if (m_strMacroData[i].IndexOf("Delay", 0) > -1)
                        {
                            int iIndex = m_strMacroData[i].IndexOf(',', 0);
                            int iDelay = Convert.ToInt32(m_strMacroData[i].Substring(iIndex + 1, m_strMacroData[i].Length - iIndex - 1));
                            Thread.Sleep(iDelay);
                        }
                        else
                            iKeyPairs++;
                    }

                    iLoopCount = iLoopCount + 1;
                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[MacroAgent][MacroThread] Exception: " + ex.Message.ToString());
            }
        }

        public void SendKey(string strKeyboardDevicePath, string strMouseDevicePath, string strKeyData)
        {
            try
            {
                OutputDebugString("[MacroAgent][SendKey] KeyboardDevicePath: " + strKeyboardDevicePath);

                int iKeyEvent = GetKeyEvent(strKeyData);
                
                int iIndex = strKeyData.LastIndexOf(',');
                string strKeyValue = strKeyData.Substring(iIndex + 1, strKeyData.Length - iIndex - 1);
                int iVirtualKeyCode = Convert.ToInt32(strKeyValue);
                IntPtr hKeyboard = m_GetFilterHandle(strKeyboardDevicePath);
                if (hKeyboard != IntPtr.Zero)
                {
                    for (int col = 0; col < 16; col++)
                    {
                        for (int row = 0; row < 8; row++)
                        {
                            if (ConvertVirtualKeyCode(col, row) == iVirtualKeyCode)
                            {
                                if (IsSpecialKey(iVirtualKeyCode))
                                {
                                    if (iKeyEvent == KEY_DOWN)
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[col, row], 0x02);
                                    if (iKeyEvent == KEY_UP)
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[col, row], 0x03);
                                }
                                else if (iVirtualKeyCode == 44) // PrintScreen
                                {
                                    if (iKeyEvent == KEY_DOWN)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 0x2A, 0x02);   // LSHIFT
                                        m_SendKeyboardKey(hKeyboard, 0x37, 0x02);   // insert printscreen
                                    }

                                    if (iKeyEvent == KEY_UP)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 0x37, 0x03);
                                        m_SendKeyboardKey(hKeyboard, 0x2A, 0x03);
                                    }
                                }
                                else if (iVirtualKeyCode == 19) // Pause
                                {
                                    if (iKeyEvent == KEY_DOWN)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 0x1D, 0x04);  // LCONTROL
                                        m_SendKeyboardKey(hKeyboard, 0x45, 0x00);  // insert Pause
                                    }

                                    if (iKeyEvent == KEY_UP)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 0x1D, 0x05);  // LCONTROL
                                        m_SendKeyboardKey(hKeyboard, 0x45, 0x01);  // insert Pause
                                    }
                                }
                                else
                                {
                                    if (iKeyEvent == KEY_DOWN)
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[col, row], 0x00);
                                    if (iKeyEvent == KEY_UP)
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[col, row], 0x01);
                                }
                                m_CloseFilterHandle(hKeyboard);
                                return;
                            }
                        }
                    }
                    m_CloseFilterHandle(hKeyboard);
                }
                else
                {
                    OutputDebugString("[MacroAgent][SendKey] hKeyboard == null");
                }

                IntPtr hMouse = m_GetFilterHandle(strMouseDevicePath);
                if (hMouse != IntPtr.Zero)
                {
                    if (iVirtualKeyCode.Equals(301))
                    {
                        if (iKeyEvent == KEY_DOWN)
                            m_SendMouseKey(hMouse, 0, 0x0001);
                        else if (iKeyEvent == KEY_UP)
                            m_SendMouseKey(hMouse, 0, 0x0002);

                    }
                    else if (iVirtualKeyCode.Equals(302))
                    {
                        if (iKeyEvent == KEY_DOWN)
                            m_SendMouseKey(hMouse, 0, 0x0004);
                        else if (iKeyEvent == KEY_UP)
                            m_SendMouseKey(hMouse, 0, 0x0008);
                    }
                    else if (iVirtualKeyCode.Equals(307)) // wheel up
                        m_SendMouseKey(hMouse, 120, 0x0400);
                    else if (iVirtualKeyCode.Equals(306)) // wheel down
                        m_SendMouseKey(hMouse, 65416, 0x0400);
                    else if (iVirtualKeyCode.Equals(304))
                    {
                        if (iKeyEvent == KEY_DOWN)  
                            m_SendMouseKey(hMouse, 0, 0x0040);
                        else if (iKeyEvent == KEY_UP)
                            m_SendMouseKey(hMouse, 0, 0x0080);
                    }
                    else if (iVirtualKeyCode.Equals(305))
                    {
                        if (iKeyEvent == KEY_DOWN)
                            m_SendMouseKey(hMouse, 0, 0x0100);
                        else if (iKeyEvent == KEY_UP)
                            m_SendMouseKey(hMouse, 0, 0x0200);
                    }
                    else if (iVirtualKeyCode.Equals(303))
                    {
                        if (iKeyEvent == KEY_DOWN)
                            m_SendMouseKey(hMouse, 0, 0x0010);
                        else if (iKeyEvent == KEY_UP)
                            m_SendMouseKey(hMouse, 0, 0x0020);
                    }
                    m_CloseFilterHandle(hMouse);
                }
                else
                {
                    OutputDebugString("[MacroAgent][SendKey] hMouse == null");
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[MacroAgent][SendKey] Exception: " + ex.Message.ToString());
            }
        }
    }
}
