/*
 * Defines the filters for patient test-record searches on top of TestRecordCommonFilterDef. That
 * base class supplies the device, operator and cartridge filters named in the lists. The
 * constructor builds this class's own FilterDO objects. The combo override returns 15 filters
 * sorted by Description, and the report fallback returns 12 in written order. SampleID is static
 * and built once by the static constructor, so every instance shares one object, while the rest
 * are rebuilt per instance. PatientDOB, Excluded, HasAlert and PIDUpdated appear in neither list.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class PatientTestRecordFilterDef : TestRecordCommonFilterDef
    {
        /// <summary>
        /// Mixes inherited filters (device, operator, cartridge) with this class's own. A null
        /// entry, such as one read before the constructor has run, would make the Description sort
        /// throw.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> filter = new List<FilterDO>()
            {
                DeviceModelPKID,DevicePKID,OperatorFullName, OperatorID, OperatorCertified, PatientID, OrderNumber, PatientName, DOB, 
                CartridgeTypePKID, CartridgeLotNum, Alert, AlertStatus,
                TransferStatus, LabelID
            };
            return filter.OrderBy(c => c.Description).ToList();
        }

        /// <summary>
        /// Null until assigned. While it is null, the getter returns a new array on each read: the
        /// combo filters minus OperatorCertified, OrderNumber, DOB and LabelID, plus
        /// TestRecordPKID.
        /// </summary>
        private FilterDO[] _ReportComboFilters;
        public override FilterDO[] ReportComboFilters
        {
            get
            {
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[]{
                        DeviceModelPKID,DevicePKID,OperatorFullName, OperatorID, PatientID, PatientName, CartridgeTypePKID, CartridgeLotNum, Alert, AlertStatus,
                        TransferStatus, TestRecordPKID
                    };
                }
                else return _ReportComboFilters;
            }
            // Null restores the fallback; a non-null array is kept by reference.
            set
            {
                _ReportComboFilters = value;
            }
        }

        public FilterDO PatientName;
        public FilterDO PatientID;
        public FilterDO OrderNumber;
        public FilterDO DOB;
        public FilterDO PatientDOB;
        /// <summary>
        /// Static, so one object exists for the whole type. It is set before the first instance is
        /// created or any static member is used.
        /// </summary>
        public static FilterDO SampleID;
        public FilterDO Excluded;
        public FilterDO Alert;
        public FilterDO AlertStatus;
        public FilterDO TransferStatus;
        
        public FilterDO TestRecordPKID;
        public FilterDO LocationPKID;
        public FilterDO HasAlert;
        public FilterDO LabelID;

        public FilterDO PIDUpdated;

        /// <summary>
        /// Runs once, before the type's first use. It sets only Name and Description, leaving
        /// DataType and the other properties at FilterDO's defaults.
        /// </summary>
        static PatientTestRecordFilterDef()
        {
            SampleID = new FilterDO()
            {
                Name = FilterConstants.SAMPLE_IDENTIFIER,
                Description = FilterLabelConstant.SampleID_Label 
            };            
        }

        public PatientTestRecordFilterDef()
        {
            PatientName = new FilterDO()
            {
                Name = FilterConstants.PATIENT_FULLNAME,
                Description = FilterLabelConstant.PatientName_Label,
                DataType = FilterDataType.TextBox,
                UIControlType = FilterUIControlType.None,
                Tooltip = FilterLabelConstant.TestRecordFilterPatientName_Tooltips,
                OrderNumber = 7
            };

            PatientID = new FilterDO()
            {
                Name = FilterConstants.PATIENT_ID,
                Description = FilterLabelConstant.PatientID_Label,
                DataType = FilterDataType.TextBox,
                UIControlType = FilterUIControlType.None,
                Tooltip = FilterLabelConstant.TestRecord_PatientID_Tooltips,                
                OrderNumber = 6
            };

            // Inside the object initializer, OrderNumber = 6 assigns FilterDO's own OrderNumber
            // property. This class's OrderNumber field only receives the finished object.
            OrderNumber = new FilterDO()
            {
                Name = FilterConstants.ORDER_NUM,
                Description = FilterLabelConstant.OrderNumber_Label,
                DataType = FilterDataType.TextBox,
                UIControlType = FilterUIControlType.None,
                Tooltip = FilterLabelConstant.TestRecord_OrderNo_Tooltips,
                OrderNumber = 6
            };

            // DOB and PatientDOB share the PATIENT_DOB name. DOB is a plain FilterDO of type Date
            // and goes into the combo list; PatientDOB is a DateFilterDO with DateWithCalendar and
            // is in neither list.
            DOB = new FilterDO()
            {
                Name = FilterConstants.PATIENT_DOB,
                Description = FilterLabelConstant.PatientDOB_Label,                
                DataType = FilterDataType.Date,
                UIControlType = FilterUIControlType.None,
                Tooltip = FilterLabelConstant.DOB_Tootips,
                OrderNumber = 6
            };
            PatientDOB = new DateFilterDO()
            {
                Name = FilterConstants.PATIENT_DOB,
                Description = FilterLabelConstant.PatientDOB_Label,                
                DataType = FilterDataType.DateWithCalendar,                 
                Tooltip = FilterLabelConstant.PatientDOB_Tooltips
            };             
            // Its two choices are given inline rather than loaded: ID "0" with the No label and ID
            // "1" with the Yes label.
            Excluded = new FilterDO()
            {
                Name = FilterConstants.EXCLUDED,
                Description = FilterLabelConstant.Excluded_Label,
                DataType = FilterDataType.YesNo,
                UIControlType = FilterUIControlType.Combobox,                
                OutboundDataItems = new DataElement[] 
                { 
                    new DataElement(){ID = "0", Label = FilterLabelConstant.No_LabelVal},
                    new DataElement(){ID = "1", Label = FilterLabelConstant.Yes_LabelVal}
                },
                Tooltip  = FilterLabelConstant.Excluded_Tooltip
            };

            #region UD Filter
            // Its options are loaded rather than listed: LoadOutboudData is true, and
            // OutputDataItemDOName names AlertDO as the source.
            Alert = new FilterDO()
            {
                Name = FilterConstants.ALERT,
                Description = FilterLabelConstant.Alert_Label,
                DataType = FilterDataType.GUID,
                UIControlType = FilterUIControlType.Combobox,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.AlertDO,
                Tooltip = FilterLabelConstant.Alert_Tooltips
            };

            // The options are fixed elements taken from FilterConstants; the name is the one the
            // searches and the result screen read it by.
            AlertStatus = new FilterDO()
            {
                Name = FilterConstants.FilterItemAlerStatustName,
                Description = FilterLabelConstant.FLag_Acked_Label,
                DataType = FilterDataType.YesNo,
                UIControlType = FilterUIControlType.Combobox,             
                OutboundDataItems = new DataElement[] { 
                    FilterConstants.AckDataElement,
                    FilterConstants.UnackDataElement
                },
                Tooltip = FilterLabelConstant.LISStatus_Tooltips
            };                        

            // Follows the same loaded-options pattern as Alert, with SystemCodeDO as the source
            // and DataType Combo.
            TransferStatus = new FilterDO()
            {
                Name = FilterConstants.LIS_STATUS,
                Description = FilterLabelConstant.LISStatus_Label,
                DataType = FilterDataType.Combo,
                UIControlType = FilterUIControlType.Combobox,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.SystemCodeDO,
                Tooltip = FilterLabelConstant.LISStatus_Tooltips
            };
            #endregion
            
            // Appears only in the report fallback list, as a GUID filter with no visible control.
            TestRecordPKID = new FilterDO()
            {
                Name = FilterConstants.TEST_RECORD_PKID,
                Description = FilterLabelConstant.TestRecord_Label,
                DataType = FilterDataType.GUID,
                UIControlType = FilterUIControlType.None
            };

            // A bare GUID filter that PatientRecordFilterConfigDO.GlobalLocation reads as its
            // default.
            LocationPKID = new FilterDO()
            {
                Name = FilterConstants.LOCATION,
                Description = FilterLabelConstant.Location_Label,
                DataType = FilterDataType.GUID
            };

            // Uses FilterConstants.HAS_ALERT for both Name and Description, and sits in neither
            // list.
            HasAlert = new FilterDO()
            {
                Name = FilterConstants.HAS_ALERT,
                Description = FilterConstants.HAS_ALERT,
                DataType = FilterDataType.YesNo
            };

            // Appears in the combo list but not in the report fallback, and its options come from
            // LabelTypeDO.
            LabelID = new FilterDO()
            {
                Name = FilterConstants.LABEL_UI,
                Description = FilterLabelConstant.LabelID_Label,
                DataType = FilterDataType.GUID,
                UIControlType = FilterUIControlType.Combobox,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.LabelTypeDO
            };

            // Shares OrderNumber 6 with PatientID, OrderNumber and DOB, and is in neither list.
            PIDUpdated = new FilterDO()
            {
                Name = FilterConstants.PATIENT_ID_UPDATED,
                Description = "",
                DataType = FilterDataType.TextBox,
                UIControlType = FilterUIControlType.None,
                OrderNumber = 6
            };
        }
    }
}
