namespace DordeLix
{
    // Report codes of the keyboard protocol. Byte 0 of a report is the command, byte 1 its sub-code. The values
    // are those the callers send (045 Interface.cs: 0x00, 0x12, 0x18, 0x20, 0x29, 0x2C, 0x55, 0x80-0x82, 0x90,
    // 0x91, 0xA0) and the reply checks of the sibling protocol 047_XA03/src/Protocol.cs, which tests the same
    // names in the same order with literal values.
    public enum Command
    {
        Reset = 0x11,
        GetInfo = 0x12,
        GetConstantValue = 0x40,
        KeyEvent = 0x43,
        ExecuteProfileFlash = 0x50,
        SetWritableData = 0x51,
        GetWritableData = 0x52,
        ExecuteMacroFlash = 0x53,

        GetInfo_All = 0x01,
        GetInfo_FwVersion = 0x00,
        GetInfo_Vendor = 0x20,
        GetInfo_MultiLayout = 0x12,

        GetConstantValue_All = 0x20,
        GetConstantValue_All_LEDProtocol = 0x60,
        GetConstantValue_KickStart = 0x61,
        GetConstantValue_RandomKey = 0x62,
        GetConstantValue_WorkState = 0x63,

        SetWritableData_Profile = 0x00,
        SetWritableData_MacroChoose = 0x18,
        SetWritableData_KeyChange = 0x20,
        SetWritableData_MenuOrder = 0x29,
        SetWritableData_LightSetting = 0x2C,
        SetWritableData_ModeSetting = 0x30,
        SetWritableData_Frame = 0x90,
        SetWritableData_ExtLedData = 0x91,
        SetWritableData_GroupMapping = 0xA0,

        GetWritableData_Profile = 0x00,
        GetWritableData_KeyChange = 0x20,
        GetWritableData_MenuOrder = 0x29,
        GetWritableData_LightSetting = 0x2C,
        GetWritableData_ModeSetting = 0x30,
        GetWritableData_Frame = 0x90,
        GetWritableData_GroupMapping = 0xA0,

        // 047 accepts 0x00, 0x10, 0x20, 0x55, 0x00, 0x01 in this order; 045 sends 0x55 after each change
        // ("save to flash"), so which name stands for which of these cannot be told apart from the code.
        ExecuteProfileFlash_Load = 0x00,
        ExecuteProfileFlash_Save = 0x10,
        ExecuteProfileFlash_DelRecord = 0x20,
        ExecuteProfileFlash_CopyRecord = 0x55,
        ExecuteProfileFlash_GameMode_En = 0x00,
        ExecuteProfileFlash_GameMode_Dis = 0x01,

        GetKeyLog_kc0 = 0x80,
        GetKeyLog_kcnormal = 0x81,
        GetKeyLog_kchotspot = 0x82,
    }

    // Effect numbers in byte 2 of a light-setting report (values from 047_XA03's protocol, which writes the
    // same fields for 0x04/0x05, 0x06/0x08/0x09 and 0x07).
    public enum LED_MODE
    {
        SEPARATE4 = 0x04,
        SEPARATE2 = 0x05,
        Breathing = 0x06,
        EXTERNAL = 0x07,
        Meteor = 0x08,
        Raindrop = 0x09,
    }
}
