/*
 * Defines the profile management filters: an assigned flag, device model and profile name, which
 * together form both the combo list and the report list. Each instance builds its own FilterDO
 * objects. TestDateRange and LocationPKID always return null and drop any value set on them.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class ProfileMgmtFilterDef : CommonFilterDef
    {       
        /// <summary>
        /// Offers only the fixed Yes and No elements as combo box choices, while the value itself
        /// is text.
        /// </summary>
        public FilterDO Assigned = new FilterDO()
        {
            Name = "Assigned",
            Description = FilterLabelConstant.Assigned,
            DataType = FilterDataType.Text,
            UIControlType = FilterUIControlType.ComboBox,
            OutboundDataItems = new DataElement [] { FilterConstants.Yes, FilterConstants.No }
        };

        public FilterDO DeviceModelPKID = new FilterDO()
        {
            Name = "DeviceModelPKID",
            Description = FilterLabelConstant.DeviceModel_Label,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.ComboDO_DeviceModelPKIDByFilteredProfiles,
            OrderNumber = 2,
            Display = true
        };

        public FilterDO Name = new FilterDO()
        {
            Name = "Name",
            Description = FilterLabelConstant.ProfileName,
            DataType = FilterDataType.Text
        };

        public DateRangeFilterDO TestDateRange { get { return null; } set { } }

        public FilterDO LocationPKID { get { return null; } set { } }

        /// <summary>
        /// While this is null, ReportComboFilters returns its default in listing order.
        /// </summary>
        private FilterDO[] _ReportComboFilters = null;

        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> filterList = new List<FilterDO>() { 
                Assigned,
                DeviceModelPKID,
                Name};
            // Sorts by label. OrderBy is stable, so ties keep their listing order.
            return filterList.OrderBy(c => c.Description).ToList(); 
        }

        /// <summary>
        /// Rebuilds a sorted array on each get, and the setter discards its value.
        /// </summary>
        public override FilterDO[] ComboFilters
        {

            get
            {
                List<FilterDO> filterList = _ComposeComboFilters();
                return filterList.ToArray();
            }
            set { }
        }

        public override FilterDO[] ReportComboFilters {
            get {
                if (_ReportComboFilters == null)
                    return new FilterDO[] { Assigned, DeviceModelPKID, Name };
                return _ReportComboFilters;
            }
            set {
                this._ReportComboFilters = value;
            }
        }
         
    }
}
