namespace Fusion500
{
    // The host's entry into the plug-in (the plug-ins' UniversalInterface, the calls this headset serves).
    public class UniversalInterface
    {
        #region "Universal APIs"
        public void LoadSetting()
        {
            Protocol.getInstance().LoadDll();
        }

        public ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo Fw = new ElteVex.FwInfo();

            Fw.COMMAND_LINE = new string[1];
            Fw.DISPLAY_NAME = new string[1];
            Fw.VERSION = new string[1];

            Fw.COMMAND_LINE[0] = "-s";
            Fw.DISPLAY_NAME[0] = "Headset Firmware Version";
            Fw.VERSION[0] = Protocol.getInstance().GetVersion();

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

        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }
        #endregion
    }
}
