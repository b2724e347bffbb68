/*
 * Exposes device operations to a host through simple calls that forward to shared helpers.
 * Settings loading and the firmware version go through DeviceInfo, Protocol and Interface.
 * Key-statistics logging is switched on and off in Protocol and read back as a matrix. Language
 * changes go to MainPage, and layout bytes from Interface are turned into a layout number plus a
 * region code.
 */
using System;
using System.Windows.Forms;
using System.Windows.Markup;

namespace XA03
{
    internal class UniversalInterface
    {
        public void LoadSetting()
        {
            DeviceInfo.getInstance().get();
        }

        /// <summary>
        /// Returns null when either of the two libraries fails to load, so callers must check the
        /// result. Each array has two slots, but only slot 0 is filled: the "-s" switch, a display
        /// label and the version from getFwVersion(0). Slot 1 stays null.
        /// </summary>
        public ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo ret = new ElteVex.FwInfo();
            ret.COMMAND_LINE = new string[2];
            ret.DISPLAY_NAME = new string[2];
            ret.VERSION = new string[2];

            bool bApLoadSuccess = Protocol.getInstance().LoadLibraryAP();
            bool bApinter03LoadSuccess = Protocol.getInstance().LoadLibraryAP_inter03();
            if (!bApLoadSuccess || !bApinter03LoadSuccess)
            {
                return null;
            }
            
            int iLayout = DeviceInfo.getInstance().getXA03Layout();

            ret.COMMAND_LINE[0] = "-s";
            ret.DISPLAY_NAME[0] = "Firmware Version";
            ret.VERSION[0] = Interface.getInstance().getFwVersion(0);

            return ret;
        }

        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
        }

        public int GetFrame(int iSyncEffectId)
        {
            return 0;
        }

        public void SetFrame(int iSyncEffectId, int iFrame)
        {
        }

        public void EnterSyncMode()
        {
        }

        public void LeaveSyncMode()
        {
        }


        public void EnableStatsMode()
        {
            Protocol.getInstance().EnableKeyLog(0x1);
        }

        public void DisableStatsMode()
        {
            Protocol.getInstance().DisableKeyLog(0x0);
        }

        /// <summary>
        /// Starts from null and returns whatever getKeyStats writes to the out parameter.
        /// </summary>
        public int[,] GetKeyStats()
        {
            int[,] MatrixArray = null;
            Interface.getInstance().getKeyStats(out MatrixArray);

            return MatrixArray;
        }

        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }

        /// <summary>
        /// Byte 0 is copied as the layout number. Only layout 2 reads byte 1, so the array needs at
        /// least two bytes in that case.
        /// </summary>
        public ElteVex.KeyTable.KeyboardLayoutInfo GetLayoutInfo()
        {
            ElteVex.KeyTable.KeyboardLayoutInfo layoutInfo = new ElteVex.KeyTable.KeyboardLayoutInfo();
            byte[] layoutInfoFromSdk;
            layoutInfoFromSdk = Interface.getInstance().getCybeLioLayout();

            layoutInfo.iLayout = layoutInfoFromSdk[0];
            // For layout 2 the second byte picks a region: {2, 5} gives "FR", while {2, 4} matches
            // no branch and falls back to "UK". Any other layout, such as 1, gives "US".
            if (layoutInfo.iLayout == 2)
            {
                if (layoutInfoFromSdk[1] == 3)
                {
                    layoutInfo.strLanguage = "DE";
                }
                else if (layoutInfoFromSdk[1] == 5)
                {
                    layoutInfo.strLanguage = "FR";
                }
                else if (layoutInfoFromSdk[1] == 7)
                {
                    layoutInfo.strLanguage = "HU";
                }
                else if (layoutInfoFromSdk[1] == 8)
                {
                    layoutInfo.strLanguage = "IT";
                }
                else if (layoutInfoFromSdk[1] == 11)
                {
                    layoutInfo.strLanguage = "NO";
                }
                else if (layoutInfoFromSdk[1] == 12)
                {
                    layoutInfo.strLanguage = "PT";
                }
                else if (layoutInfoFromSdk[1] == 15)
                {
                    layoutInfo.strLanguage = "ES";
                }
                else if (layoutInfoFromSdk[1] == 18)
                {
                    layoutInfo.strLanguage = "TR";
                }
                else if (layoutInfoFromSdk[1] == 19)
                {
                    layoutInfo.strLanguage = "CZ";
                }
                else if (layoutInfoFromSdk[1] == 25)
                {
                    layoutInfo.strLanguage = "SW_CH";
                }
                else
                {
                    layoutInfo.strLanguage = "UK";
                }
            }
            else
            {
                layoutInfo.strLanguage = "US";
            }

            return layoutInfo;
        }
    }
}
