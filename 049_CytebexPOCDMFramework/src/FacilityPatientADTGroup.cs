using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// the DTO for uploading patient adt of a given facility
    /// </summary>
    public class FacilityPatientADTGroup
    {
        /// <summary>
        /// The patient ADT records for one facility, uploaded together as a group.
        /// </summary>
        public List<PatientADTDTO> PatientADTList { get; set; }

        public long FacilityID { get; set; }

        public string FacilityName { get; set; }

        /// <summary>
        /// UpdateDTT is null when no update time is known.
        /// </summary>
        public Nullable<DateTime> UpdateDTT { get; set; }
    }
}
