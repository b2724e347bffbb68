namespace My_FW_Update
{
    // Which state the mouse (PID 0x18E3) was found in (the tool's window, and the P704 plug-in's LoadSetting and Update
    // dialog). Protocol's read loop sets bNoDevice and bMouseIsAlive from the RF dongle's reply 12 00 02. A mouse that
    // opens but does not answer for its version runs no firmware (bootloader mode); one whose RF dongle answers for its
    // versions is in wireless mode. No product ID of the dongle's bootloader stands in the tree, so nothing sets
    // bWirelessBootloaderMode.
    public class DeviceInfo
    {
        private static DeviceInfo m_instance = null;

        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
                m_instance = new DeviceInfo();
            return m_instance;
        }

        public bool bQuery = false;
        public bool bNoDevice = true;
        public bool bMouseIsAlive = false;
        public bool bBootloaderMode = false;
        public bool bWirelessMode = false;
        public bool bWirelessBootloaderMode = false;

        public void Query()
        {
            bNoDevice = !Protocol.getInstance().LoadDll();
            bBootloaderMode = !bNoDevice && Protocol.getInstance().GetVersion() == null;
            bWirelessMode = !bNoDevice && !bBootloaderMode && Protocol.getInstance().LoadDll_RF();
            bMouseIsAlive = bWirelessMode ? Protocol.getInstance().MouseIsAlive() : !bNoDevice;
        }
    }
}
