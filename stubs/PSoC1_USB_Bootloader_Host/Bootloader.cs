// Stand-in for the vendor PSoC1 USB bootloader host library, which no registry serves. Not the vendor's code: only
// the members that 028_MG400 calls, written from those calls. UpdateFirmware takes a firmware file of text lines,
// each one flash row in hex, writes the rows to a device in bootloader mode through the CyUSB stand-in's HID reports
// (0x39), checks the device's sum of its flash (0x3A) against the file's and starts the application (0x3B).
// It returns 0 when updated, or a negative error (ERR_DEVICE, ERR_FILE, ERR_VERIFY).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CyUSB;

namespace PSoC1_USB_Bootloader_Host
{
    public delegate void HexDataCheckSumHandler(int Count);
    public delegate void UpdateUIHandler(int Index);

    public abstract class CUSBBootloader
    {
        public const int ERR_DEVICE = -1;
        public const int ERR_FILE = -2;
        public const int ERR_VERIFY = -3;
        const int CHUNK = 58;

        // The number of rows to write, once the file is read; then 1 for each row written.
        public event HexDataCheckSumHandler HexDataCheckSum;
        public event UpdateUIHandler UpdateUIDelegate;

        private readonly byte m_deviceMask;
        private CyHidDevice m_device;

        protected CUSBBootloader(byte deviceMask)
        {
            m_deviceMask = deviceMask;
        }

        public int UpdateFirmware(string strFile, string strDevicePath)
        {
            List<byte[]> rows;
            try
            {
                rows = File.ReadAllLines(strFile).Select(l => l.Trim()).Where(l => l.Length > 0)
                           .Select(l => Enumerable.Range(0, l.Length / 2).Select(i => Convert.ToByte(l.Substring(i * 2, 2), 16)).ToArray()).ToList();
                if (rows.Count == 0 || rows.Any(r => r.Length == 0 || r.Length > 255))
                    return ERR_FILE;
            }
            catch (Exception)
            {
                return ERR_FILE;
            }
            int iCheckSum = rows.SelectMany(r => r).Sum(b => b) & 0xFFFF;
            HexDataCheckSum?.Invoke(rows.Count);

            USBDeviceList devices = new USBDeviceList(m_deviceMask, null);
            m_device = Enumerable.Range(0, devices.Count).Select(i => devices[i]).FirstOrDefault(d => d.Path == strDevicePath) as CyHidDevice;
            if (m_device == null)
                return ERR_DEVICE;

            for (int iRow = 0; iRow < rows.Count; iRow++)
            {
                for (int iOffset = 0; iOffset < rows[iRow].Length; iOffset += CHUNK)
                {
                    int iCount = Math.Min(CHUNK, rows[iRow].Length - iOffset);
                    byte[] report = Report(0x39);
                    report[2] = (byte)(iRow >> 8);
                    report[3] = (byte)iRow;
                    report[4] = (byte)iOffset;
                    report[5] = (byte)iCount;
                    Array.Copy(rows[iRow], iOffset, report, 6, iCount);
                    if (Send(report) == null)
                        return ERR_DEVICE;
                }
                UpdateUIDelegate?.Invoke(1);
            }

            byte[] reply = Send(Report(0x3A));
            if (reply == null)
                return ERR_DEVICE;
            if ((reply[2] << 8 | reply[3]) != iCheckSum)
                return ERR_VERIFY;
            return Send(Report(0x3B)) == null ? ERR_DEVICE : 0;
        }

        private static byte[] Report(byte byteCommand)
        {
            byte[] report = new byte[65];
            report[1] = byteCommand;
            return report;
        }

        // Writes an output report and reads the device's answer (null when the device is gone or did not answer).
        private byte[] Send(byte[] report)
        {
            Array.Copy(report, m_device.Outputs.DataBuf, report.Length);
            if (!m_device.WriteOutput() || !m_device.ReadInput() || m_device.Inputs.DataBuf[1] != report[1])
                return null;
            return m_device.Inputs.DataBuf;
        }
    }

    // A device in bootloader mode on the HID driver.
    public class CUSB_HID_Bootloader : CUSBBootloader
    {
        public CUSB_HID_Bootloader() : base(CyConst.DEVICES_HID) { }
    }

    // A device in bootloader mode on the CyUSB driver.
    public class CUSB_CyUSB_Bootloader : CUSBBootloader
    {
        public CUSB_CyUSB_Bootloader() : base(CyConst.DEVICES_CYUSB) { }
    }
}
