namespace ZALDENIX
{
    /// <summary>The calls the host makes into the plug-in by reflection.</summary>
    public class UniversalInterface
    {
        // The host calls this once it finds the keyboard: the keyboard library's call opens the device that the
        // pages write to.
        public ElteVex.FwInfo GetFwInfo()
        {
            return new DordeLix.UniversalInterface().GetFwInfo();
        }

        public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            Lighting.getInstance().SetSyncEffect(iEffectIndex, iColorR, iColorG, iColorB);
        }

        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }
    }
}
