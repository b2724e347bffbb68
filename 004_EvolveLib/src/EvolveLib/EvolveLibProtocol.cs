namespace EvolveLib
{
    // The plug-in's hold on the mouse: the device path its DeviceInfo found (used by the SYNC DLL calls) and the
    // firmware version shown by the host.
    public class EvolveLibProtocol
    {
        private static EvolveLibProtocol m_instance = null;

        public string strDevicePath = null;

        public static EvolveLibProtocol getInstance()
        {
            if (m_instance == null)
                m_instance = new EvolveLibProtocol();
            return m_instance;
        }

        public string GetVersion()
        {
            return "1." + Functions.GetFirmwareVer(strDevicePath).ToString("X2");
        }
    }
}
