using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using EvolveLib;

namespace Evolve
{
    // The mouse's lighting as the host's sync sets it: Lib's LED command 0x20, then save (0x72).
    public partial class Lighting : UserControl
    {
        private static Lighting m_instance;

        // The sync's effects 1 static, 2 breathing, 3 colour cycle as the mouse's static, single light and random.
        private static readonly byte[] SYNC_EFFECTS = { 0x00, 0x02, 0x03 };

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        public Lighting()
        {
            InitializeComponent();
            m_instance = this;
        }

        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                if (iEffectIndex < 1 || iEffectIndex > SYNC_EFFECTS.Length)
                    return;
                if (!MainPage.getInstance().bLoaded)
                    MainPage.getInstance().LoadDevice();

                string strDevicePath = DeviceInfo.getInstance().strDevicePath;
                byte[] byteOut = new byte[64];
                byteOut[0] = 0x20;
                byteOut[3] = SYNC_EFFECTS[iEffectIndex - 1];
                byteOut[4] = 0x04;      // full brightness
                byteOut[5] = Convert.ToByte(iColorB);
                byteOut[6] = Convert.ToByte(iColorG);
                byteOut[7] = Convert.ToByte(iColorR);
                Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(ReadData));

                byteOut = new byte[64];
                byteOut[0] = 0x72;
                Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(ReadData));
            }
            catch (Exception e)
            {
                OutputDebugString("[Evolve][Lighting][SetSyncEffect] Exception: " + e.Message);
            }
        }

        public void ReadData(string strDevicePath, byte[] byteIn)
        {
        }
    }
}
