/*
 * Defines the filters offered for the device event report. The constructor builds each FilterDO
 * once per instance, and the getters then group them for consumers. The device model filter lists
 * the serial number filter as its child, so the two dropdowns share the same SerialNum instance.
 * The combo list and the report list hold the same four filters: the combo list is sorted by
 * label, while the report list keeps a fixed order. The date range and location filters stay out
 * of both lists, and the config classes pick them up directly.
 */
using Cytebex.POC.DM.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.TemplateService
{
    public class DeviceEventsFilterDef : CommonFilterDef
    {
        FilterDO[] _ReportComboFilters;
        public FilterDO SerialNum;
        /// <summary>
        /// Backing field for DeviceModelPKID. It stays null until a caller assigns it, and while it
        /// is null the getter builds a default.
        /// </summary>
        FilterDO _DeviceModelPKID;
        public FilterDO EventName;
        public FilterDO EventType;
        public FilterDO Acknowledged;
        public DateRangeFilterDO EventDateRange;
        public FilterDO LocationPKID;

        protected override List<FilterDO> _ComposeComboFilters()
        {
            var list = new List<FilterDO>() {
                DeviceModelPKID,
                SerialNum,
                EventName,
                Acknowledged
            };

            // Sorting by Description orders the dropdown by display label, so the OrderNumber
            // values set in the constructor do not decide this order. OrderBy is stable, so
            // filters with equal labels keep their list order.
            return list.OrderBy(c => c.Description).ToList();
        }

        public override FilterDO[] ReportComboFilters
        {
            get
            {
                // Until a value is set, every read returns a new array of the same four filters in
                // declaration order, unsorted. Replacing an element of the returned array is
                // therefore not kept.
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[]
                    {
                        DeviceModelPKID,
                        SerialNum,
                        EventName,
                        Acknowledged
                    };
                }
                return _ReportComboFilters;
            }
            set { _ReportComboFilters = value; }
        }

        public FilterDO DeviceModelPKID
        {
            get
            {
                // Nothing is cached here: until a value is set, each read creates a new FilterDO.
                // Its Children array holds whatever SerialNum refers to at that moment, so
                // replacing SerialNum takes effect on the next read.
                if (this._DeviceModelPKID == null)
                {
                    return new FilterDO()
                    {
                        Name = "DeviceModelPKID",
                        Description = FilterLabelConstant.DeviceModel_Label,
                        DataType = FilterDataType.Lookup,
                        UIControlType = FilterUIControlType.Dropdown,
                        OutputDataItemDOName = OutboundDataItemDONameDef.DEV_CONFIG_SETUP_DeviceModelDOs,
                        LoadOutboudData = true,
                        OrderNumber = 1,
                        Children = new FilterDO[] { SerialNum }
                    };
                }
                return this._DeviceModelPKID;
            }
            set
            {
                this._DeviceModelPKID = value;
            }
        }


        public DeviceEventsFilterDef()
        {
            // The Name is DevicePKID, the same key as the device filter in
            // TestRecordCommonFilterDef, while the label is the serial number one.
            SerialNum = new FilterDO()
            {
                Name = "DevicePKID",
                Description = FilterLabelConstant.DeviceSerialNo_Label,
                DataType = FilterDataType.Lookup,
                UIControlType = FilterUIControlType.Dropdown,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.DEV_DeviceAV7DOs,
                OrderNumber = 2,
            };

            EventName = new FilterDO()
            {
                Name = "EventName",
                Description = FilterLabelConstant.EventName_Label,
                DataType = FilterDataType.String,
                UIControlType = FilterUIControlType.TextBox,
                OrderNumber = 3
            };

            // EventType shares OrderNumber 3 with EventName and is left out of both combo lists.
            EventType = new FilterDO()
            {
                Name = "EventType",
                Description = string.Empty,
                DataType = FilterDataType.String,
                UIControlType = FilterUIControlType.TextBox,
                OrderNumber = 3
            };

            // The options are a fixed yes/no list with IDs "1" and "0", not loaded outbound data,
            // and no OrderNumber is set.
            Acknowledged = new FilterDO()
            {
                Name = "Acknowledged",
                Description = FilterLabelConstant.FLag_Acked_Label,
                DataType = FilterDataType.Boolean,
                UIControlType = FilterUIControlType.Dropdown,
                OutboundDataItems = new DataElement[]
               {
                    new DataElement{ID="1", Label=FilterLabelConstant.Yes_LabelVal},
                    new DataElement{ID="0", Label=FilterLabelConstant.No_LabelVal}

               }
            };

            EventDateRange = new DateRangeFilterDO()
            {
                Name = "EventDateTime",
                Description = "EventDateTime",
                DataType = FilterDataType.DateTime,
                UIControlType = FilterUIControlType.DateTime,
                OrderNumber = 1,
                Display = true,
            };

            // No UI control type or order is set; DeviceEventsRecordFilterConfigDO reads this as
            // its GlobalLocation default.
            LocationPKID = new FilterDO()
            {
                Name = "LocationPKID",
                Description = FilterLabelConstant.Location_Label,
                DataType = FilterDataType.Lookup,
            };
        }
    }
}
