/*
 * Steps a stored fan-speed level up or down and applies it through a native library loaded at
 * runtime, and also provides INI file access, key lookup tables and a logger. A caller gets
 * FanSpeedControl from getInstance and calls AccelerateFan or DecelerateFan. Each of these starts
 * a thread that takes a shared lock, sets iFuncId and runs ThreadProc. ThreadProc reads the "Fan
 * Speed" value from the current profile through IniHelper and moves it one step within 0..3. It
 * then loads the matching native profile, launches an on-screen program with a matching argument
 * and writes the new level back. IniHelper's profile methods do nothing useful until
 * setProfileIndex has been called, and any exception in ThreadProc is recorded through Log.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Forms;


namespace XA03Agent
{
    /// <summary>
    /// Binds the native library's exported functions to static delegates and runs each speed change
    /// on its own worker thread; all state it uses is static, so every instance shares it.
    /// </summary>
    class FanSpeedControl
    {
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile, StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);

        [DllImport("kernel32")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Each delegate mirrors a native export that takes a single StringBuilder argument;
        /// GetDelegateForFunctionPointer in the constructor turns the raw export address into one
        /// of these.
        /// </summary>
        private delegate void StartDelegate(StringBuilder strPath);
        private delegate void CleanDelegate(StringBuilder strPath);
        private delegate void EnterNormalDelegate(StringBuilder strPath);
        private delegate void LeaveNormalDelegate(StringBuilder strPath);
        private delegate void LoadProfileDelegate(StringBuilder strName);

        /// <summary>
        /// Set only by the constructor, and only when the library file exists; otherwise they stay
        /// null.
        /// </summary>
        private static StartDelegate m_Start;
        private static CleanDelegate m_Clean;
        private static EnterNormalDelegate m_EnterNormal;
        private static LeaveNormalDelegate m_LeaveNormal;
        private static LoadProfileDelegate m_LoadProfile;

        /// <summary>
        /// Holds the full path of the library file, not a directory; ThreadProc checks this same
        /// path before calling any delegate.
        /// </summary>
        private static string m_strDllDir = String.Empty;

        private static Thread m_thread = null;

        private const int START = 1;
        private const int CLEAN = 2;
        private const int DECELERATE = 3;
        private const int ACCELERATE = 4;

        /// <summary>
        /// Written by the thread lambda inside m_lock just before ThreadProc reads it, so a second
        /// request cannot change it while a run is in progress.
        /// </summary>
        private static int iFuncId = 0;

        private IntPtr m_handle = IntPtr.Zero;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);


        /// <summary>
        /// m_bStart records whether native Startup has run; m_lock serializes every ThreadProc run,
        /// so two quick requests execute one after the other.
        /// </summary>
        private static FanSpeedControl m_instance = null;
        private static bool m_bStart = false;
        private static readonly object m_lock = new object();

        /// <summary>
        /// Creates the instance on first call and returns the same object afterwards.
        /// </summary>
        public static FanSpeedControl getInstance()
        {
            if (m_instance == null)
                m_instance = new FanSpeedControl();

            return m_instance;
        }

        public FanSpeedControl()
        {
            // Builds the library path under the Program Files folder chosen by getProgramFilesDir;
            // if the file is absent, nothing is loaded and the delegates stay unbound.
            m_strDllDir = getProgramFilesDir() + @"\ASUS\AI Suite III\DIP4\DIPAwayMode\DIPDLL\DIP4FanAction.dll";
            if (!File.Exists(m_strDllDir))
            {
                m_instance = null;
                return;
            }
   
            // The module must be loaded before GetProcAddress can look up its exports; each export
            // address is then wrapped in the matching delegate type.
            m_handle = LoadLibrary(m_strDllDir);
            
            IntPtr pAddressOfStart = GetProcAddress(m_handle, "Startup");
            m_Start = (StartDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfStart, typeof(StartDelegate));

            IntPtr pAddressOfClean = GetProcAddress(m_handle, "Cleanup");
            m_Clean = (CleanDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfClean, typeof(CleanDelegate));


            IntPtr pAddressOfLoadProfile = GetProcAddress(m_handle, "LoadProfile");
            m_LoadProfile = (LoadProfileDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfLoadProfile, typeof(LoadProfileDelegate));

            IntPtr pAddressOfEnterNormal = GetProcAddress(m_handle, "EnterNormalMode");
            m_EnterNormal = (EnterNormalDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfEnterNormal, typeof(EnterNormalDelegate));

            IntPtr pAddressOfLeaveNormal = GetProcAddress(m_handle, "LeaveNormalMode");
            m_LeaveNormal = (LeaveNormalDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfLeaveNormal, typeof(LeaveNormalDelegate));
           
        }

        /// <summary>
        /// Picks the x86 Program Files folder when the process is 64-bit (pointer size 8) or when
        /// it is 32-bit on a 64-bit OS, where PROCESSOR_ARCHITEW6432 is set; e.g. a 32-bit process
        /// on 64-bit Windows gets ProgramFiles(x86). Any other case gets ProgramFiles.
        /// </summary>
        private static string getProgramFilesDir()
        {
            if (IntPtr.Size == 8 || !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }
            else return Environment.GetEnvironmentVariable("ProgramFiles");

        }



        /// <summary>
        /// Copies the profile name into a StringBuilder because the native delegate takes that
        /// type.
        /// </summary>
        private static void LoadProfile(string strName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(strName);
            m_LoadProfile(sb);
        }

        /// <summary>
        /// Starts a new thread per call and overwrites m_thread with it; because of m_lock, each
        /// run reads the level the previous run wrote.
        /// </summary>
        public void AccelerateFan()
        {
            m_thread = new Thread(() => { lock (m_lock) { iFuncId = ACCELERATE; ThreadProc(); } });
            m_thread.Start();

        }

        public void DecelerateFan()
        {
            m_thread = new Thread(() => { lock (m_lock) { iFuncId = DECELERATE; ThreadProc(); } });
            m_thread.Start(); 
        }

        /// <summary>
        /// Runs under m_lock: it starts the native side if needed, computes the new level from
        /// iFuncId, applies it and saves it.
        /// </summary>
        private static void ThreadProc()
        {
            try
            {
                // Returns before any native call when the library file is missing, and clears
                // m_bStart so Startup runs again once the file is back.
                if (!File.Exists(m_strDllDir))
                {
                    m_bStart = false;
                    return;
                }
                if (m_bStart == false)
                {
                    // Startup runs only while m_bStart is false, so repeated speed changes do not
                    // call it again.
                    m_Start(null);
                    m_bStart = true;
                }

                // getProfile returns "" when no profile index has been set, and "0" when the key
                // is absent from the profile file.
                String strFanSpeed = IniHelper.getInstance().getProfile("Customize", "Fan Speed");

                // An empty value is treated as level 1. A non-numeric value makes Convert.ToInt32
                // throw, and the catch below logs it.
                if (strFanSpeed.Equals("")) strFanSpeed = "1";

                int iFanSpeed = Convert.ToInt32(strFanSpeed);

                switch (iFuncId)
                {
                    // Decelerating from 2 gives 1. Decelerating at 0, or accelerating at 3,
                    // returns at once: no profile load, no launch and no write-back. Any other
                    // iFuncId leaves the level unchanged.
                    case DECELERATE:
                        if (iFanSpeed > 0) iFanSpeed -= 1;
                        else return;
                        break;
                    case ACCELERATE:
                        if (iFanSpeed < 3) iFanSpeed += 1;
                        else return;
                        break;
                }
                
                // The on-screen program is expected in a FanOSD subfolder beside the running
                // assembly.
                String strExecuteDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\FanOSD\FanOSD.exe";

                // Levels 0 to 3 each load one native profile and launch the program with a
                // matching flag. Any other value does neither, but is still written back; e.g. a
                // stored 5 decelerates to 4 and only gets saved.
                switch (iFanSpeed)
                {
                    case 0:
                        LoadProfile("Silent (BRIVERIA)");
                        // ShellExecute opens the program with show command 1, passing the level
                        // flag as its parameter.
                        ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strExecuteDir), new StringBuilder("-silent"), new StringBuilder(""), 1);
                        break;
                    case 1:
                        LoadProfile("Standard (BRIVERIA)");
                        ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strExecuteDir), new StringBuilder("-standard"), new StringBuilder(""), 1);
                        break;
                    case 2:
                        LoadProfile("Turbo (BRIVERIA)");
                        ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strExecuteDir), new StringBuilder("-turbo"), new StringBuilder(""), 1);
                        break;
                    case 3:
                        LoadProfile("Full Speed (BRIVERIA)");
                        ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strExecuteDir), new StringBuilder("-full"), new StringBuilder(""), 1);
                        break;
                }
                
                // Saves the new level to the current profile; setProfile skips the write when no
                // profile index is set.
                IniHelper.getInstance().setProfile("Customize", "Fan Speed", iFanSpeed.ToString());
            }
            catch (Exception e)
            {
                // Log writes under one fixed key, so each new error replaces the previous message.
                Log.getInstance().WriteLog("FanSpeedControl", e.Message);
            }
        }
    }
    /// <summary>
    /// Wraps the Win32 INI calls: one fixed config file, plus a profile file and a link file chosen
    /// by setProfileIndex.
    /// </summary>
    class IniHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);


        /// <summary>
        /// All paths sit under a Config_XA03 folder beside the running assembly.
        /// </summary>
        private string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Config_XA03\config.ini";
        private string PROFILE_INI_DIR = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Config_XA03\";
        /// <summary>
        /// Stays empty until setProfileIndex is called; getProfile and setProfile treat an empty
        /// path as "no profile".
        /// </summary>
        private string PROFILE_INI_PATH = String.Empty;
        private string LINK_TXT_PATH = String.Empty;

        /// <summary>
        /// Stays -1 until setProfileIndex is called.
        /// </summary>
        private int m_iProfileIndex = -1;

        private static IniHelper m_instance = null;


        public static IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();

            return m_instance;
        }

        public IniHelper()
        {

        }

        /// <summary>
        /// Returns "0" when the key is missing. Values are read into a 512-character buffer, so
        /// longer values come back truncated.
        /// </summary>
        public String getConfig(String strSection, String strKey)
        {
            StringBuilder sb = new StringBuilder(512);

            GetPrivateProfileString(strSection, strKey, "0", sb, 512, CONFIG_INI_PATH);

            return sb.ToString();
        }

        public void setConfig(String strSection, String strKey, String strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH);
        }

        public int getProfileIndex()
        {
            return m_iProfileIndex;
        }

        /// <summary>
        /// For example, index 2 selects profile2.ini and link2.txt in the profile folder.
        /// </summary>
        public void setProfileIndex(int index)
        {
            m_iProfileIndex = index;
            PROFILE_INI_PATH = PROFILE_INI_DIR + "profile" + index.ToString() + ".ini";
            LINK_TXT_PATH = PROFILE_INI_DIR + "link" + index.ToString() + ".txt";
        }

        /// <summary>
        /// Returns "" when no profile is selected; the "Link" key is read from a text file rather
        /// than the INI.
        /// </summary>
        public String getProfile(String strSection, String strKey)
        {
            if (PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
                return "";

            StringBuilder sb = new StringBuilder(512);

            // For "Link" the section is ignored and only the first line of the link file is
            // returned; a missing or empty file gives an empty string.
            if (strKey.Equals("Link"))
            {
                if (!File.Exists(LINK_TXT_PATH))
                    return String.Empty;
                StreamReader file = new StreamReader(LINK_TXT_PATH);
                String strTmp = file.ReadLine();
                file.Close();

                if (strTmp == null) strTmp = String.Empty;

                return strTmp;
            }

            // A missing key yields "0", and values longer than the 512-character buffer are
            // truncated.
            GetPrivateProfileString(strSection, strKey, "0", sb, 512, PROFILE_INI_PATH);
            return sb.ToString();
        }

        public void setProfile(String strSection, String strKey, String strValue)
        {
            if (PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
                return;

            // For "Link" the whole value goes to the text file, replacing its contents, and the
            // INI is not touched.
            if (strKey.Equals("Link"))
            {
                StreamWriter file = new StreamWriter(LINK_TXT_PATH);
                file.Write(strValue);
                file.Flush();
                file.Close();

                return;
            }
            WritePrivateProfileString(strSection, strKey, strValue, PROFILE_INI_PATH);
        }

        /// <summary>
        /// Writes default settings into profile1.ini whatever index is currently selected: a
        /// lighting section, then one section per key grid position.
        /// </summary>
        public void CreateDefaultIni()
        {
            string strProfilePath = PROFILE_INI_DIR + "profile1.ini";

            //ini basic information
            WritePrivateProfileString("Lighting", "Effect", "0", strProfilePath);
            WritePrivateProfileString("Lighting", "ColorR", "255", strProfilePath);
            WritePrivateProfileString("Lighting", "ColorG", "0", strProfilePath);
            WritePrivateProfileString("Lighting", "ColorB", "0", strProfilePath);
            WritePrivateProfileString("Lighting", "Random", "0", strProfilePath);
            
            // The 16 by 8 grid matches the COL and ROW sizes in KeyTable, giving 128 KeyAssignment
            // sections of 14 keys each.
            const int KEY_MAX_COL = 16;
            const int KEY_MAX_ROW = 8;
            for (int col = 0; col < KEY_MAX_COL; col++)
            {
                for (int row = 0; row < KEY_MAX_ROW; row++)
                {
                    // Section names combine column and row, e.g. column 3, row 5 gives
                    // "KeyAssignment-3,5".
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Keyboard Func", "", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Keyboard Func-Key Code", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Mouse Func", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Mouse Func-Key Code", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Assigned Macro", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Assigned Macro Name", "", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Launch", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Launch-Program", "", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Launch-Website", "", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Multimedia", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Multimedia-Key Code", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Windows Shortcuts", "-1", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Disable", "0", strProfilePath);
                    WritePrivateProfileString("KeyAssignment-" + col.ToString() + "," + row.ToString(), "Selected Mode", "0", strProfilePath);
                }
            }
        }
    }

    /// <summary>
    /// Holds static lookup tables. The three grids are indexed [column, row] with 16 columns of 8
    /// entries, and the same position refers to the same key in each grid.
    /// </summary>
    class KeyTable
    {
        private const int COL = 16;
        private const int ROW = 8;

        /// <summary>
        /// For example, KEY_NAME[1, 2] is "E". Empty strings mark grid positions that have no key
        /// name.
        /// </summary>
        public static string[,] KEY_NAME = new string[,]
        {
            {"Esc", "`", "Tab", "CapsLock", "L-Shift", "L-Ctrl", "1", "2"},

            {"F1", "3", "E", "D", "X", "C", "Q", "W"},

            {"F2", "4", "R", "F", "V", "CODE131", "A", "S"},

            {"F3", "5", "T", "G", "B", "Space", "CODE45", "Z"},

            {"F4", "6", "Y", "H", "N", "CODE132", "L-Win", "L-Alt"},

            {"F5", "7", "U", "J", "M", "CODE133", "F11", "F12"},

            {"F6", "8", "I", "K", ",", "L-SP4", "CODE14", "Backspace"},

            {"F7", "9", "O", "L", ".", "R-Alt", "\\", "Enter"},

            {"F8", "0", "P", ";", "/", "Fn", "Insert", "Delete"},

            {"F9", "-", "[", "'", "CODE56", "App", "Home", "End"},

            {"F10", "=", "]", "CODE42", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},

            {"PrintScreen", "ScrollLock", "Break/Pause", "", "Right Arrow", "Down Arrow", "PageUp", "PageDown"},

            {"Num 7", "Num 4", "Num 1", "Mute", "Num Lock", "", "L-CAP", ""},

            {"Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},

            {"Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},

            {"Num +", "", "Num Enter", "", "NUm -", "Vol -", "Vol +", ""}
        };

        /// <summary>
        /// Must keep the same 16 by 8 shape and ordering as KEY_NAME so that a position means the
        /// same key in both.
        /// </summary>
        public static int[,] KEY_CODE = new int[,]
        {
            {0x6e, 0x1, 0x10, 0x1e, 0x2c, 0x3a, 0x2, 0x3},
            {0x70, 0x4, 0x13, 0x21, 0x2f, 0x30, 0x11, 0x12},
            {0x71, 0x5, 0x14, 0x22, 0x31, 0x0, 0x1f, 0x20},
            {0x72, 0x6, 0x15, 0x23, 0x32, 0x3d, 0x2d, 0x2e},
            {0x73, 0x7, 0x16, 0x24, 0x33, 0x0, 0x7f, 0x3c},
            {0x74, 0x8, 0x17, 0x25, 0x34, 0x0, 0x7a, 0x7b},
            {0x75, 0x9, 0x18, 0x26, 0x35, 0x0, 0x0, 0xf},
            {0x76, 0xa, 0x19, 0x27, 0x36, 0x3e, 0x1d, 0x2b},
            {0x77, 0xb, 0x1a, 0x28, 0x37, 0x9f, 0x4b, 0x4c},
            {0x78, 0x69, 0x1b, 0x2a, 0x0, 0x81, 0x50, 0x51},
            {0x79, 0xd, 0x1c, 0x2a, 0x39, 0x40, 0x4f, 0x53},
            {0x7c, 0x7d, 0x7e, 0x0, 0x59, 0x54, 0x55, 0x60},
            {0x5b, 0x5c, 0x5d, 0xb8, 0x5a, 0x0, 0x0, 0x0},
            {0x60, 0x61, 0x62, 0x63, 0x5f, 0x0, 0x0, 0x0},
            {0x65, 0x66, 0x67, 0x68, 0x64, 0x0, 0x0, 0x0},
            {0x6a, 0x0, 0x6c, 0x0, 0x69, 0xbb, 0xbc, 0x0}
        };

        /// <summary>
        /// Must also match KEY_NAME's 16 by 8 layout, position for position.
        /// </summary>
        public static int[,] VIRTUAL_KEY_CODE = new int[, ]
        {
            {0x1b, 0xc0, 0x9, 0x14, 0xa0, 0xa2, 0x31, 0x32},
            {0x70, 0x33, 0x45, 0x44, 0x58, 0x43, 0x51, 0x57},
            {0x71, 0x34, 0x52, 0x46, 0x56, 0x0, 0x41, 0x53},
            {0x72, 0x35, 0x54, 0x47, 0x42, 0x20, 0x0, 0x5a},
            {0x73, 0x36, 0x59, 0x48, 0x4e, 0x0, 0x5b, 0xA4},
            {0x74, 0x37, 0x55, 0x4a, 0x4d, 0x0, 0x7a, 0x7b},
            {0x75, 0x38, 0x49, 0x4b, 0xbc, 0x0, 0x0, 0x8},
            {0x76, 0x39, 0x4f, 0x4c, 0xbe, 0xa5, 0xdc, 0xd},
            {0x77, 0x30, 0x50, 0xba, 0xbf, 0x0, 0x2d, 0x2e},
            {0x78, 0xbd, 0xdb, 0xde, 0x0, 0x5d, 0x24, 0x23},
            {0x79, 0xbb, 0xdd, 0x0, 0xa1, 0xa3, 0x25, 0x26},
            {0x2c, 0x91, 0x13, 0x0, 0x27, 0x28, 0x21, 0x22},
            {0x67, 0x64, 0x61, 0x0, 0x90, 0x0, 0x0, 0x0},
            {0x68, 0x65, 0x62, 0x60, 0x6F, 0x0, 0x0, 0x0},
            {0x69, 0x66, 0x63, 0x6E, 0x6A, 0x0, 0x0, 0x0},
            {0x6b, 0x0, 0xd, 0x0, 0x6D, 0x0, 0x0, 0x0}
        };

        /// <summary>
        /// Parallel to MOUSE_KEY_CODE by index, so both arrays have two entries.
        /// </summary>
        public static String[] MOUSE_NAME = new String[]
        {
            "Left Button", "Right Button"
        };

        public static int[] MOUSE_KEY_CODE = new int[] {0x1f0, 0x1f1};

        /// <summary>
        /// Parallel to MULTIMEDIA_KEY_CODE by index: seven names paired with seven codes.
        /// </summary>
        public static String[] MULTIMEDIA = new String[] 
        {
            "Volume Mute", "Volume Down", "Volume Up", "Next Track", "Previous Track", "Stop", "Play/Pause"
        };

        public static int[] MULTIMEDIA_KEY_CODE = new int[] {0xf4, 0xf5, 0xf6, 0xf3, 0xf2, 0xf1, 0xf0};

        /// <summary>
        /// Lists eight assignment modes in a fixed order.
        /// </summary>
        public static String[] KEY_ASSIGNMENT_MODE = new String[]
        {
            "Default", "Keyboard Function", "Mouse Function", "Macro", "Launch Program", "Multi-media", "Windows Shortcuts", "Disable"
        };

        public static String[] WINDOWS_SHORTCUTS = new String[] 
        {
            "Show desktop", "Switch Apps", "Close Apps", "Cut", "Copy", "Paste"
        };
    }


    /// <summary>
    /// Records messages into an INI file beside the running assembly, under a single "Log" section.
    /// </summary>
    public class Log
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);


        private string LOG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Claymore Log.ini";


        private static Log m_instance = null;


        /// <summary>
        /// Creates the logger on first call and returns the same object afterwards.
        /// </summary>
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
        /// Uses the function name as the key, so a later message from the same function overwrites
        /// the earlier one.
        /// </summary>
        public void WriteLog(String strFunc, String strLog)
        {
            WritePrivateProfileString("Log", strFunc, strLog, LOG_INI_PATH);
        }

    }
}
