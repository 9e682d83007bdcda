/*
 * Defines the filter set for QC test records, plus two classes that cache a filter configuration
 * and pair it with view headers. QCRecordFilterDef's constructor builds each FilterDO and stores
 * it in a public field. _ComposeComboFilters and ReportComboFilters then gather those fields,
 * along with members not declared in this class such as DevicePKID, into the lists callers
 * receive. QualityCheckRecordFilterConfigDO fills its combo filters, date range and location
 * filter lazily from new QualityCheckRecordFilterDef instances and keeps each value until a setter
 * replaces it. QualityCheckRecordFilterViewConfigDO holds one such config next to an array of
 * MyViewHeader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class QCRecordFilterDef : TestRecordCommonFilterDef
    {
        /// <summary>
        /// Returns a new list on each call, sorted by Description with the default string comparer.
        /// OrderBy is stable, so entries with equal descriptions keep the order written here. Every
        /// entry must be non-null when this runs, because the sort key reads Description from each
        /// one.
        /// </summary>
        protected override System.Collections.Generic.List<FilterDO>
            _ComposeComboFilters()
        {
            System.Collections.Generic.List<FilterDO> fList =
                new System.Collections.Generic.List<FilterDO>();
            fList.AddRange(
                new FilterDO[]
                {
                    DeviceModelPKID, DevicePKID, OperatorFullName, OperatorID,
                    ControlLotNum,QCLevel, OperatorCertified,
                    CartridgeTypePKID, CartridgeLotNum, ResultStatus, Excluded,
                    ProficiencyID, CalVerKitNum, Alert, AlertStatus,
                    TestTypePKID, TransferStatus, LabelID
                });

            return fList.OrderBy(c => c.Description).ToList();
        }

        /// <summary>
        /// While no array has been assigned, each get builds a new default array in the order
        /// written, unsorted, so edits to its slots are not kept. Once an array is assigned, the
        /// getter returns that same array until null is assigned back.
        /// </summary>
        public override FilterDO[] ReportComboFilters
        {
            get
            {
                if (null == this._ReportComboFilters)
                {
                    return new FilterDO[]
                               {
                                   DeviceModelPKID, DevicePKID, OperatorFullName,
                                   OperatorFullName, ControlLotNum,QCLevel, 
                                   CartridgeTypePKID, CartridgeLotNum, ResultStatus, Excluded,  
                                   Alert,AlertStatus, TestTypePKID,TestRecordPKID, 
                                   NextQCDueDate, ReceivingDate, TransferStatus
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
        /// Builds every filter this class declares and stores each in its field. The combo and
        /// report lists read these fields, so they are only complete once the constructor has run.
        /// The first five text-box filters share OrderNumber 5, and the first four of them also cap
        /// input at a MaxLength of 20.
        /// </summary>
        public QCRecordFilterDef()
        {
            // Stored in ControlLotNum, yet its Name is "SampleID", so anything matching this
            // filter by Name sees SampleID rather than the field's name.
            FilterDO tempFilter = new FilterDO();
            tempFilter.Name = "SampleID";
            tempFilter.Description = FilterLabelConstant.ControlLotNum_Label;
            tempFilter.DataType = FilterDataType.String;
            tempFilter.UIControlType = FilterUIControlType.TextBox;
            tempFilter.MaxLength = 20;
            tempFilter.OrderNumber = 5;
            this.ControlLotNum = tempFilter;

            FilterDO tempFilter1 = new FilterDO();
            tempFilter1.Name = "QCLevel";
            tempFilter1.Description = FilterLabelConstant.ControlLevel_Label;
            tempFilter1.DataType = FilterDataType.String;
            tempFilter1.UIControlType = FilterUIControlType.TextBox;
            tempFilter1.MaxLength = 20;
            tempFilter1.OrderNumber = 5;
            this.QCLevel = tempFilter1;

            FilterDO tempFilter2 = new FilterDO();
            tempFilter2.Name = "ProficiencyID";
            tempFilter2.Description = FilterLabelConstant.ProficiencyID_Label;
            tempFilter2.DataType = FilterDataType.String;
            tempFilter2.UIControlType = FilterUIControlType.TextBox;
            tempFilter2.MaxLength = 20;
            tempFilter2.OrderNumber = 5;
            this.ProficiencyID = tempFilter2;

            FilterDO tempFilter3 = new FilterDO();
            tempFilter3.Name = "CalVerKitNum";
            tempFilter3.Description = FilterLabelConstant.CalVerKitNum_Label;
            tempFilter3.DataType = FilterDataType.String;
            tempFilter3.UIControlType = FilterUIControlType.TextBox;
            tempFilter3.MaxLength = 20;
            tempFilter3.OrderNumber = 5;
            this.CalVerKitNum = tempFilter3;
            
            // Stored in SimulatorID with the SimulatorID label, but its Name is "ControlLotNum".
            // Unlike the four filters above, it sets no MaxLength.
            FilterDO tempFilter4 = new FilterDO();
            tempFilter4.Name = "ControlLotNum";
            tempFilter4.Description = FilterLabelConstant.SimulatorID_Label;
            tempFilter4.DataType = FilterDataType.String;
            tempFilter4.UIControlType = FilterUIControlType.TextBox;
            tempFilter4.OrderNumber = 5;
            this.SimulatorID = tempFilter4;

            // In this file, every filter whose choices are not listed inline sets LoadOutboudData
            // together with OutputDataItemDOName, here the TestTypes source. Its OrderNumber of 3
            // differs from the text boxes' 5.
            FilterDO tempFilter5 = new FilterDO();
            tempFilter5.Name = "TestTypePKID";
            tempFilter5.Description = FilterLabelConstant.ControlType_Label;
            tempFilter5.DataType = FilterDataType.Int;
            tempFilter5.UIControlType = FilterUIControlType.MyComboBox_SingleSelection;
            tempFilter5.LoadOutboudData = true;
            tempFilter5.OutputDataItemDOName = OutboundDataItemDONameDef.TestTypes;
            tempFilter5.OrderNumber = 3;            
            this.TestTypePKID = tempFilter5;

            // Choices are fixed inline: "Passed" and "Failed" take their labels from
            // FilterLabelConstant, while "--" uses itself as its label. The field is ResultStatus
            // but the Name is "Status".
            FilterDO tempFilter6 = new FilterDO();
            tempFilter6.Name = "Status";
            tempFilter6.Description = FilterLabelConstant.ResultStatus_Label;
            tempFilter6.DataType = FilterDataType.String;
            tempFilter6.UIControlType = FilterUIControlType.MyComboBox_SingleSelection;
            tempFilter6.OutboundDataItems = new DataElement[]{
                new DataElement(){ID = "Passed", Label = FilterLabelConstant.QCResultStatus_Passed_Label},
                new DataElement(){ID = "Failed", Label = FilterLabelConstant.QCResultStatus_Failed_Label},
                new DataElement(){ID = "--", Label = "--"}};
            this.ResultStatus = tempFilter6;

            {
                // Typed Bool, yet its two inline choices use the string IDs "1" and "0", labelled
                // with Yes_LabelVal and No_LabelVal.
                FilterDO tempFilter7 = new FilterDO();
                tempFilter7.Name = "Excluded";
                tempFilter7.Description = FilterLabelConstant.Excluded_Label;
                tempFilter7.DataType = FilterDataType.Bool;
                tempFilter7.UIControlType = FilterUIControlType.MyComboBox_SingleSelection;
                tempFilter7.OutboundDataItems = new DataElement[]{
                        new DataElement(){ID = "1", Label = FilterLabelConstant.Yes_LabelVal},
                        new DataElement(){ID = "0", Label = FilterLabelConstant.No_LabelVal}};
                this.Excluded = tempFilter7;

                FilterDO UDFilter = new FilterDO();
                UDFilter.Name = "Alert";
                UDFilter.Description = FilterLabelConstant.Alert_Label;
                UDFilter.DataType = FilterDataType.Int;
                UDFilter.UIControlType = FilterUIControlType.MyComboBox_SingleSelection;
                UDFilter.LoadOutboudData = true;
                UDFilter.OutputDataItemDOName = OutboundDataItemDONameDef.Alerts;
                this.Alert = UDFilter;

                // Typed Bool like Excluded, but its two choices are the shared AckDataElement and
                // UnackDataElement from FilterConstants, so their IDs and labels are defined
                // there.
                FilterDO UDAlertStatusFilter = new FilterDO();
                UDAlertStatusFilter.Name = "AlertStatus";
                UDAlertStatusFilter.Description = FilterLabelConstant.FLag_Acked_Label;
                UDAlertStatusFilter.DataType = FilterDataType.Bool;
                UDAlertStatusFilter.UIControlType =
                    FilterUIControlType.MyComboBox_SingleSelection;
                UDAlertStatusFilter.OutboundDataItems = new DataElement[]
                                                            {
                                                                FilterConstants.
                                                                    AckDataElement,
                                                                FilterConstants.
                                                                    UnackDataElement
                                                            };
                this.AlertStatus = UDAlertStatusFilter;

                // Typed Char and filled from the TransferStatus outbound source, under the
                // LISStatus_Label description.
                FilterDO transferredFilter = new FilterDO();
                transferredFilter.Name = "TransferStatus";
                transferredFilter.Description = FilterLabelConstant.LISStatus_Label;
                transferredFilter.DataType =
                    FilterDataType.Char;
                transferredFilter.UIControlType = FilterUIControlType.MyComboBox_SingleSelection;
                transferredFilter.LoadOutboudData = true;
                transferredFilter.
                    OutputDataItemDOName = OutboundDataItemDONameDef.
                                               TransferStatus;
                this.TransferStatus = transferredFilter;

                // Field LabelID with Name "LabelUIID"; it uses the same Name and outbound source
                // as the LabelID filter in QualityCheckRecordFilterDef.
                FilterDO labelIDFilter = new FilterDO();
                labelIDFilter.Name = "LabelUIID";
                labelIDFilter.Description = FilterLabelConstant.LabelID_Label;
                labelIDFilter.DataType = FilterDataType.Int;
                labelIDFilter.UIControlType =
                    FilterUIControlType.MyComboBox_SingleSelection;
                labelIDFilter.LoadOutboudData = true;
                labelIDFilter.OutputDataItemDOName = OutboundDataItemDONameDef.LabelID;
                this.LabelID = labelIDFilter;

                // Sets no UIControlType or OrderNumber, so both keep whatever FilterDO's defaults
                // are.
                FilterDO LocationPKID_Filter = new FilterDO();
                LocationPKID_Filter.Name = "LocationPKID";
                LocationPKID_Filter.Description = FilterLabelConstant.Location_Label;
                LocationPKID_Filter.DataType = FilterDataType.Int;
                this.LocationPKID = LocationPKID_Filter;

                // An Int filter entered through a text box; it is placed in the default report
                // list but not in the combo list.
                FilterDO TestRecordPKID_Filter = new FilterDO();
                TestRecordPKID_Filter.Name = "TestRecordPKID";
                TestRecordPKID_Filter.Description = FilterLabelConstant.TestRecord_Label;
                TestRecordPKID_Filter.DataType = FilterDataType.Int;
                TestRecordPKID_Filter.UIControlType = FilterUIControlType.TextBox;
                this.TestRecordPKID = TestRecordPKID_Filter;

                // Both date filters pair a DatePicker with DataType String, and both appear only
                // in the default report list.
                FilterDO NextQCDueDate_filter = new FilterDO();
                NextQCDueDate_filter.Name = "NextQCDueDate";
                NextQCDueDate_filter.Description = FilterLabelConstant.QCDueBefore_Label;
                NextQCDueDate_filter.DataType = FilterDataType.String;
                NextQCDueDate_filter.UIControlType = FilterUIControlType.DatePicker;
                this.NextQCDueDate = NextQCDueDate_filter;
                
                FilterDO ReceivingDate_filter = new FilterDO();
                ReceivingDate_filter.Name = "ReceivingDate";
                ReceivingDate_filter.Description = FilterLabelConstant.LotsReceivedAfter_Label;
                ReceivingDate_filter.DataType = FilterDataType.String;
                ReceivingDate_filter.UIControlType = FilterUIControlType.DatePicker;
                this.ReceivingDate = ReceivingDate_filter;
            }
        }

        #region Filters of the Class

        /// <summary>
        /// Stays null until ReportComboFilters is assigned; while it is null, the getter returns
        /// its default array.
        /// </summary>
        private FilterDO[] _ReportComboFilters;

        public FilterDO ControlLotNum;
        public FilterDO QCLevel;
        public FilterDO ProficiencyID;
        public FilterDO CalVerKitNum;
        public FilterDO SimulatorID;
        public FilterDO TestTypePKID;
        public FilterDO ResultStatus;
        public FilterDO Excluded;
        public FilterDO Alert;
        public FilterDO AlertStatus;
        public FilterDO TransferStatus;
        public FilterDO LabelID;
        public FilterDO LocationPKID;
        public FilterDO TestRecordPKID;
        public FilterDO NextQCDueDate;
        public FilterDO ReceivingDate;
        
        #endregion
    }

    #region Classes to Cache the Filter Configure
    
    /// <summary>
    /// Each property builds its value from a new QualityCheckRecordFilterDef on first read, keeps
    /// it, and returns the kept value until a setter replaces it. Every lazy property creates its
    /// own QualityCheckRecordFilterDef, so the three values do not come from one shared definition
    /// object.
    /// </summary>
    public class QualityCheckRecordFilterConfigDO : ComboFilterConfigDO
    {
        /// <summary>
        /// Kept as a list; CombFilters copies into and out of it, so callers never hold this list
        /// itself.
        /// </summary>
        private List<FilterDO> _FilterList;

        private DateRangeFilterDO _DateRangeFilter;

        private FilterDO _GlobalLocation;

        /// <summary>
        /// The first get turns QualityCheckRecordFilterDef.ComboFilters into the cached list. Each
        /// get returns a new array built from that list, so replacing array slots changes nothing
        /// here, though the FilterDO entries themselves are shared. The setter copies the given
        /// array, and passing null throws ArgumentNullException from ToList.
        /// </summary>
        public override FilterDO[] CombFilters
        {
            get
            {
                if (null == this._FilterList)
                {
                    QualityCheckRecordFilterDef _FilterDef = new QualityCheckRecordFilterDef();
                    this._FilterList = _FilterDef.ComboFilters.ToList();
                }
                return this._FilterList.ToArray();
            }
            set
            {
                this._FilterList = value.ToList();
            }
        }

        /// <summary>
        /// Fixed at true; the setter discards its value, so configuration cannot turn this off.
        /// </summary>
        public override bool SupportUDAlert
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Lazily takes the TestDateRange member of a new QualityCheckRecordFilterDef. Assigning
        /// null makes the next get build it again.
        /// </summary>
        public override DateRangeFilterDO DateRangeFilter
        {
            get
            {
                if (null == this._DateRangeFilter)
                {
                    QualityCheckRecordFilterDef _FilterDef = new QualityCheckRecordFilterDef();
                    this._DateRangeFilter = _FilterDef.TestDateRange;
                }
                return _DateRangeFilter;
            }
            set
            {
                _DateRangeFilter = value;
            }
        }

        /// <summary>
        /// Lazily takes QualityCheckRecordFilterDef's LocationPKID filter (Int, text box,
        /// OrderNumber 9). As with DateRangeFilter, assigning null restores it on the next get.
        /// </summary>
        public override FilterDO GlobalLocation
        {
            get
            {
                if (null == this._GlobalLocation)
                {
                    QualityCheckRecordFilterDef _FilterDef = new QualityCheckRecordFilterDef();
                    this._GlobalLocation = _FilterDef.LocationPKID;
                }
                return _GlobalLocation;
            }
            set
            {
                _GlobalLocation = value;
            }
        }
    }
    #endregion

    #region Combo Filter View Configuration Class
    /// <summary>
    /// Both properties are plain pass-throughs with no defaults, so each stays null until set.
    /// </summary>
    public class QualityCheckRecordFilterViewConfigDO
    {
        private QualityCheckRecordFilterConfigDO _FilterConfigDO;

        private MyViewHeader[] _FilterViewConfigDO;

        public QualityCheckRecordFilterConfigDO FilterConfigDO
        {
            get { return this._FilterConfigDO;}
            set { this._FilterConfigDO = value;}
        }

        public MyViewHeader[] FilterViewConfigDO
        {
            get { return this._FilterViewConfigDO; }
            set { this._FilterViewConfigDO = value; }
        }
    }
    #endregion
}
