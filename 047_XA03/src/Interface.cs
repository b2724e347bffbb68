using System;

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
                if (protocolInfo.fwInfo.byteVersion[1] < 10)
                    MINOR = "0" + MINOR;
                if (protocolInfo.fwInfo.byteVersion[0] < 10)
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
            byte[] byteKey = BitConverter.GetBytes(iSourceKeyCode);
            byte[] byteKey2 = BitConverter.GetBytes(iTargetKeyCode);

            Array.Copy(byteKey, 0, protocolInfo.keyChange.byteSourceKey, 0, 2);
            Array.Copy(byteKey2, 0, protocolInfo.keyChange.byteTargetKey, 0, 2);

            bSuccess = Protocol.getInstance().setWritableData(0x20, protocolInfo);// change key on current profile and store it in flash
            bSuccess = Protocol.getInstance().executeProfileFlashCmd(0x55, 0);// save to flash

            return bSuccess;
        }

        private static readonly string[] PROFILE_KEYS = { "Keyboard Func", "Keyboard Func-Key Code", "Mouse Func", "Mouse Func-Key Code",
            "Assigned Macro", "Assigned Macro Name", "Launch", "Launch-Program", "Launch-Website", "Multimedia", "Multimedia-Key Code",
            "Windows Shortcuts", "Disable", "Selected Mode" };

        // The Customize page's SAVE: each key's assignment (KeyAssignment, set by the key dialog) goes to the keyboard
        // (its keyboard, mouse or multimedia code, 0 when disabled, its own key otherwise) and to the agent's
        // Config_XA03\profile<n>.ini, the sections of IniHelper.CreateDefaultIni, where the agent reads the launches
        // from. Launch is -1 unless the key is in launch mode (the store starts at 0, a program launch).
        public void saveKeyAssignment(int iProfileIndex)
        {
            KeyAssignment ka = KeyAssignment.getInstance();
            XA03Agent.IniHelper.getInstance().setProfileIndex(iProfileIndex);
            for (int i = 0; i < COL; i++)
                for (int j = 0; j < ROW; j++)
                {
                    int iMode = ka.iSelectedMode[i, j];
                    if (KeyTable.KEY_CODE[i, j] != 0)
                        changeKey(KeyTable.KEY_CODE[i, j], iMode == 1 ? ka.iKbFuncKeyCode[i, j] : iMode == 2 ? ka.iMsFuncKeyCode[i, j]
                                                         : iMode == 5 ? ka.iMultimediaKeyCode[i, j] : iMode == 7 ? 0x00 : 0xFF);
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
