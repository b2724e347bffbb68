/*
 * Holds one integer code per mouse button and sensitivity button.
 */
namespace GladiusII_Origin_COD
{
    public class KeyCode
    {
        public int iLeftButton;
        public int iRightButton;
        public int iMiddleButton;
        public int iButton4;
        public int iButton5;
        public int iDPI1;
        public int iDPI2;
        /// <summary>
        /// The wheel has two entries here, one for each scroll direction, where KeyState keeps a
        /// single wheel field.
        /// </summary>
        public int iScrollUp;
        public int iScrollDown;
	};
}
