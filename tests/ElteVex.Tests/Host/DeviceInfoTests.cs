using System.Collections.Generic;
using System.IO;
using ElteVex;
using Xunit;

namespace Tests_Host
{
    public class DeviceInfoTests
    {
        [Fact]
        public void QueryWithoutVersion_GoesOnPastAConfigThatFails()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "Mouse", "A"));
            Directory.CreateDirectory(Path.Combine(root, "Mouse", "B"));
            // the scan's own order: the failing config goes in the first folder it meets, a good one in the next
            string[] dirs = Directory.GetDirectories(Path.Combine(root, "Mouse"));
            File.WriteAllText(Path.Combine(dirs[0], "config.ini"),
                "[Config]\r\nCommunication Interface=USB\r\nModel Name=FIRST\r\n[FW Update]\r\nTimeout=ten\r\n");
            File.WriteAllText(Path.Combine(dirs[1], "config.ini"),
                "[Config]\r\nCommunication Interface=USB\r\nModel Name=SECOND\r\n[FW Update]\r\nTimeout=10\r\n");

            List<Define.DeviceInfo> found = new DeviceInfo { MODULE_DIR = root }.Query_WithoutVersion("Mouse");

            Assert.Contains(found, d => d.MODEL_NAME == "SECOND");
        }
    }
}
