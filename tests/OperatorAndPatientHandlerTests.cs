using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.PatientServerUIService;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // An operator's certification with no lockout flag yet is locked (066's
    // UpdateLockOut), an operator's deactivation is audited as such, from Yes to No (067's
    // OperatorActiveUpdateHandler), and an admitted patient with no gender shows its details with
    // the unknown gender (069's PatientDTOConverter), as the web app's handlers run them.
    public class OperatorAndPatientHandlerTests
    {
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        static ResponseDO Dispatch(string requestType, string command, params string[] namesAndValues)
        {
            return DispatcherTests.DispatchAs("admin", requestType, command, namesAndValues);
        }

        static OperatorDO StoredOperator(bool? lockout)
        {
            DataAccessor da = DataAccessor.GetInstance();
            var model = new DeviceModelDO { Name = Unique("model"), Description = "meter", Type = "Meter", Managed = true, Active = true, CreateTime = DateTimeOffset.Now };
            var op = new OperatorDO { Code = Unique("op"), FirstName = "Ann", LastName = "Lee", Active = "Y" };
            da.SaveChanges(new List<BaseDO> { model, op });
            da.SaveChanges(new CertificationDO { Operator = op, DeviceModel = model, Lockout = lockout, ExpirationDate = DateTimeOffset.Now.AddYears(1), GrantedExpirationDate = DateTimeOffset.Now.AddYears(1) });
            return op;
        }

        // A certification whose lockout flag was never set is locked: the save goes through and
        // the certification is stored locked.
        [Fact]
        public void ACertificationWithNoLockoutFlagIsLocked()
        {
            OperatorDO op = StoredOperator(null);
            CertificationDO cert = new DataAccessor().LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Single(c => c.Operator.ID == op.ID);

            ResponseDO response = Dispatch("Operator", "UpdateLockOut", "UserID", "admin", "Data", Json.Serialize(new { ID = cert.ID.ToString(), LockOut = "Yes", Comment = "locked" }));

            Assert.False(response.Error, response.Data as string);
            Assert.True(new DataAccessor().LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Single(c => c.ID == cert.ID).Lockout);
        }

        // Deactivating an operator (its new Active value N) is audited as a deactivation from Yes
        // to No, and activating it again (Y) as an activation from No to Yes.
        [Fact]
        public void AnOperatorsDeactivationIsAuditedFromYesToNo()
        {
            OperatorDO op = StoredOperator(false);
            string id = op.ID.ToString();
            Func<AuditTrailDO> lastAudit = () => new DataAccessor().LoadQuery<AuditTrailDO>(MergeOption.OverwriteChanges)
                .Where(a => a.ObjectID == id).OrderByDescending(a => a.ID).First();

            Assert.False(Dispatch("Operator", "ActiveUpdate", "ID", id, "Active", "N", "Comment", "left", "User", "admin").Error);
            Assert.Equal("N", new DataAccessor().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Single(o => o.ID == op.ID).Active);
            AuditTrailDO deactivated = lastAudit();
            Assert.Equal(AuditTrailEventName.Operator_Deactivated.ToString(), deactivated.EventName);
            Assert.Matches("Yes.*No", deactivated.Detail);

            Assert.False(Dispatch("Operator", "ActiveUpdate", "ID", id, "Active", "Y", "Comment", "back", "User", "admin").Error);
            AuditTrailDO activated = lastAudit();
            Assert.Equal(AuditTrailEventName.OPerator_Activated.ToString(), activated.EventName);
            Assert.Matches("No.*Yes", activated.Detail);
        }

        // An admission stored with no gender (as an order's patient is stored, unlike an ADT
        // message's, whose gender is made U) still shows the patient's details, with the unknown
        // gender.
        [Fact]
        public void AnAdmittedPatientWithNoGenderShowsItsDetails()
        {
            var adt = new PatientADTDO { MsgType = "A01", PatientID = Unique("P"), FirstName = "Ann", LastName = "Ames", FacilityLocationName = "Downtown Hospital", CreateTime = DateTimeOffset.Now };
            new PatientMgr().SaveADT(adt);
            long id = adt.ID;

            ResponseDO response = Dispatch("Patient", "LoadDetails", "Id", id.ToString());

            Assert.False(response.Error, response.Data as string);
            Assert.Equal(CommonLabelConstants.Abbreviated_Gender_Unknown, ((PatientDTO)response.Data).Gender);
        }
    }
}
