// The shared controls of the ElteVex library under this plug-in's names (Lighting.Layout builds them in code), and the
// Gladius II family's lighting record (021_GladiusIIOriginCOD).
global using ColorElements = ElteVex.ColorElements;
global using ColorPicker = ElteVex.ColorPicker;
global using NumericUpDown = ElteVex.NumericUpDown;
global using EffectInfo = GladiusII_Origin_COD.EffectInfo;
