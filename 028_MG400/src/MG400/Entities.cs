// Records of the older mouse driver library that this tool carries (ELVAVELHelper, MyXML), written from their uses:
// a button's function (CommonEntity), its name in the profile XML (ConfigEntity), DPI and sensor settings
// (AdvancedSettingEntity), lighting (LEDentity), macros (MacroNameStruct, MacroList) and the device's setting blocks
// (GLOAB_SETTING, KEY_REGIST_T).
using System.Collections.Generic;
using Common;

namespace MG400
{
    public class CommonEntity
    {
        public string MouseKeyName;
        public int MouseIndex;
        public int UsingID;
        public int UsingDataOne;
        public int UsingDataTwo;
        public int UsingDataThree;
        public int UsingDataFour;
        public string ConfigName;
    }

    public class ConfigEntity
    {
        public string MouseKeyName;
        public string ConfigName;
    }

    public class AdvancedSettingEntity
    {
        public int DPIOne, DPITwo, DPIThree, DPIFour, DPISnapSwich;
        public int DPILv1State, DPILv2State, DPILv3State, DPILv4State;
        public int CurrentDPILevel;
        public int ReportRate;
        public int AngleSnapping;
        public int Height;
        public int WheelLines;
        public int DoubleClkSpeed;
    }

    public class LEDentity
    {
        public enum LightMode { Eco, Self, WaterLine, Off, Sheathing, Breather, Customized, Static }

        public LightMode Mode;
        public int ModeIndex;
        public byte[] ColorBuff;
        public int ColorIndex;
        public int CustomizeColorIndex;
        public int ColorCycleFrame;
        public int BreatherFrame;
        public int LightBreather;
        public int customerFrame;
    }

    public class MacroNameStruct
    {
        public int MacroID;
        public string Name;
    }

    // The macros read from the profile (MyXML.FindFuction names a button's macro from it).
    public static class MacroList
    {
        public static List<MacroStruct> MacroStructList = new List<MacroStruct>();
    }

    // The mouse's answer to a "read all settings" request (ELVAVELHelper.GetMouBuffConvertEntity, which is empty).
    public class GetMouse { }

    public struct DPI_CLASS
    {
        public ushort dpi_x;
    }

    public struct COLOR_T
    {
        public byte red, green, blue;
    }

    public struct LED_SETTING
    {
        public byte runMode;
        public byte brightness;
        public byte breatherFrame;
        public byte colorFrame;
        public byte customerFrame;
        public byte colorBlackboard_index;
        public ushort customer_define;
        public COLOR_T[] colorBlackboard;
    }

    public struct GLOAB_SETTING
    {
        public byte dpiMask;
        public byte dpi_gear;
        public DPI_CLASS[] dpi_class;
        public byte report_rate;
        public byte optical_AngleSnap;
        public byte optical_lift_cutoff;
        public LED_SETTING ledSetting_stru;
    }

    public struct KEY_REGIST_T
    {
        public byte UserID;
        public byte Byte_1, Byte_2, Byte_3, Byte_4;
    }

    // The mouse the library talks to.
    public static class DeviceInfo
    {
        public static HIDClass _628HID = new HIDClass();
    }
}
