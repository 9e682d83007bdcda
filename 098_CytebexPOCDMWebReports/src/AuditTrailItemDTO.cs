/*
 * Plain string holder for one audit entry's time, updating user, action and detail.
 */
using System;

namespace Cytebex.POC.DM.WebReports
{
    public class AuditTrailItemDTO
    {
        public string Time { get; set; }
        public string UpdatedBy { get; set; }
        public string Action { get; set; }
        public string Detail { get; set; }
    }
}
