namespace P506
{
    // What the host calls in the plug-in (config.ini [Support Function]: Sync and BRIVERIA Macro).
    class UniversalInterface
    {
        // The mouse is (re)connected: find it, and show the page or its "no device" mask.
        public void LoadSetting()
        {
            if (Protocol.getInstance().bUpdating)
                return;

            DeviceInfo.getInstance().bQuery = true;
            DeviceInfo.getInstance().Query();
            if (DeviceInfo.getInstance().bNoDevice)
                MainPage.getInstance().Hide();
            else
                MainPage.getInstance().Show();
        }

        public ElteVex.FwInfo GetFwInfo()
        {
            if (Protocol.getInstance().bUpdating || !Protocol.getInstance().LoadDll())
                return null;

            ElteVex.FwInfo fwInfo = new ElteVex.FwInfo();
            fwInfo.COMMAND_LINE = new string[] { "-s" };
            fwInfo.DISPLAY_NAME = new string[] { "Mouse Firmware Version" };
            fwInfo.VERSION = new string[] { Protocol.getInstance().GetVersion() };
            fwInfo.AVAILABLE = new int[] { 1 };
            return fwInfo;
        }

        // Sync page: 1 Static, 2 Breathing, 3 Color Cycle on all three areas.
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
            if (!Protocol.getInstance().bUpdating)
                Protocol.getInstance().LoadMacroSetting();
        }
    }
}
