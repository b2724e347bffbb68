namespace P704
{
    public static class Constant
    {
        // The mouse's effect codes (EffectInfo.i*EffectIndex, Protocol.SetEffct). The mouse has no "off" effect:
        // LIGHT_OFF stands for a zone the profile's ini marks LightOff_<zone> (ZoneEffect.Save).
        public static class LightingEffect
        {
            public const int DEF_EFFECT_STATIC = 0;
            public const int DEF_EFFECT_BREATHING = 1;
            public const int DEF_EFFECT_COLOR_CYCLE = 2;
            public const int DEF_EFFECT_WAVE = 3;
            public const int DEF_EFFECT_REACTIVE = 4;
            public const int DEF_EFFECT_COMET = 5;
            public const int DEF_EFFECT_BATTERY_MODE = 6;
            public const int DEF_EFFECT_LIGHT_OFF = 240;

            // The Lighting page's effect list, in its order (Lighting.CreateEffectList, cbEffect_SelectionChanged).
            public static readonly string[] NAME = { "Off", "Static", "Breathing", "Color Cycle", "Reactive", "Wave", "Comet", "Battery Mode" };
            public static readonly int[] CODE = { DEF_EFFECT_LIGHT_OFF, DEF_EFFECT_STATIC, DEF_EFFECT_BREATHING, DEF_EFFECT_COLOR_CYCLE,
                                                  DEF_EFFECT_REACTIVE, DEF_EFFECT_WAVE, DEF_EFFECT_COMET, DEF_EFFECT_BATTERY_MODE };
        }
    }

    // The profiles' default colours (profile 1 red, 2 pink, 3 blue; MainPage.LvProfile's index) and the colour limits.
    public static class KEY
    {
        public const int RED = 0;
        public const int PINK = 1;
        public const int BLUE = 2;
        public const int MAX_COLOR_255 = 255;
        public const int MIN_COLOR_0 = 0;
    }
}
