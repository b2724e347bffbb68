namespace PRIVALIO
{
    /// <summary>
    /// The plug-in's device look-up (007_IxdaDex's DeviceInfo under this plug-in's names, with the members its
    /// callers use): get() opens the keyboard through Protocol, getPRIVALIOLayout() gives its layout (1 = 104 keys,
    /// 2 = 105 keys).
    /// </summary>
    public class DeviceInfo
    {
        private static DeviceInfo m_instance = null;
        public bool bNoDevice = false;

        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
                m_instance = new DeviceInfo();
            return m_instance;
        }

        // (Re)opens the keyboard; bNoDevice tells when it is not there.
        public bool get()
        {
            bNoDevice = !Protocol.getInstance().LoadLibraryAP();
            return !bNoDevice;
        }

        public int getPRIVALIOLayout()
        {
            return Interface.getInstance().getPRIVALIOLayout()[0];
        }
    }
}
