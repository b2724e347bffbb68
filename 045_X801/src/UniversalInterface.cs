/*
 * Exposes the keyboard's functions through a fixed set of calls. These cover opening the HID
 * handle, reporting the firmware version, and setting and reading sync lighting frames. They also
 * switch sync and key-logging modes, read key statistics, change the UI language and describe the
 * keyboard layout. Each method forwards to the Protocol, Interface, Lighting, DeviceInfo or
 * MainPage singletons, adding only small translations of indices and codes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ElteVex;

namespace X801
{
    class UniversalInterface
    {
        public void LoadSetting()
        {
            Protocol.getInstance().getHidHandle(0x0B05, 0x18AF, 0x0001, 0xFF00);   // its own keyboard (config.ini), whatever PID another plug-in set in the shared Protocol
        }

        /// <summary>
        /// Returns null unless both libraries load. On success, only slot 0 of each two-slot array
        /// is filled, with "-s" as the command line and the version from getFwVersion(0).
        /// </summary>
        public ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo fw = new ElteVex.FwInfo();
            fw.COMMAND_LINE = new string[2];
            fw.DISPLAY_NAME = new string[2];
            fw.VERSION = new string[2];

            // Both loads run before the check, so the second is still attempted when the first
            // fails.
            bool bLoadResult_1 = Protocol.getInstance().LoadLibraryAP();
            bool bLoadResult_2_inter03 = Protocol.getInstance().LoadLibraryAP_inter03();

            if (!bLoadResult_1 || !bLoadResult_2_inter03)
                return null;
            
            int iLayout = DeviceInfo.getInstance().getCybeLioLayout();
            fw.COMMAND_LINE[0] = "-s";
            fw.DISPLAY_NAME[0] = "Firmware Version";
            fw.VERSION[0] = Interface.getInstance().getFwVersion(0);
            return fw;
        }

        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            Lighting.getInstance().SetSyncEffect(iEffectIndex, iColorR, iColorG, iColorB);
        }

        /// <summary>
        /// Converts the one-based effect IDs 1 to 3 into 0 to 2 for Interface; any other value,
        /// such as 0 or 4, passes through unchanged.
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
        /// Applies the same ID mapping as GetFrame before writing the frame.
        /// </summary>
        public void SetFrame(int iSyncEffectId, int iFrame)
        {
            if (iSyncEffectId == 1)
                iSyncEffectId = 0;
            else if (iSyncEffectId == 2)
                iSyncEffectId = 1;
            else if (iSyncEffectId == 3)
                iSyncEffectId = 2;

            Interface.getInstance().SetFrame(iSyncEffectId, iFrame);
        }

        public void EnterSyncMode()
        {
            // SyncSwitch(1) turns sync mode on, and LeaveSyncMode passes 0 to turn it off.
            Protocol.getInstance().SyncSwitch(1);
        }

        public void LeaveSyncMode()
        {
            Protocol.getInstance().SyncSwitch(0);
        }

        /// <summary>
        /// Enables key logging with argument 1, then waits 3 ms before returning to the caller.
        /// </summary>
        public void EnableStatsMode()
        {
            Protocol.getInstance().EnableKeyLog(1);
            System.Threading.Thread.Sleep(3);
        }

        public void DisableStatsMode()
        {
            Protocol.getInstance().DisableKeyLog(0);
        }

        /// <summary>
        /// Returns whatever array getKeyStats assigns to its out parameter.
        /// </summary>
        public int[,] GetKeyStats()
        {
            int[,] iStats = null;
            Interface.getInstance().getKeyStats(out iStats);
            return iStats;
        }

        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }

        /// <summary>
        /// Reads two layout bytes. Byte 0 is stored as iLayout, and byte 1 picks a language only
        /// when byte 0 is 2. For example, {2, 5} gives "FR", {2, 4} falls through to "UK", and any
        /// first byte other than 2 gives "US".
        /// </summary>
        public ElteVex.KeyTable.KeyboardLayoutInfo GetLayoutInfo()
        {
            byte[] iLayout;
            ElteVex.KeyTable.KeyboardLayoutInfo curKeyboardLayoutInfo = new ElteVex.KeyTable.KeyboardLayoutInfo();
            iLayout = Interface.getInstance().getCybeLioLayout();
            curKeyboardLayoutInfo.iLayout = iLayout[0];
            if (curKeyboardLayoutInfo.iLayout == 2)
            {
                if(iLayout[1] == 3)
                    curKeyboardLayoutInfo.strLanguage = "DE";
                else if(iLayout[1] == 5)
                    curKeyboardLayoutInfo.strLanguage = "FR";
                else if(iLayout[1] == 7)
                    curKeyboardLayoutInfo.strLanguage = "HU";
                else if(iLayout[1] == 8)
                    curKeyboardLayoutInfo.strLanguage = "IT";
                else if(iLayout[1] == 11)
                    curKeyboardLayoutInfo.strLanguage = "NO";
                else if(iLayout[1] == 12)
                    curKeyboardLayoutInfo.strLanguage = "PT";
                else if(iLayout[1] == 15)
                    curKeyboardLayoutInfo.strLanguage = "ES";
                else if(iLayout[1] == 18)
                    curKeyboardLayoutInfo.strLanguage = "TR";
                else if(iLayout[1] == 19)
                    curKeyboardLayoutInfo.strLanguage = "CZ";
                else if(iLayout[1] == 25)
                    curKeyboardLayoutInfo.strLanguage = "SW_CH";
                else
                    curKeyboardLayoutInfo.strLanguage = "UK";
            }
            else
            {
                curKeyboardLayoutInfo.strLanguage  = "US";
            }
            return curKeyboardLayoutInfo;
        }
    }
}
