/*
 * Holds the device version string, two size counts and the current profile and sensitivity
 * selection as public fields.
 */
namespace GladiusII_Origin_COD
{
    public class DeviceState
    {
        /// <summary>
        /// Starts as an empty string, not null, so it can be read before anything is assigned.
        /// </summary>
        public string strVersion = string.Empty;
        // The RF dongle's firmware versions, for the wireless members of the family (015_MyFWUpdate's Protocol).
        public string strDongleRFVersion = string.Empty;
        public string strDongleUSBVersion = string.Empty;
        public int nProfileSize;
        public int nEffectModeSize;
        public int iCurrentProfileIndex;
        public int iCurrentDPIIndex;
        public int iCurrentDPI;
    }
}
