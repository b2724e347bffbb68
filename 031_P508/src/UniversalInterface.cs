using System;
using System.Runtime.InteropServices;

namespace P508
{
    class UniversalInterface
    {
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        //UI friendly API
        public void LoadSetting()
        {
            OutputDebugString("[P508][UniversalInterface] LoadSetting()");

            if (Protocol.getInstance().bUpdating)
                return;

            OutputDebugString("[P508][UniversalInterface] do LoadSetting...");
            DeviceInfo.getInstance().Query();
        }

        public ElteVex.FwInfo GetFwInfo()
        {
            OutputDebugString("[P508][UniversalInterface] GetFwInfo()");

            if (Protocol.getInstance().bUpdating)
                return null;

            OutputDebugString("[P508][UniversalInterface] do GetFwInfo...");
            ElteVex.FwInfo fw = new ElteVex.FwInfo();
            bool bLoaded = Protocol.getInstance().LoadDll();

            if( !bLoaded )
                return null;
            if( !Protocol.getInstance().MouseIsAlive() )
                return null;

            fw.COMMAND_LINE = new string[2];
            fw.DISPLAY_NAME = new string[2];
            fw.VERSION = new string[2];

            fw.COMMAND_LINE[0] = "-s";
            fw.DISPLAY_NAME[0] = "Mouse Firmware Version";
            fw.VERSION[0] = Protocol.getInstance().GetMouseVersion();
            OutputDebugString("[P508][UniversalInterface] MS version = " + fw.VERSION[0]);

            fw.COMMAND_LINE[1] = "-s";
            fw.DISPLAY_NAME[1] = "RF Dongle Firmware Version";
            fw.VERSION[1] = Protocol.getInstance().GetDongleVersion();
            OutputDebugString("[P508][UniversalInterface] DG version = " + fw.VERSION[1]);
            return fw;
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
            OutputDebugString("[P508][UniversalInterface] EnableStatsMode()");

            if (Protocol.getInstance().bUpdating)
                return;

            if (!DeviceInfo.getInstance().bMouseIsAlive)
                return;

            OutputDebugString("[P508][UniversalInterface] do EnableStatsMode...");
            Protocol.getInstance().SetKeyLog(1, true);
        }

        public void DisableStatsMode()
        {
            OutputDebugString("[P508][UniversalInterface] DisableStatsMode()");

            if (Protocol.getInstance().bUpdating)
                return;

            if (!DeviceInfo.getInstance().bMouseIsAlive)
                return;

            OutputDebugString("[P508][UniversalInterface] do DisableStatsMode...");
            Protocol.getInstance().SetKeyLog(1, false);
        }

        public int[,] GetKeyStats()
        {
            int[,] iKeyStats = new int[1, 3];
            if (Protocol.getInstance().bUpdating ||
                !DeviceInfo.getInstance().bMouseIsAlive)
            {
                iKeyStats[0, 0] = 0;
                iKeyStats[0, 1] = 0;
                iKeyStats[0, 2] = 0;
            }
            else
            {
                KeyCount key_cnt = Protocol.getInstance().GetKeyStats();
                iKeyStats[0, 0] = key_cnt.iLeftButton;
                iKeyStats[0, 1] = key_cnt.iRightButton;
                iKeyStats[0, 2] = key_cnt.iDistance;
            }
            return iKeyStats;
        }

        public void ChangeLanguage(int iLanguageCode)
        {
            OutputDebugString("[P508][UniversalInterface] ChangeLanguage()");

            if (Protocol.getInstance().bUpdating)
                return;

            OutputDebugString("[P508][UniversalInterface] do ChangeLanguage...");
            if (MainPage.getInstance() != null) 
            {
                if (!DeviceInfo.getInstance().bMouseIsAlive)
                {
                    MainPage.LANGUAGE_CODE = iLanguageCode;
                    return;
                }

                MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
            }
            else
            {
                MainPage.LANGUAGE_CODE = iLanguageCode;
            }
        }

        public void LoadMacroSetting()
        {
            OutputDebugString("[P508][UniversalInterface] LoadMacroSetting()");

            if (Protocol.getInstance().bUpdating)
                return;

            OutputDebugString("[P508][UniversalInterface] do LoadMacroSetting...");
            Protocol.getInstance().LoadMacroSetting();
        }
    }
}
