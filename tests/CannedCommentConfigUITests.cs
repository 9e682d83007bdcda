using System;
using System.Collections.Generic;
using System.IO;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The canned-comment settings screen: CannedCommentConfigUICmdHandler, made as the web dispatcher
    // makes it, finds the sub-handler by the command's name; a command no handler names comes back
    // as the handler's own "invalid command" answer for the same request.
    public class CannedCommentConfigUITests
    {
        public CannedCommentConfigUITests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Configuration");
        }

        [Fact]
        public void UnknownCommandIsAnsweredAsInvalid()
        {
            var handler = (IClientCmdHandler)CommonObjectFactory.CreateObject("CannedCommentConfigUI" + "CmdHandler");
            var request = new RequestDO
            {
                RequestType = "CannedCommentConfigUI",
                RequestGuid = "c0ffee",
                Command = "NoSuchCommand",
                Parameters = new List<CommandParameterDO>()
            };

            ResponseDO response = handler.Process(request);

            Assert.Equal("c0ffee", response.RequestGuid);
            Assert.Equal("NoSuchCommand", response.Command);
            Assert.Equal(CommonLabelConstants.InvalidCommand, response.Data);
        }
    }
}
