namespace P704
{
    // The Lighting page's save (SAVE, DEFAULT and the host's sync effect): an effect of the page's list goes to the
    // mouse for one zone or all of them, and the profile keeps it. "Off", which the mouse has no effect for, is kept in
    // the profile's ini as LightOff_<zone>=Y (LoadEffectSettings_* read it back) while the zone gets Static at
    // brightness 0; any other effect clears the mark.
    public static class ZoneEffect
    {
        public const int LOGO = 0, WHEEL = 1, BASE = 2, ALL = 3;
        private static readonly string[] ZONE_NAME = { "Logo", "Wheel", "Base" };

        public static bool Save(int iListIndex, int iZone, int iBrightness, int iDirection, int iSpeed, int iColorR, int iColorG, int iColorB)
        {
            int iEffect = Constant.LightingEffect.CODE[iListIndex];
            for (int i = LOGO; i <= BASE; i++)
            {
                if (iZone == i || iZone == ALL)
                    IniHelper.getInstance().setConfig("Config", "LightOff_" + ZONE_NAME[i], iEffect == Constant.LightingEffect.DEF_EFFECT_LIGHT_OFF ? "Y" : "N");
            }
            if (iEffect == Constant.LightingEffect.DEF_EFFECT_LIGHT_OFF)
            {
                iEffect = Constant.LightingEffect.DEF_EFFECT_STATIC;
                iBrightness = 0;
            }
            return Protocol.getInstance().SetEffct(iEffect, iZone, iBrightness, iDirection, iSpeed, iColorR, iColorG, iColorB)
                && Protocol.getInstance().SaveProfile();
        }
    }
}
