/*
 * What the agent does with each WM_COPYDATA message of the plug-in (ids of 007 SendDataToAgent):
 * gaming-mode blocking of Alt+Tab, Alt+F4 and the Windows keys, the fan flag, reloading the launch
 * assignments of the profile, the keyboard-name request, the key-click echo and quitting. The launch
 * keys come from the key map the plug-in saves (XmlHelper's Config_BribetorKB\profile<n>.xml: strLaunch
 * 0 = program, 1 = website), of the profile whose index 0x7005 carries. KeyDown is called by the
 * keyboard hook and says whether the key is swallowed.
 */
using System;
using System.Diagnostics;
using System.IO;
using DordeLix;

namespace FlareNORTETIAAgent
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
        public const int KEY_CHECK = 0x7009; // plug-in -> agent: echo on/off; agent -> plug-in: the clicked key's VK code
        public const int DESTROY_AGENT = 0x70FF;

        public const string KEYBOARD_NAME = "FlareNORTETIA";

        private const int VK_TAB = 0x09, VK_F4 = 0x73, VK_LWIN = 0x5B, VK_RWIN = 0x5C;
        private const int COL = 16, ROW = 8;

        public bool bBlockAltTab, bBlockAltF4, bBlockWin, bFan, bKeyCheck;
        public int iProfileIndex = 1;
        public string[,] strLaunch = new string[COL, ROW];

        // Where replies and launches go; the window sender and Process.Start by default.
        public Action<int, string> Reply = (id, text) => NativeMethods.SendCopyData(NativeMethods.PLUGIN_CLASS, NativeMethods.PLUGIN_NAME, id, text);
        public Action<string> Launch = path => Process.Start(path);
        public event Action Quit;

        public Agent()
        {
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
                case GAMING_MODE_FAN: bFan = strText == "1"; break;
                case UPDATE_LAUNCH_INFO:
                    int iIndex;
                    if (int.TryParse(strText, out iIndex))
                        iProfileIndex = iIndex;
                    LoadLaunchInfo();
                    break;
                case REQUEST_KEYBOARD_NAME: Reply(RESPONSE_KEYBOARD_NAME, KEYBOARD_NAME); break;
                case KEY_CHECK: bKeyCheck = strText == "1"; break;
                case DESTROY_AGENT: if (Quit != null) Quit(); break;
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
            if (bKeyCheck)
                Reply(KEY_CHECK, iVkCode.ToString());

            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                    if (KeyTable.VIRTUAL_KEY_CODE[i, j] == iVkCode && !string.IsNullOrEmpty(strLaunch[i, j]))
                        Launch(strLaunch[i, j]);

            return (bBlockAltTab && bAlt && iVkCode == VK_TAB) || (bBlockAltF4 && bAlt && iVkCode == VK_F4)
                || (bBlockWin && (iVkCode == VK_LWIN || iVkCode == VK_RWIN));
        }
    }
}
