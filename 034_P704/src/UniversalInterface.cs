using System;
using System.Windows;

namespace P704
{
    class UniversalInterface
    {
        public void LoadSetting()
        {
            DeviceInfo.getInstance().bQuery = true;
            DeviceInfo.getInstance().Query();
        }

        public global::ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo oFwInfo = new global::ElteVex.FwInfo();

            bool bLoadDllSuccessful = Protocol.getInstance().LoadDll();
            bool bLoadDllRFSuccessful = Protocol.getInstance().LoadDll_RF();

            if (!bLoadDllSuccessful && !bLoadDllRFSuccessful)
            {
                return null;
            }

            if (DeviceInfo.getInstance().bWirelessMode && Protocol.getInstance().MouseIsAlive() == false)
            {
                return null;
            }

            if (bLoadDllRFSuccessful)
            {
                oFwInfo.COMMAND_LINE = new string[2];
                oFwInfo.DISPLAY_NAME = new string[2];
                oFwInfo.VERSION = new string[2];
                oFwInfo.AVAILABLE = new int[2];

                oFwInfo.COMMAND_LINE[0] = "-s";
                oFwInfo.DISPLAY_NAME[0] = "Mouse Firmware Version";
                oFwInfo.VERSION[0] = Protocol.getInstance().GetVersion();

                oFwInfo.COMMAND_LINE[1] = "-s";
                oFwInfo.DISPLAY_NAME[1] = "RF Dongle Firmware Version";
                oFwInfo.VERSION[1] = Protocol.getInstance().GetRFVersion();

                if (DeviceInfo.getInstance().bWirelessMode)
                {
                    oFwInfo.AVAILABLE[0] = 0;
                    oFwInfo.AVAILABLE[1] = 0;
                }
                else
                {
                    oFwInfo.AVAILABLE[0] = 1;
                    oFwInfo.AVAILABLE[1] = 1;
                }
            }
            else
            {
                oFwInfo.COMMAND_LINE = new string[1];
                oFwInfo.DISPLAY_NAME = new string[1];
                oFwInfo.VERSION = new string[1];
                oFwInfo.AVAILABLE = new int[1];

                oFwInfo.COMMAND_LINE[0] = "-s";
                oFwInfo.DISPLAY_NAME[0] = "Mouse Firmware Version";
                oFwInfo.VERSION[0] = Protocol.getInstance().GetVersion();
                oFwInfo.AVAILABLE[0] = 0;
            }

            return oFwInfo;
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

            int[,] statsData = { {keyCount.iLeftButton, keyCount.iRightButton, keyCount.iDistance} };

            return statsData;
        }

        public void ChangeLanguage(int iLanguageCode)
        {
            if (DeviceInfo.getInstance().bWirelessMode)
            {
                if (!DeviceInfo.getInstance().bMouseIsAlive)
                {
                    return;
                }

                MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
            }
            else
            {
                MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
            }
        }

        public void LoadMacroSetting()
        {
            Protocol.getInstance().LoadMacroSetting();
        }
    }
}
