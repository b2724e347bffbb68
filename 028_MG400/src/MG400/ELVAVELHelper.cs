/*
 * Bridges the mouse's HID settings and the WinForms screens. It sorts macro names in natural
 * order, and it lays out and restyles labels, buttons and menus using the font and language values
 * held in MyXML. It also turns raw device structures and byte lists into CommonEntity,
 * AdvancedSettingEntity and LEDentity objects for display. The reset methods rewrite those
 * entities with fixed defaults and then push matching 65-byte reports through
 * DeviceInfo._628HID.SendToDevice64, pausing between sends. The device type picks the default DPI
 * values and the language table path. The Myxml instance serves both the key-function name lookups
 * and the macro-presence check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using MG400;
using System.Text.RegularExpressions;
using Common;
using CyUSB;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Data;
using System.Xml;


namespace MG400
{
    /// <summary>
    /// 輔助類
    /// </summary>
    public class ELVAVELHelper
    {
        /// <summary>
        /// Per-helper MyXML instance. FindFuction uses it to turn a key's ID and data bytes into a
        /// display name, and IsGetMacroToSave uses IsMacro to skip macros already stored on disk.
        /// </summary>
        private MyXML Myxml = new MyXML();

        #region Function
        /// <summary>
        /// Natural-order comparison of two macros, shaped like Comparison&lt;MacroStruct&gt; so it
        /// can be passed to List.Sort. A null name sorts before any non-null name, and two null
        /// names compare equal.
        /// </summary>
        public static int SoftMacro(MacroStruct item1, MacroStruct item2)
        {

            string name1 = item1.MacroName;

            string name2 = item2.MacroName;

            if (name1 == null && name2 == null)

                return 0;//如果兩個字符串都為null，默認兩個值一樣

            else if (name1 == null)

                return -1;//如果item1的name為null，item1小于item2

            else if (name2 == null)

                return 1;//如果item2的name為null，item1大于item2

            else

            #region 比較

            {

                int result;

                // Fast path: when both names parse as int, they are compared numerically, so "9"
                // sorts before "10".
                if (int.TryParse(name1, out result) && int.TryParse(name2, out result))//如果是數字，直接返回數字大小比較

                {

                    int x1 = Int32.Parse(name1);

                    int x2 = Int32.Parse(name2);

                    return x1.CompareTo(x2);

                }

                else
                {

                    // Otherwise each name is cut into alternating runs of digits and non-digits,
                    // and the runs are compared pair by pair. For example, "M2" against "M10"
                    // gives "M" = "M", then 2 < 10, so the result is -1.
                    int len1 = name1.Length;

                    int len2 = name2.Length;

                    int index1 = 0;

                    int index2 = 0;

                    while (index1 < len1 && index2 < len2)
                    {

                        char ch1 = name1[index1];

                        char ch2 = name2[index2];

                        // Buffers sized to the whole name, so a run can never overflow them. They
                        // are rebuilt on every pass of the outer loop.
                        char[] space1 = new char[len1];

                        int loc1 = 0;

                        char[] space2 = new char[len2];

                        int loc2 = 0;

                        // Collects characters while their digit-ness matches the run's first
                        // character. The break stops the loop at the end of the name without
                        // reading past it.
                        do
                        {

                            space1[loc1++] = ch1;

                            index1++;

                            if (index1 < len1)

                                ch1 = name1[index1];

                            else

                                break;

                        } while (char.IsDigit(ch1) == char.IsDigit(space1[0]));

                        do
                        {

                            space2[loc2++] = ch2;

                            index2++;

                            if (index2 < len2)

                                ch2 = name2[index2];

                            else

                                break;

                        } while (char.IsDigit(ch2) == char.IsDigit(space2[0]));

                        string str1 = new string(space1, 0, loc1);

                        string str2 = new string(space2, 0, loc2);

                        int result1;

                        // Numeric runs compare as long values, so leading zeros don't matter
                        // ("007" equals "7"). A digit run longer than a long can hold makes
                        // Convert.ToInt64 throw OverflowException.
                        if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                        {

                            long firstNum = Convert.ToInt64(str1);

                            long secondNum = Convert.ToInt64(str2);

                            result1 = firstNum.CompareTo(secondNum);

                        }

                        else
                        {

                            // Text runs, or a text run against a digit run, fall back to
                            // string.CompareTo, which is culture-sensitive.
                            result1 = str1.CompareTo(str2);

                        }


                        if (result1 != 0)
                        {

                            return result1;

                        }

                    }

                    // Every compared run matched, so the shorter name sorts first. Empty names
                    // reach this line directly because the loop never runs.
                    return len1 - len2;

                }

            }

            #endregion

        }

        /// <summary>
        /// 按鈕字符串換行
        /// </summary>
        /// <param name="tempString"></param>
        /// <param name="Index"></param>
        /// <param name="myButton"></param>
        public void ImageButtonStringWrap(string tempString, int Index, ref ImageButton myButton, bool IsTab, int TabUp, int TabDown)
        {
            // Index must lie between 0 and the string length, or Substring throws. The character
            // at Index starts the second line.
            string up = tempString.Substring(0, Index);
            string down = tempString.Substring(Index, (tempString.Length - Index));
            if (IsTab)
            {
                // PadLeft pads to a total width rather than adding that many spaces. For "ABCDEF"
                // with Index 3 and TabUp 5, the first line becomes "  ABC".
                myButton.Text = up.PadLeft(TabUp) + "\n" + down.PadLeft(TabDown);
            }
            else
                myButton.Text = up + "\n" + down;

        }
        /// <summary>
        /// Same split-and-pad as ImageButtonStringWrap, applied to a Label.
        /// </summary>
        public void LabelStringWrap(string tempString, int Index, ref Label myButton, bool IsTab, int TabUp, int TabDown)
        {
            string up = tempString.Substring(0, Index);
            string down = tempString.Substring(Index, (tempString.Length - Index));
            if (IsTab)
            {
                myButton.Text = up.PadLeft(TabUp) + "\n" + down.PadLeft(TabDown);
            }
            else
                myButton.Text = up + "\n" + down;

        }
        /// <summary>
        /// 按鈕字符串左偏移
        /// </summary>
        /// <param name="tempString"></param>
        /// <param name="Index"></param>
        /// <param name="myButton"></param>
        public void ImageButtonStringPadLeft(string tempString, int LeftOffset, ref ImageButton myButton)
        {

            // Right-aligns the text within LeftOffset characters. A string already that long is
            // left unpadded.
            myButton.Text = tempString.PadLeft(LeftOffset);
        }
        /// <summary>
        /// 向上偏移
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="myLabel"></param>
        public void SettingLabelTopLoaction(int temp, ref Label myLabel)
        {
            // Location is a Point value, so a new Point is assigned. This moves the label up by
            // temp pixels; a negative temp moves it down.
            myLabel.Location = new Point(myLabel.Location.X, myLabel.Location.Y - temp);
        }
        /// <summary>
        /// Moves the label left by temp pixels, keeping Y.
        /// </summary>
        public void SettingLabelLeftLoaction(int temp, ref Label myLabel)
        {
            myLabel.Location = new Point(myLabel.Location.X - temp, myLabel.Location.Y);
        }

        /// <summary>
        /// Moves the label down by temp pixels, keeping X.
        /// </summary>
        public void SettingLabelDownLoaction(int temp, ref Label myLabel)
        {
            myLabel.Location = new Point(myLabel.Location.X, myLabel.Location.Y + temp);
        }
        /// <summary>
        /// TRUE向右偏移 FALSE向左偏移
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="myLabel"></param>
        public void SettingLabelControlLoaction(int Temp, bool IsType, ref ELVAVELLabelEx myLabel)
        {
            if (IsType)
            {
                myLabel.Location = new Point(myLabel.Location.X + Temp, myLabel.Location.Y);
            }
            else
            {
                myLabel.Location = new Point(myLabel.Location.X - Temp, myLabel.Location.Y);
            }
        }
        /// <summary>
        /// Same shift as the ELVAVELLabelEx overload, for a plain Label.
        /// </summary>
        public void SettingLabelControlLoaction(int Temp, bool IsType, ref Label myLabel)
        {
            if (IsType)
            {
                myLabel.Location = new Point(myLabel.Location.X + Temp, myLabel.Location.Y);
            }
            else
            {
                myLabel.Location = new Point(myLabel.Location.X - Temp, myLabel.Location.Y);
            }
        }

        /// <summary>
        /// 字體設置
        /// </summary>
        /// <param name="myFonts"></param>
        public void FontSetting(ArrayList myFonts)
        {
            ImageButton temp;
            ELVAVELLabelEx Rtemp;
            LabelEx Ltemp; ;
            // The three checks are independent ifs, not else-ifs, so an object matching more than
            // one type has its font set by each matching check.
            foreach (object item in myFonts)
            {
                if (item != null)
                {
                    if (item is ImageButton)
                    {
                        temp = item as ImageButton;
                        temp.Font = new Font(MyXML.fontname, MyXML.fontsize);
                    }
                    if (item is ELVAVELLabelEx)
                    {
                        Rtemp = item as ELVAVELLabelEx;
                        Rtemp.Font = new Font(MyXML.fontname, MyXML.fontsize);

                    }
                    if (item is LabelEx)
                    {
                        Ltemp = item as LabelEx;
                        Ltemp.Font = new Font(MyXML.fontname, MyXML.fontsize);

                    }
                }
            }
        }

        /// <summary>
        /// 菜單設置 MENU
        /// </summary>
        /// <param name="myMenu"></param>
        public void MenuSetting(ContextMenuStripEx myMenu)
        {
            int Width = 204;
            int Height = 225;
            // Raised only while walking the dropdown of the item named "toolComputerFunction". It
            // is cleared after each top-level item, so it affects only that item's children.
            bool JudgeF = false;//需要用到的
            myMenu.Size = new Size(Width, Height);
            myMenu.ShowItemToolTips = false;

            // The foreach casts every entry to ToolStripMenuItem, so any other kind of entry, such
            // as a separator, makes it throw InvalidCastException.
            foreach (ToolStripMenuItem temp in myMenu.Items)
            {
                temp.AutoToolTip = false;
                temp.AutoSize = false;
                temp.Size = new Size(Width, 22);
                temp.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                temp.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize + 1.2F, System.Drawing.FontStyle.Regular);
                if (temp.Name == "toolComputerFunction") JudgeF = true;

                foreach (ToolStripMenuItem item in temp.DropDownItems)
                {
                    item.AutoToolTip = false;
                    item.AutoSize = false;
                    item.Size = new Size(Width, 22);
                    item.TextAlign = System.Drawing.ContentAlignment.TopLeft;

                    // Each dropdown item's text is chosen from MyXML.DefaultLanName. Only the
                    // Japanese and French cases also depend on JudgeF; unlisted languages use the
                    // default text.
                    switch (MyXML.DefaultLanName)
                    {
                        case "Japanese":
                            if (JudgeF)
                            {
                                item.Text = "Predeterminaaaaaabbb";
                            }
                            else item.Text = "Predetermina";
                            break;
                            
                        case "German":
                            item.Text = "Predeterminaaaaaa";
                            break;
                        case "French":
                            if (JudgeF)
                            {
                                item.Text = "Predeterminaaaaaabbb";
                            }
                            else item.Text = "Predetermina";
                            break;
                        case "Spanish":
                            item.Text = "Predeterminaaa";
                            break;
                        case "Russian":
                            item.Text = "Predeterminaaabb";
                            break;
                        case "Portuguese":
                            item.Text = "Predeterminaaaaaab";
                            break;
                        default:
                            item.Text = "Predetermina";
                            break;
                    }
                    item.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize + 1.2F, System.Drawing.FontStyle.Regular);
                }
                JudgeF = false;
            }
        }

        /// <summary>
        /// 判斷是否包含漢字
        /// </summary>
        /// <param name="STR"></param>
        /// <returns>返回：如果是全漢字為寬度 英文或者是數為長度</returns>
        public int IsHanZi(string STR)
        {
            int Count = 0;
            // The C# escapes put the real characters 0x00 and 0xFF into the pattern, so the class
            // matches any char whose code is above 255.
            Regex regCh = new Regex("^[^\x00-\xFF]");
            Regex regW = new Regex("^[a-zA-Z]");
            Regex regNum = new Regex("^[0-9]");
            bool isChina = false;
            bool isW = false;
            bool isNum = false;
            int temps = 0;
            int tempSS = 0;
            char tempchar;

            // Each char is tested alone, so a character outside the BMP is seen as two surrogate
            // chars and counts 4.
            foreach (char item in STR)
            {
                tempchar = item;
                if (regW.IsMatch(tempchar.ToString()))
                {
                    isW = true;
                    temps++;
                }
                else
                {
                    if (regCh.IsMatch(tempchar.ToString()))
                    {
                        isChina = true;
                        tempSS += 2;
                    }
                    else if (regNum.IsMatch(tempchar.ToString()))
                    {
                        isNum = true;
                        temps++;
                    }

                }
            }
            Count = temps + tempSS;
            return Count;

        }
        public void GetFWVer(int Ver, Label labFWVer)
        {
            // Zero or negative versions leave the label text unchanged.
            if (Ver > 0)
            {
                // The version is shown as hex digits with at least two digits. For example, 0x123
                // (291) gives "F/W 1.2.3" and 5 gives "05", which becomes "F/W 0.0.5". Four or
                // more hex digits match no case.
                char[] ver = (Ver.ToString("x2")).ToCharArray();

                if (ver.Length == 3)
                    labFWVer.Text = "F/W " + ver[0] + "." + ver[1] + "." + ver[2];
                if (ver.Length == 2)
                    labFWVer.Text = "F/W 0." + (ver[0]) + "." + (ver[1]);
                if (ver.Length == 1)
                    labFWVer.Text = "F/W 0.0." + (ver[0]);
            }
        }

        /// <summary>
        /// String form of the label overload, with the same hex mapping. It returns an empty string
        /// for Ver &lt;= 0 or for four or more hex digits.
        /// </summary>
        public string GetFWVer(int Ver)
        {
            string temps = string.Empty;
            if (Ver > 0)
            {
                char[] ver = (Ver.ToString("x2")).ToCharArray();

                if (ver.Length == 3)
                    temps = "F/W " + ver[0] + "." + ver[1] + "." + ver[2];
                if (ver.Length == 2)
                    temps = "F/W 0." + (ver[0]) + "." + (ver[1]);
                if (ver.Length == 1)
                    temps = "F/W 0.0." + (ver[0]);
            }
            return temps;
        }

        /// <summary>
        /// 初始化字體 (默认字符串改变字体)
        /// </summary>
        /// <param name="control"></param>
        /// <param name="Index"></param>
        public void FontInit(object control, int Index)
        {
            // Only ImageButtons are updated; other controls are ignored. Index must be valid for
            // MyXML.CurrentLanguage.
            if (control is ImageButton)
            {
                ((ImageButton)control).Text = MyXML.CurrentLanguage[Index];

            }
        }

        /// <summary>
        /// 高级按键打开时从Mouse获得数据
        /// </summary>
        /// <param name="outBuff"></param>
        public void ConventByte(byte byData, ref AdvancedSettingEntity ad)
        {
            // Splits the mask byte into eight 0/1 flags, and only the low four bits are stored.
            // For example, 0x05 sets levels 1 and 3 on and levels 2 and 4 off.
            int Value1 = (((byData & 0x01) == 0x01) ? 1 : 0);
            int Value2 = (((byData & 0x02) == 0x02) ? 1 : 0);
            int Value3 = (((byData & 0x04) == 0x04) ? 1 : 0);
            int Value4 = (((byData & 0x08) == 0x08) ? 1 : 0);
            int Value5 = (((byData & 0x10) == 0x10) ? 1 : 0);
            int Value6 = (((byData & 0x20) == 0x20) ? 1 : 0);
            int Value7 = (((byData & 0x40) == 0x40) ? 1 : 0);
            int Value8 = (((byData & 0x80) == 0x80) ? 1 : 0);
            ad.DPILv1State = Value1;
            ad.DPILv2State = Value2;
            ad.DPILv3State = Value3;
            ad.DPILv4State = Value4;
        }

        /// <summary>
        /// Swaps the two bytes of Value; both branches do the same thing. For example, 0x0102
        /// becomes 0x0201 (513).
        /// </summary>
        public int FanZhuan(bool yes, ushort Value)
        {
            int Result = 0;
            byte Low = 0;
            byte Height = 0;
            if (yes)
            {
                Low = (byte)Value;
                Height = (byte)(Value >> 8);
                Result = (Low * 256 + Height);
            }
            else
            {
                Low = (byte)Value;
                Height = (byte)(Value >> 8);
                Result = (Low * 256 + Height);
            }
            return Result;
        }
        /// <summary>
        /// 转换返回信息为实体(FORM展示数据用)
        /// </summary>
        /// <param name="outBuff"></param>
        public void GetMouBuffConvertEntity(GetMouse GLOAB_MODE, ref List<CommonEntity> MouseComEntityList, ref AdvancedSettingEntity ad, ref LEDentity LEDentity, ref ArrayList ProfileNameList)
        {

        }
        /// <summary>
        /// 获得大保存信息的展示
        /// </summary>
        /// <param name="OutBuff"></param>
        public void GetMouBuffConvertEntity(ArrayList OutBuff, ref List<CommonEntity> MouseComEntityList)
        {
            int Index = 0;
            int Mouseindex = 0;

            #region 转换数据
            try
            {
                // The list is cleared first, so an exception partway through leaves only the
                // entries parsed so far.
                MouseComEntityList.Clear();
                while (Index < OutBuff.Count)
                {
                    CommonEntity Temp = new CommonEntity();
                    // Each element must convert to a byte. A trailing record shorter than five
                    // values throws on the Index+n read and is swallowed by the catch below.
                    Temp.UsingID = Convert.ToByte(OutBuff[Index]);
                    Temp.UsingDataOne = Convert.ToByte(OutBuff[Index + 1]);
                    Temp.UsingDataTwo = Convert.ToByte(OutBuff[Index + 2]);
                    Temp.UsingDataThree = Convert.ToByte(OutBuff[Index + 3]);
                    Temp.UsingDataFour = Convert.ToByte(OutBuff[Index + 4]);
                    Temp.MouseIndex = Mouseindex;
                    MouseComEntityList.Add(Temp);
                    Mouseindex += 1;
                    if (Mouseindex >= 9)
                    {
                        break;
                    }
                    Index = Index + 5;
                }
            }
            catch (Exception EEE) { }
            #endregion
        }

        /// <summary>
        /// 转换增加的结构
        /// </summary>
        /// <param name="gloab_setting"></param>
        /// <param name="ledentity"></param>
        public void StructConventListEntity(GLOAB_SETTING gloab_setting, ref LEDentity ledentity)
        {
            // A null ref argument is replaced by a new LEDentity, so the caller always gets an
            // object back.
            if (ledentity == null) ledentity = new LEDentity();
            ledentity.BreatherFrame = gloab_setting.ledSetting_stru.breatherFrame;
            ledentity.ColorCycleFrame = gloab_setting.ledSetting_stru.colorFrame;
            ledentity.customerFrame = gloab_setting.ledSetting_stru.customerFrame;
            ledentity.ColorIndex = gloab_setting.ledSetting_stru.colorBlackboard_index;

            // 511 is passed through as-is; any other value is byte-swapped by FanZhuan before
            // being stored.
            if (gloab_setting.ledSetting_stru.customer_define == 511)
            {
                ledentity.CustomizeColorIndex = (int)gloab_setting.ledSetting_stru.customer_define;
            }
            else
                ledentity.CustomizeColorIndex = FanZhuan(true, gloab_setting.ledSetting_stru.customer_define);

            ledentity.LightBreather = gloab_setting.ledSetting_stru.brightness;
            ledentity.ModeIndex = gloab_setting.ledSetting_stru.runMode;

            // Maps runMode 0 to 4 onto LightMode. Any other value leaves Mode as it was.
            if (ledentity.ModeIndex == 0)
            {
                ledentity.Mode = LEDentity.LightMode.Eco; //环保
            }
            else if (ledentity.ModeIndex == 1)
            {
                ledentity.Mode = LEDentity.LightMode.Self; //自定义
            }
            else if (ledentity.ModeIndex == 2)
            {
                ledentity.Mode = LEDentity.LightMode.WaterLine; //跑马灯
            }
            else if (ledentity.ModeIndex == 3)
            {
                ledentity.Mode = LEDentity.LightMode.Off;
            }
            else if (ledentity.ModeIndex == 4)
            {
                ledentity.Mode = LEDentity.LightMode.Sheathing; //呼吸
            }


            // Three bytes (red, green, blue) per palette entry. A 27-byte buffer holds 9 entries,
            // and a longer colorBlackboard would overrun it.
            byte[] resualt = new byte[27];
            int temp_index = 0;

            for (int i = 0; i < gloab_setting.ledSetting_stru.colorBlackboard.Length; i++)
            {
                resualt[temp_index] = gloab_setting.ledSetting_stru.colorBlackboard[i].red;
                temp_index += 1;

                resualt[temp_index] = gloab_setting.ledSetting_stru.colorBlackboard[i].green;
                temp_index += 1;

                resualt[temp_index] = gloab_setting.ledSetting_stru.colorBlackboard[i].blue;
                temp_index += 1;
            }
            ledentity.ColorBuff = resualt;
        }

        /// <summary>
        /// 转换增加的结构
        /// </summary>
        /// <param name="gloab_setting"></param>
        /// <param name="AdSetting"></param>
        public void StructConventListEntity(GLOAB_SETTING gloab_setting, ref AdvancedSettingEntity AdSetting)
        {

            // The DPI level on/off states come from the low four bits of dpiMask, as decoded by
            // ConventByte.
            ConventByte(gloab_setting.dpiMask, ref AdSetting);
            AdSetting.AngleSnapping = gloab_setting.optical_AngleSnap;
            AdSetting.CurrentDPILevel = gloab_setting.dpi_gear;
            AdSetting.ReportRate = gloab_setting.report_rate;
            AdSetting.Height = gloab_setting.optical_lift_cutoff;
            // Only the dpi_x of each class is read. dpi_class needs at least five entries, and the
            // fifth feeds DPISnapSwich.
            AdSetting.DPIOne = gloab_setting.dpi_class[0].dpi_x;
            AdSetting.DPITwo = gloab_setting.dpi_class[1].dpi_x;
            AdSetting.DPIThree = gloab_setting.dpi_class[2].dpi_x;
            AdSetting.DPIFour = gloab_setting.dpi_class[3].dpi_x;
            AdSetting.DPISnapSwich = gloab_setting.dpi_class[4].dpi_x;
        }

        /// <summary>
        /// 転換顯示list(for hid function's key)
        /// </summary>
        /// <param name="gloab_setting"></param>
        /// <param name="myList"></param>
        /// <param name="IsRead">true鼠標读取，false鼠标写</param>
        public void StructConventListEntity(KEY_REGIST_T[] key_function, ref List<CommonEntity> myList, bool IsRead, int Mode)
        {
            // The final element of key_function is skipped. Entries are appended, not replacing
            // what myList already holds.
            for (int i = 0; i < key_function.Length - 1; i++)
            {
                CommonEntity temp = new CommonEntity();

                // Maps a report index to a button name. 2 is the middle button, 3 is back and 4 is
                // forward; 5 and 6 are the two DPI keys, and 7 and 8 are up and down.
                switch (i)
                {
                    case 0:
                        temp.MouseKeyName = "btnLeft";
                        break;
                    case 1:
                        temp.MouseKeyName = "btnReght";
                        break;
                    case 4:
                        temp.MouseKeyName = "btnForward";
                        break;
                    case 3:
                        temp.MouseKeyName = "btnBack";
                        break;
                    case 2:
                        temp.MouseKeyName = "btnMid";
                        break;
                    case 7:
                        temp.MouseKeyName = "btnUp";
                        break;
                    case 8:
                        temp.MouseKeyName = "btnDown";
                        break;
                    case 5:
                        temp.MouseKeyName = "btnDPIA";
                        break;
                    case 6:
                        temp.MouseKeyName = "btnDPIJ";
                        break;
                }
                temp.MouseIndex = i;
                temp.UsingDataOne = key_function[i].Byte_1;
                temp.UsingDataTwo = key_function[i].Byte_2;
                temp.UsingDataThree = key_function[i].Byte_3;
                temp.UsingDataFour = key_function[i].Byte_4;
                temp.UsingID = key_function[i].UserID;
                // The display name is looked up only after all ID and data bytes are set, because
                // FindFuction reads them from the entity.
                temp.ConfigName = Myxml.FindFuction(temp);
                myList.Add(temp);
            }
        }

        /// <summary>
        /// 保存配置和获得过程
        /// </summary>
        public void IsGetMacroToSave()
        {
            // Buffer for one 65-byte report. Index 0 stays zero and the command starts at index 1.
            byte[] temp = new byte[65];
            foreach (MacroNameStruct item in DeviceInfo._628HID.myMouseMacroName)
            {
                // Only macros that IsMacro does not report under AppticonCurrentDir are requested
                // from the device.
                if (!Myxml.IsMacro(MyXML.AppticonCurrentDir, item.MacroID))
                {
                    #region read
                    temp[1] = 0xFC;

                    temp[2] = 1;
                    temp[3] = (byte)item.MacroID; //读宏
                    // The shared macro data list is emptied before each request, so it holds only
                    // the reply to the current macro.
                    DeviceInfo._628HID.myMouseMacroData.Clear();
                    DeviceInfo._628HID.SendToDevice64(temp);
                    // A 100 ms pause after each request spaces the reads out, one per missing
                    // macro.
                    Thread.Sleep(100);
                    #endregion
                }
            }
        }
        /// <summary>
        /// 显示FORM配置的内容(用户进入后获得的值)
        /// </summary>
        /// <param name="MouseComEntityList"></param>
        /// <param name="MyButtonList"></param>
        public void EntitytoFormShow(List<CommonEntity> MouseComEntityList, List<ELVAVELComboxEx> MyButtonList)
        {
            // Fills each combo box with the function name of one entity and copies the combo's
            // Name and Text back into that entity. MyButtonList must hold at least nine controls.
            for (int i = 0; i < MouseComEntityList.Count; i++)
            {
                ConfigEntity item = new ConfigEntity();
                //1 左键 2 右键 3 滚轮中键 4 侧键前 5侧键后 6上 7下 8 DPI+ 9 DPI-
                switch (i)
                {
                    case 0:
                        MyButtonList[0].Text = Myxml.FindFuction(MouseComEntityList[i]);
                        item.MouseKeyName = MyButtonList[0].Name; ;
                        item.ConfigName = MyButtonList[0].Text;
                        break;
                    case 1:
                        MyButtonList[1].Text = Myxml.FindFuction(MouseComEntityList[i]);
                        item.MouseKeyName = MyButtonList[1].Name; ;
                        item.ConfigName = MyButtonList[1].Text;
                        break;
                    case 2:
                        MyButtonList[4].Text = Myxml.FindFuction(MouseComEntityList[i]);
                        item.MouseKeyName = MyButtonList[4].Name; ;
                        item.ConfigName = MyButtonList[4].Text;
                        break;
                    case 3:
                        MyButtonList[2].Text = Myxml.FindFuction(MouseComEntityList[i]);
                        item.MouseKeyName = MyButtonList[2].Name; ;
                        item.ConfigName = MyButtonList[2].Text;
                        break;
                    case 4:
                        MyButtonList[3].Text = Myxml.FindFuction(MouseComEntityList[i]);
                        item.MouseKeyName = MyButtonList[3].Name; ;
                        item.ConfigName = MyButtonList[3].Text;
                        break;
                    case 5:
                        MyButtonList[7].Text = Myxml.FindFuction(MouseComEntityList[i]);
                        item.MouseKeyName = MyButtonList[7].Name; ;
                        item.ConfigName = MyButtonList[7].Text;
                        break;
                    case 6:
                        MyButtonList[8].Text = Myxml.FindFuction(MouseComEntityList[i]);
                        item.MouseKeyName = MyButtonList[8].Name; ;
                        item.ConfigName = MyButtonList[8].Text;
                        break;
                    case 7:
                        MyButtonList[5].Text = Myxml.FindFuction(MouseComEntityList[i]);
                        item.MouseKeyName = MyButtonList[5].Name; ;
                        item.ConfigName = MyButtonList[5].Text;
                        break;
                    case 8:
                        MyButtonList[6].Text = Myxml.FindFuction(MouseComEntityList[i]);
                        item.MouseKeyName = MyButtonList[6].Name; ;
                        item.ConfigName = MyButtonList[6].Text;
                        break;
                }
                // For an index above 8 no case runs, so the fresh ConfigEntity's unset fields are
                // written back.
                MouseComEntityList[i].MouseKeyName = item.MouseKeyName;
                MouseComEntityList[i].ConfigName = item.ConfigName;
            }
        }

        /// <summary>
        /// 根据模式恢复默认值 攻略模式
        /// </summary>
        /// <param name="Mode"></param>
        public void DefauleKey(int Mode)
        {

        }

        /// <summary>
        /// hid删除指定的按key
        /// </summary>
        /// <param name="st"></param>
        /// <param name="en"></param>
        public void Delete(int st, int en)
        {

        }

        /// <summary>
        /// 恢复键值MOUSE列表
        /// </summary>
        /// <param name="MouseComEntityList"></param>
        public void DefauleKey(ref List<CommonEntity> MouseComEntityList)
        {
            // Clears the four data bytes and restores each button's default UsingID by MouseIndex.
            // Indices outside 0 to 8 keep their current ID.
            foreach (CommonEntity item in MouseComEntityList)
            {
                item.UsingDataOne = 0;
                item.UsingDataTwo = 0;
                item.UsingDataThree = 0;
                item.UsingDataFour = 0;
                switch (item.MouseIndex)
                {
                    case 0:
                        item.UsingID = 0xB0;
                        break;
                    case 1:
                        item.UsingID = 0xB1;
                        break;
                    case 2:
                        item.UsingID = 0xB2;
                        break;
                    case 3:
                        item.UsingID = 0xB3;
                        break;
                    case 4:
                        item.UsingID = 0xB4;
                        break;
                    case 5:
                        item.UsingID = 0xC4;
                        break;
                    case 6:
                        item.UsingID = 0xC5;
                        break;
                    case 7:
                        item.UsingID = 0xB5;
                        break;
                    case 8:
                        item.UsingID = 0xB6;
                        break;
                }

            }
            // After the list is reset, a command 0x0C report with byte 2 set to 0 is sent to the
            // device, followed by a 100 ms pause.
            byte[] temp = new byte[65];
            temp[1] = 0x0C;
            temp[2] = 0;
            DeviceInfo._628HID.SendToDevice64(temp);
            Thread.Sleep(100);
        }

        /// <summary>
        /// 回复最后分辨率(从HID)恢复
        /// </summary>
        /// <param name="AdSetting"></param>
        public void DefaultLastDPI(ref AdvancedSettingEntity AdSetting)
        {
            // Default DPI values depend on the device type: MG628UA uses one set and every other
            // type uses the second set.
            if (DeviceInfo._628HID.MyDeviceType == HIDClass.DeviceType.MG628UA)
            {
                AdSetting.DPIOne = 15;
                AdSetting.DPITwo = 31;
                AdSetting.DPIThree = 63;
                AdSetting.DPIFour = 127;
                AdSetting.DPISnapSwich = 15;
            }
            else
            {
                AdSetting.DPIOne = 18;
                AdSetting.DPITwo = 36;
                AdSetting.DPIThree = 73;
                AdSetting.DPIFour = 115;
                AdSetting.DPISnapSwich = 18;
            }


            // Level 2 becomes the active level, and the loop below flags it when sending.
            AdSetting.CurrentDPILevel = 2;
            AdSetting.ReportRate = 4;
            AdSetting.WheelLines = 3;
            AdSetting.DoubleClkSpeed = 6;

            #region DPI 分辨率
            // Sends one 0x09 report per level, 1 to 5. Byte 2 is 4 for the active level and 1 for
            // the others, byte 3 is the level, and bytes 4 and 5 both carry that level's value.
            // With CurrentDPILevel 2, only i = 2 sends 4.
            for (int i = 1; i <= 5; i++)
            {
                byte[] temp = new byte[65];
                temp[1] = 0x09;
                temp[3] = (byte)i;

                if (AdSetting.CurrentDPILevel == i)
                {
                    temp[2] = 4;
                }
                else
                {
                    temp[2] = 1;
                }

                switch (i)
                {
                    case 1:
                        temp[4] = (byte)AdSetting.DPIOne;
                        temp[5] = (byte)AdSetting.DPIOne;
                        break;
                    case 2:
                        temp[4] = (byte)AdSetting.DPITwo;
                        temp[5] = (byte)AdSetting.DPITwo;
                        break;
                    case 3:
                        temp[4] = (byte)AdSetting.DPIThree;
                        temp[5] = (byte)AdSetting.DPIThree;
                        break;
                    case 4:
                        temp[4] = (byte)AdSetting.DPIFour;
                        temp[5] = (byte)AdSetting.DPIFour;
                        break;
                    case 5:
                        temp[4] = (byte)AdSetting.DPISnapSwich;
                        temp[5] = (byte)AdSetting.DPISnapSwich;
                        break;
                }
                DeviceInfo._628HID.SendToDevice64(temp);
                Thread.Sleep(50);
            }
            #endregion

            // The report rate goes out in its own 0x0A report.
            byte[] temp2 = new byte[65];
            temp2[1] = 0x0A;
            temp2[2] = (byte)AdSetting.ReportRate;
            DeviceInfo._628HID.SendToDevice64(temp2);
            Thread.Sleep(50);
            #region 角度捕获
            AdSetting.AngleSnapping = 0;
            // Angle snapping is turned off with a 0x0E report whose sub-byte is 1.
            byte[] temp1 = new byte[65];
            temp1[1] = 0x0E;
            temp1[2] = 0x01;
            temp1[3] = (byte)AdSetting.AngleSnapping;
            DeviceInfo._628HID.SendToDevice64(temp1);
            Thread.Sleep(50);
            #endregion

            #region 高度设置
            AdSetting.Height = 0x00;
            // Height is sent with the same 0x0E command but sub-byte 0, so the sub-byte chooses
            // the setting.
            byte[] temp3 = new byte[65];
            temp3[1] = 0x0E;
            temp3[2] = 0x00;
            temp3[3] = (byte)AdSetting.Height;
            DeviceInfo._628HID.SendToDevice64(temp3);
            Thread.Sleep(100);
        }
        #endregion

        /// <summary>
        /// DPIMask
        /// </summary>
        public void ResetDPIStute()
        {
            int temp = 0x01;
            int temp1 = 0x02;
            int temp2 = 0x04;
            int temp3 = 0x08;
            byte[] tempbyte = new byte[65];
            tempbyte[1] = 0x09;
            tempbyte[2] = 0x05;
            // 1+2+4+8 = 15 (0x0F) turns on all four DPI level bits, the same bits ConventByte
            // reads. No pause follows this send.
            tempbyte[3] = Convert.ToByte((temp + temp1 + temp2 + temp3));
            DeviceInfo._628HID.SendToDevice64(tempbyte);
        }

        /// <summary>
        /// Restores the default light settings on the entity and pushes them in one 0x10 report.
        /// customerFrame is not reset and is sent with its current value.
        /// </summary>
        public void ResetLight(ref LEDentity LEDentity)
        {
            LEDentity.BreatherFrame = 0x1E;
            LEDentity.ColorCycleFrame = 0x1E;
            LEDentity.ColorIndex = 0x01;
            LEDentity.Mode = LEDentity.LightMode.WaterLine;
            LEDentity.LightBreather = 0xFF;
            LEDentity.CustomizeColorIndex = 511;
            LEDentity.ModeIndex = 0x02;
            #region 提交
            byte[] OutColorBuff = new byte[65];
            OutColorBuff[1] = 0x10;
            OutColorBuff[2] = 1;
            OutColorBuff[3] = (byte)LEDentity.ModeIndex;
            OutColorBuff[4] = (byte)LEDentity.BreatherFrame;
            OutColorBuff[5] = (byte)LEDentity.ColorCycleFrame;
            OutColorBuff[6] = (byte)LEDentity.customerFrame;
            OutColorBuff[7] = (byte)LEDentity.ColorIndex;
            OutColorBuff[8] = (byte)LEDentity.LightBreather;
            // The cast keeps only the low byte, so 511 (0x1FF) is sent as 0xFF.
            OutColorBuff[9] = (byte)LEDentity.CustomizeColorIndex;
            #region 复制

            // Bytes 10 to 30 are a fixed 21-byte palette of seven RGB triples, sent as given.
            OutColorBuff[10] = 0xFF;
            OutColorBuff[11] = 0x00;
            OutColorBuff[12] = 0x00;
            OutColorBuff[13] = 0xFF;
            OutColorBuff[14] = 0x80;
            OutColorBuff[15] = 0x00;
            OutColorBuff[16] = 0xFF;
            OutColorBuff[17] = 0xFF;
            OutColorBuff[18] = 0x00;
            OutColorBuff[19] = 0x00;
            OutColorBuff[20] = 0xFF;
            OutColorBuff[21] = 0x00;
            OutColorBuff[22] = 0x00;
            OutColorBuff[23] = 0xFF;
            OutColorBuff[24] = 0xFF;
            OutColorBuff[25] = 0x80;
            OutColorBuff[26] = 0x00;
            OutColorBuff[27] = 0xFF;
            OutColorBuff[28] = 0xFF;
            OutColorBuff[29] = 0xFF;
            OutColorBuff[30] = 0xFF;

            #endregion
            DeviceInfo._628HID.SendToDevice64(OutColorBuff);
            Thread.Sleep(50);
            #endregion
        }

        /// <summary>
        /// 图标显示
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public Image BackImageMouseType(HIDClass.DeviceType Type)
        {
            // Every case, including default, returns the same image.
            Image temp = null;
            switch (Type)
            {
                case HIDClass.DeviceType.MG628UA:
                    temp = MG400.Properties.Resources.BRIVERIA_MU201G;
                    break;
                case HIDClass.DeviceType.MG628UC:
                    temp = MG400.Properties.Resources.BRIVERIA_MU201G;
                    break;
                case HIDClass.DeviceType.MG628UB:
                    temp = MG400.Properties.Resources.BRIVERIA_MU201G;
                    break;
                default:
                    temp = MG400.Properties.Resources.BRIVERIA_MU201G;
                    break;


            }
            return temp;
        }
        /// <summary>
        /// 打印信息
        /// </summary>
        /// <param name="title"></param>
        /// <param name="outbuff"></param>
        public void JoinByte(string title, byte[] outbuff)
        {
            // Writes the buffer as decimal byte values separated by spaces to Debug output. For
            // example, title "rx" and bytes {1, 255} give "rx:1 255".
            string txt = string.Empty;
            for (int i = 0; i < outbuff.Length; i++)
            {
                txt = txt + outbuff[i] + " ";
            }
            Debug.WriteLine(title + ":" + txt.Trim());
        }
        public System.Data.DataTable ConvertXMLToDataSet()
        {
            StringReader theReader = null;
            XmlTextReader xmlReader = null;
            string tempPath = string.Empty;
            // Chooses the language table path from the device type: MG628UA uses its own folder
            // and every other type uses the MG628UC folder.
            if (DeviceInfo._628HID.MyDeviceType == HIDClass.DeviceType.MG628UA)
                tempPath = Application.StartupPath + "\\MG628UA\\DataFile\\GT300LanguageFile\\table.xml";
            else
                tempPath = Application.StartupPath + "\\MG628UC\\DataFile\\GT300LanguageFile\\table.xml";
            try
            {

                DataSet myDataSet = new DataSet();

                // The whole file is read into memory first. A missing file throws here and ends in
                // the null return.
                theReader = new StringReader(System.IO.File.ReadAllText(tempPath));

                xmlReader = new XmlTextReader(theReader);
                // A null resolver stops the XML reader from fetching any external resources while
                // reading.
                xmlReader.XmlResolver = null;
                myDataSet.ReadXml(xmlReader);

                // Returns the first table. A file that yields no tables throws here and also ends
                // in the null return.
                return myDataSet.Tables[0];
            }
            catch (Exception ex)
            {
                string bug = ex.Message;
                return null;
            }
            finally
            {
                // Closing the XmlTextReader runs on both the success and failure paths.
                if (xmlReader != null) xmlReader.Close();
            }
        }

        #endregion
    }
}
