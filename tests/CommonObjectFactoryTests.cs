using System;
using Cytebex.POC.DM.ContactsMgrUIService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The short names the program hands CommonObjectFactory: the web dispatcher's RequestType +
    // "CmdHandler", and the manager names of ObjectNames, which carry a "DM." prefix.
    public class CommonObjectFactoryTests
    {
        [Fact]
        public void HandlerAndManagerNamesMakeTheProjectsClasses()
        {
            Assert.IsType<ContactsMgrUICmdHandler>(CommonObjectFactory.CreateObject("ContactsMgrUI" + "CmdHandler"));
            Assert.IsType<GlobalMgr>(CommonObjectFactory.CreateObject(ObjectNames.GlobalMgr));
        }

        // InvalidCmdHandler is the name of a class in several UI service parts.
        [Fact]
        public void NameOfNoClassOrOfSeveralIsRefused()
        {
            Exception e = Assert.Throws<Exception>(() => CommonObjectFactory.CreateObject("NoSuchCmdHandler"));
            Assert.Contains("NoSuchCmdHandler", e.Message);
            Assert.Throws<Exception>(() => CommonObjectFactory.CreateObject("InvalidCmdHandler"));
        }
    }
}
