/*
 * Tests location rename, deletion, organization info, the reload of work locations, two
 * location-tree converters, and the tracker's default and assigned competency profiles. Most tests
 * create saved locations through OperatorAssignmentTests.AddLocation, whose first argument names
 * the parent: either "Organization" or a parent's SequenceNum as a string. Commands go through
 * DispatcherTests.DispatchAs as "admin", so they take the same dispatch path as the screens; other
 * calls go straight to the managers. The two tree tests build LocationDO graphs in memory only, so
 * nothing is saved. Stored results are read with MergeOption.OverwriteChanges, so the checks see
 * database state rather than cached entities.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The location screen's rename (060), the filtered location tree (059) and the
    // operator's default competencies (063 TrackerMgr).
    public class LocationRenameTreeAndTrackerTests
    {
        // A facility renamed to the name of another facility is refused, and no rename is audited.
        [Fact]
        public void ARefusedRenameIsNotAudited()
        {
            // The two facilities have different unique names, so the only conflict comes from the
            // rename below.
            LocationDO first = OperatorAssignmentTests.AddLocation("Organization", SeededReferenceRowsTests.Unique("fac"));
            LocationDO second = OperatorAssignmentTests.AddLocation("Organization", SeededReferenceRowsTests.Unique("fac"));
            // The edited location keeps first's ID but carries second's Name, so the update tries
            // to give first a name already in use. Description holds the old name, and Address is
            // a nested object with only a City.
            string edited = new JavaScriptSerializer().Serialize(new { Name = second.Name, ID = first.ID.ToString(), Description = first.Name, Address = new { City = "Ottawa" } });

            // After the request type and command, DispatchAs takes alternating names and values:
            // Parent, LocationOldName, LocationNewName, UserID and the edited Location JSON.
            ResponseDO response = DispatcherTests.DispatchAs("admin", "Location", "Update", "Parent", "Organization", "LocationOldName", first.Name,
                "LocationNewName", second.Name, "UserID", "admin", "Location", edited);

            // The refusal is reported through response.Error, not through an exception.
            Assert.True(response.Error);
            // Audit entries with a null Detail are skipped so that Contains cannot throw. Any
            // Configuration_EditLocation entry that mentions first's name fails the test.
            Assert.DoesNotContain(DataAccessor.GetInstance().LoadQuery<AuditTrailDO>(MergeOption.OverwriteChanges)
                .Where(a => a.EventName == "Configuration_EditLocation").ToList(), a => a.Detail != null && a.Detail.Contains(first.Name));
        }

        // Deleting a facility with two departments deactivates the facility and both departments.
        [Fact]
        public void DeletingALocationDeactivatesItAndAllItsChildren()
        {
            LocationDO facility = OperatorAssignmentTests.AddLocation("Organization", SeededReferenceRowsTests.Unique("fac"));
            // Both departments are created under the facility by passing its SequenceNum as the
            // parent.
            LocationDO first = OperatorAssignmentTests.AddLocation(facility.SequenceNum.ToString(), SeededReferenceRowsTests.Unique("dep"));
            LocationDO second = OperatorAssignmentTests.AddLocation(facility.SequenceNum.ToString(), SeededReferenceRowsTests.Unique("dep"));

            // Only the facility is passed in; the departments must be reached through its
            // children.
            new LocationMgr().DeleteDataChildren(facility);

            // Each location is reloaded by ID through a new LocationMgr, so the check sees the
            // stored Active flag for all three.
            Assert.All(new[] { facility, first, second }, l => Assert.False(new LocationMgr().FindLocationbyid(l.ID).Active));
        }

        // The seeded organization has no info text: its organization info reads as empty fields.
        [Fact]
        public void OrganizationInfoWithoutFieldsReadsAsEmpty()
        {
            // An empty string is expected, not null, when the organization has no info fields.
            Assert.Equal("", new LocationMgr().GetOrganizationInfo().WebAddress);
        }

        // A ward chosen as an operator's home location reloads the work locations of its facility,
        // two levels up, not of its department.
        [Fact]
        public void AWardsWorkLocationsAreThoseOfItsFacility()
        {
            LocationDO facility = OperatorAssignmentTests.AddLocation("Organization", SeededReferenceRowsTests.Unique("fac"));
            LocationDO dept = OperatorAssignmentTests.AddLocation(facility.SequenceNum.ToString(), SeededReferenceRowsTests.Unique("dep"));
            // The ward sits two levels below the facility: facility, then dept, then ward.
            LocationDO ward = OperatorAssignmentTests.AddLocation(dept.SequenceNum.ToString(), SeededReferenceRowsTests.Unique("wrd"));

            // The previous home location is the department and the current one is the ward.
            ResponseDO response = DispatcherTests.DispatchAs("admin", "Operator", "ReloadWorkLocations", "prevHomeLocSelId", dept.ID.ToString(), "currHomeLocSelId", ward.ID.ToString());

            // This confirms that AddLocation gave the third level the Ward type, which the
            // expected result depends on.
            Assert.Equal("Ward", ward.LocationType.Name);
            // response.Data is read as a list of strings, and its element at index 1 must be the
            // facility's ID.
            Assert.Equal(facility.ID.ToString(), ((List<string>)response.Data)[1]);
        }

        // A location added under a ward has no type; the device location tree still shows the
        // ward, without the untyped child.
        [Fact]
        public void TheLocationTreeSkipsAnUntypedChildOfAWard()
        {
            var organization = new LocationDO { Name = "Home", Active = true, LocationType = new LocationTypeDO { Name = "Organization" } };
            var ward = new LocationDO { Name = "Ward 4", Active = true, LocationType = new LocationTypeDO { Name = "Ward" }, LocationParent = organization };
            // Bed 1 has no LocationType, so it matches none of the type names passed below.
            ward.LocationChildren = new List<LocationDO> { new LocationDO { Name = "Bed 1", Active = true, LocationParent = ward } };
            organization.LocationChildren = new List<LocationDO> { ward };

            // The converter receives two lists of type names along with the root node.
            LocationNodeDTO tree = Converter.LocationDOtoDTOWithCondition(organization, new List<string> { "Organization", "Facility", "Dept", "Ward" }, new List<string> { "Organization", "Facility" });

            // The organization has exactly one child, the ward. The ward's LocationChildren is
            // expected to be null, not an empty list.
            Assert.Null(Assert.Single(tree.LocationChildren).LocationChildren);
        }

        // In the device location tree a facility without departments keeps its parent and, as every
        // facility, no checkbox.
        [Fact]
        public void AFacilityWithoutChildrenIsNotSelectableInTheDeviceTree()
        {
            // SequenceNum is set here because the facility node's parent is compared against it
            // below.
            var organization = new LocationDO { Name = "Home", Active = true, SequenceNum = Guid.NewGuid(), LocationType = new LocationTypeDO { Name = "Organization" } };
            organization.LocationChildren = new List<LocationDO> { new LocationDO { Name = "North", Active = true, LocationType = new LocationTypeDO { Name = "Facility" }, LocationParent = organization } };

            JsTreeNode facility = Cytebex.POC.DM.LocationServerUIService.JSTreeDataSource.ConstructData4LocationWidget(organization,
                new List<string> { "Organization", "Facility", "Dept", "Ward" }, new List<string> { "Organization", "Facility" }).TreeNode.children.Single();

            // The facility is marked "noselect" even though it has no children.
            Assert.Equal("noselect", facility.attr.rel);
            // The node's parent holds the organization's SequenceNum, not its ID.
            Assert.Equal(organization.SequenceNum, facility.parent);
        }

        // An operator whose home department has defaults for two models, and another model with
        // only an organization default: the two keep the department default as their source.
        [Fact]
        public void ModelsWithADepartmentDefaultAreStoredAsDepartmentDefault()
        {
            DataAccessor da = DataAccessor.GetInstance();
            LocationDO home = OperatorAssignmentTests.AddLocation("Organization", SeededReferenceRowsTests.Unique("fac"));
            // Three unique models are made. models[0] gets only an organization default; the other
            // two get department defaults.
            var models = Enumerable.Range(0, 3).Select(i => new DeviceModelDO { Name = SeededReferenceRowsTests.Unique("dm"), Description = "i-STAT", Type = "Meter", Managed = true, Active = true, CreateTime = DateTimeOffset.Now }).ToList();
            foreach (DeviceModelDO model in models)
            {
                // IsOrganizationDefault is true only for models[0]'s profile.
                var profile = new OCMProfileDO { Name = SeededReferenceRowsTests.Unique("tp"), DeviceModel = model, IsOrganizationDefault = model == models[0],
                    CertPhase = CertificationPhase.InitialCertification.ToString(), CertInterval = 12, UpdateTime = DateTimeOffset.Now, CreateTime = DateTimeOffset.Now };
                da.SaveChanges(profile);
                // For models[1] and models[2], the profile is linked to the home location as that
                // model's initial profile, which gives the department default.
                if (model != models[0])
                    da.SaveChanges(new LocationOCMProfileDO { LocationPKID = home.ID, DeviceModelPKID = model.ID, InitOCMProfilePKID = profile.ID, CreateTime = DateTimeOffset.Now });
            }
            // The operator's home location is the location holding those department defaults.
            var op = new OperatorDO { Code = SeededReferenceRowsTests.Unique("tk"), FirstName = "Ann", LastName = "Lee", Active = "Y", HomelocationPKID = home.ID };
            da.SaveChanges(op);

            // This works out the default competencies of this one operator and stores them.
            new TrackerMgr().UpdateDefaultOprCmpForSingleOperator("admin", op.ID);

            // One competency row per model is expected; Single fails on a missing or duplicate
            // row.
            var stored = da.LoadQuery<OCMOperatorCompetencyDO>(MergeOption.OverwriteChanges).Where(c => c.OperatorPKID == op.ID).ToList();
            // models[0] has no department link, so it falls back to the organization default.
            Assert.Equal(TrackerProfileSource.OrganizationDefault, stored.Single(c => c.DeviceModelPKID == models[0].ID).ProfileSource);
            Assert.All(models.Skip(1), m => Assert.Equal(TrackerProfileSource.DepartmentDefault, stored.Single(c => c.DeviceModelPKID == m.ID).ProfileSource));
        }

        // A recert profile given to an operator who has an initial one: the tracker's audit names
        // the change as a recert profile source change, not as a profile source change.
        [Fact]
        public void ARecertProfileSourceChangeIsAuditedAsSuch()
        {
            DataAccessor da = DataAccessor.GetInstance();
            var model = new DeviceModelDO { Name = SeededReferenceRowsTests.Unique("dm"), Description = "i-STAT", Type = "Meter", Managed = true, Active = true, CreateTime = DateTimeOffset.Now };
            // Two profiles are made for the same model, one for initial certification and one for
            // recertification.
            var profiles = new[] { CertificationPhase.InitialCertification, CertificationPhase.Recertification }.Select(phase => new OCMProfileDO { Name = SeededReferenceRowsTests.Unique("tp"),
                DeviceModel = model, CertPhase = phase.ToString(), CertInterval = 12, UpdateTime = DateTimeOffset.Now, CreateTime = DateTimeOffset.Now }).ToList();
            var op = new OperatorDO { Code = SeededReferenceRowsTests.Unique("tk"), FirstName = "Ann", LastName = "Lee", Active = "Y" };
            // The model is saved through the profiles' DeviceModel reference, and all three
            // objects are saved in a single call.
            da.SaveChanges(new List<BaseDO> { profiles[0], profiles[1], op });
            // The tracker ID is built from the two IDs. For example, op.ID 12 and model.ID 34 give
            // 12 × 100000 + 34 = 1200034.
            string tracker = (op.ID * 100000 + model.ID).ToString();

            // The initial profile is assigned first and the recert profile second; each dispatch
            // must succeed.
            foreach (OCMProfileDO profile in profiles)
                Assert.False(DispatcherTests.DispatchAs("admin", "OCMCompetency", "SaveCmpProfileToOperator", "UserID", "admin", "AssignProfileDTO",
                    new JavaScriptSerializer().Serialize(new { DeviceModel = new { model.ID }, TrackerIds = new[] { tracker }, ProfileId = profile.ID })).Error);

            // The entry with the highest ID for this tracker is the audit of the second
            // assignment, the recert one.
            string detail = da.LoadQuery<AuditTrailDO>(MergeOption.OverwriteChanges).Where(a => a.ObjectID == tracker).OrderByDescending(a => a.ID).First().Detail;
            Assert.Contains("OCM_RecertProfileSource", detail);
            // Both source labels share the "ProfileSource" ending, so this checks that the plain
            // label is absent, not just that the recert one is present.
            Assert.DoesNotContain("OCM_ProfileSource", detail);
        }
    }
}
