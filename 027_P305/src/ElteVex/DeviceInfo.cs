using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElteVex
{
	public class DeviceInfo
    {
		
		#region WinDll
		[DllImport("kernel32.dll")]
		public static extern void OutputDebugString(string message);
		#endregion
		private static DeviceInfo m_instance = null;

		#region public function
		public static DeviceInfo getInstance()
		{
			if (m_instance == null)
				m_instance = new DeviceInfo();
			return m_instance;
		}

		#endregion

		public String MODULE_DIR = String.Empty;
		public DeviceInfo()
		{
			m_instance = this;
			MODULE_DIR = Define.MODULE_DIR;
		}

		public List<Define.DeviceInfo> Query_WithoutVersion(String strType)
		{
			String strModelName = String.Empty;
			List<Define.DeviceInfo> configList = new List<Define.DeviceInfo>();
			try
			{
				if (Directory.Exists(MODULE_DIR + "\\" + strType))
				{
					foreach (String strPath in Directory.GetDirectories(MODULE_DIR + "\\" + strType))
					{
						try
						{
						String strIniPath = strPath + "\\config.ini";
						Define.DeviceInfo config = new Define.DeviceInfo();
						if (File.Exists(strIniPath))
						{
							config = IniHelper.getInstance().ReadConfig(strIniPath);
                            if (config.COMMUNICATION_INTERFACE == "HID")
                            {
                                for (int i = 0; i < config.DEVICE_MODES; i++)
                                {

                                    if (CustomSetupAPI.GetInstance().CheckHidExist(config.VID[i], config.PID[i], config.USAGE[i], config.USAGE_PAGE[i]))
                                    {
                                        config.bExist = true;
                                        break;
                                    }
                                }
                            }
						}
						configList.Add(config);
						}
						catch (Exception ex)
						{
							OutputDebugString("[Query_With][" + strModelName + "] Exception: " + (ex.Message).ToString());
						}
					}
				}

			}
			catch (Exception e)
			{
				OutputDebugString("[Query_With][" + strModelName + "] Exception: " + (e.Message).ToString());
			}
			return configList;
		}

		public List<Define.DeviceInfo> Query(String strType)
		{
            AppDomain MyDomain = AppDomain.CurrentDomain;

			String strModelName = String.Empty;
			List<Define.DeviceInfo> configList = new List<Define.DeviceInfo>();
			try
			{
				if (Directory.Exists(MODULE_DIR + "\\" + strType))
				{
					foreach (String strPath in Directory.GetDirectories(MODULE_DIR + "\\" + strType))
					{
						try
						{
						String strIniPath = strPath + "\\config.ini";
						Define.DeviceInfo config = new Define.DeviceInfo();
						if (File.Exists(strIniPath))
						{
							config = IniHelper.getInstance().ReadConfig(strIniPath);

                            if (config.COMMUNICATION_INTERFACE == "HID")
                            {
                                for (int i = 0; i < config.DEVICE_MODES; i++)
                                {

                                    if (CustomSetupAPI.GetInstance().CheckHidExist(config.VID[i], config.PID[i], config.USAGE[i], config.USAGE_PAGE[i]))
                                    {
                                        config.bExist = true;
                                        break;
                                    }
                                }
                            }

							strModelName = config.MODEL_NAME;
                            MyDomain.AppendPrivatePath(MODULE_DIR + "\\" + config.DEVICE_TYPE + "\\" + config.MODEL_NAME);
							System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(MODULE_DIR + "\\" + config.DEVICE_TYPE + "\\" + config.MODEL_NAME + "\\" + config.DLL_NAME);
							config.typeList = assembly.GetTypes();


                            if (config.bExist)
                            {
                                foreach (Type classInstance in config.typeList)
                                {
                                    if (classInstance.Name == "UniversalInterface")
                                    {
                                        object obj = Activator.CreateInstance(classInstance);
                                        System.Reflection.MethodInfo methodInfo = classInstance.GetMethod("GetFwInfo");
                                        if (methodInfo == null)
                                        {
                                            OutputDebugString("Can not find [GetFwInfo]");
                                            continue;
                                        }

                                        object result = methodInfo.Invoke(obj, null);

                                        if (result == null)
                                        {
                                            continue;
                                        }

                                        Type type = result.GetType();
                                        System.Reflection.FieldInfo[] fields = type.GetFields();


                                        config.fwInfo = new FwInfo();
                                        for (int i = 0; i < fields.Count<System.Reflection.FieldInfo>(); i++)
                                        {
                                            if (i == 0)
                                                config.fwInfo.COMMAND_LINE = (String[])fields[i].GetValue(result);

                                            else if (i == 1)
                                                config.fwInfo.DISPLAY_NAME = (String[])fields[i].GetValue(result);

                                            else if (i == 2)
                                                config.fwInfo.VERSION = (String[])fields[i].GetValue(result);
                                            
                                        }
                                    }
                                }

                            }
						}
						configList.Add(config);
						}
						catch (Exception ex)
						{
							OutputDebugString("[Query][" + strModelName + "] Exception: " + (ex.Message).ToString());
						}
					}
				}

			}
			catch (Exception e)
			{
				OutputDebugString("[Query][" + strModelName + "] Exception: " + (e.Message).ToString());
			}
			return configList;
		}

		public List<Define.DeviceInfo> Query()
		{
			List<Define.DeviceInfo> configList = new List<Define.DeviceInfo>();
			AppDomain.CurrentDomain.ClearPrivatePath();

			List<Define.DeviceInfo> configList_mouse = Query("Mouse");
			List<Define.DeviceInfo> configList_keyboard = Query("Keyboard");
			List<Define.DeviceInfo> configList_dongle = Query("Accessory");

			configList.AddRange(configList_mouse);
			configList.AddRange(configList_keyboard);
			configList.AddRange(configList_dongle);

			return configList;
		}

		public List<Define.DeviceInfo> Query_WithoutVersion()
		{
			List<Define.DeviceInfo> configList = new List<Define.DeviceInfo>();

			List<Define.DeviceInfo> configList_mouse = Query_WithoutVersion("Mouse");
			List<Define.DeviceInfo> configList_keyboard = Query_WithoutVersion("Keyboard");
			List<Define.DeviceInfo> configList_dongle = Query_WithoutVersion("Accessory");

			configList.AddRange(configList_mouse);
			configList.AddRange(configList_keyboard);
			configList.AddRange(configList_dongle);

			return configList;
		}

	}
}
