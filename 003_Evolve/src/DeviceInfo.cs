using System.Collections.Generic;
using EvolveLib;

namespace Evolve
{
    // Finds the Evolve's vendor HID interface (config.ini [HID]) through the host library's SetupAPI lookup, and hands
    // its path to EvolveLibProtocol for the SYNC DLL calls. strDevicePath is null while the mouse is not there.
    public class DeviceInfo
    {
        private const int VID = 0x0B05;
        private const int PID = 0x185B;
        private const int USAGE = 0x0001;
        private const int USAGEPAGE = 0xFF01;

        private static DeviceInfo m_instance = null;

        public string strDevicePath = null;

        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
                m_instance = new DeviceInfo();
            return m_instance;
        }

        public void Query()
        {
            List<string> paths = ElteVex.CustomSetupAPI.GetInstance().QueryDevicePath(VID, PID, USAGE, USAGEPAGE);
            strDevicePath = paths != null && paths.Count > 0 ? paths[0] : null;
            EvolveLibProtocol.getInstance().strDevicePath = strDevicePath;
        }

        // After a firmware update: is the mouse back?
        public bool FwUpdateCheckEvolveExist()
        {
            Query();
            return strDevicePath != null;
        }
    }
}
