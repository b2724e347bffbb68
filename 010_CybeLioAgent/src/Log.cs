/*
 * Records the latest message for each source name as a key in the Log section of an INI file
 * beside the executing assembly, through a lazily created shared instance.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace CybeLioAgent
{
  public class Log
  {
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
    
    static Log m_instance = null;
    private string LOG_INI_PATH = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Claymore Log.ini";

    public static Log getInstance()
    {
      if (m_instance == null)
        m_instance = new Log();
      return m_instance;
    }
    public Log()
    {
    }

    /// <summary>
    /// Writing the same strFunc again replaces the earlier entry, so only the most recent message
    /// per source is kept; the Win32 return value is ignored.
    /// </summary>
    public void WriteLog(string strFunc, string strLog)
    {
      WritePrivateProfileString("Log", strFunc, strLog, LOG_INI_PATH);
    }
  }
}
