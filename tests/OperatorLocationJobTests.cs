/*
 * Runs the operator and location page jobs through the dispatcher as the admin user, then reads
 * the stored rows back through DataAccessor to check what each job wrote. OperatorForm builds the
 * JSON list of form controls that the operator jobs take. Unique gives each run fresh codes and
 * names, so the Single lookups by code or name find only this run's row. Within each test the
 * steps run in order: create, then edit or rename using the ID looked up after the create, then
 * read or list.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The operator and location pages' create, update and list jobs, as the signed-in admin sends them.
    public class OperatorLocationJobTests
    {
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

        static ResponseDO Dispatch(string requestType, string command, params string[] namesAndValues)
        {
            // Every job runs under the "admin" account; the strings after the command are names
            // and values in turn, as each call below passes them.
            return DispatcherTests.DispatchAs("admin", requestType, command, namesAndValues);
        }

        /// <summary>
        /// Takes ten hex characters of a fresh GUID, so "op" becomes "op" followed by ten
        /// characters.
        /// </summary>
        static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        // The operator form: every control once, the certificates only on create, ObjectID only on edit.
        static string OperatorForm(string code, string lastName, long roleID, long homeID, string objectID, List<operatorCertDTO> certs, string password = "")
        {
            // The ten plain controls go out empty, except IsManager, sent as "False", and
            // Password, sent as the password argument, which is empty by default.
            var items = new[] { "FirstName", "MiddleName", "HomePhone", "CellPhone", "WorkPhone", "Email", "Password", "InterfaceID", "WorkLocation", "IsManager" }
                .Select(c => new DataItem { controlName = c, name = c == "IsManager" ? "False" : c == "Password" ? password : "" }).ToList();
            items.Add(new DataItem { controlName = "LastName", name = lastName });
            items.Add(new DataItem { controlName = "NewOperatorID", name = code });
            // HomeLocation and Role carry ids rather than names, and OperatorManager is sent with
            // neither a name nor an id.
            items.Add(new DataItem { controlName = "HomeLocation", id = homeID });
            items.Add(new DataItem { controlName = "OperatorManager" });
            items.Add(new DataItem { controlName = "Role", id = roleID });
            // A null certs on edit sends no CertificateInfo control at all, while an empty list on
            // create still sends the control.
            if (certs != null)
                items.Add(new DataItem { controlName = "CertificateInfo", collection = certs });
            // ObjectID names the operator being edited and is left out on create.
            if (objectID != null)
                items.Add(new DataItem { controlName = "ObjectID", name = objectID });
            return Json.Serialize(items);
        }

        [Fact]
        public void OperatorCreatedWithACertificationIsEditedAndReadBackWithBoth()
        {
            DataAccessor da = DataAccessor.GetInstance();
            // Needs seeded rows: this device model, a "USER" role and an "Unassigned" location
            // must already exist, or First throws.
            DeviceModelDO model = da.LoadQuery<DeviceModelDO>().First(c => c.Name == "piccolo xpress");
            long roleID = da.LoadQuery<RoleDO>().First(c => c.Name == "USER").ID;
            long homeID = da.LoadQuery<LocationDO>().First(c => c.Name == "Unassigned").ID;
            string code = Unique("op");
            var cert = new operatorCertDTO { DeviceModelID = model.ID.ToString(), ExpirationDate = DateTime.Now.AddYears(1).ConvertToDateString(), Comment = "initial" };

            ResponseDO response = Dispatch("Operator", "CreateOperator", "Data", OperatorForm(code, "Lee", roleID, homeID, null, new List<operatorCertDTO> { cert }));
            Assert.False(response.Error, response.Data as string);
            // MergeOption.OverwriteChanges reloads the row from the database instead of reusing
            // the entity cached in the shared accessor.
            long id = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Single(c => c.Code == code).ID;

            // The edit sends no certificates, so the one certification read back must be the one
            // made on create.
            response = Dispatch("Operator", "DetailEdit", "Data", OperatorForm(code, "Leigh", roleID, homeID, id.ToString(), null));
            Assert.False(response.Error, response.Data as string);

            response = Dispatch("Operator", "DetailRead", "ID", id.ToString());
            var detail = Assert.IsType<OperatorDetailDTO>(response.Data);
            Assert.Equal("Leigh", detail.LastName);
            Assert.Equal(code, detail.OperatorIDWithNoSpecialHtmlTagEncoding);
            CertificateDTO read = Assert.Single(detail.Certifications);
            // The certification's DeviceModelName carries the model's Description, not its Name.
            Assert.Equal(model.Description, read.DeviceModelName);
            // An expiration one year ahead reads back as "Certified".
            Assert.Equal("Certified", read.StatusValue);
        }

        // The detail sent to the page holds no stored password; the edit form sent back as read keeps it.
        [Fact]
        public void OperatorDetailHoldsNoPasswordAndAnEditAsReadKeepsIt()
        {
            DataAccessor da = DataAccessor.GetInstance();
            long roleID = da.LoadQuery<RoleDO>().First(c => c.Name == "USER").ID;
            long homeID = da.LoadQuery<LocationDO>().First(c => c.Name == "Unassigned").ID;
            string code = Unique("op");
            Assert.False(Dispatch("Operator", "CreateOperator", "Data", OperatorForm(code, "Lee", roleID, homeID, null, new List<operatorCertDTO>(), "Pin1234")).Error);
            long id = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Single(c => c.Code == code).ID;

            var detail = (OperatorDetailDTO)Dispatch("Operator", "DetailRead", "ID", id.ToString()).Data;
            // The password must not appear in the detail's cell values, yet the detail's Password
            // is sent back unchanged and the stored password must still be the original.
            Assert.DoesNotContain("Pin1234", detail.cell);
            Assert.False(Dispatch("Operator", "DetailEdit", "Data", OperatorForm(code, "Leigh", roleID, homeID, id.ToString(), null, detail.Password)).Error);
            Assert.Equal("Pin1234", da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Single(c => c.ID == id).Password);
        }

        [Fact]
        public void LocationAddedUnderTheOrganizationIsRenamedAndListed()
        {
            string name = Unique("fac"), renamed = Unique("fac");

            // ID "0" marks a new location, and the "Organization" parent puts it directly under
            // the organization, where it is stored as a Facility.
            ResponseDO response = Dispatch("Location", "Add", "Parent", "Organization", "Location", Json.Serialize(new { Name = name, ID = "0", Description = "ward block" }), "UserID", "admin");
            Assert.False(response.Error, response.Data as string);
            LocationDO added = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Single(c => c.Name == name);
            Assert.Equal("Facility", added.LocationType.Name);

            string edited = Json.Serialize(new { Name = renamed, ID = added.ID.ToString(), Description = "ward block", Address = new { City = "Ottawa" } });
            // Update takes both the old and the new name, plus the full location with the new name
            // and the existing ID.
            response = Dispatch("Location", "Update", "Parent", "Organization", "LocationOldName", name, "LocationNewName", renamed, "UserID", "admin", "Location", edited);
            Assert.False(response.Error, response.Data as string);

            // Load returns the organization's node, whose children must show the renamed location
            // under its same ID and none under the old name.
            response = Dispatch("Location", "Load", "Parent", "Organization", "Tag", "admin");
            var organization = Assert.IsType<LocationNodeDTO>(response.Data);
            Assert.Contains(organization.LocationChildren, c => c.ID == added.ID.ToString() && c.Name == renamed);
            Assert.DoesNotContain(organization.LocationChildren, c => c.Name == name);
        }
    }
}
