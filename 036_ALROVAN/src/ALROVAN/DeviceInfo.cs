/*
 * Finds the mouse among present HID interfaces through SetupAPI and the HID API, and records which
 * mode it was found in. The public Query() runs the private Query(vid, pid) for four product IDs.
 * Each run enumerates interfaces, resolves a device path, opens it with zero access and compares
 * the vendor and product IDs from HidD_GetAttributes. Query() then picks one match, passes its IDs
 * to Protocol.GetHandle and sets the mode flags that callers read afterwards.
 * CheckFilterDriverExist separately reads registry properties of the device elements. The
 * singleton instance and the public flags are the shared state.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Management;
using System.Windows;
using System.Windows.Controls;

namespace ALROVAN
{
    public class DeviceInfo
    {
        // 取得有用裝置
        [StructLayout(LayoutKind.Sequential)]
        public class SP_DEVINFO_DATA
        {
            /// <summary>
            /// Marshal.SizeOf gives 28 bytes on 32-bit (4 + 16 + 4 + 4) and 32 on 64-bit, where the
            /// pointer-sized reserved is aligned to 8: the cbSize SetupAPI expects on each. Because
            /// this is a formatted class rather than a struct, it is passed to SetupAPI as a pointer
            /// without ref, and the call fills it in place.
            /// </summary>
            public int cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
            public Guid classGuid = Guid.Empty;
            public int devInst = 0;
            public IntPtr reserved = IntPtr.Zero;
        }

        /// <summary>
        /// Used only to send exception text to the debugger output, since CheckFilterDriverExist
        /// shows nothing to the user.
        /// </summary>
        [DllImport("kernel32.dll")]
        public extern static void OutputDebugString(string message);

        /// <summary>
        /// Returns a device information set handle that must later be released with
        /// SetupDiDestroyDeviceInfoList. On failure it returns INVALID_HANDLE_VALUE, which makes
        /// the enumeration calls fail at once.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        protected extern static IntPtr SetupDiGetClassDevs(ref Guid gClass, [MarshalAs(UnmanagedType.LPStr)] string strEnumerator, IntPtr hParent, uint nFlags);
        /// <summary>
        /// DIGCF_PRESENT limits the set to attached devices. Together with DIGCF_DEVICEINTERFACE,
        /// the GUID is read as an interface class rather than a setup class.
        /// </summary>
        protected const int DIGCF_PRESENT = 0x02;
        protected const int DIGCF_DEVICEINTERFACE = 0x10;

        public const uint FILE_FLAG_OVERLAPPED = 0x40000000;
        protected const uint OPEN_EXISTING = 3;
        public const uint FILE_SHARE_WRITE = 0x02;
        public const uint FILE_SHARE_READ = 0x01;
        /// <summary>
        /// Returns false once nIndex is past the last interface in the set.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        protected extern static bool SetupDiEnumDeviceInterfaces(IntPtr lpDeviceInfoSet, uint nDeviceInfoData, ref Guid gClass, uint nIndex, ref DeviceInterfaceData oInterfaceData);
        [DllImport("setupapi.dll", SetLastError = true)]
        protected extern static bool SetupDiEnumDeviceInfo(
            IntPtr lpInfoSet,
            uint dwIndex,
            SP_DEVINFO_DATA devInfoData);

        [DllImport("kernel32.dll")]
        public extern static uint GetLastError();
        /// <summary>
        /// Used both as the StringBuilder capacity for registry properties and as the cap on
        /// interface indexes tried in Query.
        /// </summary>
        private const int MAX_DEVICE_SIZE = 512;

        /// <summary>
        /// This overload takes a raw buffer, so IntPtr.Zero with size 0 can be passed to learn the
        /// required size. The ref overload below fills the detail struct itself.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        protected extern static bool SetupDiGetDeviceInterfaceDetail(IntPtr lpDeviceInfoSet, ref DeviceInterfaceData oInterfaceData, IntPtr lpDeviceInterfaceDetailData, uint nDeviceInterfaceDetailDataSize, ref uint nRequiredSize, IntPtr lpDeviceInfoData);

        // Get PreparsedData
        [DllImport("hid.dll", SetLastError = true)]
        private static extern int HidD_GetPreparsedData(
                                int hObject,
                                ref int pPHIDP_PREPARSED_DATA
                                );

        /// <summary>
        /// This is the overload GetDeviceCapabilities calls. The buffer it fills has to be released
        /// with HidD_FreePreparsedData.
        /// </summary>
        [DllImport("HID.dll")]
        public static extern void HidD_GetPreparsedData(IntPtr HidDeviceObject,
            ref IntPtr PreparsedData
            );

        [DllImport("setupapi.dll", SetLastError = true)]
        protected extern static bool SetupDiGetDeviceInterfaceDetail(IntPtr lpDeviceInfoSet, ref DeviceInterfaceData oInterfaceData, ref DeviceInterfaceDetailData oDetailData, uint nDeviceInterfaceDetailDataSize, ref uint nRequiredSize, IntPtr lpDeviceInfoData);

        /// <summary>
        /// Size must be set to Marshal.SizeOf before enumeration, as Query does. That value is 28
        /// on 32-bit and 32 on 64-bit because of the IntPtr field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DeviceInterfaceData
        {
            public int Size;
            public Guid InterfaceClassGuid;
            public int Flags;
            public IntPtr Reserved;
        }

        // 裝置路徑
        [StructLayout(LayoutKind.Sequential)]
        public struct DeviceInterfaceDetailData
        {
            /// <summary>
            /// Holds the cbSize of the fixed header, not the length of the buffer; GetDevicePath
            /// sets it from the pointer size.
            /// </summary>
            public int Size;

            /// <summary>
            /// The path is stored inline in a 256-character field, so the struct itself acts as the
            /// output buffer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string DevicePath;
        }

        /// <summary>
        /// SetupAPI property codes; only SPDRP_HARDWAREID and SPDRP_UPPERFILTERS are read in this
        /// class.
        /// </summary>
        public enum SPDRP_
        {
            SPDRP_DEVICEDESC = 0,
            SPDRP_HARDWAREID = 1,
            SPDRP_SERVICE = 4,
            SPDRP_CLASS = 7,
            SPDRP_CLASSGUID = 8,
            SPDRP_DRIVER = 9,
            SPDRP_CONFIGFLAGS = 10,
            SPDRP_MFG = 11,
            SPDRP_FRIENDLYNAME = 12,
            SPDRP_PHYSICAL_DEVICE_OBJECT_NAME = 14,
            SPDRP_CAPABILITIES = 15,
            SPDRP_REMOVAL_POLICY_HW_DEFAULT = 32,
            SPDRP_INSTALL_STATE = 34,
            SPDRP_UPPERFILTERS = 17
        }

        /// <summary>
        /// The property arrives as text. For multi-string properties such as hardware IDs and upper
        /// filters, StringBuilder marshaling stops at the first null, so only the first entry is
        /// seen.
        /// </summary>
        [DllImport("setupapi.dll")]
        protected extern static bool SetupDiGetDeviceRegistryProperty(
            IntPtr lpInfoSet,
            SP_DEVINFO_DATA DeviceInfoData,
            uint Property,
            uint PropertyRegDataType,
            StringBuilder PropertyBuffer,
            uint PropertyBufferSize,
            IntPtr RequiredSize);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int CloseHandle(IntPtr hFile);

        /// <summary>
        /// LPStr marshals the path as ANSI. On failure the call returns INVALID_HANDLE_VALUE (-1),
        /// which Query checks for.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr CreateFile(
            [MarshalAs(UnmanagedType.LPStr)] string strName,
                        uint nAccess,
                        uint nShareMode,
                        IntPtr lpSecurity,
                        uint nCreationFlags,
                        uint nAttributes,
                        IntPtr lpTemplate
                        );

        /// <summary>
        /// Creates the shared instance lazily. Because the constructor also assigns m_instance, a
        /// later new DeviceInfo() replaces the instance that getInstance returned before.
        /// </summary>
        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
                m_instance = new DeviceInfo();
            return m_instance;
        }

        /// <summary>
        /// Size must be set before HidD_GetAttributes. VendorID and ProductID are the fields Query
        /// compares.
        /// </summary>
        public struct HIDD_ATTRIBUTES
        {
            public Int32 Size;
            public UInt16 VendorID;
            public UInt16 ProductID;
            public UInt16 VersionNumber;
        }

        [DllImport("HID.DLL")]
        public static extern bool HidD_GetAttributes(IntPtr HidDeviceObject,
            out HIDD_ATTRIBUTES Attributes);


        // 取得裝置支援的功能
        [DllImport("HID.DLL")]
        private static extern int HidP_GetCaps(IntPtr PreparsedData, out HidCaps Capabilities);
        [DllImport("HID.DLL")]
        private static extern bool HidD_FreePreparsedData(IntPtr PreparsedData);

        /// <summary>
        /// Mirrors HIDP_CAPS field for field, including the 17 reserved shorts, so HidP_GetCaps can
        /// write straight into it.
        /// </summary>
        public struct HidCaps
        {
            public short Usage;
            public short UsagePage;
            public short InputReportByteLength;
            public short OutputReportByteLength;
            public short FeatureReportByteLength;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            public short[] Reserved;

            public short NumberLinkCollectionNodes;
            public short NumberInputButtonCaps;
            public short NumberInputValueCaps;
            public short NumberInputDataIndices;
            public short NumberOutputButtonCaps;
            public short NumberOutputValueCaps;
            public short NumberOutputDataIndices;
            public short NumberFeatureButtonCaps;
            public short NumberFeatureValueCaps;
            public short NumberFeatureDataIndices;
        }

        /// <summary>
        /// Releases the set returned by SetupDiGetClassDevs.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        protected extern static int SetupDiDestroyDeviceInfoList(IntPtr lpInfoSet);

        /// <summary>
        /// Uses the two-call pattern: the first call, with no buffer, is expected to fail and only
        /// reports nRequiredSize, and the second call fills oDetail. It returns null if the first
        /// call succeeds or the second fails. Query then passes that null to CreateFile, which
        /// returns -1, so the interface is skipped.
        /// </summary>
        private static string GetDevicePath(IntPtr hInfoSet, ref DeviceInterfaceData oInterface)
        {
            uint nRequiredSize = 0;
            if (!SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, IntPtr.Zero, 0, ref nRequiredSize, IntPtr.Zero)) {
                DeviceInterfaceDetailData oDetail = new DeviceInterfaceDetailData();
                // On 64-bit the detail header is 8 bytes with padding; on 32-bit it is packed to
                // 5, a 4-byte size plus one character. SetupAPI checks this value.
                oDetail.Size = (IntPtr.Size == 8) ? 8 : 5;
                if (SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, ref oDetail, nRequiredSize, ref nRequiredSize, IntPtr.Zero))
                    return oDetail.DevicePath;
            }
            return null;
        }

        /// <summary>
        /// Gets the preparsed data, decodes it into Capabilities and then frees it. The free has to
        /// come after HidP_GetCaps, because the caps are read from that buffer.
        /// </summary>
        private void GetDeviceCapabilities(IntPtr DeviceHandle,
            ref HidCaps Capabilities
            )
        {
            IntPtr PreparsedData = new IntPtr();
            HidD_GetPreparsedData(DeviceHandle, ref PreparsedData);
            HidP_GetCaps(PreparsedData, out Capabilities);
            HidD_FreePreparsedData(PreparsedData);
        }

        public static bool m_bDEVICE_COUNT = false;
        /// <summary>
        /// Query() rewrites these flags. After a normal call at most one of bBootloaderMode,
        /// bWirelessMode and bWirelessBootloaderMode is true, and bNoDevice is true when nothing
        /// was chosen. The early wireless return is the exception: it sets bNoDevice and leaves
        /// bWirelessMode true.
        /// </summary>
        public bool bBootloaderMode = false;
        public bool bWirelessBootloaderMode = false;
        public bool bWirelessMode = false;
        public bool bNoDevice = false;
        /// <summary>
        /// Only read in this class, by Query(), to decide whether a miss while in wireless mode
        /// counts as no device.
        /// </summary>
        public bool bMouseIsAlive = false;
        public bool bQuery = false;

        public DeviceInfo()
        {
            m_instance = this;
        }

        /// <summary>
        /// Walks every present device element of the interface class. It returns true at the first
        /// one whose hardware ID contains both 0B05 and 1906, the hex vendor and product IDs that
        /// Query uses for its first product, and whose upper filter contains the expected filter
        /// name. An exception is written to the debugger output and gives false.
        /// </summary>
        public bool CheckFilterDriverExist()
        {
            try {
                IntPtr hInfoSet = IntPtr.Zero;

                // The brace-and-hex notation is one of the formats the Guid constructor accepts.
                // Query uses the same interface class GUID.
                Guid gGUID = new Guid("{0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}}");

                hInfoSet = SetupDiGetClassDevs(ref gGUID, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
                SP_DEVINFO_DATA oDevData = new SP_DEVINFO_DATA();

                //自行定SP_DEVINFO_DATA大小
                oDevData.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                // cbSize was just set to Marshal.SizeOf for this class. The other
                // fields start empty, and SetupDiEnumDeviceInfo overwrites them for each index.
                oDevData.devInst = 0;
                oDevData.classGuid = Guid.Empty;
                oDevData.reserved = IntPtr.Zero;

                StringBuilder str = new StringBuilder(MAX_DEVICE_SIZE);

                // The loop ends when SetupDiEnumDeviceInfo returns false, which happens past the
                // last element or at once for an invalid set handle.
                for (uint i = 0; SetupDiEnumDeviceInfo(hInfoSet, i, oDevData); i++) {
                    SetupDiGetDeviceRegistryProperty(hInfoSet,
                               oDevData,
                               (uint)SPDRP_.SPDRP_HARDWAREID,
                               (uint)0,
                               str,
                               MAX_DEVICE_SIZE,
                               IntPtr.Zero);

                    string devName = str.ToString();
                    // ToUpper makes both tests case-insensitive; for example, an ID containing
                    // vid_0b05&pid_1906 passes both.
                    if (devName.ToUpper().Contains("0B05")) {
                        if (devName.ToUpper().Contains("1906")) {
                            StringBuilder str2 = new StringBuilder(MAX_DEVICE_SIZE);
                            SetupDiGetDeviceRegistryProperty(hInfoSet,
                                     oDevData,
                                     (uint)SPDRP_.SPDRP_UPPERFILTERS,
                                     (uint)0,
                                     str2,
                                     MAX_DEVICE_SIZE,
                                     IntPtr.Zero);
                            // A matching filter returns at once. Any other device falls through to
                            // the next index.
                            if (str2.ToString().ToUpper().Contains("ROGMS")) {
                                SetupDiDestroyDeviceInfoList(hInfoSet);
                                return true;
                            }
                        }
                    }
                }
                SetupDiDestroyDeviceInfoList(hInfoSet);
            }
            catch (Exception ex) {
                OutputDebugString("[ELVAVEL PUGIO II][CheckFilterDriverExist] Exception: " + ex.Message.ToString());
            }
            return false;
        }

        /// <summary>
        /// Returns an 8-slot description of the first present HID interface whose attributes match
        /// iVid and iPid, or null if none does. Slot 0 stays null, and slots 3 to 5 hold the IDs in
        /// decimal: 0x0b05 and 0x1906 give "2821", "6406" and "28216406". Slot 7 holds the device
        /// path.
        /// </summary>
        private string[] Query(int iVid, int iPid)
        {
            string[] str = null;
            IntPtr hInfoSet = IntPtr.Zero;
            bool bResult = false;

            HidCaps Capabilities = new HidCaps();
            HIDD_ATTRIBUTES HIDAttributes = new HIDD_ATTRIBUTES();
            int iIndex = 0;
            Guid gGUID = new Guid("{0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}}");
            IntPtr hFile2 = IntPtr.Zero;

            hInfoSet = SetupDiGetClassDevs(ref gGUID, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = Marshal.SizeOf(oInterface);

            iIndex = 0;

            // Tries indexes 0 to 511 without stopping when enumeration reports no more interfaces.
            // A failed index just falls through to the handle cleanup.
            while (iIndex < MAX_DEVICE_SIZE) {
                // iIndex++ advances before the body runs, so the continue below cannot retry the
                // same index.
                bResult = SetupDiEnumDeviceInterfaces(hInfoSet, 0, ref gGUID, (uint)iIndex++, ref oInterface);
                if (bResult == true) {
                    string strDevicePath = GetDevicePath(hInfoSet, ref oInterface);
                    // Access 0 requests no read or write rights, which is enough for
                    // HidD_GetAttributes and the capability queries.
                    hFile2 = CreateFile(strDevicePath, 0x0, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0x0, IntPtr.Zero);

                    // -1 is INVALID_HANDLE_VALUE. This branch is also reached when GetDevicePath
                    // returned null.
                    if (hFile2.ToInt32() == -1) {
                        continue;
                    }
                    // Size is filled from the struct's marshaled size before the call, as the API
                    // requires.
                    HIDAttributes.Size = (Int16)Marshal.SizeOf(HIDAttributes);
                    bResult = HidD_GetAttributes(hFile2, out HIDAttributes);
                    // 如果讀取失敗則不是有用裝置
                    if (bResult == true) {
                        GetDeviceCapabilities(hFile2, ref Capabilities);
                        // 滑鼠
                        if (HIDAttributes.VendorID == iVid && HIDAttributes.ProductID == iPid) {
                            str = new string[8];
                            str[1] = "ELVAVEL PUGIO II";
                            str[2] = "BRIVERIA";
                            str[3] = HIDAttributes.VendorID.ToString();
                            str[4] = HIDAttributes.ProductID.ToString();
                            str[5] = HIDAttributes.VendorID.ToString() + HIDAttributes.ProductID.ToString();
                            str[6] = "Mouse";
                            str[7] = strDevicePath;
                            if (hFile2 != IntPtr.Zero) {
                                CloseHandle(hFile2);
                                hFile2 = IntPtr.Zero;
                            }
                            if (hInfoSet != IntPtr.Zero) {
                                SetupDiDestroyDeviceInfoList(hInfoSet);
                                hInfoSet = IntPtr.Zero;
                            }
                            return str;
                        }
                    }
                }

                // Closes a handle that was opened but did not match, so each iteration starts with
                // hFile2 at zero.
                if (hFile2 != IntPtr.Zero) {
                    CloseHandle(hFile2);
                    hFile2 = IntPtr.Zero;
                }
            }

            if (hFile2 != IntPtr.Zero) {
                CloseHandle(hFile2);
                hFile2 = IntPtr.Zero;
            }

            // The set is released either here or in the match branch, never both, because both
            // places reset hInfoSet to zero.
            if (hInfoSet != IntPtr.Zero) {
                SetupDiDestroyDeviceInfoList(hInfoSet);
                hInfoSet = IntPtr.Zero;
            }
            return null;
        }

        /// <summary>
        /// Runs a full enumeration for each of the product IDs 0x1906, 0x1907, 0x1908 and 0x1909
        /// under vendor 0x0b05, then chooses one with the branches below. Every branch that chooses
        /// a device first passes the same IDs to Protocol.GetHandle. Every other case returns null
        /// with bNoDevice set.
        /// </summary>
        public string[] Query()
        {
            string[] strWired = Query(0x0b05, 0x1906);
            string[] strBootloader = Query(0x0b05, 0x1907);
            string[] strWireless = Query(0x0b05, 0x1908);
            string[] strWirelessBootloader = Query(0x0b05, 0x1909);
            // This check runs before the flags are reset. If the previous call ended in wireless
            // mode, bMouseIsAlive is false and no 0x1907 device exists, the call stops here, and
            // bWirelessMode stays true alongside bNoDevice.
            if (bWirelessMode && !bMouseIsAlive && strBootloader == null) {
                bNoDevice = true;
                return null;
            }
            bBootloaderMode = false;
            bWirelessMode = false;
            bNoDevice = false;
            bWirelessBootloaderMode = false;

            // 0x1906 wins whenever neither 0x1907 nor 0x1909 is present. The strWireless test is true
            // either way, so a 0x1908 match does not affect this branch, and no mode flag is set.
            if (strWired != null && strBootloader == null && strWirelessBootloader == null && (strWireless == null || strWireless != null)) {
                Protocol.getInstance().GetHandle(0x0b05, 0x1906, 1, 0xff01);
                return strWired;
            }

            else if (strWired == null && strWirelessBootloader == null && strBootloader != null) {
                // Chosen when 0x1907 is present and neither 0x1906 nor 0x1909 is; 0x1908 is not
                // tested here.
                Protocol.getInstance().GetHandle(0x0b05, 0x1907, 1, 0xff01);
                bBootloaderMode = true;
                return strBootloader;
            }

            else if (strWired == null && strBootloader == null && strWirelessBootloader == null && strWireless != null) {
                // A lone 0x1908 device counts as wireless only if Protocol's GetVersion returns
                // non-null after GetHandle; otherwise it is reported as no device. GetHandle has
                // to run first.
                Protocol.getInstance().GetHandle(0x0b05, 0x1908, 1, 0xff01);
                if (Protocol.getInstance().GetVersion() == null) {
                    bNoDevice = true;
                    return null;
                }
                else {
                    bWirelessMode = true;
                    return strWireless;
                }

            }

            else if (strWired == null && strBootloader == null && strWireless == null && strWirelessBootloader != null) {
                // 0x1909 is chosen only when all three other IDs are absent.
                Protocol.getInstance().GetHandle(0x0b05, 0x1909, 1, 0xff01);
                bWirelessBootloaderMode = true;
                return strWirelessBootloader;
            }


            else {
                // Reached when nothing matched and for combinations not covered above, for example
                // 0x1906 together with 0x1909, or 0x1907 together with 0x1909.
                bNoDevice = true;
                return null;
            }

        }

        /// <summary>
        /// Checks only product 0x1906 through the private Query, so the mode flags and Protocol are
        /// left untouched.
        /// </summary>
        public bool CheckGladius_II_WirelessExist()
        {
            if (Query(0x0b05, 0x1906) != null) {
                return true;
            }
            return false;
        }

        #region Member
        static DeviceInfo m_instance = null;
        #endregion
    }

    /// <summary>
    /// Plain data holders. Their public fields start at zero, empty strings or false, apart from
    /// the 255 defaults in CalibrationInfo.
    /// </summary>
    public class DeviceState
    {
        public DeviceState() { }

        public string strVersion = string.Empty;
        public int nProfileSize = 0;
        public int nEffectModeSize = 0;
        public int iCurrentProfileIndex = 0;
        public int iCurrentDPIIndex = 0;
        public int iCurrentDPI = 0;
        public string strDongleRFVersion = string.Empty;
        public string strDongleUSBVersion = string.Empty;
    }

    public class KeyState
    {
        public KeyState() { }

        public int iLeftButton = 0;
        public int iRightButton = 0;
        public int iMiddleButton = 0;
        public int iButton4 = 0;
        public int iButton5 = 0;
        public int iDPI1 = 0;
        public int iDPI2 = 0;
        public int iMouseWheel = 0;
    }

    public class KeyCount
    {
        public KeyCount() { }
        public int iLeftButton = 0;
        public int iRightButton = 0;
        public int iDistance = 0;
    }

    public class EffectInfo
    {
        public EffectInfo() { }

        public int iLogoEffectIndex = 0;
        public int iLogoBrightness = 0;
        public int iLogoColorR = 0;
        public int iLogoColorG = 0;
        public int iLogoColorB = 0;
        public int iMouseWheelEffectIndex = 0;
        public int iMouseWheelBrightness = 0;
        public int iMouseWheelColorR = 0;
        public int iMouseWheelColorG = 0;
        public int iMouseWheelColorB = 0;
        public int iBaseEffectEffectIndex = 0;
        public int iBaseBrightness = 0;
        public int iBaseColorR = 0;
        public int iBaseColorG = 0;
        public int iBaseColorB = 0;
        public int iDirection = 0;
        public int iSpeed = 0;
        public bool bRandom = false;
    }

    public class PerformanceInfo
    {
        public PerformanceInfo() { }

        public int iDPI1 = 0;
        public int iDPI2 = 0;
        public int iDPI3 = 0;
        public int iDPI4 = 0;
        public int iPollingRate = 0;
        public int iButtonResponse = 0;
        public int iSnap = 0;
        public int iAcceleration = 0;
        public int iDeceleration = 0;
        public int iAngleTuning = 0;
    }

    public class CalibrationInfo
    {
        public CalibrationInfo() { }

        public bool bEnable = false;
        /// <summary>
        /// Starts at 255 rather than 0, as iSurface does.
        /// </summary>
        public int iType = 255;
        public int iSurface = 255;
        public int iDistance = 0;
    }

    public class Power_WirelessInfo
    {
        public Power_WirelessInfo() { }

        public int iBattery = 0;
        public int iSleepMode = 0;
        public int iDonglePair = 0;
        public int iPowerSaveMode = 0;
        public int iLowPower = 0;
    }

    public class KeyCode
    {
        public KeyCode() { }

        public int iLeftButton = 0;
        public int iRightButton = 0;
        public int iMiddleButton = 0;
        public int iButton4 = 0;
        public int iButton5 = 0;
        public int iDPI1 = 0;
        public int iDPI2 = 0;
        public int iScrollUp = 0;
        public int iScrollDown = 0;
        public int iButton6 = 0;
        public int iButton7 = 0;
    }

}
