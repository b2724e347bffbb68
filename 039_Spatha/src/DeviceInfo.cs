/*
 * Finds the Spatha's vendor HID interface (config.ini [HID]): the mouse on its cable (iWireMode 0) or its
 * dock/receiver (iWireMode 1). strDevicePath is null while neither is connected.
 */
using System.Collections;

namespace Spatha
{
    public class DeviceInfo
    {
        public const int VID = 0x0B05;
        public const int PID_WIRED = 0x181C;
        public const int PID_WIRELESS = 0x1824;
        public const int USAGE_PAGE = 0xFF01;

        private static DeviceInfo m_instance = null;

        public string strDevicePath = null;
        public int iWireMode = 0;
        public bool update = false;     // a firmware update is running

        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
                m_instance = new DeviceInfo();
            return m_instance;
        }

        public void Query()
        {
            strDevicePath = null;
            ArrayList[] devices = SPATHALib.HIDFunction.ListForHidDevice();
            for (int i = 0; i < devices[0].Count; i++)
            {
                if ((int)devices[1][i] != VID || (int)devices[3][i] != USAGE_PAGE)
                    continue;
                if ((int)devices[2][i] == PID_WIRED || (int)devices[2][i] == PID_WIRELESS)
                {
                    strDevicePath = (string)devices[0][i];
                    iWireMode = (int)devices[2][i] == PID_WIRED ? 0 : 1;
                    return;
                }
            }
        }

        public bool CheckSpathaExist()
        {
            Query();
            return strDevicePath != null;
        }
    }
}
