/*
 * Patient test record for a failed test, keeping the patient. It passes null for the test items,
 * so the base record carries none.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class FailedPatientTestInputDTO : BaseTestRecordInputDTO
    {
        private PatientInputDTO _patientDTO;
        public FailedPatientTestInputDTO(OperatorInputDTO opr, ReagentInputDTO reagent, string key, DateTime testTime, TestResultType testTypeName
            , ResultStatus status, bool isTraining
            , PatientInputDTO patient, string qccCode, string errorDescription)
            : base(opr, reagent, null, key, testTime, testTypeName, status, isTraining)
        {
            _patientDTO = patient;
        }
        public PatientInputDTO PatientDTO { get { return _patientDTO; } }
    }
}
