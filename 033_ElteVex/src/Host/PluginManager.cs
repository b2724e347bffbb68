using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ElteVex
{
    // The host's side of the plug-ins: the module scan, the host config.ini, the language switch, the plug-ins'
    // WM_COPYDATA query message and re-scans on hot-plug. Free of WPF types, so the main window only shows it.
    public class PluginManager
    {
        public const string SECTION = "ELVAVEL Armoury";      // host config.ini, as IniHelper.CheckAcBlock and Warning read it
        public const int CMD_QUERY = 0x30FF;                  // plug-in -> host: "re-scan, this PID changed"

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDefault, StringBuilder strValue, int iSize, string strFilePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string strSection, string strKey, string strValue, string strFilePath);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;
        }

        public int iLanguage = 1033;
        public bool bAcBlock = false;
        public List<Define.DeviceInfo> devices = new List<Define.DeviceInfo>();      // every model folder found
        public Dictionary<string, Plugin> plugins = new Dictionary<string, Plugin>(); // by Model Name, once chosen
        private List<Plugin> syncing = new List<Plugin>();
        public Action<Plugin> PageCreated;                    // the window puts a page made for Sync into its sub-frame

        private static string ConfigPath { get { return Define.MODULE_DIR + "\\config.ini"; } }

        // App start: Language and AcBlock of <host dir>\config.ini.
        public void LoadConfig()
        {
            StringBuilder strValue = new StringBuilder(512);
            GetPrivateProfileString(SECTION, "Language", "1033", strValue, 512, ConfigPath);
            if (!int.TryParse(strValue.ToString(), out iLanguage))
                iLanguage = 1033;
            bAcBlock = IniHelper.getInstance().CheckAcBlock();
        }

        public void SetAcBlock(bool bBlock)
        {
            bAcBlock = bBlock;
            WritePrivateProfileString(SECTION, "AcBlock", bBlock ? "1" : "0", ConfigPath);
        }

        // Module scan (DeviceInfo.Query): loads every plug-in DLL and reads the present devices' firmware info.
        public void Scan()
        {
            DeviceInfo.getInstance().MODULE_DIR = Define.MODULE_DIR;
            devices = DeviceInfo.getInstance().Query();
            foreach (Plugin plugin in plugins.Values)
                plugin.info = devices.FirstOrDefault(d => d.MODEL_NAME == plugin.info.MODEL_NAME) ?? plugin.info;
        }

        // The device bar: present devices that the other suite does not handle (IniHelper's AcBlock).
        public List<Define.DeviceInfo> Present()
        {
            return devices.Where(d => d.bExist && !d.bSupportArmouryCreate).ToList();
        }

        // The plug-in of a model: its UniversalInterface is created once, when the model is first chosen or synced.
        public Plugin Get(Define.DeviceInfo info)
        {
            Plugin plugin;
            if (!plugins.TryGetValue(info.MODEL_NAME, out plugin))
            {
                plugin = new Plugin(info);
                plugins[info.MODEL_NAME] = plugin;
            }
            return plugin;
        }

        // Sync page: every present device whose config.ini has Sync=1 takes the effect and colour; the others follow
        // the first one's animation frame.
        public void EnterSync(int iEffect, int r, int g, int b)
        {
            LeaveSync();
            int? frame = null;
            foreach (Define.DeviceInfo info in Present().Where(d => d.supportFunction.bSync))
            {
                Plugin plugin = Get(info);
                if (plugin.mainPage == null)
                {
                    plugin.CreatePage();
                    if (PageCreated != null)
                        PageCreated(plugin);
                    plugin.Open(iLanguage);
                }
                plugin.EnterSync(iEffect, r, g, b, frame);
                frame = frame ?? plugin.GetFrame(iEffect);
                syncing.Add(plugin);
            }
        }

        public void LeaveSync()
        {
            foreach (Plugin plugin in syncing)
                plugin.Call("LeaveSyncMode");
            syncing.Clear();
        }

        // Settings: the language (an LCID of Define.Language.CODE) goes to config.ini and to every opened plug-in.
        public void ChangeLanguage(int iLcid)
        {
            iLanguage = iLcid;
            WritePrivateProfileString(SECTION, "Language", iLcid.ToString(), ConfigPath);
            foreach (Plugin plugin in plugins.Values)
                plugin.Call("ChangeLanguage", iLcid);
        }

        // Hot-plug and plug-in messages: presence again (Query_WithoutVersion); a model that has come since the last
        // full scan needs its DLL and firmware info, so then the full scan runs again.
        public void Rescan()
        {
            List<Define.DeviceInfo> now = DeviceInfo.getInstance().Query_WithoutVersion();
            foreach (Define.DeviceInfo info in devices)
            {
                Define.DeviceInfo found = now.FirstOrDefault(d => d.MODEL_NAME == info.MODEL_NAME);
                info.bExist = found != null && found.bExist;
            }
            if (now.Any(d => d.bExist && !devices.Any(o => o.MODEL_NAME == d.MODEL_NAME && o.fwInfo != null)))
                Scan();
        }

        // WM_COPYDATA with CMD_QUERY carries the sender's PID as a decimal string.
        public static bool TryGetQueryPid(uint message, IntPtr lParam, out int iPid)
        {
            iPid = 0;
            if (message != MessageReceiver.WM_COPYDATA || lParam == IntPtr.Zero)
                return false;
            COPYDATASTRUCT data = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
            return data.dwData.ToInt32() == CMD_QUERY && int.TryParse(data.lpData, out iPid);
        }

        // The host's message window, once the sender's SendMessage has returned: a re-scan, and the device of that
        // PID to refresh (or null).
        public Define.DeviceInfo OnQuery(int iPid)
        {
            Rescan();
            return devices.FirstOrDefault(d => d.PID != null && d.PID.Contains(iPid));
        }
    }
}
