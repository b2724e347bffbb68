/*
 * Groups keyboard operations behind one class, each method delegating to a singleton of the
 * ElteVex library (DeviceInfo, Protocol, Interface, Lighting) or to the main page. The static
 * constructor sets the product ID before any instance method can run, so later protocol calls
 * target this keyboard. Some methods also translate between the caller's numbering and the
 * library's, such as sync effect IDs and the raw layout bytes.
 */
using System;
using ElteVex;

namespace IxdaDex
{
    class UniversalInterface
    {
        // This keyboard's product ID, for the keyboard library's protocol.
        static UniversalInterface() { Protocol.PID = Protocol.PID_03 = 0x18CF; }
        
        public void LoadSetting()
        {
            DeviceInfo.getInstance().get();
        }

        /// <summary>
        /// Returns null if either protocol library fails to load; otherwise only slot 0 of the
        /// two-slot arrays is filled, with a silent command line naming the layout, e.g. layout 3
        /// gives "-silent bin:3", and the version from getFwVersion(0).
        /// </summary>
        public ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo fwInfo = new ElteVex.FwInfo();
            fwInfo.COMMAND_LINE = new string[2];
            fwInfo.DISPLAY_NAME = new string[2];
            fwInfo.VERSION = new string[2];

            bool bResult = Protocol.getInstance().LoadLibraryAP();

            if (!bResult)
                return null;

            bResult = Protocol.getInstance().LoadLibraryAP_inter03();

            if (!bResult)
                return null;

            int iLayout = DeviceInfo.getInstance().getCybeLioLayout();

            fwInfo.COMMAND_LINE[0] = "-silent" + " bin:" + iLayout.ToString();
            fwInfo.DISPLAY_NAME[0] = "Firmware Version";
            fwInfo.VERSION[0] = Interface.getInstance().getFwVersion(0);
            return fwInfo;
        }

        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            Lighting.getInstance().SetSyncEffect(iEffectIndex, iColorR, iColorG, iColorB);
        }

        /// <summary>
        /// Shifts sync effect IDs 1, 2 and 3 down to 0, 1 and 2 before asking the library; any
        /// other value, 0 included, passes through unchanged.
        /// </summary>
        public int GetFrame(int iSyncEffectId)
        {
            if (iSyncEffectId == 1)
                iSyncEffectId = 0;
            else if (iSyncEffectId == 2)
                iSyncEffectId = 1;
            else if (iSyncEffectId == 3)
                iSyncEffectId = 2;

            return Interface.getInstance().GetFrame(iSyncEffectId);
        }

        /// <summary>
        /// Uses the same ID shift as GetFrame, so ID 3 sets the frame of library effect 2.
        /// </summary>
        public void SetFrame(int iSyncEffectId , int iFrame)
        {
            if (iSyncEffectId == 1)
                iSyncEffectId = 0;
            else if (iSyncEffectId == 2)
                iSyncEffectId = 1;
            else if (iSyncEffectId == 3)
                iSyncEffectId = 2;

            Interface.getInstance().SetFrame(iSyncEffectId, iFrame);
        }

        /// <summary>
        /// The sync mask is shown before sync is switched on, and LeaveSyncMode hides it before
        /// switching sync off.
        /// </summary>
        public void EnterSyncMode()
        {
            MainPage.getInstance().ShowSyncMask();

            //Enter Sync
            Protocol.getInstance().SyncSwitch(1);
        }

        public void LeaveSyncMode()
        {
            MainPage.getInstance().HideSyncMask();

            //Leave Sync 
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

        /// <summary>
        /// Returns whatever array getKeyStats writes to its out parameter.
        /// </summary>
        public int[, ] GetKeyStats()
        {
            int[,] iKeysStats = null;
            Interface.getInstance().getKeyStats(out iKeysStats);
            return iKeysStats;
        }

        public void ChangeLanguage(int iLanguageCode)
        {
             MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }

        /// <summary>
        /// Byte 0 of the buffer is the layout; only layout 2, marked ISO, reads byte 1 as a
        /// language code, e.g. {2, 5} gives "FR" and {2, 4} falls to "UK", while any other layout
        /// gives "US" whatever byte 1 holds.
        /// </summary>
        public ElteVex.KeyTable.KeyboardLayoutInfo GetLayoutInfo()
        {
            byte[] tmpBuffer;
            ElteVex.KeyTable.KeyboardLayoutInfo keyboardLayoutInfo = new ElteVex.KeyTable.KeyboardLayoutInfo();
            tmpBuffer = Interface.getInstance().getCybeLioLayout();

            keyboardLayoutInfo.iLayout = tmpBuffer[0];

            if (keyboardLayoutInfo.iLayout == 2 ) // ISO type
            {
                if (tmpBuffer[1] == 3)
                {
                    keyboardLayoutInfo.strLanguage = "DE";
                }
                else if (tmpBuffer[1] == 5)
                {
                    keyboardLayoutInfo.strLanguage = "FR";
                }
                else if (tmpBuffer[1] == 7)
                {
                    keyboardLayoutInfo.strLanguage = "HU";
                }
                else if (tmpBuffer[1] == 8)
                {
                    keyboardLayoutInfo.strLanguage = "IT";
                }
                else if (tmpBuffer[1] == 11)
                {
                    keyboardLayoutInfo.strLanguage = "NO";
                }
                else if (tmpBuffer[1] == 12)
                {
                    keyboardLayoutInfo.strLanguage = "PT";
                }
                else if (tmpBuffer[1] == 15)
                {
                    keyboardLayoutInfo.strLanguage = "ES";
                }
                else if (tmpBuffer[1] == 18)
                {
                    keyboardLayoutInfo.strLanguage = "TR";
                }
                else if (tmpBuffer[1] == 19)
                {
                    keyboardLayoutInfo.strLanguage = "CZ";
                }
                else if (tmpBuffer[1] == 25)
                {
                    keyboardLayoutInfo.strLanguage = "SW_CH";
                }
                else  // "KbISO_UK"
                {
                    keyboardLayoutInfo.strLanguage = "UK";
                }
            }
            else
                keyboardLayoutInfo.strLanguage = "US";
            
            return keyboardLayoutInfo;
        }
    }
}
