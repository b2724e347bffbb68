// What the host calls in the plug-in (by reflection, where present): settings, firmware versions, sync and language.
#if FUSION300
namespace Fusion300
#elif FUSIONWIRELESS
namespace FusionWireless
#elif GHS60
namespace GHS60
#elif DELTA
namespace Delta
#else
namespace Theta
#endif
{
    public class UniversalInterface
    {
        // The device chosen or reconnected: load AudioLEDCtrl.dll and find the headset before the page's LED-switch timer runs.
        public void LoadSetting()
        {
            Protocol.getInstance().LoadDll();
            Protocol.getInstance().GetLEDDevice_Theta();
        }

        public ElteVex.FwInfo GetFwInfo()
        {
            ElteVex.FwInfo fwInfo = new ElteVex.FwInfo();
            fwInfo.COMMAND_LINE = new string[] { "-s", "-s", "-s" };
            fwInfo.DISPLAY_NAME = new string[] { "Firmware Version", "LED Firmware Version", "MIC Firmware Version" };
            fwInfo.VERSION = new string[] { Protocol.getInstance().GetVersion(), Protocol.getInstance().GetLEDFWVersion(), Protocol.getInstance().GetMICFWVersion() };
            return fwInfo;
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

        public void ChangeLanguage(int iLanguageCode)
        {
            MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
        }
    }
}
