// Stand-in for the vendor headset host API (HOSTAPI.AvDll*) that S54WL.Protocol calls; the vendor DLL is served
// by no registry. Not the vendor's code: written from Protocol's calls. It plays one dongle with its headset,
// keeping the headset's state: commands written with FF change it (sleep time, noise reduction) and the FD reads
// give it back (power/wireless state, dongle and headset firmware versions). Headset holds the device's own values.
using System;

namespace S54WL
{
    public static class Common
    {
        public enum Status : short { Status_SUCCESS = 0, Status_NOT_FOUND = 1, Status_BAD_HANDLE = 2, Status_NO_RESPONSE = 3, Status_BAD_COMMAND = 4 }
    }

    public enum DeviceType { DeviceType_Internal }

    public enum DeviceMatchBits { DeviceMatchBits_Serial }

    public struct DeviceMatchData
    {
        public DeviceType devtype;
        public int serial;
    }

    // The simulated dongle + headset.
    public class Headset
    {
        public bool bPresent = true;         // dongle plugged in
        public int iSerial = 184883414;
        public bool bPaired = true;          // headset linked to the dongle
        public byte byChargeState = 0;       // 0 not charging, 1..4 charging
        public ushort usVoltage = 3800;      // battery voltage in mV
        public bool bNoiseReduction = false;
        public ushort usSleepTime = 0;
        public string strDongleVersion = "0100";
        public string strHeadsetVersion = "0100";
    }

    public static class HOSTAPI
    {
        public static Headset Headset = new Headset();
        private static int m_iOpenHandle = 0;

        public static Common.Status AvDllFindDevice(DeviceMatchBits bits, ref DeviceMatchData data, ref int count)
        {
            count = (Headset.bPresent && data.serial == Headset.iSerial) ? 1 : 0;
            return count > 0 ? Common.Status.Status_SUCCESS : Common.Status.Status_NOT_FOUND;
        }

        public static Common.Status AvDllOpenDevice(ref DeviceMatchData data, int count, ref int handle)
        {
            if (count < 1 || !Headset.bPresent || data.serial != Headset.iSerial)
                return Common.Status.Status_NOT_FOUND;
            handle = ++m_iOpenHandle;
            return Common.Status.Status_SUCCESS;
        }

        public static Common.Status AvDllCloseHandle(int handle)
        {
            if (handle != m_iOpenHandle || handle == 0)
                return Common.Status.Status_BAD_HANDLE;
            m_iOpenHandle = 0;
            return Common.Status.Status_SUCCESS;
        }

        // Set command: FF 04 <group> <target> <len> 52 <code> [value...]
        public static Common.Status commandSend(int handle, byte[] cmd)
        {
            Common.Status ret = Check(handle, cmd, 0xFF);
            if (ret != Common.Status.Status_SUCCESS)
                return ret;
            switch (cmd[6])
            {
                case 0x0B: Headset.usSleepTime = (ushort)(cmd[8] << 8 | cmd[7]); break;
                case 0x0C: Headset.bNoiseReduction = false; break;
                case 0x0D: Headset.bNoiseReduction = true; break;
                default: return Common.Status.Status_BAD_COMMAND;
            }
            return Common.Status.Status_SUCCESS;
        }

        // Read command: FD 04 <group> <target> <len> <sub> <code>; the answer goes into resp.
        public static Common.Status commandSendAndGetResponse(int handle, byte[] cmd, byte[] resp)
        {
            Common.Status ret = Check(handle, cmd, 0xFD);
            if (ret != Common.Status.Status_SUCCESS)
                return ret;
            Array.Clear(resp, 0, resp.Length);
            if (cmd[2] == 0x12 && cmd[6] == 0x01)          // power / wireless state
            {
                resp[5] = 0x01;
                resp[7] = Headset.byChargeState;
                resp[8] = (byte)Headset.usVoltage;
                resp[9] = (byte)(Headset.usVoltage >> 8);
                resp[13] = (byte)(Headset.bNoiseReduction ? 1 : 0);
                resp[18] = (byte)Headset.usSleepTime;
                resp[19] = (byte)(Headset.usSleepTime >> 8);
            }
            else if (cmd[2] == 0x07 && cmd[6] == 0x05)     // firmware version, 4 ASCII bytes
            {
                string ver = cmd[3] == 0x00 ? Headset.strDongleVersion : Headset.strHeadsetVersion;
                System.Text.Encoding.ASCII.GetBytes(ver, 0, 4, resp, 6);
            }
            else
                return Common.Status.Status_BAD_COMMAND;
            return Common.Status.Status_SUCCESS;
        }

        // A command to the headset (target F1) needs it paired; the dongle (target 00) always answers.
        private static Common.Status Check(int handle, byte[] cmd, byte kind)
        {
            if (handle == 0 || handle != m_iOpenHandle)
                return Common.Status.Status_BAD_HANDLE;
            if (cmd.Length < 7 || cmd[0] != kind)
                return Common.Status.Status_BAD_COMMAND;
            if (cmd[3] == 0xF1 && !Headset.bPaired)
                return Common.Status.Status_NO_RESPONSE;
            return Common.Status.Status_SUCCESS;
        }
    }
}
