/*
 * Declares each filter of the tracker screen as a FilterDO field built at construction: two
 * free-text operator fields, three combo fields that load their choices from outbound data lists,
 * a date range and a location key. _ComposeComboFilters returns five of them sorted by label; the
 * date range and the location stay outside that list.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Filter set for the competency tracker screen: operator ID and name, profile (with the
    /// not-assigned choice), criteria and device model, the update time as its date range, and
    /// the location.
    /// </summary>
    public class CompetencyTrackerFilterDef : CommonFilterDef
    {
        /// <summary>
        /// A plain text box of String type with no outbound list, so no choices are loaded for it;
        /// OperatorName below is built the same way.
        /// </summary>
        public FilterDO OperatorID = new FilterDO()
        {
            Name = FilterConstants.OCM_Filter_OperatorID,
            Description = FilterLabelConstant.OCM_CompetencyTracker_OperatorId,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.TextBox,
            Display = true
        };

        public FilterDO OperatorName = new FilterDO()
        {
            Name = FilterConstants.OCM_Filter_OperatorName,
            Description = FilterLabelConstant.OCM_CompetencyTracker_OperatorName,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.TextBox,
            Display = true
        };

        /// <summary>
        /// Loads ProfileNameList, unlike the profile screen's filter, which loads
        /// ProfileNameWOUnassignList.
        /// </summary>
        public FilterDO ProfilePKID = new FilterDO()
        {
            Name = FilterConstants.OCM_Filter_ProfilePKID,
            Description = FilterLabelConstant.OCM_CompetencyTracker_ProfileName,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.ProfileNameList,
            Display = true
        };

        public FilterDO CriteriaPKID = new FilterDO()
        {
            Name = FilterConstants.OCM_Filter_CriteriaPKID,
            Description = FilterLabelConstant.OCM_CompetencyCriteria_Name,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.CriteriaList,
            Display = true
        };

        public FilterDO DeviceModelPKID = new FilterDO()
        {
            Name = FilterConstants.OCM_Filter_DeviceModelPKID,
            Description = FilterLabelConstant.DeviceModel_Label,
            DataType = FilterDataType.DataObject,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.DT_IN_OCM_DEVICE_MODEL,
            Display = true
        };

        /// <summary>
        /// Same literal key "UpdateTime" as the criteria screen's range, with neither Display nor
        /// LoadOutboudData set.
        /// </summary>
        public DateRangeFilterDO UpdateTimeRange = new DateRangeFilterDO()
        {
            Name = "UpdateTime",
            Description = FilterLabelConstant.UpdateTime,
            DataType = FilterDataType.DateRange,
            UIControlType = FilterUIControlType.DateRange
        };

        /// <summary>
        /// Sets only key, label and DataObject type; UIControlType, Display and LoadOutboudData
        /// keep their defaults, and it is left out of the combo list.
        /// </summary>
        public FilterDO LocationPKID = new FilterDO()
        {
            Name = FilterConstants.LocationPKID,
            Description = FilterLabelConstant.Location_Label,
            DataType = FilterDataType.DataObject
        };

        protected override List<FilterDO> _ComposeComboFilters()
        {
            // The two text-box filters go into this list too, so what is returned holds free-text
            // filters as well as combos.
            List<FilterDO> filterList = new List<FilterDO>() { OperatorID, OperatorName, ProfilePKID, CriteriaPKID, DeviceModelPKID };
            // Sorted by label text; for equal labels the stable OrderBy keeps the order listed on
            // the line above.
            return filterList.OrderBy(c => c.Description).ToList();
        }
    }
}
