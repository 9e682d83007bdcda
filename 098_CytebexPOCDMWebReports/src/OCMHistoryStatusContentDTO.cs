/*
 * One operator's certification history entry: ID, name, home department, phase, who certified and
 * when, profile, comment and expiry, with its criteria items as OCMStatusContentItemsDTO rows.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.WebReports
{
    public class OCMHistoryStatusContentDTO
    {
        public string OperatorID { get; set; }
        public string HomeDepartment { get; set; }
        public string CertificationPhase { get; set; }
        public string CertifiedBy { get; set; }
        public string CertifiedDate { get; set; }
        public string OperatorName { get; set; }
        public string CompetencyProfile { get; set; }
        public string CertifyComment { get; set; }
        public string ExpirationDate { get; set; }
        public List<OCMStatusContentItemsDTO> OCMHistoryStatusContentItems { get; set; }
    }
}
