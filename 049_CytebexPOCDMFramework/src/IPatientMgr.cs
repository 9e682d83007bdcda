/*
 * Declares patient ID validation and patient ADT loads: all at once, within a time window, for the
 * device event view, or grouped by facility.
 */
using Cytebex.POC.Framework;
using System; //Func
using System.Collections.Generic;
using System.ServiceModel;

namespace Cytebex.POC.DM.Framework
{
    public interface IPatientMgr
    {
        bool IsValidPatient(string patientID, PatientDO patient);
        List<PatientDO> Load();
        List<PatientADTDO> LoadPatientADT();

        List<PatientADTDO> GetPatientADTS(DateTime startTime, DateTime endTime);

        List<PatientADTDTO> LoadPatientADT4DE();

        /// <summary>
        /// updateDTT defaults to null, so callers may omit it.
        /// </summary>
        List<FacilityPatientADTGroup> LoadPatientADTByFacility(List<long> facilityIDs, DateTime? updateDTT=null);
    }
}
