/*
 * What the agent does with each WM_COPYDATA message of the plug-in (046 ProtocolInfo.COPYDATA, sent by its
 * SendDataToAgent): gaming-mode blocking of Alt+Tab, Alt+F4 and the Windows keys, the fan-turbo flag, and reloading
 * the launch keys after the plug-in saved or reset its key map. The launch keys come from the key map the plug-in
 * writes (XmlHelper's profile<n>.xml: strLaunch 0 = program, 1 = website); the gaming-mode flags start from what the
 * plug-in keeps in the profile ini ([GAMING MODE] AltTab/AltF4). KeyDown is called by the keyboard hook and says
 * whether the key is swallowed.
 */
using System;
using System.Diagnostics;
using System.IO;
using DordeLix;

namespace XA02Agent
{
    public class Agent
    {
        public const int CYBELIO_DISABLE_ALTTAB = 0x7001;
        public const int CYBELIO_DISABLE_ALT4 = 0x7002;
        public const int CYBELIO_DISABLE_WIN = 0x7003;
        public const int CYBELIO_FAN_TURBO = 0x7004;
        public const int CYBELIO_PROFILE_SWITCH = 0x7005;

        private const int VK_TAB = 0x09, VK_F4 = 0x73, VK_LWIN = 0x5B, VK_RWIN = 0x5C;
        private const int COL = 16, ROW = 8;

        public bool bBlockAltTab, bBlockAltF4, bBlockWin, bFan;
        public int iProfileIndex = 1;
        public string[,] strLaunch = new string[COL, ROW];

        // Where launches go; Process.Start by default.
        public Action<string> Launch = path => Process.Start(path);

        public Agent()
        {
            // The profile store starts with its default profile.
            IniHelper ini = IniHelper.getInstance();
            string strDir = Path.GetDirectoryName(typeof(Agent).Assembly.Location) + "\\Config_XA02\\";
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
                case CYBELIO_DISABLE_ALTTAB: bBlockAltTab = strText == "1"; break;
                case CYBELIO_DISABLE_ALT4: bBlockAltF4 = strText == "1"; break;
                case CYBELIO_DISABLE_WIN: bBlockWin = strText == "1"; break;
                case CYBELIO_FAN_TURBO: bFan = strText == "1"; break;
                case CYBELIO_PROFILE_SWITCH:
                    int iIndex;
                    if (int.TryParse(strText, out iIndex))
                        iProfileIndex = iIndex;
                    LoadLaunchInfo();
                    break;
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
            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                    if (KeyTable.VIRTUAL_KEY_CODE[i, j] == iVkCode && !string.IsNullOrEmpty(strLaunch[i, j]))
                        Launch(strLaunch[i, j]);

            return (bBlockAltTab && bAlt && iVkCode == VK_TAB) || (bBlockAltF4 && bAlt && iVkCode == VK_F4)
                || (bBlockWin && (iVkCode == VK_LWIN || iVkCode == VK_RWIN));
        }
    }
}
