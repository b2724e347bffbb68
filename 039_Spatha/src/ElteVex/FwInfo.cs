/*
 * Holds firmware entries as arrays of command lines, display names, versions and availability
 * flags, all initially null.
 */
namespace ElteVex
{
    public class FwInfo
    {
        public string[] COMMAND_LINE = null;
        public string[] DISPLAY_NAME = null;
        public string[] VERSION = null;
        public int[] AVAILABLE = null;

        public FwInfo()
        {
            
        }

    }
}
