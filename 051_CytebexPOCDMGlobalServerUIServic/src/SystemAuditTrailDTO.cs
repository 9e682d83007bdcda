/*
 * Bundles one audit-trail result for the UI: the entry list, an over-limit flag with a message,
 * and four dropdown option lists.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class SystemAuditTrailDTO
    {
        public List<AuditTrailDTO> dtoList { get; set; }
        public bool IsOverLimit { get; set; }
        public string Msg { get; set; }
        public List<DropdownInformationDTO> eventList { get; set; }
        public List<DropdownInformationDTO> funtionList { get; set; }
        public List<DropdownInformationDTO> userList { get; set; }
        /// <summary>
        /// Each list property stays null until it is assigned.
        /// </summary>
        public List<DropdownInformationDTO> appIDList { get; set; }
    }
}
