/*
 * Holds key assignment settings as one shared object: parallel 16-by-8 arrays indexed [column,
 * row], where one cell position across all arrays describes one key. Callers get it through
 * getInstance and read or write the arrays directly.
 */
using System.Windows;
using System.Windows.Input;
using System.Management;
using System.Security.Cryptography;
using WinFormControl = System.Windows.Forms.Control;
using WinFormTextBox = System.Windows.Forms.TextBox;
using WinFormUserControl = System.Windows.Forms.UserControl;
using WinFormMouseEventArgs = System.Windows.Forms.MouseEventArgs;
using WinFormTabControl = System.Windows.Forms.TabControl;
using WinFormTabPage = System.Windows.Forms.TabPage;
using WinFormKeys = System.Windows.Forms.Keys;
using WinFormCheckBox = System.Windows.Forms.CheckBox;

namespace IxdaDex
{
    public class KeyAssignment
    {
        private static KeyAssignment m_instance = null;
        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards, so every
        /// caller shares one set of arrays.
        /// </summary>
        public static KeyAssignment getInstance()
        {
            if (m_instance == null)
                m_instance = new KeyAssignment();
            return m_instance;
        }

        /// <summary>
        /// Array dimensions: the first index runs 0 to 15 and the second 0 to 7, giving 128 cells.
        /// </summary>
        const int COL = 16;
        const int ROW = 8;

        /// <summary>
        /// Integer arrays start with every cell at zero.
        /// </summary>
        public int[,] iDefault = new int[COL, ROW];
        /// <summary>
        /// String arrays start with every cell null until assigned.
        /// </summary>
        public string[,] strKbFunc = new string[COL, ROW];
        public int[,] iKbFuncKeyCode = new int[COL,ROW];

        public int[,] iMsFunc = new int[COL, ROW];
        public int[,] iMsFuncKeyCode = new int[COL, ROW];

        public int[,] iAssignedMacro = new int[COL, ROW];
        public string[,] strAssignedMacroName = new string[COL, ROW];

        public int[,] iLaunch = new int[COL, ROW];
        public string[,] strLaunchProgram = new string[COL, ROW];
        public string[,] strLaunchWebsite = new string[COL, ROW];

        public int[,] iMultimedia = new int[COL, ROW];
        public int[,] iMultimediaKeyCode = new int[COL, ROW];
        public int[,] iWindowsShortcuts = new int[COL, ROW];

        public int[,] iDisable = new int[COL, ROW];
        public int[,] iSelectedMode = new int[COL, ROW];

        // Same order as KeyTable.KEY_ASSIGNMENT_MODE
        public enum tagMode { MODE_DEFAULT, MODE_KEYBOARD, MODE_MOUSE, MODE_MACRO, MODE_OPEN, MODE_MULTIMEDIA, MODE_SHORTCUTS, MODE_DISABLE, MODE_END }
    }
}
