using ElteVex;

namespace EVSATEC
{
    // Finds the mouse (Protocol.VID / PID, usage 1, page 0xFF01) through the host library's SetupAPI check and opens it
    // in Protocol (036_ALROVAN's DeviceInfo.Query, one product ID). m_bDEVICE_COUNT is the host's LazyLoad flag that opens
    // the page on the Lighting tab; bBootloaderMode is cleared by each Query (no product ID of the mouse's bootloader is
    // known, so nothing sets it here).
    public class DeviceInfo
    {
        public static bool m_bDEVICE_COUNT = false;

        public bool bBootloaderMode = false;
        public bool bNoDevice = false;

        static DeviceInfo m_instance = null;

        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
                m_instance = new DeviceInfo();
            return m_instance;
        }

        public void Query()
        {
            bBootloaderMode = false;
            bNoDevice = !(CustomSetupAPI.GetInstance().CheckHidExist(Protocol.VID, Protocol.PID, 0x01, 0xFF01)
                && Protocol.getInstance().LoadDll());
        }
    }
}
