using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The web dispatcher makes "<RequestType>CmdHandler" through CommonObjectFactory and hands it
    // the page's RequestDO; the User handler runs the sub-handler mapped to Command.
    public class UserCmdHandlerTests
    {
        [Fact]
        public void CommandWithNoHandlerComesBackAsTheHandlersError()
        {
            var handler = (IClientCmdHandler)CommonObjectFactory.CreateObject("User" + "CmdHandler");
            var request = new RequestDO
            {
                RequestType = "User",
                RequestGuid = "7f1c",
                Command = "NoSuchCommand",
                Parameters = new List<CommandParameterDO>()
            };

            ResponseDO response = handler.Process(request);

            Assert.True(response.Error);
            Assert.False(string.IsNullOrEmpty(response.Data as string));
            Assert.Equal("User", response.RequestType);
            Assert.Equal("7f1c", response.RequestGuid);
            Assert.Equal("NoSuchCommand", response.Command);
        }
    }
}
