/*
 * Validates a batch of result DTOs, saves the shared reference data they point to and then
 * persists them as patient or QC test records. In a single pass it normalizes the reagent type
 * name, rejects unknown types and missing reagent data, and saves or updates the operator, reagent
 * and test items on one shared DataAccessor. The PKIDs these saves return are written back onto
 * each DTO, which the patient and QC persisters later copy onto records. The DTOs are then split
 * by type and passed to PiccoloPersistenceFacade, with patients persisted before QC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Piccolo persister manager
    /// </summary>
    public class PiccoloPersisterMgr
    {
        /// <summary>
        /// Process the testResult dtoList
        /// </summary>
        /// <typeparam name="T">the type of dto list</typeparam>
        /// <param name="dtoList"> the testResult dto list</param>
        /// <param name="errorNote">the error note</param>
        /// <returns>success or failure</returns>
        public static bool Process<T>(List<T> dtoList, out string errorNote) where T : BaseTestRecordInputDTO
        {
            // The out parameter must be assigned before any throw, so it starts empty.
            errorNote = "";

            bool success = true;

            // This accessor is shared by the operator, reagent and test item saves for the whole
            // batch.
            using (var dataAccessor = new DataAccessor())
            {
                var patientResultInputDTOs = new List<CommonPatientResultInputDTO>();
                var qcResultInputDTOs = new List<CommonQCResultInputDTO>();

                //do the data validation.

                foreach (T testRecord in dtoList)
                {
                    // The type name is normalized through the validator before the empty checks
                    // below read it.
                    if (testRecord.ReagentDTO != null)
                    {
                        testRecord.ReagentDTO.TypeName = PiccoloValidator.ValidateItemValue(testRecord.ReagentDTO.TypeName);
                    }

                    // Any exception thrown inside this loop ends Process before Persist is called
                    // for any record in the batch.
                    if (testRecord.TestTypeName == TestResultType.UNKNOWN)
                    {
                        throw new NotSupportedException("The unknown test type is not supported.");
                    }

                    // ERROR results are allowed to lack a reagent type name and lot number; every
                    // other status needs both.
                    if (string.IsNullOrEmpty(testRecord.ReagentDTO.TypeName) && testRecord.ResultStatus != ResultStatus.ERROR)
                    {
                        throw new NotSupportedException(DMSysLabelConstants.RSTNameIsNullErrorMsg);
                    }

                    if (string.IsNullOrEmpty(testRecord.ReagentDTO.LotNum) && testRecord.ResultStatus != ResultStatus.ERROR)
                    {
                        throw new NotSupportedException(DMSysLabelConstants.RSTLotNumIsNullErrorMsg);
                    }

                    //Save or update operator
                    if (testRecord.OperatorDTO != null && testRecord.OperatorDTO.OperatorID != null)
                    {
                        CachedOperatorDTO cachedOperatorDTO = null;

                        // The operator is saved under the device's model PKID, and the returned
                        // cached operator supplies the PKID and full name written back to the DTO.
                        cachedOperatorDTO = PiccoloOperatorPersister.Instance().Save(testRecord.OperatorDTO, dataAccessor, testRecord.DeviceDTO.DeviceModelPKID);

                        testRecord.OperatorDTO.OperatorPKID = Convert.ToInt64(cachedOperatorDTO.ID);
                        testRecord.OperatorDTO.FullName = cachedOperatorDTO.FullName;
                    }

                    //Save or update CartridgeInfo
                    //Bug 5718: We should not save the reagent (cartridge) info in the case it's a failed result.
                    if (!string.IsNullOrEmpty(testRecord.ReagentDTO.TypeName))
                    {
                        TestRecordDO testRecordDO = null;

                        // A null result leaves the DTO's cartridge PKIDs unchanged.
                        testRecordDO = PiccoloReagentPersister.Save(testRecord, dataAccessor);
                        if (testRecordDO != null)
                        {
                            // The patient persister copies these PKIDs into the TestRecordDO, so
                            // they must be set here first.
                            testRecord.ReagentDTO.CartridgeLotPKID = testRecordDO.CartridgeLotPKID;
                            testRecord.ReagentDTO.CartridgeTypePKID = testRecordDO.CartridgeTypePKID;
                        }
                    }

                    //Save or update TestItems

                    testRecord.TestItems = PiccoloTestItemPersister.Save(testRecord.TestItems.ToList(), dataAccessor);

                    // DTOs that are neither PATIENT nor QC pass validation but are added to
                    // neither list, so they are never persisted.
                    var baseTR = (BaseTestRecordInputDTO)testRecord;

                    if (baseTR.TestTypeName == TestResultType.PATIENT)
                    {
                        var trPatient = (CommonPatientResultInputDTO)baseTR;
                        patientResultInputDTOs.Add(trPatient);
                    }
                    else if (baseTR.TestTypeName == TestResultType.QC)
                    {
                        var trQC = (CommonQCResultInputDTO)baseTR;
                        qcResultInputDTOs.Add(trQC);
                    }
                }

                //save the patient/qc test record
                PiccoloPersistenceFacade pptmpf = new PiccoloPersistenceFacade();

                // The facade is called only for a non-empty list; when neither list has entries,
                // success stays true.
                if (patientResultInputDTOs != null && patientResultInputDTOs.Count > 0)
                {
                    success = pptmpf.Persist<CommonPatientResultInputDTO>(patientResultInputDTOs, out errorNote);
                }

                // QC records are persisted after patient records, and this call's result and
                // errorNote replace those from the patient call.
                if (qcResultInputDTOs != null && qcResultInputDTOs.Count > 0)
                {
                    success = pptmpf.Persist<CommonQCResultInputDTO>(qcResultInputDTOs, out errorNote);
                }
            }
            return success;
        }
    }
}
