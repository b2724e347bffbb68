namespace P305
{
    // What the host calls by reflection (after 036_ALROVAN's UniversalInterface; a wired mouse with one zone).
    public class UniversalInterface
    {
        public void LoadSetting()
        {
            DeviceInfo.getInstance().bQuery = true;
            DeviceInfo.getInstance().Query();
        }

        public ElteVex.FwInfo GetFwInfo()
        {
            if (!Protocol.getInstance().LoadDll())
                return null;

            ElteVex.FwInfo pFwInfo = new ElteVex.FwInfo();
            pFwInfo.COMMAND_LINE = new string[] { "-s" };
            pFwInfo.DISPLAY_NAME = new string[] { "Mouse Firmware Version" };
            pFwInfo.VERSION = new string[] { Protocol.getInstance().GetVersion() };
            pFwInfo.AVAILABLE = new int[] { 1 };
            return pFwInfo;
        }

        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            Lighting.getInstance().SetSyncEffect(iEffectIndex, iColorR, iColorG, iColorB);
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

        public void LoadMacroSetting()
        {
            Protocol.getInstance().LoadMacroSetting();
        }
    }
}
