/*
 * Holds one shared set of per-slot assignment tables: fifteen parallel 16-by-8 arrays indexed
 * alike, so one [column, row] position collects every setting stored for that slot.
 */
using System.Windows;
using Microsoft.Win32;
using System.Security;

namespace DordeLix
{
    public class KeyAssignment
    {
        #region Singleton
        private static KeyAssignment m_instance = null;

        /// <summary>
        /// Creates the instance on the first call and returns that same object afterward, so every
        /// caller reads and writes the same arrays.
        /// </summary>
        public static KeyAssignment getInstance()
        {
            if (m_instance == null)
                m_instance = new KeyAssignment();
            return m_instance;
        }

        /// <summary>
        /// First index runs 0–15 and second 0–7; anything outside throws IndexOutOfRangeException.
        /// </summary>
        const int COL = 16;
        const int ROW = 8;

        /// <summary>
        /// Int arrays start as zeros and string arrays as nulls until filled.
        /// </summary>
        public int[,] iDefault = new int[COL, ROW];
        public string[,] strKbFunc = new string[COL, ROW];
        public int[,] iKbFuncKeyCode = new int[COL, ROW];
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
        #endregion

    }
}
