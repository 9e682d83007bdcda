/*
 * Drives patient and competency jobs through DispatchAs as admin and checks what their reads
 * return. The patient test adds a patient with every field present, finds the Unassigned
 * location's ID, and loads the patient page there. The tracker test saves a criterion, profile and
 * operator directly and assigns the profile by a dispatched job. It then loads the tracker editor,
 * marks its one uncredited criterion passed, sends the editor back, and reads the credit through
 * TrackerMgr.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.PatientServerUIService;
using Cytebex.POC.Framework;
using Newtonsoft.Json;
using Xunit;

namespace Cytebex.Tests
{
    // The views as their readers use them: the patient list of a facility
    // (DM_V_PatientADTDDO) and the competency tracker's credits (DM_V_OCMOprCmpTracker).
    public class PatientListAndTrackerCreditTests
    {
        /// <summary>
        /// No separator is used, so the result is the prefix followed by ten hex characters.
        /// </summary>
        static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 10);

        // A patient added on the patient page is kept under the facility name Unassigned, and the
        // page's first load at that facility lists it.
        [Fact]
        public void APatientAddedIsListedAtUnassigned()
        {
            string mrn = Unique("mrn");
            // Every optional field is sent as an empty string; only the names, MRN and gender have
            // values.
            ResponseDO add = DispatcherTests.DispatchAs("admin", "Patient", "Add", "FirstName", "Maya", "MiddleName", "", "LastName", "Okafor", "MRN", mrn, "Gender", "F",
                "BirthDate", "", "HomePhone", "", "CellPhone", "", "WorkPhone", "", "Street", "", "City", "", "State", "", "Country", "", "Zip", "", "Email", "");
            Assert.False(add.Error, add.Data as string);
            // OverwriteChanges forces a fresh read of Unassigned's ID; First takes the first if
            // several share the name.
            long unassigned = new DataAccessor().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(l => l.Name == "Unassigned").ID;

            ResponseDO response = DispatcherTests.DispatchAs("admin", "Patient", "InitialLoad", "userID", "admin", "LocationID", unassigned.ToString());

            Assert.False(response.Error, response.Data as string);
            // The added patient is found by its MRN, which the grid shows as PatientID.
            Assert.Contains(((PatientADTResponse)response.Data).gridData, p => p.PatientID == mrn);
        }

        // A manual credit on the tracker editor (kept under the category ManualEvt) credits the
        // criterion of the operator's tracker.
        [Fact]
        public void AManualCreditCountsOnTheTracker()
        {
            var da = new DataAccessor();
            DeviceModelDO model = da.LoadQuery<DeviceModelDO>().First(m => m.Name == "i-STAT500");
            // The criterion is tied to the model but not saved here; it is saved through the
            // profile's OCMCriteriaByProfiles link.
            OCMCriteriaDO criterion = new OCMCriteriaDO { Name = Unique("cr"), Version = "1", DeviceModelPKID = model.ID, CreateTime = DateTimeOffset.Now,
                CriteriaCategoryPKID = da.LoadQuery<OCMCriteriaCategoryDO>().First(c => c.Code == "InstEvt").ID, CriteriaSubCategoryPKID = da.LoadQuery<OCMCriteriaSubCategoryDO>().First(s => s.Code == "LQC").ID };
            var profile = new OCMProfileDO { Name = Unique("pr"), DeviceModel = model, CertPhase = CertificationPhase.InitialCertification.ToString(), CertInterval = 12, UpdateTime = DateTimeOffset.Now, CreateTime = DateTimeOffset.Now,
                OCMCriteriaByProfiles = new List<OCMCriteriaByProfileDO> { new OCMCriteriaByProfileDO { OCMCriteria = criterion, CreateTime = DateTimeOffset.Now } } };
            var op = new OperatorDO { Code = Unique("op"), FirstName = "Grace", LastName = "Hopper", Active = "Y" };
            // One SaveChanges stores the profile, its criterion link and the operator, giving them
            // the IDs used below.
            da.SaveChanges(new List<BaseDO> { profile, op });
            // The tracker ID is derived from both IDs: operator 7 and model 3 give 7 * 100000 + 3
            // = 700003.
            string tracker = (op.ID * 100000 + model.ID).ToString();
            // The assignment body nests the model ID and lists the one tracker ID the profile is
            // given to.
            Assert.False(DispatcherTests.DispatchAs("admin", "OCMCompetency", "SaveCmpProfileToOperator", "UserID", "admin", "AssignProfileDTO",
                new JavaScriptSerializer().Serialize(new { DeviceModel = new { model.ID }, TrackerIds = new[] { tracker }, ProfileId = profile.ID })).Error);
            var status = (CompetencyTrackerStatusDTO)DispatcherTests.DispatchAs("admin", "OCMCompetency", "LoadOprCompetencyTrackerEditor", "UserID", "admin", "TrackerID", tracker).Data;
            // The profile has one criterion, so Single expects exactly one uncredited element in
            // the editor.
            CmpTrackerCriteriaDTO item = status.NotCreditElements.Single();
            item.CreditedTime = DateTimeOffset.Now;
            item.Status = "Passed";

            // The whole editor DTO, including the changed element, is sent back serialized with
            // Json.NET.
            ResponseDO response = DispatcherTests.DispatchAs("admin", "OCMCompetency", "UpdateOprCompetencyTracker", "UserID", "admin", "TrackerDTO", JsonConvert.SerializeObject(status));

            Assert.False(response.Error, response.Data as string);
            // The ungrouped tracker rows for this ID must show a credit of one.
            Assert.Equal(1, new TrackerMgr().GetUnGroupedOprCmpTrackerDDOsWithId(tracker).Single().Credit);
        }
    }
}
