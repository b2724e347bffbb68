using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows;
using System.Reflection;

namespace ElteVex
{
    public class DeviceInfo
    {
        public string MODULE_DIR = string.Empty;

        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(String message);

        private static DeviceInfo m_instance;

        public DeviceInfo()
        {
            m_instance = this;
            MODULE_DIR = Define.MODULE_DIR;
        }

        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new DeviceInfo();
            }
            return m_instance;
        }

        public List<Define.DeviceInfo> Query_WithoutVersion(string strType)
        {
            string strModelName = string.Empty;
            List<Define.DeviceInfo> deviceInfo = new List<Define.DeviceInfo>();

            try
            {
                if (Directory.Exists(MODULE_DIR + "\\" + strType))
                {
                    foreach (string dir in Directory.GetDirectories(MODULE_DIR + "\\" + strType))
                    {
                        try
                        {
                        string strPath = (dir + @"\" + "config.ini");
                        Define.DeviceInfo info = new Define.DeviceInfo();

                        if (File.Exists(strPath))
                        {
                            info = IniHelper.getInstance().ReadConfig(strPath);

                            if (info.COMMUNICATION_INTERFACE == "HID")
                            {
                                for (int iIndex = 0; iIndex < info.DEVICE_MODES; iIndex++)
                                {
                                    if (CustomSetupAPI.GetInstance().CheckHidExist(info.VID[iIndex],
                                                                                    info.PID[iIndex],
                                                                                    info.USAGE[iIndex],
                                                                                    info.USAGE_PAGE[iIndex]))
                                    {
                                        info.bExist = true;
                                        break;
                                    }
                                }
                            }
                        }

                        deviceInfo.Add(info);
                        }
                        catch (Exception ex)
                        {
                            DeviceInfo.OutputDebugString("[Query_With][" + strModelName + "] Exception: " + ex.Message.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DeviceInfo.OutputDebugString("[Query_With][" + strModelName + "] Exception: " + ex.Message.ToString());
            }

            return deviceInfo;
        }

        public List<Define.DeviceInfo> Query(string strType)
        {
            string strModelName = string.Empty;
            List<Define.DeviceInfo> deviceInfo = new List<Define.DeviceInfo>();

            try
            {
                if (Directory.Exists(MODULE_DIR + "\\" + strType))
                {
                    foreach (string dir in Directory.GetDirectories(MODULE_DIR + "\\" + strType))
                    {
                        try
                        {
                        string strPath = (dir + @"\" + "config.ini");
                        Define.DeviceInfo info = new Define.DeviceInfo();

                        if (File.Exists(strPath))
                        {
                            info = IniHelper.getInstance().ReadConfig(strPath);

                            if (info.COMMUNICATION_INTERFACE == "HID")
                            {
                                for (int iIndex = 0; iIndex < info.DEVICE_MODES; iIndex++)
                                {
                                    if (CustomSetupAPI.GetInstance().CheckHidExist(info.VID[iIndex],
                                                                                    info.PID[iIndex],
                                                                                    info.USAGE[iIndex],
                                                                                    info.USAGE_PAGE[iIndex]))
                                    {
                                        info.bExist = true;
                                        break;
                                    }
                                }
                            }

                            strModelName = info.MODEL_NAME;

                            if (!info.bSupportArmouryCreate)
                            {
                                string strPatht = MODULE_DIR + "\\" + info.DEVICE_TYPE + "\\" + info.MODEL_NAME;
                                AppDomain.CurrentDomain.AppendPrivatePath(strPatht);
                                Assembly zLibraryAssembly = Assembly.LoadFile(MODULE_DIR + "\\" + info.DEVICE_TYPE + "\\" + info.MODEL_NAME + "\\" + info.DLL_NAME);
                                info.typeList = zLibraryAssembly.GetTypes();

                                if (info.bExist)
                                {
                                    foreach (var type in info.typeList)
                                    {
                                        if (type.Name == "UniversalInterface")
                                        {
                                            object obj = Activator.CreateInstance(type);
                                            MethodInfo thisFunction = type.GetMethod("GetFwInfo");
                                            if (thisFunction == null)
                                            {
                                                OutputDebugString("Can not find [GetFwInfo]");
                                            }
                                            else
                                            {
                                                object result = thisFunction.Invoke(obj, null);
                                                if (result != null)
                                                {
                                                    FieldInfo[] fi = result.GetType().GetFields();

                                                    info.fwInfo = new FwInfo();

                                                    for (int iPath = 0; iPath < fi.Count(); iPath++)
                                                    {
                                                        if (iPath == 0)
                                                        {
                                                            info.fwInfo.COMMAND_LINE = (string[])fi[iPath].GetValue(result);
                                                        }
                                                        else if (iPath == 1)
                                                        {
                                                            info.fwInfo.DISPLAY_NAME = (string[])fi[iPath].GetValue(result);
                                                        }
                                                        else if (iPath == 2)
                                                        {
                                                            info.fwInfo.VERSION = (string[])fi[iPath].GetValue(result);
                                                        }
                                                        else if (iPath == 3)
                                                        {
                                                            info.fwInfo.AVAILABLE = (int[])fi[iPath].GetValue(result);
                                                        }
                                                    }

                                                    if (info.fwInfo.AVAILABLE == null)
                                                    {
                                                        info.fwInfo.AVAILABLE = new int[info.fwInfo.VERSION.Count()];
                                                        for (int iIndex = 0; iIndex < info.fwInfo.VERSION.Count(); iIndex++)
                                                        {
                                                            info.fwInfo.AVAILABLE[iIndex] = 1;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int iProcess = 0; iProcess < info.BACKGROUND_PROCESS.Count(); iProcess++)
                                {
                                    Process[] procs = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(info.BACKGROUND_PROCESS[iProcess]));
                                    for (int iProc = 0; iProc < procs.Length; iProc++)
                                    {
                                        procs[iProc].Kill();
                                    }
                                }
                            }
                        }

                        deviceInfo.Add(info);
                        }
                        catch (Exception ex)
                        {
                            DeviceInfo.OutputDebugString("[Query][" + strModelName + "] Exception: " + ex.Message.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DeviceInfo.OutputDebugString("[Query][" + strModelName + "] Exception: " + ex.Message.ToString());
            }

            return deviceInfo;
        }

        public List<Define.DeviceInfo> Query()
        {
            List<Define.DeviceInfo> deviceInfo = new List<Define.DeviceInfo>();
            AppDomain.CurrentDomain.ClearPrivatePath();
            List<Define.DeviceInfo> MouseInfo = Query("Mouse");
            List<Define.DeviceInfo> KeyboardInfo = Query("Keyboard");
            List<Define.DeviceInfo> AccessoryInfo = Query("Accessory");

            deviceInfo.AddRange(MouseInfo);
            deviceInfo.AddRange(KeyboardInfo);
            deviceInfo.AddRange(AccessoryInfo);

            return deviceInfo;
        }

        public List<Define.DeviceInfo> Query_WithoutVersion()
        {
            List<Define.DeviceInfo> deviceInfo = new List<Define.DeviceInfo>();
            List<Define.DeviceInfo> MouseInfo = Query_WithoutVersion("Mouse");
            List<Define.DeviceInfo> KeyboardInfo = Query_WithoutVersion("Keyboard");
            List<Define.DeviceInfo> AccessoryInfo = Query_WithoutVersion("Accessory");

            deviceInfo.AddRange(MouseInfo);
            deviceInfo.AddRange(KeyboardInfo);
            deviceInfo.AddRange(AccessoryInfo);

            return deviceInfo;
        }
    }

    public class FwInfo
    {
        public string[] COMMAND_LINE;
        public string[] DISPLAY_NAME;
        public string[] VERSION;
        public int[] AVAILABLE;
    }
}
