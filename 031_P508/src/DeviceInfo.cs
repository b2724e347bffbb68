using ElteVex;

namespace P508
{
    // Finds the mouse's RF dongle (VID 0x0B05, PID 0x18B4, usage 1, page 0xFF13, as the Update dialog reopens it)
    // through the host library's SetupAPI check, opens it in Protocol and asks whether the mouse answers. The dongle
    // in its bootloader shows as the next product ID (0x18B5), as the family's bootloaders do (036_ALROVAN:
    // 0x1906 -> 0x1907, 0x1908 -> 0x1909); MainPage then offers the firmware update.
    public class DeviceInfo
    {
        public const int VID = 0x0B05;
        public const int PID = 0x18B4;
        public const int BOOTLOADER_PID = 0x18B5;
        public const int USAGE = 0x01;
        public const int USAGE_PAGE = 0xFF13;

        // Set by the host's LazyLoad_Constructor_MainPage: the page opens on the Buttons tab.
        public static bool m_bDEVICE_COUNT = false;

        public bool bBootloaderMode = false;
        public bool bNoDevice = false;
        public bool bMouseIsAlive = false;

        static DeviceInfo m_instance = null;

        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
                m_instance = new DeviceInfo();

            return m_instance;
        }

        public void Query()
        {
            bBootloaderMode = !CustomSetupAPI.GetInstance().CheckHidExist(VID, PID, USAGE, USAGE_PAGE)
                && CustomSetupAPI.GetInstance().CheckHidExist(VID, BOOTLOADER_PID, USAGE, USAGE_PAGE);
            bNoDevice = bBootloaderMode || !Protocol.getInstance().LoadDll();
            bMouseIsAlive = !bNoDevice && Protocol.getInstance().MouseIsAlive();
        }
    }
}
