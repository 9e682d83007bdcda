/*
 * Builds the rows of the patient list report in two forms: one reads ADT patient records and the
 * other reads plain patient records. Each public method takes the UI filters and pulls the login
 * name from the UserID filter. It then fetches the organization contact lines and the user's saved
 * filter configuration. It copies matching UI values into that configuration to build both the
 * search request and a readable legend, and runs the search. Each found record goes through a
 * converter that adds the shared header fields, so every row repeats the same company, legend,
 * creator and total; when nothing is found, one header-only row is returned instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.PatientServerUIService;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Patient list manaagement class.
    /// </summary>
    public class PatientList
    {
        #region Public Method

        /// <summary>
        /// Get patient list.
        /// </summary>
        /// <param name="filters">A filter list.</param>
        /// <returns>Patient list with report info</returns>
        public static List<PatientReportDTO> GetPatientADTList(List<FilterDO> filters)
        {
            DataAccessor dataAccessor = new DataAccessor();

            List<PatientADTDDO> patientDDOList = new List<PatientADTDDO>();

            DataRequest<PatientADTDDO> patientRequest = new DataRequest<PatientADTDDO>();

            // Stays null when no UserID filter arrives, and is then passed as-is to the filter
            // config load and to the converters.
            string loginName = null;
            List<string> infoList = null;

            //Handle filters
            foreach (FilterDO filter in filters)
            {
                // Names are compared case-insensitively here, so "userid" also matches; if several
                // UserID filters arrive, the last one wins.
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    var locationId = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    loginName = filter.ItemValues;
                }
            }

            //Get OCM info
            infoList = CommonLogicMgr.GetOrganizationContactInfoList();


            //Get ComboFilterConfigDO
            IFilterMgr filterMgr = new FilterMgr();
            // Loads the saved combined-filter set for this login; only filters listed here can
            // reach the search, since UI filters without a same-named entry are dropped below.
            PatientADTFilterConfigDO comboFilterConfigDO = filterMgr.LoadFilterConfig<PatientADTFilterConfigDO>(loginName, FilterMgr.FilterFunctonType.PatientAssignmentConfiguration.ToString(), false);

            //Build filter legend and search filter
            string legend = "";
            // Each configured filter whose Name equals a UI filter's Name takes that UI value, is
            // added to the request as its own one-item group, and appends its legend text; this
            // match is case-sensitive, unlike the loop above. Example: configured A and B, UI
            // sends A=x and C=y; only A is sent, holding x, and the legend holds only A's text.
            foreach (FilterDO fitler in comboFilterConfigDO.CombFilters)
            {
                foreach (FilterDO filterUI in filters)
                {
                    if (fitler.Name == filterUI.Name)
                    {
                        fitler.ItemValues = filterUI.ItemValues;
                        patientRequest.FilterList.Add(new List<BaseDO> { fitler });
                        //Build Filter Legend
                        legend += FilterMgr.BuildFilterLegend(fitler);
                    }
                }
            }

            // The label prefix is added only when at least one filter matched, so an unfiltered
            // report carries an empty legend.
            if (legend != "")
            {
                legend = FilterLabelConstant.FilterApplied_Label + " " + legend;
            }

            // The search result may be null; the check below treats null the same as an empty
            // list.
            patientDDOList = dataAccessor.Search<PatientADTDDO>(patientRequest);

            //Build data source from DDOs to DTOs.
            List<PatientReportDTO> ret = new List<PatientReportDTO>();

            if (patientDDOList != null && patientDDOList.Count > 0)
            {
                foreach (PatientADTDDO record in patientDDOList)
                {
                    // The full count is passed to every row, so with three matches each row's
                    // TotalRecords reads 3.
                    var report = DDOADTs2DTOs(record, legend, infoList, loginName, patientDDOList.Count);
                    ret.Add(report);
                }
            }
            else if (ret.Count == 0)
            {
                //add empty by aim at catch the exception column from user
                var report = new PatientReportDTO();

                // With no matches, one row is still returned carrying only header data: company
                // lines, time, legend and creator, while patient fields and TotalRecords stay
                // unset. Entries 0 to 4 of the contact list map to company name, address, phone,
                // fax and web address, as in the converters.
                if (infoList != null && infoList.Count > 0)
                {
                    report.CompanyName = StringUtilities.FormatEmptyStringWithDash(infoList[0]);
                    report.Address = StringUtilities.FormatEmptyStringWithDash(infoList[1]);
                    report.Phone = StringUtilities.FormatEmptyStringWithDash(infoList[2]);
                    report.Fax = StringUtilities.FormatEmptyStringWithDash(infoList[3]);
                    report.WebAddress = StringUtilities.FormatEmptyStringWithDash(infoList[4]);
                }

                report.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                report.ComboFilter = StringUtilities.FormatNullStringWithEmpty(legend);
                report.CreatedBY = StringUtilities.FormatEmptyStringWithDash(loginName);
                ret.Add(report);
            }
            return ret;
        }
        /// <summary>
        /// Get patient list report.
        /// </summary>
        /// <param name="filters">A filter list.</param>
        /// <returns>Patient list report.</returns>
        public static List<PatientReportDTO> GetPatientList(List<FilterDO> filters)
        {
            DataAccessor dataAccessor = new DataAccessor();

            List<PatientDDO> patientDDOList = new List<PatientDDO>();

            DataRequest<PatientDDO> patientRequest = new DataRequest<PatientDDO>();

            string loginName = null;
            List<string> infoList = null;

            //Handle filters
            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    var locationId = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    loginName = filter.ItemValues;
                }
            }

            //Get OCM info
            infoList = CommonLogicMgr.GetOrganizationContactInfoList();


            //Get ComboFilterConfigDO
            IFilterMgr filterMgr = new FilterMgr();
            // Uses the same configuration function type as the ADT method, but loads it as
            // PatientFilterConfigDO.
            PatientFilterConfigDO comboFilterConfigDO = filterMgr.LoadFilterConfig<PatientFilterConfigDO>(loginName, FilterMgr.FilterFunctonType.PatientAssignmentConfiguration.ToString(), false);

            //Build filter legend and search filter
            string legend = "";
            // Same matching rules as in the ADT method: exact Name match, and the configured
            // filter object itself is changed and added.
            foreach (FilterDO fitler in comboFilterConfigDO.CombFilters)
            {
                foreach (FilterDO filterUI in filters)
                {
                    if (fitler.Name == filterUI.Name)
                    {
                        fitler.ItemValues = filterUI.ItemValues;
                        patientRequest.FilterList.Add(new List<BaseDO> { fitler });
                        //Build Filter Legend
                        legend += FilterMgr.BuildFilterLegend(fitler);
                    }
                }
            }

            if (legend != "")
            {
                legend = FilterLabelConstant.FilterApplied_Label + " " + legend;
            }

            // Only this method puts the login name on the request itself; the ADT method uses it
            // just for the config load and the rows.
            patientRequest.LoginName = loginName;
            patientDDOList = dataAccessor.Search<PatientDDO>(patientRequest);

            //Build data source from DDOs to DTOs.
            List<PatientReportDTO> ret = new List<PatientReportDTO>();

            if (patientDDOList != null && patientDDOList.Count > 0)
            {
                foreach (PatientDDO record in patientDDOList)
                {
                    var report = DDOs2DTOs(record, legend, infoList, loginName, patientDDOList.Count);
                    ret.Add(report);
                }
            }
            else if (ret.Count == 0)
            {
                //add empty by aim at catch the exception column from user
                var report = new PatientReportDTO();

                // Same header-only placeholder row as in the ADT method, built when the search
                // returns null or nothing.
                if (infoList != null && infoList.Count > 0)
                {
                    report.CompanyName = StringUtilities.FormatEmptyStringWithDash(infoList[0]);
                    report.Address = StringUtilities.FormatEmptyStringWithDash(infoList[1]);
                    report.Phone = StringUtilities.FormatEmptyStringWithDash(infoList[2]);
                    report.Fax = StringUtilities.FormatEmptyStringWithDash(infoList[3]);
                    report.WebAddress = StringUtilities.FormatEmptyStringWithDash(infoList[4]);
                }

                report.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                report.ComboFilter = StringUtilities.FormatNullStringWithEmpty(legend);
                report.CreatedBY = StringUtilities.FormatEmptyStringWithDash(loginName);
                ret.Add(report);
            }
            return ret;
        }

        #endregion

        #region Converter Method

        /// <summary>
        /// Convert ADT DDOs To DTOs.
        /// </summary>
        /// <param name="record">ADTDDO record.</param>
        /// <param name="ComboFilterLegend">ComboFilter Legend.</param>
        /// <param name="InfoList">Report info.</param>
        /// <param name="userId">Login name.</param>
        /// <param name="TotalRecords">Total num of records.</param>
        /// <returns>Patient Report to be used.</returns>
        public static PatientReportDTO DDOADTs2DTOs(PatientADTDDO record, string ComboFilterLegend, List<string> InfoList, string userId, long TotalRecords)
        {
            // A null record yields a DTO with no fields set rather than null, so the caller's list
            // still gets a row for it.
            var reportDto = new PatientReportDTO();

            if (record != null)
            {
                // Each row stamps its own DateTime.Now, so rows built across a second boundary can
                // show different creation times.
                reportDto.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                reportDto.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
                reportDto.PatientID = StringUtilities.FormatEmptyStringWithDash(record.PatientID);
                reportDto.PatientFirstName = StringUtilities.FormatEmptyStringWithDash(record.FirstName);
                reportDto.PatientLastName = StringUtilities.FormatEmptyStringWithDash(record.LastName);
                string dob = null;
                // Dates are converted only when present; a missing birth or admission date stays
                // null and then goes through the dash formatter.
                if (record.BirthDate.HasValue)
                {
                    dob = DateUtilities.ConvertToDateString(record.BirthDate);
                }
                reportDto.DOB = StringUtilities.FormatEmptyStringWithDash(dob);
                reportDto.MRN = StringUtilities.FormatEmptyStringWithDash(record.MedicalRecordID);
                string admissionTime = null;
                if (record.AdmissionDate.HasValue)
                {
                    admissionTime = DateUtilities.ConvertToDateString(record.AdmissionDate);
                }
                reportDto.AdmissionTime = StringUtilities.FormatEmptyStringWithDash(admissionTime);
                // Gender text comes from the shared label helper with the abbreviated unknown
                // label as fallback, whereas the non-ADT converter falls back to a literal U.
                reportDto.Gender = CommonLabelConstants.OutputGenderDisplay(record.Gender, CommonLabelConstants.Abbreviated_Gender_Unknown);
                // TotalRecords is the whole list count rather than a per-row index, so it is
                // identical on every row.
                reportDto.TotalRecords = StringUtilities.FormatEmptyStringWithDash(TotalRecords.ToString());
                reportDto.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);

                // Header lines are copied only when the contact list has entries; otherwise those
                // fields stay unset.
                if (InfoList != null && InfoList.Count > 0)
                {
                    reportDto.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    reportDto.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    reportDto.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    reportDto.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    reportDto.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
            }

            return reportDto;
        }
        /// <summary>
        /// Convert DDOs To DTOs.
        /// </summary>
        /// <param name="record">DDO record.</param>
        /// <param name="ComboFilterLegend">ComboFilter Legend.</param>
        /// <param name="InfoList">Report info.</param>
        /// <param name="userId">Login name.</param>
        /// <param name="TotalRecords">Total num of records.</param>
        /// <returns>Patient Report to be used.</returns>
        public static PatientReportDTO DDOs2DTOs(PatientDDO record, string ComboFilterLegend, List<string> InfoList, string userId, long TotalRecords)
        {
            // A null record yields an empty DTO, the same as in the ADT converter.
            var reportDto = new PatientReportDTO();

            if (record != null)
            {
                reportDto.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                reportDto.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
                reportDto.PatientFirstName = StringUtilities.FormatEmptyStringWithDash(record.FirstName);
                reportDto.PatientLastName = StringUtilities.FormatEmptyStringWithDash(record.LastName);
                // Unlike the ADT converter, BirthDate goes straight to the date helper without a
                // HasValue check, and no PatientID or admission time is filled.
                reportDto.DOB = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(record.BirthDate));
                reportDto.MRN = StringUtilities.FormatEmptyStringWithDash(record.MedicalRecordID);
                // A null, empty or whitespace-only gender becomes "U"; any other value is kept as
                // given, without trimming.
                reportDto.Gender = record.Gender == null || record.Gender.Trim() == "" ? "U" : record.Gender;
                reportDto.TotalRecords = StringUtilities.FormatEmptyStringWithDash(TotalRecords.ToString());
                reportDto.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);

                // Uses the same header mapping as the ADT converter, reading entries 0 to 4 in the
                // same order.
                if (InfoList != null && InfoList.Count > 0)
                {
                    reportDto.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    reportDto.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    reportDto.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    reportDto.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    reportDto.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
            }

            return reportDto;
        }
        #endregion
    }
}
