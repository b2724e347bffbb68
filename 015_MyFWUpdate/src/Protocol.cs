/*
 * Drives one HID mouse, or its RF dongle, through interrupt reports sent and received by a native
 * helper library loaded at run time. LoadDll or GetHandle opens the device and starts a thread
 * that registers InterruptTransfer_Read_CBFunc as the library's read callback. Every reply lands
 * in that callback, which sorts it by its first two bytes, parses the payload into shared info
 * objects and raises a per-command flag. Each request method clears its flag, writes a 64-byte
 * report whose first bytes name the command, and polls that flag every WAIT_TIME ms until it rises
 * or a time limit passes. LoadDll must therefore succeed before any request is made, and requests
 * should run one at a time because they share flags and result objects. The firmware checks
 * compare the device's version with a local ini file or a caller's string.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using System.Reflection;

namespace My_FW_Update
{
    /// <summary>
    /// Holds the native library handle, the open device handle, the reader thread and every reply
    /// buffer, so one instance carries the whole session; getInstance hands out that instance.
    /// </summary>
    public class Protocol
    {
        /// <summary>
        /// Longest wait in milliseconds for most replies: with the 10 ms poll step that is 300
        /// sleeps before a request gives up.
        /// </summary>
        private const int TIME_OUT = 3000;
        /// <summary>
        /// Poll step in milliseconds for every wait loop; VersionConverter also compares bytes
        /// against it when padding version parts.
        /// </summary>
        private const int WAIT_TIME = 10;
        public static int PID = 0x18E3;   // the mouse to open: a plug-in of another model of the family (035) sets its own
        private IntPtr m_hReadEvent = IntPtr.Zero;
        private IntPtr m_hDll = IntPtr.Zero;
        private IntPtr m_hMacroControlDll = IntPtr.Zero;
        private IntPtr m_hDevice = IntPtr.Zero;
        private string m_strDllPath = string.Empty;
        /// <summary>
        /// These result objects are filled by the read callback and returned by reference from the
        /// getters, so a caller holding one sees it change when a later reply arrives.
        /// </summary>
        private DeviceState m_state = new DeviceState();
        private EffectInfo m_effectInfo = new EffectInfo();
        private PerformanceInfo m_performanceInfo = new PerformanceInfo();
        private CalibrationInfo m_calibrationInfo = new CalibrationInfo();
        private KeyCode m_keyCode = new KeyCode();
        private KeyCount m_keyCount = new KeyCount();
        private byte[] m_byteLastTrigger = new byte[64];
        /// <summary>
        /// Read overlapped structure made by the native CreateReadEvent; it is passed by ref to the
        /// reader registration and handed back to CloseHidHandle.
        /// </summary>
        private OVERLAPPED m_olRead;
        /// <summary>
        /// Entry points bound from the native library in LoadDll; they are null until LoadDll has
        /// run, so GetHandle and every request depend on it.
        /// </summary>
        private GetHidHandleDelegate m_GetHidHandle;
        private InterruptTransferDelegate_Write m_InterruptTransfer_Write;
        private CloseHidHandleDelegate m_CloseHidHandle;
        private SetInterruptTransferReadEventDelegate m_SetInterruptTransferReadEvent;
        /// <summary>
        /// Kept in a field so the managed delegate stays reachable for as long as the native side
        /// holds its function pointer; a local delegate could be collected while the library still
        /// calls it.
        /// </summary>
        private InterruptTransferDelegate_Read_CBfunc m_InterruptTransfer_Read_CBfunc;
        private CreateReadEventDelegate m_CreateReadEvent;
        /// <summary>
        /// Thread that runs the native reader registration; it is aborted and joined whenever the
        /// device handle is closed or replaced.
        /// </summary>
        private Thread m_tdInterruptInCBFunc;
        int m_iFrame = 0;
        /// <summary>
        /// Report id filled in by GetHidHandle through its ref parameter and passed to every write.
        /// </summary>
        byte m_byteReportId = 0;
        /// <summary>
        /// Each flag is cleared by its request method before writing and set by the read callback
        /// when the matching reply arrives; the request polls it to know the reply has been parsed.
        /// </summary>
        bool m_bDeviceState = false;
        bool m_bEffectInfo = false;
        bool m_bKeyInfo = false;
        bool m_bPerformanceInfo = false;
        bool m_bCalibrationInfo = false;
        bool m_bSaveProfile = false;
        bool m_bChangeProfile = false;
        bool m_bSetPerformance = false;
        bool m_bEnableBootloaderMode = false;
        bool m_bSetEffct = false;
        bool m_bChangeKey = false;
        bool m_bSetKeyLog = false;
        bool m_bGetFrame = false;
        bool m_bSetFrame = false;
        bool m_bGetKeyCount = false;
        bool m_bSetCalibration = false;
        public bool bUpdating = false;
        /// <summary>
        /// The single shared instance: set lazily by getInstance and also overwritten by every
        /// constructor call.
        /// </summary>
        private static Protocol m_instance;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(String dllToLoad);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, String procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Win32 ini-file access; only the read is used here, by CheckLocalFwVersion.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Signatures of the native exports; they must match the library's calling convention and
        /// argument order, since binding through GetDelegateForFunctionPointer does no checking.
        /// </summary>
        private delegate void CloseHidHandleDelegate(IntPtr hDevice, OVERLAPPED hRead);
        private delegate OVERLAPPED CreateReadEventDelegate();
        private delegate IntPtr GetHidHandleDelegate(int iVid, int iPid, int iUsage, int iUsagePage, ref byte byteReportId);
        private delegate void InterruptTransferDelegate_Read(IntPtr hDevice, byte[] byteIn);
        private delegate void InterruptTransferDelegate_Read_CBfunc(IntPtr pByteIn, int nLength);
        private delegate bool InterruptTransferDelegate_Write(IntPtr hDevice, byte byteReportId, byte[] byteOut);
        /// <summary>
        /// Registers the managed callback with the native reader; it runs on m_tdInterruptInCBFunc,
        /// and the callback then receives each incoming report as a pointer and a length.
        /// </summary>
        private delegate void SetInterruptTransferReadEventDelegate(IntPtr hDevice, ref OVERLAPPED olRead, [MarshalAs(UnmanagedType.FunctionPtr)] InterruptTransferDelegate_Read_CBfunc CallBackFun);

        /// <summary>
        /// Mirrors the Win32 OVERLAPPED layout with explicit offsets and a fixed 20-byte size, so
        /// it crosses into the native library as a plain block of memory.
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
            /// Pointer overlays Offset at byte 8, as the native union does.
            /// </summary>
            [FieldOffset(8)]
            public IntPtr Pointer;
            [FieldOffset(16)]
            public IntPtr hEvent;
        }

        /// <summary>
        /// Creates an instance on first use only; after that the same object comes back, including
        /// one made earlier with new.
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
        /// Makes the newest instance the one getInstance returns, so code using getInstance and
        /// code holding this object share the same device session.
        /// </summary>
        public Protocol()
        {
            m_instance = this;
        }
        
        /// <summary>
        /// Returns the folder two levels above the one holding the assembly, taken from its
        /// CodeBase URI. For a\b\c\x.dll the directory is a\b\c and the result is a; at each step,
        /// if there is no parent the path stays where it is, so near a drive root the result stops
        /// at the root.
        /// </summary>
        public string GetMainFrameDir()
        {
            // UnescapeDataString turns URI escapes such as %20 back into the characters of the
            // real path before it is split.
            UriBuilder b = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            string p = System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(b.Path));
            string TempString;
            if(System.IO.Directory.GetParent(p) == null)
            TempString = p;
            else
            TempString = System.IO.Directory.GetParent(p).FullName;
        
            string result;
            if (System.IO.Directory.GetParent(TempString) == null)
                result = TempString;
            else
                result = System.IO.Directory.GetParent(TempString).FullName;
            return result;
        }

        /// <summary>
        /// Opens the mouse from scratch. Any open device is closed first, its reader thread stopped
        /// and the library freed. The native library is then loaded, its exports are bound and the
        /// device with product id PID is opened. On success a new read event is created and the
        /// reader thread is started. Returns false only when no device handle is obtained.
        /// </summary>
        public bool LoadDll()
        {
            // Teardown order matters: the native handle is closed before the reader thread is
            // aborted, and the library is freed only after the thread has joined, so no native
            // code is still running when the module unloads.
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
                    Protocol.FreeLibrary(m_hDll);
                    m_hDll = IntPtr.Zero;
                }
            }
            
            // The library is searched for in three places, first success wins: two levels above
            // the assembly, next to the assembly, then the host's Protocol\Interrupt folder.
            string strPath= GetMainFrameDir();
            m_hDll = Protocol.LoadLibrary(strPath + System.IO.Path.DirectorySeparatorChar + "InterruptTransfer.dll");
            if (m_hDll == IntPtr.Zero)
            {
                m_hDll = Protocol.LoadLibrary(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar + "InterruptTransfer.dll");
            }
            if (m_hDll == IntPtr.Zero)  // in a plug-in's folder: the host keeps it in <host>\Protocol\Interrupt
            {
                m_hDll = Protocol.LoadLibrary(Path.Combine(strPath, "Protocol", "Interrupt", "InterruptTransfer.dll"));
            }

            //CBfuncs
            IntPtr intPtr = Protocol.GetProcAddress(m_hDll, "GetHidHandle");
            // Each export is looked up by name and wrapped in a managed delegate of the matching
            // signature.
            m_GetHidHandle = (GetHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(GetHidHandleDelegate));
            intPtr = Protocol.GetProcAddress(m_hDll, "InterruptTransfer_Write");
            m_InterruptTransfer_Write = (InterruptTransferDelegate_Write)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(InterruptTransferDelegate_Write));
            intPtr = Protocol.GetProcAddress(m_hDll, "CreateReadEvent");
            m_CreateReadEvent = (CreateReadEventDelegate)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(CreateReadEventDelegate));
            intPtr = Protocol.GetProcAddress(m_hDll, "CloseHidHandle");
            m_CloseHidHandle = (CloseHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(CloseHidHandleDelegate));

            //AddOn for InterruptTransfer_Read CBfunc
            intPtr = Protocol.GetProcAddress(m_hDll, "SetInterruptTransferReadEvent");
            m_SetInterruptTransferReadEvent = (SetInterruptTransferReadEventDelegate)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(SetInterruptTransferReadEventDelegate));
            // The managed callback is created here, once per load, and stays referenced by the
            // field while the reader uses it.
            m_InterruptTransfer_Read_CBfunc = new InterruptTransferDelegate_Read_CBfunc(this.InterruptTransfer_Read_CBFunc);

            // Opens the device by vendor id, product id, usage and usage page; 0xFF01 lies in the
            // HID vendor-defined usage page range, the interface that carries these command
            // reports.
            m_hDevice = m_GetHidHandle(0x0B05, PID, 0x01, 0xFF01, ref m_byteReportId);
            // On failure the exports stay bound and the library stays loaded, so GetHandle can
            // retry without loading it again.
            if (m_hDevice == IntPtr.Zero)
            {
                return false;                
            }
            // The read event must exist before the reader thread starts, because the thread passes
            // m_olRead to the native registration.
            m_olRead = m_CreateReadEvent();
            m_tdInterruptInCBFunc = new Thread(InterruptInCBFuncThread);
            m_tdInterruptInCBFunc.Start();            
            return true;
        }

        /// <summary>
        /// Ends the session: closes the device, stops the reader thread and unloads the library, in
        /// that order. It does nothing unless a device is open.
        /// </summary>
        public void CloseThread()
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
                if (m_hDll != IntPtr.Zero)
                {
                    Protocol.FreeLibrary(m_hDll);
                    m_hDll = IntPtr.Zero;
                }
            }
        }
        /// <summary>
        /// Reopens the device with caller-chosen ids, using the exports LoadDll already bound. It
        /// closes any open handle and reader thread but keeps the library loaded, so LoadDll must
        /// have run first. Returns false when no device matches; the reader thread is then not
        /// restarted.
        /// </summary>
        public bool GetHandle(int iVid, int iPid, int iUsage, int iUsagePage)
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

            m_hDevice = m_GetHidHandle(iVid, iPid, iUsage, iUsagePage, ref m_byteReportId);
            if (m_hDevice == IntPtr.Zero)
            {
                return false;
            }
            m_olRead = m_CreateReadEvent();
            m_tdInterruptInCBFunc = new Thread(InterruptInCBFuncThread);
            m_tdInterruptInCBFunc.Start();
            return true;
        }

        /// <summary>
        /// Body of the reader thread: hands the device, the read event and the managed callback to
        /// the native library, which then delivers every incoming report to
        /// InterruptTransfer_Read_CBFunc.
        /// </summary>
        private void InterruptInCBFuncThread()
        {
            m_SetInterruptTransferReadEvent(m_hDevice, ref m_olRead, m_InterruptTransfer_Read_CBfunc);
        }

        /// <summary>
        /// Entry point for every report the device sends. Byte 0 selects the command group and byte
        /// 1 the command; a match parses the payload or just raises that command's flag, which
        /// releases the waiting request. Replies 12 01 and 12 08 are accepted and dropped. Any
        /// exception, such as a report shorter than the bytes read, is caught and that report is
        /// dropped, so its request times out.
        /// </summary>
        private void InterruptTransfer_Read_CBFunc(IntPtr pByteIn, int nLength)
        {
            try
            {
                // The native buffer is copied out first, so parsing never touches memory the
                // library may reuse after the callback returns.
                byte[] byteIn = new byte[nLength];
                Marshal.Copy(pByteIn, byteIn, 0, nLength);
                if (byteIn[0] == 0x12 && byteIn[1] == 0x01)
                {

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
                else if (byteIn[0] == 0x12 && byteIn[1] == 0x08)
                {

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
                else if (byteIn[0] == 0x60)
                {
                    // Frame replies: 60 00 answers GetFrame with the frame number in byte 4, and
                    // 60 01 confirms SetFrame.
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
                    // The flag is raised before parsing, so a poller can wake before m_keyCount is
                    // fully written.
                    m_bGetKeyCount = true;
                    GetKeyCount_CBFunc(byteIn);
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Formats version bytes as hex parts with the highest byte first. With a length of 2 the
        /// result is "b1.b0". Otherwise only bytes 0 to 2 are used and the result is "b2.b1.b0".
        /// For bytes 05 01 02 00 the parts are "2", "01" and "05", giving "2.01.05".
        /// </summary>
        private string VersionConverter(byte[] byteIn, int iLenghth)
        {
            string Minor = "00";
            string Main = "00";
            string Build = "00";
            // Callers in this class always pass 4, so the three-part branch is the one the device
            // replies use.
            if (iLenghth == 2)
            {
                Main = Convert.ToString(byteIn[1], 16);
                Minor = Convert.ToString(byteIn[0], 16);
                if (Convert.ToInt32(byteIn[0]) < WAIT_TIME)
                {
                    Minor = "0" + Minor;
                }
                return Main + "." + Minor;
            }
            else
            {
                // Only bytes 1 and 0 get a leading zero when they are below 10; the top part is
                // never padded.
                Build = Convert.ToString(byteIn[2], 16);
                Main = Convert.ToString(byteIn[1], 16);
                Minor = Convert.ToString(byteIn[0], 16);

                if (Convert.ToInt32(byteIn[1]) < WAIT_TIME)
                {
                    Main = "0" + Main;
                }
                if (Convert.ToInt32(byteIn[0]) < WAIT_TIME)
                {
                    Minor = "0" + Minor;
                }
                return Build + "." + Main + "." + Minor;
            }
        }
        /// <summary>
        /// Parses 12 00 replies; byte 2 repeats the subtype the request asked for. Every subtype
        /// raises the same m_bDeviceState flag, so requests for different subtypes must not
        /// overlap, or one can be released by the other's reply.
        /// </summary>
        private void GetDeviceInfo_CBFunc(byte[] byteIn)
        {
            byte[] Bytes_Version = new byte[4];
            byte[] Bytes_DongleRFVer = new byte[4];
            byte[] Bytes_DongleUSBVersion = new byte[4];
            // Subtype 0 is the mouse's own state: its firmware version plus profile and DPI
            // settings.
            if (byteIn[2] == 0x00)
            {
                // Bytes 4 to 7 hold the version, lowest part first, as VersionConverter expects.
                Array.Copy(byteIn, 4, Bytes_Version, 0, 4);
                m_state.strVersion = VersionConverter(Bytes_Version, Bytes_Version.Length);

                m_state.nProfileSize = byteIn[8];
                m_state.nEffectModeSize = byteIn[9];
                m_state.iCurrentProfileIndex = byteIn[10];
                m_state.iCurrentDPIIndex = byteIn[11];
                m_state.iCurrentDPI = byteIn[12];
                // The raw DPI byte is a step number: byte 15 gives (15 + 1) * 100 = 1600.
                m_state.iCurrentDPI = (m_state.iCurrentDPI + 1) * 100;
                m_bDeviceState = true;
            }
            else if (byteIn[2] == 0x01)
            {
                // Subtype 1 carries the dongle's RF version in bytes 4 to 7 and its USB version in
                // bytes 8 to 11.
                Array.Copy(byteIn, 4, Bytes_DongleRFVer, 0, 4);
                Array.Copy(byteIn, 8, Bytes_DongleUSBVersion, 0, 4);
                m_state.strDongleRFVersion = VersionConverter(Bytes_DongleRFVer, Bytes_DongleRFVer.Length);
                m_state.strDongleUSBVersion = VersionConverter(Bytes_DongleUSBVersion, Bytes_DongleUSBVersion.Length);
                m_bDeviceState = true;
            }
            else if (byteIn[2] == 0x02)
            {

                // Subtype 2 reports through the shared DeviceInfo object: byte 4 equal to 1 means
                // the dongle's mouse is present and awake, and any other value marks it absent.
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

        /// <summary>
        /// Parses a 12 03 reply: three lighting zones of five bytes each (effect, brightness, R, G,
        /// B) at bytes 4 to 18, then direction at 20 and the random flag at 21. Byte 19 is not
        /// read.
        /// </summary>
        private void GetEffectInfo_CBFunc(byte[] byteIn)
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
            m_effectInfo.iBaseEffectIndex = byteIn[14];
            m_effectInfo.iBaseBrightness = byteIn[15];
            m_effectInfo.iBaseColorR = byteIn[16];
            m_effectInfo.iBaseColorG = byteIn[17];
            m_effectInfo.iBaseColorB = byteIn[18];
            m_effectInfo.iDirection = byteIn[20];
            if (byteIn[21] == 0x01)
            {
                m_effectInfo.bRandom = true;
            }
            else
            {
                m_effectInfo.bRandom = false;
            }
            m_bEffectInfo = true;
        }

        /// <summary>
        /// Parses a 12 05 reply: eight button assignments, each a two-byte value stored from byte 4
        /// onward in button order.
        /// </summary>
        private void GetKeyInfo_CBFunc(byte[] byteIn)
        {
            // The same 4-byte buffer is reused for every field. Only its low two bytes are ever
            // overwritten, so the high two stay zero and ToInt32 yields the 16-bit value: on a
            // little-endian host, bytes 34 12 give 0x1234 = 4660.
            byte[] bytes = new byte[4];
            Array.Copy(byteIn, 4, bytes, 0, 2);
            m_keyCode.iLeftButton = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 6, bytes, 0, 2);
            m_keyCode.iRightButton = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 8, bytes, 0, 2);
            m_keyCode.iMiddleButton = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 10, bytes, 0, 2);
            m_keyCode.iButton4 = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 12, bytes, 0, 2);
            m_keyCode.iButton5 = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 14, bytes, 0, 2);
            m_keyCode.iDPI1 = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 16, bytes, 0, 2);
            m_keyCode.iScrollUp = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 18, bytes, 0, 2);
            m_keyCode.iScrollDown = BitConverter.ToInt32(bytes, 0);


            m_bKeyInfo = true;
        }

        /// <summary>
        /// Parses a 12 04 reply: nine two-byte settings from byte 4 to byte 21 (four DPI levels,
        /// polling rate, button response, snap, acceleration and deceleration), decoded as in
        /// GetKeyInfo_CBFunc.
        /// </summary>
        private void GetPerformanceInfo_CBFunc(byte[] byteIn)
        {
            byte[] bytes = new byte[4];
            Array.Copy(byteIn, 4, bytes, 0, 2);
            m_performanceInfo.iDPI1 = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 6, bytes, 0, 2);
            m_performanceInfo.iDPI2 = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 8, bytes, 0, 2);
            m_performanceInfo.iDPI3 = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 10, bytes, 0, 2);
            m_performanceInfo.iDPI4 = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 12, bytes, 0, 2);
            m_performanceInfo.iPollingRate = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 14, bytes, 0, 2);
            m_performanceInfo.iButtonResponse = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 16, bytes, 0, 2);
            m_performanceInfo.iSnap = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 18, bytes, 0, 2);
            m_performanceInfo.iAcceleration = BitConverter.ToInt32(bytes, 0);

            Array.Copy(byteIn, 20, bytes, 0, 2);
            m_performanceInfo.iDeceleration = BitConverter.ToInt32(bytes, 0);
            m_bPerformanceInfo = true;
        }

        /// <summary>
        /// Parses a 12 06 reply: byte 4 nonzero enables calibration; bytes 5 to 7 are type, surface
        /// and distance.
        /// </summary>
        private void GetCalibrationInfo_CBFunc(byte[] byteIn)
        {
            if (byteIn[4] == 0x00)
            {
                m_calibrationInfo.bEnable = false;
            }
            else
            {
                m_calibrationInfo.bEnable = true;
            }
            m_calibrationInfo.iType = byteIn[5];
            m_calibrationInfo.iSurface = byteIn[6];
            m_calibrationInfo.iDistance = byteIn[7];
            m_bCalibrationInfo = true;
        }

        /// <summary>
        /// Parses a 12 02 reply: left and right counts as two-byte values at bytes 4 and 6, and the
        /// distance as a four-byte value at byte 8. The flag was already raised by the caller
        /// before this runs.
        /// </summary>
        private void GetKeyCount_CBFunc(byte[] byteIn)
        {
            byte[] bytes = new byte[4];
            Array.Copy(byteIn, 4, bytes, 0, 2);
            m_keyCount.iLeftButton = BitConverter.ToInt32(bytes, 0);
            byte[] bytes2 = new byte[4];
            Array.Copy(byteIn, 6, bytes2, 0, 2);
            m_keyCount.iRightButton = BitConverter.ToInt32(bytes2, 0);
            byte[] bytes3 = new byte[4];
            // Distance uses all four bytes: on a little-endian host, bytes 80 3E 00 00 give 16000.
            Array.Copy(byteIn, 8, bytes3, 0, 4);
            m_keyCount.iDistance = BitConverter.ToInt32(bytes3, 0);
        }

        /// <summary>
        /// Process-wide switches shared by every instance; bSetstat records the last state
        /// SetKeyLog sent for type 1, which later type 0 calls depend on.
        /// </summary>
        public class Setstat_flag
        {
            public static bool bSetstat = false;
            public static bool bSetstat_1 = false;
        }

        #region Non-Event

        /// <summary>
        /// Sends 60 01 with the frame number in byte 4 and waits for the 60 01 echo. Returns false
        /// after TIME_OUT without a reply; Convert.ToByte throws OverflowException for a frame
        /// outside 0 to 255.
        /// </summary>
        public bool SetFrame(int iFrame)
        {
            m_bSetFrame = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x60;
            byteOut[1] = 0x01;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            byteOut[4] = Convert.ToByte(iFrame);
            m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bSetFrame)
            {
                if (nTimeout >= TIME_OUT)
                {

                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return true;
        }

        /// <summary>
        /// Sends 60 00 and returns the frame from byte 4 of the reply, or 0 when no reply comes
        /// within TIME_OUT; m_iFrame is reset first so a stale value is never returned.
        /// </summary>
        public int GetFrame()
        {
            m_bGetFrame = false;
            m_iFrame = 0;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];

            byteOut[0] = 0x60;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            //write
            m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bGetFrame)
            {
                if (nTimeout >= TIME_OUT)
                {

                    return 0;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return m_iFrame;
        }

        /// <summary>
        /// Sends 12 00 00 and returns the firmware version string parsed from the reply, or null on
        /// timeout.
        /// </summary>
        public string GetVersion()
        {
            m_bDeviceState = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x12;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            //write
            m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bDeviceState)
            {
                if (nTimeout >= TIME_OUT)
                {

                    return null;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return m_state.strVersion;
        }

        // The RF dongle answers on the mouse's interface: its RF and USB firmware versions (reply 12 00 01).
        public string GetRFVersion()
        {
            // Returns null when the dongle does not answer within RequestDeviceState's shorter
            // limit.
            return RequestDeviceState(0x01) ? m_state.strDongleRFVersion : null;
        }

        // Whether the dongle's mouse is awake (reply 12 00 02 sets DeviceInfo.bMouseIsAlive).
        public bool MouseIsAlive()
        {
            return RequestDeviceState(0x02) && DeviceInfo.getInstance().bMouseIsAlive;
        }

        // An RF dongle is there when it answers for its versions.
        public bool LoadDll_RF()
        {
            return m_hDevice != IntPtr.Zero && GetRFVersion() != null;
        }

        /// <summary>
        /// Sends a 12 00 request for the given subtype and waits at most 1500 ms, half of TIME_OUT,
        /// for any 12 00 reply. True means GetDeviceInfo_CBFunc has stored that subtype's fields.
        /// </summary>
        private bool RequestDeviceState(byte byteType)
        {
            m_bDeviceState = false;
            byte[] byteOut = new byte[64];
            byteOut[0] = 0x12;
            byteOut[1] = 0x00;
            byteOut[2] = byteType;
            byteOut[3] = 0x00;
            //write
            m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bDeviceState)
            {
                if (nTimeout >= 1500)
                {
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return true;
        }

        /// <summary>
        /// Sends the same 12 00 00 request as GetDeviceInfo but returns only the current DPI index,
        /// or 0 when no reply comes within TIME_OUT.
        /// </summary>
        public int GetDPIIndex()
        {
            m_bDeviceState = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x12;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            //write
            m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bDeviceState)
            {
                if (nTimeout >= TIME_OUT)
                {

                    return 0;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }

            return m_state.iCurrentDPIIndex;
        }

        /// <summary>
        /// Sends 12 00 00 and returns the shared m_state after the reply has filled it, or null on
        /// timeout; fields from other subtypes keep whatever their last reply set.
        /// </summary>
        public DeviceState GetDeviceInfo()
        {
            m_bDeviceState = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x12;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            //write
            m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bDeviceState)
            {
                if (nTimeout >= TIME_OUT)
                {

                    return null;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return m_state;
        }

        /// <summary>
        /// Sends 12 03 and returns the shared m_effectInfo filled by the reply, or null after
        /// TIME_OUT.
        /// </summary>
        public EffectInfo GetEffectInfo()
        {
            m_bEffectInfo = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x12;
            byteOut[1] = 0x03;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            //write
            m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bEffectInfo)
            {
                if (nTimeout >= TIME_OUT)
                {

                    return null;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return m_effectInfo;
        }

        /// <summary>
        /// Sends 12 05 and returns the shared m_keyCode filled by the reply, or null after
        /// TIME_OUT.
        /// </summary>
        public KeyCode GetKeyInfo()
        {
            m_bKeyInfo = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x12;
            byteOut[1] = 0x05;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            //write
            m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bKeyInfo)
            {
                if (nTimeout >= TIME_OUT)
                {

                    return null;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return m_keyCode;
        }

        /// <summary>
        /// Sends 12 04 and returns the shared m_performanceInfo filled by the reply, or null after
        /// TIME_OUT.
        /// </summary>
        public PerformanceInfo GetPerformanceInfo()
        {
            m_bPerformanceInfo = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x12;
            byteOut[1] = 0x04;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            //write
            m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bPerformanceInfo)
            {
                if (nTimeout >= TIME_OUT)
                {

                    return null;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }

            return m_performanceInfo;
        }

        /// <summary>
        /// Sends 12 06 and returns the shared m_calibrationInfo filled by the reply, or null after
        /// TIME_OUT.
        /// </summary>
        public CalibrationInfo GetCalibrationInfo()
        {
            m_bCalibrationInfo = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x12;
            byteOut[1] = 0x06;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            //write
            m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bCalibrationInfo)
            {
                if (nTimeout >= TIME_OUT)
                {

                    return null;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }

            return m_calibrationInfo;
        }

        /// <summary>
        /// Writes one performance setting: byte 2 selects the setting and bytes 4 to 5 carry the
        /// value. Returns the write's result once the 51 31 reply arrives, or false on timeout.
        /// </summary>
        public bool SetPerformance(int iType, int nValue)
        {
            m_bSetPerformance = false;
            bool bReturn = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x51;
            byteOut[1] = 0x31;
            byteOut[2] = Convert.ToByte(iType);
            byteOut[3] = 0x00;

            // Only the low two bytes are sent; on a little-endian host 1600 (0x0640) goes out as
            // 40 06, and larger values are cut to 16 bits.
            byte[] value = BitConverter.GetBytes(nValue);
            Array.Copy(value, 0, byteOut, 4, 2);
            //write
            bReturn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bSetPerformance)
            {
                if (nTimeout >= TIME_OUT)
                {
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return bReturn;
        }

        /// <summary>
        /// Sends 51 00 and waits for its echo; returns the write's result, or false when the device
        /// does not confirm within TIME_OUT.
        /// </summary>
        public bool EnableBootloaderMode()
        {
            m_bEnableBootloaderMode = false;
            bool bReturn = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x51;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            //write
            bReturn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bEnableBootloaderMode)
            {
                if (nTimeout >= TIME_OUT)
                {
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return bReturn;
        }

        /// <summary>
        /// Reads App/Version from Version.ini in the upgrade folder beside the assembly, with "0"
        /// as the default, and compares it with the device's firmware version. Both are turned into
        /// numbers by VersionValue; true only when the local file is strictly newer. GetDeviceInfo
        /// must answer, since its result is used without a null check.
        /// </summary>
        public bool CheckLocalFwVersion()
        {
            bUpdating = false;
            string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+ System.IO.Path.DirectorySeparatorChar  + "Upgrade_GladiusII_Core";
            StringBuilder sb = new StringBuilder(512);
            GetPrivateProfileString("App", "Version", "0", sb, 512, strPath + System.IO.Path.DirectorySeparatorChar + "Version.ini");
            
            DeviceState OIAddrInfo = GetDeviceInfo();
            long iLocalFwVer = VersionValue(sb.ToString());
            long iDeviceVer = VersionValue(OIAddrInfo.strVersion);

            if (iLocalFwVer > iDeviceVer)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same comparison as CheckLocalFwVersion, against a version string the caller supplies; an
        /// equal or older version gives false.
        /// </summary>
        public bool CheckLiveUpdate(string strWebVersion)
        {
            bUpdating = false;
            long iWebFwVer = VersionValue(strWebVersion);
            DeviceState OIAddrInfo = GetDeviceInfo();
            long iDeviceVer = VersionValue(OIAddrInfo.strVersion);

            if (iWebFwVer > iDeviceVer)
            {
                return true;
            }
            return false;
        }

        // A version "b.mm.nn" as VersionConverter writes it (hex bytes, the highest first) as one number to compare.
        private static long VersionValue(string strVersion)
        {
            long lValue = 0;
            // Each dot-separated part is read as hex and shifted in base 256, highest first:
            // "2.01.05" gives (2 * 256 + 1) * 256 + 5 = 131333. A null string or an unparsable
            // part counts as 0.
            foreach (string strPart in (strVersion ?? "").Split('.'))
            {
                int iPart = 0;
                int.TryParse(strPart, System.Globalization.NumberStyles.HexNumber, null, out iPart);
                lValue = lValue * 256 + iPart;
            }
            return lValue;
        }

        /// <summary>
        /// Sets one lighting zone and waits for the 51 28 echo; returns the write's result, or
        /// false on timeout. Each int goes through Convert.ToByte, so any value outside 0 to 255
        /// throws OverflowException before anything is sent.
        /// </summary>
        public bool SetEffct(int iEffect, int iArea, int iBrightness, int iDirection, int iSpeed, int iColorR, int iColorG, int iColorB, bool bRandom = false)
        {
            m_bSetEffct = false;
            bool bReturn = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x51;
            byteOut[1] = 0x28;
            // Report layout: byte 2 zone, 4 effect, 5 brightness, 6 to 8 RGB, 9 direction, 10
            // random flag, 11 speed.
            byteOut[2] = Convert.ToByte(iArea);
            byteOut[3] = 0x00;
            byteOut[4] = Convert.ToByte(iEffect);
            byteOut[5] = Convert.ToByte(iBrightness);
            byteOut[6] = Convert.ToByte(iColorR);
            byteOut[7] = Convert.ToByte(iColorG);
            byteOut[8] = Convert.ToByte(iColorB);
            byteOut[9] = Convert.ToByte(iDirection);
            byteOut[11] = Convert.ToByte(iSpeed);
            if (!bRandom)
            {
                byteOut[10] = 0x00;
            }
            else
            {
                byteOut[10] = 0x01;
            }
            //write
            bReturn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bSetEffct)
            {
                if (nTimeout >= TIME_OUT)
                {
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return bReturn;
        }

        /// <summary>
        /// Sends 50 03 and waits for the device to confirm; returns the write's result, or false
        /// when no confirmation arrives within TIME_OUT.
        /// </summary>
        public bool SaveProfile()
        {
            m_bSaveProfile = false;
            bool bReturn = false;
            DeviceState OIAddrInfo = new DeviceState();
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x50;
            byteOut[1] = 0x03;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            bReturn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bSaveProfile)
            {
                if (nTimeout >= TIME_OUT)
                {
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return bReturn;
        }

        /// <summary>
        /// Sends 50 02 with the profile index in byte 2 and waits for the echo; an index outside 0
        /// to 255 throws from Convert.ToByte.
        /// </summary>
        public bool ChangeProfile(int iProfileIndex)
        {
            m_bChangeProfile = false;
            bool bReturn = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x50;
            byteOut[1] = 0x02;
            byteOut[2] = Convert.ToByte(iProfileIndex);
            byteOut[3] = 0x00;

            bReturn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bChangeProfile)
            {
                if (nTimeout >= TIME_OUT)
                {
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return bReturn;
        }

        /// <summary>
        /// Remaps a button: the source code goes in bytes 4 to 5 and the target in bytes 6 to 7,
        /// each cut to its low two bytes as in SetPerformance. Returns the write's result once 51
        /// 21 is echoed.
        /// </summary>
        public bool ChangeKey(int iSourceKeyCode, int iTargetKeyCode)
        {
            m_bChangeKey = false;
            bool bReturn = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x51;
            byteOut[1] = 0x21;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            byte[] SourceKeyCode = BitConverter.GetBytes(iSourceKeyCode);
            byte[] TargetKeyCode = BitConverter.GetBytes(iTargetKeyCode);
            Array.Copy(SourceKeyCode, 0, byteOut, 4, 2);
            Array.Copy(TargetKeyCode, 0, byteOut, 6, 2);

            bReturn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bChangeKey)
            {
                if (nTimeout >= TIME_OUT)
                {
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return bReturn;
        }

        /// <summary>
        /// Sends 51 36 with byte 4 fixed at 1 and byte 5 as the state to apply, then waits for its
        /// echo.
        /// </summary>
        public bool SetKeyLog(int iType, bool bState)
        {
            m_bSetKeyLog = false;
            bool bReturn = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x51;
            byteOut[1] = 0x36;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            byteOut[4] = 0x01;

            // Byte 5 follows bState only for type 1, or for type 0 when type 1 was last switched
            // on; otherwise it stays 0 and bSetstat is left alone. Example: SetKeyLog(1, true)
            // sends 01 and sets bSetstat; a later SetKeyLog(0, false) then sends 00 and clears it.
            if (iType == 0x01 || (Setstat_flag.bSetstat == true && iType == 0x00))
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

            bReturn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bSetKeyLog)
            {
                if (nTimeout >= TIME_OUT)
                {
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return bReturn;
        }


        /// <summary>
        /// Sends 51 35 with the type, preset surface and distance, and waits up to 20000 ms, far
        /// beyond TIME_OUT, for the device to confirm.
        /// </summary>
        public bool SetCalibration(int iType, int iPresetSurface, int iDistance)
        {
            m_bSetCalibration = false;
            bool bReturn = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x51;
            byteOut[1] = 0x35;
            byteOut[2] = Convert.ToByte(iType);
            byteOut[3] = 0x00;
            byteOut[4] = Convert.ToByte(iPresetSurface);
            byteOut[5] = Convert.ToByte(iDistance);

            bReturn = m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bSetCalibration)
            {
                if (nTimeout >= 20000)//3s -> 20s
                {
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return bReturn;
        }

       

        /// <summary>
        /// Sends 12 02 and returns the shared m_keyCount filled by the reply, or null after
        /// TIME_OUT.
        /// </summary>
        public KeyCount GetKeyCount()
        {
            m_bGetKeyCount = false;
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x12;
            byteOut[1] = 0x02;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            //write
            m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut);
            int nTimeout = 0;
            while (!m_bGetKeyCount)
            {
                if (nTimeout >= TIME_OUT)
                {

                    return null;
                }
                Thread.Sleep(WAIT_TIME);
                nTimeout += WAIT_TIME;
            }
            return m_keyCount;
        }


        /// <summary>
        /// Combines the click counts with the current DPI to turn the raw distance into
        /// centimetres. Both requests must answer, since their results are used without null
        /// checks.
        /// </summary>
        public KeyCount GetKeyStats()
        {
            KeyCount objKeyCount = GetKeyCount();
            DeviceState objState = this.GetDeviceInfo();
            // The distance is in sensor counts, so dividing by DPI gives inches: 16000 / 1600 *
            // 2.54 = 25.4.
            double dCM = Convert.ToDouble(objKeyCount.iDistance) / Convert.ToDouble(objState.iCurrentDPI) * 2.54;
            // Rounded to the nearest integer (25.4 becomes 25), and written into the shared
            // m_keyCount object, so it holds centimetres until the next 12 02 reply.
            objKeyCount.iDistance = Convert.ToInt32(dCM);

            return objKeyCount;
        }
        #endregion
    }
}
