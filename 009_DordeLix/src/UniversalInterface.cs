using IxdaDex;

namespace DordeLix
{
    /// <summary>The call the host makes into the plug-in by reflection when it finds the keyboard.</summary>
    public class UniversalInterface
    {
        // It opens the device that the pages write to (null when it cannot be opened). The part ships and names no
        // firmware updater, so it offers no update (AVAILABLE 0); VERSION is what the keyboard reports.
        public ElteVex.FwInfo GetFwInfo()
        {
            if (!Protocol.getInstance().LoadLibraryAP())
                return null;
            ElteVex.FwInfo fwInfo = new ElteVex.FwInfo();
            fwInfo.COMMAND_LINE = new string[] { "" };
            fwInfo.DISPLAY_NAME = new string[] { "Firmware Version" };
            fwInfo.VERSION = new string[] { "" };
            fwInfo.AVAILABLE = new int[] { 0 };
            ProtocolInfo protocolInfo;
            if (Protocol.getInstance().getInfo((int)Command.GetInfo_FwVersion, out protocolInfo))
            {
                byte[] byteVersion = protocolInfo.fwInfo.byteVersion;
                fwInfo.VERSION[0] = byteVersion[2].ToString("x") + byteVersion[1].ToString("x2") + byteVersion[0].ToString("x2");
            }
            return fwInfo;
        }
    }
}
