/*
 * Records diagnostic messages as keys in an INI file beside the assembly that contains this class,
 * through one shared instance.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

namespace XA02Agent
{
    public class Log
    {
        /// <summary>
        /// Uses the executing assembly rather than the calling one, so the log file sits beside
        /// this class's own assembly wherever it was loaded from.
        /// </summary>
        private String LOG_INI_PATH = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Claymore Log.ini";
        private static Log m_instance = null;

        #region Dll Imports

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion Dll Imports

        public static Log getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Log();
            }

            return m_instance;
        }

        public Log()
        {
        }

        public void WriteLog(String strFunc, String strLog)
        { 
            // Each function name becomes a key in the Log section, so a later message for the same
            // strFunc replaces the earlier one.
            WritePrivateProfileString("Log", strFunc, strLog, LOG_INI_PATH);
          
        }
       
    }
}
