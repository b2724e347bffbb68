namespace ZALDENIX
{
    /// <summary>The calls the host makes into the plug-in by reflection.</summary>
    public class UniversalInterface
    {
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
