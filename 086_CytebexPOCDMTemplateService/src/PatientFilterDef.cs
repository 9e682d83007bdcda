/*
 * Defines the filter set for patient searches. The constructor creates six FilterDO objects, and
 * the two overrides expose four of them: sorted by Description for the combo list, in written
 * order for the report list. FirstName and LocationPKID are built but reached only through their
 * fields. Every filter that sets an OrderNumber here uses 0.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class PatientFilterDef : CommonFilterDef  
    {        
        /// <summary>
        /// Holds the same four filters as the report fallback. Only the order differs: this copy is
        /// sorted by Description, while the report list keeps PatientName, PatientID, MRNum,
        /// BirthDate.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> tempFilter = new List<FilterDO>() {
                PatientName,   
                PatientID,                
                MRNum,
                BirthDate
            };
            return tempFilter.OrderBy(c => c.Description).ToList();
        }

        /// <summary>
        /// Stays null until assigned. While it is null, the getter returns a fresh four-element
        /// array on each read, so edits to a returned fallback array are not kept.
        /// </summary>
        private FilterDO[] _ReportComboFilters;
        public override FilterDO[] ReportComboFilters
        {
            get
            {
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[] 
                    {
                        PatientName,   
                        PatientID,                
                        MRNum,
                        BirthDate
                    };
                }
                else return _ReportComboFilters;
            }
            // Setting null brings back the fallback; a non-null array is stored by reference.
            set
            {
                _ReportComboFilters = value;
            }
        }

        public FilterDO FirstName;
        public FilterDO PatientName;        
        public FilterDO PatientID;
        public FilterDO BirthDate;
        public FilterDO MRNum;

        public FilterDO LocationPKID;

        public PatientFilterDef()
        {
            // Unlike the other text filters, FirstName leaves Display unset, so it keeps
            // FilterDO's default. It is not placed in either list.
            FirstName = new FilterDO()
            {
                Name = FilterConstants.FIRST_NAME,
                Description = FilterLabelConstant.FirstName_Label,
                DataType = FilterDataType.TextBox,
                UIControlType = FilterUIControlType.None,
                OrderNumber = 0,
                Tooltip = FilterLabelConstant.FirstName_Tooltips
            };

            PatientName = new FilterDO()
            {
                Name = FilterConstants.PATIENT_FULLNAME,
                Description = FilterLabelConstant.PatientName_Label,                
                DataType = FilterDataType.TextBox,
                UIControlType = FilterUIControlType.None,
                Display = false,
                OrderNumber = 0,
                Tooltip = FilterLabelConstant.PatientName_Tooltips
            };

            PatientID = new FilterDO()
            {
                Name = FilterConstants.PATIENT_ID,
                Description = FilterLabelConstant.PatientID_Label,
                DataType = FilterDataType.TextBox,
                Display = false,
                UIControlType = FilterUIControlType.None,
                OrderNumber = 0,
                Tooltip = FilterLabelConstant.PatientID_Tooltips
            };

            // Built as a DateFilterDO with DateWithCalendar, whereas PatientADTFilterDef's
            // BirthDate uses FilterDataType.Date.
            BirthDate = new DateFilterDO()
            {
                Name = FilterConstants.PATIENT_DOB,
                Description = FilterLabelConstant.PatientDOB_Label,
                DataType = FilterDataType.DateWithCalendar,
                UIControlType = FilterUIControlType.None,
                Display = false,
                OrderNumber = 0,
                Tooltip = FilterLabelConstant.PatientDOB_Tooltips
            };

            MRNum = new FilterDO()
            {
                Name = FilterConstants.MEDICAL_RECORD_ID,
                Description = FilterLabelConstant.MedicalRecordID_Label,
                DataType = FilterDataType.TextBox,
                UIControlType = FilterUIControlType.None,
                OrderNumber = 0,
                Display = false,
                Tooltip = FilterLabelConstant.MRNumber_Tooltip
            };

            // A GUID filter with no Display, OrderNumber or UIControlType set, reachable only as a
            // field.
            LocationPKID = new FilterDO()
            {
                Name = FilterConstants.LOCATION,
                Description = FilterLabelConstant.Location_Label,
                DataType = FilterDataType.GUID,
                Tooltip = FilterLabelConstant.Location_Tooltips
            };
        }        
    }
}
