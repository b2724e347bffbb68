/*
 * Forwards calls from an outside caller to shared singletons: DeviceInfo for settings, Protocol
 * for the firmware DLL, version and frame counter, Lighting for effects, and MainPage for the sync
 * overlay and language. The class holds no state of its own. Each call reaches the current
 * singleton instance, so nothing needs to be set up first except for the firmware query.
 */
using System;
using System.Windows.Forms;
using FwInfo = ElteVex.FwInfo;
using MousePad_DALLATEC;

namespace MousePad_NH01
{
    public class UniversalInterface
    {
        #region basic functions

        public void LoadSetting()
        {            
            DeviceInfo.getInstance().Query();
        }

        /// <summary>
        /// Builds a record of one firmware entry, with three parallel one-slot arrays sharing index
        /// 0. It returns null if the protocol DLL fails to load.
        /// </summary>
        public FwInfo GetFwInfo()
        {
            FwInfo fwInfo = new FwInfo();
            fwInfo.COMMAND_LINE = new string[1];
            fwInfo.DISPLAY_NAME = new string[1];
            fwInfo.VERSION = new string[1];

            bool result = Protocol.getInstance().LoadDll();
            if (!result)
            {
                return null;
            }

            fwInfo.COMMAND_LINE[0] = "-s";
            fwInfo.DISPLAY_NAME[0] = "Firmware Version";
            // GetVersion runs only after LoadDll has reported success above.
            fwInfo.VERSION[0] = Protocol.getInstance().GetVersion();

            return fwInfo;
        }

        #endregion

        #region Apply

        /// <summary>
        /// Passes the effect index and RGB values unchanged to Lighting, with no range check here.
        /// </summary>
        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            Lighting.getInstance().SyncEffectStart(iEffectIndex, iColorR, iColorG, iColorB);
        }

        #endregion


        #region sync

        public int GetFrame(int iSyncEffectId)
        {
            return Protocol.getInstance().GetFrame();
        }

        public void SetFrame(int iSyncEffectId, int iFrame)
        {
            Protocol.getInstance().SetFrame(iFrame);
        }

        /// <summary>
        /// Entering sync mode only shows an overlay on the main page. LeaveSyncMode hides it again.
        /// </summary>
        public void EnterSyncMode()
        {
            MainPage.getInstance().ShowSyncMask();
        }

        public void LeaveSyncMode()
        {
            MainPage.getInstance().HideSyncMask();
        }
        #endregion

        #region stats mode
        public void EnableStatsMode()
        {
            return;
        }

        public void DisableStatsMode()
        {
            return;
        }

        public int[,] GetKeyStats()
        {
            int[,] keystats = new int[1, 3];
            keystats[0, 0] = 0;
            keystats[0, 1] = 0;
            keystats[0, 2] = 0;
            return keystats;
        }
        #endregion

        #region language
        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }
        #endregion

        #region Macro
        public void LoadMacroSetting()
        {
        }
        #endregion
    }
}
