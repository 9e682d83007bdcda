/*
 * Defines the filters for profile assignment: device model, configuration profile, profile name,
 * serial number, a test time range and location. Each field is built by its initializer per
 * instance, so every new ProfileAssignmentFilterDef carries its own FilterDO objects. Only device
 * model, serial number and name go into the combo and report lists. ConfigProfilePKID,
 * TestDateRange and LocationPKID are exposed as public fields for callers to read directly.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class ProfileAssignmentFilterDef : CommonFilterDef
    {      
        public FilterDO DeviceModelPKID = new FilterDO()
        {
            Name = "DeviceModelPKID",
            Description = FilterLabelConstant.DeviceModel_Label,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData =  true,
            OutputDataItemDOName = OutboundDataItemDONameDef.ComboDO_DeviceModelPKIDByFilteredProfiles,
            OrderNumber = 2,
            Display=true
        };

        public FilterDO ConfigProfilePKID = new FilterDO()
        {
            Name = "ConfigProfilePKID",
            Description = FilterLabelConstant.ProfileName,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.ConfigProfileByFilteredProfiles,
            OrderNumber = 2
        };

        /// <summary>
        /// Uses the same profile name label as ConfigProfilePKID, but filters on CurrentProfile as
        /// free text.
        /// </summary>
        public FilterDO Name = new FilterDO() {
            Name = "CurrentProfile",
            Description = FilterLabelConstant.ProfileName,
            DataType = FilterDataType.Text
        };

        /// <summary>
        /// Filters on ID under the serial number label and loads its choices through the outbound
        /// data item name set here.
        /// </summary>
        public FilterDO SerialNum = new FilterDO()
        {
            Name = "ID",
            Description = FilterLabelConstant.DeviceSerialNo_Label,
            DataType = FilterDataType.Combo,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.ComboDO_SiteConnectByFilteredProfiles,
            OrderNumber = 2
        };

        public DateRangeFilterDO TestDateRange = new DateRangeFilterDO()
        {
            Name = "TestTime",
            Description = FilterLabelConstant.TestTime_Label,
            DataType = FilterDataType.DateTimeRange,
            UIControlType = FilterUIControlType.DateTimeRange,
            OrderNumber = 1,
            Display = true,
        };

        public FilterDO LocationPKID = new FilterDO()
        {
            Name = "LocationPKID",
            Description = FilterLabelConstant.Location_Label,
            DataType = FilterDataType.Combo
        };

        /// <summary>
        /// Stays null until set, and while it is null ReportComboFilters falls back to its default.
        /// </summary>
        private FilterDO[] _ReportComboFilters;

        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> filterList = new List<FilterDO>() { 
                DeviceModelPKID,
                SerialNum,
                Name};
            // Sorts by label text. OrderBy is stable, so filters with equal labels keep the order
            // they are listed in above.
            return filterList.OrderBy(c => c.Description).ToList();
        }

        /// <summary>
        /// Rebuilds and sorts a new array on each get, and the setter ignores its value.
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
                    return new FilterDO[] { DeviceModelPKID, SerialNum, Name };
                return _ReportComboFilters;
            }
            set {
                this._ReportComboFilters = value;
            }
        }
         
    }
}
