using Cytebex.POC.DM.CommonLogicMgmt;
using Xunit;

namespace Cytebex.Tests
{
    // The licence check as the login page runs it: with no licence file and no trial started in
    // the settings (here no database answers), the program is not licensed.
    public class LicenseMgrTests
    {
        [Fact]
        public void WithoutLicenceFileOrStartedTrialTheCheckRefuses()
        {
            LicenseMgr mgr = LicenseMgr.GetInstance("UICaller");
            Assert.False(mgr.Licensed());
        }
    }
}
