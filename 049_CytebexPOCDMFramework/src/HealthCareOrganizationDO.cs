/*
 * Lists an organization's facilities as plain BaseDO items; the list is null until it is assigned.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class HealthCareOrganizationDO : BaseDO
    {
        public List<BaseDO> FacilityList { get; set; }
    }
}
