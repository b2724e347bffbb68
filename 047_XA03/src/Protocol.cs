/*
 * Drives a USB HID device through a native DLL loaded at run time. The DLL's exports are bound to
 * delegates, a handle is opened by vendor, product, usage and usage page, and a background thread
 * hands the DLL a callback that receives each incoming report. Commands are reports whose first
 * byte names the command and whose second byte names a subtype. Most command methods clear a
 * completion flag, write the report, then poll the flag every WAIT_TIME ms until the callback sets
 * it or TIME_OUT ms pass; the callback first parses the reply into the shared m_kbInfo or
 * m_iKeyLog. A second interface, opened by LoadLibraryAP_inter03, delivers unsolicited reports
 * that change the profile selection in MainPage, record a special key or trigger SetMute.
 * LoadLibraryAP must run before any other open or command, since only it binds the main-interface
 * delegates.
 */
using System;
using System.Text;
using System.IO;
using System.Windows;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Threading;

using System.Reflection;
using System.Management;

namespace XA03
{
    /// <summary>
    /// Used as a singleton through getInstance. All state below belongs to that one instance and is
    /// shared between the calling thread and the threads on which the native callbacks run.
    /// </summary>
    public class Protocol
    {
        /// <summary>
        /// Timeout paths report only through this kernel32 call, so their messages appear in an
        /// attached debugger or a debug-output viewer and not in any return value.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// LoadLibrary, GetProcAddress and FreeLibrary let the transfer DLL be bound at run time
        /// from a path beside the executable, instead of through fixed DllImport entries.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(String dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, String procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def,
                                                             StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// VID, PID, USAGE and USAGEPAGE select the interface used for commands. PID_IAP replaces
        /// PID when getHidHandle_IAP opens the device in IAP mode.
        /// </summary>
        private const int VID = 2821;
        private const int PID = 0x1900;  //Rev.30 
        private const int PID_IAP = 6401;
        private const int USAGE = 0x0001;
        private const int USAGEPAGE = 0xFF00;

        /// <summary>
        /// LoadLibraryAP_inter03 uses this set to open the second interface. It differs from the
        /// main set only in its usage page.
        /// </summary>
        private const int VID_03 = 2821;
        private const int PID_03 = 0x1900;  //Rev.30
        private const int USAGE_03 = 0x0001;
        private const int USAGEPAGE_03 = 0xffc0;      //Rev.30

        /// <summary>
        /// Key matrix size of 16 columns by 8 rows. It is used to walk the multiColor and groupMap
        /// tables and to split them across reports.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;

        /// <summary>
        /// Both values are in milliseconds. Each wait loop sleeps WAIT_TIME and adds it to a
        /// counter until the counter reaches TIME_OUT, so a wait gives up after about 300 sleeps,
        /// roughly three seconds.
        /// </summary>
        private const int TIME_OUT = 3000;
        private const int WAIT_TIME = 10;
        /// <summary>
        /// These values are stored in MODE_TYPE. The opening methods set it before they try to
        /// open, so it records the requested mode even when opening fails.
        /// </summary>
        public const int AP_MODE = 1;
        public const int IAP_MODE = 0;
        public const int UNKNOWN_MODE = -1;


        /// <summary>
        /// Managed copy of the Win32 OVERLAPPED layout with explicit offsets. Pointer shares offset
        /// 8 with Offset and OffsetHigh, as in the native union, and the declared 20-byte size
        /// matches a 4-byte IntPtr for hEvent at offset 16.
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
            [FieldOffset(8)]
            public IntPtr Pointer;
            [FieldOffset(16)]
            public IntPtr hEvent;
        }
        /// <summary>
        /// Returned by the native CreateReadEvent after each successful open. It is passed by
        /// reference to the read setup on the reader thread, and by value to CloseHidHandle when
        /// the handle is replaced.
        /// </summary>
        private OVERLAPPED m_olRead;

        /// <summary>
        /// These delegate types mirror the exports of InterruptTransfer.dll. Their parameter lists
        /// must match the native functions exactly, because Marshal.GetDelegateForFunctionPointer
        /// cannot check a pointer against the export it came from.
        /// </summary>
        private delegate IntPtr GetHidHandleDelegate(int iVid, int iPid, int iUsage, int iUsagePage, ref byte byteReportId);
        private delegate void InterruptTransferDelegate_Read(IntPtr hDevice, byte[] byteIn);
        /// <summary>
        /// Shape of the callback the DLL invokes for each report: a pointer to the report bytes and
        /// their count. The handlers copy these into a managed array before using them.
        /// </summary>
        private delegate void InterruptTransferDelegate_Read_CBfunc(IntPtr pByteIn, int nLength);
        private delegate bool InterruptTransferDelegate_Write(IntPtr hDevice, byte byteReportId, byte[] byteOut);
        private delegate void CloseHidHandleDelegate(IntPtr hDevice, OVERLAPPED hRead);
        /// <summary>
        /// The callback is marshalled as a raw function pointer, so the native side holds only the
        /// pointer and no reference that the garbage collector can see.
        /// </summary>
        private delegate void SetInterruptTransferReadEventDelegate(IntPtr hDevice, ref OVERLAPPED olRead, [MarshalAs(UnmanagedType.FunctionPtr)]InterruptTransferDelegate_Read_CBfunc CallBackFun);
        private delegate OVERLAPPED CreateReadEventDelegate();

        /// <summary>
        /// Assigned only in LoadLibraryAP. Until that has run, getHidHandle and every command
        /// method call through null delegates.
        /// </summary>
        private GetHidHandleDelegate m_GetHidHandle;
        private InterruptTransferDelegate_Write m_InterruptTransfer_Write;
        private CloseHidHandleDelegate m_CloseHidHandle;
        private SetInterruptTransferReadEventDelegate m_SetInterruptTransferReadEvent;
        /// <summary>
        /// Keeping the callback delegate in a field keeps it reachable for as long as this instance
        /// lives. The native side needs this, because it may call the pointer at any time after the
        /// read setup.
        /// </summary>
        private InterruptTransferDelegate_Read_CBfunc m_InterruptTransfer_Read_CBfunc;
        private CreateReadEventDelegate m_CreateReadEvent;


        private IntPtr m_hReadEvent = IntPtr.Zero;
        /// <summary>
        /// m_hDll, m_hDevice and m_tdInterruptInCBFunc together describe the open main interface.
        /// When the interface is reopened they are released in this order: handle, reader thread,
        /// library.
        /// </summary>
        private IntPtr m_hDll = IntPtr.Zero;
        private IntPtr m_hDevice = IntPtr.Zero;
        private String m_strDllPath = string.Empty;
        private Thread m_tdInterruptInCBFunc = null;
        /// <summary>
        /// The _interface03 fields hold a separate set of handles, thread, read structure and
        /// delegates for the second interface, so both interfaces can be open at the same time.
        /// </summary>
        private Thread m_tdInterruptInCBFunc_interface03 = null;
        private IntPtr m_hDevice_interface03 = IntPtr.Zero;
        private IntPtr m_hReadEvent_interface03 = IntPtr.Zero;
        private IntPtr m_hDll_interface03 = IntPtr.Zero;
        private OVERLAPPED m_olRead_interface03;
        private String m_strDllPath_interface03 = string.Empty;

        /// <summary>
        /// Same signatures as the main-interface delegates, declared as separate types for the
        /// second interface.
        /// </summary>
        private delegate IntPtr GetHidHandleDelegate_interface03(int iVid, int iPid, int iUsage, int iUsagePage, ref byte byteReportId);
        private delegate void InterruptTransferDelegate_Read_interface03(IntPtr hDevice, byte[] byteIn);
        private delegate void InterruptTransferDelegate_Read_CBfunc_interface03(IntPtr pByteIn, int nLength);
        private delegate bool InterruptTransferDelegate_Write_interface03(IntPtr hDevice, byte byteReportId, byte[] byteOut);
        private delegate void CloseHidHandleDelegate_interface03(IntPtr hDevice, OVERLAPPED hRead);
        private delegate void SetInterruptTransferReadEventDelegate_interface03(IntPtr hDevice, ref OVERLAPPED olRead, [MarshalAs(UnmanagedType.FunctionPtr)]InterruptTransferDelegate_Read_CBfunc_interface03 CallBackFun);
        private delegate OVERLAPPED CreateReadEventDelegate_interface03();

        private GetHidHandleDelegate_interface03 m_GetHidHandle_interface03;
        private InterruptTransferDelegate_Write_interface03 m_InterruptTransfer_Write_interface03;
        private CloseHidHandleDelegate_interface03 m_CloseHidHandle_interface03;
        private SetInterruptTransferReadEventDelegate_interface03 m_SetInterruptTransferReadEvent_interface03;
        private InterruptTransferDelegate_Read_CBfunc_interface03 m_InterruptTransfer_Read_CBfunc_interface03;
        private CreateReadEventDelegate_interface03 m_CreateReadEvent_interface03;

        /// <summary>
        /// Holds the most recent reply parsed by a callback. Each parser allocates a new
        /// ProtocolInfo here, and the waiting command method passes that object to its caller once
        /// its flag is set.
        /// </summary>
        private ProtocolInfo m_kbInfo = null;
        /// <summary>
        /// Input handed to getWritableData. The 0x29 reply parser reads the menu-order length from
        /// it.
        /// </summary>
        private ProtocolInfo m_kbInfoIn = null;
        /// <summary>
        /// Filled with 56 values by getKeyLog_CBFunc and returned by getKeyLog.
        /// </summary>
        private Int32[] m_iKeyLog = null;

        /// <summary>
        /// Completion flags, one per reply kind. The read callback sets a flag when a matching
        /// reply arrives, and the command method that sent the request polls it until it is set or
        /// the wait times out.
        /// </summary>
        private bool m_bGetInfo = false;
        private bool m_bGetConstantValue = false;
        private bool m_bGetTarget = false;
        private bool m_bSetTarget = false;
        private bool m_bSetWritableData = false;
        private bool m_bGetWritableData = false;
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
        /// Subtype of the pending getInfo request. Besides its fixed list, the callback accepts a
        /// 0x12 reply whose second byte equals this value.
        /// </summary>
        private int m_iGetInfoType = 0x00;
        /// <summary>
        /// The native GetHidHandle fills this through its ref parameter. It is then sent with every
        /// write on the main interface.
        /// </summary>
        private byte m_byteReportId = 0;
        /// <summary>
        /// Reset to 0x03 before each open of the second interface, because GetHidHandle may
        /// overwrite it through its ref parameter.
        /// </summary>
        private byte m_byteReportId03 = 0x03;
        private int m_iGetMultiLanType = 0x00;
        /// <summary>
        /// Public mode marker, written with AP_MODE or IAP_MODE by the methods that open a handle.
        /// </summary>
        public int MODE_TYPE = IAP_MODE;
        private bool m_bFnKey = false;

        /// <summary>
        /// Shared instance, created lazily by getInstance and dropped by Destroy.
        /// </summary>
        private static Protocol m_instance = null;

        // For Singleton
        public Protocol()
        {
        }

        /// <summary>
        /// Creates the instance on the first call and returns the same one afterwards. There is no
        /// locking around the null check.
        /// </summary>
        public static Protocol getInstance()
        {
            if (m_instance == null) 
                m_instance = new Protocol();
            return m_instance;
        }

        /// <summary>
        /// Only the static reference is cleared. The old instance keeps its open handles, reader
        /// threads and loaded library, and the next getInstance call builds a fresh instance with
        /// no library bound.
        /// </summary>
        public void Destroy()
        {
            m_instance = null;
        }

        /// <summary>
        /// Loads InterruptTransfer.dll, binds its exports, opens the main interface and starts the
        /// reader thread. Returns true only if a device handle was obtained.
        /// </summary>
        public bool LoadLibraryAP()
        {
            MODE_TYPE = AP_MODE;
            bool bRtn = false;

            // Teardown happens only when a device handle exists. The handle is closed first, then
            // the reader thread is stopped, and only then is the library freed, so no thread is
            // still inside the DLL's code when it unloads.
            if (m_hDevice != IntPtr.Zero)
            {
                m_CloseHidHandle(m_hDevice, m_olRead);
                m_hDevice = IntPtr.Zero;

                if (m_tdInterruptInCBFunc != null)
                {
                    // Thread.Abort on a thread that is running native code takes effect only when
                    // control returns to managed code. Join therefore waits until the native read
                    // call comes back.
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

            // The path is built from the entry assembly's folder. It resolves to
            // Protocol\Interrupt\InterruptTransfer.dll beside the executable, whatever the current
            // working directory.
            String strData = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            m_hDll = LoadLibrary(strData + "\\Protocol\\Interrupt\\InterruptTransfer.dll");

            // Each export is looked up by name and wrapped in a delegate of the matching type. A
            // missing export yields a zero address, which GetDelegateForFunctionPointer rejects
            // with an exception.
            IntPtr pAddressOfFunctionToCall;
            pAddressOfFunctionToCall = GetProcAddress(m_hDll, "GetHidHandle");
            m_GetHidHandle = (GetHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfFunctionToCall, typeof(GetHidHandleDelegate));

            pAddressOfFunctionToCall = GetProcAddress(m_hDll, "InterruptTransfer_Write");
            m_InterruptTransfer_Write = (InterruptTransferDelegate_Write)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfFunctionToCall, typeof(InterruptTransferDelegate_Write));

            pAddressOfFunctionToCall = GetProcAddress(m_hDll, "CreateReadEvent");
            m_CreateReadEvent = (CreateReadEventDelegate)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfFunctionToCall, typeof(CreateReadEventDelegate));

            pAddressOfFunctionToCall = GetProcAddress(m_hDll, "CloseHidHandle");
            m_CloseHidHandle = (CloseHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfFunctionToCall, typeof(CloseHidHandleDelegate));

            pAddressOfFunctionToCall = GetProcAddress(m_hDll, "SetInterruptTransferReadEvent");
            m_SetInterruptTransferReadEvent = (SetInterruptTransferReadEventDelegate)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfFunctionToCall, typeof(SetInterruptTransferReadEventDelegate));

            // Created from the instance method, so native callbacks land in
            // InterruptTransfer_Read_CBFunc with access to this instance's flags.
            m_InterruptTransfer_Read_CBfunc = new InterruptTransferDelegate_Read_CBfunc(InterruptTransfer_Read_CBFunc);


            // Opens with the fixed main-interface identifiers. The report ID is passed by
            // reference so the DLL can set the value that later writes use.
            m_hDevice = m_GetHidHandle(VID, PID, USAGE, USAGEPAGE, ref m_byteReportId);
            if (m_hDevice == IntPtr.Zero)
                return false;
            else
            {
                // The read structure is created before the thread starts, because the thread
                // passes m_olRead to the native read setup.
                m_olRead = m_CreateReadEvent();
                m_tdInterruptInCBFunc = new Thread(InterruptInCBFuncThread);
                m_tdInterruptInCBFunc.Start();
                return true;
            }
        }
        /// <summary>
        /// Same sequence as LoadLibraryAP for the second interface, with its own library handle,
        /// delegates and reader thread. Reports from this interface go to
        /// InterruptTransfer_Read_CBFunc_interface03.
        /// </summary>
        public bool LoadLibraryAP_inter03()
        {
            MODE_TYPE = AP_MODE;
            bool bRtn = false;

            if (m_hDevice_interface03 != IntPtr.Zero)
            {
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

            String strData = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // Loading the same DLL path again returns the module that is already loaded and raises
            // its reference count. Each interface's FreeLibrary therefore drops only its own
            // reference.
            m_hDll_interface03 = LoadLibrary(strData + "\\Protocol\\Interrupt\\InterruptTransfer.dll");

            IntPtr pAddressOfFunctionToCall;
            pAddressOfFunctionToCall = GetProcAddress(m_hDll_interface03, "GetHidHandle");
            m_GetHidHandle_interface03 = (GetHidHandleDelegate_interface03)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfFunctionToCall, typeof(GetHidHandleDelegate_interface03));

            pAddressOfFunctionToCall = GetProcAddress(m_hDll_interface03, "InterruptTransfer_Write");
            m_InterruptTransfer_Write_interface03 = (InterruptTransferDelegate_Write_interface03)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfFunctionToCall, typeof(InterruptTransferDelegate_Write_interface03));

            pAddressOfFunctionToCall = GetProcAddress(m_hDll_interface03, "CreateReadEvent");
            m_CreateReadEvent_interface03 = (CreateReadEventDelegate_interface03)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfFunctionToCall, typeof(CreateReadEventDelegate_interface03));

            pAddressOfFunctionToCall = GetProcAddress(m_hDll_interface03, "CloseHidHandle");
            m_CloseHidHandle_interface03 = (CloseHidHandleDelegate_interface03)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfFunctionToCall, typeof(CloseHidHandleDelegate_interface03));

            pAddressOfFunctionToCall = GetProcAddress(m_hDll_interface03, "SetInterruptTransferReadEvent");
            m_SetInterruptTransferReadEvent_interface03 = (SetInterruptTransferReadEventDelegate_interface03)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfFunctionToCall, typeof(SetInterruptTransferReadEventDelegate_interface03));

            m_InterruptTransfer_Read_CBfunc_interface03 = new InterruptTransferDelegate_Read_CBfunc_interface03(InterruptTransfer_Read_CBFunc_interface03);

            // Restored before every open, because the previous open may have changed it through
            // the ref parameter.
            m_byteReportId03 = 0x03;
            // Differs from the main open only in the usage page, which selects the second
            // interface of the same device.
            m_hDevice_interface03 = m_GetHidHandle_interface03(VID_03, PID, USAGE, USAGEPAGE_03, ref m_byteReportId03);
            if (m_hDevice_interface03 == IntPtr.Zero)
                return false;
            else
            {
                m_olRead_interface03 = m_CreateReadEvent_interface03();
                m_tdInterruptInCBFunc_interface03 = new Thread(InterruptInCBFuncThread_interface03);
                m_tdInterruptInCBFunc_interface03.Start();
                return true;
            }
        }
        /// <summary>
        /// Reader thread body for the main interface. It hands the DLL the device handle, the read
        /// structure and the callback, and each report the DLL reads is then delivered to
        /// InterruptTransfer_Read_CBFunc.
        /// </summary>
        private void InterruptInCBFuncThread()
        {
            m_SetInterruptTransferReadEvent(m_hDevice, ref m_olRead, m_InterruptTransfer_Read_CBfunc);
        }

        /// <summary>
        /// Reader thread body for the second interface. It passes that interface's handle, read
        /// structure and callback in the same way.
        /// </summary>
        private void InterruptInCBFuncThread_interface03()
        {
            m_SetInterruptTransferReadEvent_interface03(m_hDevice_interface03, ref m_olRead_interface03, m_InterruptTransfer_Read_CBfunc_interface03);
        }
        /// <summary>
        /// Handles reports from the second interface in three cases chosen by the first byte. 0x80
        /// updates the profile selection in MainPage, 0x02 or 0x40 records a special key, and
        /// anything else is treated as a key bitmap checked against the mute table. Every exception
        /// is swallowed, including one from a report shorter than the indices read.
        /// </summary>
        private void InterruptTransfer_Read_CBFunc_interface03(IntPtr pByteIn, int nLength)
        {
            try
            {
                // The native buffer is copied into a managed array, so the bytes stay valid after
                // the callback returns, including inside the queued UI work below.
                byte[] byteIn = new byte[nLength];
                Marshal.Copy(pByteIn, byteIn, 0, nLength);




                // v becomes the bit position of a set bit and col the index of its byte. Both stay
                // 0 when the report has no set bit.
                int v = 0;
                int col = 0;
                if (byteIn[0] == 0x80)
                {
                    // The update goes through the thread pool and then the MainPage dispatcher.
                    // This callback returns to the native reader at once, and the list control is
                    // changed only on its UI thread.
                    ThreadPool.QueueUserWorkItem(delegate (object o)
                    {
                        MainPage.getInstance().Dispatcher.BeginInvoke(new Action(() =>
                        {

                            // Byte 2 carries one set bit that picks the profile row: 0x02 to 0x20
                            // map to rows 0 to 4, and 0x01 maps to row 5. Any other value leaves
                            // the selection unchanged. Example: byteIn[2] = 0x08 selects row 2.
                            if ((byteIn[0] == 0x80) && (byteIn[2] == 0x02))
                            {
                                MainPage.getInstance().lvProfileOnKb.SelectedIndex = 0;
                            }
                            else if ((byteIn[0] == 0x80) && (byteIn[2] == 0x04))
                            {
                                MainPage.getInstance().lvProfileOnKb.SelectedIndex = 1;
                            }
                            else if ((byteIn[0] == 0x80) && (byteIn[2] == 0x08))
                            {
                                MainPage.getInstance().lvProfileOnKb.SelectedIndex = 2;
                            }
                            else if ((byteIn[0] == 0x80) && (byteIn[2] == 0x10))
                            {
                                MainPage.getInstance().lvProfileOnKb.SelectedIndex = 3;
                            }
                            else if ((byteIn[0] == 0x80) && (byteIn[2] == 0x20))
                            {
                                MainPage.getInstance().lvProfileOnKb.SelectedIndex = 4;
                            }
                            else if ((byteIn[0] == 0x80) && (byteIn[2] == 0x01))
                            {
                                MainPage.getInstance().lvProfileOnKb.SelectedIndex = 5;
                            }
                        }));

                    });
                }
                else if (byteIn[0] == 0x02 || byteIn[0] == 0x40)
                {
                    // The special-key parser stores byte 0 itself, so getSpecialKey later returns
                    // 0x02 or 0x40 in specialkey.byteHotKey.
                    getSpecialKey_CBFunc(byteIn[1], byteIn);
                }
                else
                {
                    // Scans the first 20 bytes. Each non-zero byte sets col to its index and v to
                    // its bit position, so the last non-zero byte wins; example: only byteIn[3] =
                    // 0x10 gives col 3 and v 4. A byte with more than one bit set matches no
                    // branch and keeps the earlier v.
                    for (int i = 0; i < 20; i++)
                        if (byteIn[i] != 0x00)
                        {
                            if (byteIn[i] == 0x01)
                                 v = 0;
                            else if (byteIn[i] == 0x02)
                                 v = 1;
                            else if (byteIn[i] == 0x04)
                                 v = 2;
                            else if (byteIn[i] == 0x08)
                                 v = 3;
                            else if (byteIn[i] == 0x10)
                                v = 4;
                            else if (byteIn[i] == 0x20)
                                 v = 5;
                            else if (byteIn[i] == 0x40)
                                 v = 6;
                            else if (byteIn[i] == 0x80)
                                 v = 7;
                            col = i;
                        }
                    // col and v index the two bitmap tables, which give the indices into
                    // Customize's Mic_Mute table. A value of 1 there calls MainPage.SetMute.
                    if (Customize.getInstance().Mic_Mute[KeyTable.BIT_MAP_Y[col, v], KeyTable.BIT_MAP_X[col, v]] == 1)
                    {
                        MainPage.getInstance().SetMute();
                    }
                }
            }
            catch (Exception)
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Parses replies on the main interface by matching the command byte and the subtype. A
        /// match runs the reply parser, if there is one, before setting the flag that the caller
        /// polls; this order matters, because the caller reads m_kbInfo as soon as the flag is
        /// true. Unmatched reports are ignored, and a swallowed exception leaves the flag unset, so
        /// the caller times out.
        /// </summary>
        private void InterruptTransfer_Read_CBFunc(IntPtr pByteIn, int nLength)
        {
            try
            {
                byte[] byteIn = new byte[nLength];
                
                Marshal.Copy(pByteIn, byteIn, 0, nLength);

                // A 0x12 reply completes both getInfo and getMultiLayout. Besides the fixed
                // subtypes, it accepts the subtype last requested through getInfo.
                if (byteIn[0] == 0x12 && (byteIn[1] == 0x01 || byteIn[1] == 0x00 || byteIn[1] == 0x20 || byteIn[1] == 0x12 || byteIn[1] == m_iGetInfoType))
                {
                    getInfo_CBFunc(byteIn[1], byteIn);
                    m_bGetInfo = true;
                }
                else if (byteIn[0] == 0x40 && (byteIn[1] == 0x00 || byteIn[1] == 0x20 || byteIn[1] == 0x60 || byteIn[1] == 0x61 || byteIn[1] == 0x62 || byteIn[1] == 0x63))
                {
                    getConstantValue_CBFunc(byteIn[1], byteIn);
                    m_bGetConstantValue = true;
                }
                else if (byteIn[0] == 0x51 && (byteIn[1] == 0x00 || byteIn[1] == 0x2C || byteIn[1] == 0xA0 || byteIn[1] == 0x30 || byteIn[1] == 0xA8 || byteIn[1] == 0x18 || byteIn[1] == 0x20 || byteIn[1] == 0x29 || byteIn[1] == 0x91 || byteIn[1] == 0x90))
                {
                    // Acknowledgements for setWritableData and setCEWritableData carry no data, so
                    // only the flag is set. A write with a subtype outside this list is never
                    // acknowledged, and its caller waits until TIME_OUT.
                    m_bSetWritableData = true;
                }
                else if (byteIn[0] == 0x52 && (byteIn[1] == 0x00 || byteIn[1] == 0x2C || byteIn[1] == 0xA0 || byteIn[1] == 0x30 || byteIn[1] == 0xA8 || byteIn[1] == 0x20 || byteIn[1] == 0x29 || byteIn[1] == 0x91 || byteIn[1] == 0x90))
                {
                    // Only these subtypes complete getWritableData. Any other subtype, 0x18
                    // included, runs until TIME_OUT.
                    getWritableData_CBFunc(byteIn[1], byteIn);
                    m_bGetWritableData = true;
                }
                else if (byteIn[0] == 0x53)
                    m_bExecuteMacroFlash = true;
                else if (byteIn[0] == 0x50 && (byteIn[1] == 0x00 || byteIn[1] == 0x10 || byteIn[1] == 0x20 || byteIn[1] == 0x55 || byteIn[1] == 0x00 || byteIn[1] == 0x01))
                {
                    // These subtypes complete executeProfileFlashCmd. Other 0x50 replies are
                    // ignored.
                    m_bExecuteProfileFlashCmd = true;
                }
                else if (byteIn[0] == 0x43 && (byteIn[1] == 0x80 || byteIn[1] == 0x81 || byteIn[1] == 0x82))
                {
                    // Subtypes 0x80 to 0x82 carry key-log data. 0x01 and 0x00 acknowledge enabling
                    // and disabling.
                    getKeyLog_CBFunc(byteIn[1], byteIn);
                    m_bGetKeyLog = true;
                }
                else if (byteIn[0] == 0x43 && (byteIn[1] == 0x01))
                {
                    m_bEnableKeyLog = true;
                }
                else if (byteIn[0] == 0x43 && (byteIn[1] == 0x00))
                {
                    // One 0x00 reply releases both DisableKeyLog and setKeyEvent, because
                    // setKeyEvent sends 0x43 with a zero subtype.
                    m_bDisableKeyLog = true;
                    m_bSetKeyEvent = true;
                }
                else if (byteIn[0] == 0x41 && (byteIn[1] == 0x01 || byteIn[1] == 0x00))
                {
                    // Either subtype 0x01 or 0x00 completes SyncSwitch, whichever was requested.
                    m_bSyncSwitch = true;
                }
            }
            catch (Exception)
            {
                // Do nothing
            }
        }

        public string getDllPath()
        {
            return m_strDllPath;
        }

        /// <summary>
        /// Reopens the main interface with the AP product ID without reloading the DLL.
        /// </summary>
        public bool getHidHandle()
        {
            MODE_TYPE = AP_MODE;
            return getHidHandle(VID, PID, USAGE,USAGEPAGE);
        }


        /// <summary>
        /// Reopens the main interface with PID_IAP and records IAP mode.
        /// </summary>
        public bool getHidHandle_IAP()
        {
            MODE_TYPE = IAP_MODE;
            return getHidHandle(VID, PID_IAP, USAGE, USAGEPAGE);
        }
        /// <summary>
        /// Closes any open main-interface handle and stops its reader thread, then opens the given
        /// identifiers and restarts the reader. The loaded library and its bound delegates are
        /// kept, so LoadLibraryAP must already have run.
        /// </summary>
        public bool getHidHandle(int iVid, int iPid, int iUsage,int iUsagePage)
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

            // m_byteReportId carries over from the last open, and this call may update it.
            m_hDevice = m_GetHidHandle(iVid, iPid, iUsage,iUsagePage, ref m_byteReportId);
            if (m_hDevice == IntPtr.Zero)
                return false;
            else
            {
                // As in LoadLibraryAP, the read structure must exist before the reader thread
                // starts using it.
                m_olRead = m_CreateReadEvent();
                m_tdInterruptInCBFunc = new Thread(InterruptInCBFuncThread);
                m_tdInterruptInCBFunc.Start();
                return true;
            }
        }

        /// <summary>
        /// A fresh ProtocolInfo is created for each reply, so an object already returned to a
        /// caller is not changed later. Subtype 0x12 copies two layout bytes from offset 4; every
        /// other subtype copies four version bytes from offset 4.
        /// </summary>
        private void getInfo_CBFunc(int iType, byte[] byteIn)
        {

            m_kbInfo = new ProtocolInfo();

            if(iType == 0x12)
            {
                Array.Copy(byteIn, 4, m_kbInfo.multilayout.byteLayout, 0, 2); 
            }
            else
              Array.Copy(byteIn, 4, m_kbInfo.fwInfo.byteVersion, 0, 4);

        }

        /// <summary>
        /// Sends 0x12 with the subtype, then waits for the callback to parse the reply. On success
        /// kbInfo is the parsed object and the result is the write result; on timeout kbInfo is
        /// null and the result is false.
        /// </summary>
        public bool getInfo(int iType, out ProtocolInfo kbInfo)
        {
            m_iGetInfoType = 0x00;
            m_bGetInfo = false;
            bool bRtn = false;
            byte[] byteOut = new byte[0x40];
            byte[] byteIn = new byte[0x40];
            byteOut[0] = 0x12;
            byteOut[1] = Convert.ToByte(iType);
            // Stored before the write, so the callback already accepts a reply with this subtype
            // when it arrives.
            m_iGetInfoType = iType;
            bRtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int i = 0;
            // The write result is not checked before waiting, so a failed write still leads to the
            // full TIME_OUT wait.
            while (!m_bGetInfo)
            {
                if (i >= TIME_OUT)
                {
                    kbInfo = null;
                    OutputDebugString("[XA03][getInfo] TIME OUT");
                    return false;

                }

                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            }

            kbInfo = m_kbInfo;
            return bRtn;
        }

        /// <summary>
        /// Runs on the second interface's callback thread. It replaces the shared m_kbInfo with an
        /// object that holds only the hot-key byte.
        /// </summary>
        private void getSpecialKey_CBFunc(int iType, byte[] byteIn)
        {
            
            
            m_kbInfo = new ProtocolInfo();
            m_kbInfo.specialkey.byteHotKey = byteIn[0];
            
        }

        /// <summary>
        /// Returns the object last stored in m_kbInfo and swaps in an empty one, so each stored
        /// special key is handed out once. Nothing is sent to the device, and the bool result is
        /// false on every call.
        /// </summary>
        public bool getSpecialKey(int iType, out ProtocolInfo kbInfo)
        {
            bool bRtn = false;

            kbInfo = m_kbInfo;
            m_kbInfo = new ProtocolInfo();

            return bRtn;
        }

        /// <summary>
        /// Same exchange as getInfo, sharing m_bGetInfo and getInfo_CBFunc. The callback does not
        /// consult m_iGetMultiLanType and recognises the reply only through its fixed subtype list;
        /// with subtype 0x12 the parsed object holds the two layout bytes.
        /// </summary>
        public bool getMultiLayout(int iType, out ProtocolInfo kbInfo)
        {
            m_iGetMultiLanType = 0x00;
            m_bGetInfo = false;
            bool bRtn = false;
            byte[] byteOut = new byte[0x40];
            byte[] byteIn = new byte[0x40];
            byteOut[0] = 0x12;
            byteOut[1] = Convert.ToByte(iType);
            m_iGetMultiLanType = iType;
            
            bRtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int i = 0;
            while (!m_bGetInfo)
            {
                if (i >= TIME_OUT)
                {
                    kbInfo = null;
                    OutputDebugString("[XA03][GetMultiLan] TIME OUT");
                    return false;
                }

                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            }

            kbInfo = m_kbInfo;
            return bRtn;
        }

        /// <summary>
        /// Sends 0x11 with the subtype and returns the write result at once. No reply is awaited.
        /// </summary>
        public bool reset(int iType)
        {
            bool bRtn = false;

            byte[] byteOut = new byte[0x40];
            byte[] byteIn = new byte[0x40];

            byteOut[0] = 0x11;
            byteOut[1] = Convert.ToByte(iType);

            bRtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            if (!bRtn)
                return bRtn;
            

            return bRtn;
        }


        /// <summary>
        /// Parses a 0x40 reply into a fresh ProtocolInfo according to its subtype. Subtype 0x61
        /// leaves that object empty, and all other unlisted subtypes do the same.
        /// </summary>
        private void getConstantValue_CBFunc(int iType, byte[] byteIn)
        {

            
            
            m_kbInfo = new ProtocolInfo();
            if (iType == 0x00)
            {
                // Four protocol version bytes come from offsets 4 to 7.
                for (int i = 4; i < 8; i++)
                    m_kbInfo.constantValue.byteProtocolVersion[i - 4] = byteIn[i];
            }
            else if (iType == 0x20)
            {
                // Six size values come from bytes 4 to 9, in the order assigned below.
                m_kbInfo.constantValue.byteSizeProfile = byteIn[4];
                m_kbInfo.constantValue.byteSizeMacroEachProfile = byteIn[5];
                m_kbInfo.constantValue.byteSizeLedEffectGroup = byteIn[6];
                m_kbInfo.constantValue.byteSizeLedEffectMode = byteIn[7];
                m_kbInfo.constantValue.byteSizeLedEffectMenuOrder = byteIn[8];
                m_kbInfo.constantValue.byteSizeLedRecords = byteIn[9];
            }
            else if (iType == 0x60)
            {
                m_kbInfo.constantValue.byteConnected_20P[0] = byteIn[4];
                m_kbInfo.constantValue.byteConnected_20P[1] = byteIn[5];
            }
            else if (iType == 0x61)
            {
                return;
            }
            else if (iType == 0x63)
            {
                // The profile and effect indices come from bytes 8 and 9; bytes 4 to 7 are not
                // read.
                m_kbInfo.constantValue.workState.iProfileIndex = byteIn[8];
                m_kbInfo.constantValue.workState.iEffectIndex = byteIn[9];
            }
            else if (iType == 0x62)
            {
                // Sixteen bytes from offset 4, one per column, are scanned. The first 0 bit found,
                // taken from the lowest bit up within the first column that has one, picks the key
                // looked up in KeyTable.
                byte[] byteWord = new byte[16];
                Array.Copy(byteIn, 4, byteWord, 0, 16);

                for (int i = 0; i < byteWord.Length; i++)
                {
                    // Convert.ToString drops leading zeros, and one added '0' is enough, because
                    // the lowest 0 bit is either among the printed digits or is the bit just above
                    // the highest 1. Example: 0x3F prints "111111", becomes "0111111", and the
                    // scan finds row 6. 0xFF has no 0 bit, so the scan moves to the next column.
                    String str = Convert.ToString(byteWord[i], 2);
                    if (str.Length < 8)
                        str = '0' + str;
                    // The scan starts at the last character, which is the lowest bit, so the row
                    // equals the bit position. Example: 0xFE gives "11111110"; j = 7 is '0' and
                    // the row is 0.
                    for (int j = str.Length - 1; j >= 0; j--)
                    {
                        if (str[j] == '0')
                        {
                            m_kbInfo.constantValue.keyState.iCol = i;
                            m_kbInfo.constantValue.keyState.iRow = -(j - (str.Length - 1));
                            // The column and row index KeyTable for the key's name and code. If
                            // all sixteen bytes are 0xFF, the key state keeps its defaults.
                            m_kbInfo.constantValue.keyState.strKeyName = KeyTable.KEY_NAME_UK[m_kbInfo.constantValue.keyState.iCol, m_kbInfo.constantValue.keyState.iRow];
                            m_kbInfo.constantValue.keyState.iKeyCode = KeyTable.KEY_CODE[m_kbInfo.constantValue.keyState.iCol, m_kbInfo.constantValue.keyState.iRow];
                            return;
                        }
                    }
                } 
            }
        }

        /// <summary>
        /// Sends 0x40 with the subtype and waits for getConstantValue_CBFunc. Returns the parsed
        /// object, or null and false on timeout.
        /// </summary>
        public bool getConstantValue(int iType, out ProtocolInfo kbInfo)
        {
            m_bGetConstantValue = false;
            bool bRtn = false;
            byte[] byteOut = new byte[0x40];
            byte[] byteIn = new byte[0x40];

            byteOut[0] = 0x40;
            byteOut[1] = Convert.ToByte(iType);

            bRtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int i = 0;
            while (!m_bGetConstantValue)
            {
                if (i >= TIME_OUT)
                {
                    kbInfo = null;
                    OutputDebugString("[XA03][getConstantValue] TIME OUT");
                    return false;

                }

                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            }

            kbInfo = m_kbInfo;
            return bRtn;
        }

        /// <summary>
        /// Builds a 0x51 report for the subtype, sends it and waits for the acknowledgement. The
        /// waits here only log on timeout and carry on, so the result reflects the writes and not
        /// the replies. Subtypes 0x2C and 0xA8 send extra reports of their own.
        /// </summary>
        public bool setWritableData(int iType,ProtocolInfo kbInfo)
        {
            int i = 0;  
            m_bSetWritableData = false; 
            bool rtn = false;
            byte[] byteOut = new byte[0x40];

            byteOut[0] = 0x51;  
            byteOut[1] = Convert.ToByte(iType);

            // Subtype 0x00 carries a single byte, the profile index, at offset 4.
            if (iType == 0x00)      
                byteOut[4] = Convert.ToByte(kbInfo.profile.iProfileIndex); 
            else if (iType == 0x18)
            {
                byteOut[0] = 0x51;
                byteOut[1] = Convert.ToByte(iType);
                byteOut[2] = kbInfo.macroChoose.byteMacroType;
                byteOut[3] = 0x00;
                // Byte 2 carries the macro type. For type 0x02, byte 4 carries the repeat count
                // when it is positive, and a count above 255 makes Convert.ToByte throw; types
                // 0x01 and 0x03 send zero.
                if (kbInfo.macroChoose.byteMacroType == 0x01)
                    byteOut[4] = 0x00;
                else if (kbInfo.macroChoose.byteMacroType == 0x02)
                {
                    if(kbInfo.macroChoose.iTimes>0)
                    byteOut[4] = Convert.ToByte(kbInfo.macroChoose.iTimes);
                }
                else if (kbInfo.macroChoose.byteMacroType == 0x03)
                    byteOut[4] = 0x00;
            }
            else if (iType == 0x2C)
            {
                byteOut[0] = 0x51;
                byteOut[1] = 0x2C;
                // Effect header layout: byte 2 effect, byte 3 custom choice, byte 4 speed, byte 5
                // lightness, byte 6 the single-or-double and random-colour values combined by
                // BitToByteMix, byte 7 direction, byte 8 width. Bytes from 9 onward depend on the
                // effect.
                byteOut[2] = kbInfo.effectModeData[0].byteSelectedEffect;
                byteOut[3] = Convert.ToByte(kbInfo.nChooseCustom);
                byteOut[4] = Convert.ToByte(kbInfo.effectModeData[0].iSpeed);

                byteOut[5] = kbInfo.effectModeData[0].byteLightness;
                byte MixData = Tools.getInstance().BitToByteMix(kbInfo.effectModeData[0].byteSingleDouble, kbInfo.effectModeData[0].byteRandColor);
                byteOut[6] = Convert.ToByte(MixData);
                byteOut[7] = kbInfo.effectModeData[0].byteDirection;
                   
                byteOut[8] = kbInfo.effectModeData[0].byteWidth;  
                // Effects 0x04 and 0x05: separate count at 9, then seven groups of location plus
                // RGB, four bytes each, from 0x0A to 0x25. The background RGB follows at 0x26 to
                // 0x28.
                if ((kbInfo.effectModeData[0].byteSelectedEffect == 0x04)
                    || (kbInfo.effectModeData[0].byteSelectedEffect == 0x05))
                {
                    byteOut[9] = kbInfo.effectModeData[0].byteSeparateCount;
                    byteOut[0xA] = kbInfo.effectModeData[0].byteSeparateLocation[0];
                    byteOut[0xB] = kbInfo.effectModeData[0].byteSeparateColor[0,0];
                    byteOut[0xC] = kbInfo.effectModeData[0].byteSeparateColor[0, 1];
                    byteOut[0xD] = kbInfo.effectModeData[0].byteSeparateColor[0, 2];

                    byteOut[0xE] = kbInfo.effectModeData[0].byteSeparateLocation[1];
                    byteOut[0xF] = kbInfo.effectModeData[0].byteSeparateColor[1, 0];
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

                    byteOut[0x1A] = kbInfo.effectModeData[0].byteSeparateLocation[4];
                    byteOut[0x1B] = kbInfo.effectModeData[0].byteSeparateColor[4, 0];
                    byteOut[0x1C] = kbInfo.effectModeData[0].byteSeparateColor[4, 1];
                    byteOut[0x1D] = kbInfo.effectModeData[0].byteSeparateColor[4, 2];

                    byteOut[0x1E] = kbInfo.effectModeData[0].byteSeparateLocation[5];
                    byteOut[0x1F] = kbInfo.effectModeData[0].byteSeparateColor[5, 0];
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
                else if ((kbInfo.effectModeData[0].byteSelectedEffect == 0x06)
                    || (kbInfo.effectModeData[0].byteSelectedEffect == 0x08)
                    || (kbInfo.effectModeData[0].byteSelectedEffect == 0x09))
                {
                    // Effects 0x06, 0x08 and 0x09: two colour levels at 9 to 0x0E, then the
                    // background RGB at 0x0F to 0x11.
                    byteOut[9] = kbInfo.effectModeData[0].byteColorLevel1[0];
                    byteOut[0xA] = kbInfo.effectModeData[0].byteColorLevel1[1];
                    byteOut[0xB] = kbInfo.effectModeData[0].byteColorLevel1[2];

                    byteOut[0xC] = kbInfo.effectModeData[0].byteColorLevel2[0];
                    byteOut[0xD] = kbInfo.effectModeData[0].byteColorLevel2[1];
                    byteOut[0xE] = kbInfo.effectModeData[0].byteColorLevel2[2];

                    byteOut[0xF] = kbInfo.effectModeData[0].byteBackgroundR;
                    byteOut[0x10] = kbInfo.effectModeData[0].byteBackgroundG;
                    byteOut[0x11] = kbInfo.effectModeData[0].byteBackgroundB;
                }
                else if ((kbInfo.effectModeData[0].byteSelectedEffect == 0x07))
                {
                    // Effect 0x07: six row colours of three bytes each, from 9 to 0x1A, followed
                    // by three zero bytes.
                    byteOut[9] = kbInfo.effectModeData[0].byteColorR_Row1;
                    byteOut[0xA] = kbInfo.effectModeData[0].byteColorG_Row1;
                    byteOut[0xB] = kbInfo.effectModeData[0].byteColorB_Row1;

                    byteOut[0xC] = kbInfo.effectModeData[0].byteColorR_Row2;
                    byteOut[0xD] = kbInfo.effectModeData[0].byteColorG_Row2;
                    byteOut[0xE] = kbInfo.effectModeData[0].byteColorB_Row2;

                    byteOut[0xF] = kbInfo.effectModeData[0].byteColorR_Row3;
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
                    byteOut[0x1A] = kbInfo.effectModeData[0].byteColorB_Row6;

                    byteOut[0x1B] = 0x00;
                    byteOut[0x1C] = 0x00;
                    byteOut[0x1D] = 0x00;

                }
  
                else
                {
                    // Every other effect: one colour at 9 to 0x0B and the background at 0x0C to
                    // 0x0E.
                    byteOut[9] = kbInfo.effectModeData[0].byteColorR;      // color
                    byteOut[0xA] = kbInfo.effectModeData[0].byteColorG;
                    byteOut[0xB] = kbInfo.effectModeData[0].byteColorB;

                    byteOut[0xC] = kbInfo.effectModeData[0].byteBackgroundR;      // 背景
                    byteOut[0xD] = kbInfo.effectModeData[0].byteBackgroundG;
                    byteOut[0xE] = kbInfo.effectModeData[0].byteBackgroundB;
                }

                // The effect report is written and awaited here, and written again when
                // nChooseCustom is 1. Because this branch does not return, the shared send at the
                // end of the method then writes it once more.
                rtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                m_bSetWritableData = false;
                i = 0;
                while (!m_bSetWritableData)
                {
                    if (i >= TIME_OUT)
                    {
                        OutputDebugString("[XA03][setWritableData] TIME OUT");
                        break;
                    }
                    Thread.Sleep(WAIT_TIME);
                    i += WAIT_TIME;
                }

                if (kbInfo.nChooseCustom == 0x01)
                {
                    rtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                    m_bSetWritableData = false;
                    i = 0;
                    while (!m_bSetWritableData)
                    {
                        if (i >= TIME_OUT)
                        {
                            OutputDebugString("[XA03][setWritableData] TIME OUT");
                            break;
                        }
                        Thread.Sleep(WAIT_TIME);
                        i += WAIT_TIME;
                    }
                }

                
            }
            else if (iType == 0x20)
            {
                // Key remap: two source-key bytes at offset 2 and two target-key bytes at offset
                // 4.
                Array.Copy(kbInfo.keyChange.byteSourceKey,0, byteOut, 0x02, 2);
                Array.Copy(kbInfo.keyChange.byteTargetKey, 0, byteOut, 0x04, 2);
            }
            else if (iType == 0x29)     
            {
                // The menu order is copied from offset 4. An array longer than 60 bytes does not
                // fit the 64-byte report, and Array.Copy throws.
                Array.Copy(kbInfo.menuOrder.byteMenuOrder, 0, byteOut, 0x04, kbInfo.menuOrder.byteMenuOrder.Length);
            }
            else if (iType == 0xA8)
            {
                // Packs the 16 by 8 matrix column by column, four bytes per key: lightness, then
                // RGB. Each report holds 15 keys in bytes 4 to 63, so the 128 keys go out as eight
                // full reports and a ninth report with 8 keys.
                int cnt = 4;
                int maxCount = 0;
                for (int col = 0; col < COL; col++)
                {
                    for (int row = 0; row < ROW; row++)
                    {
                        if (cnt < byteOut.Length)
                        {
                            byteOut[cnt] = kbInfo.multiColor.byteLightness[col, row];
                            byteOut[cnt + 1] = kbInfo.multiColor.byteColor[col, row, 0];
                            byteOut[cnt + 2] = kbInfo.multiColor.byteColor[col, row, 1];
                            byteOut[cnt + 3] = kbInfo.multiColor.byteColor[col, row, 2];
                            cnt += 4;

                            // After the last key, column 15 row 7, cnt is 36 (4 + 8 × 4), so this
                            // sends the final partial report. Bytes 36 to 63 still hold values
                            // from the previous report.
                            if ((col == 15) && (cnt == 36))
                            {
                                // Byte 3 is set to 1 in every report of this sequence. It takes
                                // the first byte of the int 1's four-byte form, which is 1 on
                                // little-endian machines.
                                byte[] Page = BitConverter.GetBytes(0x01);
                                Array.Copy(Page, 0, byteOut, 3, 0x01);
                                m_bSetWritableData = false;
                                rtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                                if (!rtn)
                                    return rtn;

                                i = 0;
                                while (!m_bSetWritableData)
                                {
                                    if (i >= TIME_OUT)
                                    {
                                        OutputDebugString("[XA03][setWritableData] TIME OUT");
                                        break;
                                    }
                                    Thread.Sleep(WAIT_TIME);
                                    i += WAIT_TIME;
                                }
                            }
                        }
                        // A full report has bytes 4 to 63 filled. It is sent, and cnt restarts at
                        // 4 for the next 15 keys.
                        if (cnt >= 64)
                        {
                            cnt = 4;
                            byte[] Page = BitConverter.GetBytes(0x01);
                            Array.Copy(Page, 0, byteOut, 3, 0x01);
                            m_bSetWritableData = false;
                            rtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                            if (!rtn)
                                return rtn;

                            i = 0;
                            while (!m_bSetWritableData)
                            {
                                if (i >= TIME_OUT)
                                {
                                    OutputDebugString("[XA03][setWritableData] TIME OUT");
                                    break;
                                }
                                Thread.Sleep(WAIT_TIME);
                                i += WAIT_TIME;
                            }
                        }
                    }
                }
                

                // Returns here, so the shared send below is skipped for this subtype.
                return rtn;
            }
            else if (iType == 144)
            {
                // 144 is 0x90, the frame subtype: breathing at byte 4 and colour cycle at byte 5.
                byteOut[0x4] = kbInfo.frame.byteBreathing;
                byteOut[0x5] = kbInfo.frame.byteColorCycle;
            }

            // Shared send for the simple subtypes and the last send for 0x2C. The flag is not
            // cleared at this point, so for 0x2C it is usually still set by the acknowledgement
            // awaited above, and this wait ends at once.
            rtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            if (!rtn)
                return rtn;

            i = 0;
            while (!m_bSetWritableData)
            {
                if (i >= TIME_OUT)
                {
                    OutputDebugString("[XA03][setWritableData] TIME OUT");
                    break;
                }
                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            }

            return rtn;
        }

        /// <summary>
        /// Works like setWritableData for the group-map, per-key effect, record, per-effect colour
        /// and frame subtypes. i_Index is read only by subtype 0x91, where it picks the entry whose
        /// effect decides the layout. Timeouts only log.
        /// </summary>
        public bool setCEWritableData(int iType, int i_Index, ProtocolInfo kbInfo)
        {
            int i = 0;
            m_bSetWritableData = false;
            bool rtn = false;
            byte[] byteOut = new byte[0x40];

            byteOut[0] = 0x51;
            byteOut[1] = Convert.ToByte(iType);


            if (iType == 0xA0)      // CE 
            {

                // Group-map mode sends the 16 by 8 byteSelectEffect table in three reports of 7, 7
                // and 2 columns, eight bytes per column from offset 8. Bytes 4 and 5 give the
                // starting column and the column count; bytes 2 and 3 are zero.
                if (kbInfo.groupMap.byteEffectIndex == 0x00)
                {
                    byte[] Tmp = BitConverter.GetBytes(kbInfo.groupMap.iEffectGroupIndex);
                    Array.Copy(Tmp, 0, byteOut, 0x02, 0x02);
                    byteOut[0x02] = Convert.ToByte(0x00);
                    byteOut[0x03] = Convert.ToByte(0x00);
                    byteOut[0x04] = Convert.ToByte(0x00);
                    byteOut[0x05] = Convert.ToByte(0x07);      
                    // Two bytes from byteRev go to offsets 6 and 7 and stay the same in all three
                    // reports.
                    Array.Copy(kbInfo.groupMap.byteRev, 0, byteOut, 0x06, 0x02);

                    // First report: columns 0 to 6, 56 bytes filling offsets 8 to 63 exactly.
                    int z = 0;
                    for (int i_1 = 0; i_1 < 7; i_1++)
                    {
                        for (int j_1 = 0; j_1 < ROW; j_1++)
                        {
                            byteOut[0x08 + z] = kbInfo.groupMap.byteSelectEffect[i_1, j_1];
                            z++;
                        }
                    }

                    // 傳第一次
                    m_bSetWritableData = false;
                    rtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                    if (!rtn)
                        return rtn;
                    i = 0;
                    while (!m_bSetWritableData)
                    {
                        if (i >= TIME_OUT)
                        {
                            OutputDebugString("[XA03][setCEWritableData] TIME OUT");
                            break;
                        }
                        Thread.Sleep(WAIT_TIME);
                        i += WAIT_TIME;
                    }

			    byteOut[0x04] = Convert.ToByte(0x07); //Start Index
			    byteOut[0x05] = Convert.ToByte(0x07); //Count

                    // Second report: columns 7 to 13 overwrite the same 56 bytes.
                    z = 0;
                    for (int i_1 = 7; i_1 < 14; i_1++)
                    {
                        for (int j_1 = 0; j_1 < ROW; j_1++)
                        {
                            byteOut[0x08 + z] = kbInfo.groupMap.byteSelectEffect[i_1, j_1];
                            z++;
                        }
                    }

                    m_bSetWritableData = false;
                    rtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                    if (!rtn)
                        return rtn;
                    i = 0;
                    while (!m_bSetWritableData)
                    {
                        if (i >= TIME_OUT)
                        {
                            OutputDebugString("[XA03][setCEWritableData] TIME OUT");
                            break;
                        }
                        Thread.Sleep(WAIT_TIME);
                        i += WAIT_TIME;
                    }

			    byteOut[0x04] = Convert.ToByte(0x0E); //Start Index
			    byteOut[0x05] = Convert.ToByte(0x02); //Count

                    // Third report: columns 14 and 15 fill offsets 8 to 23. Offsets 24 to 63 still
                    // hold columns 9 to 13 from the second report.
                    z = 0;
                    for (int i_1 = 14; i_1 < COL; i_1++)
                    {
                        for (int j_1 = 0; j_1 < ROW; j_1++)
                        {
                            byteOut[0x08 + z] = kbInfo.groupMap.byteSelectEffect[i_1, j_1];
                            z++;
                        }
                    }

                    m_bSetWritableData = false;
                    rtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
                    if (!rtn)
                        return rtn;
                    i = 0;
                    while (!m_bSetWritableData)
                    {
                        if (i >= TIME_OUT)
                        {
                            OutputDebugString("[XA03][setCEWritableData] TIME OUT");
                            break;
                        }
                        Thread.Sleep(WAIT_TIME);
                        i += WAIT_TIME;
                    }
                    // Returns after the three reports, skipping the shared send at the end.
                    return rtn;
                }
                else if (kbInfo.groupMap.byteEffectIndex == 0x01)   // Per keys
                {
                    // Per-key mode repeats the effect index 0x01 in byte 3. Each entry j fills 15
                    // bytes starting at 4 + 15 × j, so four entries occupy bytes 4 to 63, and a
                    // fifth non-null entry would index past the report and throw.
                    byteOut[0x02] = 0x00;
                    byteOut[0x03] = kbInfo.groupMap.byteEffectIndex;


                    for (int j = 0; j < kbInfo.effectModeData.Length; j++)
                    {
                        if (kbInfo.effectModeData[j]==null)
                        {
                            // For a null entry j, the byte at 19 + 15 × j, which is the first byte
                            // of slot j + 1, is set to 0xFF when it lies inside the report. A
                            // following non-null entry overwrites it. Example: a null entry 0
                            // marks byte 19.
                            if (19 + j * 0x0F < 64) byteOut[19 + j * 0x0F] = 0xFF;
                        }
                        else
                        {
                            byteOut[0x04 + j * 0x0F] = kbInfo.effectModeData[j].byteSelectedEffect;     // 效果模式
                            byteOut[0x05 + j * 0x0F] = kbInfo.effectModeData[j].byteSpeed;                // 速度
                            byteOut[0x06 + j * 0x0F] = kbInfo.effectModeData[j].byteLightness;
                            // Direction and width go through one BitToByteMix call into a single
                            // byte, and single-or-double and random colour go through another.
                            byte MixData = Tools.getInstance().BitToByteMix(kbInfo.effectModeData[j].byteDirection, kbInfo.effectModeData[j].byteWidth);
                            byteOut[0x07 + j * 0x0F] = MixData;

                            MixData = Tools.getInstance().BitToByteMix(kbInfo.effectModeData[j].byteSingleDouble, kbInfo.effectModeData[j].byteRandColor);
                            byteOut[0x08 + j * 0x0F] = MixData;

                            byteOut[0x09 + j * 0x0F] = kbInfo.effectModeData[j].byteExt2;

                            byteOut[0x0A + j * 0x0F] = kbInfo.effectModeData[j].byteColorLevel1[0];
                            byteOut[0x0B + j * 0x0F] = kbInfo.effectModeData[j].byteColorLevel1[1];
                            byteOut[0x0C + j * 0x0F] = kbInfo.effectModeData[j].byteColorLevel1[2];

                            byteOut[0x0D + j * 0x0F] = kbInfo.effectModeData[j].byteColorLevel2[0];
                            byteOut[0x0E + j * 0x0F] = kbInfo.effectModeData[j].byteColorLevel2[1];
                            byteOut[0x0F + j * 0x0F] = kbInfo.effectModeData[j].byteColorLevel2[2];

                            byteOut[0x010 + j * 0x0F] = kbInfo.effectModeData[j].byteBackgroundR;
                            byteOut[0x011 + j * 0x0F] = kbInfo.effectModeData[j].byteBackgroundG;
                            byteOut[0x012 + j * 0x0F] = kbInfo.effectModeData[j].byteBackgroundB;
                        }
                    }
                }
            }
            else if (iType == 0x30) // 目前效果模式
            {
                // Record subtype: the selected record index goes to byte 4.
                byteOut[4] = kbInfo.multiColor.byteSelectedRecord;
            }
			else if (iType == 0x91)
			{
				// The effect of entry i_Index selects the layout, but the colours come from the
				// first entry that has that effect. Each search loop reads every entry up to the
				// match, so a null entry before it throws.
				if (kbInfo.effectModeData [i_Index].byteSelectedEffect == 0x07)
				{
					byteOut[0x02] = 0x07;
					// Byte 3 comes from the first byte of entry 0's byteIndex, whichever entry
					// supplies the colours.
					Array.Copy (kbInfo.effectModeData [0].byteIndex, 0, byteOut, 0x03, 0x01);

					int my_i = 0;
					for (int i_1 = 0; i_1 < kbInfo.effectModeData.Length; i_1++)
					{
						if (kbInfo.effectModeData[i_1].byteSelectedEffect == 0x07)
						{
							my_i = i_1;
							break;
						}
					}

					// Six row colours of three bytes each fill offsets 4 to 0x15.
					byteOut[0x04] = kbInfo.effectModeData[my_i].byteColorR_Row1;      // color
					byteOut[0x05] = kbInfo.effectModeData[my_i].byteColorG_Row1;
					byteOut[0x06] = kbInfo.effectModeData[my_i].byteColorB_Row1;

					byteOut[0x07] = kbInfo.effectModeData[my_i].byteColorR_Row2;
					byteOut[0x08] = kbInfo.effectModeData[my_i].byteColorG_Row2;
					byteOut[0x09] = kbInfo.effectModeData[my_i].byteColorB_Row2;

					byteOut[0x0A] = kbInfo.effectModeData[my_i].byteColorR_Row3;
					byteOut[0x0B] = kbInfo.effectModeData[my_i].byteColorG_Row3;
					byteOut[0x0C] = kbInfo.effectModeData[my_i].byteColorB_Row3;

					byteOut[0x0D] = kbInfo.effectModeData[my_i].byteColorR_Row4;
					byteOut[0x0E] = kbInfo.effectModeData[my_i].byteColorG_Row4;
					byteOut[0x0F] = kbInfo.effectModeData[my_i].byteColorB_Row4;

					byteOut[0x10] = kbInfo.effectModeData[my_i].byteColorR_Row5;
					byteOut[0x11] = kbInfo.effectModeData[my_i].byteColorG_Row5;
					byteOut[0x12] = kbInfo.effectModeData[my_i].byteColorB_Row5;

					byteOut[0x13] = kbInfo.effectModeData[my_i].byteColorR_Row6;
					byteOut[0x14] = kbInfo.effectModeData[my_i].byteColorG_Row6;
					byteOut[0x15] = kbInfo.effectModeData[my_i].byteColorB_Row6;

					
				}
				else if (kbInfo.effectModeData[i_Index].byteSelectedEffect == 0x04)
				{
					// Effects 0x04 and 0x05 share one layout: byte 3 is 1, the separate count is
					// at 4, seven location-plus-RGB groups run from 5 to 0x20, and the background
					// is at 0x21 to 0x23.
					byteOut[0x02] = 0x04;
					byteOut[0x03] = 0x01;

					int my_i = 0;
					for (int i_1 = 0; i_1 < kbInfo.effectModeData.Length; i_1++)
					{
						if (kbInfo.effectModeData[i_1].byteSelectedEffect == 0x04)
						{
							my_i = i_1;
							break;
						}
					}

					byteOut[0x04] = kbInfo.effectModeData[my_i].byteSeparateCount;
					byteOut[0x05] = kbInfo.effectModeData[my_i].byteSeparateLocation[0];
					byteOut[0x06] = kbInfo.effectModeData[my_i].byteSeparateColor[0, 0];
					byteOut[0x07] = kbInfo.effectModeData[my_i].byteSeparateColor[0, 1];
					byteOut[0x08] = kbInfo.effectModeData[my_i].byteSeparateColor[0, 2];

					byteOut[0x09] = kbInfo.effectModeData[my_i].byteSeparateLocation[1];
					byteOut[0x0A] = kbInfo.effectModeData[my_i].byteSeparateColor[1, 0];
					byteOut[0x0B] = kbInfo.effectModeData[my_i].byteSeparateColor[1, 1];
					byteOut[0x0C] = kbInfo.effectModeData[my_i].byteSeparateColor[1, 2];

					byteOut[0x0D] = kbInfo.effectModeData[my_i].byteSeparateLocation[2];
					byteOut[0x0E] = kbInfo.effectModeData[my_i].byteSeparateColor[2, 0];
					byteOut[0x0F] = kbInfo.effectModeData[my_i].byteSeparateColor[2, 1];
					byteOut[0x010] = kbInfo.effectModeData[my_i].byteSeparateColor[2, 2];

					byteOut[0x011] = kbInfo.effectModeData[my_i].byteSeparateLocation[3];
					byteOut[0x012] = kbInfo.effectModeData[my_i].byteSeparateColor[3, 0];
					byteOut[0x013] = kbInfo.effectModeData[my_i].byteSeparateColor[3, 1];
					byteOut[0x014] = kbInfo.effectModeData[my_i].byteSeparateColor[3, 2];

					byteOut[0x015] = kbInfo.effectModeData[my_i].byteSeparateLocation[4];
					byteOut[0x016] = kbInfo.effectModeData[my_i].byteSeparateColor[4, 0];
					byteOut[0x017] = kbInfo.effectModeData[my_i].byteSeparateColor[4, 1];
					byteOut[0x018] = kbInfo.effectModeData[my_i].byteSeparateColor[4, 2];

					byteOut[0x019] = kbInfo.effectModeData[my_i].byteSeparateLocation[5];
					byteOut[0x01A] = kbInfo.effectModeData[my_i].byteSeparateColor[5, 0];
					byteOut[0x01B] = kbInfo.effectModeData[my_i].byteSeparateColor[5, 1];
					byteOut[0x01C] = kbInfo.effectModeData[my_i].byteSeparateColor[5, 2];

					byteOut[0x01D] = kbInfo.effectModeData[my_i].byteSeparateLocation[6];
					byteOut[0x01E] = kbInfo.effectModeData[my_i].byteSeparateColor[6, 0];
					byteOut[0x01F] = kbInfo.effectModeData[my_i].byteSeparateColor[6, 1];
					byteOut[0x020] = kbInfo.effectModeData[my_i].byteSeparateColor[6, 2];


					byteOut[0x021] = kbInfo.effectModeData[my_i].byteBackgroundR;
					byteOut[0x022] = kbInfo.effectModeData[my_i].byteBackgroundG;
					byteOut[0x023] = kbInfo.effectModeData[my_i].byteBackgroundB;
				}
				else if (kbInfo.effectModeData[i_Index].byteSelectedEffect == 0x05)
				{
					byteOut[0x02] = 0x05;
					byteOut[0x03] = 0x01;

					int my_i = 0;
					for (int i_1 = 0; i_1 < kbInfo.effectModeData.Length; i_1++)
					{
						if (kbInfo.effectModeData[i_1].byteSelectedEffect == 0x05)
						{
							my_i = i_1;
							break;
						}
					}

					byteOut[0x04] = kbInfo.effectModeData[my_i].byteSeparateCount;
					byteOut[0x05] = kbInfo.effectModeData[my_i].byteSeparateLocation[0];
					byteOut[0x06] = kbInfo.effectModeData[my_i].byteSeparateColor[0, 0];
					byteOut[0x07] = kbInfo.effectModeData[my_i].byteSeparateColor[0, 1];
					byteOut[0x08] = kbInfo.effectModeData[my_i].byteSeparateColor[0, 2];

					byteOut[0x09] = kbInfo.effectModeData[my_i].byteSeparateLocation[1];
					byteOut[0x0A] = kbInfo.effectModeData[my_i].byteSeparateColor[1, 0];
					byteOut[0x0B] = kbInfo.effectModeData[my_i].byteSeparateColor[1, 1];
					byteOut[0x0C] = kbInfo.effectModeData[my_i].byteSeparateColor[1, 2];

					byteOut[0x0D] = kbInfo.effectModeData[my_i].byteSeparateLocation[2];
					byteOut[0x0E] = kbInfo.effectModeData[my_i].byteSeparateColor[2, 0];
					byteOut[0x0F] = kbInfo.effectModeData[my_i].byteSeparateColor[2, 1];
					byteOut[0x010] = kbInfo.effectModeData[my_i].byteSeparateColor[2, 2];

					byteOut[0x011] = kbInfo.effectModeData[my_i].byteSeparateLocation[3];
					byteOut[0x012] = kbInfo.effectModeData[my_i].byteSeparateColor[3, 0];
					byteOut[0x013] = kbInfo.effectModeData[my_i].byteSeparateColor[3, 1];
					byteOut[0x014] = kbInfo.effectModeData[my_i].byteSeparateColor[3, 2];

					byteOut[0x015] = kbInfo.effectModeData[my_i].byteSeparateLocation[4];
					byteOut[0x016] = kbInfo.effectModeData[my_i].byteSeparateColor[4, 0];
					byteOut[0x017] = kbInfo.effectModeData[my_i].byteSeparateColor[4, 1];
					byteOut[0x018] = kbInfo.effectModeData[my_i].byteSeparateColor[4, 2];

					byteOut[0x019] = kbInfo.effectModeData[my_i].byteSeparateLocation[5];
					byteOut[0x01A] = kbInfo.effectModeData[my_i].byteSeparateColor[5, 0];
					byteOut[0x01B] = kbInfo.effectModeData[my_i].byteSeparateColor[5, 1];
					byteOut[0x01C] = kbInfo.effectModeData[my_i].byteSeparateColor[5, 2];

					byteOut[0x01D] = kbInfo.effectModeData[my_i].byteSeparateLocation[6];
					byteOut[0x01E] = kbInfo.effectModeData[my_i].byteSeparateColor[6, 0];
					byteOut[0x01F] = kbInfo.effectModeData[my_i].byteSeparateColor[6, 1];
					byteOut[0x020] = kbInfo.effectModeData[my_i].byteSeparateColor[6, 2];


					byteOut[0x021] = kbInfo.effectModeData[my_i].byteBackgroundR;
					byteOut[0x022] = kbInfo.effectModeData[my_i].byteBackgroundG;
					byteOut[0x023] = kbInfo.effectModeData[my_i].byteBackgroundB;



				}
            }
			 else if (iType == 0x90)
			 {
				 // Frame subtype: breathing at byte 4 and colour cycle at byte 5.
				 byteOut[0x4] = kbInfo.frame.byteBreathing;
				 byteOut[0x5] = kbInfo.frame.byteColorCycle;
			}
            // Shared send. For the per-key, record, 0x91 and 0x90 subtypes this is the only write,
            // and the flag cleared at entry lets the acknowledgement end the wait.
            rtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            if (!rtn)
                return rtn;
            i = 0;
            while (!m_bSetWritableData)
            {
                if (i >= TIME_OUT)
                {
                    OutputDebugString("[XA03][setWritableData] TIME OUT");
                    break;
                }
                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            }

            return rtn;

        }

        
        /// <summary>
        /// Parses a 0x52 reply into a fresh ProtocolInfo according to its subtype. The debug output
        /// logs the subtype and, for frames, the two frame bytes.
        /// </summary>
        private void getWritableData_CBFunc(int iType, byte[] byteIn)
        {
            m_kbInfo = new ProtocolInfo();

            OutputDebugString("[Flare][getWritableData][Frame][getWritableData_CBFunc][iType]" + iType.ToString());
            if (iType == 0x00)  // Profile
            {
                m_kbInfo.profile.iProfileIndex = Convert.ToInt32(byteIn[4]);
            }
            else if (iType == 0x90)  // Frame
            {
                m_kbInfo.frame.byteBreathing = byteIn[4];
                m_kbInfo.frame.byteColorCycle = byteIn[5];
            
            OutputDebugString("[Flare][getWritableData][Frame][getWritableData_CBFunc][in]" + byteIn[4].ToString() + "2:" + byteIn[5].ToString());
            }
            else if (iType == 0x2C) // Effect
            {
                // Only one effect entry is read, so the 12-byte stride never advances. The colour
                // comes from bytes 10 to 12 and the background from bytes 13 to 15; bytes 6 to 9
                // are not read.
                m_kbInfo.effectModeData = new EffectModeData[1];
                for (int i = 0; i < m_kbInfo.effectModeData.Length; i++)
                {
                    m_kbInfo.effectModeData[i] = new EffectModeData();
                    m_kbInfo.effectModeData[i].byteSelectedEffect = byteIn[4 + i * 12];      
                    m_kbInfo.effectModeData[i].byteSpeed = byteIn[5 + i * 12];               
                    m_kbInfo.effectModeData[i].byteColorR = byteIn[10 + i * 12];              
                    m_kbInfo.effectModeData[i].byteColorG = byteIn[11 + i * 12];           
                    m_kbInfo.effectModeData[i].byteColorB = byteIn[12 + i * 12];
                    m_kbInfo.effectModeData[i].byteBackgroundR = byteIn[13 + i * 12];       
                    m_kbInfo.effectModeData[i].byteBackgroundG = byteIn[14 + i * 12];
                    m_kbInfo.effectModeData[i].byteBackgroundB = byteIn[15 + i * 12];
                }
            }
            else if (iType == 0x29) //Menu order
            {
                // The menu-order length comes from m_kbInfoIn, which getWritableData sets. If the
                // caller passed no kbInfoIn, this line throws; the callback swallows the
                // exception, the flag stays unset, and getWritableData times out.
                int iByteLength = Convert.ToInt32(m_kbInfoIn.constantValue.byteSizeLedEffectMenuOrder);
                m_kbInfo.menuOrder.byteMenuOrder = new byte[iByteLength];

                Array.Copy(byteIn, 4, m_kbInfo.menuOrder.byteMenuOrder, 0, m_kbInfo.menuOrder.byteMenuOrder.Length);
            }
        }


       
        /// <summary>
        /// Sends 0x52 with the subtype and waits for getWritableData_CBFunc. Returns the parsed
        /// object, or null and false on timeout; kbInfoIn is needed only for subtype 0x29.
        /// </summary>
        public bool getWritableData(int iType, out ProtocolInfo kbInfo, ProtocolInfo kbInfoIn = null)
        {
            // Stored before the write, so the reply parser can read it as soon as the reply
            // arrives.
            m_kbInfoIn = kbInfoIn;
            m_bGetWritableData = false;
            bool bRtn = false;
            byte[] byteOut = new byte[0x40];
            byte[] byteIn = new byte[0x40];
            byteOut[0] = 0x52;
            byteOut[1] = Convert.ToByte(iType);
            if(iType==0x2C)
            {              
            }

            OutputDebugString("[Flare][getWritableData][Frame][iType]" + byteOut[1].ToString());
            OutputDebugString("[Flare][getWritableData][Frame][Handle]" + m_hDevice.ToString());
            bRtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int i = 0;
            while (!m_bGetWritableData)
            {
                if (i >= TIME_OUT)
                {
                    kbInfo = null;
                    OutputDebugString("[Flare][getWritableData][Frame] TIME OUT");
                    return false;
                }

                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            }

            kbInfo = m_kbInfo;
            return bRtn;
        }


        /// <summary>
        /// Sends the macro as one report of 4 + 4 × nLength bytes, so its size follows the macro
        /// rather than a fixed 64 bytes; example: three steps make a 16-byte report. It then waits
        /// for any 0x53 reply, and returns false if the write fails or no reply arrives in time.
        /// </summary>
        public bool executeMacroFlash(int iKey, ProtocolInfo sourceKBInfo, ProtocolInfo macroInfo)
        {
            m_bExecuteMacroFlash = false;
            int nLength = macroInfo.macroFlash.nLength;
            bool bRtn = false;
            byte[] byteOut = new byte[0x04 + nLength * 0x04];

            byteOut[0] = 0x53;
            // Header: byte 1 is the macro key byte from sourceKBInfo, byte 2 the low byte of the
            // step count, and byte 3 iKey.
            byteOut[1] = sourceKBInfo.macroChoose.byteMacroKeyByte;

            byte[] tmpArray = BitConverter.GetBytes(macroInfo.macroFlash.nLength);
            byteOut[2] = tmpArray[0];
            byteOut[3] = Convert.ToByte(iKey);
            
            // Each step uses four bytes at 4 + 4 × i: the key byte, one byte packed from key kind
            // and event, and the two timer bytes.
            for (int i = 0; i < macroInfo.macroFlash.nLength; i++)
            {
                // KeyByte = 0xF0 0xF1 0xE8 0xE9 0xF2 歸類為Media Key
                if (macroInfo.macroFlash.macroSettings[i].byteKeyByte == 0xF0
                    || macroInfo.macroFlash.macroSettings[i].byteKeyByte == 0xF1
                    || macroInfo.macroFlash.macroSettings[i].byteKeyByte == 0xE8
                    || macroInfo.macroFlash.macroSettings[i].byteKeyByte == 0xE9
                    || macroInfo.macroFlash.macroSettings[i].byteKeyByte == 0xF2)
                {

                    byteOut[4 + i * 4] = macroInfo.macroFlash.macroSettings[i].byteKeyByte;

                    // The first value given to BitToByteMix is 1 for the listed key bytes and 0
                    // otherwise. The second value is 2 for event "001", 1 for "010", and 0 for any
                    // other string.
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
                    
                    byteOut[4 + i * 4 + 2] = macroInfo.macroFlash.macroSettings[i].byteTimer[0];
                    byteOut[4 + i * 4 + 3] = macroInfo.macroFlash.macroSettings[i].byteTimer[1];
                }

                // 一般按鍵
                else
                {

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

            // Unlike the 64-byte commands, a failed write returns at once without waiting.
            bRtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            if (!bRtn)
                return bRtn;

            int iElapsed = 0;
            while (!m_bExecuteMacroFlash)
            {
                if (iElapsed >= TIME_OUT)
                {
                    OutputDebugString("[XA03][executeMacroFlash] TIME OUT");
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                iElapsed += WAIT_TIME;
            }

            return bRtn;
        }

        /// <summary>
        /// Sends 0x50 with iKey as the subtype and iMode at byte 4, then waits. Returns false on
        /// write failure or timeout.
        /// </summary>
        public bool executeProfileFlashCmd(int iKey, int iMode = 0)
        { 
            m_bExecuteProfileFlashCmd = false;
            bool bRtn = false;
            byte[] byteOut = new byte[0x40];
            byte[] byteIn = new byte[0x40];

            byteOut[0] = 0x50;
            byteOut[1] = Convert.ToByte(iKey);
            byteOut[4] = Convert.ToByte(iMode);

            bRtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            if (!bRtn)
                return bRtn;

            int i = 0;
            while (!m_bExecuteProfileFlashCmd)
            {
                if (i >= TIME_OUT)
                {
                    OutputDebugString("[XA03][protocol][executeProfileFlashCmd] TIME OUT");
                    return false;
                }

                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            }

            return bRtn;
        }

        /// <summary>
        /// Copies the 56 bytes at offsets 4 to 59 and widens each one to an Int32. The byte goes
        /// into the first of four zero bytes, which BitConverter reads back as that value on
        /// little-endian Windows; example: 0xC8 becomes 200. j advances with i, so entry k comes
        /// from byte 4 + k.
        /// </summary>
        private void getKeyLog_CBFunc(int iType, byte[] byteIn)
        {
            m_iKeyLog = new Int32[56];
            byte[] byteOut = new byte[0x38];

            Array.Copy(byteIn, 4, byteOut, 0x00, 0x38);
            int j = 0;
            for (int i = 0; i < 56; i++)
            {

                byte[] tmpByte = new byte[4];
                Array.Copy(byteOut, i, tmpByte, 0, 0x01);
                m_iKeyLog[j++] = BitConverter.ToInt32(tmpByte, 0);
            }
        }

        /// <summary>
        /// Sends 0x43 with the key subtype. Only a reply with subtype 0x80 to 0x82 ends the wait;
        /// the method returns the 56 values, or null and false on timeout.
        /// </summary>
        public bool getKeyLog(int iKey, out int[] iKeyLog)
        {
            m_bGetKeyLog = false;
            bool bRtn = false;
            byte[] byteOut = new byte[0x40];
            byte[] byteIn = new byte[0x40];
            byte[] tmpByte = new byte[0x30];

            byteOut[0] = 0x43;
            byteOut[1] = Convert.ToByte(iKey);

            bRtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int i = 0;
            while (!m_bGetKeyLog)
            {
                if (i >= TIME_OUT)
                {
                    iKeyLog = null;
                    OutputDebugString("[XA03][getKeyLog] TIME OUT");
                    return false;
                }

                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            }

            iKeyLog = m_iKeyLog;
            return bRtn;
        }

        /// <summary>
        /// Sends 0x43 with iType and waits on m_bEnableKeyLog. The callback sets it only for a 0x43
        /// reply with subtype 0x01, whatever iType was sent.
        /// </summary>
        public bool EnableKeyLog(int iType)
        {
            bool bRtn = false;
            byte[] byteOut = new byte[0x40];

            byteOut[0] = 0x43;
            byteOut[1] = Convert.ToByte(iType);
            
            bRtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

            int i = 0;
            while (!m_bEnableKeyLog)
            {
                if (i >= TIME_OUT)
                {
                    OutputDebugString("[XA03][EnableKeyLog] TIME OUT");
                    return false;
                }

                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            } 

            return bRtn;
        }

        /// <summary>
        /// Sends 0x43 with iType and waits on m_bDisableKeyLog. The callback sets it for a 0x43
        /// reply with subtype 0x00, and the same reply also sets m_bSetKeyEvent.
        /// </summary>
        public bool DisableKeyLog(int iType)
        {
            bool bRtn = false;
            byte[] byteOut = new byte[0x40];

            byteOut[0] = 0x43;
            byteOut[1] = Convert.ToByte(iType);
            
            bRtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

            int i = 0;
            while (!m_bDisableKeyLog)
            {
                if (i >= TIME_OUT)
                {
                    OutputDebugString("[XA03][EnableKeyLog] TIME OUT");
                    return false;
                }

                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            }

            return bRtn;
        }
        /// <summary>
        /// Sends 0x41 with iType and waits until the callback sees a 0x41 reply with subtype 0x01
        /// or 0x00.
        /// </summary>
        public bool SyncSwitch(int iType)
        {
            bool bRtn = false;
            byte[] byteOut = new byte[0x40];

            byteOut[0] = 0x41;
            byteOut[1] = Convert.ToByte(iType);

            bRtn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);

            int i = 0;
            while (!m_bSyncSwitch)
            {
                if (i >= TIME_OUT)
                {
                    OutputDebugString("[XA03][SyncSwitch] TIME OUT");
                    return false;
                }

                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            }

            return bRtn;
        }
        /// <summary>
        /// Sends 0x43 with subtype 0 and the on or off value at byte 4, then waits for the 0x00
        /// acknowledgement. The write goes over the main interface handle.
        /// </summary>
        public bool setKeyEvent(bool bEnable)
        {
            m_bSetKeyEvent = false;
            bool bRtn = false;
            byte[] byteOut = new byte[0x40];
            byte[] byteIn = new byte[0x40];

            byteOut[0] = 0x43;
            if (bEnable) byteOut[4] = 1; else byteOut[4] = 0;
            // The report ID is the literal 0x03, not m_byteReportId, which every other
            // main-interface write uses.
            bRtn = m_InterruptTransfer_Write(m_hDevice, 0x03, byteOut);

            int i = 0;
            while (!m_bSetKeyEvent)
            {
                if (i >= TIME_OUT)
                {
                    OutputDebugString("[XA03][setKeyEvent] TIME OUT");
                    return false;
                }

                Thread.Sleep(WAIT_TIME);
                i += WAIT_TIME;
            }

            return bRtn;
        }
    }
}
