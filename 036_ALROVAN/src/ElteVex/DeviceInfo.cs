using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace ElteVex
{
    public class FwInfo
    {
        public string[] COMMAND_LINE = null;
        public string[] DISPLAY_NAME = null;
        public string[] VERSION = null;
        public int[] AVAILABLE = null;
    }

    public class DeviceInfo
    {
        static DeviceInfo m_instance = null;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        public string MODULE_DIR = string.Empty;

        public DeviceInfo()
        {
            m_instance = this;
            MODULE_DIR = Define.MODULE_DIR;
        }

        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
                m_instance = new DeviceInfo();
            return m_instance;
        }

        public List<Define.DeviceInfo> Query_WithoutVersion(string strType)
        {
            string strModelName = string.Empty;

            List<Define.DeviceInfo> listDeviceInfo = new List<Define.DeviceInfo>();

            try
            {
                if (Directory.Exists(MODULE_DIR + "\\" + strType))
                {
                    string[] strConfigFolder = Directory.GetDirectories(MODULE_DIR + "\\" + strType);
                    for (int i = 0; i < strConfigFolder.Length; i++)
                    {
                        try
                        {
                        string strFolderName = strConfigFolder[i];
                        string strConfigPath = strFolderName + "\\config.ini";

                        Define.DeviceInfo di = new Define.DeviceInfo();

                        if (File.Exists(strConfigPath))
                        {
                            di = IniHelper.getInstance().ReadConfig(strConfigPath);
                            if (di.COMMUNICATION_INTERFACE == "HID")
                            {
                                for (int j = 0; j < di.DEVICE_MODES; j++)
                                {
                                    // Check device exist(HID)
                                    if (CustomSetupAPI.GetInstance().CheckHidExist(di.VID[j], di.PID[j], di.USAGE[j], di.USAGE_PAGE[j]))
                                    {
                                        di.bExist = true;
                                        break;
                                    }
                                }
                            }
                        }
                        listDeviceInfo.Add(di);
                        }
                        catch (Exception ex)
                        {
                            OutputDebugString("[Query_With][" + strModelName + "] Exception: " + ex.Message.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Query_With][" + strModelName + "] Exception: " + ex.Message.ToString());
            }
            return listDeviceInfo;
        }

        public List<Define.DeviceInfo> Query(string strType)
        {
            string strModelName = string.Empty;

            List<Define.DeviceInfo> listDeviceInfo = new List<Define.DeviceInfo>();

            try
            {
                if (Directory.Exists(MODULE_DIR + "\\" + strType))
                {
                    string[] strConfigFolder = Directory.GetDirectories(MODULE_DIR + "\\" + strType);
                    for (int i = 0; i < strConfigFolder.Length; i++)
                    {
                        try
                        {
                        string strFolderName = strConfigFolder[i];
                        string strConfigPath = strFolderName + "\\config.ini";

                        Define.DeviceInfo di = new Define.DeviceInfo();

                        if (File.Exists(strConfigPath))
                        {
                            di = IniHelper.getInstance().ReadConfig(strConfigPath);
                            if (di.COMMUNICATION_INTERFACE == "HID")
                            {
                                for (int j = 0; j < di.DEVICE_MODES; j++)
                                {
                                    // Check device exist(HID)
                                    if (CustomSetupAPI.GetInstance().CheckHidExist(di.VID[j], di.PID[j], di.USAGE[j], di.USAGE_PAGE[j]))
                                    {
                                        di.bExist = true;
                                        break;
                                    }
                                }
                            }

                            strModelName = di.MODEL_NAME;

                            if (!di.bSupportArmouryCreate)
                            {
                                AppDomain.CurrentDomain.AppendPrivatePath(MODULE_DIR + "\\" + di.DEVICE_TYPE + "\\" + di.MODEL_NAME);
                                Assembly assemblyType = Assembly.LoadFile(MODULE_DIR + "\\" + di.DEVICE_TYPE + "\\" + di.MODEL_NAME + "\\" + di.DLL_NAME);
                                di.typeList = assemblyType.GetTypes();

                                if (di.bExist)
                                {
                                    foreach (Type t in di.typeList)
                                    {
                                        if (t.Name == "UniversalInterface")
                                        {
                                            var o = Activator.CreateInstance(t);
                                            var m = t.GetMethod("GetFwInfo");
                                            if (m == null)
                                                OutputDebugString("Can not find [GetFwInfo]");
                                            else
                                            {
                                                var result = m.Invoke(o, null);
                                                if (result != null)
                                                {
                                                    var resultType = result.GetType();
                                                    var p = resultType.GetFields();

                                                    di.fwInfo = new FwInfo();
                                                    for (int p_index = 0; p_index < p.Count(); p_index++)
                                                    {
                                                        if (p_index == 0)
                                                            di.fwInfo.COMMAND_LINE = (string[])p[p_index].GetValue(result);
                                                        else if (p_index == 1)
                                                            di.fwInfo.DISPLAY_NAME = (string[])p[p_index].GetValue(result);
                                                        else if (p_index == 2)
                                                            di.fwInfo.VERSION = (string[])p[p_index].GetValue(result);
                                                        else if (p_index == 3)
                                                            di.fwInfo.AVAILABLE = (int[])p[p_index].GetValue(result);
                                                    }

                                                    if (p.Count() < 4)
                                                    {
                                                        di.fwInfo.AVAILABLE = new int[di.fwInfo.VERSION.Count()];
                                                        for (int p_index = 0; p_index < di.fwInfo.VERSION.Count(); p_index++)
                                                            di.fwInfo.AVAILABLE[p_index] = 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < di.BACKGROUND_PROCESS.Count(); j++)
                                {
                                    Process[] p = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(di.BACKGROUND_PROCESS[j]));
                                    for (int k = 0; k < p.Length; k++)
                                        p[k].Kill();
                                }
                            }
                        }
                        listDeviceInfo.Add(di);
                        }
                        catch (Exception ex)
                        {
                            OutputDebugString("[Query][" + strModelName + "] Exception: " + ex.Message.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Query][" + strModelName + "] Exception: " + ex.Message.ToString());
            }
            return listDeviceInfo;
        }

        public List<Define.DeviceInfo> Query()
        {
            List<Define.DeviceInfo> listDeviceInfo = new List<Define.DeviceInfo>();
            AppDomain.CurrentDomain.ClearPrivatePath();

            List<Define.DeviceInfo> listMouse = Query("Mouse");
            List<Define.DeviceInfo> listKeyboard = Query("Keyboard");
            List<Define.DeviceInfo> listAccessory = Query("Accessory");

            listDeviceInfo.AddRange(listMouse);
            listDeviceInfo.AddRange(listKeyboard);
            listDeviceInfo.AddRange(listAccessory);
            return listDeviceInfo;
        }

        public List<Define.DeviceInfo> Query_WithoutVersion()
        {
            List<Define.DeviceInfo> listDeviceInfo = new List<Define.DeviceInfo>();

            List<Define.DeviceInfo> listMouse = Query_WithoutVersion("Mouse");
            List<Define.DeviceInfo> listKeyboard = Query_WithoutVersion("Keyboard");
            List<Define.DeviceInfo> listAccessory = Query_WithoutVersion("Accessory");

            listDeviceInfo.AddRange(listMouse);
            listDeviceInfo.AddRange(listKeyboard);
            listDeviceInfo.AddRange(listAccessory);
            return listDeviceInfo;
        }
    }
}
