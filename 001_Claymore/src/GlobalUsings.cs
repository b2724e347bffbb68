// Classes this plug-in takes from other parts under the names its files use: the host library's shared controls;
// 009_DordeLix: XmlHelper, the device data model (namespace IxdaDex) and 007's IniHelper; 042_CymeRix: KeyTable.KEY_CODE;
// 045_X801: Interface (the device calls over 009's Protocol) and ProtocolDefine.
global using IxdaDex;
global using XmlHelper = DordeLix.XmlHelper;
global using CustomEffectInfo = DordeLix.CustomEffectInfo;
global using IniHelper = IxdaDex.IniHelper;
global using KeyTable = CymeRix.KeyTable;
global using Interface = X801.Interface;
global using ProtocolDefine = X801.ProtocolDefine;
global using ColorPicker = ElteVex.ColorPicker;
global using ColorElements = ElteVex.ColorElements;
global using NumericUpDown = ElteVex.NumericUpDown;
global using LoadingAnimation = ElteVex.LoadingAnimation;
// The plug-in's shell (src/LedApp.cs), under the names the pages use.
global using MainPage = LedApp.MainPage;
global using MultiLang = LedApp.MultiLang;
