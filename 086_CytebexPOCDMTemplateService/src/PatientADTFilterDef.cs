/*
 * Defines the filter set for patient admission (ADT) searches. The constructor builds one FilterDO
 * per field, and two overrides expose seven of them: a combo list sorted by Description and a
 * report list in written order. Both lists hold the same objects stored in the public fields, so
 * changing a field's properties later shows in either list. TestDateRange is the only filter set
 * to Display = true. LocationPKID, FacilityPKID and TestDateRange appear in neither list and are
 * reached only through their fields.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class PatientADTFilterDef : CommonFilterDef  
    {
        /// <summary>
        /// Returns seven filters sorted by Description. The fields stay null until this class's
        /// constructor has run, so a call made earlier would put null entries in the list, and the
        /// sort key c.Description would then throw.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> tempFilter = new List<FilterDO>() {
                PatientID, PatientName,FirstName, LastName, BirthDate, AdmissionDate
                , AssignedFacilities
            };
            // OrderBy is a stable sort, so filters with equal Description keep the order written
            // above, and a null Description sorts ahead of every text.
            return tempFilter.OrderBy(c => c.Description).ToList();
        }

        /// <summary>
        /// Stays null until a caller assigns a report list; while it is null the getter falls back
        /// to the built-in list.
        /// </summary>
        private FilterDO[] _ReportComboFilters;
        public override FilterDO[] ReportComboFilters
        {
            get
            {
                // The fallback is a new six-element array on every read and is never cached, so a
                // caller that edits it leaves the next read unchanged. It is the combo list minus
                // AssignedFacilities, in written rather than sorted order.
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[]
                    {
                        PatientID,
                        PatientName,
                        FirstName,
                        LastName,
                        BirthDate,
                        AdmissionDate,
                    };
                }
                else return _ReportComboFilters;
            }
            // Assigning null brings back the fallback. A non-null array is kept by reference, so
            // later edits the caller makes to it show through.
            set
            {
                _ReportComboFilters = value;
            }
        }

        public FilterDO PatientName;
        public FilterDO FirstName;
        public FilterDO LastName;
        public FilterDO PatientID;
        public FilterDO BirthDate;
        public FilterDO AdmissionDate;
        public FilterDO AssignedFacilities;
        public FilterDO LocationPKID;
        public FilterDO FacilityPKID;

        public DateRangeFilterDO TestDateRange;

        public PatientADTFilterDef()
        {
            // The four text filters all use OrderNumber 1 and UIControlType None, so OrderNumber
            // does not tell them apart.
            PatientName = new FilterDO()
            {
                Name = FilterConstants.PATIENT_FULLNAME,
                Description = FilterLabelConstant.PatientName_Label,
                DataType = FilterDataType.TextBox,
                UIControlType = FilterUIControlType.None,
                OrderNumber = 1,
                Tooltip = FilterLabelConstant.PatientName_Tooltips,
                Display = false 
            };

            FirstName = new FilterDO()
            {
                Name = FilterConstants.FIRST_NAME,
                Description = FilterLabelConstant.FirstName_Label,
                DataType = FilterDataType.TextBox,
                UIControlType = FilterUIControlType.None,
                OrderNumber = 1,
                Tooltip = FilterLabelConstant.FirstName_Tooltips,
                Display = false
            };

            LastName = new FilterDO()
            {
                Name = FilterConstants.LAST_NAME,
                Description = FilterLabelConstant.LastName_Label,
                DataType = FilterDataType.TextBox,
                UIControlType = FilterUIControlType.None,
                OrderNumber = 1,
                Tooltip = FilterLabelConstant.LastName_Tooltips,
                Display = false
            };

            PatientID = new FilterDO()
            {
                Name = FilterConstants.PATIENT_ID,
                Description = FilterLabelConstant.PatientID_Label,
                DataType = FilterDataType.TextBox,
                UIControlType = FilterUIControlType.None,
                OrderNumber = 1,
                Tooltip = FilterLabelConstant.PatientID_Tooltips,
                Display = false
            };

            // Declared as FilterDO but built as the DateFilterDO subtype. Unlike the text filters
            // it sets no OrderNumber or UIControlType, so those keep DateFilterDO's defaults.
            BirthDate = new DateFilterDO()
            {
                Name = FilterConstants.PATIENT_DOB,
                Description = FilterLabelConstant.PatientDOB_Label,
                DataType = FilterDataType.Date,
                Tooltip = FilterLabelConstant.PatientDOB_Tooltips,
                Display = false
            };

            AdmissionDate = new DateFilterDO()
            {
                Name = FilterConstants.ADMISSION_DATE,
                Description = FilterLabelConstant.AdmissionDate_Label,
                DataType = FilterDataType.Date,
                Tooltip = FilterLabelConstant.AdmissionDate_Tooltips,
                Display = false
            };

            // Its choices are not listed inline. LoadOutboudData is set, and OutputDataItemDOName
            // names AssignedFacilityDO as their source.
            AssignedFacilities = new FilterDO()
            {
                Name = FilterConstants.FACILITY_NAME,
                Description = FilterLabelConstant.FacilityLocName_Label,
                Tooltip = FilterLabelConstant.FacilityLocName_Tooltips,
                DataType = FilterDataType.Combo,
                UIControlType = FilterUIControlType.AutoCompleteMultiSelectCombo,                
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.AssignedFacilityDO,
                Display = false,
            };

            // LocationPKID and FacilityPKID are GUID filters with the same Description and differ
            // only by Name (LOCATION vs FACILITY).
            LocationPKID = new FilterDO()
            {
                Name = FilterConstants.LOCATION,
                Description = FilterLabelConstant.Location_Label,
                DataType = FilterDataType.GUID,
                Tooltip = FilterLabelConstant.AssignedFacility_Tooltips,
                Display = false 
            };

            FacilityPKID = new FilterDO()
            {
                Name = FilterConstants.FACILITY,
                Description = FilterLabelConstant.Location_Label,
                DataType = FilterDataType.GUID,
                Tooltip = FilterLabelConstant.FacilityLocName_Tooltips,
                Display = false 
            };

            // Reuses AdmissionDate's ADMISSION_DATE name, but as a date range with Display = true,
            // and it is kept out of both lists.
            TestDateRange = new DateRangeFilterDO()
            {
                Name = FilterConstants.ADMISSION_DATE,
                Description = FilterLabelConstant.TestTime_Label,
                DataType = FilterDataType.DateRange,
                UIControlType = FilterUIControlType.OrderYesterdayThisMonth,                
                OrderNumber = 1,
                Tooltip = FilterLabelConstant.TestTime_ToolTip,
                Display = true
            };     
        }        
    }
}
