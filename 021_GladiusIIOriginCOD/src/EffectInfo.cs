/*
 * Holds lighting settings for three zones (logo, wheel and base), each with an effect index, a
 * brightness and separate red, green and blue integers.
 */
namespace GladiusII_Origin_COD
{
    public class EffectInfo
    {
        public int iLogoEffectIndex;
        public int iLogoBrightness;
        public int iLogoColorR;
        public int iLogoColorG;
        public int iLogoColorB;
        public int iMouseWheelEffectIndex;
        public int iMouseWheelBrightness;
        public int iMouseWheelColorR;
        public int iMouseWheelColorG;
        public int iMouseWheelColorB;
        public int iBaseEffectIndex;
        public int iBaseBrightness;
        public int iBaseColorR;
        public int iBaseColorG;
        public int iBaseColorB;
        /// <summary>
        /// Direction, the random flag and speed are single fields, not one per zone, so all three
        /// zones read the same values.
        /// </summary>
        public int iDirection;
        public bool bRandom;
        public int iSpeed;
    }
}
