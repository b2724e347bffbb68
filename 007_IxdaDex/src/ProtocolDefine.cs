/*
 * Enums and shared indexes named by the Lighting, Customize_Effect and agent code.
 * EFFECT and TYPE use the firmware effect numbers the pages write (0 Static ... 9 RainDrop,
 * inifunction in Customize_Effect.RainDropHandlersAndEffectIni.cs); TYPE.INDEX_NON is the "999" an
 * unused key cell holds (CEDefault in Customize_Effect.EffectIndexAndPatternSlide.cs). MSG_TYPE_KEY_CHECK
 * is the agent message that turns the key-click echo on and off (0x7009, as Customize_Effect.ButtonClicks.cs
 * sends it).
 */
namespace IxdaDex
{
    public enum EFFECT
    {
        STATIC = 0, BREATHING = 1, COLORCYCLEW = 2, REACTIVE = 3, WAVE = 4,
        RIPPLE = 5, STARRYNIGHT = 6, QUICKSAND = 7, CURRENT = 8, RAINDROP = 9
    }

    public enum TYPE
    {
        INDEX_STATIC = 0, INDEX_BREATHING = 1, INDEX_COLORCYCLE = 2, INDEX_REACTIVE = 3, INDEX_WAVE = 4,
        INDEX_RIPPLE = 5, INDEX_STAR = 6, INDEX_QUICK = 7, INDEX_CURRENT = 8, INDEX_RAINDROP = 9,
        INDEX_NON = 999
    }

    public enum MSG_TYPE
    {
        MSG_TYPE_KEY_CHECK = 0x7009
    }

    public static class ProtocolDefine
    {
        public static int iEffect = 0;
        public static int iProfile = 0;
    }

    // The Lighting page names the effect it sends by EFFECT; 045's Interface takes its number.
    public static class InterfaceEffect
    {
        public static bool setEffect(this Interface device, EFFECT effect, EffectModeData[] effectModeData)
        {
            return device.setEffect((int)effect, effectModeData);
        }
    }
}
