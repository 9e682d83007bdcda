/*
 * Extends the tracker view with the criteria split into two lists, credited and not yet credited,
 * so both groups travel with the tracker summary.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Competency Tracker Data Transfer Object
    /// It is extended from compency tracker dto and provides the detained criteria credit information.
    /// @date 4/27/2013
    /// </summary>
    public class CompetencyTrackerStatusDTO : CompetencyTrackerDTO
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CompetencyTrackerStatusDTO()
        {
            // Both lists start empty so callers can add items without a null check. The public
            // setters can still replace them with null.
            CreditElements = new List<CmpTrackerCriteriaDTO>();
            NotCreditElements = new List<CmpTrackerCriteriaDTO>();
        }
        /// <summary>
        /// The credit element list.
        /// </summary>
        public IList<CmpTrackerCriteriaDTO> CreditElements { get; set; }
        
        /// <summary>
        /// The not credit element list.
        /// </summary>
        public IList<CmpTrackerCriteriaDTO> NotCreditElements { get; set; }

    }
}
