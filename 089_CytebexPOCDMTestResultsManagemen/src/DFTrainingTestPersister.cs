/*
 * Builds one training test record from a patient test input DTO and saves it, together with its
 * test items, critical notifications, annotations and internal simulator rows. Save first turns
 * each part of the DTO into data objects through static persisters. It then copies device,
 * operator, cartridge, patient and validation fields onto a TestRecordDO, attaches the collected
 * children, marks the record new and saves it through one DataAccessor. The notes list is read
 * twice: the sex entry is pulled out first, and the remaining list feeds both the note persister
 * and the comment annotations. An operator event is written only after the save, and only when an
 * operator is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Takes a generic input DTO but works only with the patient test form of it; T just lets
    /// callers pass any BaseTestRecordInputDTO subtype.
    /// </summary>
    public class DFTrainingTestPersister<T> : DFTestRecordPersister where T : BaseTestRecordInputDTO
    {
        /// <summary>
        /// Every step of Save reads this field, so Save works only when the constructor was given a
        /// DFPatientTestInputDTO.
        /// </summary>
        private DFPatientTestInputDTO _patientTestRecordInputDTO;

        public DFTrainingTestPersister(T dto)
        {
            // Any other DTO type is ignored here and leaves the field null.
            if (dto is DFPatientTestInputDTO)
            {
                this._patientTestRecordInputDTO = dto as DFPatientTestInputDTO;
            }
        }

        /// <summary>
        /// Each persister call below only builds data objects; nothing is written until SaveChanges
        /// near the end, which saves the record with all its children.
        /// </summary>
        public void Save()
        {
            DataAccessor pDAO = new DataAccessor();
            string ptmValue = null;

            if (_patientTestRecordInputDTO.ResultNotes != null && _patientTestRecordInputDTO.ResultNotes.Count > 0)
            {
                // Only the first result note keyed "PTM" counts; with no such note, ptmValue stays
                // null when passed to the test item builder.
                var ptmNote = _patientTestRecordInputDTO.ResultNotes.Where(c => c.TorrelixID == "PTM").FirstOrDefault();
                if (ptmNote != null)
                {
                    ptmValue = ptmNote.InputValue;
                }
            }
            //Save TestItem
            List<TestAnnotationDO> tics = null;
            // Besides the test items, this returns annotation objects through tics, which are
            // appended to the record's annotations further down.
            List<TestItemDO> testItems = TestItemsPersister.GetTestItemsDOList(_patientTestRecordInputDTO.TestItems.ToList(),
                                                        _patientTestRecordInputDTO.TestTime, out tics, ptmValue);

            //Save CriticalNotification
            List<CriticalNotificationDO> criticalNotifications = CriticalNotificationPersister.Save(_patientTestRecordInputDTO.CriticalNotificationDTO);

            //Save Result Note 
            List<TestAnnotationDO> resultNotes = ResultNotePersister.Save(_patientTestRecordInputDTO.ResultNotes, _patientTestRecordInputDTO.TestTime);

            //Environment 
            List<TestAnnotationDO> environments = new List<TestAnnotationDO>();
            if (_patientTestRecordInputDTO.Environment != null)
            {
                // The reagent's fluid and sensor codes overwrite whatever the device sent, so the
                // saved FluidCode and SensorCode annotations always come from the reagent.
                _patientTestRecordInputDTO.Environment.FluidCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode;
                _patientTestRecordInputDTO.Environment.SensorCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode;
                environments = EnvironmentPersister.Save(_patientTestRecordInputDTO.Environment);
            }
            else
            {
                // With no environment from the device, one is made only if the reagent has a fluid
                // or sensor code; its other fields keep their defaults, so those annotations carry
                // empty values.
                if (!string.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode) ||
                    !string.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode))
                {
                    _patientTestRecordInputDTO.Environment = new EnvInputDTO();
                    _patientTestRecordInputDTO.Environment.FluidCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode;
                    _patientTestRecordInputDTO.Environment.SensorCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode;
                    environments = EnvironmentPersister.Save(_patientTestRecordInputDTO.Environment);
                }
            }

            //Internal Simulator
            List<InternalSim4DFDO> internalSims = InternalSIMPersister.Save(_patientTestRecordInputDTO.InternalSimulators);

            //Sex 
            List<string> newNotes;
            string sex = NotesPersister.GetBiologicalSex(_patientTestRecordInputDTO.Notes, out newNotes);
            // Replacing Notes here means the note persister and the comment loop below both see
            // the list returned by GetBiologicalSex, not the original.
            _patientTestRecordInputDTO.Notes = newNotes;

            //Notes
            List<string> messageKeys;
            string comment = NotesPersister.Save(_patientTestRecordInputDTO.Notes, out messageKeys);
            List<TestAnnotationDO> service2Annotations = Service2AnnotationNotesPersister.Save(messageKeys);

            //Compose the DO            
            TestRecordDO testRecordDO = new TestRecordDO();
            testRecordDO.DevicePKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.ID;
            testRecordDO.DeviceModelPKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.DeviceModelPKID;
            if (_patientTestRecordInputDTO.OperatorDTO != null)
            {
                testRecordDO.OperatorPKID = _patientTestRecordInputDTO.OperatorDTO.OperatorPKID;
                // A scanned operator ID is stored as "SCN"; a typed one is stored as "MAN".
                testRecordDO.OperatorDataInputType = _patientTestRecordInputDTO.OperatorDTO.OperatorIDScanned ? "SCN" : "MAN";
                testRecordDO.OriginalOperatorID = _patientTestRecordInputDTO.OperatorDTO.OperatorID;
            }

            testRecordDO.CartridgeLotPKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeLotPKID;
            testRecordDO.CartridgeTypePKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeTypePKID;
            testRecordDO.CartridgeSerialsNum = _patientTestRecordInputDTO.ReagentDTO.LotNum;
            testRecordDO.PanelName = _patientTestRecordInputDTO.ReagentDTO.TypeName;
            

            // The training test type is looked up by name in the app cache, and its ID is
            // converted to the long key the record stores.
            CachedItemDTO testType = AppCacheMgr.GetInstance().GetCachedTestTypeByName("TRAINING");
            testRecordDO.TestTypePKID = Convert.ToInt64(testType.ID);
            testRecordDO.Description = "TRAINING";

            testRecordDO.PatientSex = sex;
            if (_patientTestRecordInputDTO.PatientDTO != null)
            {
                testRecordDO.PatientFN = _patientTestRecordInputDTO.PatientDTO.FirstName;
                testRecordDO.PatientMN = _patientTestRecordInputDTO.PatientDTO.MiddleName;
                testRecordDO.PatientLN = _patientTestRecordInputDTO.PatientDTO.LastName;
                // Each part is trimmed and the parts are joined with single spaces, then the ends
                // are trimmed. For FN "Ann", MN null and LN "Lee" this gives "Ann" + " " + "" + "
                // " + "Lee", which is "Ann  Lee" with two spaces, because inner gaps are kept.
                testRecordDO.PatientFullName = (!string.IsNullOrEmpty(testRecordDO.PatientFN) ? testRecordDO.PatientFN.Trim()
                                : "") + " " + (!string.IsNullOrEmpty(testRecordDO.PatientMN) ?
                                    testRecordDO.PatientMN.Trim() : "") + " " + (!string.IsNullOrEmpty(testRecordDO.PatientLN) ?
                                    testRecordDO.PatientLN.Trim() : "");
                testRecordDO.PatientFullName = testRecordDO.PatientFullName.Trim();
                testRecordDO.PatientDOB = DateUtilities.ConvertPOCT1DOB2Date(_patientTestRecordInputDTO.PatientDTO.DOB);
                testRecordDO.PatientGender = _patientTestRecordInputDTO.PatientDTO.Gender;

                testRecordDO.OriginalPatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                testRecordDO.PatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                testRecordDO.SampleID = _patientTestRecordInputDTO.PatientDTO.PatientID;

                if (!string.IsNullOrEmpty(_patientTestRecordInputDTO.PatientDTO.Age))
                {
                    // Age is text; "45" becomes 45, while text that is not a number throws
                    // FormatException and values past 32767 throw OverflowException.
                    testRecordDO.Age = Convert.ToInt16(_patientTestRecordInputDTO.PatientDTO.Age);
                }
                testRecordDO.AgeUnit = _patientTestRecordInputDTO.PatientDTO.AgeUnit;
                testRecordDO.Weight = _patientTestRecordInputDTO.PatientDTO.Weight;
                testRecordDO.Height = _patientTestRecordInputDTO.PatientDTO.Height;
                testRecordDO.WeightUnit = _patientTestRecordInputDTO.PatientDTO.WeightUnit;
                testRecordDO.HeightUnit = _patientTestRecordInputDTO.PatientDTO.HeightUnit;
                testRecordDO.PatientLocation = _patientTestRecordInputDTO.PatientDTO.PatientLocation;

                testRecordDO.PatientDataInputType = _patientTestRecordInputDTO.PatientDTO.PatientIDScanned ? "SCN" : "MAN";

                // Patient, operator and reagent validation each map to three states: ACCEPTED
                // gives true, REJECTED gives false, and any other code gives null (not checked).
                if (_patientTestRecordInputDTO.PatientDTO.TORRELIXValidationCode == ValidationCode.ID_ACCEPTED)
                {
                    testRecordDO.PatientIDVerified = true;
                }
                else if (_patientTestRecordInputDTO.PatientDTO.TORRELIXValidationCode == ValidationCode.ID_REJECTED)
                {
                    testRecordDO.PatientIDVerified = false;
                }
                else
                {
                    testRecordDO.PatientIDVerified = null;
                }
            }
            if (_patientTestRecordInputDTO.OperatorDTO != null)
            {
                // Operator validation sets two flags that are always opposite, or both null when
                // the code is neither accepted nor rejected.
                if (_patientTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.ID_ACCEPTED)
                {
                    testRecordDO.InvalidOperator = false;
                    testRecordDO.OperatorCertified = true;
                }
                else if (_patientTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.ID_REJECTED)
                {
                    testRecordDO.InvalidOperator = true;
                    testRecordDO.OperatorCertified = false;
                }
                else
                {
                    testRecordDO.InvalidOperator = null;
                    testRecordDO.OperatorCertified = null;
                }
            }
            if (_patientTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.ID_ACCEPTED)
            {
                testRecordDO.ReagentValidated = true;
            }
            else if (_patientTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.ID_REJECTED)
            {
                testRecordDO.ReagentValidated = false;
            }
            else
            {
                testRecordDO.ReagentValidated = null;
            }

            testRecordDO.RecordKey = RecordkeyPersister.ComposeKey(_patientTestRecordInputDTO);
            // The device is loaded through the same DataAccessor that later saves the record, and
            // OverwriteChanges makes store values replace any cached copy.
            testRecordDO.Device = pDAO.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == _patientTestRecordInputDTO.DragonflyDeviceDTO.ID).FirstOrDefault();
            if (!string.IsNullOrEmpty(_patientTestRecordInputDTO.RecordKey))
            {
                // The DTO's RecordKey becomes the device's test count; a key that is not a number
                // makes Convert.ToInt64 throw, and an empty key resets the count to 0.
                testRecordDO.Device.DeviceTestCount = Convert.ToInt64(_patientTestRecordInputDTO.RecordKey);
            }
            else
            {
                testRecordDO.Device.DeviceTestCount = 0;
            }

            testRecordDO.MeasureEndTime = _patientTestRecordInputDTO.TestTime;
            // Only these four statuses are mapped to text; any other ResultStatus, such as
            // PROCESSING, leaves Status unset.
            if (_patientTestRecordInputDTO.ResultStatus == ResultStatus.ACCEPTED)
            {
                testRecordDO.Status = "Accepted";
            }
            else if (_patientTestRecordInputDTO.ResultStatus == ResultStatus.REJECTED)
            {
                testRecordDO.Status = "Rejected";
            }
            else if (_patientTestRecordInputDTO.ResultStatus == ResultStatus.NORESPONSE)
            {
                testRecordDO.Status = "NoResponse";
            }
            else if (_patientTestRecordInputDTO.ResultStatus == ResultStatus.NOTAPPLICABLE)
            {
                testRecordDO.Status = "NotApplicable";
            }

            testRecordDO.TestLocation = _patientTestRecordInputDTO.DeviceDTO.RemoteIPAddress;
            testRecordDO.Comment = comment;
            // Repeat is true only when Reason equals the RETEST enum name exactly.
            testRecordDO.Repeat = _patientTestRecordInputDTO.Reason == ReasonCode.RETEST.ToString();
            testRecordDO.LocationPKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.LocationPKID;
            testRecordDO.FacilityPKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.FacilityPKID;
            testRecordDO.DeptPKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.DeptPKID;
            testRecordDO.SpecimenType =_patientTestRecordInputDTO.SepcimenType;
            testRecordDO.OrderNumber = _patientTestRecordInputDTO.OrderNumber;

            testRecordDO.HasStarCode = _patientTestRecordInputDTO.HasStarValue;

            testRecordDO.TestItems = testItems;
            testRecordDO.CriticalNotifications = criticalNotifications;

            testRecordDO.TestAnnotations = new List<TestAnnotationDO>();
            // From here on, annotations are appended to the list returned for result notes, in
            // this order: environment, message-key annotations, test item annotations, then
            // comment notes.
            testRecordDO.TestAnnotations = resultNotes;
            foreach (TestAnnotationDO tnsDO in environments)
            {
                testRecordDO.TestAnnotations.Add(tnsDO);
            }
            // The operator name becomes the commentator on comment annotations; it is null when
            // there is no operator or the name is blank.
            string oprName = _patientTestRecordInputDTO.OperatorDTO == null ? null :
                (string.IsNullOrEmpty(_patientTestRecordInputDTO.OperatorDTO.FullName.Trim()) ? null : _patientTestRecordInputDTO.OperatorDTO.FullName);

            foreach (TestAnnotationDO tDO in service2Annotations)
            {
                testRecordDO.TestAnnotations.Add(tDO);
            }
            foreach (TestAnnotationDO ticDO in tics)
            {
                testRecordDO.TestAnnotations.Add(ticDO);
            }
            if (_patientTestRecordInputDTO.Notes != null && _patientTestRecordInputDTO.Notes.Count > 0)
            {
                foreach (String note in _patientTestRecordInputDTO.Notes)
                {
                    // Notes containing "APOCID" in any letter case are left out of the comment
                    // annotations.
                    if (!note.ToUpper().Contains("APOCID".ToUpper()))
                    {
                        _AddKeyValueToAnnotations(testRecordDO, "CMT", note,
                            "CMT", oprName);
                    }
                }
            }
            testRecordDO.InternalSim4DFs = internalSims;
            // Marking the record as new makes SaveChanges insert it rather than update it.
            testRecordDO.SetState(DOState.New);
            pDAO.SaveChanges(testRecordDO);
            if (_patientTestRecordInputDTO.OperatorDTO != null)
            {
                // The operator event is written after the record is saved, so a failed save also
                // skips it.
                OCMOprEventPersister.SaveTrainingTest(this._patientTestRecordInputDTO);
            }
        }

        /// <summary>
        /// Appends one device comment annotation. The comment type is used as both Type and Code,
        /// and the value as both Description and Value. CreateTime comes from MeasureEndTime, so
        /// callers must set that first, and TestAnnotations must already hold a list.
        /// </summary>
        private void _AddKeyValueToAnnotations(TestRecordDO testRecordDO, string name,
                                        string value, string commentType, string oprName)
        {
            TestAnnotationDO dfAnnoDO = new TestAnnotationDO
            {
                Source = "i-STAT500",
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
            testRecordDO.TestAnnotations.Add(dfAnnoDO);
        }
    }
}
