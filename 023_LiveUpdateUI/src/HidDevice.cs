using System;


namespace LiveUpdateUI
{
    /**
        HidDevice class
        This device is controlled object of the embedded USB HID.
        Class HidDevice include:
                - handle: hDevice
                - report ID: bReportId

    **/
    public class HidDevice
    {
        public IntPtr hDevice;
        public byte bReportId;
    }
}
