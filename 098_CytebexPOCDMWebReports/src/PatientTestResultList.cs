namespace Cytebex.POC.DM.WebReports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Cytebex.POC.Common.DataProvider;
    using Cytebex.POC.DM.AppCacheMgmt;
    using Cytebex.POC.DM.AudiTrailMgmt;
    using Cytebex.POC.DM.CommonLogicMgmt;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.LocationManagement;
    using Cytebex.POC.DM.PatientTestResultsManagement;
    using Cytebex.POC.DM.TestResultsManagement;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;

    /// <summary>
    /// Function Group Code   : DEV   
    /// Function Group Name   : Device Management
    /// Description           : This external class is related to PatientTestResultList report
    /// </summary>

    public class PatientTestResultList
    {
        #region Patient Test Result List Report

        /// <summary>
        /// This process is to get report data according the filters.
        /// </summary>
        /// <param name="filters">Filters.</param>
        /// <returns>Report data list.</returns>
        public static List<PatientTestResultListDTO> GetPatienTestResultList(List<FilterDO> filters)
        {
            // Only the Search call further down uses this accessor; the records list set here is
            // replaced by that search result.
            DataAccessor accessor = new DataAccessor();
            List<TestRecordDDO> records = new List<TestRecordDDO>();
            DataRequest<TestRecordDDO> searchDataRequest = new DataRequest<TestRecordDDO>();
            string userId = null;
            long? locationID = null;
            string locationHierarchyName = null;
            // Both bounds default to the moment of the call, so a request without a StartDate or
            // EndDate filter uses the current time for that bound.
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            List<string> comList = null;

            // Filter names are compared after upper-casing both sides, so "locationid" and
            // "LocationID" both match; a repeated name overwrites the earlier value, and names
            // matching none of these branches are ignored here but can still be picked up by the
            // combo-filter merge below.
            foreach (var filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    // Convert.ToInt64 on a string returns 0 for null and throws for text that is
                    // not a whole number, so the location filter value has to be numeric.
                    locationID = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.StartDate).ToUpper())
                {
                    // The date text is parsed together with a fixed "00:00" time argument, and the
                    // end date below uses the same argument, so both bounds are built the same
                    // way.
                    startDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.EndDate).ToUpper())
                {
                    endDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(TestRecordFilterDO.UserID).ToUpper())
                {
                    // The user ID is used three ways: as the owner of the filter configuration, as
                    // the request's LoginName, and as the CreatedBY value on every row.
                    userId = filter.ItemValues;
                }
            }

            // WebReportsCommonLogic FillLocInfo
            comList = CommonLogicMgr.GetOrganizationContactInfoList();

            // LocationMgr BuildLocationHierarchy
            locationHierarchyName = CommonLogicMgr.BuildLocationHierarchy(locationID);

            // The braces after this declaration only open a scope; the filter manager is not
            // disposed at its end.
            IFilterMgr filterMgr = new FilterMgr();
            {
                // PatientRecordFilterConfigDo LoadFilterConfig
                PatientRecordFilterConfigDO filterConfig = filterMgr.LoadFilterConfig<PatientRecordFilterConfigDO>(userId, nameof(FilterMgr.FilterFunctonType.SearchFilter), false);

                // Build Filter APPlied Text
                string filterAppliedStr = string.Empty;
                // Each configured combo filter is matched against the incoming filters by exact,
                // case-sensitive name, unlike the upper-cased match above; on a match the incoming
                // value is copied onto the configured filter, that filter is added as its own
                // group, and its legend text is appended. An incoming "Panel" matches a configured
                // "Panel", but "panel" does not.
                foreach (FilterDO defaultFilter in filterConfig.CombFilters)
                {
                    foreach (FilterDO filter in filters)
                    {
                        if (defaultFilter.Name == filter.Name)
                        {
                            // If two incoming filters share the name, the configured object keeps
                            // the later value yet is added as a group twice, because the same
                            // object is added each time.
                            defaultFilter.ItemValues = filter.ItemValues;
                            searchDataRequest.FilterList.Add(new List<BaseDO> { defaultFilter });
                            filterAppliedStr += FilterMgr.BuildFilterLegend(defaultFilter);
                        }
                    }
                }

                // The applied-filter label is prefixed only when at least one legend piece was
                // added, so with no combo filters the legend stays the empty string.
                if (filterAppliedStr != string.Empty)
                {
                    filterAppliedStr = FilterLabelConstant.FilterApplied_Label + " " + filterAppliedStr;
                }

                // PatientTestRecordFilterDef
                PatientTestRecordFilterDef patientTestFilter = new PatientTestRecordFilterDef();

                // The location filter is always added; when no LocationID filter was given,
                // locationID is null and its ToString gives the empty string as the value.
                FilterDO filterLocation = patientTestFilter.LocationPKID;
                filterLocation.ItemValues = locationID.ToString();
                searchDataRequest.FilterList.Add(new List<BaseDO> { filterLocation });

                // The date range object belongs to the loaded configuration; its bounds are
                // overwritten with the parsed dates before it is added as a group.
                DateRangeFilterDO dateRangeFilter = filterConfig.DateRangeFilter;
                dateRangeFilter.StartDate = startDate;
                dateRangeFilter.EndDate = endDate;
                searchDataRequest.FilterList.Add(new List<BaseDO> { dateRangeFilter });

                // LoginName and IsReport are set on the request before the search so the data
                // accessor receives them with the filter groups.
                searchDataRequest.LoginName = userId;
                searchDataRequest.IsReport = true;

                // TestRecordDDO BuildTestRecordSearchCondition
                records = accessor.Search<TestRecordDDO>(searchDataRequest);

                List<PatientTestResultListDTO> patientTestResultListDTOs = new List<PatientTestResultListDTO>();
                // Rows are built only when the search returned records; each row is given
                // records.Count as the total, so with 12 matches every row shows "12".
                if (records != null && records.Count > 0)
                {
                    patientTestResultListDTOs = DDOs2DTOs(
                                                    records,
                                                    startDate,
                                                    endDate,
                                                    locationHierarchyName,
                                                    filterAppliedStr,
                                                    comList,
                                                    userId,
                                                    records.Count);
                }
                else if (patientTestResultListDTOs.Count == 0)
                {
                    // compilation item info
                    PatientTestResultListDTO emptyDTO = new PatientTestResultListDTO();
                    // Only reached when the search returned null or no rows; the contact fields
                    // are read by position just as in the converters.
                    if (comList != null && comList.Count > 0)
                    {
                        emptyDTO.CompanyName = comList[0].FormatEmptyStringWithDash();
                        emptyDTO.Address = comList[1].FormatEmptyStringWithDash();
                        emptyDTO.Phone = comList[2].FormatEmptyStringWithDash();
                        emptyDTO.Fax = comList[3].FormatEmptyStringWithDash();
                        emptyDTO.WebAddress = comList[4].FormatEmptyStringWithDash();
                    }

                    // The placeholder repeats the same header fields a real row would carry so the
                    // report header still renders with no data.
                    emptyDTO.StartDate = startDate.ConvertToDateString().FormatEmptyStringWithDash();
                    emptyDTO.EndDate = endDate.ConvertToDateString().FormatEmptyStringWithDash();
                    // Each row, and this placeholder, stamps its own DateTime.Now, so created
                    // times on separate rows can differ slightly.
                    emptyDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                    emptyDTO.Location = locationHierarchyName.FormatEmptyStringWithDash();
                    // The combo filter legend is passed through FormatNullStringWithEmpty rather
                    // than the dash formatter used for the other header fields.
                    emptyDTO.ComboFilter = filterAppliedStr.FormatNullStringWithEmpty();
                    emptyDTO.CreatedBY = userId.FormatEmptyStringWithDash();

                    // The list returned here always holds exactly one element: either the
                    // converted rows or this single placeholder.
                    patientTestResultListDTOs.Add(emptyDTO);
                }

                return patientTestResultListDTOs;
            }
        }
        #endregion
        

        #region Patient Test Result Details Report
        /// <summary>
        /// This process is to get report data according the filters.
        /// </summary>
        /// <param name="filters">Filters.</param>
        /// <returns>Report data list.</returns>
        public static List<PatientTestResultDTO> GetPatientTestResult(List<FilterDO> filters)
        {
            // Same header parsing as the list report, plus a tilde-separated list of record IDs
            // that selects which records appear.
            DataAccessor accessor = new DataAccessor();
            List<TestRecordDDO> records = new List<TestRecordDDO>();
            DataRequest<TestRecordDDO> searchDataRequest = new DataRequest<TestRecordDDO>();
            string userId = null;
            long? locationID = null;
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            List<string> comList = null;
            string recordStr = null;
            // Separator array for String.Split; record IDs arrive joined by "~".
            string[] strRecordIds = { "~" };
            string[] recordIds = null;

            // Filter names are compared upper-cased; the TestRecordPKID filter carries the record
            // IDs and all other unknown names are ignored.
            foreach (var filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    locationID = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.StartDate).ToUpper())
                {
                    startDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.EndDate).ToUpper())
                {
                    endDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(TestRecordFilterDO.UserID).ToUpper())
                {
                    userId = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == nameof(PatientTestRecordFilterDef.TestRecordPKID).ToUpper())
                {
                    // A later TestRecordPKID filter replaces an earlier one, so only the last list
                    // of IDs is used.
                    recordStr = filter.ItemValues;
                }
            }

            // WebReportsCommonLogic FillLocInfo
            comList = CommonLogicMgr.GetOrganizationContactInfoList();

            // Looks up the location whose ID equals the requested location; when none matches,
            // locInfo is null and locName stays null.
            var locInfo = (from c in DataAccessor.GetInstance().LoadQuery<LocationDO>() where c.ID == locationID select c).FirstOrDefault();
            string locName = null;
            if (locInfo != null)
            {
                locName = locInfo.Name;
            }

            List<PatientTestResultDTO> recordList = new List<PatientTestResultDTO>();

            // PatientTestRecordFilterDef

            PatientTestRecordFilterDef patientTestFilter = new PatientTestRecordFilterDef();
            // IDs are processed only for a non-null, non-empty string; otherwise the list stays
            // empty and the placeholder row is returned.
            if (recordStr != null && recordStr != string.Empty)
            {
                // Empty entries are dropped, so "12~~34~" splits into "12" and "34" and is joined
                // back as "12~34".
                recordIds = recordStr.Split(strRecordIds, StringSplitOptions.RemoveEmptyEntries);
                recordStr = String.Join("~", recordIds);

                // The cleaned ID string is set on the definition's ID filter, which is added to
                // searchDataRequest along with the TestRecordDetail request type.
                FilterDO recordFilter = patientTestFilter.IDFilter;
                recordFilter.ItemValues = recordStr.ToString();
                searchDataRequest.FilterList.Add(new List<BaseDO> { recordFilter });

                List<DetailFunctionType> requestedFuncList = new List<DetailFunctionType>();
                requestedFuncList.Add(DetailFunctionType.TestRecordDetail);

                searchDataRequest.RequestType = DataRequestType.TestRecordDetail;
                searchDataRequest.RequestedFuncList = requestedFuncList;

                // Records are loaded one at a time by ID through the record manager, in the order
                // the IDs appear in the filter.
                PatientTestRecordMgr recordMgr = new PatientTestRecordMgr();
                foreach (string s in recordIds)
                {
                    if (s != null)
                    {
                        int id = 0;
                        // Tokens that are not whole numbers within int range fail TryParse and are
                        // skipped without producing a row.
                        bool converted = int.TryParse(s, out id);
                        if (converted == true)
                        {
                            // If no record exists for the ID, FirstOrDefault gives null and the
                            // converter returns a DTO with none of its fields set, which is still
                            // added as a row.
                            TestRecordDDO temp = recordMgr.LoadTestRecordDetail(id, null).FirstOrDefault();
                            // The total passed to each row is the number of split tokens,
                            // including any that failed to parse, so "12~x~34" reports a total of
                            // 3 on both rows.
                            PatientTestResultDTO dto = TestRecordDDO2DTO(temp, comList, userId, recordIds.Count());
                            recordList.Add(dto);
                        }
                    }
                }
            }
            // The placeholder is used when no IDs were given or none parsed; it carries only
            // contact data, created time and user, with no date range or location.
            if (recordList.Count == 0)
            {
                PatientTestResultDTO emptyDTO = new PatientTestResultDTO();

                if (comList != null && comList.Count > 0)
                {
                    emptyDTO.CompanyName = comList[0].FormatEmptyStringWithDash();
                    emptyDTO.Address = comList[1].FormatEmptyStringWithDash();
                    emptyDTO.Phone = comList[2].FormatEmptyStringWithDash();
                    emptyDTO.Fax = comList[3].FormatEmptyStringWithDash();
                    emptyDTO.WebAddress = comList[4].FormatEmptyStringWithDash();
                }

                emptyDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                emptyDTO.CreatedBY = userId.FormatEmptyStringWithDash();

                recordList.Add(emptyDTO);
            }
            // Rows are returned newest test first by TestDTT; the placeholder and rows whose
            // record had no test time have no TestDTT assigned by the converter.
            return recordList.OrderByDescending(c => c.TestDTT).ToList();

        }
        #endregion

        #region Extended Patient Test Result Details Report
        /// <summary>
        /// This process is to get report data according the filters.
        /// </summary>
        /// <param name="filters">Filters.</param>
        /// <returns>Report data list.</returns>
        public static List<ExtendedPatientTestResultDTO> GetExtendedPatientTestResult(List<FilterDO> filters)
        {
            // Same flow as the detail report, but each record is turned into the extended DTO with
            // notes, alerts, audit trail and device-specific sections.
            DataAccessor accessor = new DataAccessor();
            List<TestRecordDDO> records = new List<TestRecordDDO>();
            DataRequest<TestRecordDDO> searchDataRequest = new DataRequest<TestRecordDDO>();
            string userId = null;
            long? locationID = null;
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            List<string> comList = null;
            string recordStr = null;
            string[] strRecordIds = { "~" };
            string[] recordIds = null;

            // Filter names are compared upper-cased; the TestRecordPKID filter carries the
            // tilde-separated record IDs.
            foreach (var filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    locationID = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.StartDate).ToUpper())
                {
                    startDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.EndDate).ToUpper())
                {
                    endDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(TestRecordFilterDO.UserID).ToUpper())
                {
                    userId = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == nameof(PatientTestRecordFilterDef.TestRecordPKID).ToUpper())
                {
                    recordStr = filter.ItemValues;
                }
            }

            // WebReportsCommonLogic FillLocInfo
            comList = CommonLogicMgr.GetOrganizationContactInfoList();

            // Looks up the location whose ID equals the requested location; with no match locName
            // stays null.
            LocationDO locInfo = (from c in DataAccessor.GetInstance().LoadQuery<LocationDO>() where c.ID == locationID select c).FirstOrDefault();
            string locName = null;
            if (locInfo != null)
            {
                locName = locInfo.Name;
            }

            List<ExtendedPatientTestResultDTO> recordList = new List<ExtendedPatientTestResultDTO>();

            // PatientTestRecordFilterDef
            PatientTestRecordFilterDef patientTestFilter = new PatientTestRecordFilterDef();
            // IDs are processed only for a non-empty string; otherwise the single placeholder row
            // is returned.
            if (recordStr != null && recordStr != string.Empty)
            {
                // Empty entries between separators are dropped, so "5~~9" becomes "5" and "9".
                recordIds = recordStr.Split(strRecordIds, StringSplitOptions.RemoveEmptyEntries);
                recordStr = String.Join("~", recordIds);

                FilterDO recordFilter = patientTestFilter.IDFilter;
                recordFilter.ItemValues = recordStr.ToString();
                searchDataRequest.FilterList.Add(new List<BaseDO> { recordFilter });

                List<DetailFunctionType> requestedFuncList = new List<DetailFunctionType>();
                requestedFuncList.Add(DetailFunctionType.TestRecordDetail);

                searchDataRequest.RequestType = DataRequestType.TestRecordDetail;
                searchDataRequest.RequestedFuncList = requestedFuncList;

                // Each ID is loaded individually; rows keep the order of the IDs in the filter,
                // since this report does not sort them.
                PatientTestRecordMgr recordMgr = new PatientTestRecordMgr();
                foreach (string s in recordIds)
                {
                    if (s != null)
                    {
                        int id = 0;
                        // Non-numeric tokens fail TryParse and produce no row.
                        bool converted = int.TryParse(s, out id);
                        if (converted == true)
                        {
                            // A missing record gives null here, and the extended converter then
                            // returns a DTO with none of its fields set.
                            TestRecordDDO temp = recordMgr.LoadTestRecordDetail(id, null).FirstOrDefault();
                            // The total on every row is the count of split tokens, not the number
                            // of rows actually produced.
                            ExtendedPatientTestResultDTO dto = ExtendedPatientTestDDO2DTO(temp, comList, userId, recordIds.Count());
                            recordList.Add(dto);
                        }
                    }
                }
            }
            // Placeholder row when no ID produced a row: contact data, created time and user only.
            if (recordList.Count == 0)
            {
                ExtendedPatientTestResultDTO emptyDTO = new ExtendedPatientTestResultDTO();

                if (comList != null && comList.Count > 0)
                {
                    emptyDTO.CompanyName = comList[0].FormatEmptyStringWithDash();
                    emptyDTO.Address = comList[1].FormatEmptyStringWithDash();
                    emptyDTO.Phone = comList[2].FormatEmptyStringWithDash();
                    emptyDTO.Fax = comList[3].FormatEmptyStringWithDash();
                    emptyDTO.WebAddress = comList[4].FormatEmptyStringWithDash();
                }

                emptyDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                emptyDTO.CreatedBY = userId.FormatEmptyStringWithDash();

                recordList.Add(emptyDTO);
            }
            // Returned in filter order, unlike the detail report which sorts by test time.
            return recordList;
        }
        #endregion

        #region Datebase LIS Transfer Failure Report

        /// <summary>
        /// This process is to get the database LIS Transfer Failure.
        /// </summary>
        /// <param name="filters">Filters.</param>
        /// <returns>Report data list.</returns>
        public static List<LISFailureDTO> GetPatientLISFailure(List<FilterDO> filters)
        {
            // Builds the LIS transfer failure report: test records in the location and date range
            // whose transfer status is the LIS-rejected constant.
            DataAccessor accessor = new DataAccessor();
            List<TestRecordDDO> records = new List<TestRecordDDO>();
            DataRequest<TestRecordDDO> searchDataRequest = new DataRequest<TestRecordDDO>();
            string userId = null;
            long? locationID = null;
            string locationHierarchyName = null;
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            List<string> comList = null;

            // Same case-insensitive parse of location, dates and user as the other reports; combo
            // filters are not applied in this report.
            foreach (var filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    locationID = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.StartDate).ToUpper())
                {
                    startDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.EndDate).ToUpper())
                {
                    endDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(TestRecordFilterDO.UserID).ToUpper())
                {
                    userId = filter.ItemValues;
                }
            }

            // WebReportsCommonLogic FillLocInfo
            comList = CommonLogicMgr.GetOrganizationContactInfoList();

            // LocationMgr BuildLocationHierarchy
            locationHierarchyName = CommonLogicMgr.BuildLocationHierarchy(locationID);

            IFilterMgr filterMgr = new FilterMgr();
            {
                // PatientRecordFilterConfigDo LoadFilterConfig
                PatientRecordFilterConfigDO filterConfig = filterMgr.LoadFilterConfig<PatientRecordFilterConfigDO>(userId, nameof(FilterMgr.FilterFunctonType.SearchFilter), false);

                // PatientTestRecordFilterDef
                PatientTestRecordFilterDef patientTestFilter = new PatientTestRecordFilterDef();

                // The location filter is always added; with no LocationID filter its value is the
                // empty string.
                FilterDO filterLocation = patientTestFilter.LocationPKID;
                filterLocation.ItemValues = locationID.ToString();
                searchDataRequest.FilterList.Add(new List<BaseDO> { filterLocation });

                DateRangeFilterDO dateRangeFilter = filterConfig.DateRangeFilter;
                dateRangeFilter.StartDate = startDate;
                dateRangeFilter.EndDate = endDate;
                searchDataRequest.FilterList.Add(new List<BaseDO> { dateRangeFilter });

                // The transfer status filter restricts the search to records carrying the
                // TestTransferStatus_LISRejected value.
                FilterDO transferStatus = patientTestFilter.TransferStatus;
                transferStatus.ItemValues = TestRecordConstants.TestTransferStatus_LISRejected;
                searchDataRequest.FilterList.Add(new List<BaseDO> { transferStatus });
                // LoginName and IsReport are set before the search, as in the other search-based
                // reports.
                searchDataRequest.LoginName = userId;
                searchDataRequest.IsReport = true;

                // TestRecordDDO BuildTestRecordSearchCondition
                records = accessor.Search<TestRecordDDO>(searchDataRequest);

                List<LISFailureDTO> lisFailureDTOs = new List<LISFailureDTO>();
                // Each record becomes one row, and every row carries records.Count as the total.
                foreach (TestRecordDDO @record in records)
                {
                    lisFailureDTOs.Add(
                        DDO2LISFailureDTO(
                            @record,
                            startDate,
                            endDate,
                            locationHierarchyName,
                            comList,
                            userId,
                            records.Count));
                }

                // With no matching records a single placeholder with the header fields and
                // GlobalLocation is returned.
                if (lisFailureDTOs.Count == 0)
                {
                    // compilation item info
                    LISFailureDTO emptyDTO = new LISFailureDTO();

                    if (comList != null && comList.Count > 0)
                    {
                        emptyDTO.CompanyName = comList[0].FormatEmptyStringWithDash();
                        emptyDTO.Address = comList[1].FormatEmptyStringWithDash();
                        emptyDTO.Phone = comList[2].FormatEmptyStringWithDash();
                        emptyDTO.Fax = comList[3].FormatEmptyStringWithDash();
                        emptyDTO.WebAddress = comList[4].FormatEmptyStringWithDash();
                    }

                    emptyDTO.StartDate = startDate.ConvertToDateString().FormatEmptyStringWithDash();
                    emptyDTO.EndDate = endDate.ConvertToDateString().FormatEmptyStringWithDash();
                    emptyDTO.GlobalLocation = locationHierarchyName.FormatEmptyStringWithDash();
                    emptyDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                    emptyDTO.CreatedBY = userId.FormatEmptyStringWithDash();

                    lisFailureDTOs.Add(emptyDTO);
                }

                // The returned list always has at least one element.
                return lisFailureDTOs;
            }
        }
        #endregion

        #region LIS Transfer Summary Report

        /// <summary>
        /// This method is to get the patient LIS summary.
        /// </summary>
        /// <param name="filters">Filters</param>
        /// <returns>IList<LISSummaryDTO> </returns>
        public static List<LISSummaryDTO> GetPatientLISSummary(List<FilterDO> filters)
        {
            // Builds the LIS summary: for each active non-organization location under the
            // requested one, it counts total results, invalid patient ID results and manually
            // entered IDs, and turns those counts into percentages.
            DataAccessor accessor = new DataAccessor();
            DataRequest<TestRecordDDO> searchDataRequest = new DataRequest<TestRecordDDO>();
            // A second request is used for the two narrower counts so the total-count request is
            // not altered by their extra filters.
            DataRequest<TestRecordDDO> searchDataRequest2 = new DataRequest<TestRecordDDO>();
            string userId = null;
            long? locationID = null;
            // Non-null copy of the location ID for the flat-view loader; it stays 0 when no
            // LocationID filter is given.
            long location_id = 0;
            string filterAppliedStr = string.Empty;
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            List<string> comList = null;
            List<LocationFlatDTO> locations = null;
            string deviceModelParam = null;

            // Besides the usual location, dates and user, this report reads an optional device
            // model filter value.
            foreach (var filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    locationID = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.StartDate).ToUpper())
                {
                    startDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.EndDate).ToUpper())
                {
                    endDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(TestRecordFilterDO.UserID).ToUpper())
                {
                    userId = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == nameof(TestRecordCommonFilterDef.DeviceModelPKID).ToUpper())
                {
                    // When no DeviceModelPKID filter is present this stays null and no device
                    // model group is added to any count.
                    deviceModelParam = filter.ItemValues;
                }
            }

            if (locationID.HasValue)
            {
                location_id = locationID.Value;
            }

            // LocationMgr
            LocationMgr locationMgr = new LocationMgr();
            {
                // The flat view is loaded for the user and location, then narrowed to active
                // entries whose type name is not "Organization", ordered by LocationPKID so rows
                // come out in that order.
                locations = locationMgr.LoadLocationFlatView(userId, location_id, false).Where(c => c.Active == true && c.TypeName != "Organization").OrderBy(c => c.LocationPKID).ToList();
            }

            // Contact entries 0 to 4 fill the company fields on each summary row.
            comList = CommonLogicMgr.GetOrganizationContactInfoList();

            // The requested location's hierarchy label is shared by every row as the Location
            // header, while each row's Ward, Department and Facility come from its own location.
            string locationHierarchyName = CommonLogicMgr.BuildLocationHierarchy(locationID);

            IFilterMgr filterMgr = new FilterMgr();
            {
                // PatientRecordFilterConfigDo LoadFilterConfig
                PatientRecordFilterConfigDO filterConfig = filterMgr.LoadFilterConfig<PatientRecordFilterConfigDO>(userId, nameof(FilterMgr.FilterFunctonType.SearchFilter), false);

                // PatientTestRecordFilterDef
                PatientTestRecordFilterDef patientTestFilter = new PatientTestRecordFilterDef();
                // Combo filters matched by exact name are collected once and added again to each
                // fresh filter list inside the loop, so the same filter objects appear in every
                // count.
                List<FilterDO> appliedCombFilters = new List<FilterDO>();

                // A configured combo filter takes the value of each incoming filter with the same
                // case-sensitive name and is appended once per match, with its legend text added
                // each time.
                foreach (FilterDO defaultFilter in filterConfig.CombFilters)
                {
                    foreach (FilterDO filter in filters)
                    {
                        if (defaultFilter.Name == filter.Name)
                        {
                            defaultFilter.ItemValues = filter.ItemValues;
                            appliedCombFilters.Add(defaultFilter);
                            filterAppliedStr += FilterMgr.BuildFilterLegend(defaultFilter);
                        }
                    }
                }

                // The legend is prefixed with the applied-filter label only when some combo filter
                // matched.
                if (filterAppliedStr != string.Empty)
                {
                    filterAppliedStr = FilterLabelConstant.FilterApplied_Label + " " + filterAppliedStr;
                }

                List<LISSummaryDTO> listDTOs = new List<LISSummaryDTO>();
                long totalRecordsCounter = 0;
                long invalidPatientCounter = 0;
                long manualEnteredCounter = 0;
                // For each location three counts run in order: all results, results flagged with
                // an invalid patient ID, and results with a blank PIDUpdated value; each count
                // starts from a fresh filter list.
                foreach (LocationFlatDTO location in locations)
                {
                    // Location Filter
                    searchDataRequest.FilterList = new List<List<BaseDO>>();
                    searchDataRequest.FilterList.AddRange(appliedCombFilters.Select(f => new List<BaseDO> { f }));

                    // Device Model Filter
                    if (deviceModelParam != null)
                    {
                        // The device model filter definition gets the raw incoming value and is
                        // added only when that filter was supplied.
                        FilterDO deviceModel = patientTestFilter.DeviceModelPKID;
                        deviceModel.ItemValues = deviceModelParam;
                        searchDataRequest.FilterList.Add(new List<BaseDO> { deviceModel });
                    }

                    // The location group uses this location's PKID, so each count is limited to
                    // one flat-view location.
                    FilterDO filterLocation = patientTestFilter.LocationPKID;
                    filterLocation.ItemValues = location.LocationPKID.ToString();
                    searchDataRequest.FilterList.Add(new List<BaseDO> { filterLocation });

                    // The shared date range object is set to the same bounds on every pass before
                    // it is added.
                    DateRangeFilterDO dateRangeFilter = filterConfig.DateRangeFilter;
                    dateRangeFilter.StartDate = startDate;
                    dateRangeFilter.EndDate = endDate;
                    searchDataRequest.FilterList.Add(new List<BaseDO> { dateRangeFilter });

                    searchDataRequest.LoginName = userId;
                    searchDataRequest.IsReport = true;
                    // SearchCount returns the number of matches for the total-results column
                    // without loading the records.
                    totalRecordsCounter = accessor.SearchCount<TestRecordDDO>(searchDataRequest);

                    // Location Filter
                    searchDataRequest2.FilterList = new List<List<BaseDO>>();
                    searchDataRequest2.FilterList.AddRange(appliedCombFilters.Select(f => new List<BaseDO> { f }));

                    // Device Model Filter
                    if (deviceModelParam != null)
                    {
                        FilterDO deviceModel = patientTestFilter.DeviceModelPKID;
                        deviceModel.ItemValues = deviceModelParam;
                        searchDataRequest2.FilterList.Add(new List<BaseDO> { deviceModel });
                    }

                    FilterDO filterLocation2 = patientTestFilter.LocationPKID;
                    filterLocation2.ItemValues = location.LocationPKID.ToString();
                    searchDataRequest2.FilterList.Add(new List<BaseDO> { filterLocation2 });

                    DateRangeFilterDO dateRangeFilter2 = filterConfig.DateRangeFilter;
                    dateRangeFilter2.StartDate = startDate;
                    dateRangeFilter2.EndDate = endDate;
                    searchDataRequest2.FilterList.Add(new List<BaseDO> { dateRangeFilter2 });

                    FilterDO alert = patientTestFilter.Alert;
                    // The alert filter value is the integer flag ID the application cache maps to
                    // the name "INVALID_PATIENTID", converted to text.
                    int invalidPatientIntID = AppCacheMgr.GetInstance().GetFlagIntIDByName("INVALID_PATIENTID");
                    alert.ItemValues = invalidPatientIntID.ToString();
                    searchDataRequest2.FilterList.Add(new List<BaseDO> { alert });

                    FilterDO alertStatus = patientTestFilter.AlertStatus;
                    // The alert status filter is given the literal value "2" together with the
                    // invalid patient ID alert.
                    alertStatus.ItemValues = "2";
                    searchDataRequest2.FilterList.Add(new List<BaseDO> { alertStatus });

                    searchDataRequest2.LoginName = userId;
                    searchDataRequest2.IsReport = true;
                    // This count supplies the invalid patient ID column and percentage.
                    invalidPatientCounter = accessor.SearchCount<TestRecordDDO>(searchDataRequest2);

                    // Location Filter
                    searchDataRequest2.FilterList = new List<List<BaseDO>>();
                    searchDataRequest2.FilterList.AddRange(appliedCombFilters.Select(f => new List<BaseDO> { f }));

                    // Device Model Filter
                    if (deviceModelParam != null)
                    {
                        FilterDO deviceModel = patientTestFilter.DeviceModelPKID;
                        deviceModel.ItemValues = deviceModelParam;
                        searchDataRequest2.FilterList.Add(new List<BaseDO> { deviceModel });
                    }

                    FilterDO filterLocation3 = patientTestFilter.LocationPKID;
                    filterLocation3.ItemValues = location.LocationPKID.ToString();
                    searchDataRequest2.FilterList.Add(new List<BaseDO> { filterLocation3 });

                    DateRangeFilterDO dateRangeFilter3 = filterConfig.DateRangeFilter;
                    dateRangeFilter3.StartDate = startDate;
                    dateRangeFilter3.EndDate = endDate;
                    searchDataRequest2.FilterList.Add(new List<BaseDO> { dateRangeFilter3 });

                    FilterDO pIDUpdated = patientTestFilter.PIDUpdated;
                    // The PIDUpdated filter is given the literal value "Blank", the same value the
                    // invalid patient LIS report uses for its search.
                    pIDUpdated.ItemValues = "Blank";
                    searchDataRequest2.FilterList.Add(new List<BaseDO> { pIDUpdated });

                    searchDataRequest2.LoginName = userId;
                    searchDataRequest2.IsReport = true;
                    // This count supplies the manually entered column and its percentage.
                    manualEnteredCounter = accessor.SearchCount<TestRecordDDO>(searchDataRequest2);

                    // A location gets a row only when it has at least one result, so with counts
                    // of 0 for one location and 8 for another only the second appears, and the
                    // zero guard in the percentage math is not reached from here.
                    if (totalRecordsCounter > 0)
                    {
                        listDTOs.Add(
                            DDO2LISSummaryDTO(
                                location,
                                startDate,
                                endDate,
                                locationHierarchyName,
                                filterAppliedStr,
                                totalRecordsCounter,
                                invalidPatientCounter,
                                manualEnteredCounter,
                                comList,
                                userId));
                    }

                    totalRecordsCounter = 0;
                    invalidPatientCounter = 0;
                    manualEnteredCounter = 0;
                }

                // When no location had any results, one placeholder row is returned with header
                // data and location parts filled for the requested location.
                if (listDTOs.Count == 0)
                {
                    // compilation item info
                    LISSummaryDTO emptyDTO = new LISSummaryDTO();

                    if (comList != null && comList.Count > 0)
                    {
                        emptyDTO.CompanyName = comList[0].FormatEmptyStringWithDash();
                        emptyDTO.Address = comList[1].FormatEmptyStringWithDash();
                        emptyDTO.Phone = comList[2].FormatEmptyStringWithDash();
                        emptyDTO.Fax = comList[3].FormatEmptyStringWithDash();
                        emptyDTO.WebAddress = comList[4].FormatEmptyStringWithDash();
                    }

                    emptyDTO.StartDate = startDate.ConvertToDateString().FormatEmptyStringWithDash();
                    emptyDTO.EndDate = endDate.ConvertToDateString().FormatEmptyStringWithDash();
                    emptyDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                    emptyDTO.Location = locationHierarchyName.FormatEmptyStringWithDash();
                    emptyDTO.ComboFilter = filterAppliedStr.FormatNullStringWithEmpty();
                    emptyDTO.CreatedBY = userId.FormatEmptyStringWithDash();

                    // Build location values
                    string ward = string.Empty;
                    string dept = string.Empty;
                    string facility = string.Empty;
                    // FillLocBlankInfo writes the ward, department and facility text for the
                    // requested location through its ref arguments, starting from empty strings.
                    CommonLogicMgr.FillLocBlankInfo(locationID, ref ward, ref dept, ref facility);

                    emptyDTO.Ward = ward;
                    emptyDTO.Department = dept;
                    emptyDTO.Facility = facility;

                    listDTOs.Add(emptyDTO);
                }

                // The accessor is disposed before the list is returned; nothing uses it after this
                // point.
                accessor.Dispose();
                return listDTOs;
            }
        }

        #endregion

        #region Invalid Patient LIS

        /// <summary>
        /// This method is to get the Invalid Patient LIS
        /// </summary>
        /// <param name="filters">Filters.</param>
        /// <returns>IList<InvalidPatientLISDTO></returns>
        public static List<InvalidPatientLISDTO> GetInvalidPatientLIS(List<FilterDO> filters)
        {
            // Builds the invalid patient ID list: records in the location and date range whose
            // PIDUpdated filter value is "Blank".
            DataAccessor accessor = new DataAccessor();
            List<TestRecordDDO> records = new List<TestRecordDDO>();
            DataRequest<TestRecordDDO> searchDataRequest = new DataRequest<TestRecordDDO>();
            string userId = null;
            long? locationID = null;
            string locationHierarchyName = null;
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            List<string> comList = null;

            // Same case-insensitive parse of location, dates and user; combo filters are not
            // applied in this report.
            foreach (var filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    locationID = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.StartDate).ToUpper())
                {
                    startDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(DateRangeFilterDO.EndDate).ToUpper())
                {
                    endDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == nameof(TestRecordFilterDO.UserID).ToUpper())
                {
                    userId = filter.ItemValues;
                }
            }

            // WebReportsCommonLogic FillLocInfo
            comList = CommonLogicMgr.GetOrganizationContactInfoList();

            // LocationMgr BuildLocationHierarchy
            locationHierarchyName = CommonLogicMgr.BuildLocationHierarchy(locationID);

            IFilterMgr filterMgr = new FilterMgr();
            {
                // PatientRecordFilterConfigDo LoadFilterConfig
                PatientRecordFilterConfigDO filterConfig = filterMgr.LoadFilterConfig<PatientRecordFilterConfigDO>(userId, nameof(FilterMgr.FilterFunctonType.SearchFilter), false);

                // PatientTestRecordFilterDef
                PatientTestRecordFilterDef patientTestFilter = new PatientTestRecordFilterDef();

                // The location filter is always added; without a LocationID filter its value is
                // the empty string.
                FilterDO filterLocation = patientTestFilter.LocationPKID;
                filterLocation.ItemValues = locationID.ToString();
                searchDataRequest.FilterList.Add(new List<BaseDO> { filterLocation });

                DateRangeFilterDO dateRangeFilter = filterConfig.DateRangeFilter;
                dateRangeFilter.StartDate = startDate;
                dateRangeFilter.EndDate = endDate;
                searchDataRequest.FilterList.Add(new List<BaseDO> { dateRangeFilter });

                // The PIDUpdated filter with "Blank" is the same condition used for the manually
                // entered count in the LIS summary.
                FilterDO patientPidUpdated = patientTestFilter.PIDUpdated;
                patientPidUpdated.ItemValues = "Blank";
                searchDataRequest.FilterList.Add(new List<BaseDO> { patientPidUpdated });

                searchDataRequest.LoginName = userId;
                searchDataRequest.IsReport = true;

                // TestRecordDDO BuildTestRecordSearchCondition
                records = accessor.Search<TestRecordDDO>(searchDataRequest).ToList();

                // Every converted row carries the full record count as its total.
                List<InvalidPatientLISDTO> invalidPatientLISDTOs = new List<InvalidPatientLISDTO>();
                foreach (TestRecordDDO @record in records)
                {
                    InvalidPatientLISDTO invalidPatientLISDTOResult = DDO2InvalidPatientLISDTO(
                                                                            @record,
                                                                            startDate,
                                                                            endDate,
                                                                            locationHierarchyName,
                                                                            comList,
                                                                            userId,
                                                                            records.Count);
                    if (invalidPatientLISDTOResult != null)
                    {
                        invalidPatientLISDTOs.Add(invalidPatientLISDTOResult);
                    }
                }

                // With no rows a placeholder carrying header data and the requested location's
                // ward, department and facility is returned.
                if (invalidPatientLISDTOs.Count == 0)
                {
                    // compilation item info
                    InvalidPatientLISDTO emptyDTO = new InvalidPatientLISDTO();

                    if (comList != null && comList.Count > 0)
                    {
                        emptyDTO.CompanyName = comList[0].FormatEmptyStringWithDash();
                        emptyDTO.Address = comList[1].FormatEmptyStringWithDash();
                        emptyDTO.Phone = comList[2].FormatEmptyStringWithDash();
                        emptyDTO.Fax = comList[3].FormatEmptyStringWithDash();
                        emptyDTO.WebAddress = comList[4].FormatEmptyStringWithDash();
                    }

                    emptyDTO.StartDate = startDate.ConvertToDateString().FormatEmptyStringWithDash();
                    emptyDTO.EndDate = endDate.ConvertToDateString().FormatEmptyStringWithDash();
                    emptyDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                    emptyDTO.GlobalLocation = locationHierarchyName.FormatEmptyStringWithDash();
                    emptyDTO.CreatedBY = userId.FormatEmptyStringWithDash();

                    // Build location values
                    string ward = string.Empty;
                    string dept = string.Empty;
                    string facility = string.Empty;
                    // The three location strings are filled through ref arguments for the
                    // requested location ID, which may be null.
                    CommonLogicMgr.FillLocBlankInfo(locationID, ref ward, ref dept, ref facility);

                    emptyDTO.Ward = ward;
                    emptyDTO.Department = dept;
                    emptyDTO.Facility = facility;

                    invalidPatientLISDTOs.Add(emptyDTO);
                }

                // The accessor is disposed after the last use.
                accessor.Dispose();
                return invalidPatientLISDTOs;
            }
        }
        #endregion

        #region DTTs converter

        #region DDOs to DTOs converter

        /// <summary>
        /// This process is to convert data from TestRecordDDOs to PatientTestResultListDTOs.
        /// </summary>
        /// <param name="records">PatientRecord DDO List.</param>
        /// <param name="StartDate">Start Date.</param>
        /// <param name="EndDate">End Date.</param>
        /// <param name="LocationName">Location Name.</param>
        /// <param name="ComboFilterLegend">Combo Filter Legend.</param>
        /// <returns>Patient Test Result List Report DTO list.</returns>
        public static List<PatientTestResultListDTO> DDOs2DTOs(List<Framework.TestRecordDDO> records, DateTime? StartDate, DateTime? EndDate, string LocationName, string ComboFilterLegend, List<string> InfoList, string userId, long TotalRecords)
        {
            // Returns an empty list for null input; otherwise one row per record, each built with
            // the same header arguments.
            List<PatientTestResultListDTO> DTOs = new List<PatientTestResultListDTO>();
            if (records != null)
            {
                foreach (Framework.TestRecordDDO temp in records)
                {
                    // Header arguments are passed unchanged to every row, so all rows share the
                    // same dates, location, legend and total.
                    PatientTestResultListDTO recordDTO = DDO2DTO(temp, StartDate, EndDate, LocationName, ComboFilterLegend, InfoList, userId, TotalRecords);
                    DTOs.Add(recordDTO);
                }
            }

            return DTOs;
        }

        /// <summary>
        /// This process is to convert data from TestRecordDDO to PatientTestResultListDTO.
        /// </summary>
        /// <param name="records">Patient Test DDO.</param>
        /// <param name="StartDate">Start Date.</param>
        /// <param name="EndDate">End Date.</param>
        /// <param name="LocationName">Location Name.</param>
        /// <param name="ComboFilterLegend">Combo Filter Legend.</param>
        /// <returns>PatientTestResultListDTO</returns>
        public static PatientTestResultListDTO DDO2DTO(Framework.TestRecordDDO record, DateTime? StartDate, DateTime? EndDate, string LocationName, string ComboFilterLegend, List<string> InfoList, string userId, long TotalRecords)
        {
            // For a null record the DTO is returned with no fields set.
            PatientTestResultListDTO recordDTO = new PatientTestResultListDTO();

            if (record != null)
            {
                // Nullable dates go through the same ConvertToDateString helper as the non-null
                // ones used elsewhere.
                recordDTO.StartDate = StartDate.ConvertToDateString().FormatEmptyStringWithDash();
                recordDTO.EndDate = EndDate.ConvertToDateString().FormatEmptyStringWithDash();
                recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                recordDTO.Location = LocationName.FormatEmptyStringWithDash();
                recordDTO.ComboFilter = ComboFilterLegend.FormatNullStringWithEmpty();
                recordDTO.PatientID = record.PatientID.FormatEmptyStringWithDash();
                recordDTO.PatientName = record.PatientName.FormatEmptyStringWithDash();
                recordDTO.Panel = record.PanelName.FormatEmptyStringWithDash();
                recordDTO.TestTime = record.TestTime.ConvertToDateTimeString().FormatEmptyStringWithDash();
                recordDTO.Operator = record.OperatorName.FormatEmptyStringWithDash();
                recordDTO.Device = record.DeviceModelDescription.FormatEmptyStringWithDash();
                // The transfer status is stored as a label key and resolved to display text
                // through LabelMgr before formatting.
                recordDTO.LISTransferStatus = LabelMgr.GetRuntimeLabel(record.TransferStatus).FormatEmptyStringWithDash();
                // The total is written as text, for example 42 becomes "42".
                recordDTO.TotalRecords = TotalRecords.ToString().FormatEmptyStringWithDash();
                recordDTO.CreatedBY = userId.FormatEmptyStringWithDash();

                // Contact fields are filled only when the list has entries; they are read by
                // position 0 to 4.
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordDTO.CompanyName = InfoList[0].FormatEmptyStringWithDash();
                    recordDTO.Address = InfoList[1].FormatEmptyStringWithDash();
                    recordDTO.Phone = InfoList[2].FormatEmptyStringWithDash();
                    recordDTO.Fax = InfoList[3].FormatEmptyStringWithDash();
                    recordDTO.WebAddress = InfoList[4].FormatEmptyStringWithDash();
                }
            }

            return recordDTO;
        }

        /// <summary>
        /// This process is to convert data from TestRecordDDO to LISFailureDTO.
        /// </summary>
        /// <param name="record">Patient Test Record DDO.</param>
        /// <returns>LIS Failure Report DTO.</returns>
        public static LISFailureDTO DDO2LISFailureDTO(Framework.TestRecordDDO record, DateTime StartDate, DateTime EndDate, string LocationName, List<string> InfoList, string userId, long TotalRecords)
        {
            // Unlike the list converter, this one reads record fields without checking record for
            // null.
            LISFailureDTO recordDTO = new LISFailureDTO();

            if (InfoList != null && InfoList.Count > 0)
            {
                recordDTO.CompanyName = InfoList[0].FormatEmptyStringWithDash();
                recordDTO.Address = InfoList[1].FormatEmptyStringWithDash();
                recordDTO.Phone = InfoList[2].FormatEmptyStringWithDash();
                recordDTO.Fax = InfoList[3].FormatEmptyStringWithDash();
                recordDTO.WebAddress = InfoList[4].FormatEmptyStringWithDash();
            }

            recordDTO.StartDate = StartDate.ConvertToDateString().FormatEmptyStringWithDash();
            recordDTO.EndDate = EndDate.ConvertToDateString().FormatEmptyStringWithDash();
            recordDTO.GlobalLocation = LocationName.FormatEmptyStringWithDash();
            recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
            recordDTO.TestTime = record.TestTime.ConvertToDateTimeString().FormatEmptyStringWithDash();
            recordDTO.Panel = record.PanelName.FormatEmptyStringWithDash();
            recordDTO.LISStatus = LabelMgr.GetRuntimeLabel(record.TransferStatus).FormatEmptyStringWithDash();
            recordDTO.LISMessage = record.TransferMsg.FormatEmptyStringWithDash();
            // LocationName is the record's Location text passed through OutputLocationDisplay,
            // while Ward, Department and Facility below are resolved from cached locations by ID.
            recordDTO.LocationName = CommonLabelConstants.OutputLocationDisplay(record.Location).FormatEmptyStringWithDash();
            recordDTO.OperatorName = record.OperatorName.FormatEmptyStringWithDash();
            recordDTO.DeviceSerailNo = record.SerialID.FormatEmptyStringWithDash();
            recordDTO.OperatorID = record.OperatorID.FormatEmptyStringWithDash();
            recordDTO.PatientID = record.PatientID.FormatEmptyStringWithDash();
            recordDTO.TotalRecords = TotalRecords.ToString().FormatEmptyStringWithDash();
            recordDTO.CreatedBY = userId.FormatEmptyStringWithDash();

            recordDTO.Ward = record.Location.FormatEmptyStringWithDash();
            // The ward column shows the cached location's name only when the record's LocationPKID
            // points to a location of type "Ward"; a record stored at a department or facility, or
            // one missing from the cache, shows "-".
            var ward = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.LocationPKID));
            if (ward != null && ward.LocationTypeName == "Ward")
            {
                recordDTO.Ward = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.LocationPKID)).Name.FormatEmptyStringWithDash();
            }
            else
            {
                recordDTO.Ward = "-";
            }

            // The department column shows a name only when DeptPKID resolves to a cached location
            // of type "Dept".
            var dept = AppCacheMgr.GetInstance().GetCachedLocation(record.DeptPKID);
            if (dept != null && dept.LocationTypeName == "Dept")
            {
                recordDTO.Department = AppCacheMgr.GetInstance().GetCachedLocation(record.DeptPKID).Name.FormatEmptyStringWithDash();
            }
            else
            {
                recordDTO.Department = "-";
            }

            // The facility name goes through OutputLocationDisplay, and only when FacilityPKID
            // resolves to a location of type "Facility".
            var facility = AppCacheMgr.GetInstance().GetCachedLocation(record.FacilityPKID);
            if (facility != null && facility.LocationTypeName == "Facility")
            {
                recordDTO.Facility = CommonLabelConstants.OutputLocationDisplay(AppCacheMgr.GetInstance().GetCachedLocation(record.FacilityPKID).Name).FormatEmptyStringWithDash();
            }
            else
            {
                recordDTO.Facility = "-";
            }

            return recordDTO;
        }

        /// <summary>
        /// This method is to convert the db DDO to DTO for LISSummaryDTO
        /// </summary>
        /// <param name="record">PatientRecordDDO</param>
        /// <param name="StartDate">Start Date</param>
        /// <param name="EndDate">End Date</param>
        /// <param name="LocationName">Location Name</param>
        /// <param name="ComboFilterLegend">Combo Filter Legend</param>
        /// <param name="TotalRecordsCounter">Total Records Counter</param>
        /// <param name="InvalidPatientCounter">Invalid Patient Counter</param>
        /// <param name="ManualEnteredCounter">Manual Entered Counter</param>
        /// <param name="InfoList">Organization Contact Info List</param>
        /// <param name="userId">User Id</param>
        /// <returns>LISSummaryDTO</returns>
        public static LISSummaryDTO DDO2LISSummaryDTO(Framework.LocationFlatDTO record, DateTime? StartDate, DateTime? EndDate, string LocationName, string ComboFilterLegend, long TotalRecordsCounter, long InvalidPatientCounter, long ManualEnteredCounter, List<string> InfoList, string userId)
        {
            // One summary row per flat-view location, holding the three counts, two percentages
            // and the location's area, department and facility names.
            LISSummaryDTO recordDTO = new LISSummaryDTO();

            recordDTO.StartDate = StartDate.ConvertToDateString().FormatEmptyStringWithDash();
            recordDTO.EndDate = EndDate.ConvertToDateString().FormatEmptyStringWithDash();
            recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
            recordDTO.Location = LocationName.FormatEmptyStringWithDash();
            recordDTO.ComboFilter = ComboFilterLegend.FormatNullStringWithEmpty();
            recordDTO.TotalResultsPerformed = TotalRecordsCounter;
            recordDTO.TotalInvalidPatientIDs = InvalidPatientCounter;
            recordDTO.TotalManuallyEntered = ManualEnteredCounter;
            recordDTO.CreatedBY = userId.FormatEmptyStringWithDash();

            // Calcuate invalid patient id percent
            double invalid_patient_id_percent = 0;
            if (TotalRecordsCounter > 0)
            {
                // Invalid share of all results rounded to two decimals: 3 invalid of 8 gives 300 /
                // 8 = 37.5, and with 0 results the value stays 0.
                invalid_patient_id_percent = Math.Round(Convert.ToDouble(InvalidPatientCounter) * 100 / Convert.ToDouble(TotalRecordsCounter), 2);
            }

            // Calcuate manual entry ids percent
            double manual_entered_id_percent = 0;
            if (TotalRecordsCounter > 0)
            {
                // Same calculation for manual entries: 1 of 3 gives 33.333 rounded to 33.33.
                manual_entered_id_percent = Math.Round(Convert.ToDouble(ManualEnteredCounter) * 100 / Convert.ToDouble(TotalRecordsCounter), 2);
            }

            // The double is written with the current culture's formatting and then "%" is added,
            // so 37.5 becomes "37.5%" where the decimal separator is a dot.
            recordDTO.InvalidPatientIDsPercent = (invalid_patient_id_percent.ToString() + "%").FormatEmptyStringWithDash();
            // The manual entry percentage goes into the PatientsManualIDsIncorrect field.
            recordDTO.PatientsManualIDsIncorrect = (manual_entered_id_percent.ToString() + "%").FormatEmptyStringWithDash();

            // Location parts come from the flat view entry itself, with AreaName used for the ward
            // column.
            recordDTO.Ward = record.AreaName.FormatEmptyStringWithDash();
            recordDTO.Department = record.DeptName.FormatEmptyStringWithDash();
            recordDTO.Facility = CommonLabelConstants.OutputLocationDisplay(record.FacilityName).FormatEmptyStringWithDash();
            // The location type name is copied unformatted, so it can be null.
            recordDTO.LocationTypeName = record.TypeName;

            if (InfoList != null && InfoList.Count > 0)
            {
                recordDTO.CompanyName = InfoList[0].FormatEmptyStringWithDash();
                recordDTO.Address = InfoList[1].FormatEmptyStringWithDash();
                recordDTO.Phone = InfoList[2].FormatEmptyStringWithDash();
                recordDTO.Fax = InfoList[3].FormatEmptyStringWithDash();
                recordDTO.WebAddress = InfoList[4].FormatEmptyStringWithDash();
            }

            return recordDTO;
        }

        /// <summary>
        /// This method is to convert the db DDO to DTO for InvalidPatientLISDTO.
        /// </summary>
        /// <param name="record">PatientRecordDDO.</param>
        /// <param name="StartDate">Start Date.</param>
        /// <param name="EndDate">End Date.</param>
        /// <param name="LocationName">Location Name.</param>
        /// <returns>InvalidPatientLISDTO.</returns>
        public static InvalidPatientLISDTO DDO2InvalidPatientLISDTO(Framework.TestRecordDDO record, DateTime? StartDate, DateTime? EndDate, string LocationName, List<string> InfoList, string userId, long TotalRecords)
        {
            // Builds one invalid patient row; record must not be null since its fields are read
            // directly.
            InvalidPatientLISDTO recordDTO = new InvalidPatientLISDTO();

            if (InfoList != null && InfoList.Count > 0)
            {
                recordDTO.CompanyName = InfoList[0].FormatEmptyStringWithDash();
                recordDTO.Address = InfoList[1].FormatEmptyStringWithDash();
                recordDTO.Phone = InfoList[2].FormatEmptyStringWithDash();
                recordDTO.Fax = InfoList[3].FormatEmptyStringWithDash();
                recordDTO.WebAddress = InfoList[4].FormatEmptyStringWithDash();
            }

            recordDTO.StartDate = StartDate.ConvertToDateString().FormatEmptyStringWithDash();
            recordDTO.EndDate = EndDate.ConvertToDateString().FormatEmptyStringWithDash();
            recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
            recordDTO.GlobalLocation = LocationName.FormatEmptyStringWithDash();
            recordDTO.TestTime = record.TestTime.ConvertToDateTimeString().FormatEmptyStringWithDash();
            recordDTO.OperatorName = record.OperatorName.FormatEmptyStringWithDash();
            recordDTO.DeviceModel = record.DeviceModelDescription.FormatEmptyStringWithDash();
            recordDTO.LISStatus = LabelMgr.GetRuntimeLabel(record.TransferStatus).FormatEmptyStringWithDash();
            // Both IDs are shown: the original patient ID recorded with the test and the current
            // PatientID as the corrected value.
            recordDTO.OriginalPatientID = record.OriginalPatientID.FormatEmptyStringWithDash();
            recordDTO.CorrectPatientID = record.PatientID.FormatEmptyStringWithDash();
            recordDTO.SerialNo = record.SerialID.FormatEmptyStringWithDash();
            // The record's comment is shown as the review comments column.
            recordDTO.ReviewComments = record.Comment.FormatEmptyStringWithDash();
            recordDTO.TotalRecords = TotalRecords.ToString().FormatEmptyStringWithDash();
            recordDTO.CreatedBY = userId.FormatEmptyStringWithDash();

            // Build location values
            var ward = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.LocationPKID));
            if (ward != null && ward.LocationTypeName == "Ward")
            {
                recordDTO.Ward = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.LocationPKID)).Name.FormatEmptyStringWithDash();
            }
            else
            {
                recordDTO.Ward = "-";
            }

            var dept = AppCacheMgr.GetInstance().GetCachedLocation(record.DeptPKID);
            if (dept != null && dept.LocationTypeName == "Dept")
            {
                recordDTO.Department = AppCacheMgr.GetInstance().GetCachedLocation(record.DeptPKID).Name.FormatEmptyStringWithDash();
            }
            else
            {
                recordDTO.Department = "-";
            }

            var facility = AppCacheMgr.GetInstance().GetCachedLocation(record.FacilityPKID);
            if (facility != null && facility.LocationTypeName == "Facility")
            {
                recordDTO.Facility = CommonLabelConstants.OutputLocationDisplay(AppCacheMgr.GetInstance().GetCachedLocation(record.FacilityPKID).Name).FormatEmptyStringWithDash();
            }
            else
            {
                recordDTO.Facility = "-";
            }

            return recordDTO;
        }
        #endregion

        #region TestRecordDDO to TestRecordDTO converter

        /// <summary>
        /// This process is to convert data from TestRecordDDO to PatientTestResultDTO.
        /// </summary>
        /// <returns>Patient Test Result DTO.</returns>
        public static PatientTestResultDTO TestRecordDDO2DTO(TestRecordDDO record, List<string> InfoList, string userId, long TotalRecords)
        {
            // A null record yields an empty DTO, which the detail report still adds as a row.
            PatientTestResultDTO recordDTO = new PatientTestResultDTO();
            if (record != null)
            {
                // Contact fields are read by position 0 to 4 when the list has entries.
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordDTO.CompanyName = InfoList[0].FormatEmptyStringWithDash();
                    recordDTO.Address = InfoList[1].FormatEmptyStringWithDash();
                    recordDTO.Phone = InfoList[2].FormatEmptyStringWithDash();
                    recordDTO.Fax = InfoList[3].FormatEmptyStringWithDash();
                    recordDTO.WebAddress = InfoList[4].FormatEmptyStringWithDash();
                }

                recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                recordDTO.TotalRecords = TotalRecords.ToString().FormatEmptyStringWithDash();
                recordDTO.CreatedBY = userId.FormatEmptyStringWithDash();

                recordDTO.PatientID = record.PatientID.FormatEmptyStringWithDash();
                recordDTO.PatientFullName = record.PatientName.FormatEmptyStringWithDash();

                // Date of birth shows "-" unless the record has one.
                recordDTO.PatientDOB = "-";
                if (record.PatientDOB != null)
                {
                    recordDTO.PatientDOB = record.PatientDOB.ConvertToDateString().FormatEmptyStringWithDash();
                }

                // OutputGenderDisplay receives "-" as its fallback text for both gender and sex.
                recordDTO.PatientGender = CommonLabelConstants.OutputGenderDisplay(record.PatientGender, "-");
                recordDTO.PatientSex = CommonLabelConstants.OutputGenderDisplay(record.PatientSex, "-");
                recordDTO.PanelName = record.PanelName.FormatEmptyStringWithDash();
                recordDTO.OperatorID = record.OperatorID.FormatEmptyStringWithDash();
                recordDTO.InstrumentComments = record.Comment.FormatEmptyStringWithDash();
                recordDTO.SpecimenType = record.SampleType.FormatEmptyStringWithDash();
                recordDTO.DeviceType = record.DeviceModelDescription.FormatEmptyStringWithDash();
                recordDTO.SerialNo = record.SerialID.FormatEmptyStringWithDash();
                recordDTO.LISStatus = LabelMgr.GetRuntimeLabel(record.TransferStatus).FormatEmptyStringWithDash();

                // Each time column starts as "-" and is replaced only when the record has that
                // time.
                recordDTO.DownloadTime = "-";
                if (record.CreateTime != null)
                {
                    recordDTO.DownloadTime = record.CreateTime.ConvertToDateTimeString().FormatEmptyStringWithDash();
                }

                recordDTO.TransferTime = "-";
                if (record.TransferTime != null)
                {
                    recordDTO.TransferTime = record.TransferTime.ConvertToDateTimeString().FormatEmptyStringWithDash();
                }

                recordDTO.TestTime = "-";
                if (record.TestTime != null)
                {
                    recordDTO.TestTime = record.TestTime.ConvertToDateTimeString().FormatEmptyStringWithDash();
                    // TestDTT keeps the raw test time so the detail report can sort rows by it;
                    // records without a test time leave it unset.
                    recordDTO.TestDTT = record.TestTime;
                }

                // Convert test items
                TestRecordProcessor testRecordProcessor = new TestRecordProcessor();

                // These three device models have their items grouped before conversion; all other
                // models go through ProcessTestItems with the piccolo flag set to false.
                if (record.DeviceModelName == "i-STAT300"
                    || record.DeviceModelName == "i-STAT500"
                    || record.DeviceModelName == "piccolo xpress")
                {
                    List<GroupedTestItemsDTO> temp = testRecordProcessor.GetGroupedTestItems(record);
                    recordDTO.TestItems = testRecordProcessor.Convert2TestItems(temp);
                }
                else
                {
                    bool isPiccoloRecord = false;
                    recordDTO.TestItems = testRecordProcessor.ProcessTestItems(isPiccoloRecord, record.TestItems);
                }
            }
            return recordDTO;
        }
        #endregion

        #region For Extendted Patient Test Result

        /// <summary>
        /// This process is to convert data from TestRecordDDO to PatientTestResultDTO.
        /// </summary>
        /// <returns>Extended Patient Test Result DTO.</returns>
        public static ExtendedPatientTestResultDTO ExtendedPatientTestDDO2DTO(TestRecordDDO record, List<string> InfoList, string userId, long TotalRecords)
        {
            // Builds the extended detail row; beyond the basic fields it collects comments,
            // unacknowledged alerts, location names, device notes, extra data, critical
            // notification, audit trail and piccolo-only sections.
            ExtendedPatientTestResultDTO recordDTO = new ExtendedPatientTestResultDTO();

            if (record != null)
            {
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordDTO.CompanyName = InfoList[0].FormatEmptyStringWithDash();
                    recordDTO.Address = InfoList[1].FormatEmptyStringWithDash();
                    recordDTO.Phone = InfoList[2].FormatEmptyStringWithDash();
                    recordDTO.Fax = InfoList[3].FormatEmptyStringWithDash();
                    recordDTO.WebAddress = InfoList[4].FormatEmptyStringWithDash();
                }

                recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                recordDTO.TotalRecords = TotalRecords.ToString().FormatEmptyStringWithDash();
                recordDTO.CreatedBY = userId.FormatEmptyStringWithDash();

                recordDTO.PatientID = record.PatientID.FormatEmptyStringWithDash();
                recordDTO.PatientFullName = record.PatientName.FormatEmptyStringWithDash();

                recordDTO.PatientDOB = "-";
                if (record.PatientDOB != null)
                {
                    recordDTO.PatientDOB = record.PatientDOB.ConvertToDateString().FormatEmptyStringWithDash();
                }

                recordDTO.PatientGender = CommonLabelConstants.OutputGenderDisplay(record.PatientGender, "-");
                recordDTO.PatientSex = CommonLabelConstants.OutputGenderDisplay(record.PatientSex, "-");
                recordDTO.OperatorID = record.OperatorID.FormatEmptyStringWithDash();
                recordDTO.OperatorName = record.OperatorName.FormatEmptyStringWithDash();
                // Only an OperatorCertified value of true gives Yes; false, and null when the
                // property is nullable, give No.
                recordDTO.Certified = record.OperatorCertified == true ? CommonLabelConstants.Yes : CommonLabelConstants.No;

                if (!string.IsNullOrEmpty(record.Comment))
                {
                    // The instrument comment becomes the first line as "time, operator: comment";
                    // a blank operator name is shown as "UNKNOWN USER", so comment "Retest" with
                    // no operator gives "<test time>, UNKNOWN USER: Retest" followed by a newline.
                    recordDTO.InstrumentComments = record.TestTime.ConvertToDateTimeString() + ", " + (!string.IsNullOrWhiteSpace(record.OperatorName) ? record.OperatorName : "UNKNOWN USER") + ": " + record.Comment + "\n";
                }

                IOrderedEnumerable<TestAnnotationDDO> comments;
                if (record.TestAnnotations != null && record.TestAnnotations.Count > 0)
                {
                    // Annotations named "DM" are appended newest first, each as "time,
                    // commentator: value" on its own line after the instrument comment.
                    comments = record.TestAnnotations.Where(c => c.Name == "DM").OrderByDescending(c => c.CreateTime);

                    if (comments != null && comments.Count() > 0)
                    {
                        foreach (TestAnnotationDDO comment in comments)
                        {
                            // Appending to a null string in C# treats the null as empty, so the
                            // text is built correctly even when the record had no comment.
                            recordDTO.InstrumentComments += comment.CreateTime.ConvertToDateTimeString() + ", " + comment.CommentatorName + ": " + comment.Value + "\n";
                        }
                    }
                }

                // The combined text is formatted once at the end, so when neither a comment nor a
                // DM annotation exists the field goes through the dash formatter as empty.
                recordDTO.InstrumentComments = recordDTO.InstrumentComments.FormatEmptyStringWithDash();

                if (record.TestRecordFlags != null && record.TestRecordFlags.Count > 0)
                {
                    foreach (TestRecordFlagDDO flag in record.TestRecordFlags)
                    {
                        // Only unacknowledged flags are listed, each as its runtime label on its
                        // own line.
                        if (!flag.Acknowledged)
                        {
                            recordDTO.Alerts += LabelMgr.GetRuntimeLabel(flag.FlagDescription) + "\n";
                        }
                    }
                }

                recordDTO.Alerts = recordDTO.Alerts.FormatEmptyStringWithDash();
                recordDTO.SpecimenType = record.SampleType.FormatEmptyStringWithDash();
                recordDTO.DeviceModelDescription = record.DeviceModelDescription.FormatEmptyStringWithDash();
                recordDTO.DeviceModelName = record.DeviceModelName.FormatEmptyStringWithDash();
                recordDTO.SerialNo = record.SerialID.FormatEmptyStringWithDash();
                recordDTO.LISStatus = LabelMgr.GetRuntimeLabel(record.TransferStatus).FormatEmptyStringWithDash();
                recordDTO.LISMessage = record.TransferMsg.FormatEmptyStringWithDash();
                // Facility name is looked up only for a positive FacilityPKID; otherwise "-".
                recordDTO.FacilityName = record.FacilityPKID > 0 ? CommonLabelConstants.OutputLocationDisplay(AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.FacilityPKID)).Name) : "-";
                // When the record's location is the department itself only the department name is
                // shown; with a separate positive DeptPKID the result is "department/location",
                // for example departments named A and location named B give "A/B"; with no
                // department the location name goes through OutputLocationDisplay.
                if (record.LocationPKID == record.DeptPKID)
                {
                    recordDTO.LocationName = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.DeptPKID)).Name;
                }
                else if (record.DeptPKID > 0)
                {
                    recordDTO.LocationName = AppCacheMgr.GetInstance().GetCachedLocation(record.DeptPKID).Name + "/" + AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.LocationPKID)).Name;
                }
                else
                {
                    recordDTO.LocationName = CommonLabelConstants.OutputLocationDisplay(AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.LocationPKID)).Name);
                }

                // The physical location recorded with the test is shown as the transmission
                // location.
                recordDTO.TransmissionLocation = record.PhysicalLocation.FormatEmptyStringWithDash();
                recordDTO.CartridgeType = record.CartridgeTypeName.FormatEmptyStringWithDash();
                recordDTO.CrtridgeLot = record.CartridgeLotNum.FormatEmptyStringWithDash();

                recordDTO.DownloadTime = "-";
                if (record.CreateTime != null)
                {
                    recordDTO.DownloadTime = record.CreateTime.ConvertToDateTimeString().FormatEmptyStringWithDash();
                }

                recordDTO.TransferTime = "-";
                if (record.TransferTime != null)
                {
                    recordDTO.TransferTime = record.TransferTime.ConvertToDateTimeString().FormatEmptyStringWithDash();
                }

                recordDTO.TestTime = "-";
                if (record.TestTime != null)
                {
                    recordDTO.TestTime = record.TestTime.ConvertToDateTimeString().FormatEmptyStringWithDash();
                }

                // Convert test items
                TestRecordProcessor testRecordProcessor = new TestRecordProcessor();
                // Same device model branch as the basic converter: grouped items for these three
                // models, ProcessTestItems for the rest.
                if (record.DeviceModelName == "i-STAT300"
                    || record.DeviceModelName == "i-STAT500"
                    || record.DeviceModelName == "piccolo xpress")
                {
                    List<GroupedTestItemsDTO> temp = testRecordProcessor.GetGroupedTestItems(record);
                    recordDTO.TestItems = testRecordProcessor.Convert2TestItems(temp);
                }
                else
                {
                    bool isPiccoloRecord = false;
                    recordDTO.TestItems = testRecordProcessor.ProcessTestItems(isPiccoloRecord, record.TestItems);
                }

                // Test comments;
                if (record.TestAnnotations != null && record.TestAnnotations.Count > 0)
                {
                    // Stays null for device models other than the two i-STAT models, which leads
                    // to the no-info placeholder below.
                    IList<TestAnnotationDDO> tempList = null;

                    // STAT Notes
                    if (record.DeviceModelName == "i-STAT300")
                    {
                        // For i-STAT300 only annotations of type "STATNote" are shown.
                        tempList = record.TestAnnotations.Where(c => c.Type == "STATNote").ToList();
                    }
                    else if (record.DeviceModelName == "i-STAT500")
                    {
                        // For i-STAT500 only "ResultNote" annotations with a non-blank name are
                        // shown.
                        tempList = record.TestAnnotations.Where(c => c.Type == "ResultNote" && !String.IsNullOrWhiteSpace(c.Name)).ToList();
                    }

                    if (tempList != null && tempList.Count() > 0)
                    {

                        recordDTO.StatNotes = new List<NotesDataDTO>();
                        NotesDataDTO statNotesData = new NotesDataDTO();
                        // Notes are laid out two per row: odd positions start a new row in
                        // Label1/Value1, even positions fill Label2/Value2 and add the row, so 5
                        // notes give rows (1,2), (3,4) and (5 alone).
                        int k = 0;
                        foreach (TestAnnotationDDO statAnn in tempList)
                        {
                            k++;
                            if (k % 2 != 0)
                            {
                                statNotesData = new NotesDataDTO();
                                statNotesData.Label1 = statAnn.Name;

                                // Values with code "PTM" or description "CpPtTemp" are passed
                                // through LocalizeDecimalPoint, or shown as "-" when empty.
                                if (statAnn.Code == "PTM" || statAnn.Description == "CpPtTemp")
                                {
                                    statNotesData.Value1 = !String.IsNullOrEmpty(statAnn.Value) ? NumberUtil.LocalizeDecimalPoint(statAnn.Value) : "-";
                                }
                                else
                                {
                                    statNotesData.Value1 = statAnn.Value.FormatEmptyStringWithDash();
                                }

                                // When the last note lands in an odd position its half-filled row
                                // is added here, since no even note follows to add it.
                                if (k == tempList.Count())
                                {
                                    recordDTO.StatNotes.Add(statNotesData);
                                }
                            }
                            else
                            {
                                // The even note completes the row started by the previous odd
                                // note.
                                statNotesData.Label2 = statAnn.Name;

                                if (statAnn.Code == "PTM" || statAnn.Description == "CpPtTemp")
                                {
                                    statNotesData.Value2 = !String.IsNullOrEmpty(statAnn.Value) ? NumberUtil.LocalizeDecimalPoint(statAnn.Value) : "-";
                                }
                                else
                                {
                                    statNotesData.Value2 = statAnn.Value.FormatEmptyStringWithDash();
                                }

                                recordDTO.StatNotes.Add(statNotesData);
                            }
                        }
                    }
                    else
                    {
                        // Annotations exist but none fit this model's filter, so a single row with
                        // the no-info label is shown.
                        recordDTO.StatNotes = new List<NotesDataDTO>();
                        recordDTO.StatNotes.Add(new NotesDataDTO { Label1 = TestRecordLabelConstants.NoInfoToDisplay });
                    }
                }
                else
                {
                    // No annotations at all gives the same single no-info row.
                    recordDTO.StatNotes = new List<NotesDataDTO>();
                    recordDTO.StatNotes.Add(new NotesDataDTO { Label1 = TestRecordLabelConstants.NoInfoToDisplay });
                }

                if (record.ExtraItems != null && record.ExtraItems.Count > 0)
                {
                    recordDTO.ExtraData = new List<NotesDataDTO>();
                    NotesDataDTO extraData = new NotesDataDTO();
                    int i = 0;
                    // Extra items use the same two-per-row layout as the notes: odd positions
                    // start a row, even positions complete and add it.
                    foreach (ExtraItemDDO ei in record.ExtraItems)
                    {
                        i++;
                        if (i % 2 != 0)
                        {
                            extraData = new NotesDataDTO();
                            extraData.Label1 = ei.DisplayName;

                            // Values of these measurement names are passed through
                            // LocalizeDecimalPoint, or "-" when empty; other names use the dash
                            // formatter.
                            if (ei.Name == "Temperature"
                                || ei.Name == "Pressure"
                                || ei.Name == "Voltage"
                                || ei.Name == "InstrumentTemp"
                                || ei.Name == "Pressure"
                                || ei.Name == "BatteryVoltage"
                                || ei.Name == "PatientTemp")
                            {
                                extraData.Value1 = !String.IsNullOrEmpty(ei.Value) ? NumberUtil.LocalizeDecimalPoint(ei.Value) : "-";
                            }
                            else
                            {
                                extraData.Value1 = ei.Value.FormatEmptyStringWithDash();
                            }

                            // A trailing odd item is added on its own, so 3 items give rows (1,2)
                            // and (3 alone).
                            if (i == record.ExtraItems.Count())
                            {
                                recordDTO.ExtraData.Add(extraData);
                            }
                        }
                        else
                        {
                            // The even item fills the second column of the row opened by the
                            // previous item.
                            extraData.Label2 = ei.DisplayName;

                            if (ei.Name == "Temperature"
                                || ei.Name == "Pressure"
                                || ei.Name == "Voltage"
                                || ei.Name == "InstrumentTemp"
                                || ei.Name == "Pressure"
                                || ei.Name == "BatteryVoltage"
                                || ei.Name == "PatientTemp")
                            {
                                extraData.Value2 = !String.IsNullOrEmpty(ei.Value) ? NumberUtil.LocalizeDecimalPoint(ei.Value) : "-";
                            }
                            else
                            {
                                extraData.Value2 = ei.Value.FormatEmptyStringWithDash();
                            }

                            recordDTO.ExtraData.Add(extraData);
                        }
                    }
                }
                else
                {
                    // Without extra items a single no-info row is shown.
                    recordDTO.ExtraData = new List<NotesDataDTO>();
                    recordDTO.ExtraData.Add(new NotesDataDTO { Label1 = TestRecordLabelConstants.NoInfoToDisplay });
                }

                // A critical notification section is added only when the record has a critical
                // note; otherwise CriticalNotifications is left unset.
                if (record.CriticalNote != null)
                {
                    recordDTO.CriticalNotifications = new List<CriticalNotificationDTO>();
                    CriticalNotificationDTO criticalNotification = new CriticalNotificationDTO();
                    criticalNotification.PatientName = record.CriticalNote.PatientFullName;
                    criticalNotification.NotificationCaregiver = record.CriticalNote.NotifiedCareGiver;
                    criticalNotification.Comment = record.CriticalNote.Comment;
                    // Only a ReadBack value of true gives Yes.
                    criticalNotification.ReadBack = record.CriticalNote.ReadBack == true ? CommonLabelConstants.Yes : CommonLabelConstants.No;

                    DateTimeOffset minDTT = DateTimeOffset.MinValue;
                    // DateTimeOffset.MinValue marks an unset notification time; then the
                    // user-entered text is used if present, and if both are missing
                    // NotificationTime stays unset.
                    if (record.CriticalNote.NotifiedDTTM != minDTT)
                    {
                        criticalNotification.NotificationTime = DateUtilities.ConvertToDateTimeString(record.CriticalNote.NotifiedDTTM);
                    }
                    else if (record.CriticalNote.NotifedDTTUserAction != null)
                    {
                        criticalNotification.NotificationTime = record.CriticalNote.NotifedDTTUserAction;
                    }

                    recordDTO.CriticalNotifications.Add(criticalNotification);
                }

                AuditTrailMgr auditTrailMgr = new AuditTrailMgr();
                bool total;
                string strRstRemRecords;
                // The audit trail is loaded for the "PatientTest" category and this record's ID,
                // with "All" for the other criteria; the two out values are not used.
                IList<AuditTrailDDO> history = auditTrailMgr.LoadSystemAuditTrail("All", "All", "PatientTest", "All", "All", record.ID.ToString(), out total, out strRstRemRecords);

                // Each audit entry becomes one item with time, login, runtime label of the event
                // name, and details produced by SetDetails; with no history AuditTrails stays
                // unset.
                if (history != null && history.Count > 0)
                {
                    recordDTO.AuditTrails = new List<AuditTrailItemDTO>();
                    foreach (AuditTrailDDO ddo in history)
                    {
                        AuditTrailItemDTO atDTO = new AuditTrailItemDTO();
                        atDTO.Time = ddo.CreateTime.ConvertToDateTimeString().FormatEmptyStringWithDash();
                        atDTO.UpdatedBy = ddo.UserLogin.FormatEmptyStringWithDash();
                        atDTO.Action = LabelMgr.GetRuntimeLabel(ddo.EventName).FormatEmptyStringWithDash();
                        atDTO.Detail = CommonLogicMgr.SetDetails(ddo.Detail);
                        recordDTO.AuditTrails.Add(atDTO);
                    }
                }

                // Only piccolo xpress records get an instrument QC section, built as one item from
                // the record.
                if (record.DeviceModelName == "piccolo xpress")
                {
                    recordDTO.PiccoloInstumentQC = new List<PiccoloInstrumentQCDTO>();
                    PatientTestConverter testConverter = new PatientTestConverter();
                    recordDTO.PiccoloInstumentQC.Add(testConverter.GetIQCItems(record));
                }

                if (record.DeviceModelName == "piccolo xpress")
                {
                    IList<TestAnnotationDDO> tempList = null;

                    if (record.TestAnnotations != null && record.TestAnnotations.Count > 0)
                    {
                        tempList = null;
                        // Panel notes are the "CMT" annotations described as "PanelNotes"; when
                        // none exist a single no-info row is shown.
                        tempList = record.TestAnnotations.Where(c => c.Type == "CMT" && c.Description == "PanelNotes").ToList();
                        if (tempList != null && tempList.Count() > 0)
                        {
                            recordDTO.PanelNotes = new List<NotesDTO>();
                            foreach (TestAnnotationDDO statAnn in tempList)
                            {
                                NotesDTO statNotesData = new NotesDTO();
                                statNotesData.Name = statAnn.Name.FormatEmptyStringWithDash();
                                statNotesData.Value = statAnn.Value.FormatEmptyStringWithDash();

                                recordDTO.PanelNotes.Add(statNotesData);
                            }
                        }
                        else
                        {
                            recordDTO.PanelNotes = new List<NotesDTO>();
                            recordDTO.PanelNotes.Add(new NotesDTO { Name = TestRecordLabelConstants.NoInfoToDisplay });
                        }
                    }
                    else
                    {
                        recordDTO.PanelNotes = new List<NotesDTO>();
                        recordDTO.PanelNotes.Add(new NotesDTO { Name = TestRecordLabelConstants.NoInfoToDisplay });
                    }
                }

                if (record.DeviceModelName == "piccolo xpress")
                {
                    IList<TestAnnotationDDO> tempList = null;

                    if (record.TestAnnotations != null && record.TestAnnotations.Count > 0)
                    {
                        tempList = null;
                        // Analyte notes are the "CMT" annotations described as "AnalyteNotes",
                        // with the same no-info fallback.
                        tempList = record.TestAnnotations.Where(c => c.Type == "CMT" && c.Description == "AnalyteNotes").ToList();
                        if (tempList != null && tempList.Count() > 0)
                        {
                            recordDTO.AnalyteNotes = new List<NotesDTO>();
                            foreach (TestAnnotationDDO statAnn in tempList)
                            {
                                NotesDTO analyteNotesData = new NotesDTO();
                                analyteNotesData.Name = statAnn.Name.FormatEmptyStringWithDash();
                                analyteNotesData.Value = statAnn.Value.FormatEmptyStringWithDash();

                                recordDTO.AnalyteNotes.Add(analyteNotesData);
                            }
                        }
                        else
                        {
                            recordDTO.AnalyteNotes = new List<NotesDTO>();
                            recordDTO.AnalyteNotes.Add(new NotesDTO { Name = TestRecordLabelConstants.NoInfoToDisplay });
                        }
                    }
                    else
                    {
                        recordDTO.AnalyteNotes = new List<NotesDTO>();
                        recordDTO.AnalyteNotes.Add(new NotesDTO { Name = TestRecordLabelConstants.NoInfoToDisplay });
                    }
                }
            }

            // For a null record the DTO is returned with no fields set.
            return recordDTO;
        }
        #endregion

        #endregion
    }
}
