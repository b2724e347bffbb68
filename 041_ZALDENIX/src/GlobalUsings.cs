// Types the pages use by plain name from the libraries they reference: the host library (shared controls),
// 009_DordeLix (Protocol, XmlHelper, CustomEffectInfo) with its device data model (namespace IxdaDex:
// ProtocolInfo, EffectModeData, CustomEffectSettings), and 042_CymeRix's key table.
global using ElteVex;
global using DordeLix;
global using IxdaDex;
global using KeyTable = CymeRix.KeyTable;
