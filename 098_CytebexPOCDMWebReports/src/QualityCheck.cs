/*
 * Builds the rows of the quality check report from failed test records. GetQualityCheckList reads
 * location, date range and user from the request filters. It then loads the user's saved quality
 * check filter configuration, merges matching combo filter values into a data request and searches
 * for FailedTestRecordDDO rows. DDOs2DTOs turns each record into a QualityCheckDTO through
 * DDO2DTO, copying the same header values onto every row: dates, location, filter legend,
 * organization contact info, creator and record total. When the search finds nothing, a single row
 * carrying only header values is returned instead.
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
    public class QualityCheck
    {
        /// <summary>
        /// Returns at least one row: either one per found record or a single header-only row.
        /// Filter names are matched case-insensitively here, and a filter with a null Name throws.
        /// </summary>
        public static List<QualityCheckDTO> GetQualityCheckList(List<FilterDO> filters)
        {
            DataAccessor dataAccessor = new Common.DataProvider.DataAccessor();

            List<FailedTestRecordDDO> records = new List<FailedTestRecordDDO>();
            DataRequest<FailedTestRecordDDO> request = new DataRequest<FailedTestRecordDDO>();

            string userId = null;
            long? locationID = null;
            string locationName = null;
            // A missing StartDate or EndDate filter leaves that bound at the current time.
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            List<string> OrganizationInfoList = null;

            // If a filter name appears more than once, its last occurrence wins.
            foreach (FilterDO item in filters)
            {
                if (item.Name.ToUpper() == "LocationID".ToUpper())
                {
                    // ItemValues is a string; Convert.ToInt64 turns null into 0 and throws
                    // FormatException on non-numeric text.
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

            // The code below reads indexes 0 to 4 as company, address, phone, fax and web address,
            // so a non-empty list needs at least five entries.
            OrganizationInfoList = CommonLogicMgr.GetOrganizationContactInfoList();
            // When no LocationID filter was given, the null locationID is still passed on to build
            // the location text.
            locationName = CommonLogicMgr.BuildLocationHierarchy(locationID);
            IFilterMgr filterMgr = new FilterMgr();
            // Loads the quality check filter configuration saved for userId. Its combo filter and
            // date range filter objects are modified below and added to the request.
            QualityCheckRecordFilterConfigDO filerConfig = filterMgr.LoadFilterConfig<QualityCheckRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString(), false);
            QualityCheckRecordFilterDef filterDef = new QualityCheckRecordFilterDef();
            // Get combox control filter for quality check
            string comboFilterLegend = "";
            foreach (FilterDO cmbFilterItem in filerConfig.CombFilters)
            {
                //Add Combo Filters
                foreach (FilterDO requestFilterItem in filters)
                {
                    // The name match is exact and case-sensitive, unlike the ToUpper comparison
                    // above. The request value is written into the configuration's own filter
                    // object, and each match adds that object as a one-element group. A name
                    // supplied twice therefore adds the same object twice, and both entries hold
                    // the last value.
                    if (cmbFilterItem.Name == requestFilterItem.Name)
                    {
                        cmbFilterItem.ItemValues = requestFilterItem.ItemValues;
                        request.FilterList.Add(new List<BaseDO> { cmbFilterItem });
                        
                        // Legends are appended in configuration order with no separator added
                        // here, e.g. legends "X" and "Y" give "XY".
                        comboFilterLegend = comboFilterLegend + FilterMgr.BuildFilterLegend(cmbFilterItem);
                    }
                }
            }
            
            if (comboFilterLegend != "")
            {
                // The applied-filter label is prefixed only when at least one combo filter
                // matched; otherwise the legend stays empty.
                comboFilterLegend = FilterLabelConstant.FilterApplied_Label + " " + comboFilterLegend;
            }
            

            //Add Location Filter
            FilterDO locationFilter = filterDef.LocationPKID;
            // A null long? prints as an empty string, so an absent LocationID becomes "" here.
            locationFilter.ItemValues = locationID.ToString();

            request.FilterList.Add(new List<BaseDO> { locationFilter });

            DateRangeFilterDO dateRangeFilter = filerConfig.DateRangeFilter;
            dateRangeFilter.StartDate = startDate;
            dateRangeFilter.EndDate = endDate;

            request.FilterList.Add(new List<BaseDO> { dateRangeFilter });

            // The same user ID that loaded the filter configuration is sent as the login name.
            request.LoginName = userId;
            request.IsReport = true;

            records = dataAccessor.Search<FailedTestRecordDDO>(request);

            List<QualityCheckDTO> qualityCheckList = new List<QualityCheckDTO>();

            if (records != null && records.Count > 0)
            {
                // records.Count becomes TotalRecords on every row, e.g. 12 records give "12" on
                // each of the 12 rows.
                qualityCheckList = DDOs2DTOs(records, startDate, endDate, locationName, comboFilterLegend, OrganizationInfoList, userId, records.Count);
            }
            // If there is no data found in the search, a record with empty values for all fields will be generated
            // so that the headers and footers in the report will be printed out.
            else if (qualityCheckList.Count == 0)
            {
                // Only header fields are set; QualityCode, PatientID, the other row fields and
                // TotalRecords are left unset.
                QualityCheckDTO recordWithEmptyValues = new QualityCheckDTO();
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
                recordWithEmptyValues.GlobalLocation = StringUtilities.FormatEmptyStringWithDash(locationName);
                recordWithEmptyValues.ComboFilter = StringUtilities.FormatNullStringWithEmpty(comboFilterLegend);
                recordWithEmptyValues.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                qualityCheckList.Add(recordWithEmptyValues);
            }

            return qualityCheckList;
        }

        #region  Transformation
        /// <summary>
        /// Maps every record with the same header arguments. A null list gives an empty list, not a
        /// placeholder row.
        /// </summary>
        public static List<QualityCheckDTO> DDOs2DTOs(List<FailedTestRecordDDO> records, DateTime? StartDate, DateTime? EndDate, string LocationName, string ComboFilterLegend, List<string> InfoList, string userId, long TotalRecords)
        {
            List<QualityCheckDTO> resultlist = new List<QualityCheckDTO>();

            if (records != null)
            {
                QualityCheckDTO newItem;
                foreach (FailedTestRecordDDO item in records)
                {
                    newItem = DDO2DTO(item, StartDate, EndDate, LocationName, ComboFilterLegend, InfoList, userId, TotalRecords);
                    resultlist.Add(newItem);
                }
            }

            return resultlist;
        }

        /// <summary>
        /// A null record yields a DTO with no fields set. Otherwise the header values and the
        /// record's own fields are copied through StringUtilities formatting. The legend goes
        /// through FormatNullStringWithEmpty instead of the dash formatter used for the other
        /// fields.
        /// </summary>
        public static QualityCheckDTO DDO2DTO(FailedTestRecordDDO record, DateTime? StartDate, DateTime? EndDate, string LocationName, string ComboFilterLegend, List<string> InfoList, string userId, long TotalRecords)
        {
            QualityCheckDTO item = new QualityCheckDTO();
            if (record != null)
            {
                item.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(StartDate));
                item.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(EndDate));
                // Stamped per row at conversion time, so rows of one report may carry slightly
                // different creation times.
                item.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                item.GlobalLocation = StringUtilities.FormatEmptyStringWithDash(LocationName);
                item.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
                item.QualityCode = StringUtilities.FormatEmptyStringWithDash(record.QCCCode);
                item.PatientID = StringUtilities.FormatEmptyStringWithDash(record.PatientID);
                item.Operator = StringUtilities.FormatEmptyStringWithDash(record.OperatorName);
                item.SerialNo = StringUtilities.FormatEmptyStringWithDash(record.SerialID);


                // The cartridge type name is treated as a runtime label key and looked up through
                // LabelMgr only when CartridgeTypeNameLocalizeable equals true; otherwise the
                // stored name is shown as is.
                item.Cartridge = (record.CartridgeTypeNameLocalizeable == true) ? StringUtilities.FormatEmptyStringWithDash(LabelMgr.GetRuntimeLabel(record.CartridgeTypeName)) : StringUtilities.FormatEmptyStringWithDash(record.CartridgeTypeName);

                item.Location = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputLocationDisplay(record.Location));
                item.TestTime = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateTimeString(record.TestTime));
                item.TotalRecords = StringUtilities.FormatEmptyStringWithDash(TotalRecords.ToString());

                item.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                // The same five-entry assumption as in GetQualityCheckList applies to InfoList.
                if (InfoList != null && InfoList.Count > 0)
                {
                    item.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    item.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    item.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    item.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    item.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);

                }



            }

            return item;

        }

        #endregion

    }
}
