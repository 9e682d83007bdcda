/*
 * Defines the profile category filters: assigned, device model, category name, category header,
 * category type and device type config item. Fields are built per instance, so each
 * ProfileCategoryFilterDef has its own FilterDO objects. Only Assigned, DeviceModelPKID and Name
 * make up the combo and report lists. The other combo fields load their choices through the
 * outbound data item names set on them and are read directly by callers. TestDateRange and
 * LocationPKID exist but always return null.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class ProfileCategoryFilterDef : CommonFilterDef
    {       
        /// <summary>
        /// A text filter shown as a combo box. Its two choices are the fixed Yes and No elements
        /// rather than data loaded from elsewhere.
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

        /// <summary>
        /// Filters on CategoryHeaderName as free text and shares its label with CategoryPKID.
        /// </summary>
        public FilterDO Name = new FilterDO()
        {
            Name = "CategoryHeaderName",
            Description = FilterLabelConstant.CategoryName,
            DataType = FilterDataType.Text
        };

        public FilterDO CategoryPKID = new FilterDO()
        {
            Name = "ConfigCategoryHeaderPKID",
            Description = FilterLabelConstant.CategoryName,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.ConfigCategoryHeader,
            OrderNumber = 2
        };

        public FilterDO CategoryTypePKID = new FilterDO()
        {
            Name = "ConfigCategoryItemPKID",
            Description = FilterLabelConstant.CategoryType,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.ConfigCategoryItem,
            OrderNumber = 2
        };

        public FilterDO DeviceTypeConfigItemPKID = new FilterDO()
        {
            Name = "DeviceTypeConfigItemPKID",
            Description = FilterLabelConstant.DeviceTypeConfigItem,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.DeviceTypeConfigItem,
            OrderNumber = 2
        };

        /// <summary>
        /// Both getters return null and both setters discard their value, so configuration classes
        /// that read these get null.
        /// </summary>
        public DateRangeFilterDO TestDateRange { get { return null; } set { } }

        public FilterDO LocationPKID { get { return null; } set { } }

        private FilterDO[] _ReportComboFilters;

        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> filterList = new List<FilterDO>() { 
                Assigned,
                DeviceModelPKID,                
                Name};
            // Orders by label. OrderBy is stable, so equal labels keep their listing order.
            return filterList.OrderBy(c => c.Description).ToList();
        }

        /// <summary>
        /// Returns a new sorted array on each get, and assigning has no effect.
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
                // When no value has been set, returns a new array in listing order rather than
                // label order.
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
