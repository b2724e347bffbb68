using FW_Upgrade_503;
using Xunit;

namespace Tests_FWUpgrade503
{
    public class UpgradeRequestTests
    {
        [Fact]
        public void CommandLine_SilentOnlyWithDashS()
        {
            Assert.True(new UpgradeRequest(new[] { "-S " }).bSilent);
            Assert.False(new UpgradeRequest(new[] { "-x" }).bSilent);
            Assert.False(new UpgradeRequest(null).bSilent);
        }
    }
}
