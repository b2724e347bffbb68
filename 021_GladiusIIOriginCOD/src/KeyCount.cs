/*
 * Holds two button counters and a distance value, all zero until assigned.
 */
namespace GladiusII_Origin_COD
{
    public class KeyCount
    {
        public int iLeftButton;
        public int iRightButton;
        public int iDistance;
    }
}
