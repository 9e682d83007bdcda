/*
 * Turns one device-reported training test into a TestRecordDO and saves it as a new record. The
 * constructor keeps the input only as a CommonPatientResultInputDTO. Save builds test items and
 * device annotations through AccuChekTestItemPersister and stores the notes through
 * AccuChekServiceNotesPersister. It then copies device, operator, reagent, patient and location
 * keys onto the record, adds one CMT annotation per note, and hands the record to a DataAccessor.
 * The operator and patient blocks are skipped when those DTOs are null, but the device and reagent
 * DTOs are read without checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekTrainingPersister<T> where T : BaseTestRecordInputDTO
    {
        /// <summary>
        /// Null after the parameterless constructor, or when the DTO is not a
        /// CommonPatientResultInputDTO. Save dereferences it at once, so it must be set before Save
        /// is called.
        /// </summary>
        private CommonPatientResultInputDTO _patientTestRecordInputDTO;

        public AccuChekTrainingPersister()
        {
        }
        public AccuChekTrainingPersister(T dto)
        {
            // The as-cast gives null rather than throwing for any other T.
            _patientTestRecordInputDTO = dto as CommonPatientResultInputDTO;
        }

        public void Save()
        {
            DataAccessor trmDA = new DataAccessor();

            List<TestAnnotationDO> trmAnnotations;
            // Builds the test item objects from the items and test time, and returns the
            // annotations derived from them through the out parameter.
            List<TestItemDO> lstTestItemDO = AccuChekTestItemPersister.GetTestItemsDOList(_patientTestRecordInputDTO.TestItems.ToList(), _patientTestRecordInputDTO.TestTime, out trmAnnotations);

            string notes = AccuChekServiceNotesPersister.Save(_patientTestRecordInputDTO.Notes);

            //Prepare test record
            TestRecordDO trmTestDO = new TestRecordDO();

            trmTestDO.DevicePKID = _patientTestRecordInputDTO.DeviceDTO.ID;
            trmTestDO.DeviceModelPKID = _patientTestRecordInputDTO.DeviceDTO.DeviceModelPKID;

            if (_patientTestRecordInputDTO.OperatorDTO != null)
            {
                trmTestDO.OperatorPKID = _patientTestRecordInputDTO.OperatorDTO.OperatorPKID;
                // SCN when the operator ID was scanned, otherwise MAN; the patient ID uses the
                // same two codes below.
                trmTestDO.OperatorDataInputType = _patientTestRecordInputDTO.OperatorDTO.OperatorIDScanned ? "SCN" : "MAN";
                trmTestDO.OriginalOperatorID = _patientTestRecordInputDTO.OperatorDTO.OperatorID;
                trmTestDO.InvalidOperator = null;
                trmTestDO.OperatorCertified = null;
            }

            trmTestDO.CartridgeLotPKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeLotPKID;
            trmTestDO.CartridgeTypePKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeTypePKID;
            trmTestDO.CartridgeSerialsNum = _patientTestRecordInputDTO.ReagentDTO.LotNum;
            trmTestDO.PanelName = _patientTestRecordInputDTO.ReagentDTO.TypeName;

            // Training records take the test type named TRAINING from the application cache, and
            // its ID is converted to long for the record.
            var t = AppCacheMgr.GetInstance().GetCachedTestTypeByName("TRAINING");
            trmTestDO.TestTypePKID = Convert.ToInt64(t.ID);

            trmTestDO.Description = "TRAINING";

            if (_patientTestRecordInputDTO.PatientDTO != null)
            {
                trmTestDO.PatientFN = _patientTestRecordInputDTO.PatientDTO.FirstName;
                trmTestDO.PatientMN = _patientTestRecordInputDTO.PatientDTO.MiddleName;
                trmTestDO.PatientLN = _patientTestRecordInputDTO.PatientDTO.LastName;
                // Null or empty name parts become empty strings, but the separating spaces stay.
                // First name Ann, no middle name and last name Lee give "Ann  Lee" with two inner
                // spaces, because the trim below strips only the ends; with all three parts
                // missing the name ends up empty.
                trmTestDO.PatientFullName = (!string.IsNullOrEmpty(trmTestDO.PatientFN) ? trmTestDO.PatientFN.Trim() : "") + " "
                                          + (!string.IsNullOrEmpty(trmTestDO.PatientMN) ? trmTestDO.PatientMN.Trim() : "") + " "
                                          + (!string.IsNullOrEmpty(trmTestDO.PatientLN) ? trmTestDO.PatientLN.Trim() : "");
                if (!string.IsNullOrEmpty(trmTestDO.PatientFullName)) trmTestDO.PatientFullName = trmTestDO.PatientFullName.Trim();

                trmTestDO.PatientDOB = DateUtilities.ConvertPOCT1DOB2Date(_patientTestRecordInputDTO.PatientDTO.DOB);
                trmTestDO.PatientGender = _patientTestRecordInputDTO.PatientDTO.Gender;
                trmTestDO.OriginalPatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                // The patient ID fills the original ID, patient ID and sample ID alike.
                trmTestDO.PatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                trmTestDO.SampleID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                trmTestDO.PatientDataInputType = _patientTestRecordInputDTO.PatientDTO.PatientIDScanned ? "SCN" : "MAN";
                trmTestDO.PatientIDVerified = null;
            }
           
            trmTestDO.ReagentValidated = null;

            trmTestDO.RecordKey = AccuChekRecordKeyPersister.ComposeKey(_patientTestRecordInputDTO);
            // Set before the note annotations are added, because _AddKeyValueToAnnotations stamps
            // each one with MeasureEndTime.
            trmTestDO.MeasureEndTime = _patientTestRecordInputDTO.TestTime;
            trmTestDO.TestLocation = _patientTestRecordInputDTO.DeviceDTO.RemoteIPAddress;
            trmTestDO.Comment = notes;

            // Repeat is true only when the reason text equals the name of ReasonCode.RETEST.
            trmTestDO.Repeat = (_patientTestRecordInputDTO.Reason == ReasonCode.RETEST.ToString());

            trmTestDO.LocationPKID = _patientTestRecordInputDTO.DeviceDTO.LocationPKID;
            trmTestDO.FacilityPKID = _patientTestRecordInputDTO.DeviceDTO.FacilityPKID;
            trmTestDO.DeptPKID = _patientTestRecordInputDTO.DeviceDTO.DeptPKID;

            trmTestDO.OrderNumber = _patientTestRecordInputDTO.OrderNumber;

            trmTestDO.TestItems = lstTestItemDO;

            // The list is created here, before any annotation is added. The device annotations are
            // copied in first, and the note loop below appends to the same list.
            trmTestDO.TestAnnotations = new List<TestAnnotationDO>();

            foreach (TestAnnotationDO annot in trmAnnotations)
            {
                trmTestDO.TestAnnotations.Add(annot);
            }

            // Commentator name for the note annotations: null when there is no operator, or when
            // the operator's full name is blank or whitespace.
            string oprName = this._patientTestRecordInputDTO.OperatorDTO == null ? null :
                string.IsNullOrWhiteSpace(this._patientTestRecordInputDTO.OperatorDTO.FullName)
                ? null : this._patientTestRecordInputDTO.OperatorDTO.FullName;

            // Each note also becomes its own CMT annotation, in addition to the Comment set from
            // the notes persister's result.
            if (_patientTestRecordInputDTO.Notes != null && _patientTestRecordInputDTO.Notes.Count > 0)
            {
                foreach (string note in _patientTestRecordInputDTO.Notes)
                {
                    _AddKeyValueToAnnotations(trmTestDO, "CMT", note, "CMT", oprName);
                }
            }

            // Marked NEW only after every field and child list is filled, just before the save.
            trmTestDO.SetState(DOState.NEW);

            trmDA.SaveChanges(trmTestDO);
        }

        /// <summary>
        /// Appends one annotation with source ACCU-CHEK2 and input phase PST, flagged as from the
        /// device. The value is used as both description and value, and the comment type as both
        /// type and code. The record's TestAnnotations list must already exist.
        /// </summary>
        private void _AddKeyValueToAnnotations(TestRecordDO testRecordDO, string name, string value, string commentType, string oprName)
        {
            var trmAnnotationDO = new TestAnnotationDO()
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
            testRecordDO.TestAnnotations.Add(trmAnnotationDO);
        }
    }
}
