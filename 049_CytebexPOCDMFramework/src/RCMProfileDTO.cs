/*
 * One RCM phase of a profile, with its dates and QC schedule settings as strings and a list of
 * RCMProfileEntryDTO rows.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class RCMProfileDTO
    {
        public string StartDate { get; set; }
        public string CompleteDate { get; set; }
        public string RCMPhase { get; set; }
        //NOT locoalized string
        public string RCMPhaseValue { get; set; }
        public string QCDueDate { get; set; }
        public string DeviceModel { get; set; }
        public string QCFrequency { get; set; }
        public string FirstCreditQCtime { get; set; }
        public string GracePeriod { get; set; }
        public string QCCreditWindow { get; set; }
        /// <summary>
        /// No constructor creates this list, so it may be null.
        /// </summary>
        public List<RCMProfileEntryDTO> RCMProfileEntryList { get; set; }
    }
}
