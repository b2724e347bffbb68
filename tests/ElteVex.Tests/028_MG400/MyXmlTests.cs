using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Common;
using MG400;
using Xunit;

namespace Tests_MG400
{
    // The profile and database XML of the mouse library that the firmware tool carries (MyXML).
    public class MyXmlTests
    {
        static string TempFile()
        {
            return Path.Combine(Path.GetTempPath(), "mg400_" + Guid.NewGuid().ToString("N") + ".xml");
        }

        static AdvancedSettingEntity Settings(int lv1, int lv2, int lv3, int lv4)
        {
            return new AdvancedSettingEntity { DPIOne = 18, DPITwo = 36, DPIThree = 73, DPIFour = 115, DPISnapSwich = 18,
                DPILv1State = lv1, DPILv2State = lv2, DPILv3State = lv3, DPILv4State = lv4, CurrentDPILevel = 2, ReportRate = 4 };
        }

        // A profile saved, then updated with levels 2 and 3 enabled: each read gives back what was saved.
        [Fact]
        public void SavedProfile_ReadsBackItsLightModeCustomFrameAndDpiLevels()
        {
            string file = TempFile();
            var xml = new MyXML();
            var led = new LEDentity { Mode = LEDentity.LightMode.Breather, ColorBuff = new byte[] { 255, 0, 0 }, ColorCycleFrame = 30, customerFrame = 5 };
            xml.WriteConfigDetail(file, xml.InitConfigArray("P1.xml", 0x0F, true, Settings(1, 1, 1, 1)), new List<CommonEntity>(), led);

            xml.ReadCurrentProfile(file);
            Assert.Equal(LEDentity.LightMode.Breather, xml.MyLEDentity.Mode);
            Assert.Equal(30, xml.MyLEDentity.ColorCycleFrame);
            Assert.Equal(5, xml.MyLEDentity.customerFrame);

            xml.UpdateCurrentProfile(file, new List<CommonEntity>(), Settings(0, 1, 1, 0), led);
            xml.ReadCurrentProfile(file);
            AdvancedSettingEntity read = xml.MyAdSetting;
            Assert.Equal(new[] { 0, 1, 1, 0 }, new[] { read.DPILv1State, read.DPILv2State, read.DPILv3State, read.DPILv4State });
        }

        static string MacroProfile(params string[] macros)
        {
            string file = TempFile();
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Config><MySetUp DriverType=\"MG628UA\" /><MyMacros>"
                + string.Concat(macros.Select(m => m.Split(',')).Select(m => "<MacroRoot MacroName=\"" + m[0] + "\" MacroID=\"" + m[1] + "\" Apply=\"1\"><Macro>4 30 1</Macro></MacroRoot>"))
                + "</MyMacros></Config>");
            return file;
        }

        static string[] Macros(string file)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            return doc.SelectNodes("//MacroRoot").Cast<XmlNode>()
                      .Select(n => n.Attributes["MacroName"].Value + "," + n.Attributes["MacroID"].Value + "," + n.Attributes["Apply"].Value).ToArray();
        }

        // Updating the first macro resets every other one; updating one whose ID and name stand in two entries replaces both.
        [Fact]
        public void UpdatingAMacro_ReachesEveryEntryAfterTheOneRemoved()
        {
            var xml = new MyXML();
            var mst = new MacroStruct { MacroName = "A", MacroID = 1, KeyList = new System.Collections.ArrayList { "4", "30", "1" } };

            MyXML.AppticonCurrentDir = MacroProfile("A,1", "B,2", "C,3");
            xml.UpdateProfileMacro(mst);
            Assert.Equal(new[] { "B,2,0", "C,3,0", "A,1,0" }, Macros(MyXML.AppticonCurrentDir));

            MyXML.AppticonCurrentDir = MacroProfile("B,1", "A,2", "C,3");
            xml.UpdateProfileMacro(mst, 1);
            Assert.Equal(new[] { "C,3,1", "A,1,1" }, Macros(MyXML.AppticonCurrentDir));
        }

        // The database read twice lists each profile's program once.
        [Fact]
        public void ReadDataBase_Twice_ListsEachProgramOnce()
        {
            string file = TempFile();
            var xml = new MyXML();
            xml.CreateDataBaseXML(file, "P1.xml");

            Assert.Equal("P1.xml", xml.ReadDataBase(file));
            xml.ReadDataBase(file);

            Assert.Equal(xml.liConfigName.Count, xml.liConfigApp.Count);
        }
    }
}
