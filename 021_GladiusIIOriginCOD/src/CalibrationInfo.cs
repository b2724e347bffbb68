/*
 * Holds surface calibration options, with calibration off by default.
 */
namespace GladiusII_Origin_COD
{
    public class CalibrationInfo
    {
        public bool bEnable;
        public int iDistance;
        /// <summary>
        /// Type and surface start at 0xFF rather than zero, unlike every other field in these
        /// classes.
        /// </summary>
        public int iType = 0xFF;
        public int iSurface = 0xFF;		
    }
}
