using System;
using System.Windows.Media.Animation;
using System.IO;
using System.Windows.Threading;
using System.Reflection;
using System.Windows.Resources;
using System.Windows;

namespace ElteVex
{
    public class Define_UI
    {
        public class DeviceInfo
        {
            public System.Windows.Controls.UserControl userControl;
            public StatsDefine stats = new StatsDefine();
        }

        public class StatsDefine
        {
            public int[,] iStatsKeyboardKey = new int[16, 8];
            public long iMouseKey_LeftClick = 0;
            public long iMouseKey_RightClick = 0;
            public long iMouseKey_Distance = 0;
            public long iMouseKey_APM = 0;

            public System.Windows.Controls.ToolTip[,] tipKeyboardKey = new System.Windows.Controls.ToolTip[16, 8];
            public System.Windows.Controls.Button[,] btnKeyboard = new System.Windows.Controls.Button[16, 8];

            public System.Windows.Controls.TextBlock TbMouseKey_LeftClick = new System.Windows.Controls.TextBlock();
            public System.Windows.Controls.TextBlock TbMouseKey_RightClick = new System.Windows.Controls.TextBlock();
            public System.Windows.Controls.TextBlock TbTitle_MouseKey_LeftClick = new System.Windows.Controls.TextBlock();
            public System.Windows.Controls.TextBlock TbTitle_MouseKey_RightClick = new System.Windows.Controls.TextBlock();

            public System.Windows.Controls.TextBlock TbMouseKey_Distance = new System.Windows.Controls.TextBlock();
            public System.Windows.Controls.TextBlock TbMouseKey_APM = new System.Windows.Controls.TextBlock();
            public System.Windows.Controls.TextBlock TbTitle_MouseKey_Distance = new System.Windows.Controls.TextBlock();
            public System.Windows.Controls.TextBlock TbTitle_MouseKey_APM = new System.Windows.Controls.TextBlock();
        }

    }

    public class Define
    {
        public static string MODULE_DIR = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        public static string MACRO_DIR = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\ELVAVEL Armoury\\Common\\Macro";
        public const string CYSATO_CLASS = "CysaToClass";
        public const string CYSATO_NAME = "CysaToName";

        // macro setting
        public const string MACRO_AGENT_CLASS_NAME = "MacroAgentClass";
        public const string MACRO_AGENT_AGENT_NAME = "MacroAgentName";
        public const string MACRO_AGENT_NAME = "MacroAgent.exe";
        public class MacroConfig
        {
            public string strMacroName = string.Empty;
            public string strMacroIndex = string.Empty;
        }

        public class Language
        {
            public static string[] DISPLAY_NAME = { "English",
                                                    "繁體中文",
                                                    "简体中文",
                                                    "Français",
                                                    "日本語",
                                                    "Deutsch",
                                                    "Italiano",
                                                    "한국어",
                                                    "Português",
                                                    "Русский",
                                                    "Español",
                                                    "Türkçe" };

            public static string[] NAME = { "English",
                                            "Traditional Chinese",
                                            "Simplified Chinese",
                                            "French",
                                            "Japanese",
                                            "Geman",
                                            "Italian",
                                            "Korean",
                                            "Portuguese",
                                            "Russian",
                                            "Spanish",
                                            "Turkish" };

            public static int[] CODE = { 1033, // English
                                         1028, // Traditional Chinese
                                         2052, // Simplified Chinese
                                         1036, // French
                                         1041, // Japanese
                                         1031, // Geman
                                         1040, // Italian
                                         1042, // Korean
                                         1046, // Portuguese
                                         1049, // Russian
                                         3082, // Spanish
                                         1055 }; // Turkish
        }

        public class DeviceInfo
        {
            public string COMMUNICATION_INTERFACE = string.Empty;
            public string DEVICE_TYPE = string.Empty;
            public string SUB_TYPE = string.Empty;
            public string MODEL_NAME = string.Empty;
            public string DISPLAY_NAME = string.Empty;
            public string DLL_NAME = string.Empty;
            public string DEVICE_PATH = string.Empty;
            public string UPDATE_SUCCESS_CODE = string.Empty;
            public string DOWNLOAD_LINK = string.Empty;
            public string IDX_TITLE = string.Empty;
            public string SERVER = string.Empty;
            public int DEVICE_MODES = 0;
            public int[] VID;
            public int[] PID;
            public int[] USAGE;
            public int[] USAGE_PAGE;
            public int TIMEOUT = 0;
            public bool bExist = false;
            public bool bSupportArmouryCreate = false;
            public bool bAcNotice = false;
            public Icon icon = new Icon();
            public SupportFunction supportFunction = new SupportFunction();

            public Type[] typeList;

            public FwInfo fwInfo;
            public int iDeviceIndex = -1;

            // process
            public string[] BACKGROUND_PROCESS;
        }

        public class Icon
        {
            public string NORMAL = string.Empty;
            public string MOUSE_OVER = string.Empty;
            public string MOUSE_PRESS = string.Empty;
            public string STATS_ICON = string.Empty;
        }

        public class SupportFunction
        {
            public bool bSync = false;
            public bool bStats = false;
            public bool bBriveriaMacro = false;

            // keyboard
            public bool bMultiLayout = false;
        }

        public class DeviceType
        {
            public const int KEYBOARD = 0;
            public const int MOUSE = 1;
        }

        public class SubFrameInfo
        {
            public int HEIGHT = 585;
            public int WIDTH = 951;
            public string MODULE_DIR = string.Empty;
            public IntPtr hDevice = IntPtr.Zero;
        }

        public class DevicePath
        {
            public string strKeyboard = string.Empty;
            public string strMouse = string.Empty;
        }
    }
}
