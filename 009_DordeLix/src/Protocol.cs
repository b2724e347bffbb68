/*
 * Talks to a USB HID keyboard through a native interrupt-transfer library that is loaded at run
 * time, and keeps two HID collections open side by side. LoadLibraryAP, or LoadLibraryAP_inter03
 * for the second collection, binds the library's exports to delegates, opens the device, creates
 * the read OVERLAPPED and starts a thread that registers a managed callback for incoming reports.
 * Most request methods build an output report that starts with a command byte and a subtype byte,
 * write it, then poll a shared flag every 10 ms for up to 3 s. The main callback routes each reply
 * by its first two bytes, decodes any data into the shared m_kbInfo or m_iKeyLog field and sets
 * the matching flag, which ends the waiting caller's loop. The second collection's callback only
 * updates the main page's profile selection or records a special-key report.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Media.Effects;
using System.Windows.Automation.Peers;
using ElteVex;
using IxdaDex;

namespace DordeLix
{
	/// <summary>
	/// One instance, reached through getInstance, owns both device handles and their reader
	/// threads. The reply flags and the m_kbInfo result field are shared across all requests, so
	/// requests on the main handle run one at a time: a reply that lands during another request
	/// overwrites m_kbInfo.
	/// </summary>
	public class Protocol
	{

		/// <summary>
		/// Sends the timeout traces below to an attached debugger or a debug-output viewer.
		/// </summary>
		[DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

		/// <summary>
		/// Returns the module handle that GetProcAddress resolves exports from and FreeLibrary
		/// later releases.
		/// </summary>
		[DllImport("kernel32.dll")]
		public extern static IntPtr LoadLibrary(string dllToLoad);

		/// <summary>
		/// Looks up an export by its exact name and returns its address, which
		/// Marshal.GetDelegateForFunctionPointer wraps as a delegate.
		/// </summary>
		[DllImport("kernel32.dll")]
		public extern static IntPtr GetProcAddress(IntPtr hModule, string procedureName);

		/// <summary>
		/// Called only after the device handle is closed and the reader thread has exited, because
		/// both of them run code inside the module.
		/// </summary>
		[DllImport("kernel32.dll")]
		public extern static bool FreeLibrary(IntPtr hModule);

		#region WriteConfig
		/// <summary>
		/// Managed mirror of the Win32 OVERLAPPED passed to and from the native library. With
		/// hEvent at offset 16 and a total size of 20 bytes, the layout fits a process with 4-byte
		/// pointers.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Size = 20)]
		public struct OVERLAPPED
		{
			[FieldOffset(0)]
			public uint Internal;
			[FieldOffset(4)]
			public uint InternalHigh;
			[FieldOffset(8)]
			public uint Offset;
			[FieldOffset(12)]
			public uint OffsetHigh;
			/// <summary>
			/// Shares offset 8 with Offset and OffsetHigh, like the union in the Win32 structure,
			/// so writing one overwrites the other.
			/// </summary>
			[FieldOffset(8)]
			public IntPtr Pointer;
			/// <summary>
			/// Event handle that the native CreateReadEvent fills in; it travels with the structure
			/// into the read registration and CloseHidHandle.
			/// </summary>
			[FieldOffset(16)]
			public IntPtr hEvent;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
		#endregion

		/// <summary>
		/// Creates the shared instance on the first call and hands back the same object afterwards.
		/// There is no lock around the null check.
		/// </summary>
		public static Protocol getInstance()
		{
			if (m_instance == null)
			{
				m_instance = new Protocol();
			}
			return m_instance;
		}
		/// <summary>
		/// Drops only the static reference; the device handles, reader threads and loaded library
		/// stay as they are, and the next getInstance builds an instance with no handles or
		/// delegates.
		/// </summary>
		public void Destroy()
		{
			m_instance = null;
		}

		private static Protocol m_instance = null;

		/// <summary>
		/// Vendor ID passed to GetHidHandle for the main collection, both in normal mode and in IAP
		/// mode.
		/// </summary>
		private const int VID = 0xB05;
		public static int PID = 0x18AF;   // the keyboard to open: a plug-in of another model sets its own

		/// <summary>
		/// Product ID used by getHidHandle_IAP when the keyboard enumerates in IAP mode instead of
		/// its normal product ID.
		/// </summary>
		private const int PID_IAP = 0x1821;
		/// <summary>
		/// Usage and usage page pick which HID collection of the device GetHidHandle opens for the
		/// command channel.
		/// </summary>
		private const int USAGE = 0x0001;
		private const int USAGEPAGE = 0xFF00;

		/// <summary>
		/// The second collection uses the same vendor and the same default product ID, and is told
		/// apart only by its usage page below.
		/// </summary>
		private const int VID_03 = 0xB05;
		public static int PID_03 = 0x18AF;

		private const int USAGE_03 = 0x0001;
		/// <summary>
		/// Usage page of the second collection, whose reports go to
		/// InterruptTransfer_Read_CBFunc_interface03.
		/// </summary>
		private const int USAGEPAGE_03 = 0xFFC0;

		/// <summary>
		/// Key grid of 16 columns by 8 rows (128 positions). It sizes the per-key colour upload in
		/// setWritableData and the random-key bitmap of 16 column bytes.
		/// </summary>
		private const int COL = 16;
		private const int ROW = 8;
		/// <summary>
		/// Every wait loop sleeps WAIT_TIME (10 ms) and gives up once 3000 ms have added up, that
		/// is after 300 sleeps.
		/// </summary>
		private const int TIME_OUT = 3 * 1000;
		private const int WAIT_TIME = 10;

		/// <summary>
		/// Values stored in MODE_TYPE: the AP loaders and getHidHandle() set 1, and
		/// getHidHandle_IAP sets 0.
		/// </summary>
		public const int AP_MODE = 1;
		public const int IAP_MODE = 0;
		public const int UNKNOWN_MODE = -1;

		private IntPtr m_hReadEvent = IntPtr.Zero;
		/// <summary>
		/// Module handle of the native library for the main collection; LoadLibraryAP frees it
		/// before loading again when a device was open.
		/// </summary>
		private IntPtr m_hDll = IntPtr.Zero;
		private IntPtr m_hDevice = IntPtr.Zero;
		private string m_strDllPath = string.Empty;

		/// <summary>
		/// Reader thread for the main collection. It is aborted and joined before the handle is
		/// replaced, so only one registration runs at a time.
		/// </summary>
		Thread m_tdInterruptInCBFunc = null;
		Thread m_tdInterruptInCBFunc_interface03 = null;

		private IntPtr m_hDevice_interface03 = IntPtr.Zero;
		private IntPtr m_hReadEvent_interface03 = IntPtr.Zero;
		private IntPtr m_hDll_interface03 = IntPtr.Zero;
		private string m_strDllPath_interface03 = string.Empty;

		/// <summary>
		/// Filled by the native CreateReadEvent after each successful open. It is passed by
		/// reference to the read registration and by value to CloseHidHandle.
		/// </summary>
		private OVERLAPPED m_olRead;
		private GetHidHandleDelegate m_GetHidHandle;
		private InterruptTransferDelegate_Write m_InterruptTransfer_Write;
		private CloseHidHandleDelegate m_CloseHidHandle;
		private SetInterruptTransferReadEventDelegate m_SetInterruptTransferReadEvent;
		/// <summary>
		/// Held in a field so the garbage collector cannot collect the delegate while native code
		/// still holds the function pointer made from it.
		/// </summary>
		private InterruptTransferDelegate_Read_CBfunc m_InterruptTransfer_Read_CBfunc;
		private CreateReadEventDelegate m_CreateReadEvent;

		private OVERLAPPED m_olRead_interface03;
		private GetHidHandleDelegate_interface03 m_GetHidHandle_interface03;
		private InterruptTransferDelegate_Write_interface03 m_InterruptTransfer_Write_interface03;
		private CloseHidHandleDelegate_interface03 m_CloseHidHandle_interface03;
		private SetInterruptTransferReadEventDelegate_interface03 m_SetInterruptTransferReadEvent_interface03;
		private InterruptTransferDelegate_Read_CBfunc_interface03 m_InterruptTransfer_Read_CBfunc_interface03;
		private CreateReadEventDelegate_interface03 m_CreateReadEvent_interface03;

		/// <summary>
		/// Result slot. Callbacks write it on the reader thread, and request methods hand it out
		/// once their flag is set. Each decoding callback replaces it with a new ProtocolInfo.
		/// </summary>
		private ProtocolInfo m_kbInfo = null;
		/// <summary>
		/// Input supplied by the caller of getWritableData. The menu-order decoder reads its
		/// constant sizes to learn how many bytes to copy.
		/// </summary>
		private ProtocolInfo m_kbInfoIn = null;
		/// <summary>
		/// Filled by getKeyLog_CBFunc with 56 entries and handed out by getKeyLog.
		/// </summary>
		private int[] m_iKeyLog = null;

		/// <summary>
		/// Each flag is cleared by its request method before the write and set by
		/// InterruptTransfer_Read_CBFunc once the matching reply has been decoded.
		/// </summary>
		private bool m_bGetInfo = false;
		private bool m_bGetConstantValue = false;
		private bool m_bGetTarget = false;
		private bool m_bSetTarget = false;
		private bool m_bSetWritableData = false;
		private bool m_bGetWritableData = false;

		//set the indicator on the keyboard
		private bool m_bSetLED = false;
		private bool m_bAddressCommand = false;
		private bool m_bSetFlashWritePoint = false;
		private bool m_bGetFlashWritePoint = false;
		private bool m_bWriteToFlash = false;
		private bool m_bExecuteMacroFlash = false;
		private bool m_bExecuteProfileFlashCmd = false;
		private bool m_bGetKeyLog = false;
		private bool m_bEnableKeyLog = false;
		private bool m_bDisableKeyLog = false;
		private bool m_bSyncSwitch = false;
		private bool m_bSetKeyEvent = false;

		/// <summary>
		/// Extra subtype the callback accepts as a GetInfo reply, in addition to the four fixed
		/// GetInfo subtypes.
		/// </summary>
		int m_iGetInfoType = 0;
		/// <summary>
		/// Filled through ref by GetHidHandle and put in front of every write. Opening the second
		/// collection writes into the same field, so the value from the most recent open is the one
		/// in use.
		/// </summary>
		private byte m_byteReportId = 0;

		int m_iGetMultiLanType = 0;

		/// <summary>
		/// Public mode marker: 1 after an AP open and 0 after an IAP open, never checked in this
		/// class itself.
		/// </summary>
		public int MODE_TYPE = 0;

		private bool m_bFnKey = false;

		/// <summary>
		/// Creates an instance with no handles; nothing works until LoadLibraryAP or
		/// LoadLibraryAP_inter03 has bound the delegates.
		/// </summary>
		public Protocol()
		{
		}

		#region Delegate3.3
		/// <summary>
		/// These signatures must match the exports of the native library exactly. The _interface03
		/// twins have identical shapes, so each collection keeps its own set of delegate instances.
		/// </summary>
		private delegate void CloseHidHandleDelegate(IntPtr hDevice, OVERLAPPED hRead);
		private delegate void CloseHidHandleDelegate_interface03(IntPtr hDevice, OVERLAPPED hRead);
		private delegate OVERLAPPED CreateReadEventDelegate();
		private delegate OVERLAPPED CreateReadEventDelegate_interface03();
		/// <summary>
		/// Returns IntPtr.Zero when no device matches the four IDs; on success it also writes the
		/// report ID through the ref parameter.
		/// </summary>
		private delegate IntPtr GetHidHandleDelegate(int iVid, int iPid, int iUsage, int iUsagePage, ref byte byteReportId);
		private delegate IntPtr GetHidHandleDelegate_interface03(int iVid, int iPid, int iUsage, int iUsagePage, ref byte byteReportId);
		private delegate void InterruptTransferDelegate_Read(IntPtr hDevice, byte[] byteIn);
		private delegate void InterruptTransferDelegate_Read_CBfunc(IntPtr pByteIn, int nLength);
		private delegate void InterruptTransferDelegate_Read_CBfunc_interface03(IntPtr pByteIn, int nLength);
		private delegate void InterruptTransferDelegate_Read_interface03(IntPtr hDevice, byte[] byteIn);
		/// <summary>
		/// Sends byteOut as one output report with the given report ID and returns whether the
		/// write succeeded; every request method returns this result.
		/// </summary>
		private delegate bool InterruptTransferDelegate_Write(IntPtr hDevice, byte byteReportId, byte[] byteOut);
		private delegate bool InterruptTransferDelegate_Write_interface03(IntPtr hDevice, byte byteReportId, byte[] byteOut);
		/// <summary>
		/// The callback is marshalled as a raw function pointer, which the native side calls with a
		/// pointer to each received report and its length.
		/// </summary>
		private delegate void SetInterruptTransferReadEventDelegate(IntPtr hDevice, ref OVERLAPPED olRead, [MarshalAs(UnmanagedType.FunctionPtr)] InterruptTransferDelegate_Read_CBfunc CallBackFun);
		private delegate void SetInterruptTransferReadEventDelegate_interface03(IntPtr hDevice, ref OVERLAPPED olRead, [MarshalAs(UnmanagedType.FunctionPtr)] InterruptTransferDelegate_Read_CBfunc_interface03 CallBackFun);
		#endregion

		/// <summary>
		/// Body of the main reader thread: it gives the native library the open handle, the read
		/// OVERLAPPED by reference and the callback that receives every incoming report.
		/// </summary>
		private void InterruptInCBFuncThread()
		{
			m_SetInterruptTransferReadEvent(m_hDevice, ref m_olRead, m_InterruptTransfer_Read_CBfunc);
		}


		/// <summary>
		/// Same registration for the second collection, using that collection's own handle,
		/// OVERLAPPED and callback.
		/// </summary>
		private void InterruptInCBFuncThread_interface03()
		{
			m_SetInterruptTransferReadEvent_interface03(m_hDevice_interface03, ref m_olRead_interface03, m_InterruptTransfer_Read_CBfunc_interface03);
		}

		/// <summary>
		/// Handles reports from the second collection. It copies nLength bytes out of native
		/// memory. A report whose byte 0 is 0x80 moves the main page's profile list to the slot
		/// flagged in byte 2. A report whose byte 0 is 0x02 or 0x40 is stored as a special key. Any
		/// other report is ignored.
		/// </summary>
		private void InterruptTransfer_Read_CBFunc_interface03(IntPtr pByteIn, int nLength)
		{
			// Any exception, for example from a report shorter than the indexes read here, is
			// swallowed so it never propagates back into the native caller.
			try
			{
				// A new array for each report, so the closure below keeps its own copy even after
				// later reports arrive.
				byte[] byteIn = new byte[nLength];
				Marshal.Copy(pByteIn, byteIn, 0, nLength);

				// With no main page there is nothing to update, and the 0x80 report is dropped
				// without reaching the special-key branch.
				if (byteIn[0] == (byte)0x80 && MainPage.m_instance != null)
				{
					// WPF controls may only be touched on their own thread, so the change is
					// queued through the page's Dispatcher with BeginInvoke; this callback does
					// not wait for it.
					ThreadPool.QueueUserWorkItem(o =>
					{
						MainPage.m_instance.Dispatcher.BeginInvoke(
							new Action(() =>
							{
								// Byte 2 carries one bit per profile: 0x02, 0x04, 0x08, 0x10 and
								// 0x20 select rows 0 to 4. For example, 0x08 sets SelectedIndex 2.
								// Values with several bits set, or none, change nothing.
								if (byteIn[0] == (byte)0x80 && byteIn[2] == (byte)0x02)
								{
									MainPage.getInstance().lvProfileOnKb.SelectedIndex = 0x0;
								}
								else if (byteIn[0] == (byte)0x80 && byteIn[2] == (byte)0x04)
								{
									MainPage.getInstance().lvProfileOnKb.SelectedIndex = 0x1;
								}
								else if (byteIn[0] == (byte)0x80 && byteIn[2] == (byte)0x08)
								{
									MainPage.getInstance().lvProfileOnKb.SelectedIndex = 0x2;
								}
								else if (byteIn[0] == (byte)0x80 && byteIn[2] == (byte)0x10)
								{
									MainPage.getInstance().lvProfileOnKb.SelectedIndex = 0x3;
								}
								else if (byteIn[0] == (byte)0x80 && byteIn[2] == (byte)0x20)
								{
									MainPage.getInstance().lvProfileOnKb.SelectedIndex = 0x4;
								}
								else if (byteIn[0] == (byte)0x80 && byteIn[2] == (byte)0x01)
								{
									// Bit 0x01 maps to the last row, 5, rather than the first.
									MainPage.getInstance().lvProfileOnKb.SelectedIndex = 0x5;
								}
							}
						));
					});
				}
				else if (byteIn[0] == (byte)0x02 || byteIn[0] == (byte)0x40)
				{
					// Only byte 0 of the report is stored; the byteIn[1] argument is not used by
					// getSpecialKey_CBFunc.
					getSpecialKey_CBFunc(byteIn[1], byteIn);
				}
			}
			catch (Exception e)
			{

			}
		}

		/// <summary>
		/// Routes every reply on the main collection by byte 0 (the echoed command) and byte 1 (the
		/// subtype): 0x12 GetInfo, 0x40 constant values, 0x51 write acknowledgements, 0x52
		/// read-back data, 0x53 macro, 0x50 profile flash commands, 0x43 key log and 0x41 sync
		/// switch. A reply that matches no branch sets no flag, so its waiter times out.
		/// </summary>
		private void InterruptTransfer_Read_CBFunc(IntPtr pByteIn, int nLength)
		{
			try
			{
				byte[] byteIn = new byte[nLength];
				Marshal.Copy(pByteIn, byteIn, 0, nLength);

				// Comparing with m_iGetInfoType lets getInfo accept a subtype that is not one of
				// the four named ones.
				if (byteIn[0] == (byte)0x12 && (byteIn[1] == (byte)Command.GetInfo_All || byteIn[1] == (byte)Command.GetInfo_FwVersion || byteIn[1] == (byte)Command.GetInfo_Vendor || byteIn[1] == (byte)Command.GetInfo_MultiLayout || byteIn[1] == m_iGetInfoType))
				{
					getInfo_CBFunc(byteIn[1], byteIn);
					// The flag is set only after decoding has finished, so the waiting caller
					// never reads a half-filled m_kbInfo.
					m_bGetInfo = true;
				}
				else if (byteIn[0] == (byte)0x40 && (byteIn[1] == (byte)0x00 || byteIn[1] == (byte)Command.GetConstantValue_All || byteIn[1] == (byte)Command.GetConstantValue_All_LEDProtocol ||
					byteIn[1] == (byte)Command.GetConstantValue_KickStart || byteIn[1] == (byte)Command.GetConstantValue_RandomKey || byteIn[1] == (byte)Command.GetConstantValue_WorkState))
				{
					getConstantValue_CBFunc(byteIn[1], byteIn);
					m_bGetConstantValue = true;
				}
				else if (byteIn[0] == (byte)0x51 && (byteIn[1] == (byte)Command.SetWritableData_Profile || byteIn[1] == (byte)Command.SetWritableData_LightSetting || byteIn[1] == (byte)Command.SetWritableData_GroupMapping ||
					byteIn[1] == (byte)Command.SetWritableData_ModeSetting || byteIn[1] == (byte)0xA8 || byteIn[1] == (byte)Command.SetWritableData_MacroChoose ||
					byteIn[1] == (byte)Command.SetWritableData_KeyChange || byteIn[1] == (byte)Command.SetWritableData_MenuOrder || byteIn[1] == (byte)Command.SetWritableData_ExtLedData ||
					byteIn[1] == (byte)Command.SetWritableData_Frame))
				{
					//only use set result
					m_bSetWritableData = true;
				}
				else if (byteIn[0] == (byte)0x52 && (byteIn[1] == (byte)Command.GetWritableData_Profile || byteIn[1] == (byte)Command.GetWritableData_LightSetting || byteIn[1] == (byte)Command.GetWritableData_GroupMapping ||
					byteIn[1] == (byte)Command.GetWritableData_ModeSetting || byteIn[1] == (byte)0xA8 || byteIn[1] == (byte)Command.GetWritableData_KeyChange ||
					byteIn[1] == (byte)Command.GetWritableData_MenuOrder || byteIn[1] == (byte)0x91 || byteIn[1] == (byte)Command.GetWritableData_Frame))
				{
					getWritableData_CBFunc(byteIn[1], byteIn);
					m_bGetWritableData = true;
				}
				else if (byteIn[0] == (byte)0x53)
				{
					// Any reply with 0x53 in byte 0 counts as the macro acknowledgement, whatever
					// its subtype.
					m_bExecuteMacroFlash = true;
				}
				else if (byteIn[0] == (byte)0x50 && (byteIn[1] == (byte)Command.ExecuteProfileFlash_Load ||
					byteIn[1] == (byte)Command.ExecuteProfileFlash_Save || byteIn[1] == (byte)Command.ExecuteProfileFlash_DelRecord ||
					byteIn[1] == (byte)Command.ExecuteProfileFlash_CopyRecord || byteIn[1] == (byte)Command.ExecuteProfileFlash_GameMode_En ||
					byteIn[1] == (byte)Command.ExecuteProfileFlash_GameMode_Dis))
				{
					// An acknowledgement only: no data is decoded for profile flash commands.
					m_bExecuteProfileFlashCmd = true;
				}
				else if (byteIn[0] == (byte)0x43 && (byteIn[1] == (byte)Command.GetKeyLog_kc0 ||
					byteIn[1] == (byte)Command.GetKeyLog_kcnormal || byteIn[1] == (byte)Command.GetKeyLog_kchotspot))
				{
					// Because this data branch is tested first, a 0x43 reply whose subtype also
					// equals one of the GetKeyLog values is handled as key-log data, not as the
					// enable or disable acknowledgement below.
					getKeyLog_CBFunc(byteIn[1], byteIn);
					m_bGetKeyLog = true;
				}
				else if (byteIn[0] == (byte)0x43 && (byteIn[1] == (byte)0x01))
				{
					m_bEnableKeyLog = true;
				}
				else if (byteIn[0] == (byte)0x43 && (byteIn[1] == (byte)0x00))
				{
					// The same reply releases both DisableKeyLog and setKeyEvent, whose wait has
					// no other way to end.
					m_bDisableKeyLog = true;
					m_bSetKeyEvent = true;
				}
				else if (byteIn[0] == (byte)0x41 && (byteIn[1] == (byte)0x01 || byteIn[1] == (byte)0x00))
				{
					// Subtypes 0x01 and 0x00 both count as the SyncSwitch acknowledgement.
					m_bSyncSwitch = true;
				}
			}
			catch (Exception e)
			{

			}
		}

		/// <summary>
		/// Returns the stored library path field as it stands; the loaders do not assign it.
		/// </summary>
		public string getDllPath()
		{
			return m_strDllPath;
		}

		/// <summary>
		/// Must run before any request method, because it is what binds the delegates those methods
		/// call. Order: release the previous device, thread and library; load the library from the
		/// program folder; resolve five exports; wrap the callback; open the device; create the
		/// read OVERLAPPED; start the reader thread. Returns false when no device matches; the
		/// library then stays loaded.
		/// </summary>
		public bool LoadLibraryAP()
		{
			MODE_TYPE = 1;
			bool b = false;

			//release previous library
			if (m_hDevice != IntPtr.Zero)
			{
				// The handle is closed before the reader thread is stopped, and the library is
				// freed only after both steps, because each of them still runs code inside the
				// module.
				m_CloseHidHandle(m_hDevice, m_olRead);
				m_hDevice = IntPtr.Zero;

				if (m_tdInterruptInCBFunc != null)
				{
					// Join blocks until the aborted thread has really finished, so no old
					// registration overlaps the new one.
					m_tdInterruptInCBFunc.Abort();
					m_tdInterruptInCBFunc.Join();
					m_tdInterruptInCBFunc = null;
				}

				// The previous library is released only inside this branch, that is, only when a
				// device handle was open.
				if (m_hDll != IntPtr.Zero)
				{
					FreeLibrary(m_hDll);
					m_hDll = IntPtr.Zero;
				}
			}

			//load dll library
			string str = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
			// The path is built from the folder of the entry assembly, not from the current
			// directory, so the library must sit under Protocol\Interrupt next to the executable.
			m_hDll = LoadLibrary(str + ("\\Protocol\\Interrupt\\InterruptTransfer.dll"));

			
			// Each export is looked up by its exact name, and the pointer is turned into a typed
			// delegate with Marshal.GetDelegateForFunctionPointer.
			IntPtr intPtr = GetProcAddress(m_hDll, "GetHidHandle");
			m_GetHidHandle = (GetHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(GetHidHandleDelegate));

			intPtr = GetProcAddress(m_hDll, "InterruptTransfer_Write");
			m_InterruptTransfer_Write = (InterruptTransferDelegate_Write)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(InterruptTransferDelegate_Write));
			
			intPtr = GetProcAddress(m_hDll, "CreateReadEvent");
			m_CreateReadEvent = (CreateReadEventDelegate)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(CreateReadEventDelegate));

			intPtr = GetProcAddress(m_hDll, "CloseHidHandle");
			m_CloseHidHandle = (CloseHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(CloseHidHandleDelegate));

			intPtr = GetProcAddress(m_hDll, "SetInterruptTransferReadEvent");
			m_SetInterruptTransferReadEvent = (SetInterruptTransferReadEventDelegate)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(SetInterruptTransferReadEventDelegate));

			// The callback delegate is created before the device is opened, so it already exists
			// when the reader thread registers it.
			m_InterruptTransfer_Read_CBfunc = new InterruptTransferDelegate_Read_CBfunc(InterruptTransfer_Read_CBFunc);

			// PID is a public static, so another keyboard model can set its own product ID before
			// this call.
			m_hDevice = m_GetHidHandle(VID, PID, USAGE, USAGEPAGE, ref m_byteReportId);
			// On failure no read OVERLAPPED or thread is created, and m_hDevice stays zero, so the
			// next load skips the release step.
			if (m_hDevice == IntPtr.Zero)
				return false;
			else
			{
				// The read OVERLAPPED is created only for a live handle and must exist before the
				// thread passes it by reference.
				m_olRead = m_CreateReadEvent();

				m_tdInterruptInCBFunc = new Thread(this.InterruptInCBFuncThread);
				m_tdInterruptInCBFunc.Start();
			}

			return true;
		}


		/// <summary>
		/// Same sequence for the second collection, kept in its own fields. LoadLibrary on the same
		/// path returns the already-loaded module with its reference count raised, so each
		/// FreeLibrary call releases one count.
		/// </summary>
		public bool LoadLibraryAP_inter03()
		{
			MODE_TYPE = 1;
			bool b = false;

			//release previous library
			if (m_hDevice_interface03 != IntPtr.Zero)
			{
				// Same order as the main loader: close the handle, then stop the thread, then free
				// the library.
				m_CloseHidHandle_interface03(m_hDevice_interface03, m_olRead_interface03);
				m_hDevice_interface03 = IntPtr.Zero;

				if (m_tdInterruptInCBFunc_interface03 != null)
				{
					m_tdInterruptInCBFunc_interface03.Abort();
					m_tdInterruptInCBFunc_interface03.Join();
					m_tdInterruptInCBFunc_interface03 = null;
				}

				if (m_hDll_interface03 != IntPtr.Zero)
				{
					FreeLibrary(m_hDll_interface03);
					m_hDll_interface03 = IntPtr.Zero;
				}
			}

			//load dll library
			string str = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
			m_hDll_interface03 = LoadLibrary(str + ("\\Protocol\\Interrupt\\InterruptTransfer.dll"));

			IntPtr intPtr = GetProcAddress(m_hDll_interface03, "GetHidHandle");
			m_GetHidHandle_interface03 = (GetHidHandleDelegate_interface03)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(GetHidHandleDelegate_interface03));

			intPtr = GetProcAddress(m_hDll_interface03, "InterruptTransfer_Write");
			m_InterruptTransfer_Write_interface03 = (InterruptTransferDelegate_Write_interface03)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(InterruptTransferDelegate_Write_interface03));
			
			intPtr = GetProcAddress(m_hDll_interface03, "CreateReadEvent");
			m_CreateReadEvent_interface03 = (CreateReadEventDelegate_interface03)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(CreateReadEventDelegate_interface03));

			intPtr = GetProcAddress(m_hDll_interface03, "CloseHidHandle");
			m_CloseHidHandle_interface03 = (CloseHidHandleDelegate_interface03)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(CloseHidHandleDelegate_interface03));

			intPtr = GetProcAddress(m_hDll_interface03, "SetInterruptTransferReadEvent");
			m_SetInterruptTransferReadEvent_interface03 = (SetInterruptTransferReadEventDelegate_interface03)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(SetInterruptTransferReadEventDelegate_interface03));

			m_InterruptTransfer_Read_CBfunc_interface03 = new InterruptTransferDelegate_Read_CBfunc_interface03(InterruptTransfer_Read_CBFunc_interface03);

			// Opens by usage page 0xFFC0, and writes its report ID into the same m_byteReportId
			// the main collection uses.
			m_hDevice_interface03 = m_GetHidHandle_interface03(VID_03, PID_03, USAGE_03, USAGEPAGE_03, ref m_byteReportId);
			if (m_hDevice_interface03 == IntPtr.Zero)
				return false;
			else
			{
				m_olRead_interface03 = m_CreateReadEvent_interface03();

				m_tdInterruptInCBFunc_interface03 = new Thread(this.InterruptInCBFuncThread_interface03);
				m_tdInterruptInCBFunc_interface03.Start();
			}

			return true;
		}

		/// <summary>
		/// Reopens the main collection in normal mode through the already bound delegates, without
		/// reloading the library.
		/// </summary>
		public bool getHidHandle()
		{
			MODE_TYPE = 1;
			return getHidHandle(VID, PID, USAGE, USAGEPAGE);
		}

		/// <summary>
		/// Reopens with the IAP product ID and marks MODE_TYPE as IAP.
		/// </summary>
		public bool getHidHandle_IAP()
		{
			MODE_TYPE = 0;
			return getHidHandle(VID, PID_IAP, USAGE, USAGEPAGE);
		}

		/// <summary>
		/// Requires an earlier LoadLibraryAP, since it calls the delegates that load bound. Any
		/// open handle and its reader thread are torn down first, then the device given by the four
		/// IDs is opened and a new reader is started.
		/// </summary>
		public bool getHidHandle(int iVid, int iPid, int iUsage, int iUsagePage)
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

			// The report ID is refreshed along with the handle, because a different collection may
			// use a different ID.
			m_hDevice = m_GetHidHandle(iVid, iPid, iUsage, iUsagePage, ref m_byteReportId);
			if (m_hDevice == IntPtr.Zero)
				return false;
			else
			{
				m_olRead = m_CreateReadEvent();

				m_tdInterruptInCBFunc = new Thread(this.InterruptInCBFuncThread);
				m_tdInterruptInCBFunc.Start();
			}
			return true;
		}

		/// <summary>
		/// Decodes a GetInfo reply into a new ProtocolInfo: the multi-layout subtype copies 2 bytes
		/// from offset 4, and every other accepted subtype copies 4 firmware-version bytes from
		/// offset 4.
		/// </summary>
		private void getInfo_CBFunc(int iType, byte[] byteIn)
		{
			m_kbInfo = new ProtocolInfo();

			if (iType == (byte)Command.GetInfo_MultiLayout)
			{
				Array.Copy(byteIn, 4, m_kbInfo.multilayout.byteLayout, 0, 2);
			}
			else
			{
				Array.Copy(byteIn, 4, m_kbInfo.fwInfo.byteVersion, 0, 4);
			}
		}

		/// <summary>
		/// Keeps only the report's first byte (0x02 or 0x40) as the hot key; iType is ignored.
		/// </summary>
		private void getSpecialKey_CBFunc(int iType, byte[] byteIn)
		{
			m_kbInfo = new ProtocolInfo();

			// This replaces the same m_kbInfo that the main collection's requests return, so a
			// special-key report arriving mid-request overwrites that result.
			m_kbInfo.specialkey.byteHotKey = byteIn[0];
		}

		/// <summary>
		/// Sends GetInfo with subtype iType and waits for the decoded reply. It returns the write
		/// result together with m_kbInfo, or false with kbInfo null after 3 s without a reply.
		/// </summary>
		public bool getInfo(int iType, out ProtocolInfo kbInfo)
		{
			m_iGetInfoType = 0;

			// Clearing the flag before the write means only a reply that arrives after this point
			// can end the wait.
			m_bGetInfo = false;
			bool b = false;
			byte[] byteOut = new byte[64];
			byte[] byteIn = new byte[64];

			byteOut[0] = (byte)Command.GetInfo;
			// Convert.ToByte throws OverflowException for values outside 0 to 255, so callers must
			// pass a subtype that fits in one byte.
			byteOut[1] = System.Convert.ToByte(iType);
			m_iGetInfoType = iType;

			// The write result is not checked; the method waits for a reply even when the write
			// failed.
			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

			int iTimeout = 0;
			// The flag is set on the reader thread, so this loop only works because the reply is
			// handled on a different thread from the caller.
			while (!m_bGetInfo)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
					kbInfo = null;

                    Protocol.OutputDebugString("[CybeLio][getInfo] TIME OUT");
                    return false;
				}
			}

			// Hands out the object the callback built; the next decoding callback creates a new
			// one rather than changing this one.
			kbInfo = m_kbInfo;
			
			return b;
		}

		/// <summary>
		/// Does no device I/O. It returns whatever the last callback left in m_kbInfo and puts an
		/// empty ProtocolInfo in its place, so each special key is read once. The return value is
		/// always false; the data comes back only through kbInfo.
		/// </summary>
		public bool getSpecialKey(int iType, out ProtocolInfo kbInfo)
		{
			bool b = false;

			kbInfo = m_kbInfo;
			m_kbInfo = new ProtocolInfo();

			return b;
		}

		/// <summary>
		/// Same GetInfo round trip as getInfo, meant for the multi-layout subtype, which the
		/// callback accepts by name.
		/// </summary>
		public bool getMultiLayout(int iType, out ProtocolInfo kbInfo)
		{
			m_iGetMultiLanType = 0;

			m_bGetInfo = false;
			bool b = false;
			byte[] byteOut = new byte[64];
			byte[] byteIn = new byte[64];

			// Uses the GetInfo command byte, so the reply sets m_bGetInfo just as it does for
			// getInfo.
			byteOut[0] = (byte)Command.GetInfo;

			byteOut[1] = System.Convert.ToByte(iType);

			m_iGetMultiLanType = iType;

			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

			int iTimeout = 0;
			while (!m_bGetInfo)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
					kbInfo = null;

					Protocol.OutputDebugString("[BribetorKB][GetMultiLan] TIME OUT");
					return false;
				}
			}

			kbInfo = m_kbInfo;
			
			return b;
		}

		/// <summary>
		/// Write-only command: it sends Reset with subtype iType and returns the write result
		/// without waiting for any reply.
		/// </summary>
		public bool reset(int iType)
		{
			bool b = false;
			byte[] byteOut = new byte[64];
			byte[] byteIn = new byte[64];

			byteOut[0] = (byte)Command.Reset;

			byteOut[1] = System.Convert.ToByte(iType);
		
			// The result is returned as is on both paths.
			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
			
			if (!b)
				return b;

			return b;
		}

		/// <summary>
		/// Decodes a constant-value reply by subtype: 0x00 gives four protocol-version bytes at
		/// offsets 4 to 7; All gives six size fields from bytes 4 to 9; LEDProtocol gives two bytes
		/// from offsets 4 and 5; KickStart decodes nothing but still sets the flag; RandomKey finds
		/// one key; WorkState reads the profile and effect indexes from bytes 8 and 9.
		/// </summary>
		private void getConstantValue_CBFunc(int iType, byte[] byteIn)
		{
			m_kbInfo = new ProtocolInfo();

			int i;
			if (iType == 0x00)
			{
				// Copies report bytes 4 to 7 into slots 0 to 3.
				for (i = 4; i < 8; i++)
					m_kbInfo.constantValue.byteProtocolVersion[i - 4] = byteIn[i];
			}
			else if (iType == (byte)Command.GetConstantValue_All)
			{
				m_kbInfo.constantValue.byteSizeProfile = byteIn[4];
				m_kbInfo.constantValue.byteSizeMacroEachProfile = byteIn[5];
				m_kbInfo.constantValue.byteSizeLedEffectGroup = byteIn[6];
				m_kbInfo.constantValue.byteSizeLedEffectMode = byteIn[7];
				m_kbInfo.constantValue.byteSizeLedEffectMenuOrder = byteIn[8];
				m_kbInfo.constantValue.byteSizeLedRecords = byteIn[9];
			}
			else if (iType == (byte)Command.GetConstantValue_All_LEDProtocol)
			{
				m_kbInfo.constantValue.byteConnected_20P[0] = byteIn[4];
				m_kbInfo.constantValue.byteConnected_20P[1] = byteIn[5];
			}
			else if (iType == (byte)Command.GetConstantValue_KickStart)
			{

			}
			else if (iType == (byte)Command.GetConstantValue_RandomKey)
			{
				// One byte per column, 16 in all, copied from report offset 4; each bit stands for
				// one of the 8 rows of that column.
				byte[] byteRandonKey = new byte[COL];
				
				Array.Copy(byteIn, 4, byteRandonKey, 0, COL);

				for (i = 0; i < byteRandonKey.Length; i++)
				{
					// Convert.ToString with base 2 drops leading zeros, so a byte can give fewer
					// than 8 digits.
					string str = Convert.ToString(byteRandonKey[i], 2);
					// One padding zero is enough: the scan stops at the lowest zero bit, which
					// lies either inside the digits or at the pad. For example, 0x3F gives
					// "111111", padded to "0111111", and the zero at index 0 yields row 6.
					if (str.Length < 8)
						str = '0' + str;
					// Scans from the least significant bit upwards; the first zero bit found wins.
					for (int j = str.Length - 1; j >= 0; j--)
					{
						if (str[j] == '0')
						{
							m_kbInfo.constantValue.keyState.iCol = i;
                            // Turns a string index into a bit number. For example, 0xFB gives
                            // "11111011": j stops at 5 and iRow = -(5 - 7) = 2, which is bit value
                            // 4.
                            m_kbInfo.constantValue.keyState.iRow = -(j - (str.Length - 1));
                            // The column and row index both tables directly; the method returns
                            // after the first zero bit, so only one key is reported. If every byte
                            // is 0xFF, keyState keeps its defaults.
                            m_kbInfo.constantValue.keyState.strKeyName = KeyTable.KEY_NAME_UK[m_kbInfo.constantValue.keyState.iCol, m_kbInfo.constantValue.keyState.iRow];
                            m_kbInfo.constantValue.keyState.iKeyCode = CymeRix.KeyTable.KEY_CODE[m_kbInfo.constantValue.keyState.iCol, m_kbInfo.constantValue.keyState.iRow];
                            return;
						}
					}
				}
			}
			else if (iType == (byte)Command.GetConstantValue_WorkState)
			{
				// Bytes 4 to 7 of this reply are skipped.
				m_kbInfo.constantValue.workState.iProfileIndex = byteIn[8];
				m_kbInfo.constantValue.workState.iEffectIndex = byteIn[9];
			}
		}

		/// <summary>
		/// Sends GetConstantValue with subtype iType and waits up to 3 s. It returns the write
		/// result together with the decoded info, or false with null on timeout.
		/// </summary>
		public bool getConstantValue(int iType, out ProtocolInfo kbInfo)
		{
			m_bGetConstantValue = false;
			bool b = false;
			byte[] byteOut = new byte[64];
			byte[] byteIn = new byte[64];

			byteOut[0] = (byte)Command.GetConstantValue;

			byteOut[1] = System.Convert.ToByte(iType);

			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

			int iTimeout = 0;
			while (!m_bGetConstantValue)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
					kbInfo = null;
					Protocol.OutputDebugString("[BribetorKB][getConstantValue] TIME OUT");
					return false;
				}
			}

			kbInfo = m_kbInfo;

			return b;
		}

		/// <summary>
		/// Writes one setting, chosen by iType, and waits for the 0x51 acknowledgement. Most
		/// subtypes fill byteOut and fall through to one write at the end. LightSetting does its
		/// own writes first, and subtype 0xA8 sends the whole key grid in several packets and
		/// returns early. A timeout in this method is logged but not returned: the result is the
		/// last write's.
		/// </summary>
		public bool setWritableData(int iType, ProtocolInfo kbInfo)
		{
			int iTimeout = 0;

			// The flag is cleared before the first write; the multi-packet branches clear it again
			// before each packet.
			m_bSetWritableData = false;
			bool b = false;
			byte[] byteOut = new byte[64];

			byteOut[0] = (byte)Command.SetWritableData;
			byteOut[1] = System.Convert.ToByte(iType);

			if (iType == (byte)Command.SetWritableData_Profile)
			{
				// Profile index goes in byte 4; an index above 255 makes Convert.ToByte throw.
				byteOut[4] = System.Convert.ToByte(kbInfo.profile.iProfileIndex);
			}
			else if (iType == (byte)Command.SetWritableData_MacroChoose)
			{
				// Macro type goes in byte 2, and byte 4 carries a repeat count only for type 2
				// with iTimes above zero. Types 1 and 3, a count of zero or an unknown type all
				// leave byte 4 at zero.
				byteOut[0x00] = (byte)Command.SetWritableData;
				byteOut[0x01] = System.Convert.ToByte(iType);
				byteOut[0x02] = kbInfo.macroChoose.byteMacroType;
				byteOut[0x03] = 0x00;
				if (kbInfo.macroChoose.byteMacroType == 0x01)
					byteOut[0x04] = 0x00;
				else if (kbInfo.macroChoose.byteMacroType == 0x02)
				{
					if (kbInfo.macroChoose.iTimes > 0)
						byteOut[0x04] = System.Convert.ToByte(kbInfo.macroChoose.iTimes);
				}
				else if (kbInfo.macroChoose.byteMacroType == 0x03)
					byteOut[0x04] = 0x00;
			}
			else if (iType == (byte)Command.SetWritableData_LightSetting)
			{
				// Fixed part of the lighting packet: bytes 2 to 8. The colour bytes from offset 9
				// onwards depend on the selected effect.
				byteOut[0x00] = (byte)Command.SetWritableData;
				byteOut[0x01] = (byte)Command.SetWritableData_LightSetting;

				byteOut[0x02] = kbInfo.effectModeData[0].byteSelectedEffect;	//mode
				byteOut[0x03] = Convert.ToByte(kbInfo.nChooseCustom);			//sel
				byteOut[0x04] = Convert.ToByte(kbInfo.effectModeData[0].iSpeed);		//speed

				byteOut[0x05] = kbInfo.effectModeData[0].byteLightness;      //brightness;
				// The byte returned by Tools.BitToByteMix for the single/double and random-colour
				// fields goes to offset 6.
				byte tmp = Tools.getInstance().BitToByteMix(kbInfo.effectModeData[0].byteSingleDouble, kbInfo.effectModeData[0].byteRandColor);
				byteOut[0x06] = Convert.ToByte(tmp);      //color;
				byteOut[0x07] = kbInfo.effectModeData[0].byteDirection;      //direction
				byteOut[0x08] = kbInfo.effectModeData[0].byteWidth;      //size

				// Separate modes: count at 0x09, then 7 groups of location plus RGB, 4 bytes each,
				// from 0x0a to 0x25 (0x0a + 7 × 4 = 0x26), then the background at 0x26 to 0x28.
				if (kbInfo.effectModeData[0].byteSelectedEffect == (byte)LED_MODE.SEPARATE4 ||
					kbInfo.effectModeData[0].byteSelectedEffect == (byte)LED_MODE.SEPARATE2)
				{
					byteOut[0x09] = kbInfo.effectModeData[0].byteSeparateCount;
					byteOut[0x0a] = kbInfo.effectModeData[0].byteSeparateLocation[0];
					byteOut[0x0b] = kbInfo.effectModeData[0].byteSeparateColor[0, 0];
					byteOut[0x0c] = kbInfo.effectModeData[0].byteSeparateColor[0, 1];
					byteOut[0x0d] = kbInfo.effectModeData[0].byteSeparateColor[0, 2];
					byteOut[0x0e] = kbInfo.effectModeData[0].byteSeparateLocation[1];
					byteOut[0x0f] = kbInfo.effectModeData[0].byteSeparateColor[1, 0];
					byteOut[0x10] = kbInfo.effectModeData[0].byteSeparateColor[1, 1];
					byteOut[0x11] = kbInfo.effectModeData[0].byteSeparateColor[1, 2];
					byteOut[0x12] = kbInfo.effectModeData[0].byteSeparateLocation[2];
					byteOut[0x13] = kbInfo.effectModeData[0].byteSeparateColor[2, 0];
					byteOut[0x14] = kbInfo.effectModeData[0].byteSeparateColor[2, 1];
					byteOut[0x15] = kbInfo.effectModeData[0].byteSeparateColor[2, 2];
					byteOut[0x16] = kbInfo.effectModeData[0].byteSeparateLocation[3];
					byteOut[0x17] = kbInfo.effectModeData[0].byteSeparateColor[3, 0];
					byteOut[0x18] = kbInfo.effectModeData[0].byteSeparateColor[3, 1];
					byteOut[0x19] = kbInfo.effectModeData[0].byteSeparateColor[3, 2];
					byteOut[0x1a] = kbInfo.effectModeData[0].byteSeparateLocation[4];
					byteOut[0x1b] = kbInfo.effectModeData[0].byteSeparateColor[4, 0];
					byteOut[0x1c] = kbInfo.effectModeData[0].byteSeparateColor[4, 1];
					byteOut[0x1d] = kbInfo.effectModeData[0].byteSeparateColor[4, 2];
					byteOut[0x1e] = kbInfo.effectModeData[0].byteSeparateLocation[5];
					byteOut[0x1f] = kbInfo.effectModeData[0].byteSeparateColor[5, 0];
					byteOut[0x20] = kbInfo.effectModeData[0].byteSeparateColor[5, 1];
					byteOut[0x21] = kbInfo.effectModeData[0].byteSeparateColor[5, 2];
					byteOut[0x22] = kbInfo.effectModeData[0].byteSeparateLocation[6];
					byteOut[0x23] = kbInfo.effectModeData[0].byteSeparateColor[6, 0];
					byteOut[0x24] = kbInfo.effectModeData[0].byteSeparateColor[6, 1];
					byteOut[0x25] = kbInfo.effectModeData[0].byteSeparateColor[6, 2];
					byteOut[0x26] = kbInfo.effectModeData[0].byteBackgroundR;
					byteOut[0x27] = kbInfo.effectModeData[0].byteBackgroundG;
					byteOut[0x28] = kbInfo.effectModeData[0].byteBackgroundB;
				}
				else if (kbInfo.effectModeData[0].byteSelectedEffect == (byte)LED_MODE.Breathing ||
						kbInfo.effectModeData[0].byteSelectedEffect == (byte)LED_MODE.Meteor ||
						kbInfo.effectModeData[0].byteSelectedEffect == (byte)LED_MODE.Raindrop)
				{
					// Two colour levels of three bytes each at 0x09 to 0x0e, then the background
					// RGB at 0x0f to 0x11.
					byteOut[0x09] = kbInfo.effectModeData[0].byteColorLevel1[0];
					byteOut[0x0a] = kbInfo.effectModeData[0].byteColorLevel1[1];
					byteOut[0x0b] = kbInfo.effectModeData[0].byteColorLevel1[2];
					byteOut[0x0c] = kbInfo.effectModeData[0].byteColorLevel2[0];
					byteOut[0x0d] = kbInfo.effectModeData[0].byteColorLevel2[1];
					byteOut[0x0e] = kbInfo.effectModeData[0].byteColorLevel2[2];
					byteOut[0x0f] = kbInfo.effectModeData[0].byteBackgroundR;
					byteOut[0x10] = kbInfo.effectModeData[0].byteBackgroundG;
					byteOut[0x11] = kbInfo.effectModeData[0].byteBackgroundB;
				}
				else if (kbInfo.effectModeData[0].byteSelectedEffect == (byte)LED_MODE.EXTERNAL)
				{
					// Six rows of RGB, 18 bytes from 0x09 to 0x1a, followed by three zero bytes.
					byteOut[0x09] = kbInfo.effectModeData[0].byteColorR_Row1;
					byteOut[0x0a] = kbInfo.effectModeData[0].byteColorG_Row1;
					byteOut[0x0b] = kbInfo.effectModeData[0].byteColorB_Row1;
					byteOut[0x0c] = kbInfo.effectModeData[0].byteColorR_Row2;
					byteOut[0x0d] = kbInfo.effectModeData[0].byteColorG_Row2;
					byteOut[0x0e] = kbInfo.effectModeData[0].byteColorB_Row2;
					byteOut[0x0f] = kbInfo.effectModeData[0].byteColorR_Row3;
					byteOut[0x10] = kbInfo.effectModeData[0].byteColorG_Row3;
					byteOut[0x11] = kbInfo.effectModeData[0].byteColorB_Row3;
					byteOut[0x12] = kbInfo.effectModeData[0].byteColorR_Row4;
					byteOut[0x13] = kbInfo.effectModeData[0].byteColorG_Row4;
					byteOut[0x14] = kbInfo.effectModeData[0].byteColorB_Row4;
					byteOut[0x15] = kbInfo.effectModeData[0].byteColorR_Row5;
					byteOut[0x16] = kbInfo.effectModeData[0].byteColorG_Row5;
					byteOut[0x17] = kbInfo.effectModeData[0].byteColorB_Row5;
					byteOut[0x18] = kbInfo.effectModeData[0].byteColorR_Row6;
					byteOut[0x19] = kbInfo.effectModeData[0].byteColorG_Row6;
					byteOut[0x1a] = kbInfo.effectModeData[0].byteColorB_Row6;
					byteOut[0x1b] = 0x00;
					byteOut[0x1c] = 0x00;
					byteOut[0x1d] = 0x00;
				}
				else
				{
					// Every other effect sends one foreground RGB and one background RGB from
					// offset 9.
					byteOut[0x09] = kbInfo.effectModeData[0].byteColorR;
					byteOut[0x0a] = kbInfo.effectModeData[0].byteColorG;
					byteOut[0x0b] = kbInfo.effectModeData[0].byteColorB;
					byteOut[0x0c] = kbInfo.effectModeData[0].byteBackgroundR;
					byteOut[0x0d] = kbInfo.effectModeData[0].byteBackgroundG;
					byteOut[0x0e] = kbInfo.effectModeData[0].byteBackgroundB;
				}
				// First send of the lighting packet, followed by a wait for its acknowledgement.
				b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

				m_bSetWritableData = false;

				iTimeout = 0;
				while (!m_bSetWritableData)
				{
					Thread.Sleep(WAIT_TIME);
					iTimeout += WAIT_TIME;

					if (iTimeout >= TIME_OUT)
					{
						Protocol.OutputDebugString("[BribetorKB][setWritableData] TIME OUT");
						
						break;
					}
				}

				// With a custom selection the same packet is sent again. After this branch the
				// common write further down sends it once more; because the flag is still set from
				// the last acknowledgement, that final wait returns at once.
				if (kbInfo.nChooseCustom == 1)
				{
					b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

					m_bSetWritableData = false;

					iTimeout = 0;
					while (!m_bSetWritableData)
					{
						Thread.Sleep(WAIT_TIME);
						iTimeout += WAIT_TIME;

						if (iTimeout >= TIME_OUT)
						{
							Protocol.OutputDebugString("[BribetorKB][setWritableData] TIME OUT");
							
							break;
						}
					}
				}
			}
			else if (iType == (byte)Command.SetWritableData_KeyChange)
			{
				Array.Copy(kbInfo.keyChange.byteSourceKey, 0, byteOut, 0x02, 2);
				Array.Copy(kbInfo.keyChange.byteTargetKey, 0, byteOut, 0x04, 2);
			}
			else if (iType == (byte)Command.SetWritableData_MenuOrder)
			{
				// Copies the whole menu-order array to offset 4; an array longer than 60 bytes
				// makes Array.Copy throw.
				Array.Copy(kbInfo.menuOrder.byteMenuOrder, 0, byteOut, 4, kbInfo.menuOrder.byteMenuOrder.Length);
			}
			else if (iType == 0xA8)
			{
				// Uploads 128 keys at 4 bytes each (brightness and RGB) in column-major order. A
				// packet holds 15 keys at offsets 4 to 63, so the grid goes out as 8 full packets
				// plus one packet of 8 keys. Every packet has byte 3 set to 1.
				int iPos = 4;
				for (int iCol = 0; iCol < COL; iCol++)
				{
					for (int iRow = 0; iRow < ROW; iRow++)
					{
						// After a full packet iPos is reset to 4, so this check passes for every
						// key.
						if (iPos < 64)
						{
							byteOut[iPos] = kbInfo.multiColor.byteLightness[iCol, iRow];
							byteOut[iPos + 1] = kbInfo.multiColor.byteColor[iCol, iRow, 0];
							byteOut[iPos + 2] = kbInfo.multiColor.byteColor[iCol, iRow, 1];
							byteOut[iPos + 3] = kbInfo.multiColor.byteColor[iCol, iRow, 2];
							iPos += 4;

							//last packet
							if (iCol == 15 && iPos == 36)
							{
								// The last 8 keys are exactly column 15, rows 0 to 7 (120 = 8 × 15
								// keys came before them), so iPos reaches 4 + 8 × 4 = 36 only at
								// row 7, which triggers the final send.
								byteOut[0x03] = 0x01;

								m_bSetWritableData = false;

								b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

								if (!b)
									return b;

								iTimeout = 0;
								while (!m_bSetWritableData)
								{
									Thread.Sleep(WAIT_TIME);
									iTimeout += WAIT_TIME;

									if (iTimeout >= TIME_OUT)
									{
										Protocol.OutputDebugString("[BribetorKB][setWritableData] TIME OUT");

										break;
									}
								}
							}
						}

						//packet full
						if (iPos >= 64)
						{
							// Reached after the 15th key of a packet, when iPos = 4 + 15 × 4 = 64.
							iPos = 4;
							byteOut[0x03] = 0x01;

							m_bSetWritableData = false;

							b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

							if (!b)
								return b;

							iTimeout = 0;
							while (!m_bSetWritableData)
							{
								Thread.Sleep(WAIT_TIME);
								iTimeout += WAIT_TIME;

								if (iTimeout >= TIME_OUT)
								{
									Protocol.OutputDebugString("[BribetorKB][setWritableData] TIME OUT");

									break;
								}
							}
						}
					}
				}

				// Returns here so the common write at the end does not send the last packet again.
				return b;
			}
			else if (iType == (byte)Command.SetWritableData_Frame)
			{
				// Breathing and colour-cycle values go in bytes 4 and 5, the same layout
				// getWritableData_CBFunc reads back.
				byteOut[4] = kbInfo.frame.byteBreathing;      
				byteOut[5] = kbInfo.frame.byteColorCycle;      
			}

			// Common single write for the subtypes that only filled byteOut; a failed write
			// returns false at once, without waiting.
			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

            if (!b)
				return b;

			// Stops waiting after 3 s but still returns the write result, so the caller cannot
			// tell a timeout from success.
			iTimeout = 0;
			while (!m_bSetWritableData)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
					Protocol.OutputDebugString("[BribetorKB][setWritableData] TIME OUT");
					
					break;
				}
			}

			return b;
		}

		/// <summary>
		/// Second writer of the 0x51 command, for group mapping, mode setting, frame and external
		/// or separate LED data; i_Index selects which effect entry decides the packet layout.
		/// Group mapping with effect index 0 sends three packets and returns; everything else ends
		/// in one common write and a wait.
		/// </summary>
		public bool setCEWritableData(int iType, int i_Index, ProtocolInfo kbInfo)
		{
			int iTimeout = 0;

			m_bSetWritableData = false;
			bool b = false;
			byte[] byteOut = new byte[64];

			byteOut[0x00] = (byte)Command.SetWritableData;
			byteOut[0x01] = System.Convert.ToByte(iType);

			if (iType == (byte)Command.SetWritableData_GroupMapping)
			{
				// Effect index 0 sends the 16 × 8 selection table in three packets. Bytes 4 and 5
				// hold the first column and the column count: (0,7), (7,7) and (14,2).
				if (kbInfo.groupMap.byteEffectIndex == 0)
				{
					byte[] byteIndex = new byte[2];

					//send1
					byteIndex = BitConverter.GetBytes(kbInfo.groupMap.iEffectGroupIndex);
					Array.Copy(byteIndex, 0, byteOut, 0x02, 2);
					byteOut[0x02] = (byte)(0x00);
					byteOut[0x03] = (byte)(0x00);
					byteOut[0x04] = (byte)(0x00);
					byteOut[0x05] = (byte)(0x07);

					// The two reserved bytes go in 6 and 7; the table data starts at offset 8.
					Array.Copy(kbInfo.groupMap.byteRev, 0, byteOut, 0x06, 2);
					//KC keys
					int i = 0, j = 0, k = 0;
					// Seven columns of 8 bytes give 56 bytes, from offset 8 to 63, which fills the
					// packet exactly.
					for (j = 0; j < 7; j++)
					{
						for (i = 0; i < 8; i++)
						{
							// k runs through the packet linearly while j and i walk the table
							// column by column.
							byteOut[0x08 + k] = kbInfo.groupMap.byteSelectEffect[j, i];
							k++;
						}
					}

					m_bSetWritableData = false;

					b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

					if (!b)
						return b;

					iTimeout = 0;
					while (!m_bSetWritableData)
					{
						Thread.Sleep(WAIT_TIME);
						iTimeout += WAIT_TIME;

						if (iTimeout >= TIME_OUT)
						{
							Protocol.OutputDebugString("[BribetorKB][setCEWritableData] TIME OUT");
							
							break;
						}
					}

					//send2
					byteOut[0x04] = (byte)(0x07);
					// Start column 7 and count 7 for the second packet; the loop below overwrites
					// all 56 data bytes.
					byteOut[0x05] = (byte)(0x07);

					k = 0;
					j = 0;
					for (j = 7; j < 14; j++)
					{
						for (i = 0; i < 8; i++)
						{
							byteOut[0x08 + k] = kbInfo.groupMap.byteSelectEffect[j, i];
							k++;
						}
					}

					m_bSetWritableData = false;

					b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

					if (!b)
						return b;

					iTimeout = 0;
					while (!m_bSetWritableData)
					{
						Thread.Sleep(WAIT_TIME);
						iTimeout += WAIT_TIME;

						if (iTimeout >= TIME_OUT)
						{
							Protocol.OutputDebugString("[BribetorKB][setCEWritableData] TIME OUT");
							
							break;
						}
					}

					//send3
					byteOut[0x04] = (byte)(0x0E);
					// The last packet carries only columns 14 and 15: 16 bytes at offsets 8 to 23.
					byteOut[0x05] = (byte)(0x02);

					k = 0;
					j = 0;
					// Only offsets 8 to 23 are rewritten here; the rest of the 64 bytes keep their
					// values from the second packet.
					for (j = 14; j < 16; j++)
					{
						for (i = 0; i < 8; i++)
						{
							byteOut[0x08 + k] = kbInfo.groupMap.byteSelectEffect[j, i];
							k++;
						}
					}

					m_bSetWritableData = false;

					b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

					if (!b)
						return b;

					iTimeout = 0;
					while (!m_bSetWritableData)
					{
						Thread.Sleep(WAIT_TIME);
						iTimeout += WAIT_TIME;

						if (iTimeout >= TIME_OUT)
						{
							Protocol.OutputDebugString("[BribetorKB][setCEWritableData] TIME OUT");
							
							break;
						}
					}

					// Returns early so the common write at the end does not resend the last
					// packet.
					return b;
				}
				else if (kbInfo.groupMap.byteEffectIndex == 1)
				{
					// Effect index 1 packs one 15-byte block per effect entry, starting at offset
					// 4; four blocks fill the packet exactly (4 + 4 × 15 = 64).
					byteOut[0x02] = (byte)0x00;	
					byteOut[0x03] = kbInfo.groupMap.byteEffectIndex;	

					// Block i starts at 4 + i × 15. A non-null fifth entry would write past byte
					// 63 and throw IndexOutOfRangeException.
					for (int i = 0; i < kbInfo.effectModeData.Length; i++)
					{
						if (kbInfo.effectModeData[i] == null)
						{
							// Only this write for null entries is bounds-checked; block 3, for
							// example, ends at 4 + 3 × 15 + 14 = 63.
							if (19 + i * 15 < 64)
								byteOut[19 + i * 15] = (byte)0xff;
						}
						else
						{
							// Block layout: mode, speed and brightness, then two packed bytes from
							// Tools.BitToByteMix, then the extra byte, two colour levels and the
							// background RGB.
							byteOut[0x04 + i * 15] = kbInfo.effectModeData[i].byteSelectedEffect;
							byteOut[0x05 + i * 15] = kbInfo.effectModeData[i].byteSpeed;
							byteOut[0x06 + i * 15] = kbInfo.effectModeData[i].byteLightness;
							
							byte tmpByte1 = Tools.getInstance().BitToByteMix(kbInfo.effectModeData[i].byteDirection, kbInfo.effectModeData[i].byteWidth);
							byteOut[0x07 + i * 15] = tmpByte1;      

							tmpByte1 = Tools.getInstance().BitToByteMix(kbInfo.effectModeData[i].byteSingleDouble, kbInfo.effectModeData[i].byteRandColor);
							byteOut[0x08 + i * 15] = tmpByte1;      

							byteOut[0x09 + i * 15] = kbInfo.effectModeData[i].byteExt2;
							byteOut[0x0a + i * 15] = kbInfo.effectModeData[i].byteColorLevel1[0];
							byteOut[0x0b + i * 15] = kbInfo.effectModeData[i].byteColorLevel1[1];
							byteOut[0x0c + i * 15] = kbInfo.effectModeData[i].byteColorLevel1[2];

							byteOut[0x0d + i * 15] = kbInfo.effectModeData[i].byteColorLevel2[0];
							byteOut[0x0e + i * 15] = kbInfo.effectModeData[i].byteColorLevel2[1];
							byteOut[0x0f + i * 15] = kbInfo.effectModeData[i].byteColorLevel2[2];
							byteOut[0x10 + i * 15] = kbInfo.effectModeData[i].byteBackgroundR;
							byteOut[0x11 + i * 15] = kbInfo.effectModeData[i].byteBackgroundG;
							byteOut[0x12 + i * 15] = kbInfo.effectModeData[i].byteBackgroundB;
						}
					}
				}
			}
			else if (iType == (byte)Command.SetWritableData_ModeSetting)
			{
				// Mode setting sends only the selected record number in byte 4.
				byteOut[0x04] = kbInfo.multiColor.byteSelectedRecord;       

			}
			else if (iType == (byte)Command.SetWritableData_Frame)
			{
				byteOut[4] = kbInfo.frame.byteBreathing;      
				byteOut[5] = kbInfo.frame.byteColorCycle;
			}
			else if (iType == (byte)Command.SetWritableData_ExtLedData)
			{
				// The type of entry i_Index picks the layout, but the colours come from the first
				// entry of that type, which may be an earlier one. The search reads every entry up
				// to the match, so a null entry before it throws.
				if (kbInfo.effectModeData[i_Index].byteSelectedEffect == (byte)LED_MODE.EXTERNAL)
				{
					// Bytes 2 and 3 hold 0x07 and the first byte of entry 0's byteIndex, whichever
					// entry supplies the colours.
					byteOut[0x02] = 0x07;
					Array.Copy(kbInfo.effectModeData[0].byteIndex, 0, byteOut, 0x03, 1);

					int index = 0;
					for (int i = 0; i < kbInfo.effectModeData.Length; i++)
					{
						if (kbInfo.effectModeData[i].byteSelectedEffect == (byte)LED_MODE.EXTERNAL)
						{
							index = i;
							break;
						}
					}
					// Six rows of RGB, 18 bytes from 0x04 to 0x15.
					byteOut[0x04] = kbInfo.effectModeData[index].byteColorR_Row1;
					byteOut[0x05] = kbInfo.effectModeData[index].byteColorG_Row1;
					byteOut[0x06] = kbInfo.effectModeData[index].byteColorB_Row1;
					byteOut[0x07] = kbInfo.effectModeData[index].byteColorR_Row2;
					byteOut[0x08] = kbInfo.effectModeData[index].byteColorG_Row2;
					byteOut[0x09] = kbInfo.effectModeData[index].byteColorB_Row2;
					byteOut[0x0a] = kbInfo.effectModeData[index].byteColorR_Row3;
					byteOut[0x0b] = kbInfo.effectModeData[index].byteColorG_Row3;
					byteOut[0x0c] = kbInfo.effectModeData[index].byteColorB_Row3;
					byteOut[0x0d] = kbInfo.effectModeData[index].byteColorR_Row4;
					byteOut[0x0e] = kbInfo.effectModeData[index].byteColorG_Row4;
					byteOut[0x0f] = kbInfo.effectModeData[index].byteColorB_Row4;
					byteOut[0x10] = kbInfo.effectModeData[index].byteColorR_Row5;
					byteOut[0x11] = kbInfo.effectModeData[index].byteColorG_Row5;
					byteOut[0x12] = kbInfo.effectModeData[index].byteColorB_Row5;
					byteOut[0x13] = kbInfo.effectModeData[index].byteColorR_Row6;
					byteOut[0x14] = kbInfo.effectModeData[index].byteColorG_Row6;
					byteOut[0x15] = kbInfo.effectModeData[index].byteColorB_Row6;
				}
				else if (kbInfo.effectModeData[i_Index].byteSelectedEffect == (byte)LED_MODE.SEPARATE4)
				{
					// SEPARATE4 and SEPARATE2 share one layout and differ only in byte 2 (0x04 or
					// 0x05), with byte 3 fixed at 1.
					byteOut[0x02] = 0x04;
					byteOut[0x03] = 0x01;

					int index = 0;
					for (int i = 0; i < kbInfo.effectModeData.Length; i++)
					{
						if (kbInfo.effectModeData[i].byteSelectedEffect == (byte)LED_MODE.SEPARATE4)
						{
							index = i;
							break;
						}
					}

					// Count at 0x04, then 7 groups of location plus RGB from 0x05 to 0x20 (5 + 7 ×
					// 4 = 0x21), then the background at 0x21 to 0x23.
					byteOut[0x04] = kbInfo.effectModeData[index].byteSeparateCount;
					byteOut[0x05] = kbInfo.effectModeData[index].byteSeparateLocation[0];
					byteOut[0x06] = kbInfo.effectModeData[index].byteSeparateColor[0, 0];
					byteOut[0x07] = kbInfo.effectModeData[index].byteSeparateColor[0, 1];
					byteOut[0x08] = kbInfo.effectModeData[index].byteSeparateColor[0, 2];
					byteOut[0x09] = kbInfo.effectModeData[index].byteSeparateLocation[1];
					byteOut[0x0a] = kbInfo.effectModeData[index].byteSeparateColor[1, 0];
					byteOut[0x0b] = kbInfo.effectModeData[index].byteSeparateColor[1, 1];
					byteOut[0x0c] = kbInfo.effectModeData[index].byteSeparateColor[1, 2];
					byteOut[0x0d] = kbInfo.effectModeData[index].byteSeparateLocation[2];
					byteOut[0x0e] = kbInfo.effectModeData[index].byteSeparateColor[2, 0];
					byteOut[0x0f] = kbInfo.effectModeData[index].byteSeparateColor[2, 1];
					byteOut[0x10] = kbInfo.effectModeData[index].byteSeparateColor[2, 2];
					byteOut[0x11] = kbInfo.effectModeData[index].byteSeparateLocation[3];
					byteOut[0x12] = kbInfo.effectModeData[index].byteSeparateColor[3, 0];
					byteOut[0x13] = kbInfo.effectModeData[index].byteSeparateColor[3, 1];
					byteOut[0x14] = kbInfo.effectModeData[index].byteSeparateColor[3, 2];
					byteOut[0x15] = kbInfo.effectModeData[index].byteSeparateLocation[4];
					byteOut[0x16] = kbInfo.effectModeData[index].byteSeparateColor[4, 0];
					byteOut[0x17] = kbInfo.effectModeData[index].byteSeparateColor[4, 1];
					byteOut[0x18] = kbInfo.effectModeData[index].byteSeparateColor[4, 2];
					byteOut[0x19] = kbInfo.effectModeData[index].byteSeparateLocation[5];
					byteOut[0x1a] = kbInfo.effectModeData[index].byteSeparateColor[5, 0];
					byteOut[0x1b] = kbInfo.effectModeData[index].byteSeparateColor[5, 1];
					byteOut[0x1c] = kbInfo.effectModeData[index].byteSeparateColor[5, 2];
					byteOut[0x1d] = kbInfo.effectModeData[index].byteSeparateLocation[6];
					byteOut[0x1e] = kbInfo.effectModeData[index].byteSeparateColor[6, 0];
					byteOut[0x1f] = kbInfo.effectModeData[index].byteSeparateColor[6, 1];
					byteOut[0x20] = kbInfo.effectModeData[index].byteSeparateColor[6, 2];
					byteOut[0x21] = kbInfo.effectModeData[index].byteBackgroundR;
					byteOut[0x22] = kbInfo.effectModeData[index].byteBackgroundG;
					byteOut[0x23] = kbInfo.effectModeData[index].byteBackgroundB;
				}
				else if (kbInfo.effectModeData[i_Index].byteSelectedEffect == (byte)LED_MODE.SEPARATE2)
				{
					// Same layout as SEPARATE4, with 0x05 as the type byte.
					byteOut[0x02] = 0x05;
					byteOut[0x03] = 0x01;

					int index = 0;
					for (int i = 0; i < kbInfo.effectModeData.Length; i++)
					{
						if (kbInfo.effectModeData[i].byteSelectedEffect == (byte)LED_MODE.SEPARATE2)
						{
							index = i;
							break;
						}
					}

					byteOut[0x04] = kbInfo.effectModeData[index].byteSeparateCount;
					byteOut[0x05] = kbInfo.effectModeData[index].byteSeparateLocation[0];
					byteOut[0x06] = kbInfo.effectModeData[index].byteSeparateColor[0, 0];
					byteOut[0x07] = kbInfo.effectModeData[index].byteSeparateColor[0, 1];
					byteOut[0x08] = kbInfo.effectModeData[index].byteSeparateColor[0, 2];
					byteOut[0x09] = kbInfo.effectModeData[index].byteSeparateLocation[1];
					byteOut[0x0a] = kbInfo.effectModeData[index].byteSeparateColor[1, 0];
					byteOut[0x0b] = kbInfo.effectModeData[index].byteSeparateColor[1, 1];
					byteOut[0x0c] = kbInfo.effectModeData[index].byteSeparateColor[1, 2];
					byteOut[0x0d] = kbInfo.effectModeData[index].byteSeparateLocation[2];
					byteOut[0x0e] = kbInfo.effectModeData[index].byteSeparateColor[2, 0];
					byteOut[0x0f] = kbInfo.effectModeData[index].byteSeparateColor[2, 1];
					byteOut[0x10] = kbInfo.effectModeData[index].byteSeparateColor[2, 2];
					byteOut[0x11] = kbInfo.effectModeData[index].byteSeparateLocation[3];
					byteOut[0x12] = kbInfo.effectModeData[index].byteSeparateColor[3, 0];
					byteOut[0x13] = kbInfo.effectModeData[index].byteSeparateColor[3, 1];
					byteOut[0x14] = kbInfo.effectModeData[index].byteSeparateColor[3, 2];
					byteOut[0x15] = kbInfo.effectModeData[index].byteSeparateLocation[4];
					byteOut[0x16] = kbInfo.effectModeData[index].byteSeparateColor[4, 0];
					byteOut[0x17] = kbInfo.effectModeData[index].byteSeparateColor[4, 1];
					byteOut[0x18] = kbInfo.effectModeData[index].byteSeparateColor[4, 2];
					byteOut[0x19] = kbInfo.effectModeData[index].byteSeparateLocation[5];
					byteOut[0x1a] = kbInfo.effectModeData[index].byteSeparateColor[5, 0];
					byteOut[0x1b] = kbInfo.effectModeData[index].byteSeparateColor[5, 1];
					byteOut[0x1c] = kbInfo.effectModeData[index].byteSeparateColor[5, 2];
					byteOut[0x1d] = kbInfo.effectModeData[index].byteSeparateLocation[6];
					byteOut[0x1e] = kbInfo.effectModeData[index].byteSeparateColor[6, 0];
					byteOut[0x1f] = kbInfo.effectModeData[index].byteSeparateColor[6, 1];
					byteOut[0x20] = kbInfo.effectModeData[index].byteSeparateColor[6, 2];
					byteOut[0x21] = kbInfo.effectModeData[index].byteBackgroundR;
					byteOut[0x22] = kbInfo.effectModeData[index].byteBackgroundG;
					byteOut[0x23] = kbInfo.effectModeData[index].byteBackgroundB;
				}
			}
			// Common write for every case except group-mapping index 0; other subtypes send just
			// the two header bytes.
			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
			if (!b)
				return b;

			// A timeout only logs and breaks, so the result is still the write result.
			iTimeout = 0;
			while (!m_bSetWritableData)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
					Protocol.OutputDebugString("[BribetorKB][setWritableData] TIME OUT");
					
					break;
				}
			}

			return b;
		}

		/// <summary>
		/// Decodes a 0x52 read-back into a new ProtocolInfo. Profile, Frame, LightSetting and
		/// MenuOrder are decoded. The other subtypes the callback accepts return an empty
		/// ProtocolInfo.
		/// </summary>
		private void getWritableData_CBFunc(int iType, byte[] byteIn)
		{
			m_kbInfo = new ProtocolInfo();

            Protocol.OutputDebugString("[Flare][getWritableData][Frame][getWritableData_CBFunc][iType]" + iType.ToString());
            if (iType == (byte)Command.GetWritableData_Profile)
			{
				// Profile index is read from byte 4.
				m_kbInfo.profile.iProfileIndex = Convert.ToInt32(byteIn[1 + 3]);
			}
			else if (iType == (byte)Command.GetWritableData_Frame)
			{
				m_kbInfo.frame.byteBreathing = byteIn[1 + 3];
				m_kbInfo.frame.byteColorCycle = byteIn[2 + 3];

                Protocol.OutputDebugString("[Flare][getWritableData][Frame][getWritableData_CBFunc][in]" + byteIn[1 + 3].ToString() + "2:" + byteIn[2 + 3].ToString());
            }
			else if (iType == (byte)Command.GetWritableData_LightSetting)
			{
				// Only one entry is decoded, so the 12-byte stride with i is always zero here;
				// bytes 6 to 9 are not read.
				m_kbInfo.effectModeData = new EffectModeData[1];
				for (int i = 0; i < m_kbInfo.effectModeData.Length; i++)
				{
					m_kbInfo.effectModeData[i] = new EffectModeData();
					// Mode at offset 4 and speed at 5; the colour is at 0x0a to 0x0c and the
					// background at 0x0d to 0x0f.
					m_kbInfo.effectModeData[i].byteSelectedEffect = byteIn[0x04 + i * 12];      //mode
					m_kbInfo.effectModeData[i].byteSpeed = byteIn[0x05 + i * 12];      //speed
					m_kbInfo.effectModeData[i].byteColorR = byteIn[0x0a + i * 12];      //color    
					m_kbInfo.effectModeData[i].byteColorG = byteIn[0x0b + i * 12];      //color    
					m_kbInfo.effectModeData[i].byteColorB = byteIn[0x0c + i * 12];
					m_kbInfo.effectModeData[i].byteBackgroundR = byteIn[0x0d + i * 12];      //background    
					m_kbInfo.effectModeData[i].byteBackgroundG = byteIn[0x0e + i * 12];      //background    
					m_kbInfo.effectModeData[i].byteBackgroundB = byteIn[0x0f + i * 12];
				}
			}
			else if (iType == (byte)Command.GetWritableData_MenuOrder)
			{
				// Needs the kbInfoIn given to getWritableData, normally the result of
				// getConstantValue(All). If it is null, the exception is swallowed by the callback
				// before the flag is set, and getWritableData times out.
				int iMenuOrderSize = Convert.ToInt32(m_kbInfoIn.constantValue.byteSizeLedEffectMenuOrder);
				m_kbInfo.menuOrder.byteMenuOrder = new byte[iMenuOrderSize];
				Array.Copy(byteIn, 4, m_kbInfo.menuOrder.byteMenuOrder, 0, m_kbInfo.menuOrder.byteMenuOrder.Length);
			}
		}

		/// <summary>
		/// Sends GetWritableData with subtype iType and waits up to 3 s. It returns the write
		/// result and the decoded info, or false with null on timeout.
		/// </summary>
		public bool getWritableData(int iType, out ProtocolInfo kbInfo, ProtocolInfo kbInfoIn = null)
		{
			// Must be stored before the write, because the reply can be decoded on the reader
			// thread as soon as it arrives.
			m_kbInfoIn = kbInfoIn;

			m_bGetWritableData = false;
			bool b = false;
			byte[] byteOut = new byte[64];
			byte[] byteIn = new byte[64];

			byteOut[0] = (byte)Command.GetWritableData;

			byteOut[1] = System.Convert.ToByte(iType);

            Protocol.OutputDebugString("[Flare][getWritableData][Frame][iType]" + byteOut[1].ToString());
            Protocol.OutputDebugString("[Flare][getWritableData][Frame][Handle]" + m_hDevice.ToString());

            b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

			int iTimeout = 0;
			while (!m_bGetWritableData)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
					kbInfo = null;

                    Protocol.OutputDebugString("[Flare][getWritableData][Frame] TIME OUT");
                    return false;
				}
			}

			kbInfo = m_kbInfo;
			
			return b;
		}

		/// <summary>
		/// Uploads a macro to flash: a 4-byte header followed by 4 bytes for each step. The report
		/// is 4 + 4 × nLength bytes long rather than a fixed 64; for example, 5 steps give 24
		/// bytes.
		/// </summary>
		public bool executeMacroFlash(int iKey, ProtocolInfo sourceKBInfo, ProtocolInfo macroInfo)
		{
			m_bExecuteMacroFlash = false;
			int iLength = macroInfo.macroFlash.nLength;
			bool b = false;
			// Sized from nLength, and the loop runs nLength times, so macroSettings must hold at
			// least that many entries.
			byte[] byteOut = new byte[4 + iLength * 4];
			
			byteOut[0] = (byte)Command.ExecuteMacroFlash;
			byteOut[1] = sourceKBInfo.macroChoose.byteMacroKeyByte;     //key
			// Only the low byte of the length is sent. For example, 300 steps (0x012C) send 0x2C.
			byte[] lengthBytes = BitConverter.GetBytes(macroInfo.macroFlash.nLength);	//index
			byteOut[2] = lengthBytes[0];
			// Byte 3 is iKey; a value above 255 makes Convert.ToByte throw.
			byteOut[3] = System.Convert.ToByte(iKey);           //key2

			// Step i fills bytes 4 + 4i to 7 + 4i: key byte, event byte and two timer bytes. For
			// example, step 2 fills bytes 12 to 15.
			for (int i = 0; i < macroInfo.macroFlash.nLength; i++)
			{
				// The key bytes 0xf0, 0xf1, 0xe8, 0xe9 and 0xf2 are sent with 1 as the first
				// BitToByteMix argument; every other key byte uses 0.
				if (macroInfo.macroFlash.macroSettings[i].byteKeyByte == 0xf0 || 
					macroInfo.macroFlash.macroSettings[i].byteKeyByte == 0xf1 ||
					macroInfo.macroFlash.macroSettings[i].byteKeyByte == 0xe8 ||
					macroInfo.macroFlash.macroSettings[i].byteKeyByte == 0xe9 ||
					macroInfo.macroFlash.macroSettings[i].byteKeyByte == 0xf2) 
				{
					byteOut[4 + i * 4] = macroInfo.macroFlash.macroSettings[i].byteKeyByte;

					// Event strings map to a second argument: "001" gives 2, "010" gives 1, and
					// anything else, including null, gives 0.
					if (macroInfo.macroFlash.macroSettings[i].strKeyEvent == "001")
					{
						byteOut[4 + i * 4 + 1] = Tools.getInstance().BitToByteMix(1, 2);
					}
					else if (macroInfo.macroFlash.macroSettings[i].strKeyEvent == "010")
					{
						byteOut[4 + i * 4 + 1] = Tools.getInstance().BitToByteMix(1, 1);
					}
					else
					{
						byteOut[4 + i * 4 + 1] = Tools.getInstance().BitToByteMix(1, 0);
					}
					
					// Timer bytes are copied in array order, byteTimer[0] first.
					byteOut[4 + i * 4 + 2] = macroInfo.macroFlash.macroSettings[i].byteTimer[0];
					byteOut[4 + i * 4 + 3] = macroInfo.macroFlash.macroSettings[i].byteTimer[1];
				}
				else
				{
					// Same encoding as the branch above, apart from the 0 first argument.
					byteOut[4 + i * 4] = macroInfo.macroFlash.macroSettings[i].byteKeyByte;
					if (macroInfo.macroFlash.macroSettings[i].strKeyEvent == "001")
					{
						byteOut[4 + i * 4 + 1] = Tools.getInstance().BitToByteMix(0, 2);
					}
					else if (macroInfo.macroFlash.macroSettings[i].strKeyEvent == "010")
					{
						byteOut[4 + i * 4 + 1] = Tools.getInstance().BitToByteMix(0, 1);
					}
					else
					{
						byteOut[4 + i * 4 + 1] = Tools.getInstance().BitToByteMix(0, 0);
					}
					
					byteOut[4 + i * 4 + 2] = macroInfo.macroFlash.macroSettings[i].byteTimer[0];
					byteOut[4 + i * 4 + 3] = macroInfo.macroFlash.macroSettings[i].byteTimer[1];
				}
			}

			// A failed write returns at once, without waiting.
			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
			if (!b)
				return b;

			int iTimeout = 0;
			while (!m_bExecuteMacroFlash)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				// Unlike the setWritableData waits, this timeout is returned as false.
				if (iTimeout >= TIME_OUT)
				{
					Protocol.OutputDebugString("[BribetorKB][executeMacroFlash] TIME OUT");
					
					return false;
				}
			}

			return b;
		}

		/// <summary>
		/// Sends a profile flash command with subtype iKey in byte 1 and iMode in byte 4, then
		/// waits for the 0x50 acknowledgement. The callback accepts only the six named subtypes; a
		/// reply with any other subtype ends in the 3-second timeout and false.
		/// </summary>
		public bool executeProfileFlashCmd(int iKey, int iMode = 0)
		{
			m_bExecuteProfileFlashCmd = false;
			bool b = false;
			byte[] byteOut = new byte[64];
			byte[] byteIn = new byte[64];

			byteOut[0] = (byte)Command.ExecuteProfileFlash;
			// Values of iKey or iMode above 255 make Convert.ToByte throw.
			byteOut[1] = System.Convert.ToByte(iKey);
			byteOut[4] = System.Convert.ToByte(iMode);

			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

			if (!b)
				return b;

			int iTimeout = 0;
			while (!m_bExecuteProfileFlashCmd)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
                    Protocol.OutputDebugString("[BribetorKB][protocol][executeProfileFlashCmd] TIME OUT");
                    return false;
				}
			}

			return b;
		}

		/// <summary>
		/// Turns the 56 key-log bytes at report offsets 4 to 59 into 56 integers of 0 to 255.
		/// </summary>
		private void getKeyLog_CBFunc(int iType, byte[] byteIn)
		{
			m_iKeyLog = new int[56];
			byte[] tmp = new byte[56];
			// The report must be at least 60 bytes long, or Array.Copy throws and the callback
			// swallows it without setting the flag.
			Array.Copy(byteIn, 4, tmp, 0, 56);

			int index = 0;
			for (int i = 0; i < 56; i++)
			{
				// A fresh zeroed buffer for each byte, so only its lowest byte is non-zero.
				byte[] tmp1 = new byte[4];
				Array.Copy(tmp, i, tmp1, 0, 1);
				// BitConverter uses the machine's byte order; on little-endian Windows the single
				// byte becomes its own value, so 0xC8 gives 200.
				m_iKeyLog[index++] = BitConverter.ToInt32(tmp1, 0);
			}
		}

		/// <summary>
		/// Sends command 0x43 with subtype iKey and waits for the decoded log. It returns the write
		/// result and the array, or false with null after 3 s.
		/// </summary>
		public bool getKeyLog(int iKey, out int[] iKeyLog)
		{
			m_bGetKeyLog = false;
			bool b = false;
			byte[] byteOut = new byte[64];
			byte[] byteIn = new byte[64];
			byte[] tmp = new byte[48];

			// Enable, disable and read of the key log all use command 0x43 and differ only in the
			// subtype byte.
			byteOut[0x00] = (byte)0x43;
			byteOut[0x01] = System.Convert.ToByte(iKey);
			
			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

			int iTimeout = 0;
			while (!m_bGetKeyLog)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
					iKeyLog = null;
					Protocol.OutputDebugString("[BribetorKB][getKeyLog] TIME OUT");
					return false;
				}
			}

			// Hands out the array built by the callback; the next log reply creates a new array.
			iKeyLog = m_iKeyLog;

			return b;
		}

		/// <summary>
		/// Sends 0x43 with subtype iType. The wait ends only on a 0x43 reply with subtype 0x01 that
		/// is not also a GetKeyLog subtype, so it is meant to be called with iType 1.
		/// </summary>
		public bool EnableKeyLog(int iType)
		{
			m_bEnableKeyLog = false;
			bool b = false;
			byte[] byteOut = new byte[64];

			byteOut[0x00] = (byte)0x43;  
			byteOut[0x01] = System.Convert.ToByte(iType);

			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

			int iTimeout = 0;
			// Waits up to 3 s and returns false on timeout; otherwise it returns the write result.
			while (!m_bEnableKeyLog)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
					Protocol.OutputDebugString("[BribetorKB][EnableKeyLog] TIME OUT");
					return false;
				}
			}
			return b;
		}

		/// <summary>
		/// Sends 0x43 with subtype iType and waits for the 0x00 reply; that same reply also sets
		/// m_bSetKeyEvent.
		/// </summary>
		public bool DisableKeyLog(int iType)
		{
			// Only this flag is cleared here, although the expected reply sets m_bSetKeyEvent as
			// well.
			m_bDisableKeyLog = false;
			bool b = false;
			byte[] byteOut = new byte[64];

			byteOut[0x00] = (byte)0x43;  
			byteOut[0x01] = System.Convert.ToByte(iType);

			// The write result is not checked before waiting.
			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

			int iTimeout = 0;
			while (!m_bDisableKeyLog)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
					Protocol.OutputDebugString("[BribetorKB][EnableKeyLog] TIME OUT");
					return false;
				}
			}
			return b;
		}

		/// <summary>
		/// Sends 0x41 with subtype iType. The callback treats replies with subtype 0 or 1 as the
		/// acknowledgement, so other values end in the timeout.
		/// </summary>
		public bool SyncSwitch(int iType)
		{
			m_bSyncSwitch = false;
			bool b = false;
			byte[] byteOut = new byte[64];

			// The command byte is a literal here rather than a Command member.
			byteOut[0x00] = (byte)0x41;  
			byteOut[0x01] = System.Convert.ToByte(iType);

			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

			int iTimeout = 0;
			while (!m_bSyncSwitch)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
					Protocol.OutputDebugString("[BribetorKB][SyncSwitch] TIME OUT");
					return false;
				}
			}
			return b;
		}
		
		/// <summary>
		/// Sends Command.KeyEvent with the enable flag in byte 4 and byte 1 left at zero. It waits
		/// on m_bSetKeyEvent, which only a 0x43 reply with subtype 0x00 sets, and returns false
		/// after 3 s.
		/// </summary>
		public bool setKeyEvent(bool bEnable)
		{
			m_bSetKeyEvent = false;
			bool b = false;
			byte[] byteOut = new byte[64];
			byte[] byteIn = new byte[64];
			
			byteOut[0x00] = (byte)Command.KeyEvent;
			// Byte 4 is 1 to enable and 0 to disable.
			if (bEnable)
				byteOut[4] = 0x01;
			else
				byteOut[4] = 0x00;

			b = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

			int iTimeout = 0;
			// Like the other waits, this ends only when the reader thread sets the flag.
			while (!m_bSetKeyEvent)
			{
				Thread.Sleep(WAIT_TIME);
				iTimeout += WAIT_TIME;

				if (iTimeout >= TIME_OUT)
				{
					Protocol.OutputDebugString("[BribetorKB][setKeyEvent] TIME OUT");
					return false;
				}
			}

			return b;
		}
	}
}
