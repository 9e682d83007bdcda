/*
 * Builds and saves one test record for a QC, calibration-verification or proficiency result, then
 * may queue it for LIS transfer. The constructor keeps the input only when it is a
 * CommonQCResultInputDTO. Save converts the test items and their notes through
 * AccuChekTestItemPersister and merges the record notes into a comment through
 * AccuChekServiceNotesPersister. It composes the record key, fills in device, operator, reagent
 * and control fields, and adds one comment annotation per note. It then writes the whole graph
 * with a single SaveChanges. After that save, the record ID goes to RecordTransferMgr when the
 * "SendQCResultstoLIS" setting is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AppCacheMgmt; 

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekQCPersister<T>
        where T : BaseTestRecordInputDTO
    {
        #region Members
        /// <summary>
        /// Stays null when the constructor gets another BaseTestRecordInputDTO subtype. Save
        /// dereferences it, so the persister has to be built with a CommonQCResultInputDTO.
        /// </summary>
        private CommonQCResultInputDTO _qcTestRecordInputDTO;
        #endregion

        #region Constructor
        public AccuChekQCPersister(T dto)
        {
            if (dto is CommonQCResultInputDTO)
            {
                this._qcTestRecordInputDTO = dto as CommonQCResultInputDTO;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Save the content of this static class to the underlined database
        /// </summary>
        public void Save()
        {
            DataAccessor da = new DataAccessor();
            List<TestAnnotationDO> notes = null;
            // AnalytePKID and FlagPKID are copied from the item DTOs as they are;
            // AccuChekTestItemPersister.Save is the method that fills them. notes comes back
            // holding the item notes, with duplicate texts dropped.
            List<TestItemDO> lstTestItemDOs = AccuChekTestItemPersister.GetTestItemsDOList(_qcTestRecordInputDTO.TestItems.ToList(), _qcTestRecordInputDTO.TestTime, out notes);

            // The record notes become one semicolon-joined Comment here. Each note is also added
            // later as its own CMT annotation.
            string serviceNotes = AccuChekServiceNotesPersister.Save(this._qcTestRecordInputDTO.Notes);

            // With no operator DTO, all three operator fields are null. OperatorDataInputType is
            // "SCN" only when OperatorIDScanned equals true; any other value gives "MAN".
            TestRecordDO testRecordDO = new TestRecordDO
            {
                DevicePKID = this._qcTestRecordInputDTO.DeviceDTO.ID,
                DeviceModelPKID = this._qcTestRecordInputDTO.DeviceDTO.DeviceModelPKID,
                OperatorPKID = this._qcTestRecordInputDTO.OperatorDTO == null ? (long?)null : this._qcTestRecordInputDTO.OperatorDTO.OperatorPKID,
                OperatorDataInputType = this._qcTestRecordInputDTO.OperatorDTO == null ? null : (this._qcTestRecordInputDTO.OperatorDTO.OperatorIDScanned == true ? "SCN" : "MAN"),
                OriginalOperatorID = this._qcTestRecordInputDTO.OperatorDTO == null ? null : this._qcTestRecordInputDTO.OperatorDTO.OperatorID,
                InvalidOperator = null,
                OperatorCertified = null,
                CartridgeLotPKID = this._qcTestRecordInputDTO.ReagentDTO.CartridgeLotPKID,
                CartridgeTypePKID = this._qcTestRecordInputDTO.ReagentDTO.CartridgeTypePKID,
                CartridgeSerialsNum = this._qcTestRecordInputDTO.ReagentDTO.LotNum,
                PanelName = this._qcTestRecordInputDTO.ReagentDTO.TypeName
            };

            CachedItemDTO cachedType = null;
            // The result type chooses both the cached test type, whose ID becomes TestTypePKID,
            // and the Description text.
            if (this._qcTestRecordInputDTO.TestTypeName == TestResultType.QC)
            {
                cachedType = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CONTROL");
                testRecordDO.Description = "CONTROL";
            }
            else if (this._qcTestRecordInputDTO.TestTypeName == TestResultType.CALVER)
            {
                cachedType = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CALVER_CONTROL");
                testRecordDO.Description = "CALVER_CONTROL";
            }
            else if (this._qcTestRecordInputDTO.TestTypeName == TestResultType.PROF)
            {
                cachedType = AppCacheMgr.GetInstance().GetCachedTestTypeByName("PROFICIENCY");
                testRecordDO.Description = "PROFICIENCY";
            }

            testRecordDO.TestTypePKID = Convert.ToInt64(cachedType.ID);
            testRecordDO.ReagentValidated = null;
            // The key joins the device serial ID with the test time down to the second. Two
            // results from one device in the same second therefore get the same key.
            testRecordDO.RecordKey = AccuChekRecordKeyPersister.ComposeKey<CommonQCResultInputDTO>(this._qcTestRecordInputDTO);
            testRecordDO.MeasureEndTime = this._qcTestRecordInputDTO.TestTime;
            testRecordDO.TestLocation = this._qcTestRecordInputDTO.DeviceDTO.RemoteIPAddress;
            testRecordDO.Comment = serviceNotes;
            // Repeat is true only when Reason equals the text of ReasonCode.REP.
            testRecordDO.Repeat = this._qcTestRecordInputDTO.Reason == ReasonCode.REP.ToString() ? true : false;
            //For QC and Profeicency results
            testRecordDO.LocationPKID = this._qcTestRecordInputDTO.DeviceDTO.LocationPKID;
            testRecordDO.FacilityPKID = this._qcTestRecordInputDTO.DeviceDTO.FacilityPKID;
            testRecordDO.DeptPKID = this._qcTestRecordInputDTO.DeviceDTO.DeptPKID;

            testRecordDO.TestItems = lstTestItemDOs;

            // A new list is created here because _AddKeyValueToAnnotations appends to it later.
            // The item notes come first and the CMT annotations follow.
            testRecordDO.TestAnnotations = new List<TestAnnotationDO>();
            foreach (TestAnnotationDO testItemsNote in notes)
            {
                testRecordDO.TestAnnotations.Add(testItemsNote);
            }
            
            if (this._qcTestRecordInputDTO.ControlDTO != null)
            {
                if (this._qcTestRecordInputDTO.TestTypeName == TestResultType.QC || this._qcTestRecordInputDTO.TestTypeName == TestResultType.CALVER)
                {
                    // For QC and CALVER, a control QCFileDefPKID of 0 means there is no file
                    // definition. In that case QCFileDefPKID stays null and SampleID and QCLevel
                    // are not set.
                    testRecordDO.QCFileDefPKID = null;
                    if (this._qcTestRecordInputDTO.ControlDTO.QCFileDefPKID != 0)
                    {
                        testRecordDO.QCFileDefPKID = this._qcTestRecordInputDTO.ControlDTO.QCFileDefPKID;
                        testRecordDO.SampleID = this._qcTestRecordInputDTO.ControlDTO.LotNum;
                        testRecordDO.QCLevel = this._qcTestRecordInputDTO.ControlDTO.LevelCode;
                    }
                }
                else if (this._qcTestRecordInputDTO.TestTypeName == TestResultType.PROF)
                {
                    // Proficiency results use the control lot number as both the sample ID and the
                    // patient ID.
                    testRecordDO.SampleID = this._qcTestRecordInputDTO.ControlDTO.LotNum;
                    testRecordDO.PatientID = this._qcTestRecordInputDTO.ControlDTO.LotNum;
                }
            }

            string oprName = null;
            if (this._qcTestRecordInputDTO.OperatorDTO != null)
            {
                // Trim is called on FullName, so FullName must not be null when an operator is
                // present. A blank or whitespace-only name gives the annotations a null
                // commentator.
                oprName = string.IsNullOrEmpty(this._qcTestRecordInputDTO.OperatorDTO.FullName.Trim()) ? null : this._qcTestRecordInputDTO.OperatorDTO.FullName;
            }

            if (this._qcTestRecordInputDTO.Notes != null && this._qcTestRecordInputDTO.Notes.Count > 0)
            {
                foreach (string note in this._qcTestRecordInputDTO.Notes)
                {
                    _AddKeyValueToAnnotations(testRecordDO, "CMT", note, "CMT", oprName);
                }
            }

            testRecordDO.SetState(DOState.NEW);
            // The record ID is read only after this save, when it is handed to the LIS queue.
            da.SaveChanges(testRecordDO);

            #region For LIS
            RecordTransferMgr recordInstance = RecordTransferMgr.GetInstance();
            bool isSendTolIS = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("SendQCResultstoLIS");
            if (isSendTolIS)
            {
                // QC, CALVER and PROF results are queued.
                if (this._qcTestRecordInputDTO.TestTypeName == TestResultType.QC ||
                    this._qcTestRecordInputDTO.TestTypeName == TestResultType.CALVER || this._qcTestRecordInputDTO.TestTypeName == TestResultType.PROF)
                {
                    // Only the three handled result types are queued, and only when the system
                    // setting is true.
                    recordInstance.SetPendingToLIS(testRecordDO.ID);
                }

            }
            #endregion
        }

        /// <summary>
        /// Appends one comment annotation stamped with the record's MeasureEndTime. The caller must
        /// have initialised testRecordDO.TestAnnotations first.
        /// </summary>
        private void _AddKeyValueToAnnotations(TestRecordDO testRecordDO, string name, string value, string commentType, string oprName)
        {
            TestAnnotationDO testAnnotationDO;
            testAnnotationDO = new TestAnnotationDO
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

            testRecordDO.TestAnnotations.Add(testAnnotationDO);
        }


        #endregion
    }
}
