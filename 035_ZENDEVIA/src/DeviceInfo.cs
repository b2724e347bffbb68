using ElteVex;

namespace ZENDEVIA
{
    // Finds the mouse (VID 0x0B05, PID 0x18DD, usage 1, page 0xFF01) through the host library's SetupAPI check and
    // opens it in Protocol (036_ALROVAN's DeviceInfo.Query, one product ID). bBootloaderMode is set once the mouse
    // has acknowledged the switch to its bootloader (MainPage), and cleared by the next Query.
    public class DeviceInfo
    {
        public const int VID = 0x0B05;
        public const int PID = 0x18DD;
        public const int USAGE = 0x01;
        public const int USAGE_PAGE = 0xFF01;

        public bool bBootloaderMode = false;
        public bool bNoDevice = false;
        public bool bQuery = false;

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
            bNoDevice = !(CustomSetupAPI.GetInstance().CheckHidExist(VID, PID, USAGE, USAGE_PAGE)
                && Protocol.getInstance().LoadDll());
        }
    }
}
