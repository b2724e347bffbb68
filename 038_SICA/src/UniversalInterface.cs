namespace SICA
{
    // What the host calls in the plug-in (config.ini [Support Function]: none of Sync, Stats or BRIVERIA Macro).
    public class UniversalInterface
    {
        // The mouse is (re)connected: find it, and show the page or its "no device" mask.
        public void LoadSetting()
        {
            if (Protocol.getInstance().Query())
                MainPage.getInstance().Show();
            else
                MainPage.getInstance().Hide();
        }

        public ElteVex.FwInfo GetFwInfo()
        {
            Protocol.getInstance().Query();

            ElteVex.FwInfo fwInfo = new ElteVex.FwInfo();
            fwInfo.COMMAND_LINE = new string[] { "-s" };
            fwInfo.DISPLAY_NAME = new string[] { "Mouse Firmware Version" };
            fwInfo.VERSION = new string[] { Protocol.getInstance().GetVersion() };
            fwInfo.AVAILABLE = new int[] { 1 };
            return fwInfo;
        }

        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }
    }
}
