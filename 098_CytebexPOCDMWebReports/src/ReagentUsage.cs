/*
 * Builds the reagent usage report, one row per cartridge type with cartridge, result and quality
 * check counts. GetReagentUsage parses location, date range and user from the filters. It then
 * runs two searches that share the combo filters: data log counts under the user's DataLogRecord
 * configuration, and quality check counts under the QualityCheckRecord configuration. Quality
 * check counts are indexed by cartridge type ID and joined onto each data log row. DDO2DTO builds
 * each row's DTO and derives the result count and quality check percentage. When no row remains,
 * one header-only row is returned, and the DataAccessor is disposed before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;

namespace Cytebex.POC.DM.WebReports
{
    public class ReagentUsage
    {
        /// <summary>
        /// Always returns at least one row. Filter names match case-insensitively, a repeated name
        /// keeps its last value, and a null Name throws.
        /// </summary>
        public static List<ReagentUsageDTO> GetReagentUsage(List<FilterDO> filters)
        {
            DataAccessor dataAccessor = new Common.DataProvider.DataAccessor();

            List<ReagentUsage4DataLogCountDDO> records = new List<ReagentUsage4DataLogCountDDO>();
            List<ReagentUsage4QCCCountDDO> qccCounts = new List<ReagentUsage4QCCCountDDO>();
            DataRequest<ReagentUsage4DataLogCountDDO> request = new DataRequest<ReagentUsage4DataLogCountDDO>();
            DataRequest<ReagentUsage4QCCCountDDO> qccRequest = new DataRequest<ReagentUsage4QCCCountDDO>();
            Dictionary<long, long> qccCountsDict = new Dictionary<long, long>();

            string userId = null;
            long? locationID = null;
            string locationName = null;
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            List<string> OrganizationInfoList = null;


            foreach (FilterDO item in filters)
            {
                if (item.Name.ToUpper() == "LocationID".ToUpper())
                {
                    // Convert.ToInt64 maps a null string to 0 and throws FormatException on
                    // non-numeric text. A missing date filter leaves that bound at the current
                    // time.
                    locationID = Convert.ToInt64(item.ItemValues);
                }
                else if (item.Name.ToUpper() == "StartDate".ToUpper())
                {
                    startDate = DateUtilities.ConvertToDateTime(item.ItemValues, "00:00");
                }
                else if (item.Name.ToUpper() == "EndDate".ToUpper())
                {
                    endDate = DateUtilities.ConvertToDateTime(item.ItemValues, "00:00");
                }
                else if (item.Name.ToUpper() == "UserID".ToUpper())
                {
                    userId = item.ItemValues;
                }
            }

            // Indexes 0 to 4 are read below, so a non-empty list needs at least five entries.
            OrganizationInfoList = CommonLogicMgr.GetOrganizationContactInfoList();
            // Get Location name for location hirarchy
            locationName = CommonLogicMgr.BuildLocationHierarchy(locationID);

            IFilterMgr filterMgr = new FilterMgr();
            // Combo filters for both searches come only from this DataLogRecord configuration; the
            // quality check configuration loaded next supplies just its date range filter.
            DataLogRecordFilterConfigDO filterConfig = filterMgr.LoadFilterConfig<DataLogRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.DataLogRecord.ToString(), false);
            // Get Combo filter controls definition for quality check
            QualityCheckRecordFilterConfigDO qccfilerConfig = filterMgr.LoadFilterConfig<QualityCheckRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString(), false);
            DataLogRecordFilterDef filterDef = new DataLogRecordFilterDef();
            QualityCheckRecordFilterDef qccfilterDef = new QualityCheckRecordFilterDef();

            // Get combox control filter for data log
            string comboFilterLegend = "";
            foreach (FilterDO cmbFilterItem in filterConfig.CombFilters)
            {
                //Add Combo Filters
                foreach (FilterDO requestFilterItem in filters)
                {
                    // The name match is exact and case-sensitive. The same configuration filter
                    // object, now holding the request value, is added to both requests. Both
                    // searches therefore apply identical combo conditions, and one legend
                    // describes them.
                    if (cmbFilterItem.Name == requestFilterItem.Name)
                    {
                        cmbFilterItem.ItemValues = requestFilterItem.ItemValues;
                        request.FilterList.Add(new List<BaseDO> { cmbFilterItem });

                        //add qccCombFilter
                        qccRequest.FilterList.Add(new List<BaseDO> { cmbFilterItem });
                        // Legend pieces are concatenated in configuration order with no separator
                        // added here.
                        comboFilterLegend = comboFilterLegend + FilterMgr.BuildFilterLegend(cmbFilterItem);
                    }
                }
            }

            if (comboFilterLegend != "")
            {
                // The applied-filter label is prefixed only when at least one combo filter
                // matched.
                comboFilterLegend = FilterLabelConstant.FilterApplied_Label + " " + comboFilterLegend;
            }

            // Search data log condition by location
            FilterDO locationFilter = filterDef.LocationPKID;
            // An absent LocationID gives an empty string here, since a null long? prints as empty.
            locationFilter.ItemValues = locationID.ToString();

            request.FilterList.Add(new List<BaseDO> { locationFilter });

            // Search data log condition by date range
            DateRangeFilterDO dateRangeFilter = filterConfig.DateRangeFilter;
            dateRangeFilter.StartDate = startDate;
            dateRangeFilter.EndDate = endDate;

            request.FilterList.Add(new List<BaseDO> { dateRangeFilter });

            request.LoginName = userId;
            request.IsReport = true;

            records = dataAccessor.Search<ReagentUsage4DataLogCountDDO>(request).ToList();

            // Search qualitty check score condition by location
            FilterDO qccLocationFilter = qccfilterDef.LocationPKID;
            // Each search takes its location filter from its own filter definition class, though
            // both receive the same location ID.
            qccLocationFilter.ItemValues = locationID.ToString();

            qccRequest.FilterList.Add(new List<BaseDO> { qccLocationFilter });

            // Search quality check condition by date range
            DateRangeFilterDO qccDateRangeFilter = qccfilerConfig.DateRangeFilter;
            // Both searches get the same start and end bounds, each set on its own configuration's
            // date range filter.
            qccDateRangeFilter.StartDate = startDate;
            qccDateRangeFilter.EndDate = endDate;

            qccRequest.FilterList.Add(new List<BaseDO> { qccDateRangeFilter });

            qccRequest.LoginName = userId;
            qccRequest.IsReport = true;

            qccCounts = dataAccessor.Search<ReagentUsage4QCCCountDDO>(qccRequest).ToList();

            //buid qcc dict
            if (qccCounts != null && qccCounts.Count > 0)
            {
                qccCountsDict = new Dictionary<long, long>();
                foreach (var item  in qccCounts)
                {
                    // Dictionary.Add throws ArgumentException on a repeated key, so the quality
                    // check search must return at most one row per CartridgeTypePKID.
                    qccCountsDict.Add(item.CartridgeTypePKID, item.TotalCounts);
                }
            }


            List<ReagentUsageDTO> reagentUsageList = new List<ReagentUsageDTO>();

            long dictValue = 0;

            foreach (var item in records)
            {
                //for qcc Counts
                dictValue = 0;
                // Cartridge types with no quality check row get 0. Rows whose raw
                // CartridgeTypeName is exactly "Simulator" are then skipped, after the lookup, so
                // they add no report row.
                if (qccCountsDict.Keys.Contains(item.CartridgeTypePKID))
                    dictValue = qccCountsDict[item.CartridgeTypePKID];
                //continue simulator cratirdge
                if (item.CartridgeTypeName == "Simulator") continue;
                reagentUsageList.Add(DDO2DTO(item, startDate, endDate, locationName, comboFilterLegend, dictValue, OrganizationInfoList, userId));
            }

            // If there is no data found in the search, a record with empty values for all fields will be generated
            // so that the headers and footers in the report will be printed out.
            if (reagentUsageList.Count == 0)
            {
                // This is also reached when every data log row was a Simulator row, not only when
                // the search returned nothing. Only header fields are set; the count and
                // percentage fields stay unset.
                ReagentUsageDTO recordWithEmptyValues = new ReagentUsageDTO();
                if (OrganizationInfoList != null && OrganizationInfoList.Count > 0)
                {
                    recordWithEmptyValues.CompanyName = StringUtilities.FormatEmptyStringWithDash(OrganizationInfoList[0]);
                    recordWithEmptyValues.Address = StringUtilities.FormatEmptyStringWithDash(OrganizationInfoList[1]);
                    recordWithEmptyValues.Phone = StringUtilities.FormatEmptyStringWithDash(OrganizationInfoList[2]);
                    recordWithEmptyValues.Fax = StringUtilities.FormatEmptyStringWithDash(OrganizationInfoList[3]);
                    recordWithEmptyValues.WebAddress = StringUtilities.FormatEmptyStringWithDash(OrganizationInfoList[4]);
                }
                recordWithEmptyValues.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(startDate));
                recordWithEmptyValues.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(endDate));
                recordWithEmptyValues.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                recordWithEmptyValues.Location = StringUtilities.FormatEmptyStringWithDash(locationName);
                recordWithEmptyValues.ComboFilter = StringUtilities.FormatNullStringWithEmpty(comboFilterLegend);
                recordWithEmptyValues.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                reagentUsageList.Add(recordWithEmptyValues);
            }



            // Both searches reuse this one DataAccessor, so it is disposed only after both have
            // run and the rows are mapped.
            dataAccessor.Dispose();
            return reagentUsageList;
        }

        #region  Transformation

        /// <summary>
        /// Builds one report row from a data log count and the quality check count for the same
        /// cartridge type. The DateTime bounds the caller passes convert implicitly to
        /// DateTimeOffset for these parameters.
        /// </summary>
        public static ReagentUsageDTO DDO2DTO(ReagentUsage4DataLogCountDDO DataLog, DateTimeOffset? StartDate, DateTimeOffset? EndDate,
             string LocationName, string ComboFilterLegend, long TotalQualityCheck, List<string> InfoList, string userId)
        {
            ReagentUsageDTO reagentUsage = new ReagentUsageDTO();

            reagentUsage.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(StartDate));
            reagentUsage.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(EndDate));
            reagentUsage.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
            reagentUsage.Location = StringUtilities.FormatEmptyStringWithDash(LocationName);
            reagentUsage.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
            // A null or empty type name shows ReportLabelConstants.Undetermined. Otherwise the
            // name is localized through LabelMgr only when CartridgeTypeNameLocalizeable equals
            // true. Unlike the other fields, this one is not dash-formatted.
            reagentUsage.CartridgeName = !string.IsNullOrEmpty(DataLog.CartridgeTypeName) ?
                 (DataLog.CartridgeTypeNameLocalizeable == true) ? LabelMgr.GetRuntimeLabel(DataLog.CartridgeTypeName) : DataLog.CartridgeTypeName : ReportLabelConstants.Undetermined;
            reagentUsage.TotalCartridges = StringUtilities.FormatEmptyStringWithDash(DataLog.TotalCounts.ToString());
            // Results are total cartridges minus quality checks, e.g. 120 cartridges with 30
            // quality checks give 90 results.
            reagentUsage.TotalResults = StringUtilities.FormatEmptyStringWithDash((DataLog.TotalCounts - TotalQualityCheck).ToString());
            reagentUsage.TotalQualityCheck = StringUtilities.FormatEmptyStringWithDash((TotalQualityCheck).ToString());
            reagentUsage.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
            double total = 0.0;
            // A total of 0 keeps the percentage at 0, so it shows "0%" rather than dividing by
            // zero.
            if (DataLog.TotalCounts > 0)
            {
                // Quality check share as a percentage rounded to two decimals with Math.Round's
                // default to-even midpoint rule, e.g. 30 of 120 gives 25, and 3 of 7 gives 42.86
                // (300 / 7 = 42.857…).
                total = Math.Round(Convert.ToDouble(TotalQualityCheck) * 100 / Convert.ToDouble(DataLog.TotalCounts), 2);
            }
            // double.ToString follows the current culture's decimal separator and drops trailing
            // zeros, so 25 shows as "25%" and 12.5 as "12.5%".
            reagentUsage.TotalQualityCheckPercent = StringUtilities.FormatEmptyStringWithDash(total.ToString() + "%");
            // The same five-entry assumption on the organization list as in GetReagentUsage
            // applies to InfoList.
            if (InfoList != null && InfoList.Count > 0)
            {
                reagentUsage.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                reagentUsage.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                reagentUsage.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                reagentUsage.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                reagentUsage.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
            }

            return reagentUsage;

        }

        #endregion

    }
}
