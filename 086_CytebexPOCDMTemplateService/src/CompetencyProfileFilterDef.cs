/*
 * Defines the two selection filters of the profile screen as FilterDO fields and returns them,
 * sorted by label, as the screen's combo filters.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Filter set for the competency profile screen: profile name and device model.
    /// </summary>
    public class CompetencyProfileFilterDef : CommonFilterDef
    {
        /// <summary>
        /// Draws its choices from ProfileNameWOUnassignList, not the ProfileNameList that the
        /// tracker's profile filter uses.
        /// </summary>
        public FilterDO ProfilePKID = new FilterDO()
        {
            Name = FilterConstants.OCM_Filter_ProfilePKID,
            Description = FilterLabelConstant.OCM_CompetencyProfile_Name,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.ProfileNameWOUnassignList,
            Display = true
        };

        /// <summary>
        /// Built like the device model filter of the criteria and tracker screens: DataObject data
        /// shown in a combo box fed from the device model list.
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

        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> filterList = new List<FilterDO>() { ProfilePKID, DeviceModelPKID };
            // OrderBy on Description puts the two in the alphabetical order of their labels,
            // whatever their declaration order.
            return filterList.OrderBy(c => c.Description).ToList();
        }
    }
}
