/*
 * Steps a stored fan-speed level between 0 and 3 by calling exports of a native DLL on a worker
 * thread, then shows an on-screen indicator and saves the new level. The constructor loads the DLL
 * and binds its exports to static delegates. AccelerateFan and DecelerateFan set a shared
 * operation id under a lock and run ThreadProc. ThreadProc starts the native side once, reads the
 * level from the current IniHelper profile, loads the matching native profile and writes the level
 * back. Failures inside ThreadProc are written through Log rather than thrown.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace CybeLioAgent
{
  class FanSpeedControl
  {
    [DllImport("shell32.dll")]
    public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile, StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);

    [DllImport("kernel32.dll")]
    public static extern IntPtr LoadLibrary(string dllToLoad);

    [DllImport("kernel32.dll")]
    public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

    [DllImport("kernel32.dll")]
    public static extern bool FreeLibrary(IntPtr hModule);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
    
    private const int START = 1;
    private const int CLEAN = 2;
    private const int DECELERATE = 3;
    private const int ACCELERATE = 4;

    /// <summary>
    /// Each native export takes one StringBuilder argument; ThreadProc passes null to Startup, and
    /// LoadProfile passes the profile name.
    /// </summary>
    private delegate void StartDelegate(StringBuilder strPath);
    private delegate void CleanDelegate(StringBuilder strPath);
    private delegate void EnterNormalDelegate(StringBuilder strPath);
    private delegate void LeaveNormalDelegate(StringBuilder strPath);    
    private delegate void LoadProfileDelegate(StringBuilder strName);

    /// <summary>
    /// These static delegates are filled only by the constructor, and only when the DLL file
    /// exists; otherwise they stay null.
    /// </summary>
    static StartDelegate m_Start;
    static CleanDelegate m_Clean;
    static EnterNormalDelegate m_EnterNormal;
    static LeaveNormalDelegate m_LeaveNormal;
    static LoadProfileDelegate m_LoadProfile;

    IntPtr m_handle = IntPtr.Zero;

    static string m_strDllDir = string.Empty;
    static System.Threading.Thread m_thread = null;
    /// <summary>
    /// iFuncId and m_bStart are shared by every worker thread, and the shown code touches them only
    /// while m_lock is held.
    /// </summary>
    static int iFuncId = 0;
    static FanSpeedControl m_instance = null;
    static bool m_bStart = false;
    static readonly object m_lock = new object();

    public FanSpeedControl()
    {
        // The path is built under the Program Files folder chosen by getProgramFilesDir. It is
        // kept in a static field so that ThreadProc can check again on each run that the file
        // exists.
        m_strDllDir = getProgramFilesDir() + @"\ASUS\AI Suite III\DIP4\DIPAwayMode\DIPDLL\DIP4FanAction.dll";
        if(!System.IO.File.Exists(m_strDllDir))
        {
            m_instance = null;
        }
        else
        {
            // A missing export makes GetProcAddress return a zero address, which
            // GetDelegateForFunctionPointer rejects by throwing out of the constructor.
            m_handle = LoadLibrary(m_strDllDir);
            IntPtr pAddressOfStart = GetProcAddress(m_handle, "Startup");
            m_Start = (StartDelegate)Marshal.GetDelegateForFunctionPointer(
                pAddressOfStart, typeof(StartDelegate));
            IntPtr pAddressOfClean = GetProcAddress(m_handle, "Cleanup");
            m_Clean = (CleanDelegate)Marshal.GetDelegateForFunctionPointer(
                pAddressOfClean, typeof(CleanDelegate));
            IntPtr pAddressOfLoadProfile = GetProcAddress(m_handle, "LoadProfile");
            m_LoadProfile = (LoadProfileDelegate)Marshal.GetDelegateForFunctionPointer(
                pAddressOfLoadProfile, typeof(LoadProfileDelegate));
            IntPtr pAddressOfEnterNormal = GetProcAddress(m_handle, "EnterNormalMode");
            m_EnterNormal = (EnterNormalDelegate)Marshal.GetDelegateForFunctionPointer(
                pAddressOfEnterNormal, typeof(EnterNormalDelegate));
            IntPtr pAddressOfLeaveNormal = GetProcAddress(m_handle, "LeaveNormalMode");
            m_LeaveNormal = (LeaveNormalDelegate)Marshal.GetDelegateForFunctionPointer(
                pAddressOfLeaveNormal, typeof(LeaveNormalDelegate));
        }


    }
    /// <summary>
    /// Creates the instance on the first call and returns the same one afterwards, so the DLL is
    /// loaded only during that first construction.
    /// </summary>
    public static FanSpeedControl getInstance()
    {
      if (m_instance == null)
        m_instance = new FanSpeedControl();
      return m_instance;
    }

    /// <summary>
    /// Picks the 32-bit Program Files folder when the process is 64-bit (pointer size 8), or when
    /// it is a 32-bit process on 64-bit Windows, where PROCESSOR_ARCHITEW6432 is set. Otherwise it
    /// picks the plain ProgramFiles folder.
    /// </summary>
    static string getProgramFilesDir()
    {
      if (8 == IntPtr.Size
          || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
      {
        return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
      }
      else
        return Environment.GetEnvironmentVariable("ProgramFiles");
    }

    /// <summary>
    /// Wraps the name in a StringBuilder for the native LoadProfile export; this needs the
    /// delegates that the constructor bound.
    /// </summary>
    static void LoadProfile(string strName)
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(strName);
      m_LoadProfile(sb);
    }
    /// <summary>
    /// Each call starts a new thread. The lock makes the id assignment and ThreadProc run as one
    /// unit, so two quick presses run one after the other and the second reads the level saved by
    /// the first. m_thread keeps only the latest thread.
    /// </summary>
    public void AccelerateFan()
    {
      m_thread = new System.Threading.Thread(() => { lock (m_lock) { iFuncId = ACCELERATE; ThreadProc(); } });
      m_thread.Start();

    }
    public void DecelerateFan()
    {
      m_thread = new System.Threading.Thread(() => { lock (m_lock) { iFuncId = DECELERATE; ThreadProc(); } });
      m_thread.Start();

    }
    static void ThreadProc()
    {
      try
      {
      // The file is checked again on every run, so a removed DLL stops work before any delegate is
      // called; resetting m_bStart makes Startup run again once the file is back.
      if (!System.IO.File.Exists(m_strDllDir))
      {
        m_bStart = false;
        return;
      }
      // Startup is called once per process for as long as the DLL stays present.
      if(!m_bStart)
      {
        m_Start(null);
        m_bStart = true;
      }

      // getProfile returns an empty string when no profile index has been set, which maps to level
      // 1, and a missing key reads as "0". Non-numeric text makes Convert.ToInt32 throw, and the
      // catch below logs it.
      string strFanSpeed = IniHelper.getInstance().getProfile("Customize", "Fan Speed");
      if (strFanSpeed.Equals(""))
        strFanSpeed = "1";
      int fanSpeed = Convert.ToInt32(strFanSpeed);
      // Levels are kept within 0..3 by returning early: decelerating at 0 or accelerating at 3
      // changes nothing and shows no indicator. Example: a stored "2" with ACCELERATE becomes 3,
      // which loads the full-speed profile, launches the indicator with -full and saves "3".
      switch (iFuncId)
      {
        case DECELERATE:
          if (fanSpeed > 0)
            fanSpeed--;
          else
            return;
          break;
        case ACCELERATE:
          if (fanSpeed < 3)
            fanSpeed++;
          else
            return;
          break;
      }

      // The indicator executable is expected in a subfolder beside this assembly. Show command 1
      // opens it in a normal window, and ShellExecute's result is not checked.
      string strFanOSDDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\FanOSD\\FanOSD.exe";
      switch (fanSpeed)
      {
        case 0:
          LoadProfile("Silent (BRIVERIA)");
          ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strFanOSDDir), new StringBuilder("-silent"), new StringBuilder(""), 1);
          break;
        case 1:
          LoadProfile("Standard (BRIVERIA)");
          ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strFanOSDDir), new StringBuilder("-standard"), new StringBuilder(""), 1);
          break;
        case 2:
          LoadProfile("Turbo (BRIVERIA)");
          ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strFanOSDDir), new StringBuilder("-turbo"), new StringBuilder(""), 1);
          break;
        case 3:
          LoadProfile("Full Speed (BRIVERIA)");
          ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strFanOSDDir), new StringBuilder("-full"), new StringBuilder(""), 1);
          break;

      }
      // The level is saved only after the profile has been applied, into the Customize section of
      // the currently selected profile.
      IniHelper.getInstance().setProfile("Customize", "Fan Speed", fanSpeed.ToString());
      }
      catch (Exception e)
      {
        // Only the exception message is kept, under the FanSpeedControl key of the log INI.
        Log.getInstance().WriteLog("FanSpeedControl", e.Message);
      }
    }

  }
}
