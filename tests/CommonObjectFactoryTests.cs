using System;
using System.IO;
using Cytebex.POC.DM.ContactsMgrUIService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The short names the program hands CommonObjectFactory: the web dispatcher's RequestType +
    // "CmdHandler", the manager names of ObjectNames, which carry a "DM." prefix, and TraceLog.Name,
    // which the registry in Configuration/ObjectNames.txt resolves to the file log (TraceLog itself is
    // the static front).
    public class CommonObjectFactoryTests
    {
        public CommonObjectFactoryTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Configuration");
        }

        [Fact]
        public void HandlerManagerAndLoggerNamesMakeTheProjectsClasses()
        {
            Assert.IsType<ContactsMgrUICmdHandler>(CommonObjectFactory.CreateObject("ContactsMgrUI" + "CmdHandler"));
            Assert.IsType<GlobalMgr>(CommonObjectFactory.CreateObject(ObjectNames.GlobalMgr));
            Assert.IsType<Cytebex.POC.Common.Diagnostics.FileTraceLog>(CommonObjectFactory.CreateObject(TraceLog.Name));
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
