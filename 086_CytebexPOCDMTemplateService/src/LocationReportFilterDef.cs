/*
 * Declares three combo-box filters over data key lists, for facility, department and location,
 * each with order number 1, on top of what CommonFilterDef provides.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class LocationReportFilterDef : CommonFilterDef
    {
        public FilterDO FacilityPKID = new FilterDO
        {
            Name = "FacilityPKID",
            Description = "Facility",
            DataType = FilterDataType.DataKeyList,
            UIControlType = FilterUIControlType.ComboBox,
            OrderNumber = 1
        };

        public FilterDO DeptPKID = new FilterDO
        {
            Name = "DeptPKID",
            Description = "Facility",
            DataType = FilterDataType.DataKeyList,
            UIControlType = FilterUIControlType.ComboBox,
            OrderNumber = 1
        };

        public FilterDO LocationPKID = new FilterDO
        {
            Name = "LocationPKID",
            Description = "Facility",
            DataType = FilterDataType.DataKeyList,
            UIControlType = FilterUIControlType.ComboBox,
            OrderNumber = 1
        };

        /// <summary>
        /// Composes no list and returns null rather than an empty list, so the three fields above
        /// are not gathered here.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            return null;
        }
    }
}
