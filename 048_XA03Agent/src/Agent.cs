/*
 * What the agent does with each WM_COPYDATA message of the plug-in (ids of 047 SendDataToAgent): gaming-mode
 * blocking of Alt+Tab, Alt+F4 and the Windows keys, the gaming-mode fan (one FanSpeedControl step up when it is
 * switched on, one down when it is switched off), reloading the launch assignments of the profile, the
 * keyboard-name request, the key-click echo and quitting. KeyDown is called by the keyboard hook and says whether
 * the key is swallowed.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace XA03Agent
{
    public class Agent
    {
        public const int GAMING_MODE_ALT_TAB = 0x7001;
        public const int GAMING_MODE_ALT_F4 = 0x7002;
        public const int GAMING_MODE_WIN = 0x7003;
        public const int GAMING_MODE_FAN = 0x7004;
        public const int UPDATE_LAUNCH_INFO = 0x7005;
        public const int REQUEST_KEYBOARD_NAME = 0x7006;
        public const int RESPONSE_KEYBOARD_NAME = 0x7008;
        public const int RESPONSE_KEYBOARD_CLICK_NAME = 0x7009; // plug-in -> agent: echo on/off; agent -> plug-in: the clicked key's VK code
        public const int DESTROY_AGENT = 0x70FF;

        public const string KEYBOARD_NAME = "XA03";

        private const int VK_TAB = 0x09, VK_F4 = 0x73, VK_LWIN = 0x5B, VK_RWIN = 0x5C;
        private const int COL = 16, ROW = 8;

        public bool bBlockAltTab, bBlockAltF4, bBlockWin, bFan, bKeyCheck;
        public int iProfileIndex = 1;
        public string[,] strLaunch = new string[COL, ROW];

        // Where replies, launches and fan steps go; the window sender, Process.Start and FanSpeedControl by default.
        public Action<int, string> Reply = (id, text) => NativeMethods.SendCopyData(NativeMethods.PLUGIN_CLASS, NativeMethods.PLUGIN_NAME, id, text);
        public Action<string> Launch = path => Process.Start(path);
        public Action<bool> Fan = bUp =>
        {
            if (bUp) FanSpeedControl.getInstance().AccelerateFan();
            else FanSpeedControl.getInstance().DecelerateFan();
        };
        public event Action Quit;

        public Agent()
        {
            // The profile store starts with its default profile (every key unassigned, Launch=-1).
            string strDir = Path.GetDirectoryName(typeof(Agent).Assembly.Location) + "\\Config_XA03\\";
            if (!File.Exists(strDir + "profile1.ini"))
            {
                Directory.CreateDirectory(strDir);
                IniHelper.getInstance().CreateDefaultIni();
            }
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
                case UPDATE_LAUNCH_INFO:
                    int iIndex;
                    if (int.TryParse(strText, out iIndex))
                        iProfileIndex = iIndex;
                    LoadLaunchInfo();
                    break;
                case REQUEST_KEYBOARD_NAME: Reply(RESPONSE_KEYBOARD_NAME, KEYBOARD_NAME); break;
                case RESPONSE_KEYBOARD_CLICK_NAME: bKeyCheck = strText == "1"; break;
                case DESTROY_AGENT: if (Quit != null) Quit(); break;
            }
        }

        // Launch-Program or Launch-Website of each key whose Launch entry is 0 (program) or 1 (website); the fan
        // speed is read from the same profile.
        public void LoadLaunchInfo()
        {
            IniHelper ini = IniHelper.getInstance();
            ini.setProfileIndex(iProfileIndex);
            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                {
                    string strSection = "KeyAssignment-" + i.ToString() + "," + j.ToString();
                    string strMode = ini.getProfile(strSection, "Launch");
                    strLaunch[i, j] = strMode == "0" ? ini.getProfile(strSection, "Launch-Program")
                                    : strMode == "1" ? ini.getProfile(strSection, "Launch-Website") : string.Empty;
                }
        }

        public bool KeyDown(int iVkCode, bool bAlt)
        {
            if (bKeyCheck)
                Reply(RESPONSE_KEYBOARD_CLICK_NAME, iVkCode.ToString());

            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                    if (KeyTable.VIRTUAL_KEY_CODE[i, j] == iVkCode && !string.IsNullOrEmpty(strLaunch[i, j]))
                        Launch(strLaunch[i, j]);

            return (bBlockAltTab && bAlt && iVkCode == VK_TAB) || (bBlockAltF4 && bAlt && iVkCode == VK_F4)
                || (bBlockWin && (iVkCode == VK_LWIN || iVkCode == VK_RWIN));
        }
    }
}
