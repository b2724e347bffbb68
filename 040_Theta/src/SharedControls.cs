// The shared controls of the ElteVex library under this plug-in's namespace (Lighting.xaml names them local:...).
global using ColorElements = ElteVex.ColorElements;

#if DELTA
namespace Delta
#else
namespace Theta
#endif
{
    public class ColorPicker : ElteVex.ColorPicker { }
    public class NumericUpDown : ElteVex.NumericUpDown { }
}
