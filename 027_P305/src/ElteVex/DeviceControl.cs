using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace ElteVex
{
    public class DeviceControl
    {
		
		#region WinDll
		private delegate void CloseFilterHandleDelegate(IntPtr hDevice);

		private delegate IntPtr GetFilterHandleDelegate([MarshalAs(UnmanagedType.LPWStr)] String strDevicePath);

		private delegate void GetSymbolicLinkDelegate(Int32 iType, Int32 iVid, Int32 iPid, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder strDevicePath);

		private delegate Boolean SendKeyboardKeyDelegate(IntPtr hDevice, UInt16 usMakeCode, UInt16 usFlags);

		private delegate Boolean SendMouseKeyDelegate(IntPtr hDevice, UInt16 usButtonData, UInt16 usButtonFlags);

		[DllImport("kernel32.dll")]
		public static extern void OutputDebugString(string message);

		[DllImport("kernel32.dll")]
		public static extern IntPtr LoadLibrary(string dllToLoad);

		[DllImport("kernel32.dll")]
		public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

		[DllImport("kernel32.dll")]
		public static extern bool FreeLibrary(IntPtr hModule);

		private GetFilterHandleDelegate m_GetFilterHandle = null;
		private GetSymbolicLinkDelegate m_GetSymbolicLink;
		private SendKeyboardKeyDelegate m_SendKeyboardKey = null;
		private SendMouseKeyDelegate m_SendMouseKey = null;
		private CloseFilterHandleDelegate m_CloseFilterHandle = null;
		private IntPtr m_hMacroControlDll = IntPtr.Zero;

		#endregion
		
		private int KEY_DOWN = (int)MacroKeyStatus.PRESS;
		private int KEY_UP = (int)MacroKeyStatus.RELEASE;
		public String MODULE_DIR = Define.MODULE_DIR;
		private Thread m_tdMacro = null;
		private int m_iMacroType = 0;
		private string[] m_strMacroData = null;
		public Define.DevicePath devicePath = new Define.DevicePath();

		#region public function
		
		static DeviceControl m_instance;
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
		
		#endregion
		
		public void LoadDll()
		{
			if (m_hMacroControlDll != IntPtr.Zero)
			{
				FreeLibrary(m_hMacroControlDll);
				m_hMacroControlDll = IntPtr.Zero;
			}

			m_hMacroControlDll = LoadLibrary(MODULE_DIR + "\\Macro\\MacroControl.dll");
			IntPtr GetFilterHandle_ptr = GetProcAddress(m_hMacroControlDll, "GetFilterHandle");
			m_GetFilterHandle = (GetFilterHandleDelegate)Marshal.GetDelegateForFunctionPointer(GetFilterHandle_ptr, typeof(GetFilterHandleDelegate));

			// set keyboard
			IntPtr SendKeyboardKey_ptr = GetProcAddress(m_hMacroControlDll, "SendKeyboardKey");
			m_SendKeyboardKey = (SendKeyboardKeyDelegate)Marshal.GetDelegateForFunctionPointer(SendKeyboardKey_ptr, typeof(SendKeyboardKeyDelegate));

			// set mouse
			IntPtr SendMouseKey_ptr = GetProcAddress(m_hMacroControlDll, "SendMouseKey");
			m_SendMouseKey = (SendMouseKeyDelegate)Marshal.GetDelegateForFunctionPointer(SendMouseKey_ptr, typeof(SendMouseKeyDelegate));

			IntPtr CloseFilterHanlde_ptr = GetProcAddress(m_hMacroControlDll, "CloseFilterHandle");
			m_CloseFilterHandle = (CloseFilterHandleDelegate)Marshal.GetDelegateForFunctionPointer(CloseFilterHanlde_ptr, typeof(CloseFilterHandleDelegate));

			IntPtr GetSymbolicLink_ptr = GetProcAddress(m_hMacroControlDll, "GetSymbolicLink");
			m_GetSymbolicLink = (GetSymbolicLinkDelegate)Marshal.GetDelegateForFunctionPointer(GetSymbolicLink_ptr, typeof(GetSymbolicLinkDelegate));

		}

		// for query device path
		public void GetSymbolicLink(Int32 iDeviceType, Int32 iVid, Int32 iPid, out String strDevicePath)
		{
			StringBuilder strReturn = new StringBuilder(512);
			m_GetSymbolicLink(iDeviceType, iVid, iPid, strReturn);
			strDevicePath = strReturn.ToString();
		}

		private UInt32 CTL_CODE(UInt32 DeviceType, UInt32 Function, UInt32 Method, UInt32 Access)
		{
			return (DeviceType << 16) | (Access << 14) | (Function << 2) | Method;
		}

		public int ConvertVirtualKeyCode(int iCol, int iRow)
		{
			InputLanguage inputLanguage = InputLanguage.CurrentInputLanguage;
			int language = inputLanguage.Culture.KeyboardLayoutId;
			int iReturn = 0;
			switch (language)
			{
				case 1053:
					iReturn = KeyTable.VIRTUAL_KEY_CODE_NO[iCol, iRow];
					break;
				case KeyTable.KEYBOARD_LAYOUT_HU:
					iReturn = KeyTable.VIRTUAL_KEY_CODE_HU[iCol, iRow];
					break;
				case KeyTable.KEYBOARD_LAYOUT_ES:
					iReturn = KeyTable.VIRTUAL_KEY_CODE_ES[iCol, iRow];
					break;
				case KeyTable.KEYBOARD_LAYOUT_IT:
					iReturn = KeyTable.VIRTUAL_KEY_CODE_IT[iCol, iRow];
					break;
				case KeyTable.KEYBOARD_LAYOUT_PT:
					iReturn = KeyTable.VIRTUAL_KEY_CODE_PT[iCol, iRow];
					break;
				case KeyTable.KEYBOARD_LAYOUT_TR:
					iReturn = KeyTable.VIRTUAL_KEY_CODE_TR[iCol, iRow];
					break;
				case KeyTable.KEYBOARD_LAYOUT_DE:
					iReturn = KeyTable.VIRTUAL_KEY_CODE_DE[iCol, iRow];
					break;
				case KeyTable.KEYBOARD_LAYOUT_FR:
					iReturn = KeyTable.VIRTUAL_KEY_CODE_FR[iCol, iRow];
					break;
				case KeyTable.KEYBOARD_LAYOUT_UK:
					iReturn = KeyTable.VIRTUAL_KEY_CODE_UK[iCol, iRow];
					break;
				default:
					iReturn = KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
					break;
			}
			return iReturn;
		}

		private int GetKeyEvent(String strMacroData)
		{
			if (strMacroData.IndexOf("Press", 0) > -1)
				return (int)MacroKeyStatus.PRESS;
			else if (strMacroData.IndexOf("Release", 0) > -1)
				return (int)MacroKeyStatus.RELEASE;
			return (int)MacroKeyStatus.NOT_SUPPORT;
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

		public void SendMacroKey(String strMacroFilePath, int iKeyIndex)
		{
			OutputDebugString("[MacroAgent][SendMacroKey] MacroFilePath: " + strMacroFilePath);
			if (!File.Exists(strMacroFilePath))
				return;

			m_strMacroData = File.ReadAllText(strMacroFilePath).Replace('\r', ' ').Trim().Split('\n');
			m_iMacroType = Convert.ToInt32(m_strMacroData[m_strMacroData.Length - 1].Trim());

			if (m_tdMacro != null)
			{
				if (m_iMacroType == (int)Define.MacroType.RECYCLE)
				{
					if (m_tdMacro.IsAlive)
					{
						try
						{
							m_tdMacro.Abort();
							m_tdMacro.Join();
						}
						catch (ThreadAbortException e)
						{
							// thread already abort.
						}

						return;
					}
				}
			}
			m_tdMacro = new Thread(new ParameterizedThreadStart(MacroThread));
			m_tdMacro.Start(iKeyIndex);
		}

		private void MacroThread(Object obj)
		{
			try
			{
				int iRunCount = 0;
				while (true)
				{
					if (m_iMacroType > 0)
					{
						if (m_iMacroType == iRunCount)
							break;
					}

					for (int i = 0; i < (m_strMacroData.Length - 1); i++)
					{
						m_strMacroData[i] = m_strMacroData[i].Trim();
						SendKey(devicePath.strKeyboard, devicePath.strMouse, m_strMacroData[i]);

						if (m_strMacroData[i].IndexOf("Delay", 0) > -1)
						{
							int pos = m_strMacroData[i].IndexOf(',', 0);
							int iDelay = Convert.ToInt32(m_strMacroData[i].Substring(pos + 1, (m_strMacroData[i].Length - pos - 1)));
							Thread.Sleep(iDelay);
						}
					}
					iRunCount++;
					Thread.Sleep(10);
				}
			}
			catch(Exception e)
			{
				OutputDebugString("[MacroAgent][MacroThread] Exception: " + (e.Message).ToString());
			}
		}

		public void SendKey(String strKeyboardDevicePath, String strMouseDevicePath, String strKeyData)
		{
			try
			{
				OutputDebugString("[MacroAgent][SendKey] KeyboardDevicePath: " + strKeyboardDevicePath);

				int iKeyEvent = GetKeyEvent(strKeyData);
				int pos = strKeyData.LastIndexOf(',');
				String str = strKeyData.Substring(pos + 1, strKeyData.Length - pos - 1);
				int iVirtualKeyCode = Convert.ToInt32(str);
				IntPtr hKeyboard = m_GetFilterHandle(strKeyboardDevicePath);
				if (hKeyboard != IntPtr.Zero)
				{
					for (int i = 0; i < 16; i++)
					{
						for (int j = 0; j < 8; j++)
						{
							if (ConvertVirtualKeyCode(i, j) == iVirtualKeyCode)
							{
								if (IsSpecialKey(iVirtualKeyCode))
								{
									if (iKeyEvent == KEY_DOWN)
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.SCAN_CODE[i, j], (UInt16)KeyboardKeyFlag.KEY_MAKE_E0);
									if (iKeyEvent == KEY_UP)
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.SCAN_CODE[i, j], (UInt16)KeyboardKeyFlag.KEY_BREAK_E0);
								}
								else if (iVirtualKeyCode == KeyTable.PRINT_SCREEN_KEY)
								{
									if (iKeyEvent == KEY_DOWN)
									{
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.PRINT_SCREEN_SCAN[0], (UInt16)KeyboardKeyFlag.KEY_MAKE_E0);
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.PRINT_SCREEN_SCAN[1], (UInt16)KeyboardKeyFlag.KEY_MAKE_E0);
									}
									if (iKeyEvent == KEY_UP)
									{
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.PRINT_SCREEN_SCAN[1], (UInt16)KeyboardKeyFlag.KEY_BREAK_E0);
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.PRINT_SCREEN_SCAN[0], (UInt16)KeyboardKeyFlag.KEY_BREAK_E0);
									}
								}
								else if (iVirtualKeyCode == KeyTable.PAUSE_KEY)
								{
									if (iKeyEvent == KEY_DOWN)
									{
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.PAUSE_SCAN[0], (UInt16)KeyboardKeyFlag.KEY_MAKE_E1);
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.PAUSE_SCAN[1], (UInt16)KeyboardKeyFlag.KEY_MAKE);
									}
									if (iKeyEvent == KEY_UP)
									{
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.PAUSE_SCAN[0], (UInt16)KeyboardKeyFlag.KEY_BREAK_E1);
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.PAUSE_SCAN[1], (UInt16)KeyboardKeyFlag.KEY_BREAK);
									}
								}
								else
								{
									if (iKeyEvent == KEY_DOWN)
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.SCAN_CODE[i, j], (UInt16)KeyboardKeyFlag.KEY_MAKE);
									if (iKeyEvent == KEY_UP)
										m_SendKeyboardKey(hKeyboard, (UInt16)KeyTable.SCAN_CODE[i, j], (UInt16)KeyboardKeyFlag.KEY_BREAK);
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
					if (iVirtualKeyCode.Equals(VK_CODE.MBOX_VK_L_BUTTON)) //Left button
					{
						if (iKeyEvent == KEY_DOWN)
							m_SendMouseKey(hMouse, 0, (UInt16)MouseButtonFlags.MOUSE_BUTTON_1_DOWN);
						else if (iKeyEvent == KEY_UP)
							m_SendMouseKey(hMouse, 0, (UInt16)MouseButtonFlags.MOUSE_BUTTON_1_UP);
					}
					else if (iVirtualKeyCode.Equals(VK_CODE.MBOX_VK_R_BUTTON)) //Right button
					{
						if (iKeyEvent == KEY_DOWN)
							m_SendMouseKey(hMouse, 0, (UInt16)MouseButtonFlags.MOUSE_BUTTON_2_DOWN);
						else if (iKeyEvent == KEY_UP)
							m_SendMouseKey(hMouse, 0, (UInt16)MouseButtonFlags.MOUSE_BUTTON_2_UP);
					}
					else if (iVirtualKeyCode.Equals(VK_CODE.MBOX_VK_MOUSE_WHEEL_UP)) //Mouse Wheel Up
					{
						m_SendMouseKey(hMouse, 120, (UInt16)MouseButtonFlags.MOUSE_WHEEL);
					}
					else if (iVirtualKeyCode.Equals(VK_CODE.MBOX_VK_MOUSE_WHEEL_DOWN)) //Mouse Wheel Down
					{
						m_SendMouseKey(hMouse, 65416, (UInt16)MouseButtonFlags.MOUSE_WHEEL);
					}
					else if (iVirtualKeyCode.Equals(VK_CODE.MBOX_VK_FORWARD_SIDE))
					{
						if (iKeyEvent == KEY_DOWN)
							m_SendMouseKey(hMouse, 0, (UInt16)MouseButtonFlags.MOUSE_BUTTON_4_DOWN);
						else if (iKeyEvent == KEY_UP)
							m_SendMouseKey(hMouse, 0, (UInt16)MouseButtonFlags.MOUSE_BUTTON_4_UP);
					}
					else if (iVirtualKeyCode.Equals(VK_CODE.MBOX_VK_BACK_SIDE))
					{
						if (iKeyEvent == KEY_DOWN)
							m_SendMouseKey(hMouse, 0, (UInt16)MouseButtonFlags.MOUSE_BUTTON_5_DOWN);
						else if (iKeyEvent == KEY_UP)
							m_SendMouseKey(hMouse, 0, (UInt16)MouseButtonFlags.MOUSE_BUTTON_5_UP);
					}
					else if (iVirtualKeyCode.Equals(VK_CODE.MBOX_VK_M_BUTTON)) //Middle button
					{
						if (iKeyEvent == KEY_DOWN)
							m_SendMouseKey(hMouse, 0, (UInt16)MouseButtonFlags.MOUSE_BUTTON_3_DOWN);
						else if (iKeyEvent == KEY_UP)
							m_SendMouseKey(hMouse, 0, (UInt16)MouseButtonFlags.MOUSE_BUTTON_3_UP);
					}
					m_CloseFilterHandle(hMouse);
					return;
				}

				OutputDebugString("[MacroAgent][SendKey] hMouse == null");
			}
			catch(Exception e)
			{
				OutputDebugString("[MacroAgent][SendKey] Exception: " + (e.Message).ToString());
			}
		}
    }
}
