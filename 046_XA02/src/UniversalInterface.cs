using System;

namespace XA02
{
    /// <summary>
    /// What the host calls by reflection, as 045's UniversalInterface does for its twin: the device's
    /// firmware version, the sync effect and frames, the key statistics, the language and the layout.
    /// </summary>
    class UniversalInterface
    {
        public void LoadSetting()
        {
            Protocol.getInstance().getHidHandle(0x0B05, 0x18AF, 0x0001, 0xFF00);   // its own keyboard (config.ini), whatever PID another plug-in set in the shared Protocol
        }

        public ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo fw = new ElteVex.FwInfo();
            fw.COMMAND_LINE = new string[1];
            fw.DISPLAY_NAME = new string[1];
            fw.VERSION = new string[1];

            if (!Protocol.getInstance().LoadLibraryAP() || !Protocol.getInstance().LoadLibraryAP_inter03())
                return null;

            fw.COMMAND_LINE[0] = "-s";
            fw.DISPLAY_NAME[0] = "Firmware Version";
            fw.VERSION[0] = Interface.getInstance().getFwVersion(0);
            return fw;
        }

        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            Lighting.getInstance().SetSyncEffect(iEffectIndex, iColorR, iColorG, iColorB);
        }

        // The host numbers the sync effects Static, Breathing, Color Cycle 1-3, the device 0-2.
        public int GetFrame(int iSyncEffectId)
        {
            if (iSyncEffectId >= 1 && iSyncEffectId <= 3)
                iSyncEffectId--;
            return Interface.getInstance().GetFrame(iSyncEffectId);
        }

        public void SetFrame(int iSyncEffectId, int iFrame)
        {
            if (iSyncEffectId >= 1 && iSyncEffectId <= 3)
                iSyncEffectId--;
            Interface.getInstance().SetFrame(iSyncEffectId, iFrame);
        }

        public void EnterSyncMode()
        {
            Protocol.getInstance().SyncSwitch(1);
        }

        public void LeaveSyncMode()
        {
            Protocol.getInstance().SyncSwitch(0);
        }

        public void EnableStatsMode()
        {
            Protocol.getInstance().EnableKeyLog(1);
            System.Threading.Thread.Sleep(3);
        }

        public void DisableStatsMode()
        {
            Protocol.getInstance().DisableKeyLog(0);
        }

        public int[,] GetKeyStats()
        {
            int[,] iStats;
            Interface.getInstance().getKeyStats(out iStats);
            return iStats;
        }

        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }

        // The layout size (1 = 104, 2 = 105) and, for 105, the language of the host's key tables.
        public ElteVex.KeyTable.KeyboardLayoutInfo GetLayoutInfo()
        {
            byte[] byteLayout = Interface.getInstance().getCybeLioLayout();
            ElteVex.KeyTable.KeyboardLayoutInfo info = new ElteVex.KeyTable.KeyboardLayoutInfo();
            info.iLayout = byteLayout[0];
            info.strLanguage = "US";
            if (byteLayout[0] == (byte)ProtocolInfo.MainReport.ID_RGB_H)
            {
                switch ((ProtocolInfo.CybeLioLayout)byteLayout[1])
                {
                    case ProtocolInfo.CybeLioLayout.German: info.strLanguage = "DE"; break;
                    case ProtocolInfo.CybeLioLayout.France: info.strLanguage = "FR"; break;
                    case ProtocolInfo.CybeLioLayout.Hungary: info.strLanguage = "HU"; break;
                    case ProtocolInfo.CybeLioLayout.Italy: info.strLanguage = "IT"; break;
                    case ProtocolInfo.CybeLioLayout.Norway: info.strLanguage = "NO"; break;
                    case ProtocolInfo.CybeLioLayout.Portugal: info.strLanguage = "PT"; break;
                    case ProtocolInfo.CybeLioLayout.Spain: info.strLanguage = "ES"; break;
                    case ProtocolInfo.CybeLioLayout.Turkey: info.strLanguage = "TR"; break;
                    case ProtocolInfo.CybeLioLayout.Czech: info.strLanguage = "CZ"; break;
                    case ProtocolInfo.CybeLioLayout.Swiss: info.strLanguage = "SW_CH"; break;
                    default: info.strLanguage = "UK"; break;
                }
            }
            return info;
        }
    }
}
