// The shared controls of the ElteVex library under this plug-in's names (Customize_Effect.xaml and Lighting.xaml
// place them as ev:ColorPicker / ev:NumericUpDown, so the fields take the library's types themselves).
global using ColorElements = ElteVex.ColorElements;
global using ColorPicker = ElteVex.ColorPicker;
global using NumericUpDown = ElteVex.NumericUpDown;
