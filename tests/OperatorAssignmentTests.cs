/*
 * Runs operator-screen commands through the dispatcher as admin and reads the results back from
 * the database. AddLocation, which other test classes also use, adds a location under a parent
 * through the Location Add command and returns the stored row. The first test builds a facility
 * with three departments and an operator who works at two of them. It checks the detail's assigned
 * and unassigned lists, both before and after saving the assigned list unchanged. The second test
 * creates profiles for both certification phases and assigns them to an uncertified operator and a
 * certified one.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorServerUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The operator detail's locations and the assignment of competency profiles, as the
    // web app's handlers run them.
    public class OperatorAssignmentTests
    {
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

        /// <summary>
        /// A 12-hex-digit GUID slice keeps the codes and names from separate runs apart.
        /// </summary>
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        static ResponseDO Dispatch(string requestType, string command, params string[] namesAndValues)
        {
            return DispatcherTests.DispatchAs("admin", requestType, command, namesAndValues);
        }

        /// <summary>
        /// The parent is given in the form it is sent: a name such as Organization, or, in the
        /// first test, a facility's sequence number as text. ID "0" marks a new location, and
        /// Single throws if the name is not unique.
        /// </summary>
        internal static LocationDO AddLocation(string parent, string name)
        {
            Assert.False(Dispatch("Location", "Add", "Parent", parent, "Location", Json.Serialize(new { Name = name, ID = "0", Description = name }), "UserID", "admin").Error);
            return DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Single(c => c.Name == name);
        }

        // An operator working at two departments of a facility has those two as its assigned
        // locations and the facility's third as unassigned; the editor's save of the assigned
        // list keeps them.
        [Fact]
        public void AnOperatorsOwnDepartmentsAreAssignedAndASaveKeepsThem()
        {
            // The departments are added under the facility's SequenceNum, not under its ID or
            // name.
            string facility = AddLocation("Organization", Unique("fac")).SequenceNum.ToString();
            LocationDO first = AddLocation(facility, Unique("dep")), second = AddLocation(facility, Unique("dep")), third = AddLocation(facility, Unique("dep"));
            // Each OperatorByLocation links the operator to a department through FacilityLocPKID,
            // and both links carry CUDCode 0.
            var op = new OperatorDO { Code = Unique("op"), FirstName = "Ann", LastName = "Lee", Active = "Y", OperatorByLocations = new List<OperatorByLocationDO>
                { new OperatorByLocationDO { FacilityLocPKID = first.ID, CUDCode = 0 }, new OperatorByLocationDO { FacilityLocPKID = second.ID, CUDCode = 0 } } };
            DataAccessor.GetInstance().SaveChanges(op);
            // Assigned locations are compared as sorted "id name" strings, so the detail's
            // ordering does not matter.
            var own = new[] { first.ID + " " + first.Name, second.ID + " " + second.Name }.OrderBy(l => l);

            var detail = (OperatorDetailDTO)Dispatch("Operator", "DetailRead", "ID", op.ID.ToString()).Data;
            Assert.Equal(own, detail.assignedLocations.Select(l => l.id + " " + l.name).OrderBy(l => l));
            Assert.Contains(detail.unassignedLocations, l => l.id == third.ID.ToString());
            // Neither of the operator's own departments may also appear as unassigned.
            Assert.DoesNotContain(detail.unassignedLocations, l => l.id == first.ID.ToString() || l.id == second.ID.ToString());

            // The save sends back exactly the assigned list just read, so any row it changed or
            // dropped shows up in the second read.
            Assert.False(Dispatch("Operator", "OperationLocationSave", "OperatorObjectID", op.ID.ToString(), "Locations", Json.Serialize(detail.assignedLocations)).Error);
            detail = (OperatorDetailDTO)Dispatch("Operator", "DetailRead", "ID", op.ID.ToString()).Data;
            Assert.Equal(own, detail.assignedLocations.Select(l => l.id + " " + l.name).OrderBy(l => l));
        }

        // Profiles of the editor's phases (stored as InitialCertification and Recertification) are
        // assigned: the initial one to an uncertified operator, the recertification one to a
        // certified operator in both its slots.
        [Fact]
        public void ProfilesOfTheEditorsPhasesAreAssigned()
        {
            DataAccessor da = DataAccessor.GetInstance();
            var model = new DeviceModelDO { Name = Unique("model"), Description = "meter", Type = "Meter", Managed = true, Active = true, CreateTime = DateTimeOffset.Now };
            var uncertified = new OperatorDO { Code = Unique("op"), FirstName = "Ann", LastName = "Lee", Active = "Y" };
            var certified = new OperatorDO { Code = Unique("op"), FirstName = "Bo", LastName = "Kim", Active = "Y" };
            da.SaveChanges(new List<BaseDO> { model, uncertified, certified });
            // Only the certified operator gets a certification for the model, expiring a year from
            // now.
            da.SaveChanges(new CertificationDO { Operator = certified, DeviceModel = model, ExpirationDate = DateTimeOffset.Now.AddYears(1) });
            // Creates a profile of the given phase for the model through the dispatcher, with the
            // phase enum's integer value sent as the phase ID. It then reads the profile's ID back
            // by its unique name.
            Func<CertificationPhase, long> addProfile = phase =>
            {
                string name = Unique("cp");
                Assert.False(Dispatch("OCMCompetency", "AddCompetencyProfile", "UserId", "admin", "ProfileDTO", Json.Serialize(new { Name = name, Version = 1, DeviceModel = new { ID = model.ID },
                    CertificationMethod = new { ID = 1 }, CertificationPhase = new { ID = (int)phase }, CertificationInterval = 12, CriteriaList = new object[0] })).Error);
                return da.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges).Single(p => p.Name == name).ID;
            };
            long initial = addProfile(CertificationPhase.InitialCertification), recert = addProfile(CertificationPhase.Recertification);
            Func<long, OperatorDO, OCMOperatorCompetencyDO> assign = (profile, op) =>
            {
                // The tracker ID packs the operator and the model together: operator ID × 100000 +
                // model ID. For example, operator 12 and model 345 give 1200345.
                string tracker = (op.ID * 100000 + model.ID).ToString();
                Assert.False(Dispatch("OCMCompetency", "SaveCmpProfileToOperator", "UserId", "admin", "DeviceModelID", model.ID.ToString(), "AssignProfileDTO",
                    Json.Serialize(new { DeviceModel = new { ID = model.ID }, TrackerIds = new[] { tracker }, ProfileId = profile })).Error);
                // A new DataAccessor with OverwriteChanges reads the one competency row for this
                // operator and model as just saved.
                return new DataAccessor().LoadQuery<OCMOperatorCompetencyDO>(MergeOption.OverwriteChanges).Single(c => c.OperatorPKID == op.ID && c.DeviceModelPKID == model.ID);
            };

            // The uncertified operator gets the initial profile as its profile.
            Assert.Equal(initial, assign(initial, uncertified).ProfilePKID);
            OCMOperatorCompetencyDO recertified = assign(recert, certified);
            Assert.Equal(recert, recertified.ProfilePKID);
            // The certified operator holds the recertification profile in both ProfilePKID and
            // RecertProfilePKID.
            Assert.Equal(recert, recertified.RecertProfilePKID);
        }
    }
}
