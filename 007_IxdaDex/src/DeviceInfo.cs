/*
 * Finds USB HID devices by walking every present device interface with SetupAPI. It opens each
 * interface without read or write access and reads its vendor ID, product ID and version through
 * the HID API. getHidDeviceInfo returns descriptive strings for the first interface that matches a
 * vendor/product pair. getCybeLioLayout turns a matching keyboard's version into a layout number,
 * and CheckCybeLioExist and get wrap the lookup for particular product IDs. get and the
 * power-resume handler both call getHidHandle on Protocol's shared instance, and creating the
 * shared instance subscribes it to system power events.
 */
using System;
using System.Runtime.InteropServices;

namespace IxdaDex
{
    public class DeviceInfo
    {
        /// <summary>
        /// Flags for SetupDiGetClassDevs: the GUID names an interface class, and only devices
        /// present now are listed.
        /// </summary>
        protected const Int32 DIGCF_PRESENT = 0x02;
        protected const Int32 DIGCF_DEVICEINTERFACE = 0x10;
        public const UInt32 FILE_FLAG_OVERLAPPED = 0x40000000;
        protected const UInt32 OPEN_EXISTING = 3;
        public const UInt32 FILE_SHARE_WRITE = 2;
        public const UInt32 FILE_SHARE_READ = 1;
        /// <summary>
        /// Upper bound on the enumeration indices tried by both search loops.
        /// </summary>
        const int MAX_DEVICE_SIZE = 512;
        private Upgrade m_upgrade;

        /// <summary>
        /// Mirrors SP_DEVICE_INTERFACE_DATA; Size must hold the marshalled size before the first
        /// enumeration call, or the call is rejected.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DeviceInterfaceData
        {
            public Int32 Size;
            public Guid InterfaceClassGuid;
            public Int32 Flags;
            public IntPtr Reserved;
        }



        /// <summary>
        /// Mirrors SP_DEVICE_INTERFACE_DETAIL_DATA with the path held inline, so a path must fit
        /// within 256 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DeviceInterfaceDetailData
        {
            public Int32 Size;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] 
            public String DevicePath;
        }
        /// <summary>
        /// Filled by HidD_GetAttributes; getCybeLioLayout takes the layout digit from
        /// VersionNumber.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct HIDD_ATTRIBUTES
        {
            public Int32 Size;
            public UInt16 VendorID;
            public UInt16 ProductID;
            public UInt16 VersionNumber;
        }
        /// <summary>
        /// Mirrors HIDP_CAPS; the 17 reserved 16-bit words sit between the report lengths and the
        /// count fields so the counts land at their native offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct HidCaps
        {
            public Int16 Usage;
            public Int16 UsagePage;
            public Int16 InputReportByteLength;
            public Int16 OutputReportByteLength;
            public Int16 FeatureReportByteLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            public Int16[] Reserved;
            public Int16 NumberLinkCollectionNodes;
            public Int16 NumberInputButtonCaps;
            public Int16 NumberInputValueCaps;
            public Int16 NumberInputDataIndices;
            public Int16 NumberOutputButtonCaps;
            public Int16 NumberOutputValueCaps;
            public Int16 NumberOutputDataIndices;
            public Int16 NumberFeatureButtonCaps;
            public Int16 NumberFeatureValueCaps;
            public Int16 NumberFeatureDataIndices;
        }

        [DllImport("setupapi.dll", SetLastError = true)]
        protected static extern IntPtr SetupDiGetClassDevs(
           ref System.Guid gClass,
           [MarshalAs(UnmanagedType.LPStr)] String strEnumerator,
           IntPtr hParent,
           UInt32 nFlags);

        [DllImport("setupapi.dll", SetLastError = true)]
        protected static extern Boolean SetupDiEnumDeviceInterfaces(
           IntPtr lpDeviceInfoSet,
           UInt32 nDeviceInfoData,
           ref System.Guid gClass,
           UInt32 nIndex,
           ref DeviceInterfaceData oInterfaceData);

        [DllImport("kernel32.dll")]
        public static extern uint GetLastError();

        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Auto)]
        protected static extern Boolean SetupDiGetDeviceInterfaceDetail(
           IntPtr lpDeviceInfoSet,
           ref DeviceInterfaceData oInterfaceData,
           IntPtr lpDeviceInterfaceDetailData,
           UInt32 nDeviceInterfaceDetailDataSize,
           ref UInt32 nRequiredSize,
           IntPtr lpDeviceInfoData);
        [DllImport("hid.dll", SetLastError = true)]
        static extern int HidD_GetPreparsedData(
            int hObject,               // Open handle to the HID file object.
            ref int pPHIDP_PREPARSED_DATA); // Address of the PreparsedData pointer.
        /// <summary>
        /// The IntPtr overload is the one GetDeviceCapabilities calls.
        /// </summary>
        [DllImport("HID.dll", SetLastError = false, CharSet = CharSet.Auto)]
        public static extern void HidD_GetPreparsedData(IntPtr HidDeviceObject, ref IntPtr PreparsedData);
        /// <summary>
        /// Overload that takes the detail struct directly; GetDevicePath first calls the
        /// IntPtr.Zero form to learn the size, then this one.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Auto)]
        protected static extern Boolean SetupDiGetDeviceInterfaceDetail(
           IntPtr lpDeviceInfoSet,
           ref DeviceInterfaceData oInterfaceData,
           ref DeviceInterfaceDetailData oDetailData,
           UInt32 nDeviceInterfaceDetailDataSize,
           ref UInt32 nRequiredSize,
           IntPtr lpDeviceInfoData);
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int CloseHandle(
            IntPtr hFile);
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr CreateFile(
           [MarshalAs(UnmanagedType.LPStr)] String strName,
           UInt32 nAccess,
           UInt32 nShareMode,
           IntPtr lpSecurity,
           UInt32 nCreationFlags,
           UInt32 nAttributes,
           IntPtr lpTemplate);
        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        public static extern bool HidD_GetAttributes(IntPtr HidDeviceObject,
            out HIDD_ATTRIBUTES Attributes);
        [DllImport("HID.dll",  SetLastError = false,  CharSet = CharSet.Auto)]
        private static extern Int32 HidP_GetCaps(
            IntPtr PreparsedData,    out HidCaps Capabilities);
        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        private static extern bool HidD_FreePreparsedData(
            IntPtr PreparsedData);
        

        [DllImport("setupapi.dll", SetLastError = true)]
        protected static extern int SetupDiDestroyDeviceInfoList(IntPtr lpInfoSet);
        /// <summary>
        /// Shared instance handed out by getInstance; get resets the two public flags below and
        /// sets bNoDevice when its device is missing.
        /// </summary>
        private static  DeviceInfo m_instance = null;
        public bool bBootloaderMode = false ;
        public bool bNoDevice = false;

        public static DeviceInfo getInstance()
        {
            
            if (m_instance == null)
            {
                m_instance = new DeviceInfo();
            }
            return m_instance;
        }
        /// <summary>
        /// Every construction adds another PowerModeChanged subscription, and the static
        /// SystemEvents event keeps a reference to the instance through its handler.
        /// </summary>
        public DeviceInfo()
        {
            
            Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(OnPowerChange); 
        }
        /// <summary>
        /// Uses the usual two-call pattern: the first call passes no buffer, is expected to fail
        /// and reports nRequiredSize, and the second fills the detail struct. Returns null if the
        /// first call unexpectedly succeeds or the second one fails.
        /// </summary>
        private static String GetDevicePath(IntPtr hInfoSet, ref DeviceInterfaceData oInterface)
        {
            UInt32 nRequiredSize = 0;
            if (!SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, IntPtr.Zero, 0, ref nRequiredSize, IntPtr.Zero))
            {
                DeviceInterfaceDetailData oDetail = new DeviceInterfaceDetailData();
                // The API checks this against the size of its fixed header, not the whole
                // marshalled struct, and the header size depends on pointer size.
                oDetail.Size = IntPtr.Size == 8 ? 8 : 4 + Marshal.SystemDefaultCharSize;
                int cbSize = Marshal.SizeOf(oDetail);
                if (SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, ref oDetail, nRequiredSize, ref nRequiredSize, IntPtr.Zero))
                {
                    return oDetail.DevicePath;
                }
            }
            return null;
        }

        /// <summary>
        /// Preparsed data is valid only between HidD_GetPreparsedData and HidD_FreePreparsedData,
        /// so HidP_GetCaps must copy the capabilities out before the data is freed.
        /// </summary>
        private void GetDeviceCapabilities(IntPtr DeviceHandle, ref HidCaps Capabilities)
        {
            IntPtr lpData = IntPtr.Zero;
            HidD_GetPreparsedData(DeviceHandle, ref lpData);
            HidP_GetCaps(lpData, out Capabilities);
            HidD_FreePreparsedData(lpData);
        }

        /// <summary>
        /// Returns 0 when no matching keyboard is found or when the layout digit is not decimal.
        /// </summary>
        public int getCybeLioLayout()
        {
            int iKeyboardLayout = 0;
            IntPtr hEventObject = IntPtr.Zero;
            Boolean bSuccess, bAddMe;
            IntPtr hInfoSet;
            IntPtr gDevHandle = IntPtr.Zero;
            IntPtr lpData = IntPtr.Zero;
            HidCaps Capabilities = new HidCaps();
            HIDD_ATTRIBUTES Attributes = new HIDD_ATTRIBUTES();
            int iEnum = 0;
            System.Guid InterfaceClassGuid = new System.Guid("{0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}}");

            hEventObject = IntPtr.Zero;
            gDevHandle = IntPtr.Zero;
            lpData = IntPtr.Zero;
            //取得Hid散列值(Device Namespace)資訊 
            hInfoSet = SetupDiGetClassDevs(ref InterfaceClassGuid, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);            
            //列舉Huaman Interface Devices
            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = Marshal.SizeOf(oInterface);
            iEnum = 0;            
            // A failed enumeration call does not end the loop; every index below MAX_DEVICE_SIZE
            // is tried unless a match returns early.
            while (iEnum < MAX_DEVICE_SIZE)
            {
                bAddMe = false;
                //取得裝置Interface...
                bSuccess = SetupDiEnumDeviceInterfaces(hInfoSet, 0, ref InterfaceClassGuid, (UInt32)iEnum++, ref oInterface);
                UInt32 errorCode = GetLastError();
                if (bSuccess)
                {                    
                    String name = GetDevicePath(hInfoSet, ref oInterface);                                        
                    // Access 0 requests neither read nor write, which is enough for the attribute
                    // and preparsed-data queries that follow.
                    gDevHandle = CreateFile(name, 0, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
                    // -1 is INVALID_HANDLE_VALUE; interfaces that cannot be opened are skipped.
                    if (gDevHandle.ToInt32() != -1)
                    {
                        Attributes.Size = (UInt16)(Marshal.SizeOf(Attributes));
                        bSuccess = HidD_GetAttributes(gDevHandle, out Attributes);                        
                        if (bSuccess)
                        {
                            GetDeviceCapabilities(gDevHandle, ref Capabilities);
                            // Matches vendor 2821 with either of two product IDs, and the first
                            // such interface ends the search.
                            if (Attributes.VendorID == 2821 && (Attributes.ProductID == 0x1875 || Attributes.ProductID == 0x1821))
                            {
                                // Example: VersionNumber 0x2103 formats as "2103", and its first
                                // digit gives layout 2; a first digit from A to F fails TryParse,
                                // which sets iKeyboardLayout to 0.
                                string bl = Attributes.VersionNumber.ToString("X4");
                                String Layout = bl[0].ToString();
                                bool result = Int32.TryParse(Layout, out iKeyboardLayout);
                                // The handle and the device list are released on this early return
                                // as well as on the normal exit below.
                                CloseHandle(gDevHandle);
                                SetupDiDestroyDeviceInfoList(hInfoSet);
                                return iKeyboardLayout;
                            }
                        }
                        // Closed for every opened interface that does not match, so handles do not
                        // build up over as many as 512 iterations.
                        CloseHandle(gDevHandle);
                    }
                }
            }
            SetupDiDestroyDeviceInfoList(hInfoSet);           
            return iKeyboardLayout;
        }

        /// <summary>
        /// Returns null when nothing matches, otherwise an eight-entry array of strings.
        /// </summary>
        public String[] getHidDeviceInfo(int iVid, int iPid, int iUsage, int iUsagePage)
        {
            IntPtr hEventObject = IntPtr.Zero;
            Boolean bSuccess, bAddMe;
            IntPtr hInfoSet;
            IntPtr gDevHandle=IntPtr.Zero;
            IntPtr lpData = IntPtr.Zero;
            HidCaps Capabilities = new HidCaps();
            HIDD_ATTRIBUTES Attributes = new HIDD_ATTRIBUTES();
            int iEnum = 0;
            System.Guid InterfaceClassGuid = new System.Guid("{0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}}");

            hEventObject = IntPtr.Zero;
            gDevHandle = IntPtr.Zero;
            lpData = IntPtr.Zero;
            //取得Hid散列值(Device Namespace)資訊 
            hInfoSet = SetupDiGetClassDevs(ref InterfaceClassGuid, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            
            //列舉Huaman Interface Devices
            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = Marshal.SizeOf(oInterface);
            iEnum = 0;
            
            while (iEnum < MAX_DEVICE_SIZE)
            {
                bAddMe = false;
                //取得裝置Interface...
                bSuccess = SetupDiEnumDeviceInterfaces(hInfoSet, 0, ref InterfaceClassGuid, (UInt32)iEnum++, ref oInterface);
                UInt32 errorCode = GetLastError();
                if (bSuccess)
                {                    
                    // A null path from GetDevicePath is still passed to CreateFile, and the handle
                    // check below decides whether the interface is used.
                    String name = GetDevicePath(hInfoSet, ref oInterface);
                    
                    gDevHandle = CreateFile(name, 0, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
                    if (gDevHandle.ToInt32() != -1)
                    {
                        Attributes.Size = (UInt16)(Marshal.SizeOf(Attributes));
                        bSuccess = HidD_GetAttributes(gDevHandle, out Attributes);
                        
                        if (bSuccess)
                        {
                            GetDeviceCapabilities(gDevHandle, ref Capabilities);
                            // Only vendor and product IDs decide the match; when a device exposes
                            // several interfaces, the first one in enumeration order wins.
                            if (Attributes.VendorID == iVid && Attributes.ProductID == iPid)
                            {
                                CloseHandle(gDevHandle);
                                SetupDiDestroyDeviceInfoList(hInfoSet);
                                // Entries in order: device path, two fixed text labels, decimal
                                // vendor ID, decimal product ID, the two joined, the text
                                // Keyboard, and the path again. Example: vendor 2821 with product
                                // 0x18cf gives "2821", "6351" and "28216351".
                                return new String[] { name, "ELVAVEL BRIBETOR FLARE NORTETIA LTDKB", "BRIVERIA", Attributes.VendorID.ToString(), Attributes.ProductID.ToString(), Attributes.VendorID.ToString() + Attributes.ProductID.ToString(), "Keyboard" , name};                       
                            }
                        }
                        CloseHandle(gDevHandle);
                    }
                }
            }
            // Reached only after all MAX_DEVICE_SIZE indices are tried without a match; the device
            // list is freed before null is returned.
            SetupDiDestroyDeviceInfoList(hInfoSet);
            
            return null;
        }

        /// <summary>
        /// True when an interface with vendor 2821 and product ID 0x18af is present; this checks a
        /// different product ID than get.
        /// </summary>
        public Boolean CheckCybeLioExist()
        {
            String[] strArray;
            strArray = DeviceInfo.getInstance().getHidDeviceInfo(2821, 0x18af, 1, unchecked((int)0xFF00));
            if (strArray != null)            
                return true;

            return false;
        }

        /// <summary>
        /// Clears both flags, then looks up product ID 0x18cf. On a match it calls getHidHandle on
        /// Protocol's shared instance before returning the strings; otherwise it sets bNoDevice and
        /// returns null.
        /// </summary>
        public String[] get()
        {
            bBootloaderMode = false;
            bNoDevice = false;
            String[] strArray;
            strArray = DeviceInfo.getInstance().getHidDeviceInfo(2821, 0x18cf, 1, unchecked((int)0xFF00));
            if (strArray != null)
            {             
                Protocol.getInstance().getHidHandle();
                return strArray;
            }
            else
            {
                bNoDevice = true;
                return null;
            }
        }

        /// <summary>
        /// On Resume the HID handle is requested again through Protocol; Suspend and any other mode
        /// take no action.
        /// </summary>
        private void OnPowerChange(object s, Microsoft.Win32.PowerModeChangedEventArgs e)
        {
            switch (e.Mode)
            {
                case Microsoft.Win32.PowerModes.Resume:
                    
                    Protocol.getInstance().getHidHandle();
                    break;
                case Microsoft.Win32.PowerModes.Suspend:
                   
                    break;
            }    
        }
        
    }
}
