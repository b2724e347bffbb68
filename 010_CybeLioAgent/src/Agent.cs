/*
 * What the agent does with each WM_COPYDATA message of the plug-in (008 Win32Command, sent by its SendDataToAgent):
 * gaming-mode blocking of Alt+Tab, Alt+F4 and the Windows keys, the gaming-mode fan (one FanSpeedControl step up when
 * it is switched on, one down when it is switched off), and reloading the launch keys after the plug-in saved or reset
 * its key map. The launch keys come from the key map the plug-in writes (XmlHelper's Config_BribetorKB\profile<n>.xml:
 * strLaunch 0 = program, 1 = website); the gaming-mode flags start from what the plug-in keeps in the profile ini
 * ([GAMING MODE] AltTab/AltF4). KeyDown is called by the keyboard hook: it sends the pressed key's virtual key to the
 * plug-in's window (Receive ticks that key in the custom-effect editor) and says whether the key is swallowed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using DordeLix;
using XA03Agent;

namespace CybeLioAgent
{
    public class Agent
    {
        public const int GAMING_MODE_ALT_TAB = 0x7001;
        public const int GAMING_MODE_ALT_F4 = 0x7002;
        public const int GAMING_MODE_WIN = 0x7003;
        public const int GAMING_MODE_FAN = 0x7004;
        public const int UPDATE_LAUNCH_INFO = 0x7005;
        public const int RESPONSE_KEYBOARD_CLICK_NAME = 0x7009; // agent -> plug-in: the clicked key's virtual key code

        public const string PLUGIN_CLASS = "CybeLioClass";
        public const string PLUGIN_NAME = "CybeLioName";

        private const int VK_TAB = 0x09, VK_F4 = 0x73, VK_LWIN = 0x5B, VK_RWIN = 0x5C;
        private const int COL = 16, ROW = 8;

        public bool bBlockAltTab, bBlockAltF4, bBlockWin, bFan;
        public int iProfileIndex = 1;
        public string[,] strLaunch = new string[COL, ROW];

        // Where replies, launches and fan steps go; the plug-in's window, Process.Start and FanSpeedControl by default.
        public Action<int, string> Reply = SendToPlugin;
        public Action<string> Launch = path => Process.Start(path);
        public Action<bool> Fan = bUp =>
        {
            if (bUp) FanSpeedControl.getInstance().AccelerateFan();
            else FanSpeedControl.getInstance().DecelerateFan();
        };

        public Agent()
        {
            // The profile store starts with its default profile.
            IniHelper ini = IniHelper.getInstance();
            string strDir = Path.GetDirectoryName(typeof(Agent).Assembly.Location) + "\\Config_BribetorKB\\";
            if (!File.Exists(strDir + "profile1.ini"))
            {
                Directory.CreateDirectory(strDir);
                ini.CreateDefaultIni();
            }
            ini.setProfileIndex(iProfileIndex);
            bBlockAltTab = ini.getProfile("GAMING MODE", "AltTab") == "1";
            bBlockAltF4 = ini.getProfile("GAMING MODE", "AltF4") == "1";
            LoadLaunchInfo();
        }

        public void Handle(int iMsg, string strText)
        {
            Log.getInstance().WriteLog("Handle", iMsg.ToString("X") + " " + strText);
            switch (iMsg)
            {
                case GAMING_MODE_ALT_TAB: bBlockAltTab = strText == "1"; break;
                case GAMING_MODE_ALT_F4: bBlockAltF4 = strText == "1"; break;
                case GAMING_MODE_WIN: bBlockWin = strText == "1"; break;
                case GAMING_MODE_FAN:
                    if (bFan != (strText == "1"))
                    {
                        bFan = !bFan;
                        Fan(bFan);
                    }
                    break;
                case UPDATE_LAUNCH_INFO: LoadLaunchInfo(); break;
            }
        }

        // The program or website of each key whose strLaunch is 0 or 1; none while the profile has no key map yet.
        public void LoadLaunchInfo()
        {
            KeyAssignmentInfo info = null;
            try
            {
                info = XmlHelper.getInstance().ReadProfile(iProfileIndex);
            }
            catch (IOException)
            {
            }
            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                {
                    var key = info == null ? null : info.keyAssignmentList[ROW * i + j];
                    strLaunch[i, j] = key == null ? string.Empty
                                    : key.strLaunch == "0" ? key.strLaunchProgram
                                    : key.strLaunch == "1" ? key.strLaunchWebsite : string.Empty;
                }
        }

        public bool KeyDown(int iVkCode, bool bAlt)
        {
            Reply(RESPONSE_KEYBOARD_CLICK_NAME, iVkCode.ToString());

            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                    if (KeyTable.VIRTUAL_KEY_CODE[i, j] == iVkCode && !string.IsNullOrEmpty(strLaunch[i, j]))
                        Launch(strLaunch[i, j]);

            return (bBlockAltTab && bAlt && iVkCode == VK_TAB) || (bBlockAltF4 && bAlt && iVkCode == VK_F4)
                || (bBlockWin && (iVkCode == VK_LWIN || iVkCode == VK_RWIN));
        }

        // WM_COPYDATA to the plug-in's window, whose Receive reads lpData as a UTF-16 string.
        private static void SendToPlugin(int iMsg, string strText)
        {
            IntPtr hWnd = NativeMethods.FindWindow(PLUGIN_CLASS, PLUGIN_NAME);
            if (hWnd == IntPtr.Zero)
                return;
            NativeMethods.COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)iMsg;
            cds.cbData = (strText.Length + 1) * 2;
            cds.lpData = Marshal.StringToHGlobalUni(strText);
            NativeMethods.SendMessage(hWnd, NativeMethods.WM_COPYDATA, IntPtr.Zero, ref cds);
            Marshal.FreeHGlobal(cds.lpData);
        }
    }
}
