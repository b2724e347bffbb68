using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using DordeLix;
using IxdaDex;
using PRIVALIO;
using Xunit;

namespace Tests_PRIVALIO
{
    // The keyboard is stubs/interrupttransfer.c (Protocol/Interrupt/InterruptTransfer.dll in the test folder), which
    // 009_DordeLix's Protocol loads; the reports the plug-in's Interface sends are recorded on their way to it.
    public class DeviceTests
    {
        static readonly object device = Open();

        static object Open()
        {
            Tests_Shared.EntryAssembly.Ensure();
            Assert.True(Protocol.getInstance().LoadLibraryAP());
            return new object();
        }

        static List<byte[]> Sent(Action job)
        {
            lock (device)
            {
                List<byte[]> reports = Recorder.Attach(Protocol.getInstance());
                reports.Clear();
                job();
                return reports.ToList();
            }
        }

        [Fact]
        public void SetEffect_StaticColourReachesKeyboardAndIsSaved()
        {
            var data = new EffectModeData { byteSelectedEffect = 0, byteLightness = 75, byteColorR = 10, byteColorG = 20, byteColorB = 30 };

            var sent = Sent(() => Interface.getInstance().setEffect(0, new[] { data }));

            Assert.Equal(new byte[] { 0x51, 0x2C, 0, 0, 0, 75 }, sent[0].Take(6).ToArray());
            Assert.Equal(new byte[] { 10, 20, 30 }, sent[0].Skip(9).Take(3).ToArray());
            Assert.Equal(new byte[] { 0x50, 0x55 }, sent.Last().Take(2).ToArray());
        }

        [Fact]
        public void SetMacro_GmacLinesBecomeKeyEventsOnTheAssignedKey()
        {
            // The key-assignment page's layout table is WPF; the US layout's is the base table.
            Interface.getInstance().ConvertVirtualKeyCode = (iCol, iRow) => global::PRIVALIO.KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
            // A .GMAC file: press A (virtual key 65), 20 ms, release A; played once.
            string[] gmac = { "Key Press,65", "Delay,20", "Key Release,65", "1" };

            var sent = Sent(() => Interface.getInstance().setMacro(5, 1, 0, gmac));   // on F1

            Assert.Equal(new byte[] { 0x51, 0x18, 0x01 }, sent[0].Take(3).ToArray());
            byte[] flash = sent.Single(r => r[0] == 0x53);
            int a = global::PRIVALIO.KeyTable.KEY_CODE[2, 6];
            Assert.Equal(new byte[] { 0x53, 112, 3, 0, (byte)a, 0x02, 20, 0, (byte)a, 0x01, 3, 0, 0xFF }, flash.Take(13).ToArray());
        }

        // A macro file may start with a pause: no key event stands before it to hold it, and the keys still go.
        [Fact]
        public void SetMacro_LeadingDelay_SendsTheKeys()
        {
            Interface.getInstance().ConvertVirtualKeyCode = (iCol, iRow) => global::PRIVALIO.KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
            string[] gmac = { "Delay,50", "Key Press,65", "Key Release,65", "1" };

            var sent = Sent(() => Assert.True(Interface.getInstance().setMacro(5, 1, 0, gmac)));

            byte a = (byte)global::PRIVALIO.KeyTable.KEY_CODE[2, 6];
            Assert.Equal(new byte[] { 0x53, 112, 3, 0, a, 0x02, 3, 0, a, 0x01, 3, 0, 0xFF }, sent.Single(r => r[0] == 0x53).Take(13).ToArray());
        }

        [Fact]
        public void ChangeKey_RemapsKeyAndSavesProfile()
        {
            var sent = Sent(() => Interface.getInstance().changeKey(global::PRIVALIO.KeyTable.KEY_CODE[1, 0], 0x104));

            Assert.Equal(new byte[] { 0x51, 0x20, 112, 0, 0x04, 0x01 }, sent[0].Take(6).ToArray());
            Assert.Equal(new byte[] { 0x50, 0x55 }, sent.Last().Take(2).ToArray());
        }

        // Customize_Effect's save (TaskCEEvent): both maps cleared, then the static colours and the group map written.
        [Fact]
        public void SaveCustomEffect_ClearsMapsBeforeWritingThem()
        {
            var info = new ProtocolInfo();
            info.groupMap.effectModeData = Enumerable.Range(0, 6).Select(i => new EffectModeData()).ToArray();
            info.groupMap.effectModeData[0].byteSelectedEffect = 1;           // group 0 breathes
            for (int i = 0; i < 16; i++)
                for (int j = 0; j < 8; j++)
                    info.groupMap.byteSelectEffect[i, j] = 0xFE;
            info.groupMap.byteSelectEffect[1, 2] = 0;                         // one key in group 0
            info.multiColor.byteColor[3, 4, 0] = 200;                         // one static red key

            var sent = Sent(() =>
            {
                Protocol.getInstance().ClearStatic();
                Protocol.getInstance().ClearEffectGroup();
                Interface.getInstance().setMultiStatic(info);
                Interface.getInstance().setEffectGroup(info);
            });

            var statics = sent.Where(r => r[0] == 0x51 && r[1] == 0xA8).ToList();
            Assert.Equal(18, statics.Count);                                  // 9 reports a map
            Assert.All(statics.Take(9), r => Assert.All(r.Skip(4), b => Assert.Equal(0, b)));
            Assert.Equal(200, statics[10][4 + (3 * 8 + 4) * 4 - 60 + 1]);
            var maps = sent.Where(r => r[0] == 0x51 && r[1] == 0xA0).ToList();
            Assert.All(maps[0].Skip(8), b => Assert.Equal(0xFE, b));           // cleared: no key in a group
            Assert.Equal(0, maps[3][8 + 1 * 8 + 2]);
            Assert.Equal(0xFE, maps[3][8 + 1 * 8 + 3]);
        }

        // The host's calls, by reflection on UniversalInterface as the host makes them.
        [Fact]
        public void HostApi_FirmwareLayoutAndSyncFrames()
        {
            object ui = Activator.CreateInstance(typeof(Interface).Assembly.GetType("PRIVALIO.UniversalInterface"));
            Func<string, object[], object> call = (name, args) => ui.GetType().GetMethod(name).Invoke(ui, args);
            lock (device)
            {
                var fw = (ElteVex.FwInfo)call("GetFwInfo", null);
                Assert.Equal("-s", fw.COMMAND_LINE[0]);
                Assert.Equal("1.02.05", fw.VERSION[0]);                       // the stand-in's version 05 02 01
            }

            var layout = (ElteVex.KeyTable.KeyboardLayoutInfo)call("GetLayoutInfo", null);
            Assert.Equal(1, layout.iLayout);
            Assert.Equal("US", layout.strLanguage);

            call("SetFrame", new object[] { 3, 7 });                         // host id 3: colour cycle
            Assert.Equal(7, call("GetFrame", new object[] { 3 }));
            Assert.Equal(0, call("GetFrame", new object[] { 1 }));           // static has no frame
        }

        // The agent messages (SendDataToAgent out, Receive in) go as COPYDATASTRUCT, which Windows reads in its
        // native layout: on the 64-bit host the data pointer sits after the padded count.
        [Fact]
        public void CopyData_DataPointerAtNativeOffset()
        {
            foreach (string name in new[] { "PRIVALIO.SendDataToAgent+COPYDATASTRUCT", "PRIVALIO.Receive+COPYDATASTRUCT" })
                Assert.Equal(2 * IntPtr.Size, Marshal.OffsetOf(typeof(Interface).Assembly.GetType(name), "lpData").ToInt32());
        }
    }
}
