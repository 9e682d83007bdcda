/*
 * Builds the control filters in the constructor and exposes two lists. The combo filters are
 * rebuilt and sorted by description on every read. The report combo filters stay in declaration
 * order unless replaced. The expiration date range is in neither list, and LocationPKID always
 * yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class ControlFilterDef : CommonFilterDef
    {
        private FilterDO[] _ReportComboFilters;
        public FilterDO DeviceModelPKID;
        public FilterDO LotType;
        public FilterDO ReagentType;
        public FilterDO LotNumber;
        public DateRangeFilterDO ExpirationDateRange;

        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> postList = new List<FilterDO>
            {
                DeviceModelPKID,
                LotType,
                ReagentType,
                LotNumber
            };
            // The order follows the label text in Description, not the order listed above; OrderBy
            // is stable, so equal labels keep the listed order.
            return postList.OrderBy(c => c.Description).ToList();
        }

        public override FilterDO[] ComboFilters
        {
            get
            {
                List<FilterDO> list = _ComposeComboFilters();
                return list.ToArray();
            }
            // Assignments are discarded, since the getter always recomposes the list from the four
            // fields.
            set
            {
            }
        }

        public override FilterDO[] ReportComboFilters
        {
            get
            {
                if (_ReportComboFilters == null)
                {
                   // Until a value is set, each read returns a new unsorted array of the four
                   // fields; setting null restores this default.
                   return new FilterDO[]{
                        DeviceModelPKID,
                        LotType,
                        ReagentType,
                        LotNumber
                   };
                }
                return _ReportComboFilters;
            }
            set
            {
                _ReportComboFilters = value;
            }
        }

        public FilterDO LocationPKID
        {
            get
            {
                return null;
            }
            set
            { }
        }

        public ControlFilterDef()
        {
            // Unlike the other combos, this one has no fixed OutboundDataItems; it sets
            // LoadOutboudData and names DeviceModelDO as its output data item instead.
            DeviceModelPKID = new FilterDO
            {
                Name = "DeviceModelPKID",
                Description = FilterLabelConstant.DeviceModel_Label,
                DataType = FilterDataType.PKID,
                UIControlType = FilterUIControlType.ComboBox,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.DeviceModelDO
            };

            // Lot type and reagent type are Boolean combos whose only choices are the Yes and No
            // constants.
            LotType = new FilterDO
            {
                Name = "LotType",
                Description = FilterLabelConstant.Control_LotType,
                DataType = FilterDataType.Boolean,
                UIControlType = FilterUIControlType.ComboBox,
                OutboundDataItems = new DataElement[]
                {
                    FilterConstants.Yes,
                    FilterConstants.No
                }
            };

            ReagentType = new FilterDO
            {
                Name = "ReagentType",
                Description = FilterLabelConstant.Control_ReagentType,
                DataType = FilterDataType.Boolean,
                UIControlType = FilterUIControlType.ComboBox,
                OutboundDataItems = new DataElement[]
                {
                    FilterConstants.Yes,
                    FilterConstants.No
                }
            };

            // LotNumber is a plain string filter with no UI control type assigned.
            LotNumber = new FilterDO
            {
                Name = "LotNumber",
                Description = FilterLabelConstant.Control_LotNumber,
                DataType = FilterDataType.String
            };

            // Its Name is ExpirationDate, without the Range suffix, and it is marked for display
            // with order number 1.
            ExpirationDateRange = new DateRangeFilterDO
            {
                Name = "ExpirationDate",
                Description = "",
                DataType = FilterDataType.DateTime,
                UIControlType = FilterUIControlType.DatePicker,
                OrderNumber = 1,
                Display = true
            };
        }
    }
}
