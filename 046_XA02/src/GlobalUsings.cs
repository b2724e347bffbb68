// Classes this plug-in takes from other parts under the names its files use:
// 045_X801 (the near twin): Interface, the device calls over 009's Protocol; 009_DordeLix: Protocol, XmlHelper and
// the device data model (namespace IxdaDex); 006_XA02Agent: the profile ini of Config_XA02; the host library: the
// shared controls.
global using Interface = X801.Interface;
global using Protocol = DordeLix.Protocol;
global using Command = DordeLix.Command;
global using XmlHelper = DordeLix.XmlHelper;
global using KeyAssignmentInfo = DordeLix.KeyAssignmentInfo;
global using EffectModeData = IxdaDex.EffectModeData;
global using IniHelper = XA02Agent.IniHelper;
global using LoadingAnimation = ElteVex.LoadingAnimation;
global using NumericUpDown = ElteVex.NumericUpDown;
