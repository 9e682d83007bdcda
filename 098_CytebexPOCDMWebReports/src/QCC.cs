/*
 * Builds quality-check count report rows. GetQCC gives one row per location and operator pair, and
 * GetQCCByLocation gives one row per location. Both turn the request's name/value filters into a
 * quality-check record search, sort the results so each group is contiguous, and walk them once
 * with running counters that QCCLookup raises per failure category. When a group ends, a second
 * count query over data-log test records for that group supplies the figure that DDO2DTO divides
 * by for the row's percentage. An empty search still yields one row holding only header fields,
 * and the single DataAccessor serves every query until it is disposed at the end.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Holds only static report builders; all counters and filter objects are locals of each call,
    /// so separate calls share no running state.
    /// </summary>
    public class QCC
    {
        /// <summary>
        /// Returns one QCCDTO per distinct location and operator among quality-check records that
        /// have an OperatorPKID, in location then operator order, or a single header-only row when
        /// none match. Missing StartDate or EndDate filters leave the date at the moment of the
        /// call.
        /// </summary>
        public static List<QCCDTO> GetQCC(List<FilterDO> filters)
        {
            //Get the filter configuration
            DataAccessor da = new DataAccessor();
            List<QCCReport4CountDDO> QCCList = new List<QCCReport4CountDDO>();
            // Collects every filter for the quality-check search; each filter is added as its own
            // one-element inner list of FilterList.
            DataRequest<QCCReport4CountDDO> qccFilterDDO = new DataRequest<QCCReport4CountDDO>();
            // Reused for every group's data-log count; its FilterList is replaced before each
            // count so a group never inherits the previous group's filters.
            DataRequest<DataLogTestRecordDDO> dataLogFilterDDO = new DataRequest<DataLogTestRecordDDO>();

            string loginName = null;
            long? locationPKID = null;
            string locationName = null;
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            // Holds the last record of the group being accumulated; its ids choose the data-log
            // count and fill the row's id and name fields when the group closes.
            QCCReport4CountDDO preQCC = null;
            List<string> InfoList = null;

            string deviceModelPKID = null;

            foreach (FilterDO filter in filters)
            {
                // Names are compared after ToUpper, so "locationid" and "LocationID" both match; a
                // later filter with the same name overwrites an earlier one.
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    // Convert.ToInt64 throws FormatException on non-numeric text and returns 0 for
                    // a null string.
                    locationPKID = Convert.ToInt64(filter.ItemValues);
                }

                else if (filter.Name.ToUpper() == "StartDate".ToUpper())
                {
                    startDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == "EndDate".ToUpper())
                {
                    endDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    loginName = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == "DeviceModelPKID".ToUpper())
                {
                    deviceModelPKID = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == "OperatorPKID".ToUpper())
                {
                    var k = filter.ItemValues;
                }

            }
            // Organization contact lines for the report header, read by index 0 to 4 further down.
            InfoList = CommonLogicMgr.GetOrganizationContactInfoList();
            // Resolved once from the requested location and written unchanged into every row, not
            // recomputed per group.
            locationName = CommonLogicMgr.BuildLocationHierarchy(locationPKID);

            IFilterMgr filterMgr = new FilterMgr();
            // Loads this login's saved quality-check filter setup; its CombFilters and
            // DateRangeFilter objects are filled in below and then handed to the search.
            QualityCheckRecordFilterConfigDO qcFilterConfig = 
                filterMgr.LoadFilterConfig<QualityCheckRecordFilterConfigDO>(loginName, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString(), false);

            QualityCheckRecordFilterDef filterDef = new QualityCheckRecordFilterDef();
            // A second saved setup, for data-log records, supplies the date range filter object
            // used in each per-group count.
            DataLogRecordFilterConfigDO dataLogFilterConfig =
                filterMgr.LoadFilterConfig<DataLogRecordFilterConfigDO>(loginName, FilterMgr.FilterFunctonType.DataLogRecord.ToString(), false);

            DataLogRecordFilterDef dataLogFilterDef = new DataLogRecordFilterDef();

            string ComboFilterLegend = "";
            // Only configured combo filters whose names equal a request filter's name exactly
            // (case-sensitive here) are applied; each match copies the request value into the
            // configured filter, adds it to the search and extends the legend. Request filters
            // with no configured counterpart are not added by this loop.
            foreach (FilterDO ft in qcFilterConfig.CombFilters)
            {
                foreach (FilterDO filter in filters)
                {
                    if (ft.Name == filter.Name)
                    {
                        ft.ItemValues = filter.ItemValues;
                        qccFilterDDO.FilterList.Add(new List<BaseDO>() { ft });
                        ComboFilterLegend += FilterMgr.BuildFilterLegend(ft);
                    }
                }

            }

            // The applied-filters label is prefixed only when at least one combo filter matched,
            // so an empty legend stays empty.
            if (ComboFilterLegend != "")
            {
                ComboFilterLegend = FilterLabelConstant.FilterApplied_Label + " " + ComboFilterLegend;
            }

            FilterDO LocationPKIDFilter = filterDef.LocationPKID;
            // If no LocationID filter was sent, locationPKID has no value and ToString on the
            // empty nullable yields an empty string.
            LocationPKIDFilter.ItemValues = locationPKID.ToString();
            qccFilterDDO.FilterList.Add(new List<BaseDO>() { LocationPKIDFilter });

            // The configured date range object is updated in place with the request dates before
            // it joins the search.
            DateRangeFilterDO dateRangeFilter = qcFilterConfig.DateRangeFilter;
            dateRangeFilter.StartDate = startDate;
            dateRangeFilter.EndDate = endDate;

            qccFilterDDO.FilterList.Add(new List<BaseDO>() { dateRangeFilter });
            qccFilterDDO.LoginName = loginName;
            qccFilterDDO.IsReport = true;

            // Records without an OperatorPKID are dropped, and sorting by location then operator
            // puts every location/operator pair into one contiguous run, which the single-pass
            // grouping below depends on; a pair split across runs would produce more than one row.
            QCCList = da.Search(qccFilterDDO)
                .Where(c => c.OperatorPKID.HasValue)
                .OrderBy(c => c.LocationPKID)
                .ThenBy(c => c.OperatorPKID)
                .ToList();

            List<QCCDTO> result = new List<QCCDTO>();

            // Both start null, so the first record always joins the still-empty first group
            // instead of closing one.
            long? preLocationPKID = null;
            long? preOperatorPKID = null;

            // TotalCartridgesCounter counts every record in the current group; the eight category
            // counters count records per QCCCodeTypeKey, so their sum can fall below the total
            // when a key matches none of them.
            long TotalCartridgesCounter = 0;
            long CartridgeHandlingCounter = 0;
            long InsufficientSampleCounter = 0;
            long OverfilledCartridgeCounter = 0;
            long UnablePositionCounter = 0;
            long UnderfilledCartridgeCounter = 0;
            long EnvironmentCounter = 0;
            long OtherCounter = 0;
            long ThermalContactCounter = 0;

            foreach (QCCReport4CountDDO QCC in QCCList)
            {
                // A record continues the current group when its location and operator equal the
                // previous record's; the null checks hold only before the first record has been
                // read.
                if ((QCC.LocationPKID == preLocationPKID || preLocationPKID == null) && (QCC.OperatorPKID == preOperatorPKID || preOperatorPKID == null))
                {
                    preQCC = QCC;
                    TotalCartridgesCounter = TotalCartridgesCounter + 1;

                    QCCLookup(ref CartridgeHandlingCounter,
                                  ref InsufficientSampleCounter, ref OverfilledCartridgeCounter, ref UnablePositionCounter, ref UnderfilledCartridgeCounter,
                                  ref EnvironmentCounter, ref OtherCounter, ref ThermalContactCounter, QCC);
                }
                else
                {

                    // Group break: the previous run is complete, so its row is built before the
                    // current record opens a new run. The filter list is replaced rather than
                    // appended to, so no filter from the last group remains.
                    dataLogFilterDDO.FilterList = new List<List<BaseDO>>();
                    // The device-model filter is added only when the request carried one;
                    // otherwise the count spans all device models.
                    if (deviceModelPKID != null)
                    {
                        FilterDO DeviceModelPKIDFilter = dataLogFilterDef.DeviceModelPKID;
                        DeviceModelPKIDFilter.ItemValues = deviceModelPKID;
                        dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { DeviceModelPKIDFilter });
                    }


                    FilterDO OperatorPKIDFilter = dataLogFilterDef.OperatorPKID;
                    // preQCC is still the last record of the finished group, so its operator and
                    // location select that group's data-log records.
                    OperatorPKIDFilter.ItemValues = preQCC.OperatorPKID.ToString();
                    dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { OperatorPKIDFilter });

                    FilterDO LocationPKIDFilter2 = dataLogFilterDef.LocationPKID;
                    LocationPKIDFilter2.ItemValues = preQCC.LocationPKID.ToString();
                    dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { LocationPKIDFilter2 });

                    DateRangeFilterDO dateRangeFilter2 = dataLogFilterConfig.DateRangeFilter;
                    dateRangeFilter2.StartDate = startDate;
                    dateRangeFilter2.EndDate = endDate;

                    dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { dateRangeFilter2 });
                    dataLogFilterDDO.LoginName = loginName;
                    dataLogFilterDDO.IsReport = true;



                    // Number of data-log test records for the finished group's operator, location,
                    // date range and optional device model.
                    long PatientCounter = da.SearchCount(dataLogFilterDDO);

                    // Arguments map by position: PatientCounter fills DDO2DTO's
                    // TotalCartridgesCounter parameter and this group's record count fills
                    // TotalQualityCheckCounter, so the row's percentage is records over data-log
                    // count; for example 3 records against 40 data-log records gives 7.5 %.
                    result.Add(DDO2DTO(preQCC, startDate, endDate, locationName, ComboFilterLegend, PatientCounter, TotalCartridgesCounter, CartridgeHandlingCounter,
                                  InsufficientSampleCounter, OverfilledCartridgeCounter, UnablePositionCounter, UnderfilledCartridgeCounter,
                                  EnvironmentCounter, OtherCounter, ThermalContactCounter, InfoList, loginName));
                    // The current record opens the new group, so the total restarts at 1 rather
                    // than 0 and the category counters restart at 0 before that record is
                    // classified.
                    preQCC = QCC;
                    TotalCartridgesCounter = 1;
                    CartridgeHandlingCounter = 0;
                    InsufficientSampleCounter = 0;
                    OverfilledCartridgeCounter = 0;
                    UnablePositionCounter = 0;
                    UnderfilledCartridgeCounter = 0;
                    EnvironmentCounter = 0;
                    OtherCounter = 0;
                    ThermalContactCounter = 0;

                    QCCLookup(ref CartridgeHandlingCounter,
                                  ref InsufficientSampleCounter, ref OverfilledCartridgeCounter, ref UnablePositionCounter, ref UnderfilledCartridgeCounter,
                                  ref EnvironmentCounter, ref OtherCounter, ref ThermalContactCounter, QCC);

                }
                // Updated after every record, whether it joined or opened a group, so the next
                // comparison is made against this record.
                preLocationPKID = QCC.LocationPKID;
                preOperatorPKID = QCC.OperatorPKID;
            }//end of foreach
            // The loop emits a group only when the next one begins, so the last group is flushed
            // here; preQCC is null only when the search returned no record with an operator.
            if (preQCC != null)
            {
                // Same count query as at a group break, built for the final group.
                dataLogFilterDDO.FilterList = new List<List<BaseDO>>();
                if (deviceModelPKID != null)
                {
                    FilterDO DeviceModelPKIDFilter = dataLogFilterDef.DeviceModelPKID;
                    DeviceModelPKIDFilter.ItemValues = deviceModelPKID;
                    dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { DeviceModelPKIDFilter });
                }

                FilterDO OperatorPKIDFilter = dataLogFilterDef.OperatorPKID;
                OperatorPKIDFilter.ItemValues = preQCC.OperatorPKID.ToString();
                dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { OperatorPKIDFilter });

                FilterDO LocationPKIDFilter2 = dataLogFilterDef.LocationPKID;
                LocationPKIDFilter2.ItemValues = preQCC.LocationPKID.ToString();
                dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { LocationPKIDFilter2 });

                DateRangeFilterDO dateRangeFilter2 = dataLogFilterConfig.DateRangeFilter;
                dateRangeFilter2.StartDate = startDate;
                dateRangeFilter2.EndDate = endDate;

                dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { dateRangeFilter2 });
                dataLogFilterDDO.LoginName = loginName;
                dataLogFilterDDO.IsReport = true;

                long PatientCounter = da.SearchCount(dataLogFilterDDO);


                result.Add(DDO2DTO(preQCC, startDate, endDate, locationName, ComboFilterLegend, PatientCounter, TotalCartridgesCounter, CartridgeHandlingCounter,
                                  InsufficientSampleCounter, OverfilledCartridgeCounter, UnablePositionCounter, UnderfilledCartridgeCounter,
                                  EnvironmentCounter, OtherCounter, ThermalContactCounter, InfoList, loginName));

            }

            // With no rows, a single row carrying only header fields (contact info, dates,
            // location, legend, creation time, user) is returned so the report still has data; its
            // count and id fields keep their QCCDTO defaults.
            if (result.Count == 0)
            {
                //no data return, build dummy dataset
                QCCDTO qccdto = new QCCDTO();

                //set the report title area
                if (InfoList != null && InfoList.Count >0)
                {
                    // Any non-empty InfoList is read at indexes 0 to 4, so it must hold at least
                    // five entries; fewer would throw ArgumentOutOfRangeException.
                    qccdto.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    qccdto.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    qccdto.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    qccdto.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    qccdto.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
                qccdto.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(startDate));
                qccdto.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(endDate));
                qccdto.Location = StringUtilities.FormatEmptyStringWithDash(locationName);
                qccdto.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
                qccdto.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                qccdto.CreatedBY = StringUtilities.FormatEmptyStringWithDash(loginName);

                result.Add(qccdto);

            }
            // Disposed only after the main search and every per-group count, since the same
            // accessor served all of them.
            da.Dispose();
            return result;

        }
        /// <summary>
        /// Adds one to the single counter whose category string equals the record's QCCCodeTypeKey,
        /// compared case-sensitively. A null record or a key outside the eight listed changes
        /// nothing, although the caller has already counted that record in its group total. For
        /// example keys "Environment", "Other" and "Unknown" leave Environment at 1, Other at 1 and
        /// the caller's total at 3. The caller's QCCReport4CountDDO is accepted here as a
        /// FailedTestRecordDDO.
        /// </summary>
        public static void QCCLookup(ref long CartridgeHandlingCounter, ref long InsufficientSampleCounter, ref long OverfilledCartridgeCounter, ref long UnablePositionCounter, ref long UnderfilledCartridgeCounter,
                                  ref long EnvironmentCounter, ref long OtherCounter, ref long ThermalContactCounter, FailedTestRecordDDO FailedTestRecord)
        {
            if (FailedTestRecord != null)
            {
                // Each branch returns once its counter is raised, so at most one counter moves per
                // call.
                if (FailedTestRecord.QCCCodeTypeKey == "CartridgeHandling")
                {
                    CartridgeHandlingCounter = CartridgeHandlingCounter + 1;
                    return;
                }

                else if (FailedTestRecord.QCCCodeTypeKey == "InsufficientSample")
                {
                    InsufficientSampleCounter = InsufficientSampleCounter + 1;
                    return;
                }
                else if (FailedTestRecord.QCCCodeTypeKey == "OverfilledCartridge")
                {
                    OverfilledCartridgeCounter = OverfilledCartridgeCounter + 1;
                    return;
                }
                else if (FailedTestRecord.QCCCodeTypeKey == "UnabletoPositionSample")
                {
                    UnablePositionCounter = UnablePositionCounter + 1;
                    return;
                }
                else if (FailedTestRecord.QCCCodeTypeKey == "UnderfilledCartridge")
                {
                    UnderfilledCartridgeCounter = UnderfilledCartridgeCounter + 1;
                    return;
                }
                else if (FailedTestRecord.QCCCodeTypeKey == "Environment")
                {
                    EnvironmentCounter = EnvironmentCounter + 1;
                    return;
                }
                else if (FailedTestRecord.QCCCodeTypeKey == "Other")
                {
                    OtherCounter = OtherCounter + 1;
                    return;
                }
                else if (FailedTestRecord.QCCCodeTypeKey == "ThermalContact")
                {
                    ThermalContactCounter = ThermalContactCounter + 1;
                    return;
                }
            }
        }

        /// <summary>
        /// Same flow as GetQCC but grouped by location only: records need no OperatorPKID, the
        /// OperatorPKID request filter is not read, and each group's data-log count is filtered by
        /// location, date range and optional device model without an operator. Each row's operator
        /// fields come from the last record of its location group.
        /// </summary>
        public static List<QCCDTO> GetQCCByLocation(List<FilterDO> filters)
        {
            //Get the filter configuration
            DataAccessor da = new DataAccessor();
            List<QCCReport4CountDDO> QCCList = new List<QCCReport4CountDDO>();
            DataRequest<QCCReport4CountDDO> qccFilterDDO = new DataRequest<QCCReport4CountDDO>();
            DataRequest<DataLogTestRecordDDO> dataLogFilterDDO = new DataRequest<DataLogTestRecordDDO>();


            string loginName = null;
            long? locationPKID = null;
            string locationName = null;
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            QCCReport4CountDDO preQCC = null;
            List<string> InfoList = null;

            string deviceModelPKID = null;

            // Names compare case-insensitively; any other name is ignored here but can still match
            // a combo filter below.
            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    locationPKID = Convert.ToInt64(filter.ItemValues);
                }

                else if (filter.Name.ToUpper() == "StartDate".ToUpper())
                {
                    startDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == "EndDate".ToUpper())
                {
                    endDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    loginName = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == "DeviceModelPKID".ToUpper())
                {
                    deviceModelPKID = filter.ItemValues;
                }
            }
            InfoList = CommonLogicMgr.GetOrganizationContactInfoList();
            locationName = CommonLogicMgr.BuildLocationHierarchy(locationPKID);

            IFilterMgr filterMgr = new FilterMgr();
            QualityCheckRecordFilterConfigDO qcFilterConfig = 
                filterMgr.LoadFilterConfig<QualityCheckRecordFilterConfigDO>(loginName, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString(), false);

            QualityCheckRecordFilterDef filterDef = new QualityCheckRecordFilterDef();
            DataLogRecordFilterConfigDO dataLogFilterConfig =
                filterMgr.LoadFilterConfig<DataLogRecordFilterConfigDO>(loginName, FilterMgr.FilterFunctonType.DataLogRecord.ToString(), false);

            DataLogRecordFilterDef dataLogFilterDef = new DataLogRecordFilterDef();

            string ComboFilterLegend = "";
            // Combo filters are applied as in GetQCC, by exact case-sensitive name match, each
            // match adding a filter and extending the legend.
            foreach (FilterDO ft in qcFilterConfig.CombFilters)
            {
                foreach (FilterDO filter in filters)
                {
                    if (ft.Name == filter.Name)
                    {
                        ft.ItemValues = filter.ItemValues;
                        qccFilterDDO.FilterList.Add(new List<BaseDO>() { ft });
                        ComboFilterLegend += FilterMgr.BuildFilterLegend(ft);
                    }
                }

            }

            if (ComboFilterLegend != "")
            {
                ComboFilterLegend = FilterLabelConstant.FilterApplied_Label + " " + ComboFilterLegend;
            }

            FilterDO LocationPKIDFilter = filterDef.LocationPKID;
            LocationPKIDFilter.ItemValues = locationPKID.ToString();
            qccFilterDDO.FilterList.Add(new List<BaseDO>() { LocationPKIDFilter });

            // The configured date range object receives the request dates before it joins the
            // search.
            DateRangeFilterDO dateRangeFilter = qcFilterConfig.DateRangeFilter;
            dateRangeFilter.StartDate = startDate;
            dateRangeFilter.EndDate = endDate;

            qccFilterDDO.FilterList.Add(new List<BaseDO>() { dateRangeFilter });
            qccFilterDDO.LoginName = loginName;
            qccFilterDDO.IsReport = true;

            // Sorted by location only, so all records of one location form one run whatever their
            // operators.
            QCCList = da.Search(qccFilterDDO)
                .OrderBy(c => c.LocationPKID)
                .ToList();

            List<QCCDTO> result = new List<QCCDTO>();

            long? preLocationPKID = null;
            long TotalCartridgesCounter = 0;
            long CartridgeHandlingCounter = 0;
            long InsufficientSampleCounter = 0;
            long OverfilledCartridgeCounter = 0;
            long UnablePositionCounter = 0;
            long UnderfilledCartridgeCounter = 0;
            long EnvironmentCounter = 0;
            long OtherCounter = 0;
            long ThermalContactCounter = 0;

            foreach (QCCReport4CountDDO QCC in QCCList)
            {
                // A record joins the current group when its location equals the previous record's;
                // the null check covers only the first record.
                if (QCC.LocationPKID == preLocationPKID || preLocationPKID == null)
                {
                    preQCC = QCC;
                    TotalCartridgesCounter = TotalCartridgesCounter + 1;

                    QCCLookup(ref CartridgeHandlingCounter,
                                  ref InsufficientSampleCounter, ref OverfilledCartridgeCounter, ref UnablePositionCounter, ref UnderfilledCartridgeCounter,
                                  ref EnvironmentCounter, ref OtherCounter, ref ThermalContactCounter, QCC);
                }
                else
                {

                    // Location group break: the count has no operator filter, so it covers every
                    // operator at that location.
                    dataLogFilterDDO.FilterList = new List<List<BaseDO>>();
                    if (deviceModelPKID != null)
                    {
                        FilterDO DeviceModelPKIDFilter = dataLogFilterDef.DeviceModelPKID;
                        DeviceModelPKIDFilter.ItemValues = deviceModelPKID;
                        dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { DeviceModelPKIDFilter });
                    }

                    FilterDO LocationPKIDFilter2 = dataLogFilterDef.LocationPKID;
                    LocationPKIDFilter2.ItemValues = preQCC.LocationPKID.ToString();
                    dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { LocationPKIDFilter2 });

                    DateRangeFilterDO dateRangeFilter2 = dataLogFilterConfig.DateRangeFilter;
                    dateRangeFilter2.StartDate = startDate;
                    dateRangeFilter2.EndDate = endDate;

                    dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { dateRangeFilter2 });
                    dataLogFilterDDO.LoginName = loginName;
                    dataLogFilterDDO.IsReport = true;


                    long PatientCounter = da.SearchCount(dataLogFilterDDO);

                    // Arguments map by position as in GetQCC: the data-log count becomes the row's
                    // TotalCartridges and the location's record count its TotalQualityCheck.
                    result.Add(DDO2DTO(preQCC, startDate, endDate, locationName, ComboFilterLegend, PatientCounter, TotalCartridgesCounter, CartridgeHandlingCounter,
                                  InsufficientSampleCounter, OverfilledCartridgeCounter, UnablePositionCounter, UnderfilledCartridgeCounter,
                                  EnvironmentCounter, OtherCounter, ThermalContactCounter, InfoList, loginName));
                    preQCC = QCC;
                    // The current record opens the new location group, so the total restarts at 1
                    // and it is classified right after the reset.
                    TotalCartridgesCounter = 1;
                    CartridgeHandlingCounter = 0;
                    InsufficientSampleCounter = 0;
                    OverfilledCartridgeCounter = 0;
                    UnablePositionCounter = 0;
                    UnderfilledCartridgeCounter = 0;
                    EnvironmentCounter = 0;
                    OtherCounter = 0;
                    ThermalContactCounter = 0;

                    QCCLookup(ref CartridgeHandlingCounter,
                                  ref InsufficientSampleCounter, ref OverfilledCartridgeCounter, ref UnablePositionCounter, ref UnderfilledCartridgeCounter,
                                  ref EnvironmentCounter, ref OtherCounter, ref ThermalContactCounter, QCC);

                }
                // Tracked after each record so the next iteration can detect a change of location.
                preLocationPKID = QCC.LocationPKID;
            }//end of foreach
            // Flushes the last location group, which the loop never closes itself.
            if (preQCC != null)
            {
                dataLogFilterDDO.FilterList = new List<List<BaseDO>>();
                if (deviceModelPKID != null)
                {
                    FilterDO DeviceModelPKIDFilter = dataLogFilterDef.DeviceModelPKID;
                    DeviceModelPKIDFilter.ItemValues = deviceModelPKID;
                    dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { DeviceModelPKIDFilter });
                }

                FilterDO LocationPKIDFilter2 = dataLogFilterDef.LocationPKID;
                LocationPKIDFilter2.ItemValues = preQCC.LocationPKID.ToString();
                dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { LocationPKIDFilter2 });

                DateRangeFilterDO dateRangeFilter2 = dataLogFilterConfig.DateRangeFilter;
                dateRangeFilter2.StartDate = startDate;
                dateRangeFilter2.EndDate = endDate;

                dataLogFilterDDO.FilterList.Add(new List<BaseDO>() { dateRangeFilter2 });
                dataLogFilterDDO.LoginName = loginName;
                dataLogFilterDDO.IsReport = true;

                long PatientCounter = da.SearchCount(dataLogFilterDDO);


                result.Add(DDO2DTO(preQCC, startDate, endDate, locationName, ComboFilterLegend, PatientCounter, TotalCartridgesCounter, CartridgeHandlingCounter,
                                  InsufficientSampleCounter, OverfilledCartridgeCounter, UnablePositionCounter, UnderfilledCartridgeCounter,
                                  EnvironmentCounter, OtherCounter, ThermalContactCounter, InfoList, loginName));

            }

            // Header-only row when no location group was produced, built the same way as in
            // GetQCC.
            if (result.Count == 0)
            {
                //no data return, build dummy dataset
                QCCDTO qccdto = new QCCDTO();

                //set the report title area
                if (InfoList != null && InfoList.Count > 0)
                {
                    // A non-empty InfoList must hold at least five entries, as indexes 0 to 4 are
                    // read.
                    qccdto.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    qccdto.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    qccdto.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    qccdto.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    qccdto.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
                qccdto.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(startDate));
                qccdto.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(endDate));
                qccdto.Location = StringUtilities.FormatEmptyStringWithDash(locationName);
                qccdto.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
                qccdto.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                qccdto.CreatedBY = StringUtilities.FormatEmptyStringWithDash(loginName);

                result.Add(qccdto);

            }
            da.Dispose();
            return result;

        }

        /// <summary>
        /// Data transformation
        /// </summary>
        /// <param name="record"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="LocationName"></param>
        /// <param name="ComboFilterLegend"></param>
        /// <param name="InfoList"></param>
        /// <returns></returns>
        public static QCCDTO DDO2DTO(QCCReport4CountDDO record, DateTime? StartDate, DateTime? EndDate, string LocationName,  string ComboFilterLegend, 
            long TotalCartridgesCounter, long TotalQualityCheckCounter, long CartridgeHandlingCounter, long InsufficientSampleCounter, long OverfilledCartridgeCounter, long UnablePositionCounter, 
        long UnderfilledCartridgeCounter, long EnvironmentCounter, long OtherCounter, long ThermalContactCounter, List<string> InfoList, string userId)
        {
            // Builds one display row in which every value is a string; values go through
            // FormatEmptyStringWithDash, and the ward, department and facility names are looked up
            // in the application location cache by the record's ids.
            QCCDTO dto = new QCCDTO();

            dto.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(StartDate));
            dto.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(EndDate));

            dto.Location = StringUtilities.FormatEmptyStringWithDash(LocationName);

            dto.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);

            dto.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);

            dto.OperatorName = StringUtilities.FormatEmptyStringWithDash(TestCommonUtils.DashNullOrEmpty(record.OperatorName));

            dto.TotalCartridges = StringUtilities.FormatEmptyStringWithDash(TotalCartridgesCounter.ToString());

            dto.TotalQualityCheck = StringUtilities.FormatEmptyStringWithDash(TotalQualityCheckCounter.ToString());
     
            // The percentage stays 0 when TotalCartridgesCounter is 0, avoiding a division by zero
            // that in double arithmetic would give infinity or NaN. Otherwise it is
            // TotalQualityCheckCounter * 100 / TotalCartridgesCounter rounded to two places, so 2
            // and 3 give 66.67.
            double TotalQCPercent = 0;
            if (TotalCartridgesCounter > 0)
                TotalQCPercent = Math.Round(Convert.ToDouble(TotalQualityCheckCounter) * 100 / Convert.ToDouble(TotalCartridgesCounter), 2);

            // The number is followed by the text " %", so a zero result shows as "0 %".
            dto.TotalQCPercent = StringUtilities.FormatEmptyStringWithDash(TotalQCPercent.ToString() + " %");

            dto.CartridgeHandling = StringUtilities.FormatEmptyStringWithDash(CartridgeHandlingCounter.ToString());

            dto.InsufficientSample = StringUtilities.FormatEmptyStringWithDash(InsufficientSampleCounter.ToString());

            dto.OverfilledCartridge = StringUtilities.FormatEmptyStringWithDash(OverfilledCartridgeCounter.ToString());

            dto.UnabletoPositionSample = StringUtilities.FormatEmptyStringWithDash(UnablePositionCounter.ToString());

            // The underfilled-cartridge count is written to the UndefinedCartridge field.
            dto.UndefinedCartridge = StringUtilities.FormatEmptyStringWithDash(UnderfilledCartridgeCounter.ToString());

            dto.Environment = StringUtilities.FormatEmptyStringWithDash(EnvironmentCounter.ToString());

            dto.Other = StringUtilities.FormatEmptyStringWithDash(OtherCounter.ToString());

            dto.ThermalContact = StringUtilities.FormatEmptyStringWithDash(ThermalContactCounter.ToString());

            // Id fields come from the group's representative record; a null id converts to an
            // empty string before the dash formatter.
            dto.OperatorPKID = StringUtilities.FormatEmptyStringWithDash(record.OperatorPKID.ToString());
            dto.FacilityPKID = StringUtilities.FormatEmptyStringWithDash(record.FacilityPKID.ToString());
            dto.DepPKID = StringUtilities.FormatEmptyStringWithDash(record.DeptPKID.ToString());
            dto.LocationPKID = StringUtilities.FormatEmptyStringWithDash(record.LocationPKID.ToString());

            // The ward name is shown only when the cached location for LocationPKID exists and its
            // type is "Ward"; any other type or a cache miss shows "-". The cache is queried a
            // second time to read the name.
            var p = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.LocationPKID));
            if (p != null && p.LocationTypeName == "Ward")
                dto.Ward = StringUtilities.FormatEmptyStringWithDash(AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.LocationPKID)).Name);
            else
                dto.Ward = "-";

            // Same rule for the department id, with the type "Dept".
            var d = AppCacheMgr.GetInstance().GetCachedLocation(record.DeptPKID);
            if (d != null && d.LocationTypeName == "Dept")
                dto.Department = StringUtilities.FormatEmptyStringWithDash(AppCacheMgr.GetInstance().GetCachedLocation(record.DeptPKID).Name);
            else
                dto.Department = "-";

            // Same rule for the facility id, with the type "Facility"; the name also passes
            // through CommonLabelConstants.OutputLocationDisplay.
            var f = AppCacheMgr.GetInstance().GetCachedLocation(record.FacilityPKID);
            if (f != null && f.LocationTypeName == "Facility")
                dto.Facility = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputLocationDisplay(AppCacheMgr.GetInstance().GetCachedLocation((record.FacilityPKID)).Name));
            else
                dto.Facility = "-";

            dto.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);

            // organization contact info
            if (InfoList != null && InfoList.Count > 0)
            {
                // Contact fields are set only when InfoList has entries, and then need at least
                // five; otherwise they keep QCCDTO defaults.
                dto.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                dto.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                dto.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                dto.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                dto.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
            }


            return dto;
        }
    }
}
