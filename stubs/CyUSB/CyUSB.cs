// Stand-in for the vendor CyUSB.dll (USB device lists and HID reports), which no registry serves. Not the vendor's
// code: only the members that 028_MG400 and the bootloader stand-in call, written from those calls. There is no USB
// here: it plays one HID device whose state is the text file CyUSB.sim beside the program (no file, no device):
//   Vid=0x0B05  Pid=0x1911  Mode=Application|Bootloader  RowNNNN=<hex bytes of a flash row>
// In application mode the output report 11 AA BB starts the bootloader (the flash is erased). In bootloader mode
// 0x39 <row hi> <row lo> <offset> <count> <data> writes flash, 0x3A answers 0x3A <sum hi> <sum lo> (the 16-bit sum of
// the flash bytes) and 0x3B starts the application again. Reports are 65 bytes: report id, then 64 data bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CyUSB
{
    public delegate void App_PnP_Callback(IntPtr pnpEvent, IntPtr hRemovedDevice);

    public static class CyConst
    {
        public const byte DEVICES_CYUSB = 0x01;
        public const byte DEVICES_HID = 0x04;
        public static readonly IntPtr DBT_DEVICEARRIVAL = new IntPtr(0x8000);
        public static readonly IntPtr DBT_DEVICEREMOVECOMPLETE = new IntPtr(0x8004);
    }

    public class USBDevice
    {
        public int VendorID;
        public int ProductID;
        public string Path;
    }

    // A device on the CyUSB driver; none is simulated.
    public class CyUSBDevice : USBDevice { }

    public class CyHidReport
    {
        public byte[] DataBuf = new byte[65];
    }

    public class CyHidDevice : USBDevice
    {
        public CyHidReport Outputs = new CyHidReport();
        public CyHidReport Inputs = new CyHidReport();
        private byte[] m_reply;

        public bool WriteOutput()
        {
            Dictionary<string, string> state = SimulatedDevice.Load();
            if (state == null)
                return false;
            m_reply = SimulatedDevice.Handle(state, Outputs.DataBuf);
            SimulatedDevice.Save(state);
            return true;
        }

        public bool ReadInput()
        {
            if (m_reply == null)
                return false;
            Array.Copy(m_reply, Inputs.DataBuf, Math.Min(m_reply.Length, Inputs.DataBuf.Length));
            m_reply = null;
            return true;
        }
    }

    public class USBDeviceList : IDisposable
    {
        private readonly byte m_deviceMask;
        private readonly List<USBDevice> m_devices = new List<USBDevice>();

        // The simulated device sends no plug-and-play events, so fnCallBack is never called.
        public USBDeviceList(byte DeviceMask, App_PnP_Callback fnCallBack)
        {
            m_deviceMask = DeviceMask;
            Add();
        }

        public int Count { get { return m_devices.Count; } }

        public USBDevice this[int index]
        {
            get { return m_devices[index]; }
        }

        public USBDevice this[int VendorID, int ProductID]
        {
            get { return m_devices.FirstOrDefault(d => d.VendorID == VendorID && d.ProductID == ProductID); }
        }

        // Both enumerate the devices present again.
        public void Add()
        {
            m_devices.Clear();
            Dictionary<string, string> state = SimulatedDevice.Load();
            if (state != null && (m_deviceMask & CyConst.DEVICES_HID) != 0)
            {
                int vid = Convert.ToInt32(state["Vid"], 16), pid = Convert.ToInt32(state["Pid"], 16);
                m_devices.Add(new CyHidDevice { VendorID = vid, ProductID = pid, Path = string.Format("\\\\?\\hid#vid_{0:x4}&pid_{1:x4}#sim", vid, pid) });
            }
        }

        public void Remove(IntPtr hDevice)
        {
            Add();
        }

        public void Dispose()
        {
            m_devices.Clear();
        }
    }

    static class SimulatedDevice
    {
        static string FilePath { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CyUSB.sim"); } }

        public static Dictionary<string, string> Load()
        {
            if (!File.Exists(FilePath))
                return null;
            return File.ReadAllLines(FilePath).Where(l => l.Contains("="))
                       .ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
        }

        public static void Save(Dictionary<string, string> state)
        {
            File.WriteAllLines(FilePath, state.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value));
        }

        public static byte[] Handle(Dictionary<string, string> state, byte[] report)
        {
            byte[] reply = new byte[65];
            reply[1] = report[1];
            if (state["Mode"] != "Bootloader")
            {
                if (report[1] == 0x11 && report[2] == 0xAA && report[3] == 0xBB)
                {
                    foreach (string row in state.Keys.Where(k => k.StartsWith("Row")).ToList())
                        state.Remove(row);
                    state["Mode"] = "Bootloader";
                }
                return reply;
            }

            switch (report[1])
            {
                case 0x39:
                    string key = "Row" + (report[2] << 8 | report[3]).ToString("D4");
                    List<byte> data = state.ContainsKey(key) ? FromHex(state[key]).ToList() : new List<byte>();
                    while (data.Count < report[4] + report[5])
                        data.Add(0xFF);
                    for (int i = 0; i < report[5]; i++)
                        data[report[4] + i] = report[6 + i];
                    state[key] = BitConverter.ToString(data.ToArray()).Replace("-", "");
                    break;
                case 0x3A:
                    int sum = state.Where(p => p.Key.StartsWith("Row")).SelectMany(p => FromHex(p.Value)).Sum(b => b) & 0xFFFF;
                    reply[2] = (byte)(sum >> 8);
                    reply[3] = (byte)sum;
                    break;
                case 0x3B:
                    state["Mode"] = "Application";
                    break;
            }
            return reply;
        }

        static byte[] FromHex(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
