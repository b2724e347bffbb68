using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Management;
using System.Security.Principal;
using System.Windows;

namespace ElteVex
{
    public class DeviceControl
    {
        #region --- DLL Declaration ---
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hModule);

        private delegate IntPtr GetFilterHandleDelegate([MarshalAs(UnmanagedType.LPWStr)]string strDevicePath);
        private delegate void GetSymbolicLinkDelegate(int iType, int iVid, int iPid, [MarshalAs(UnmanagedType.LPWStr)]StringBuilder strDevicePath);
        private delegate bool SendKeyboardKeyDelegate(IntPtr hDevice, ushort usMakeCode, ushort usFlags);
        private delegate bool SendMouseKeyDelegate(IntPtr hDevice, ushort usButtonData, ushort usButtonFlags);
        private delegate void CloseFilterHandleDelegate(IntPtr hDevice);

        GetFilterHandleDelegate m_GetFilterHandle;
        SendKeyboardKeyDelegate m_SendKeyboardKey;
        SendMouseKeyDelegate m_SendMouseKey;
        CloseFilterHandleDelegate m_CloseFilterHandle;
        GetSymbolicLinkDelegate m_GetSymbolicLink;

        #endregion

        private int KEY_UP = 0;
        private int KEY_DOWN = 1;

        Thread m_tdMacro = null;
        int m_iMacroType = 0;
        string[] m_strMacroData = null;

        public string MODULE_DIR = Define.MODULE_DIR;

        public Define.DevicePath devicePath = new Define.DevicePath();

        static DeviceControl m_instance = null;

        public DeviceControl()
        {
            m_instance = this;
        }

        public static DeviceControl getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new DeviceControl();
            }

            return m_instance;
        }

        IntPtr m_hMacroControlDll = IntPtr.Zero;

        public void LoadDll()
        {
            if (m_hMacroControlDll != IntPtr.Zero)
            {
                FreeLibrary(m_hMacroControlDll);
                m_hMacroControlDll = IntPtr.Zero;
            }

            m_hMacroControlDll = LoadLibrary(MODULE_DIR + "\\Macro\\MacroControl.dll");

            IntPtr GetFilterHandleFunc = GetProcAddress(m_hMacroControlDll, "GetFilterHandle");
            m_GetFilterHandle = (GetFilterHandleDelegate)Marshal.GetDelegateForFunctionPointer(GetFilterHandleFunc, typeof(GetFilterHandleDelegate));

            IntPtr SendKeyboardKeyFunc = GetProcAddress(m_hMacroControlDll, "SendKeyboardKey");
            m_SendKeyboardKey = (SendKeyboardKeyDelegate)Marshal.GetDelegateForFunctionPointer(SendKeyboardKeyFunc, typeof(SendKeyboardKeyDelegate));

            IntPtr SendMouseKeyFunc = GetProcAddress(m_hMacroControlDll, "SendMouseKey");
            m_SendMouseKey = (SendMouseKeyDelegate)Marshal.GetDelegateForFunctionPointer(SendMouseKeyFunc, typeof(SendMouseKeyDelegate));

            IntPtr CloseFilterHandleFunc = GetProcAddress(m_hMacroControlDll, "CloseFilterHandle");
            m_CloseFilterHandle = (CloseFilterHandleDelegate)Marshal.GetDelegateForFunctionPointer(CloseFilterHandleFunc, typeof(CloseFilterHandleDelegate));

            IntPtr GetSymbolicLinkFunc = GetProcAddress(m_hMacroControlDll, "GetSymbolicLink");
            m_GetSymbolicLink = (GetSymbolicLinkDelegate)Marshal.GetDelegateForFunctionPointer(GetSymbolicLinkFunc, typeof(GetSymbolicLinkDelegate));
        }

        public void GetSymbolicLink(int iDeviceType, int iVid, int iPid, out string strDevicePath)
        {
            StringBuilder path = new StringBuilder(512);
            m_GetSymbolicLink(iDeviceType, iVid, iPid, path);
            strDevicePath = path.ToString();
        }

        private uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return ((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | (Method);
        }

        public int ConvertVirtualKeyCode(int iCol, int iRow)
        {
            InputLanguage culture = InputLanguage.CurrentInputLanguage;
            int iLocalID = culture.Culture.KeyboardLayoutId;

            switch (iLocalID)
            {
                case 1031:                      // German
                    return KeyTable.VIRTUAL_KEY_CODE_DE[iCol, iRow];
                case 1028:                      //Chinese (Taiwan)
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                case 1036:                      //French
                    return KeyTable.VIRTUAL_KEY_CODE_FR[iCol, iRow];
                case 1038:                      //Hungarian
                    return KeyTable.VIRTUAL_KEY_CODE_HU[iCol, iRow];
                case 1040:                      //Italian
                    return KeyTable.VIRTUAL_KEY_CODE_IT[iCol, iRow];
                case 2057:                      // United Kingdom (0809)
                    return KeyTable.VIRTUAL_KEY_CODE_UK[iCol, iRow];            
                case 1033:                      //English (US)
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                case 3082:                      //Español (modern)
                    return KeyTable.VIRTUAL_KEY_CODE_ES[iCol, iRow];
                case 2070:                      //português 
                    return KeyTable.VIRTUAL_KEY_CODE_PT[iCol, iRow];
                case 1039:                      //Islands
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                case 1055:
                    return KeyTable.VIRTUAL_KEY_CODE_TR[iCol, iRow];
                case 1054:                      //Thai
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                case 1053:                      // Swedish/Finish
                    return KeyTable.VIRTUAL_KEY_CODE_NO[iCol, iRow];
                default:
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
            }
        }

        private int GetKeyEvent(string strMacroData)
        {
            if (strMacroData.IndexOf("Press", 0) > -1)
                return KEY_DOWN;
            if (strMacroData.IndexOf("Release", 0) > -1)
                return KEY_UP;
            return 2;
        }

        private bool IsSpecialKey(int iVirtualKeyCode)
        {
            for (int index = 0; index < KeyTable.SPECIAL_KEY_1.Length; index++)
            {
                if (KeyTable.SPECIAL_KEY_1[index] == iVirtualKeyCode)
                {
                    return true;
                }
            }
            return false;
        }

        public void SendMacroKey(string strMacroFilePath, int iKeyIndex)
        {
            OutputDebugString("[MacroAgent][SendMacroKey] MacroFilePath: " + strMacroFilePath);

            if (File.Exists(strMacroFilePath) == false)
            {
                return;
            }

            string strFileBuf = File.ReadAllText(strMacroFilePath);

            m_strMacroData = strFileBuf.Replace('\r', ' ').Trim().Split('\n');
            m_iMacroType = Convert.ToInt32(m_strMacroData[m_strMacroData.Length - 1].Trim());

            int iLastIndex = 0;

            for (int i = 0; i < m_strMacroData.Length; i++)
            {
                if (m_strMacroData[i].IndexOf("Delay", 0) > -1)
                {
                    iLastIndex++;
                }
            }

            if ((m_tdMacro != null) && (m_iMacroType == 0) && (m_tdMacro.IsAlive == true))
            {
                try
                {
                    m_tdMacro.Abort();
                    m_tdMacro.Join();
                }
                catch (ThreadAbortException)
                {

                }
            }
            else
            {
                m_tdMacro = new Thread(MacroThread);
                m_tdMacro.Start(iKeyIndex);
            }
        }

        private void MacroThread(object obj)
        {
                try
                {
                    int iKeyIndex = (int)obj;

                    int iMacroCycle = 0;
                    while (true)
                    {
                        if (m_iMacroType > 0 && m_iMacroType == iMacroCycle)
                        {
                            break;
                        }
                        
                        int iDelayCnt = 0;
                        for (int i = 0; i < m_strMacroData.Length - 1; i++)
                        {
                            m_strMacroData[i] = m_strMacroData[i].Trim();
                            SendKey(devicePath.strKeyboard, devicePath.strMouse, m_strMacroData[i]);
                            if (m_strMacroData[i].IndexOf("Delay", 0) > -1)
                            {
                                int iDelayStartIndex = m_strMacroData[i].IndexOf(',', 0);
                                int iDelay = Convert.ToInt32(m_strMacroData[i].Substring(iDelayStartIndex + 1, m_strMacroData[i].Length - iDelayStartIndex - 1));
                                System.Threading.Thread.Sleep(iDelay);
                            }
                            else
                            {
                                iDelayCnt++;
                            }
                        }

                        iMacroCycle++;
                        System.Threading.Thread.Sleep(10);

                    }
                }
                catch (Exception ex)
                {
                    OutputDebugString("[MacroAgent][MacroThread] Exception: " + ex.Message.ToString());
                }
        }

        /// <summary>
        /// Send Key Data
        /// </summary>
        public void SendKey(string strKeyboardDevicePath, string strMouseDevicePath, string strKeyData)
        {
            try
            {
                OutputDebugString("[MacroAgent][SendKey] KeyboardDevicePath: " + strKeyboardDevicePath);

                int iKeyEvent = GetKeyEvent(strKeyData);
                int iLastDot = strKeyData.LastIndexOf(',');
                string strLastString = strKeyData.Substring(iLastDot + 1, strKeyData.Length - iLastDot - 1);
                
                int iVirtualKeyCode = Convert.ToInt32(strLastString);

                IntPtr hKeyboard = m_GetFilterHandle(strKeyboardDevicePath);
                if (hKeyboard != IntPtr.Zero)
                {
                    for (int iCol = 0; iCol < 16; iCol++)
                    {
                        for (int iRow = 0; iRow < 8; iRow++)
                        {
                            if (ConvertVirtualKeyCode(iCol, iRow) == iVirtualKeyCode)
                            {
                                if (IsSpecialKey(iVirtualKeyCode))
                                {
                                    if (iKeyEvent == KEY_DOWN)
                                    {
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[iCol, iRow], 0x0002);
                                    }
                                    if (iKeyEvent == KEY_UP)
                                    {
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[iCol, iRow], 0x0003);
                                    }
                                }
                                else if (iVirtualKeyCode == 44)                  //PrintScreen
                                {
                                    if (iKeyEvent == KEY_DOWN)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 0x2A, 0x0002);
                                        m_SendKeyboardKey(hKeyboard, 0x37, 0x0002);
                                    }
                                    if (iKeyEvent == KEY_UP)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 0x37, 0x0003);
                                        m_SendKeyboardKey(hKeyboard, 0x2A, 0x0003);
                                    }
                                }
                                else if (iVirtualKeyCode == 19)                // Pause/break
                                {
                                    if (iKeyEvent == KEY_DOWN)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 0x1D, 0x0004);
                                        m_SendKeyboardKey(hKeyboard, 0x45, 0x0000);
                                    }
                                    if (iKeyEvent == KEY_UP)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 0x1D, 0x0005);
                                        m_SendKeyboardKey(hKeyboard, 0x45, 0x0001);
                                    }
                                }
                                else
                                {
                                    if (iKeyEvent == KEY_DOWN)
                                    {
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[iCol, iRow], 0x0000);
                                    }
                                    if (iKeyEvent == KEY_UP)
                                    {
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[iCol, iRow], 0x0001);
                                    }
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
                    if (iVirtualKeyCode.Equals(301) == true)        // Left-Click
                    {
                        if (iKeyEvent == KEY_DOWN)
                        {
                            m_SendMouseKey(hMouse, 0x0000, 0x0001);
                        }
                        else if (iKeyEvent == KEY_UP)
                        {
                            m_SendMouseKey(hMouse, 0x0000, 0x0002);
                        }
                    }
                    else if (iVirtualKeyCode.Equals(302) == true)   // Right-Click
                    {
                        if (iKeyEvent == KEY_DOWN)
                        {
                            m_SendMouseKey(hMouse, 0x0000, 0x0004);
                        }
                        else if (iKeyEvent == KEY_UP)
                        {
                            m_SendMouseKey(hMouse, 0x0000, 0x0008);
                        }
                    }
                    else if (iVirtualKeyCode.Equals(307) == true)   // Scroll up
                    {
                        m_SendMouseKey(hMouse, 0x0078, 0x400);
                    }
                    else if (iVirtualKeyCode.Equals(306) == true)   // Scroll down
                    {
                        m_SendMouseKey(hMouse, 0xff88, 0x400);
                    }
                    else if (iVirtualKeyCode.Equals(304) == true)   // Middle-Click
                    {
                        if (iKeyEvent == KEY_DOWN)
                        {
                            m_SendMouseKey(hMouse, 0x0000, 0x0040);
                        }
                        else if (iKeyEvent == KEY_UP)
                        {
                            m_SendMouseKey(hMouse, 0x0000, 0x0080);
                        }
                    }
                    else if (iVirtualKeyCode.Equals(305) == true)   // Thumb-Click
                    {
                        if (iKeyEvent == KEY_DOWN)
                        {
                            m_SendMouseKey(hMouse, 0x0000, 0x0100);
                        }
                        else if (iKeyEvent == KEY_UP)
                        {
                            m_SendMouseKey(hMouse, 0x0000, 0x0200);
                        }
                    }
                    else if (iVirtualKeyCode.Equals(303) == true)   // Upper-Left-Click
                    {
                        if (iKeyEvent == KEY_DOWN)
                        {
                            m_SendMouseKey(hMouse, 0x0000, 0x0010);
                        }
                        else if (iKeyEvent == KEY_UP)
                        {
                            m_SendMouseKey(hMouse, 0x0000, 0x0020);
                        }
                    }
                    m_CloseFilterHandle(hMouse);
                    return;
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
