namespace XA02
{
    /// <summary>
    /// The device data model of 009 (IxdaDex.ProtocolInfo) with the code numbers the pages compare with: the layout
    /// report (Interface.getCybeLioLayout: size, then language), the key-assignment modes, the Windows shortcuts and the
    /// agent's messages (the same numbers as 045's and 047's SendDataToAgent). Layout languages whose code stands
    /// nowhere in the tree (Bulgaria, Denmark, Finland, Greek, Netherlands, Sweden, UK) take numbers no device reports.
    /// </summary>
    public class ProtocolInfo : IxdaDex.ProtocolInfo
    {
        public enum MainReport { ID_RGB = 1, ID_RGB_H = 2 }

        public enum CybeLioLayout
        {
            Default = 1, Saudi_rabia = 2, German = 3, International = 4, France = 5, Hungary = 7, Italy = 8,
            Thailand = 9, Ukraine = 10, Norway = 11, Portugal = 12, Hebrew = 13, Russia = 14, Spain = 15, HK = 16,
            Turkey = 18, Czech = 19, Belgium = 20, Korean = 22, Iceland = 23, WesternBalkan = 24, Swiss = 25,
            Bulgaria = 0x80, Denmark, Finland, Greek, Netherlands, Sweden, UK
        }

        public enum KeyName { None = 0, KB_FUNCTION, Mouse_mapping, MACRO, ACTION, MULTIMEDIA, WINDOWS_SHORTCUTS, DISABLE }

        public enum KeyValue { KeyNull = 0 }

        public enum WindowsShortcuts { WIN_D = 0, ALT_TAB, ALT_F4, CTRL_X, CTRL_C, CTRL_V }

        public enum COPYDATA
        {
            CYBELIO_DISABLE_ALTTAB = 0x7001, CYBELIO_DISABLE_ALT4, CYBELIO_DISABLE_WIN, CYBELIO_FAN_TURBO,
            CYBELIO_PROFILE_SWITCH
        }
    }
}
