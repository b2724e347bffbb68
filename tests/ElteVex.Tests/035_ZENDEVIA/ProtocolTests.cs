using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using ZENDEVIA;
using Xunit;
using Protocol = My_FW_Update.Protocol;

namespace Tests_ZENDEVIA
{
    // The host API (sync effect, stats) through the plug-in's UniversalInterface into 015's Protocol, which it points at
    // this mouse (PID 0x18DD). The Protocol is the one instance 015's and 034's tests share: same collection, and the
    // PID is given back to their stand-in mouse (0x18E3).
    [Collection("P704 mouse")]
    public class ProtocolTests
    {
        static readonly Type Host = typeof(Lighting).Assembly.GetType("ZENDEVIA.UniversalInterface");
        static readonly int HostPid = OpenedPid();
        private readonly FakeCore mouse = new FakeCore(Protocol.getInstance());

        static int OpenedPid()
        {
            RuntimeHelpers.RunClassConstructor(Host.TypeHandle);
            int iPid = Protocol.PID;
            Protocol.PID = 0x18E3;
            return iPid;
        }

        static object CallHost(string strMethod, params object[] args)
        {
            return Host.GetMethod(strMethod).Invoke(Activator.CreateInstance(Host), args);
        }

        [Fact]
        public void Stats_KeyLogOnAndOff_CountsWithDistanceInCentimetresFromDpi()
        {
            Assert.Equal(0x18DD, HostPid);
            mouse.Reply = r =>
            {
                if (r[0] != 0x12)
                    return (byte[])r.Clone();                                      // key log acknowledged
                if (r[1] == 0x00)
                    return FakeCore.State(0, 0, 1, 7);                             // 800 DPI
                byte[] c = new byte[64];
                c[0] = 0x12; c[1] = 0x02; c[4] = 5; c[6] = 7;
                BitConverter.GetBytes(8000).CopyTo(c, 8);
                return c;
            };
            CallHost("EnableStatsMode");
            int[,] stats = (int[,])CallHost("GetKeyStats");
            CallHost("DisableStatsMode");
            Assert.Equal(new[] { 5, 7, 25 }, new[] { stats[0, 0], stats[0, 1], stats[0, 2] });
            Assert.Equal(new byte[] { 0x51, 0x36, 0, 0, 1, 1 }, mouse.Written[0].Take(6));
            Assert.Equal(0, mouse.Written.Last()[5]);
        }

        // The host's macro set-up: the filter-driver paths of this mouse's interfaces, and its key-log report. The
        // MacroControl stand-in is put in <host>\Macro, two folders above the plug-in, for the call.
        [Fact]
        public void LoadMacroSetting_FindsTheMouseBehindTheFilterDriver()
        {
            string strDir = Path.GetDirectoryName(typeof(Protocol).Assembly.Location), strMacro = Path.Combine(Protocol.getInstance().GetMainFrameDir(), "Macro");
            Directory.CreateDirectory(strMacro);
            File.Copy(Path.Combine(strDir, "Macro", "MacroControl.dll"), Path.Combine(strMacro, "MacroControl.dll"), true);
            try
            {
                CallHost("LoadMacroSetting");
            }
            finally
            {
                Directory.Delete(strMacro, true);
            }
            var path = ElteVex.DeviceControl.getInstance().devicePath;
            Assert.Equal(@"\\.\HID#VID_0B05&PID_18DD#0_BriveriaFilter", path.strKeyboard);
            Assert.Equal(@"\\.\HID#VID_0B05&PID_18DD#1_BriveriaFilter", path.strMouse);
            Assert.Equal(new byte[] { 0x51, 0x36, 0, 0, 1, 0 }, mouse.Written.Single().Take(6));   // key log as the stats left it
        }

        [Fact]
        public void SyncEffect_MapsHostEffectToDeviceEffect()
        {
            CallHost("SetEffect", 2, 10, 20, 30);
            CallHost("SetEffect", 4, 10, 20, 30);
            Assert.Single(mouse.Written);
            Assert.Equal(new byte[] { 0x51, 0x28, 3, 0, 1, 4, 10, 20, 30 }, mouse.Written[0].Take(9));
        }
    }
}
