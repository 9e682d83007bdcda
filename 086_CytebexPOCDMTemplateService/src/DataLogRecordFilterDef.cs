/*
 * Defines the data-log filters, adding test type, patient ID and location fields to those
 * inherited from TestRecordCommonFilterDef. The combo list and the report list carry the same
 * eight filters, five of them inherited. The combo list is sorted by Description, while the report
 * list keeps declared order unless it is replaced.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{    
    public class DataLogRecordFilterDef : TestRecordCommonFilterDef
    {
        private FilterDO[] _ReportComboFilters;
        public FilterDO TestTypePKID = new FilterDO()
        {
            Name = "TestTypePKID",
            Description = FilterLabelConstant.TestType_Label,
            DataType = FilterDataType.Int,
            UIControlType = FilterUIControlType.ComboList,
            LoadOutboudData = true,
            OutputDataItemDOName = OutboundDataItemDONameDef.TestType,
            OrderNumber = 3
        };
        /// <summary>
        /// Free-text entry capped at 20 characters.
        /// </summary>
        public FilterDO PatientID = new FilterDO()
        {
            Name = "PatientID",
            Description = FilterLabelConstant.PatientID_Label,
            DataType = FilterDataType.String,
            MaxLength = 20,
            UIControlType = FilterUIControlType.TextEdit,
            OrderNumber = 2
        };
        /// <summary>
        /// Not in either list below; DataLogRecordFilterConfigDO takes it as its GlobalLocation
        /// default.
        /// </summary>
        public FilterDO LocationPKID = new FilterDO()
        {
            Name = "LocationPKID",
            Description = FilterLabelConstant.Location_Label,
            DataType = FilterDataType.Int,
            UIControlType = FilterUIControlType.TextEdit,
            OrderNumber = 9
        };


        protected override System.Collections.Generic.List<FilterDO> _ComposeComboFilters()
        {
            System.Collections.Generic.List<FilterDO> cboList = new System.Collections.Generic.List<FilterDO> { TestTypePKID, PatientID, OperatorFullName, OperatorID, DevicePKID, DeviceModelPKID, CartridgeLotNum, CartridgeTypePKID };
            // Sorting uses the label text, so the OrderNumber values set on the fields do not
            // decide this order.
            return cboList.OrderBy(c => c.Description).ToList();
        }

        public override FilterDO[] ReportComboFilters
        {
            get
            {
                if (_ReportComboFilters == null)
                {
                    // Rebuilt unsorted on each read until a value is assigned.
                    return new[] { TestTypePKID, PatientID, OperatorFullName, OperatorID, DevicePKID, DeviceModelPKID, CartridgeLotNum, CartridgeTypePKID };
                }
                return _ReportComboFilters;
            }
            set { _ReportComboFilters = value; }
        }
    }
}
