// The mouse's protocol and state are the firmware tool's (015_MyFWUpdate drives the same family's reports over
// InterruptTransfer.dll); UniversalInterface points it at this mouse's PID 0x18DD. Its records are 021's.
global using Protocol = My_FW_Update.Protocol;
global using DeviceInfo = My_FW_Update.DeviceInfo;

using System.Linq;

namespace ZENDEVIA
{
    // The host's macro set-up, as 034's ProtocolMacro does it for this family (034's names the Chakram's PID, so it
    // is not linked here): the host library's macro engine finds the mouse's keyboard and mouse interfaces behind the
    // filter driver, and the mouse's key log is turned on.
    public static class ProtocolMacro
    {
        public static void LoadMacroSetting(this Protocol protocol)
        {
            ElteVex.DeviceControl control = ElteVex.DeviceControl.getInstance();
            control.MODULE_DIR = protocol.GetMainFrameDir();
            control.LoadDll();

            string strKeyboardPath, strMousePath;
            control.GetSymbolicLink(0, 0x0B05, 0x18DD, out strKeyboardPath);
            control.GetSymbolicLink(1, 0x0B05, 0x18DD, out strMousePath);
            control.devicePath.strKeyboard = @"\\.\" + strKeyboardPath.Split('\\').Last() + "_BriveriaFilter";
            control.devicePath.strMouse = @"\\.\" + strMousePath.Split('\\').Last() + "_BriveriaFilter";

            protocol.SetKeyLog(0, true);
        }
    }
}
