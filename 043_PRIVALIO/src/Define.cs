namespace PRIVALIO
{
    // The ids the Lighting and custom-effect pages name (values as the pages save and read them).

    /// <summary>cbEffect's items, in order.</summary>
    public enum EEffectKind { Static = 0, Breathing = 1, ColorCycle = 2, Wave = 3, Customize = 4 }

    /// <summary>Brightness as saved in [Lighting] Lightness.</summary>
    public enum ELightLv { Lightness_0 = 0, Lightness_25 = 25, Lightness_50 = 50, Lightness_75 = 75, Lightness_100 = 100 }

    /// <summary>The preset profiles (MainPage.iProfileIndex, 1-based).</summary>
    public enum EProfileIndex { Colorful = 1, Force = 2, Vortex = 3, Macro = 4 }

    /// <summary>The wave pattern index a preset selects.</summary>
    public enum ESelectedPattern { Static = 0 }

    /// <summary>Lighting.Choice: preset effect, preset with the custom effect on, custom effect only.</summary>
    public enum EChoosePread { Preset = 0, Both = 1, Customize = 2 }

    /// <summary>Wave direction as saved in [Lighting] Direction.</summary>
    public enum ELightDiraction { Dir_Right = 0, Dir_Left = 4, Dir_Split = 8 }

    /// <summary>cbColorPattern_Wave's last item: random colours (items 0-3 are 2-5 colour stops).</summary>
    public enum EColorPattern { RandomColor = 4 }

    /// <summary>[Breathing] Single: 0 = one colour, 1 = two colours.</summary>
    public enum EBreathingType { Single = 0 }

    /// <summary>The key layouts (first byte of Interface.getPRIVALIOLayout).</summary>
    public enum Layout { Pro_101_KEYS = 1, Pro_105_KEYS = 2 }

    public enum RGB { R = 0, G = 1, B = 2 }

    /// <summary>The wave's colour stops.</summary>
    public enum group { color01 = 0, color02 = 1, color03 = 2, color04 = 3, color05 = 4 }

    /// <summary>A key in no effect group (Customize_Effect's m_byteSelectEffectArray).</summary>
    public enum select { off = 0xFE }

    public class effeceNum
    {
        /// <summary>cbEffect's index of the wave (colour pattern) effect.</summary>
        public enum Effect { ColorPattern = 3 }
    }

    /// <summary>The profile (0-based) and effect the custom-effect page saves under.</summary>
    public static class ProtocolDefine
    {
        public static int iProfile = 0;
        public static int iEffect = 0;
    }
}
