using Delta;
using Tests_Theta;
using Xunit;

namespace Tests_Delta
{
    // Delta.dll builds 040_Theta's Protocol and UniversalInterface by link, in namespace Delta: the host's calls reach
    // the headset (FakeHeadset, in place of AudioLEDCtrl.dll) through Delta's own Protocol.
    [Collection("Headset LED")]
    public class DeltaTests
    {
        [Fact]
        public void HostSyncReachesTheHeadsetThroughDeltasProtocol()
        {
            FakeHeadset headset = new FakeHeadset().Attach(Protocol.getInstance());
            UniversalInterface host = new UniversalInterface();

            host.SetFrame(2, 11);

            Assert.Equal(11, headset.Frame);
            Assert.Equal(11, host.GetFrame(2));
            Assert.Equal("Delta.Protocol", typeof(Protocol).FullName);
        }
    }
}
