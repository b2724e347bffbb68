/*
 * Keeps one shared, lazily created set of assignment tables, each a 16 by 8 grid indexed [column,
 * row], which callers read and write directly.
 */
namespace CybeLio
{
    public class KeyAssignment
    {
        /// <summary>
        /// All tables use these bounds, so the first index runs 0 to 15 and the second 0 to 7.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;

        /// <summary>
        /// Builds the instance on the first call and returns that same object afterwards.
        /// </summary>
        public static KeyAssignment getInstance()
        {
            if (m_instance == null)
                m_instance = new KeyAssignment();
            return m_instance;
        }

        /// <summary>
        /// Int arrays start zeroed and string arrays start with null entries until assigned.
        /// </summary>
        public int[,] iDefault = new int[COL, ROW];

        /*base keyboard*/
        public string[,] strKbFunc = new string[COL, ROW];
        public int[,] iKbFuncKeyCode = new int[COL, ROW];

        /*mouse*/
        public int[,] iMsFunc = new int[COL, ROW];
        public int[,] iMsFuncKeyCode = new int[COL, ROW];

        /*macro*/
        public int[,] iAssignedMacro = new int[COL, ROW];
        public string[,] strAssignedMacroName = new string[COL, ROW];

        /*launch*/
        public int[,] iLaunch = new int[COL, ROW];
        public string[,] strLaunchProgram = new string[COL, ROW];
        public string[,] strLaunchWebsite = new string[COL, ROW];

        /*multimedia*/
        public int[,] iMultimedia = new int[COL, ROW];
        public int[,] iMultimediaKeyCode = new int[COL, ROW];

        /*windows short cuts*/
        public int[,] iWindowsShortcuts = new int[COL, ROW];

        /*disable*/
        public int[,] iDisable = new int[COL, ROW];
        public int[,] iSelectedMode = new int[COL, ROW];

        /// <summary>
        /// Stays null until getInstance first runs.
        /// </summary>
        private static KeyAssignment m_instance = null;
    }
}
