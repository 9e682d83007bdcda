/*
 * Builds and saves one failed patient test record from a patient result DTO. Test items,
 * item-level and record-level notes, and Piccolo extra items are converted first. The item flags
 * and the patient ID format then decide which record-level flags are attached. A TestRecordDO is
 * filled from the device, operator, reagent and patient parts of the DTO and marked failed. It is
 * saved in a single SaveChanges call, so everything hangs off that one record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// T is only a constraint on the constructor argument; all work in Save goes through the
    /// CommonPatientResultInputDTO stored in the field.
    /// </summary>
    public class PiccoloFailedPatientPersister<T> where T : BaseTestRecordInputDTO
    {
        /// <summary>
        /// Set only when the constructor receives a CommonPatientResultInputDTO; otherwise it stays
        /// null, and Save reads it without a null check, so Save needs that DTO type.
        /// </summary>
        private CommonPatientResultInputDTO _patientTestRecordInputDTO;

        public PiccoloFailedPatientPersister(T dto)
        {
            if (dto is CommonPatientResultInputDTO)
            {
                this._patientTestRecordInputDTO = dto as CommonPatientResultInputDTO;
            } 
        }

        public void Save() 
        {
            //Save Patient Testrecord
            Cytebex.POC.Common.DataProvider.DataAccessor da = new Cytebex.POC.Common.DataProvider.DataAccessor();

            // save test items
            List<TestAnnotationDO> testItemNotes = null;
            List<TestItemDO> testItems = new List<TestItemDO>();
            // Besides the converted items, this fills testItemNotes with item-level annotations,
            // which are merged into the record's annotations before the record notes.
            testItems = PiccoloTestItemPersister.GetTestItemsDOList(this._patientTestRecordInputDTO.TestItems.ToList<TestItemInputDTO>(),
                _patientTestRecordInputDTO.TestTime, out testItemNotes);
            
            // save test notes and logs
            List<TestAnnotationDO> notes = new List<TestAnnotationDO>();
            // With no notes the list stays empty, so the later merge loop adds nothing from it.
            if (_patientTestRecordInputDTO.Notes != null && _patientTestRecordInputDTO.Notes.Count > 0)
            {
                notes = PiccoloServiceNotesPersister.Save(_patientTestRecordInputDTO.Notes, _patientTestRecordInputDTO.TestTime);
            }

            // Save Extra Data for Piccolo
            List<ExtraItemDO> extraItems = null;
            // When the DTO has no extra items this stays null, and the record's ExtraItems is set
            // to null rather than an empty list.
            if (_patientTestRecordInputDTO.ExtraItems != null && _patientTestRecordInputDTO.ExtraItems.Count > 0)
            {
                extraItems = PiccoloExtraDataPersister.Save(_patientTestRecordInputDTO.ExtraItems.ToList<ExtraItemInputDTO>());
            }

            // Save Test Record Flag
            String outOfCritialRange = string.Empty;

            // A critical flag outranks a plain out-of-range flag. Example: item 1 carries HIGH,
            // giving "OutOfRange"; item 2 carries CRITICALLOW, giving "OutOfCriticalRange", and
            // scanning stops. A later LOW can't downgrade a critical result because both loops
            // end.
            foreach (TestItemDO ti in testItems)
            {
                if (ti.TestItemFlags != null && ti.TestItemFlags.Count > 0)
                {
                    foreach (TestItemFlagDO flag in ti.TestItemFlags)
                    {
                        // Flag IDs are resolved from the application cache by name at each
                        // comparison, so item flags must hold IDs from that same cache.
                        if (flag.FlagPKID == DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW") || 
                            flag.FlagPKID == DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH"))
                        {
                            outOfCritialRange = "OutOfCriticalRange";
                            // This break leaves only the inner flag loop; the check below ends the
                            // outer item loop.
                            break;
                        }
                        if (flag.FlagPKID == DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW") || 
                            flag.FlagPKID == DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH"))
                        {
                            outOfCritialRange = "OutOfRange";
                        }
                    }
                }
                if (outOfCritialRange == "OutOfCriticalRange")
                {
                    break;
                }
            } 

            List<TestRecordFlagDO> testRecordFlags = new List<TestRecordFlagDO>();
            // At most one range flag is attached: the critical one or the plain out-of-range one.
            if (!string.IsNullOrEmpty(outOfCritialRange))
            {
                if (outOfCritialRange == "OutOfCriticalRange")
                {
                    TestRecordFlagDO recFlagDO = TestRecordFlagPersister.Save("OutOfCriticalRange");
                    // The built flag is null-checked before it is added to the record's flags.
                    if (recFlagDO != null)
                    {
                        testRecordFlags.Add(recFlagDO);
                    }
                }
                else if (outOfCritialRange == "OutOfRange")
                {
                    TestRecordFlagDO recFlagDO = TestRecordFlagPersister.Save("OutOfRange");
                    if (recFlagDO != null)
                    {
                        testRecordFlags.Add(recFlagDO);
                    }
                }
            }
            
            // The patient ID format is checked only when ADT is not supported and a patient is
            // present; with no patient, validFormat stays true and no INVALID_PATIENTID flag is
            // added.
            bool ADTSupported = Cytebex.POC.DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("ADTSupported");
            bool validFormat = true;
            TestRecordMgr testRecordMgr = new TestRecordMgr();
            if (_patientTestRecordInputDTO.PatientDTO != null)
            {
                if (!ADTSupported)
                {
                    if (!testRecordMgr.IsPatientIDValidFormat(_patientTestRecordInputDTO.PatientDTO.PatientID))
                    {
                        validFormat = false;
                    }
                }
            }
            if (!validFormat)
            {
                TestRecordFlagDO recFlagDO = TestRecordFlagPersister.Save("INVALID_PATIENTID");
                if (recFlagDO != null)
                {
                    testRecordFlags.Add(recFlagDO);
                }
            }

            TestRecordDO testRecord = new TestRecordDO();
            // DeviceDTO and, below, ReagentDTO are read without null checks, so the input must
            // carry both.
            testRecord.DevicePKID = _patientTestRecordInputDTO.DeviceDTO.ID;
            testRecord.DeviceModelPKID = _patientTestRecordInputDTO.DeviceDTO.DeviceModelPKID;
            if (_patientTestRecordInputDTO.OperatorDTO != null)
            {
                // A non-positive operator key is not copied, leaving OperatorPKID at its default,
                // while the raw operator ID is still kept.
                if (_patientTestRecordInputDTO.OperatorDTO.OperatorPKID > 0)
                {
                    testRecord.OperatorPKID = _patientTestRecordInputDTO.OperatorDTO.OperatorPKID;
                }
                // Records whether the operator ID was scanned (SCN) or typed (MAN).
                testRecord.OperatorDataInputType = _patientTestRecordInputDTO.OperatorDTO.OperatorIDScanned ? DataInputType.SCN.ToString() :
                    DataInputType.MAN.ToString();
                testRecord.OriginalOperatorID = _patientTestRecordInputDTO.OperatorDTO.OperatorID;
                testRecord.InvalidOperator = null;
                testRecord.OperatorCertified = null;
            }
            testRecord.CartridgeLotPKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeLotPKID;
            testRecord.CartridgeTypePKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeTypePKID;
            testRecord.CartridgeSerialsNum = this._patientTestRecordInputDTO.ReagentDTO.LotNum;
            testRecord.PanelName = this._patientTestRecordInputDTO.ReagentDTO.TypeName;
            // Every record built here gets the cached "PATIENT" test type; its ID is converted to
            // long for the foreign key.
            DM.Framework.CachedItemDTO testType = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetCachedTestTypeByName("PATIENT");
            testRecord.TestTypePKID = Convert.ToInt64(testType.ID);
            // The QCC code is stored twice, as Comment and as Status.
            testRecord.Description = _patientTestRecordInputDTO.QCCDescription;
            testRecord.Comment = _patientTestRecordInputDTO.QCCCode;
            // This flag separates this record from a normal patient result.
            testRecord.Failed = true;
            if (_patientTestRecordInputDTO.PatientDTO != null)
            {
                testRecord.PatientDOB = Cytebex.POC.DM.Utilities.DateUtilities.ConvertPOCT1DOB2Date(_patientTestRecordInputDTO.PatientDTO.DOB);
                testRecord.OriginalPatientID = this._patientTestRecordInputDTO.PatientDTO.PatientID;
                testRecord.PatientID = this._patientTestRecordInputDTO.PatientDTO.PatientID;
                // The patient ID also serves as the sample ID.
                testRecord.SampleID = this._patientTestRecordInputDTO.PatientDTO.PatientID;
                testRecord.PatientGender = this._patientTestRecordInputDTO.PatientDTO.Gender;
                // Age is parsed only when non-empty; Convert.ToInt16 throws on non-numeric text or
                // values outside the Int16 range.
                if (!string.IsNullOrEmpty(_patientTestRecordInputDTO.PatientDTO.Age))
                {
                    testRecord.Age = Convert.ToInt16(_patientTestRecordInputDTO.PatientDTO.Age);
                }
                testRecord.AgeUnit = _patientTestRecordInputDTO.PatientDTO.AgeUnit;
                testRecord.PatientDataInputType = _patientTestRecordInputDTO.PatientDTO.PatientIDScanned ? DataInputType.SCN.ToString() : DataInputType.MAN.ToString();
                testRecord.PatientIDVerified = null;
            }

            testRecord.ReagentValidated = null;
            testRecord.RecordKey = PiccoloRecordKeyPersister.ComposeKey(this._patientTestRecordInputDTO);
            testRecord.MeasureEndTime = _patientTestRecordInputDTO.TestTime;
            testRecord.Status = _patientTestRecordInputDTO.QCCCode;
            testRecord.TestLocation = _patientTestRecordInputDTO.DeviceDTO.RemoteIPAddress;
            // Repeat is true only when Reason equals the enum name exactly, case included.
            testRecord.Repeat = ReasonCode.Repeat.ToString() == _patientTestRecordInputDTO.Reason ? true : false;

            testRecord.LocationPKID = _patientTestRecordInputDTO.DeviceDTO.LocationPKID;
            testRecord.FacilityPKID = _patientTestRecordInputDTO.DeviceDTO.FacilityPKID;
            testRecord.DeptPKID = _patientTestRecordInputDTO.DeviceDTO.DeptPKID;

            testRecord.SpecimenType = this._patientTestRecordInputDTO.SepcimenType;
            testRecord.TestItems = testItems;

            //Test Notes

            testRecord.TestAnnotations = new List<TestAnnotationDO>();
            // Item-level annotations are added first, then the record-level notes.
            foreach (TestAnnotationDO note in testItemNotes)
            {
                testRecord.TestAnnotations.Add(note);
            }

            foreach (TestAnnotationDO note in notes)
            {
                testRecord.TestAnnotations.Add(note);
            }

            testRecord.TestRecordFlags = testRecordFlags;
            // HasAlert is set only when at least one record flag exists; otherwise it keeps its
            // default.
            if (testRecordFlags != null && testRecordFlags.Count > 0)
            {
                testRecord.HasAlert = true;
            }

            testRecord.ExtraItems = extraItems;

            // The record is marked CREATED and handed, with its item, annotation, flag and
            // extra-item lists, to one SaveChanges call.
            testRecord.SetState(DOState.CREATED);
            da.SaveChanges(testRecord);
        }
    }
}
