// 040_Theta's headset plug-in files are built into this plug-in by link in its namespace (see the csproj); here is what
// they read from this plug-in's Lighting page that the page does not hold.

namespace FusionWireless
{
    public partial class Lighting
    {
        // Read by Protocol.GetEffectInfo: this page always loads the selected profile's stored effect.
        public bool m_bGetEffectInfoInit;
        // Read by Protocol.SetEffct for Rainbow, which this page does not offer.
        public bool m_bDefaultButtonClicked;
    }
}
