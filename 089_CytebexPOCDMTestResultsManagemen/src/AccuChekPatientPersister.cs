/*
 * Builds and stores one patient test record from a CommonPatientResultInputDTO. Save turns the
 * reading's test items into item rows and annotations and stores the notes as a comment. It
 * derives a record-level range flag from the item flags, and an invalid patient ID flag depending
 * on configuration. It then fills a TestRecordDO from the device, operator, reagent and patient
 * parts of the input, saves it through its own DataAccessor and marks it pending for the LIS.
 * Operator, reagent and device IDs are read straight from the DTO, so they must be filled in
 * before Save runs.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// T only has to be a BaseTestRecordInputDTO, but the reading is used as a
    /// CommonPatientResultInputDTO; a reading of another type leaves the field null.
    /// </summary>
    public class AccuChekPatientPersister<T> where T:BaseTestRecordInputDTO
    {
        private CommonPatientResultInputDTO _patientTestRecordInputDTO;

        /// <summary>
        /// This constructor leaves the input unset, and Save reads it without a check, so only the
        /// constructor taking a reading prepares an instance for saving.
        /// </summary>
        public AccuChekPatientPersister()
        {
        }

        public AccuChekPatientPersister(T dto)
        {
            // The as cast yields null when the reading is not a CommonPatientResultInputDTO.
            _patientTestRecordInputDTO = dto as CommonPatientResultInputDTO;

        }
        public void Save()
        {
           // Every write in this method goes through this accessor, which is separate from any
           // accessor the caller holds.
           using (DataAccessor da = new DataAccessor())
            {
                //(1) create TestItem factor
                List<TestAnnotationDO> testItemAnnotations = new List<TestAnnotationDO>();

               // The test time is passed in with the items; annotations derived from the items
               // come back through the out list and are copied onto the record later.
               List<TestItemDO> testItemList = AccuChekTestItemPersister.GetTestItemsDOList(_patientTestRecordInputDTO.TestItems.ToList<TestItemInputDTO>(),
                                                                                            _patientTestRecordInputDTO.TestTime, out testItemAnnotations);

                //(2) add comment into notes
                string comment = AccuChekServiceNotesPersister.Save(_patientTestRecordInputDTO.Notes);

                //(3) gernerate testRecordFlag
                string testRecordFlag = string.Empty;
                // In the flag derivation, critical wins over out of range. Example: item 1 with
                // HIGH sets OutOfRange, then item 2 with CRITICALLOW sets OutOfCriticalRange and
                // stops both loops, so item 3 is never examined.
                foreach (TestItemDO testItem in testItemList)
                {
                    if (testItem.TestItemFlags != null && testItem.TestItemFlags.Count > 0)
                    {
                        foreach (TestItemFlagDO flag in testItem.TestItemFlags)
                        {
                            //check if the test item was overall critcal
                            if (flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW") ||
                                flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH"))
                            {
                                testRecordFlag = "OutOfCriticalRange";
                                // This leaves the inner loop; the check after it then leaves the
                                // outer loop as well.
                                break;
                            }
                            else if (flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW") ||
                                        flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH"))
                            {
                                // There is no break here, so a later critical flag on this or a
                                // following item can still raise the result.
                                testRecordFlag = "OutOfRange";
                            }

                        }
                    }

                    if (testRecordFlag == "OutOfCriticalRange")
                        break;
                }

                //(4) gernerate testRecrodFlag 
                List<TestRecordFlagDO> trflagList = new List<TestRecordFlagDO>();
                // At most one range flag is added, and a null return from
                // TestRecordFlagPersister.Save adds nothing.
                if (!string.IsNullOrEmpty(testRecordFlag))
                {
                    if (testRecordFlag == "OutOfCriticalRange")
                    {
                        TestRecordFlagDO trOUTOFCRITCALRANGEFlag = TestRecordFlagPersister.Save("OutOfCriticalRange");
                        if (trOUTOFCRITCALRANGEFlag != null)
                        {
                            trflagList.Add(trOUTOFCRITCALRANGEFlag);
                        }
                    }
                    else if (testRecordFlag == "OutOfRange")
                    {
                        TestRecordFlagDO trOUTOFRAGEFlag = TestRecordFlagPersister.Save("OutOfRange");
                        if (trOUTOFRAGEFlag != null)
                        {
                            trflagList.Add(trOUTOFRAGEFlag);
                        }
                    }
                }

                // When ADTSupported is true, the patient ID format is not checked at all.
                bool allowInvalidPIDFormat = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("ADTSupported");

                //if patient id is invalid format
                bool isValidPatientIDFormat = true;
                TestRecordMgr _test = new TestRecordMgr();
                // The check runs only when a patient part is present, so a record without patient
                // data never gets INVALID_PATIENTID.
                if (_patientTestRecordInputDTO.PatientDTO != null && !allowInvalidPIDFormat && !_test.IsPatientIDValidFormat(_patientTestRecordInputDTO.PatientDTO.PatientID))
                {
                    isValidPatientIDFormat = false;
                }

                if (!isValidPatientIDFormat)
                {
                    TestRecordFlagDO trOINVPATIDFlag = TestRecordFlagPersister.Save("INVALID_PATIENTID");
                    if (trOINVPATIDFlag != null)
                    {
                        trflagList.Add(trOINVPATIDFlag);
                    }
                }

                //(5) gernerate testRecrod
                TestRecordDO testRecordDO = new TestRecordDO();

                //Set up DeviceDO
                testRecordDO.DevicePKID = _patientTestRecordInputDTO.DeviceDTO.ID;

                //Get DeviceModel table ID 
                testRecordDO.DeviceModelPKID = _patientTestRecordInputDTO.DeviceDTO.DeviceModelPKID;

                //Set up OperatorDO
                if (_patientTestRecordInputDTO.OperatorDTO != null)
                {
                    testRecordDO.OperatorPKID = _patientTestRecordInputDTO.OperatorDTO.OperatorPKID;
                    // SCN marks an ID that was scanned and MAN one that was typed in; the patient
                    // ID below uses the same codes.
                    testRecordDO.OperatorDataInputType = _patientTestRecordInputDTO.OperatorDTO.OperatorIDScanned ? "SCN" : "MAN";
                    testRecordDO.OriginalOperatorID = _patientTestRecordInputDTO.OperatorDTO.OperatorID;
                    testRecordDO.InvalidOperator = null;
                    testRecordDO.OperatorCertified = null;
                }
                //Set up Reagent
                testRecordDO.CartridgeLotPKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeLotPKID;
                testRecordDO.CartridgeTypePKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeTypePKID;
                testRecordDO.CartridgeSerialsNum = _patientTestRecordInputDTO.ReagentDTO.LotNum;
                testRecordDO.PanelName = _patientTestRecordInputDTO.ReagentDTO.TypeName;

                //Get TestType table ID
                CachedItemDTO cachedTestTypeItem = AppCacheMgr.GetInstance().GetCachedTestTypeByName("PATIENT");
                // The test type comes from the cached entry named PATIENT, and the description
                // repeats that name.
                testRecordDO.TestTypePKID = Convert.ToInt64(cachedTestTypeItem.ID);
                testRecordDO.Description = "PATIENT";


                //set up patient id dto
                if (_patientTestRecordInputDTO.PatientDTO != null)
                {
                    testRecordDO.PatientFN = _patientTestRecordInputDTO.PatientDTO.FirstName;
                    testRecordDO.PatientMN = _patientTestRecordInputDTO.PatientDTO.MiddleName;
                    testRecordDO.PatientLN = _patientTestRecordInputDTO.PatientDTO.LastName;
                    // Each present name part is trimmed and the parts are joined with single
                    // spaces, then the whole is trimmed. Example: Ann, no middle name, Lee gives
                    // "Ann  Lee" with two inner spaces, since only the ends are trimmed.
                    testRecordDO.PatientFullName = (!string.IsNullOrEmpty(testRecordDO.PatientFN) ? testRecordDO.PatientFN.Trim() : "") + " " +
                                                (!string.IsNullOrEmpty(testRecordDO.PatientMN) ? testRecordDO.PatientMN.Trim() : "") + " " +
                                                (!string.IsNullOrEmpty(testRecordDO.PatientLN) ? testRecordDO.PatientLN.Trim() : "");
                    if (!string.IsNullOrEmpty(testRecordDO.PatientFullName))
                    {
                        testRecordDO.PatientFullName = testRecordDO.PatientFullName.Trim();
                    }
                    testRecordDO.PatientDOB = DateUtilities.ConvertPOCT1DOB2Date(_patientTestRecordInputDTO.PatientDTO.DOB);
                    // The same patient ID fills the original ID, the working patient ID and the
                    // sample ID.
                    testRecordDO.OriginalPatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                    testRecordDO.PatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                    testRecordDO.SampleID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                    testRecordDO.PatientDataInputType = _patientTestRecordInputDTO.PatientDTO.PatientIDScanned ?
                        "SCN" : "MAN";
                    testRecordDO.PatientIDVerified = null;
                }
                testRecordDO.ReagentValidated = null;

                // The key is composed from the whole input, the same way the facade composes it
                // when it logs a persisted reading.
                testRecordDO.RecordKey = AccuChekRecordKeyPersister.ComposeKey<CommonPatientResultInputDTO>(_patientTestRecordInputDTO);

                testRecordDO.MeasureEndTime = _patientTestRecordInputDTO.TestTime;
                // The test location holds the device's remote IP address; the location, facility
                // and department IDs are set separately below.
                testRecordDO.TestLocation = _patientTestRecordInputDTO.DeviceDTO.RemoteIPAddress;
                testRecordDO.Comment = comment;

                // Repeat is true only when Reason equals the name of ReasonCode.USERREPEAT.
                testRecordDO.Repeat = _patientTestRecordInputDTO.Reason == ReasonCode.USERREPEAT.ToString() ? true : false;

                testRecordDO.LocationPKID = _patientTestRecordInputDTO.DeviceDTO.LocationPKID;
                testRecordDO.FacilityPKID = _patientTestRecordInputDTO.DeviceDTO.FacilityPKID;
                testRecordDO.DeptPKID = _patientTestRecordInputDTO.DeviceDTO.DeptPKID;
                testRecordDO.OrderNumber = _patientTestRecordInputDTO.OrderNumber;

                testRecordDO.TestItems = testItemList;

                //Test record annotation
                testRecordDO.TestAnnotations = new List<TestAnnotationDO>();
                // Item annotations go first, and note annotations are appended after them.
                foreach (TestAnnotationDO annotation in testItemAnnotations)
                {
                    testRecordDO.TestAnnotations.Add(annotation);
                }

                //Operator name
                string oprName = _patientTestRecordInputDTO.OperatorDTO == null ? null :
                    (string.IsNullOrEmpty(_patientTestRecordInputDTO.OperatorDTO.FullName.Trim()) ? null : _patientTestRecordInputDTO.OperatorDTO.FullName);

                //Add untagged comments to test record annotation
                if (_patientTestRecordInputDTO.Notes != null && _patientTestRecordInputDTO.Notes.Count > 0)
                {
                    // Each note becomes its own CMT annotation, in addition to the combined
                    // comment stored above; a blank operator full name leaves the commentator name
                    // null.
                    foreach (string note in _patientTestRecordInputDTO.Notes)
                    {
                        this._AddKeyValueToAnnotations(testRecordDO, "CMT", note, "CMT", oprName);
                    }
                }


                testRecordDO.TestRecordFlags = trflagList;
                //Has alert if testFlag is HasTestError
                if (trflagList != null && trflagList.Count > 0)
                {
                    // Any record flag, whether a range flag or INVALID_PATIENTID, marks the record
                    // as having an alert.
                    testRecordDO.HasAlert = true;
                }


              
                // The New state is set before SaveChanges, which receives the whole record with
                // its items, annotations and flags.
                testRecordDO.SetState(DOState.New);

                da.SaveChanges(testRecordDO);

                // This call runs after SaveChanges, so the ID handed to the transfer manager
                // belongs to a record that has been saved.
                RecordTransferMgr.GetInstance().SetPendingToLIS(testRecordDO.ID);
            }

           
        }


        /// <summary>
        /// Arrange comments into testrecord
        /// </summary>
        /// <param name="testRecordDO">test record</param>
        /// <param name="name">comment name</param>
        /// <param name="value">comment value</param>
        /// <param name="commentType">comment type</param>
        /// <param name="oprName">operator name if possible</param>
        private void _AddKeyValueToAnnotations(TestRecordDO testRecordDO, string name, string value, string commentType, string oprName)
        {
            // Note annotations carry source ACCU-CHEK2 and input phase PST, are marked chartable
            // and from the device, are not flagged for review, and take the measure end time as
            // their creation time. MeasureEndTime must therefore be set before this method is
            // called.
            TestAnnotationDO testTRCommentAnnotation = new TestAnnotationDO
            {
                Source = "ACCU-CHEK2",
                Name = name,
                Description = value,
                Type = commentType,
                Code = commentType,
                Value = value,
                Chartable = true,
                FromDevice = true,
                FlagForReview = false,
                InputPhase = "PST",
                CommentatorName = oprName,
                CreateTime = testRecordDO.MeasureEndTime
            };

            testRecordDO.TestAnnotations.Add(testTRCommentAnnotation);
        }
    }
}
