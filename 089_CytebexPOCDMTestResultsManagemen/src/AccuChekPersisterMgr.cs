/*
 * Prepares and then stores a batch of readings in two phases. The first loop checks each reading
 * and throws NotSupportedException for an unknown test type or an empty reagent name or lot
 * number. It cleans name and order fields through AccuChekValidator, resolves the operator, and
 * saves the reagent, the test items and, for manual and auto QC, the QC file definition, writing
 * the resulting IDs back into the DTOs. All of this uses one shared DataAccessor. The readings are
 * then grouped into patient and QC lists and passed to AccuChekPersistenceFacade, so no test
 * record is written until every reading has been checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

using System.Transactions;

using Cytebex.POC.DM.Utilities;

using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.OCMManagement;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekPersisterMgr
    {
        /// <summary>
        /// Returns the result of the last facade call that ran, or true when both lists are empty;
        /// errorNote is whatever that call set.
        /// </summary>
        public static bool SerializeInputDTO<T>(List<T> dtoList, out string errorNote) where T:BaseTestRecordInputDTO
        {
            errorNote = "";
            bool result = true;
            // This accessor serves only the preparation phase; the patient persister opens its own
            // when it saves a record.
            using (DataAccessor da = new DataAccessor())
            {
                List<CommonPatientResultInputDTO> patientTestRecordList = new List<CommonPatientResultInputDTO>();
                List<CommonQCResultInputDTO> qcTestRecordList = new List<CommonQCResultInputDTO>();

                foreach (T deviceTestReading in dtoList)
                {
                    //Check if the POCT1A file is supported - Throws NotSupportedException
                    if (deviceTestReading.TestTypeName == TestResultType.UNKNOWN)
                    {
                        throw new NotSupportedException("The unknown role_cd is not supported.");
                    }

                    // Only an exactly empty string is rejected here; a null name or lot number
                    // passes this check.
                    if (deviceTestReading.ReagentDTO.TypeName == string.Empty)
                    {
                        throw new NotSupportedException(TemplateService.DMSysLabelConstants.RSTNameIsNullErrorMsg);
                    }

                    if (deviceTestReading.ReagentDTO.LotNum == string.Empty)
                    {
                        throw new NotSupportedException(TemplateService.DMSysLabelConstants.RSTLotNumIsNullErrorMsg);
                    }

                    //Validate data
                    if (deviceTestReading.TestTypeName == TestResultType.PATIENT ||
                        deviceTestReading.TestTypeName == TestResultType.TR)
                    {
                        // PATIENT and TR readings are expected to be CommonPatientResultInputDTO
                        // instances, and the cast result is used without a null check.
                        CommonPatientResultInputDTO patientTestReading = deviceTestReading as CommonPatientResultInputDTO;
                        if (patientTestReading.PatientDTO != null)
                        {
                            patientTestReading.PatientDTO.FirstName = AccuChekValidator.ValidateItemValue(patientTestReading.PatientDTO.FirstName);
                            patientTestReading.PatientDTO.MiddleName = AccuChekValidator.ValidateItemValue(patientTestReading.PatientDTO.MiddleName);
                            patientTestReading.PatientDTO.LastName = AccuChekValidator.ValidateItemValue(patientTestReading.PatientDTO.LastName);

                            //AllowUpdateADTtoPatientResults
                            //Take the config value (True: allows to update patient results with ADT demographics, False: don't update)
                            bool AllowUpdateADTtoPatientResults = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("AllowUpdateADTtoPatientResults");
                            // When enabled, a matching ADT entry, searched by last name and
                            // patient ID, replaces the first and middle names, while the last name
                            // stays as sent.
                            if (AllowUpdateADTtoPatientResults)
                            {
                                TestRecordMgr trMgr = new TestRecordMgr();
                                PatientADTDO adt = trMgr.SearchPatientADT(patientTestReading.PatientDTO.LastName, patientTestReading.PatientDTO.PatientID);
                                if (adt != null)
                                {
                                    patientTestReading.PatientDTO.FirstName = adt.FirstName;
                                    patientTestReading.PatientDTO.MiddleName = adt.MiddleName;
                                }
                            }
                        }
                        // The order number is cleaned even when the reading has no patient part.
                        patientTestReading.OrderNumber = AccuChekValidator.ValidateItemValue(patientTestReading.OrderNumber);
                    }
                    if (deviceTestReading.OperatorDTO != null)
                    {
                        deviceTestReading.OperatorDTO.FirstName = AccuChekValidator.ValidateItemValue(deviceTestReading.OperatorDTO.FirstName);
                        deviceTestReading.OperatorDTO.MiddleInitial = AccuChekValidator.ValidateItemValue(deviceTestReading.OperatorDTO.MiddleInitial);
                        deviceTestReading.OperatorDTO.LastName = AccuChekValidator.ValidateItemValue(deviceTestReading.OperatorDTO.LastName);

                        // The operator is resolved before the reagent and items are saved. Its ID
                        // and full name are copied back so the persisters can fill the record's
                        // operator fields and comment author.
                        CachedOperatorDTO operatorDO = AccuChekOperatorPersister.Instance().Save(deviceTestReading.OperatorDTO, da, deviceTestReading.DeviceDTO.DeviceModelPKID);

                        //update OperatorPKID after save
                        deviceTestReading.OperatorDTO.OperatorPKID = Convert.ToInt64(operatorDO.ID);
                        deviceTestReading.OperatorDTO.FullName = operatorDO.FullName;
                    }

                    //(1) save data into cartridge lot table
                    ReagentPersister.SaveAccuChekReagent(deviceTestReading, da);
                    // (2) save TestItem
                    deviceTestReading.TestItems = AccuChekTestItemPersister.Save(deviceTestReading.TestItems.ToList<TestItemInputDTO>(), da);

                    //Save QC file definition if QC
                    if (deviceTestReading.TestTypeName == TestResultType.ManualQC ||
                       deviceTestReading.TestTypeName == TestResultType.AQC)
                    {
                        // Only ManualQC and AQC get a file definition here; CQC readings skip it
                        // but still join the QC list below.
                        CommonQCResultInputDTO qcTestReading = deviceTestReading as CommonQCResultInputDTO;
                       
                        if (qcTestReading.ControlDTO != null)
                        {
                            qcTestReading.ControlDTO.LotNum = AccuChekValidator.ValidateItemValue(qcTestReading.ControlDTO.LotNum);
                            qcTestReading.ControlDTO.LevelCode = AccuChekValidator.ValidateItemValue(qcTestReading.ControlDTO.LevelCode);

                            // With both lot and level present, the control is saved as sent.
                            if (!string.IsNullOrEmpty(qcTestReading.ControlDTO.LotNum) && !string.IsNullOrEmpty(qcTestReading.ControlDTO.LevelCode))
                            {
                                CachedQCFileDefDTO qcFileDefDO = AccuChekQCFileDefPersister.Save(qcTestReading.ControlDTO, da,
                                                                                        deviceTestReading.DeviceDTO.DeviceModelPKID,
                                                                                        deviceTestReading.ReagentDTO.CartridgeLotPKID, deviceTestReading.TestTypeName);

                                if (qcFileDefDO != null)
                                {
                                    // The definition's ID is copied back for the QC persister; a
                                    // null result leaves QCFileDefPKID unchanged.
                                    qcTestReading.ControlDTO.QCFileDefPKID = Convert.ToInt64(qcFileDefDO.ID);
                                }
                            }
                            else
                            {
                                // A missing lot, level or product ID becomes n/a, so a definition
                                // is still saved. Example: lot L1 with an empty level is saved as
                                // lot L1, level n/a.
                                if (string.IsNullOrEmpty(qcTestReading.ControlDTO.LotNum)) qcTestReading.ControlDTO.LotNum = "n/a";
                                if (string.IsNullOrEmpty(qcTestReading.ControlDTO.LevelCode)) qcTestReading.ControlDTO.LevelCode = "n/a";
                                if (string.IsNullOrEmpty(qcTestReading.ControlDTO.ProductID)) qcTestReading.ControlDTO.ProductID = "n/a"; 
                                CachedQCFileDefDTO qcFileDefDO = AccuChekQCFileDefPersister.Save(qcTestReading.ControlDTO, da,
                                                                                       deviceTestReading.DeviceDTO.DeviceModelPKID,
                                                                                       deviceTestReading.ReagentDTO.CartridgeLotPKID, deviceTestReading.TestTypeName);
                                if (qcFileDefDO != null)
                                {
                                    qcTestReading.ControlDTO.QCFileDefPKID = Convert.ToInt64(qcFileDefDO.ID);
                                }
                            }
                        }
                    }

                    BaseTestRecordInputDTO baseDTO = (BaseTestRecordInputDTO)deviceTestReading;
                    // Readings of any other type were prepared above but land in neither list, so
                    // no record is written for them.
                    if (baseDTO.TestTypeName == TestResultType.PATIENT || baseDTO.TestTypeName == TestResultType.TR)
                    {
                        CommonPatientResultInputDTO patientInputDTO = (CommonPatientResultInputDTO)baseDTO;
                        patientTestRecordList.Add(patientInputDTO);
                    }
                    else if (baseDTO.TestTypeName == TestResultType.ManualQC || baseDTO.TestTypeName == TestResultType.AQC || baseDTO.TestTypeName == TestResultType.CQC)
                    {
                        CommonQCResultInputDTO qcInputDTO = (CommonQCResultInputDTO)baseDTO;
                        qcTestRecordList.Add(qcInputDTO);
                    }
                }

                AccuChekPersistenceFacade accuChekPersistenceFacade = new AccuChekPersistenceFacade();
                // Patient and training readings are persisted before QC readings.
                if (patientTestRecordList != null && patientTestRecordList.Count > 0)
                {
                    result = accuChekPersistenceFacade.Persist(patientTestRecordList, out errorNote);
                }
                // When both lists are present, the QC call's result and error note overwrite those
                // of the patient call.
                if (qcTestRecordList != null && qcTestRecordList.Count > 0)
                {
                    result = accuChekPersistenceFacade.Persist(qcTestRecordList, out errorNote);
                }
            }
            return result;
        }
    }
}
