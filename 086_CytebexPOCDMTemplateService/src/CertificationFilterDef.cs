/*
 * Defines the filters for operator certification data. _ComposeComboFilters and the default
 * ReportComboFilters list hold the same six filters; the combo list is sorted by label.
 * DeviceModelPKID and RolePKID are properties that build fresh objects while unassigned, and the
 * others are fields created once per instance. CertificationFilterConfigDO takes its defaults from
 * a new instance and drops RolePKID from its combo list.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.TemplateService
{
    public class CertificationFilterDef : CommonFilterDef
    {
        /// <summary>
        /// Null until assigned. While it is null, the getter returns the six default filters in a
        /// new array on each read, with new DeviceModelPKID and RolePKID objects each time.
        /// </summary>
        private FilterDO[] _ReportComboFilters = null;
        public override FilterDO[] ReportComboFilters
        {
            get
            {
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[] { DeviceModelPKID, OperatorID, FirstName, LastName, 
                                            RolePKID, CertifiedStatus};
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

        /// <summary>
        /// Same six filters as the report default, sorted by Description so the order follows label
        /// text.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> comboFilters = new List<FilterDO>
                                              {
                                                  DeviceModelPKID,
                                                  OperatorID,
                                                  FirstName,
                                                  LastName,
                                                  RolePKID,
                                                  CertifiedStatus
                                              };
            return comboFilters.OrderBy(c => c.Description).ToList();
        }

        /// <summary>
        /// Caller-assigned device model filter. While it is null, each read builds a new default
        /// combo loaded from device model data. Unlike the cartridge definition, this default has
        /// no child device filter.
        /// </summary>
        private FilterDO _DeviceModelPKID;
        public FilterDO DeviceModelPKID
        {
            get
            {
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
        /// Text filter on operator ID; it carries OrderNumber 5, while the name filters below carry
        /// 1.
        /// </summary>
        public FilterDO OperatorID = new FilterDO
        {
            Name = "OperatorID",
            Description = FilterLabelConstant.OperatorID_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.TextBox,
            OrderNumber = 5
        };

        public FilterDO FirstName = new FilterDO
        {
            Name = "FirstName",
            Description = FilterLabelConstant.OperatorFirstName_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.TextBox,
            OrderNumber = 1
        };

        public FilterDO LastName = new FilterDO
        {
            Name = "LastName",
            Description = FilterLabelConstant.OperatorLastName_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.TextBox,
            OrderNumber = 1
        };

        /// <summary>
        /// Role filter, either assigned or built fresh per read like DeviceModelPKID.
        /// CertificationFilterConfigDO uses its Name, RolePKID, to drop it from its combo list, so
        /// a new name would let it through.
        /// </summary>
        private FilterDO _RolePKID;
        public FilterDO RolePKID
        {
            get
            {
                if (_RolePKID == null)
                {
                    return new FilterDO
                    {
                        Name = "RolePKID",
                        Description = FilterLabelConstant.OperatorRole_Label,
                        DataType = FilterDataType.SelectOne,
                        UIControlType = FilterUIControlType.ComboBox,
                        OutputDataItemDOName = OutboundDataItemDONameDef.Roles,
                        LoadOutboudData = true,
                        OrderNumber = 1,
                    };
                }
                else
                {
                    return _RolePKID;
                }
            }
            set
            {
                _RolePKID = value;
            }
        }

        /// <summary>
        /// Its Name is Status, not the field name; its choices are three fixed status elements
        /// rather than loaded data.
        /// </summary>
        public FilterDO CertifiedStatus = new FilterDO
        {
            Name = "Status",
            Description = FilterLabelConstant.CertStatus_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.ComboBox,
            OutboundDataItems = new DataElement[]{
                                                FilterConstants.CERT_StatusDataElement_Certified,
                                                FilterConstants.CERT_StatusDataElement_Due,
                                                FilterConstants.CERT_StatusDataElement_Expired
                                             }
        };

        /// <summary>
        /// Uses DataType Date with a month-range control, unlike the cartridge ExpirationDate,
        /// which is DateRange; CertificationFilterConfigDO takes this as its default date range.
        /// </summary>
        public DateRangeFilterDO ExpirationDate = new DateRangeFilterDO
        {
            Name = "ExpirationDate",
            Description = FilterLabelConstant.ExpirationDate_Label,
            DataType = FilterDataType.Date,
            UIControlType = FilterUIControlType.DateRangeMonth,
            OrderNumber = 1,
            Display = true
        };
        /// <summary>
        /// Default global location for CertificationFilterConfigDO; no UI control type is set here.
        /// </summary>
        public FilterDO LocationPKID = new FilterDO
        {
            Name = "LocationPKID",
            Description = FilterLabelConstant.Location_Label,
            DataType = FilterDataType.SelectOne
        };  
      
    }
}
