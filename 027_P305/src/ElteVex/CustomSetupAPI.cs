/*
 * Wraps Windows SetupAPI, HID and kernel32 calls to find HID device interfaces and match them by
 * vendor ID, product ID, usage and usage page. QueryDevicePath and CheckHidExist follow one
 * pattern. Each gets a present-device interface set for the HID class and walks it by index until
 * enumeration fails. For each entry it gets a path through GetDevicePath, opens it with
 * CreateFile, and reads attributes with HidD_GetAttributes and the top-level usage through
 * GetDeviceCapabilities. GetSymbolicName walks the device entries of the mouse or keyboard class
 * and reads each one's hardware ID property. A single shared instance is held in a static field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Threading;




namespace ElteVex
{
    public class CustomSetupAPI
    {
        /// <summary>
        /// Managed layout of SP_DEVICE_INTERFACE_DATA. Size must hold Marshal.SizeOf of this struct
        /// before SetupDiEnumDeviceInterfaces is called, or the call fails.
        /// </summary>
        public struct DeviceInterfaceData
        {
            public int Size;
            public Guid InterfaceClassGuid;
            public int Flags;
            public IntPtr Reserved;
        }

        /// <summary>
        /// Detail record filled by SetupDiGetDeviceInterfaceDetail. Size is the fixed native header
        /// size the API checks, not the managed struct size. DevicePath is marshalled inline as a
        /// 256-character buffer, terminator included.
        /// </summary>
        public struct DeviceInterfaceDetailData
        {
            public int Size;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string DevicePath;
        }
        /// <summary>
        /// Mirrors HIDD_ATTRIBUTES; Size is set to the struct size before each HidD_GetAttributes
        /// call.
        /// </summary>
        public struct HIDD_ATTRIBUTES
        {
            public Int32 Size;
            public UInt16 VendorID;
            public UInt16 ProductID;
            public UInt16 VersionNumber;
        }
        /// <summary>
        /// Mirrors HIDP_CAPS field for field; this class compares only Usage and UsagePage.
        /// </summary>
        public struct HidCaps
        {
            public ushort Usage;
            public ushort UsagePage;
            public short InputReportByteLength;
            public short OutputReportByteLength;
            public short FeatureReportByteLength;
            /// <summary>
            /// The seventeen reserved shorts keep NumberLinkCollectionNodes and the later counts at
            /// the offsets the native struct uses.
            /// </summary>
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
        /// Mirrors SP_DEVINFO_DATA for SetupDiEnumDeviceInfo. cbSize must equal Marshal.SizeOf of
        /// the struct, which differs between 32- and 64-bit processes because Reserved is an
        /// IntPtr.
        /// </summary>
        public struct SP_DEVINFO_DATA
        {
            public int cbSize;
            public Guid ClassGuid;
            public Int32 DevInst;
            public IntPtr Reserved;
        }

        /// <summary>
        /// DIGCF_PRESENT limits the set to devices currently attached. DIGCF_DEVICEINTERFACE makes
        /// SetupDiGetClassDevs treat the GUID as a device interface class; every call here ORs the
        /// two flags together (0x12).
        /// </summary>
        const int DIGCF_PRESENT = 0x02;
        const int DIGCF_DEVICEINTERFACE = 0x10;
        const int SPDRP_HARDWAREID = 0x01;
        /// <summary>
        /// Win32 error code for a buffer that is too small; the hardware ID loop retries only on
        /// this code.
        /// </summary>
        const int ERROR_INSUFFICIENT_BUFFER = 122;
        const uint OPEN_EXISTING = 3;
        const uint FILE_SHARE_WRITE = 2;
        const uint FILE_SHARE_READ = 1;

        /// <summary>
        /// Shared instance: GetInstance creates it lazily and the constructor overwrites it, so
        /// GetInstance returns the most recently constructed object.
        /// </summary>
        private static CustomSetupAPI m_instance;

        public static CustomSetupAPI GetInstance()
        {
            if (m_instance == null)
                m_instance = new CustomSetupAPI();
            return m_instance;
        }

        /// <summary>
        /// Interface class GUIDs handed to SetupDiGetClassDevs and SetupDiEnumDeviceInterfaces.
        /// These calls take them by ref, so they are held in variables rather than constants.
        /// </summary>
        Guid GUID_KEYBOARD = new Guid(0x884b96c3, 0x56ef, 0x11d1, 0xbc, 0x8c, 0x00, 0xa0, 0xc9, 0x14, 0x05, 0xdd);
        Guid GUID_MOUSE = new Guid(0x378DE44C, 0x56EF, 0x11D1, 0xBC, 0x8C, 0x00, 0xA0, 0xC9, 0x14, 0x05, 0xDD);
        Guid GUID_HID = new Guid(0x4D1E55B2, 0xF16F, 0x11CF, 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30);
        

        /// <summary>
        ///Win API 
        /// </summary>
        /// <param name="ClassGuid">識別碼</param>
        [DllImport(@"setupapi.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SetupDiGetClassDevs(
            ref Guid ClassGuid,
            [MarshalAs(UnmanagedType.LPTStr)] string Enumerator,
            IntPtr hwndParent,
            uint Flags);

        /// <summary>
        /// Fills the SP_DEVINFO_DATA for the element at MemberIndex and returns false once the
        /// index passes the last element, which ends GetSymbolicName's loop.
        /// </summary>
        [DllImport(@"setupapi.dll")]
        private static extern bool SetupDiEnumDeviceInfo(
            IntPtr DeviceInfoSet, 
            int MemberIndex, 
            ref SP_DEVINFO_DATA DeviceInterfaceData
            );

        /// <summary>
        /// With a buffer that is too small it returns false, sets the last error to
        /// ERROR_INSUFFICIENT_BUFFER and writes the needed size to requiredSize. SetLastError =
        /// true lets Marshal.GetLastWin32Error read that code.
        /// </summary>
        [DllImport(@"setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetupDiGetDeviceRegistryProperty(
            IntPtr deviceInfoSet,
            ref SP_DEVINFO_DATA deviceInfoData,
            uint property,
            out UInt32 propertyRegDataType,
            StringBuilder propertyBuffer,
            uint propertyBufferSize,
            out UInt32 requiredSize);

        /// <summary>
        /// Returns false when nIndex is past the last interface in the set; both HID scans stop on
        /// that.
        /// </summary>
        [DllImport(@"setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiEnumDeviceInterfaces(
            IntPtr lpDeviceInfoSet,
            uint nDeviceInfoData,
            ref Guid gClass,
            uint nIndex,
            ref DeviceInterfaceData oInterfaceData);

        /// <summary>
        /// Get device interface
        /// </summary>
        [DllImport(@"setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiGetDeviceInterfaceDetail(
            IntPtr lpDeviceInfoSet,
            ref DeviceInterfaceData oInterfaceData,
            IntPtr lpDeviceInterfaceDetailData,
            uint nDeviceInterfaceDetailDataSize,
            ref uint nRequiredSize,
            IntPtr lpDeviceInfoData);

        /// <summary>
        /// Overload for the second pass of GetDevicePath, which fills a DeviceInterfaceDetailData
        /// directly; the IntPtr overload above is for the size query with no buffer.
        /// </summary>
        [DllImport(@"setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiGetDeviceInterfaceDetail(
            IntPtr lpDeviceInfoSet,
            ref DeviceInterfaceData oInterfaceData,
            ref DeviceInterfaceDetailData oDetailData,
            uint nDeviceInterfaceDetailDataSize,
            ref uint nRequiredSize,
            IntPtr lpDeviceInfoData);

        /// <summary>
        /// The path is marshalled as an ANSI string, matching the ANSI entry point that the default
        /// character set selects.
        /// </summary>
        [DllImport(@"kernel32.dll", SetLastError = true)]
        private static extern IntPtr CreateFile(
            [MarshalAs(UnmanagedType.LPStr)]string strName,
            uint nAccess,
            uint nShareMode,
            IntPtr lpSecurity,
            uint nCreationFlags,
            uint nAttributes,
            IntPtr lpTemplate);

        [DllImport(@"HID.dll", CharSet = CharSet.Auto)]
        private static extern bool HidD_GetAttributes(
            IntPtr HidObject,
            out HIDD_ATTRIBUTES Attributes);

        
        [DllImport(@"hid.dll", SetLastError = true)]
        private static extern Int32 HidD_GetPreparsedData(
            Int32 hObject,
            ref Int32 pPHIDP_PREPARSED_DATA);

        /// <summary>
        /// Allocates preparsed descriptor data for an open HID handle; HidD_FreePreparsedData must
        /// release it.
        /// </summary>
        [DllImport(@"HID.dll", CharSet = CharSet.Auto)]
        private static extern void HidD_GetPreparsedData(
            IntPtr HidObject,
            ref IntPtr PreparsedData);

        [DllImport(@"HID.dll", CharSet = CharSet.Auto)]
        private static extern Int32 HidP_GetCaps(
            IntPtr PreparsedData,
            out HidCaps Capabilities);

        [DllImport(@"HID.dll", CharSet = CharSet.Auto)]
        private static extern bool HidD_FreePreparsedData(
            ref IntPtr PreparsedData);

        /// <summary>
        /// By-value overload used by GetDeviceCapabilities, since the native function takes the
        /// pointer itself.
        /// </summary>
        [DllImport(@"HID.dll", CharSet = CharSet.Auto)]
        private static extern bool HidD_FreePreparsedData(
            IntPtr PreparsedData);

        [DllImport(@"setupapi.dll", SetLastError = true)]
        private static extern int SetupDiDestroyDeviceInfoList(
            IntPtr lpInfoSet);

        [DllImport(@"kernel32.dll", SetLastError = true)]
        public static extern int CloseHandle(IntPtr hFile);

        [DllImport(@"kernel32.dll")]
        private static extern uint GetLastError();


        /// <summary>
        /// Selectors for GetSymbolicName's iType. They are the reverse of Define.DeviceType, where
        /// KEYBOARD is 0 and MOUSE is 1, so the two sets cannot be used in place of each other.
        /// </summary>
        public const int MOUSE = 0;
        public const int KEYBOARD = 1;

        public CustomSetupAPI()
        {
            m_instance = this;
        }

        /// <summary>
        /// Enumerate the hardware ids of mouse or keyboard devices.
        /// </summary>
        /// <param name="iType">MOUSE or KEYBOARD</param>
        /// <param name="iVid">Vendor ID</param>
        /// <param name="iPid">Product ID</param>
        /// <returns>Always null</returns>
        public string[] GetSymbolicName(int iType, int iVid, int iPid)
        {
            IntPtr hInfoSet;
            SP_DEVINFO_DATA oInfo = new SP_DEVINFO_DATA();

            // cbSize must be set before the first SetupDiEnumDeviceInfo call; the same struct is
            // reused for every index.
            oInfo.cbSize = Marshal.SizeOf(oInfo);
            oInfo.ClassGuid = System.Guid.Empty;
            oInfo.DevInst = 0;
            oInfo.Reserved = IntPtr.Zero;

            hInfoSet = IntPtr.Zero;

            // Any iType other than MOUSE or KEYBOARD leaves hInfoSet at zero, so the method
            // returns null without enumerating.
            if (iType == MOUSE)
                hInfoSet = SetupDiGetClassDevs(ref GUID_MOUSE, null, IntPtr.Zero, (uint)(DIGCF_DEVICEINTERFACE | DIGCF_PRESENT));
            else if (iType == KEYBOARD)
                hInfoSet = SetupDiGetClassDevs(ref GUID_KEYBOARD, null, IntPtr.Zero, (uint)(DIGCF_DEVICEINTERFACE | DIGCF_PRESENT)); ;
            
            if (hInfoSet == IntPtr.Zero)
                return null;


            int i = 0;

            // Walks device info elements from index 0 until SetupDiEnumDeviceInfo reports no
            // element at i.
            for (i = 0; SetupDiEnumDeviceInfo(hInfoSet, i, ref oInfo); ++i)
            {
                UInt32 nType;
                UInt32 nReqSize = 0;
                StringBuilder strSymbolicName = new StringBuilder(512);

                // Size-probe loop. The first call passes a size of 0, fails with
                // ERROR_INSUFFICIENT_BUFFER and stores the needed size in nReqSize, which the next
                // call passes back. Any other failure leaves the loop.
                while (!SetupDiGetDeviceRegistryProperty(hInfoSet, ref oInfo, SPDRP_HARDWAREID, out nType, strSymbolicName, nReqSize, out nReqSize))
                {
                    if (Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
                        break;
                }
            }
            // The info set is released once the walk ends.
            SetupDiDestroyDeviceInfoList(hInfoSet);
            

            return null;
        }

        /// <summary>
        /// Get Device Path
        /// </summary>
        /// <param name="hInfoSet">Info set handle</param>
        /// <param name="oInterface">Interface info</param>
        /// <returns>Device path</returns>
        private static string GetDevicePath(IntPtr hInfoSet, ref DeviceInterfaceData oInterface)
        {
            // Two-call pattern: the first call passes no buffer and size 0, so it is expected to
            // fail while writing the needed size into nRequiredSize. If it succeeds instead, no
            // size was obtained and the method returns null.
            uint nRequiredSize = 0;

            if (!SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, IntPtr.Zero, 0, ref nRequiredSize, IntPtr.Zero))
            {
                DeviceInterfaceDetailData oDetailData = new DeviceInterfaceDetailData();
                
                // Size must be the native header size, not Marshal.SizeOf: 8 in a 64-bit process,
                // 5 in a 32-bit one (a 4-byte field plus one ANSI character). The API rejects
                // other values.
                oDetailData.Size = (8 == IntPtr.Size) ? 8 : 5;

                // The second call writes the path into the inline buffer, passing the size
                // reported by the first call as the buffer size.
                if (SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, ref oDetailData, nRequiredSize, ref nRequiredSize, IntPtr.Zero))
                {
                    return oDetailData.DevicePath;
                }
            }

            return null;
        }


        /// <summary>
        /// Fills Capabilities for an open HID handle. It gets the preparsed data, reads HIDP_CAPS
        /// from it, then frees it; the free must come after HidP_GetCaps because the caps are read
        /// out of that buffer.
        /// </summary>
        private void GetDeviceCapabilities(IntPtr DeviceHandle,ref HidCaps Capabilities)
        {
            IntPtr PreparsedData = IntPtr.Zero;

            HidD_GetPreparsedData(DeviceHandle, ref PreparsedData);
            HidP_GetCaps(PreparsedData, out Capabilities);
            HidD_FreePreparsedData(PreparsedData);
        }

        /// <summary>
        /// Find all matched HID devices and return device path
        /// 1. GetClassDevs here to get device info set
        /// 2. EnumDvInterfaces based on HID GUID
        /// 3. Get device path detail info. 
        /// 4. Create File if we find device. 
        /// 5. Check the HID info and compare with vendor id, product id, usage and usage page.
        /// </summary>
        public List<string> QueryDevicePath(int iVid, int iPid, int iUsage, int iUsagePage)
        {
            // Collects the path of every HID interface whose vendor ID, product ID, usage and
            // usage page all equal the arguments; an empty list means nothing matched.
            List<string> szDevicePathList = new List<string>();

            IntPtr  hInfoSet;
            bool bRes = false;
            IntPtr hDevice;
            HidCaps Capabilities = new HidCaps();
            HIDD_ATTRIBUTES deviceAttributes = new HIDD_ATTRIBUTES();
            int iIndex = 0;

            hInfoSet = IntPtr.Zero;
            hDevice = IntPtr.Zero;

            hInfoSet = SetupDiGetClassDevs(ref GUID_HID, null, IntPtr.Zero, (uint)(DIGCF_DEVICEINTERFACE | DIGCF_PRESENT));

            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = Marshal.SizeOf(oInterface);

            iIndex = 0;
            // Enumerates by index. bRes turns false when iIndex passes the last interface, which
            // both skips the body and ends the loop.
            do
            {
                bRes = SetupDiEnumDeviceInterfaces(hInfoSet, 0, ref GUID_HID, (uint)iIndex, ref oInterface);
                uint uiError = GetLastError();
                
                if (bRes)
                {
                    string strDevicePath = GetDevicePath(hInfoSet, ref oInterface);
                    // Access 0 opens the device for attribute and capability queries only, without
                    // read or write rights.
                    hDevice = CreateFile(strDevicePath, 0, OPEN_EXISTING, IntPtr.Zero, FILE_SHARE_WRITE | FILE_SHARE_READ, 0, IntPtr.Zero);
                    // -1 is INVALID_HANDLE_VALUE. The index is advanced here because continue in a
                    // do-while jumps straight to the while test and skips the increment at the
                    // bottom.
                    if (-1 == hDevice.ToInt32())
                    {
                        iIndex++;
                        continue;
                    }

                    // HidD_GetAttributes needs Size set to the struct size before the call.
                    deviceAttributes.Size = (UInt16)Marshal.SizeOf(deviceAttributes);
                    if (HidD_GetAttributes(hDevice, out deviceAttributes))
                    {
                        GetDeviceCapabilities(hDevice, ref Capabilities);

                        // All four values must match. Capabilities was just filled by
                        // GetDeviceCapabilities, so it describes the device opened in this
                        // iteration.
                        if (deviceAttributes.VendorID == iVid && deviceAttributes.ProductID == iPid &&
                            Capabilities.Usage == iUsage && Capabilities.UsagePage == iUsagePage)
                        {
                            szDevicePathList.Add(strDevicePath);

                            // Resetting hDevice to zero after closing keeps the general close
                            // below from closing the same handle twice.
                            if (hDevice != IntPtr.Zero)
                            {
                                CloseHandle(hDevice);
                                hDevice = IntPtr.Zero;
                            }
                        }
                    }

                    // Closes a device that was opened but did not match, or whose attributes could
                    // not be read.
                    if (hDevice != IntPtr.Zero)
                    {
                        CloseHandle(hDevice);
                        hDevice = IntPtr.Zero;
                    }
                }

                iIndex++;

            } while (bRes);

            // Guard for a handle still open after the loop; the info set is released last.
            if (hDevice != IntPtr.Zero)
            {
                CloseHandle(hDevice);
                hDevice = IntPtr.Zero;
            }
            
            if (hInfoSet != IntPtr.Zero)
            {
                SetupDiDestroyDeviceInfoList(hInfoSet);
                hInfoSet = IntPtr.Zero;
            }
            return szDevicePathList;
        }

        /// <summary>
        /// Runs the same scan as QueryDevicePath but returns true at the first match. Passing 0 for
        /// both iUsage and iUsagePage matches on vendor and product ID alone. For example, (vid,
        /// pid, 0, 0) is true for the first interface with that vid and pid without reading its
        /// capabilities, while (vid, pid, 0, 1) still compares usage 0 and usage page 1.
        /// </summary>
        public bool CheckHidExist(int iVid, int iPid, int iUsage, int iUsagePage)
        {
            IntPtr hInfoSet;
            bool bRes = false;
            IntPtr hDevice;
            HidCaps Capabilities = new HidCaps();
            HIDD_ATTRIBUTES deviceAttributes = new HIDD_ATTRIBUTES();

            int iIndex = 0;

            hInfoSet = IntPtr.Zero;
            hDevice = IntPtr.Zero;

            hInfoSet = SetupDiGetClassDevs(ref GUID_HID, null, IntPtr.Zero, (uint)(DIGCF_DEVICEINTERFACE | DIGCF_PRESENT));

            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = Marshal.SizeOf(oInterface);

            iIndex = 0;
            do
            {
                bRes = SetupDiEnumDeviceInterfaces(hInfoSet, 0, ref GUID_HID, (uint)iIndex, ref oInterface);
                uint uiError = GetLastError();

                if (bRes)
                {
                    string strDevicePath = GetDevicePath(hInfoSet, ref oInterface);
                    hDevice = CreateFile(strDevicePath, 0, OPEN_EXISTING, IntPtr.Zero, FILE_SHARE_WRITE | FILE_SHARE_READ, 0, IntPtr.Zero);
                    // As in QueryDevicePath, the index is advanced before continue, since continue
                    // goes straight to the while test.
                    if (-1 == hDevice.ToInt32())
                    {
                        iIndex++;
                        continue;
                    }

                    deviceAttributes.Size = (UInt16)Marshal.SizeOf(deviceAttributes);
                    if (HidD_GetAttributes(hDevice, out deviceAttributes))
                    {
                        if (deviceAttributes.VendorID == iVid && deviceAttributes.ProductID == iPid)
                        {
                            bool detected = false;

                            if(iUsage == 0 && iUsagePage == 0) // If no need to check usage & usage page
                            {
                                detected = true;
                            }
                            else // If need to check usage & usage page
                            {
                                // Capabilities are read only here, when a usage or usage page has
                                // to be compared.
                                GetDeviceCapabilities(hDevice, ref Capabilities);

                                if (Capabilities.Usage == iUsage && Capabilities.UsagePage == iUsagePage)
                                {
                                    detected = true;
                                   
                                }
                            }

                            // Both handles are released before the early return, because the
                            // cleanup after the loop is not reached from here.
                            if (detected) // Detected 
                            {
                                if (hDevice != IntPtr.Zero)
                                {
                                    CloseHandle(hDevice);
                                    hDevice = IntPtr.Zero;
                                }

                                if (hInfoSet != IntPtr.Zero)
                                {
                                    SetupDiDestroyDeviceInfoList(hInfoSet);
                                    hInfoSet = IntPtr.Zero;
                                }
                                return true;
                            }
                            
                        }
                    }

                    if (hDevice != IntPtr.Zero)
                    {
                        CloseHandle(hDevice);
                        hDevice = IntPtr.Zero;
                    }
                }

                iIndex++;

            } while (bRes);

            if (hDevice != IntPtr.Zero)
            {
                CloseHandle(hDevice);
                hDevice = IntPtr.Zero;
            }

            if (hInfoSet != IntPtr.Zero)
            {
                SetupDiDestroyDeviceInfoList(hInfoSet);
                hInfoSet = IntPtr.Zero;
            }


            // Reached only when enumeration ran out without a match.
            return false;
        }
    }
}
