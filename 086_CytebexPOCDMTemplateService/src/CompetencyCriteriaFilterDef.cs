/*
 * Describes the filters of one screen as public FilterDO fields, each built at construction with
 * its key, label, data type and control type. Combo filters that set LoadOutboudData name the
 * outbound data item list their choices come from. The _ComposeComboFilters override returns the
 * four selection filters sorted by label, while the date range stays a separate field outside that
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Filter set for the competency criteria screen: criteria name, category, subcategory and
    /// device model, with the update time as its date range. It has no location filter.
    /// </summary>
    public class CompetencyCriteriaFilterDef : CommonFilterDef
    {
        /// <summary>
        /// Its choices come from the CriteriaList outbound item, the same list the competency
        /// tracker's criteria filter uses.
        /// </summary>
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

        public FilterDO CriteriaCategoryPKID = new FilterDO()
        {
            Name = FilterConstants.OCM_Filter_CriteriaCategoryPKID,
            Description = FilterLabelConstant.OCM_CompetencyCriteria_Category,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.CriteriaTypeList,
            Display = true
        };

        public FilterDO CriteriaSubCategoryPKID = new FilterDO()
        {
            Name = FilterConstants.OCM_Filter_CriteriaSubCategoryPKID,
            Description = FilterLabelConstant.OCM_CompetencyCriteria_SubCategory,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.CriteriaSubTypeList,
            Display = true
        };

        /// <summary>
        /// Typed as DataObject rather than Combo, yet still shown as a combo box fed from the
        /// device model outbound list.
        /// </summary>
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
        /// Keyed by the literal "UpdateTime" rather than a FilterConstants entry, and sets neither
        /// LoadOutboudData nor Display.
        /// </summary>
        public DateRangeFilterDO UpdateTimeRange = new DateRangeFilterDO()
        {
            Name = "UpdateTime",
            Description = FilterLabelConstant.UpdateTime,
            DataType = FilterDataType.DateRange,
            UIControlType = FilterUIControlType.DateRange
        };

        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> filterList = new List<FilterDO>() { CriteriaPKID, CriteriaCategoryPKID, CriteriaSubCategoryPKID, DeviceModelPKID };
            // Sorting by Description orders the combos by their label text, not by the order
            // listed above; OrderBy is stable, so two equal labels keep their listed order.
            return filterList.OrderBy(c => c.Description).ToList();
        }
    }
}
