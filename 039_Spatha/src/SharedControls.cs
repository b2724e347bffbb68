// The shared controls of the ElteVex library under this plug-in's namespace (Lighting builds them in code).
global using ColorElements = ElteVex.ColorElements;
global using ColorPicker = ElteVex.ColorPicker;
global using NumericUpDown = ElteVex.NumericUpDown;
global using Animation = ElteVex.Animation;
