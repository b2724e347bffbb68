/*
 * Exposes the keyboard plug-in's operations to a host as plain method calls. Each method forwards
 * to one of the shared singletons (Protocol, Interface, Lighting, DeviceInfo, MainPage), in some
 * cases after reshaping the arguments. Effect IDs are renumbered from 1-based to 0-based before
 * frame calls. Raw layout bytes from the device are turned into a layout number and a language
 * code.
 */
using System;
using ElteVex;

namespace CybeLio
{
    class UniversalInterface
    {
        public void LoadSetting()
        {
            // Opens the HID handle with these fixed identifiers on the shared Protocol instance.
            Protocol.getInstance().getHidHandle(0x0B05, 0x18AF, 0x0001, 0xFF00);   // its own keyboard (config.ini), whatever PID another plug-in set in the shared Protocol
        }

        /// <summary>
        /// Returns null if either library fails to load. The arrays hold two slots, but only slot 0
        /// is filled, so slot 1 stays null.
        /// </summary>
        public FwInfo GetFwInfo()
        {
            FwInfo info = new FwInfo();
            info.COMMAND_LINE = new string[2];
            info.DISPLAY_NAME = new string[2];
            info.VERSION = new string[2];
            
            bool ret = Protocol.getInstance().LoadLibraryAP();
            if(ret == false)
            {
                return null;
            }

            ret = Protocol.getInstance().LoadLibraryAP_inter03();
            if (ret == false)
            {
                return null;
            }

            int cybeLioLayout = DeviceInfo.getInstance().getCybeLioLayout();
            // For example, a layout value of 3 gives "-silent bin:3".
            info.COMMAND_LINE[0] = "-silent bin:" + cybeLioLayout.ToString();
            info.DISPLAY_NAME[0] = "Firmware Version";
            info.VERSION[0] = Interface.getInstance().getFwVersion(0);

            return info;
        }

        public void SetEffect(int iEffectIndex , int iColorR, int iColorG, int iColorB)
        {
            Lighting.getInstance().SetSyncEffect(iEffectIndex, iColorR, iColorG, iColorB);
        }

        /// <summary>
        /// Maps effect IDs 1, 2 and 3 to 0, 1 and 2. Any other value passes through unchanged, so
        /// both 0 and 1 reach Interface as 0.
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
        /// Uses the same ID mapping as GetFrame before storing the frame.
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

        /// <summary>
        /// Shows the sync mask on the page first, then switches the device to sync mode.
        /// LeaveSyncMode reverses both steps.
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

        /// <summary>
        /// The count array comes straight from Interface through the out parameter and is returned
        /// without being copied.
        /// </summary>
        public int[,] GetKeyStats()
        {
            int[,] pdwKeyCount_u32;
            Interface.getInstance().getKeyStats(out pdwKeyCount_u32);
            return pdwKeyCount_u32;
        }

        public void ChangeLanguage(int iLanguageCode)    //multilanguage
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }

        /// <summary>
        /// Byte 0 of the device reply is the layout. Byte 1 is read only when the layout is
        /// GlobalEnglish, so the reply must be at least 2 bytes long in that case. Any other layout
        /// gives "US".
        /// </summary>
        public ElteVex.KeyTable.KeyboardLayoutInfo GetLayoutInfo()
        {
            ElteVex.KeyTable.KeyboardLayoutInfo layoutInfo = new ElteVex.KeyTable.KeyboardLayoutInfo();
            byte[] abResp;
            abResp = Interface.getInstance().getCybeLioLayout();

            layoutInfo.iLayout = abResp[0];
            if (layoutInfo.iLayout == (int)Layout.GlobalEnglish)
            {
                if (abResp[1] == (byte)Country.Germany)
                {
                    layoutInfo.strLanguage = "DE";
                }
                else if (abResp[1] == (byte)Country.France)
                {
                    layoutInfo.strLanguage = "FR";
                }
                else if (abResp[1] == (byte)Country.Hungary)
                {
                    layoutInfo.strLanguage = "HU";
                }
                else if (abResp[1] == (byte)Country.Italy)
                {
                    layoutInfo.strLanguage = "IT";
                }
                else if (abResp[1] == (byte)Country.Netherland)
                {
                    layoutInfo.strLanguage = "NO";
                }
                else if (abResp[1] == (byte)Country.Portugal)
                {
                    layoutInfo.strLanguage = "PT";
                }
                else if (abResp[1] == (byte)Country.Spain)
                {
                    layoutInfo.strLanguage = "ES";
                }
                else if (abResp[1] == (byte)Country.Turkey)
                {
                    layoutInfo.strLanguage = "TR";
                }
                else if (abResp[1] == (byte)Country.CzechRepublic   )
                {
                    layoutInfo.strLanguage = "CZ";
                }
                else if (abResp[1] == (byte)Country.SwissCH)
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
