/*
 * Describes the filters an audit-trail query offers, each as a FilterDO or DateRangeFilterDO field
 * built when an instance is created. The combo-filter list offers FunctionType and User, ordered
 * by their Description. ReportComboFilters returns those same two in declared order unless a
 * caller has assigned its own array. The other fields stand alone, and two of them share the
 * column name CreateTime: one is a single lower bound and the other a date range.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class AuditTrailFilterDef : CommonFilterDef
    {
        /// <summary>
        /// Stays null until the ReportComboFilters setter runs; assigning null brings back the
        /// default pair.
        /// </summary>
        private FilterDO[] _ReportComboFilters;
        public FilterDO FunctionType = new FilterDO()
        {
            Name = "FunctionType",
            Description = FilterLabelConstant.FunctionType_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.ComboList,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.FunctionType
        };

        /// <summary>
        /// The column name is UserLogin even though the field is called User and its outbound item
        /// is AuditTrailOperatorID.
        /// </summary>
        public FilterDO User = new FilterDO()
        {
            Name = "UserLogin",
            Description = FilterLabelConstant.User_Label,
            DataType = FilterDataType.String,
            UIControlType = FilterUIControlType.ComboList,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.AuditTrailOperatorID
        };

        public FilterDO ObjectID = new FilterDO()
        {
            Name = "ObjectID",
            Description = "",
            DataType = FilterDataType.StringRangeFilterOperator,
            UIControlType = FilterUIControlType.TextEdit,
        };

        /// <summary>
        /// Lower bound only: with GreaterThanOrEqual, records created at or after the chosen time
        /// match.
        /// </summary>
        public FilterDO CreateTime = new FilterDO()
        {
            Name = "CreateTime",
            Description = "",
            FilterOpr = FilterOperator.GreaterThanOrEqual,
            DataType = FilterDataType.DateTime,
            UIControlType = FilterUIControlType.ComboList
        };

        public DateRangeFilterDO CreateTimeDateRange = new DateRangeFilterDO()
        {
            Name = "CreateTime",
            Description = FilterLabelConstant.TestTime_Label,
            DataType = FilterDataType.DateRange,
            UIControlType = FilterUIControlType.DateRange,
            OrderNumber = 1
        };

        public FilterDO EventName = new FilterDO()
        {
            Name = "EventName",
            Description = "",
            FilterOpr = FilterOperator.Like,
            DataType = FilterDataType.String
        };

        public FilterDO ID = new FilterDO()
        {
            Name = "AuditTrailPKID",
            Description = "",
            DataType = FilterDataType.Int,
            FilterOpr = FilterOperator.GreaterThanOrEqual
        };
        /// <summary>
        /// The result follows the label text rather than list order; OrderBy is stable, so if the
        /// two descriptions are equal FunctionType stays ahead of User.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> cboList = new List<FilterDO> { FunctionType, User };
            return cboList.OrderBy(c => c.Description).ToList();
        }

        public override FilterDO[] ReportComboFilters
        {
            get
            {
                if (_ReportComboFilters == null)
                {
                    // A new unsorted array is built on every read while no value is set, so
                    // changes made to it are not kept.
                    return new[] { FunctionType, User };
                }
                return _ReportComboFilters;
            }
            set { _ReportComboFilters = value; }
        }
    }
}
