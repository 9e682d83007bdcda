/*
 * Defines the filters for cartridge lot data: each FilterDO gives one filter's name, label, data
 * type and UI control, and the class groups them in two lists. _ComposeComboFilters returns the
 * combo list sorted by label. ReportComboFilters returns a fixed report list unless a caller has
 * assigned one. Some filters are properties that build a new FilterDO on every read, so changes
 * made through the returned object are lost. The rest are public fields created once per instance
 * and shared by every list that includes them.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.TemplateService
{
    public class CartridgeFilterDef : CommonFilterDef
    {
        /// <summary>
        /// Returns the five combo filters ordered by Description, so the result follows label text
        /// rather than the order written here. CartridgeType, Facility and an unassigned
        /// DeviceModelPKID add fresh objects on every call.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> comboFilters = new List<FilterDO>
                                              {
                                                  CartridgeType,
                                                  DeviceModelPKID,
                                                  LotNum,
                                                  RCMSTrackingStatus,
                                                  Facility
                                              };
            return comboFilters.OrderBy(c => c.Description).ToList();
        }

        /// <summary>
        /// Null until a caller assigns a list; assigning null again brings back the default list.
        /// </summary>
        private FilterDO[] _ReportComboFilters = null;
        public override FilterDO[] ReportComboFilters
        {
            get
            {
                // The default is rebuilt on every read, so it holds new DeviceModelPKID and
                // Facility objects each time. It uses the text-box CartridgeTypePKID field rather
                // than the CartridgeType combo, though both filter on the name CartridgeTypePKID.
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[] { DeviceModelPKID, LotNum, RCMSTrackingStatus, Facility,
                                            CartridgeTypePKID, CartridgeLotPKID};
                }
                else
                {
                    return _ReportComboFilters;
                }
            }
            set
            {
                _ReportComboFilters = value;
            }
        }

        #region Filters

        /// <summary>
        /// Builds a new combo filter on each read, with options loaded from cartridge type data;
        /// edits to the returned object are gone at the next read.
        /// </summary>
        public virtual FilterDO CartridgeType
        {
            get
            {
                return new FilterDO
                {
                    Name = "CartridgeTypePKID",
                    Description = FilterLabelConstant.CartridgeType_Label,
                    DataType = FilterDataType.SelectOne,
                    UIControlType = FilterUIControlType.ComboBox,
                    LoadOutboudData = true,
                    OutputDataItemDOName = OutboundDataItemDONameDef.CartridgeType
                };
            }
            set
            {
                //Do nothing here, to block set method so preset values won't get override by the incoming value
            }
        }

        /// <summary>
        /// Same pattern as CartridgeType, with options loaded from facility data and the same no-op
        /// setter.
        /// </summary>
        public virtual FilterDO Facility
        {
            get
            {
                return new FilterDO
                {
                    Name = "FacilityPKID",
                    Description = FilterLabelConstant.FacilityName_Label,
                    DataType = FilterDataType.SelectOne,
                    UIControlType = FilterUIControlType.ComboBox,
                    LoadOutboudData = true,
                    OutputDataItemDOName = OutboundDataItemDONameDef.Facilities
                };
            }
            set
            {
                //Do nothing here, to block set method so preset values won't get override by the incoming value
            }
        }

        /// <summary>
        /// Holds a caller-assigned device model filter; while it is null the getter supplies a
        /// default.
        /// </summary>
        private FilterDO _DeviceModelPKID;
        public FilterDO DeviceModelPKID
        {
            get
            {
                // With no assigned value, each read builds a new filter, so two reads give
                // distinct objects that both name the shared DevicePKID field as their only child.
                if (_DeviceModelPKID == null)
                {
                    return new FilterDO
                    {
                        Name = "DeviceModelPKID",
                        Description = FilterLabelConstant.DeviceModel_Label,
                        DataType = FilterDataType.SelectOne,
                        UIControlType = FilterUIControlType.ComboBox,
                        OutputDataItemDOName = OutboundDataItemDONameDef.DeviceModels,
                        LoadOutboudData = true,
                        OrderNumber = 1,
                        Children = new FilterDO[] { DevicePKID }
                    };
                }
                else
                {
                    return _DeviceModelPKID;
                }
            }
            set
            {
                _DeviceModelPKID = value;
            }
        }

        /// <summary>
        /// Serial-number combo nested under the device model filter; one instance per definition,
        /// referenced by every default DeviceModelPKID built from it.
        /// </summary>
        public FilterDO DevicePKID = new FilterDO
        {
            Name = "DevicePKID",
            Description = FilterLabelConstant.DeviceSerialNo_Label,
            DataType = FilterDataType.SelectOne,
            UIControlType = FilterUIControlType.ComboBox,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.Devices,
            OrderNumber = 2
        };

        /// <summary>
        /// Free-text filter on the lot number; it loads no option data.
        /// </summary>
        public FilterDO LotNum = new FilterDO
        {
            Name = "LotNum",
            Description = FilterLabelConstant.CartridgeLotNum_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.TextBox
        };

        /// <summary>
        /// Hidden status combo whose four choices come from the fixed data elements below rather
        /// than from loaded data.
        /// </summary>
        public FilterDO RCMStatus = new FilterDO
        {
            Name = "RCMStatus",
            Description = FilterLabelConstant.InventoryDeviceLotStatus_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.ComboBox,
            OrderNumber = 2,
            Display = false,
            OutboundDataItems = new DataElement[]{
                                                    FilterConstants.CartridgeLot_StatusDataElement_Use,
                                                    FilterConstants.CartridgeLot_StatusDataElement_VerifyQC,
                                                    FilterConstants.CartridgeLot_StatusDataElement_QCOnly,
                                                    FilterConstants.CartridgeLot_StatusDataElement_Reject 
                                                 }
        };

        /// <summary>
        /// Hidden tracking-status combo loaded from outbound data, included in both the combo list
        /// and the default report list.
        /// </summary>
        public FilterDO RCMSTrackingStatus = new FilterDO
        {
            Name = "RCMTrackingStatusPKID",
            Description = FilterLabelConstant.InventoryLotQCTrackingStatus_Label,
            DataType = FilterDataType.SelectOne,
            UIControlType = FilterUIControlType.ComboBox,
            OrderNumber = 2,
            Display = false,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.RCMTrackingStatus
        };

        public DateRangeFilterDO ExpirationDate = new DateRangeFilterDO
        {
            Name = "ExpirationDate",
            Description = FilterLabelConstant.ExpirationDate_Label,
            DataType = FilterDataType.DateRange
        };

        /// <summary>
        /// Its label is a literal string, unlike ExpirationDate, which uses a label constant.
        /// </summary>
        public DateRangeFilterDO UDExpirationDate = new DateRangeFilterDO
        {
            Name = "UDExpirationDate",
            Description = "UD Expiration Date",
            DataType = FilterDataType.DateRange
        };

        public FilterDO LocationPKID = new FilterDO
        {
            Name = "LocationPKID",
            Description = FilterLabelConstant.Location_Label,
            DataType = FilterDataType.SelectOne
        };

        /// <summary>
        /// Text-box form of the cartridge type filter, used by the default report list;
        /// CartridgeLotPKID below follows the same form.
        /// </summary>
        public FilterDO CartridgeTypePKID = new FilterDO
        {
            Name = "CartridgeTypePKID",
            Description = "CartridgeTypePKID",
            DataType = FilterDataType.SelectOne,
            UIControlType = FilterUIControlType.TextBox
        };

        public FilterDO CartridgeLotPKID = new FilterDO
        {
            Name = "CartridgeLotPKID",
            Description = "CartridgeLotPKID",
            DataType = FilterDataType.SelectOne,
            UIControlType = FilterUIControlType.TextBox
        };
        #endregion
    }
}
