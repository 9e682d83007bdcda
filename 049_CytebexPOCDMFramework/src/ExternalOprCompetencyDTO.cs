/*
 * Carries one operator competency event: the operator's ID and name, device model, event code,
 * revision, date, time, status, sub-category, comment and creator ID.
 */
using System;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class ExternalOprCompetencyDTO
    {
        public string OperatorID { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string DeviceModelName { get; set; }

        public string EventCode { get; set; }

        public string Revision { get; set; }

        /// <summary>
        /// EventDate is a string while EventTime is a DateTime. The two are set independently, and
        /// nothing here keeps them consistent.
        /// </summary>
        public string EventDate { get; set; }

        public DateTime EventTime { get; set; }

        public string Status { get; set; }

        public string SubCategoryCode { get; set; }

        public string Comment { get; set; }

        public string CreatorID { get; set; }

    }
}
