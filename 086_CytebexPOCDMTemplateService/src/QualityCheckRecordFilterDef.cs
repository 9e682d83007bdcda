/*
 * Defines the filters for quality-check records. The constructor builds each declared FilterDO and
 * stores it in a field. _ComposeComboFilters and ReportComboFilters gather these together with
 * filters declared elsewhere in the class hierarchy. QualityCheckRecordFilterConfigDO creates
 * instances of this class to get its combo filters, test date range and location filter.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class QualityCheckRecordFilterDef : TestRecordCommonFilterDef
    {
        /// <summary>
        /// Returns its ten filters in a new list sorted by Description. The sort is stable, so
        /// equal descriptions keep the order written here. Every entry must be non-null, because
        /// the sort key reads Description from each one.
        /// </summary>
        protected override System.Collections.Generic.List<FilterDO>
            _ComposeComboFilters()
        {
            System.Collections.Generic.List<FilterDO> fList =
                new System.Collections.Generic.List<FilterDO>();
            fList.AddRange(
                new FilterDO[]
                {
                    Status, PatientID, OperatorFullName, OperatorID,
                    DevicePKID, DeviceModelPKID, CartridgeLotNum,
                    CartridgeTypePKID, TestTypePKID, LabelID
                });

            return fList.OrderBy(c => c.Description).ToList();
        }

        /// <summary>
        /// While nothing is assigned, each get returns a new eight-entry array, unsorted and in the
        /// order written. Once an array is assigned, it is returned unchanged until null is
        /// assigned back.
        /// </summary>
        public override FilterDO[] ReportComboFilters
        {
            get
            {
                if (null == this._ReportComboFilters)
                {
                    return new FilterDO[]
                               {
                                   PatientID,OperatorID,OperatorFullName,DevicePKID,
                                   DeviceModelPKID, CartridgeLotNum, TestTypePKID, Status
                               };
                }
                else
                {
                    return this._ReportComboFilters;
                }
            }
            set
            {
                this._ReportComboFilters = value;
            }
        }

        /// <summary>
        /// Builds this class's six filters; every other entry in the two lists comes from members
        /// declared outside this class.
        /// </summary>
        public QualityCheckRecordFilterDef()
        {
            // Test_Type is a free-text filter with Name "TestType" and OrderNumber 1. It shares
            // its label with TestTypePKID, which is the one placed in both lists.
            FilterDO tempFilter = new FilterDO();
            tempFilter.Name = "TestType";
            tempFilter.Description = FilterLabelConstant.TestType_Label;
            tempFilter.DataType = FilterDataType.String;
            tempFilter.UIControlType = FilterUIControlType.TextBox;
            tempFilter.OrderNumber = 1;
            this.Test_Type = tempFilter;

            // Choices load from TestTypesForRecordFilter, a different outbound source from the
            // TestTypes source that QCRecordFilterDef uses.
            FilterDO tempFilter3 = new FilterDO();
            tempFilter3.Name = "TestTypePKID";
            tempFilter3.Description = FilterLabelConstant.TestType_Label;
            tempFilter3.DataType = FilterDataType.Int;
            tempFilter3.UIControlType = FilterUIControlType.MyComboBox_SingleSelection;
            tempFilter3.LoadOutboudData = true;
            tempFilter3.OutputDataItemDOName = OutboundDataItemDONameDef.TestTypesForRecordFilter;
            tempFilter3.OrderNumber = 3;
            this.TestTypePKID = tempFilter3;

            FilterDO tempFilter2 = new FilterDO();
            tempFilter2.Name = "PatientID";
            tempFilter2.Description = FilterLabelConstant.PatientID_Label;
            tempFilter2.DataType = FilterDataType.String;
            tempFilter2.UIControlType = FilterUIControlType.TextBox;
            tempFilter2.OrderNumber = 2;
            this.PatientID = tempFilter2;

            FilterDO tempFilter4 = new FilterDO();
            tempFilter4.Name = "LabelUIID";
            tempFilter4.Description = FilterLabelConstant.LabelID_Label;
            tempFilter4.DataType = FilterDataType.Int;
            tempFilter4.UIControlType =
                FilterUIControlType.MyComboBox_SingleSelection;
            tempFilter4.LoadOutboudData = true;
            tempFilter4.OutputDataItemDOName = OutboundDataItemDONameDef.LabelID;
            this.LabelID = tempFilter4;

            // QualityCheckRecordFilterConfigDO.GlobalLocation reads this filter; it is in neither
            // list of this class.
            FilterDO LocationPKID_Filter = new FilterDO();
            LocationPKID_Filter.Name = "LocationPKID";
            LocationPKID_Filter.Description = FilterLabelConstant.Location_Label;
            LocationPKID_Filter.DataType = FilterDataType.Int;
            LocationPKID_Filter.UIControlType = FilterUIControlType.TextBox;
            LocationPKID_Filter.OrderNumber = 9;
            this.LocationPKID = LocationPKID_Filter;

            // Named "Status" like QCRecordFilterDef's result filter, but here it is a Char text
            // box labelled QualityCode_Label, with no fixed choices and no OrderNumber.
            FilterDO resultFilter = new FilterDO();
            resultFilter.Name = "Status";
            resultFilter.Description = FilterLabelConstant.QualityCode_Label;
            resultFilter.DataType = FilterDataType.Char;
            resultFilter.UIControlType = FilterUIControlType.TextBox;
            this.Status = resultFilter;
        }

        #region Filter Fields

        /// <summary>
        /// Stays null until assigned; see ReportComboFilters.
        /// </summary>
        private FilterDO[] _ReportComboFilters;

        public FilterDO Test_Type;
        public FilterDO TestTypePKID;
        public FilterDO PatientID;
        public FilterDO LabelID;
        public FilterDO LocationPKID;
        public FilterDO Status;

        #endregion
    }
}
