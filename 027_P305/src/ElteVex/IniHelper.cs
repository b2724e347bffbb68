using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ElteVex
{
	public class IniHelper
    {
		#region Fields
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		private static extern int WritePrivateProfileString(string strSection, string strKey, string strValue, string strFilePath);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		private static extern int GetPrivateProfileString(string strSection, string strKey, string strDefault, StringBuilder strValue, int iSize, string strFilePath);

		#endregion

		#region public function
		static IniHelper m_instance;
		public static IniHelper getInstance()
		{
			if (m_instance == null)
				m_instance = new IniHelper();
			return m_instance;
		}
		public IniHelper()
		{
			m_instance = this;
		}
		#endregion

		private void CommunicationInterface_HID(ref Define.DeviceInfo config, String strIniPath)
		{
			StringBuilder strReturn = new StringBuilder(512);
			String str = String.Empty;

			GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Device Modes", "0", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.DEVICE_MODES = Convert.ToInt32(strReturn.ToString());
			else
				config.DEVICE_MODES = 0;
			config.VID = new int[config.DEVICE_MODES];
			config.PID = new int[config.DEVICE_MODES];
			config.USAGE = new int[config.DEVICE_MODES];
			config.USAGE_PAGE = new int[config.DEVICE_MODES];

			for (int i = 0; i < config.DEVICE_MODES; i++)
			{

				GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Vid_"+i.ToString(), "", strReturn, 512, strIniPath);
				if (!strReturn.ToString().Equals(""))
				{
					str = strReturn.ToString().ToLower();
					if (str.IndexOf("0x", 0) > -1)
						config.VID[i] = Tools.getInstance().HexStringToInt(strReturn.ToString());
					else
						config.VID[i] = Convert.ToInt32(strReturn.ToString());
				}
				else
					config.VID[i] = 0;

				GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Pid_"+i.ToString(), "", strReturn, 512, strIniPath);
				if (!strReturn.ToString().Equals(""))
				{
					str = strReturn.ToString().ToLower();
					if (str.IndexOf("0x", 0) > -1)
						config.PID[i] = Tools.getInstance().HexStringToInt(strReturn.ToString());
					else
						config.PID[i] = Convert.ToInt32(strReturn.ToString());
				}
				else
					config.PID[i] = 0;

				GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "Usage_"+i.ToString(), "", strReturn, 512, strIniPath);
				if (!strReturn.ToString().Equals(""))
				{
					str = strReturn.ToString().ToLower();
					if (str.IndexOf("0x", 0) > -1)
						config.USAGE[i] = Tools.getInstance().HexStringToInt(strReturn.ToString());
					else
						config.USAGE[i] = Convert.ToInt32(strReturn.ToString());
				}
				else
					config.USAGE[i] = 0;

				GetPrivateProfileString(config.COMMUNICATION_INTERFACE, "UsagePage_" + i.ToString(), "", strReturn, 512, strIniPath);
				if (!strReturn.ToString().Equals(""))
				{
					str = strReturn.ToString().ToLower();
					if (str.IndexOf("0x", 0) > -1)
						config.USAGE_PAGE[i] = Tools.getInstance().HexStringToInt(strReturn.ToString());
					else
						config.USAGE_PAGE[i] = Convert.ToInt32(strReturn.ToString());
				}
				else
					config.USAGE_PAGE[i] = 0;
			}

		}

		public Define.DeviceInfo ReadConfig(String strIniPath)
		{
			Define.DeviceInfo config = new Define.DeviceInfo();
			StringBuilder strReturn = new StringBuilder(512);

			GetPrivateProfileString("Config", "Communication Interface", "HID", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.COMMUNICATION_INTERFACE = strReturn.ToString();
			else
				config.COMMUNICATION_INTERFACE = "HID";

			GetPrivateProfileString("Config", "Device Type", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.DEVICE_TYPE = strReturn.ToString();

			GetPrivateProfileString("Config", "Sub Type", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.SUB_TYPE = strReturn.ToString();

			GetPrivateProfileString("Config", "Model Name", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.MODEL_NAME = strReturn.ToString();

			GetPrivateProfileString("Config", "Display Name", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.DISPLAY_NAME = strReturn.ToString();

			GetPrivateProfileString("Config", "Dll Name", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.DLL_NAME = strReturn.ToString();
			
			if (config.COMMUNICATION_INTERFACE.Equals("HID"))
                CommunicationInterface_HID(ref config, strIniPath);

			GetPrivateProfileString("FW Update", "Update Success Code", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.UPDATE_SUCCESS_CODE = strReturn.ToString();
			else
				config.UPDATE_SUCCESS_CODE = "0";

			GetPrivateProfileString("FW Update", "Download Link", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.DOWNLOAD_LINK = strReturn.ToString();

			GetPrivateProfileString("FW Update", "Timeout", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.TIMEOUT = Convert.ToInt32(strReturn.ToString());
			else
				config.TIMEOUT = 0;

			GetPrivateProfileString("FW Update", "Idx Title", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.IDX_TITLE = strReturn.ToString();

			GetPrivateProfileString("FW Update", "Server", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.SERVER = strReturn.ToString();

			GetPrivateProfileString("Icon", "Normal", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.icon.NORMAL = strReturn.ToString();

			GetPrivateProfileString("Icon", "Mouse Over", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.icon.MOUSE_OVER = strReturn.ToString();

			GetPrivateProfileString("Icon", "Mouse Press", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.icon.MOUSE_PRESS = strReturn.ToString();

			GetPrivateProfileString("Icon", "Stats Icon", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
				config.icon.STATS_ICON = strReturn.ToString();

			GetPrivateProfileString("Support Function", "Sync", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
			{
				if (Convert.ToInt32(strReturn.ToString()) == 0)
					config.supportFunction.bSync = false;
				else
					config.supportFunction.bSync = true;
			}
			else
				config.supportFunction.bSync = false;

			GetPrivateProfileString("Support Function", "Stats", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
			{
				if (Convert.ToInt32(strReturn.ToString()) == 0)
					config.supportFunction.bStats = false;
				else
					config.supportFunction.bStats = true;
			}
			else
				config.supportFunction.bStats = false;

			GetPrivateProfileString("Support Function", "BRIVERIA Macro", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
			{
				if (Convert.ToInt32(strReturn.ToString()) == 0)
					config.supportFunction.bBriveriaMacro = false;
				else
					config.supportFunction.bBriveriaMacro = true;
			}
			else
				config.supportFunction.bBriveriaMacro = false;

			GetPrivateProfileString("Support Function", "Multi Keyboard Layout", "", strReturn, 512, strIniPath);
			if (!strReturn.ToString().Equals(""))
			{
				if (Convert.ToInt32(strReturn.ToString()) == 0)
					config.supportFunction.bMultiLayout = false;
				else
					config.supportFunction.bMultiLayout = true;
			}
			else
				config.supportFunction.bMultiLayout = false;

			return config;
		}
    }
}
