// The shared controls of the ElteVex library under this plug-in's namespace (Lighting.xaml names them local:...).
global using ColorElements = ElteVex.ColorElements;

namespace P305
{
    public class ColorPicker : ElteVex.ColorPicker { }
    public class NumericUpDown : ElteVex.NumericUpDown { }
}
