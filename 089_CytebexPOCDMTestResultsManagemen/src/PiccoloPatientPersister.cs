/*
 * Builds and saves one patient test record from a patient result DTO. Save converts the DTO's test
 * items, notes and extra items into data objects through the Piccolo item, notes and extra-data
 * persisters. It derives record-level flags from the test item flags and the patient ID format,
 * then copies device, operator, reagent and patient fields onto a new TestRecordDO. Finally it
 * commits the record and marks it pending for LIS transfer. The reagent PKIDs and operator PKID it
 * copies are expected to have been filled in on the DTO before Save runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Persist the result data object for POC simple platform( Piccolo/LiaisonXL )
    /// Result and control are implemented in a generic class, interface
    /// </summary>
    /// <typeparam name="T">Patient, QC</typeparam>
    public class PiccoloPatientPersister<T> where T : BaseTestRecordInputDTO
    {
        /// <summary>
        /// Holds the DTO cast to the patient type; it is null when built with the parameterless
        /// constructor or when the DTO passed in is not a CommonPatientResultInputDTO, and Save
        /// dereferences it without a check.
        /// </summary>
        private CommonPatientResultInputDTO _patientTestRecordInputDTO;

        public PiccoloPatientPersister()
        {
        }

        /// <summary>
        /// The "as" cast yields null rather than throwing if T is a QC DTO, so this persister is
        /// only meaningful for patient DTOs.
        /// </summary>
        public PiccoloPatientPersister(T dto)
        {
            this._patientTestRecordInputDTO = dto as CommonPatientResultInputDTO;
        }

        /// <summary>
        /// Save uses its own DataAccessor, separate from any the caller holds, and the record is
        /// only written by the SaveChanges call at the end.
        /// </summary>
        public void Save()
        {
            DataAccessor dataAccessor = new DataAccessor();

            List<TestAnnotationDO> serviceNotesList;

            // Converts the items and also returns, through the out list, the service notes found
            // on them; these are later placed ahead of the AOE notes in TestAnnotations.
            List<TestItemDO> testItemDOs = PiccoloTestItemPersister.GetTestItemsDOList(_patientTestRecordInputDTO.TestItems.ToList(),
                                                                                this._patientTestRecordInputDTO.TestTime,
                                                                                out serviceNotesList);
            //Save Annotations
            List<TestAnnotationDO> aoeNotesList = new List<TestAnnotationDO>();

            // Without notes, aoeNotesList stays an empty list, so the later annotation loop simply
            // adds nothing.
            if (_patientTestRecordInputDTO.Notes != null && _patientTestRecordInputDTO.Notes.Count > 0)
            {
                aoeNotesList = PiccoloServiceNotesPersister.Save(_patientTestRecordInputDTO.Notes, this._patientTestRecordInputDTO.TestTime);
            }

            //Save ExtraItems

            List<ExtraItemDO> extraItems = null;
            // Without extra items, extraItems stays null and the record's ExtraItems is set to
            // null rather than an empty list.
            if (_patientTestRecordInputDTO.ExtraItems != null && _patientTestRecordInputDTO.ExtraItems.Count > 0)
            {
                extraItems = PiccoloExtraDataPersister.Save(_patientTestRecordInputDTO.ExtraItems.ToList());
            }

            string resultFlagName = string.Empty;

            List<TestRecordFlagDO> testRecordFlags = new List<TestRecordFlagDO>();

            // Picks a single worst flag across all items. A critical flag ends both loops, and a
            // LOW or HIGH flag only records OutOfRange. For example, items flagged [HIGH] then
            // [CRITICALLOW] end with OutOfCriticalRange, while [LOW] then no flags ends with
            // OutOfRange.
            foreach (var testItem in testItemDOs)
            {
                if (testItem.TestItemFlags != null && testItem.TestItemFlags.Count > 0)
                {
                    foreach (var flag in testItem.TestItemFlags)
                    {
                        // Flag names are resolved to integer IDs through the application cache on
                        // every comparison.
                        if (flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW") ||
                            flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH"))
                        {
                            resultFlagName = "OutOfCriticalRange";
                            break;
                        }
                        else if (flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW") ||
                            flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH"))
                        {
                            resultFlagName = "OutOfRange";
                        }
                    }
                }

                // Stops scanning further items once a critical flag is seen, since nothing can
                // outrank it.
                if (resultFlagName == "OutOfCriticalRange")
                {
                    break;
                }
            }

            // At most one of OutOfCriticalRange or OutOfRange is added, because resultFlagName
            // holds only one value; a null return from the flag persister adds nothing.
            if (!string.IsNullOrEmpty(resultFlagName))
            {
                if (resultFlagName == "OutOfCriticalRange")
                {
                    TestRecordFlagDO outOfCriticalRangeFlag = TestRecordFlagPersister.Save("OutOfCriticalRange");
                    if (outOfCriticalRangeFlag != null)
                    {
                        testRecordFlags.Add(outOfCriticalRangeFlag);
                    }
                }
                if (resultFlagName == "OutOfRange")
                {
                    TestRecordFlagDO outOfRangeFlag = TestRecordFlagPersister.Save("OutOfRange");
                    if (outOfRangeFlag != null)
                    {
                        testRecordFlags.Add(outOfRangeFlag);
                    }
                }
            }

            bool adtSupported = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("ADTSupported");
            bool isPatientIdstringValid = true;
            
            TestRecordMgr testRecordMgr = new TestRecordMgr();
            // The patient ID format is checked only when ADT is not supported and patient data is
            // present; otherwise the ID counts as valid.
            if (_patientTestRecordInputDTO.PatientDTO != null && adtSupported == false)
            {
                if (!testRecordMgr.IsPatientIDValidFormat(_patientTestRecordInputDTO.PatientDTO.PatientID))
                {
                    isPatientIdstringValid = false;
                }
            }
            
            // An invalid ID adds its own flag alongside any range flag, so a record can carry two
            // record flags.
            if (!isPatientIdstringValid)
            {
                TestRecordFlagDO invalidPatientIDFlag = TestRecordFlagPersister.Save("INVALID_PATIENTID");
                if (invalidPatientIDFlag != null)
                {
                    testRecordFlags.Add(invalidPatientIDFlag);
                }
            }

            TestRecordDO testRecordDO = new TestRecordDO();

            testRecordDO.DevicePKID = _patientTestRecordInputDTO.DeviceDTO.ID;
            testRecordDO.DeviceModelPKID = _patientTestRecordInputDTO.DeviceDTO.DeviceModelPKID;

            if (_patientTestRecordInputDTO.OperatorDTO != null)
            {
                // The operator PKID is copied only when positive, leaving the record's default
                // otherwise.
                if (_patientTestRecordInputDTO.OperatorDTO.OperatorPKID > 0)
                {
                    testRecordDO.OperatorPKID = _patientTestRecordInputDTO.OperatorDTO.OperatorPKID;
                }

                // SCN marks an operator ID that was scanned and MAN one that was entered manually.
                testRecordDO.OperatorDataInputType = _patientTestRecordInputDTO.OperatorDTO.OperatorIDScanned
                                                       ? "SCN"
                                                       : "MAN"; //One of the type Scanned/Manual/Updated
                testRecordDO.OriginalOperatorID = _patientTestRecordInputDTO.OperatorDTO.OperatorID; //Changed or not.
                testRecordDO.InvalidOperator = null;

                testRecordDO.OperatorCertified = null; 
            }

            // ReagentDTO is dereferenced without a null check, so the DTO must carry reagent data.
            testRecordDO.CartridgeLotPKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeLotPKID;
            testRecordDO.CartridgeTypePKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeTypePKID;
            testRecordDO.CartridgeSerialsNum = _patientTestRecordInputDTO.ReagentDTO.LotNum;
            testRecordDO.PanelName = _patientTestRecordInputDTO.ReagentDTO.TypeName;

            // The test type PKID comes from the cached PATIENT test type and is converted to a
            // long.
            var cachedTestTypeDTO = AppCacheMgr.GetInstance().GetCachedTestTypeByName("PATIENT");
            testRecordDO.TestTypePKID = Convert.ToInt64(cachedTestTypeDTO.ID);
            testRecordDO.Description = "PATIENT";

            if (_patientTestRecordInputDTO.PatientDTO != null)
            {
                testRecordDO.PatientDOB = DateUtilities.ConvertPOCT1DOB2Date(_patientTestRecordInputDTO.PatientDTO.DOB);
                testRecordDO.OriginalPatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                testRecordDO.PatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                // SampleID is set to the same value as PatientID.
                testRecordDO.SampleID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                testRecordDO.PatientGender = _patientTestRecordInputDTO.PatientDTO.Gender;
                // An empty Age leaves the record's Age unset; a non-numeric value throws
                // FormatException and a value beyond the Int16 range throws OverflowException.
                if (!string.IsNullOrEmpty(_patientTestRecordInputDTO.PatientDTO.Age))
                {
                    testRecordDO.Age = Convert.ToInt16(_patientTestRecordInputDTO.PatientDTO.Age);
                }
                testRecordDO.AgeUnit = _patientTestRecordInputDTO.PatientDTO.AgeUnit;
                testRecordDO.PatientDataInputType = _patientTestRecordInputDTO.PatientDTO.PatientIDScanned
                                                       ? "SCN"
                                                       : "MAN";
                
                testRecordDO.PatientIDVerified = null;
            }

            testRecordDO.ReagentValidated = null;

            testRecordDO.RecordKey = PiccoloRecordKeyPersister.ComposeKey<CommonPatientResultInputDTO>(_patientTestRecordInputDTO);

            testRecordDO.MeasureEndTime = _patientTestRecordInputDTO.TestTime;

            testRecordDO.TestLocation = _patientTestRecordInputDTO.DeviceDTO.RemoteIPAddress;
            // Repeat is true only when Reason equals the name of ReasonCode.Repeat.
            testRecordDO.Repeat = _patientTestRecordInputDTO.Reason == ReasonCode.Repeat.ToString() ? true : false;
            testRecordDO.LocationPKID = _patientTestRecordInputDTO.DeviceDTO.LocationPKID;
            testRecordDO.FacilityPKID = _patientTestRecordInputDTO.DeviceDTO.FacilityPKID;
            testRecordDO.DeptPKID = _patientTestRecordInputDTO.DeviceDTO.DeptPKID;

            testRecordDO.SpecimenType = this._patientTestRecordInputDTO.SepcimenType;

            testRecordDO.TestItems = testItemDOs;
            testRecordDO.TestAnnotations = new List<TestAnnotationDO>();
            foreach (var serviceNote in serviceNotesList)
            {
                testRecordDO.TestAnnotations.Add(serviceNote);
            }
            foreach (var aoeNote in aoeNotesList)
            {
                testRecordDO.TestAnnotations.Add(aoeNote);
            }
            testRecordDO.TestRecordFlags = testRecordFlags;

            // HasAlert is set only when at least one record flag was added and is otherwise left
            // at its default.
            if (testRecordFlags != null && testRecordFlags.Count > 0)
            {
                testRecordDO.HasAlert = true;
            }

            testRecordDO.ExtraItems = extraItems;

            // The CREATED state marks the object so SaveChanges inserts it.
            testRecordDO.SetState(DOState.CREATED);

            dataAccessor.SaveChanges(testRecordDO);
            // Runs after SaveChanges, so it reads the ID of the record that has just been saved.
            RecordTransferMgr.GetInstance().SetPendingToLIS(testRecordDO.ID);
        }
    }
}
