using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The licence check as the login page runs it: with no licence file, the first visit starts
    // the 15-day trial in the settings, and the check passes while it runs.
    public class LicenseMgrTests
    {
        [Fact]
        public void WithoutLicenceFileTheFirstVisitStartsTheTrial()
        {
            LicenseMgr mgr = LicenseMgr.GetInstance("UICaller");
            Assert.True(mgr.Licensed());

            var started = DataAccessor.GetInstance().LoadQuery<SysConfigValueDO>().Single(c => c.Name == "TrialLicenseStarted");
            Assert.Equal("1", started.Value);
        }
    }
}
