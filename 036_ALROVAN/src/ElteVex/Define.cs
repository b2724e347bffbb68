/*
 * Holds application-wide constants, paths and plain data classes describing supported devices,
 * their icons, supported features, macro settings, UI languages and sub-frame sizes. The static
 * paths are computed once, when the class is first used. The nested classes are mutable holders
 * with default values and no behaviour.
 */
using System;
using System.IO;
using System.Reflection;

namespace ElteVex
{
    public class Define
    {
        /// <summary>
        /// Folder of the running assembly rather than the current working directory, so it stays
        /// the same however the program was started.
        /// </summary>
        public static string MODULE_DIR = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Built under the user's Documents folder (SpecialFolder.Personal) with backslash
        /// separators, which ties the path to Windows.
        /// </summary>
        public static string MACRO_DIR = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\ELVAVEL Armoury\\Common\\Macro";
        /// <summary>
        /// Fixed string identifiers; changing one changes it for every reader of Define.
        /// </summary>
        public const string CYSATO_CLASS = "CysaToClass";
        public const string CYSATO_NAME = "CysaToName";
        public const string MACRO_AGENT_CLASS_NAME = "MacroAgentClass";
        public const string MACRO_AGENT_AGENT_NAME = "MacroAgentName";
        public const string MACRO_AGENT_NAME = "MacroAgent.exe";

        /// <summary>
        /// KEYBOARD 0 and MOUSE 1 are the reverse of CustomSetupAPI.MOUSE 0 and KEYBOARD 1.
        /// </summary>
        public class DeviceType
        {
            public const int KEYBOARD = 0;
            public const int MOUSE = 1;
        }

        /// <summary>
        /// Per-device path strings, empty rather than null until set.
        /// </summary>
        public class DevicePath
        {
            //HID interface
            public string strKeyboard = string.Empty;
            public string strMouse = string.Empty;
           
        }

        /// <summary>
        /// Mutable description of one device model. Strings default to empty but arrays default to
        /// null, so readers of typeList, BACKGROUND_PROCESS, VID, PID, USAGE and USAGE_PAGE must
        /// allow for null.
        /// </summary>
        public class DeviceInfo
        {
            public Type[] typeList;
            public string COMMUNICATION_INTERFACE = string.Empty;
            public string DEVICE_TYPE = string.Empty;
            public string SUB_TYPE = string.Empty;
            public string MODEL_NAME = string.Empty;
            public string DISPLAY_NAME = string.Empty;
            public string DLL_NAME = string.Empty;
            public string DEVICE_PATH = string.Empty;
            public string[] BACKGROUND_PROCESS;
            public int DEVICE_MODES = 0;
            public int[] VID = null;
            public int[] PID = null;
            public int[] USAGE = null;
            public int[] USAGE_PAGE = null;
            public string UPDATE_SUCCESS_CODE = string.Empty;
            public string DOWNLOAD_LINK = string.Empty;
            public int TIMEOUT = 0;
            public string IDX_TITLE = string.Empty;
            public string SERVER = string.Empty;
            /// <summary>
            /// Each DeviceInfo gets its own Icon and SupportFunction objects, so changing one
            /// device's flags leaves other devices untouched.
            /// </summary>
            public Icon icon = new Icon();
            public SupportFunction supportFunction = new SupportFunction();
            public bool bExist = false;
            public bool bSupportArmouryCreate = false;
            public bool bAcNotice = false;
            /// <summary>
            /// Starts at -1, below any valid array index.
            /// </summary>
            public int iDeviceIndex = -1;
            /// <summary>
            /// Left null by default, unlike Icon and SupportFunction, which are created with the
            /// object.
            /// </summary>
            public FwInfo fwInfo = null;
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
            public bool bMultiLayout = false;
        }

        public class MacroConfig
        {
            public string strMacroName = string.Empty;
            public string strMacroIndex = string.Empty;
        }

        public class Language
        {
            /// <summary>
            /// DISPLAY_NAME, NAME and CODE are parallel arrays of 12 entries read by the same
            /// index, and CODE holds Windows locale IDs; for example, index 2 gives 简体中文,
            /// Simplified Chinese and 2052.
            /// </summary>
            public static string[] DISPLAY_NAME = new string[] { "English", "繁體中文", "简体中文", "Français", "日本語", "Deutsch", "Italiano", "한국어", "Português", "Русский", "Español", "Türkçe" };
            public static string[] NAME = new string[] { "English", "Traditional Chinese", "Simplified Chinese", "French", "Japanese", "Geman", "Italian", "Korean", "Portuguese", "Russian", "Spanish", "Turkish" };
            public static int[] CODE = new int[] { 1033, 1028, 2052, 1036, 1041, 1031, 1040, 1042, 1046, 1049, 3082, 1055 };
        }

        public class SubFrameInfo
        {
            /// <summary>
            /// Default sub-frame height 585 and width 951; hDevice starts at zero and MODULE_DIR
            /// starts empty.
            /// </summary>
            public int HEIGHT = 585;
            public int WIDTH = 951;
            public IntPtr hDevice = IntPtr.Zero;
            public string MODULE_DIR = string.Empty;
        }
    }
}
