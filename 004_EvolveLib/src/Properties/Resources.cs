using System.IO;

namespace EvolveLib.Properties
{
    // The library's resources: _277 is the factory-default image of the mouse's memory (277.bin, from address 0;
    // the three profiles from 0x100), which Lib's reset copies. Each profile holds the first CPI and rate settings,
    // a static red light at full brightness, each button doing its own function and calibration off.
    internal class Resources
    {
        private static byte[] m_277;

        internal static byte[] _277
        {
            get
            {
                if (m_277 == null)
                    using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("EvolveLib.Properties.277.bin"))
                    {
                        m_277 = new byte[stream.Length];
                        stream.Read(m_277, 0, m_277.Length);
                    }
                return m_277;
            }
        }
    }
}
