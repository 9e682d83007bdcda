/*
 * Defines the device-list filters and the date range and location defaults that
 * DeviceRecordFilterConfigDO reads. The device-model filter has two variants, one for the screen
 * combo list and one for reports, which differ only in their outbound item name. Both variants
 * hold SerialNum as their single child. The combo list sorts its four filters by Description,
 * while the report list returns them in declared order with the report variant of the model
 * filter.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class DeviceFilterDef : CommonFilterDef
    {
        private FilterDO[] _ReportComboFilters;
        public FilterDO DeviceName = new FilterDO()
        {
            Name = "Name",
            Description = FilterLabelConstant.DeviceName_Label,
            DataType = FilterDataType.String,
            MaxLength = 20,
            UIControlType = FilterUIControlType.TextEdit,
            OrderNumber = 0
        };
        /// <summary>
        /// Despite the field name, this filters on the DevicePKID column as an integer.
        /// </summary>
        public FilterDO SerialNum = new FilterDO()
        {
            Name = "DevicePKID",
            Description = FilterLabelConstant.DeviceSerialNo_Label,
            DataType = FilterDataType.Int,
            UIControlType = FilterUIControlType.ComboList,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.DevSerialNumber,
            OrderNumber = 2
        };
        
        /// <summary>
        /// Stays null unless the setter is used; the getter never writes to it.
        /// </summary>
        private FilterDO _DeviceModelPKID;
		public FilterDO DeviceModelPKID
		{
			get
			{
				if(_DeviceModelPKID == null)
				{
                    // Built afresh on every read while no value is set, so two reads return
                    // different objects, each pointing at the same SerialNum instance.
                    FilterDO po;

                    po = new FilterDO()
					{
						Name = "DeviceModelPKID",
						Description = FilterLabelConstant.DeviceModel_Label,
						DataType = FilterDataType.Int,
						UIControlType = FilterUIControlType.ComboList,
                        OutputDataItemDOName = OutboundDataItemDONameDef.DevModelId,
						LoadOutboudData = true,
						OrderNumber = 1
				    };
                    // SerialNum is a field initializer, so it already holds its object before any
                    // property getter can run.
                    po.Children = new[] { this.SerialNum };
				    return po;
				}
				return _DeviceModelPKID;
			}
			set { _DeviceModelPKID = value; }
		}

        private FilterDO _ReportDeviceModelPKID;
        public FilterDO ReportDeviceModelPKID
        {
            get
            {
                if (_ReportDeviceModelPKID == null)
                {
                    FilterDO po;
                    
                    // Same as DeviceModelPKID except that the outbound item is DeviceModel instead
                    // of DevModelId.
                    po = new FilterDO()
                    {
                        Name = "DeviceModelPKID",
                        Description = FilterLabelConstant.DeviceModel_Label,
                        DataType = FilterDataType.Int,
                        UIControlType = FilterUIControlType.ComboList,
                        OutputDataItemDOName = OutboundDataItemDONameDef.DeviceModel,
                        LoadOutboudData = true,
                        OrderNumber = 1
                    };

                    po.Children = new[] { this.SerialNum };
                    return po;
                }
                return _ReportDeviceModelPKID;
            }
            set { _ReportDeviceModelPKID = value; }
        }

        /// <summary>
        /// The descriptions here and on InProduction are literal text rather than label constants.
        /// </summary>
        public FilterDO ActiveStatus = new FilterDO()
        {
            Name = "IsActive",
            Description = "IsActive",
            DataType = FilterDataType.Boolean,
            UIControlType = FilterUIControlType.TextEdit,
            OrderNumber = 0
        };

        public FilterDO InProduction = new FilterDO()
        {
            Name = "InProduction",
            Description = "In Production",
            DataType = FilterDataType.StringRangeFilterOperator,
            UIControlType = FilterUIControlType.TextEdit,
            OrderNumber = 0
        };

        public FilterDO DownloadLocation = new FilterDO()
        {
            Name = "LastDownloadLocationPKID",
            Description = FilterLabelConstant.LastDownloadLocation_Label,
            DataType = FilterDataType.Int,
            UIControlType = FilterUIControlType.ComboList,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.DownloadLocation,
            OrderNumber = 0
        };

        /// <summary>
        /// Among the fields here, only this range filter sets Display to true.
        /// </summary>
        public DateRangeFilterDO TestDateRange = new DateRangeFilterDO()
        {
            Name = "TestTime",
            Description = FilterLabelConstant.TestTime_Label,
            DataType = FilterDataType.DateRange,
            UIControlType = FilterUIControlType.DateRange,
            OrderNumber = 1,
            Display = true
        };
        /// <summary>
        /// Has no UI control type; DeviceRecordFilterConfigDO uses it as its GlobalLocation
        /// default.
        /// </summary>
        public FilterDO LocationPKID = new FilterDO()
        {
            Name = "LocationPKID",
            Description = FilterLabelConstant.Location_Label,
            DataType = FilterDataType.Int,
        };

        protected override List<FilterDO> _ComposeComboFilters()
        {
            // Ordered by label text, so the OrderNumber values 0, 1 and 2 on these fields do not
            // set the order.
            List<FilterDO> cboList = new List<FilterDO> { DeviceName, DeviceModelPKID, SerialNum, DownloadLocation };
            return cboList.OrderBy(c => c.Description).ToList();
        } 

        public override FilterDO[] ReportComboFilters
        {
            get
            {
                if (_ReportComboFilters == null)
                {
                    // A fresh unsorted array is built on each read until a value is assigned.
                    return new[] { DeviceName, ReportDeviceModelPKID, SerialNum, DownloadLocation };
                }
                return _ReportComboFilters;
            }
            set { _ReportComboFilters = value; }
        }
    }
}
