/*
 * Reads a device's INI configuration through the Win32 private-profile API into a
 * Define.DeviceInfo value. ReadConfig is the entry point: it fills the general, firmware-update,
 * icon and support-function fields, calls CommunicationInterface_HID when the interface is "HID",
 * and finishes with EnumBackgroundProcess. The helpers take the same config by ref and write into
 * it. The HID step reads per-mode VID/PID/usage arrays and, on Windows 10 or later, matches each
 * mode against ACDeviceList.ini. CheckAcBlock's reading of config.ini decides which match flag is
 * raised. A shared instance is reachable through getInstance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Runtime.InteropServices;

namespace ElteVex
{
    public class IniHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string strSection, string strKey, string strValue, string strFilePath);
        /// <summary>
        /// Copies the value of a key into the StringBuilder, up to iSize characters including the
        /// terminator, so values longer than 511 characters are cut off. When the section or key is
        /// absent, the supplied default is returned instead.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDefault, StringBuilder strValue, int iSize, string strFilePath);
        /// <summary>
        /// Shared instance, set both by getInstance and by the constructor.
        /// </summary>
        private static IniHelper m_instance = null;

        /***********************************************************
         * Function   : getInstance
         * Input      : None
         * Output     : None
         * Description: Create The Object As Static State
         ***********************************************************/
        public static IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();
            return m_instance;
        }

        /***********************************************************
         * Function   : IniHelper
         * Input      : None
         * Output     : None
         * Description: Constructor
         ***********************************************************/
        public IniHelper()
        {
            // Because every construction stores itself here, a later new IniHelper() replaces the
            // object that getInstance hands out.
            m_instance = this;
        }

        /// <summary>
        /// Builds the VID/PID pairs listed in ACDeviceList.ini under the module directory. It first
        /// reads a count, then reads Vid_n and Pid_n for n from 0 to count-1, converting each with
        /// Tools.HexStringToInt.
        /// </summary>
        private List<ACDeviceList> LoadACDeviceList()
        {
            List<ACDeviceList> deviceID_List = new List<ACDeviceList>();
            string strIniPath = Define.MODULE_DIR + "\\ACDeviceList.ini";
            StringBuilder strValue = new StringBuilder(512);

            GetPrivateProfileString("DeviceID", "NumberOfDevices ", "0", strValue, 512, strIniPath);
            int iNumOfDevices = 0;
            // TryParse leaves 0 when the text is not a number, so a missing file or a bad count
            // gives an empty list. A negative count also skips the loop.
            int.TryParse(strValue.ToString(), out iNumOfDevices);

            for (int idx = 0; idx < iNumOfDevices; ++idx)
            {
                ACDeviceList deviceID = new ACDeviceList();
                GetPrivateProfileString("DeviceID", "Vid_" + idx.ToString(), "0", strValue, 512, strIniPath);
                // The default here is "0", so the empty branch is reached only when the key exists
                // with an empty value. A missing key sends "0" to HexStringToInt.
                if (!strValue.ToString().Equals(""))
                    deviceID.iVid = Tools.getInstance().HexStringToInt(strValue.ToString());
                else
                    deviceID.iVid = 0;

                GetPrivateProfileString("DeviceID", "Pid_" + idx.ToString(), "0", strValue, 512, strIniPath);
                if (!strValue.ToString().Equals(""))
                    deviceID.iPid = Tools.getInstance().HexStringToInt(strValue.ToString());
                else
                    deviceID.iPid = 0;

                deviceID_List.Add(deviceID);
            }

            return deviceID_List;
        }

        /// <summary>
        /// Reads one entry per device mode from the section named by
        /// config.COMMUNICATION_INTERFACE. It sizes the VID, PID, USAGE and USAGE_PAGE arrays to
        /// the mode count and flags modes whose VID/PID appear in ACDeviceList.ini.
        /// </summary>
        private void CommunicationInterface_HID(ref Define.DeviceInfo config, string strIniPath)
        {
            // Read once before the loop, so every matching mode uses the same block setting.
            bool bACBlock = CheckAcBlock();

            // ===== Read To HID ===== //
            StringBuilder strValue = new StringBuilder(512);
            string strInfo = string.Empty;

            GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Device Modes", "0", strValue, 512, strIniPath);
            // Convert.ToInt32 throws FormatException on non-numeric text. A negative count makes
            // the array allocations below throw OverflowException.
            if (!strValue.ToString().Equals(""))
                config.DEVICE_MODES = Convert.ToInt32(strValue.ToString());
            else
                config.DEVICE_MODES = 0;

            // The four arrays are parallel: index idx across them describes one device mode.
            config.VID = new int[config.DEVICE_MODES];
            config.PID = new int[config.DEVICE_MODES];
            config.USAGE = new int[config.DEVICE_MODES];
            config.USAGE_PAGE = new int[config.DEVICE_MODES];

            for (int idx = 0; idx < config.DEVICE_MODES; ++idx)
            {
                // ===== Read Vector ID ===== //
                GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Vid_" + idx.ToString(), "", strValue, 512, strIniPath);
                if (!strValue.ToString().Equals(""))
                {
                    strInfo = strValue.ToString().ToLower();
                    // The value is lowercased only for the test, so "0X1A2B" contains "0x" and the
                    // original string goes to HexStringToInt. "6699" has no prefix and becomes
                    // 6699 through Convert.ToInt32. The prefix may appear anywhere in the string,
                    // not only at its start.
                    if ((strInfo.IndexOf("0x", 0)) >= 0)
                        config.VID[idx] = Tools.getInstance().HexStringToInt(strValue.ToString());
                    else
                        config.VID[idx] = Convert.ToInt32(strValue.ToString());
                }
                else
                    config.VID[idx] = 0;

                // ===== Read Product ID ===== //
                GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Pid_" + idx.ToString(), "", strValue, 512, strIniPath);
                if (!strValue.ToString().Equals(""))
                {
                    strInfo = strValue.ToString().ToLower();
                    // Same hex-or-decimal rule as the VID: a "0x" prefix in any case selects hex,
                    // otherwise the text must be a decimal integer or Convert throws.
                    if ((strInfo.IndexOf("0x", 0)) >= 0)
                        config.PID[idx] = Tools.getInstance().HexStringToInt(strValue.ToString());
                    else
                        config.PID[idx] = Convert.ToInt32(strValue.ToString());
                }
                else
                    config.PID[idx] = 0;

                // ===== Read Usage ===== //
                GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Usage_" + idx.ToString(), "", strValue, 512, strIniPath);
                if (!strValue.ToString().Equals(""))
                {
                    strInfo = strValue.ToString().ToLower();
                    if ((strInfo.IndexOf("0x", 0)) >= 0)
                        config.USAGE[idx] = Tools.getInstance().HexStringToInt(strValue.ToString());
                    else
                        config.USAGE[idx] = Convert.ToInt32(strValue.ToString());
                }
                else
                    config.USAGE[idx] = 0;

                // ===== Read Usage Page ===== //
                GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "UsagePage_" + idx.ToString(), "", strValue, 512, strIniPath);
                if (!strValue.ToString().Equals(""))
                {
                    strInfo = strValue.ToString().ToLower();
                    if ((strInfo.IndexOf("0x", 0)) >= 0)
                        config.USAGE_PAGE[idx] = Tools.getInstance().HexStringToInt(strValue.ToString());
                    else
                        config.USAGE_PAGE[idx] = Convert.ToInt32(strValue.ToString());
                }
                else
                    config.USAGE_PAGE[idx] = 0;

                // The AC device list is reloaded from disk for each mode when the reported OS
                // version is 10 or more. On earlier versions neither flag is touched.
                if (Tools.getInstance().GetWinOsVersion() >= 10)
                {
                    List<ACDeviceList> deviceID_List = LoadACDeviceList();
                    for (int i = 0; i < deviceID_List.Count; ++i)
                    {
                        // The first entry matching both VID and PID wins, and the loop stops
                        // there. The flags are only ever set to true, never cleared, so one
                        // matching mode is enough to leave a flag raised.
                        if ((deviceID_List[i].iVid == config.VID[idx]) && (deviceID_List[i].iPid == config.PID[idx]))
                        {
                            if (bACBlock == true)
                                config.bSupportArmouryCreate = true;
                            else
                                config.bAcNotice = true;
                            break;
                        }
                    }
                }
            } // End of for (int idx = 0; idx < DEVICE_MODES; idx++)
        }

        /// <summary>
        /// Fills config.BACKGROUND_PROCESS from the "Background Process" section, reading a count
        /// and then keys Name_0 up to Name_(count-1).
        /// </summary>
        private void EnumBackgroundProcess(ref Define.DeviceInfo config, string strIniPath)
        {
            StringBuilder strValue = new StringBuilder(512);
            string strInfo = string.Empty;
            int iNumOfProcesses = 0;

            // ===== Get Num Of Background Processes ===== //
            GetPrivateProfileString("Background Process", "NumberOfProcesses ", "0", strValue, 512, strIniPath);
            // A count that is not a number leaves iNumOfProcesses at 0, giving an empty array
            // rather than an exception.
            if (!strValue.ToString().Equals(""))
                int.TryParse(strValue.ToString(), out iNumOfProcesses);
            else
                iNumOfProcesses = 0;

            // Names that are missing or empty are stored as string.Empty, so no slot in the array
            // is left null.
            config.BACKGROUND_PROCESS = new string[iNumOfProcesses];
            for (int idx = 0; idx < iNumOfProcesses; ++idx)
            {
                GetPrivateProfileString("Background Process", "Name_" + idx.ToString(), "", strValue, 512, strIniPath);
                if (!strValue.ToString().Equals(""))
                {
                    config.BACKGROUND_PROCESS[idx] = strValue.ToString();
                }
                else
                    config.BACKGROUND_PROCESS[idx] = string.Empty;
            }
        }

        /// <summary>
        /// Returns true only when config.ini exists in the module directory and its AcBlock value
        /// parses to exactly 1. Values such as "2", "yes" or a missing key all return false.
        /// </summary>
        public bool CheckAcBlock()
        {
            int iAcBlock = 0;
            string strIniPath = Define.MODULE_DIR + "\\config.ini";

            if (!File.Exists(strIniPath))
                return false;

            // ===== Check AC Blocking Or No ===== //
            StringBuilder strValue = new StringBuilder(512);
            GetPrivateProfileString("ELVAVEL Armoury", "AcBlock", "0", strValue, 512, strIniPath);
            int.TryParse(strValue.ToString(), out iAcBlock);
            if (iAcBlock == 1)
                return true;
            else
                return false;
        }

        /***********************************************************
         * Function   : ReadConfig
         * Input      : None
         * Output     : None
         * Description: Read Config File, Fill Up the Data Into Array
         ***********************************************************/
        public Define.DeviceInfo ReadConfig(string strIniPath)
        {
            // Every read reuses the one 512-character buffer, so each value must be taken with
            // ToString before the next call overwrites it.
            Define.DeviceInfo config = new Define.DeviceInfo();
            StringBuilder strValue = new StringBuilder(512);
            string strInfo = string.Empty;

            // ===== Initialize Element Of Struct ===== //
            #region Config
            GetPrivateProfileString("Config", "Communication Interface", "HID", strValue, 512, strIniPath);
            // The API default is "HID", so the empty branch only runs when the key is present but
            // blank. Both paths end with "HID".
            if (!strValue.ToString().Equals(""))
                config.COMMUNICATION_INTERFACE = strValue.ToString();
            else
                config.COMMUNICATION_INTERFACE = "HID";    // Default HID

            // For these string fields an empty value leaves the field at whatever new
            // Define.DeviceInfo() gave it.
            GetPrivateProfileString("Config", "Device Type", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.DEVICE_TYPE = strValue.ToString();

            GetPrivateProfileString("Config", "Sub Type", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.SUB_TYPE = strValue.ToString();

            GetPrivateProfileString("Config", "Model Name", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.MODEL_NAME = strValue.ToString();

            GetPrivateProfileString("Config", "Display Name", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.DISPLAY_NAME = strValue.ToString();

            GetPrivateProfileString("Config", "Dll Name", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.DLL_NAME = strValue.ToString();

            // The comparison is case-sensitive and exact. A value such as "hid" or "USB" skips the
            // HID reading, leaving VID, PID, USAGE and USAGE_PAGE unassigned by this method.
            if (config.COMMUNICATION_INTERFACE.Equals("HID"))
                CommunicationInterface_HID(ref config, strIniPath);
            #endregion

            #region FW Update
            GetPrivateProfileString("FW Update", "Update Success Code", "", strValue, 512, strIniPath);
            // When the key is missing or blank, the success code defaults to the text "0".
            if (!strValue.ToString().Equals(""))
                config.UPDATE_SUCCESS_CODE = strValue.ToString();
            else
                config.UPDATE_SUCCESS_CODE = "0"; // Default

            GetPrivateProfileString("FW Update", "Download Link", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.DOWNLOAD_LINK = strValue.ToString();

            GetPrivateProfileString("FW Update", "Timeout", "", strValue, 512, strIniPath);
            // A missing Timeout becomes 0, but any non-numeric text makes Convert.ToInt32 throw
            // and aborts the whole read.
            if (!strValue.ToString().Equals(""))
                config.TIMEOUT = Convert.ToInt32(strValue.ToString());
            else
                config.TIMEOUT = 0;

            GetPrivateProfileString("FW Update", "Idx Title", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.IDX_TITLE = strValue.ToString();

            GetPrivateProfileString("FW Update", "Server", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.SERVER = strValue.ToString();
            #endregion

            #region Icon
            GetPrivateProfileString("Icon", "Normal", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.icon.NORMAL = strValue.ToString();

            GetPrivateProfileString("Icon", "Mouse Over", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.icon.MOUSE_OVER = strValue.ToString();

            GetPrivateProfileString("Icon", "Mouse Press", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.icon.MOUSE_PRESS = strValue.ToString();

            GetPrivateProfileString("Icon", "Stats Icon", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
                config.icon.STATS_ICON = strValue.ToString();
            #endregion

            #region Support Function
            GetPrivateProfileString("Support Function", "Sync", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
            {
                // Any nonzero integer, for example "1", "2" or "-1", turns the function on. Only
                // "0" or an absent key turns it off, and non-numeric text throws FormatException.
                if (Convert.ToInt32(strValue.ToString()) == 0)
                    config.supportFunction.bSync = false;
                else
                    config.supportFunction.bSync = true;
            }
            else
                config.supportFunction.bSync = false;

            GetPrivateProfileString("Support Function", "Stats", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
            {
                if (Convert.ToInt32(strValue.ToString()) == 0)
                    config.supportFunction.bStats = false;
                else
                    config.supportFunction.bStats = true;
            }
            else
                config.supportFunction.bStats = false;

            GetPrivateProfileString("Support Function", "BRIVERIA Macro", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
            {
                if (Convert.ToInt32(strValue.ToString()) == 0)
                    config.supportFunction.bBriveriaMacro = false;
                else
                    config.supportFunction.bBriveriaMacro = true;
            }
            else
                config.supportFunction.bBriveriaMacro = false;

            GetPrivateProfileString("Support Function", "Multi Keyboard Layout", "", strValue, 512, strIniPath);
            if (!strValue.ToString().Equals(""))
            {
                if (Convert.ToInt32(strValue.ToString()) == 0)
                    config.supportFunction.bMultiLayout = false;
                else
                    config.supportFunction.bMultiLayout = true;
            }
            else
                config.supportFunction.bMultiLayout = false;
            #endregion

            // ===== Enum Background Process ===== //
            EnumBackgroundProcess(ref config, strIniPath);

            // The background process list is read last, after every section above, and the filled
            // config is returned.
            return config;
        }
    }
}
