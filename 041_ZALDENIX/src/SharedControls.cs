// The shared controls of the ElteVex library under this plug-in's namespace (Lighting.xaml names them local:...).
namespace ZALDENIX
{
    public class ColorPicker : ElteVex.ColorPicker { }
    public class NumericUpDown : ElteVex.NumericUpDown { }
}
