/*
 * Patient test record for the base test-record type, adding the patient and one extra value. The
 * constructor forwards the shared fields to the base. The two additions have getters only and
 * cannot change after construction.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DEPatientTestInputDTO : BaseTestRecordInputDTO
    {
        private PatientInputDTO _patientDTO;
        private ExtraValueInputDTO _extraValueDTO;
        public DEPatientTestInputDTO (OperatorInputDTO opr, ReagentInputDTO reagent, TestItemInputDTO[] testItems, 
            string key, DateTime testTime, TestResultType testTypeName, 
            ResultStatus status, bool isTraining, PatientInputDTO patient, ExtraValueInputDTO extraValue)
            : base(opr, reagent, testItems, key, testTime, testTypeName, status, isTraining)
         {
            _patientDTO = patient;
            _extraValueDTO = extraValue;            
        }
        public PatientInputDTO PatientDTO { get { return _patientDTO; } }
        public ExtraValueInputDTO ExtraValueDTO { get { return _extraValueDTO; } }
    }
}
