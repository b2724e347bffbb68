// Classes this plug-in takes from other parts under the names its files use:
// 045_X801: Interface, the device calls over 009's Protocol, and 007's HID enumeration (DeviceInfo, namespace IxdaDex);
// 009_DordeLix: Protocol, XmlHelper and the device data model (namespace IxdaDex); 010_CybeLioAgent: the profile ini
// of Config_BribetorKB; the host library: the shared controls.
global using Interface = X801.Interface;
global using DeviceInfo = IxdaDex.DeviceInfo;
global using Protocol = DordeLix.Protocol;
global using Command = DordeLix.Command;
global using XmlHelper = DordeLix.XmlHelper;
global using KeyAssignmentInfo = DordeLix.KeyAssignmentInfo;
global using ProtocolInfo = IxdaDex.ProtocolInfo;
global using EffectModeData = IxdaDex.EffectModeData;
global using IniHelper = CybeLioAgent.IniHelper;
global using LoadingAnimation = ElteVex.LoadingAnimation;
global using NumericUpDown = ElteVex.NumericUpDown;
