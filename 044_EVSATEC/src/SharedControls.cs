// The shared controls of the ElteVex library under this plug-in's namespace (Lighting.xaml names them local:...),
// and the records of the mouse family (021_GladiusIIOriginCOD) that Protocol fills and the pages read.
global using ColorElements = ElteVex.ColorElements;
global using Animation = ElteVex.Animation;
global using GladiusII_Origin_COD;

namespace EVSATEC
{
    public class ColorPicker : ElteVex.ColorPicker { }
    public class NumericUpDown : ElteVex.NumericUpDown { }
}
