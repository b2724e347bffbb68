/*
 * Reads device settings from INI files through the Win32 private-profile API and assembles them
 * into a Define.DeviceInfo. ReadConfig is the entry point: it fills the common, firmware-update,
 * icon and support-function fields, and for the HID interface hands off to
 * CommunicationInterface_HID. That method parses the per-mode VID/PID/usage lists and compares
 * them against the device list in ACDeviceList.ini. CheckAcBlock reads config.ini to decide which
 * of the two match flags is set. Every read reuses one 512-character StringBuilder, which the API
 * overwrites on each call, so each value is taken from the buffer before the next call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;


namespace CysaTo_III
{
    /// <summary>
    /// One shared instance is held in m_instance, but the public constructor also exists, so
    /// callers can create instances directly.
    /// </summary>
    public class IniHelper
    {
        /// <summary>
        /// Set both by getInstance and by the constructor, so the most recently constructed
        /// IniHelper becomes the one getInstance returns.
        /// </summary>
        static IniHelper m_instance = null;
        #region ini 설정
        /// <summary>
        /// CharSet.Unicode binds these declarations to the wide-character versions of the kernel32
        /// profile functions, so non-ASCII section, key and path strings pass through unchanged.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]  
        private static extern int WritePrivateProfileString(  
            string strSection, // 섹션 명
            string strKey, // 키 값
            string strValue, // 키 값에 대한 데이터
            string strFilePath // INI 파일의 경로
            );

        /// <summary>
        /// Copies the value of the key into the buffer, or copies the default when the key or file
        /// is absent; every call in this class passes a capacity of 512.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]  
        private static extern int GetPrivateProfileString(  
            string strSection, // 섹션 명
            string strKey, // 키 값
            string strDefault, // 키 값에서 찾을 수 없을 경우 반환될 기본 데이터
            StringBuilder strValue,   // 키 값에 대한 데이터를 받아올 버퍼
            int iSize, // 버퍼의 길이
            string strFilePath // INI 파일의 경로
            );
        #endregion

        /// <summary>
        /// Creates the instance lazily on first call and returns the same object afterwards, unless
        /// a later direct construction replaces it.
        /// </summary>
        public static IniHelper getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new IniHelper();
            }
            return m_instance;
        }
        public IniHelper()
        {
            m_instance = this;
        }

        /// <summary>
        /// Returns one entry per index from 0 to NumberOfDevices-1 in the [DeviceID] section of
        /// ACDeviceList.ini under Define.MODULE_DIR. For example, a count of 2 reads Vid_0, Pid_0,
        /// Vid_1 and Pid_1.
        /// </summary>
        private List<ACDeviceList> LoadACDeviceList()
        {
            List<ACDeviceList> list = new List<ACDeviceList>();
            string filePath = Define.MODULE_DIR + "\\ACDeviceList.ini";
            StringBuilder sb = new StringBuilder(512);            
            // The key is passed exactly as written, including its trailing space, and defaults to
            // "0" when missing.
            GetPrivateProfileString("DeviceID", "NumberOfDevices ", "0", sb, 512, filePath);
            int count = 0;
            // A missing file or a non-numeric count leaves count at 0, so the method returns an
            // empty list rather than throwing.
            int.TryParse(sb.ToString(), out count);
            for (int i = 0; i < count; i++)
            {                
                ACDeviceList item = new ACDeviceList();
                // Vid_i and Pid_i default to "0", so the empty-string branch below is reached only
                // when the key exists with an empty value. Both values are always parsed as hex,
                // with no decimal fallback.
                GetPrivateProfileString("DeviceID", "Vid_" + i.ToString(), "0", sb, 512, filePath);
                if (!sb.ToString().Equals(""))
                {
                    item.iVid = Tools.getInstance().HexStringToInt(sb.ToString());
                }
                else
                {
                    item.iVid = 0;
                }
                GetPrivateProfileString("DeviceID", "Pid_" + i.ToString(), "0", sb, 512, filePath);
                if (!sb.ToString().Equals(""))
                {
                    item.iPid = Tools.getInstance().HexStringToInt(sb.ToString());
                }
                else
                {
                    item.iPid = 0;
                }
                list.Add(item);
            }            
            return list;
        }
        #region InitializeDevice
        /// <summary>
        /// Fills config.DEVICE_MODES and the four parallel arrays VID, PID, USAGE and USAGE_PAGE,
        /// indexed by mode. On Windows 10 or later it may also set bSupportArmouryCreate or
        /// bAcNotice when a mode matches the AC device list.
        /// </summary>
        void CommunicationInterface_HID(ref Define.DeviceInfo config, string strIniPath)
        {
            // Check AC Block Status
            bool bBlockAC = CheckAcBlock();
            StringBuilder sb = new StringBuilder(512);
            string strCount = string.Empty;
            #region Read HID Mode Count
            GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Device Modes", "0", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                // Convert.ToInt32 throws FormatException on a non-numeric value, so a malformed
                // Device Modes entry aborts ReadConfig.
                config.DEVICE_MODES = System.Convert.ToInt32(sb.ToString());
            }
            else
            {
                config.DEVICE_MODES = 0;
            }
            #endregion
            #region Read HID Mode Content
            // A count of 0 yields empty arrays and skips the loop. A negative count makes these
            // allocations throw.
            config.VID = new int[config.DEVICE_MODES];
            config.PID = new int[config.DEVICE_MODES];
            config.USAGE = new int[config.DEVICE_MODES];
            config.USAGE_PAGE = new int[config.DEVICE_MODES];
            for (int i = 0; i < config.DEVICE_MODES; i++)
            {
                // VID
                GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Vid_" + i.ToString(), "", sb, 512, strIniPath);
                if (!sb.ToString().Equals(""))
                {
                    // The text is lowercased before the search, so "0x" or "0X" anywhere in it
                    // selects hex parsing. For example, "0x0B05" goes to HexStringToInt, while
                    // "2821" is read as decimal by Convert.ToInt32.
                    if (sb.ToString().ToLower().IndexOf("0x", 0) >= 0)//含有0x和0X的字符串
                    {
                        config.VID[i] = Tools.getInstance().HexStringToInt(sb.ToString());
                    }
                    else
                    {
                        config.VID[i] = System.Convert.ToInt32(sb.ToString());
                    }     
                }
                else
                {
                    config.VID[i] = 0;
                }
                // PID
                GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Pid_" + i.ToString(), "", sb, 512, strIniPath);
                if (!sb.ToString().Equals(""))
                {
                    if (sb.ToString().ToLower().IndexOf("0x", 0) >= 0)//含有0x和0X的字符串
                    {
                        config.PID[i] = Tools.getInstance().HexStringToInt(sb.ToString());
                    }
                    else
                    {
                        config.PID[i] = System.Convert.ToInt32(sb.ToString());
                    }     
                }
                else
                {
                    config.PID[i] = 0;
                }
                // USAGE
                GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Usage_" + i.ToString(), "", sb, 512, strIniPath);
                if (!sb.ToString().Equals(""))
                {
                    if (sb.ToString().ToLower().IndexOf("0x", 0) >= 0)//含有0x和0X的字符串
                    {
                        config.USAGE[i] = Tools.getInstance().HexStringToInt(sb.ToString());
                    }
                    else
                    {
                        config.USAGE[i] = System.Convert.ToInt32(sb.ToString());
                    }                    
                }
                else
                {
                    config.USAGE[i] = 0;
                }
                // USAGE PAGE
                GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "UsagePage_" + i.ToString(), "", sb, 512, strIniPath);
                if (!sb.ToString().Equals(""))
                {
                    if (sb.ToString().ToLower().IndexOf("0x", 0) >= 0)//含有0x和0X的字符串
                    {
                        config.USAGE_PAGE[i] = Tools.getInstance().HexStringToInt(sb.ToString());
                    }
                    else
                    {
                        config.USAGE_PAGE[i] = System.Convert.ToInt32(sb.ToString());
                    }     
                }
                else
                {
                    config.USAGE_PAGE[i] = 0;
                }
                //檢查是否為支援裝置
                if (Tools.getInstance().GetWinOsVersion() >= 10d)
                {
                    List<ACDeviceList> list = LoadACDeviceList();
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (list[j].iVid == config.VID[i] && list[j].iPid == config.PID[i])
                        {
                            // When AC is blocked, a match marks the device as supported. Otherwise
                            // the match only raises a notice. Neither flag is ever reset to false
                            // here, so one matching mode is enough.
                            if (bBlockAC)
                            {
                                config.bSupportArmouryCreate = true;
                            }
                            else
                            {
                                config.bAcNotice = true;
                            }
                            // Stops at the first matching entry for this mode; later modes are
                            // still checked.
                            break;
                        }
                    }
                }
            }
            #endregion            
        }

        /// <summary>
        /// Fills config.BACKGROUND_PROCESS with one name per index from the [Background Process]
        /// section of the device INI.
        /// </summary>
        private void EnumBackgroundProcess(ref Define.DeviceInfo config, string strIniPath)
        {
            StringBuilder sb = new StringBuilder(512);
            string strCount = string.Empty;
            int iCount = 0;
            #region Read Process Count
            GetPrivateProfileString("Background Process", "NumberOfProcesses ", "0", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                // A non-numeric count leaves iCount at 0, which gives an empty array instead of an
                // exception.
                Int32.TryParse(sb.ToString(), out iCount);
            }
            else
            {
                iCount = 0;
            }
            #endregion
            config.BACKGROUND_PROCESS = new string[iCount];
            for (int i = 0; i < iCount; i++)
            {
                GetPrivateProfileString("Background Process", "Name_" + i.ToString(), "", sb, 512, strIniPath);
                if (!sb.ToString().Equals(""))
                {
                    config.BACKGROUND_PROCESS[i] = sb.ToString();
                }
                else
                {
                    // Missing names become string.Empty, so the array never holds null entries.
                    config.BACKGROUND_PROCESS[i] = string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns true only when config.ini in Define.MODULE_DIR exists and its [CysaTo] AcBlock
        /// value parses to exactly 1. A missing file, a missing key, text, or any other number such
        /// as 2 all give false.
        /// </summary>
        public bool CheckAcBlock()
        {
            int iAcBlock = 0;
            string strFilePath = Define.MODULE_DIR + "\\config.ini";
            if (!File.Exists(strFilePath))
            {
                return false;
            }
            StringBuilder sb = new StringBuilder(512);
            GetPrivateProfileString("CysaTo", "AcBlock", "0", sb, 512, strFilePath);            
            int.TryParse(sb.ToString(), out iAcBlock);
            if (iAcBlock == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a new DeviceInfo from the INI at strIniPath. String fields whose keys are missing
        /// keep whatever DeviceInfo initially holds, except COMMUNICATION_INTERFACE, which falls
        /// back to "HID", and UPDATE_SUCCESS_CODE, which falls back to "0".
        /// </summary>
        public Define.DeviceInfo ReadConfig(string strIniPath)
        {
            Define.DeviceInfo config = new Define.DeviceInfo();
            StringBuilder sb = new StringBuilder(512);
            string strCount = string.Empty;
            #region Read Common Config
            GetPrivateProfileString("Config", "Communication Interface", "HID", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.COMMUNICATION_INTERFACE = sb.ToString();
            }
            else
            {
                config.COMMUNICATION_INTERFACE = "HID";
            }
            GetPrivateProfileString("Config", "Device Type", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.DEVICE_TYPE = sb.ToString();
            }
            GetPrivateProfileString("Config", "Sub Type", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.SUB_TYPE = sb.ToString();
            }
            GetPrivateProfileString("Config", "Model Name", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.MODEL_NAME = sb.ToString();
            }
            GetPrivateProfileString("Config", "Display Name", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.DISPLAY_NAME = sb.ToString();
            }
            GetPrivateProfileString("Config", "Dll Name", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.DLL_NAME = sb.ToString();
            }
            // The comparison is case-sensitive, so a value such as "hid" skips the HID mode
            // parsing and leaves the mode arrays unset.
            if (config.COMMUNICATION_INTERFACE.Equals("HID"))
            {
                // Runs after the interface name is stored, because CommunicationInterface_HID uses
                // COMMUNICATION_INTERFACE as the section name for its mode keys.
                CommunicationInterface_HID(ref config, strIniPath);
            }            
            #endregion
            #region Read Fw Update Config            
            GetPrivateProfileString("FW Update", "Update Success Code", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.UPDATE_SUCCESS_CODE = sb.ToString();
            }
            else
            {
                config.UPDATE_SUCCESS_CODE = "0";
            }

            GetPrivateProfileString("FW Update", "Download Link", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.DOWNLOAD_LINK = sb.ToString();
            }
            GetPrivateProfileString("FW Update", "Timeout", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                // A missing Timeout gives 0, but a non-numeric value throws FormatException from
                // Convert.ToInt32.
                config.TIMEOUT = System.Convert.ToInt32(sb.ToString());
            }
            else
            {
                config.TIMEOUT = 0;
            }
            GetPrivateProfileString("FW Update", "Idx Title", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.IDX_TITLE = sb.ToString();
            }

            GetPrivateProfileString("FW Update", "Server", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.SERVER = sb.ToString();
            }


            #endregion
            #region Read Icon Title
            GetPrivateProfileString("Icon", "Normal", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.icon.NORMAL = sb.ToString();
            }
            GetPrivateProfileString("Icon", "Mouse Over", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.icon.MOUSE_OVER = sb.ToString();
            }
            GetPrivateProfileString("Icon", "Mouse Press", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.icon.MOUSE_PRESS = sb.ToString();
            }
            GetPrivateProfileString("Icon", "Stats Icon", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                config.icon.STATS_ICON = sb.ToString();
            }
            #endregion

            #region Read Support Function

            GetPrivateProfileString("Support Function", "Sync", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                // Each support flag is false when the value equals Define.BOOL_FUNCTION.DISABLE or
                // is missing, and true for any other integer. For example, if DISABLE is 0, then 1
                // or 5 both enable the flag. Non-numeric text throws.
                if (System.Convert.ToInt32(sb.ToString()) == (int)(Define.BOOL_FUNCTION.DISABLE))
                {
                    config.supportFunction.bSync = false;
                }
                else // Enable
                {
                    config.supportFunction.bSync = true;
                }
            }
            else
            {
                config.supportFunction.bSync = false;
            }
            GetPrivateProfileString("Support Function", "Stats", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                if (System.Convert.ToInt32(sb.ToString()) == (int)(Define.BOOL_FUNCTION.DISABLE))
                {
                    config.supportFunction.bStats = false;
                }
                else // Enable
                {
                    config.supportFunction.bStats = true;
                }
            }
            else
            {
                config.supportFunction.bStats = false;
            }
            GetPrivateProfileString("Support Function", "BRIVERIA Macro", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                if (System.Convert.ToInt32(sb.ToString()) == (int)(Define.BOOL_FUNCTION.DISABLE))
                {
                    config.supportFunction.bBriveriaMacro = false;
                }
                else //Enable
                {
                    config.supportFunction.bBriveriaMacro = true;
                }
            }
            else
            {
                config.supportFunction.bBriveriaMacro = false;
            }
            GetPrivateProfileString("Support Function", "Multi Keyboard Layout", "", sb, 512, strIniPath);
            if (!sb.ToString().Equals(""))
            {
                if (System.Convert.ToInt32(sb.ToString()) == (int)(Define.BOOL_FUNCTION.DISABLE))
                {
                    config.supportFunction.bMultiLayout = false;
                }
                else //Enable
                {
                    config.supportFunction.bMultiLayout = true;
                }
            }
            else
            {
                config.supportFunction.bMultiLayout = false;
            }
            #endregion

            // Background processes are read last, after all other sections, and the completed
            // config is then returned.
            EnumBackgroundProcess(ref config, strIniPath);

            return config;
        }
        #endregion

    }
}
