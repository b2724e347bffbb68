// The mouse's protocol and state are the firmware tool's (015_MyFWUpdate drives the same family's reports over
// InterruptTransfer.dll); UniversalInterface points it at this mouse's PID 0x18DD. Its records are 021's.
global using Protocol = My_FW_Update.Protocol;
global using DeviceInfo = My_FW_Update.DeviceInfo;

namespace ZENDEVIA
{
    public static class ProtocolMacro
    {
        // The host calls this after macros change: macro playback runs through the host library's DeviceControl.
        public static void LoadMacroSetting(this Protocol protocol)
        {
            ElteVex.DeviceControl.getInstance().MODULE_DIR = protocol.GetMainFrameDir();
            ElteVex.DeviceControl.getInstance().LoadDll();
        }
    }
}
