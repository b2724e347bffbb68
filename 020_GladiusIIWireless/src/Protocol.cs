/*
 * The mouse's reports are 036_ALROVAN's Protocol (the same device: 0x0B05 0x1906 wired, 0x1908 RF, opened through
 * <host>\Protocol\Interrupt\InterruptTransfer.dll; 0x12 0x03 reads the lighting, 0x51 0x28 writes it, 0x50 0x03 saves
 * the profile). This class hands the plug-in's calls on to it and gives the lighting back as the Gladius II family's
 * EffectInfo (021), whose base-zone effect is iBaseEffectIndex.
 */
using Device = ALROVAN.Protocol;

namespace Gladius_II_Wireless
{
    public class Protocol
    {
        private static Protocol m_instance = null;

        public static Protocol getInstance()
        {
            if (m_instance == null)
                m_instance = new Protocol();
            return m_instance;
        }

        // Opens the mouse (wired, else RF); the host's GetFwInfo calls it first (019 names it GladiusLibProtocol.Inital).
        public bool Inital()
        {
            return Device.getInstance().LoadDll();
        }

        public string GetVersion()
        {
            return Device.getInstance().GetVersion();
        }

        public ALROVAN.DeviceState GetDeviceInfo()
        {
            return Device.getInstance().GetDeviceInfo();
        }

        public EffectInfo GetEffectInfo()
        {
            ALROVAN.EffectInfo info = Device.getInstance().GetEffectInfo();
            if (info == null)
                return null;

            return new EffectInfo
            {
                iLogoEffectIndex = info.iLogoEffectIndex,
                iLogoBrightness = info.iLogoBrightness,
                iLogoColorR = info.iLogoColorR,
                iLogoColorG = info.iLogoColorG,
                iLogoColorB = info.iLogoColorB,
                iMouseWheelEffectIndex = info.iMouseWheelEffectIndex,
                iMouseWheelBrightness = info.iMouseWheelBrightness,
                iMouseWheelColorR = info.iMouseWheelColorR,
                iMouseWheelColorG = info.iMouseWheelColorG,
                iMouseWheelColorB = info.iMouseWheelColorB,
                iBaseEffectIndex = info.iBaseEffectEffectIndex,
                iBaseBrightness = info.iBaseBrightness,
                iBaseColorR = info.iBaseColorR,
                iBaseColorG = info.iBaseColorG,
                iBaseColorB = info.iBaseColorB,
                iDirection = info.iDirection,
                bRandom = info.bRandom,
                iSpeed = info.iSpeed
            };
        }

        public bool SetEffct(int iEffect, int iArea, int iBrightness, int iDirection, int iSpeed, int iColorR, int iColorG, int iColorB, bool bRandom = false)
        {
            return Device.getInstance().SetEffct(iEffect, iArea, iBrightness, iDirection, iSpeed, iColorR, iColorG, iColorB, bRandom);
        }

        public bool SaveProfile()
        {
            return Device.getInstance().SaveProfile();
        }

        public bool ChangeProfile(int iProfileIndex)
        {
            return Device.getInstance().ChangeProfile(iProfileIndex);
        }
    }
}
