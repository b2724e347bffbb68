// 040_Theta's headset plug-in files are built into this plug-in by link in its namespace (see the csproj); here are the
// records they and this plug-in's Lighting page share, and the MainPage call the page makes that they do not hold.

namespace GHS60
{
    // The LED state: device effect code (0 Off, 1 Static, 2 Breathing, 3 Strobing, 4 Color Cycle, 5 Rainbow, 6 Music,
    // 7 Custom), colour and speed.
    public class EffectInfo
    {
        public int iEffectIndex, iPrevEffectIndex, iColorR, iColorG, iColorB, iSpeed;
    }

    // Protocol keeps one; the headset reports nothing in it.
    public class DeviceState { }

    static class CustomEffect
    {
        // The Custom Effect of the effect list. This part holds no custom-effect editor and the LED Protocol has no
        // custom-effect call, so there is nothing to start.
        public static void StartCustomEffect(this MainPage mainPage)
        {
        }
    }
}
