// 040_Theta's headset plug-in files are built into this plug-in by link in namespace Delta (see the csproj). They reach
// this plug-in's Lighting page by its name here, and the page reaches them by theirs.
global using Lighting = Fusion300.Lighting;
global using Protocol = Delta.Protocol;
global using MainPage = Delta.MainPage;
global using IniHelper = Delta.IniHelper;
global using MultiLang = Delta.MultiLang;
global using EffectInfo = Delta.EffectInfo;

namespace Fusion300
{
    public partial class Lighting
    {
        // Read by Protocol.GetEffectInfo: this page always loads the selected profile's stored effect.
        public bool m_bGetEffectInfoInit;
    }
}
