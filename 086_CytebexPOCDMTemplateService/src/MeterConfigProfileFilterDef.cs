/*
 * Describes the filters for meter configuration profiles: device model, custom category, profile
 * and location. The device-model and profile descriptors are built lazily by their getters, while
 * the constructor fills the category and location fields. The combo list for the base class is
 * model, category and profile sorted by Description. ReportComboFilters returns them unsorted in
 * that same order unless an array has been assigned. The date range is switched off: it reads as
 * null and ignores writes.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

using Cytebex.POC.DM.GlobalServerManagement;
using OutboundDataItemDONameDef = Cytebex.POC.DM.Framework.OutboundDataItemDONameDef;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    public class MeterConfigProfileFilterDef : CommonFilterDef
    {        
        private FilterDO[] _ReportComboFilters;

        /// <summary>
        /// The three descriptors are ordered by label text, so changing any of these label
        /// constants can change the combo order.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> comboFilters = new List<FilterDO>() { DeviceModelPKID, CustomCategoryName, ProfilePKID };
            return comboFilters.OrderBy(c => c.Description).ToList();
        }

        public override FilterDO[] ReportComboFilters
        {
            get
            {
                // With no stored array, each read makes a new one from the current descriptors, so
                // editing the returned array has no lasting effect.
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[] { DeviceModelPKID, CustomCategoryName, ProfilePKID
                    };
                }
                else
                    return _ReportComboFilters;
            }
            set { _ReportComboFilters = value; }
        }

        private FilterDO _ProfilePKID;
        public FilterDO ProfilePKID
        {
            get
            {
                // The backing field is written only by the setter, so each read of an unset
                // profile filter creates a new grid-type descriptor with order 1.
                if (_ProfilePKID == null)
                {
                    FilterDO profilePKIDFilter = new FilterDO();
                    profilePKIDFilter.Name = "ProfilePKID";
                    profilePKIDFilter.Description = FilterLabelConstant.MeterConfig_Profile;
                    profilePKIDFilter.DataType = FilterDataType.DataObject;
                    profilePKIDFilter.UIControlType = FilterUIControlType.Grid;                    
                    profilePKIDFilter.OutputDataItemDOName = OutboundDataItemDONameDef.DT_IN_METER_PROFILE;
                    profilePKIDFilter.LoadOutboudData = true;
                    profilePKIDFilter.OrderNumber = 1;                   
                    return profilePKIDFilter;
                }
                else
                    return _ProfilePKID;
            }
            set { _ProfilePKID = value; }
        }

        private FilterDO _DeviceModelPKID;
        public FilterDO DeviceModelPKID
        {
            get
            {
                // Like the profile filter, this is rebuilt on every read until assigned; it uses a
                // list-select control and order 1, the same order as the profile and category
                // filters.
                if (_DeviceModelPKID == null)
                {                    
                    FilterDO deviceModelTypePKIDFilter = new FilterDO();                    
                    deviceModelTypePKIDFilter.Name = "DeviceModelPKID";
                    deviceModelTypePKIDFilter.Description = FilterLabelConstant.MeterConfig_DeviceModel;
                    deviceModelTypePKIDFilter.DataType = FilterDataType.DataObject;
                    deviceModelTypePKIDFilter.UIControlType = FilterUIControlType.ListSelect;                    
                    deviceModelTypePKIDFilter.OutputDataItemDOName = OutboundDataItemDONameDef.DT_IN_CUSTOM_CATEGORY_DEVMODEL;
                    deviceModelTypePKIDFilter.LoadOutboudData = true;
                    deviceModelTypePKIDFilter.OrderNumber = 1;                   
                    return deviceModelTypePKIDFilter;
                }
                else
                    return _DeviceModelPKID;
            }
            set { _DeviceModelPKID = value; }
        }


        public DateRangeFilterDO TestDateRange
        {
            // Null on every read, and assignments are dropped, so no date range can be attached to
            // this definition.
            get { return null; }
            set { return; }
        }
        public FilterDO CustomCategoryName;
        public FilterDO LocationPKID;



        public MeterConfigProfileFilterDef()
        {
 CustomCategoryName = new FilterDO();
CustomCategoryName.Name = "CustomCategoryName";
CustomCategoryName.Description = FilterLabelConstant.MeterConfig_CustomCategoryName;
CustomCategoryName.DataType = FilterDataType.None;
CustomCategoryName.UIControlType = FilterUIControlType.None;
CustomCategoryName.OrderNumber = 1;

LocationPKID = new FilterDO();
LocationPKID.Name =SharedFilterDef.LocationPKIDString;
LocationPKID.Description = GlobalMgr.Localize(FilterLabelConstant.Location_Label);
LocationPKID.DataType = FilterDataType.DataObject;
}
    }
}
