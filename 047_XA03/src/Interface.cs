using System;
using System.IO;
using MacroSettings = IxdaDex.MacroSettings;

namespace XA03
{
    /// <summary>
    /// The device-level calls of this plug-in (UniversalInterface, Customize_KeyAssignment) over its own Protocol
    /// (VID 0x0B05 / PID 0x1900). 045_X801's Interface has the same calls over 009's Protocol, whose interface-3
    /// reader drives 009's own MainPage and has no mic-mute branch, so it cannot serve here.
    /// </summary>
    public class Interface
    {
        const int COL = 16;
        const int ROW = 8;

        private static Interface m_instance = null;

        public static Interface getInstance()
        {
            if (m_instance == null)
                m_instance = new Interface();
            return m_instance;
        }

        // Firmware version "major.minor.revision" from the 0x12 info reply (bytes 2, 1, 0 of the version, hex).
        public String getFwVersion(int iIndex)
        {
            try
            {
                ProtocolInfo protocolInfo;
                Protocol.getInstance().getInfo(0, out protocolInfo);

                String MAJOR = Convert.ToString(protocolInfo.fwInfo.byteVersion[2], 16);
                String MINOR = Convert.ToString(protocolInfo.fwInfo.byteVersion[1], 16);
                String REVISION = Convert.ToString(protocolInfo.fwInfo.byteVersion[0], 16);
                if (protocolInfo.fwInfo.byteVersion[1] < 16)
                    MINOR = "0" + MINOR;
                if (protocolInfo.fwInfo.byteVersion[0] < 16)
                    REVISION = "0" + REVISION;
                return MAJOR + "." + MINOR + "." + REVISION;
            }
            catch (Exception)
            {
                return "0.00.00";
            }
        }

        // Layout size (1 = 104, 2 = 105) and language of the keyboard; 104 US when the device does not answer.
        public byte[] getCybeLioLayout()
        {
            byte[] bytepLayout = { 0x01, 0x01 };
            try
            {
                ProtocolInfo protocolInfo;
                if (Protocol.getInstance().getMultiLayout(18, out protocolInfo))
                    Array.Copy(protocolInfo.multilayout.byteLayout, 0, bytepLayout, 0, 2);
            }
            catch (Exception)
            {
            }
            return bytepLayout;
        }

        // The key-assignment page whose layout turns a macro's virtual key codes into keys (as in 045's Interface).
        public static Func<int, int, int> ConvertVirtualKeyCode = (iCol, iRow) => Customize.getInstance().ConvertVirtualKeyCode(iCol, iRow);

        // Nothing is undone on the keyboard here (as in 045's Interface): the key's next assignment is written over it.
        public bool cancelMacro(int iMacroIndex)
        {
            return true;
        }

        // As 045's Interface: the key's new code on the current profile, stored in flash.
        public bool changeKey(int iSourceKeyCode, int iTargetKeyCode)
        {
            bool bSuccess = false;
            ProtocolInfo protocolInfo = new ProtocolInfo();
            byte[] byteSourceKey = BitConverter.GetBytes(iSourceKeyCode);
            byte[] byteTargetKey = BitConverter.GetBytes(iTargetKeyCode);

            Array.Copy(byteSourceKey, 0, protocolInfo.keyChange.byteSourceKey, 0, 2);
            Array.Copy(byteTargetKey, 0, protocolInfo.keyChange.byteTargetKey, 0, 2);

            bSuccess = Protocol.getInstance().setWritableData(0x20, protocolInfo);// change key on current profile and store it in flash
            bSuccess = Protocol.getInstance().executeProfileFlashCmd(0x55, 0);// save to flash

            return bSuccess;
        }

        public bool setMacro(int iMacroIndex, int iCol, int iRow, String[] strMacro)
        {
            if (strMacro.Length <= 1)
                return false;

            ProtocolInfo protocolInfo = new ProtocolInfo();
            protocolInfo.macroChoose.iMacroIndex = iMacroIndex;
            protocolInfo.macroChoose.byteMacroKeyByte = Convert.ToByte(KeyTable.KEY_CODE[iCol, iRow]);

            if (strMacro[strMacro.Length - 1].Trim().Equals("0"))   // toggle
                protocolInfo.macroChoose.byteMacroType = 0x03;
            else if (strMacro[strMacro.Length - 1].Trim().Equals("1"))// repeat
                protocolInfo.macroChoose.byteMacroType = 0x01;
            else                                                    // other degree of repeat mode
            {
                protocolInfo.macroChoose.byteMacroType = 0x02;
                protocolInfo.macroChoose.iTimes = Convert.ToInt32(strMacro[strMacro.Length - 1].Trim());
            }

            // calculating Delay() command
            int iSubNumber = 0;
            for (int i = 0; i < strMacro.Length; i++)
            {
                if (strMacro[i].IndexOf("Delay") > -1)
                    iSubNumber++;
            }
            Protocol.getInstance().setWritableData(24, protocolInfo);// set mode type

            protocolInfo.macroFlash.macroSettings = new MacroSettings[strMacro.Length - 1 - iSubNumber + 1];// padding 0xff for end of macro and remove last element for repeat mode
            protocolInfo.macroFlash.nLength = protocolInfo.macroFlash.macroSettings.Length;

            for (int i = 0; i < protocolInfo.macroFlash.macroSettings.Length; i++)
                protocolInfo.macroFlash.macroSettings[i] = new MacroSettings();

            //resolve strMacro[] info to protocal struct
            int j = 0;
            for (int i = 0; i < strMacro.Length - 1; i++)
            {
                strMacro[i] = strMacro[i].Trim();
                if (strMacro[i].IndexOf("Press") > -1)
                    protocolInfo.macroFlash.macroSettings[j].strKeyEvent = "001";
                else if (strMacro[i].IndexOf("Release") > -1)
                    protocolInfo.macroFlash.macroSettings[j].strKeyEvent = "010";

                // resolve virtual key code to protocol key code
                int iIndex = strMacro[i].LastIndexOf(',');
                String strValue = strMacro[i].Substring(iIndex + 1, strMacro[i].Length - iIndex - 1);
                int iVariable = Convert.ToInt32(strValue);
                for (int col = 0; col < COL; col++)
                {
                    for (int row = 0; row < ROW; row++)
                    {
                        if (ConvertVirtualKeyCode(col, row).Equals(iVariable))
                        {
                            protocolInfo.macroFlash.macroSettings[j].byteKeyByte = Convert.ToByte(KeyTable.KEY_CODE[col, row]);
                            break;
                        }
                        else
                        {
                            if (iVariable.Equals(301))// Fan Mode
                            {
                                protocolInfo.macroFlash.macroSettings[j].strKeyPage = "01";
                                protocolInfo.macroFlash.macroSettings[j].byteKeyByte = 0xf0;
                            }
                            else if (iVariable.Equals(302))//Color Pause
                            {
                                protocolInfo.macroFlash.macroSettings[j].strKeyPage = "01";
                                protocolInfo.macroFlash.macroSettings[j].byteKeyByte = 0xf1;
                            }
                            else if (iVariable.Equals(307))//NumLock
                            {
                                protocolInfo.macroFlash.macroSettings[j].strKeyPage = "01";
                                protocolInfo.macroFlash.macroSettings[j].byteKeyByte = 0xe8;
                            }
                            else if (iVariable.Equals(306))//CapsLock
                            {
                                protocolInfo.macroFlash.macroSettings[j].strKeyPage = "01";
                                protocolInfo.macroFlash.macroSettings[j].byteKeyByte = 0xe9;
                            }
                            else if (iVariable.Equals(303))//Profile Effect Key
                            {
                                protocolInfo.macroFlash.macroSettings[j].strKeyPage = "01";
                                protocolInfo.macroFlash.macroSettings[j].byteKeyByte = 0xf2;
                            }
                        }
                    }
                }


                if (strMacro[i].IndexOf("Delay") > -1)
                {
                    iIndex = strMacro[i].IndexOf(',');
                    int iTimer = Convert.ToInt32(strMacro[i].Substring(iIndex + 1, strMacro[i].Length - iIndex - 1));
                    if (iTimer < 3)
                        iTimer = 3;
                    byte[] byteTimer = BitConverter.GetBytes(iTimer);
                    if (j > 0)
                        Array.Copy(byteTimer, 0, protocolInfo.macroFlash.macroSettings[j - 1].byteTimer, 0, 2);
                }
                else
                {
                    byte[] byteTimer = BitConverter.GetBytes(3);
                    Array.Copy(byteTimer, 0, protocolInfo.macroFlash.macroSettings[j++].byteTimer, 0,2);
                }

            }

            double dPackageNumber = 15;// 17 for 63 bytes, 15 for 57 bytes
            MacroSettings[] macroPackage = new MacroSettings[Convert.ToInt32(dPackageNumber)];
            int iPackageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(protocolInfo.macroFlash.macroSettings.Length) / dPackageNumber));
            bool bSuccess = true;
            for (int k = 0; k < iPackageCount; k++)// split macro command
            {
                ProtocolInfo protocolInfoTmp = new ProtocolInfo();
                for (int i = 0; i < Convert.ToInt32(dPackageNumber); i++)
                {

                    if (!(i + k * Convert.ToInt32(dPackageNumber) < protocolInfo.macroFlash.macroSettings.Length))
                        break;

                    if (i + k * Convert.ToInt32(dPackageNumber) == protocolInfo.macroFlash.macroSettings.Length - 1)
                    {

                        macroPackage[i] = new MacroSettings();
                        macroPackage[i].byteKeyByte = 0xff;
                        protocolInfoTmp.macroFlash.nLength = i + 1;
                        break;
                    }

                    macroPackage[i] = new MacroSettings();
                    macroPackage[i] = protocolInfo.macroFlash.macroSettings[i + k * Convert.ToInt32(dPackageNumber)];
                    protocolInfoTmp.macroFlash.nLength = i + 1;

                }
                protocolInfoTmp.macroFlash.macroSettings = macroPackage;

                if (k == 0)
                    bSuccess = Protocol.getInstance().executeMacroFlash(0, protocolInfo, protocolInfoTmp) && bSuccess;
                else
                    bSuccess = Protocol.getInstance().executeMacroFlash(1, protocolInfo, protocolInfoTmp) && bSuccess;

            }
            bSuccess = Protocol.getInstance().executeProfileFlashCmd(0x55, 0) && bSuccess;

            return bSuccess;
        }

        // The macros of the Windows shortcuts, in the order of KeyTable.WINDOWS_SHORTCUTS (045's Customize.execueChange).
        private static readonly string[][] WINDOWS_SHORTCUT_MACROS = {
            new string[] { "Press,L-Win,91", "Delay,10 ", "Press,D,68", "Release,D,68", "Delay,10 ", "Release,L-Win,91","1" },
            new string[] { "Press,L-Alt,164", "Delay,10 ", "Press,Tab,9", "Delay,10 ", "Release,Tab,9", "Release,L-Alt,164","1" },
            new string[] { "Press,L-Alt,164", "Delay,10 ", "Press,F4,115", "Release,F4,115", "Delay,10 ", "Release,L-Alt,164","1" },
            new string[] { "Press,L-Ctrl,162", "Delay,10 ", "Press,X,88", "Release,X,88", "Delay,10 ", "Release,L-Ctrl,162","1" },
            new string[] { "Press,L-Ctrl,162", "Delay,10 ", "Press,C,67", "Release,C,67", "Delay,10 ", "Release,L-Ctrl,162","1" },
            new string[] { "Press,L-Ctrl,162", "Delay,10 ", "Press,V,86", "Release,V,86", "Delay,10 ", "Release,L-Ctrl,162","1" } };

        private static readonly string[] PROFILE_KEYS = { "Keyboard Func", "Keyboard Func-Key Code", "Mouse Func", "Mouse Func-Key Code",
            "Assigned Macro", "Assigned Macro Name", "Launch", "Launch-Program", "Launch-Website", "Multimedia", "Multimedia-Key Code",
            "Windows Shortcuts", "Disable", "Selected Mode" };

        // The Customize page's SAVE: each key's assignment (KeyAssignment, set by the key dialog) goes to the keyboard
        // (its keyboard, mouse or multimedia code, 0 when disabled, its own key otherwise) and to the agent's
        // Config_XA03\profile<n>.ini, the sections of IniHelper.CreateDefaultIni, where the agent reads the launches
        // from. Launch is -1 unless the key is in launch mode (the store starts at 0, a program launch). As 045's
        // Customize, a macro key gets its .GMAC (from the folder the key dialog lists) and a Windows-shortcut key its
        // shortcut's macro, on the profile's last macro slots (the keyboard's count of them, 0x40 0x20, as 046 reads it).
        public void saveKeyAssignment(int iProfileIndex)
        {
            KeyAssignment ka = KeyAssignment.getInstance();
            string strMacroDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro\\";
            ProtocolInfo info;
            int SIZE_MACRO_EACH_PROFILE = Protocol.getInstance().getConstantValue(0x20, out info) ? info.constantValue.byteSizeMacroEachProfile : 0;
            XA03Agent.IniHelper.getInstance().setProfileIndex(iProfileIndex);
            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                {
                    int iMode = ka.iSelectedMode[i, j];
                    if (KeyTable.KEY_CODE[i, j] != 0)
                        changeKey(KeyTable.KEY_CODE[i, j], iMode == 1 ? ka.iKbFuncKeyCode[i, j] : iMode == 2 ? ka.iMsFuncKeyCode[i, j]
                                                         : iMode == 5 ? ka.iMultimediaKeyCode[i, j] : iMode == 7 ? 0x00 : 0xFF);
                    if (iMode == 3 && ka.iAssignedMacro[i, j] >= 0 && File.Exists(strMacroDir + ka.strAssignedMacroName[i, j] + ".GMAC"))
                        setMacro(ka.iAssignedMacro[i, j], i, j, File.ReadAllText(strMacroDir + ka.strAssignedMacroName[i, j] + ".GMAC").Replace('\r', ' ').Trim().Split('\n'));
                    if (iMode == 6 && ka.iWindowsShortcuts[i, j] >= 0)
                        setMacro(SIZE_MACRO_EACH_PROFILE - 1 - ka.iWindowsShortcuts[i, j], i, j, WINDOWS_SHORTCUT_MACROS[ka.iWindowsShortcuts[i, j]]);
                    object[] values = { ka.strKbFunc[i, j], ka.iKbFuncKeyCode[i, j], ka.iMsFunc[i, j], ka.iMsFuncKeyCode[i, j],
                        ka.iAssignedMacro[i, j], ka.strAssignedMacroName[i, j], iMode == 4 ? ka.iLaunch[i, j] : -1, ka.strLaunchProgram[i, j],
                        ka.strLaunchWebsite[i, j], ka.iMultimedia[i, j], ka.iMultimediaKeyCode[i, j], ka.iWindowsShortcuts[i, j], ka.iDisable[i, j], iMode };
                    for (int k = 0; k < values.Length; k++)
                        XA03Agent.IniHelper.getInstance().setProfile("KeyAssignment-" + i + "," + j, PROFILE_KEYS[k], Convert.ToString(values[k]));
                }
        }

        // The key counts of the stats mode: key logs 0x80..0x82 hold 56 + 56 + 16 counts, column by column.
        public bool getKeyStats(out int[,] iKeyCount2D)
        {
            bool bSuccess = false;
            int[] iKeyCount = new int[COL * ROW];
            iKeyCount2D = new int[COL, ROW];
            for (int i = 0x80; i <= 0x82; i++)
            {
                int[] iKeyCountTmp;
                bSuccess = Protocol.getInstance().getKeyLog(i, out iKeyCountTmp);
                if (!bSuccess)
                    return false;
                Array.Copy(iKeyCountTmp, 0, iKeyCount, (i - 0x80) * 56, i < 0x82 ? 56 : COL);
            }
            for (int i = 0; i < COL; i++)
                for (int k = 0; k < ROW; k++)
                    iKeyCount2D[i, k] = iKeyCount[i * ROW + k];
            return bSuccess;
        }
    }
}
