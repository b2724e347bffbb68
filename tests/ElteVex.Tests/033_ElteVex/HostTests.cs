using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ElteVex;
using Microsoft.CSharp;
using Xunit;

namespace Tests_HostProgram
{
    // The host's jobs that run without Windows: the module scan, opening a plug-in, the language switch, Sync,
    // the plug-ins' WM_COPYDATA query message and the firmware updater's exit code. HID presence goes through
    // setupapi: hiddevice.c stands in for one device (VID 0x1234, PID 0x5678); the other models have Device Modes=0,
    // and a test that needs them present sets bExist itself.
    public class HostTests : IDisposable
    {
        // a tiny plug-in: it records the host's calls
        private const string PLUGIN =
            "public class UniversalInterface {\n" +
            "  public static string log = \"\";\n" +
            "  public void ChangeLanguage(int l) { log += \"ChangeLanguage \" + l + \";\"; }\n" +
            "  public void LoadSetting() { log += \"LoadSetting;\"; }\n" +
            "  public void EnterSyncMode() { log += \"EnterSyncMode;\"; }\n" +
            "  public void LeaveSyncMode() { log += \"LeaveSyncMode;\"; }\n" +
            "  public void SetEffect(int e, int r, int g, int b) { log += \"SetEffect \" + e + \" \" + r + \" \" + g + \" \" + b + \";\"; }\n" +
            "  public int GetFrame(int e) { return 7; }\n" +
            "  public void SetFrame(int e, int f) { log += \"SetFrame \" + f + \";\"; }\n" +
            "  public Layout GetLayoutInfo() { return new Layout(); }\n" +
            "  public ElteVex.FwInfo GetFwInfo() { return new ElteVex.FwInfo { COMMAND_LINE = new[] { \"-s\" }, DISPLAY_NAME = new[] { \"FW\" }, VERSION = new[] { \"1.0\" } }; }\n" +
            "  public int[,] GetKeyStats() { throw new System.DllNotFoundException(\"SYNC.dll\"); }\n" +
            "}\n" +
            "public class Layout { public int iLayout = 2; public string strLanguage = \"DE\"; }\n" +
            "public class MainPage { static MainPage m; public MainPage() { m = m ?? this; } public static MainPage getInstance() { return m; } }\n";

        [DllImport("libhiddevice.so")] static extern int HidStub_PreparsedHeld();

        private readonly string moduleDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string oldModuleDir = Define.MODULE_DIR;

        public HostTests()
        {
            Directory.CreateDirectory(moduleDir);
            Define.MODULE_DIR = moduleDir;
        }

        public void Dispose()
        {
            Define.MODULE_DIR = oldModuleDir;
        }

        private void AddModel(string strType, string strModel, string strSupport, string strHid = "Device Modes=0\r\n")
        {
            string dir = Path.Combine(moduleDir, strType, strModel);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "config.ini"),
                "[Config]\r\nDevice Type=" + strType + "\r\nModel Name=" + strModel + "\r\nDisplay Name=" + strModel + " Display\r\n" +
                "Dll Name=" + strModel + ".dll\r\n[HID]\r\n" + strHid + "[Support Function]\r\n" + strSupport);
            CompilerResults result = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters(new[] { typeof(FwInfo).Assembly.Location }, Path.Combine(dir, strModel + ".dll")), PLUGIN);
            Assert.False(result.Errors.HasErrors);
        }

        private static string Log(Plugin plugin)
        {
            return (string)plugin.universalInterface.GetType().GetField("log").GetValue(null);
        }

        [Fact]
        public void Scan_LoadsModuleFolder_AndOpenCallsPluginWhereItHasTheMethod()
        {
            AddModel("Keyboard", "KB1", "Multi Keyboard Layout=1\r\n");
            PluginManager manager = new PluginManager();

            manager.Scan();

            Define.DeviceInfo info = manager.devices.Single();
            Assert.Equal("KB1 Display", info.DISPLAY_NAME);
            Assert.False(info.bExist);
            Assert.Empty(manager.Present());
            Plugin plugin = manager.Get(info);
            plugin.Open(1031); // no LoadMacroSetting in this plug-in: skipped
            Assert.Equal("ChangeLanguage 1031;LoadSetting;", Log(plugin));
            Assert.Same(KeyTable.KEY_NAME_DE, plugin.GetKeyNames());
        }

        [Fact]
        public void Scan_ReadsFwInfoOfPresentDevice_AvailableWherePluginLeavesItNull()
        {
            AddModel("Mouse", "F1", "", "Device Modes=1\r\nVid_0=0x1234\r\nPid_0=0x5678\r\n");
            PluginManager manager = new PluginManager();

            manager.Scan();

            FwInfo fw = manager.Present().Single().fwInfo;
            Assert.Equal(new[] { "1.0" }, fw.VERSION);
            Assert.Equal(new[] { 1 }, fw.AVAILABLE);
        }

        [Fact]
        public void Scan_FindsDeviceByUsage_AndFreesItsPreparsedData()
        {
            AddModel("Mouse", "U1", "", "Device Modes=1\r\nVid_0=0x1234\r\nPid_0=0x5678\r\nUsage_0=1\r\nUsagePage_0=0xFF01\r\n");
            int held = HidStub_PreparsedHeld();
            PluginManager manager = new PluginManager();

            manager.Scan();

            Assert.True(manager.devices.Single().bExist);
            Assert.Equal(held, HidStub_PreparsedHeld());
        }

        [Fact]
        public void Scan_ListsTheOtherModels_WhenOnePluginFailsToLoad()
        {
            AddModel("Mouse", "B1", "");
            AddModel("Mouse", "B2", "");
            // the folder the scan meets first holds a plug-in that is no assembly
            string[] dirs = Directory.GetDirectories(Path.Combine(moduleDir, "Mouse"));
            File.WriteAllText(Path.Combine(dirs[0], Path.GetFileName(dirs[0]) + ".dll"), "not a plug-in");
            PluginManager manager = new PluginManager();

            manager.Scan();

            Assert.Equal(Path.GetFileName(dirs[1]), manager.devices.Single().MODEL_NAME);
        }

        [Fact]
        public void CreatePage_UsesConstructor_WhenGetInstanceGivesNull()
        {
            AddModel("Mouse", "P1", "");
            PluginManager manager = new PluginManager();
            manager.Scan();
            Plugin plugin = manager.Get(manager.devices.Single());

            object page = plugin.CreatePage();

            Assert.Equal("MainPage", page.GetType().Name);
            Assert.Same(page, plugin.CreatePage()); // getInstance gives it now
        }

        [Fact]
        public void Call_PluginMethodThatThrows_GivesNull()
        {
            AddModel("Mouse", "T1", "");
            PluginManager manager = new PluginManager();
            manager.Scan();

            Assert.Null(manager.Get(manager.devices.Single()).Call("GetKeyStats"));
        }

        [Fact]
        public void ChangeLanguage_GoesToEveryPluginAndToConfigIni()
        {
            AddModel("Mouse", "M1", "");
            AddModel("Mouse", "M2", "");
            PluginManager manager = new PluginManager();
            manager.Scan();
            Plugin[] plugins = manager.devices.Select(manager.Get).ToArray();

            manager.ChangeLanguage(1028);

            Assert.All(plugins, p => Assert.Equal("ChangeLanguage 1028;", Log(p)));
            PluginManager restarted = new PluginManager();
            restarted.LoadConfig();
            Assert.Equal(1028, restarted.iLanguage);
        }

        [Fact]
        public void EnterSync_SetsEffectOnSyncDevices_AndAlignsTheirFrames()
        {
            AddModel("Mouse", "S1", "Sync=1\r\n");
            AddModel("Mouse", "S2", "Sync=1\r\n");
            AddModel("Mouse", "N1", "");
            PluginManager manager = new PluginManager();
            manager.Scan();
            manager.devices.ForEach(d => d.bExist = true);

            manager.EnterSync(Plugin.SYNC_BREATHING, 255, 0, 16);
            manager.LeaveSync();

            // the first sync device leads; the other takes its frame
            string[] logs = new[] { "S1", "S2" }.Select(m => Log(manager.plugins[m]).Replace("ChangeLanguage 1033;LoadSetting;", "")).OrderBy(l => l).ToArray();
            Assert.Equal(new[] { "EnterSyncMode;SetEffect 2 255 0 16;LeaveSyncMode;", "EnterSyncMode;SetEffect 2 255 0 16;SetFrame 7;LeaveSyncMode;" }, logs);
            Assert.False(manager.plugins.ContainsKey("N1"));
        }

        [Fact]
        public void CopyDataQuery_GivesThePid_OtherMessagesDoNot()
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PluginManager.COPYDATASTRUCT)));
            try
            {
                int iPid;
                PluginManager.COPYDATASTRUCT data = new PluginManager.COPYDATASTRUCT { dwData = (IntPtr)PluginManager.CMD_QUERY, cbData = 10, lpData = "6369" };
                Marshal.StructureToPtr(data, ptr, false);
                Assert.True(PluginManager.TryGetQueryPid(MessageReceiver.WM_COPYDATA, ptr, out iPid));
                Assert.Equal(6369, iPid);
                Assert.False(PluginManager.TryGetQueryPid(0x0010, ptr, out iPid));

                data.dwData = (IntPtr)0x7006;
                Marshal.StructureToPtr(data, ptr, false);
                Assert.False(PluginManager.TryGetQueryPid(MessageReceiver.WM_COPYDATA, ptr, out iPid));
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        [Fact]
        public void CopyData_DataPointerAtNativeOffset()
        {
            // the plug-ins send CMD_QUERY in the native COPYDATASTRUCT layout: lpData after dwData and cbData
            Assert.Equal(2 * IntPtr.Size, Marshal.OffsetOf(typeof(PluginManager.COPYDATASTRUCT), "lpData").ToInt32());
        }

        [Fact]
        public void UpdateFirmware_ComparesExitCodeWithUpdateSuccessCode()
        {
            Define.DeviceInfo info = new Define.DeviceInfo { UPDATE_SUCCESS_CODE = "3" };
            info.fwInfo = new FwInfo { COMMAND_LINE = new[] { "-c \"exit 3\"" } };
            Plugin plugin = new Plugin(info);

            Assert.True(plugin.UpdateFirmware("/bin/sh", 0));
            info.UPDATE_SUCCESS_CODE = "0";
            Assert.False(plugin.UpdateFirmware("/bin/sh", 0));
        }
    }
}
