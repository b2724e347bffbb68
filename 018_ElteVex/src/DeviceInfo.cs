using System.IO;
using System.Diagnostics;
using System;
using System.Reflection;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Linq;

namespace ElteVex
{
    public class FwInfo
    {
        public string[] COMMAND_LINE;
        public string[] DISPLAY_NAME;
        public string[] VERSION;
    }

    public class DeviceInfo
    {
        static DeviceInfo m_instance = null; 

        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new DeviceInfo();
            }

            return m_instance;
        }
        public string MODULE_DIR = string.Empty;

        public DeviceInfo()
        {
            m_instance = this;
            MODULE_DIR = Define.MODULE_DIR;
        }

        public List<Define.DeviceInfo> Query_WithoutVersion(string strType)
        {
            string strModeName = string.Empty;
            List<Define.DeviceInfo> deviceInfoList = new List<Define.DeviceInfo>();

            try
            {
                if (Directory.Exists(MODULE_DIR + "\\" + strType))
                {
                    foreach (string str in Directory.GetDirectories(MODULE_DIR + "\\" + strType))
                    {
                        try
                        {
                        string strFilePath = str + "\\config.ini";

                        Define.DeviceInfo eachDevice = new Define.DeviceInfo();

                        if (File.Exists(strFilePath))
                        {
                            eachDevice = IniHelper.getInstance().ReadConfig(strFilePath);

                            if (eachDevice.COMMUNICATION_INTERFACE == "HID")
                            {
                                for (int i = 0; i < eachDevice.DEVICE_MODES; i++)
                                {
                                    if (CustomSetupAPI.GetInstance().CheckHidExist(
                                                                                    eachDevice.VID[i],
                                                                                    eachDevice.PID[i],
                                                                                    eachDevice.USAGE[i],
                                                                                    eachDevice.USAGE_PAGE[i]) == true)
                                    {
                                        eachDevice.bExist = true;
                                        break;
                                    }
                                }
                            }

                            
                        }

                        deviceInfoList.Add(eachDevice);
                        }
                        catch (Exception ex)
                        {
                            OutputDebugString("[Query_With][" + strModeName + "] Exception: " + ex.Message.ToString());
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                OutputDebugString("[Query_With][" + strModeName + "] Exception: " + ex.Message.ToString());
            }

            return deviceInfoList;

        }

        public List<Define.DeviceInfo> Query(string strType)
        {
            string strModeName = string.Empty;
            List<Define.DeviceInfo> deviceInfoList = new List<Define.DeviceInfo>();

            
            try
            {
                if (Directory.Exists(MODULE_DIR + "\\" + strType))
                {
                    foreach (string str in Directory.GetDirectories(MODULE_DIR + "\\" + strType))
                    {
                        string strFilePath = str + "\\config.ini";                       
                        try
                        {
                        
                        Define.DeviceInfo eachDevice = new Define.DeviceInfo();
                        
                        if (File.Exists(strFilePath))
                        {
                            eachDevice = IniHelper.getInstance().ReadConfig(strFilePath);

                            if (eachDevice.COMMUNICATION_INTERFACE == "HID")
                            {
                                for (int i = 0; i < eachDevice.DEVICE_MODES; i++)
                                {
                                    if (CustomSetupAPI.GetInstance().CheckHidExist(
                                                                                    eachDevice.VID[i],
                                                                                    eachDevice.PID[i],
                                                                                    eachDevice.USAGE[i],
                                                                                    eachDevice.USAGE_PAGE[i]) == true)
                                    {
                                        eachDevice.bExist = true;
                                        break;
                                    }
                                }
                            }

                            strModeName = eachDevice.MODEL_NAME;

                            if (eachDevice.bSupportArmouryCreate == false)
                            {                                
                                AppDomain.CurrentDomain.AppendPrivatePath(MODULE_DIR + "\\" + eachDevice.DEVICE_TYPE + "\\" + eachDevice.MODEL_NAME);
                                Assembly assembly = Assembly.LoadFile(MODULE_DIR + "\\" + eachDevice.DEVICE_TYPE + "\\" + eachDevice.MODEL_NAME + "\\" + eachDevice.DLL_NAME);
                                eachDevice.typeList = assembly.GetTypes();

                                if (eachDevice.bExist == true)
                                {
                                    foreach (System.Type type in eachDevice.typeList)
                                    {
                                        if (type.Name == "UniversalInterface")
                                        {
                                            object handleClass = Activator.CreateInstance(type);
                                            MethodInfo method = type.GetMethod("GetFwInfo");

                                            if (method == null)
                                            {
                                                OutputDebugString("Can not find [GetFwInfo]");
                                                continue;
                                            }

                                            object obj = method.Invoke(handleClass, null);
                                            if (obj != null)
                                            {
                                                Type t = obj.GetType();

                                                var fields = t.GetFields();

                                                eachDevice.fwInfo = new FwInfo();

                                                for (int i = 0; i < fields.Count<FieldInfo>(); i++)
                                                {                                                    
                                                    if (i == 0)
                                                    {
                                                        eachDevice.fwInfo.COMMAND_LINE = (string[])fields[i].GetValue(obj);
                                                    }
                                                    else if (i == 1)
                                                    {
                                                        eachDevice.fwInfo.DISPLAY_NAME = (string[])fields[i].GetValue(obj);
                                                    }
                                                    else if (i == 2)
                                                    {
                                                       eachDevice.fwInfo.VERSION = (string[])fields[i].GetValue(obj);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int i = 0; i < eachDevice.BACKGROUND_PROCESS.Count<string>(); i++)
                                {
                                    Process[] procss = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(eachDevice.BACKGROUND_PROCESS[i]));
                                     
                                        for (int p = 0; p < procss.Length; p++)
                                        {
                                            procss[p].Kill(); 
                                        }  
                                }                               
                            }
                        }

                        deviceInfoList.Add(eachDevice);
                        }
                        catch (Exception ex)
                        {
                            OutputDebugString("[Query][" + strModeName + "] Exception: " + ex.Message.ToString());
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                OutputDebugString("[Query][" + strModeName + "] Exception: " + ex.Message.ToString());
            }

            return deviceInfoList;

        }
        
        public List<Define.DeviceInfo> Query()
        {
            List<Define.DeviceInfo> deviceInfoList = new List<Define.DeviceInfo>();
            AppDomain.CurrentDomain.ClearPrivatePath();
            List<Define.DeviceInfo> MouseDeviceInfoList = Query("Mouse");
            List<Define.DeviceInfo> KeyboardDeviceInfoList = Query("Keyboard");
            List<Define.DeviceInfo> AccessoryDeviceInfoList = Query("Accessory");

            deviceInfoList.AddRange(MouseDeviceInfoList);
            deviceInfoList.AddRange(KeyboardDeviceInfoList);
            deviceInfoList.AddRange(AccessoryDeviceInfoList);
            return deviceInfoList;
        }

        public List<Define.DeviceInfo> Query_WithoutVersion()
        {
            List<Define.DeviceInfo> deviceInfoList = new List<Define.DeviceInfo>();
            List<Define.DeviceInfo> MouseDeviceInfoList = Query_WithoutVersion("Mouse");
            List<Define.DeviceInfo> KeyboardDeviceInfoList = Query_WithoutVersion("Keyboard");
            List<Define.DeviceInfo> AccessoryDeviceInfoList = Query_WithoutVersion("Accessory");

            deviceInfoList.AddRange(MouseDeviceInfoList);
            deviceInfoList.AddRange(KeyboardDeviceInfoList);
            deviceInfoList.AddRange(AccessoryDeviceInfoList);

            return deviceInfoList;
        }
    }
}
