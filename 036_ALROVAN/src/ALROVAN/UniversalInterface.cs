using System;
using System.Windows;

namespace ALROVAN
{
    class UniversalInterface
    {
        public void LoadSetting()
        {
            DeviceInfo.getInstance().bQuery = true;
            DeviceInfo.getInstance().Query();
        }
        public ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo pFwInfo = new ElteVex.FwInfo();
            bool bLoad, bLoadRF;

            bLoad = Protocol.getInstance().LoadDll();
            bLoadRF = Protocol.getInstance().LoadDll_RF();

            if ((bLoad == false) && (bLoadRF == false))
            {
                return null;
            }
            else
            {
                if (DeviceInfo.getInstance().bWirelessMode)
                {
                    if (!Protocol.getInstance().MouseIsAlive())
                    {
                        return null;
                    }
                }

                if (bLoadRF)
                {
                    pFwInfo.COMMAND_LINE = new string[2];
                    pFwInfo.DISPLAY_NAME = new string[2];
                    pFwInfo.VERSION = new string[2];
                    pFwInfo.AVAILABLE = new int[2];

                    pFwInfo.COMMAND_LINE[0] = "-s";
                    pFwInfo.DISPLAY_NAME[0] = "Mouse Firmware Version";
                    pFwInfo.VERSION[0] = Protocol.getInstance().GetVersion();

                    pFwInfo.COMMAND_LINE[1] = "-s";
                    pFwInfo.DISPLAY_NAME[1] = "RF Dongle Firmware Version";
                    pFwInfo.VERSION[1] = Protocol.getInstance().GetRFVersion();

                    if (DeviceInfo.getInstance().bWirelessMode)
                    {
                        pFwInfo.AVAILABLE[0] = 0;
                        pFwInfo.AVAILABLE[1] = 0;
                    }
                    else
                    {
                        pFwInfo.AVAILABLE[0] = 1;
                        pFwInfo.AVAILABLE[1] = 1;
                    }
                }else
                {
                    pFwInfo.COMMAND_LINE = new string[1];
                    pFwInfo.DISPLAY_NAME = new string[1];
                    pFwInfo.VERSION = new string[1];
                    pFwInfo.AVAILABLE = new int[1];

                    pFwInfo.COMMAND_LINE[0] = "-s";
                    pFwInfo.DISPLAY_NAME[0] = "Mouse Firmware Version";
                    pFwInfo.VERSION[0] = Protocol.getInstance().GetVersion();
                    pFwInfo.AVAILABLE[0] = 0;
                }
                return pFwInfo;
            }
        }
        public void SetEffect( int iEffectIndex, int iColorR, int iColorG, int iColorB)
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
            KeyCount pKeyCount = Protocol.getInstance().GetKeyStats();

            int[,] keyStats = new int[1, 3];
            keyStats[0, 0] = pKeyCount.iLeftButton;
            keyStats[0, 1] = pKeyCount.iRightButton;
            keyStats[0, 2] = pKeyCount.iDistance;

            return keyStats;
        }
        public void ChangeLanguage(int iLanguageCode)
        {
            if (DeviceInfo.getInstance().bWirelessMode)
            {
                if (!DeviceInfo.getInstance().bMouseIsAlive)
                    return;
                MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
            }
            else
                MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }

        // V2.0.0.0
        public void LoadMacroSetting()
        {
            Protocol.getInstance().LoadMacroSetting();
        }
    }
}
