/*
 * Finds HID devices on Windows by walking SetupAPI device-interface lists and querying each device
 * through HID.dll. QueryDevicePath and CheckHidExist both get a list of present HID interfaces and
 * turn each entry into a path with GetDevicePath. They open that path with CreateFile, read vendor
 * and product IDs with HidD_GetAttributes and, where needed, usage and usage page through
 * GetDeviceCapabilities. GetSymbolicName walks the mouse or keyboard interface list instead and
 * reads each device's hardware ID. One shared object is kept in m_instance, and both GetInstance
 * and the constructor set it.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ElteVex
{
    public class CustomSetupAPI
    {
        /// <summary>
        /// Flags for SetupDiGetClassDevs: DIGCF_PRESENT limits the list to devices attached now,
        /// and DIGCF_DEVICEINTERFACE makes the GUID an interface class GUID rather than a setup
        /// class GUID.
        /// </summary>
        private const int DIGCF_PRESENT = 0x00000002;
        private const int DIGCF_DEVICEINTERFACE = 0x00000010;
        /// <summary>
        /// Property code for the hardware ID value read by SetupDiGetDeviceRegistryProperty.
        /// </summary>
        private const int SPDRP_HARDWAREID = (0x00000001);
        /// <summary>
        /// Win32 error for a buffer that is too small; GetSymbolicName retries the property call
        /// only on this code.
        /// </summary>
        private const int ERROR_INSUFFICIENT_BUFFER = 122;
        /// <summary>
        /// CreateFile creation disposition that requires the device to exist already; the share
        /// constants below are bits that combine with |.
        /// </summary>
        private const UInt32 OPEN_EXISTING = 3;
        private const UInt32 FILE_SHARE_WRITE = 2;
        private const UInt32 FILE_SHARE_READ = 1;

        /// <summary>
        /// Managed mirror of SP_DEVINFO_DATA; field order and types must match the native layout
        /// because the struct is passed by reference, and cbSize must hold its marshalled size
        /// before enumeration.
        /// </summary>
        public struct SP_DEVINFO_DATA
        {
            public int cbSize;
            public Guid ClassGuid;
            public int DevInst;
            public IntPtr Reserved;
        }

        /// <summary>
        /// Mirror of SP_DEVICE_INTERFACE_DATA, filled by SetupDiEnumDeviceInterfaces and handed on
        /// to SetupDiGetDeviceInterfaceDetail; Size must hold the marshalled size before the first
        /// call.
        /// </summary>
        public struct DeviceInterfaceData
        {
            public int Size;
            public Guid InterfaceClassGuid;
            public int Flags;
            public IntPtr Reserved;
        }


        /// <summary>
        /// Mirror of SP_DEVICE_INTERFACE_DETAIL_DATA with the variable-length path replaced by a
        /// fixed inline buffer.
        /// </summary>
        public struct DeviceInterfaceDetailData
        {
            public int Size;
            /// <summary>
            /// DevicePath is marshalled as an inline array of 256 characters, giving the struct a
            /// fixed size so the native call writes the path straight into it.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
            public string DevicePath;
        }

        /// <summary>
        /// Mirror of HIDD_ATTRIBUTES; Size is set before HidD_GetAttributes, which fills in the
        /// vendor, product and version numbers.
        /// </summary>
        public struct HIDD_ATTRIBUTES
        {
            public Int32 Size;
            public UInt16 VendorID;
            public UInt16 ProductID;
            public UInt16 VersionNumber;
        }

        /// <summary>
        /// Mirror of HIDP_CAPS; every field's order and width, including the 17 reserved shorts,
        /// must match the native struct because HidP_GetCaps writes it byte for byte.
        /// </summary>
        public struct HidCaps
        {
            /// <summary>
            /// Top-level collection usage and usage page, compared with the caller's values in
            /// QueryDevicePath and CheckHidExist.
            /// </summary>
            public UInt16 Usage;
            public UInt16 UsagePage;
            public Int16 InputReportByteLength;
            public Int16 OutputReportByteLength;
            public Int16 FeatureReportByteLength;
            [System.Runtime.InteropServices.MarshalAs(
                  System.Runtime.InteropServices.UnmanagedType.ByValArray,
                  SizeConst = 17)]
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

        /// <summary>
        /// Returns a device information set for the given GUID; every caller here passes null as
        /// Enumerator and no parent window.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("setupapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern IntPtr SetupDiGetClassDevs(
            ref Guid ClassGuid,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string Enumerator,
            IntPtr hwndParent,
            uint Flags
            );

        /// <summary>
        /// Fetches the element at MemberIndex; it returns false once the index is past the last
        /// element, which ends the loop in GetSymbolicName.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("setupapi.dll")]
        static extern bool SetupDiEnumDeviceInfo(
             IntPtr DeviceInfoSet,
             int MemberIndex,
             ref SP_DEVINFO_DATA DeviceInterfaceData
            );

        /// <summary>
        /// SetLastError is enabled so Marshal.GetLastWin32Error can tell a too-small buffer from
        /// other failures.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("setupapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern bool SetupDiGetDeviceRegistryProperty(
             IntPtr deviceInfoSet,
             ref SP_DEVINFO_DATA deviceInfoData,
             uint property,
             out uint propertyRegDataType,
             StringBuilder propertyBuffer,
             uint propertyBufferSize,
             out uint requiredSize
            );

        [System.Runtime.InteropServices.DllImport("setupapi.dll", SetLastError = true)]
        static extern Boolean SetupDiEnumDeviceInterfaces(
                IntPtr lpDeviceInfoSet,
                uint nDeviceInfoData,
                ref Guid gClass,
                uint nIndex, ref DeviceInterfaceData oInterfaceData
            );

        /// <summary>
        /// Raw-pointer overload, called with IntPtr.Zero and size 0 to learn only the required
        /// buffer size.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("setupapi.dll", SetLastError = true)]
        static extern Boolean SetupDiGetDeviceInterfaceDetail(
            IntPtr lpDeviceInfoSet,
            ref DeviceInterfaceData oInterfaceData,
            IntPtr lpDeviceInterfaceDetailData,
            uint nDeviceInterfaceDetailDataSize,
            ref uint nRequiredSize,
            IntPtr lpDeviceInfoData
            );

        /// <summary>
        /// Overload that writes into a DeviceInterfaceDetailData struct for the second, real call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("setupapi.dll", SetLastError = true)]
        static extern Boolean SetupDiGetDeviceInterfaceDetail(
            IntPtr lpDeviceInfoSet,
            ref DeviceInterfaceData oInterfaceData,
            ref DeviceInterfaceDetailData oDetailData,
            uint nDeviceInterfaceDetailDataSize,
            ref uint nRequiredSize,
            IntPtr lpDeviceInfoData
            );

        /// <summary>
        /// The name is marshalled as LPStr, so the path is converted to an ANSI string before the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr CreateFile(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string strName,
            uint nAccess,
            uint nShareMode,
            IntPtr lpSecurity,
            uint nCreationFlags,
            uint nAttributes,
            IntPtr lpTemplate
        );

        [System.Runtime.InteropServices.DllImport("HID.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern bool HidD_GetAttributes(
             IntPtr HidObject,
             out HIDD_ATTRIBUTES Attributes
        );

        [System.Runtime.InteropServices.DllImport("hid.dll", SetLastError = true)]
        static extern Int32 HidD_GetPreparsedData(
             Int32 hObject,
             ref Int32 pPHIDP_PREPARSED_DATA);

        [System.Runtime.InteropServices.DllImport("HID.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern void HidD_GetPreparsedData(
            IntPtr HidObject,
            ref IntPtr PreparsedData);


        /// <summary>
        /// Reads the capability summary from preparsed data obtained through HidD_GetPreparsedData.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("HID.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern int HidP_GetCaps(
            IntPtr PreparsedData,
            out HidCaps Capabilities
        );

        /// <summary>
        /// Releases preparsed data obtained from HidD_GetPreparsedData.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("HID.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern bool HidD_FreePreparsedData(
             IntPtr PreparsedData);


        /// <summary>
        /// Frees a list returned by SetupDiGetClassDevs once the walk over it is over.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("setupapi.dll", SetLastError = true)]
        static extern int SetupDiDestroyDeviceInfoList(IntPtr lpInfoSet);

        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern Int32 CloseHandle(IntPtr hFile);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern uint GetLastError();


        /// <summary>
        /// Creates the shared object on first call and returns it afterwards; because the
        /// constructor also writes m_instance, a later new CustomSetupAPI() replaces what this
        /// returns.
        /// </summary>
        public static CustomSetupAPI GetInstance()
        {
            if (m_instance == null)
                m_instance = new CustomSetupAPI();
            return m_instance;
        }
        /// <summary>
        /// These are the device interface class GUIDs for keyboards, mice and HID, which fits the
        /// DIGCF_DEVICEINTERFACE flag they are used with.
        /// </summary>
        Guid GUID_KEYBOARD = new Guid("884b96c3-56ef-11d1-bc8c-00a0c91405dd"); // KEYBOARD CLASS GUID
        Guid GUID_MOUSE = new Guid("378DE44C-56EF-11D1-BC8C-00A0C91405DD");    // MOUSE CLASS GUID
        Guid GUID_HID = new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");    // HID CLASS GUID
        /// <summary>
        /// Serves both as the StringBuilder capacity for hardware IDs and as the number of
        /// interface indices the HID loops try.
        /// </summary>
        private const int MAX_DEVICE_SIZE = 512;
        /// <summary>
        /// Selectors for GetSymbolicName; Define.DeviceType uses the reverse values, KEYBOARD 0 and
        /// MOUSE 1, so a value from one set cannot be passed to the other unchanged.
        /// </summary>
        public const int MOUSE = 0;
        public const int KEYBOARD = 1;

        /// <summary>
        /// Makes each new object the shared instance.
        /// </summary>
        public CustomSetupAPI()
        {
            m_instance = this;
        }

        /// <summary>
        /// Chooses the mouse or keyboard interface list by iType, then walks each device element in
        /// it and reads that element's hardware ID property.
        /// </summary>
        public string[] GetSymbolicName(int iType, int iVid, int iPid)
        {

            IntPtr hInfoSet = IntPtr.Zero;
            SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
            devInfoData.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(devInfoData);//(Windows32bit:28;Windows64:32;)
            devInfoData.ClassGuid = Guid.Empty;
            devInfoData.DevInst = 0;
            devInfoData.Reserved = IntPtr.Zero;
            // An iType other than MOUSE or KEYBOARD leaves hInfoSet at zero, so the check below
            // returns null without calling SetupAPI.
            if (iType == MOUSE)
                hInfoSet = SetupDiGetClassDevs(ref GUID_MOUSE, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            else if (iType == KEYBOARD)
                hInfoSet = SetupDiGetClassDevs(ref GUID_KEYBOARD, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);

            if (hInfoSet == System.IntPtr.Zero) return null;
            // The loop ends when SetupDiEnumDeviceInfo returns false for an index past the last
            // element; devInfoData is reused and overwritten on each pass.
            for (Int32 i = 0; SetupDiEnumDeviceInfo(hInfoSet, i, ref devInfoData); ++i)
            {
                UInt32 regType = 0;
                // Starting at 0 makes the first property call fail with ERROR_INSUFFICIENT_BUFFER
                // and write the needed byte count into propertySize, which the next pass of the
                // while loop passes back in.
                UInt32 propertySize = 0;
                StringBuilder propertyValueBuffer = new StringBuilder(MAX_DEVICE_SIZE);

                // Two-call pattern: the loop repeats while the call fails for lack of buffer and
                // stops on success or on any other error. For example, a value needing 60 bytes
                // fails once with size 0, sets propertySize to 60 and then succeeds.
                while (!SetupDiGetDeviceRegistryProperty(
                            hInfoSet,
                            ref devInfoData,
                            SPDRP_HARDWAREID,
                            out regType,
                            propertyValueBuffer,
                            propertySize,
                            out propertySize))
                {
                    if (System.Runtime.InteropServices.Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
                    {
                        // Didn't find any here; try next one
                        break;
                    }
                }

                // StringBuilder marshalling stops at the first NUL, so only the first string of
                // the multi-string hardware ID value ends up here.
                String szHardwareId = propertyValueBuffer.ToString();
            }
            // The list is destroyed however the walk ended.
            SetupDiDestroyDeviceInfoList(hInfoSet);
            return null;
        }

        /// <summary>
        /// Two-call pattern for the interface path. The first call passes no buffer and is expected
        /// to fail while writing the needed size into nRequiredSize; only then is the real call
        /// made with a detail struct. If the first call succeeds, or the second fails, null is
        /// returned.
        /// </summary>
        private static String GetDevicePath(IntPtr hInfoSet, ref DeviceInterfaceData oInterface)
        {
            uint nRequiredSize = 0;
            if (!SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, IntPtr.Zero, 0, ref nRequiredSize, IntPtr.Zero))
            {
                DeviceInterfaceDetailData oDetail = new DeviceInterfaceDetailData();
                // cbSize must be the native header size, not the whole struct: 8 in a 64-bit
                // process and 5 in a 32-bit one. The 5 is the packed size of a DWORD plus one ANSI
                // character, which fits the ANSI entry point these CharSet-less imports bind to.
                oDetail.Size = (IntPtr.Size == 8) ? 8 : 5;
                int i = System.Runtime.InteropServices.Marshal.SizeOf(oDetail);
                // nRequiredSize from the first call is passed as the buffer size and receives the
                // size again.
                if (SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, ref oDetail, nRequiredSize, ref nRequiredSize, IntPtr.Zero))
                {
                    return oDetail.DevicePath;
                }
            }
            return null;
        }

        /// <summary>
        /// Fetches the preparsed report descriptor for an open HID handle, reads its capability
        /// summary into Capabilities, then frees the preparsed data. The order matters because
        /// HidP_GetCaps reads from the preparsed data, which is released only afterwards.
        /// </summary>
        private void GetDeviceCapabilities(IntPtr DeviceHandle, ref HidCaps Capabilities)
        {
            IntPtr pointerToPreparsedData = System.IntPtr.Zero;
            HidD_GetPreparsedData(DeviceHandle, ref pointerToPreparsedData);
            HidP_GetCaps(pointerToPreparsedData, out Capabilities);
            HidD_FreePreparsedData(pointerToPreparsedData);
        }

        /// <summary>
        /// Returns the path of each present HID interface whose vendor ID, product ID, usage and
        /// usage page all equal the arguments, in enumeration order; with no match it returns an
        /// empty list, not null. For example, iUsage 6 with iUsagePage 1 selects generic-desktop
        /// keyboard collections.
        /// </summary>
        public List<string> QueryDevicePath(int iVid, int iPid, int iUsage, int iUsagePage)
        {
            List<string> QueryDevicePath = new List<string>();
            IntPtr hInfoSet;
            Boolean bRet = false;
            bool bInitRead = false;
            IntPtr hDevice;
            IntPtr HidFileHandle;
            IntPtr ReadHandle;
            IntPtr WriteHandle;
            HidCaps hidCaps = new HidCaps();
            HIDD_ATTRIBUTES devAtt = new HIDD_ATTRIBUTES();
            int nIndex = 0;
            hInfoSet = System.IntPtr.Zero;
            HidFileHandle = System.IntPtr.Zero;
            ReadHandle = System.IntPtr.Zero;

            // Lists present devices that expose the HID interface; the same GUID is passed again
            // when interfaces are enumerated below.
            hDevice = SetupDiGetClassDevs(ref GUID_HID, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = System.Runtime.InteropServices.Marshal.SizeOf(oInterface);
            // The index advances inside the enumeration call, so each of the 512 indices is tried
            // once; an index with no interface just fails and is skipped rather than ending the
            // loop.
            for (nIndex=0; nIndex< MAX_DEVICE_SIZE; )
            {
                bInitRead = false;
                bRet = SetupDiEnumDeviceInterfaces(hDevice, 0, ref GUID_HID, (uint)nIndex++, ref oInterface);
                uint nError = GetLastError();
                if (bRet == true)
                {
                    string strDevPath = GetDevicePath(hDevice, ref oInterface);
                    // Access 0 opens the device for queries only, which is enough for attribute
                    // and capability calls without read or write rights; the share-mode argument
                    // OPEN_EXISTING has value 3, equal to FILE_SHARE_READ | FILE_SHARE_WRITE.
                    HidFileHandle = CreateFile(strDevPath, 0, OPEN_EXISTING, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
                    // -1 is INVALID_HANDLE_VALUE; a device that cannot be opened is skipped with
                    // nothing to close.
                    if (HidFileHandle.ToInt32() == -1) continue;

                    devAtt.Size = (UInt16)System.Runtime.InteropServices.Marshal.SizeOf(devAtt);
                    bRet = HidD_GetAttributes(HidFileHandle, out devAtt);
                    if (bRet == true)
                    {
                        // Capabilities are read for each device whose attributes were read, before
                        // any ID comparison.
                        GetDeviceCapabilities(HidFileHandle, ref hidCaps);
                        if ((devAtt.VendorID == iVid) && (devAtt.ProductID == iPid)&&(hidCaps.Usage == iUsage) && (hidCaps.UsagePage == iUsagePage))
                        {
                            // Each matching interface adds its own path, so one physical device
                            // with several matching interfaces yields several entries.
                            QueryDevicePath.Add(strDevPath);

                            //close Hid file handle
                            if (HidFileHandle != IntPtr.Zero)
                            {
                                // Zeroing the handle after closing keeps the general close below
                                // from closing it a second time.
                                CloseHandle(HidFileHandle);
                                HidFileHandle = IntPtr.Zero;
                            }
                        }
                    }
                    //close Hid file handle
                    if (HidFileHandle != IntPtr.Zero)
                    {
                        // Closes the handle of a device that did not match or whose attributes
                        // could not be read.
                        CloseHandle(HidFileHandle);
                        HidFileHandle = IntPtr.Zero;
                    }
                }
            }
            //close Hid file handle
            if (HidFileHandle != IntPtr.Zero)
            {
                CloseHandle(HidFileHandle);
                HidFileHandle = IntPtr.Zero;
            }

            if (hDevice != IntPtr.Zero)
            {
                // Destroys the HID list once, after all indices have been tried.
                SetupDiDestroyDeviceInfoList(hDevice);
                hDevice = IntPtr.Zero;
            }

            return QueryDevicePath;
        }

        /// <summary>
        /// Answers whether any present HID interface has the given vendor and product IDs and,
        /// unless iUsage and iUsagePage are both 0, the given usage pair. It stops at the first
        /// match and closes the handle and the list before returning true.
        /// </summary>
        public bool CheckHidExist(int iVid, int iPid, int iUsage, int iUsagePage)
        {
            IntPtr hInfoSet;
            Boolean bRet = false;
            IntPtr hDevice;
            IntPtr HidFileHandle;
            IntPtr ReadHandle;
            IntPtr WriteHandle;
            HidCaps hidCaps = new HidCaps();
            HIDD_ATTRIBUTES devAtt = new HIDD_ATTRIBUTES();
            int nIndex = 0;
            hInfoSet = System.IntPtr.Zero;
            HidFileHandle = System.IntPtr.Zero;
            ReadHandle = System.IntPtr.Zero;
            WriteHandle = System.IntPtr.Zero;
            hDevice = SetupDiGetClassDevs(ref GUID_HID, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = System.Runtime.InteropServices.Marshal.SizeOf(oInterface);
            for (nIndex = 0; nIndex < MAX_DEVICE_SIZE;)
            {
                bRet = SetupDiEnumDeviceInterfaces(hDevice, 0, ref GUID_HID, (uint)nIndex++, ref oInterface);
                uint nError = GetLastError();
                if (bRet == true)
                {
                    string strDevPath = GetDevicePath(hDevice, ref oInterface);
                    HidFileHandle = CreateFile(strDevPath, 0, OPEN_EXISTING, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
                    if (HidFileHandle.ToInt32() == -1) continue;
                    devAtt.Size = (UInt16)System.Runtime.InteropServices.Marshal.SizeOf(devAtt);
                    bRet = HidD_GetAttributes(HidFileHandle, out devAtt);
                    if (bRet == true)
                    {
                        if ((devAtt.VendorID == iVid) && (devAtt.ProductID == iPid))
                        {
                            bool bMatch = false;
                            // 0 and 0 act as a wildcard: the vendor and product match alone is
                            // enough, and capabilities are not read. For example, iUsage 0 with
                            // iUsagePage 1 is not a wildcard and still needs usage 0 and usage
                            // page 1.
                            if (iUsage == 0 && iUsagePage == 0) bMatch = true;
                            else
                            {
                                GetDeviceCapabilities(HidFileHandle, ref hidCaps);
                                if ((hidCaps.Usage == iUsage) && (hidCaps.UsagePage == iUsagePage)) bMatch = true;
                            }
                            if (bMatch == true)
                            {
                                // Cleanup is done here because the early return skips the closing
                                // code further down.
                                if (HidFileHandle != IntPtr.Zero)//close Hid file handle
                                {
                                    CloseHandle(HidFileHandle);
                                    HidFileHandle = IntPtr.Zero;
                                }
                                if (hDevice != IntPtr.Zero)
                                {
                                    SetupDiDestroyDeviceInfoList(hDevice);
                                    hDevice = IntPtr.Zero;
                                }
                                return true;
                            }
                        }
                    }
                    if (HidFileHandle != IntPtr.Zero)//close Hid file handle
                    {
                        CloseHandle(HidFileHandle);
                        HidFileHandle = IntPtr.Zero;
                    }
                }
            }

            if (HidFileHandle != IntPtr.Zero)//close Hid file handle
            {
                CloseHandle(HidFileHandle);
                HidFileHandle = IntPtr.Zero;
            }
            if (hDevice != IntPtr.Zero)
            {
                SetupDiDestroyDeviceInfoList(hDevice);
                hDevice = IntPtr.Zero;
            }
            // Reached only when none of the 512 indices matched.
            return false;
        }


        /// <summary>
        /// Shared instance, set by GetInstance and by the constructor.
        /// </summary>
        private static CustomSetupAPI m_instance;
    }

    /// <summary>
    /// Plain vendor and product ID pair, both 0 until set.
    /// </summary>
    public class ACDeviceList
    {
        public int iVid = 0;
        public int iPid = 0;
    }

}
