/*
 * Keeps an in-memory image of a HID device's configuration and turns command packets from a caller
 * into edits of that image; profile edits reach the device only when the save command runs.
 * LoadSettings starts a background read that fills ProfileData and ProfileDataTemp and waits on
 * shared static flags. It then decodes the active profile into five info arrays through Functions.
 * WriteData first asks the device which profile is active, then dispatches on byteOut[0] to patch
 * fixed offsets inside that profile's 256-byte block. It answers through the ReadData callback,
 * echoing the request on success or passing a 64-byte zero buffer on rejection. Saving sends only
 * the bytes that differ from ProfileDataTemp, setMacro writes macro bytes straight to the device,
 * and because all state is static every call shares one device path, one current profile and one
 * image.
 */
using System;
using System.Windows;
using System.Threading;
using System.Windows.Controls;
using System.ComponentModel;

namespace EvolveLib
{
    public class Lib
    {
        /// <summary>
        /// Replaced by a new worker on each LoadSettings call. LoadProfileNum reads its
        /// CancellationPending on every poll, so LoadSettings must have run before WriteData is
        /// called, since WriteData calls LoadProfileNum too.
        /// </summary>
        private static BackgroundWorker Load = null;
        /// <summary>
        /// Last argument passed to HIDSetFeature for the profile query and for the closing 0xc4
        /// 0x00 command; the other HIDSetFeature calls pass their own values (1000, 15, 10).
        /// </summary>
        private const int Delay = 30;

        public static int ProgressValue = 0;

        private static int BatteryLevel = 0;
        /// <summary>
        /// Selects the active 256-byte block in ProfileData, and every WriteData offset is computed
        /// as NowProfile * 256 + n. LoadProfileNum sets it from the device's reply, RawData sets it
        /// from incoming reports with command 0x01, and command 0x71 sets it directly.
        /// </summary>
        private static byte NowProfile = 0;
        /// <summary>
        /// High nibble of the same reply byte that gives NowProfile; in this class it is used only
        /// as an argument to GetbyteDeviceInfo.
        /// </summary>
        private static byte ProfileNum = 0;
        /// <summary>
        /// Tells LoadSettings whether the image read by the worker can be decoded; it is only
        /// meaningful once ThreadStatus is true.
        /// </summary>
        private static bool LoadDone = false;
        /// <summary>
        /// Completion signal that LoadSettings polls every 100 ms. The worker thread writes it and
        /// the caller's thread reads it, and it is set on both the success and failure paths so the
        /// wait ends.
        /// </summary>
        private static bool ThreadStatus = false;
        /// <summary>
        /// Set by LoadSettings and used by the load worker and LoadProfileNum. WriteData and
        /// setMacro instead use the path passed to them, except inside their LoadProfileNum call.
        /// </summary>
        private static string DevicePath = "";
        /// <summary>
        /// Working copy that WriteData and setMacro edit. Index k corresponds to device address 256
        /// + k, the same shift the read copies with and the save command writes with.
        /// </summary>
        private static byte[] ProfileData = new byte[0x8000];
        /// <summary>
        /// What the device is taken to hold. The save command compares it with ProfileData and
        /// copies each byte across only after the device acknowledges that byte, so a later save
        /// sends only what is still different.
        /// </summary>
        private static byte[] ProfileDataTemp = new byte[0x8000];
        /// <summary>
        /// Created by command 0x40 with value 1, which closes any earlier instance first. Command
        /// 0x40 with value 0 closes it.
        /// </summary>
        private static RawInputWindow ListenerWindow;

        /// <summary>
        /// Queries the device for its profile byte and splits it into NowProfile and ProfileNum. If
        /// no valid reply arrives, or the worker is cancelled, it sends the 0xc4 0x14 ... 0x01 0x01
        /// command, sets ThreadStatus and clears LoadDone, and returns without touching NowProfile.
        /// </summary>
        private static void LoadProfileNum()
        {
            int i = 0;
            byte[] LoadTemp;

            // At most 300 queries are made, each given the Delay value. The loop stops early once
            // a reply starts with 0xb0 0xc0 0x19, the same bytes that the request carries 0x19
            // for.
            do
            {
                // Cancellation is checked before each query so a cancelled load stops without
                // waiting for the remaining polls.
                if (Load.CancellationPending)
                {
                    Functions.SetFeature(new byte[] { 0x0c, 0xc4, 0x14, 0x00, 0x01, 0x01 }, DevicePath);
                    ThreadStatus = true;
                    LoadDone = false;
                    Load.CancelAsync();
                    return;
                }
                i++;
                LoadTemp = Functions.HIDSetFeature(new byte[] { 0x0c, 0xdf, 0x19, 0x00, 0x00 }, DevicePath, 12, 0, Delay);
            } while (i != 300 && !(LoadTemp[0] == 0xb0 && LoadTemp[1] == 0xc0 && LoadTemp[2] == 0x19));

            // The loop may have ended because the count reached 300 rather than because of a valid
            // reply, so the header is checked again before reply byte 4 is trusted.
            if (LoadTemp[0] != 0xb0 || LoadTemp[1] != 0xc0 || LoadTemp[2] != 0x19)
            {
                Functions.SetFeature(new byte[] { 0x0c, 0xc4, 0x14, 0x00, 0x01, 0x01 }, DevicePath);
                ThreadStatus = true;
                LoadDone = false;
                Load.CancelAsync();
                return;
            }

            NowProfile = LoadTemp[4];
            // Example: reply byte 4 = 0x32 gives "110010", padded to "00110010". The low four
            // digits "0010" make NowProfile 2 and the high four "0011" make ProfileNum 3.
            string binNow = Convert.ToString(NowProfile, 2);
            // Padding to eight digits is required. Without it a small value such as 0x05 gives
            // "101", and Substring(binNow.Length - 4, 4) would start at -1 and throw.
            for (int j = 0; 8 - binNow.Length > j; j++)
            {
                binNow = "0" + binNow;
            }
            NowProfile = Convert.ToByte(binNow.Substring(binNow.Length - 4, 4), 2);
            ProfileNum = Convert.ToByte(binNow.Substring(0, 4), 2);
        }
        private static void LoadProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }
        /// <summary>
        /// DoWork handler for the worker started by LoadSettings. Any exception inside the try ends
        /// the wait with LoadDone false rather than leaving LoadSettings polling forever.
        /// </summary>
        private static void LoadDataProgress(object sender, DoWorkEventArgs e)
        {
            try
            {
                Functions.SetFeature(new byte[] { 0x0c, 0xc4, 0x14, 0x00, 0x02, 0x00 }, DevicePath);
                Load.ReportProgress(0);
                // Both arrays are rebuilt and filled with 0xff, so every byte the read below does
                // not cover stays 0xff in both copies and does not count as a difference when
                // saving.
                ProfileDataTemp = new byte[0x8000];
                ProfileData = new byte[0x8000];
                for (int i = 0; ProfileData.Length > i; i++)
                {
                    ProfileData[i] = 0xff;
                    ProfileDataTemp[i] = 0xff;
                }

                // The condition 1 > i lets this loop run only once, with i = 0, so only one 0xc4
                // 0x13 read is made.
                for (byte i = 0; 1 > i; i++)
                {
                    byte[] LoadTemp = Functions.HIDSetFeature(new byte[] { 0x0c, 0xc4, 0x13, i, 0x00 }, DevicePath, 14, 0, 1000);
                    // For i = 0, j runs from 0 to 1791 (256 + 1536 - 1) and reads reply bytes 260
                    // to 2051. This skips a 4-byte prefix plus 256, which matches the 256 + k
                    // address the save command uses for ProfileData[k].
                    for (int j = 2048 * i; 256 + 1536 + 2048 * i > j; j++)
                    {
                        ProfileData[j] = LoadTemp[j + 4 - 2048 * i + 256];
                        ProfileDataTemp[j] = LoadTemp[j + 4 - 2048 * i + 256];
                    }
                }


                // Runs on the worker thread here, so its cancellation check applies to this load;
                // NowProfile must be known before LoadSettings decodes the image.
                LoadProfileNum();
                Functions.DelayTime(50);

                // Sent after the image and profile byte are read. The reply is not examined.
                Functions.HIDSetFeature(new byte[] { 0x0c, 0xc4, 0x00, 0x00, 0x00 }, DevicePath, 12, 0, Delay);
                ThreadStatus = true;
                LoadDone = true;
            }
            catch (Exception)
            {
                LoadDone = false;
                ThreadStatus = true;
            }
        }
        private static void LoadProgressComplete(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Blocks the caller until the background load finishes, then returns five decoded arrays
        /// for the active profile. On failure each array is 64 bytes with 0xff, 0xaa in its first
        /// two bytes and zeros after.
        /// </summary>
        public static void LoadSettings(string strDevicePath, out byte[] byteDeviceInfo, out byte[] byteButtonsInfo,
            out byte[] bytePerformanceInfo, out byte[] byteLightingInfo, out byte[] byteCalibrationInfo)
        {
            DevicePath = strDevicePath;
            ThreadStatus = false;
            LoadDone = false;
            // A fresh worker is created on every call so the DoWork handler is attached only once
            // per worker.
            Load = null;
            Load = new BackgroundWorker();
            Load.WorkerReportsProgress = true;
            Load.WorkerSupportsCancellation = true;
            Load.DoWork += new DoWorkEventHandler(LoadDataProgress);
            Load.RunWorkerAsync();

            // The only wait is this loop on ThreadStatus, which the worker sets at the end of its
            // success path or in its catch block.
            do { Thread.Sleep(100); } while (!ThreadStatus);

            if (!LoadDone)
            {
                byteDeviceInfo = new byte[64];
                byteDeviceInfo[0] = 0xff;
                byteDeviceInfo[1] = 0xaa;
                byteButtonsInfo = new byte[64];
                byteButtonsInfo[0] = 0xff;
                byteButtonsInfo[1] = 0xaa;
                bytePerformanceInfo = new byte[64];
                bytePerformanceInfo[0] = 0xff;
                bytePerformanceInfo[1] = 0xaa;
                byteLightingInfo = new byte[64];
                byteLightingInfo[0] = 0xff;
                byteLightingInfo[1] = 0xaa;
                byteCalibrationInfo = new byte[64];
                byteCalibrationInfo[0] = 0xff;
                byteCalibrationInfo[1] = 0xaa;
                return;
            }

            // Each decoder reads the block of ProfileData selected by NowProfile, which the load
            // has just set from the device.
            byteDeviceInfo = Functions.GetbyteDeviceInfo(DevicePath, ProfileData, NowProfile, ProfileNum);
            byteButtonsInfo = Functions.GetbyteButtonsInfo1(ProfileData, NowProfile);
            bytePerformanceInfo = Functions.GetbytePerformanceInfo(ProfileData, NowProfile);
            byteLightingInfo = Functions.GetbyteLightingInfo(ProfileData, NowProfile);
            byteCalibrationInfo = Functions.GetbyteCalibrationInfo(ProfileData, NowProfile);
        }

        /// <summary>
        /// Callback through which WriteData and the raw-input path hand a 64-byte reply back to the
        /// caller together with the device path.
        /// </summary>
        public delegate void ReadData(string strDevicePath, byte[] byteIn);

        /// <summary>
        /// Signature that RawData matches; RawData is passed as this callback when the raw-input
        /// window is created.
        /// </summary>
        public delegate void DeviceRawData(string strDevicePath, byte[] byteIn, Lib.ReadData Read);

        /// <summary>
        /// Handles a raw report before forwarding it unchanged to readdata. Command byte 0x01
        /// updates NowProfile from byte 2 so later edits target the profile the device reports;
        /// command 0x00 and any other value change nothing.
        /// </summary>
        private static void RawData(string strDevicePath, byte[] byteIn, Lib.ReadData readdata)
        {
            byte cmd = byteIn[1];
            switch (cmd)
            {
                case 0x00:
                    break;
                case 0x01:
                    NowProfile = byteIn[2];
                    break;
            }
            readdata(strDevicePath, byteIn);
        }

        /// <summary>
        /// Applies one command packet to ProfileData and reports the outcome through readData. Most
        /// commands only edit the image; 0x40, 0x71 and 0x72 also talk to the device, and 0x72 is
        /// what writes profile edits.
        /// </summary>
        public static void WriteData(string strDevicePath, byte[] byteOut, ReadData readData)
        {
            // Stays all zero and is what readData receives when a sub-value is rejected. The
            // success path instead echoes byteOut.
            byte[] LoadTemp = new byte[64];
            // Rereads the active profile from the device on every call, so an edit lands in the
            // block the device currently uses even if it was switched outside this class.
            LoadProfileNum();
            int KeyIndex = 0;



            switch (byteOut[0])
            {
                // byteOut[1] chooses offset 7 or 9 and stores byteOut[4] + 1, e.g. byteOut[4] = 2
                // stores 3. An unknown byteOut[1] echoes the request without any change.
                case 0x10:
                    switch (byteOut[1])
                    {
                        case 0x00:
                            ProfileData[NowProfile * 256 + 7] = (byte)(1 + byteOut[4]);
                            break;
                        case 0x01:
                            ProfileData[NowProfile * 256 + 9] = (byte)(1 + byteOut[4]);
                            break;
                        default:
                            readData(strDevicePath, byteOut);
                            return;
                    }
                    break;
                case 0x11:
                    // Maps a flag in byteOut[4] onto offset 1 as 0x00 or 0x80. Any other value
                    // leaves the image unchanged but is still answered with the echo.
                    switch (byteOut[4])
                    {
                        case 0x00:
                            ProfileData[NowProfile * 256 + 1] = 0x00;
                            break;
                        case 0x01:
                            ProfileData[NowProfile * 256 + 1] = 0x80;
                            break;
                    }
                    break;
                case 0x12://CPI
                    // Levels 0 to 3 store 0x18, 0x14, 0x12 and 0x11 at offset 0; any other level
                    // gets the zero reply.
                    switch (byteOut[4])
                    {
                        case 0x00:
                            ProfileData[NowProfile * 256 + 0x00] = 0x18;
                            break;
                        case 0x01:
                            ProfileData[NowProfile * 256 + 0x00] = 0x14;
                            break;
                        case 0x02:
                            ProfileData[NowProfile * 256 + 0x00] = 0x12;
                            break;
                        case 0x03:
                            ProfileData[NowProfile * 256 + 0x00] = 0x11;
                            break;
                        default:
                            readData(strDevicePath, LoadTemp);
                            return;
                    }
                    break;
                case 0x13:

                    // Packs byteOut[5] into the high nibble and byteOut[4] into the low nibble,
                    // e.g. 2 and 3 give 0x23. The byte cast wraps larger values.
                    ProfileData[NowProfile * 256 + 24] = (byte)(byteOut[5] * 16 + byteOut[4]);

                    break;
                case 0x14:
                    // Level n from 0 to 7 stores 4 * (n + 1), so 0 gives 4 and 7 gives 32; higher
                    // levels get the zero reply.
                    switch (byteOut[4])
                    {
                        case 0x00:
                            ProfileData[NowProfile * 256 + 3] = 4;
                            break;
                        case 0x01:
                            ProfileData[NowProfile * 256 + 3] = 8;
                            break;
                        case 0x02:
                            ProfileData[NowProfile * 256 + 3] = 12;
                            break;
                        case 0x03:
                            ProfileData[NowProfile * 256 + 3] = 16;
                            break;
                        case 0x04:
                            ProfileData[NowProfile * 256 + 3] = 20;
                            break;
                        case 0x05:
                            ProfileData[NowProfile * 256 + 3] = 24;
                            break;
                        case 0x06:
                            ProfileData[NowProfile * 256 + 3] = 28;
                            break;
                        case 0x07:
                            ProfileData[NowProfile * 256 + 3] = 32;
                            break;
                        default:
                            readData(strDevicePath, LoadTemp);
                            return;
                    }
                    break;
                case 0x20:
                    byte Led_BriData = 0;
                    // Brightness steps 0 to 4 map to 0, 64, 128, 192 and 255. An unlisted step
                    // leaves Led_BriData at 0, and the mode switch below still accepts it.
                    switch (byteOut[4])
                    {
                        case 0x00: //LightOff
                            Led_BriData = 0;
                            break;
                        case 0x01: //Dimm
                            Led_BriData = 64;
                            break;
                        case 0x02: //50%
                            Led_BriData = 128;
                            break;
                        case 0x03: //75%
                            Led_BriData = 192;
                            break;
                        case 0x04: //on
                            Led_BriData = 255;
                            break;
                    }
                    // All four accepted modes write the same six bytes at offsets 25 to 30: the
                    // mode plus one, the brightness, 0x01 and the three colour bytes 5, 6 and 7.
                    // Only the mode number stored at offset 25 differs.
                    switch (byteOut[3])
                    {
                        case 0x00: //static
                            ProfileData[NowProfile * 256 + 25] = (byte)(byteOut[3] + 1);
                            ProfileData[NowProfile * 256 + 26] = Led_BriData;
                            ProfileData[NowProfile * 256 + 27] = 0x01;
                            ProfileData[NowProfile * 256 + 28] = byteOut[5]; //led rgb blue
                            ProfileData[NowProfile * 256 + 29] = byteOut[6]; //led rgb Green
                            ProfileData[NowProfile * 256 + 30] = byteOut[7]; //led rgb Red
                            break;
                        case 0x01: //singleflash
                            ProfileData[NowProfile * 256 + 25] = (byte)(byteOut[3] + 1);
                            ProfileData[NowProfile * 256 + 26] = Led_BriData;
                            ProfileData[NowProfile * 256 + 27] = 0x01;
                            ProfileData[NowProfile * 256 + 28] = byteOut[5]; //led rgb blue
                            ProfileData[NowProfile * 256 + 29] = byteOut[6]; //led rgb Green
                            ProfileData[NowProfile * 256 + 30] = byteOut[7]; //led rgb Red
                            break;
                        case 0x02: //singlelight
                            ProfileData[NowProfile * 256 + 25] = (byte)(byteOut[3] + 1);
                            ProfileData[NowProfile * 256 + 26] = Led_BriData;
                            ProfileData[NowProfile * 256 + 27] = 0x01;
                            ProfileData[NowProfile * 256 + 28] = byteOut[5]; //led rgb blue
                            ProfileData[NowProfile * 256 + 29] = byteOut[6]; //led rgb Green
                            ProfileData[NowProfile * 256 + 30] = byteOut[7]; //led rgb Red                            
                            break;
                        case 0x03: //random
                            ProfileData[NowProfile * 256 + 25] = (byte)(byteOut[3] + 1);
                            ProfileData[NowProfile * 256 + 26] = Led_BriData;
                            ProfileData[NowProfile * 256 + 27] = 0x01;
                            ProfileData[NowProfile * 256 + 28] = byteOut[5];
                            ProfileData[NowProfile * 256 + 29] = byteOut[6];
                            ProfileData[NowProfile * 256 + 30] = byteOut[7];
                            break;
                        default:
                            readData(strDevicePath, LoadTemp);
                            return;
                    }
                    break;
                case 0x40:
                    // Value 0 closes the listener window and sends the command with 0x00; value 1
                    // opens a new window and sends it with 0xff. Other values send nothing and
                    // fall through to the echo.
                    switch (byteOut[4])
                    {
                        case 0x00:
                            // The SystemException catch also absorbs the NullReferenceException
                            // thrown when no window has been opened yet, so the feature command
                            // below is still sent.
                            try
                            {
                                ListenerWindow.Close();
                            }
                            catch (SystemException)
                            {
                            }
                            Functions.SetFeature(new byte[] { 0x0c, 0x04, 0x06, 0x02, 0x00, 0x00 }, strDevicePath);
                            break;
                        case 0x01:
                            try
                            {
                                if (ListenerWindow != null)
                                    ListenerWindow.Close();
                                // readData and RawData become the window's callbacks, so reports
                                // it receives pass through RawData's profile tracking before
                                // reaching the caller.
                                ListenerWindow = new RawInputWindow(strDevicePath, readData, RawData);
                                ListenerWindow.Show();
                            }
                            catch (SystemException)
                            {
                                // If closing or creating the window threw, a new window is created
                                // here, so one is left open whenever this code does not throw
                                // again.
                                ListenerWindow = new RawInputWindow(strDevicePath, readData, RawData);
                                ListenerWindow.Show();
                            }
                            Functions.SetFeature(new byte[] { 0x0c, 0x04, 0x06, 0x02, 0xff, 0x00 }, strDevicePath);
                            break;
                    }
                    break;
                case 0x42://keys
                    // The target button code is byteOut[4] + byteOut[5] * 256 and maps to one of
                    // ten 5-byte slots starting at offset 79. Note that 488 maps to 9 and 489 to
                    // 8. Codes 483, 484, 486 and 487 are rejected, and any unlisted code keeps
                    // KeyIndex 0.
                    switch (byteOut[4] + byteOut[5] * 256)
                    {
                        case 496:
                            KeyIndex = 0;
                            break;
                        case 497:
                            KeyIndex = 1;
                            break;
                        case 498:
                            KeyIndex = 2;
                            break;
                        case 481:
                            KeyIndex = 3;
                            break;
                        case 482:
                            KeyIndex = 4;
                            break;
                        case 485:
                            KeyIndex = 5;
                            break;
                        case 480:
                            KeyIndex = 6;
                            break;
                        case 253:
                            KeyIndex = 7;
                            break;
                        case 488:
                            KeyIndex = 9;
                            break;
                        case 489:
                            KeyIndex = 8;
                            break;
                        case 483:
                        case 484:
                        case 486:
                        case 487:
                            //No key type
                            readData(strDevicePath, LoadTemp);
                            return;
                    }
                    // The assigned function is the little-endian pair in bytes 6 and 7. Codes 499
                    // to 504 each write a fixed 5-byte pattern beginning with 0x02, e.g. KeyIndex
                    // 2 in profile 1 fills offsets 256 + 89 to 256 + 93.
                    if (byteOut[6] + byteOut[7] * 256 == 499)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x04;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x3d;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else if (byteOut[6] + byteOut[7] * 256 == 502)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x01;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x06;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else if (byteOut[6] + byteOut[7] * 256 == 501)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x01;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x1b;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else if (byteOut[6] + byteOut[7] * 256 == 503)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x01;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x19;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else if (byteOut[6] + byteOut[7] * 256 == 500)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x08;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x07;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else if (byteOut[6] + byteOut[7] * 256 == 504)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x01;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x1d;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else
                    {
                        // Three codes from bytes 6-7, 8-9 and 10-11 are converted by
                        // GetButtonFWKeyCode. When A starts with 0x04 0x01, all five of A's bytes
                        // fill the slot. Otherwise the slot takes A's first three bytes followed
                        // by byte 2 of B and of C.
                        byte[] A = Functions.GetButtonFWKeyCode(byteOut[6] + byteOut[7] * 256);
                        byte[] B = Functions.GetButtonFWKeyCode(byteOut[8] + byteOut[9] * 256);
                        byte[] C = Functions.GetButtonFWKeyCode(byteOut[10] + byteOut[11] * 256);
                        //enable mouse combo key
                        if (A[0] == 0x04 && A[1] == 0x01)
                        {
                            ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = A[0];
                            ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = A[1];
                            ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = A[2];
                            ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = A[3];
                            ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = A[4];
                        }
                        else//disable mouse combo key
                        {
                            ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = A[0];
                            ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = A[1];
                            ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = A[2];
                            ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = B[2];
                            ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = C[2];
                        }
                    }
                    break;
                case 0x43://shortcut key
                    // Same code-to-slot mapping and rejected codes as command 0x42.
                    switch (byteOut[4] + byteOut[5] * 256)
                    {
                        case 496:
                            KeyIndex = 0;
                            break;
                        case 497:
                            KeyIndex = 1;
                            break;
                        case 498:
                            KeyIndex = 2;
                            break;
                        case 481:
                            KeyIndex = 3;
                            break;
                        case 482:
                            KeyIndex = 4;
                            break;
                        case 485:
                            KeyIndex = 5;
                            break;
                        case 480:
                            KeyIndex = 6;
                            break;
                        case 253:
                            KeyIndex = 7;
                            break;
                        case 488:
                            KeyIndex = 9;
                            break;
                        case 489:
                            KeyIndex = 8;
                            break;
                        case 483:
                        case 484:
                        case 486:
                        case 487:
                            //No key type
                            readData(strDevicePath, LoadTemp);
                            return;
                    }
                    // The fixed patterns for codes 499 to 504 are identical to those of command
                    // 0x42.
                    if (byteOut[6] + byteOut[7] * 256 == 499)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x04;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x3d;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else if (byteOut[6] + byteOut[7] * 256 == 502)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x01;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x06;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else if (byteOut[6] + byteOut[7] * 256 == 501)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x01;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x1b;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else if (byteOut[6] + byteOut[7] * 256 == 503)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x01;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x19;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else if (byteOut[6] + byteOut[7] * 256 == 500)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x08;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x07;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else if (byteOut[6] + byteOut[7] * 256 == 504)
                    {
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = 0x02;
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = 0x01;
                        ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x1d;
                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                    }
                    else
                    {
                        byte[] A = Functions.GetButtonFWKeyCode(byteOut[6] + byteOut[7] * 256);
                        byte[] B = Functions.GetButtonFWKeyCode(byteOut[8] + byteOut[9] * 256);
                        byte[] C = Functions.GetButtonFWKeyCode(byteOut[10] + byteOut[11] * 256);
                        // Slot byte 1 becomes the byte-wrapped sum of the three entries' byte 1,
                        // e.g. 0x01 + 0x02 + 0x00 = 0x03. The branches below overwrite this unless
                        // A starts with 0x04 0x01.
                        ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = A[0];
                        ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = (byte)(A[1] + B[1] + C[1]);

                        //enable mouse combo key
                        if (A[0] == 0x04 && A[1] == 0x01)
                        {
                            ProfileData[NowProfile * 256 + 79 + 5 * KeyIndex] = A[0];
                            ProfileData[NowProfile * 256 + 80 + 5 * KeyIndex] = A[1];
                            ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = A[2];
                            ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = A[3];
                            ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = A[4];
                        }
                        else //disable mouse combo key
                        {
                            // Entries whose byte 1 is zero fill slot bytes 2, 3 and 4 in order
                            // with their byte 2, e.g. A = 0x04 and B = 0x05 with C nonzero give
                            // 0x04, 0x05, 0x00. Entries with a nonzero byte 1 contribute only to
                            // the summed byte 1.
                            if (A[1] == 0x00)
                            {
                                ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = A[2];
                                ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                                ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                                if (B[1] == 0x00)
                                {
                                    ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = B[2];
                                    ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                                    if (C[1] == 0x00)
                                    {
                                        ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = C[2];
                                    }
                                }
                            }
                            else
                            {
                                // A contributed only to byte 1, so the key positions start with B,
                                // or with C when B also has a nonzero byte 1.
                                if (B[1] == 0x00)
                                {
                                    ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = B[2];
                                    if (C[1] == 0x00)
                                    {
                                        ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = C[2];
                                        // This break leaves the byteOut[0] switch, which has the
                                        // same effect as reaching the end of case 0x43: the
                                        // request is echoed.
                                        break;
                                    }
                                    ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                                    ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                                    break;
                                }
                                if (C[1] == 0x00)
                                {
                                    ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = C[2];
                                }
                                else
                                {
                                    ProfileData[NowProfile * 256 + 81 + 5 * KeyIndex] = 0x00;
                                    ProfileData[NowProfile * 256 + 82 + 5 * KeyIndex] = 0x00;
                                    ProfileData[NowProfile * 256 + 83 + 5 * KeyIndex] = 0x00;
                                }
                            }
                        }
                    }
                    break;
                case 0x50:
                    // Divisor for the rate stored at offset 13; it is forced to 1 when byteOut[5]
                    // is zero, which avoids a division by zero.
                    int lightAdj = byteOut[5] * 2;
                    if (lightAdj == 0) lightAdj = 1;

                    switch (byteOut[2])
                    {
                        // byteOut[2] = 0x00 turns the setting on by writing 1 at offset 11; 0xff
                        // turns it off, and any other value gets the zero reply.
                        case 0x00:
                            ProfileData[NowProfile * 256 + 11] = 0x01;
                            switch (byteOut[4])
                            {
                                case 0x00:
                                    // In C# a leading zero does not make an octal literal, so 045
                                    // and 041 are the decimal values 45 and 41.
                                    ProfileData[NowProfile * 256 + 12] = 045;
                                    // Example: byteOut[5] = 3 gives lightAdj 6, so step 0 stores
                                    // 28 / 6 = 4 and steps 1 to 11 store 34 / 6 = 5 at offset 13.
                                    ProfileData[NowProfile * 256 + 13] = (byte)(28 / lightAdj);
                                    break;
                                case 0x01:
                                    ProfileData[NowProfile * 256 + 12] = 041;
                                    ProfileData[NowProfile * 256 + 13] = (byte)(34 / lightAdj);
                                    break;
                                case 0x02:
                                    ProfileData[NowProfile * 256 + 12] = 041;
                                    ProfileData[NowProfile * 256 + 13] = (byte)(34 / lightAdj);
                                    break;
                                case 0x03:
                                    ProfileData[NowProfile * 256 + 12] = 041;
                                    ProfileData[NowProfile * 256 + 13] = (byte)(34 / lightAdj);
                                    break;
                                case 0x04:
                                    ProfileData[NowProfile * 256 + 12] = 041;
                                    ProfileData[NowProfile * 256 + 13] = (byte)(34 / lightAdj);
                                    break;
                                case 0x05:
                                    ProfileData[NowProfile * 256 + 12] = 041;
                                    ProfileData[NowProfile * 256 + 13] = (byte)(34 / lightAdj);
                                    break;
                                case 0x06:
                                    ProfileData[NowProfile * 256 + 12] = 041;
                                    ProfileData[NowProfile * 256 + 13] = (byte)(34 / lightAdj);
                                    break;
                                case 0x07:
                                    ProfileData[NowProfile * 256 + 12] = 041;
                                    ProfileData[NowProfile * 256 + 13] = (byte)(34 / lightAdj);
                                    break;
                                case 0x08:
                                    ProfileData[NowProfile * 256 + 12] = 041;
                                    ProfileData[NowProfile * 256 + 13] = (byte)(34 / lightAdj);
                                    break;
                                case 0x09:
                                    ProfileData[NowProfile * 256 + 12] = 041;
                                    ProfileData[NowProfile * 256 + 13] = (byte)(34 / lightAdj);
                                    break;
                                case 0x0A:
                                    ProfileData[NowProfile * 256 + 12] = 041;
                                    ProfileData[NowProfile * 256 + 13] = (byte)(34 / lightAdj);
                                    break;
                                case 0x0B:
                                    ProfileData[NowProfile * 256 + 12] = 041;
                                    ProfileData[NowProfile * 256 + 13] = (byte)(34 / lightAdj);
                                    break;
                            }
                            // The raw step and the raw byteOut[5] are stored at offsets 10 and 14
                            // even when the step is outside 0 to 11, in which case offsets 12 and
                            // 13 keep their old values.
                            ProfileData[NowProfile * 256 + 10] = byteOut[4];
                            ProfileData[NowProfile * 256 + 14] = byteOut[5];
                            break;
                        case 0xff:
                            ProfileData[NowProfile * 256 + 11] = 0x00;
                            break;
                        default:
                            readData(strDevicePath, LoadTemp);
                            return;
                    }
                    break;
                case 0x70://reset
                    switch (byteOut[1])
                    {
                        // Copies 768 bytes, three 256-byte blocks, from the _277 resource starting
                        // at its byte 256, the same +256 shift the device addresses use. Only the
                        // image changes until a save.
                        case 0x00://reset all
                            for (int i = 0; 256 + 256 + 256 > i; i++)
                            {
                                ProfileData[i] = EvolveLib.Properties.Resources._277[256 + i];
                            }
                            break;
                        case 0x01://reset profile
                            // Restores only the active block from the matching 256 bytes of the
                            // resource.
                            for (int i = 0; 256 > i; i++)
                            {
                                ProfileData[i + NowProfile * 256] = EvolveLib.Properties.Resources._277[NowProfile * 256 + 256 + i];
                            }
                            break;
                        case 0x02://reset light
                            // Restores offsets 25 to 49 of the active block, which include the
                            // light bytes written at offsets 25 to 30.
                            for (int i = 0; 25 > i; i++)
                            {
                                ProfileData[i + NowProfile * 256 + 25] = EvolveLib.Properties.Resources._277[NowProfile * 256 + 256 + 25 + i];
                            }
                            break;
                        default:
                            readData(strDevicePath, LoadTemp);
                            return;
                    }
                    break;
                case 0x71:
                    // NowProfile is changed before ChangeProfile runs, so a failed switch still
                    // leaves it set. The next WriteData call rereads it from the device anyway.
                    NowProfile = byteOut[3];
                    if (!Functions.ChangeProfile(strDevicePath, byteOut[3], 15))
                    {
                        readData(strDevicePath, LoadTemp);
                        return;
                    }
                    break;
                // Writes one byte per request for every byte of the active block that differs from
                // ProfileDataTemp, at device address 256 + 256 * NowProfile + i sent low byte
                // first. For example, profile 1 and i = 5 give address 517, sent as 5, 2.
                case 0x72://Save

                    for (int i = 0; 256 > i; i++)
                    {
                        if (ProfileData[i + 256 * NowProfile] != ProfileDataTemp[i + 256 * NowProfile])
                        {
                            // A reply whose first byte is not 0xb0 stops the save with the zero
                            // reply. Bytes acknowledged before that point are already mirrored
                            // into ProfileDataTemp, so a repeat save sends only the rest.
                            if (Functions.HIDSetFeature(new byte[] 
                                    { 
                                        0x0c, 
                                        0xde, 
                                        (byte)((256 + 256 * NowProfile + i) % 256),
                                        (byte)((256 + 256 * NowProfile + i) / 256), 
                                        ProfileData[i + 256 * NowProfile] 
                                    }, strDevicePath, 12, 0, 15)[0] != 0xb0)
                            {
                                readData(strDevicePath, LoadTemp);
                                return;
                            }
                            ProfileDataTemp[i + 256 * NowProfile] = ProfileData[i + 256 * NowProfile];
                        }
                    }
                    // Runs only after every differing byte of the block has been acknowledged.
                    Functions.ENSPATHASetting(strDevicePath);
                    break;
            }
            // Reached by every accepted command and by unknown command bytes; the caller gets its
            // own packet back as confirmation.
            readData(strDevicePath, byteOut);
            return;
        }
        /// <summary>
        /// Writes a macro for one button directly to the device and marks that button's slot in
        /// ProfileData as a macro. The slot change reaches the device only through a later save
        /// command. Returns true only when every macro byte is acknowledged.
        /// </summary>
        public static bool setMacro(string strDevicePath, int byteTargetKeyCode, string[] strMacroData)
        {
            bool setMacro = false;

            // The converted macro bytes are what gets written. An empty result skips the loop, so
            // the method returns false.
            byte[] value = Functions.loadmacrofile(strMacroData);

            byte index = 0;
            // Same code-to-slot mapping as the WriteData key commands; the four rejected codes
            // return false before anything changes, and unlisted codes use slot 0.
            switch (byteTargetKeyCode)
            {
                case 496:
                    index = 0;
                    break;
                case 497:
                    index = 1;
                    break;
                case 498:
                    index = 2;
                    break;
                case 481:
                    index = 3;
                    break;
                case 482:
                    index = 4;
                    break;
                case 485:
                    index = 5;
                    break;
                case 480:
                    index = 6;
                    break;
                case 253:
                    index = 7;
                    break;
                case 488:
                    index = 9;
                    break;
                case 489:
                    index = 8;
                    break;
                case 483:
                case 484:
                case 486:
                case 487:
                    //No key type
                    return false;
            }


            // Only the first four of the slot's five bytes are written: type 0x06 followed by
            // three zeros.
            ProfileData[NowProfile * 256 + 79 + 5 * index] = 0x06;
            ProfileData[NowProfile * 256 + 79 + 5 * index + 1] = 0x00;
            ProfileData[NowProfile * 256 + 79 + 5 * index + 2] = 0x00;
            ProfileData[NowProfile * 256 + 79 + 5 * index + 3] = 0x00;

            // Each profile has a 0x1400-byte macro area after 0x1800, and each button has 0x200
            // bytes within it. For example, profile 1 and slot 2 start at 0x1800 + 0x1400 + 0x400
            // = 0x3000.
            int MacroOffSet = 0x1800 + 0x1400 * NowProfile + index * 0x200;
            for (int i = 0; value.Length > i; i++)
            {
                // Same single-byte write request as the save command, with the address sent low
                // byte first. The byte cast on the high part keeps only its low eight bits.
                byte[] Check = Functions.HIDSetFeature(new byte[]
                        { 
                            0x0c, 
                            0xde, 
                            (byte)((MacroOffSet + i) % 256), 
                            (byte)((MacroOffSet + i) /256), 
                            value[i] 
                        }, strDevicePath, 12, 0, 10);
                // The first unacknowledged byte ends the write with false, and bytes already
                // written stay on the device.
                if (Check[0] != 0xb0)
                {
                    setMacro = false;
                    break;
                }

                // Success is recorded only on the last byte, so true means every byte from 0 to
                // value.Length - 1 was acknowledged.
                if (Check[0] == 0xb0 && i == value.Length - 1)
                {
                    setMacro = true;
                    break;
                }
            }

            return setMacro;
        }
    }
}
