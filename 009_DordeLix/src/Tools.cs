namespace DordeLix
{
    // BitToByteMix, which Protocol (and 047_XA03's Protocol) call on Tools.getInstance(), is not in the host
    // library's ElteVex.Tools; this class carries it for the protocol.
    public class Tools
    {
        private static Tools m_instance = null;

        public static Tools getInstance()
        {
            if (m_instance == null)
                m_instance = new Tools();
            return m_instance;
        }

        // Packs two 4-bit fields into one report byte: the first in the high nibble, the second in the low one.
        public byte BitToByteMix(byte byteHigh, byte byteLow)
        {
            return (byte)((byteHigh << 4) | (byteLow & 0x0F));
        }
    }
}
