/*
 * Gathers the program's device operations behind one class: firmware info, sync lighting effects,
 * LED sync frames, key statistics, the sync mask and language changes. Frame and key-statistics
 * calls go straight to the native sync library declared below, each passing the device path held
 * by the EvolveLibProtocol singleton. The other methods hand off to the DeviceInfo, Lighting,
 * MainPage and Functions helpers. Every method reads these singletons at call time, so the class
 * keeps no state of its own beyond the AuraIndex buffer.
 */
using System;
using System.Management;
using System.Windows;
using System.Runtime.InteropServices;
using System.Resources;
using EvolveLib;
using System.Windows.Media.Animation;
using System.Timers;

namespace Evolve
{
    public class UniversalInterface
    {
        /// <summary>
        /// GetFwInfo stores the value returned by Functions.GetFirmwareVer in element 0 of this
        /// four-byte buffer.
        /// </summary>
        private byte[] AuraIndex = new byte[4];
        /// <summary>
        /// Native entry points of the sync library; each string argument is the device path,
        /// marshalled per CharSet.Auto, and the Cdecl convention must match the library's exports.
        /// </summary>
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "EVOLVESetLEDSYNCFRAME")]
        static extern bool EVOLVESetLEDSYNCFRAME(string DevicePath, byte Data);
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "EVOLVEGetLEDSYNCFRAME")]
        static extern Int32 EVOLVEGetLEDSYNCFRAME(string DevicePath);

        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "EVOLVEEnterSYNCMode")]
        static extern bool EVOLVEEnterSYNCMode(string DevicePath);
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "EVOLVELeaveSYNCMode")]
        static extern bool EVOLVELeaveSYNCMode(string DevicePath);
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "EVOLVESetSYNCLED")]
        static extern bool EVOLVESetSYNCLED(string DevicePath, byte Mode, byte R, byte G, byte B);
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "EVOLVEEnterKDataMode")]
        static extern bool EVOLVEEnterKDataMode(string DevicePath);
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "EVOLVELeaveKDataMode")]
        static extern bool EVOLVELeaveKDataMode(string DevicePath);
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "EVOLVEGetKData")]
        static extern IntPtr EVOLVEGetKData(string DevicePath);
        /// <summary>
        /// Delegates entirely to DeviceInfo.Query.
        /// </summary>
        public void LoadSetting()
         {             
           DeviceInfo.getInstance().Query();
         }

        /// <summary>
        /// Builds a one-entry firmware record: the command line "-s", a display name and the
        /// version string; all three arrays have length 1 so their index 0 entries line up.
        /// </summary>
        public ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo obj = new ElteVex.FwInfo();
            obj.COMMAND_LINE = new string[1];
            obj.DISPLAY_NAME = new string[1];
            obj.VERSION = new string[1];
            obj.COMMAND_LINE[0] = "-s";
            obj.DISPLAY_NAME[0] = "Firmware Version";
            // Query runs before the firmware reads below, which use DeviceInfo.strDevicePath and
            // EvolveLibProtocol.GetVersion.
            DeviceInfo.getInstance().Query();
            AuraIndex[0] = Functions.GetFirmwareVer(DeviceInfo.getInstance().strDevicePath);
            obj.VERSION[0] = EvolveLibProtocol.getInstance().GetVersion();
            return obj;
         }
         
        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            Lighting.getInstance().SetSyncEffect(iEffectIndex, iColorR, iColorG, iColorB);
        }

        //new API

        public int GetFrame(int iSyncEffectId)
        {
            // The native call returns a signed frame number; a negative value is reported as frame
            // 0, and Convert.ToByte throws OverflowException above 255, so callers get 0 to 255.
            // For example, -1 gives 0 and 12 gives 12.
            int bRet = EVOLVEGetLEDSYNCFRAME(EvolveLibProtocol.getInstance().strDevicePath);

            if (bRet <0)
            {
                return 0;
            }
            return Convert.ToByte(bRet);
        }

        public void SetFrame(int iSyncEffectId,int iFrame)
        {
            // Convert.ToByte throws OverflowException when iFrame is below 0 or above 255, before
            // any native call; the native call's boolean result is not checked.
            byte frame = Convert.ToByte(iFrame);
            EVOLVESetLEDSYNCFRAME(EvolveLibProtocol.getInstance().strDevicePath, frame);
        }

        /// <summary>
        /// Only shows the main page's sync mask; no native sync-mode call is made here.
        /// </summary>
        public void EnterSyncMode()
        {
            MainPage.getInstance().ShowSyncMask();
        }

        public void LeaveSyncMode()
        {
            MainPage.getInstance().HideSyncMask();
        }

        public void EnableStatsMode()
        {
            EVOLVEEnterKDataMode(EvolveLibProtocol.getInstance().strDevicePath);
        }
        public void DisableStatsMode()
        {
            EVOLVELeaveKDataMode(EvolveLibProtocol.getInstance().strDevicePath);
        }

        public int[,] GetKeyStats()
        {
            // Reads the native pointer as 11 consecutive 32-bit integers, so it must point to at
            // least 44 readable bytes.
            IntPtr iIptr = EVOLVEGetKData(EvolveLibProtocol.getInstance().strDevicePath);
            int[] Int32data = new int[11];
            System.Runtime.InteropServices.Marshal.Copy(iIptr, Int32data, 0, 11);

            // Returns a 1x3 array built from native elements 2, 3 and 1 in that order; the other
            // eight are dropped. For example, native data {_, 7, 40, 5, ...} gives {{40, 5, 7}}.
            int[,] keyStats = new int[1, 3];
            keyStats[0, 0] = Int32data[2];
            keyStats[0, 1] = Int32data[3];
            keyStats[0, 2] = Int32data[1];

            return keyStats;
        }


        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }

        /// <summary>
        /// Returns at once without doing anything.
        /// </summary>
        public void LoadMacroSetting()
        {
            return;
        }
    }
}
