/*
 * The pad's state as the pages and the protocol hand it on: the device found by Query, the current
 * effect (EffectInfo, Lighting page) and the custom-effect group (GroupMap, Customize_Effect page).
 */
namespace MousePad_DALLATEC
{
    public class DeviceInfo
    {
        private static DeviceInfo m_instance = null;

        public bool bDeviceExist = false;
        public bool bBootloaderMode = false;
        public GroupMap groupMap = new GroupMap();

        public static DeviceInfo getInstance()
        {
            if (m_instance == null) m_instance = new DeviceInfo();
            return m_instance;
        }

        public void Query()
        {
            bDeviceExist = Protocol.getInstance().LoadDll();
            bBootloaderMode = !bDeviceExist && Protocol.getInstance().GetHandle(Define.VID, Define.BOOTLOADER_PID, Define.USAGE, Define.USAGEPAGE);
        }
    }

    public class EffectInfo
    {
        public int iEffectIndex = 0;
        public int iBrightness = Define.BRIGHTNESS_100P;
        public int iSpeed = 0;
        public int iLightPattern = 0;
        public byte[,] byteSeparateColor = new byte[Define.CP_POINT_MAX, 3];
    }

    // One entry of the custom effect: the zones it lights and its effect values.
    public class EffectModeData
    {
        public int iAreaCheckedCount = 0;
        public int[] iAreaChecked = new int[Define.CE_AREA_SIZE];
        public byte byteSelectedEffect = 0;
        public int iBrightness = Define.BRIGHTNESS_100P;
        public int iLightPattern = 0;
        public int iSpeed = 0;
        public int iEffectIndex = 0;
        public byte[,] byteSeparateColor = new byte[Define.CP_POINT_MAX, 3];
    }

    public class GroupMap
    {
        public byte[] byteSelectEffect = new byte[Define.CE_AREA_SIZE];
        public int iEffectGroupIndex = 0;
        public int iEffectTotoalCount = 0;
        public EffectModeData[] effectModeData = new EffectModeData[Define.CE_AREA_SIZE];

        public GroupMap()
        {
            for (int i = 0; i < effectModeData.Length; i++)
                effectModeData[i] = new EffectModeData();
        }
    }
}
