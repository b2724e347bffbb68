using System;

namespace EVSATEC
{
    // The host's entry to the plug-in (found by name and called by reflection): device query, firmware
    // version, sync, stats, language and macros, in the form of the family's plug-ins (036_ALROVAN, 035_ZENDEVIA).
    public class UniversalInterface
    {
        public void LoadSetting()
        {
            DeviceInfo.getInstance().Query();
        }

        public ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo Fw = new ElteVex.FwInfo();

            if (!Protocol.getInstance().LoadDll())
                return null;
            Fw.COMMAND_LINE = new string[] { "-s" };
            Fw.DISPLAY_NAME = new string[] { "Mouse Firmware Version" };
            Fw.VERSION = new string[] { Protocol.getInstance().GetVersion() };
            Fw.AVAILABLE = new int[] { 1 };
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
            if (keyCount == null)
                return iCurrentKeyStats;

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
    }
}
