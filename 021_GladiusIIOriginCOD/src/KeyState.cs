/*
 * Holds one integer per mouse button, sensitivity button and wheel, each starting at zero until
 * assigned.
 */
namespace GladiusII_Origin_COD
{
    public class KeyState
    {
        public int iLeftButton;
        public int iRightButton;
        public int iMiddleButton;
        public int iButton4;
        public int iButton5;
        public int iDPI1;
        public int iDPI2;
        public int iMouseWheel;
    }
}
