/*
 * Turns requests for firmware version, lighting effects, macros, key remapping, key statistics and
 * frame values into ProtocolInfo records and passes them to the Protocol singleton, then usually
 * commits the change with executeProfileFlashCmd(0x55, 0). The local update check reads an INI
 * file under the executable's folder and compares its target version with the firmware version.
 * getFwVersion must run before that comparison, because it fills strCurrentFW, which
 * CheckLocalUpdate then parses. Macro text lines become MacroSettings records, which are sent in
 * packages of 15. The agent helpers start or signal a separate X801Agent process, found by its
 * window class and title.
 */
using System;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;

using System.IO;
using System.Reflection;
using System.Diagnostics;

// interface of source code

namespace X801
{
    /// <summary>
    /// Lazily created singleton; strCurrentFW and m_upgradeInfo are the only fields that carry
    /// results from one call to the next.
    /// </summary>
    public class Interface
    {
        const uint WM_CLOSE = 0x0010;
        private UpgradeInfo m_upgradeInfo;
        private UpgradeInfo m_upgradeInfo_20P;//Upgrade BribetorKB 20~24
        /// <summary>
        /// COL by ROW gives the 16 x 8 = 128-cell key matrix used by setMacro's key search and by
        /// getKeyStats' reshaping.
        /// </summary>
        const int COL = 16;
        const int ROW = 8;
        /// <summary>
        /// Dotless firmware version written by getFwVersion, e.g. "10205" for 1.02.05, and parsed
        /// as an integer by CheckLocalUpdate.
        /// </summary>
        private String strCurrentFW;

        private static Interface m_instance = null;

        /// <summary>
        /// Returns the same object on every call after the first one.
        /// </summary>
        public static Interface getInstance()
        {
            if (m_instance == null)
                m_instance = new Interface();
            return m_instance;
        }
  
        public bool m_bCheckUpdate_BribetorKB = false;
        public bool m_bCheckUpdate_80p = false;
        public bool m_bCheckUpdate_20P = false;
        /// <summary>
        /// Set by CheckLocalUpdate to whether the installed firmware is older than TARGET_VER.
        /// </summary>
        public bool m_bCheckUpdate = false;

        public bool bLocalUpgrade = false;
        private int iPercent = 0;
        public bool bUpdating = false;
        private int m_iReturnCode = -1;
        private System.Timers.Timer m_tFwUpdateProgress = null;
        private int m_nCountFwUpdateProgress = 0;
        private Process m_updateToolProc = null;

        #region Dll Import

        public delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);
        public UpgradeCallback upgradeCallback;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern Int32 WritePrivateProfileString(String section, String key, String val, String filePath);

        /// <summary>
        /// GetPrivateProfileString fills retVal with the INI value or, when the key is missing,
        /// with the given default; CheckLocalUpdate passes "0" so missing numbers parse as zero.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern Int32 GetPrivateProfileString(String section, String key, String def, StringBuilder retVal, Int32 size, String filePath);

        /// <summary>
        /// Used to detect a running agent by window class and title, with no process enumeration.
        /// </summary>
        [DllImport("User32.dll")]
        extern public static IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern Int32 ToUnicodeEx(UInt32 wVirtKey, UInt32 wScanCode, byte[] lpKeyState, [Out, MarshalAs(UnmanagedType.LPWStr, SizeParamIndex = 3)]StringBuilder pwszBuff, Int32 cchBuff, UInt32 wFlags, IntPtr dwhkl);
       
        #endregion

        public Interface() { }

        // The key-assignment page whose layout turns a macro's virtual key codes into keys (007 points it at its own).
        public static Func<int, int, int> ConvertVirtualKeyCode = (iCol, iRow) => Customize.getInstance().ConvertVirtualKeyCode(iCol, iRow);

        // get flare firmware version
        public String getFwVersion(int iClaymoreIndex)
        {
            String MAJOR = "0";
            String MINOR = "00";
            String REVISION = "00";
            try
            {
                bool bSuccess = false;
                ProtocolInfo protocolInfo = new ProtocolInfo();

                // Fields are read from protocolInfo whatever bSuccess holds; if any access throws,
                // control goes to the catch below.
                bSuccess = Protocol.getInstance().getInfo(0, out protocolInfo);

                byte[] bytepData = new byte[4];
                Buffer.BlockCopy(protocolInfo.fwInfo.byteSizeThisPage, 0, bytepData, 0, 2);
                int iTemp = BitConverter.ToInt32(bytepData, 0);

                // byteVersion is stored lowest part first: index 2 is major, index 0 is revision,
                // and each is written as lowercase hex text.
                MAJOR = Convert.ToString(protocolInfo.fwInfo.byteVersion[2], 16);
                MINOR = Convert.ToString(protocolInfo.fwInfo.byteVersion[1], 16);
                REVISION = Convert.ToString(protocolInfo.fwInfo.byteVersion[0], 16);

                // Minor and revision are padded to two hex digits; bytes {0x05, 0x02, 0x01} give
                // "1.02.05" and strCurrentFW "10205".
                if (Convert.ToInt32(protocolInfo.fwInfo.byteVersion[1]) < 16)
                    MINOR = "0" + MINOR;
                if (Convert.ToInt32(protocolInfo.fwInfo.byteVersion[0]) < 16)
                    REVISION = "0" + REVISION;

                strCurrentFW = MAJOR + MINOR + REVISION;
                return MAJOR + "." + MINOR + "." + REVISION;
            }
            catch (Exception ex)
            {
                // On any exception the fixed text "0.00.00" is returned and strCurrentFW keeps its
                // previous value, which is null if no read has succeeded before.
                return "0.00.00";
            }
        }

        /// <summary>
        /// Returns the device's hot-key byte, or 0 when the out argument comes back null.
        /// </summary>
        public byte getSpecialKeyCB()
        {
            byte byteResult = 0;
            ProtocolInfo protocolInfo = new ProtocolInfo();
            protocolInfo.specialkey.byteHotKey = 0;

            Protocol.getInstance().getSpecialKey(0, out protocolInfo);
            if(protocolInfo!=null)
                 byteResult = protocolInfo.specialkey.byteHotKey;

            return byteResult;
        }

        //Get CybeLio layout setting.
        public byte[] getCybeLioLayout()
        {
            // This default {0x01, 0x01} is returned whenever reading or copying the layout throws.
            byte[] bytepLayout = { 0x01, 0x01 };
            try
            {

                bool bSuccess = false;
                ProtocolInfo protocolInfo = new ProtocolInfo();

                // Layout page 18 is read, and only its first two layout bytes are copied into the
                // result.
                bSuccess = Protocol.getInstance().getMultiLayout(18, out protocolInfo);

                Array.Copy(protocolInfo.multilayout.byteLayout, 0, bytepLayout, 0, 2);
                return bytepLayout;
            }
            catch (Exception ex)
            {
                return bytepLayout;
            }
        }

        /// <summary>
        /// Always reports success and performs no check.
        /// </summary>
        public bool CheckLiveUpdate()
        {
            return true;
        }

        /// <summary>
        /// Reads setLayout.ini, builds m_upgradeInfo, compares the target version with the device
        /// firmware and tells MainPage the outcome; it returns true only when the firmware is
        /// older.
        /// </summary>
        public bool CheckLocalUpdate()
        {
            ProtocolInfo protocolInfo = new ProtocolInfo();

            m_bCheckUpdate = false;
            String strInstallPath = String.Empty;
            StringBuilder strName = new StringBuilder(512);
            StringBuilder strLayout = new StringBuilder(512);
            StringBuilder stbTarget_ver = new StringBuilder(512);
            StringBuilder stbExeNmae = new StringBuilder(512);
            strInstallPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Upgrade_XA02\\CHARM";

            Protocol.getInstance().getMultiLayout(18, out protocolInfo);
            int iTargetVer;
            int iLayout;
            int nKBLayout = 1;

            // The US folder is appended unconditionally, so the INI path is always <exe
            // dir>\Upgrade_XA02\CHARM\US\setLayout.ini.
            strInstallPath = strInstallPath + "\\US";

            strInstallPath = strInstallPath + "\\setLayout.ini";
            
            // A missing TARGET_VER reads as "0", so no update is flagged; a missing EXE NAME
            // produces an exe path ending in 0.exe.
            GetPrivateProfileString("LAYOUT", "Name", "0", strName, 512, strInstallPath);
            GetPrivateProfileString("LAYOUT", "Layout", "0", strLayout, 512, strInstallPath);
            GetPrivateProfileString("FWUPDATE", "TARGET_VER", "0", stbTarget_ver, 512, strInstallPath);
            GetPrivateProfileString("EXE", "NAME", "0", stbExeNmae, 512, strInstallPath);


            // int.Parse throws FormatException on non-numeric INI text, and nothing here catches
            // it, so the exception reaches the caller.
            iTargetVer = int.Parse(stbTarget_ver.ToString());
            iLayout = int.Parse(strLayout.ToString());

            m_upgradeInfo = new UpgradeInfo();

            m_upgradeInfo.iTarget = 0;
            m_upgradeInfo.strName = strName.ToString();
            m_upgradeInfo.iVersion = iTargetVer;
            // The tool path is the INI's folder plus NAME and ".exe", e.g. NAME=setupTool gives
            // ...\US\setupTool.exe.
            m_upgradeInfo.strExePath = System.IO.Path.GetDirectoryName(strInstallPath) + "\\" + stbExeNmae.ToString() + ".exe";//setupTool

            int CurrentFW = 0; 
            // Called only for its side effect of filling strCurrentFW; the return value is
            // discarded.
            getFwVersion(0);
            // Example: firmware 1.02.05 gives 10205; with TARGET_VER=10206, 10205 < 10206 sets the
            // flag.
            CurrentFW = int.Parse(strCurrentFW);
            if( CurrentFW < iTargetVer)
                m_bCheckUpdate = true;
            else
                m_bCheckUpdate = false; 
            // MainPage receives the INI path, tool path and flag whether or not an update is
            // needed.
            MainPage.getInstance().iniPath(strInstallPath, m_upgradeInfo.strExePath, m_bCheckUpdate);

            if (m_bCheckUpdate)
                return true;
            else
                return false;
        }

        public void upgrade()
        {

        }

        /// <summary>
        /// Writes the effect list through writable page 44, waits 20 ms on the calling thread, then
        /// saves the profile to flash; effectModeData must hold at least one non-null entry, or
        /// indexing it throws.
        /// </summary>
        public bool setEffect(int iEffectType, EffectModeData[] effectModeData)
        {

            bool bSuccess = false;

            ProtocolInfo protocolInfo = new ProtocolInfo();
            protocolInfo.nChooseCustom = 0;// custom == 0; preset == 1;
            protocolInfo.effectChoose.byteSelectedEffect = effectModeData[0].byteSelectedEffect;


            OutputDebugString("[CybeLio][Interface][setEffect] Static");
            protocolInfo.effectModeData = effectModeData;
            bSuccess = Protocol.getInstance().setWritableData(44, protocolInfo);


            OutputDebugString("[CybeLio][Interface][setEffect] SaveProfile");
            Thread.Sleep(20);
            // The flash command is evaluated before && bSuccess, so the save runs even if the data
            // write failed; the result is true only when both succeed.
            bSuccess = Protocol.getInstance().executeProfileFlashCmd(0x55, 0) && bSuccess;

            return bSuccess;
        }

        /// <summary>
        /// Selects a profile through page 0; unlike most setters here, it does not issue the flash
        /// save.
        /// </summary>
        public bool applyProfile(int iProfileIndex)
        {
            bool bSuccess = false;

            ProtocolInfo protocolInfo = new ProtocolInfo();
            protocolInfo.profile.iProfileIndex = iProfileIndex;

            bSuccess = Protocol.getInstance().setWritableData(0, protocolInfo);
            if (!bSuccess)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Only type 0x2C is served; any other type returns false with a freshly constructed
        /// ProtocolInfo.
        /// </summary>
        public bool getProfileInfo(int iType, out ProtocolInfo protocolInfo)
        {
            protocolInfo = new ProtocolInfo();

            bool bSuccess = false;
            if (iType == 0x2C)
            {
                bSuccess = Protocol.getInstance().getWritableData(0x2C, out protocolInfo);// get mode info
                if (!bSuccess)
                    return false;
            }
            else
                return false;

            return true;

        }

        /// <summary>
        /// Does nothing and always returns true.
        /// </summary>
        public bool cancelMacro(int iMacroIndex)
        {
            return true;
        }
        /// <summary>
        /// Each entry except the last is an action such as "Press,65", "Release,65" or "Delay,50",
        /// and the last entry is the repeat setting; arrays with one entry or fewer are rejected.
        /// </summary>
        public bool setMacro(int iMacroIndex, int iCol, int iRow, String[] strMacro)
        {
            if (strMacro.Length <= 1)
                return false;

            ProtocolInfo protocolInfo = new ProtocolInfo();
            protocolInfo.macroChoose.iMacroIndex = iMacroIndex;
            // The trigger key is stored as the KEY_CODE of the (iCol, iRow) matrix cell.
            protocolInfo.macroChoose.byteMacroKeyByte = Convert.ToByte(KeyTable.KEY_CODE[iCol, iRow]);

            if (strMacro[strMacro.Length - 1].Trim().Equals("0"))   // toggle
                protocolInfo.macroChoose.byteMacroType = 0x03;
            else if (strMacro[strMacro.Length - 1].Trim().Equals("1"))// repeat
                protocolInfo.macroChoose.byteMacroType = 0x01;
            else                                                    // other degree of repeat mode
            {
                protocolInfo.macroChoose.byteMacroType = 0x02;
                // Example: a last entry "5" gives type 0x02 with iTimes 5; text that is not a
                // number makes Convert.ToInt32 throw.
                protocolInfo.macroChoose.iTimes = Convert.ToInt32(strMacro[strMacro.Length - 1].Trim());
            }

            // calculating Delay() command
            int iSubNumber = 0;
            // Delay lines get no slot of their own; their time is attached to the preceding key
            // event, so they are counted here to size the slot array.
            for (int i = 0; i < strMacro.Length; i++)
            {
                if (strMacro[i].IndexOf("Delay") > -1)
                    iSubNumber++;
            }
            // The macro type and trigger key are sent before any action data.
            Protocol.getInstance().setWritableData(24, protocolInfo);// set mode type

            // Example: {"Press,65","Delay,50","Release,65","1"} gives 4 - 1 - 1 + 1 = 3 slots: two
            // key events plus one end-marker slot.
            protocolInfo.macroFlash.macroSettings = new MacroSettings[strMacro.Length - 1 - iSubNumber + 1];// padding 0xff for end of macro and remove last element for repeat mode
            protocolInfo.macroFlash.nLength = protocolInfo.macroFlash.macroSettings.Length;

            for (int i = 0; i < protocolInfo.macroFlash.macroSettings.Length; i++)
                protocolInfo.macroFlash.macroSettings[i] = new MacroSettings();

            //resolve strMacro[] info to protocal struct
            int j = 0;
            // Skips the last entry, the repeat setting; j counts filled slots and advances only on
            // non-Delay lines.
            for (int i = 0; i < strMacro.Length - 1; i++)
            {
                strMacro[i] = strMacro[i].Trim();
                // Press and Release set the event bits "001" and "010"; Delay lines set no event.
                if (strMacro[i].IndexOf("Press") > -1)
                    protocolInfo.macroFlash.macroSettings[j].strKeyEvent = "001";
                else if (strMacro[i].IndexOf("Release") > -1)
                    protocolInfo.macroFlash.macroSettings[j].strKeyEvent = "010";

                // resolve virtual key code to protocol key code
                int iIndex = strMacro[i].LastIndexOf(',');
                // Takes the text after the last comma, e.g. "Press,65" gives 65.
                String strValue = strMacro[i].Substring(iIndex + 1, strMacro[i].Length - iIndex - 1);
                int iVariable = Convert.ToInt32(strValue);
                // Scans every matrix cell for one whose virtual key code, as returned by
                // ConvertVirtualKeyCode, equals the value, and stores that cell's KEY_CODE.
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
                            // Codes 301, 302, 303, 306 and 307 have no matrix cell; they are
                            // written with key page "01" and a fixed key byte instead.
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


                // The delay value is taken after the first comma, raised to at least 3, and its
                // first two bytes overwrite the timer of the previous slot; a Delay before any key
                // event is dropped.
                if (strMacro[i].IndexOf("Delay") > -1)
                {
                    iIndex = strMacro[i].IndexOf(',');
                    int iTimer = Convert.ToInt32(strMacro[i].Substring(iIndex + 1, strMacro[i].Length - iIndex - 1));
                    if (iTimer < 3)
                        iTimer = 3;
                    // Example: "Delay,50" puts bytes 0x32, 0x00 into slot j-1's timer on
                    // little-endian hardware.
                    byte[] byteTimer = BitConverter.GetBytes(iTimer);
                    if (j > 0)
                        Array.Copy(byteTimer, 0, protocolInfo.macroFlash.macroSettings[j - 1].byteTimer, 0, 2);
                }
                else
                {
                    // Every key event starts with a timer of 3, which a following Delay line may
                    // replace; j++ moves to the next slot.
                    byte[] byteTimer = BitConverter.GetBytes(3);
                    Array.Copy(byteTimer, 0, protocolInfo.macroFlash.macroSettings[j++].byteTimer, 0,2);
                }

            }

            // 15 settings go into each package; the package count is ceil(slots / 15), e.g. 3
            // slots give 1 package and 31 give 3.
            double dPackageNumber = 15;// 17 for 63 bytes, 15 for 57 bytes
            // One buffer is reused for every package, so nLength, not the array length, tells how
            // many entries are current.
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

                    // The final slot of the whole list becomes a new setting with key byte 0xff,
                    // the end marker, and the package ends there.
                    if (i + k * Convert.ToInt32(dPackageNumber) == protocolInfo.macroFlash.macroSettings.Length - 1)
                    {

                        macroPackage[i] = new MacroSettings();
                        macroPackage[i].byteKeyByte = 0xff;
                        protocolInfoTmp.macroFlash.nLength = i + 1;
                        break;
                    }

                    macroPackage[i] = new MacroSettings();
                    // Copies the reference to the prepared setting for this position, i + k*15.
                    macroPackage[i] = protocolInfo.macroFlash.macroSettings[i + k * Convert.ToInt32(dPackageNumber)];
                    protocolInfoTmp.macroFlash.nLength = i + 1;

                }
                protocolInfoTmp.macroFlash.macroSettings = macroPackage;

                // The first package is sent with argument 0 and each later package with 1, along
                // with the full protocolInfo.
                if (k == 0)
                    bSuccess = Protocol.getInstance().executeMacroFlash(0, protocolInfo, protocolInfoTmp) && bSuccess;
                else
                    bSuccess = Protocol.getInstance().executeMacroFlash(1, protocolInfo, protocolInfoTmp) && bSuccess;

            }
            // One flash save follows all packages, and the return value is false if any package or
            // the save failed.
            bSuccess = Protocol.getInstance().executeProfileFlashCmd(0x55, 0) && bSuccess;

            return bSuccess;
        }

        /// <summary>
        /// First writes the group map with effect index 0 through 0xa0, then sends the group's
        /// non-zero effects through 0xa0 in batches of four.
        /// </summary>
        public bool setEffectGroup(ProtocolInfo protocolInfo)
        {
            bool bSuccess = false;
            protocolInfo.groupMap.byteEffectIndex = 0;
            bSuccess = Protocol.getInstance().setCEWritableData(0xa0, 0, protocolInfo);// 0xff come from customize key

            int iEffectNumber=0;

            protocolInfo.groupMap.byteEffectIndex = 1;
            protocolInfo.effectModeData = new EffectModeData[4];  
            for (int i = 0; i < protocolInfo.groupMap.effectModeData.Length; i++)
            {
                // Every entry gets the same group index in its first two bytes.
                byte[] byteKeyIndex = BitConverter.GetBytes(protocolInfo.groupMap.iEffectGroupIndex);
                Array.Copy(byteKeyIndex, 0, protocolInfo.groupMap.effectModeData[i].byteIndex, 0, 2);// set key index number


                // A full batch is flushed when the next entry is reached. Example: six non-zero
                // effects flush four at i=4, then the remaining two after the loop with count 2.
                if (iEffectNumber >= 4)
                {
                    Protocol.getInstance().setCEWritableData(0xa0, i, protocolInfo);
                    iEffectNumber = 0;
                    protocolInfo.effectModeData = new EffectModeData[4];
                }
               
                if(protocolInfo.groupMap.effectModeData[i].byteSelectedEffect == 0)// protocolInfo.group.byteFun[i] == 0 is no apply mode, new against 640 is all group disappear, so separating for perfect compatible
                    continue;

                protocolInfo.effectModeData[iEffectNumber] = protocolInfo.groupMap.effectModeData[i];
                iEffectNumber++;

                if (protocolInfo.groupMap.effectModeData[i].byteSelectedEffect == 0x07
                                             || protocolInfo.groupMap.effectModeData[i].byteSelectedEffect == 0x04
                                             || protocolInfo.groupMap.effectModeData[i].byteSelectedEffect == 0x05)// save key index for rainbow, ripple and dimmedly
                        Protocol.getInstance().setCEWritableData(0x91, iEffectNumber - 1, protocolInfo);

            }
            if (iEffectNumber != 0)
            {
                Protocol.getInstance().setCEWritableData(0xa0, iEffectNumber, protocolInfo);
            }


            // The result reflects only this flash save; the earlier writes are not checked.
            bSuccess = Protocol.getInstance().executeProfileFlashCmd(0x55, 0);

            return bSuccess;


        }
        /// <summary>
        /// Builds five entries but configures only the first: effect 4, speed 0x3a, white
        /// foreground, black background, full lightness; the other four keep their constructor
        /// values.
        /// </summary>
        public bool setRainbow()
        {
            EffectModeData[] effectMode = null;
           

            effectMode = new EffectModeData[5];

            for (int i = 0; i < effectMode.Length; i++)
                effectMode[i] = new EffectModeData();

            effectMode[0].byteSelectedEffect = Convert.ToByte(0x4);
            effectMode[0].byteSpeed = 0x3a;
            effectMode[0].byteExt1 = 0xff;
            effectMode[0].byteExt2 = 0xff;
            effectMode[0].byteColorR = 0xff;
            effectMode[0].byteColorG = 0xff;
            effectMode[0].byteColorB = 0xff;
            effectMode[0].byteBackgroundR = 0x0;
            effectMode[0].byteBackgroundG = 0x0;
            effectMode[0].byteBackgroundB = 0x0;
            effectMode[0].byteLightness = 0xff;
            effectMode[0].strBgSink = "0";
            effectMode[0].strRandColor = "0";
            effectMode[0].strModeLightnessFade = "0";
            effectMode[0].strDirection = "00000";

            return getInstance().setEffect((int)0xf4, effectMode);
        }

        /// <summary>
        /// Fills a 16 x 8 array of per-key counts; the return value reflects only the last of the
        /// three log reads.
        /// </summary>
        public bool getKeyStats(out int[,] iKeyCount2D)
        {


            bool bSuccess = false;
            int[] iKeyCount = new int[128];
            iKeyCount2D = new int[COL, ROW];
            int[] iKeyCountTmp = new int[56];
            // Logs 128 and 129 give 56 counts each at offsets 0 and 56, and log 130 gives 16 at
            // offset 112, for a total of 128.
            for (int i = 128; i < 131; i++)
            {
                bSuccess = Protocol.getInstance().getKeyLog(i, out iKeyCountTmp);
                if (i - 128 < 2)
                    Array.Copy(iKeyCountTmp, 0, iKeyCount, (i - 128) * 56, 56);
                else
                    Array.Copy(iKeyCountTmp, 0, iKeyCount, (i - 128) * 56, COL);
            }
            int j = 0;
            // The flat list is laid out column-major: cell [i, k] takes index i*8 + k, e.g. index
            // 9 becomes column 1, row 1.
            for (int i = 0; i < COL; i++)
            {
                for (int k = 0; k < ROW; k++)
                {
                    iKeyCount2D[i, k] = iKeyCount[j++];
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Copies the first two bytes of each key code, e.g. 0x0104 becomes 04 01 on little-endian
        /// hardware; the result reflects only the flash save.
        /// </summary>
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

        public bool switchCustomEffect(bool bSwitch)
        {
            bool bSuccess = false;

            ProtocolInfo protocolInfo = new ProtocolInfo();
            ProtocolInfo protocolInfoTmp = new ProtocolInfo();
            Protocol.getInstance().getConstantValue(0x20, out protocolInfoTmp);
            // Reads constant 0x20 first and passes it along when reading the menu order from page
            // 0x29.
            bSuccess = Protocol.getInstance().getWritableData(0x29, out protocolInfo, protocolInfoTmp);

            if (bSwitch)
            {
                for (int i = 0; i < protocolInfo.menuOrder.byteMenuOrder.Length; i++)
                {
                    // Switching on turns the first 0xff slot into 0xe0; the last slot is never
                    // used. The data is written only when a slot matches.
                    if (protocolInfo.menuOrder.byteMenuOrder[i] == 0xff && i < protocolInfo.menuOrder.byteMenuOrder.Length - 1)
                    {
                        protocolInfo.menuOrder.byteMenuOrder[i] = 0xe0;
                        bSuccess = Protocol.getInstance().setWritableData(0x29, protocolInfo);
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < protocolInfo.menuOrder.byteMenuOrder.Length; i++)
                {
                    // Switching off turns the first 0xe0 back into 0xff; if there is none, nothing
                    // is written, though the flash save still runs.
                    if (protocolInfo.menuOrder.byteMenuOrder[i] == 0xe0)
                    {
                        protocolInfo.menuOrder.byteMenuOrder[i] = 0xff;
                        bSuccess = Protocol.getInstance().setWritableData(0x29, protocolInfo);
                        break;
                    }
                }
            }
            bSuccess = Protocol.getInstance().executeProfileFlashCmd(0x55, 0);

            return bSuccess;
        }

        /// <summary>
        /// Writes the multi-static data through 0xA8 and saves to flash; the returned value is the
        /// save's result.
        /// </summary>
        public bool setMultiStatic(ProtocolInfo protocolInfo)
        {
            bool bSuccess = false;

            OutputDebugString("[CybeLio][Customize_Effect][Interface] : Before to protocol" + bSuccess.ToString());

            bSuccess = Protocol.getInstance().setWritableData(0xA8, protocolInfo);

            OutputDebugString("[CybeLio][Customize_Effect][Interface] : After to protocol" + bSuccess.ToString());

            bSuccess = Protocol.getInstance().executeProfileFlashCmd(0x55, 0);

            return bSuccess;
        }

        /// <summary>
        /// Starts X801Agent.exe from the executable's folder only when no window with the agent's
        /// class and title exists, so a second copy is not launched.
        /// </summary>
        public void ExecuteCybeLioAgent()
        {
                    String strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);


            IntPtr hwnd = FindWindow("X801AgentClass", "X801AgentName");
            if(hwnd==IntPtr.Zero)
                Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\X801Agent.exe");
        }

        /// <summary>
        /// Sends an empty copy-data message tagged IPCMessage.Interaface, and only when the agent's
        /// window is found.
        /// </summary>
        public void ExitCybeLioAgent()
        {
            IntPtr hwnd = FindWindow("X801AgentClass", "X801AgentName");
            if(hwnd!= IntPtr.Zero)
                SendDataToAgent.getInstance().SendCopyData((int)IPCMessage.Interaface, "");
        }

        /// <summary>
        /// Reads frame page 0x90; effect 1 returns the breathing value, 2 the color-cycle value,
        /// and anything else returns 0.
        /// </summary>
        public int GetFrame(int iEffect)
        {
            ProtocolInfo pInfo = new ProtocolInfo();
            Protocol.getInstance().getWritableData(0x90, out pInfo);

            if (iEffect == 1)
                return Convert.ToInt32(pInfo.frame.byteBreathing);
            else if (iEffect == 2)
                return Convert.ToInt32(pInfo.frame.byteColorCycle);
            else
                return 0;
        }

        /// <summary>
        /// Sets only one field, leaving the other at its default; any other iEffect still writes
        /// the page. Values outside 0-255 make Convert.ToByte throw, and no flash save follows.
        /// </summary>
        public void SetFrame(int iEffect, int iFrame)
        {
            ProtocolInfo pInfo = new ProtocolInfo();

            if (iEffect == 1)
                pInfo.frame.byteBreathing = Convert.ToByte(iFrame);
            else if (iEffect == 2)
                pInfo.frame.byteColorCycle = Convert.ToByte(iFrame);

            Protocol.getInstance().setWritableData(0x90, pInfo);
        }
    }
}
