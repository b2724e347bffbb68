/*
 * Watches WMI for pointing and sound devices appearing or disappearing, and passes those events to
 * handlers supplied by the caller. AddUsbEvent builds up to four polling watchers and starts them,
 * and RemoveUsbEvent stops them and clears the fields. Inside a handler, DetectUsbController pulls
 * the DeviceID out of the event, and GetHidInfo can parse vendor and product IDs from such a
 * string. GetInstance and the constructor share one static instance, and the four watcher fields
 * belong to it.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;


namespace ElteVex
{
    public class UsbHotPlug
    {
        #region _EXTERN_DLLIMPORT

        /// <summary>
        /// For debug used
        /// </summary>
        /// <param name="strMsg"></param>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string strMsg);

        #endregion
        /// <summary>
        /// Holds the IDs parsed from a device ID string; GetHidInfo fills only iVid and iPid, so
        /// any value it cannot find stays 0.
        /// </summary>
        public class HidInfo
        {
            public int iVid;
            public int iPid;
            public int iMi;
        };

        private ManagementEventWatcher m_insertPointingDevice; /**< Insert event watcher for PointingDevice*/
        private ManagementEventWatcher m_removePointingDevice; /**< Remove event watcher for PointingDevice*/
        private ManagementEventWatcher m_insertSoundDevice; /**< Insert event watcher for SoundDevice*/
        private ManagementEventWatcher m_removeSoundDevice; /**< Remove event watcher for SoundDevice*/

        private static UsbHotPlug m_instance = null; /**< Self Instance  */

        /// <summary>
        /// Get Instance
        /// </summary>
        /// <returns></returns>
        public static UsbHotPlug GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new UsbHotPlug();
            }
            return m_instance;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UsbHotPlug()
        {
            // Any direct construction replaces the shared instance, so GetInstance returns
            // whichever object was built most recently.
            m_instance = this;
        }

        /// <summary>
        /// Get Hid Info using USB controller DeviceID
        /// </summary>
        /// <param name="strDeviceId"></param>
        /// <returns></returns>
        public HidInfo GetHidInfo(string strDeviceId)
        {
            HidInfo hifInfo = new HidInfo();
            hifInfo.iVid = 0;
            hifInfo.iPid = 0;

            try
            {
                // Example: "HID\VID_1234&PID_ABCD&MI_01" splits on '&' into three segments;
                // "HID\VID_1234" splits on '_' and gives hex 1234 = 4660, "PID_ABCD" gives 43981,
                // and "MI_01" matches neither. A later matching segment overwrites an earlier one.
                string[] usbSpecArray = strDeviceId.ToUpper().Split('&');
                for (int i = 0; i < usbSpecArray.Length; i++)
                {
                    //VID Filter
                    if (usbSpecArray[i].Contains("VID"))
                    {
                        string[] vidArray = usbSpecArray[i].Split('_');
                        // A segment with no '_' or with text that is not hex throws here; the
                        // catch below logs it and returns whatever was parsed so far, and a null
                        // input likewise yields zeros.
                        hifInfo.iVid = Convert.ToInt32(vidArray[1], 16);
                    }
                    //PID Filter
                    if (usbSpecArray[i].Contains("PID"))
                    {
                        string[] pidArray = usbSpecArray[i].Split('_');
                        hifInfo.iPid = Convert.ToInt32(pidArray[1], 16);
                    }
                }
            }
            catch (Exception e)
            {
                //For debug used
                OutputDebugString("[ELVAVEL Armoury III][GetHidInfo]Exception: " + e.Message.ToString());
            }
            return hifInfo;
        }

        /// <summary>
        /// Add Usb Detect Event
        /// Set WITHIN interval and Watch for Instance Creation and Instance Deletion
        /// </summary>
        /// <param name="usbInsertHandler"></param>
        /// <param name="usbRemoveHandler"></param>
        public bool AddUsbEvent(EventArrivedEventHandler usbInsertHandler, EventArrivedEventHandler usbRemoveHandler, TimeSpan withinInterval)
        {
            // Each handler is optional: a null handler skips its pair of watchers. If creating or
            // starting any watcher throws, everything already started is stopped and false is
            // returned.
            try
            {
                if (usbInsertHandler != null)
                {
                    // The interval becomes the WQL WITHIN clause, so WMI polls for new instances
                    // at that period and events may arrive up to one interval late.
                    WqlEventQuery insertQueryPD = new WqlEventQuery("__InstanceCreationEvent", withinInterval, "TargetInstance isa 'Win32_PointingDevice'");
                    m_insertPointingDevice = new ManagementEventWatcher(insertQueryPD);
                    m_insertPointingDevice.EventArrived += usbInsertHandler;


                    WqlEventQuery insertQuerySD = new WqlEventQuery("__InstanceCreationEvent", withinInterval, "TargetInstance isa 'Win32_SoundDevice'");
                    m_insertSoundDevice = new ManagementEventWatcher(insertQuerySD);
                    // The same handler receives both pointing and sound device insertions, so it
                    // has to tell them apart itself, for example through DetectUsbController.
                    m_insertSoundDevice.EventArrived += usbInsertHandler;

                    // Start listening for events
                    m_insertPointingDevice.Start();
                    m_insertSoundDevice.Start();
                }

                if (usbRemoveHandler != null)
                {
                    WqlEventQuery removeQueryPD = new WqlEventQuery("__InstanceDeletionEvent", withinInterval, "TargetInstance isa 'Win32_PointingDevice'");
                    m_removePointingDevice = new ManagementEventWatcher(removeQueryPD);
                    m_removePointingDevice.EventArrived += usbRemoveHandler;

                    WqlEventQuery removeQuerySD = new WqlEventQuery("__InstanceDeletionEvent", withinInterval, "TargetInstance isa 'Win32_SoundDevice'");
                    m_removeSoundDevice = new ManagementEventWatcher(removeQuerySD);
                    m_removeSoundDevice.EventArrived += usbRemoveHandler;

                    // Start listening for events
                    m_removePointingDevice.Start();
                    m_removeSoundDevice.Start();
                }

                return true;
            }
            catch (Exception)
            {
                // Cleans up any watchers started before the failure, so a false result leaves no
                // listeners running.
                RemoveUsbEvent();
                return false;
            }
        }

        /// <summary>
        /// Remove Usb Detect Event
        /// </summary>
        public void RemoveUsbEvent()
        {
            // Each watcher is stopped and then nulled. A second call, or a call after a partial
            // AddUsbEvent, simply skips the fields that are already empty.
            if (m_insertPointingDevice != null)
            {
                m_insertPointingDevice.Stop();
                m_insertPointingDevice = null;
            }

            if (m_removePointingDevice != null)
            {
                m_removePointingDevice.Stop();
                m_removePointingDevice = null;
            }

            if (m_insertSoundDevice != null)
            {
                m_insertSoundDevice.Stop();
                m_insertSoundDevice = null;
            }

            if (m_removeSoundDevice != null)
            {
                m_removeSoundDevice.Stop();
                m_removeSoundDevice = null;
            }
        }

        /// <summary>
        /// Detect Usb Controller with Specific Device ID and VID in Insert / Remove event handler
        /// </summary>
        public string DetectUsbController(EventArrivedEventArgs e)
        {
            // For creation and deletion events, TargetInstance is the device object that appeared
            // or vanished. Its WMI class decides which branch runs.
            ManagementBaseObject inst = e.NewEvent["TargetInstance"] as ManagementBaseObject;
            if (inst != null && inst.ClassPath.ClassName == "Win32_PointingDevice")
            {
                foreach (PropertyData pd in inst.Properties)
                {
                    if (pd.Name.Equals("DeviceID"))
                    {
                        // Returns the first property named DeviceID. Objects of other classes, or
                        // events without a TargetInstance, fall through to null.
                        return pd.Value.ToString();
                    }
                }
            }

            if (inst != null && inst.ClassPath.ClassName == "Win32_SoundDevice")
            {
                foreach (PropertyData pd in inst.Properties)
                {
                    if (pd.Name.Equals("DeviceID"))
                    {
                        return pd.Value.ToString();
                    }
                }
            }

            return null;
        }
    }
}
