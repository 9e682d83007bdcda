/*
 * Defines the filter fields of a competency certification report as FilterDO objects. Device model
 * and role are combo-box key lists, operator ID and names are text boxes with an operator search,
 * competency status is a radio group, expiration is a date range, and location is a key list.
 * _ComposeComboFilters gathers six of these sorted by Description, while ReportComboFilters gives
 * the same six in declaration order unless a caller has assigned its own array. Device model and
 * role are built on demand until a value is assigned; the other fields are created once per
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class CompetencyCertificationFilterDef : CommonFilterDef
    {
        /// <summary>
        /// Stays null until the setter runs; the getter then returns it instead of the default
        /// array.
        /// </summary>
        FilterDO[] _ReportComboFilters = null;

        /// <summary>
        /// Sorting uses the Description text, so the resulting order follows the labels, not
        /// OrderNumber.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            var filters = new List<FilterDO>()
            {
                DeviceModelPKID,
                OperatorID,
                FirstName,
                LastName,
                RolePKID,
                CompetencyStatus
            };

            return filters.OrderBy(c => c.Description).ToList();
        }

        public override FilterDO[] ReportComboFilters
        {
            get
            {
                // Until something is assigned, each read builds a fresh array, so editing it does
                // not affect later reads; assigning null restores this default.
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[]
                    {
                        DeviceModelPKID,
                        OperatorID,
                        FirstName,
                        LastName,
                        RolePKID,
                        CompetencyStatus
                    };
                }
                return _ReportComboFilters;
            }
            set
            {
                _ReportComboFilters = value;
            }
        }

        FilterDO _DeviceModelPKID;
        public FilterDO DeviceModelPKID
        {
            get
            {
                // The built default is not stored: until a value is assigned, every read creates a
                // new FilterDO, so two reads give different objects and changes to one are not
                // kept. Assigning null brings this behaviour back. ReportComboFilters and
                // _ComposeComboFilters therefore each get their own copy.
                if (_DeviceModelPKID == null)
                {
                    return new FilterDO
                    {
                        Name = "DeviceModelPKID",
                        Description = FilterLabelConstant.DeviceModel_Label,
                        DataType = FilterDataType.DataKeyList,
                        UIControlType = FilterUIControlType.ComboBox,
                        OutputDataItemDOName = OutboundDataItemDONameDef.DeviceModelDO,
                        LoadOutboudData = true,
                        OrderNumber = 1
                    };
                }
                return _DeviceModelPKID;
            }
            set
            {
                this._DeviceModelPKID = value;
            }
        }

        /// <summary>
        /// Public fields, unlike the two properties: each instance creates these once, and every
        /// read returns the same object.
        /// </summary>
        public FilterDO OperatorID = new FilterDO
        {
            Name = "OperatorID",
            Description = FilterLabelConstant.OperatorID_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.TextBox,
            SearchUIUrl = Cytebex.POC.DM.Framework.UIUrlData.CompetencyCertification_OprSearchUrl,
            SearchCallback = "OpenOperatorSearch",
            OrderNumber = 5
        };

        public FilterDO FirstName = new FilterDO
        {
            Name = "FirstName",
            Description = FilterLabelConstant.OperatorFirstName_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.TextBox,
            SearchUIUrl = Cytebex.POC.DM.Framework.UIUrlData.CompetencyCertification_OprSearchUrl,
            SearchCallback = "OpenOperatorSearch",
            OrderNumber = 1
        };

        public FilterDO LastName = new FilterDO
        {
            Name = "LastName",
            Description = FilterLabelConstant.OperatorLastName_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.TextBox,
            SearchUIUrl = Cytebex.POC.DM.Framework.UIUrlData.CompetencyCertification_OprSearchUrl,
            SearchCallback = "OpenOperatorSearch",
            OrderNumber = 1
        };

        FilterDO _RolePKID;
        public FilterDO RolePKID
        {
            get
            {
                // Same on-demand pattern as DeviceModelPKID, with the roles list as its data
                // source.
                if (_RolePKID == null)
                {
                    return new FilterDO
                    {
                        Name = "RolePKID",
                        Description = FilterLabelConstant.OperatorRole_Label,
                        DataType = FilterDataType.DataKeyList,
                        UIControlType = FilterUIControlType.ComboBox,
                        OutputDataItemDOName = OutboundDataItemDONameDef.RolesDO,
                        LoadOutboudData = true,
                        OrderNumber = 1
                    };
                }
                return _RolePKID;
            }
            set
            {
                this._RolePKID = value;
            }
        }

        /// <summary>
        /// The radio choices come from a fixed DataElement list that ends with the All option; no
        /// other filter here carries inline outbound items.
        /// </summary>
        public FilterDO CompetencyStatus = new FilterDO
        {
            Name = "CompetencyStatus",
            Description = FilterLabelConstant.CompetencyStatus_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.RadioButton,
            OutboundDataItems = new DataElement[]
            {
                FilterConstants.OPR_CompetencyStatus_New,
                FilterConstants.OPR_CompetencyStatus_Activated,
                FilterConstants.OPR_CompetencyStatus_InProgress,
                FilterConstants.OPR_CompetencyStatus_Awaiting,
                FilterConstants.OPR_CompetencyStatus_Granted,
                FilterConstants.OPR_CompetencyStatus_DueExpired,
                FilterConstants.OPR_CompetencyStatus_All
            }
        };

        /// <summary>
        /// Not part of either combo list above, so it is reached only where code reads this field
        /// directly.
        /// </summary>
        public DateRangeFilterDO ExpirationDate = new DateRangeFilterDO
        {
            Name = "ExpirationDate",
            Description = FilterLabelConstant.ExpirationDate_Label,
            DataType = FilterDataType.DateRange,
            UIControlType = FilterUIControlType.DateRangePicker,
            OrderNumber = 1,
            Display = true
        };

        /// <summary>
        /// Sets no UI control type or order number, and like ExpirationDate it is left out of the
        /// combo lists.
        /// </summary>
        public FilterDO LocationPKID = new FilterDO
        {
            Name = "LocationPKID",
            Description = FilterLabelConstant.Location_Label,
            DataType = FilterDataType.DataKeyList,
        };
    }
}
