// The shared controls of the ElteVex library under this plug-in's namespace (its xaml names them uc:...).
global using ColorElements = ElteVex.ColorElements;
global using LoadingAnimation = ElteVex.LoadingAnimation;

namespace MousePad_DALLATEC
{
    public class ColorPicker : ElteVex.ColorPicker { }
    public class NumericUpDown : ElteVex.NumericUpDown { }
}
