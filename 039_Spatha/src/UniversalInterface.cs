/*
 * Wraps device operations behind plain methods: firmware version queries, sync-lighting frame get
 * and set, sync-mode changes, key statistics and language switching. Every device call reads the
 * device path from the DeviceInfo singleton and passes it either to the native sync DLL declared
 * here or to SPATHALib. The UI steps go through the MainPage and Lighting singletons. The externs
 * use the Cdecl calling convention, and CharSet.Auto marshals the path strings as Unicode on
 * current Windows.
 */
using System;
using System.Runtime.InteropServices;

namespace Spatha
{
    public class UniversalInterface
    {
        private const string SYNC_DLL = "SPATHA SYNC Dll.dll";

        [DllImport(SYNC_DLL, EntryPoint = "SPATHAEnterKDataMode", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool SPATHAEnterKDataMode(string DevicePath);

        [DllImport(SYNC_DLL, EntryPoint = "SPATHALeaveKDataMode", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool SPATHALeaveKDataMode(string DevicePath);

        [DllImport(SYNC_DLL, EntryPoint = "SPATHAGetKData", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr SPATHAGetKData(string DevicePath);

        [DllImport(SYNC_DLL, EntryPoint = "SetLEDSYNCFRAME", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool SetLEDSYNCFRAME(string DevicePath, byte Data);

        [DllImport(SYNC_DLL, EntryPoint = "GetLEDSYNCFRAME", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int GetLEDSYNCFRAME(string DevicePath);

        [DllImport(SYNC_DLL, EntryPoint = "EnterSYNCMode", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool EnterSYNCMode(string DevicePath);

        [DllImport(SYNC_DLL, EntryPoint = "LeaveSYNCMode", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool LeaveSYNCMode(string DevicePath);

        public void LoadSetting()
        {
            DeviceInfo.getInstance().Query();
        }

        /// <summary>
        /// Builds one entry for a wired device (iWireMode 0). Otherwise it builds two entries:
        /// index 0 for the mouse, read over RF, and index 1 for the dock. The loop repeats the
        /// whole read only while every version string equals "1.00".
        /// </summary>
        public ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo fwInfo = new ElteVex.FwInfo();
            DeviceInfo.getInstance().Query();

            bool bRetry = true;
            do
            {
                if (DeviceInfo.getInstance().iWireMode == 0)
                {
                    fwInfo.COMMAND_LINE = new string[1];
                    fwInfo.DISPLAY_NAME = new string[1];
                    fwInfo.VERSION = new string[1];
                    fwInfo.AVAILABLE = new int[1];

                    fwInfo.COMMAND_LINE[0] = "-s";
                    fwInfo.DISPLAY_NAME[0] = "Firmware Version";
                    // The numeric firmware value is appended after "1.", so a value of 79 gives
                    // "1.79".
                    fwInfo.VERSION[0] = "1." + Convert.ToString(Convert.ToInt32(SPATHALib.Functions.GetFirmwareVer(DeviceInfo.getInstance().strDevicePath)));

                    // A wired value above 78 sets AVAILABLE to 1 and anything else sets it to 2;
                    // for example 79 gives 1.
                    if (Convert.ToInt32(SPATHALib.Functions.GetFirmwareVer(DeviceInfo.getInstance().strDevicePath)) > 78)
                        fwInfo.AVAILABLE[0] = 1;
                    else
                        fwInfo.AVAILABLE[0] = 2;

                    if (fwInfo.VERSION[0] != "1.00")
                        bRetry = false;
                }
                else
                {
                    fwInfo.COMMAND_LINE = new string[2];
                    fwInfo.DISPLAY_NAME = new string[2];
                    fwInfo.VERSION = new string[2];
                    fwInfo.AVAILABLE = new int[2];

                    fwInfo.COMMAND_LINE[1] = "-s";
                    fwInfo.DISPLAY_NAME[1] = "Dock Firmware Version";
                    fwInfo.VERSION[1] = "1." + Convert.ToString(Convert.ToInt32(SPATHALib.Functions.GetFirmwareVer(DeviceInfo.getInstance().strDevicePath)));

                    fwInfo.COMMAND_LINE[0] = "-s";
                    fwInfo.DISPLAY_NAME[0] = "Mouse Firmware Version";

                    byte[] rfVersion = SPATHALib.Functions.GetRFFirmwareVer(DeviceInfo.getInstance().strDevicePath);
                    // An empty RF reply gives "1.00". A reply whose first byte is 176 takes its
                    // minor version from byte 3 with two digits, so a byte of 7 gives "1.07". Any
                    // other first byte leaves VERSION[0] null.
                    if (rfVersion.Length == 0)
                    {
                        fwInfo.VERSION[0] = "1.00";
                    }
                    else if (rfVersion[0] == 176)
                    {
                        fwInfo.VERSION[0] = "1." + string.Format("{0:00}", rfVersion[3]);
                    }

                    if (fwInfo.VERSION[0] != "1.00" || fwInfo.VERSION[1] != "1.00")
                        bRetry = false;

                    // The mouse entry always gets 2. The dock entry gets 1 only when its firmware
                    // value is above 38.
                    fwInfo.AVAILABLE[0] = 2;
                    if (Convert.ToInt32(SPATHALib.Functions.GetFirmwareVer(DeviceInfo.getInstance().strDevicePath)) > 38)
                        fwInfo.AVAILABLE[1] = 1;
                    else
                        fwInfo.AVAILABLE[1] = 2;
                }
            } while (bRetry);

            return fwInfo;
        }

        /// <summary>
        /// Leaves native sync mode before writing the effect and re-enters it afterwards. The
        /// effect is not written while profile index 5 is selected in MainPage.
        /// </summary>
        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            LeaveSYNCMode(DeviceInfo.getInstance().strDevicePath);
            if (MainPage.getInstance().LvProfile.SelectedIndex != 5)
                Lighting.getInstance().SetSyncEffect(iEffectIndex, iColorR, iColorG, iColorB);
            EnterSYNCMode(DeviceInfo.getInstance().strDevicePath);
        }

        public int GetFrame(int iSyncEffectId)
        {
            return GetLEDSYNCFRAME(DeviceInfo.getInstance().strDevicePath);
        }

        public void SetFrame(int iSyncEffectId, int iFrame)
        {
            // Convert.ToByte throws OverflowException for frames outside 0–255.
            SetLEDSYNCFRAME(DeviceInfo.getInstance().strDevicePath, Convert.ToByte(iFrame));
        }

        /// <summary>
        /// Only shows the sync mask on MainPage and does not call the native EnterSYNCMode.
        /// </summary>
        public void EnterSyncMode()
        {
            MainPage.getInstance().ShowSyncMask();
        }

        /// <summary>
        /// The device leaves sync mode first, and then the mask is hidden.
        /// </summary>
        public void LeaveSyncMode()
        {
            LeaveSYNCMode(DeviceInfo.getInstance().strDevicePath);
            MainPage.getInstance().HideSyncMask();
        }

        public void EnableStatsMode()
        {
            SPATHAEnterKDataMode(DeviceInfo.getInstance().strDevicePath);
        }

        public void DisableStatsMode()
        {
            SPATHALeaveKDataMode(DeviceInfo.getInstance().strDevicePath);
        }

        public int[,] GetKeyStats()
        {
            // Reads 11 ints from the native buffer. The result is one row of three values:
            // data[2], data[3] and data[1], in that order.
            IntPtr pData = SPATHAGetKData(DeviceInfo.getInstance().strDevicePath);
            int[] data = new int[11];
            Marshal.Copy(pData, data, 0, 11);

            int[,] stats = new int[1, 3];
            stats[0, 0] = data[2];
            stats[0, 1] = data[3];
            stats[0, 2] = data[1];
            return stats;
        }

        public void ChangeLanguage(int iLang)
        {
            MainPage.getInstance().LoadMultiLanguages(iLang);
        }
    }
}
