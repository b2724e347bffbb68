namespace Claymore
{
    /// <summary>
    /// What the host calls by reflection, as the sibling keyboards' plug-ins offer it: the firmware
    /// version when it finds the keyboard (which also opens the keyboard for the page's device calls) and the language.
    /// </summary>
    public class UniversalInterface
    {
        public ElteVex.FwInfo GetFwInfo()
        {
            if (!DordeLix.Protocol.getInstance().LoadLibraryAP() || !DordeLix.Protocol.getInstance().LoadLibraryAP_inter03())
                return null;
            ElteVex.FwInfo fw = new ElteVex.FwInfo();
            fw.COMMAND_LINE = new string[] { "-s" };
            fw.DISPLAY_NAME = new string[] { "Firmware Version" };
            fw.VERSION = new string[] { Interface.getInstance().getFwVersion(0) };
            return fw;
        }

        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }
    }
}
