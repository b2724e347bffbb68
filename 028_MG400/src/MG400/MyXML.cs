/*
 * Keeps a mouse driver's settings in XML files on disk: profile files hold key assignments, DPI
 * and other settings, light settings and macros, and a small database file records which profile
 * is current. The InitFile overloads run first. They pick install or per-user folders by device
 * type and Windows version, store those paths in static fields, and create or refresh the current
 * profile; after that, AppticonCurrentDir names the file that the methods without a path argument
 * edit. LanguageSetting must run before InitFile and FindFuction, because both index into
 * CurrentLanguage, the lines of the chosen language file. The Read methods load a profile into
 * MyConfigEntity, MyAdSetting, MyLEDentity and MacroCmdSave, the Update, Modify and Del methods
 * rewrite single parts of a profile in place, and the table methods convert between DPI codes, DPI
 * values and list indexes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO;
using Common;
using Microsoft.Win32;
using CyUSB;


namespace MG400
{
    #region Class MyXML

    /// <summary>
    /// Holds per-instance state (the loaded profile, macro list and database lists) and static
    /// state (folder paths, fonts, language lines) that all instances share. Paths set by one
    /// instance's InitFile are therefore seen by every other instance, and methods without a path
    /// argument depend on whichever InitFile call ran last.
    /// </summary>
    public class MyXML
    {
        /// <summary>
        /// Language used when the registry gives none or its .ini file is missing. LanguageSetting
        /// overwrites it with a valid registry value, so after a successful call it holds the
        /// language that actually loaded.
        /// </summary>
        static public string DefaultLanName = "ChineseTran";          //目前语系
        public string liKeyCode = string.Empty;                       //键码
        /// <summary>
        /// Font size and the two font names are set together by SwichLanguageFont from CurrentLan.
        /// A language that method does not list keeps the previous values, which start as size 9
        /// and empty names.
        /// </summary>
        static public float fontsize = 9.0f;
        static public string fontname = string.Empty;
        static public string fontnametwo = string.Empty;
        /// <summary>
        /// Language chosen by LanguageSetting. SwichLanguageFont switches on this value, so it has
        /// to be set before fonts are chosen.
        /// </summary>
        public string CurrentLan = string.Empty;                      //语系控制
        static public List<string> GT300CurrentLanList = new List<string>();//软体界面语系和控制语句
        /// <summary>
        /// Set by InitFile to the profile folder in use: the per-user copy when the Windows major
        /// version is 6 or more, the install folder otherwise. New profile paths and the
        /// default-file checks are built on it.
        /// </summary>
        static public string GT300CurrentDir = string.Empty;           //GT300硬件参数配置文件保存当前路径
        /// <summary>
        /// Set by InitFile to the database XML path inside the current profile folder;
        /// UpDataBaseProfile and the database reads in InitFile use it.
        /// </summary>
        static public string GT300CurrentDataBaseDir = string.Empty;   //当前软件连接的数据库
        /// <summary>
        /// Filled by ReadDataBase with each ConfigFile's ConfigFileName in document order, and
        /// cleared at the start of every ReadDataBase call.
        /// </summary>
        public List<string> liConfigName = new List<string>();        //实现配置名组
        /// <summary>
        /// Cleared by ReadDataBase but not filled by any method here.
        /// </summary>
        public List<string> liConfigIcon = new List<string>();        //实现配置图
        /// <summary>
        /// Filled by ReadDataBase with each ConfigFile's ConfigAppName, index-aligned with
        /// liConfigName.
        /// </summary>
        public List<string> liConfigApp = new List<string>();          //实际配置程序名
        /// <summary>
        /// Full path of the current profile, set by InitFile. SetDriverType, DPIUpdate,
        /// FouctionItem (through SaveExePath) and the macro methods without a path argument all
        /// load and save this file, so it must be set before any of them is called.
        /// </summary>
        static public string AppticonCurrentDir = string.Empty;         //软件图标关联配置程序档路径

        /// <summary>
        /// Macros loaded by the ReadCurrentProfile methods. They only append to it, so entries from
        /// earlier reads stay until the caller clears the list.
        /// </summary>
        public ArrayList MacroCmdSave = new ArrayList();             //实现当前Session存储的宏
        public bool isSpeed;
        public int Time;
        public int MacroID;
        public string MacroName;

        //GT300软体界目前软件语系目前使用文件路径
        static public string GT300LanCurrentDir = String.Empty;
        //GT300B软体界面语系文件存放目录
        public string GT300BLanFolderDir = Application.StartupPath.ToString() + @"\DataFile\GT300LanguageFile";
        //GT300B软件支持语系文件存放拷贝目录
        public string GT300BUserLanFolderDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ASUSMU201GDriver\GT300LanguageFile";
        //GT300B配置文件存放目录
        public string GT300BXMLFolderDir = Application.StartupPath.ToString() + @"\DataFile\GT300XMLFile";
        //GT300B支持拷贝目录
        public string GT300BUserXMLFolderDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ASUSMU201GDriver\GT300XMLFile";
        //GT300B数据库记录存在目录
        public string GT300BDataBaseFileDir = Application.StartupPath.ToString() + @"\DataFile\GT300XMLFile\DataBase.xml";
        //GT300B数据库存目录
        public string GT300BUserDataBaseFileDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ASUSMU201GDriver\GT300XMLFile\DataBase.xml";

        //GT300A软体界面语系文件存放目录
        static public string GT300ALanFolderDir = Application.StartupPath.ToString() + @"\MG628UA\DataFile\GT300LanguageFile";
        //GT300A软件支持语系文件存放拷贝目录
        static public string GT300AUserLanFolderDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ASUSMU201GDriver\MG628UA\GT300LanguageFile";
        //GT300A配置文件存放目录
        static public string GT300AXMLFolderDir = Application.StartupPath.ToString() + @"\MG628UA\DataFile\GT300XMLFile";
        //GT300A支持拷贝目录
        static public string GT300AUserXMLFolderDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ASUSMU201GDriver\MG628UA\GT300XMLFile";
        //GT300A数据库记录存在目录
        static public string GT300ADataBaseFileDir = Application.StartupPath.ToString() + @"\MG628UA\DataFile\GT300XMLFile\DataBase.xml";
        //GT300A数据库存目录
        static public string GT300AUserDataBaseFileDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ASUSMU201GDriver\MG628UA\GT300XMLFile\DataBase.xml";

        //GT400软体界面语系文件存放目录
        static public string GT300CLanFolderDir = Application.StartupPath.ToString() + "\\LanguageFile";
        //GT400软件支持语系文件存放拷贝目录
        static public string GT300CUserLanFolderDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ASUSMU201GDriver\MG628UC\GT300LanguageFile";
        //GT400配置文件存放目录
        static public string GT300CXMLFolderDir = Application.StartupPath.ToString() + @"\MG628UC\DataFile\GT300XMLFile";
        //GT400支持拷贝目录
        static public string GT300CUserXMLFolderDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ASUSMU201GDriver\MG628UC\GT300XMLFile";
        //GT400数据库记录存在目录
        static public string GT300CDataBaseFileDir = Application.StartupPath.ToString() + @"\MG628UC\DataFile\GT300XMLFile\DataBase.xml";
        //GT400数据库存目录
        static public string GT300CUserDataBaseFileDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ASUSMU201GDriver\MG628UC\GT300XMLFile\DataBase.xml";

        //GT628FireWare File
        static public string GT300FW = Application.StartupPath.ToString() + "\\" + "firmware.dld";

        //GT300目前软件语系
        public static string[] CurrentLanguage;
        //GT300硬件参数配置文件列表
        public List<CommonEntity> MyConfigEntity;
        //GT300当前硬件参数保存配置文件名
        static public string m_GT300sCurConfigFile;
        //GT300当前硬件参数保存拷贝目录
        static public string m_GT300sXmlFolderDir;
        //GT300当前软件支持语系文件存放拷贝目录
        static public string m_GT300sLanFolderDir;
        //GT300数据库记录存在目录
        static public string m_GT300sDataBaseFileDir;
        //GT300默认档路径
        static public string m_GT300sDefaultConfigFileDir;
        //GT300基本键配置信息
        public AdvancedSettingEntity MyAdSetting;
        //GT300灯光配置信息
        public LEDentity MyLEDentity;

        /// <summary>
        /// 读语系设置
        /// </summary>
        public void LanguageSetting()
        {
            // Picks the UI language and loads its strings. The registry value is used only when a
            // matching .ini file exists under DataFile\LanguageFile; otherwise DefaultLanName is
            // used. For example, a registry value of "French" with French.ini present sets
            // CurrentLan and DefaultLanName to "French" and the font to Segoe UI at size 8. Any
            // exception is swallowed, leaving CurrentLanguage as it was, which is null before the
            // first successful read.
            try
            {
                CurrentLan = GetLanguage();
                // An empty value or a missing file falls back to DefaultLanName. A valid value
                // also becomes the new DefaultLanName for later calls.
                if (string.IsNullOrEmpty(CurrentLan) || !File.Exists(Application.StartupPath + @"\DataFile\LanguageFile\" + CurrentLan + ".ini")) CurrentLan = DefaultLanName;
                else DefaultLanName = CurrentLan;
                // Fonts depend on the final CurrentLan, so this call comes after the fallback and
                // before the file read.
                SwichLanguageFont();
                // Each line of the .ini file becomes one array entry. Other methods read fixed
                // indexes, such as entry 0 as the profile name prefix in InitFile and entries 1 to
                // 193 in FindFuction, so every language file must keep the same line order.
                CurrentLanguage = File.ReadAllLines(Application.StartupPath + @"\DataFile\LanguageFile\" + CurrentLan + ".ini");
              }
            catch (Exception) { }
        }
        /// <summary>
        /// Returns true when Environment.OSVersion reports a major version of 6 or more, which
        /// Windows Vista and later do. StIsHighSystemVersion has the same logic and is the one
        /// InitFile calls.
        /// </summary>
        public bool IsHighSystemVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            Version vs = os.Version;
            if (vs.Major >= 6)
                return true;
            return false;
        }
        /// <summary>
        /// 读数据库，返回目前应用的配置文件
        /// </summary>
        /// <param name="DataBaseFileDir"></param>
        /// <returns></returns>
        public string ReadDataBaseName(string DataBaseFileDir)
        {
            // Returns the profile name recorded in the database file. When ConfigFile entries
            // exist, the loop overwrites the CurrentConfigFile value, so the result is the
            // ConfigFileName of the last ConfigFile. With a file written by CreateDataBaseXML,
            // both hold the same name, such as the default profile name ending in "1.xml".
            string m_configName = string.Empty;
            XmlDocument m_xmlDoc = new XmlDocument();         //新建XML文档对象
            // Load throws when the database is missing or is not XML, and nothing here catches it.
            // The third InitFile overload calls this method only after checking that the file
            // exists.
            m_xmlDoc.Load(DataBaseFileDir);                  //加载DataBase档
            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MyDataBase");
            // The XPath starts at the document root, so every ConfigFile element in the file is
            // visited, not only those directly under MyDataBase.
            XmlNodeList xl = m_xmlDoc.SelectNodes("//ConfigFile");
            if (m_RootNode != null)
            {
                m_configName = m_RootNode.SelectSingleNode("CurrentConfigFile").InnerText;
                foreach (XmlNode xn in xl)
                {
                    m_configName = xn.SelectSingleNode("ConfigFileName").InnerText;
                }
            }
            return m_configName;
        }
        /// <summary>
        /// 初始化配置信息
        /// </summary>
        /// <param name="configname"></param>
        /// <param name="DPIState"></param>
        /// <returns></returns>
        public ArrayList InitConfigArray(string configname, int DPIState, AdvancedSettingEntity AdSetting)
        {
            // Builds the nine-slot list that WriteConfigDetail reads by position: 0 name, 1 wheel
            // lines, 2 double-click speed, 3 DPI string, 4 current DPI level, 5 report rate, 6 DPI
            // state mask, 7 angle snapping, 8 height. Wheel lines and double-click speed are
            // always the fixed strings "3" and "6"; the rest comes from AdSetting and DPIState.
            // Adding or reordering slots means changing WriteConfigDetail as well.
            ArrayList ConfigInfro = new ArrayList();
            // Slot 0 travels with the list, but WriteConfigDetail does not store it in the file.
            ConfigInfro.Add(configname);                                        //配置名
            ConfigInfro.Add("3");                                               //滑动行数
            ConfigInfro.Add("6");                                               //双击速度
            // Five values joined by single spaces, in the order the Read methods split them back:
            // DPIOne to DPIFour, then DPISnapSwich. For example, 18, 36, 73, 115 and 18 become "18
            // 36 73 115 18".
            string DPIData = AdSetting.DPIOne + " " + AdSetting.DPITwo + " " + AdSetting.DPIThree + " " + AdSetting.DPIFour + " " + AdSetting.DPISnapSwich;   //DPI
            ConfigInfro.Add(DPIData);                                        //DPI
            ConfigInfro.Add(AdSetting.CurrentDPILevel);                         //目前DPI Level
            ConfigInfro.Add(AdSetting.ReportRate);                              //Report rate
            ConfigInfro.Add(DPIState);                                          //DPi选择   1-1(1) 1-2(2) 1-3(4) 1-4(8)     
            ConfigInfro.Add(AdSetting.AngleSnapping);                           //修角度拉直
            ConfigInfro.Add(AdSetting.Height);                                  //高度
            return ConfigInfro;
        }
        /// <summary>
        /// 初始化数据库和CONFIG
        /// </summary>
        /// <param name="ConfigList"></param>
        /// <param name="AdSetting"></param>
        /// <param name="myLedEntity"></param>
        public void InitFile(List<CommonEntity> ConfigList, AdvancedSettingEntity AdSetting, LEDentity myLedEntity)
        {
            #region 初始化配置文档

            // Prepares folders and the current profile when no profile name is given. GT103A uses
            // the A folder set and every other device type the B set. With major version 6 or
            // more, per-user AppData folders are seeded from the install folders; otherwise the
            // install folders are used directly. The chosen folders go into the shared static
            // paths, then the database and current profile are ensured, and finally the factory
            // default file is restored if missing. LanguageSetting must have run first, because
            // the profile name is built from CurrentLanguage[0].
            StringBuilder xmlFolderDir;
            StringBuilder lanFolderDir;
            StringBuilder dataBaseFileDir;

            // The device type read from the shared HID object decides the folder set. In this
            // overload, any type other than GT103A, GT301A included, takes the B set.
            if (DeviceInfo._628HID.MyDeviceType == Common.HIDClass.DeviceType.GT103A)
            {
                // The StringBuilders only carry the install paths into Directory and CopyFolder
                // calls; nothing is ever appended to them.
                xmlFolderDir = new StringBuilder(GT300AXMLFolderDir);
                lanFolderDir = new StringBuilder(GT300ALanFolderDir);
                dataBaseFileDir = new StringBuilder(GT300ADataBaseFileDir);

                // Per-user copies are made only when the major version is 6 or more, so on those
                // systems the profile files live outside the install folder.
                if (StIsHighSystemVersion())//win7以后版本
                {
                    string tempPath = GT300AUserXMLFolderDir;  //配置文件路径
                    // The profile folder is seeded only once. After it exists, later runs keep the
                    // user's files and do not copy again.
                    if (!Directory.Exists(tempPath))   //文件不存在
                    {
                        Directory.CreateDirectory(tempPath);
                        // Copies every file and subfolder from the install profile folder,
                        // overwriting nothing the user could have changed yet, because the folder
                        // was empty a moment ago.
                        CopyFolder(xmlFolderDir.ToString(), tempPath);
                    }

                    string UserLanFolderDir = GT300AUserLanFolderDir;
                    // The language folder is copied in both branches, so files from the install
                    // folder overwrite the per-user copies on every call and language updates in
                    // the install folder reach the user copy.
                    if (!Directory.Exists(UserLanFolderDir))
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }
                    else
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }

                    string tempPath2 = GT300AUserDataBaseFileDir;  //数据库文件路径
                    if (Directory.Exists(tempPath2))
                    {
                        Directory.CreateDirectory(tempPath2);
                        CopyFolder(dataBaseFileDir.ToString(), tempPath2);
                    }
                    // These static paths are read by the database and profile steps below and by
                    // later calls on any instance.
                    GT300CurrentDir = GT300AUserXMLFolderDir;   //当前配置文件路径
                    GT300LanCurrentDir = GT300AUserLanFolderDir; //当前语系文件路径
                    GT300CurrentDataBaseDir = GT300AUserDataBaseFileDir; //目前使用的数据库

                }
                else    //小于VISTA 
                {
                    // With a major version below 6, only the install profile folder is ensured and
                    // nothing is copied.
                    if (!Directory.Exists(xmlFolderDir.ToString()))  //CONFIG档案夹是否已经存在
                    {
                        Directory.CreateDirectory(xmlFolderDir.ToString());  //创建CONFIG档案夹
                    }
                    // The language and database paths also point into the install folder in this
                    // branch.
                    GT300CurrentDir = GT300AXMLFolderDir;
                    GT300LanCurrentDir = GT300ALanFolderDir;
                    GT300CurrentDataBaseDir = GT300ADataBaseFileDir;  //目前使用的数据库
                }
            }
            else
            {
                // The B set lives under DataFile in the install folder and serves every device
                // type other than GT103A in this overload.
                xmlFolderDir = new StringBuilder(GT300BXMLFolderDir);
                lanFolderDir = new StringBuilder(GT300BLanFolderDir);
                dataBaseFileDir = new StringBuilder(GT300BDataBaseFileDir);
                // Same version test and seeding rules as the A branch, applied to the B per-user
                // folders.
                if (StIsHighSystemVersion())//win7以后版本
                {
                    string tempPath = GT300BUserXMLFolderDir;  //配置文件路径
                    if (!Directory.Exists(tempPath))   //文件不存在
                    {
                        Directory.CreateDirectory(tempPath);
                        CopyFolder(xmlFolderDir.ToString(), tempPath);
                    }

                    string UserLanFolderDir = GT300BUserLanFolderDir;
                    if (!Directory.Exists(UserLanFolderDir))
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }
                    else
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }

                    string tempPath2 = GT300BUserDataBaseFileDir;  //数据库文件路径
                    if (Directory.Exists(tempPath2))
                    {
                        Directory.CreateDirectory(tempPath2);
                        CopyFolder(dataBaseFileDir.ToString(), tempPath2);
                    }
                    // Points the shared paths at the B per-user folders, mirroring the A branch.
                    GT300CurrentDir = GT300BUserXMLFolderDir;   //当前配置文件路径
                    GT300LanCurrentDir = GT300BUserLanFolderDir; //当前语系文件路径
                    GT300CurrentDataBaseDir = GT300BUserDataBaseFileDir; //目前使用的数据库

                }
                else    //小于VISTA 
                {
                    if (!Directory.Exists(xmlFolderDir.ToString()))  //CONFIG档案夹是否已经存在
                    {
                        Directory.CreateDirectory(xmlFolderDir.ToString());  //创建CONFIG档案夹
                    }
                    GT300CurrentDir = GT300BXMLFolderDir;
                    GT300LanCurrentDir = GT300BLanFolderDir;
                    GT300CurrentDataBaseDir = GT300BDataBaseFileDir;  //目前使用的数据库
                }
            }
            //初始化程序图标关联
            string newConfigName = CurrentLanguage[0] + "1.xml";
            // CreateDataBaseXML returns true when the database already existed and false when it
            // has just written a new one. An existing database therefore supplies the current
            // profile name, and a new one was seeded with newConfigName, which is used directly.
            // If entry 0 of the language file is "Profile", a new database records "Profile1.xml"
            // and the path ends in that name.
            if (CreateDataBaseXML(GT300CurrentDataBaseDir, newConfigName))  //创建数据档成功
            {
                // ReadDataBase also refills liConfigName and liConfigApp as a side effect.
                AppticonCurrentDir = GT300CurrentDir + "//" + ReadDataBase(GT300CurrentDataBaseDir); //目前使用档的路径
            }
            else
            {
                // Reached only when the database was just created, so this path matches what
                // ReadDataBase would now return.
                AppticonCurrentDir = GT300CurrentDir + "//" + CurrentLanguage[0] + "1.xml"; //目前使用档的路径
            }

            //添加CONFIG档
            //新建配置文件
            if (!File.Exists(AppticonCurrentDir))   //档不存在
            {
                // Each enabled DPI level sets one bit: level 1 is 0x01, level 2 0x02, level 3 0x04
                // and level 4 0x08. With levels 1, 3 and 4 enabled the mask is 1 + 4 + 8 = 13,
                // which ReadCurrentProfile splits back into the four flags.
                int ZeroLevel = AdSetting.DPILv1State == 1 ? 0x01 : 0x00;
                int FirstLevel = AdSetting.DPILv2State == 1 ? 0x02 : 0x00;
                int SecondLevel = AdSetting.DPILv3State == 1 ? 0x04 : 0x00;
                int ThirdLevel = AdSetting.DPILv4State == 1 ? 0x08 : 0x00;

                ArrayList ConfigInfro = new ArrayList();
                // The three-argument InitConfigArray uses fixed wheel-line and double-click
                // values; everything else comes from AdSetting.
                ConfigInfro = InitConfigArray(newConfigName, ZeroLevel + FirstLevel + SecondLevel + ThirdLevel, AdSetting);
                // Writes a complete new file, so the new profile starts with an empty MyMacros
                // section.
                WriteConfigDetail(AppticonCurrentDir, ConfigInfro, ConfigList, myLedEntity);

                // The path is rebuilt from the database with a backslash join. On Windows the
                // earlier '//' join names the same file; only the stored string differs.
                string value = ReadDataBase(GT300CurrentDataBaseDir);
                AppticonCurrentDir = GT300CurrentDir + "\\" + value;
            }
            else    //存在
            {
                // An existing profile keeps its key list and macros. UpdateCurrentProfile rewrites
                // key attributes, DPI text, level, report rate, wheel and double-click values and
                // the light settings, and stores the mask built here as the DPIState attribute.
                int ZeroLevel = AdSetting.DPILv1State == 1 ? 0x01 : 0x00;
                int FirstLevel = AdSetting.DPILv2State == 1 ? 0x02 : 0x00;
                int SecondLevel = AdSetting.DPILv3State == 1 ? 0x04 : 0x00;
                int ThirdLevel = AdSetting.DPILv4State == 1 ? 0x08 : 0x00;

                int DPIStatetemp = ZeroLevel + FirstLevel + SecondLevel + ThirdLevel;
                UpdateCurrentProfile(AppticonCurrentDir, ConfigList, AdSetting, myLedEntity, DPIStatetemp);
            }
            #endregion
            // The factory default file is copied back only when it is missing. GT103A uses
            // Default.xml and other types DefaultB.xml, both taken from the install
            // DataFile\GT300XMLFile folder. Because of the existence check, a file already present
            // is never replaced.
            if (DeviceInfo._628HID.MyDeviceType == Common.HIDClass.DeviceType.GT103A)
            {
                string PathDefaulePath = GT300CurrentDir + "//Default.xml";

                //初始化档不存在
                if (!File.Exists(PathDefaulePath)) //出厂默认档不在了
                {
                    //重新拷贝档
                    File.Copy(Application.StartupPath + @"\DataFile\GT300XMLFile\Default.xml", PathDefaulePath);
                }
            }
            else
            {
                string PathDeafulePath = GT300CurrentDir + "//DefaultB.xml";

                //初始化档不存在
                if (!File.Exists(PathDeafulePath)) //出厂默认档不在了
                {
                    //重新拷贝档
                    File.Copy(Application.StartupPath + @"\DataFile\GT300XMLFile\DefaultB.xml", PathDeafulePath);
                }
            }
        }
        /// <summary>
        /// 初始化指定名称的配置档
        /// </summary>
        /// <param name="ProfileName"></param>
        /// <param name="ConfigList"></param>
        /// <param name="AdSetting"></param>
        /// <param name="myLedEntity"></param>
        public void InitFile(string ProfileName, List<CommonEntity> ConfigList, AdvancedSettingEntity AdSetting, LEDentity myLedEntity)
        {
            #region 初始化配置文档

            // Same folder setup as the other overloads, but with three folder sets: GT103A, GT301A
            // (the C paths) and every other type. It then creates or refreshes the profile named
            // ProfileName plus ".xml" in the current folder, and it neither reads nor writes the
            // database or AppticonCurrentDir. Finally it restores the device's factory default
            // file, copying from that device type's install folder.
            StringBuilder xmlFolderDir;
            StringBuilder lanFolderDir;
            StringBuilder dataBaseFileDir;

            if (DeviceInfo._628HID.MyDeviceType == Common.HIDClass.DeviceType.GT103A)
            {
                xmlFolderDir = new StringBuilder(GT300AXMLFolderDir);
                lanFolderDir = new StringBuilder(GT300ALanFolderDir);
                dataBaseFileDir = new StringBuilder(GT300ADataBaseFileDir);

                // Per-user folders are chosen by the same version test as in the first overload,
                // and the profile folder is again seeded only when it does not exist.
                if (StIsHighSystemVersion())//win7以后版本
                {
                    string tempPath = GT300AUserXMLFolderDir;  //配置文件路径
                    if (!Directory.Exists(tempPath))   //文件不存在
                    {
                        Directory.CreateDirectory(tempPath);
                        CopyFolder(xmlFolderDir.ToString(), tempPath);
                    }

                    string UserLanFolderDir = GT300AUserLanFolderDir;
                    if (!Directory.Exists(UserLanFolderDir))
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }
                    else
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }

                    string tempPath2 = GT300AUserDataBaseFileDir;  //数据库文件路径
                    if (Directory.Exists(tempPath2))
                    {
                        Directory.CreateDirectory(tempPath2);
                        CopyFolder(dataBaseFileDir.ToString(), tempPath2);
                    }
                    GT300CurrentDir = GT300AUserXMLFolderDir;   //当前配置文件路径
                    GT300LanCurrentDir = GT300AUserLanFolderDir; //当前语系文件路径
                    GT300CurrentDataBaseDir = GT300AUserDataBaseFileDir; //目前使用的数据库
                }
                else    //小于VISTA 
                {
                    if (!Directory.Exists(xmlFolderDir.ToString()))  //CONFIG档案夹是否已经存在
                    {
                        Directory.CreateDirectory(xmlFolderDir.ToString());  //创建CONFIG档案夹
                    }
                    GT300CurrentDir = GT300AXMLFolderDir;
                    GT300LanCurrentDir = GT300ALanFolderDir;
                    GT300CurrentDataBaseDir = GT300ADataBaseFileDir;  //目前使用的数据库
                }
            }
            else if (DeviceInfo._628HID.MyDeviceType == Common.HIDClass.DeviceType.GT301A)
            {
                xmlFolderDir = new StringBuilder(GT300CXMLFolderDir);
                lanFolderDir = new StringBuilder(GT300CLanFolderDir);
                dataBaseFileDir = new StringBuilder(GT300CDataBaseFileDir);

                if (StIsHighSystemVersion())//win7以后版本
                {
                    string tempPath = GT300CUserXMLFolderDir;  //配置文件路径
                    if (!Directory.Exists(tempPath))   //文件不存在
                    {
                        Directory.CreateDirectory(tempPath);
                        CopyFolder(xmlFolderDir.ToString(), tempPath);
                    }

                    string UserLanFolderDir = GT300CUserLanFolderDir;
                    if (!Directory.Exists(UserLanFolderDir))
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }
                    else
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }

                    string tempPath2 = GT300CUserDataBaseFileDir;  //数据库文件路径
                    if (Directory.Exists(tempPath2))
                    {
                        Directory.CreateDirectory(tempPath2);
                        CopyFolder(dataBaseFileDir.ToString(), tempPath2);
                    }
                    // Points the shared paths at the C per-user folders, mirroring the A and B
                    // branches.
                    GT300CurrentDir = GT300CUserXMLFolderDir;   //当前配置文件路径
                    GT300LanCurrentDir = GT300CUserLanFolderDir; //当前语系文件路径
                    GT300CurrentDataBaseDir = GT300CUserDataBaseFileDir; //目前使用的数据库
                }
                else    //小于VISTA 
                {
                    if (!Directory.Exists(xmlFolderDir.ToString()))  //CONFIG档案夹是否已经存在
                    {
                        Directory.CreateDirectory(xmlFolderDir.ToString());  //创建CONFIG档案夹
                    }
                    GT300CurrentDir = GT300CXMLFolderDir;
                    GT300LanCurrentDir = GT300CLanFolderDir;
                    GT300CurrentDataBaseDir = GT300CDataBaseFileDir;  //目前使用的数据库
                }
            }
            else
            {
                xmlFolderDir = new StringBuilder(GT300BXMLFolderDir);
                lanFolderDir = new StringBuilder(GT300BLanFolderDir);
                dataBaseFileDir = new StringBuilder(GT300BDataBaseFileDir);
                if (StIsHighSystemVersion())//win7以后版本
                {
                    string tempPath = GT300BUserXMLFolderDir;  //配置文件路径
                    if (!Directory.Exists(tempPath))   //文件不存在
                    {
                        Directory.CreateDirectory(tempPath);
                        CopyFolder(xmlFolderDir.ToString(), tempPath);
                    }

                    string UserLanFolderDir = GT300BUserLanFolderDir;
                    if (!Directory.Exists(UserLanFolderDir))
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }
                    else
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }

                    string tempPath2 = GT300BUserDataBaseFileDir;  //数据库文件路径
                    if (Directory.Exists(tempPath2))
                    {
                        Directory.CreateDirectory(tempPath2);
                        CopyFolder(dataBaseFileDir.ToString(), tempPath2);
                    }
                    GT300CurrentDir = GT300BUserXMLFolderDir;   //当前配置文件路径
                    GT300LanCurrentDir = GT300BUserLanFolderDir; //当前语系文件路径
                    GT300CurrentDataBaseDir = GT300BUserDataBaseFileDir; //目前使用的数据库
                }
                else    //小于VISTA 
                {
                    if (!Directory.Exists(xmlFolderDir.ToString()))  //CONFIG档案夹是否已经存在
                    {
                        Directory.CreateDirectory(xmlFolderDir.ToString());  //创建CONFIG档案夹
                    }
                    GT300CurrentDir = GT300BXMLFolderDir;
                    GT300LanCurrentDir = GT300BLanFolderDir;
                    GT300CurrentDataBaseDir = GT300BDataBaseFileDir;  //目前使用的数据库
                }
            }
            //指定名称的配置档
            string newConfigName = ProfileName + ".xml";
            // The profile path is built from the caller's name alone; for example, ProfileName
            // "Game" gives GT300CurrentDir + "//Game.xml". AppticonCurrentDir is not changed by
            // this overload.
            string ProfilePath = GT300CurrentDir + "//" + newConfigName;
            if (!File.Exists(ProfilePath))   //档不存在，新建配置文件
            {
                int ZeroLevel = AdSetting.DPILv1State == 1 ? 0x01 : 0x00;
                int FirstLevel = AdSetting.DPILv2State == 1 ? 0x02 : 0x00;
                int SecondLevel = AdSetting.DPILv3State == 1 ? 0x04 : 0x00;
                int ThirdLevel = AdSetting.DPILv4State == 1 ? 0x08 : 0x00;

                ArrayList ConfigInfro = new ArrayList();
                // The four-argument InitConfigArray with isCopy true fills every slot from
                // AdSetting. The file name passed as slot 0 is not written into the file, because
                // WriteConfigDetail reads only slots 1 to 8.
                ConfigInfro = InitConfigArray(newConfigName, ZeroLevel + FirstLevel + SecondLevel + ThirdLevel, true, AdSetting);
                WriteConfigDetail(ProfilePath, ConfigInfro, ConfigList, myLedEntity);
            }
            else    //存在，更新
            {
                // An existing profile is refreshed in place and keeps its macros, with the DPI
                // mask built from AdSetting's four level flags, e.g. levels 2 and 3 alone give
                // 0x02 + 0x04 = 6.
                int ZeroLevel = AdSetting.DPILv1State == 1 ? 0x01 : 0x00;
                int FirstLevel = AdSetting.DPILv2State == 1 ? 0x02 : 0x00;
                int SecondLevel = AdSetting.DPILv3State == 1 ? 0x04 : 0x00;
                int ThirdLevel = AdSetting.DPILv4State == 1 ? 0x08 : 0x00;

                int DPIStatetemp = ZeroLevel + FirstLevel + SecondLevel + ThirdLevel;
                UpdateCurrentProfile(ProfilePath, ConfigList, AdSetting, myLedEntity, DPIStatetemp);
            }
            #endregion
            // Each device type has its own default file and install source: Default.xml from the A
            // install folder, DefaultC.xml from the C install folder and DefaultB.xml from
            // DataFile.
            if (DeviceInfo._628HID.MyDeviceType == Common.HIDClass.DeviceType.GT103A)
            {
                string PathDefaulePath = GT300CurrentDir + "//Default.xml";

                //初始化档不存在
                if (!File.Exists(PathDefaulePath)) //出厂默认档不在了
                {
                    //重新拷贝档
                    File.Copy(Application.StartupPath + @"\MG628UA\DataFile\GT300XMLFile\Default.xml", PathDefaulePath);
                }
            }
            else if (DeviceInfo._628HID.MyDeviceType == Common.HIDClass.DeviceType.GT301A)
            {
                string PathDefaulePath = GT300CurrentDir + "//DefaultC.xml";

                //初始化档不存在
                if (!File.Exists(PathDefaulePath)) //出厂默认档不在了
                {
                    //重新拷贝档
                    File.Copy(Application.StartupPath + @"\MG628UC\DataFile\GT300XMLFile\DefaultC.xml", PathDefaulePath);
                }
            }
            else
            {
                string PathDeafulePath = GT300CurrentDir + "//DefaultB.xml";

                //初始化档不存在
                if (!File.Exists(PathDeafulePath)) //出厂默认档不在了
                {
                    //重新拷贝档
                    File.Copy(Application.StartupPath + @"\DataFile\GT300XMLFile\DefaultB.xml", PathDeafulePath);
                }
            }
        }
        /// <summary>
        /// 初始化数据库和CONFIG
        /// </summary>
        /// <param name="ConfigList"></param>
        /// <param name="AdSetting"></param>
        /// <param name="myLedEntity"></param>
        /// <param name="ProfileName"></param>
        public void InitFile(List<CommonEntity> ConfigList, AdvancedSettingEntity AdSetting, LEDentity myLedEntity, string ProfileName)
        {
            #region 初始化配置文档

            // Startup path for a device with a remembered profile name. After the same three-way
            // folder setup, it decides which file AppticonCurrentDir points to. When the database
            // exists, it checks whether the profile the database names is among the profile files
            // on disk; when it does not exist, a new database is seeded. Profiles are written with
            // WriteConfigDetail or refreshed with UpdateCurrentProfile as each branch needs, and
            // default files are restored only in the branch where the database already existed.
            StringBuilder xmlFolderDir;
            StringBuilder lanFolderDir;
            StringBuilder dataBaseFileDir;

            if (DeviceInfo._628HID.MyDeviceType == Common.HIDClass.DeviceType.GT103A)
            {
                xmlFolderDir = new StringBuilder(GT300AXMLFolderDir);
                lanFolderDir = new StringBuilder(GT300ALanFolderDir);
                dataBaseFileDir = new StringBuilder(GT300ADataBaseFileDir);

                if (StIsHighSystemVersion())//win7以后版本
                {
                    string tempPath = GT300AUserXMLFolderDir;  //配置文件路径
                    if (!Directory.Exists(tempPath))   //文件不存在
                    {
                        Directory.CreateDirectory(tempPath);
                        CopyFolder(xmlFolderDir.ToString(), tempPath);
                    }

                    string UserLanFolderDir = GT300AUserLanFolderDir;
                    if (!Directory.Exists(UserLanFolderDir))
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }
                    else
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }

                    string tempPath2 = GT300AUserDataBaseFileDir;  //数据库文件路径
                    if (Directory.Exists(tempPath2))
                    {
                        Directory.CreateDirectory(tempPath2);
                        CopyFolder(dataBaseFileDir.ToString(), tempPath2);
                    }
                    GT300CurrentDir = GT300AUserXMLFolderDir;   //当前配置文件路径
                    GT300LanCurrentDir = GT300AUserLanFolderDir; //当前语系文件路径
                    GT300CurrentDataBaseDir = GT300AUserDataBaseFileDir; //目前使用的数据库

                }
                else    //小于VISTA 
                {
                    if (!Directory.Exists(xmlFolderDir.ToString()))  //CONFIG档案夹是否已经存在
                    {
                        Directory.CreateDirectory(xmlFolderDir.ToString());  //创建CONFIG档案夹
                    }
                    GT300CurrentDir = GT300AXMLFolderDir;
                    GT300LanCurrentDir = GT300ALanFolderDir;
                    GT300CurrentDataBaseDir = GT300ADataBaseFileDir;  //目前使用的数据库
                }
            }
            else if (DeviceInfo._628HID.MyDeviceType == Common.HIDClass.DeviceType.GT301A)
            {
                // GT301A takes the C folder set, as in the other overload that receives a profile
                // name.
                xmlFolderDir = new StringBuilder(GT300CXMLFolderDir);
                lanFolderDir = new StringBuilder(GT300CLanFolderDir);
                dataBaseFileDir = new StringBuilder(GT300CDataBaseFileDir);

                if (StIsHighSystemVersion())//win7以后版本
                {
                    string tempPath = GT300CUserXMLFolderDir;  //配置文件路径
                    if (!Directory.Exists(tempPath))   //文件不存在
                    {
                        Directory.CreateDirectory(tempPath);
                        CopyFolder(xmlFolderDir.ToString(), tempPath);
                    }

                    string UserLanFolderDir = GT300CUserLanFolderDir;
                    if (!Directory.Exists(UserLanFolderDir))
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }
                    else
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }

                    string tempPath2 = GT300CUserDataBaseFileDir;  //数据库文件路径
                    if (Directory.Exists(tempPath2))
                    {
                        Directory.CreateDirectory(tempPath2);
                        CopyFolder(dataBaseFileDir.ToString(), tempPath2);
                    }
                    GT300CurrentDir = GT300CUserXMLFolderDir;   //当前配置文件路径
                    GT300LanCurrentDir = GT300CUserLanFolderDir; //当前语系文件路径
                    GT300CurrentDataBaseDir = GT300CUserDataBaseFileDir; //目前使用的数据库

                }
                else    //小于VISTA 
                {
                    if (!Directory.Exists(xmlFolderDir.ToString()))  //CONFIG档案夹是否已经存在
                    {
                        Directory.CreateDirectory(xmlFolderDir.ToString());  //创建CONFIG档案夹
                    }
                    GT300CurrentDir = GT300CXMLFolderDir;
                    GT300LanCurrentDir = GT300CLanFolderDir;
                    GT300CurrentDataBaseDir = GT300CDataBaseFileDir;  //目前使用的数据库
                }
            }
            else
            {
                xmlFolderDir = new StringBuilder(GT300BXMLFolderDir);
                lanFolderDir = new StringBuilder(GT300BLanFolderDir);
                dataBaseFileDir = new StringBuilder(GT300BDataBaseFileDir);
                if (StIsHighSystemVersion())//win7以后版本
                {
                    string tempPath = GT300BUserXMLFolderDir;  //配置文件路径
                    if (!Directory.Exists(tempPath))   //文件不存在
                    {
                        Directory.CreateDirectory(tempPath);
                        CopyFolder(xmlFolderDir.ToString(), tempPath);
                    }

                    string UserLanFolderDir = GT300BUserLanFolderDir;
                    if (!Directory.Exists(UserLanFolderDir))
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }
                    else
                    {
                        Directory.CreateDirectory(UserLanFolderDir);
                        CopyFolder(lanFolderDir.ToString(), UserLanFolderDir);
                    }

                    string tempPath2 = GT300BUserDataBaseFileDir;  //数据库文件路径
                    if (Directory.Exists(tempPath2))
                    {
                        Directory.CreateDirectory(tempPath2);
                        CopyFolder(dataBaseFileDir.ToString(), tempPath2);
                    }
                    GT300CurrentDir = GT300BUserXMLFolderDir;   //当前配置文件路径
                    GT300LanCurrentDir = GT300BUserLanFolderDir; //当前语系文件路径
                    GT300CurrentDataBaseDir = GT300BUserDataBaseFileDir; //目前使用的数据库

                }
                else    //小于VISTA 
                {
                    if (!Directory.Exists(xmlFolderDir.ToString()))  //CONFIG档案夹是否已经存在
                    {
                        Directory.CreateDirectory(xmlFolderDir.ToString());  //创建CONFIG档案夹
                    }
                    GT300CurrentDir = GT300BXMLFolderDir;
                    GT300LanCurrentDir = GT300BLanFolderDir;
                    GT300CurrentDataBaseDir = GT300BDataBaseFileDir;  //目前使用的数据库
                }
            }
            //初始化软件启动配置档
            bool hasFindNewprofile = true;
            string value = string.Empty;
            // Entry 0 of the language file plus "4.xml". It fills slot 0 of new profile arrays and
            // seeds the database in the last branch.
            string newConfigName = CurrentLanguage[0] + "4.xml";  //是否优化过
            //只读vista 及以上版本
            if (File.Exists(GT300CurrentDataBaseDir)) //数据库存在，读配置档依赖数据库---上一次保存的配置档
            {
                //保存配置信息
                string ConfigName = Path.GetFileNameWithoutExtension(ReadDataBaseName(GT300CurrentDataBaseDir));
                // Lists the profile names in the current folder without extension, skipping files
                // whose names contain "DataBase" or "Default".
                DirectoryInfo dirInfo = new DirectoryInfo(GT300CurrentDir);
                ArrayList tt1 = GetAll(dirInfo);
                // hasFindNewprofile becomes false only when one of those names plus ".xml" equals
                // the CurrentConfigFile value from the database, e.g. a file "Game.xml" on disk
                // and a database entry "Game.xml".
                if (tt1.Count > 0)
                {
                    // value is read only when at least one profile file is listed; otherwise it
                    // stays empty.
                    value = ReadDataBase(GT300CurrentDataBaseDir);
                    foreach (string m in tt1)
                    {
                        if (m + ".xml" == value)
                        {
                            hasFindNewprofile = false;
                        }

                    }
                }
                else
                {
                    hasFindNewprofile = true;
                }

                // When the recorded profile was not found on disk, it is created or refreshed,
                // except when the database value equals ProfileName exactly as given.
                if (hasFindNewprofile)
                {
                    if (value != ProfileName)
                    {
                        // With no profile files listed, value is still empty, so the default name
                        // (entry 0 of the language file plus "1.xml") is used.
                        if (String.IsNullOrEmpty(value)) value = CurrentLanguage[0] + "1.xml";
                        AppticonCurrentDir = GT300CurrentDir + "//" + value;
                        //新建配置文件
                        if (!File.Exists(AppticonCurrentDir))   //档不存在
                        {
                            // Same bit mask as in the other overloads: levels 1 to 4 map to 0x01,
                            // 0x02, 0x04 and 0x08.
                            int ZeroLevel = AdSetting.DPILv1State == 1 ? 0x01 : 0x00;
                            int FirstLevel = AdSetting.DPILv2State == 1 ? 0x02 : 0x00;
                            int SecondLevel = AdSetting.DPILv3State == 1 ? 0x04 : 0x00;
                            int ThirdLevel = AdSetting.DPILv4State == 1 ? 0x08 : 0x00;

                            ArrayList ConfigInfro = new ArrayList();
                            ConfigInfro = InitConfigArray(newConfigName, ZeroLevel + FirstLevel + SecondLevel + ThirdLevel, true, AdSetting);
                            // The new file gets the caller's key list, lights and an empty macro
                            // section.
                            WriteConfigDetail(AppticonCurrentDir, ConfigInfro, ConfigList, myLedEntity);

                            // value is reread from the database so that AppticonCurrentDir follows
                            // what the database records, which may be a different file from the
                            // one just written.
                            value = ReadDataBase(GT300CurrentDataBaseDir);
                            AppticonCurrentDir = GT300CurrentDir + "\\" + value;
                        }
                        else    //存在
                        {
                            // UpdateCurrentProfile keeps the file's macros and key elements while
                            // refreshing its settings and lights.
                            int ZeroLevel = AdSetting.DPILv1State == 1 ? 0x01 : 0x00;
                            int FirstLevel = AdSetting.DPILv2State == 1 ? 0x02 : 0x00;
                            int SecondLevel = AdSetting.DPILv3State == 1 ? 0x04 : 0x00;
                            int ThirdLevel = AdSetting.DPILv4State == 1 ? 0x08 : 0x00;

                            int DPIStatetemp = ZeroLevel + FirstLevel + SecondLevel + ThirdLevel;
                            UpdateCurrentProfile(AppticonCurrentDir, ConfigList, AdSetting, myLedEntity, DPIStatetemp);
                        }
                    }
                }
                else //存在,并将保存档名变档路径
                {
                    // The recorded profile exists on disk, so the caller's ProfileName becomes the
                    // current path. No file is written in this branch.
                    AppticonCurrentDir = GT300CurrentDir + "//" + ProfileName + ".xml";
                }
                #region MyRegion
                // Default files are restored per device type, as in the named-profile overload.
                if (DeviceInfo._628HID.MyDeviceType == Common.HIDClass.DeviceType.GT103A)
                {
                    string PathDefaulePath = GT300CurrentDir + "//Default.xml";

                    //初始化档不存在
                    if (!File.Exists(PathDefaulePath)) //出厂默认档不在了
                    {
                        //重新拷贝档
                        File.Copy(Application.StartupPath + @"\MG628UA\DataFile\GT300XMLFile\Default.xml", PathDefaulePath);
                    }
                }
                else if (DeviceInfo._628HID.MyDeviceType == Common.HIDClass.DeviceType.GT301A)
                {
                    string PathDefaulePath = GT300CurrentDir + "//DefaultC.xml";

                    //初始化档不存在
                    if (!File.Exists(PathDefaulePath)) //出厂默认档不在了
                    {
                        //重新拷贝档
                        File.Copy(Application.StartupPath + @"\MG628UC\DataFile\GT300XMLFile\DefaultC.xml", PathDefaulePath);
                    }
                }
                else
                {
                    string PathDeafulePath = GT300CurrentDir + "//DefaultB.xml";

                    //初始化档不存在
                    if (!File.Exists(PathDeafulePath)) //出厂默认档不在了
                    {
                        //重新拷贝档
                        File.Copy(Application.StartupPath + @"\DataFile\GT300XMLFile\DefaultB.xml", PathDeafulePath);
                    }
                }
                #endregion
            }
            else//数据库不存在      
            {
                //判断这个档名是不是prolife
                string newConfigdefaultName = CurrentLanguage[0] + "1.xml";  //是否优化过
                //初始化程序图标关联
                if (newConfigdefaultName != ProfileName + ".xml")
                {
                    // Reached when ProfileName is not the default name. The database is missing,
                    // so CreateDataBaseXML normally writes it, seeded with the default name, and
                    // returns false; the default profile is then written and becomes current. If
                    // the call returns true, a database appeared in the meantime and the caller's
                    // profile is refreshed instead.
                    if (!CreateDataBaseXML(GT300CurrentDataBaseDir, newConfigdefaultName))  //创建数据档成功
                    {
                        // The default name is used for both the database seed and the file
                        // written.
                        AppticonCurrentDir = GT300CurrentDir + "//" + newConfigdefaultName; //目前使用档的路径
                        int ZeroLevel = AdSetting.DPILv1State == 1 ? 0x01 : 0x00;
                        int FirstLevel = AdSetting.DPILv2State == 1 ? 0x02 : 0x00;
                        int SecondLevel = AdSetting.DPILv3State == 1 ? 0x04 : 0x00;
                        int ThirdLevel = AdSetting.DPILv4State == 1 ? 0x08 : 0x00;

                        ArrayList ConfigInfro = new ArrayList();
                        ConfigInfro = InitConfigArray(newConfigName, ZeroLevel + FirstLevel + SecondLevel + ThirdLevel, true, AdSetting);
                        WriteConfigDetail(AppticonCurrentDir, ConfigInfro, ConfigList, myLedEntity);

                        // Rereading the database gives the default name that was just seeded, now
                        // joined with a backslash.
                        value = ReadDataBase(GT300CurrentDataBaseDir);
                        AppticonCurrentDir = GT300CurrentDir + "\\" + value;
                    }
                    else//档名命名为私自命名
                    {
                        // The file ProfileName.xml must exist, because UpdateCurrentProfile loads
                        // it and XmlDocument.Load throws on a missing file.
                        AppticonCurrentDir = GT300CurrentDir + "//" + ProfileName + ".xml";
                        int ZeroLevel = AdSetting.DPILv1State == 1 ? 0x01 : 0x00;
                        int FirstLevel = AdSetting.DPILv2State == 1 ? 0x02 : 0x00;
                        int SecondLevel = AdSetting.DPILv3State == 1 ? 0x04 : 0x00;
                        int ThirdLevel = AdSetting.DPILv4State == 1 ? 0x08 : 0x00;

                        int DPIStatetemp = ZeroLevel + FirstLevel + SecondLevel + ThirdLevel;
                        UpdateCurrentProfile(AppticonCurrentDir, ConfigList, AdSetting, myLedEntity, DPIStatetemp);
                    }

                }
                else//优化过，创建优化成功
                {
                    // ProfileName equals the default name. The database is seeded with the "4.xml"
                    // name instead, and when it was newly written, AppticonCurrentDir points to
                    // that recorded file. No profile file is written here, and if the database
                    // already existed, AppticonCurrentDir is left as it was.
                    if (!CreateDataBaseXML(GT300CurrentDataBaseDir, newConfigName))  //创建数据档成功
                    {
                        AppticonCurrentDir = GT300CurrentDir + "//" + ReadDataBase(GT300CurrentDataBaseDir); //目前使用档的路径
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="type"></param>
        /// <param name="AdSetting"></param>
        /// <returns></returns>
        public bool SetDriverType(Common.HIDClass.DeviceType type, AdvancedSettingEntity AdSetting)
        {
            // Loads the current profile. When MySetUp's DriverType attribute differs from type, it
            // replaces the DPIData text with AdSetting's five values; the DriverType and DPIState
            // attributes stay as they were. The file is saved in every case, and the result is
            // true unless Load, the attribute lookup or Save throws.
            bool isSuccess = false;

            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(AppticonCurrentDir);				//加载XML档
            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MySetUp");
            XmlNode m_DPINode = m_xmlDoc.SelectSingleNode("//DPIData");
            if (m_RootNode.Attributes != null)
            {
                // A profile without MySetUp or without a DriverType attribute makes this lookup
                // throw NullReferenceException before anything is saved.
                if (m_RootNode.Attributes["DriverType"].Value.ToString() != type.ToString())
                {
                    if (m_DPINode != null)
                    {
                        m_DPINode.InnerText = AdSetting.DPIOne + " " + AdSetting.DPITwo + " " + AdSetting.DPIThree + " " + AdSetting.DPIFour + " " + AdSetting.DPISnapSwich;
                    }
                }
            }
            m_xmlDoc.Save(AppticonCurrentDir);
            isSuccess = true;
            return isSuccess;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="AdSetting"></param>
        /// <returns></returns>
        public bool DPIUpdate(AdvancedSettingEntity AdSetting)
        {
            // Replaces only the DPIData text of the current profile, e.g. 18, 36, 73, 115 and 18
            // become "18 36 73 115 18". The DPIState attribute and all other elements are kept.
            // Returns true once Save succeeds.
            bool isSuccess = false;
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(AppticonCurrentDir);				//加载XML档
            XmlNode m_DPINode = m_xmlDoc.SelectSingleNode("//DPIData");
            if (m_DPINode != null)
            {
                m_DPINode.InnerText = AdSetting.DPIOne + " " + AdSetting.DPITwo + " " + AdSetting.DPIThree + " " + AdSetting.DPIFour + " " + AdSetting.DPISnapSwich;
            }
            m_xmlDoc.Save(AppticonCurrentDir);
            isSuccess = true;
            return isSuccess;
        }
        /// <summary>
        /// IS WIn7 and above OS
        /// </summary>
        /// <returns></returns>
        public bool StIsHighSystemVersion()
        {
            // Same test as IsHighSystemVersion. InitFile calls this one to choose per-user folders
            // when the major version is 6 or more.
            OperatingSystem os = Environment.OSVersion;
            Version vs = os.Version;
            if (vs.Major >= 6)
                return true;
            return false;
        }
        /// <summary>
        /// isXML
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        static public bool isXMl(string Path, string type)
        {
            // Tells whether a file is a profile for the connected device type. The XPath in type
            // must match a node, and the first MySetUp element must carry a DriverType equal to
            // the device type name. Any failure, including a file that does not parse or a missing
            // DriverType attribute, returns false instead of throwing.
            try
            {
                XmlDocument m_xmlDoc = new XmlDocument();         //新建XML文档对象
                // With a null resolver, loading fetches no external resources such as DTDs that
                // the file refers to.
                m_xmlDoc.XmlResolver = null;
                m_xmlDoc.Load(Path);                  //加载DataBase档
                XmlNode m_RootNode = m_xmlDoc.SelectSingleNode(type);
                if (m_RootNode != null)
                {
                    // The "//" prefix starts at the document root even though the query is run on
                    // the matched node, so MySetUp is searched in the whole document.
                    XmlNode m_node = m_RootNode.SelectSingleNode("//MySetUp");
                    if (m_node != null)
                    {
                        if (m_node.Attributes["DriverType"].Value == DeviceInfo._628HID.MyDeviceType.ToString())
                            return true;
                        else
                        {
                            return false;
                        }
                    }
                    return false;
                }
                return false;
            }
            catch (Exception) { return false; }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public ArrayList GetAll(DirectoryInfo dir)
        {
            // Returns file names without extension from the folder, skipping names that contain
            // "DataBase" or "Default" (a case-sensitive match), so the database and factory
            // default files are not counted as profiles. Files of any extension are included.
            ArrayList strList = new ArrayList();
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                if (file.Name.Contains("DataBase") || file.Name.Contains("Default")) //过滤
                {
                    continue;
                }
                strList.Add(Path.GetFileNameWithoutExtension(file.Name));
            }
            DirectoryInfo[] directs = dir.GetDirectories();
            foreach (DirectoryInfo direct in directs)
            {
                GetAll(direct);
            }
            return strList;
        }
        /// <summary>
        /// 初始化配置信息
        /// </summary>
        /// <param name="configname"></param>
        /// <param name="DPIState"></param>
        /// <param name="isCopy"></param>
        /// <returns></returns>
        public ArrayList InitConfigArray(string configname, int DPIState, bool isCopy, AdvancedSettingEntity AdSetting)
        {
            // isCopy true gives the same nine slots as the three-argument overload, taken from
            // AdSetting. false gives factory values, with only the name and DPIState from the
            // caller. Slot order must match what WriteConfigDetail reads.
            ArrayList ConfigInfro = new ArrayList();
            if (isCopy) //拷贝配置信息
            {
                ConfigInfro.Add(configname);                                                                   //配置名
                ConfigInfro.Add("3");                                                                          //滑动行数
                ConfigInfro.Add("6");                                                                          //双击速度
                string DPIData = AdSetting.DPIOne + " " + AdSetting.DPITwo + " " + AdSetting.DPIThree + " " + AdSetting.DPIFour + " " + AdSetting.DPISnapSwich;   //DPI
                ConfigInfro.Add(DPIData);                                                                      //DPI
                ConfigInfro.Add(AdSetting.CurrentDPILevel);                       
                ConfigInfro.Add(AdSetting.ReportRate);                          
                ConfigInfro.Add(DPIState);                                      
                ConfigInfro.Add(AdSetting.AngleSnapping);
                ConfigInfro.Add(AdSetting.Height);
            }
            else        //重新配置
            {
                ConfigInfro.Add(configname);                                         //配置名
                ConfigInfro.Add("3");                                                //滑动行数
                ConfigInfro.Add("6");                                                //双击速度
                // The factory DPI string depends on the device type: GT103A gets its own five
                // values and every other type the second set. Both follow the DPIOne to
                // DPISnapSwich order.
                if (DeviceInfo._628HID.MyDeviceType == Common.HIDClass.DeviceType.GT103A) ConfigInfro.Add("15 31 63 127 15");
                else ConfigInfro.Add("18 36 73 115 18");                                                  //DPI
                ConfigInfro.Add("2");                                                //目前DPI Level
                ConfigInfro.Add("4");                                                //Report rate
                ConfigInfro.Add(DPIState);                                           //DPi选择   1-1(1) 1-2(2) 1-3(4) 1-4(8)
                ConfigInfro.Add("0");                                                //修角度拉直
                ConfigInfro.Add("0");                                                //高度
            }
            return ConfigInfro;
        }
        /// <summary>
        /// 
        /// </summary>
        public void SwichLanguageFont()
        {
            // Sets the shared font name, second font name and size from CurrentLan. French and
            // German get size 8 and all other listed languages size 9. Both Chinese variants,
            // Japanese and Korean get their own fonts and the rest Segoe UI; Japanese is the only
            // case where the two names differ. An unlisted language leaves all three values as
            // they were.
            switch (CurrentLan) //读config的语系选择
            {
                case "Chinese":     //简体中文
                    fontname = "微软雅黑";
                    fontnametwo = "微软雅黑";
                    fontsize = 9.0f;
                    break;
                case "English":    //英文
                    fontsize = 9.0f;
                    fontname = "Segoe UI";
                    fontnametwo = "Segoe UI";
                    break;
                case "Spanish":    //西班牙文    
                    fontsize = 9.0f;
                    fontname = "Segoe UI";
                    fontnametwo = "Segoe UI";
                    break;
                case "ChineseTran":    //繁体中文
                    fontsize = 9.0f;
                    fontname = "微软雅黑";
                    fontnametwo = "微软雅黑";
                    break;
                case "French":    //法文
                    fontsize = 8.0f;
                    fontname = "Segoe UI";
                    fontnametwo = "Segoe UI";
                    break;
                case "German":    //德文
                    fontsize = 8.0f;
                    fontname = "Segoe UI";
                    fontnametwo = "Segoe UI";
                    break;
                case "Russian":         //俄文
                    fontsize = 9.0f;
                    fontname = "Segoe UI";
                    fontnametwo = "Segoe UI";
                    break;
                case "Italian":       //意大利文
                    fontsize = 9.0f;
                    fontname = "Segoe UI";
                    fontnametwo = "Segoe UI";
                    break;
                case "Japanese" :    //日文
                    fontname = "MS Gothic";
                    fontnametwo = "ms ui gothic";
                    fontsize = 9.0f;
                    break;
                case "Korean":        //韩文
                    fontname = "Batang";
                    fontnametwo = "Batang";
                    fontsize = 9.0f;
                    break;
                case "Portuguese":       //葡萄牙文
                    fontsize = 9.0f;
                    fontname = "Segoe UI";
                    fontnametwo = "Segoe UI";
                    break;
            }
        }
        /// <summary>
        /// 读语系
        /// </summary>
        /// <returns></returns>
        public string GetLanguage()
        {
            // Reads the LANGUAGE value from a settings key under HKEY_CURRENT_USER. A missing key,
            // a missing value or any exception gives an empty string, which LanguageSetting treats
            // as no choice and replaces with DefaultLanName.
            try
            {
                RegistryKey RegKey = null;
                String l_LANGUAGE = null;
                RegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\BRIVERIA MU201G Gaming Mouse\MU201G\Settings", true);
                if (RegKey == null) return "";
                if (RegKey.GetValue("LANGUAGE") != null)
                {
                    l_LANGUAGE = RegKey.GetValue("LANGUAGE").ToString();
                    RegKey.Close();
                    return l_LANGUAGE;
                }
                else
                {
                    RegKey.Close();
                    return "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// 拷贝文件夹
        /// </summary>
        /// <param name="sPath"></param>
        /// <param name="dPath"></param>
        public void CopyFolder(string sPath, string dPath)
        {
            // Copies every file from sPath into dPath, overwriting files with the same name, then
            // recurses into each subfolder, so the whole tree is mirrored. Files already in dPath
            // that are not in sPath are kept. sPath must exist, since GetFiles throws
            // DirectoryNotFoundException otherwise.
            if (!Directory.Exists(dPath))
            {
                Directory.CreateDirectory(dPath);
            }
            DirectoryInfo dir = new DirectoryInfo(sPath);
            FileInfo[] files = dir.GetFiles();

            foreach (FileInfo file in files)
            {
                // The true argument allows overwriting, which lets InitFile refresh the per-user
                // language files on every call.
                file.CopyTo(dPath + "\\" + file.Name, true);
            }
            DirectoryInfo destdir = new DirectoryInfo(dPath);
            DirectoryInfo[] dirs = dir.GetDirectories();
            foreach (DirectoryInfo subdir in dirs)
            {
                // Each subfolder is copied into a destination subfolder of the same name, which
                // the recursive call creates first.
                CopyFolder(subdir.FullName, dPath + "//" + subdir.Name);
            }
        }
        /// <summary>
        /// 判断XMLFILE是存在
        /// </summary>
        /// <param name="FileDir"></param>
        /// <returns></returns>
        public bool isExistXMLFile(string FileDir)
        {
            // A plain File.Exists check. It also returns false for an empty or invalid path, since
            // File.Exists does not throw.
            if (File.Exists(FileDir))
            {
                return true;
            }
            else
            {

                return false;
            }
        }
        /// <summary>
        /// 创建XML文档
        /// </summary>
        /// <returns></returns>
        public bool CreateDataBaseXML(string DataBaseFileDir, string defaultconfigname)
        {
            // Writes the database only when the file is missing, and reports which case happened:
            // false means a new file was just written, true means one already existed and nothing
            // changed. The new file has a MyDataBase root holding CurrentConfigFile and one
            // ConfigFile with ConfigFileName and ConfigAppName. Both names are set to
            // defaultconfigname, e.g. "X1.xml", so ReadDataBase and ReadDataBaseName both return
            // it.
            XmlDocument xmlDoc = new XmlDocument();                 //新建XML文档对象
            if (!isExistXMLFile(DataBaseFileDir))
            {
                // File.Create fails if the folder is missing, so InitFile prepares the folder
                // first; Save below then replaces the empty file with the full document.
                File.Create(DataBaseFileDir).Close();                    //创建文件
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "")); //写入XML标志说明
                XmlNode MyDataBase = xmlDoc.CreateNode("element", "MyDataBase", "");      //节点

                // CurrentConfigFile is the value ReadDataBase returns; the ConfigFile entries are
                // what it copies into liConfigName and liConfigApp.
                XmlElement CurrentConfigFile = xmlDoc.CreateElement("CurrentConfigFile");    //记录目前配置档记录
                XmlNode ConfigFile = xmlDoc.CreateElement("element", "ConfigFile", "");  //创建详细配置信息

                XmlElement ConfigFileName = xmlDoc.CreateElement("ConfigFileName");           //配置名
                XmlElement ConfigAppName = xmlDoc.CreateElement("ConfigAppName");              //配置程序名

                CurrentConfigFile.InnerText = defaultconfigname;         //初始化数据库配置名记录
                ConfigFileName.InnerText = defaultconfigname;
                ConfigAppName.InnerText = "默认";

                ConfigFile.AppendChild(ConfigFileName);                                 //配置名写入数据库
                ConfigFile.AppendChild(ConfigAppName);

                MyDataBase.AppendChild(CurrentConfigFile);                             //子节点写入节点
                MyDataBase.AppendChild(ConfigFile);

                xmlDoc.AppendChild(MyDataBase);                                        //节点写入对象
                xmlDoc.Save(DataBaseFileDir);

                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 写扩展模式配置档
        /// </summary>
        /// <param name="ProfileName"></param>
        /// <param name="gloab_setting"></param>
        /// <param name="key_function"></param>
        /// <param name="MyButtonList"></param>
        public void WritConfigProfileMode(string ProfileName, GLOAB_SETTING gloab_setting, KEY_REGIST_T[] key_function, List<ELVAVELComboxEx> MyButtonList)
        {
        }

        /// <summary>
        /// 写配置详细档
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="ConfigDetail"></param>
        /// <param name="ConfigList"></param>
        public void WriteConfigDetail(string ConfigFileDir, ArrayList ConfigDetail, List<CommonEntity> ConfigList, LEDentity Ledentity)
        {
            // Creates or fully replaces a profile file with a Config root holding MySetUp, MyLight
            // and an empty MyMacros. Inside MySetUp, the KeyData elements come first, one per
            // ConfigList entry in list order, followed by seven setting elements.
            // UpdateCurrentProfile and UpdateProfileMacroName pair child positions with ConfigList
            // indexes, so this order must not change. Any macros stored in a file at this path
            // before are lost.
            XmlDocument xmlDoc = new XmlDocument();                  //新建XML文档对象
            // Creates or truncates the file; the folder must already exist. Save at the end
            // rewrites it completely.
            File.Create(ConfigFileDir).Close();                                         //新建保存配置文档

            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));   //写入XML标志说明
            XmlElement Config = xmlDoc.CreateElement("Config");                    //信息节点
            XmlElement MySetUp = xmlDoc.CreateElement("MySetUp");                    //信息节点
            XmlElement WheelLines = xmlDoc.CreateElement("WheelLines");              //子节点
            XmlElement DoubleClkSpeed = xmlDoc.CreateElement("DoubleClkSpeed");      //双击速度
            XmlElement DPIData = xmlDoc.CreateElement("DPIData");                    //移动速度
            XmlElement DPILevel = xmlDoc.CreateElement("DPILevel");               //
            XmlElement RPLevel = xmlDoc.CreateElement("RPLevel");               //
            XmlElement LiftHeight = xmlDoc.CreateElement("LiftHeight");               //
            XmlElement AngleSnapping = xmlDoc.CreateElement("AngleSnapping");         //修角度拉直
            XmlNode MyMacros = xmlDoc.CreateElement("MyMacros");

            // Reads slots 1 to 8 of the list built by InitConfigArray. Slot 0, the name, is not
            // stored, and a list with fewer than nine entries throws ArgumentOutOfRangeException.
            WheelLines.InnerText = ConfigDetail[1].ToString();           //滑动行数
            DoubleClkSpeed.InnerText = ConfigDetail[2].ToString();       //双击速度
            DPIData.InnerText = ConfigDetail[3].ToString();              //DPI数组
            // The DPI level mask from slot 6 is stored as an attribute, e.g. 13 for levels 1, 3
            // and 4.
            DPIData.SetAttribute("DPIState", ConfigDetail[6].ToString());//DPI控制状态
            DPILevel.InnerText = ConfigDetail[4].ToString();        //目前LEVEL是第几阶
            RPLevel.InnerText = ConfigDetail[5].ToString();          //目前回报速率
            AngleSnapping.InnerText = ConfigDetail[7].ToString();           //修角度拉直
            LiftHeight.InnerText = ConfigDetail[8].ToString();           //高度
            // Tags the profile with the current device type name. isXMl, FindMacroPC and
            // SetDriverType compare against this attribute.
            MySetUp.SetAttribute("DriverType", DeviceInfo._628HID.MyDeviceType.ToString());

            // ConfigList order becomes the child order, and therefore the index pairing used by
            // the positional updates later on.
            foreach (CommonEntity co in ConfigList)
            {
                XmlElement KeyData = xmlDoc.CreateElement("KeyData");                //信息节点
                KeyData.SetAttribute("MouseKeyName", co.MouseKeyName.ToString());    //按键名
                KeyData.SetAttribute("MouseIndex", co.MouseIndex.ToString());        //按键名索引
                KeyData.SetAttribute("UsingID", co.UsingID.ToString());              //按键功能ID
                KeyData.SetAttribute("UsingDataOne", co.UsingDataOne.ToString());             //参数1
                KeyData.SetAttribute("UsingDataTwo", co.UsingDataTwo.ToString());             //参数2
                KeyData.SetAttribute("UsingDataThree", co.UsingDataThree.ToString());             //参数3
                KeyData.SetAttribute("UsingDataFour", co.UsingDataFour.ToString());            //参数4
                // App starts empty. SaveExePath later stores a program path here, and AppExPath
                // launches it.
                KeyData.SetAttribute("App", "");              //记录应用路径
                // The element text is the key's function name. For macro keys it is the macro name
                // that ReadCurrentProfileB and UpdateProfileApply compare with MacroName.
                KeyData.InnerText = co.ConfigName;                                   //按键功能
                MySetUp.AppendChild(KeyData);
            }

            string tempString = string.Empty;
            // Color bytes become space-separated decimal text, e.g. {255, 0, 16} gives "255 0 16"
            // once the trailing space is trimmed. The Read methods parse it back with Byte.Parse.
            for (int i = 0; i < Ledentity.ColorBuff.Length; i++)
            {
                tempString += Ledentity.ColorBuff[i] + " ";
            }

            XmlElement MyLight = xmlDoc.CreateElement("MyLight");
            // The light mode is stored as the enum's ToString text, which the Read methods match
            // against their English case labels.
            MyLight.SetAttribute("MyLightMode", Ledentity.Mode.ToString());
            MyLight.SetAttribute("MyLightIndex", Ledentity.ModeIndex.ToString());
            MyLight.SetAttribute("ColorIndex", Ledentity.ColorIndex.ToString());
            MyLight.SetAttribute("MyLightBreather", Ledentity.LightBreather.ToString());
            MyLight.SetAttribute("BreatherFrame", Ledentity.BreatherFrame.ToString());
            MyLight.SetAttribute("ColorCycleFrame", Ledentity.ColorCycleFrame.ToString());
            MyLight.SetAttribute("customerFrame", Ledentity.customerFrame.ToString());
            MyLight.SetAttribute("CustomizeColorIndex", Ledentity.CustomizeColorIndex.ToString());
            MyLight.InnerText = tempString.Trim();
            try
            {
                MySetUp.AppendChild(WheelLines);     //写入config中
                MySetUp.AppendChild(DoubleClkSpeed);
                MySetUp.AppendChild(DPIData);
                MySetUp.AppendChild(DPILevel);
                MySetUp.AppendChild(RPLevel);
                MySetUp.AppendChild(AngleSnapping);
                MySetUp.AppendChild(LiftHeight);

                Config.AppendChild(MySetUp);
                Config.AppendChild(MyLight);
                Config.AppendChild(MyMacros);

                xmlDoc.AppendChild(Config);
            }
            catch (Exception)
            {
            }

            xmlDoc.Save(ConfigFileDir);             //存储文件
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="Ledentity"></param>
        public void UpdateLED(string ConfigFileDir, LEDentity Ledentity)
        {
            // Rewrites the light attributes and color text of an existing MyLight element. When
            // the profile has no MyLight, nothing is saved and no element is created;
            // UpdateCurrentProfile is the one that adds a missing MyLight.
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(ConfigFileDir);				//加载XML档
            XmlNode m_LedNode = m_xmlDoc.SelectSingleNode("//MyLight");

            string tempString = string.Empty;
            if (m_LedNode != null)
            {
                for (int i = 0; i < Ledentity.ColorBuff.Length; i++)
                {
                    tempString += Ledentity.ColorBuff[i] + " ";
                }
                // The writes sit inside a loop over MyLight's child nodes, so they happen only
                // when MyLight has at least one child, such as its color text, and the same values
                // are written on each pass. For example, a MyLight written with an empty color
                // buffer has no child and is never updated here.
                for (int k = 0; k < m_LedNode.ChildNodes.Count; k++)
                {
                    if (m_LedNode.Attributes["MyLightMode"] != null)
                    {
                        m_LedNode.Attributes["MyLightMode"].Value = Ledentity.Mode.ToString();
                        m_LedNode.Attributes["MyLightIndex"].Value = Ledentity.ModeIndex.ToString();
                        m_LedNode.Attributes["ColorIndex"].Value = Ledentity.ColorIndex.ToString();
                        m_LedNode.Attributes["MyLightBreather"].Value = Ledentity.LightBreather.ToString();
                        m_LedNode.Attributes["BreatherFrame"].Value = Ledentity.BreatherFrame.ToString();
                        m_LedNode.Attributes["ColorCycleFrame"].Value = Ledentity.ColorCycleFrame.ToString();
                        m_LedNode.Attributes["customerFrame"].Value = Ledentity.customerFrame.ToString();
                        m_LedNode.Attributes["CustomizeColorIndex"].Value = Ledentity.CustomizeColorIndex.ToString();
                        m_LedNode.InnerText = tempString.Trim();
                    }
                }
                // Save is inside the null check, so a profile without MyLight is not touched on
                // disk.
                m_xmlDoc.Save(ConfigFileDir);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="ConfigList"></param>
        /// <param name="AdSetting"></param>
        public void UpdateCurrentProfile(string ConfigFileDir, List<CommonEntity> ConfigList, AdvancedSettingEntity AdSetting, LEDentity Ledentity)
        {
            // Refreshes an existing profile in place from ConfigList, AdSetting and Ledentity
            // while keeping its macros. DriverType, DPI text and DPIState mask, DPI level, report
            // rate, wheel lines and double-click speed are rewritten; AngleSnapping and LiftHeight
            // are left to SaveAdvanced. Key attributes are updated by position, and a missing
            // MyLight is added at the end of the root.
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(ConfigFileDir);				//加载XML档
            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MySetUp");
            XmlNode m_LedNode = m_xmlDoc.SelectSingleNode("//MyLight");

            XmlElement Config = m_xmlDoc.CreateElement("Config");                        //信息节点

            if (m_RootNode != null)
            {
                // MySetUp must carry a DriverType attribute; its value is replaced with the
                // current device type name.
                if (m_RootNode.Attributes != null)
                    m_RootNode.Attributes["DriverType"].Value = DeviceInfo._628HID.MyDeviceType.ToString();

                string DPIData = AdSetting.DPIOne + " " + AdSetting.DPITwo + " " + AdSetting.DPIThree + " " + AdSetting.DPIFour + " " + AdSetting.DPISnapSwich;   //DPI
                // Each SelectSingleNode here needs the element to exist under MySetUp, as
                // WriteConfigDetail creates it. A missing one throws NullReferenceException before
                // anything is saved.
                m_RootNode.SelectSingleNode("DPIData").InnerText = DPIData;
                // Mask from the four level flags, e.g. flags 1, 1, 0, 0 give 0x01 + 0x02 = 3.
                m_RootNode.SelectSingleNode("DPIData").Attributes["DPIState"].Value = ((AdSetting.DPILv1State == 1 ? 0x01 : 0x00) + (AdSetting.DPILv2State == 1 ? 0x02 : 0x00) + (AdSetting.DPILv3State == 1 ? 0x04 : 0x00) + (AdSetting.DPILv4State == 1 ? 0x08 : 0x00)).ToString(); //DPIDPIState
                m_RootNode.SelectSingleNode("DPILevel").InnerText = AdSetting.CurrentDPILevel.ToString(); //目前LEVEL是第几阶
                m_RootNode.SelectSingleNode("RPLevel").InnerText = AdSetting.ReportRate.ToString();   //目前回报速率
                m_RootNode.SelectSingleNode("WheelLines").InnerText = AdSetting.WheelLines.ToString();         //滑动行数
                m_RootNode.SelectSingleNode("DoubleClkSpeed").InnerText = AdSetting.DoubleClkSpeed.ToString();                 //双击速度

                // Child i is paired with ConfigList[i], which relies on the KeyData elements being
                // the first children and in the same order as ConfigList. A child whose MouseIndex
                // differs from its list entry is skipped, and the setting elements have no
                // MouseIndex, so they are passed over. ConfigList needs an entry for every child
                // index that carries MouseIndex.
                for (int i = 0; i < m_RootNode.ChildNodes.Count; i++)
                {
                    if (m_RootNode.ChildNodes[i].Attributes["MouseIndex"] != null)
                    {
                        if (m_RootNode.ChildNodes[i].Attributes["MouseIndex"].Value == ConfigList[i].MouseIndex.ToString())
                        {
                            m_RootNode.ChildNodes[i].Attributes["UsingID"].Value = ConfigList[i].UsingID.ToString();        //更新INI档
                            m_RootNode.ChildNodes[i].Attributes["UsingDataOne"].Value = ConfigList[i].UsingDataOne.ToString();
                            m_RootNode.ChildNodes[i].Attributes["UsingDataTwo"].Value = ConfigList[i].UsingDataTwo.ToString();
                            m_RootNode.ChildNodes[i].Attributes["UsingDataThree"].Value = ConfigList[i].UsingDataThree.ToString();
                            m_RootNode.ChildNodes[i].Attributes["UsingDataFour"].Value = ConfigList[i].UsingDataFour.ToString();
                            m_RootNode.ChildNodes[i].Attributes["MouseKeyName"].Value = ConfigList[i].MouseKeyName.ToString();
                            m_RootNode.ChildNodes[i].InnerText = ConfigList[i].ConfigName;
                        }
                    }
                }
            }
            // A profile without MyLight gets one built the same way as in WriteConfigDetail,
            // appended to the root element.
            if (m_LedNode == null)
            {
                string tempString = string.Empty;
                for (int i = 0; i < Ledentity.ColorBuff.Length; i++)
                {
                    tempString += Ledentity.ColorBuff[i] + " ";
                }

                XmlElement MyLight = m_xmlDoc.CreateElement("MyLight");
                MyLight.SetAttribute("MyLightMode", Ledentity.Mode.ToString());
                MyLight.SetAttribute("MyLightIndex", Ledentity.ModeIndex.ToString());
                MyLight.SetAttribute("ColorIndex", Ledentity.ColorIndex.ToString());
                MyLight.SetAttribute("MyLightBreather", Ledentity.LightBreather.ToString());
                MyLight.SetAttribute("BreatherFrame", Ledentity.BreatherFrame.ToString());
                MyLight.SetAttribute("ColorCycleFrame", Ledentity.ColorCycleFrame.ToString());
                MyLight.SetAttribute("customerFrame", Ledentity.customerFrame.ToString());
                MyLight.SetAttribute("CustomizeColorIndex", Ledentity.CustomizeColorIndex.ToString());
                MyLight.InnerText = tempString.Trim();
                m_xmlDoc.DocumentElement.AppendChild(MyLight);
            }
            else
            {
                string tempString = string.Empty;
                for (int i = 0; i < Ledentity.ColorBuff.Length; i++)
                {
                    tempString += Ledentity.ColorBuff[i] + " ";
                }

                // Same loop as in UpdateLED: the writes happen only when MyLight has at least one
                // child node.
                for (int k = 0; k < m_LedNode.ChildNodes.Count; k++)
                {
                    if (m_LedNode.Attributes["MyLightMode"] != null)
                    {
                        m_LedNode.Attributes["MyLightMode"].Value = Ledentity.Mode.ToString();
                        m_LedNode.Attributes["MyLightIndex"].Value = Ledentity.ModeIndex.ToString();
                        m_LedNode.Attributes["MyLightBreather"].Value = Ledentity.LightBreather.ToString();
                        m_LedNode.Attributes["BreatherFrame"].Value = Ledentity.BreatherFrame.ToString();
                        m_LedNode.Attributes["ColorCycleFrame"].Value = Ledentity.ColorCycleFrame.ToString();
                        m_LedNode.Attributes["customerFrame"].Value = Ledentity.customerFrame.ToString();
                        m_LedNode.Attributes["CustomizeColorIndex"].Value = Ledentity.CustomizeColorIndex.ToString();
                        m_LedNode.Attributes["ColorIndex"].Value = Ledentity.ColorIndex.ToString();
                        m_LedNode.InnerText = tempString.Trim();
                    }
                }
            }
            // Saved in every case, also when MySetUp is missing and only a MyLight was added.
            m_xmlDoc.Save(ConfigFileDir);
        }
        /// <summary>
        /// Update profile key
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="Co"></param>
        /// <param name="Name"></param>
        public void UpdateCurrentProfileKey(string ConfigFileDir, CommonEntity Co, string Name)
        {
            // Updates one key in a profile. Every KeyData whose MouseIndex equals Co.MouseIndex
            // gets Co's function code, four data values and key name, and its text becomes Name.
            // Unlike UpdateCurrentProfile, matching is by MouseIndex rather than by position. The
            // file is saved only when MySetUp exists.
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(ConfigFileDir);				//加载XML档
            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MySetUp");
            XmlNode m_LedNode = m_xmlDoc.SelectSingleNode("//MyLight");

            XmlElement Config = m_xmlDoc.CreateElement("Config");                        //信息节点

            if (m_RootNode != null)
            {
                for (int i = 0; i < m_RootNode.ChildNodes.Count; i++)
                {
                    if (m_RootNode.ChildNodes[i].Attributes["MouseIndex"] != null)
                    {
                        if (m_RootNode.ChildNodes[i].Attributes["MouseIndex"].Value == Co.MouseIndex.ToString())
                        {
                            m_RootNode.ChildNodes[i].Attributes["UsingID"].Value = Co.UsingID.ToString();        //更新INI档
                            m_RootNode.ChildNodes[i].Attributes["UsingDataOne"].Value = Co.UsingDataOne.ToString();
                            m_RootNode.ChildNodes[i].Attributes["UsingDataTwo"].Value = Co.UsingDataTwo.ToString();
                            m_RootNode.ChildNodes[i].Attributes["UsingDataThree"].Value = Co.UsingDataThree.ToString();
                            m_RootNode.ChildNodes[i].Attributes["UsingDataFour"].Value = Co.UsingDataFour.ToString();
                            m_RootNode.ChildNodes[i].Attributes["MouseKeyName"].Value = Co.MouseKeyName.ToString();
                            m_RootNode.ChildNodes[i].InnerText = Name;
                        }
                    }
                }
                m_xmlDoc.Save(ConfigFileDir);
            }
        }
        /// <summary>
        /// Modify DPI State
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="State"></param>
        public void ModifyDPIState(string ConfigFileDir, byte State)
        {
            // Overwrites only the DPIState attribute of the first DPIData element with State as
            // decimal text, e.g. 0x0D is stored as "13". Nothing is saved when there is no
            // DPIData.
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(ConfigFileDir);				//加载XML档
            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//DPIData");

            if (m_RootNode != null)
            {
                m_RootNode.Attributes["DPIState"].Value = State.ToString();
                m_xmlDoc.Save(ConfigFileDir);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="ConfigList"></param>
        /// <param name="AdSetting"></param>
        public void UpdateCurrentProfile(string ConfigFileDir, List<CommonEntity> ConfigList, AdvancedSettingEntity AdSetting, LEDentity Ledentity, int Count)
        {
            // Same as the four-argument version, except that DPIState is set from Count as given
            // instead of from AdSetting's flags. InitFile passes the mask it built from those
            // flags, so the two normally agree.
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(ConfigFileDir);				//加载XML档
            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MySetUp");
            XmlNode m_LedNode = m_xmlDoc.SelectSingleNode("//MyLight");

            XmlElement Config = m_xmlDoc.CreateElement("Config");                        //信息节点

            if (m_RootNode != null)
            {
                if (m_RootNode.Attributes != null)
                    m_RootNode.Attributes["DriverType"].Value = DeviceInfo._628HID.MyDeviceType.ToString();
                string DPIData = AdSetting.DPIOne + " " + AdSetting.DPITwo + " " + AdSetting.DPIThree + " " + AdSetting.DPIFour + " " + AdSetting.DPISnapSwich;   //DPI
                m_RootNode.SelectSingleNode("DPIData").InnerText = DPIData;
                // Count is stored as decimal text and read back with Convert.ToByte, so it must
                // stay between 0 and 255.
                m_RootNode.SelectSingleNode("DPIData").Attributes["DPIState"].Value = Count.ToString(); //DPIDPIState
                m_RootNode.SelectSingleNode("DPILevel").InnerText = AdSetting.CurrentDPILevel.ToString(); //目前LEVEL是第几阶
                m_RootNode.SelectSingleNode("RPLevel").InnerText = AdSetting.ReportRate.ToString();   //目前回报速率
                m_RootNode.SelectSingleNode("WheelLines").InnerText = AdSetting.WheelLines.ToString();         //滑动行数
                m_RootNode.SelectSingleNode("DoubleClkSpeed").InnerText = AdSetting.DoubleClkSpeed.ToString();                 //双击速度

                for (int i = 0; i < m_RootNode.ChildNodes.Count; i++)
                {
                    if (m_RootNode.ChildNodes[i].Attributes["MouseIndex"] != null)
                    {
                        if (m_RootNode.ChildNodes[i].Attributes["MouseIndex"].Value == ConfigList[i].MouseIndex.ToString())
                        {
                            m_RootNode.ChildNodes[i].Attributes["UsingID"].Value = ConfigList[i].UsingID.ToString();        //更新INI档
                            m_RootNode.ChildNodes[i].Attributes["UsingDataOne"].Value = ConfigList[i].UsingDataOne.ToString();
                            m_RootNode.ChildNodes[i].Attributes["UsingDataTwo"].Value = ConfigList[i].UsingDataTwo.ToString();
                            m_RootNode.ChildNodes[i].Attributes["UsingDataThree"].Value = ConfigList[i].UsingDataThree.ToString();
                            m_RootNode.ChildNodes[i].Attributes["UsingDataFour"].Value = ConfigList[i].UsingDataFour.ToString();
                            m_RootNode.ChildNodes[i].Attributes["MouseKeyName"].Value = ConfigList[i].MouseKeyName.ToString();
                            m_RootNode.ChildNodes[i].InnerText = ConfigList[i].ConfigName;
                        }
                    }
                }
            }
            if (m_LedNode == null)
            {
                string tempString = string.Empty;
                for (int i = 0; i < Ledentity.ColorBuff.Length; i++)
                {
                    tempString += Ledentity.ColorBuff[i] + " ";
                }

                XmlElement MyLight = m_xmlDoc.CreateElement("MyLight");
                MyLight.SetAttribute("MyLightMode", Ledentity.Mode.ToString());
                MyLight.SetAttribute("MyLightIndex", Ledentity.ModeIndex.ToString());
                MyLight.SetAttribute("ColorIndex", Ledentity.ColorIndex.ToString());
                MyLight.SetAttribute("MyLightBreather", Ledentity.LightBreather.ToString());
                MyLight.SetAttribute("BreatherFrame", Ledentity.BreatherFrame.ToString());
                MyLight.SetAttribute("ColorCycleFrame", Ledentity.ColorCycleFrame.ToString());
                MyLight.SetAttribute("customerFrame", Ledentity.customerFrame.ToString());
                MyLight.SetAttribute("CustomizeColorIndex", Ledentity.CustomizeColorIndex.ToString());
                MyLight.InnerText = tempString.Trim();
                m_xmlDoc.DocumentElement.AppendChild(MyLight);
            }
            else
            {
                string tempString = string.Empty;
                for (int i = 0; i < Ledentity.ColorBuff.Length; i++)
                {
                    tempString += Ledentity.ColorBuff[i] + " ";
                }

                for (int k = 0; k < m_LedNode.ChildNodes.Count; k++)
                {
                    if (m_LedNode.Attributes["MyLightMode"] != null)
                    {
                        m_LedNode.Attributes["MyLightMode"].Value = Ledentity.Mode.ToString();
                        m_LedNode.Attributes["MyLightIndex"].Value = Ledentity.ModeIndex.ToString();
                        m_LedNode.Attributes["MyLightBreather"].Value = Ledentity.LightBreather.ToString();
                        m_LedNode.Attributes["BreatherFrame"].Value = Ledentity.BreatherFrame.ToString();
                        m_LedNode.Attributes["ColorCycleFrame"].Value = Ledentity.ColorCycleFrame.ToString();
                        m_LedNode.Attributes["customerFrame"].Value = Ledentity.customerFrame.ToString();
                        m_LedNode.Attributes["CustomizeColorIndex"].Value = Ledentity.CustomizeColorIndex.ToString();
                        m_LedNode.Attributes["ColorIndex"].Value = Ledentity.ColorIndex.ToString();
                        m_LedNode.InnerText = tempString.Trim();
                    }
                }
            }
            m_xmlDoc.Save(ConfigFileDir);
        }
        /// <summary>
        /// 存或更新宏
        /// </summary>
        /// <param name="mst"></param>
        /// <param name="AppticonCurrentDir"></param>
        public void UpdateProfileMacro(MacroStruct mst, string AppticonCurrentDir)
        {
            // Stores a macro in the given profile, replacing any entries with the same MacroName:
            // they are removed and a new MacroRoot with Apply "1" is appended, so the macro moves
            // to the last position. The Macro child holds the key list joined by spaces, e.g. keys
            // "10", "20" and "30" give "10 20 30". When MyMacros is missing, the file is saved
            // unchanged.
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(AppticonCurrentDir);			//加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            if (m_MacrosNode != null)
            {
                if (m_MacrosNode.ChildNodes.Count > 0)
                {
                    //更新
                    for (int n = m_MacrosNode.ChildNodes.Count - 1; n >= 0; n--)
                    {
                        // Walking backwards lets RemoveChild drop a node without shifting the
                        // indexes still to be visited.
                        XmlNode mmn = m_MacrosNode.ChildNodes[n];
                        if (mmn.Attributes["MacroName"].Value.ToString() == mst.MacroName.ToString())
                        {
                            m_MacrosNode.RemoveChild(mmn);
                        }
                    }
                    #region New
                    // The replacement is always marked applied; the overload that takes only mst
                    // writes "0" instead.
                    XmlElement PMacroRoot = m_xmlDoc.CreateElement("MacroRoot");
                    PMacroRoot.SetAttribute("MacroName", mst.MacroName);
                    PMacroRoot.SetAttribute("MacroID", mst.MacroID.ToString());
                    PMacroRoot.SetAttribute("Apply", "1");
                    XmlElement PMacro = m_xmlDoc.CreateElement("Macro");
                    string tmp = string.Empty;
                    for (int i = 0; i < mst.KeyList.Count; i++)
                    {

                        tmp += mst.KeyList[i] + " ";
                    }
                    PMacro.InnerText = tmp.Trim();
                    PMacroRoot.AppendChild(PMacro);
                    m_MacrosNode.AppendChild(PMacroRoot);
                    #endregion

                }
                else
                {
                    // With no existing macros, the entry is built the same way, also with Apply
                    // "1".
                    XmlElement PMacroRoot = m_xmlDoc.CreateElement("MacroRoot");
                    PMacroRoot.SetAttribute("MacroName", mst.MacroName);
                    PMacroRoot.SetAttribute("MacroID", mst.MacroID.ToString());
                    PMacroRoot.SetAttribute("Apply", "1");
                    XmlElement PMacro = m_xmlDoc.CreateElement("Macro");
                    string tmp = string.Empty;
                    for (int i = 0; i < mst.KeyList.Count; i++)
                    {

                        tmp += mst.KeyList[i] + " ";
                    }
                    PMacro.InnerText = tmp.Trim();
                    PMacroRoot.AppendChild(PMacro);
                    m_MacrosNode.AppendChild(PMacroRoot);
                }
            }
            m_xmlDoc.Save(AppticonCurrentDir);
        }
        /// <summary>
        /// 更新、修改不同名称的宏定义
        /// </summary>
        /// <param name="mst"></param>
        /// <param name="AppticonCurrentDir"></param>
        public void ModifyProfileMacro(MacroStruct mst, string AppticonCurrentDir)
        {
            // Updates a macro by name without moving it. Every entry whose MacroName matches gets
            // mst's MacroID, and each of its children gets the key list as text. After a match,
            // the next entry further down with the same MacroID gets Apply "0". With no match, a
            // new entry with Apply "1" is appended. The file is always saved.
            int ID = 0;
            bool find = false;
            bool update = false;
            XmlDocument xml = new XmlDocument();
            xml.Load(AppticonCurrentDir);
            XmlNode m_MacrosNode = xml.SelectSingleNode("//MyMacros");

            if (m_MacrosNode != null)
            {
                // update stays set only until the next entry with the matching ID is found, so
                // after each match at most one later entry is switched off.
                foreach (XmlNode node in m_MacrosNode)
                {
                    if (node.Attributes["MacroName"].Value.ToString() == mst.MacroName.ToString())
                    {
                        ID = mst.MacroID;
                        update = true;
                        find = true;
                        string tmpString = string.Empty;
                        node.Attributes["MacroID"].Value = mst.MacroID.ToString();
                        for (int i = 0; i < mst.KeyList.Count; i++)
                        {

                            tmpString += mst.KeyList[i] + " ";
                        }


                        // This text keeps a trailing space, unlike the trimmed text the other
                        // writers store; readers that use Trim or TrimEnd drop it, while ReadMacro
                        // and FindMacroList get an empty last key.
                        foreach (XmlNode nodeInner in node)
                        {
                            nodeInner.InnerText = tmpString;
                        }
                    }
                    else if (update)
                    {
                        if (node.Attributes["MacroID"].Value == ID.ToString())
                        {
                            update = false;
                            node.Attributes["Apply"].Value = "0";
                        }
                    }
                }

                if (!find)
                {
                    XmlElement PMacroRoot = xml.CreateElement("MacroRoot");
                    PMacroRoot.SetAttribute("MacroName", mst.MacroName);
                    PMacroRoot.SetAttribute("MacroID", mst.MacroID.ToString());
                    PMacroRoot.SetAttribute("Apply", "1");
                    XmlElement PMacro = xml.CreateElement("Macro");
                    string tmpString = string.Empty;
                    for (int i = 0; i < mst.KeyList.Count; i++)
                    {

                        tmpString += mst.KeyList[i] + " ";
                    }

                    // The new entry's text is trimmed, as in the other writers.
                    PMacro.InnerText = tmpString.Trim();
                    PMacroRoot.AppendChild(PMacro);
                    m_MacrosNode.AppendChild(PMacroRoot);
                }
            }
            xml.Save(AppticonCurrentDir);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="mst"></param>
        public void UpdateProfileMacro(MacroStruct mst)
        {
            // Variant for the current profile. It removes same-name entries, sets Apply "0" on
            // every other macro and appends the new one also with Apply "0", so after the call no
            // macro in the file is applied. Only when MyMacros is empty does the new entry take
            // its Apply value from mst.IsApply.
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(AppticonCurrentDir);			//加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            if (m_MacrosNode != null)
            {
                if (m_MacrosNode.ChildNodes.Count > 0)
                {
                    //更新
                    for (int n = m_MacrosNode.ChildNodes.Count - 1; n >= 0; n--)
                    {
                        XmlNode mmn = m_MacrosNode.ChildNodes[n];
                        if (mmn.Attributes["MacroName"].Value.ToString() == mst.MacroName.ToString())
                        {
                            m_MacrosNode.RemoveChild(mmn);
                        }
                        else
                        {
                            // Every other entry is switched off here; UpdateProfileApply and
                            // ModifyMacroID are the methods here that set Apply back to "1".
                            mmn.Attributes["Apply"].Value = "0";
                        }
                    }
                    #region New
                    XmlElement PMacroRoot = m_xmlDoc.CreateElement("MacroRoot");
                    PMacroRoot.SetAttribute("MacroName", mst.MacroName);
                    PMacroRoot.SetAttribute("MacroID", mst.MacroID.ToString());
                    PMacroRoot.SetAttribute("Apply", "0");
                    XmlElement PMacro = m_xmlDoc.CreateElement("Macro");
                    string tmp = string.Empty;
                    for (int i = 0; i < mst.KeyList.Count; i++)
                    {

                        tmp += mst.KeyList[i] + " ";
                    }
                    PMacro.InnerText = tmp.Trim();
                    PMacroRoot.AppendChild(PMacro);
                    m_MacrosNode.AppendChild(PMacroRoot);

                    #endregion
                }
                else
                {
                    XmlElement PMacroRoot = m_xmlDoc.CreateElement("MacroRoot");
                    PMacroRoot.SetAttribute("MacroName", mst.MacroName);
                    PMacroRoot.SetAttribute("MacroID", mst.MacroID.ToString());
                    PMacroRoot.SetAttribute("Apply", mst.IsApply ? "1" : "0");
                    XmlElement PMacro = m_xmlDoc.CreateElement("Macro");
                    string tmp = string.Empty;
                    for (int i = 0; i < mst.KeyList.Count; i++)
                    {

                        tmp += mst.KeyList[i] + " ";
                    }
                    PMacro.InnerText = tmp.Trim();
                    PMacroRoot.AppendChild(PMacro);
                    m_MacrosNode.AppendChild(PMacroRoot);
                }
            }
            m_xmlDoc.Save(AppticonCurrentDir);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="mst"></param>
        public void CreatMacro(MacroStruct mst)
        {
            // Appends a macro to the current profile with Apply "0" without looking for existing
            // entries, so a second call with the same name or ID adds another entry. The file is
            // saved even when MyMacros is missing.
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(AppticonCurrentDir);			//加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            if (m_MacrosNode != null)
            {
                XmlElement PMacroRoot = m_xmlDoc.CreateElement("MacroRoot");
                PMacroRoot.SetAttribute("MacroName", mst.MacroName);
                PMacroRoot.SetAttribute("MacroID", mst.MacroID.ToString());
                PMacroRoot.SetAttribute("Apply", "0");
                XmlElement PMacro = m_xmlDoc.CreateElement("Macro");
                string tmp = string.Empty;
                for (int i = 0; i < mst.KeyList.Count; i++)
                {

                    tmp += mst.KeyList[i] + " ";
                }
                PMacro.InnerText = tmp.Trim();
                PMacroRoot.AppendChild(PMacro);
                m_MacrosNode.AppendChild(PMacroRoot);
            }
            m_xmlDoc.Save(AppticonCurrentDir);
        }

        public void UpdateProfileMacro(MacroStruct mst, int ii)
        {
            // Replaces any entries that match mst's MacroID or MacroName with one new entry at the
            // end, whose Apply is ii as text, e.g. ii 1 gives "1". Removing by ID as well as by
            // name leaves at most one entry with that ID after the call.
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(AppticonCurrentDir);			//加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            if (m_MacrosNode != null)
            {
                if (m_MacrosNode.ChildNodes.Count > 0)
                {
                    //更新
                    for (int n = m_MacrosNode.ChildNodes.Count - 1; n >= 0; n--)
                    {
                        XmlNode mmn = m_MacrosNode.ChildNodes[n];
                        if (mmn.Attributes["MacroID"].Value.ToString() == mst.MacroID.ToString())
                        {
                            m_MacrosNode.RemoveChild(mmn);
                        }
                        else if (mmn.Attributes["MacroName"].Value.ToString() == mst.MacroName.ToString())
                        {
                            m_MacrosNode.RemoveChild(mmn);
                        }
                    }

                    XmlElement PMacroRoot = m_xmlDoc.CreateElement("MacroRoot");
                    PMacroRoot.SetAttribute("MacroName", mst.MacroName);
                    PMacroRoot.SetAttribute("MacroID", mst.MacroID.ToString());
                    PMacroRoot.SetAttribute("Apply", ii.ToString());
                    XmlElement PMacro = m_xmlDoc.CreateElement("Macro");
                    string tmp = string.Empty;
                    for (int i = 0; i < mst.KeyList.Count; i++)
                    {

                        tmp += mst.KeyList[i] + " ";
                    }
                    PMacro.InnerText = tmp.Trim();
                    PMacroRoot.AppendChild(PMacro);
                    m_MacrosNode.AppendChild(PMacroRoot);
                }
                else
                {
                    //新的
                    XmlElement PMacroRoot = m_xmlDoc.CreateElement("MacroRoot");
                    // When MyMacros is empty, the new entry gets no Apply attribute.
                    // ReadCurrentProfile(Profile, Mode), ReadCurrentProfileB and FindMacroList
                    // skip such entries, and FindMacroPC reads them as not applied.
                    PMacroRoot.SetAttribute("MacroName", mst.MacroName);
                    PMacroRoot.SetAttribute("MacroID", mst.MacroID.ToString());
                    XmlElement PMacro = m_xmlDoc.CreateElement("Macro");
                    string tmp = string.Empty;
                    for (int i = 0; i < mst.KeyList.Count; i++)
                    {

                        tmp += mst.KeyList[i] + " ";
                    }
                    PMacro.InnerText = tmp.Trim();
                    PMacroRoot.AppendChild(PMacro);
                    m_MacrosNode.AppendChild(PMacroRoot);
                }
            }
            m_xmlDoc.Save(AppticonCurrentDir);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="mst"></param>
        public void UpdateProfileMacroName(MacroStruct mst, List<CommonEntity> List, string oldName)
        {
            // Renames a macro and refreshes the key texts that refer to it. Every entry named
            // oldName takes mst's name and keeps its ID, keys and Apply value; when MyMacros is
            // empty, a new entry without Apply is added instead. Each KeyData text is then set
            // from List by position, the same pairing as UpdateCurrentProfile, so List should
            // already carry the new name for keys that use this macro.
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(AppticonCurrentDir);			//加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");
            XmlNode m_ConfigNode = m_xmlDoc.SelectSingleNode("//MySetUp");

            if (m_MacrosNode != null)
            {
                if (m_MacrosNode.ChildNodes.Count > 0)
                {
                    //更新
                    foreach (XmlNode mmn in m_MacrosNode)
                    {
                        // Every entry with the old name is renamed, not only the first.
                        if (mmn.Attributes["MacroName"].Value.ToString() == oldName)
                        {
                            mmn.Attributes["MacroName"].Value = mst.MacroName;
                        }
                    } 
                }
                else
                {
                    //新的
                    XmlElement PMacroRoot = m_xmlDoc.CreateElement("MacroRoot");
                    PMacroRoot.SetAttribute("MacroName", mst.MacroName);
                    PMacroRoot.SetAttribute("MacroID", mst.MacroID.ToString());
                    XmlElement PMacro = m_xmlDoc.CreateElement("Macro");
                    string tmp = string.Empty;
                    for (int i = 0; i < mst.KeyList.Count; i++)
                    {
                        tmp += mst.KeyList[i] + " ";
                    }
                    PMacro.InnerText = tmp.Trim();
                    PMacroRoot.AppendChild(PMacro);
                    m_MacrosNode.AppendChild(PMacroRoot);
                }
            }

            if (m_ConfigNode != null)
            {
                for (int i = 0; i < m_ConfigNode.ChildNodes.Count; i++)
                {
                    if (m_ConfigNode.ChildNodes[i].Attributes["MouseIndex"] != null)
                    {
                        // Key text is how ReadCurrentProfileB and UpdateProfileApply find a key's
                        // macro, so it is refreshed together with the macro name.
                        if (m_ConfigNode.ChildNodes[i].Attributes["MouseIndex"].Value == List[i].MouseIndex.ToString())
                        {
                            //更新config配置文件名对应macro记录
                            m_ConfigNode.ChildNodes[i].InnerText = List[i].ConfigName;
                        }
                    }
                }
            }
            m_xmlDoc.Save(AppticonCurrentDir);
        }
        /// <summary>
        /// 更新数据库文件中有哪些宏激活
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="ConfigList"></param>
        public void UpdateProfileApply(string ConfigFileDir, List<CommonEntity> ConfigList)
        {
            // Marks as applied every macro whose name equals the ConfigName of a key with UsingID
            // 240 to 243, the codes 0xF0 to 0xF3 that FindFuction treats as macro keys. It only
            // sets "1"; macros that no key uses keep their current Apply value. The file is saved
            // only when MyMacros exists.
            XmlDocument m_xmlDoc = new XmlDocument();	//新建XML文档对象
            m_xmlDoc.Load(ConfigFileDir);			//加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            if (m_MacrosNode != null)
            {
                if (m_MacrosNode.ChildNodes.Count > 0)
                {
                    foreach (XmlNode xn in m_MacrosNode)
                    {
                        foreach (CommonEntity ce in ConfigList)
                        {
                            if (ce.UsingID == 240 || ce.UsingID == 241 || ce.UsingID == 242 || ce.UsingID == 243)
                            {
                                if (xn.Attributes["MacroName"].Value == ce.ConfigName.ToString())
                                {
                                    xn.Attributes["Apply"].Value = "1";
                                }
                            }
                        }
                    }
                }
                m_xmlDoc.Save(ConfigFileDir);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Profile"></param>
        public void ReadCurrentProfile(string Profile)
        {
            // Loads a profile into new MyConfigEntity, MyAdSetting and MyLEDentity objects and
            // appends the macros that keys use to MacroCmdSave. Each MySetUp child with a
            // MouseIndex attribute becomes a key entry, in document order; other children are read
            // by element name, and unknown names are ignored. Numbers go through Convert.ToInt32,
            // so non-numeric text throws FormatException and stops the load part way.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(Profile);								        //加载XML档

            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MySetUp");    //选结点
            XmlNode m_LedNode = m_xmlDoc.SelectSingleNode("//MyLight");
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            // New objects are created before parsing, so values missing from the file keep these
            // types' defaults rather than values from an earlier read.
            MyConfigEntity = new List<CommonEntity>();
            MyAdSetting = new AdvancedSettingEntity();
            MyLEDentity = new LEDentity();

            if (m_RootNode != null)
            {
                for (int i = 0; i < m_RootNode.ChildNodes.Count; i++)  //内xml所有节点,遍历所有子节点
                {
                    CommonEntity MyCommonContext = new CommonEntity();

                    // KeyData is recognised by its MouseIndex attribute rather than by its element
                    // name.
                    if (m_RootNode.ChildNodes[i].Attributes["MouseIndex"] != null)
                    {
                        MyCommonContext.MouseIndex = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["MouseIndex"].Value);
                        MyCommonContext.MouseKeyName = m_RootNode.ChildNodes[i].Attributes["MouseKeyName"].Value;
                        MyCommonContext.UsingID = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingID"].Value);
                        MyCommonContext.UsingDataOne = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataOne"].Value);
                        MyCommonContext.UsingDataTwo = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataTwo"].Value);
                        MyCommonContext.UsingDataThree = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataThree"].Value);
                        MyCommonContext.UsingDataFour = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataFour"].Value);
                        MyCommonContext.ConfigName = m_RootNode.ChildNodes[i].InnerText;
                        MyConfigEntity.Add(MyCommonContext);
                    }
                    else
                    {
                        // The setting elements are handled by name, so their order inside MySetUp
                        // does not matter when reading.
                        switch (m_RootNode.ChildNodes[i].Name)//进行判断
                        {
                            case "WheelLines": MyAdSetting.WheelLines = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "DoubleClkSpeed": MyAdSetting.DoubleClkSpeed = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "DPILevel": MyAdSetting.CurrentDPILevel = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "RPLevel": MyAdSetting.ReportRate = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "DPIData":
                                // DPIData must hold at least five space-separated numbers; fewer
                                // throws IndexOutOfRangeException, and a double space yields an
                                // empty item that Convert.ToInt32 rejects.
                                string[] DpiData = m_RootNode.ChildNodes[i].InnerText.Split(' ');

                                MyAdSetting.DPIOne = Convert.ToInt32(DpiData[0]);
                                MyAdSetting.DPITwo = Convert.ToInt32(DpiData[1]);
                                MyAdSetting.DPIThree = Convert.ToInt32(DpiData[2]);
                                MyAdSetting.DPIFour = Convert.ToInt32(DpiData[3]);
                                MyAdSetting.DPISnapSwich = Convert.ToInt32(DpiData[4]);
                                // The mask is split back into four flags, e.g. "13" (binary 1101)
                                // sets levels 1, 3 and 4 to 1 and level 2 to 0. A value above 255
                                // fails Convert.ToByte.
                                byte dpiSatet = Convert.ToByte(m_RootNode.ChildNodes[i].Attributes["DPIState"].Value);
                                int DPIOP = (dpiSatet & 0x01) == 0x01 ? 1 : 0;
                                int DPITW = (dpiSatet & 0x02) == 0x02 ? 1 : 0;
                                int DPITH = (dpiSatet & 0x04) == 0x04 ? 1 : 0;
                                int DPIFO = (dpiSatet & 0x08) == 0x08 ? 1 : 0;
                                int DPIFV = (dpiSatet & 0x10) == 0x10 ? 1 : 0;
                                int DPISi = (dpiSatet & 0x20) == 0x20 ? 1 : 0;
                                int DPISV = (dpiSatet & 0x40) == 0x40 ? 1 : 0;
                                int DPIEI = (dpiSatet & 0x80) == 0x80 ? 1 : 0;

                                MyAdSetting.DPILv1State = DPIOP;
                                MyAdSetting.DPILv2State = DPITW;
                                MyAdSetting.DPILv3State = DPITH;
                                MyAdSetting.DPILv4State = DPIFO;
                                break;
                            case "AngleSnapping": MyAdSetting.AngleSnapping = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break; 
                            case "LiftHeight": MyAdSetting.Height = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                        }
                    }
                }
            }
            if (m_LedNode != null)
            {
                if (m_LedNode.Attributes["MyLightMode"] != null)
                {
                    // Both the Chinese labels and the English enum names are accepted. Other text
                    // leaves Mode at LEDentity's default.
                    switch (m_LedNode.Attributes["MyLightMode"].Value.ToString())
                    {
                        case "关闭": case "Off": MyLEDentity.Mode = LEDentity.LightMode.Off;
                            break;
                        case "常亮": case "Static": MyLEDentity.Mode = LEDentity.LightMode.Static;
                            break;
                        case "呼吸": case "Breather": MyLEDentity.Mode = LEDentity.LightMode.Breather;
                            break;
                        case "七彩循环": case "Customized": MyLEDentity.Mode = LEDentity.LightMode.Customized;
                            break;
                    }
                    // Once MyLightMode is present, every other light attribute must exist and be
                    // numeric; a missing one throws NullReferenceException.
                    MyLEDentity.ModeIndex = Convert.ToInt32(m_LedNode.Attributes["MyLightIndex"].Value);
                    MyLEDentity.ColorIndex = Convert.ToInt32(m_LedNode.Attributes["ColorIndex"].Value);
                    MyLEDentity.LightBreather = Convert.ToInt32(m_LedNode.Attributes["MyLightBreather"].Value);
                    MyLEDentity.BreatherFrame = Convert.ToInt32(m_LedNode.Attributes["BreatherFrame"].Value);
                    MyLEDentity.ColorCycleFrame = Convert.ToInt32(m_LedNode.Attributes["ColorCycleFrame"].Value);
                    MyLEDentity.customerFrame = Convert.ToInt32(m_LedNode.Attributes["customerFrame"].Value);
                    MyLEDentity.CustomizeColorIndex = Convert.ToInt32(m_LedNode.Attributes["CustomizeColorIndex"].Value);
                    // Color text "255 0 16" becomes bytes {255, 0, 16}. Empty text or a value over
                    // 255 makes Byte.Parse throw.
                    string[] customizeRGB = m_LedNode.InnerText.Split(' ');
                    MyLEDentity.ColorBuff = Array.ConvertAll<string, byte>(customizeRGB, CustomizeRGB => Byte.Parse(CustomizeRGB));
                }
            }

            if (m_MacrosNode != null)
            {
                // For each macro entry and each of its children, a copy is added for every key
                // with UsingID 240 to 243 whose UsingDataOne equals the MacroID. A macro used by
                // two keys is therefore added twice, and Apply is not checked in this overload.
                foreach (XmlNode m in m_MacrosNode)
                {
                    foreach (XmlNode mm in m)
                    {
                        foreach (CommonEntity ce in MyConfigEntity)
                        {
                            CommonEntity MyCommonContext = ce;
                            if (MyCommonContext.UsingID == 240 || MyCommonContext.UsingID == 241 || MyCommonContext.UsingID == 242 || MyCommonContext.UsingID == 243)
                            {
                                // The comparison is textual: UsingDataOne 5 matches a MacroID of
                                // "5" but not "05".
                                if (MyCommonContext.UsingDataOne.ToString() == m.Attributes["MacroID"].Value)
                                {
                                    MacroStruct ms = new MacroStruct();
                                    // Trailing spaces are cut before splitting, so text written
                                    // untrimmed by ModifyProfileMacro gives no empty last item.
                                    string[] tempMacroArray = mm.InnerText.TrimEnd().Split(' ');  //按空格切割存储到数组中
                                    ms.MacroName = m.Attributes["MacroName"].Value;
                                    ms.MacroID = Convert.ToInt16(m.Attributes["MacroID"].Value);
                                    ms.KeyList = new ArrayList(tempMacroArray);
                                    MacroCmdSave.Add(ms);
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 读取最后记录的Profile
        /// GT701
        /// </summary>
        /// <param name="Profile"></param>
        public void ReadCurrentProfileB(string Profile)
        {
            // Same load as ReadCurrentProfile, except that macros are linked to keys by name. A
            // macro is added when a key with UsingID 240 to 243 has a ConfigName equal to
            // MacroName and the macro's Apply is "1".
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(Profile);										//加载XML档

            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MySetUp");    //选结点
            XmlNode m_LedNode = m_xmlDoc.SelectSingleNode("//MyLight");
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            MyConfigEntity = new List<CommonEntity>();
            MyAdSetting = new AdvancedSettingEntity();
            MyLEDentity = new LEDentity();

            if (m_RootNode != null)
            {
                for (int i = 0; i < m_RootNode.ChildNodes.Count; i++)  //内xml所有节点,遍历所有子节点
                {
                    CommonEntity MyCommonContext = new CommonEntity();

                    if (m_RootNode.ChildNodes[i].Attributes["MouseIndex"] != null)
                    {
                        MyCommonContext.MouseIndex = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["MouseIndex"].Value);
                        MyCommonContext.MouseKeyName = m_RootNode.ChildNodes[i].Attributes["MouseKeyName"].Value;
                        MyCommonContext.UsingID = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingID"].Value);
                        MyCommonContext.UsingDataOne = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataOne"].Value);
                        MyCommonContext.UsingDataTwo = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataTwo"].Value);
                        MyCommonContext.UsingDataThree = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataThree"].Value);
                        MyCommonContext.UsingDataFour = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataFour"].Value);
                        MyCommonContext.ConfigName = m_RootNode.ChildNodes[i].InnerText;
                        MyConfigEntity.Add(MyCommonContext);
                    }
                    else
                    {
                        switch (m_RootNode.ChildNodes[i].Name)//进行判断
                        {
                            case "WheelLines": MyAdSetting.WheelLines = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "DoubleClkSpeed": MyAdSetting.DoubleClkSpeed = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "DPILevel": MyAdSetting.CurrentDPILevel = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "RPLevel": MyAdSetting.ReportRate = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "DPIData":
                                string[] DpiData = m_RootNode.ChildNodes[i].InnerText.Split(' ');
                                MyAdSetting.DPIOne = Convert.ToInt32(DpiData[0]);
                                MyAdSetting.DPITwo = Convert.ToInt32(DpiData[1]);
                                MyAdSetting.DPIThree = Convert.ToInt32(DpiData[2]);
                                MyAdSetting.DPIFour = Convert.ToInt32(DpiData[3]);
                                MyAdSetting.DPISnapSwich = Convert.ToInt32(DpiData[4]);
                                byte dpiSatet = Convert.ToByte(m_RootNode.ChildNodes[i].Attributes["DPIState"].Value);
                                int DPIOP = (dpiSatet & 0x01) == 0x01 ? 1 : 0;
                                int DPITW = (dpiSatet & 0x02) == 0x02 ? 1 : 0;
                                int DPITH = (dpiSatet & 0x04) == 0x04 ? 1 : 0;
                                int DPIFO = (dpiSatet & 0x08) == 0x08 ? 1 : 0;
                                int DPIFV = (dpiSatet & 0x10) == 0x10 ? 1 : 0;
                                int DPISi = (dpiSatet & 0x20) == 0x20 ? 1 : 0;
                                int DPISV = (dpiSatet & 0x40) == 0x40 ? 1 : 0;
                                int DPIEI = (dpiSatet & 0x80) == 0x80 ? 1 : 0;

                                MyAdSetting.DPILv1State = DPIOP;
                                MyAdSetting.DPILv2State = DPITW;
                                MyAdSetting.DPILv3State = DPITH;
                                MyAdSetting.DPILv4State = DPIFO;
                                break;
                            case "AngleSnapping": MyAdSetting.AngleSnapping = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "LiftHeight": MyAdSetting.Height = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                        }
                    }
                }
            }
            if (m_LedNode != null)
            {
                if (m_LedNode.Attributes["MyLightMode"] != null)
                {
                    switch (m_LedNode.Attributes["MyLightMode"].Value.ToString())
                    {
                        case "关闭": case "Off": MyLEDentity.Mode = LEDentity.LightMode.Off;
                            break;
                        case "常亮": case "Static": MyLEDentity.Mode = LEDentity.LightMode.Static;
                            break;
                        case "呼吸": case "Breather": MyLEDentity.Mode = LEDentity.LightMode.Breather;
                            break;
                        case "七彩循环": case "Customized": MyLEDentity.Mode = LEDentity.LightMode.Customized;
                            break;
                    }
                    MyLEDentity.ModeIndex = Convert.ToInt32(m_LedNode.Attributes["MyLightIndex"].Value);
                    MyLEDentity.ColorIndex = Convert.ToInt32(m_LedNode.Attributes["ColorIndex"].Value);
                    MyLEDentity.LightBreather = Convert.ToInt32(m_LedNode.Attributes["MyLightBreather"].Value);
                    MyLEDentity.BreatherFrame = Convert.ToInt32(m_LedNode.Attributes["BreatherFrame"].Value);
                    MyLEDentity.ColorCycleFrame = Convert.ToInt32(m_LedNode.Attributes["ColorCycleFrame"].Value);
                    MyLEDentity.customerFrame = Convert.ToInt32(m_LedNode.Attributes["customerFrame"].Value);
                    MyLEDentity.CustomizeColorIndex = Convert.ToInt32(m_LedNode.Attributes["CustomizeColorIndex"].Value);
                    string[] customizeRGB = m_LedNode.InnerText.Split(' ');
                    MyLEDentity.ColorBuff = Array.ConvertAll<string, byte>(customizeRGB, CustomizeRGB => Byte.Parse(CustomizeRGB));
                }
            }

            if (m_MacrosNode != null)
            {
                foreach (XmlNode m in m_MacrosNode)
                {
                    foreach (XmlNode mm in m)
                    {
                        foreach (CommonEntity ce in MyConfigEntity)
                        {
                            CommonEntity MyCommonContext = ce;
                            if (MyCommonContext.UsingID == 240 || MyCommonContext.UsingID == 241 || MyCommonContext.UsingID == 242 || MyCommonContext.UsingID == 243)
                            {
                                if (MyCommonContext.ConfigName.ToString() == m.Attributes["MacroName"].Value)
                                {
                                    // Apply must exist and be exactly "1". Entries written by
                                    // CreatMacro, by the path-less UpdateProfileMacro, or without
                                    // the attribute are skipped.
                                    if (m.Attributes["Apply"] != null)
                                    {
                                        if (m.Attributes["Apply"].Value == "1")
                                        {
                                            MacroStruct ms = new MacroStruct();
                                            string[] tempMacroArray = mm.InnerText.TrimEnd().Split(' ');  //按空格切割存储到数组中
                                            ms.MacroName = m.Attributes["MacroName"].Value;
                                            ms.MacroID = Convert.ToInt16(m.Attributes["MacroID"].Value);
                                            ms.KeyList = new ArrayList(tempMacroArray);
                                            MacroCmdSave.Add(ms);
                                        }
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void SaveAdvanced(string Profile, AdvancedSettingEntity AdSetting)
        {
            // Writes the advanced settings into an existing profile: DriverType, DPI text, level,
            // report rate, wheel lines, double-click speed, angle snapping and lift height. The
            // DPIState attribute and the keys, lights and macros are untouched. Any exception,
            // such as a missing file or a missing setting element, is swallowed, and the file is
            // then left unsaved.
            try
            {
                XmlDocument m_xmlDoc = new XmlDocument();                //新建XML文档对象
                m_xmlDoc.Load(Profile);                                 //加载XML档
                XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MySetUp");
                if (m_RootNode != null)
                {
                    if (m_RootNode.Attributes != null)
                        m_RootNode.Attributes["DriverType"].Value = DeviceInfo._628HID.MyDeviceType.ToString();
                    string DPIData = AdSetting.DPIOne + " " + AdSetting.DPITwo + " " + AdSetting.DPIThree + " " + AdSetting.DPIFour + " " + AdSetting.DPISnapSwich;   //DPI
                    m_RootNode.SelectSingleNode("DPIData").InnerText = DPIData;
                    m_RootNode.SelectSingleNode("DPILevel").InnerText = AdSetting.CurrentDPILevel.ToString(); //目前LEVEL是第几阶
                    m_RootNode.SelectSingleNode("RPLevel").InnerText = AdSetting.ReportRate.ToString();   //目前回报速率
                    m_RootNode.SelectSingleNode("WheelLines").InnerText = AdSetting.WheelLines.ToString();         //滑动行数
                    m_RootNode.SelectSingleNode("DoubleClkSpeed").InnerText = AdSetting.DoubleClkSpeed.ToString();                 //双击速度
                    // Among the update methods here, only this one rewrites these two elements;
                    // the UpdateCurrentProfile overloads leave them.
                    m_RootNode.SelectSingleNode("AngleSnapping").InnerText = AdSetting.AngleSnapping.ToString();        //修角度拉直
                    m_RootNode.SelectSingleNode("LiftHeight").InnerText = AdSetting.Height.ToString();             //高度
                    m_xmlDoc.Save(Profile);
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 读取最后记录的Profile
        /// </summary>
        /// <param name="Profile"></param>
        public void ReadCurrentProfile(string Profile, int Mode)
        {
            // Same settings and light load as ReadCurrentProfile, but macros are chosen by their
            // Apply flag alone. Every entry with Apply "1" is added to MacroCmdSave, tagged with
            // Mode, whether or not any key uses it.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(Profile);										//加载XML档

            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MySetUp");    //选结点
            XmlNode m_LedNode = m_xmlDoc.SelectSingleNode("//MyLight");
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            MyConfigEntity = new List<CommonEntity>();
            MyAdSetting = new AdvancedSettingEntity();
            MyLEDentity = new LEDentity();

            if (m_RootNode != null)
            {
                for (int i = 0; i < m_RootNode.ChildNodes.Count; i++)  //内xml所有节点,遍历所有子节点
                {
                    CommonEntity MyCommonContext = new CommonEntity();

                    if (m_RootNode.ChildNodes[i].Attributes["MouseIndex"] != null)
                    {
                        MyCommonContext.MouseIndex = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["MouseIndex"].Value);
                        MyCommonContext.MouseKeyName = m_RootNode.ChildNodes[i].Attributes["MouseKeyName"].Value;
                        MyCommonContext.UsingID = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingID"].Value);
                        MyCommonContext.UsingDataOne = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataOne"].Value);
                        MyCommonContext.UsingDataTwo = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataTwo"].Value);
                        MyCommonContext.UsingDataThree = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataThree"].Value);
                        MyCommonContext.UsingDataFour = Convert.ToInt32(m_RootNode.ChildNodes[i].Attributes["UsingDataFour"].Value);
                        MyCommonContext.ConfigName = m_RootNode.ChildNodes[i].InnerText;
                        MyConfigEntity.Add(MyCommonContext);
                    }
                    else
                    {
                        switch (m_RootNode.ChildNodes[i].Name)//进行判断
                        {
                            case "WheelLines": MyAdSetting.WheelLines = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "DoubleClkSpeed": MyAdSetting.DoubleClkSpeed = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "DPILevel": MyAdSetting.CurrentDPILevel = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "RPLevel": MyAdSetting.ReportRate = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                            case "DPIData":
                                string[] DpiData = m_RootNode.ChildNodes[i].InnerText.Split(' ');

                                MyAdSetting.DPIOne = Convert.ToInt32(DpiData[0]);
                                MyAdSetting.DPITwo = Convert.ToInt32(DpiData[1]);
                                MyAdSetting.DPIThree = Convert.ToInt32(DpiData[2]);
                                MyAdSetting.DPIFour = Convert.ToInt32(DpiData[3]);
                                MyAdSetting.DPISnapSwich = Convert.ToInt32(DpiData[4]);
                                byte dpiSatet = Convert.ToByte(m_RootNode.ChildNodes[i].Attributes["DPIState"].Value);
                                int DPIOP = (dpiSatet & 0x01) == 0x01 ? 1 : 0;
                                int DPITW = (dpiSatet & 0x02) == 0x02 ? 1 : 0;
                                int DPITH = (dpiSatet & 0x04) == 0x04 ? 1 : 0;
                                int DPIFO = (dpiSatet & 0x08) == 0x08 ? 1 : 0;
                                int DPIFV = (dpiSatet & 0x10) == 0x10 ? 1 : 0;
                                int DPISi = (dpiSatet & 0x20) == 0x20 ? 1 : 0;
                                int DPISV = (dpiSatet & 0x40) == 0x40 ? 1 : 0;
                                int DPIEI = (dpiSatet & 0x80) == 0x80 ? 1 : 0;

                                MyAdSetting.DPILv1State = DPIOP;
                                MyAdSetting.DPILv2State = DPITW;
                                MyAdSetting.DPILv3State = DPITH;
                                MyAdSetting.DPILv4State = DPIFO;
                                break;
                            case "AngleSnapping": MyAdSetting.AngleSnapping = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;  
                            case "LiftHeight": MyAdSetting.Height = Convert.ToInt32(m_RootNode.ChildNodes[i].InnerText);
                                break;
                        }
                    }
                }
            }
            if (m_LedNode != null)
            {
                if (m_LedNode.Attributes["MyLightMode"] != null)
                {
                    switch (m_LedNode.Attributes["MyLightMode"].Value.ToString())
                    {
                        case "关闭": case "Off": MyLEDentity.Mode = LEDentity.LightMode.Off;
                            break;
                        case "常亮": case "Static": MyLEDentity.Mode = LEDentity.LightMode.Static;
                            break;
                        case "呼吸": case "Breather": MyLEDentity.Mode = LEDentity.LightMode.Breather;
                            break;
                        case "七彩循环": case "Customized": MyLEDentity.Mode = LEDentity.LightMode.Customized;
                            break;
                    }
                    MyLEDentity.ModeIndex = Convert.ToInt32(m_LedNode.Attributes["MyLightIndex"].Value);
                    MyLEDentity.ColorIndex = Convert.ToInt32(m_LedNode.Attributes["ColorIndex"].Value);
                    MyLEDentity.LightBreather = Convert.ToInt32(m_LedNode.Attributes["MyLightBreather"].Value);
                    MyLEDentity.BreatherFrame = Convert.ToInt32(m_LedNode.Attributes["BreatherFrame"].Value);
                    MyLEDentity.ColorCycleFrame = Convert.ToInt32(m_LedNode.Attributes["ColorCycleFrame"].Value);
                    MyLEDentity.customerFrame = Convert.ToInt32(m_LedNode.Attributes["customerFrame"].Value);
                    MyLEDentity.CustomizeColorIndex = Convert.ToInt32(m_LedNode.Attributes["CustomizeColorIndex"].Value);
                    string[] customizeRGB = m_LedNode.InnerText.Split(' ');
                    MyLEDentity.ColorBuff = Array.ConvertAll<string, byte>(customizeRGB, CustomizeRGB => Byte.Parse(CustomizeRGB));
                }
            }

            if (m_MacrosNode != null)
            {
                foreach (XmlNode m in m_MacrosNode)
                {
                    if (m.Attributes["Apply"] != null)
                    {
                        if (m.Attributes["Apply"].Value == "1")
                        {
                            MacroStruct ms = new MacroStruct();
                            // Only this overload sets ms.Mode; the other Read overloads leave it
                            // at its default.
                            ms.Mode = Mode;
                            // The InnerText of MacroRoot is the text of its Macro child, trimmed
                            // at both ends before splitting.
                            string[] tempMacroArray = m.InnerText.Trim().Split(' ');  //按空格切割存储到数组中
                            ms.MacroName = m.Attributes["MacroName"].Value;
                            ms.MacroID = Convert.ToInt16(m.Attributes["MacroID"].Value);
                            ms.KeyList = new ArrayList(tempMacroArray);
                            MacroCmdSave.Add(ms);
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// 查询单个宏内容
        /// </summary>
        /// <param name="Profile"></param>
        /// <param name="Name"></param>
        public MacroStruct ReadMacro(string Profile, string Name)
        {
            // Returns the macro named Name from the profile. If several share the name, the last
            // one wins; if none does, a new MacroStruct with its default field values is returned.
            // The text is split without trimming, so text ending in a space yields an empty last
            // key.
            MacroStruct ms = new MacroStruct();
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(Profile);								        //加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            if (m_MacrosNode != null)
            {
                foreach (XmlNode m in m_MacrosNode)
                {
                    if (m.Attributes["MacroName"] != null)
                    {
                        if (m.Attributes["MacroName"].Value == Name)
                        {
                            string[] tempMacroArray = m.InnerText.Split(' ');  //按空格切割存储到数组中
                            ms.MacroName = m.Attributes["MacroName"].Value;
                            ms.MacroID = Convert.ToInt16(m.Attributes["MacroID"].Value);
                            ms.KeyList = new ArrayList(tempMacroArray);
                        }
                    }
                }
            }
            return ms;
        }
        /// <summary>
        /// 查找数据库xml档 所有有applay="1"的macro
        /// </summary>
        /// <returns></returns>
        public List<MacroStruct> FindMacroList(string Profile)
        {
            // Returns every macro whose Apply is "1", in document order; entries with Apply "0" or
            // no Apply are left out. Keys are split without trimming, as in ReadMacro.
            List<MacroStruct> Structlist = new List<MacroStruct>();
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(Profile);								        //加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            if (m_MacrosNode != null)
            {
                foreach (XmlNode m in m_MacrosNode)
                {
                    if (m.Attributes["Apply"] != null)
                    {
                        if (m.Attributes["Apply"].Value == "1")
                        {
                            Common.MacroStruct ms = new Common.MacroStruct();
                            string[] tempMacroArray = m.InnerText.Split(' ');  //按空格切割存储到数组中
                            ms.MacroName = m.Attributes["MacroName"].Value;
                            ms.MacroID = Convert.ToInt16(m.Attributes["MacroID"].Value);
                            ms.KeyList = new ArrayList(tempMacroArray);
                            Structlist.Add(ms);
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            return Structlist;
        }
        /// <summary>
        /// 使用不同的档保存配置
        /// </summary>
        /// <param name="profile"></param>
        public void UpDataBaseProfile(string profile)
        {
            // Records profile as current in the database. CurrentConfigFile gets the name with
            // ".xml", e.g. "Game" gives "Game.xml", while the first ConfigFileName and
            // ConfigAppName get the bare name. Only the first element of each kind is changed. The
            // database must already hold all three, or the assignment throws
            // NullReferenceException and nothing is saved.
            string configpath = profile + ".xml";                                          //自定义配置名

            XmlDocument m_xmlDoc = new XmlDocument();                   //新建XML文档对象
            m_xmlDoc.Load(GT300CurrentDataBaseDir);                    //加载DataBase档

            XmlNode m_config = m_xmlDoc.SelectSingleNode("//CurrentConfigFile");
            XmlNode m_configfilename = m_xmlDoc.SelectSingleNode("//ConfigFileName");
            XmlNode m_configappname = m_xmlDoc.SelectSingleNode("//ConfigAppName");

            m_config.InnerText = configpath;                           //更新最后一次使用的配置档
            m_configfilename.InnerText = profile;
            m_configappname.InnerText = profile;

            m_xmlDoc.Save(GT300CurrentDataBaseDir);                    //保存信息
        }
        /// <summary>
        /// 读数据库，返回目前应用的配置文件
        /// </summary>
        /// <param name="DataBaseFileDir"></param>
        /// <returns></returns>
        public string ReadDataBase(string DataBaseFileDir)
        {
            // Returns CurrentConfigFile's text, a file name with extension such as "Game.xml", and
            // refills liConfigName and liConfigApp with one entry per ConfigFile. If MyDataBase is
            // missing, it returns an empty string and the lists stay empty.
            string m_configName = string.Empty;
            liConfigName.Clear();
            liConfigIcon.Clear();
            liConfigApp.Clear();

            XmlDocument m_xmlDoc = new XmlDocument();         //新建XML文档对象
            m_xmlDoc.Load(DataBaseFileDir);                  //加载DataBase档
            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MyDataBase");
            XmlNodeList xl = m_xmlDoc.SelectNodes("//ConfigFile");
            if (m_RootNode != null)
            {
                // Throws NullReferenceException when MyDataBase has no CurrentConfigFile child.
                m_configName = m_RootNode.SelectSingleNode("CurrentConfigFile").InnerText;
                foreach (XmlNode xn in xl)
                {
                    // Each ConfigFile needs both child elements, and the two lists stay
                    // index-aligned.
                    liConfigName.Add(xn.SelectSingleNode("ConfigFileName").InnerText);      //读当前数据库配置名
                    liConfigApp.Add(xn.SelectSingleNode("ConfigAppName").InnerText);        //读数据库的配置程序名
                }
            }
            return m_configName;
        }
        /// <summary>
        /// 合并字节
        /// </summary>
        /// <param name="outbyte"></param>
        /// <returns></returns>
        public string JoinByte(byte[] outbyte)
        {
            // Joins bytes as decimal text with single spaces, e.g. {1, 20, 255} gives "1 20 255";
            // an empty array gives an empty string. This is the same format WriteConfigDetail uses
            // for colors.
            string tempString = string.Empty;
            for (int i = 0; i < outbyte.Length; i++)
            {
                tempString += outbyte[i] + " ";
            }
            return tempString.Trim();
        }
        /// <summary>
        /// 找到按键映射的功能
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public string FindFuction(CommonEntity cmd)
        {
            // Returns the display text for a key's function by looking up a fixed entry of
            // CurrentLanguage. UsingID picks the case, and for 0xB9, 0xC7 and 0xFD the data values
            // pick the entry. For example, UsingID 0xFD with data 0x04, 0x2C, 0x1B gives
            // CurrentLanguage[48], the same values FouctionItem sets for choice 12. Unlisted codes
            // give entry 66; 0xA5 to 0xAA, 0xFB and unlisted data combinations give an empty
            // string.
            string returnstring = string.Empty;
            switch (cmd.UsingID)
            {
                case 0xB0:
                    returnstring = CurrentLanguage[36];
                    break;
                case 0xB1:
                    returnstring = CurrentLanguage[37];
                    break;
                case 0xB2:
                    returnstring = CurrentLanguage[38];
                    break;
                case 0xB3:
                    returnstring = CurrentLanguage[22];
                    break;
                case 0xB4:
                    returnstring = CurrentLanguage[23];
                    break;
                case 0xB5:
                    returnstring = CurrentLanguage[39];
                    break;
                case 0xB6:
                    returnstring = CurrentLanguage[40];
                    break;
                case 0xC4:
                    returnstring = CurrentLanguage[45];
                    break;//surper key
                case 0xC5:
                    returnstring = CurrentLanguage[46];
                    break;//surper key
                case 0xB7:
                    returnstring = CurrentLanguage[41];
                    break;//alt tab
                case 0xB8:
                    returnstring = CurrentLanguage[42];
                    break;
                case 0xB9:
                    // Only data values 0x03, 0x05 and 0xFF give text, matching FouctionItem
                    // choices 38, 39 and 40.
                    if (cmd.UsingDataOne == 0x03) returnstring = CurrentLanguage[62];//星DPI开关
                    if (cmd.UsingDataOne == 0x05) returnstring = CurrentLanguage[63];//DPI上调
                    if (cmd.UsingDataOne == 0xFF) returnstring = CurrentLanguage[64];//DPI下调
                    break;
                case 0x90:
                    returnstring = CurrentLanguage[29];
                    break;//左键
                case 0x91:
                    returnstring = CurrentLanguage[30];
                    break;//右键
                case 0x92:
                    returnstring = CurrentLanguage[34];
                    break;//中键
                case 0x93:
                    returnstring = CurrentLanguage[28];
                    break;
                case 0x94:
                    returnstring = CurrentLanguage[33];
                    break;
                case 0x96:
                    returnstring = CurrentLanguage[31];
                    break;
                case 0x95:
                    returnstring = CurrentLanguage[32];
                    break;
                case 0xA0:
                    returnstring = CurrentLanguage[27];
                    break;//无关
                case 0xA1:
                    returnstring = CurrentLanguage[50];
                    break;//按键关闭
                case 0xA2:
                    returnstring = CurrentLanguage[85];
                    break;
                case 0xA3:
                    returnstring = CurrentLanguage[24];
                    break;//启动或关主机
                case 0xA4:
                    returnstring = CurrentLanguage[51];
                    break;
                case 0xA5:
                    break;//无关
                case 0xA6:
                    break;
                case 0xA7:
                    break;
                case 0xA8:
                    break;
                case 0xA9:
                    break;
                case 0xAA:
                    break;
                case 0xC1:
                    returnstring = CurrentLanguage[44];
                    break;
                case 0xC0:
                    returnstring = CurrentLanguage[74];
                    break;
                case 0xC7:
                    // Data 0x00 to 0x03 pick the text; 0x01, 0x02 and 0x03 are set by FouctionItem
                    // choices 16, 43 and 18.
                    switch (cmd.UsingDataOne)
                    {
                        case 0x00: returnstring = CurrentLanguage[25];
                            break;
                        case 0x01: returnstring = CurrentLanguage[52];
                            break;
                        case 0x02: returnstring = CurrentLanguage[67];
                            break;
                        case 0x03: returnstring = CurrentLanguage[54];
                            break;
                    }
                    break;
                case 0xFD:
                    switch (cmd.UsingDataOne)
                    {
                        case 0x01:
                            // Each check needs both data values, and the third value must be zero
                            // for these four; they match FouctionItem choices 21 to 24.
                            if (cmd.UsingDataTwo == 0x06 && cmd.UsingDataThree == 0x00)
                            {
                                returnstring = CurrentLanguage[57];
                            }
                            if (cmd.UsingDataTwo == 0x19 && cmd.UsingDataThree == 0x00)
                            {
                                returnstring = CurrentLanguage[58];
                            }
                            if (cmd.UsingDataTwo == 0x1B && cmd.UsingDataThree == 0x00)
                            {
                                returnstring = CurrentLanguage[59];
                            }
                            if (cmd.UsingDataTwo == 0x1D && cmd.UsingDataThree == 0x00)
                            {
                                returnstring = CurrentLanguage[60];
                            }
                            break;
                        // With 0x2C as the second value, the third value picks the text. 0x2B with
                        // a zero third value gives entry 55, the same entry used for UsingID 0xD0.
                        case 0x04:
                            if (cmd.UsingDataThree == 0x1B && cmd.UsingDataTwo == 0x2C)
                            {
                                returnstring = CurrentLanguage[48];
                            }
                            if (cmd.UsingDataThree == 0x11 && cmd.UsingDataTwo == 0x2C)
                            {
                                returnstring = CurrentLanguage[49];
                            }
                            if (cmd.UsingDataTwo == 0x2B && cmd.UsingDataThree == 0x00)
                            {
                                returnstring = CurrentLanguage[55];
                            }
                            break;
                        // Zero second and third values give entry 53, which is what FouctionItem
                        // choice 17 leaves; the other pairs match choices 20, 45, 48 and 50.
                        case 0x08:
                            if (cmd.UsingDataTwo == 0x00 && cmd.UsingDataThree == 0x00)
                            {
                                returnstring = CurrentLanguage[53];
                            }
                            if (cmd.UsingDataTwo == 0x2B && cmd.UsingDataThree == 0x00)
                            {
                                returnstring = CurrentLanguage[56];
                            }
                            if (cmd.UsingDataTwo == 0x0A && cmd.UsingDataThree == 0x0F)
                            {
                                returnstring = CurrentLanguage[189];
                            }
                            if (cmd.UsingDataTwo == 0x0E && cmd.UsingDataThree == 0x00)
                            {
                                returnstring = CurrentLanguage[193];
                            }
                            if (cmd.UsingDataTwo == 0x04 && cmd.UsingDataThree == 0x00)
                            {
                                returnstring = CurrentLanguage[192];
                            }
                            break;
                        // These two pairs are the ones set by FouctionItem choices 46 and 47.
                        case 0x09:
                            if (cmd.UsingDataTwo == 0x0B && cmd.UsingDataThree == 0x07)
                            {
                                returnstring = CurrentLanguage[190];
                            }
                            if (cmd.UsingDataTwo == 0x0C && cmd.UsingDataThree == 0x3D)
                            {
                                returnstring = CurrentLanguage[191];
                            }
                            break;
                    }
                    break;
                case 0xFC:
                    returnstring = CurrentLanguage[65];
                    break;
                case 0xFB:
                    break;
                case 0xF0:
                case 0xF1:
                case 0xF2:
                case 0xF3:
                    {
                        // UsingID 0xF0 to 0xF3 are macro keys, and UsingDataOne holds the macro
                        // ID. The name comes first from the connected device's macro name list. If
                        // that name is empty, the macro in MacroList.MacroStructList whose name
                        // equals cmd.ConfigName is used. No match there, or an empty list, gives
                        // CurrentLanguage[1]; an exception from the first lookup is swallowed and
                        // leaves the text empty.
                        int id = cmd.UsingDataOne;
                        try
                        {
                            returnstring = DeviceInfo._628HID.myMouseMacroName.Find(var => var.MacroID == id).Name;
                            if (string.IsNullOrEmpty(returnstring))
                            {
                                // When the fallback finds no macro, Find returns null, and the
                                // resulting exception is caught below to give entry 1.
                                if (MacroList.MacroStructList.Count > 0)
                                {
                                    try
                                    {
                                        MacroStruct ms = MacroList.MacroStructList.Find(var => var.MacroID == id);
                                        if (string.IsNullOrEmpty(returnstring) || ms == null)
                                        {
                                            returnstring = MacroList.MacroStructList.Find(var => var.MacroName == cmd.ConfigName).MacroName;
                                        }
                                        else
                                        {
                                            returnstring = ms.MacroName;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        returnstring = CurrentLanguage[1];
                                    }
                                }
                                else
                                {
                                    returnstring = CurrentLanguage[1];
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                case 0xBA:
                    returnstring = CurrentLanguage[43];
                    break;
                case 0xD0:
                    returnstring = CurrentLanguage[55];
                    break;
                // Any code without a case gets the generic text in entry 66.
                default:
                    returnstring = CurrentLanguage[66];
                    break;
            }
            return returnstring;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Description"></param>
        /// <param name="CoEntity"></param>
        /// <param name="MacroID"></param>
        public bool FouctionItem(int Description, CommonEntity CoEntity, int MacroID)
        {
            // Turns the numbered choice in Description into a key function on CoEntity and returns
            // whether a function was set. A first switch clears UsingID and the four data values,
            // and a second switch writes the code and data for the choice. For example, choice 12
            // gives UsingID 0xFD with data 0x04, 0x2C, 0x1B, which FindFuction shows as
            // CurrentLanguage[48]. Choices 37, 42, 49 and 200, unlisted numbers, and choice 18
            // with a cancelled dialog return false, yet the clearing has already changed CoEntity.
            bool isSuccess = false;
            #region select fuction clear

            switch (Description)
            {
                // Choice 37 clears only UsingID when it is 192 (0xC0) and all five values
                // otherwise. Choice 41 keeps the entry when UsingID is 252 (0xFC) and clears it
                // otherwise. Choice 42 keeps it as it is.
                case 37:
                    if (CoEntity.UsingID == 192)
                    {
                        CoEntity.UsingID = 0x00;
                    }
                    else
                    {
                        CoEntity.UsingID = 0x00;
                        CoEntity.UsingDataTwo = 0x00;
                        CoEntity.UsingDataThree = 0x00;
                        CoEntity.UsingDataOne = 0x00;
                        CoEntity.UsingDataFour = 0x00;

                    }
                    break;
                case 41:
                    if (CoEntity.UsingID == 252)
                    { 
                    }
                    else
                    {
                        CoEntity.UsingID = 0x00;
                        CoEntity.UsingDataTwo = 0x00;
                        CoEntity.UsingDataThree = 0x00;
                        CoEntity.UsingDataOne = 0x00;
                        CoEntity.UsingDataFour = 0x00;

                    }
                    break;
                case 42:
                    break;
                default:
                    CoEntity.UsingID = 0x00;
                    CoEntity.UsingDataTwo = 0x00;
                    CoEntity.UsingDataThree = 0x00;
                    CoEntity.UsingDataOne = 0x00;
                    CoEntity.UsingDataFour = 0x00;
                    break;
            }

            #endregion
            // Values a case does not set stay zero from the clearing above; for example, choice 17
            // leaves data two and three at 0, which FindFuction reads as CurrentLanguage[53].
            switch (Description)
            {
                case 1:
                    CoEntity.UsingID = 0xA3;
                    isSuccess = true;
                    break;
                case 2:
                    CoEntity.UsingID = 0xB3;
                    isSuccess = true;
                    break;
                case 3:
                    CoEntity.UsingID = 0xB4;
                    isSuccess = true;
                    break;
                case 4:
                    CoEntity.UsingID = 0xC7;
                    isSuccess = true;
                    break;
                case 5:
                    CoEntity.UsingID = 0x93;
                    isSuccess = true;
                    break;
                case 6:
                    CoEntity.UsingID = 0x90;
                    isSuccess = true;
                    break;
                case 7:
                    CoEntity.UsingID = 0x91;
                    isSuccess = true;
                    break;
                case 8:
                    CoEntity.UsingID = 0x96;
                    isSuccess = true;
                    break;
                case 9:
                    CoEntity.UsingID = 0x95;
                    isSuccess = true;
                    break;
                case 10:
                    CoEntity.UsingID = 0x94;
                    isSuccess = true;
                    break;
                case 11:
                    CoEntity.UsingID = 0x92;
                    isSuccess = true;
                    break;
                case 12:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x04;
                    CoEntity.UsingDataTwo = 0x2C;
                    CoEntity.UsingDataThree = 0x1B;
                    isSuccess = true;
                    break;
                case 13:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x04;
                    CoEntity.UsingDataTwo = 0x2C;
                    CoEntity.UsingDataThree = 0x11;
                    isSuccess = true;
                    break;
                case 14:
                    CoEntity.UsingID = 0xA1;
                    isSuccess = true;
                    break;
                case 15:
                    CoEntity.UsingID = 0xA4;
                    isSuccess = true;
                    break;
                case 16:
                    CoEntity.UsingID = 0xC7;
                    CoEntity.UsingDataOne = 0x01;
                    isSuccess = true;
                    break;
                case 17:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x08;
                    isSuccess = true;
                    break;
                case 18:
                    // Choice 18 asks for a program file. Its full path is saved into the current
                    // profile's App attribute for this key before the code is set, so the profile
                    // file on disk changes even if the caller later drops CoEntity.
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Title = "Open";

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        String fileString = string.Empty;//文件路径
                        String fileNamempty = string.Empty;
                        string fileName = string.Empty;//文件名（带扩展名）
                        fileString = dlg.FileName;
                        fileName = Path.GetFileName(fileString);
                        fileNamempty = Path.GetFileNameWithoutExtension(fileString);
                        // SaveExePath edits the file at AppticonCurrentDir, so InitFile must have
                        // set that path first.
                        SaveExePath(AppticonCurrentDir, fileString, CoEntity.MouseIndex);
                        CoEntity.UsingID = 0xC7;
                        CoEntity.UsingDataOne = 0x03;
                        // The key index is cast to a byte, which keeps its low 8 bits: index 3 is
                        // stored as 3 and index 260 as 4.
                        CoEntity.UsingDataTwo = (byte)CoEntity.MouseIndex;
                        isSuccess = true;
                    }
                    else isSuccess = false;
                    break;
                case 19:
                    CoEntity.UsingID = 0xD0;
                    CoEntity.UsingDataOne = 0x04;
                    CoEntity.UsingDataTwo = 0x2B;
                    isSuccess = true;
                    break;
                case 20:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x08;
                    CoEntity.UsingDataTwo = 0x2B;
                    isSuccess = true;
                    break;
                case 21:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x01;
                    CoEntity.UsingDataTwo = 0x06;
                    isSuccess = true;
                    break;
                case 22:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x01;
                    CoEntity.UsingDataTwo = 0x19;
                    isSuccess = true;
                    break;
                case 23:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x01;
                    CoEntity.UsingDataTwo = 0x1B;
                    isSuccess = true;
                    break;
                case 24:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x01;
                    CoEntity.UsingDataTwo = 0x1D;
                    isSuccess = true;
                    break;
                case 25:
                    CoEntity.UsingID = 0xB0;
                    isSuccess = true;
                    break;
                case 26:
                    CoEntity.UsingID = 0xB1;
                    isSuccess = true;
                    break;
                case 27:
                    CoEntity.UsingID = 0xB2;
                    isSuccess = true;
                    break;
                case 28:
                    CoEntity.UsingID = 0xB5;
                    isSuccess = true;
                    break;
                case 29:
                    CoEntity.UsingID = 0xB6;
                    isSuccess = true;
                    break;
                case 31:
                    CoEntity.UsingID = 0xB7;
                    isSuccess = true;
                    break;
                case 30:
                    CoEntity.UsingID = 0xB8;
                    isSuccess = true;
                    break;
                case 32:
                    CoEntity.UsingID = 0xC1;
                    isSuccess = true;
                    break;
                case 33:
                    CoEntity.UsingID = 0xC4;
                    isSuccess = true;
                    break;
                case 34:
                    CoEntity.UsingID = 0xC5;
                    isSuccess = true;
                    break;
                case 35:
                    CoEntity.UsingID = 0xBA;
                    isSuccess = true;
                    break;
                case 37:
                    break;
                case 38:
                    CoEntity.UsingID = 0xB9;
                    CoEntity.UsingDataOne = 0x03;
                    isSuccess = true;
                    break;
                case 39:
                    CoEntity.UsingID = 0xB9;
                    CoEntity.UsingDataOne = 0x05;
                    isSuccess = true;
                    break;
                case 40:
                    CoEntity.UsingID = 0xB9;
                    CoEntity.UsingDataOne = 0xFF;
                    isSuccess = true;
                    break;
                case 41:
                    // Choice 41 sets no code but returns true; the entry is either kept (code 252)
                    // or left cleared.
                    isSuccess = true;
                    isSuccess = true;
                    break;
                case 42:
                    break;
                case 43:
                    CoEntity.UsingID = 0xC7;
                    CoEntity.UsingDataOne = 0x02;
                    isSuccess = true;
                    break;
                case 44:
                    CoEntity.UsingID = 0xA0;
                    isSuccess = true;
                    break;
                case 45:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x08;
                    CoEntity.UsingDataTwo = 0x0A;
                    CoEntity.UsingDataThree = 0x0F;
                    isSuccess = true;
                    break;
                case 46:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x09;
                    CoEntity.UsingDataTwo = 0x0B;
                    CoEntity.UsingDataThree = 0x07;
                    isSuccess = true;
                    break;
                case 47:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x09;
                    CoEntity.UsingDataTwo = 0x0C;
                    CoEntity.UsingDataThree = 0x3D;
                    isSuccess = true;
                    break;
                case 48:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x08;
                    CoEntity.UsingDataTwo = 0x0E;
                    isSuccess = true;
                    break;
                case 49:
                    break;
                case 50:
                    CoEntity.UsingID = 0xFD;
                    CoEntity.UsingDataOne = 0x08;
                    CoEntity.UsingDataTwo = 0x04;
                    isSuccess = true;
                    break;
                case 51:
                    // Choice 51 clears and reports success, whereas unlisted choices clear and
                    // report failure.
                    CoEntity.UsingID = 0x0;
                    CoEntity.UsingDataOne = 0x0;
                    CoEntity.UsingDataTwo = 0x0;
                    isSuccess = true;
                    break;
                case 52:
                    CoEntity.UsingID = 0xA2;//高低DPI切换
                    isSuccess = true;
                    break;
                case 200:
                    break;
                // Unlisted choices, including 36, return false after the clearing switch has
                // zeroed the entry.
                default:
                    isSuccess = false;
                    break;
            }
            return isSuccess;
        }
        /// <summary>
        /// 记录按键关联的应用程序路径
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="AppPath"></param>
        /// <param name="MouseIndex"></param>
        public void SaveExePath(string Path, string AppPath, int MouseIndex)
        {
            // Stores AppPath in the App attribute of the first KeyData whose MouseIndex equals
            // MouseIndex, then saves the profile. A key without an App attribute, a non-numeric
            // MouseIndex or a missing file raises an exception that is swallowed, and the file
            // stays as it was.
            try
            {
                XmlDocument m_xmlDoc = new XmlDocument();                //新建XML文档对象
                m_xmlDoc.Load(Path);                                 //加载XML档
                XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MySetUp");
                if (m_RootNode != null)
                {
                    // The loop stops at the first matching key, so a later key with the same
                    // MouseIndex keeps its App value.
                    foreach (XmlNode mn in m_RootNode)
                    {
                        if (mn.Attributes["MouseIndex"] != null)
                        {
                            if (Convert.ToInt32(mn.Attributes["MouseIndex"].Value) == MouseIndex)
                            {
                                mn.Attributes["App"].Value = AppPath;//记录应用程序路径
                                break;
                            }
                        }
                    }
                }
                m_xmlDoc.Save(Path);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="MouseIndex"></param>
        public void AppExPath(string Path, int MouseIndex)
        {
            // Launches the program stored in the App attribute of the first key with the given
            // MouseIndex through Process.Start; an empty path does nothing. Load sits outside the
            // try, so a missing or malformed profile throws to the caller, while errors in the
            // search or the launch are swallowed.
            XmlDocument m_xmlDoc = new XmlDocument();                //新建XML文档对象
            m_xmlDoc.Load(Path);                                 //加载XML档
            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MySetUp");
            try
            {
                if (m_RootNode != null)
                {
                    foreach (XmlNode mn in m_RootNode)
                    {
                        if (mn.Attributes["MouseIndex"] != null)
                        {
                            if (Convert.ToInt32(mn.Attributes["MouseIndex"].Value) == MouseIndex)
                            {
                                if (!String.IsNullOrEmpty(mn.Attributes["App"].Value)) Process.Start(mn.Attributes["App"].Value);//启动可执行文件
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// DPI值转换为HEX
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public int HexDPIConvert(int hex)
        {
            // Maps a DPI code to its DPI value in steps of 100 from 200 to 5000, e.g. 0x04 gives
            // 200, 0x24 gives 1600 and 0x73 gives 5000. A code not in the table gives 0.
            int returnhex = 0;
            switch (hex)
            {
                case 0x04:
                    returnhex = 200;
                    break;
                case 0x06:
                    returnhex = 300;
                    break;
                case 0x08:
                    returnhex = 400;
                    break;
                case 0x0B:
                    returnhex = 500;
                    break;
                case 0x0D:
                    returnhex = 600;
                    break;
                case 0x0F:
                    returnhex = 700;
                    break;
                case 0x12:
                    returnhex = 800;
                    break;
                case 0x14:
                    returnhex = 900;
                    break;
                case 0x16:
                    returnhex = 1000;
                    break;
                case 0x19:
                    returnhex = 1100;
                    break;
                case 0x1B:
                    returnhex = 1200;
                    break;
                case 0x1D:
                    returnhex = 1300;
                    break;
                case 0x20:
                    returnhex = 1400;
                    break;
                case 0x22:
                    returnhex = 1500;
                    break;
                case 0x24:
                    returnhex = 1600;
                    break;
                case 0x27:
                    returnhex = 1700;
                    break;
                case 0x29:
                    returnhex = 1800;
                    break;
                case 0x2B:
                    returnhex = 1900;
                    break;
                case 0x2E:
                    returnhex = 2000;
                    break;
                case 0x30:
                    returnhex = 2100;
                    break;
                case 0x32:
                    returnhex = 2200;
                    break;
                case 0x34:
                    returnhex = 2300;
                    break;
                case 0x37:
                    returnhex = 2400;
                    break;
                case 0x39:
                    returnhex = 2500;
                    break;
                case 0x3B:
                    returnhex = 2600;
                    break;
                case 0x3E:
                    returnhex = 2700;
                    break;
                case 0x40:
                    returnhex = 2800;
                    break;
                case 0x42:
                    returnhex = 2900;
                    break;
                case 0x45:
                    returnhex = 3000;
                    break;
                case 0x47:
                    returnhex = 3100;
                    break;
                case 0x49:
                    returnhex = 3200;
                    break;
                case 0x4C:
                    returnhex = 3300;
                    break;
                case 0x4e:
                    returnhex = 3400;
                    break;
                case 0x50:
                    returnhex = 3500;
                    break;
                case 0x53:
                    returnhex = 3600;
                    break;
                case 0x55:
                    returnhex = 3700;
                    break;
                case 0x57:
                    returnhex = 3800;
                    break;
                case 0x5A:
                    returnhex = 3900;
                    break;
                case 0x5C:
                    returnhex = 4000;
                    break;
                case 0x5E:
                    returnhex = 4100;
                    break;
                case 0x61:
                    returnhex = 4200;
                    break;
                case 0x63:
                    returnhex = 4300;
                    break;
                case 0x65:
                    returnhex = 4400;
                    break;
                case 0x68:
                    returnhex = 4500;
                    break;
                case 0x6A:
                    returnhex = 4600;
                    break;
                case 0x6C:
                    returnhex = 4700;
                    break;
                case 0x6F:
                    returnhex = 4800;
                    break;
                case 0x71:
                    returnhex = 4900;
                    break;
                case 0x73:
                    returnhex = 5000;
                    break;
            }
            return returnhex;
        }
        /// <summary>
        /// HEX转换为值
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public int HexConvertValue(int hex)
        {
            // Maps the same codes to a list index from 0 to 48, where index = (DPI - 200) / 100.
            // For example, 0x24, which is 1600 DPI, gives (1600 - 200) / 100 = 14. A code not in
            // the table also gives 0, the same result as 0x04, so the two cannot be told apart
            // from the result.
            int returnhex = 0;
            switch (hex)
            {
                case 0x04:
                    returnhex = 0;
                    break;
                case 0x06:
                    returnhex = 1;
                    break;
                case 0x08:
                    returnhex = 2;
                    break;
                case 0x0B:
                    returnhex = 3;
                    break;
                case 0x0D:
                    returnhex = 4;
                    break;
                case 0x0F:
                    returnhex = 5;
                    break;
                case 0x12:
                    returnhex = 6;
                    break;
                case 0x14:
                    returnhex = 7;
                    break;
                case 0x16:
                    returnhex = 8;
                    break;
                case 0x19:
                    returnhex = 9;
                    break;
                case 0x1B:
                    returnhex = 10;
                    break;
                case 0x1D:
                    returnhex = 11;
                    break;
                case 0x20:
                    returnhex = 12;
                    break;
                case 0x22:
                    returnhex = 13;
                    break;
                case 0x24:
                    returnhex = 14;
                    break;
                case 0x27:
                    returnhex = 15;
                    break;
                case 0x29:
                    returnhex = 16;
                    break;
                case 0x2B:
                    returnhex = 17;
                    break;
                case 0x2E:
                    returnhex = 18;
                    break;
                case 0x30:
                    returnhex = 19;
                    break;
                case 0x32:
                    returnhex = 20;
                    break;
                case 0x34:
                    returnhex = 21;
                    break;
                case 0x37:
                    returnhex = 22;
                    break;
                case 0x39:
                    returnhex = 23;
                    break;
                case 0x3B:
                    returnhex = 24;
                    break;
                case 0x3E:
                    returnhex = 25;
                    break;
                case 0x40:
                    returnhex = 26;
                    break;
                case 0x42:
                    returnhex = 27;
                    break;
                case 0x45:
                    returnhex = 28;
                    break;
                case 0x47:
                    returnhex = 29;
                    break;
                case 0x49:
                    returnhex = 30;
                    break;
                case 0x4C:
                    returnhex = 31;
                    break;
                case 0x4e:
                    returnhex = 32;
                    break;
                case 0x50:
                    returnhex = 33;
                    break;
                case 0x53:
                    returnhex = 34;
                    break;
                case 0x55:
                    returnhex = 35;
                    break;
                case 0x57:
                    returnhex = 36;
                    break;
                case 0x5A:
                    returnhex = 37;
                    break;
                case 0x5C:
                    returnhex = 38;
                    break;
                case 0x5E:
                    returnhex = 39;
                    break;
                case 0x61:
                    returnhex = 40;
                    break;
                case 0x63:
                    returnhex = 41;
                    break;
                case 0x65:
                    returnhex = 42;
                    break;
                case 0x68:
                    returnhex = 43;
                    break;
                case 0x6A:
                    returnhex = 44;
                    break;
                case 0x6C:
                    returnhex = 45;
                    break;
                case 0x6F:
                    returnhex = 46;
                    break;
                case 0x71:
                    returnhex = 47;
                    break;
                case 0x73:
                    returnhex = 48;
                    break;
            }
            return returnhex;
        }
        /// <summary>
        /// 值转换为HEX
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public int ValueConvertHex(int Value)
        {
            // Inverse of HexConvertValue: index 14 gives 0x24, and
            // ValueConvertHex(HexConvertValue(c)) returns c for every code in the table. Indexes
            // outside 0 to 48 give 0, which is not a code in the table.
            int returnValue = 0;
            switch (Value)
            {
                case 0:
                    returnValue = 0x04;
                    break;
                case 1:
                    returnValue = 0x06;
                    break;
                case 2:
                    returnValue = 0x08;
                    break;
                case 3:
                    returnValue = 0x0B;
                    break;
                case 4:
                    returnValue = 0x0D;
                    break;
                case 5:
                    returnValue = 0x0F;
                    break;
                case 6:
                    returnValue = 0x12;
                    break;
                case 7:
                    returnValue = 0x14;
                    break;
                case 8:
                    returnValue = 0x16;
                    break;
                case 9:
                    returnValue = 0x19;
                    break;
                case 10:
                    returnValue = 0x1B;
                    break;
                case 11:
                    returnValue = 0x1D;
                    break;
                case 12:
                    returnValue = 0x20;
                    break;
                case 13:
                    returnValue = 0x22;
                    break;
                case 14:
                    returnValue = 0x24;
                    break;
                case 15:
                    returnValue = 0x27;
                    break;
                case 16:
                    returnValue = 0x29;
                    break;
                case 17:
                    returnValue = 0x2B;
                    break;
                case 18:
                    returnValue = 0x2E;
                    break;
                case 19:
                    returnValue = 0x30;
                    break;
                case 20:
                    returnValue = 0x32;
                    break;
                case 21:
                    returnValue = 0x34;
                    break;
                case 22:
                    returnValue = 0x37;
                    break;
                case 23:
                    returnValue = 0x39;
                    break;
                case 24:
                    returnValue = 0x3B;
                    break;
                case 25:
                    returnValue = 0x3E;
                    break;
                case 26:
                    returnValue = 0x40;
                    break;
                case 27:
                    returnValue = 0x42;
                    break;
                case 28:
                    returnValue = 0x45;
                    break;
                case 29:
                    returnValue = 0x47;
                    break;
                case 30:
                    returnValue = 0x49;
                    break;
                case 31:
                    returnValue = 0x4C;
                    break;
                case 32:
                    returnValue = 0x4E;
                    break;
                case 33:
                    returnValue = 0x50;
                    break;
                case 34:
                    returnValue = 0x53;
                    break;
                case 35:
                    returnValue = 0x55;
                    break;
                case 36:
                    returnValue = 0x57;
                    break;
                case 37:
                    returnValue = 0x5A;
                    break;
                case 38:
                    returnValue = 0x5C;
                    break;
                case 39:
                    returnValue = 0x5E;
                    break;
                case 40:
                    returnValue = 0x61;
                    break;
                case 41:
                    returnValue = 0x63;
                    break;
                case 42:
                    returnValue = 0x65;
                    break;
                case 43:
                    returnValue = 0x68;
                    break;
                case 44:
                    returnValue = 0x6A;
                    break;
                case 45:
                    returnValue = 0x6C;
                    break;
                case 46:
                    returnValue = 0x6F;
                    break;
                case 47:
                    returnValue = 0x71;
                    break;
                case 48:
                    returnValue = 0x73;
                    break;
            }
            return returnValue;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public int TextConvertValue(int text)
        {
            // Maps a DPI value to the same index, e.g. 1600 gives 14. Only exact multiples of 100
            // from 200 to 5000 match, so 1650 or 100 give 0, the index of 200.
            int returntext = 0;
            switch (text)
            {
                case 200:
                    returntext = 0;
                    break;
                case 300:
                    returntext = 1;
                    break;
                case 400:
                    returntext = 2;
                    break;
                case 500:
                    returntext = 3;
                    break;
                case 600:
                    returntext = 4;
                    break;
                case 700:
                    returntext = 5;
                    break;
                case 800:
                    returntext = 6;
                    break;
                case 900:
                    returntext = 7;
                    break;
                case 1000:
                    returntext = 8;
                    break;
                case 1100:
                    returntext = 9;
                    break;
                case 1200:
                    returntext = 10;
                    break;
                case 1300:
                    returntext = 11;
                    break;
                case 1400:
                    returntext = 12;
                    break;
                case 1500:
                    returntext = 13;
                    break;
                case 1600:
                    returntext = 14;
                    break;
                case 1700:
                    returntext = 15;
                    break;
                case 1800:
                    returntext = 16;
                    break;
                case 1900:
                    returntext = 17;
                    break;
                case 2000:
                    returntext = 18;
                    break;
                case 2100:
                    returntext = 19;
                    break;
                case 2200:
                    returntext = 20;
                    break;
                case 2300:
                    returntext = 21;
                    break;
                case 2400:
                    returntext = 22;
                    break;
                case 2500:
                    returntext = 23;
                    break;
                case 2600:
                    returntext = 24;
                    break;
                case 2700:
                    returntext = 25;
                    break;
                case 2800:
                    returntext = 26;
                    break;
                case 2900:
                    returntext = 27;
                    break;
                case 3000:
                    returntext = 28;
                    break;
                case 3100:
                    returntext = 29;
                    break;
                case 3200:
                    returntext = 30;
                    break;
                case 3300:
                    returntext = 31;
                    break;
                case 3400:
                    returntext = 32;
                    break;
                case 3500:
                    returntext = 33;
                    break;
                case 3600:
                    returntext = 34;
                    break;
                case 3700:
                    returntext = 35;
                    break;
                case 3800:
                    returntext = 36;
                    break;
                case 3900:
                    returntext = 37;
                    break;
                case 4000:
                    returntext = 38;
                    break;
                case 4100:
                    returntext = 39;
                    break;
                case 4200:
                    returntext = 40;
                    break;
                case 4300:
                    returntext = 41;
                    break;
                case 4400:
                    returntext = 42;
                    break;
                case 4500:
                    returntext = 43;
                    break;
                case 4600:
                    returntext = 44;
                    break;
                case 4700:
                    returntext = 45;
                    break;
                case 4800:
                    returntext = 46;
                    break;
                case 4900:
                    returntext = 47;
                    break;
                case 5000:
                    returntext = 48;
                    break;
            }
            return returntext;
        }

        /// <summary>
        /// 删除指定Macro
        /// </summary>
        /// <param name="ID"></param>
        public void DelMacro(string Profile, int ID)
        {
            // Removes every macro entry whose MacroID text equals ID, walking backwards so that
            // removals do not shift entries still to be checked. The profile must have a MyMacros
            // element, and every entry must have a MacroID attribute.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(Profile);								        //加载XML档

            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            for (int n = m_MacrosNode.ChildNodes.Count - 1; n >= 0; n--)
            {
                XmlNode mmn = m_MacrosNode.ChildNodes[n];
                // Text and comment nodes have null Attributes and are passed over.
                if (mmn.Attributes != null)
                {
                    if (mmn.Attributes["MacroID"].Value == ID.ToString())
                    {
                        m_MacrosNode.RemoveChild(mmn);
                    }
                }
            }
            m_xmlDoc.Save(Profile);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        public void DelMacro(string Profile, string name)
        {
            // Same as the ID overload, but matching on MacroName. Every entry with that name goes,
            // whatever its ID.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(Profile);								        //加载XML档

            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            for (int n = m_MacrosNode.ChildNodes.Count - 1; n >= 0; n--)
            {
                XmlNode mmn = m_MacrosNode.ChildNodes[n];
                if (mmn.Attributes != null)
                {
                    if (mmn.Attributes["MacroName"].Value == name.ToString())
                    {
                        m_MacrosNode.RemoveChild(mmn);
                    }
                }
            }
            m_xmlDoc.Save(Profile);
        }
        /// <summary>
        /// 删除所有Macro
        /// </summary>
        public void DelMacroAll(string Profile)
        {
            // XmlNode.RemoveAll drops every child of MyMacros and also its own attributes, leaving
            // an empty element. A profile without MyMacros throws NullReferenceException.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(Profile);								        //加载XML档

            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");
            m_MacrosNode.RemoveAll();
            m_xmlDoc.Save(Profile);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="MacroID"></param>
        public bool IsMacro(string Profile, int MacroID)
        {
            // True when any entry's MacroID equals MacroID. The loop does not stop at the first
            // match, but the result is the same either way.
            bool returnbool = false;
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(Profile);								        //加载XML档

            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            foreach (XmlNode mmn in m_MacrosNode)
            {
                if (mmn.Attributes != null)
                {
                    if (mmn.Attributes["MacroID"].Value == MacroID.ToString())
                    {
                        returnbool = true;
                    }
                }
            }
            return returnbool;
        }
        /// <summary>
        /// 配置档记录更新消息
        /// </summary>
        public void UpdateSaveInfro(string Profile, string Ver)
        {
            // Records a version as updated. When the profile has no MyUpdateVer, one is added to
            // the root with a single Ver holding Ver and Update "True"; otherwise the first Ver
            // with the same text is marked "True". If MyUpdateVer exists but has no matching Ver,
            // nothing is added and the file is saved unchanged.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(Profile);								        //加载XML档

            XmlNode m_UpDateVer = m_xmlDoc.SelectSingleNode("//MyUpdateVer");
            if (m_UpDateVer == null)
            {
                XmlElement MyUpDateVerPath = m_xmlDoc.CreateElement("MyUpdateVer");
                XmlElement PVer = m_xmlDoc.CreateElement("Ver");
                PVer.InnerText = Ver;
                // The attribute holds the string "True", which UpdateDefault compares exactly.
                PVer.SetAttribute("Update", "True");
                MyUpDateVerPath.AppendChild(PVer);
                m_xmlDoc.DocumentElement.AppendChild(MyUpDateVerPath);
            }
            else
            {
                foreach (XmlNode mm in m_UpDateVer)
                {
                    if (mm.InnerText == Ver)
                    {
                        mm.Attributes["Update"].Value = "True";
                        break;
                    }
                }
            }
            m_xmlDoc.Save(Profile);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool UpdateDefault(string Profile, string Ver)
        {
            // Read-only check that pairs with UpdateSaveInfro: true only when MyUpdateVer holds a
            // Ver whose text equals Ver and whose Update attribute is exactly "True". The file is
            // not modified.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(Profile);								        //加载XML档

            XmlNode m_UpDateVer = m_xmlDoc.SelectSingleNode("//MyUpdateVer");
            if (m_UpDateVer == null)
            {
                return false;
            }
            else
            {
                foreach (XmlNode mm in m_UpDateVer)
                {
                    if (mm.InnerText == Ver)
                    {
                        if (mm.Attributes["Update"].Value == "True")
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// 修改档名
        /// </summary>
        /// <param name="SrcPath"></param>
        /// <param name="DesPath"></param>
        /// <returns></returns>
        public bool ModifyFileName(string SrcPath, string DesPath)
        {
            // Renames or moves a file with File.Move. It returns false when the source is missing
            // or the move throws, which includes the case of a file already at DesPath.
            try
            {
                if (File.Exists(SrcPath))
                {
                    File.Move(SrcPath, DesPath);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 
        /// PC打开宏
        /// </summary>
        /// <param name="SrcPath"></param>
        /// <returns></returns>
        public List<MacroStruct> FindMacroPC(string SrcPath, string DeviceType)
        {
            // Lists all macros of a profile file, applied or not, but only when its MySetUp
            // DriverType equals DeviceType; otherwise the list is empty. A file without MySetUp or
            // DriverType throws NullReferenceException. A missing Apply counts as not applied, and
            // key text is trimmed before splitting.
            List<MacroStruct> MacroList = new List<MacroStruct>();
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            // As in isXMl, loading fetches no external resources that the file refers to.
            m_xmlDoc.XmlResolver = null;
            m_xmlDoc.Load(SrcPath);								        //加载XML档
            XmlNode m_node = m_xmlDoc.SelectSingleNode("//MySetUp");

            if (m_node.Attributes["DriverType"].Value != DeviceType)
            {
                return MacroList;
            }

            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");
            if (m_MacrosNode != null)
            {
                foreach (XmlNode m in m_MacrosNode)
                {
                    if (m.Attributes["MacroName"] != null)
                    {
                        MacroStruct ms = new MacroStruct();
                        ms.MacroName = m.Attributes["MacroName"].Value;
                        ms.MacroID = Convert.ToInt32(m.Attributes["MacroID"].Value);
                        if (m.Attributes["Apply"] == null)
                        {
                            ms.IsApply = false;
                        }
                        else ms.IsApply = m.Attributes["Apply"].Value == "1" ? true : false;
                        ms.KeyList = new ArrayList(m.InnerText.Trim().Split(' '));
                        MacroList.Add(ms);
                    }
                }
            }
            return MacroList;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SrcPath"></param>
        /// <param name="Name"></param>
        public void ModifyMacroID(string SrcPath, string Name, int NewID)
        {
            // Gives every macro named Name the ID NewID and sets its Apply to "1" when that
            // attribute exists; entries without Apply stay without it. The file is saved only when
            // MyMacros exists.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(SrcPath);								        //加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");
            if (m_MacrosNode != null)
            {
                foreach (XmlNode m in m_MacrosNode)
                {
                    if (m.Attributes["MacroName"] != null)
                    {
                        if (m.Attributes["MacroName"].Value == Name)
                        {
                            m.Attributes["MacroID"].Value = NewID.ToString();
                            if (m.Attributes["Apply"] != null)
                            {
                                m.Attributes["Apply"].Value = "1";
                            }
                        }
                    }
                }
                m_xmlDoc.Save(SrcPath);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SrcPath"></param>
        public void ModifyKey(string SrcPath, string Name, int NewID, int MouseIndex)
        {
            // Points a key at a new macro ID: each KeyData with the given MouseIndex whose text is
            // Name gets UsingDataOne = NewID. ReadCurrentProfile links keys to macros through this
            // value, so it must equal the macro's MacroID, as set by ModifyMacroID, for the link
            // to hold.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(SrcPath);								        //加载XML档
            XmlNode m_RootNode = m_xmlDoc.SelectSingleNode("//MySetUp");
            if (m_RootNode != null)
            {
                for (int i = 0; i < m_RootNode.ChildNodes.Count; i++)  //内xml所有节点,遍历所有子节点
                {
                    if (m_RootNode.ChildNodes[i].Attributes["MouseIndex"] != null)
                    {
                        // Both the key index and the key's text must match, so a key with the same
                        // index that names a different function is left alone.
                        if (m_RootNode.ChildNodes[i].Attributes["MouseIndex"].Value == MouseIndex.ToString() && m_RootNode.ChildNodes[i].InnerText == Name)
                        {
                            m_RootNode.ChildNodes[i].Attributes["UsingDataOne"].Value = NewID.ToString();
                        }
                    }
                }
                m_xmlDoc.Save(SrcPath);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SrcPath"></param>
        /// <param name="Name"></param>
        /// <param name="ID"></param>
        public void ModifyMacroApply(string SrcPath, string Name, int ID)
        {
            // Sets Apply "0" on each macro that has both the given name and the given ID; an entry
            // with that name but another ID is left alone. A matching entry without Apply throws
            // NullReferenceException.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(SrcPath);								        //加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            if (m_MacrosNode != null)
            {
                foreach (XmlNode m in m_MacrosNode)
                {
                    if (m.Attributes["MacroName"] != null)
                    {
                        if (m.Attributes["MacroName"].Value == Name && m.Attributes["MacroID"].Value == ID.ToString())
                        {
                            m.Attributes["Apply"].Value = "0";
                        }
                    }
                }
                m_xmlDoc.Save(SrcPath);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SrcPath"></param>
        public void ModifyMacroApplyAll(string SrcPath)
        {
            // Sets Apply "0" on every named macro that has the attribute, so afterwards no entry
            // counts as applied for the Read methods.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(SrcPath);								        //加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");

            if (m_MacrosNode != null)
            {
                foreach (XmlNode m in m_MacrosNode)
                {
                    if (m.Attributes["MacroName"] != null)
                    {
                        if (m.Attributes["Apply"] != null) m.Attributes["Apply"].Value = "0";
                    }
                }
                m_xmlDoc.Save(SrcPath);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SrcPath"></param>
        /// <param name="MacroName"></param>
        public void DeleteMacro(string SrcPath, int MacroID, string MacroName)
        {
            // Removes macros by name: the first test needs both ID and name to match, the second
            // the name alone, so every entry named MacroName goes whatever its ID, and all other
            // entries stay. The reverse walk keeps removals from shifting entries not yet visited.
            XmlDocument m_xmlDoc = new XmlDocument();					//新建XML文档对象
            m_xmlDoc.Load(SrcPath);								        //加载XML档
            XmlNode m_MacrosNode = m_xmlDoc.SelectSingleNode("//MyMacros");
            if (m_MacrosNode != null)
            {
                for (int n = m_MacrosNode.ChildNodes.Count - 1; n >= 0; n--)
                {
                    XmlNode m = m_MacrosNode.ChildNodes[n];
                    if (m.Attributes["MacroID"].Value == MacroID.ToString() && m.Attributes["MacroName"].Value == MacroName)
                    {
                        m_MacrosNode.RemoveChild(m);
                    }
                    else
                    {
                        if (m.Attributes["MacroName"].Value == MacroName)
                        {
                            m_MacrosNode.RemoveChild(m);
                        }
                    }
                }
                m_xmlDoc.Save(SrcPath);
            }
        }
    }
    #endregion
}
