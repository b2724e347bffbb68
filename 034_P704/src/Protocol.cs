// The mouse's protocol and state are the firmware tool's (015_MyFWUpdate drives this same mouse, PID 0x18E3); its
// records are the Gladius II family's (021_GladiusIIOriginCOD).
global using Protocol = My_FW_Update.Protocol;
global using DeviceInfo = My_FW_Update.DeviceInfo;
global using DeviceState = GladiusII_Origin_COD.DeviceState;
global using EffectInfo = GladiusII_Origin_COD.EffectInfo;
global using KeyCount = GladiusII_Origin_COD.KeyCount;

using System.Linq;

namespace P704
{
    // The host's macro set-up (UniversalInterface.LoadMacroSetting, config.ini [Support Function] BRIVERIA Macro): the
    // host library's macro engine finds the mouse's keyboard and mouse interfaces behind the filter driver (as 036's
    // Protocol does for its mouse), and the mouse's key log is turned on.
    public static class ProtocolMacro
    {
        public static void LoadMacroSetting(this Protocol protocol)
        {
            ElteVex.DeviceControl control = ElteVex.DeviceControl.getInstance();
            control.MODULE_DIR = protocol.GetMainFrameDir();
            control.LoadDll();

            string strKeyboardPath, strMousePath;
            control.GetSymbolicLink(0, 0x0B05, 0x18E3, out strKeyboardPath);
            control.GetSymbolicLink(1, 0x0B05, 0x18E3, out strMousePath);
            control.devicePath.strKeyboard = @"\\.\" + strKeyboardPath.Split('\\').Last() + "_BriveriaFilter";
            control.devicePath.strMouse = @"\\.\" + strMousePath.Split('\\').Last() + "_BriveriaFilter";

            protocol.SetKeyLog(0, true);
        }
    }
}
