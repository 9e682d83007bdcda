/*
 * Builds simulated point-of-care test records (TestRecordDO) from reference data read through a
 * DataAccessor. The constructor runs Init, which caches operators, active devices, panels,
 * patients, specimen types and QC codes in arrays; GetRecord then draws random entries from these
 * caches and from the Randomizer and MasterObjectIdRepository singletons to fill a new patient
 * record. A second path clones real records: InitSeedRecords must run first to fill the seed
 * records, seed devices and ADT patient list, and only then can GetRecordFromSeed copy a random
 * seed and give it a new device, operator and, for one test type, an ADT patient. The copy methods
 * make the field-by-field copies this cloning uses. All random choices share one Random instance.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cytebex.POC.Framework;
    using Cytebex.POC.Common.SQLDataEntity.Test;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.LocationManagement;

    /// <summary>
    /// Holds the cached reference data and the random source that every record-building method
    /// reads from, so one instance should be built once and reused for many records.
    /// </summary>
    public class TSRecordDataResource
    {
        /// <summary>
        /// Model names compared with the device model name in GetRecord to choose which cached
        /// panel the record uses.
        /// </summary>
        private const string _DeviceModelName_IVISHEM = "IVIS-Hem";
        private const string _DeviceModelNameiSTAT300 = "i-STAT300";

        /// <summary>
        /// One generator for the instance, so repeated draws in quick succession do not repeat the
        /// same seed.
        /// </summary>
        protected Random random = new Random();

        protected string[] desc = {"Alex", "Robin", "Casey", "Taylor", "Jordan", "Morgan", "Wb", "Mountain", "Tropical Sample"} ;
        protected string[] locNames = { "CCU", "UCU", "Hematology", "Pediatrics", "Oncology" };
        /// <summary>
        /// Chooses the initialization path in the constructor and, in GetRecord, whether
        /// demographics come from AssignPatientData.
        /// </summary>
        private bool _enableADT = false;

        /// <summary>
        /// Every lookup and save in this class goes through this accessor, so it must be set before
        /// Init runs.
        /// </summary>
        protected Cytebex.POC.Common.DataProvider.DataAccessor _DataAccessor = null;
        /// <summary>
        /// Set at the end of Init so later calls skip the reload.
        /// </summary>
        private bool Initiated = false;

        // data array
        protected OperatorDO[] operators;
        protected OperatorDO[] orderBys;
        protected OrderDO[] orders;
        protected DeviceDO[] deviceArray;
        /// <summary>
        /// Devices whose DeviceModelPKID is 2, filled only by InitSeedRecords and read by
        /// GetRecordFromSeed.
        /// </summary>
        protected DeviceDO[] _seedDeviceArray;
        protected SampleDO[] samples;
        protected PanelDO[] panels;        
        /// <summary>
        /// CBCPanel, iSTATPanels and GluPanel are looked up by name in Init and chosen by device
        /// model name in GetRecord.
        /// </summary>
        protected PanelDO CBCPanel;
        protected PanelDO[] iSTATPanels;
        protected PanelDO GluPanel;
        /// <summary>
        /// ADT patients flattened into lite objects whose PKID points at a PatientDO row; filled
        /// only by InitPatientList.
        /// </summary>
        protected PatientADTDOLite[] _patientLiteADTs;
        
        protected TestTypeDO[] cats;
        protected string[] specimenTypeNames;
        /// <summary>
        /// Static, so every instance shares it and each run of Init replaces it for all of them.
        /// </summary>
        protected static LocationDO[] deviceLocations;
        protected QCCLookupDO[] iSTATQCCCodes;
        protected PatientDTO[] patientDTOs;

        /// <summary>
        /// Stays null until InitSeedRecords runs, so GetRecordFromSeed cannot be used before that
        /// call.
        /// </summary>
        protected TestRecordDO[] _seedTestRecords = null;
        
        /// <summary>
        /// Loads all caches at once, so the constructor runs database queries and fails if required
        /// data is absent, such as a panel named CBC.
        /// </summary>
        public TSRecordDataResource(Cytebex.POC.Common.DataProvider.DataAccessor da, bool enableADT)
        {
            _DataAccessor = da;
            _enableADT = enableADT;
            Init(_enableADT);
        }

        /// <summary>
        /// Each record comes from GetRecord with no model name and no date range; a count of zero
        /// or less returns an empty list.
        /// </summary>
        public virtual List<BaseDO> GetRecords(string testTypeName, int count)
        {
            List<BaseDO> doList = new List<BaseDO>();

            for (int i = 0; i < count; ++i)
            {
                doList.Add(GetRecord(testTypeName, 1));
            }            
            return doList;
        }

        /// <summary>
        /// Passes a null model name, so the panel is chosen from the randomly picked device's own
        /// model.
        /// </summary>
        public TestRecordDO GetRecord(string testType, int count )
        {
            return GetRecord(testType, count, null);
        }

        /// <summary>
        /// Looks the flag up by exact name on every call and returns null when no flag of that name
        /// exists; a new flag starts neither acknowledged nor corrected.
        /// </summary>
        internal TestRecordFlagDO _CreateTestRecordFlag(string flagName, DateTimeOffset createTime)
        {
            TestRecordFlagDO testRecordFlag = new TestRecordFlagDO();

            FlagDO flag= _DataAccessor.LoadQuery<FlagDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c=>c.Name==flagName).FirstOrDefault();
            if (flag == null)
                return null;

            testRecordFlag.Flag = flag;
            testRecordFlag.CreateTime = createTime;
            testRecordFlag.Acknowledged = false;
            testRecordFlag.Corrected = false;

            return testRecordFlag;
        }

        /// <summary>
        /// The comment text serves as both name and description, and Chartable is the inverse of
        /// flagForReview, so an annotation flagged for review is never chartable.
        /// </summary>
        internal TestAnnotationDO _CreateTestAnnotation(string commentCode, string comment, bool flagForReview, DateTimeOffset createTime)
        {
            TestAnnotationDO testAnnotation = new TestAnnotationDO();
            testAnnotation.Code = commentCode;
            testAnnotation.Name = comment;
            testAnnotation.Description = comment;
            testAnnotation.CreateTime = createTime;
            testAnnotation.FromDevice = true;
            testAnnotation.FlagForReview = flagForReview;
            testAnnotation.Chartable = !flagForReview;
            return testAnnotation;
        }

        /// <summary>
        /// Copies every value and reference field one by one; reference fields such as Analyte end
        /// up shared by source and target rather than duplicated.
        /// </summary>
        public void copyTestItem(TestItemDO source, TestItemDO target) 
        {
            target.Analyte = source.Analyte;
            target.Description = source.Description;
            target.DisplayName = source.DisplayName;
            target.QualityValue = source.QualityValue;
            target.ReportedQualityValue = source.ReportedQualityValue;
            target.QuantityValue = source.QuantityValue;
            target.ReportedQuantityValue = source.ReportedQuantityValue;
            target.UnitLabel = source.UnitLabel;
            target.ReportedUnitLabel = source.ReportedUnitLabel;
            target.MethodCode = source.MethodCode;
            target.RefLow = source.RefLow;
            target.RefHigh = source.RefHigh;
            target.RefCLow = source.RefCLow;
            target.RefCHigh = source.RefCHigh;
            target.RefMLow = source.RefMLow;
            target.RefMHigh = source.RefMHigh;
            target.AppliedAnalyteRangeLimit = source.AppliedAnalyteRangeLimit;
            target.AppliedQCAnalyteRangeLimit = source.AppliedQCAnalyteRangeLimit;
        }

        /// <summary>
        /// Copies the annotation's content fields onto an existing target; used by copyTestRecord
        /// for each annotation.
        /// </summary>
        public void copyTestAnnotation(TestAnnotationDO source, TestAnnotationDO target) 
        {
            target.Name = source.Name;
            target.Value = source.Value;
            target.Code = source.Code;
            target.Chartable = source.Chartable;
            target.Source = source.Source;
            target.Type = source.Type;
            target.InputPhase = source.InputPhase;
            target.Description = source.Description;
            target.CommentatorName = source.CommentatorName;
            target.CreateTime = source.CreateTime;
        }

        /// <summary>
        /// Copies the flag link and its acknowledged and corrected state onto an existing target.
        /// </summary>
        public void copyTestRecordFlag(TestRecordFlagDO source, TestRecordFlagDO target)
        {
            target.Flag = source.Flag;
            target.FlagPKID = source.FlagPKID;
            target.Corrected = source.Corrected;
            target.Acknowledged = source.Acknowledged;        
        }

        /// <summary>
        /// Copies the descriptive fields of a record and rebuilds its three child collections with
        /// new item, flag and annotation objects. Identity, device, operator, location and time
        /// fields are not copied, so callers such as GetRecordFromSeed set them afterwards.
        /// </summary>
        public void copyTestRecord(TestRecordDO source, TestRecordDO target)
        {
            target.TestType = source.TestType;
            target.TestTypePKID = source.TestTypePKID;
            target.Description = source.Description;
            target.SpecimenType = source.SpecimenType;
            target.SampleID = source.SampleID;
            target.SampleOrigin = source.SampleOrigin;
            target.QCLevel = source.QCLevel;
            target.Status = source.Status;
            target.HasAlert = source.HasAlert;
            target.Reviewed = source.Reviewed;
            target.Failed = source.Failed;
            target.ReagentExpired = source.ReagentExpired;
            target.OriginalOperatorID = source.OriginalOperatorID;
            target.OriginalPatientID = source.OriginalPatientID;
            target.Cartridge = source.Cartridge;
            target.CartridgeTypePKID = source.CartridgeTypePKID;
            target.CartridgeLot = source.CartridgeLot;
            target.CartridgeLotPKID = source.CartridgeLotPKID;
            target.CartridgeSerialsNum = source.CartridgeSerialsNum;
            target.PanelName = source.PanelName;
            target.QCFileDefPKID = source.QCFileDefPKID;
            
            // A new list is assigned before copying, so the target ends with exactly the source's
            // items and never keeps old ones; a null source list yields an empty one.
            target.TestItems = new List<TestItemDO> ();
            TestItemDO ti;
            if (source.TestItems != null)
            {
                foreach (var item in source.TestItems)
                {
                    ti = new TestItemDO();
                    copyTestItem(item, ti);
                    target.TestItems.Add(ti);
                }
            }
            
            // Flags are copied through TestRecordFlagsReference, the same way as test items.
            target.TestRecordFlagsReference = new List<TestRecordFlagDO> ();
            TestRecordFlagDO trf;
            if (source.TestRecordFlagsReference != null)
            {
                foreach (var item in source.TestRecordFlagsReference)
                {
                    trf = new TestRecordFlagDO();
                    copyTestRecordFlag(item, trf);
                    target.TestRecordFlagsReference.Add(trf);
                }
            }

            // Annotations follow the same pattern, so all three target collections are non-null
            // after the copy.
            target.TestAnnotations = new List<TestAnnotationDO> ();
            TestAnnotationDO ta;
            if (source.TestAnnotations != null)
            {
                foreach (var item in source.TestAnnotations)
                {
                    ta = new TestAnnotationDO();
                    copyTestAnnotation(item, ta);
                    target.TestAnnotations.Add(ta);
                }
            }
        }

        /// <summary>
        /// Clones a random seed record and re-randomizes its links; needs InitSeedRecords to have
        /// filled the seed records, the seed devices and the ADT patient list.
        /// </summary>
        public TestRecordDO GetRecordFromSeed(DateTime testStartTime)
        {
            int index = random.Next(0, _seedTestRecords.Length - 1);
            TestRecordDO seed = _seedTestRecords[index];

            TestRecordDO patient = new TestRecordDO();
            copyTestRecord(seed, patient);
            
            // just replace the ID with new ID
            patient.RecordKey = Guid.NewGuid().ToString();
            // The device comes from the seed device list, and location, device model and device
            // IDs are all taken from it so they agree.
            int iDev = random.Next(0, _seedDeviceArray.Count() - 1);
            DeviceDO dev = _seedDeviceArray[iDev];
            patient.Device = dev;
            patient.DevicePKID = dev.ID;
            patient.DeviceModelPKID = dev.DeviceModel.ID;
            patient.Location = dev.Location;
            //assign dept and facility
            long locID = dev.LocationPKID.Value;
            // The location ID set supplies both the department and facility keys for the record.
            LocationIDSet idSet = LocationMgr.GetLocationIDSet(locID);
            patient.DeptPKID = idSet.DeptPKID;
            patient.FacilityPKID = idSet.FacilityuPKID;

            // The operator comes from the USER-role list that Init cached.
            int iOper = random.Next(0, operators.Length - 1);
            OperatorDO op = operators[iOper];
            patient.Operator = op;
            patient.OperatorPKID = op.ID;
            
            patient.SequenceNum = Guid.NewGuid();
            int ip;
            PatientADTDOLite pt;
            // Only records whose TestTypePKID is 1 receive an ADT patient; the others keep
            // whatever patient fields the copy left.
            if (patient.TestTypePKID == 1)
            {
                ip = random.Next(0, _patientLiteADTs.Length - 1); 
                pt = _patientLiteADTs[ip];
                patient.PatientPKID = pt.PKID;
                AssignPatientADTDataToTestRecord(patient, pt);
            }
            // Only the measure end time is set from the caller's start time; the status marks the
            // record as not yet transferred.
            patient.MeasureEndTime = testStartTime;
            patient.TransferStatus = "NotSent";

            return patient;
        }
            
        /// <summary>
        /// Builds one patient record from random cached data: device, panel by model name, optional
        /// annotation, location, specimen, operator, patient, cartridge lot and expiry flag,
        /// measure times and test items from BloodItemSim. Elapsed time for each stage is written
        /// to a local list of debug strings.
        /// </summary>
        public TestRecordDO GetRecord(string testType, int count, string dModelName, 
            DateTime dtStartRange, DateTime dtEndRange, bool enableADT, 
            Dictionary<string, List<string>> deviceToPanelMapping)
        {
            // Starting date with a random month and day in a fixed year, using the month and day
            // bounds from TestConstants.
            DateTimeOffset now = new DateTimeOffset( new DateTime(2012, random.Next(TestConstants.MONTH_LOW, TestConstants.MONTH_HIGH),
                random.Next(TestConstants.DAY_LOW, TestConstants.DAY_HIGH)));

            List<String> debugStrings = new List<string>();

            // A range is used only when both bounds differ from DateTime.MinValue; this date
            // drives the annotation time and the expiry check, and is replaced later before the
            // measure times are set.
            if ((dtStartRange != DateTime.MinValue) && (dtEndRange != DateTime.MinValue))
                now = new DateTimeOffset(Randomizer.Instance.GetRandomDate(dtStartRange, dtEndRange));

            TestRecordDO patient = new TestRecordDO();

            // The record is new, so these checks make sure the flag and annotation lists exist
            // before anything is added to them.
            if (patient.TestRecordFlags == null)
                patient.TestRecordFlags = new List<TestRecordFlagDO>();

            if (patient.TestAnnotations == null)
                patient.TestAnnotations = new List<TestAnnotationDO>();

            var devId = Randomizer.Instance.PickOne(MasterObjectIdRepository.Instance.DeviceIds);            
            
            var startTime= DateTime.Now;
            patient.PatientDataInputType = TestConstants.PatientDataInputType;
            // The device comes from the cached active-model devices.
            int index = random.Next(0, deviceArray.Count() - 1);            
            DeviceDO dev = deviceArray[index];

            var endTime = DateTime.Now;
            debugStrings.Add("End: Load Query Device" + " " + endTime.Subtract(startTime).TotalSeconds.ToString() + " seconds");

            patient.Device = dev;
            patient.DeviceModelPKID = dev.DeviceModel.ID;

            PanelDO panel = null;
            string modelName = "";
            // An explicit model name overrides the device's model, so the chosen panel can differ
            // from what the picked device would give.
            if (dModelName == null)
            {
                modelName = dev.DeviceModel.Name;
            }
            else
            {
                modelName = dModelName;
            }

            startTime = DateTime.Now;
            // IVIS-Hem gives the CBC panel, i-STAT300 gives one of the two i-STAT panels, and
            // every other model gives the Glucose panel.
            if (modelName.Equals(_DeviceModelName_IVISHEM))
            {
                panel = CBCPanel;                
            }
            else if (modelName.Equals(_DeviceModelNameiSTAT300))
            {
                // The upper bound is exclusive and equals the array length, so either i-STAT panel
                // can be chosen.
                int iPanel = random.Next(0, iSTATPanels.Count());
                panel = iSTATPanels[iPanel];
            }
            else
            {
                panel = GluPanel;
            }

            endTime = DateTime.Now;
            debugStrings.Add("End: Load Query Panel" + " " + endTime.Subtract(startTime).TotalSeconds.ToString() + " seconds");

            // add a comment code?
            startTime = DateTime.Now;
            // DrawRandom(1,100) gives 1 to 99. Below 75 an annotation is added, below 50 it is
            // flagged for review: 30 gives a review-flagged, non-chartable annotation coded "30",
            // 60 gives a chartable one, 80 gives none.
            int commentCode = DrawRandom(1,100);            
            if(commentCode<75)
            {                
                DateTimeOffset createTime = now;
                string commentCodeStr = commentCode.ToString();
                bool flagForReview = false;
                if (commentCode < 50)
                    flagForReview = true;

                patient.TestAnnotations.Add(_CreateTestAnnotation(commentCodeStr, commentCodeStr, flagForReview, createTime));
            }
            endTime = DateTime.Now;
            debugStrings.Add("End: Create Annotation" + " " + endTime.Subtract(startTime).TotalSeconds.ToString() + " seconds");

            // Location, department and facility all follow the device; LocationPKID.Value throws
            // when the device has no location.
            patient.Location = patient.Device.Location;
            //assign dept and facility
            long locID = patient.Device.LocationPKID.Value;
            LocationIDSet idSet = LocationMgr.GetLocationIDSet(locID);
            patient.DeptPKID = idSet.DeptPKID;
            patient.FacilityPKID = idSet.FacilityuPKID;
            patient.FacilityPKID = LocationMgr.GetFacilityPKID(patient.Location.ID);
            // The specimen name comes from the cached types whose names contain "Bld".
            int specimenIndex = random.Next(0, specimenTypeNames.Count() - 1);
            patient.SpecimenType = specimenTypeNames[specimenIndex];

            startTime = DateTime.Now;
            // An operator ID is drawn from the repository and loaded by ID; the operator must
            // exist, since its Code is read in both branches.
            int index3 = (int)Randomizer.Instance.PickOne(MasterObjectIdRepository.Instance.OperatorIds);

            OperatorDO op = _DataAccessor.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(o => o.ID == index3).FirstOrDefault();
            // IDs below 3 produce an uncertified, invalid operator; for example ID 2 sets
            // InvalidOperator true and ID 5 leaves the operator certified.
            if (index3 < 3)
            {
                patient.Operator = op;
                patient.OperatorCertified = false;
                patient.InvalidOperator = true;
                patient.OriginalOperatorID = patient.Operator.Code;
            }
            else
            {
                patient.Operator = op;
                patient.OperatorCertified = true;
                patient.InvalidOperator = false;
                patient.OriginalOperatorID = patient.Operator.Code;
            }

            endTime = DateTime.Now;
            debugStrings.Add("End: Load Query Operator" + " " + endTime.Subtract(startTime).TotalSeconds.ToString() + " seconds");

            startTime = DateTime.Now;
            // With ADT enabled a patient ID is drawn but nothing is assigned; without ADT,
            // demographics come from the cached patient list.
            if (_enableADT)
            {
                Randomizer.Instance.PickOne(MasterObjectIdRepository.Instance.PatientADTIds);
            }
            else
            {
                AssignPatientData(patient);
            }

            endTime = DateTime.Now;
            debugStrings.Add("End: Assign patient" + " " + endTime.Subtract(startTime).TotalSeconds.ToString() + " seconds");

            // Takes the PatientID held at this point; PatientID itself is replaced with a random
            // value just before returning.
            patient.OriginalPatientID = patient.PatientID;

            patient.PanelName = panel.Name;
            patient.CartridgeType = panel.CartridgeType;
            // Uses the first lot of the panel's cartridge type; the next line reads LotNum, so the
            // cartridge type needs at least one lot.
            patient.CartridgeLot = panel.CartridgeType.CartridgeLots.FirstOrDefault();
            patient.CartridgeSerialsNum = patient.CartridgeLot.LotNum;

            patient.SequenceNum = Guid.NewGuid();

            // reagent expired
            patient.ReagentExpired = true;

            startTime = DateTime.Now;

            if (patient.CartridgeLot != null && patient.CartridgeLot.ExpirationDate != null)
            {
                DateTime expireTime = (DateTime)patient.CartridgeLot.ExpirationDate.Value.DateTime;
                if (DateTime.Compare(now.DateTime, expireTime) < 0)
                {
                    patient.ReagentExpired = false;
                }
            }

            if (patient.ReagentExpired == true)
            {
                // Expired reagent adds a CARTRIDGEEXPIRED flag dated with the record date; if no
                // flag of that name exists, the value added is null.
                patient.TestRecordFlags.Add(_CreateTestRecordFlag("CARTRIDGEEXPIRED", now));
            }

            endTime = DateTime.Now;
            debugStrings.Add(string.Format("End: {0} {1} seconds", "Test Record Flags", endTime.Subtract(startTime).TotalSeconds.ToString()));

            // timespan :1~ 10 minutes  
            int min = random.Next(1, 10 + 1);
            int sec = random.Next(1, 59);

            TimeSpan testTimeSpan = new TimeSpan(0, min, sec);
            DateTime randTestTime = Randomizer.Instance.GetRandomDate(DateTime.Now.AddDays(-7), DateTime.Now);
            // The record date is drawn again, this time within the last seven days, so measure end
            // and create times fall in that week whatever range the caller passed.
            now = Randomizer.Instance.GetRandomDate(DateTime.Now.AddDays(-7), DateTime.Now);
            
            patient.MeasureEndTime = now;
            patient.CreateTime = now;
            // Record key is a six-digit number from 100000 to 999998.
            patient.RecordKey = random.Next(100000, 999999).ToString();
            patient.Description = string.Empty;

            //add patient blood info            
            Cytebex.POC.Common.SQLDataEntity.Test.IItemSim sampSim = null;
            {
                startTime = DateTime.Now;

                // BloodItemSim fills the test items from the chosen panel; the test type is set
                // first so the simulator sees it on the record.
                sampSim = new Cytebex.POC.Common.SQLDataEntity.Test.BloodItemSim();
                sampSim._DataAccessor = this._DataAccessor;
                sampSim.Panel = panel;
                patient.TestType = GetTestType(Cytebex.POC.Common.SQLDataEntity.Test.TestConstants.TESTTYPE_PATIENT);
                sampSim.FillItems(patient);

                // A record with no test items is marked as failed.
                if (patient.TestItems.Count == 0)
                {
                    patient.Failed = true;
                }
                patient.TestRecordInfoes = new List<TestRecordInfoDO>();
                // Each record gets one info row marked ready to send.
                patient.TestRecordInfoes.Add(new TestRecordInfoDO() { ReadyToSendStatus = "TRUE" });

                endTime = DateTime.Now;
                debugStrings.Add(string.Format("End: {0} {1} seconds", "Blood sim", endTime.Subtract(startTime).TotalSeconds.ToString()));
            }
            // Final patient ID is "P" followed by a seven-digit random number, replacing any ID
            // set earlier.
            patient.PatientID = "P" + random.Next(1000000, 9999999);
            
            return patient;
        }

        /// <summary>
        /// No date range is passed, so the random starting date is kept; the ADT flag passed here
        /// is not what selects the patient path, which reads the _enableADT field.
        /// </summary>
        public TestRecordDO GetRecord(string testType, int count, string dModelName)
        {
            return GetRecord(testType, count, dModelName, DateTime.MinValue, DateTime.MinValue, false, null);
        }
        
        /// <summary>
        /// Picks any cached patient (the upper bound equals the length, so every entry is
        /// reachable) and copies its demographics; an empty patient list makes the index call
        /// throw. PatientID is not set here.
        /// </summary>
        protected virtual void AssignPatientData(TestRecordDO r)
        {            
            int patIndex = random.Next(0,
                                patientDTOs.Length);
            PatientDTO pat = patientDTOs[patIndex];
            r.PatientDOB = pat.DOB;
            r.PatientPKID = pat.PKID;
            r.PatientIDVerified = true;
            r.PatientFullName = pat.FullName;
            r.PatientGender = pat.Gender;
        }

        /// <summary>
        /// Copies ADT height, weight, gender, birth date and ID as strings onto the record, then
        /// composes the full name from the ADT name parts.
        /// </summary>
        protected virtual void AssignPatientADTDataToTestRecord(TestRecordDO r, PatientADTDOLite patientADT)
        {
            if (patientADT != null)
            {
                r.PatientID = patientADT.PatientID.ToString();
                r.Height = patientADT.Height.ToString();
                r.Weight = patientADT.Weight.ToString();
                r.PatientGender = patientADT.Gender;
                r.PatientDOB = patientADT.Birthdate;
            }
            r.PatientIDVerified = true;
            r.PatientFullName = _ComposePatientName(patientADT.LastName, patientADT.FirstName, patientADT.MiddleName);            
        }

        /// <summary>
        /// Returns the PatientDO ID for an ADT patient: an existing patient whose key matches
        /// without regard to case is reused, otherwise a read-only HIS patient with a random race
        /// is created and saved. A null birth date is stored as DateTime.MinValue.
        /// </summary>
        protected long CopyPatientADTToPatientDO(PatientADTDOLite patientADT)
        {
            AddressDO addr = _DataAccessor.LoadQuery<AddressDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(a => a.ID == patientADT.AddressID).FirstOrDefault();
            DateTime bdt = patientADT.Birthdate == null ? DateTime.MinValue : (DateTime)patientADT.Birthdate;

            var srcPat = _DataAccessor.LoadQuery<PatientDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(p => String.Compare(p.PatientKey, patientADT.PatientKey, true) == 0).FirstOrDefault();
            if (srcPat != null)
            {
                return srcPat.ID;
            }
            PatientDO pat = new PatientDO()
            {
                Address = addr,
                MedicalRecordID = patientADT.MedicalRecordID,
                FirstName = patientADT.FirstName,
                PatientKey = patientADT.PatientKey,
                MiddleName = patientADT.MiddleName,
                LastName = patientADT.LastName,                    
                BirthDate = bdt,
                Race = Randomizer.Instance.PickRandomRace(),
                HomePhone = patientADT.HomePhone,
                MobilePhone = patientADT.MobilePhone,
                WorkPhone = patientADT.WorkPhone,
                Gender = patientADT.Gender,
                ReadOnly = true,
                DataSource = "HIS",
                CreateTime = DateTime.Now
            };
            // The entity is marked Added so SaveChanges inserts it; the ID is read after the save.
            pat.SetState(Cytebex.POC.Framework.DOState.Added);
            _DataAccessor.SaveChanges(pat);
            return pat.ID;
        }

        /// <summary>
        /// Joins first, middle and last names with single spaces, skipping empty parts; for example
        /// "First", "" and "Last" give "First Last", and all empty parts give an empty string.
        /// </summary>
        private string _ComposePatientName(string lastName, string firstName, string middleName)
        {
            string name = "";
            if (!string.IsNullOrEmpty(firstName))
                name += firstName;
            if (!string.IsNullOrEmpty(middleName))
            {
                if (!name.IsNullOrEmpty())
                    name += " ";
                name += middleName;
            }
            if (!string.IsNullOrEmpty(lastName))
            {
                if (!name.IsNullOrEmpty())
                    name += " ";
                name += lastName;
            }
            return name;
        }

        /// <summary>
        /// Exact-name lookup that returns null when no test type has that name.
        /// </summary>
        internal TestTypeDO GetTestType(string name)
        {
            TestTypeDO testTypeDO = _DataAccessor.LoadQuery<TestTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == name).FirstOrDefault();
            return testTypeDO;
        }

        /// <summary>
        /// The ADT path calls InitADT, which itself runs the same Init as the other path.
        /// </summary>
        protected void Init(bool enableADT)
        {
            if (enableADT)
            {
                InitADT();
                return;
            }
            Init();
        }

        /// <summary>
        /// Loads every ADT patient, replaces null height and weight with 0, null phones with empty
        /// strings and a missing address with long.MinValue, then links each to a PatientDO row.
        /// Patients not yet present are written to the database here.
        /// </summary>
        protected void InitPatientList()
        {
            List<PatientADTDOLite> patLites = new List<PatientADTDOLite>();
            var pats = _DataAccessor.LoadQuery<PatientADTDO>(System.Data.Objects.MergeOption.OverwriteChanges).ToList();
            foreach (var patADT in pats)
            {
                PatientADTDOLite patLite = new PatientADTDOLite();
                patLite.FirstName = patADT.FirstName;
                patLite.LastName = patADT.LastName;
                patLite.MiddleName = patADT.MiddleName;
                patLite.Birthdate = patADT.BirthDate;
                patLite.Gender = patADT.Gender;
                patLite.Height = (int)(patADT.Height == null ? 0 : patADT.Height);
                patLite.MedicalRecordID = patADT.MedicalRecordID;
                patLite.PatientID = patADT.ID;
                patLite.PatientKey = patADT.PatientKey;
                patLite.Weight = (int)(patADT.Weight == null ? 0 : patADT.Weight);
                patLite.HomePhone = patADT.HomePhone == null ? string.Empty : patADT.HomePhone;
                patLite.MobilePhone = patADT.MobilePhone == null ? string.Empty : patADT.MobilePhone;
                patLite.WorkPhone = patADT.WorkPhone == null ? string.Empty : patADT.WorkPhone;
                patLite.AddressID = patADT.Address == null ? long.MinValue : patADT.Address.ID;
                PatientADTDOLite srcPat = patLite;
                var pkid = CopyPatientADTToPatientDO(srcPat);
                srcPat.PKID = pkid;
                patLites.Add(srcPat);
            }
            _patientLiteADTs = patLites.ToArray();
        }

        /// <summary>
        /// Loads all cached reference arrays once per instance; the Initiated check makes later
        /// calls return at once.
        /// </summary>
        protected void Init()
        {
            if (Initiated)
                return;

            operators = GetUserByRole("USER").ToArray();
            orderBys = GetUserByRole("Physician").ToArray();
            deviceArray = _DataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.Active == true).ToArray();
            orders = _DataAccessor.Load<OrderDO>(new OrderDO()).ToArray();

            // First throws when no CBC panel exists, while the other panels use FirstOrDefault and
            // can be null.
            CBCPanel = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "CBC").First();
            PanelDO CHEM8 = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "CHEM8+").FirstOrDefault();
            PanelDO cTnI = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "cTnI").FirstOrDefault();
            iSTATPanels = new PanelDO[] { CHEM8, cTnI };
            GluPanel = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "Glucose").FirstOrDefault();
            cats = _DataAccessor.Load<TestTypeDO>(new TestTypeDO()).ToArray();

            // This local list has the same name as the field, so the result is stored through
            // this.patientDTOs.
            List<PatientDTO> patientDTOs = new List<PatientDTO>();
            List<PatientDO> pats = _DataAccessor.Load<PatientDO>(new PatientDO()).ToList();
            foreach (PatientDO pat in pats)
            {
                DateTime? birthDay = pat.BirthDate;
                patientDTOs.Add(new PatientDTO(pat.ID, pat.FirstName, pat.LastName, birthDay, pat.Gender));
            }
            this.patientDTOs = patientDTOs.ToArray();

            specimenTypeNames = _DataAccessor.LoadQuery<SpecimenTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name.Contains("Bld")).Select(c => c.Name).ToArray();
            string device = _DataAccessor.Load<LocationTypeDO>(new LocationTypeDO()).Where(c => c.IsBase == true).FirstOrDefault().Name;
            // Device locations are those whose location type is marked as base.
            deviceLocations = _DataAccessor.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.LocationType.IsBase == true).ToArray();
            
            iSTATQCCCodes = _DataAccessor.LoadQuery<QCCLookupDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.Name.Contains(_DeviceModelNameiSTAT300)).ToArray();
            // Set only after every load succeeds, so an exception leaves it false and a later call
            // loads again.
            Initiated = true;
        }

        /// <summary>
        /// Fills the data for GetRecordFromSeed: copies every stored test record, prints the count,
        /// builds the ADT patient list and loads the seed devices. It has no guard, so each call
        /// reloads everything and may add patients.
        /// </summary>
        public void InitSeedRecords()
        {
            List<TestRecordDO> seedTestRecs = new List<TestRecordDO>();
            var testRecs = _DataAccessor.LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).ToList();
            foreach (var seedTestRec in testRecs)
            {
                TestRecordDO target = new TestRecordDO();
                copyTestRecord(seedTestRec, target);
                seedTestRecs.Add(target);
            }
            this._seedTestRecords = seedTestRecs.ToArray();
            
            Console.WriteLine("Number of Seed TestRecords loaded = {0}", _seedTestRecords.Length);            
            InitPatientList();

            var devices = _DataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModelPKID == 2);
            this._seedDeviceArray = devices.ToArray();
        }

        protected void InitADT()
        {
            Init();
        }

        /// <summary>
        /// Returns the operators linked to a role with exactly this name through RoleByOperator
        /// rows; an unknown role gives an empty list.
        /// </summary>
        protected List<OperatorDO> GetUserByRole(string roleName)
        {
            List<RoleDO> roleList = _DataAccessor.Load<RoleDO>(new RoleDO());
            var role = roleList.Where(c => c.Name == roleName).FirstOrDefault();

            List<OperatorDO> opers = new List<OperatorDO>();
            var op = _DataAccessor.LoadQuery<RoleByOperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(c => c.Role.Name.Equals(roleName)).Select(value => value.Operator).ToList();
            return op;            
        }

        /// <summary>
        /// The upper bound is exclusive, so DrawRandom(1,100) returns 1 to 99.
        /// </summary>
        protected int DrawRandom(int first, int second)
        {
            return random.Next(first, second);
        }
    }
}
