using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;

namespace ElteVex
{
    public class DeviceControl
    {
        private IntPtr m_hMacroControlDll = IntPtr.Zero;

        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(String message);

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool FreeLibrary(IntPtr hModule);

        // MacroControl.dll function pointers.
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate IntPtr GetFilterHandleDelegate([MarshalAs(UnmanagedType.LPWStr)] string strDevicePath);
        private GetFilterHandleDelegate m_GetFilterHandle;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool SendKeyboardKeyDelegate(IntPtr hDevice, ushort usMakeCode, ushort usFlags);
        private SendKeyboardKeyDelegate m_SendKeyboardKey;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool SendMouseKeyDelegate(IntPtr hDevice, ushort usButtonData, ushort usButtonFlags);
        private SendMouseKeyDelegate m_SendMouseKey;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void CloseFilterHandleDelegate(IntPtr hDevice);
        private CloseFilterHandleDelegate m_CloseFilterHandle;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void GetSymbolicLinkDelegate(int iType, 
                                                        int iVid, 
                                                        int iPid, 
                                                        [MarshalAs(UnmanagedType.LPWStr)] StringBuilder strDevicePath);
        private GetSymbolicLinkDelegate m_GetSymbolicLink;

        private int KEY_DOWN = 1;
        private int KEY_UP = 0;

        private Thread m_tdMacro;
        private int m_iMacroType;
        private string[] m_strMacroData;

        private static DeviceControl m_instance;

        public string MODULE_DIR = ElteVex.Define.MODULE_DIR;
        public Define.DevicePath devicePath = new Define.DevicePath();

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

        public void LoadDll()
        {
            if (m_hMacroControlDll != IntPtr.Zero)
            {
                FreeLibrary(m_hMacroControlDll);
                m_hMacroControlDll = IntPtr.Zero;
            }

            m_hMacroControlDll = LoadLibrary(MODULE_DIR + @"\Macro\MacroControl.dll");

            // Obtain the dll function address.
            IntPtr pAddressOfGetFilterHandle = GetProcAddress(m_hMacroControlDll, "GetFilterHandle");
            m_GetFilterHandle = (GetFilterHandleDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfGetFilterHandle, typeof(GetFilterHandleDelegate));

            IntPtr pAddressOfSendKeyboardKey = GetProcAddress(m_hMacroControlDll, "SendKeyboardKey");
            m_SendKeyboardKey = (SendKeyboardKeyDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfSendKeyboardKey, typeof(SendKeyboardKeyDelegate));

            IntPtr pAddressOfSendMouseKey = GetProcAddress(m_hMacroControlDll, "SendMouseKey");
            m_SendMouseKey = (SendMouseKeyDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfSendMouseKey, typeof(SendMouseKeyDelegate));

            IntPtr pAddressOfCloseFilterHandle = GetProcAddress(m_hMacroControlDll, "CloseFilterHandle");
            m_CloseFilterHandle = (CloseFilterHandleDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfCloseFilterHandle, typeof(CloseFilterHandleDelegate));

            IntPtr pAddressOfGetSymbolicLink = GetProcAddress(m_hMacroControlDll, "GetSymbolicLink");
            m_GetSymbolicLink = (GetSymbolicLinkDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfGetSymbolicLink, typeof(GetSymbolicLinkDelegate));
        }

        public void GetSymbolicLink(int iDeviceType, int iVid, int iPid, out string strDevicePath)
        {
            StringBuilder buf = new StringBuilder(512);
            m_GetSymbolicLink(iDeviceType, iVid, iPid, buf);
            strDevicePath = buf.ToString();
        }

        private uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return ((DeviceType << 16) | (Access << 14) | (Function << 2) | Method);
        }

        public int ConvertVirtualKeyCode(int iCol, int iRow)
        {
            switch (InputLanguage.CurrentInputLanguage.Culture.KeyboardLayoutId)
            {
                case 1053: return KeyTable.VIRTUAL_KEY_CODE_NO[iCol, iRow];
                case 1038: return KeyTable.VIRTUAL_KEY_CODE_HU[iCol, iRow];
                case 3082: return KeyTable.VIRTUAL_KEY_CODE_ES[iCol, iRow];
                case 1040: return KeyTable.VIRTUAL_KEY_CODE_IT[iCol, iRow];
                case 2070: return KeyTable.VIRTUAL_KEY_CODE_PT[iCol, iRow];
                case 1055: return KeyTable.VIRTUAL_KEY_CODE_TR[iCol, iRow];
                case 1031: return KeyTable.VIRTUAL_KEY_CODE_DE[iCol, iRow];
                case 1036: return KeyTable.VIRTUAL_KEY_CODE_FR[iCol, iRow];
                case 2057: return KeyTable.VIRTUAL_KEY_CODE_UK[iCol, iRow];
                default: return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
            }
        }

        private int GetKeyEvent(string strMacroData)
        {
            if (strMacroData.IndexOf("Press", 0) > -1)
            {
                return KEY_DOWN;
            }
            else if (strMacroData.IndexOf("Release", 0) > -1)
            {
                return KEY_UP;
            }

            return 2;
        }

        private bool IsSpecialKey(int iVirtualKeyCode)
        {
            for (int iIndex = 0; iIndex < KeyTable.SPECIAL_KEY_1.Length; iIndex++)
            {
                if (KeyTable.SPECIAL_KEY_1[iIndex] == iVirtualKeyCode)
                {
                    return true;
                }
            }

            return false;
        }

        public void SendMacroKey(string strMacroFilePath, int iKeyIndex)
        {
            DeviceControl.OutputDebugString("[MacroAgent][SendMacroKey] MacroFilePath: " + strMacroFilePath);

            if (!System.IO.File.Exists(strMacroFilePath))
                return;

            m_strMacroData = System.IO.File.ReadAllText(strMacroFilePath).Replace('\r', ' ').Trim().Split('\n');
            m_iMacroType = Convert.ToInt32(m_strMacroData[m_strMacroData.Length - 1].Trim());

            int iDelayCount = 0;
            for (int iRow = 0; iRow < m_strMacroData.Length; iRow++)
            {
                if (m_strMacroData[iRow].IndexOf("Delay", 0) > -1)
                {
                    iDelayCount++;
                }
            }

            if (m_tdMacro != null &&
                m_iMacroType == 0 &&
                m_tdMacro.IsAlive)
            {
                try
                {
                    m_tdMacro.Abort();
                    m_tdMacro.Join();
                }
                catch (ThreadAbortException) { }
            }
            else
            {
                m_tdMacro = new Thread(new ParameterizedThreadStart(this.MacroThread));
                m_tdMacro.Start(iKeyIndex);
            }
        }


        private void MacroThread(Object obj)
        {
            try
            {
                int iKeyIndex = (int)obj;
                int iCountTime = 0;

                while (true)
                {
                    if (m_iMacroType > 0 && m_iMacroType == iCountTime)
                    {
                        return;
                    }

                    string strMacroName = string.Empty;

                    int iDelayCount = 0;
                    for (int iRow = 0; iRow < m_strMacroData.Length - 1; iRow++)
                    {
                        m_strMacroData[iRow] = m_strMacroData[iRow].Trim();
                        SendKey(devicePath.strKeyboard, devicePath.strMouse, m_strMacroData[iRow]);

                        if (m_strMacroData[iRow].IndexOf("Delay", 0) > -1)
                        {
                            int iCountIndex = m_strMacroData[iRow].IndexOf(',', 0);
                            Thread.Sleep(Convert.ToInt32(m_strMacroData[iRow].Substring(iCountIndex + 1, m_strMacroData[iRow].Length - iCountIndex - 1)));
                        }
                        else
                        {
                            iDelayCount++;
                        }
                    }

                    iCountTime++;

                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                DeviceControl.OutputDebugString("[MacroAgent][MacroThread] Exception: " + ex.Message.ToString());
            }
        }

        public void SendKey(string strKeyboardDevicePath, string strMouseDevicePath, string strKeyData)
        {
            try
            {
                DeviceControl.OutputDebugString("[MacroAgent][SendKey] KeyboardDevicePath: " + strKeyboardDevicePath);

                int iKeyEvent = GetKeyEvent(strKeyData);
                int iCountIndex = strKeyData.LastIndexOf(',');
                int iVirtualKeyCode = Convert.ToInt32(strKeyData.Substring(iCountIndex + 1, strKeyData.Length - iCountIndex - 1));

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
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[iCol, iRow], 2);
                                    }
                                    if (iKeyEvent == KEY_UP)
                                    {
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[iCol, iRow], 3);
                                    }
                                }
                                else if (iVirtualKeyCode == 44)
                                {
                                    if (iKeyEvent == KEY_DOWN)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 42, 2);
                                        m_SendKeyboardKey(hKeyboard, 55, 2);
                                    }
                                    if (iKeyEvent == KEY_UP)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 55, 3);
                                        m_SendKeyboardKey(hKeyboard, 42, 3);
                                    }
                                }
                                else if (iVirtualKeyCode == 19) // PAUSE/BREAK
                                {
                                    if (iKeyEvent == KEY_DOWN)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 29, 4);
                                        m_SendKeyboardKey(hKeyboard, 69, 0);
                                    }
                                    if (iKeyEvent == KEY_UP)
                                    {
                                        m_SendKeyboardKey(hKeyboard, 29, 5);
                                        m_SendKeyboardKey(hKeyboard, 69, 1);
                                    }
                                }
                                else
                                {
                                    if (iKeyEvent == KEY_DOWN)
                                    {
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[iCol, iRow], 0);
                                    }
                                    if (iKeyEvent == KEY_UP)
                                    {
                                        m_SendKeyboardKey(hKeyboard, (ushort)KeyTable.SCAN_CODE[iCol, iRow], 1);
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
                    DeviceControl.OutputDebugString("[MacroAgent][SendKey] hKeyboard == null");
                }

                IntPtr hMouse = m_GetFilterHandle(strMouseDevicePath);
                if (hMouse != IntPtr.Zero)
                {
                    // VIRTUAL_KEY_CODE
                    if ( (iVirtualKeyCode).Equals(301) ) // MOUSE_LEFT
                    {
                        if (iKeyEvent == KEY_DOWN)
                        {
                            m_SendMouseKey(hMouse, 0, 1);
                        }
                        else if (iKeyEvent == KEY_UP)
                        {
                            m_SendMouseKey(hMouse, 0, 2);
                        }
                    }
                    else if ((iVirtualKeyCode).Equals(302)) // MOUSE_RIGHT
                    {
                        if (iKeyEvent == KEY_DOWN)
                        {
                            m_SendMouseKey(hMouse, 0, 4);
                        }
                        else if (iKeyEvent == KEY_UP)
                        {
                            m_SendMouseKey(hMouse, 0, 8);
                        }
                    }
                    // 
                    // 首先 mouseInfo.usButtonData 加入一个 WHEEL_DELTA (120, 0x78 ) 的倍数。
                    // 正数代表向前卷动， 负数代表向后卷动
                    //
                    else if ((iVirtualKeyCode).Equals(307)) // MOUSE_WHEEL_UP
                    {
                        m_SendMouseKey(hMouse, 120, 0x0400);
                    }
                    else if ((iVirtualKeyCode).Equals(306)) // MOUSE_WHEEL_DOWN
                    {
                        m_SendMouseKey(hMouse, unchecked((ushort)-120), 0x0400);
                    }
                    else if ((iVirtualKeyCode).Equals(304)) // MOUSE_MIDDLE
                    {
                        if (iKeyEvent == KEY_DOWN)
                        {
                            m_SendMouseKey(hMouse, 0, 0x0040);
                        }
                        else if (iKeyEvent == KEY_UP)
                        {
                            m_SendMouseKey(hMouse, 0, 0x0080);
                        }
                    }
                    else if ((iVirtualKeyCode).Equals(305)) // MOUSE_X1
                    {
                        if (iKeyEvent == KEY_DOWN)
                        {
                            m_SendMouseKey(hMouse, 0, 0x0100);
                        }
                        else if (iKeyEvent == KEY_UP)
                        {
                            m_SendMouseKey(hMouse, 0, 0x0200);
                        }
                    }
                    else if ((iVirtualKeyCode).Equals(303)) // MOUSE_X2
                    {
                        if (iKeyEvent == KEY_DOWN)
                        {
                            m_SendMouseKey(hMouse, 0, 0x0010);
                        }
                        else if (iKeyEvent == KEY_UP)
                        {
                            m_SendMouseKey(hMouse, 0, 0x0020);
                        }
                    }


                    m_CloseFilterHandle(hMouse);

                    return;
                }
                else
                {
                    DeviceControl.OutputDebugString("[MacroAgent][SendKey] hMouse == null");
                }
            }
            catch (Exception ex)
            {
                DeviceControl.OutputDebugString("[MacroAgent][SendKey] Exception: " + ex.Message.ToString());
            }
        }
    }
}
