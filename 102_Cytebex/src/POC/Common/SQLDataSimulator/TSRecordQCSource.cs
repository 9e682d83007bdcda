/*
 * Builds simulated QC test records for a database-backed simulator, either at random (GetRecords,
 * CreateFailedQCRecords, GetRecord) or from simulation DTOs (CreateRecordsByFileSource with
 * CreateRecordByFileSource). Each path creates a TestRecordDO and fills in its device, location,
 * operator, optional action-code annotation, panel, cartridge, QC file and pass or fail state,
 * drawing lookups through the inherited _DataAccessor. The two ProcessSuccessRecord overloads fill
 * in measured values, one through liquid QC item simulators and one from the DTO. The
 * _setQCFlagStatusFailed field is shared state that each record build overwrites, so it carries
 * over into later GetRecords calls. Only CreateRecordsByFileSource saves its records itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;


using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.QCTestResultsManagement;

using Cytebex.POC.DM.iStatDEConnectivity;

using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.PatientTestResultsManagement;

using Cytebex.POC.Common.SQLDataEntity;
using Cytebex.POC.Common.SQLDataEntity.Test;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    /// Simulates QC records; subclasses can change the failure path by overriding GetFailedValue
    /// and the value-filling ProcessSuccessRecord.
    /// </summary>
    public class TSRecordQCSource:TSRecordDataResource
    {
        /// <summary>
        /// Set by the constructor and overwritten by every GetRecord and CreateRecordByFileSource
        /// call, so after CreateFailedQCRecords runs, later GetRecords calls also pass true.
        /// </summary>
        private bool _setQCFlagStatusFailed = false;
        /// <summary>
        /// Separate from the inherited random source; used only to pick an i-STAT QCC code for
        /// failed records.
        /// </summary>
        private Random _Random = new Random();
        /// <summary>
        /// Maps a DTO's QC level (1 to 3) to the QC file definition name matched in
        /// CreateRecordByFileSource; any other level makes the indexer throw KeyNotFoundException.
        /// </summary>
        private IDictionary<int, string> _QCLevel2QCFileNameMap = new Dictionary<int, string>()
        {
            { 1, "12345 (Level1_Low)" }, { 2, "12345 (Level2_Normal)" }, { 3, "12345 (Level3_High)" }
        };
   
        #region c'tor
        public TSRecordQCSource(DataAccessor da, bool adtEnabled) : base(da, adtEnabled)
        { }

        public TSRecordQCSource(
            DataAccessor da, 
            bool adtEnabled,
            bool setQCFlagStatusFailed)
            : base(da, adtEnabled)
        {
            // GetRecords passes this value on to GetRecord, so it decides whether generated
            // records carry the QCFAILED flag.
            _setQCFlagStatusFailed = setQCFlagStatusFailed;
        }
        #endregion

        #region Override methods
        /// <summary>
        /// The testType argument is not used to pick the type: every record is built as "CONTROL".
        /// A count of zero or less returns an empty list, and nothing is saved here.
        /// </summary>
        public override List<BaseDO> GetRecords(string testType, int count)
        {
            List<BaseDO> rcd = new List<BaseDO>();
            for (int i = 0; i < count; ++i)
            {
                rcd.Add(GetRecord("CONTROL", _setQCFlagStatusFailed));
            }
            return rcd;
        }

        public List<BaseDO> CreateFailedQCRecords(int count)
        {
            List<BaseDO> rcd = new List<BaseDO>();
            for (int i = 0; i < count; ++i)
            {
                // Passing true makes GetRecord attach the QCFAILED flag and mark the record
                // "Failed"; it also leaves _setQCFlagStatusFailed set to true.
                rcd.Add(GetRecord("CONTROL", true));
            }
            return rcd;
        }

        /// <summary>
        /// Builds one record per DTO in input order, marks each as Created and saves the whole
        /// batch in one SaveChanges call after the loop, so a failure partway through saves
        /// nothing.
        /// </summary>
        public List<BaseDO> CreateRecordsByFileSource(List<TestRecordSimDTO> simdTOs)
        {
            string qcFileName = null;
            List<BaseDO> returnRcds = new List<BaseDO>();
            BaseDO simRecord;
            foreach (TestRecordSimDTO simDTO in simdTOs)
            {
                // A level outside 1 to 3 throws before any record of the batch is saved.
                qcFileName = _QCLevel2QCFileNameMap[simDTO.Level];
                simRecord = CreateRecordByFileSource(simDTO, qcFileName);
                // Marking the state as Created is what lets SaveChanges insert the record;
                // CreateRecordByFileSource itself does not set it.
                simRecord.SetState(DOState.Created, true);
                returnRcds.Add(simRecord);
            }
            _DataAccessor.SaveChanges(returnRcds);

            return returnRcds;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Uses a fixed device model, "IVIS-Hem", so the panel is always the "CBC" panel. Times and
        /// the pass or flag choice come from the DTO, while operator, annotation, cartridge lot and
        /// description are still drawn at random.
        /// </summary>
        protected BaseDO CreateRecordByFileSource(TestRecordSimDTO recordSimDTO, string qcFileName)
        {
            TestRecordDO r = new TestRecordDO();
            string deviceModelName = "IVIS-Hem";
            // Copies the DTO's flag into shared state, which later GetRecords calls then reuse.
            _setQCFlagStatusFailed = recordSimDTO.HasFlag;

            //set device
            r.Device = _DataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.Name == deviceModelName).FirstOrDefault();
            r.DeviceModelPKID = r.Device.DeviceModel.ID;
            if (r.Device.DeviceModel == null)
            {
                return null;
            }

            //set facility/dept/location
            r.Location = r.Device.Location;
            // For a "Ward" location the department is the ward's parent location; any other
            // location type counts as the department itself.
            if (r.Location.LocationType.Name == "Ward")
            {
                r.DeptPKID = r.Location.LocationParent.ID;
            }
            else
            {
                r.DeptPKID = r.Location.ID;
            }
            r.SpecimenType = "Bld";
            r.FacilityPKID = LocationMgr.GetFacilityPKID(r.Location.ID);

            //set operator
            int opIndex = DrawRandom(0, operators.Count() - 1);
            // The first three entries of operators stand for uncertified, invalid operators:
            // opIndex 2 gives OperatorCertified false, opIndex 3 gives true.
            if (opIndex < 3)
            {
                r.Operator = operators[opIndex];
                r.OperatorCertified = false;
                r.InvalidOperator = true;
                r.OriginalOperatorID = r.Operator.Code;
            }
            else
            {
                r.Operator = operators[opIndex];
                r.OperatorCertified = true;
                r.InvalidOperator = false;
                r.OriginalOperatorID = r.Operator.Code;

            }
            //Set Action Codes randomly
            int num = DrawRandom(1, 100);
            // The number doubles as the action code and its text. For example, 40 adds an advisory
            // annotation "40", 60 adds a non-advisory "60", and 80 adds none.
            if (num < 75)
            {
                int code = num;
                string codeText = code.ToString();
                bool isAdvisory = false;
                if (num < 50)
                {
                    isAdvisory = true;
                }
                if (r.TestAnnotations == null)
                {
                    r.TestAnnotations = new List<TestAnnotationDO>();
                }
                r.TestAnnotations.Add(_CreateTestAnnotation(code.ToString(), codeText, isAdvisory, recordSimDTO.TestTime.DateTime));

            }

            PanelDO panel = null;
            // With the fixed model name above, only this branch runs here; the i-STAT and fallback
            // branches mirror GetRecord.
            if (deviceModelName.Equals("IVIS-Hem"))
            {
                panel = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "CBC").First();
            }
            else if (deviceModelName.Equals("i-STAT300") || deviceModelName.Equals("i-STAT400"))
            {
                int iSTATPanelIndex = random.Next(0, iSTATPanels.Count());

                panel = iSTATPanels[iSTATPanelIndex];
            }
            else
            {
                panel = r.Device.DeviceModel.cartridgeTypes.First().Panels.First();
            }

            r.PanelName = panel.Name;
            r.CartridgeType = panel.CartridgeType;
            // Starts from the first lot; the expiry check below uses this lot, and the lot may be
            // re-drawn further down.
            r.CartridgeLot = r.CartridgeType.CartridgeLots.FirstOrDefault();

            r.SequenceNum = System.Guid.NewGuid();


            // Assumed expired unless the lot has an expiration date later than the test time; a
            // missing lot or date keeps it true.
            r.ReagentExpired = true;

            if (r.CartridgeLot != null && r.CartridgeLot.ExpirationDate != null)
            {
                if (DateTime.Compare(recordSimDTO.TestTime.DateTime, r.CartridgeLot.ExpirationDate.Value.DateTime) < 0)
                {
                    r.ReagentExpired = false;
                }
            }
            r.MeasureEndTime = recordSimDTO.TestTime;
            r.CreateTime = recordSimDTO.TestTime;
            // A random description from desc with a number appended, for example an entry followed
            // by 57.
            r.Description = desc[DrawRandom(0, desc.Count() - 1)] + DrawRandom(2, 2000);

            //set qc info

            var qcFiles = _DataAccessor.LoadQuery<QCFileDefDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel != null && c.DeviceModel.Name == deviceModelName);
            var qcFileDefDOs = qcFiles.ToList();

            // Picks the QC file whose name exactly equals the name mapped from the level; no match
            // leaves QCFileDef null.
            r.QCFileDef = qcFiles.Where(c => c.Name == qcFileName).FirstOrDefault();

            //set Cartridge Lot info
            int lotCount = r.CartridgeType.CartridgeLots.Count;
            // With two or more lots one is chosen at random; with one or none the first lot (or
            // null) set earlier stays.
            if (lotCount > 1)
            {
                int lotIndex = DrawRandom(0, lotCount - 1);
                var lots = r.CartridgeType.CartridgeLots.ToList();
                r.CartridgeLot = lots[lotIndex];
            }

            //--set test record
            r.TestType = GetTestType("CONTROL");
            r.Failed = false;
            var flagList = r.TestRecordFlags;

            // A flagged DTO fills values with the range-flag variant, then attaches the QCFAILED
            // flag unless a matching record flag already exists.
            if (recordSimDTO.HasFlag)
            {
                ProcessSuccessRecord(r, recordSimDTO, true);
                FlagDO qcFailedFlag = _DataAccessor.LoadQuery<FlagDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                    .Where(f => f.Name == "QCFAILED")
                    .FirstOrDefault();
                TestRecordFlagDO testRecordFlag = _DataAccessor.LoadQuery<TestRecordFlagDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                    .Where(c => c.Flag.ID == qcFailedFlag.ID && c.TestRecord.ID == r.ID)
                    .FirstOrDefault();

                if (testRecordFlag == null)
                {
                    testRecordFlag = new TestRecordFlagDO()
                    {
                        TestRecord = r,
                        Flag = qcFailedFlag,
                        CreateTime = DateTime.Now
                    };
                    testRecordFlag.SetState(DOState.Created);
                    // Replaces any existing flag list with a new list holding only the QCFAILED
                    // link.
                    r.TestRecordFlags = new List<TestRecordFlagDO>();
                    r.TestRecordFlags.Add(testRecordFlag);

                    r.Status = "Failed";
                    r.HasAlert = true;
                }

            }
            else
            {
                // Unflagged DTOs always end as "Passed" with no alert.
                ProcessSuccessRecord(r, recordSimDTO, false);
                r.Status = "Passed";
                r.HasAlert = false;
            }

            return r;
        }

        /// <summary>
        /// Builds one random record of the named test type. The flag argument both sets
        /// _setQCFlagStatusFailed and decides whether the QCFAILED flag and "Failed" status are
        /// applied.
        /// </summary>
        public BaseDO GetRecord(string testTypeName, bool setQCFlagStatusFailed)
        {

            TestRecordDO r = new TestRecordDO();
            string deviceModelName = string.Empty;
            _setQCFlagStatusFailed = setQCFlagStatusFailed;

            //1.set timestamp
            DateTime measureTime = new DateTime(2012, random.Next(Cytebex.POC.Common.SQLDataEntity.Test.TestConstants.MONTH_LOW, Cytebex.POC.Common.SQLDataEntity.Test.TestConstants.MONTH_HIGH),
                random.Next(Cytebex.POC.Common.SQLDataEntity.Test.TestConstants.DAY_LOW, Cytebex.POC.Common.SQLDataEntity.Test.TestConstants.DAY_HIGH));

            //2.set device info
            r.Device = deviceArray[DrawRandom(0, deviceArray.Count() - 1)];
            r.DeviceModelPKID = r.Device.DeviceModel.ID;
            if (r.Device.DeviceModel == null)
            {
                return null;
            }

            //3.set facility/dept/location
            r.Location = r.Device.Location;
            r.Location = r.Device.Location;
            var locationPKID = r.Device.LocationPKID.Value;
            // Department and facility come from the location ID set; FacilityPKID is then set
            // again from GetFacilityPKID below.
            LocationIDSet locationIDSetT = LocationMgr.GetLocationIDSet(locationPKID);
            r.DeptPKID = locationIDSetT.DeptPKID;
            r.FacilityPKID = locationIDSetT.FacilityuPKID;
            r.SpecimenType = "Bld";
            r.FacilityPKID = LocationMgr.GetFacilityPKID(r.Location.ID);

            //set operator info
            int opIndex = DrawRandom(0, operators.Count() - 1);
            if (opIndex < 3)
            {
                r.Operator = operators[opIndex];
                r.OperatorCertified = false;
                r.InvalidOperator = true;
                r.OriginalOperatorID = r.Operator.Code;
            }
            else
            {
                r.Operator = operators[opIndex];
                r.OperatorCertified = true;
                r.InvalidOperator = false;
                r.OriginalOperatorID = r.Operator.Code;

            }

            //Set Action Codes randomly
            int num = DrawRandom(1, 100);
            if (num < 75)
            {
                int code = num;
                string codeText = code.ToString();
                bool isAdvisory = false;
                if (num < 50)
                {
                    isAdvisory = true;
                }
                if (r.TestAnnotations == null)
                {
                    r.TestAnnotations = new List<TestAnnotationDO>();
                }
                r.TestAnnotations.Add(_CreateTestAnnotation(code.ToString(), codeText, isAdvisory, measureTime));

            }

            //set panel/cartridge type/lot info
            PanelDO panel = null;
            deviceModelName = string.Empty;
            deviceModelName = r.Device.DeviceModel.Name;
            // IVIS-Hem uses the "CBC" panel, i-STAT300 and i-STAT400 pick a random i-STAT panel,
            // and any other model takes the first panel of its first cartridge type.
            if (deviceModelName.Equals("IVIS-Hem"))
            {
                panel = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "CBC").First();
            }
            else if (deviceModelName.Equals("i-STAT300") || deviceModelName.Equals("i-STAT400"))
            {
                int iSTATPanelIndex = random.Next(0, iSTATPanels.Count());
                panel = iSTATPanels[iSTATPanelIndex];
            }
            else
            {
                panel = r.Device.DeviceModel.cartridgeTypes.First().Panels.First();
            }
            r.PanelName = panel.Name;
            r.CartridgeType = panel.CartridgeType;
            r.CartridgeLot = r.CartridgeType.CartridgeLots.FirstOrDefault();

            //set other info
            r.SequenceNum = System.Guid.NewGuid();

            r.ReagentExpired = true;
            if (r.CartridgeLot != null && r.CartridgeLot.ExpirationDate != null)
            {
                if (DateTime.Compare(measureTime, r.CartridgeLot.ExpirationDate.Value.DateTime) < 0)
                {
                    r.ReagentExpired = false;
                }
            }
            // The stored times differ from the 2012 date above: they are drawn from Randomizer
            // between seven days ago and now.
            measureTime = Randomizer.Instance.GetRandomDate(DateTime.Now.AddDays(-7), DateTime.Now);
            r.MeasureEndTime = measureTime;
            r.CreateTime = measureTime;
            r.Description = desc[DrawRandom(0, desc.Count() - 1)] + DrawRandom(2, 2000);

            //set qc info

            var qcFiles = _DataAccessor.LoadQuery<QCFileDefDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel != null && c.DeviceModel.Name == deviceModelName);
            var qcFileDefDOs = qcFiles.ToList();
            string strCartridgeTypeName = r.CartridgeType.Name.ToUpper();
            List<QCFileDefDO> newQCFileDefDOs = new List<QCFileDefDO>();
            // Keeps QC files whose name contains the cartridge type name, ignoring case by
            // upper-casing both; for example type "cbc" matches "CBC Level 2".
            foreach (QCFileDefDO qCFileDefDO in qcFiles)
            {
                string strName = qCFileDefDO.Name.ToUpper();
                if (strName.Contains(strCartridgeTypeName))
                {
                    newQCFileDefDOs.Add(qCFileDefDO);
                }
            }

            QCFileDefDO qCFileDefDOT = null;

            if (newQCFileDefDOs.Count() > 0)
            {
                int qcFileIndex = DrawRandom(0, newQCFileDefDOs.Count());
                qCFileDefDOT = newQCFileDefDOs[qcFileIndex];
            }
            else
            {
                // With no name match, the choice falls back to any QC file defined for the device
                // model.
                qcFiles = _DataAccessor.LoadQuery<QCFileDefDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel != null && c.DeviceModel.Name == deviceModelName);
                qcFileDefDOs = qcFiles.ToList();

                int qcFileIndex = DrawRandom(0, qcFileDefDOs.Count() - 1);
                qCFileDefDOT = qcFileDefDOs[qcFileIndex];
            }

            r.QCFileDef = qCFileDefDOT;


            //set Cartridge Lot info
            int lotCount = r.CartridgeType.CartridgeLots.Count;
            if (lotCount > 1)
            {
                int lotIndex = DrawRandom(0, lotCount - 1);
                var lots = r.CartridgeType.CartridgeLots.ToList();
                r.CartridgeLot = lots[lotIndex];
            }

            //--set test record
            r.TestType = GetTestType(testTypeName);

            // The base GetFailedValue returns false, so only a subclass override reaches the
            // failed branch, which skips value filling.
            if (GetFailedValue())//Failed record
            {
                r.Failed = true;
                if (r.Device.DeviceModel.Name.Equals("i-STAT300"))
                {
                    // Random.Next excludes its upper bound, so the index runs from 1 to Length - 1
                    // and entry 0 is never used.
                    int index = _Random.Next(1, iSTATQCCCodes.Length);
                    r.Status = iSTATQCCCodes[index].QCCCode;
                }
            }
            else
            {
                ProcessSuccessRecord(r, testTypeName, panel, setQCFlagStatusFailed);
                r.Failed = false;
            }

            var flagList = r.TestRecordFlags;

            // Both operands hold the same value here, because the field was set from the argument
            // at the start of this method.
            if (setQCFlagStatusFailed || _setQCFlagStatusFailed)
            {
                FlagDO qcFailedFlag = _DataAccessor.LoadQuery<FlagDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                    .Where(f => f.Name == "QCFAILED")
                    .FirstOrDefault();
                TestRecordFlagDO testRecordFlag = _DataAccessor.LoadQuery<TestRecordFlagDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                    .Where(c => c.Flag.ID == qcFailedFlag.ID && c.TestRecord.ID == r.ID)
                    .FirstOrDefault();

                if (testRecordFlag == null)
                {
                    testRecordFlag = new TestRecordFlagDO()
                    {
                        TestRecord = r,
                        Flag = qcFailedFlag,
                        CreateTime = DateTime.Now
                    };
                    testRecordFlag.SetState(DOState.Created);
                    r.TestRecordFlags = new List<TestRecordFlagDO>();
                    r.TestRecordFlags.Add(testRecordFlag);

                    r.Status = "Failed";
                    r.HasAlert = true;
                }
            }
            else
            {
                r.Status = "Passed";
                r.HasAlert = false;
            }

            return r;
        }

        /// <summary>
        /// The hook that decides whether a random record is marked Failed; the base always says no.
        /// </summary>
        protected virtual bool GetFailedValue()
        {
            return false;
        }



        /// <summary>
        /// For any test type other than "EQC", fills QC items for the panel through a liquid
        /// simulator, choosing the failed-items variant when hasRangeFlag is true. Then it always
        /// appends Software and Firmware extra items, plus the AMP0P and AMP0N items for EQC
        /// records.
        /// </summary>
        protected virtual void ProcessSuccessRecord(TestRecordDO r, string testTypeName, PanelDO panel,bool hasRangeFlag)
        {
            LiquidQCItemSim liquidItem = null;

            if (!testTypeName.Equals("EQC"))
            {
                if (hasRangeFlag)
                {
                    liquidItem = new LiquidFailedQCItemsSim();
                }
                else
                {
                    liquidItem = new LiquidQCItemSim();
                }

                // The simulator needs the accessor and panel assigned before FillItems4QCRecord is
                // called.
                liquidItem._DataAccessor = _DataAccessor;
                liquidItem.Panel = panel;

                liquidItem.FillItems4QCRecord(r);
            }

            if (r.ExtraItems == null)
            {
                r.ExtraItems = new List<ExtraItemDO>();
            }

            r.ExtraItems.Add(new ExtraItemDO
            {
                Name = "Software",
                Value = "Ver 1.0"
            });

            r.ExtraItems.Add(new ExtraItemDO
            {
                Name = "Firmware",
                Value = "Ver 1.0"
            });

            // This check uses the record's TestType rather than the testTypeName argument, so the
            // caller must set TestType first.
            if (r.TestType.Name.Equals("EQC"))
            {
                r.ExtraItems.Add(new ExtraItemDO
                    {
                        Name = "AMP0P",
                        Value = "+24.35"
                    }); 

                r.ExtraItems.Add(new ExtraItemDO
                    {
                        Name = "AMP0N",
                        Value = "-24.28"
                    });
            }
        }

        /// <summary>
        /// The file-source overload: the measured values come from the DTO through
        /// LquidQCItemSimFromFile instead of random liquid QC items, and no extra items are added.
        /// </summary>
        private void ProcessSuccessRecord(TestRecordDO record, TestRecordSimDTO recordDTO, bool hasRangeFlag)
        {
            BloodItemSim blood = new LquidQCItemSimFromFile(_DataAccessor);

            blood.FillItems(record, recordDTO);
        }
        #endregion

    }
}
