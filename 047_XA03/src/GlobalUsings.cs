// Classes this plug-in takes from other parts under the names its files use:
// 009_DordeLix: the device data model (namespace IxdaDex), Tools.BitToByteMix and the KeyAssignment store;
// the host library (ElteVex, formerly CysaTo_III): MessageReceiver and MessageEventArgs.
global using ElteVex;
global using ProtocolInfo = IxdaDex.ProtocolInfo;
global using EffectModeData = IxdaDex.EffectModeData;
global using Tools = DordeLix.Tools;
global using KeyAssignment = DordeLix.KeyAssignment;
