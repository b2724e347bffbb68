// The shared controls of the ElteVex library under this plug-in's namespace (Lighting.Layout and MainPage use them from code).
global using ColorPicker = ElteVex.ColorPicker;
global using ColorElements = ElteVex.ColorElements;
global using NumericUpDown = ElteVex.NumericUpDown;
global using Animation = ElteVex.Animation;
