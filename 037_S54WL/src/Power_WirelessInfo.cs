namespace S54WL
{
    // Power and wireless state of the headset, filled by Protocol.ParserResponse.
    // iSleepMode is read by P508's Power page (031_P508), which uses this class too.
    public class Power_WirelessInfo
    {
        public bool bDonglePair = false;
        public bool bCharging = false;
        public int iBattery = 0;
        public bool bNRStatus = false;
        public int iSleepTime = 0;
        public int iSleepMode = 0;
    }
}
