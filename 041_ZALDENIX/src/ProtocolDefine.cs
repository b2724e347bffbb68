namespace ZALDENIX
{
    /// <summary>Shared state of the pages: the effect id being saved and the current profile (0-based).</summary>
    public static class ProtocolDefine
    {
        public static int iEffect = 0;
        public static int iProfile = 0;
    }

    /// <summary>Effect ids as cbEffect indexes (Lighting.EFFECT): BREATH is the Static picker's case, BREATH_MULTI Breathing's.</summary>
    public enum CustomEffect
    {
        BREATH, BREATH_MULTI, COLOR_CYCLE, WAVE, RIPPLE, REACTIVE, STARRY_NIGHT, QUICKSAND, CURRENT, RAINDROP
    }

    public static class uVarible
    {
        public const int KEY_SIZE = 128; // 16 x 8 key matrix
    }
}
