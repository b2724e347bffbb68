/*
 * Queries and configures one USB device found through HOSTAPI by a fixed serial number, by sending
 * fixed command frames and reading back fixed-size responses. Each device method runs the same
 * sequence on its own: build match data, find the device, open a handle, send one command, then
 * close the handle. Power, pairing, noise-reduction and sleep-time state decoded from responses is
 * kept in one shared Power_WirelessInfo object owned by the singleton. QueryPowerInfo or
 * GetPower_WirelessInfo must run before GetPowerInfo returns device data; until then it holds
 * whatever the object's constructor set.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;

using System.Windows.Controls;

namespace S54WL
{
    public class Protocol
    {
        #region external api
        /// <summary>
        /// Lets caught exception messages go to an attached debugger or debug viewer instead of the
        /// UI.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        #endregion
        #region singleton instance method
        /// <summary>
        /// Created eagerly when the class is first used; with the private constructor below,
        /// getInstance is the only way to reach an instance, so all callers share one
        /// Power_WirelessInfo.
        /// </summary>
        private static readonly Protocol m_instance = new Protocol();
        public static Protocol getInstance()
        {
            return m_instance;
        }
        private Protocol(){}
        #endregion

        /// <summary>
        /// Updated in place by QueryPowerInfo, GetPower_WirelessInfo and SetSleepTime, and handed
        /// out by reference.
        /// </summary>
        private Power_WirelessInfo m_power_wirelessInfo = new Power_WirelessInfo();

        public string GetMainFrameDir()
        {
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            // Climbs two levels above the assembly's folder, so C:\App\bin\Debug\x.dll gives
            // C:\App; unescaping turns %20 in the CodeBase URI back into spaces before the path is
            // split.
            return Directory.GetParent(Directory.GetParent(Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path))).FullName).FullName;
        }

        public bool CheckLocalFwVersion()
        {
            return false;
        }

        public bool bUpdating;
        public void UpdateFw(string strFileDir)
        {
            // Set before the modal dialog opens; nothing in this class sets it back to false.
            bUpdating = true;
            Update up = new Update(strFileDir);
            // ShowDialog blocks the caller until the update window closes.
            up.ShowDialog();
        }

        public Power_WirelessInfo GetPowerInfo()
        {
            // Returns the cached object without touching the device, so its values are only as
            // fresh as the last query.
            return m_power_wirelessInfo;
        }

        public void QueryPowerInfo() {
            byte[] bGetPower_WirelessData = { 0xFD, 0x04, 0x12, 0xF1, 0x03, 0x52, 0x01 };
            byte[] bOutputBuff = new byte[20];
            int iDevHandle = 0;
            int iCount = 0;
            DeviceMatchData deviceMatchData = new DeviceMatchData();
            deviceMatchData.devtype = DeviceType.DeviceType_Internal;
            deviceMatchData.serial = 184883414;

            try
            {
                // The && short-circuits, so the device is opened only after a successful find; if
                // either call fails, no handle exists to close and the cached info is left as it
                // was.
                if ((Common.Status.Status_SUCCESS == HOSTAPI.AvDllFindDevice(DeviceMatchBits.DeviceMatchBits_Serial, ref deviceMatchData, ref iCount))
                    && (Common.Status.Status_SUCCESS == HOSTAPI.AvDllOpenDevice(ref deviceMatchData, iCount, ref iDevHandle)))
                {
                    // The buffer must be 20 bytes because ParserResponse reads up to index 19.
                    if (Common.Status.Status_SUCCESS == HOSTAPI.commandSendAndGetResponse(iDevHandle, bGetPower_WirelessData, bOutputBuff))
                    {
                        ParserResponse(bOutputBuff);
                    }
                    else
                    {
                        // A failed exchange clears pairing, charging and battery, but leaves
                        // noise-reduction status and sleep time from the last good response.
                        m_power_wirelessInfo.bDonglePair = false;
                        m_power_wirelessInfo.bCharging = false;
                        m_power_wirelessInfo.iBattery = 0;
                    }

                    HOSTAPI.AvDllCloseHandle(iDevHandle);
                }
            }
            catch (Exception e)
            {
                // Same reset as a failed exchange, plus the message is sent to the debug output.
                m_power_wirelessInfo.bDonglePair = false;
                m_power_wirelessInfo.bCharging = false;
                m_power_wirelessInfo.iBattery = 0;
                OutputDebugString(e.Message);
            }
        }

        // Get the power info independently
        public Power_WirelessInfo GetPower_WirelessInfo()
        {
            byte[] bGetPower_WirelessData = { 0xFD, 0x04, 0x12, 0xF1, 0x03, 0x52, 0x01 };
            byte[] bOutputBuff = new byte[20];
            Common.Status ret = Common.Status.Status_SUCCESS;
            int iDevHandle = 0;
            int iCount = 0;
            DeviceMatchData deviceMatchData = new DeviceMatchData();
            deviceMatchData.devtype = DeviceType.DeviceType_Internal;
            deviceMatchData.serial = 184883414;

            try
            {
                ret = HOSTAPI.AvDllFindDevice(DeviceMatchBits.DeviceMatchBits_Serial, ref deviceMatchData, ref iCount);
                // Both sides are cast to short, so only the low 16 bits of the status values are
                // compared.
                if ((short)ret == (short)Common.Status.Status_SUCCESS)
                {
                    ret = HOSTAPI.AvDllOpenDevice(ref deviceMatchData, iCount, ref iDevHandle);
                    if ((short)ret == (short)Common.Status.Status_SUCCESS)
                    {
                        ret = HOSTAPI.commandSendAndGetResponse(iDevHandle, bGetPower_WirelessData, bOutputBuff);
                        if ((short)ret == (short)Common.Status.Status_SUCCESS)
                        {
                            ParserResponse(bOutputBuff);
                        }
                        else
                        {
                            // The cached fields are cleared here, yet the method still returns
                            // null for this case at the return below.
                            m_power_wirelessInfo.bDonglePair = false;
                            m_power_wirelessInfo.bCharging = false;
                            m_power_wirelessInfo.iBattery = 0;
                        }

                        HOSTAPI.AvDllCloseHandle(iDevHandle);
                    }
                    // Returns null when opening or the exchange failed; on success it returns the
                    // shared field itself, not a new object.
                    return ((short)ret == (short)Common.Status.Status_SUCCESS) ? m_power_wirelessInfo : null;
                }
            }
            catch (Exception e)
            {
                // Exceptions are swallowed without logging; the caller only sees null.
                return null;
            }
            // Reached when the find call fails.
            return null;
        }

        public void SetSleepTime(int time)
        {
            byte[] bSetSleepTimeData = { 0xFF, 0x04, 0x12, 0xF1, 0x05, 0x52, 0x0B, 0x00, 0x00 };
            // BitConverter uses host byte order, little-endian on usual Windows machines, so
            // value[0] is the low byte; 300 gives 0x2C then 0x01, and anything above 65535 loses
            // its upper bytes.
            byte[] value = BitConverter.GetBytes(time);
            bSetSleepTimeData[7] = value[0];
            bSetSleepTimeData[8] = value[1];

            int iDevHandle = 0;
            int iCount = 0;
            DeviceMatchData deviceMatchData = new DeviceMatchData();
            deviceMatchData.devtype = DeviceType.DeviceType_Internal;
            deviceMatchData.serial = 184883414;

            try
            {
                if ((Common.Status.Status_SUCCESS == HOSTAPI.AvDllFindDevice(DeviceMatchBits.DeviceMatchBits_Serial, ref deviceMatchData, ref iCount))
                    && (Common.Status.Status_SUCCESS == HOSTAPI.AvDllOpenDevice(ref deviceMatchData, iCount, ref iDevHandle)))
                {
                    // Fire-and-forget send with no response; the cached sleep time changes only
                    // when the send reports success.
                    if (Common.Status.Status_SUCCESS == HOSTAPI.commandSend(iDevHandle, bSetSleepTimeData))
                    {
                        m_power_wirelessInfo.iSleepTime = time;
                    }
                    HOSTAPI.AvDllCloseHandle(iDevHandle);
                }
            }
            catch (Exception e)
            {
                OutputDebugString(e.Message);
            }
        }

        public string GetDongleVersion()
        {
            byte[] bGetVersionData = { 0xFD, 0x04, 0x07, 0x00, 0x05, 0x02, 0x05 };
            byte[] bOutputBuff = new byte[20];
            // Stays all zeros when find, open or the exchange fails, or an exception is thrown,
            // since new arrays start zeroed.
            byte[] bOutputBuffVer = new byte[4];
            int iDevHandle = 0;
            int iCount = 0;
            DeviceMatchData deviceMatchData = new DeviceMatchData();
            deviceMatchData.devtype = DeviceType.DeviceType_Internal;
            deviceMatchData.serial = 184883414;

            try
            {
                if ((Common.Status.Status_SUCCESS == HOSTAPI.AvDllFindDevice(DeviceMatchBits.DeviceMatchBits_Serial, ref deviceMatchData, ref iCount))
                    && (Common.Status.Status_SUCCESS == HOSTAPI.AvDllOpenDevice(ref deviceMatchData, iCount, ref iDevHandle)))
                {
                    if (Common.Status.Status_SUCCESS == HOSTAPI.commandSendAndGetResponse(iDevHandle, bGetVersionData, bOutputBuff))
                    {
                        // Response bytes 6 through 9 are taken as the four characters of the
                        // version text.
                        bOutputBuffVer[0] = bOutputBuff[6];
                        bOutputBuffVer[1] = bOutputBuff[7];
                        bOutputBuffVer[2] = bOutputBuff[8];
                        bOutputBuffVer[3] = bOutputBuff[9];
                    }
                    else
                    {
                        bOutputBuffVer[0] = 0;
                        bOutputBuffVer[1] = 0;
                        bOutputBuffVer[2] = 0;
                        bOutputBuffVer[3] = 0;
                    }

                    HOSTAPI.AvDllCloseHandle(iDevHandle);
                }
            }
            catch (Exception e)
            {
            }
            // UTF-8 decoding keeps all four bytes, so a failed read yields four NUL characters,
            // not an empty string.
            return System.Text.Encoding.UTF8.GetString(bOutputBuffVer);
        }

        /// <summary>
        /// Mirrors GetDongleVersion; only the fourth byte of the request frame differs.
        /// </summary>
        public string GetHeadsetVersion()
        {
            byte[] bGetVersionData = { 0xFD, 0x04, 0x07, 0xF1, 0x05, 0x02, 0x05 };
            byte[] bOutputBuff = new byte[20];
            byte[] bOutputBuffVer = new byte[4];

            int iDevHandle = 0;
            int iCount = 0;
            DeviceMatchData deviceMatchData = new DeviceMatchData();
            deviceMatchData.devtype = DeviceType.DeviceType_Internal;
            deviceMatchData.serial = 184883414;

            try
            {
                if ((Common.Status.Status_SUCCESS == HOSTAPI.AvDllFindDevice(DeviceMatchBits.DeviceMatchBits_Serial, ref deviceMatchData, ref iCount))
                    && (Common.Status.Status_SUCCESS == HOSTAPI.AvDllOpenDevice(ref deviceMatchData, iCount, ref iDevHandle)))
                {
                    if (Common.Status.Status_SUCCESS == HOSTAPI.commandSendAndGetResponse(iDevHandle, bGetVersionData, bOutputBuff))
                    {
                        bOutputBuffVer[0] = bOutputBuff[6];
                        bOutputBuffVer[1] = bOutputBuff[7];
                        bOutputBuffVer[2] = bOutputBuff[8];
                        bOutputBuffVer[3] = bOutputBuff[9];
                    }
                    else
                    {
                        bOutputBuffVer[0] = 0;
                        bOutputBuffVer[1] = 0;
                        bOutputBuffVer[2] = 0;
                        bOutputBuffVer[3] = 0;
                    }

                    HOSTAPI.AvDllCloseHandle(iDevHandle);
                }
            }
            catch (Exception e)
            {
            }
            return System.Text.Encoding.UTF8.GetString(bOutputBuffVer);
        }

        public void SetNoiseReduction(bool on)
        {
            byte[] bSetNoiseReductionData = { 0xFF, 0x04, 0x12, 0xF1, 0x03, 0x52, 0x00 };
            // Index 6 carries the on/off choice: 13 when enabling, 12 when disabling.
            bSetNoiseReductionData[6] = (byte)(on ? 13 : 12);

            int iDevHandle = 0;
            int iCount = 0;
            DeviceMatchData deviceMatchData = new DeviceMatchData();
            deviceMatchData.devtype = DeviceType.DeviceType_Internal;
            deviceMatchData.serial = 184883414;

            try
            {
                if ((Common.Status.Status_SUCCESS == HOSTAPI.AvDllFindDevice(DeviceMatchBits.DeviceMatchBits_Serial, ref deviceMatchData, ref iCount))
                    && (Common.Status.Status_SUCCESS == HOSTAPI.AvDllOpenDevice(ref deviceMatchData, iCount, ref iDevHandle)))
                {
                    // The send result is ignored and no cached state is updated, so callers cannot
                    // tell whether the setting took effect.
                    HOSTAPI.commandSend(iDevHandle, bSetNoiseReductionData);
                    HOSTAPI.AvDllCloseHandle(iDevHandle);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Converts millivolts to volts and maps them to one of 0, 25, 50, 75 or 100 through a step
        /// table; the charging table sits higher because voltage reads higher while charging.
        /// Example: 3800 mV not charging is 3.8 V, above 3.76 and at most 3.93, so 75.
        /// </summary>
        private int BatteryVoltageToLevel(UInt16 voltage, bool isCharging)
        {
            float volt = (float)voltage / 1000;
            int level = 0;

            if (isCharging)
            {
                // Each bound is inclusive, so exactly 3.9 V while charging still reads 0.
                if(volt <= 3.9)
                {
                    level = 0;
                }
                else if(volt <= 3.97)
                {
                    level = 25;
                }
                else if (volt <= 4.06)
                {
                    level = 50;
                }
                else if (volt <= 4.11)
                {
                    level = 75;
                }
                else
                {
                    level = 100;
                }
            }
            else
            {
                if(volt <= 3.6)
                {
                    level = 0;
                }
                else if(volt <= 3.67)
                {
                    level = 25;
                }
                else if(volt <= 3.76)
                {
                    level = 50;
                }
                else if(volt <= 3.93)
                {
                    level = 75;
                }
                else
                {
                    level = 100;
                }
            }

            return level;
        }

        /// <summary>
        /// Decodes a 20-byte power response into the shared info object; indices 5, 7, 8–9, 13 and
        /// 18–19 are read, and other bytes are ignored.
        /// </summary>
        private void ParserResponse(byte[] response)
        {
            UInt16 voltage = 0;

            m_power_wirelessInfo.bDonglePair = (response[5] == 0x01);
            // Only status values 1 through 4 count as charging; 0 and anything above 4 read as not
            // charging.
            m_power_wirelessInfo.bCharging = (response[7] >= 1 && response[7] <= 4);
            // Little-endian pair with byte 9 high: bytes 8 = 0xD8 and 9 = 0x0E give 0x0ED8, which
            // is 3800 mV.
            voltage = (UInt16)(response[9] << 8 | response[8]);
            // Charging is decoded first because it selects which voltage table is used.
            m_power_wirelessInfo.iBattery = BatteryVoltageToLevel(voltage, m_power_wirelessInfo.bCharging);
            m_power_wirelessInfo.bNRStatus = (response[13] == 0x01);
            // Also little-endian, byte 19 high: 0x2C then 0x01 gives 300, matching the byte order
            // SetSleepTime writes.
            m_power_wirelessInfo.iSleepTime = (UInt16)(response[19] << 8 | response[18]);
        }

    }
}
