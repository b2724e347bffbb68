// The host library (ElteVex, formerly CysaTo_III): MessageReceiver and the shared controls;
// 009_DordeLix: Protocol, XmlHelper and (namespace IxdaDex) the device data model.
global using ElteVex;
global using DordeLix;
global using IxdaDex;
global using ColorElements = ElteVex.ColorElements;
global using LoadingAnimation = ElteVex.LoadingAnimation;
global using IniHelper = IxdaDex.IniHelper;   // 007's, compiled here by link (PRIVALIO.csproj)

namespace PRIVALIO
{
    // The shared controls of the ElteVex library under this plug-in's namespace (its xaml names them local:...).
    public class ColorPicker : ElteVex.ColorPicker { }
    public class NumericUpDown : ElteVex.NumericUpDown { }
}
