using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace ElteVex
{
    // One plug-in as the host drives it: its device entry from DeviceInfo.Query, its
    // UniversalInterface and its MainPage. Every call goes by reflection, and only where the plug-in has the method.
    public class Plugin
    {
        public const int SYNC_STATIC = 1;
        public const int SYNC_BREATHING = 2;
        public const int SYNC_COLOR_CYCLE = 3;

        public Define.DeviceInfo info;
        public object universalInterface;
        public object mainPage;

        public Plugin(Define.DeviceInfo deviceInfo)
        {
            info = deviceInfo;
            Type type = FindType("UniversalInterface");
            if (type != null)
                universalInterface = Activator.CreateInstance(type);
        }

        public Type FindType(string strName)
        {
            return info.typeList == null ? null : info.typeList.FirstOrDefault(t => t.Name == strName);
        }

        public bool Has(string strMethod)
        {
            return universalInterface != null && universalInterface.GetType().GetMethod(strMethod) != null;
        }

        public object Call(string strMethod, params object[] args)
        {
            if (!Has(strMethod))
                return null;
            try
            {
                return universalInterface.GetType().GetMethod(strMethod).Invoke(universalInterface, args);
            }
            catch (Exception ex)
            {
                DeviceInfo.OutputDebugString("[Plugin][" + strMethod + "] Exception: " + (ex.InnerException ?? ex).Message);
                return null;
            }
        }

        // The plug-in's page (a UserControl) from MainPage.getInstance(), or from its constructor where getInstance
        // gives only the instance that constructor stores; the host puts it into its sub-frame.
        public object CreatePage()
        {
            Type type = FindType("MainPage");
            MethodInfo getInstance = type == null ? null : type.GetMethod("getInstance", BindingFlags.Public | BindingFlags.Static);
            if (getInstance != null)
                mainPage = getInstance.Invoke(null, null) ?? Activator.CreateInstance(type);
            return mainPage;
        }

        // When the device is chosen: language, its settings and its macros, before the page is shown.
        public void Open(int iLanguage)
        {
            Call("ChangeLanguage", iLanguage);
            Call("LoadSetting");
            Call("LoadMacroSetting");
        }

        // Sync page: the effect (SYNC_*) and colour on this device; frame, where given, aligns its animation.
        public void EnterSync(int iEffect, int r, int g, int b, int? frame)
        {
            Call("EnterSyncMode");
            Call("SetEffect", iEffect, r, g, b);
            if (frame.HasValue)
                Call("SetFrame", iEffect, frame.Value);
        }

        public int? GetFrame(int iEffect)
        {
            return (int?)Call("GetFrame", iEffect);
        }

        // Keyboards with Multi Keyboard Layout: the key names of the plug-in's layout (KeyTable.KEY_NAME_<language>).
        public string[,] GetKeyNames()
        {
            object layout = info.supportFunction.bMultiLayout ? Call("GetLayoutInfo") : null;
            FieldInfo language = layout == null ? null : layout.GetType().GetField("strLanguage");
            FieldInfo table = language == null ? null : typeof(KeyTable).GetField("KEY_NAME_" + language.GetValue(layout));
            return table == null ? KeyTable.KEY_NAME : (string[,])table.GetValue(null);
        }

        // FW page: runs the updater with the firmware's COMMAND_LINE and compares its exit code with Update Success
        // Code. TIMEOUT is in seconds (0: no limit); an updater still running then counts as failed.
        public bool UpdateFirmware(string strUpdater, int iIndex)
        {
            using (Process p = Process.Start(strUpdater, info.fwInfo.COMMAND_LINE[iIndex]))
            {
                if (!p.WaitForExit(info.TIMEOUT > 0 ? info.TIMEOUT * 1000 : -1))
                    return false;
                return p.ExitCode.ToString() == info.UPDATE_SUCCESS_CODE;
            }
        }
    }
}
