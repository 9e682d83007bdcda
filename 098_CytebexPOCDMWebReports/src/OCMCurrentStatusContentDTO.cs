/*
 * One operator's current certification and competency state: ID, name, home department, phase,
 * status, profile, expiry and completion text, plus per-criterion items as
 * OCMStatusContentItemsDTO rows.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.WebReports
{
    public class OCMCurrentStatusContentDTO
    {
        public string OperatorID { get; set; }
        public string HomeDepartment { get; set; }
        public string CertificationPhase { get; set; }
        public string CertificationStatus { get; set; }
        public string OperatorName { get; set; }        
        public string CompetencyProfile { get; set; }
        public string ExpirationDate { get; set; }
        public string CompetencyComplete { get; set; }
        public List<OCMStatusContentItemsDTO> OCMCurrentStatusContentItems { get; set; }
    }
}
