using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The persistence of Dragonfly results (PersistMgr) keeps a reported result status only when
    // it belongs to the observation's status set; any other status is stored as NORESPONSE.
    public class DragonflyResultStatusTests
    {
        [Fact]
        public void StatusOutsideTheObservationsSetIsStoredAsNoResponse()
        {
            Assert.Equal(ResultStatus.ACCEPTED, DFValidator.ValidateOBS1TORRELIXStatus(ResultStatus.ACCEPTED));
            Assert.Equal(ResultStatus.NORESPONSE, DFValidator.ValidateOBS1TORRELIXStatus(ResultStatus.FAILEDCONTROL));
            Assert.Equal(ResultStatus.FAILEDCONTROL, DFValidator.ValidateOBS2TORRELIXStatus(ResultStatus.FAILEDCONTROL));
            Assert.Equal(ResultStatus.NORESPONSE, DFValidator.ValidateOBS2TORRELIXStatus(ResultStatus.ACCEPTED));
            Assert.Equal("NORESPONSE", DFValidator.ValidateOBS2TORRELIXStatus(ResultStatus.REJECTED).ToString());
        }
    }
}
