/*
 * Records one message per function name in the "Log" section of Claymore Log.ini, next to the
 * running assembly, through a shared instance from getInstance.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Windows;
namespace FlareNORTETIAAgent
{
    public class Log
    {
        private static Log m_instance = null;

        public static Log getInstance()
        {
            if (m_instance == null)
                m_instance = new Log();
            return m_instance;
        }

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private string LOG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + "Claymore Log.ini";
        public Log()
        {
        }
        /// <summary>
        /// Uses strFunc as the INI key, so a new message for the same function replaces the earlier
        /// one and only the latest entry per name remains.
        /// </summary>
        public void WriteLog(string strFunc, string strLog)
        {
            WritePrivateProfileString("Log", strFunc, strLog, LOG_INI_PATH);
        }
    }
}
