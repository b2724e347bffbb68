using System;
using GladiusII_Origin_COD;

namespace ZENDEVIA
{
    class UniversalInterface
    {
        static UniversalInterface() { Protocol.PID = 0x18DD; }   // 015's Protocol opens this mouse

        #region "Universal APIs"
        public void LoadSetting()
        {
            DeviceInfo.getInstance().bQuery = true;
            DeviceInfo.getInstance().Query();
        }

        public ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo Fw = new ElteVex.FwInfo();

            Protocol.getInstance().LoadDll();
            Fw.COMMAND_LINE = new string[1]; // Create string array
            Fw.DISPLAY_NAME = new string[1]; // Create string array
            Fw.VERSION = new string[1];      // Create string array

            Fw.COMMAND_LINE[0] = "-s";
            Fw.DISPLAY_NAME[0] = "Mouse Firmware Version";
            Fw.VERSION[0] = Protocol.getInstance().GetVersion();

            return Fw;
        }

        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            Lighting.getInstance().SetSyncEffect(iEffectIndex, iColorR, iColorG, iColorB);
        }

        public int GetFrame(int iSyncEffectId)
        {
            return Protocol.getInstance().GetFrame();
        }

        public void SetFrame(int iSyncEffectId, int iFrame)
        {
            Protocol.getInstance().SetFrame(iFrame);

        }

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
            Protocol.getInstance().SetKeyLog(1, true);
        }

        public void DisableStatsMode()
        {
            Protocol.getInstance().SetKeyLog(1, false);
        }

        public int[,] GetKeyStats()
        {
            KeyCount keyCount = Protocol.getInstance().GetKeyStats();
            int[,] iCurrentKeyStats = new int[1, 3];

            iCurrentKeyStats[0, 0] = keyCount.iLeftButton;
            iCurrentKeyStats[0, 1] = keyCount.iRightButton;
            iCurrentKeyStats[0, 2] = keyCount.iDistance;

            return iCurrentKeyStats;
        }

        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }

        public void LoadMacroSetting()
        {
            Protocol.getInstance().LoadMacroSetting();
        }
        #endregion

    }
}
