/*
 * Exposes a small set of device operations to an outside host as plain method calls. Each call
 * forwards to one of the program's singletons: DeviceInfo, Protocol, Interface, Lighting or
 * MainPage. The calls cover firmware info, sync lighting effects and frames, entering and leaving
 * sync mode with the UI mask, key statistics logging, UI language and keyboard layout. The class
 * keeps no state of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PRIVALIO
{
    // This class will be exposed to external.
    class UniversalInterface
    {
        // Load device's initial data to class DeviceInfo and storage them. 
        public void LoadSetting()
        {
            DeviceInfo.getInstance().get();
        }

        public ElteVex.FwInfo GetFwInfo()
        {
            // Each array has two slots, but only slot 0 is filled, so slot 1 of each stays null.
            ElteVex.FwInfo rFwInfo = new ElteVex.FwInfo();
            rFwInfo.COMMAND_LINE = new string[2];
            rFwInfo.DISPLAY_NAME = new string[2];
            rFwInfo.VERSION = new string[2];

            // Both libraries must load before the version is read; if either load fails, the
            // caller gets null instead of a partly filled result.
            bool bLoadDllResult = Protocol.getInstance().LoadLibraryAP();
            if (bLoadDllResult == false)
                return null;
            bool bLoadDLLResult03 = Protocol.getInstance().LoadLibraryAP_inter03();
            if (bLoadDLLResult03 == false)
                return null;

            int iLayoutIndex = DeviceInfo.getInstance().getPRIVALIOLayout();
            
            rFwInfo.COMMAND_LINE[0] = "-s";
            rFwInfo.DISPLAY_NAME[0] = "Firmware Version";
            rFwInfo.VERSION[0] = Interface.getInstance().getFwVersion(0);

            return rFwInfo;
        }

        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            Lighting.getInstance().SetSyncEffect(iEffectIndex, iColorR, iColorG, iColorB);
        }

        public int GetFrame(int iSyncEffectId)
        {
            // Maps external effect IDs 1, 2 and 3 to internal 0, 1 and 2; any other value,
            // including 0, passes through unchanged.
            if (iSyncEffectId == 1)
                iSyncEffectId = 0;
            else if (iSyncEffectId == 2)
                iSyncEffectId = 1;
            else if (iSyncEffectId == 3)
                iSyncEffectId = 2;

            return Interface.getInstance().GetFrame(iSyncEffectId);
        }

        public void SetFrame(int iSyncEffectId, int iFrame)
        {
            // Uses the same ID mapping as GetFrame, so a frame read with an ID can be written back
            // with that same ID.
            if (iSyncEffectId == 1)
                iSyncEffectId = 0;
            else if (iSyncEffectId == 2)
                iSyncEffectId = 1;
            else if (iSyncEffectId == 3)
                iSyncEffectId = 2;

            Interface.getInstance().SetFrame(iSyncEffectId, iFrame);
        }

        /// <summary>
        /// The mask is shown before the device switches to sync mode (1); LeaveSyncMode hides the
        /// mask before switching back (0).
        /// </summary>
        public void EnterSyncMode()
        {
            MainPage.getInstance().ShowSyncMask();
            Protocol.getInstance().SyncSwitch(1);
        }

        public void LeaveSyncMode()
        {
            MainPage.getInstance().HideSyncMask();
            Protocol.getInstance().SyncSwitch(0);
        }

        public void EnableStatsMode()
        {
            Protocol.getInstance().EnableKeyLog(1);
        }

        public void DisableStatsMode()
        {
            Protocol.getInstance().DisableKeyLog(0);
        }

        public int[,] GetKeyStats()
        {
            int[,] aFrequency = null;
            // The array is returned exactly as Interface fills it through the out argument.
            Interface.getInstance().getKeyStats(out aFrequency);
            return aFrequency;
        }

        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }

        public ElteVex.KeyTable.KeyboardLayoutInfo GetLayoutInfo()
        {
            ElteVex.KeyTable.KeyboardLayoutInfo rLayoutInfo = new ElteVex.KeyTable.KeyboardLayoutInfo();

            // Byte 0 is taken as the layout number; byte 1 is read only when byte 0 is 2, and then
            // it selects a language code.
            byte[] aReadData;
            aReadData = PRIVALIO.Interface.getInstance().getPRIVALIOLayout();
            rLayoutInfo.iLayout = (int)aReadData[0];

            // Example: {0x02, 0x05} gives iLayout 2 and "FR"; {0x02, 0x01} falls through to "UK";
            // any first byte other than 2 gives "US", whatever byte 1 holds.
            if ((int)aReadData[0] == 0x02)
            {
                if ((int)aReadData[1] == 0x03)
                {
                    rLayoutInfo.strLanguage = "DE";
                }
                else if ((int)aReadData[1] == 0x05)
                {
                    rLayoutInfo.strLanguage = "FR";
                }
                else if ((int)aReadData[1] == 0x07)
                {
                    rLayoutInfo.strLanguage = "HU";
                }
                else if ((int)aReadData[1] == 0x08)
                {
                    rLayoutInfo.strLanguage = "IT";
                }
                else if ((int)aReadData[1] == 0x0b)
                {
                    rLayoutInfo.strLanguage = "NO";
                }
                else if ((int)aReadData[1] == 0x0c)
                {
                    rLayoutInfo.strLanguage = "PT";
                }
                else if ((int)aReadData[1] == 0x0f)
                {
                    rLayoutInfo.strLanguage = "ES";
                }
                else if ((int)aReadData[1] == 0x12)
                {
                    rLayoutInfo.strLanguage = "TR";
                }
                else if ((int)aReadData[1] == 0x15)
                {
                    rLayoutInfo.strLanguage = "CZ";
                }
                else if ((int)aReadData[1] == 0x14)
                {
                    rLayoutInfo.strLanguage = "SW_CH";
                }
                else
                {
                    rLayoutInfo.strLanguage = "UK";
                }
            }
            else
            {
                rLayoutInfo.strLanguage = "US";
            }
                
            return rLayoutInfo;
        }
    }
}
