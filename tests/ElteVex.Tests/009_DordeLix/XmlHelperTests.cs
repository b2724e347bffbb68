using System.Collections.Generic;
using System.IO;
using DordeLix;
using IxdaDex;
using Xunit;

namespace Tests_DordeLix
{
    public class XmlHelperTests
    {
        public XmlHelperTests()
        {
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(XmlHelper).Assembly.Location), "Config_BribetorKB"));
        }

        [Fact]
        public void DefaultProfile_WrittenThenRead()
        {
            XmlHelper.getInstance().CreateDefaultProfile(7);

            KeyAssignmentInfo info = XmlHelper.getInstance().ReadProfile(7);

            Assert.Equal(128, info.keyAssignmentList.Count);
            Assert.Equal("-1", info.keyAssignmentList[127].strKeyboardFuncKeyLocation);
            Assert.Equal("0", info.keyAssignmentList[0].strDisable);

            info.keyAssignmentList[9].strAssignedMacroName = "combo";
            XmlHelper.getInstance().WriteProfile(7, info);
            Assert.Equal("combo", XmlHelper.getInstance().ReadProfile(7).keyAssignmentList[9].strAssignedMacroName);
        }

        [Fact]
        public void CustomEffectProfile_WrittenThenRead()
        {
            var info = new CustomEffectInfo { customEffectSettings = new List<CustomEffectSettings> { new CustomEffectSettings(), new CustomEffectSettings() } };
            info.customEffectSettings[1].strSingleDouble = "1";

            XmlHelper.getInstance().WriteCustomEffectProfile(3, info);

            CustomEffectInfo read = XmlHelper.getInstance().ReadCustomEffectProfile(3);
            Assert.Equal(2, read.customEffectSettings.Count);
            Assert.Equal("1", read.customEffectSettings[1].strSingleDouble);
        }
    }
}
