using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using EvolveLib;
using Xunit;

namespace Tests_EvolveLib
{
    // Lib holds its listener RawInputWindow in a static field, so it cannot load under Mono (no PresentationFramework):
    // these take its jobs' Functions calls in the form Lib makes them, against the stand-in mouse evolvemouse.c.
    [Collection("Evolve mouse")]
    public class EvolveLibTests
    {
        const string PATH = @"\\?\hid#vid_0b05&pid_185b&mi_01&col03#evolve";
        const string NONE = @"\\?\hid#vid_0b05&pid_185b#gone";

        [DllImport("libevolvemouse.so")] static extern IntPtr EvolveStub_Memory();

        // The mouse's memory from image (else zeros), with 3 profiles and the current one at 0x19.
        static void SetMemory(int current, byte[] image = null)
        {
            byte[] memory = new byte[0x8000];
            image?.CopyTo(memory, 0);
            memory[0x19] = (byte)(0x30 | current);
            Marshal.Copy(memory, 0, EvolveStub_Memory(), memory.Length);
        }

        static byte[] Memory(int address, int length)
        {
            byte[] data = new byte[length];
            Marshal.Copy(EvolveStub_Memory() + address, data, 0, length);
            return data;
        }

        static byte[] Defaults()
        {
            using (Stream stream = typeof(Lib).Assembly.GetManifestResourceStream("EvolveLib.Properties.277.bin"))
            {
                byte[] data = new byte[stream.Length];
                stream.Read(data, 0, data.Length);
                return data;
            }
        }

        [Fact]
        public void LoadSettings_ReadsTheProfileImage_AndDecodesItIntoThePagesBlocks()
        {
            byte[] image = Defaults();
            image[0x200] = 0x12;                                            // profile 1: CPI step 2
            image[0x200 + 10] = 5; image[0x200 + 11] = 1; image[0x200 + 14] = 2;
            SetMemory(1, image);

            // As LoadDataProgress and LoadProfileNum read them.
            byte[] block = Functions.HIDSetFeature(new byte[] { 0x0c, 0xc4, 0x13, 0, 0x00 }, PATH, 14, 0, 0);
            byte[] profile = block.Skip(4 + 256).Take(1792).ToArray();
            byte now = (byte)(Functions.HIDSetFeature(new byte[] { 0x0c, 0xdf, 0x19, 0x00, 0x00 }, PATH, 12, 0, 0)[4] & 0x0f);

            Assert.Equal(new byte[] { 0x12, 1, 3 }, Functions.GetbyteDeviceInfo(PATH, profile, now, 3).Skip(1).Take(3));
            Assert.Equal(new byte[] { 0xF0, 0x01, 0, 0, 0, 0, 0xF1, 0x01 }, Functions.GetbyteButtonsInfo1(profile, now).Skip(4).Take(8));
            Assert.Equal(new byte[] { 2, 0, 0, 0, 0, 0, 0 }, Functions.GetbytePerformanceInfo(profile, now).Skip(4).Take(7));
            Assert.Equal(new byte[] { 0, 4, 0, 0, 0xff }, Functions.GetbyteLightingInfo(profile, now).Skip(3).Take(5));
            Assert.Equal(new byte[] { 0x00, 0, 5, 2 }, Functions.GetbyteCalibrationInfo(profile, now).Skip(2).Take(4));
        }

        [Fact]
        public void KeyRecords_DecodeBackToTheCodesThatKeyAssignmentWrote()
        {
            byte[] profile = new byte[256];
            int[] codes = { 4, 245, 484, 511 };                             // A, volume down, backward, disabled
            for (int slot = 0; slot < codes.Length; slot++)
                Functions.GetButtonFWKeyCode(codes[slot]).CopyTo(profile, 79 + 5 * slot);
            new byte[] { 0x02, 0x05, 0x06, 0, 0 }.CopyTo(profile, 79 + 20);    // L-Ctrl + L-Alt + C (0x43's sum)
            new byte[] { 0x02, 0x01, 0x06, 0, 0 }.CopyTo(profile, 79 + 25);    // Ctrl + C as Lib writes Copy
            profile[79 + 45] = 0x06;                                        // slot 9 runs a macro

            byte[] info = Functions.GetbyteButtonsInfo1(profile, 0);
            int[] decoded = Enumerable.Range(0, 6).Select(slot => info[4 + 6 * slot] + info[5 + 6 * slot] * 256).ToArray();
            Assert.Equal(new[] { 4, 245, 484, 511, 224, 502 }, decoded);
            Assert.Equal(new byte[] { 226, 0, 6, 0 }, info.Skip(4 + 6 * 4 + 2).Take(4));
            Assert.Equal(new byte[] { 0x00, 0x02 }, info.Skip(1).Take(2));
        }

        [Fact]
        public void SaveAndProfileSwitch_WriteTheMousesMemory_AndAreRefusedWithoutIt()
        {
            SetMemory(0);
            // As Save writes a changed byte of profile 1.
            Assert.Equal(0xb0, Functions.HIDSetFeature(new byte[] { 0x0c, 0xde, 0x00, 0x02, 0x11 }, PATH, 12, 0, 0)[0]);
            Assert.Equal(0x11, Memory(0x200, 1)[0]);
            Assert.True(Functions.ChangeProfile(PATH, 2, 0));
            Assert.Equal(0x32, Memory(0x19, 1)[0]);

            Assert.NotEqual(0xb0, Functions.HIDSetFeature(new byte[] { 0x0c, 0xde, 0x00, 0x02, 0x22 }, NONE, 12, 0, 0)[0]);
            Assert.False(Functions.ChangeProfile(NONE, 1, 0));
        }

        [Fact]
        public void MacroFile_IsEncodedWithTheKeyTablesCodes()
        {
            byte[] data = Functions.loadmacrofile(new[] { "Key Press,65", "Delay,300", "Key Release,65", "Mouse Press,301", "Mouse Release,301", "2" });
            Assert.Equal(new byte[] { 5, 2, 1, 0x04, 0, 3, 0x2C, 0x01, 2, 0x04, 0, 1, 0x78, 0, 2, 0x78, 0 }, data);
        }
    }
}
