// The shared controls of the ElteVex library under this plug-in's namespace (its xaml names them local:...).
global using ColorElements = ElteVex.ColorElements;

namespace P704
{
    public class ColorPicker : ElteVex.ColorPicker { }
    public class NumericUpDown : ElteVex.NumericUpDown { }
}
