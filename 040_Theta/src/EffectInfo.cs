// The headset's lighting state as Protocol reads it from AudioLEDCtrl.dll and the profile ini (effect code 0 Off,
// 1 Static, 2 Breathing, 3 Strobing, 4 Color Cycle, 5 Rainbow, 6 Music Mode), and the device record it hands out.
#if FUSION300
namespace Fusion300
#elif FUSIONWIRELESS
namespace FusionWireless
#elif DELTA
namespace Delta
#else
namespace Theta
#endif
{
    public class EffectInfo
    {
        public int iEffectIndex;
        public int iPrevEffectIndex;
        public int iColorR;
        public int iColorG;
        public int iColorB;
    }

    public class DeviceState
    {
    }
}
