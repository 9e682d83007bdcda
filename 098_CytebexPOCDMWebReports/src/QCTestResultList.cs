/*
 * Builds the rows for two QC test reports from loosely named request filters. GetQCTestResultList
 * reads the location, date range and user from the filters, adds the user's saved combo filters,
 * runs one search and maps each record to a list row through DDOs2DTOs and DDO2DTO.
 * GetQCTestResult runs one detail search per record ID in a "~"-separated list and maps each
 * record through QCTestRecordDDO2DTO, which also fills control, cartridge, software and test-item
 * details. When a search finds nothing, both entry points return a single row that holds only the
 * header fields (company contact data, creator, creation time), so the report still has something
 * to render. The class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities;
using System.Data.Objects;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.WebReports
{
    public class QCTestResultList
    {
        #region Method

        /// <summary>
        /// Returns one row per matching QC record, or one header-only row when none match. Every
        /// row repeats the same header values (dates, location, legend, company data, total count).
        /// </summary>
        public static List<QCTestResultListDTO> GetQCTestResultList(List<FilterDO> filters)
        {
            // A new accessor and request are created on each call, so filters added below never
            // carry over to another report run.
            DataAccessor da = new DataAccessor();
            List<QCTestRecordDDO> ddoList = new List<QCTestRecordDDO>();
            DataRequest<QCTestRecordDDO> request = new DataRequest<QCTestRecordDDO>();
            string loginName = null;
            long? locationID = null;
            string locationName = null;
            // Both dates default to the current time, so a call without StartDate or EndDate
            // filters searches a range that starts and ends now.
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            List<string> organizationInfo = null;
            // Filter names are matched without regard to case, so "locationid" and "LocationID"
            // are treated the same. Names not listed here are ignored in this loop but can still
            // match a combo filter below.
            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    locationID = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "StartDate".ToUpper())
                {
                    startDate = DateUtilities.ConvertToDateTime(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "EndDate".ToUpper())
                {
                    endDate = DateUtilities.ConvertToDateTime(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    loginName = filter.ItemValues;
                }
            }

            // The returned list is read by position below: 0 company name, 1 address, 2 phone, 3
            // fax, 4 web address.
            organizationInfo = CommonLogicMgr.GetOrganizationContactInfoList();
            // Unlike GetQCTestResult, the list report shows the location through
            // BuildLocationHierarchy rather than the location's own name.
            locationName = CommonLogicMgr.BuildLocationHierarchy(locationID);
            FilterMgr filterSrv = new FilterMgr();
            // Loads the QC report filter configuration saved for this login. Its combo filters say
            // which incoming filter names act as extra search conditions.
            QCRecordFilterConfigDO filterConfig = filterSrv.LoadFilterConfig<QCRecordFilterConfigDO>(loginName, FilterMgr.FilterFunctonType.QCReport.ToString(), false);
            string filterLegend = String.Empty;
            // A combo filter is applied only when an incoming filter has exactly the same name;
            // this match is case-sensitive, unlike the loop above. Each match takes the incoming
            // values, becomes its own group in the request, and adds its text to the legend.
            foreach (FilterDO comboFilter in filterConfig.CombFilters)
            {
                foreach (FilterDO f in filters)
                {
                    if (comboFilter.Name == f.Name)
                    {
                        comboFilter.ItemValues = f.ItemValues;
                        request.FilterList.Add(new List<BaseDO>() { comboFilter });
                        filterLegend += FilterMgr.BuildFilterLegend(comboFilter);
                    }
                }
            }

            // The "filters applied" label is added only when at least one combo filter matched.
            // With no match the legend stays empty, and the report shows an empty string for it
            // rather than a dash.
            if (filterLegend != "")
            {
                filterLegend = FilterLabelConstant.FilterApplied_Label + " " + filterLegend;
            }

            // Location, date range and the Excluded flag are always added, each as a separate
            // group, on top of any combo filters.
            QCRecordFilterDef filterCollection = new QCRecordFilterDef();
            FilterDO locationPKIDFilter = filterCollection.LocationPKID;
            locationPKIDFilter.ItemValues = locationID.ToString();
            request.FilterList.Add(new List<BaseDO>() { locationPKIDFilter });
            // The saved date-range filter is reused, and its dates are replaced by the range read
            // from the request.
            DateRangeFilterDO dRangeTestDateFilter = filterConfig.DateRangeFilter;
            dRangeTestDateFilter.StartDate = startDate;
            dRangeTestDateFilter.EndDate = endDate;
            request.FilterList.Add(new List<BaseDO>() { dRangeTestDateFilter });
            FilterDO excludedFilter = filterCollection.Excluded;
            // Excluded is always fixed to "0", so every search carries this condition whatever
            // filters arrive.
            excludedFilter.ItemValues = "0";
            request.FilterList.Add(new List<BaseDO>() { excludedFilter });
            request.LoginName = loginName;
            // Marks the search as a report request. GetQCTestResult sets the same flag.
            request.IsReport = true;

            // The result count is passed down as TotalRecords, so each row shows the full number
            // of matches, e.g. 37 on each of 37 rows.
            ddoList = da.Search<QCTestRecordDDO>(request);

            List<QCTestResultListDTO> ddtoList = new List<QCTestResultListDTO>();
            if (ddoList != null && ddoList.Count > 0)
            {
                ddtoList = DDOs2DTOs(ddoList, startDate, endDate, locationName, filterLegend, organizationInfo, loginName, ddoList.Count);
            }
            else if (ddtoList.Count == 0)
            {
                QCTestResultListDTO empty = new QCTestResultListDTO();
                // Company fields are filled only when contact data exists; otherwise they stay at
                // the DTO's defaults.
                if (organizationInfo != null && organizationInfo.Count > 0)
                {
                    empty.CompanyName = organizationInfo[0].FormatEmptyStringWithDash();
                    empty.Address = organizationInfo[1].FormatEmptyStringWithDash();
                    empty.Phone = organizationInfo[2].FormatEmptyStringWithDash();
                    empty.Fax = organizationInfo[3].FormatEmptyStringWithDash();
                    empty.WebAddress = organizationInfo[4].FormatEmptyStringWithDash();
                }
                empty.StartDate = DateUtilities.ConvertToDateString(startDate).FormatEmptyStringWithDash();
                empty.EndDate = DateUtilities.ConvertToDateString(endDate).FormatEmptyStringWithDash();
                empty.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                empty.Location = locationName.FormatEmptyStringWithDash();
                empty.ComboFilter = filterLegend.FormatNullStringWithEmpty();
                empty.CreatedBY = loginName.FormatEmptyStringWithDash();
                ddtoList.Add(empty);
            }

            return ddtoList;
        }
        /// <summary>
        /// Returns detail rows for the record IDs given in the TestrecordPKID filter. The rows are
        /// sorted by test time, newest first, or there is one header-only row when no record is
        /// found.
        /// </summary>
        public static List<QCTestResultDTO> GetQCTestResult(List<FilterDO> filters)
        {
            DataAccessor da = new DataAccessor();
            List<QCTestResultDTO> ddtoList = new List<QCTestResultDTO>();
            DataRequest<QCTestRecordDDO> request = new DataRequest<QCTestRecordDDO>();
            string loginName = null;
            long? locationID = null;
            string locationName = null;
            string testrecordPKID = null;
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            List<string> organizationInfo = null;
            // The same case-insensitive name matching as the list report, plus TestrecordPKID,
            // which holds the IDs to load.
            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    locationID = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "StartDate".ToUpper())
                {
                    startDate = DateUtilities.ConvertToDateTime(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "EndDate".ToUpper())
                {
                    endDate = DateUtilities.ConvertToDateTime(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    loginName = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == "TestrecordPKID".ToUpper())
                {
                    testrecordPKID = filter.ItemValues;
                }
            }

            organizationInfo = CommonLogicMgr.GetOrganizationContactInfoList();

            string[] separators ={ "~" };
            // Looks up the location's plain name by ID. MergeOption.OverwriteChanges makes the
            // query reload the entity values from the database instead of keeping cached ones.
            var location = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locationID).FirstOrDefault();
            if (location != null)
            {
                locationName = location.Name;
            }
            QCRecordFilterDef filterCollection = new QCRecordFilterDef();
            // No search runs when the ID list is null or empty, and the call then falls through to
            // the placeholder row.
            if (testrecordPKID != null && testrecordPKID != "")
            {
                // Empty entries are dropped, so "12~~34~" becomes ["12","34"] and is rejoined as
                // "12~34". That gives two searches, and each resulting row reports TotalRecords 2.
                string[] testrecordPKIDs = testrecordPKID.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                testrecordPKID = string.Join("~", testrecordPKIDs);
                for (int n = 0; n < testrecordPKIDs.Length; n++)
                {
                    // The filter list is replaced on every pass, so each search carries only the
                    // current ID filter and none from earlier passes.
                    request.FilterList = new List<List<BaseDO>>();
                    FilterDO idFilter = filterCollection.IDFilter;
                    idFilter.ItemValues = testrecordPKIDs[n].ToString();
                    request.FilterList.Add(new List<BaseDO>() { idFilter });
                    // Asks the search for test items, extra items and test annotations as well,
                    // because QCTestRecordDDO2DTO reads all three.
                    List<DetailFunctionType> retrievedFunList = new List<DetailFunctionType>();
                    retrievedFunList.Add(DetailFunctionType.TestItem);
                    retrievedFunList.Add(DetailFunctionType.ExtraItem);
                    retrievedFunList.Add(DetailFunctionType.TestAnnotation);
                    request.RequestType = DataRequestType.ByRetrievedFunctions;
                    request.RequestedFuncList = retrievedFunList;
                    request.LoginName = loginName;
                    request.IsReport = true;
                    var ddoList = da.Search<QCTestRecordDDO>(request).ToList();
                    foreach (var ddo in ddoList)
                    {
                        // TotalRecords is the number of IDs asked for, not the number of records
                        // found. If only one of two IDs exists, the single row still shows 2.
                        QCTestResultDTO ddto = QCTestRecordDDO2DTO(ddo, organizationInfo, loginName, testrecordPKIDs.Count());
                        ddtoList.Add(ddto);
                    }
                }
            }
            // The placeholder row has no control, cartridge or test data, only company data,
            // creation time and creator.
            if (ddtoList.Count == 0)
            {
                QCTestResultDTO empty = new QCTestResultDTO();
                if (organizationInfo != null && organizationInfo.Count > 0)
                {
                    empty.CompanyName = organizationInfo[0].FormatEmptyStringWithDash();
                    empty.Address = organizationInfo[1].FormatEmptyStringWithDash();
                    empty.Phone = organizationInfo[2].FormatEmptyStringWithDash();
                    empty.Fax = organizationInfo[3].FormatEmptyStringWithDash();
                    empty.WebAddress = organizationInfo[4].FormatEmptyStringWithDash();
                }
                empty.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                empty.CreatedBY = loginName.FormatEmptyStringWithDash();
                ddtoList.Add(empty);
            }

            // Sorting is done after all searches, so the order of IDs in the filter does not
            // decide the order of rows.
            return ddtoList.OrderByDescending(c => c.TestDTT).ToList();
        }
        /// <summary>
        /// Maps each record in order through DDO2DTO with the same shared header values. A null or
        /// empty list gives an empty result.
        /// </summary>
        public static List<QCTestResultListDTO> DDOs2DTOs(List<QCTestRecordDDO> recordList, DateTime? StartDate, DateTime? EndDate, string LocationName, string ComboFilterLegend, List<String> InfoList, string userId, long TotalRecords)
        {
            List<QCTestResultListDTO> qctDTOList = new List<QCTestResultListDTO>();
            if (recordList != null && recordList.Count > 0)
            {
                foreach (var record in recordList)
                {
                    qctDTOList.Add(DDO2DTO(record, StartDate, EndDate, LocationName, ComboFilterLegend, InfoList, userId, TotalRecords));
                }
            }
            return qctDTOList;
        }
        /// <summary>
        /// Builds one list-report row. A null record gives a row with every field left at the DTO's
        /// defaults.
        /// </summary>
        public static QCTestResultListDTO DDO2DTO(QCTestRecordDDO record, DateTime? StartDate, DateTime? EndDate, string LocationName, string ComboFilterLegend, List<String> InfoList, string userId, long TotalRecords)
        {
            QCTestResultListDTO qctDTO = new QCTestResultListDTO();
            if (record != null)
            {
                qctDTO.StartDate = DateUtilities.ConvertToDateString(StartDate).FormatEmptyStringWithDash();
                qctDTO.EndDate = DateUtilities.ConvertToDateString(EndDate).FormatEmptyStringWithDash();
                qctDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                qctDTO.Location = LocationName.FormatEmptyStringWithDash();
                qctDTO.ComboFilter = ComboFilterLegend.FormatNullStringWithEmpty();
                qctDTO.DeviceModel = record.DeviceModelDescription.FormatEmptyStringWithDash();
                qctDTO.DeviceSerialNo = record.SerialID.FormatEmptyStringWithDash();
                // The cartridge name goes through the label lookup only when the record flags it
                // as localizable; otherwise the stored name is shown as is.
                qctDTO.Cartridge = record.CartridgeTypeNameLocalizeable == true ? LabelMgr.GetRuntimeLabel(record.CartridgeTypeName).FormatEmptyStringWithDash() : record.CartridgeTypeName.FormatEmptyStringWithDash();
                qctDTO.TestLocation = CommonLabelConstants.OutputLocationDisplay(record.Location).FormatEmptyStringWithDash();
                qctDTO.TestTime = DateUtilities.ConvertToDateTimeString(record.TestTime).FormatEmptyStringWithDash();
                qctDTO.OperatorName = record.OperatorName.FormatEmptyStringWithDash();
                qctDTO.OperatorID = record.OperatorID.FormatEmptyStringWithDash();
                qctDTO.TestType = LabelMgr.GetRuntimeLabel(record.TestTypeLabel).FormatEmptyStringWithDash();
                // For this model the status is the status label followed by the decision method,
                // e.g. Status with decision "Auto" gives "<status label>, <auto label>". A
                // decision that is neither Auto nor Manual leaves the text ending in ", ".
                if (record.DeviceModelName == "i-STAT500")
                {
                    string method = string.Empty;
                    if (record.StatusDecision == ResultStatusDecision.Auto.ToString())
                    {
                        method = TestRecordLabelConstants.DecisionMethod_Auto;
                    }
                    else if (record.StatusDecision == ResultStatusDecision.Manual.ToString())
                    {
                        method = TestRecordLabelConstants.DecisionMethod_Manual;
                    }
                    qctDTO.ResultStatus = (LabelMgr.GetRuntimeLabel(record.Status) + ", " + method).FormatEmptyStringWithDash();
                }
                else
                {
                    // Other models show a localized label only for statuses found in
                    // LocalizeableResultStatus, and the raw status text for any other status.
                    if (TestRecordConstants.LocalizeableResultStatus.ContainsKey(record.Status))
                    {
                        qctDTO.ResultStatus = LabelMgr.GetRuntimeLabel(TestRecordConstants.LocalizeableResultStatus[record.Status]).FormatEmptyStringWithDash();
                    }
                    else
                    {
                        qctDTO.ResultStatus = record.Status.FormatEmptyStringWithDash();
                    }
                }
                qctDTO.ControlLevel = record.QCLevel.FormatEmptyStringWithDash();
                qctDTO.TotalRecords = TotalRecords.ToString().FormatEmptyStringWithDash();
                qctDTO.CreatedBY = userId;
                // The same position-based reading of the contact list as in GetQCTestResultList.
                if (InfoList != null && InfoList.Count > 0)
                {
                    qctDTO.CompanyName = InfoList[0].FormatEmptyStringWithDash();
                    qctDTO.Address = InfoList[1].FormatEmptyStringWithDash();
                    qctDTO.Phone = InfoList[2].FormatEmptyStringWithDash();
                    qctDTO.Fax = InfoList[3].FormatEmptyStringWithDash();
                    qctDTO.WebAddress = InfoList[4].FormatEmptyStringWithDash();
                }
            }

            return qctDTO;
        }
        /// <summary>
        /// Builds one detail-report row. GetGroupedTestItems and ProcessTestItems are the only
        /// parts that read the record's test items. A null record gives a row with every field left
        /// at the DTO's defaults.
        /// </summary>
        public static QCTestResultDTO QCTestRecordDDO2DTO(QCTestRecordDDO record, List<String> InfoList, string userId, long TotalRecords)
        {
            QCTestResultDTO qCTestResultDTO = new QCTestResultDTO();
            if (record != null)
            {
                qCTestResultDTO.CurrentDateTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                qCTestResultDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                qCTestResultDTO.TotalRecords = TotalRecords.ToString().FormatEmptyStringWithDash();
                qCTestResultDTO.CreatedBY = userId.FormatEmptyStringWithDash();
                if (InfoList != null && InfoList.Count > 0)
                {
                    qCTestResultDTO.CompanyName = InfoList[0].FormatEmptyStringWithDash();
                    qCTestResultDTO.Address = InfoList[1].FormatEmptyStringWithDash();
                    qCTestResultDTO.Phone = InfoList[2].FormatEmptyStringWithDash();
                    qCTestResultDTO.Fax = InfoList[3].FormatEmptyStringWithDash();
                    qCTestResultDTO.WebAddress = InfoList[4].FormatEmptyStringWithDash();
                }
                // Dash defaults are written first. ControlExpirationDate keeps its dash when no
                // date can be found below.
                qCTestResultDTO.ControlLot = "-";
                qCTestResultDTO.ControlLevel = "-";
                qCTestResultDTO.ControlExpirationDate = "-";
               // The control lot shown on the report is taken from the record's sample ID.
               qCTestResultDTO.ControlLot = record.SampleID.FormatEmptyStringWithDash(); 
                // For this model the control expiry comes from the cached QC file definition. A
                // missing definition ID, a cache miss or a null date leaves "-".
                if (record.DeviceModelName == "i-STAT500")
                {
                    if (record.QCFileDefPKID != null)
                    {
                        CachedQCFileDefDTO cachedQc = AppCacheMgr.GetInstance().GetCachedQCFile(Convert.ToInt64(record.QCFileDefPKID));
                        if (cachedQc != null)
                        {
                            qCTestResultDTO.ControlExpirationDate = cachedQc.ControlExpiredDate != null ? DateUtilities.ConvertToDateString(cachedQc.ControlExpiredDate).ToString() : "-";
                        }
                    }
                }
                else
                {
                    // Other models read the expiry straight from the record, with "-" when it is
                    // null.
                    qCTestResultDTO.ControlExpirationDate = (record.ControlExpiredDate == null ? "-" : DateUtilities.ConvertToDateString(record.ControlExpiredDate)).FormatEmptyStringWithDash();
                }
                qCTestResultDTO.ControlLevel = record.QCLevel.FormatEmptyStringWithDash();
                qCTestResultDTO.CartridgeName = "-";
                qCTestResultDTO.CartridgeLotNo = "-";
                qCTestResultDTO.CartridgeExpiringDate = "-";
                qCTestResultDTO.CartridgeName = record.CartridgeTypeNameLocalizeable == true ? (LabelMgr.GetRuntimeLabel(record.CartridgeTypeName).FormatEmptyStringWithDash()) : (record.CartridgeTypeName.FormatEmptyStringWithDash());
                qCTestResultDTO.CartridgeLotNo = record.CartridgeLotNum.FormatEmptyStringWithDash();
                // The cartridge expiry is shown only when the record has a date, and is "-"
                // otherwise.
                qCTestResultDTO.CartridgeExpiringDate = "-";
                if (record.CartridgeExpiredDate != null)
                {
                    qCTestResultDTO.CartridgeExpiringDate = DateUtilities.ConvertToDateString(record.CartridgeExpiredDate).FormatEmptyStringWithDash();
                }
                qCTestResultDTO.DeviceModelName = "-";
                qCTestResultDTO.DeviceSerialNo = "-";
                qCTestResultDTO.DeviceModelName = record.DeviceModelDescription.FormatEmptyStringWithDash();
                qCTestResultDTO.DeviceSerialNo = record.SerialID.FormatEmptyStringWithDash();
                qCTestResultDTO.QCType = LabelMgr.GetRuntimeLabel(record.TestTypeLabel).FormatEmptyStringWithDash();
                qCTestResultDTO.TestTime = DateUtilities.ConvertToDateTimeString(record.TestTime).FormatEmptyStringWithDash();
                // The raw test time is kept alongside the formatted text because GetQCTestResult
                // sorts the rows by it.
                qCTestResultDTO.TestDTT = record.TestTime;
                qCTestResultDTO.OperatorID = record.OperatorID.FormatEmptyStringWithDash();
                qCTestResultDTO.LISStatus = LabelMgr.GetRuntimeLabel(record.TransferStatus).FormatEmptyStringWithDash();
                qCTestResultDTO.TransferTime = DateUtilities.ConvertToDateTimeString(record.TransferTime).FormatEmptyStringWithDash();
                // Same status rule as in DDO2DTO: this model appends the decision method, and
                // other models use the localizable status table.
                if (record.DeviceModelName == "i-STAT500")
                {
                    string method = string.Empty;
                    if (record.StatusDecision == ResultStatusDecision.Auto.ToString())
                    {
                        method = TestRecordLabelConstants.DecisionMethod_Auto;
                    }
                    else if (record.StatusDecision == ResultStatusDecision.Manual.ToString())
                    {
                        method = TestRecordLabelConstants.DecisionMethod_Manual;
                    }
                    qCTestResultDTO.ResultStatus = (LabelMgr.GetRuntimeLabel(record.Status) + ", " + method).FormatEmptyStringWithDash();
                }
                else
                {
                    if (TestRecordConstants.LocalizeableResultStatus.ContainsKey(record.Status))
                    {
                        qCTestResultDTO.ResultStatus = LabelMgr.GetRuntimeLabel(TestRecordConstants.LocalizeableResultStatus[record.Status]).FormatEmptyStringWithDash();
                    }
                    else
                    {
                        qCTestResultDTO.ResultStatus = record.Status.FormatEmptyStringWithDash();
                    }
                }
                // Both fields start as "-" and stay that way unless a source below supplies a
                // value.
                qCTestResultDTO.eVASName = "-";
                qCTestResultDTO.CLEWSoftware = "-";
                if (record.DeviceModelName == "i-STAT500")
                {
                    // For control and cal-ver control tests on this model, the eVAS name is read
                    // from the semicolon-separated comment. Any segment containing "EVAS" in any
                    // case counts, and the last such segment wins, e.g. "a;eVAS-7;b" gives
                    // "eVAS-7".
                    if (record.TestTypeName == "CONTROL" || record.TestTypeName == "CALVER_CONTROL")
                    {

                        if (!string.IsNullOrEmpty(record.Comment))
                        {
                            string[] items = null;
                            string[] separators ={ ";" };
                            items = record.Comment.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                            if (items != null)
                            {
                                for (int k = 0; k < items.Length; k++)
                                {
                                    if (items[k].ToUpper().Contains("EVAS"))
                                    {
                                        qCTestResultDTO.eVASName = items[k];
                                    }
                                }
                            }
                        }
                    }
                    // The core software name comes from annotations of type "ENV" named
                    // "CoreSftName". When several match, the last one wins, and its value is shown
                    // without dash formatting.
                    if (record.TestAnnotations != null && record.TestAnnotations.Count > 0)
                    {
                        List<TestAnnotationDDO> processedAnnotations = record.TestAnnotations.Where(c => c.Type == "ENV").ToList();
                        if (processedAnnotations != null && processedAnnotations.Count > 0)
                        {
                            foreach (var ta in processedAnnotations)
                            {
                                if (ta.Name == "CoreSftName")
                                {
                                    qCTestResultDTO.CLEWSoftware = ta.Value;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Other models read both values from extra items. "Software" must match
                    // exactly, "EVASNAME" matches in any case, and later items overwrite earlier
                    // ones.
                    if (record.ExtraItems != null && record.ExtraItems.Count > 0)
                    {
                        foreach (var ei in record.ExtraItems)
                        {
                            if (ei.Name == "Software")
                            {
                                qCTestResultDTO.CLEWSoftware = ei.Value.FormatEmptyStringWithDash();
                            }
                            if (ei.Name.ToUpper() == "EVASNAME")
                            {
                                qCTestResultDTO.eVASName = ei.Value.FormatEmptyStringWithDash();
                            }
                        }
                    }
                }

                #region TestItem

                TestRecordProcessor testRecordProcessor = new TestRecordProcessor();
                // These three model names get their test items grouped first and then flattened.
                // Any other model goes through ProcessTestItems.
                if (record.DeviceModelName == "i-STAT300"
                    || record.DeviceModelName == "i-STAT500"
                    || record.DeviceModelName == "piccolo xpress")
                {
                    List<GroupedTestItemsDTO> gTestItems = testRecordProcessor.GetGroupedTestItems(record);
                    qCTestResultDTO.TestItems = testRecordProcessor.Convert2TestItems(gTestItems);
                }
                else
                {
                    // Passed as false so ProcessTestItems is not asked to report calculated
                    // fields.
                    bool reportCalcField = false;
                    qCTestResultDTO.TestItems = testRecordProcessor.ProcessTestItems(reportCalcField, record.TestItems);
                }

                #endregion
            }

            return qCTestResultDTO;
        }

        #endregion
    }
}
