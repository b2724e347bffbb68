using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using ElteVex;
using Gladius_II_Wireless;
using GladiusLibProtocol = Gladius_II_Wireless.Protocol;   // the Gladius device library of this plug-in (020)

namespace Gladius
{
    /// <summary>
    /// Universal Interface 
    /// </summary>
    public class UniversalInterface
    {
        /// <summary>
        /// Set Data to Evolve frames for Sync mode
        /// </summary>
        /// <param name="DevicePath">Device Path</param>
        /// <param name="Data">Evolve Data</param>
        /// <returns></returns>
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto,   CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool EVOLVESetLEDSYNCFRAME(string DevicePath, byte Data);

        /// <summary>
        /// Get Evolve Data
        /// </summary>
        /// <param name="DevicePath">Device Path</param>
        /// <returns></returns>
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
        static internal extern int EVOLVEGetLEDSYNCFRAME(string DevicePath);

        /// <summary>
        /// Enter Sync mode
        /// </summary>
        /// <param name="DevicePath">Device Path</param>
        /// <returns></returns>
        [DllImport("EVOLVE SYNC Dll.dll",CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool EVOLVEEnterSYNCMode(string DevicePath);

        /// <summary>
        /// Leave Sync mode
        /// </summary>
        /// <param name="DevicePath">Device Path</param>
        /// <returns></returns>
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool EVOLVELeaveSYNCMode(string DevicePath);

        /// <summary>
        /// Set Sync light effect
        /// </summary>
        /// <param name="DevicePath">Device Path</param>
        /// <param name="Mode">Mode</param>
        /// <param name="R">Red</param>
        /// <param name="G">Green</param>
        /// <param name="B">Blue</param>
        /// <returns></returns>
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool EVOLVESetSYNCLED(string DevicePath,byte Mode,byte R,byte G, byte B);

        /// <summary>
        /// Enter Kdata mode
        /// </summary>
        /// <param name="DevicePath">Device Path</param>
        /// <returns></returns>
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool EVOLVEEnterKDataMode(string DevicePath);

        /// <summary>
        /// Leave Kdata mode
        /// </summary>
        /// <param name="DevicePath">Device Path</param>
        /// <returns></returns>
        [DllImport("EVOLVE SYNC Dll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool EVOLVELeaveKDataMode(string DevicePath);

        /// <summary>
        /// Get Kdata 
        /// </summary>
        /// <param name="DevicePath">Device Path</param>
        /// <returns></returns>
        [DllImport("EVOLVE SYNC Dll.dll",  CharSet = CharSet.Auto,  CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr EVOLVEGetKData(string DevicePath);

        /// <summary>
        /// Load different mode's setting : OC mode, Birghtness, Launch light effect .. etc.
        /// </summary>
        public void LoadSetting()
        {
            
        }

        byte[] buffer = new byte[4];


        /// <summary>
        /// Get firmware version
        /// </summary>
        /// <returns></returns>
        public FwInfo GetFwInfo()
        {
            GladiusLibProtocol.getInstance().Inital();
            FwInfo newFwInfo = new FwInfo();
            newFwInfo.COMMAND_LINE=new String[1];
            newFwInfo.DISPLAY_NAME=new String[1];
            newFwInfo.VERSION=new String[1];
            newFwInfo.COMMAND_LINE[0] = "-s";
            newFwInfo.DISPLAY_NAME[0] = "Firmware Version";
            newFwInfo.VERSION[0] = GladiusLibProtocol.getInstance().GetVersion();
            return newFwInfo;
        }


        /// <summary>
        /// Set light effect index and color
        /// </summary>
        /// <param name="iEffectIndex">light effect index</param>
        /// <param name="iColorR">Red</param>
        /// <param name="iColorG">Green</param>
        /// <param name="iColorB">Blue</param>
        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            Lighting.getInstance().SetSyncEffect(iEffectIndex, iColorR, iColorG, iColorB);
        }


        /// <summary>
        /// Get frame number for Sync light effect
        /// </summary>
        /// <param name="iSyncEffectId">Sync light effect ID</param>
        /// <returns></returns>
        public int GetFrame(int iSyncEffectId)
        {
            int iSyncFrame = 0;

            return iSyncFrame;
        }

        /// <summary>
        /// Set frame for Sync light effect
        /// </summary>
        /// <param name="iSyncEffectId">Sync light effect ID</param>
        /// <param name="iFrame">Frame number</param>
        public void SetFrame(int iSyncEffectId, int iFrame)
        {
        }

        /// <summary>
        /// Enter Sync mode to get Kdata
        /// </summary>
        public void EnterSyncMode()
        {
            
        }

        /// <summary>
        /// Release Sync mode after using
        /// </summary>
        public void LeaveSyncMode()
        {
        }

        /// <summary>
        /// For calling by C++ command line.
        /// </summary>
        public void EnableStatsMode()
        {
        }

        /// <summary>
        /// For calling by C++ command line.
        /// </summary>
        public void DisableStatsMode()
        {
        }

        /// <summary>
        /// Change App UI language
        /// </summary>
        /// <param name="iLanguageCode">Chinese : 2, English : 0</param>
        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }

        /// <summary>
        /// Loading Macro recorded setting
        /// </summary>
        public void LoadMacroSetting()
        {
        }

    }
}
