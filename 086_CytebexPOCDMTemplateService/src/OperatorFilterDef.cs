/*
 * Defines the operator filters. The constructor builds each FilterDO and stores it in a public
 * field, and the overrides choose which of them form the sorted combo list and the report UI list.
 * The report list uses the DeviceModelPKID lookup, a property built on read unless assigned, while
 * the combo list uses a separate string-typed DeviceModel filter. Several filters are marked
 * Display = false, and the certification and operator status choices come from shared
 * FilterConstants elements. TestDateRange yields no date range for this set. The list members read
 * fields, so they reflect the filters only once the constructor has run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class OperatorFilterDef : CommonFilterDef
    {
        /// <summary>
        /// Null until ReportComboFilters is assigned; while it is null, the getter returns the
        /// default array.
        /// </summary>
        private FilterDO[] _ReportComboFilters = null;
        public FilterDO FirstName;

        public FilterDO LastName;

        public FilterDO OperatorID;

        public FilterDO LabelID;

        public FilterDO WorkLocationPKID;

        public FilterDO Role;

        /// <summary>
        /// String-typed device model filter used in the combo list; the report list uses
        /// DeviceModelPKID instead.
        /// </summary>
        public FilterDO DeviceModel;

        public FilterDO Status;

        public FilterDO OperatorStatus;

        /// <summary>
        /// Backing value for DeviceModelPKID; while it stays null, each read builds a new default
        /// filter.
        /// </summary>
        private FilterDO _DeviceModelPKID;
        /// <summary>
        /// LocationPKID, OperatorPKID and FacilityLocPKID belong to neither list built here. They
        /// are reachable only as fields, and LocationPKID is what OperatorRecordFilterConfigDO
        /// offers as its global location.
        /// </summary>
        public FilterDO LocationPKID;
        public FilterDO OperatorPKID;
        public FilterDO FacilityLocPKID;

        /// <summary>
        /// Sorts eight filters by Description; Role, DeviceModelPKID and the three PKID lookup
        /// fields are left out. The sort is stable, so filters with equal descriptions keep this
        /// order.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> list = new List<FilterDO>() { FirstName, LastName, OperatorID, DeviceModel, Status, WorkLocationPKID,OperatorStatus, LabelID };

            return list.OrderBy(c => c.Description).ToList();
        }

        /// <summary>
        /// Filters that show in report filter UI.
        /// Should be subset of ComboFilters WITHOUT TestDateRange
        /// </summary>
        public override FilterDO[] ReportComboFilters
        {
            get
            {
                // Unassigned case: a new, unsorted array is returned on each read. Because it
                // reads DeviceModelPKID, it contains a freshly built device model filter unless
                // one was set.
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[] { FirstName, LastName, OperatorID, DeviceModelPKID, Status, OperatorStatus };
                }
                return _ReportComboFilters;
            }
            set
            {
                _ReportComboFilters = value;
            }
        }

        #region DeviceModel

        /// <summary>
        /// Represents the PKID of the Device model to consider for reports
        /// </summary>
        public FilterDO DeviceModelPKID
        {
            get
            {
                // Fed by operator device model lookup data and given no children; the new object
                // is not stored, so each read returns a different instance.
                if (_DeviceModelPKID == null)
                    return new FilterDO()
                    {
                        Name = "DeviceModelPKID",
                        Description = FilterLabelConstant.DeviceModel_Label,
                        DataType = FilterDataType.LOOKUP_TABLE,
                        UIControlType = FilterUIControlType.COMBO_BOX,
                        OutputDataItemDOName = OutboundDataItemDONameDef.OperatorDeviceModel_LookupData,
                        LoadOutboudData = true,
                        OrderNumber = 1
                    };

                return _DeviceModelPKID;
            }
            set
            {
                _DeviceModelPKID = value;
            }
        }

        #endregion
        /// <summary>
        /// The getter always returns null and the setter discards its value, so this filter set has
        /// no test date range.
        /// </summary>
        public DateRangeFilterDO TestDateRange
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Create instance of the filterdo object with the corresponding values
        /// </summary>
        /// <remarks>As DevDoc, please write each combo filter with below pattern</remarks>
        public OperatorFilterDef()
        {
            //// **************************************Add all Standalone filters************************************* ////

            FilterDO filterDO;

            #region FirstName Filter

            // FirstName and LastName share OrderNumber 1 and are free-text boxes with no lookup
            // data.
            filterDO = new FilterDO()
            {
                Name = "FirstName",
                Description = FilterLabelConstant.OperatorFirstName_Label,
                DataType = FilterDataType.STRING,
                UIControlType = FilterUIControlType.TEXT_BOX,
                OrderNumber = 1,
            };

            FirstName = filterDO;

            #endregion

            #region LastName Filter

            filterDO = new FilterDO()
            {
                Name = "LastName",
                Description = FilterLabelConstant.OperatorLastName_Label,
                DataType = FilterDataType.STRING,
                UIControlType = FilterUIControlType.TEXT_BOX,
                OrderNumber = 1,
            };

            LastName = filterDO;

            #endregion


            #region OperatorID Filter

            // Display = false is set here and on WorkLocationID, Role, DeviceModel, Status and
            // OperatorStatus, but not on the two name filters or on LabelID.
            filterDO = new FilterDO()
            {
                Name = "OperatorID",
                Description = FilterLabelConstant.OperatorID_Label,
                DataType = FilterDataType.STRING,
                UIControlType = FilterUIControlType.TEXT_BOX,
                OrderNumber = 2,
				Display=false
            };

            OperatorID = filterDO;

            #endregion

            #region LabelID Filter

            // Its Name is LabelUIID while the field is LabelID, and no OrderNumber is set.
            filterDO = new FilterDO()
            {
				Name = "LabelUIID",
                Description = FilterLabelConstant.LabelID_Label,
                DataType = FilterDataType.LOOKUP_TABLE,
				UIControlType = FilterUIControlType.COMBO_BOX,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.OperatorLabel_LookupData,

            };

            LabelID = filterDO;


            #endregion

            #region WorkLocationID Filter

            // Named WorkLocationID, which OperatorRecordFilterConfigDO removes from its combo list
            // by that exact name; renaming it here would bring it back into that list.
            filterDO = new FilterDO()
            {
                Name = "WorkLocationID",
                Description = FilterLabelConstant.WorkLocation_Label,
                DataType = FilterDataType.LOOKUP_TABLE,
                UIControlType = FilterUIControlType.COMBO_BOX,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.OperatorFacilityLocation_LookupData,
                OrderNumber = 2
,
                Display=false
            };


            WorkLocationPKID = filterDO;

            #endregion

            #region Role Filter

            // Built and stored, but not placed in either list by this class.
            filterDO = new FilterDO()
            {
                Name = "Role",
                Description = FilterLabelConstant.OperatorRole_Label,
                DataType = FilterDataType.STRING,
                UIControlType = FilterUIControlType.COMBO_BOX,
                OutputDataItemDOName = OutboundDataItemDONameDef.RoleList_LookupData,
                LoadOutboudData = true,
                OrderNumber = 2,
                Display=false
            };

            Role = filterDO;
            #endregion

            #region DeviceModel Filter

            filterDO = new FilterDO()
            {
                Name = "DeviceModel",
                Description = FilterLabelConstant.DeviceModel_Label,
                DataType = FilterDataType.STRING,
                UIControlType = FilterUIControlType.COMBO_BOX,
                OutputDataItemDOName = OutboundDataItemDONameDef.OperatorDeviceModel_LookupData,
                LoadOutboudData = true,
                OrderNumber = 2,
                Display=false
            };

            DeviceModel = filterDO;
            #endregion


            #region Status Filter

            // The four certification status choices are sorted by Label before being stored, so
            // their order follows the labels rather than this array.
            filterDO = new FilterDO()
            {
                Name = "Status",
                Description = FilterLabelConstant.CertStatus_Label,
                DataType = FilterDataType.STRING,
                UIControlType = FilterUIControlType.COMBO_BOX,
                OrderNumber = 2,
				Display=false,
                OutboundDataItems =  new DataElement[] {FilterConstants.OPR_StatusDataElement_Certified, FilterConstants.OPR_StatusDataElement_Never,
				FilterConstants.OPR_StatusDataElement_Expired, FilterConstants.OPR_StatusDataElement_Due }.OrderBy(c => c.Label).ToArray()
            };

            Status = filterDO;

            #endregion



            #region OperatorStatus Filter

            // These choices are kept in the given order: All, Active, Inactive.
            filterDO = new FilterDO()
            {
                Name = "OperatorStatus",
                Description = FilterLabelConstant.OprStatus_Label,
                DataType = FilterDataType.STRING,
                UIControlType = FilterUIControlType.COMBO_BOX,
                OrderNumber = 2,
				Display=false,
                OutboundDataItems = new DataElement[] {FilterConstants.OPR_StatusDataElement_All, FilterConstants.OPR_StatusDataElement_Active,
				FilterConstants.OPR_StatusDataElement_Inactive }

            };

            OperatorStatus = filterDO;

            #endregion


            #region Location

            filterDO = new FilterDO()
            {
                Name = "LocationPKID",
                Description = FilterLabelConstant.Location_Label,
                DataType = FilterDataType.LOOKUP_TABLE
            };

            LocationPKID = filterDO;

            #endregion

            #region Operator

            filterDO = new FilterDO()
            {
                Name = "OperatorPKID",
                Description = FilterLabelConstant.OperatorName_Label,
                DataType = FilterDataType.LOOKUP_TABLE
            };

            OperatorPKID = filterDO;

            #endregion

            #region FacilityLocation

            // Uses the same Location label as LocationPKID, so both show the same description.
            filterDO = new FilterDO()
            {
                Name = "FacilityLocPKID",
                Description = FilterLabelConstant.Location_Label,
                DataType = FilterDataType.LOOKUP_TABLE
            };

            FacilityLocPKID = filterDO;

            #endregion

        }
    }
}
