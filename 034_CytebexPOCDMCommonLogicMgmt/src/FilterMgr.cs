/*
 * Builds, stores and counts per-user filter configurations for list screens. Each configuration is
 * a ComboFilterConfigDO serialized to JSON in a UIConfigDO row keyed by user, type and name: an
 * empty name marks the user's default filter and any other name marks a saved view.
 * _SaveFilterCommon writes these rows, and LoadFilterConfig, LoadMyViewConfigDO, LoadViewHeaders
 * and DeleteMyView read or remove them. GetCount4FilterView loads a saved view, turns its filters
 * into a DataRequest for the matching record type and asks DataAccessor for a count. Filters
 * flagged to load outbound data get their drop-down items from FilterOutboundData through
 * _FilterProcessor and _LoadOutboundData, and static helpers convert filter lists to and from
 * text, build legends and read location info.
 */
using Cytebex.POC.Common.AutoFac;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.CommonLogicMgmt
{
    /// <summary>
    /// Implements IFilterMgr with no instance fields, so every call reaches storage through
    /// DataAccessor.GetInstance() or a new DataAccessor. A freshly created FilterMgr, like the one
    /// GetCount4FilterView makes, behaves the same as any other.
    /// </summary>
    public class FilterMgr : IFilterMgr
    {
        #region Static Methods

        /// <summary>
        /// Counts the records that a user's saved view would return. The view is found by
        /// uiConfig.Name, uiConfig.UserID and the function type parsed from uiConfig.FuncType. Its
        /// CombFilters, plus a global date range built from StartDate and EndDate and a global
        /// location for some types, become one-element groups in request.FilterList. Types with no
        /// case below, and Control, return 0.
        /// </summary>
        public static int GetCount4FilterView(UIConfigDO uiConfig, DateTime StartDate, DateTime EndDate)
        {
            int totalCount = 0;

            FilterFunctonType funcType;
            string strfuncType = uiConfig.FuncType;
            // Enum.TryParse leaves funcType at its default, ORDER_SEARCH, when FuncType is null or
            // not a member name; it is also case-sensitive here. ORDER_SEARCH has no case in the
            // switch, so such input returns 0 without any count query.
            Enum.TryParse(strfuncType, out funcType);

            // This accessor serves the location and tracking-status lookups and most of the counts
            // below.
            var dAccessor = new DataAccessor();

            // The static method needs an instance to call the IFilterMgr loaders; the instance
            // carries no state between calls.
            IFilterMgr filterMgr = new FilterMgr();
            MyViewHeader viewHeader = new MyViewHeader();
            viewHeader.Name = uiConfig.Name;
            // The view is looked up under the parsed enum name, not the raw FuncType text. For
            // example, a numeric FuncType of "3" parses to Device, so the header's Type becomes
            // "Device".
            viewHeader.Type = funcType.ToString();
            viewHeader.UserID = uiConfig.UserID;

            switch (funcType)
            {
                #region service filter view

                case FilterFunctonType.Device:
                    {
                        DataRequest<DeviceAndDownloaderDDO> request = new DataRequest<DeviceAndDownloaderDDO>();
                        DeviceRecordFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<DeviceRecordFilterConfigDO>(viewHeader);
                      
                        // Only filters with Display set to true reach the request. Each one goes
                        // into its own single-item list, so each forms a separate group in
                        // FilterList.
                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        if (filterConfig.GlobalLocation != null)
						{
							// ItemValues of the global location holds a location ID as text, so it
							// must be numeric. SequenceNum is copied from the matching LocationDO
							// before the filter is added. If no location has that ID, the filter
							// is still added with the SequenceNum it was stored with.
							long locID = Convert.ToInt64(filterConfig.GlobalLocation.ItemValues);
							var locParent = dAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
							if(locParent != null)
							{
								filterConfig.GlobalLocation.SequenceNum = locParent.SequenceNum;
							}
							request.FilterList.Add(new List<BaseDO> { filterConfig.GlobalLocation });
						}

                        // The user's ID travels in the request as LoginName.
                        request.LoginName = uiConfig.UserID;

                        // This case counts through SearchCount, while several later cases call
                        // Search and then count or group the returned records.
                        totalCount = dAccessor.SearchCount<DeviceAndDownloaderDDO>(request);

                        break;
                    }

                case FilterFunctonType.Operator:
                    {
                        DataRequest<OperatorCertificationDDO> request = new DataRequest<OperatorCertificationDDO>();
                        OperatorRecordFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<OperatorRecordFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                // An OperatorStatus filter set to "Status All" is skipped, so it
                                // adds no restriction. Every other displayed filter is added.
                                if (filterDO.Name == "OperatorStatus" && filterDO.ItemValues == "Status All")
                                    continue;

                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        // Same global-location handling as the Device case: numeric ID,
                        // SequenceNum refreshed when the location exists, then the filter is
                        // added.
                        if (filterConfig.GlobalLocation != null)
						{
							long locID = Convert.ToInt64(filterConfig.GlobalLocation.ItemValues);
							var locParent = dAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
							if (locParent != null)
							{
								filterConfig.GlobalLocation.SequenceNum = locParent.SequenceNum;
							}
							request.FilterList.Add(new List<BaseDO> { filterConfig.GlobalLocation });
						}

                        request.LoginName = uiConfig.UserID;

                        totalCount = dAccessor.SearchCount<OperatorCertificationDDO>(request);

                        break;
                    }

                case FilterFunctonType.PatientTestRecord:
                    {
                        DataRequest<TestRecordDDO> request = new DataRequest<TestRecordDDO>();
                        PatientRecordFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<PatientRecordFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        // The date-range filter object is taken from the user's default filter
                        // config (the empty view name), not from the view. Its dates are then
                        // overwritten with StartDate and EndDate, so the count always uses the
                        // caller's range. LoadFilterConfig also refreshes outbound data for that
                        // config's flagged filters.
                        var tempConfig = filterMgr.LoadFilterConfig<PatientRecordFilterConfigDO>(uiConfig.UserID, FilterFunctonType.PatientTestRecord.ToString(), false);
                        DateRangeFilterDO globalDate = tempConfig.DateRangeFilter;
                        globalDate.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                        globalDate.EndDate = DateUtilities.ConvertToDateTime(EndDate);

                        // The date range is added after the view's filters and before the global
                        // location.
                        request.FilterList.Add(new List<BaseDO> { globalDate });

                        if (filterConfig.GlobalLocation != null)
						{
							long locID = Convert.ToInt64(filterConfig.GlobalLocation.ItemValues);
							var locParent = dAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
							if (locParent != null)
							{
								filterConfig.GlobalLocation.SequenceNum = locParent.SequenceNum;
							}
							request.FilterList.Add(new List<BaseDO> { filterConfig.GlobalLocation });
						}

                        request.LoginName = uiConfig.UserID;

                        totalCount = dAccessor.SearchCount<TestRecordDDO>(request);

                        break;
                    }

                case FilterFunctonType.QCRecord:
                    {
                        DataRequest<QCTestRecordDDO> request = new DataRequest<QCTestRecordDDO>();
                        QCRecordFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<QCRecordFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        // Same date handling as the patient case: the range object comes from the
                        // user's default QCRecord config and is set to the caller's StartDate and
                        // EndDate.
                        var tempConfig = filterMgr.LoadFilterConfig<QCRecordFilterConfigDO>(uiConfig.UserID, FilterFunctonType.QCRecord.ToString(), false);
                        DateRangeFilterDO globalDate = tempConfig.DateRangeFilter;
                        globalDate.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                        globalDate.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                        request.FilterList.Add(new List<BaseDO> { globalDate });

                        if (filterConfig.GlobalLocation != null)
						{
							long locID = Convert.ToInt64(filterConfig.GlobalLocation.ItemValues);
							var locParent = dAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
							if (locParent != null)
							{
								filterConfig.GlobalLocation.SequenceNum = locParent.SequenceNum;
							}
							request.FilterList.Add(new List<BaseDO> { filterConfig.GlobalLocation });
						}

                        request.LoginName = uiConfig.UserID;

                        totalCount = dAccessor.SearchCount<QCTestRecordDDO>(request);

                        break;
                    }

                case FilterFunctonType.QualityCheck:
                    {
                        DataRequest<FailedTestRecordDDO> request = new DataRequest<FailedTestRecordDDO>();
                        QualityCheckRecordFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<QualityCheckRecordFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        // The quality-check range likewise comes from the user's default
                        // QualityCheck config, with the caller's dates.
                        var tempConfig = filterMgr.LoadFilterConfig<QualityCheckRecordFilterConfigDO>(uiConfig.UserID, FilterFunctonType.QualityCheck.ToString(), false);
                        DateRangeFilterDO globalDate = tempConfig.DateRangeFilter;
                        globalDate.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                        globalDate.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                        request.FilterList.Add(new List<BaseDO> { globalDate });

                        if (filterConfig.GlobalLocation != null)
						{
							long locID = Convert.ToInt64(filterConfig.GlobalLocation.ItemValues);
							var locParent = dAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
							if (locParent != null)
							{
								filterConfig.GlobalLocation.SequenceNum = locParent.SequenceNum;
							}
							request.FilterList.Add(new List<BaseDO> { filterConfig.GlobalLocation });
						}
                        request.LoginName = uiConfig.UserID;

                        totalCount = dAccessor.SearchCount<FailedTestRecordDDO>(request);

                        break;
                    }

                // This case and the competency certification case use only the displayed
                // CombFilters, with no date range and no global location.
                case FilterFunctonType.CartridgeStatus:
                    {
                        DataRequest<CartridgeLotStatusDDO> request = new DataRequest<CartridgeLotStatusDDO>();
                        CartridgeFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<CartridgeFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        request.LoginName = uiConfig.UserID;

                        totalCount = dAccessor.SearchCount<CartridgeLotStatusDDO>(request);

                        break;
                    }

                case FilterFunctonType.CompetencyCertification:
                    {
                        DataRequest<CompetencyCertificationDDO> request = new DataRequest<CompetencyCertificationDDO>();
                        CompetencyProfileFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<CompetencyProfileFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        request.LoginName = uiConfig.UserID;

                        totalCount = dAccessor.SearchCount<CompetencyCertificationDDO>(request);

                        break;
                    }

                case FilterFunctonType.Certification:
                    {
                        DataRequest<CertificateDDO> request = new DataRequest<CertificateDDO>();
                        CertificationFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<CertificationFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        request.LoginName = uiConfig.UserID;

                        // Certificates are grouped by OperatorPKID, so the count is the number of
                        // distinct operators with a matching certificate, not the number of
                        // certificates. For example, three certificates held by two operators
                        // count as 2.
                        totalCount = dAccessor.Search<CertificateDDO>(request).GroupBy(c => c.OperatorPKID).Count();

                        break;
                    }

                case FilterFunctonType.CompetencyCriteria:
                    {
                        DataRequest<OCMCriteriaDDO> request = new DataRequest<OCMCriteriaDDO>();
                        CompetencyCriteriaFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<CompetencyCriteriaFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        request.LoginName = uiConfig.UserID;

                        // Grouping by ID makes repeated rows for the same criterion count once.
                        totalCount = dAccessor.Search<OCMCriteriaDDO>(request).GroupBy(c => c.ID).Count();

                        break;
                    }

                case FilterFunctonType.CompetencyProfile:
                    {
                        DataRequest<OCMProfileDDO> request = new DataRequest<OCMProfileDDO>();
                        // This case reuses CompetencyProfileFilterConfigDO, the same config type
                        // the CompetencyCertification case loads, but it searches OCMProfileDDO
                        // records.
                        CompetencyProfileFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<CompetencyProfileFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        request.LoginName = uiConfig.UserID;

                        totalCount = dAccessor.Search<OCMProfileDDO>(request).GroupBy(c => c.ID).Count();

                        break;
                    }

                case FilterFunctonType.CompetencyTracker:
                    {
                        DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
                        CompetencyTrackerFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<CompetencyTrackerFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            // A ProfilePKID filter set to the Unassigned constant is rewritten as
                            // a Number filter with empty ItemValues. The rewrite happens before
                            // the Display check, so it changes the loaded config even when the
                            // filter is hidden.
                            if (filterDO.Name == FilterConstants.OCM_Filter_ProfilePKID && filterDO.ItemValues == FilterConstants.OCM_Filter_Unassigned)
                            {
                                filterDO.DataType = FilterDataType.Number;
                                filterDO.ItemValues = string.Empty;
                            }

                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }

                        }

                        // Unlike the earlier location cases, the global location is added as
                        // loaded, with no SequenceNum lookup.
                        if (filterConfig.GlobalLocation != null)
                        {
                            request.FilterList.Add(new List<BaseDO> { filterConfig.GlobalLocation });
                        }

                        request.LoginName = uiConfig.UserID;

                        // Each tracker ID is counted once, however many rows the search returns
                        // for it.
                        totalCount = dAccessor.Search<OCMOprCmpTrackerDDO>(request).GroupBy(c => c.ID).Count();

                        break;
                    }

                case FilterFunctonType.Inventory:
                    {
                        DataRequest<CartridgeLotDDO> request = new DataRequest<CartridgeLotDDO>();
                        var inventoryFilter = filterMgr.LoadMyViewConfigDO<InventoryFilterConfigDO>(viewHeader);

                        // The two expired tracking statuses are looked up by name so that their
                        // IDs can be compared with the text in filter values.
                        RCMTrackingStatusDO rcmDOManuf_Exp = dAccessor.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "ManufExpired").FirstOrDefault();
                        RCMTrackingStatusDO rcmDOUD_Exp = dAccessor.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "RMTempExpQCOnly").FirstOrDefault();

                        foreach (FilterDO filterDO in inventoryFilter.CombFilters)
                        {
                            // A filter set to "All" adds nothing. A tracking-status filter set to
                            // either expired status is also dropped, so in this case the count
                            // does not narrow by the expired selection.
                            if (filterDO.ItemValues == "All")
                            {
                                continue;
                            }
                            else if (filterDO.ItemValues == rcmDOManuf_Exp.ID.ToString() && filterDO.Name == "RCMTrackingStatusPKID")
                            {
                                continue;
                            }
                            else if (filterDO.ItemValues == rcmDOUD_Exp.ID.ToString() && filterDO.Name == "RCMTrackingStatusPKID")
                            {
                                continue;
                            }
                            else
                            {
                                // A device model filter is widened to every model of the same
                                // device type, stored as a ~-joined ID list. For example, model 7
                                // of a type whose models are 5, 7 and 9 becomes "5~7~9". A
                                // non-numeric value parses to 0 and then becomes "0" unless some
                                // model has ID 0.
                                if (filterDO.Name == "DeviceModelPKID")
                                {
                                    long deviceModelPkId;
                                    long.TryParse(filterDO.ItemValues, out deviceModelPkId);
                                    filterDO.ItemValues = getDeviceModelPkids(deviceModelPkId);
                                }

                                // The device model rewrite above runs before this Display check,
                                // so hidden device model filters are rewritten too.
                                if (filterDO.Display == true)
                                {
                                    request.FilterList.Add(new List<BaseDO> { filterDO });
                                }
                            }
                        }

                        // The inventory global location is added without a SequenceNum lookup.
                        if (inventoryFilter.GlobalLocation != null)
                        {
                            request.FilterList.Add(new List<BaseDO> { inventoryFilter.GlobalLocation });
                        }

                        request.LoginName = uiConfig.UserID;

                        // Every returned lot is counted, with no grouping.
                        totalCount = dAccessor.Search<CartridgeLotDDO>(request).Count();

                        break;
                    }


                case FilterFunctonType.Cartridge:
                    {
                        DataRequest<CartridgeLotDDO> request = new DataRequest<CartridgeLotDDO>();
                        var cartridgeFilter = filterMgr.LoadMyViewConfigDO<CartridgeFilterConfigDO>(viewHeader);

                        // defCartridgeFilter supplies the ExpirationDate and UDExpirationDate
                        // template filters that stand in for an expired tracking-status selection.
                        CartridgeFilterDef defCartridgeFilter = new CartridgeFilterDef();

                        RCMTrackingStatusDO rcmDOManuf_Exp = dAccessor.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "ManufExpired").FirstOrDefault();
                        RCMTrackingStatusDO rcmDOUD_Exp = dAccessor.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "RMTempExpQCOnly").FirstOrDefault();

                        // displayRCM decides below whether expired lots are removed after the
                        // search. It starts true, any tracking-status filter sets it to false, and
                        // a tracking-status filter that selects one of the two expired statuses
                        // sets it back to true. Because every tracking-status filter resets it,
                        // the last one seen decides; with no tracking-status filter it stays true.
                        bool displayRCM = true;

                        foreach (FilterDO filterDO in cartridgeFilter.CombFilters)
                        {
                            if (filterDO.Name == "RCMTrackingStatusPKID")
                                displayRCM = false;

                            // configured for expired cartridge
                            if (filterDO.ItemValues == rcmDOManuf_Exp.ID.ToString() && filterDO.Name == "RCMTrackingStatusPKID")
                            {
                                // The tracking-status filter itself is not added. Instead, the
                                // ExpirationDate template gets today's date as a date string and
                                // is added, and displayRCM true leaves the post-search date check
                                // off.
                                FilterDO tempFilter = defCartridgeFilter.ExpirationDate;
                                tempFilter.ItemValues = DateUtilities.ConvertToDateString(DateTime.Now);
                                request.FilterList.Add(new List<BaseDO> { tempFilter });
                                displayRCM = true;
                            }
                            // configured for user-defined expired cartridge
                            else if (filterDO.ItemValues == rcmDOUD_Exp.ID.ToString() && filterDO.Name == "RCMTrackingStatusPKID")
                            {
                                // Same substitution as above, using the user-defined expiration
                                // date template.
                                FilterDO tempFilter = defCartridgeFilter.UDExpirationDate;
                                tempFilter.ItemValues = DateUtilities.ConvertToDateString(DateTime.Now);
                                request.FilterList.Add(new List<BaseDO> { tempFilter });
                                displayRCM = true;
                            }
                            else if (filterDO.ItemValues == "All")
                            {
                                continue;
                            }
                            else
                            {
                                if (filterDO.Name == "DeviceModelPKID")
                                {
                                    long deviceModelPkId;
                                    long.TryParse(filterDO.ItemValues, out deviceModelPkId);
                                    // Same device model widening as in the Inventory case.
                                    filterDO.ItemValues = getDeviceModelPkids(deviceModelPkId);
                                }

                                // Here every remaining filter is added whether or not Display is
                                // true, unlike the other cases.
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        request.LoginName = uiConfig.UserID;

                        // The search runs on a separate DataAccessor that is disposed when the
                        // using block ends.
                        using (var dtAccess = new DataAccessor())
                        {
                            if (displayRCM)
                            {
                                // Taken when no tracking-status filter was present or an expired
                                // status was selected: all matching lots count.
                                totalCount = dtAccess.Search<CartridgeLotDDO>(request).Count();
                            }
                            else if (!displayRCM)
                            {
                                // Taken when a tracking-status filter selected a non-expired
                                // status. A lot counts only if its user-defined expiration date is
                                // empty or later than today and its manufacturer expiration date
                                // is later than today, comparing the Date of each value with
                                // today's local date.
                                totalCount = dtAccess.Search<CartridgeLotDDO>(request).Where(c => (c.UDExpirationDate == null || ((DateTimeOffset)c.UDExpirationDate).Date > DateTime.Now.Date) && ((DateTimeOffset)c.ExpirationDate).Date > DateTime.Now.Date).Count();
                            }
                        }

                        break;
                    }

                case FilterFunctonType.DeviceEvents:
                    {
                        DataRequest<DeviceEventsDDO> request = new DataRequest<DeviceEventsDDO>();
                        DeviceEventsRecordFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<DeviceEventsRecordFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        // Same date handling as the patient case, using the user's default
                        // DeviceEvents config.
                        var tempConfig = filterMgr.LoadFilterConfig<DeviceEventsRecordFilterConfigDO>(uiConfig.UserID, FilterFunctonType.DeviceEvents.ToString(), false);
                        DateRangeFilterDO globalDate = tempConfig.DateRangeFilter;
                        globalDate.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                        globalDate.EndDate = DateUtilities.ConvertToDateTime(EndDate);

                        request.FilterList.Add(new List<BaseDO> { globalDate });


                        // The global location is handled as in the Device case, with SequenceNum
                        // refreshed from the stored location.
                        if (filterConfig.GlobalLocation != null)
                        {
                            long locID = Convert.ToInt64(filterConfig.GlobalLocation.ItemValues);
                            var locParent = dAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                            if (locParent != null)
                            {
                                filterConfig.GlobalLocation.SequenceNum = locParent.SequenceNum;
                            }
                            request.FilterList.Add(new List<BaseDO> { filterConfig.GlobalLocation });
                        }

                        request.LoginName = uiConfig.UserID;

                        // Device events are counted through SearchCount, like the patient, QC and
                        // quality-check cases.
                        totalCount = dAccessor.SearchCount<DeviceEventsDDO>(request);

                        break;
                    }

                case FilterFunctonType.ProfileAssignment:
                    {
                        DataRequest<DeviceConfigProfileDDO> request = new DataRequest<DeviceConfigProfileDDO>();
                        ProfileAssignmentFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<ProfileAssignmentFilterConfigDO>(viewHeader);

                        foreach (FilterDO filterDO in filterConfig.CombFilters)
                        {
                            if (filterDO.Display == true)
                            {
                                request.FilterList.Add(new List<BaseDO> { filterDO });
                            }
                        }

                        if (filterConfig.GlobalLocation != null)
                        {
                            long locID = Convert.ToInt64(filterConfig.GlobalLocation.ItemValues);
                            var locParent = dAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                            if (locParent != null)
                            {
                                filterConfig.GlobalLocation.SequenceNum = locParent.SequenceNum;
                            }
                            request.FilterList.Add(new List<BaseDO> { filterConfig.GlobalLocation });
                        }

                        request.LoginName = uiConfig.UserID;

                        // After the usual displayed filters and global location, this case counts
                        // through Search rather than SearchCount.
                        totalCount = dAccessor.Search<DeviceConfigProfileDDO>(request).Count();

                        break;
                    }
                // Control has no count, so totalCount stays 0.
                case FilterFunctonType.Control:
                    {
                        break;
                    }

                #endregion
            }

            return totalCount;
        }

        public static List<T> GetRecords4FilterView<T>(int id) where T : BaseDO
        {
            List<T> results = null;

            String funcType = "";
            FilterFunctonType funcTypeEnum;

            Enum.TryParse(funcType, out funcTypeEnum);

            switch (funcTypeEnum)
            {
                case FilterFunctonType.PatientTestRecord:
                    break;
                case FilterFunctonType.QCRecord:
                    break;
                case FilterFunctonType.Device:
                    break;
                case FilterFunctonType.Operator:
                    break;

            }
            return results;
        }

        public static DataRequest<T> ConvertUIConfigDO2DataRequest<T>(string funcType, UIConfigDO uiConfig) where T : BaseDO
        {
            FilterFunctonType funcTypeEnum;

            Enum.TryParse(funcType, out funcTypeEnum);

            switch (funcTypeEnum)
            {
                case FilterFunctonType.PatientTestRecord:
                    break;
                case FilterFunctonType.QCRecord:
                    break;
                case FilterFunctonType.Device:
                    break;
                case FilterFunctonType.Operator:
                    break;

            }
            return null;
        }

        #endregion


        #region IFilterMgr Members

        /// <summary>
        /// The array from ToArray holds the same FilterDO references as the list, so the list's
        /// filters gain their OutboundDataItems in place.
        /// </summary>
        public void LoadFilterOutboundData(List<FilterDO> filterList)
        {
            _FilterProcessor(filterList.ToArray());
        }

        /// <summary>
        /// Returns the user's default filter config for a function type: the UIConfigDO row with an
        /// empty name, deserialized from its JSON Data, with outbound data loaded for its flagged
        /// filters. If there is no such row, it returns a new T and loads outbound data for that
        /// T's CombFilters on the listed types. Enum.Parse throws when type is not a member name,
        /// before any query runs.
        /// </summary>
        public T LoadFilterConfig<T>(string useID, string type, bool isAlert) where T : ComboFilterConfigDO, new()
    {
        FilterFunctonType funcType = (FilterFunctonType)Enum.Parse(typeof(FilterFunctonType), type);
        
        DataAccessor dAccessor = DataAccessor.GetInstance();

        // The empty Name separates the default filter from named views, which share the same
        // UserID and Type.
        UIConfigDO uiConfigDO = dAccessor.LoadQuery<UIConfigDO>(MergeOption.OverwriteChanges)
                                                .Where(c => c.UserID == useID
                                                    && c.Type == type
                                                    && c.Name == "")
                                                .FirstOrDefault();

        if (uiConfigDO != null && uiConfigDO.Name == "")
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            var deserializeConfigDO = js.Deserialize<T>(uiConfigDO.Data);
            // Drop-down items for flagged filters are replaced with freshly loaded data after
            // deserializing, so whatever was stored for them is overwritten.
            _FilterProcessor(deserializeConfigDO.CombFilters);
            return deserializeConfigDO;
        }
        else
        {
            // IsSystemDefault is set only on this path; a config read from a row keeps whatever
            // value its JSON holds.
            var deviceRecordConfigDO = Activator.CreateInstance<T>();
            deviceRecordConfigDO.IsSystemDefault = true;
            // Types missing from this list, such as ORDER_SEARCH, FunctionType and the members
            // after Linearity, get the fresh config without loading outbound data.
            switch (funcType)
            {
                case FilterFunctonType.PatientTestRecord:
                case FilterFunctonType.QCRecord:
                case FilterFunctonType.Device:
                case FilterFunctonType.Operator:
                case FilterFunctonType.CompetencyCertification:
                case FilterFunctonType.Certification:
                case FilterFunctonType.Patient:
                case FilterFunctonType.DataLog:
                case FilterFunctonType.QualityCheck:
                case FilterFunctonType.LeveyJennings:
                case FilterFunctonType.Cartridge:
                case FilterFunctonType.CartridgeStatus:
                case FilterFunctonType.ProfileCategory:
                case FilterFunctonType.ProfileMgmt:
                case FilterFunctonType.ProfileAssignment:
                case FilterFunctonType.CompetencyCriteria:
                case FilterFunctonType.CompetencyProfile:
                case FilterFunctonType.CompetencyTracker:
                case FilterFunctonType.Inventory:
                case FilterFunctonType.DeviceEvents:
                case FilterFunctonType.Control:
                case FilterFunctonType.Linearity:
                    _FilterProcessor(deviceRecordConfigDO.CombFilters);
                    break;
            }
            return deviceRecordConfigDO;
        }

    }

        /// <summary>
        /// Stores config as the user's default filter for type, under the empty view name that
        /// LoadFilterConfig reads.
        /// </summary>
        public void SaveFilterConfig<T>(string userId, string type, T config, bool isAlert = false) where T : ComboFilterConfigDO
        {
            _SaveFilterCommon("", userId, type, config, isAlert);
        }

        /// <summary>
        /// Stores config as a named view. An existing view with the same name, type and user is
        /// overwritten, and an empty viewName writes the default filter row, as SaveFilterConfig
        /// does.
        /// </summary>
        public void SaveMyView<T>(string viewName, string userId, string type, T config, bool isAlert = false) where T : ComboFilterConfigDO
        {
            _SaveFilterCommon(viewName, userId, type, config, isAlert);
        }

        /// <summary>
        /// Lists the user's named views for a type, sorted by name, leaving out the default filter
        /// row with the empty name. Only Name, Type and UserID are copied into each header; the
        /// JSON data stays in the rows.
        /// </summary>
        public MyViewHeader[] LoadViewHeaders(string userID, string type)
        {
            DataAccessor dAccessor = DataAccessor.GetInstance();
            List<UIConfigDO> uiConfigList = dAccessor.LoadQuery<UIConfigDO>(MergeOption.OverwriteChanges)
                                                .Where(c => c.UserID == userID && c.Type == type).ToList();

            List<MyViewHeader> viewHeaders = new List<MyViewHeader>();

            foreach (UIConfigDO item in uiConfigList)
            {
                if (item.Name != "")
                {
                    viewHeaders.Add(new MyViewHeader
                    {
                        Name = item.Name,
                        Type = item.Type,
                        UserID = item.UserID
                    });
                }
            }


            // These are filter views
            return viewHeaders.OrderBy(c => c.Name).ToArray();
        }

        /// <summary>
        /// Deletes the row that matches name, type and user, and does nothing when none matches.
        /// Passing an empty name deletes the user's default filter row.
        /// </summary>
        public void DeleteMyView(string name, string userID, string type)
        {
            DataAccessor dAccessor = DataAccessor.GetInstance();

            UIConfigDO uiConfigDO = dAccessor.LoadQuery<UIConfigDO>(MergeOption.OverwriteChanges)
                                                .Where(c => c.Name == name && c.Type == type && c.UserID == userID)
                                                .FirstOrDefault();
            if (uiConfigDO == null)
                return;

            // SetState marks the row as deleted, and SaveChanges applies that change to storage.
            uiConfigDO.SetState(DOState.Deleted);
            dAccessor.SaveChanges(uiConfigDO);
        }

        public virtual T ApplySavedFilter<T>(string filterName) where T : BaseDO, new()
        {
            DataRequest<T> request = null;
            return ApplyCurrentFilter(request);
        }

        public virtual T ApplyCurrentFilter<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            return null;

        }

        /// <summary>
        /// Loads a view by the header's Name, Type and UserID and deserializes its JSON into T. It
        /// returns null when no row matches. Unlike LoadFilterConfig, it does not run
        /// _FilterProcessor, so its filters hold only what was serialized.
        /// </summary>
        public T LoadMyViewConfigDO<T>(MyViewHeader viewHeader) where T : ComboFilterConfigDO, new()
        {
            DataAccessor dAccessor = DataAccessor.GetInstance();
            UIConfigDO uiConfigDO = dAccessor.LoadQuery<UIConfigDO>(MergeOption.OverwriteChanges)
                                                .Where(c => c.Name == viewHeader.Name && c.Type == viewHeader.Type && c.UserID == viewHeader.UserID)
                                                .FirstOrDefault();

            T deviceRecordConfigDO = null;

            if (uiConfigDO != null)
            {
                JavaScriptSerializer js = new JavaScriptSerializer();
                deviceRecordConfigDO = js.Deserialize<T>(uiConfigDO.Data);
            }

            return deviceRecordConfigDO;
        }

        /// <summary>
        /// Loads a dependent filter's drop-down items for a selected parent. A negative ParentID
        /// returns the filter unchanged; otherwise OutboundDataItems is replaced using ParentID.
        /// Among the loaders in _LoadOutboundData, only DeviceList uses the parent ID.
        /// </summary>
        public FilterDO LoadChildFilterOutboundData(FilterDO filter)
        {
            int parentID = filter.ParentID;

            if (parentID < 0)
            {
                return filter;
            }

            filter.OutboundDataItems = _LoadOutboundData(filter.OutputDataItemDOName, parentID);

            return filter;
        }

        /// <summary>
        /// Finds the option marked IsDefault under the TestResultGlobalDatePeriodValue system
        /// setting and turns its Value into a range through GlobalDateMgr.CalculateDateRange. When
        /// there is no default option, a new, unfilled DurationDTO is returned.
        /// </summary>
        public static DurationDTO GetDefaultGlobalDateRange()
        {
            DataAccessor dAccessor = new DataAccessor();

            DurationDTO durationDTO = new DurationDTO();

            SysConfigValueOptionDO sysConfigOptDO = dAccessor.LoadQuery<SysConfigValueOptionDO>(MergeOption.OverwriteChanges)
                                     .Where(c => c.SysConfigValue.Name == "TestResultGlobalDatePeriodValue"
                                         && c.IsDefault == true).FirstOrDefault();

            if (sysConfigOptDO != null)
            {
                durationDTO = GlobalDateMgr.CalculateDateRange(sysConfigOptDO.Value);
            }
            return durationDTO;
        }

        /// <summary>
        /// Only StartDate and EndDate are copied; the other DateRangeFilterDO members keep their
        /// defaults.
        /// </summary>
        public static DateRangeFilterDO ConvertToDatePeriodTypeDO(GlobalDateFilterDTO dateFilterDTO)
        {
            return new DateRangeFilterDO { StartDate = dateFilterDTO.StartDate, EndDate = dateFilterDTO.EndDate };
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shared by SaveFilterConfig and SaveMyView. It serializes the config to JSON and finds
        /// the row by type, user and view name, treating an empty name as the default filter row.
        /// It then either updates that row or inserts a new one, and saves.
        /// </summary>
        private void _SaveFilterCommon<T>(string viewName, string userID, string type, T configDO, bool isAlert) where T : ComboFilterConfigDO
        {
            JavaScriptSerializer js = new JavaScriptSerializer();

            // A null config is stored as an empty string, not as JSON.
            string item = "";
            if (configDO != null)
                item = js.Serialize(configDO);

            DataAccessor dAccessor = DataAccessor.GetInstance();

            UIConfigDO uiConfigDO = null;
            // A null or empty viewName both select the default filter row with Name "".
            if (String.IsNullOrEmpty(viewName))
            {
                uiConfigDO = dAccessor.LoadQuery<UIConfigDO>(MergeOption.OverwriteChanges)
                                                    .Where(c => c.Type == type && c.Name == "" && c.UserID == userID)
                                                    .FirstOrDefault();
            }
            else
            {
                uiConfigDO = dAccessor.LoadQuery<UIConfigDO>(MergeOption.OverwriteChanges)
                                                    .Where(c => c.Type == type && c.Name == viewName && c.UserID == userID)
                                                    .FirstOrDefault();
            }

            // An existing row keeps its Name, Type, FuncType and UIType; only Data and IsUDAlert
            // change.
            if (uiConfigDO != null)
            {
                uiConfigDO.Data = item;
                uiConfigDO.IsUDAlert = isAlert;
                uiConfigDO.SetState(DOState.Updated, true);
            }
            else
            {
                // A new row stores type in both Type and FuncType. The loaders match on Type, and
                // GetCount4FilterView parses FuncType, so both see the same name.
                uiConfigDO = new UIConfigDO
                {
                    Name = viewName,
                    UserID = userID,
                    Type = type,
                    FuncType = type,
                    UIType = "View",
                    Data = item,
                    IsUDAlert = isAlert
                };

                uiConfigDO.SetState(DOState.New, true);
            }
            // Both the update and the insert path are committed by this one SaveChanges call.
            dAccessor.SaveChanges(uiConfigDO);
        }

        private static IDictionary<string, BaseDO> _FuncType2DDOType = new Dictionary<string, BaseDO>();

        /// <summary>
        /// Member names are stored as Type text and parsed back with Enum.Parse and Enum.TryParse,
        /// so renaming a member breaks the match with rows saved under the old name. ORDER_SEARCH,
        /// as the first member, is the value that TryParse yields when parsing fails.
        /// </summary>
        public enum FilterFunctonType
        {
            // the patient order search filters the patient manager loads (by name)
            ORDER_SEARCH,
            PatientTestRecord,
            QCRecord,
            Device,
            Operator,
            CompetencyCertification,
            Certification,
            Patient,
            DataLog,
            QualityCheck,
            FunctionType,
            LeveyJennings,
            Cartridge,
            CartridgeStatus,
            ProfileCategory,
            ProfileMgmt,
            ProfileAssignment,
            CompetencyCriteria,
            CompetencyProfile,
            CompetencyTracker,
            Inventory,
            DeviceEvents,
            Control,
            Linearity,
            // the function types the UI services and reports name
            CartridgeLot,
            DataLogRecord,
            DeviceEventsRecordLog,
            DeviceList,
            LocationOperators,
            OCMCurrentStatus,
            OCM_Profile,
            OCM_Tracker,
            OperatorCertification,
            OperatorInquiry,
            PatientADT,
            PatientADTView,
            PatientAssignmentConfiguration,
            PredefinedCriteriaDetails,
            QC,
            QCLotInventory,
            QCRecordFilter,
            QCReport,
            QCTestRecord,
            QC_Control_Data,
            QualityCheckRecord,
            SearchFilter,
            TestRecord,
            TestRecordSearch,
            TrackerView,
            UserConfig
        }

        /// <summary>
        /// Replaces OutboundDataItems, with no parent ID, on each filter whose LoadOutboudData flag
        /// is set; filters without the flag keep what they had. filters must not be null.
        /// </summary>
        private void _FilterProcessor(FilterDO[] filters)
        {
            for (int i = 0; i < filters.Length; i++)
            {
                FilterDO filter = filters[i];

                if (filter.LoadOutboudData)
                {
                    filter.OutboundDataItems = _LoadOutboundData(filter.OutputDataItemDOName);
                }
            }
        }

        /// <summary>
        /// Overload for top-level lists, passing -1 as the parent ID.
        /// </summary>
        private DataElement[] _LoadOutboundData(OutboundDataItemDONameDef filterDODef)
        {
            return _LoadOutboundData(filterDODef, -1);
        }

        /// <summary>
        /// Maps each list kind to its FilterOutboundData loader, and only DeviceList receives
        /// parentID. A kind with no case returns null, which makes the calling filter's
        /// OutboundDataItems null.
        /// </summary>
        private DataElement[] _LoadOutboundData(OutboundDataItemDONameDef filterDODef, int parentID)
        {
            DataElement[] dataElements = null;
            switch (filterDODef)
            {

                case OutboundDataItemDONameDef.OperatorList:
                    dataElements = FilterOutboundData.GetOperatorDataElements();
                    break;
                case OutboundDataItemDONameDef.DeviceModelList:
                    dataElements = FilterOutboundData.GetDeviceModelDataElements();
                    break;
                case OutboundDataItemDONameDef.DeviceModelList4DeviceUI:
                    dataElements = FilterOutboundData.GetDeviceModelDataElements4DeviceUI();
                    break;
                case OutboundDataItemDONameDef.DeviceModelList4DeviceUI4Reports:
                    dataElements = FilterOutboundData.GetDeviceModelDataElements4DeviceUI4Reports();
                    break;
                case OutboundDataItemDONameDef.DeviceModelList4ProfileUI:
                    dataElements = FilterOutboundData.GetDeviceModelDataElements4ProfileUI();
                    break;
                case OutboundDataItemDONameDef.DeviceList:
                    dataElements = FilterOutboundData.GetDeviceDataElements(parentID);
                    break;
                case OutboundDataItemDONameDef.DeviceActiveList:
                    dataElements = FilterOutboundData.GetDeviceActiveDataElements();
                    break;
                case OutboundDataItemDONameDef.DeviceEventList:
                    dataElements = FilterOutboundData.GetDeviceEventsDataElements();
                    break;
                case OutboundDataItemDONameDef.CartridgeTypeList:
                    dataElements = FilterOutboundData.GetCartridgeTypeDataElements();
                    break;
                case OutboundDataItemDONameDef.CartridgeTypeWithAllList:
                    dataElements = FilterOutboundData.GetCartridgeTypeWithAllDataElements();
                    break;
                case OutboundDataItemDONameDef.RoleList:
                    dataElements = FilterOutboundData.GetRoleDataElement();
                    break;
                case OutboundDataItemDONameDef.PatientTestFlag:
                    dataElements = FilterOutboundData.GetPatientTestFlagDataElements( );
                    break;
                case OutboundDataItemDONameDef.QCTestFlag:
                    dataElements = FilterOutboundData.GetQCFlagDataElements();
                    break;
                case OutboundDataItemDONameDef.AllTestTypeList:
                    dataElements = FilterOutboundData.GetAllTestTypeDataElements();
                    break;
                case OutboundDataItemDONameDef.QCTestTypeList:
                    dataElements = FilterOutboundData.GetQCTestTypeDataElements();
                    break;
                case OutboundDataItemDONameDef.FunctionTypeList:
                    dataElements = FilterOutboundData.GetFunctionTypeDataElements();
                    break;
                case OutboundDataItemDONameDef.LoginUserList:
                    dataElements = FilterOutboundData.GetLoginUserDataElements();
                    break;
                case OutboundDataItemDONameDef.ReportViewNameList:
                    dataElements = FilterOutboundData.GetReportViewNameDataElements();
                    break;
                case OutboundDataItemDONameDef.DeviceSerialNumWithDeviceList:
                    dataElements = FilterOutboundData.GetDeviceSerialNumDataElements();
                    break;
                case OutboundDataItemDONameDef.LabelTextList:
                    dataElements = FilterOutboundData.GetLabelDataElements();
                    break;
                case OutboundDataItemDONameDef.CartridgeLotList:
                    dataElements = FilterOutboundData.GetCartridgeLotDataElements();
                    break;
                case OutboundDataItemDONameDef.ControlLotList:
                    dataElements = FilterOutboundData.GetControlLotDataElements();
                    break;
                case OutboundDataItemDONameDef.QualityCodeList:
                    dataElements = FilterOutboundData.GetQualityCodeDataElements();
                    break;
                case OutboundDataItemDONameDef.WorkUnitList:
                    dataElements = FilterOutboundData.GetWorkLocationAtDept();
                    break;
                case OutboundDataItemDONameDef.LISStatusList:
                    dataElements = FilterOutboundData.GetLISStatusDataElements();
                    break;
                case OutboundDataItemDONameDef.AuditTrailAuditTrailTypeList:
                    dataElements = FilterOutboundData.GetAuditTrailFunctionTypeDataElements();
                    break;
                case OutboundDataItemDONameDef.ADTFacilityNameList:
                    dataElements = FilterOutboundData.GetPatientADTFacilityNameElements();
                    break;
                case OutboundDataItemDONameDef.DeviceConfigStatusList:
                    dataElements = FilterOutboundData.GetConfigStatusDataElements();
                    break;
                case OutboundDataItemDONameDef.CriteriaList:
                    dataElements = FilterOutboundData.GetCriteriaNames();
                    break;
                case OutboundDataItemDONameDef.CriteriaTypeList:
                    dataElements = FilterOutboundData.GetCriteriaCategory();
                    break;
                case OutboundDataItemDONameDef.CriteriaSubTypeList:
                    dataElements = FilterOutboundData.GetCriteriaSubCategory();
                    break;
                case OutboundDataItemDONameDef.DeviceModelListDf:
                    dataElements = FilterOutboundData.GetDeviceModelDragonfly();
                    break;
                case OutboundDataItemDONameDef.ProfileNameList:
                    dataElements = FilterOutboundData.GetOCMProfileName();
                    break;
                case OutboundDataItemDONameDef.ProfileNameWOUnassignList:
                    dataElements = FilterOutboundData.GetOCMProfileNameOnly();
                    break;
                case OutboundDataItemDONameDef.TrackingStatusList:
                    dataElements = FilterOutboundData.GetRCMTrackingStatusDataElements();
                    break;
                case OutboundDataItemDONameDef.UserListByDevice:
                    dataElements = FilterOutboundData.GetUserByFacilitiesDataElements();
                    break;
                case OutboundDataItemDONameDef.DeviceModelListDeviceEvents4DeviceEvents:
                    dataElements = FilterOutboundData.GetDeviceModelDataElements4DeviceEvents();
                    break;
                case OutboundDataItemDONameDef.AnalyteList:
                    dataElements = FilterOutboundData.GetAnalyteDataElements();
                    break;
                case OutboundDataItemDONameDef.DeviceModelListFPP:
                    dataElements = FilterOutboundData.GetDeviceModelDataElementsFPP();
                    break;

                case OutboundDataItemDONameDef.CartridgeLotListFPP:
                    dataElements = FilterOutboundData.GetCartridgeLotDataElementsFPP();
                    break;

                case OutboundDataItemDONameDef.DeviceSerialNumWithDeviceListFPP:
                    dataElements = FilterOutboundData.GetDeviceSerialNumDataElementsFPP();
                    break;

	            case OutboundDataItemDONameDef.ControlLotListFPP4LJ:
                    dataElements = FilterOutboundData.GetControlLotDataElementsFPP4LJ();
                    break;

                case OutboundDataItemDONameDef.ControlLotListFPP4Linearity:
                    dataElements = FilterOutboundData.GetControlLotDataElementsFPP4Linearity();
                    break;
            }
            return dataElements;
        }

        private DataElement[] _Convert2DataElements(List<BaseDO> rawData)
        {
            List<DataElement> temp = new List<DataElement>(rawData.Count);

            foreach (BaseDO item in rawData)
            {
                temp.Add(new DataElement
                {
                    ID = item.ID.ToString(),
                    Label = item.Name
                });
            }

            return temp.ToArray();
        }


        /// <summary>
        /// Parses "Name:Value" pairs separated by commas. For example, "Status:1,Model:7," gives
        /// two filters, and the empty segment after the trailing comma is skipped.
        /// </summary>
        public static List<FilterDO> BuildFiltersList(string filters)
        {
            string[] individualFilterArray = filters.Split(',');
            String[] individualFilterComponents;

            List<FilterDO> filterslist = new List<FilterDO>();
            for (int i = 0; i < individualFilterArray.Length; i++)
            {
                if (individualFilterArray[i] != "")
                {
                    // Each nonempty segment must contain a colon. Only the text between the first
                    // and second colon is kept as the value, so "Time:10:30" yields "10".
                    individualFilterComponents = individualFilterArray[i].Split(':');

                    FilterDO Filter = new FilterDO();
                    Filter.Name = individualFilterComponents[0];
                    Filter.ItemValues = individualFilterComponents[1];

                    filterslist.Add(Filter);
                }
            }

            return filterslist;
        }

        /// <summary>
        /// Inverse of BuildFiltersList: it writes "Name:Value," for each filter, leaving a trailing
        /// comma that BuildFiltersList skips.
        /// </summary>
        public static String FiltersList2String(List<FilterDO> filterslist)
        {
            string filters = string.Empty;

            foreach (FilterDO Filter in filterslist)
            {
                string filterValue = string.Empty;
                // Only filters named exactly StartDate or EndDate are reformatted. Their values
                // are parsed with a 00:00 time and written as month/day/year without leading
                // zeros. That text holds no comma or colon, so it parses back intact.
                if (Filter.Name == "StartDate" || Filter.Name == "EndDate")
                {
                    DateTime datetime = DateUtilities.ConvertToDateTime(Filter.ItemValues, "00:00");
                    filterValue = datetime.Month + "/" + datetime.Day + "/" + datetime.Year;
                }
                else
                {
                    filterValue = Filter.ItemValues;
                }

                filters += Filter.Name + ":" + filterValue + ",";
            }
            return filters;
        }

        /// <summary>
        /// Returns one legend fragment, Description="value" followed by ", ", so that callers can
        /// join fragments. The control type name is compared upper-cased. TEXT and any other
        /// non-SELECT type show ItemValues as it is.
        /// </summary>
        public static string BuildFilterLegend(FilterDO CombFilter)
        {
            var filterLegend = "";
            if (CombFilter.UIControlType.ToString().ToUpper() == "TEXT")
            {
                filterLegend = filterLegend + CombFilter.Description + "=\"" + CombFilter.ItemValues + "\", ";
            }
            else if (CombFilter.UIControlType.ToString().ToUpper() == "SELECT")
            {
                // SELECT shows the Label of the first outbound item whose ID, or whose Key when ID
                // is null, equals ItemValues. For example, Description "Status", ItemValues "2"
                // and an item with ID "2" and Label "Active" give Status="Active", . With no items
                // or no match, the result is an empty string.
                if (CombFilter.OutboundDataItems != null && CombFilter.OutboundDataItems.Count() > 0)
                {
                    foreach (DataElement DE in CombFilter.OutboundDataItems)
                    {
                        if (DE.ID != null)
                        {
                            if (DE.ID.Equals(CombFilter.ItemValues))
                            {
                                filterLegend = filterLegend + CombFilter.Description + "=\"" + DE.Label + "\", ";
                                break;
                            }
                        }
                        else if (DE.Key != null)
                        {
                            if (DE.Key == CombFilter.ItemValues)
                            {
                                filterLegend = filterLegend + CombFilter.Description + "=\"" + DE.Label + "\", ";
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                filterLegend = filterLegend + CombFilter.Description + "=\"" + CombFilter.ItemValues + "\", ";
            }

            return filterLegend;
        }

        /// <summary>
        /// Walks up LocationParent until it finds a location with non-empty Info, then replaces
        /// InfoList with that location's parsed Info. If no location in the chain has Info,
        /// InfoList stays as it was passed in; location itself must not be null.
        /// </summary>
        public static void GetLocationInfo(LocationDO location, ref List<string> InfoList)
        {
            if (location.Info != null && location.Info != "")
            {
                InfoList = BuildLocationInfoList(location.Info);
            }
            else
            {
                if (location.LocationParent != null)
                {
                    GetLocationInfo(location.LocationParent, ref InfoList);
                }
            }
        }

        /// <summary>
        /// Splits Info on '~' and pads the result to at least five entries with empty strings;
        /// parts beyond five are kept. It then strips one leading and one trailing double quote
        /// from each non-empty entry. For example, "\"A\"~B" gives A, B and three empty strings.
        /// </summary>
        public static List<string> BuildLocationInfoList(string Info)
        {
            var list = Info.Split('~').ToList();
            if (list.Count() < 5)
            {
                for (int i = list.Count(); i < 5; i++)
                {
                    list.Add("");
                }
            }

            string[] listArray = list.ToArray();
            for (int i = 0; i < listArray.Length; i++)
            {
                if (listArray[i] != "")
                {
                    if (listArray[i].Substring(0, 1) == "\"")
                    {
                        listArray[i] = listArray[i].Substring(1);
                    }
                    if (listArray[i].Substring(listArray[i].Length - 1, 1) == "\"")
                    {
                        listArray[i] = listArray[i].Substring(0, listArray[i].Length - 1);
                    }
                }
            }

            list = listArray.ToList();

            return list;
        }

        /// <summary>
        /// Fills the Msg_NarrowDownSearch_2 label with actual as its first parameter and total as
        /// its second.
        /// </summary>
        public static string FilterServerMsg(int actual, int total)
        {
            var NarrowDownMsg = LabelMgr.GetParameterizedLabel("Msg_NarrowDownSearch_2", new string[] { actual.ToString(), total.ToString() });
            return NarrowDownMsg;
        }

        #region CLM FilterMgr static functions
        /// <summary>
        /// Expands a device model ID to every model ID sharing its DeviceTypePKID, joined with '~',
        /// and the result includes the given ID. An ID with no matching model is returned as its
        /// own text. It uses its own DataAccessor, which is disposed on both returns.
        /// </summary>
        public static string getDeviceModelPkids(long DeviceModelPkID)
        {
            string deviceModelPks = string.Empty;

            using (DataAccessor dataAccessor = new DataAccessor())
            {
                var deviceModel = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).FirstOrDefault(x => x.ID == DeviceModelPkID);
                if (deviceModel == null)
                    return DeviceModelPkID.ToString();

                // The IDs come back in whatever order the query returns them, so the joined
                // string's order is not fixed here.
                var deviceModelPkIds = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(x => x.DeviceTypePKID == deviceModel.DeviceTypePKID).Select(p => p.ID).ToList();

                deviceModelPks = String.Join("~", deviceModelPkIds.Select(n => n.ToString()).ToArray());
            }
            return deviceModelPks;
        }

        #endregion



        #endregion
    }
}
