// Classes this plug-in takes from other parts under the names its files use:
// 045_X801: Interface, the device calls over 009's Protocol (and, namespace IxdaDex, this part's DeviceInfo.cs);
// 009_DordeLix: Protocol, XmlHelper with its infos (and, namespace IxdaDex, this part's device data model and
// IniHelper); the host library: the shared controls.
global using Interface = X801.Interface;
global using Protocol = DordeLix.Protocol;
global using XmlHelper = DordeLix.XmlHelper;
global using KeyAssignmentInfo = DordeLix.KeyAssignmentInfo;
global using CustomEffectInfo = DordeLix.CustomEffectInfo;
global using ColorElements = ElteVex.ColorElements;
global using ColorPicker = ElteVex.ColorPicker;
global using NumericUpDown = ElteVex.NumericUpDown;
global using LoadingAnimation = ElteVex.LoadingAnimation;
