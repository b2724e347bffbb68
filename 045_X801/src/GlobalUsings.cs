// The host library (ElteVex, formerly CysaTo_III): FwInfo and the shared controls;
// 009_DordeLix: Protocol, XmlHelper, Tools and (namespace IxdaDex) the device data model;
// 007_IxdaDex's IniHelper and DeviceInfo (compiled here by link, see X801.csproj) over the host's classes of those names.
global using ElteVex;
global using DordeLix;
global using IxdaDex;
global using IniHelper = IxdaDex.IniHelper;
global using DeviceInfo = IxdaDex.DeviceInfo;
global using Upgrade = X801.Upgrade;   // the unused m_upgrade field of 007's DeviceInfo
