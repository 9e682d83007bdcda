using System.IO;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // An application log whose name has no underscore goes on in a new file at its size
    // limit instead of throwing.
    public class AppLogRolloverTests
    {
        [Fact]
        public void AnAppLogWithNoUnderscoreInItsNameGoesOnInANewFileAtItsLimit()
        {
            var logger = new DMLogger();
            logger.Initialize(new DMLoggerConfigDTO { MaxFileSize = 1 }, "Service", DMLoggerType.AppLog);
            logger.LogFileFolder = Path.Combine(Path.GetTempPath(), SeededReferenceRowsTests.Unique("applog"));
            logger.Open();

            logger.LogContent(new string('x', 1100));
            logger.Close(false);

            Assert.Equal(2, Directory.GetFiles(logger.LogFileFolder).Length);
        }
    }
}
