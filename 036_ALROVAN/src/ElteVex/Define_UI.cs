/*
 * Holds per-device WPF UI state: the control that shows a device and the statistics it displays.
 * StatsDefine keeps keyboard counts in a 16 by 8 grid with matching tooltip and button grids, plus
 * mouse counters and the TextBlocks that show them.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElteVex
{
    public class Define_UI
    {      
        /// <summary>
        /// Creating one also creates a StatsDefine full of WPF TextBlocks, and WPF objects are
        /// bound to the thread that creates them, so it should be built on the UI thread that will
        /// use them.
        /// </summary>
        public class DeviceInfo
        {
            public UserControl userControl = null;
            public StatsDefine stats = new StatsDefine();
        }

        public class StatsDefine
        {
            //Keyboard
            public int[,] iStatsKeyboardKey = new int[16, 8];
            public ToolTip[,] tipKeyboardKey = new ToolTip[16, 8];
            public Button[,] btnKeyboard = new Button[16, 8];

            //Mouse
            public long iMouseKey_LeftClick = 0;
            public long iMouseKey_RightClick = 0;
            public long iMouseKey_Distance = 0;
            public long iMouseKey_APM = 0;

            /// <summary>
            /// TextBlocks are created up front, one for each counter value and one for each title.
            /// </summary>
            public TextBlock TbMouseKey_LeftClick = new TextBlock();
            public TextBlock TbMouseKey_RightClick = new TextBlock();
            public TextBlock TbTitle_MouseKey_LeftClick = new TextBlock();
            public TextBlock TbTitle_MouseKey_RightClick = new TextBlock();
            public TextBlock TbMouseKey_Distance = new TextBlock();
            public TextBlock TbMouseKey_APM = new TextBlock();
            public TextBlock TbTitle_MouseKey_Distance = new TextBlock();
            public TextBlock TbTitle_MouseKey_APM = new TextBlock();
        }
    }
}
