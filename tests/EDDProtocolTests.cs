using Cytebex.POC.Common.EDDProtocol;
using Xunit;

namespace Cytebex.Tests
{
    // 008's EDD protocol messages as its translators read and write them.
    public class EDDProtocolTests
    {
        // A CONNECT to a port above 32767 (a valid TCP port) is read with its port.
        [Fact]
        public void ACONNECTToAHighPortIsReadWithItsPort()
        {
            var connect = (ConnectMessageDO)new ConnectMessageTranslator().FromMessage("CONNECT", "49152");

            Assert.Equal(49152, connect.Port);
            Assert.Equal("7|CONNECT 49152", new ConnectMessageTranslator().ToMessage(connect));
        }
    }
}
