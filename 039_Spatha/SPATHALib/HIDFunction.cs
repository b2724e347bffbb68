using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace SPATHALib
{
    public class HIDFunction
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct DeviceInterfaceData
        {
            public int Size;
            public Guid InterfaceClassGuid;
            public int Flags;
            public IntPtr Reserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct HIDD_ATTRIBUTES
        {
            public int Size;
            public ushort VendorID;
            public ushort ProductID;
            public ushort VersionNumber;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct HIDP_CAPS
        {
            public ushort Usage;
            public ushort UsagePage;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 72)]
            public byte[] Rest;
        }

        [DllImport("hid.dll")]
        private static extern void HidD_GetHidGuid(out Guid gHid);
        [DllImport("hid.dll")]
        private static extern bool HidD_GetAttributes(IntPtr hDevice, ref HIDD_ATTRIBUTES attributes);
        [DllImport("hid.dll")]
        private static extern bool HidD_GetPreparsedData(IntPtr hDevice, out IntPtr preparsedData);
        [DllImport("hid.dll")]
        private static extern int HidP_GetCaps(IntPtr preparsedData, ref HIDP_CAPS caps);
        [DllImport("hid.dll")]
        private static extern bool HidD_FreePreparsedData(IntPtr preparsedData);
        [DllImport("setupapi.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SetupDiGetClassDevs(ref Guid gClass, IntPtr strEnumerator, IntPtr hParent, uint nFlags);
        [DllImport("setupapi.dll")]
        private static extern bool SetupDiEnumDeviceInterfaces(IntPtr lpDeviceInfoSet, IntPtr nDeviceInfoData, ref Guid gClass, uint nIndex, ref DeviceInterfaceData oInterfaceData);
        [DllImport("setupapi.dll", CharSet = CharSet.Auto)]
        private static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr lpDeviceInfoSet, ref DeviceInterfaceData oInterfaceData, IntPtr oDetailData,
            uint nDeviceInterfaceDetailDataSize, IntPtr nRequiredSize, IntPtr lpDeviceInfoData);
        [DllImport("setupapi.dll")]
        private static extern int SetupDiDestroyDeviceInfoList(IntPtr lpInfoSet);

        private const uint DIGCF_PRESENT = 0x02, DIGCF_DEVICEINTERFACE = 0x10;

        // The HID interfaces present: [0] device path, [1] VID, [2] PID, [3] usage page (one entry per interface).
        public static ArrayList[] ListForHidDevice()
        {
            ArrayList[] list = { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() };
            Guid gHid;
            HidD_GetHidGuid(out gHid);
            IntPtr hInfoSet = SetupDiGetClassDevs(ref gHid, IntPtr.Zero, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = Marshal.SizeOf(oInterface);
            IntPtr detail = Marshal.AllocHGlobal(1024);
            try
            {
                for (uint i = 0; SetupDiEnumDeviceInterfaces(hInfoSet, IntPtr.Zero, ref gHid, i, ref oInterface); i++)
                {
                    Marshal.WriteInt32(detail, IntPtr.Size == 8 ? 8 : 4 + Marshal.SystemDefaultCharSize);
                    if (!SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, detail, 1024, IntPtr.Zero, IntPtr.Zero))
                        continue;
                    string strPath = Marshal.PtrToStringAuto(new IntPtr(detail.ToInt64() + 4));

                    IntPtr handle = Functions.Open(strPath, 0);
                    if (handle == new IntPtr(-1))
                        continue;
                    HIDD_ATTRIBUTES attributes = new HIDD_ATTRIBUTES();
                    attributes.Size = Marshal.SizeOf(attributes);
                    HIDP_CAPS caps = new HIDP_CAPS();
                    IntPtr preparsed;
                    if (HidD_GetAttributes(handle, ref attributes) && HidD_GetPreparsedData(handle, out preparsed))
                    {
                        HidP_GetCaps(preparsed, ref caps);
                        HidD_FreePreparsedData(preparsed);
                        list[0].Add(strPath);
                        list[1].Add((int)attributes.VendorID);
                        list[2].Add((int)attributes.ProductID);
                        list[3].Add((int)caps.UsagePage);
                    }
                    Functions.Close(handle);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(detail);
                SetupDiDestroyDeviceInfoList(hInfoSet);
            }
            return list;
        }
    }
}
