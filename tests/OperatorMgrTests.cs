using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // An operator created as the operator screen's CreateOperator command creates one
    // (OperatorMgr.AddNewOperator, which runs the competency trackers of 063 through
    // UpdateOperatorCompetency), then read back by the certificate list, on the SQL Server stand-in.
    public class OperatorMgrTests
    {
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public OperatorMgrTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Configuration");
        }

        [Fact]
        public void OperatorIsCreatedWithItsCertificationAndLocationsAndItsCertificateIsListed()
        {
            var home = new LocationDO { Name = Unique("ward") };
            var model = new DeviceModelDO { Name = Unique("model"), Description = "i-STAT 1" };
            var role = new RoleDO { Name = Unique("role") };
            DataAccessor.GetInstance().SaveChanges(home);
            DataAccessor.GetInstance().SaveChanges(model);
            DataAccessor.GetInstance().SaveChanges(role);
            string expires = DateUtilities.ConvertToDateString(DateTime.Today.AddMonths(6));

            var input = new OperatorInformationDTO
            {
                OperatorID = Unique("op"), FirstName = "Ann", LastName = "Lee", RoleID = role.ID, HomeLocationID = home.ID,
                WorkLocationIDs = new List<string>(),
                CertificateInfo = new List<operatorCertDTO> { new operatorCertDTO { DeviceModelID = model.ID.ToString(), ExpirationDate = expires, Comment = "trained" } }
            };
            OperatorDO op = new OperatorMgr().AddNewOperator(input, "admin");

            var back = DataAccessor.GetInstance().LoadQuery<OperatorDO>().Single(o => o.Code == input.OperatorID);
            Assert.Equal(op.ID, back.ID);
            Assert.Equal(home.ID, back.HomeLocation.ID);
            Assert.Contains(back.OperatorByLocations, l => l.Location.ID == home.ID);

            CertificationDO cert = Assert.Single(new OperatorMgr().LoadCertificatesByOperatorID(op.ID));
            Assert.Equal(model.ID, cert.DeviceModelPKID);
            Assert.Equal(DateTime.Today.AddMonths(6), cert.ExpirationDate.Value.Date);
            Assert.Equal("trained", cert.CertificateNotes.Single().Description);
        }
    }
}
