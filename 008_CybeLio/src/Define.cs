namespace CybeLio
{
    /// <summary>
    /// The layout report (Interface.getCybeLioLayout: size, then language), with the numbers 045's and 046's pages
    /// compare it with. Polish, Hong Kong and Slovenian have no number anywhere in the tree: they take numbers no
    /// keyboard reports.
    /// </summary>
    public static class CybeLioProtocol
    {
        public enum CybeLioLayout
        {
            Layout_ANSI = 1, Layout_ISO = 2,
            Language_en_US = 1, Language_ar_SA = 2, Language_de_DE = 3, Language_en_GB = 4, Language_fr_FR = 5,
            Language_hu_HU = 7, Language_it_IT = 8, Language_th_TH = 9, Language_uk_UA = 10, Language_nb_NO = 11,
            Language_pt_PT = 12, Language_he_IL = 13, Language_ru_RU = 14, Language_es_ES = 15, Language_tw_TW = 16,
            Language_tr_TR = 18, Language_cs_CZ = 19, Language_ko_KR = 22, Language_ta_IN = 24, Language_sv_SE = 25,
            Language_pl_PL = 0x80, Language_zh_HK, Language_sl_SI
        }
    }

    // The same report as the host reads it (UniversalInterface.GetLayoutInfo): the ISO size and its languages.
    public enum Layout { GlobalEnglish = 2 }

    public enum Country
    {
        Germany = 3, France = 5, Hungary = 7, Italy = 8, Netherland = 11, Portugal = 12, Spain = 15, Turkey = 18,
        CzechRepublic = 19, SwissCH = 25
    }

    // The key-assignment page's modes (cbKeyMode's items, KeyAssignment.iSelectedMode).
    public enum KeyAssignment_Mode { Key_Ori, Key_Func, Mouse_Func, Macro, Lauch, Multimedia, WinShortcutKey, Disable }

    // The messages to the agent (SendDataToAgent's ids).
    public enum Win32Command
    {
        CMD_ALTTAB = SendDataToAgent.GAMING_MODE_ALT_TAB, CMD_ALTF4 = SendDataToAgent.GAMING_MODE_ALT_F4,
        CMD_WIN = SendDataToAgent.GAMING_MODE_WIN, CMD_FAN = SendDataToAgent.GAMING_MODE_FAN,
        CMD_SETTING_DONE = SendDataToAgent.UPDATE_LAUNCH_INFO
    }
}
