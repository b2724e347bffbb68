namespace P506
{
    // Which state the mouse was found in (UniversalInterface.LoadSetting): a mouse that opens but does not answer
    // for its state runs no firmware (bootloader mode) and is updated first (MainPage).
    public class DeviceInfo
    {
        private static DeviceInfo m_instance = null;
        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
                m_instance = new DeviceInfo();
            return m_instance;
        }

        // Set when the page is to open on its Lighting tab (MainPage._IsVisibleChanged).
        public static bool m_bDEVICE_COUNT = false;

        public bool bQuery = false;
        public bool bNoDevice = true;
        public bool bBootloaderMode = false;

        public void Query()
        {
            bNoDevice = !Protocol.getInstance().LoadDll();
            bBootloaderMode = !bNoDevice && Protocol.getInstance().GetDeviceInfo() == null;
        }
    }
}
