using System.Runtime.InteropServices;
using EvolveLib;
using Xunit;

namespace Tests_Evolve
{
    using UniversalInterface = global::Evolve.UniversalInterface;

    // The SYNC DLL is the stand-in evolvemouse.c (004_EvolveLib's tests), which also keeps the mouse these share.
    [Collection("Evolve mouse")]
    public class EvolveTests
    {
        const string PATH = @"\\?\hid#vid_0b05&pid_185b&mi_01&col03#evolve";

        [DllImport("libevolvemouse.so")] static extern void EvolveStub_Click(int button, int distance);

        [Fact]
        public void KeyStats_AreLeftRightAndDistance_CountedInStatsMode()
        {
            EvolveLibProtocol.getInstance().strDevicePath = PATH;
            UniversalInterface ui = new UniversalInterface();
            ui.EnableStatsMode();
            EvolveStub_Click(0, 10);
            EvolveStub_Click(0, 5);
            EvolveStub_Click(1, 0);
            int[,] stats = ui.GetKeyStats();
            ui.DisableStatsMode();

            Assert.Equal(new[] { 2, 1, 15 }, new[] { stats[0, 0], stats[0, 1], stats[0, 2] });
        }

        [Fact]
        public void SyncFrame_SetIsReadBack_AndAFailedReadGivesFrameZero()
        {
            UniversalInterface ui = new UniversalInterface();
            EvolveLibProtocol.getInstance().strDevicePath = PATH;
            ui.SetFrame(0, 7);
            Assert.Equal(7, ui.GetFrame(0));

            EvolveLibProtocol.getInstance().strDevicePath = @"\\?\hid#gone";
            Assert.Equal(0, ui.GetFrame(0));
        }

        [Fact]
        public void FirmwareVersion_IsShownFromTheMousesHidVersion()
        {
            EvolveLibProtocol.getInstance().strDevicePath = PATH;
            Assert.Equal("1.12", EvolveLibProtocol.getInstance().GetVersion());
        }
    }
}
