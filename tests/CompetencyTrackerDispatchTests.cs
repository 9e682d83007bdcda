using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OCMServerUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The competency tracker page (DM_V_OCMOprCmpTracker): each operator gets a tracker for the
    // default model (i-STAT500) once that model has a competency profile.
    public class CompetencyTrackerDispatchTests
    {
        [Fact]
        public void TrackerPageListsAnOperatorForTheDefaultModel()
        {
            OperatorDO op = AddTrackedOperator();

            ResponseDO response = DispatcherTests.Dispatch("OCMCompetency", "LoadCompetencyTracker", "UserId", "admin");

            Assert.False(response.Error, response.Data as string);
            Assert.Contains(Assert.IsType<TrackerContentData>(response.Data).GridData, t => t.OperatorID == op.Code && t.OperatorName == "Lee, Ann");
        }

        // A competency profile for the default model and an operator, who then has a tracker for it.
        internal static OperatorDO AddTrackedOperator()
        {
            DataAccessor da = DataAccessor.GetInstance();
            DeviceModelDO model = da.LoadQuery<DeviceModelDO>().FirstOrDefault(c => c.Name == "i-STAT500")
                ?? new DeviceModelDO { Name = "i-STAT500", Description = "i-STAT", Type = "Meter", Managed = true, Active = true, CreateTime = DateTimeOffset.Now };
            da.SaveChanges(new OCMProfileDO { Name = "tp-" + Guid.NewGuid().ToString("N").Substring(0, 8), DeviceModel = model,
                CertPhase = CertificationPhase.InitialCertification.ToString(), CertInterval = 12, UpdateTime = DateTimeOffset.Now, CreateTime = DateTimeOffset.Now });
            var op = new OperatorDO { Code = "tk" + Guid.NewGuid().ToString("N").Substring(0, 8), FirstName = "Ann", LastName = "Lee", Active = "Y" };
            da.SaveChanges(op);
            return op;
        }
    }
}
