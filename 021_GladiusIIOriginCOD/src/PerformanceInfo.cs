/*
 * Holds integer performance settings for the mouse, each starting at zero until assigned.
 */
namespace GladiusII_Origin_COD
{
    public class PerformanceInfo
    {
        public int iDPI1;
        public int iDPI2;
        // Stages 3 and 4 of the four-stage members of the family (015_MyFWUpdate's Protocol).
        public int iDPI3;
        public int iDPI4;
        public int iPollingRate;
        public int iButtonResponse;
        public int iSnap;
        public int iAcceleration;
        public int iDeceleration;
    }
}
